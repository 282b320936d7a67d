/*
 * Managed COM interop declarations for a control library: dual interfaces whose members map by
 * DispId onto the COM objects, a creatable class, and enums of property ids, modes and button
 * bits. For each event interface, a sink helper takes the COM callback and forwards it to one
 * managed delegate. An event provider sits over the object's IConnectionPointContainer, creates
 * one sink per subscribed handler, advises it on the connection point and keeps it until that
 * handler is removed. The connection point is looked up lazily on the first subscription and
 * released when the last sink goes, so a later subscription repeats the lookup.
 */
#pragma warning disable 1591

namespace SYNCTRLLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible callback object, one per subscribed handler; ClassInterfaceType.None exposes
    /// only the event interface it implements, and FHidden keeps it out of type-library browsing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISynDeviceCtrlEvents_SinkHelper : _ISynDeviceCtrlEvents
    {
        /// <summary>
        /// The single handler this sink forwards to; it stays null between Advise and its
        /// assignment in add_OnPacket, which is why OnPacket checks it.
        /// </summary>
        public _ISynDeviceCtrlEvents_OnPacketEventHandler m_OnPacketDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise, kept so remove_OnPacket can pass it to
        /// Unadvise for exactly this sink.
        /// </summary>
        public int m_dwCookie;

        public void OnPacket()
        {
            // A packet event arriving before a delegate is attached is dropped rather than raising
            // a NullReferenceException inside the COM callback.
            if (this.m_OnPacketDelegate != null) this.m_OnPacketDelegate();
        }

        internal _ISynDeviceCtrlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnPacketDelegate = null;
        }
    }

    internal sealed partial class _ISynDeviceCtrlEvents_EventProvider : _ISynDeviceCtrlEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; the source of the connection point that Init looks up.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Live sinks in subscription order; null both before the first add and after the last
        /// remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not yet looked up or already released; add_OnPacket uses that to decide
        /// whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Resolves the packet-event connection point and starts an empty sink list; called under
        /// the lock only when m_ConnectionPoint is null.
        /// </summary>
        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // Interface id passed to FindConnectionPoint to select this event interface's
            // connection point; the bytes must stay exactly as given.
            Guid iid = new System.Guid(new byte[] { 224, 82, 254, 103, 210, 61, 191, 75, 157, 162, 215, 149, 49, 127, 101, 49 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, even for a delegate already added, so adding the same
        /// handler twice yields two callbacks per packet until it is removed twice.
        /// </summary>
        public void add_OnPacket(_ISynDeviceCtrlEvents_OnPacketEventHandler h)
        {
            // The lock serializes add and remove, so the lazy Init, the list, and the release in
            // remove never interleave across threads.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISynDeviceCtrlEvents_SinkHelper sinkHelper = new _ISynDeviceCtrlEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the sink enters the list; if it throws, nothing is stored and
                // the provider keeps its connection point for the next attempt.
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnPacketDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes only the first sink whose delegate equals h, comparing target and method; a
        /// handler that was never added, or already removed, is ignored without error.
        /// </summary>
        public void remove_OnPacket(_ISynDeviceCtrlEvents_OnPacketEventHandler h)
        {
            lock (this)
            {
                // Null here means no sinks exist, because of no subscriptions yet or because the
                // last one was removed, so there is nothing to unadvise.
                if (this.m_aEventSinkHelpers != null)
                {
                    // Count is taken before the loop; since the loop breaks right after RemoveAt,
                    // the stale bound is never used to index past the end.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ISynDeviceCtrlEvents_SinkHelper sinkHelper = (_ISynDeviceCtrlEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnPacketDelegate != null) && sinkHelper.m_OnPacketDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise uses the cookie saved at add time; once it returns, the COM
                            // source stops calling this sink.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The count was taken before RemoveAt, so 1 means the sink just
                            // removed was the last one; the connection point is released and both
                            // fields are reset, and the next add_OnPacket calls Init again.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object is not an
        /// IConnectionPointContainer, so a provider can't exist without a container to look up.
        /// </summary>
        public _ISynDeviceCtrlEvents_EventProvider(object connectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainerObject;
        }

        /// <summary>
        /// Invoking the virtual Finalize through reflection dispatches to this object's
        /// most-derived finalizer; SuppressFinalize then stops the collector from running it a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Callback object for notification events, one per handler; it works like the packet sink but
    /// carries the reason argument through unchanged.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISynAPICtrlEvents_SinkHelper : _ISynAPICtrlEvents
    {
        public _ISynAPICtrlEvents_OnNotifyEventHandler m_OnNotifyDelegate;
        public int m_dwCookie;

        public void OnNotify(SynNotificationReason reason)
        {
            // A notification arriving before the delegate is set is dropped; the reason value is
            // not checked here.
            if (this.m_OnNotifyDelegate != null) this.m_OnNotifyDelegate(reason);
        }

        internal _ISynAPICtrlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnNotifyDelegate = null;
        }
    }

    internal sealed partial class _ISynAPICtrlEvents_EventProvider : _ISynAPICtrlEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the packet provider's Init, but for the notification event
        /// interface, identified by its own id bytes.
        /// </summary>
        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            Guid iid = new System.Guid(new byte[] { 113, 30, 62, 9, 139, 71, 160, 67, 138, 2, 62, 48, 116, 176, 129, 224 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Lazily resolves the connection point, then advises a new sink per call; duplicates are
        /// not merged, so each added copy of a handler receives its own call.
        /// </summary>
        public void add_OnNotify(_ISynAPICtrlEvents_OnNotifyEventHandler h)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISynAPICtrlEvents_SinkHelper sinkHelper = new _ISynAPICtrlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnNotifyDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Unadvises and drops the first sink holding an equal delegate; after the last one is
        /// removed, the connection point is released and both fields are nulled.
        /// </summary>
        public void remove_OnNotify(_ISynAPICtrlEvents_OnNotifyEventHandler h)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ISynAPICtrlEvents_SinkHelper sinkHelper = (_ISynAPICtrlEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnNotifyDelegate != null) && sinkHelper.m_OnNotifyDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was taken before removal, so 1 means the list is now
                            // empty.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The constructor only stores the container; the connection point is resolved on the first
        /// add_OnNotify.
        /// </summary>
        public _ISynAPICtrlEvents_EventProvider(object connectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainerObject;
        }

        /// <summary>
        /// Runs the finalizer through reflection once, then suppresses the later finalizer run.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Callback object for display messages; it forwards each SynDisplayMessage to its one
    /// delegate.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISynDisplayCtrlEvents_SinkHelper : _ISynDisplayCtrlEvents
    {
        public _ISynDisplayCtrlEvents_OnMessageEventHandler m_OnMessageDelegate;
        public int m_dwCookie;

        public void OnMessage(SynDisplayMessage msg)
        {
            if (this.m_OnMessageDelegate != null) this.m_OnMessageDelegate(msg);
        }

        internal _ISynDisplayCtrlEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnMessageDelegate = null;
        }
    }

    internal sealed partial class _ISynDisplayCtrlEvents_EventProvider : _ISynDisplayCtrlEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            Guid iid = new System.Guid(new byte[] { 88, 248, 63, 118, 31, 66, 18, 78, 181, 165, 198, 59, 146, 133, 175, 87 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Follows the same advise-then-store order as the other providers, under the same lock on
        /// this instance.
        /// </summary>
        public void add_OnMessage(_ISynDisplayCtrlEvents_OnMessageEventHandler h)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ISynDisplayCtrlEvents_SinkHelper sinkHelper = new _ISynDisplayCtrlEvents_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnMessageDelegate = h;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes one matching sink per call; calling it for a handler that was never added has no
        /// effect.
        /// </summary>
        public void remove_OnMessage(_ISynDisplayCtrlEvents_OnMessageEventHandler h)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _ISynDisplayCtrlEvents_SinkHelper sinkHelper = (_ISynDisplayCtrlEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                        if ((sinkHelper.m_OnMessageDelegate != null) && sinkHelper.m_OnMessageDelegate.Equals(h))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Count 1 before removal means this was the final sink, so the
                            // connection point is released and Init will run again on the next
                            // add.
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public _ISynDisplayCtrlEvents_EventProvider(object connectionPointContainerObject)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainerObject;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Dual interface: calls can go through the vtable or through IDispatch by DispId, so with
    /// ComImport the declaration order must match the COM slot order; reordering members would call
    /// the wrong methods.
    /// </summary>
    [ComImport]
    [Guid("5C66C161-9F39-42E2-A0E8-B0787560F058")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ISynAPICtrl
    {
        [DispId(1)]
        void Initialize();

        /// <summary>
        /// Returns a plain int; the meaning of lLast and of the result comes from the COM object,
        /// not from this declaration.
        /// </summary>
        [DispId(2)]
        int FindDevice(SynConnectionType eConnectionType, SynDeviceType eDeviceType, [In] int lLast);

        [DispId(3)]
        int GetLongProperty(SynAPIProperty eProperty);

        [DispId(4)]
        void SetLongProperty(SynAPIProperty eProperty, [In] int newVal);

        /// <summary>
        /// The BSTR result is marshaled into a managed string and the native string is freed by the
        /// interop marshaler.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringProperty(SynAPIStringProperty eProperty);

        [DispId(6)]
        void HardwareBroadcast(int lAction);

        [DispId(7)]
        void Activate();

        [DispId(8)]
        void PersistState(int lStateFlags);

        [DispId(9)]
        void RestoreState(int lStateFlags);

        [DispId(10)]
        void Deactivate();
    }

    /// <summary>
    /// Dual per-device interface; member order is also the vtable order and must not change.
    /// </summary>
    [ComImport]
    [Guid("8317C718-98AB-484A-A12F-EDEB48C8B39F")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ISynDeviceCtrl
    {
        [DispId(1)]
        void Select(int lDeviceHandle);

        [DispId(2)]
        int GetLongProperty(SynDeviceProperty eProperty);

        [DispId(3)]
        void SetLongProperty(SynDeviceProperty eProperty, [In] int newVal);

        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStringProperty(SynDeviceProperty eProperty);

        /// <summary>
        /// Takes the packet object as a COM interface pointer; the int result is passed back as it
        /// is returned.
        /// </summary>
        [DispId(5)]
        int LoadPacket([In, MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pPacket);

        [DispId(6)]
        void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);

        [DispId(7)]
        void ForcePacket([MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pPacket);

        [DispId(8)]
        void Acquire(int lFlags);

        [DispId(9)]
        void Unacquire();

        [DispId(10)]
        void Activate();

        [DispId(11)]
        void Deactivate();

        [DispId(12)]
        int GetLongPropertyDefault(SynDeviceProperty eProperty);

        /// <summary>
        /// Both buffers are passed by reference as SAFEARRAY-backed Arrays, so the COM side may
        /// fill or replace read and write; the two length arguments are separate from the array
        /// bounds.
        /// </summary>
        [DispId(13)]
        void BulkTransaction(int ulWriteLength, [In, Out] ref Array write, int ulReadLength, [In, Out] ref Array read);

        [DispId(14)]
        void DiagnosticTransaction(int ulWriteLength, [In, Out] ref Array write, int ulReadLength, [In, Out] ref Array read);

        /// <summary>
        /// The same SynDeviceProperty ids as GetLongProperty, with an extra address argument passed
        /// through unchanged.
        /// </summary>
        [DispId(15)]
        int GetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress);

        [DispId(16)]
        void SetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress, [In] int newVal);

        [DispId(17)]
        void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);
    }

    /// <summary>
    /// Dual interface for the display; DispIds run from 1 to 13 with no member at 8.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("338CF912-683E-438E-9641-76AAD2D62E22")]
    public interface ISynDisplayCtrl
    {
        [DispId(1)]
        int GetLongProperty(SynDisplayProperty eProperty);

        [DispId(2)]
        void SetLongProperty(SynDisplayProperty eProperty, int newVal);

        [DispId(3)]
        void Select(int lDeviceHandle);

        [DispId(4)]
        void Flush(SynFlushMethod eMethod);

        [DispId(5)]
        void Acquire(SynDisplayAquisitionMethod eMethod);

        [DispId(6)]
        void Unacquire();

        [DispId(7)]
        void SendPicture([MarshalAs(UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// SpecialName marks these as indexed property getters exposed as methods; the argument is
        /// the index, so callers invoke get_PixelY(y) directly.
        /// </summary>
        [SpecialName]
        [DispId(9)]
        int get_PixelY(int lTouchY);

        [SpecialName]
        [DispId(10)]
        int get_TouchX(int lPixelX);

        [SpecialName]
        [DispId(11)]
        int get_TouchY(int lPixelY);

        [DispId(12)]
        void Activate();

        [DispId(13)]
        void Deactivate();
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    [Guid("F9765B3B-73D0-4A8F-B321-A66206A7780A")]
    public interface ISynPacketCtrl
    {
        [DispId(1)]
        int GetLongProperty(SynPacketProperty eProperty);

        [DispId(2)]
        void SetLongProperty(SynPacketProperty eProperty, [In] int newVal);

        /// <summary>
        /// DispId 0x18 is 24, so dispatch callers must use that id and not the next number after 2.
        /// </summary>
        [DispId(0x18)]
        void Copy([MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pFrom);
    }

    /// <summary>
    /// Creatable coclass; ComSourceInterfaces takes a null-separated list ended by a double null,
    /// naming _ISynAPICtrlEvents as its event source, so OnNotify subscriptions run through the
    /// connection-point provider above.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SYNCTRLLib._ISynAPICtrlEvents\0\0")]
    [Guid("F418EBA0-6A10-4482-AC2B-2D10C807073A")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class SynAPICtrlClass : _ISynAPICtrlEvents_Event, ISynAPICtrl, SynAPICtrl
    {
        /// <summary>
        /// extern members have no managed body; the runtime forwards each call to the underlying
        /// COM object, and the declared order matches ISynAPICtrl.
        /// </summary>
        [DispId(1)]
        public virtual extern void Initialize();

        [DispId(2)]
        public virtual extern int FindDevice(SynConnectionType eConnectionType, SynDeviceType eDeviceType, [In] int lLast);
        
        [DispId(3)]
        public virtual extern int GetLongProperty(SynAPIProperty eProperty);
        
        [DispId(4)]
        public virtual extern void SetLongProperty(SynAPIProperty eProperty, [In] int newVal);
        
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetStringProperty(SynAPIStringProperty eProperty);
        
        [DispId(6)]
        public virtual extern void HardwareBroadcast(int lAction);

        [DispId(7)]
        public virtual extern void Activate();

        [DispId(8)]
        public virtual extern void PersistState(int lStateFlags);

        [DispId(9)]
        public virtual extern void RestoreState(int lStateFlags);

        [DispId(10)]
        public virtual extern void Deactivate();
    }

    /// <summary>
    /// Values run from 0 to 3 in sequence and are not separate bits.
    /// </summary>
    public enum SynAcquisitionFlags
    {
        SF_AcquireAll = 0,
        SF_AcquireMotionOnly = 1,
        SF_AcquireWheelOnly = 2,
        SF_AcquireTapAndMotionOnly = 3
    }
    
    /// <summary>
    /// Bit values; SF_ActionAll is 7, the OR of Primary 1, Secondary 2 and Auxilliary 4.
    /// </summary>
    public enum SynActions
    {
        SF_ActionNone = 0,
        SF_ActionPrimary = 1,
        SF_ActionSecondary = 2,
        SF_ActionAuxilliary = 4,
        SF_ActionAll = 7
    }
    
    /// <summary>
    /// SP_First and SP_APILast bound the API property ids; real ids lie strictly between them.
    /// </summary>
    public enum SynAPIProperty
    {
        SP_First = 0x10000000,
        SP_Version = 0x10000001,
        /// <summary>
        /// Same value as SP_Version, so both names read the same property, and converting the value
        /// to text gives only one of the two names.
        /// </summary>
        SP_SynComDllVersion = 0x10000001,
        SP_MaxDevices = 0x10000002,
        SP_DevicesPresent = 0x10000003,
        SP_DriverVersion = 0x10000004,
        SP_RequiredDriverVersion = 0x10000005,
        SP_ForeignDevicesPresent = 0x10000006,
        SP_APILast = 0x10000100
    }

    /// <summary>
    /// String property ids start at 0x10000500, away from the long properties; SP_StringFirst and
    /// SP_APIStringFirst are the same value.
    /// </summary>
    public enum SynAPIStringProperty
    {
        SP_StringFirst = 0x10000500,
        SP_APIStringFirst = 0x10000500,
        SP_VersionString = 0x10000501,
        SP_APIStringLast = 0x10000600
    }

    /// <summary>
    /// Bit flags combined with bitwise OR; the low 16 bits are physical buttons, 0x10000 and up are
    /// reported buttons, and 0x100000 and up are virtual buttons, with button 5 of each group
    /// placed higher at 0x1000000 and 0x2000000.
    /// </summary>
    public enum SynButtonFlags
    {
        SF_ButtonLeft = 0x1,
        SF_ButtonRight = 0x2,
        SF_ButtonMiddle = 0x4,
        SF_ButtonUp = 0x10,
        SF_ButtonDown = 0x20,
        SF_Button4 = 0x40,
        SF_Button5 = 0x80,
        SF_ButtonExtended1 = 0x100,
        SF_ButtonExtended2 = 0x200,
        SF_ButtonExtended3 = 0x400,
        SF_ButtonExtended4 = 0x800,
        SF_ButtonExtended5 = 0x1000,
        SF_ButtonExtended6 = 0x2000,
        SF_ButtonExtended7 = 0x4000,
        SF_ButtonExtended8 = 0x8000,
        /// <summary>
        /// 0xff00 is the OR of Extended1 0x100 through Extended8 0x8000, the same value as
        /// SF_ButtonAnyExtended.
        /// </summary>
        SF_ButtonExtendedAll = 0xff00,
        SF_ButtonReportedLeft = 0x10000,
        SF_ButtonReportedRight = 0x20000,
        SF_ButtonReportedMiddle = 0x40000,
        SF_ButtonReported4 = 0x80000,
        /// <summary>
        /// Reported5 jumps to 0x1000000 because 0x100000 through 0x800000 hold the virtual buttons.
        /// </summary>
        SF_ButtonReported5 = 0x1000000,
        SF_ButtonVirtualLeft = 0x100000,
        SF_ButtonVirtualRight = 0x200000,
        SF_ButtonVirtualMiddle = 0x400000,
        SF_ButtonVirtual4 = 0x800000,
        SF_ButtonVirtual5 = 0x2000000,
        /// <summary>
        /// 0x2f00000 = 0x100000 + 0x200000 + 0x400000 + 0x800000 + 0x2000000, every virtual bit.
        /// </summary>
        SF_ButtonAnyVirtual = 0x2f00000,
        /// <summary>
        /// 0x10f0000 = 0x10000 + 0x20000 + 0x40000 + 0x80000 + 0x1000000, every reported bit.
        /// </summary>
        SF_ButtonAnyReported = 0x10f0000,
        SF_ButtonAnyPhysical = 0xffff,
        SF_ButtonAnyExtended = 0xff00,
        /// <summary>
        /// 0x3ffffff sets bits 0 through 25, which covers every flag above, including the highest,
        /// Virtual5 at 0x2000000.
        /// </summary>
        SF_ButtonAny = 0x3ffffff
    }

    public enum SynConnectionType
    {
        SE_ConnectionAny = 0,
        SE_ConnectionCOM = 1,
        SE_ConnectionPS2 = 2,
        SE_ConnectionUSB = 3,
        SE_ConnectionSMB = 4,
        SE_ConnectionI2C = 5,
        /// <summary>
        /// Shares 0 with SE_ConnectionAny, so a value of 0 can't tell Any from Unknown, and
        /// converting it to text returns only one of the two names.
        /// </summary>
        SE_ConnectionUnknown = 0
    }
}
