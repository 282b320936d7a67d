/*
 * Connects .NET event handlers to a COM component's connection points and forwards the component's
 * callbacks to those handlers. Each sink-helper class implements one outgoing event interface;
 * when the component calls one of its methods, the sink passes the arguments to the single
 * delegate it holds, if any. Each event-provider class takes the component as an
 * IConnectionPointContainer, finds its connection point lazily on the first handler add, and gives
 * every added handler its own sink, Advise registration and cookie. Removing a handler unadvises
 * its sink, and when the last sink in the provider's shared list goes, the connection point is
 * released and both fields are reset to null. All add and remove calls on a provider lock on the
 * provider instance.
 */
namespace TetComp
{
    /// <summary>
    /// Helper class containing sink helper
    /// for handling ComSourceInterfacesAttribute( "TetComp.DTetCalibProcEvents")
    /// events
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    [System.Runtime.InteropServices.ClassInterface((System.Runtime.InteropServices.ClassInterfaceType.None))]
    public sealed class DTetCalibProcEvents_SinkHelper : TetComp.DTetCalibProcEvents
    {
        /// <summary>
        /// DTetCalibProcEvents_SinkHelper.m_OnCalibrationEndDelegate
        /// </summary>
        public DTetCalibProcEvents_OnCalibrationEndEventHandler m_OnCalibrationEndDelegate;

        /// <summary>
        /// DTetCalibProcEvents_SinkHelper.m_OnKeyDownDelegate
        /// </summary>
        public DTetCalibProcEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

        /// <summary>
        /// DTetCalibProcEvents_SinkHelper.m_dwCookie
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// DTetCalibProcEvents_SinkHelper.OnCalibrationEnd
        /// </summary>
        /// <param name="a"></param>
        public void OnCalibrationEnd(int a)
        {
            // The component calls this method on every advised sink, but each sink holds at most
            // one delegate. A sink created for a key-down handler therefore leaves this field null
            // and ignores calibration-end calls.
            if ((m_OnCalibrationEndDelegate != null))
            {
                // The int argument is passed to the handler unchanged, and the handler runs on
                // whatever thread the component uses to make the call.
                m_OnCalibrationEndDelegate(a);
            }
        }

        /// <summary>
        /// DTetCalibProcEvents_SinkHelper.OnKeyDown
        /// </summary>
        /// <param name="a"></param>
        public void OnKeyDown(int a)
        {
            if ((m_OnKeyDownDelegate != null))
            {
                m_OnKeyDownDelegate(a);
            }
        }

        /// <summary>
        /// Only the event providers in this assembly create sinks, and they fill in the cookie and
        /// one delegate right after the sink is advised.
        /// </summary>
        internal DTetCalibProcEvents_SinkHelper()
        {
            // The cookie stays 0 until Advise returns the real value, and that value is what
            // Unadvise later needs to detach this sink.
            m_dwCookie = 0;
            m_OnCalibrationEndDelegate = null;
            m_OnKeyDownDelegate = null;
        }
    }

    /// <summary>
    /// Helper class containing event-provider sink for handling ComSourceInterfacesAttribute(  
    /// "TetComp.DTetCalibProcEvents") events
    /// 
    /// </summary>
    internal sealed partial class DTetCalibProcEvents_EventProvider : DTetCalibProcEvents_Event, System.IDisposable
    {
        /// <summary>
        /// This is the COM component cast in the constructor. It is kept so that Init can be called
        /// again if the connection point was released after an earlier last removal.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Holds one sink per added handler, in the order they were added. It is null before the
        /// first add and again after the last removal, and the remove methods rely on that null to
        /// detect that nothing is registered.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// A null value means not connected. Each add method checks this field to decide whether
        /// Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs only from an add method while the lock is held, and only when no connection point
        /// is held. It also replaces the sink list with a new empty one.
        /// </summary>
        private void Init()
        {
            {
                System.Runtime.InteropServices.ComTypes.IConnectionPoint tempTdxConnectionPt;
                System.Guid g;
                // These sixteen bytes form the interface identifier that FindConnectionPoint takes
                // for the outgoing event interface this provider serves.
                g = new System.Guid(new byte[] { (byte)126, (byte)83, (byte)210, (byte)123, (byte)3, (byte)95, (byte)56, (byte)69,
                                                (byte)149, (byte)165, (byte)123, (byte)213, (byte)111, (byte)49, (byte)17, (byte)199 });
                tempTdxConnectionPt = null;
                // If this call throws, m_ConnectionPoint stays null, so the next add will try Init
                // again.
                m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempTdxConnectionPt);
                m_ConnectionPoint = tempTdxConnectionPt;
            }
            // The list is created only after the connection point lookup succeeds, so a failed
            // lookup leaves the list null as well.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// This is an explicit interface event, so += and -= through the event interface are routed
        /// to the public add and remove methods below.
        /// </summary>
        event DTetCalibProcEvents_OnCalibrationEndEventHandler DTetCalibProcEvents_Event.OnCalibrationEnd
        {
            add { add_OnCalibrationEnd(value); }
            remove { remove_OnCalibrationEnd(value); }
        }

        event DTetCalibProcEvents_OnKeyDownEventHandler DTetCalibProcEvents_Event.OnKeyDown
        {
            add { add_OnKeyDown(value); }
            remove { remove_OnKeyDown(value); }
        }

        /// <summary>
        /// DTetCalibProcEvents_EventProvider.add_OnCalibrationEnd
        /// </summary>
        /// <param name="a"></param>
        public void add_OnCalibrationEnd(DTetCalibProcEvents_OnCalibrationEndEventHandler a)
        {
            // Locking on the provider itself keeps adds and removes for both events from changing
            // the connection point and the shared list at the same time. The matching Exit sits in
            // finally, so an exception from Init or Advise still releases the lock.
            System.Threading.Monitor.Enter(this);
            try
            {
                // This runs on the first add, or on the first add after the last handler was
                // removed and the connection point was released.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                DTetCalibProcEvents_SinkHelper tempSinkHelper;
                // Every add creates a new sink, even for a delegate that is already registered.
                // Adding the same handler twice gives two sinks, so the handler runs twice per
                // event and needs two removes.
                tempSinkHelper = new TetComp.DTetCalibProcEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                // Advise hands the sink to the component and returns the cookie that identifies
                // this registration. If Advise throws, the sink is never added to the list.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only this slot is set, so the sink forwards calibration-end calls and drops
                // key-down calls.
                tempSinkHelper.m_OnCalibrationEndDelegate = a;
                // The list entry keeps the sink and its cookie so that remove_OnCalibrationEnd can
                // find the matching registration later.
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// DTetCalibProcEvents_EventProvider.remove_OnCalibrationEnd
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnCalibrationEnd(DTetCalibProcEvents_OnCalibrationEndEventHandler a)
        {
            // This takes the same lock as the add methods, so a removal cannot interleave with an
            // Init or an Advise.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null before any handler was added and after the last one was
                // removed. Removing in either state does nothing and throws nothing.
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    // The count is read before RemoveAt, so a value of 1 below means the list has
                    // just become empty.
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        DTetCalibProcEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((DTetCalibProcEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Sinks that hold a different event's delegate have null here and are
                        // skipped. Delegate Equals matches on target and method, so a new delegate
                        // built from the same method and object still matches.
                        if (((tempSinkHelper.m_OnCalibrationEndDelegate != null) && tempSinkHelper.m_OnCalibrationEndDelegate.Equals(a)))
                        {
                            // The entry is taken out of the list before Unadvise. If Unadvise
                            // throws, the sink is already gone from the list, and the finally
                            // block still releases the lock.
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // For example, with handlers h1 and h2 added, removing h2 reads a
                            // count of 2 and keeps the connection. Removing h1 afterwards reads a
                            // count of 1, releases the connection point and sets both fields to
                            // null.
                            if ((tempSinkHelperCount == 1))
                            {
                                // The connection point's COM reference is released here. The
                                // container reference in m_ConnectionPointContainer is kept, so a
                                // later add can call Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed, so each duplicate add needs
                            // its own remove. A delegate that was never added matches nothing and
                            // leaves the state as it was.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// DTetCalibProcEvents_EventProvider.add_OnKeyDown
        /// </summary>
        /// <param name="a"></param>
        public void add_OnKeyDown(DTetCalibProcEvents_OnKeyDownEventHandler a)
        {
            // Works the same way as add_OnCalibrationEnd: it takes the shared lock, runs the lazy
            // Init, and then adds one new advised sink per call.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                DTetCalibProcEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new TetComp.DTetCalibProcEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // This sink forwards only key-down calls, but it shares the list, and therefore
                // the last-removal release, with calibration-end sinks.
                tempSinkHelper.m_OnKeyDownDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// DTetCalibProcEvents_EventProvider.remove_OnKeyDown
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnKeyDown(DTetCalibProcEvents_OnKeyDownEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        DTetCalibProcEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((DTetCalibProcEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // The match is checked only against key-down delegates, so a
                        // calibration-end handler equal to a is never removed by this method.
                        if (((tempSinkHelper.m_OnKeyDownDelegate != null) && tempSinkHelper.m_OnKeyDownDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The count covers sinks for both events. Removing the last key-down
                            // handler keeps the connection open while any calibration-end sink
                            // remains.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if a does not implement IConnectionPointContainer.
        /// No connection is made here; that waits for the first add.
        /// </summary>
        public DTetCalibProcEvents_EventProvider(object a)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace TetComp
{
    /// <summary>
    /// Helper class containing sink helper
    /// for handling ComSourceInterfacesAttribute( "TetComp.DTetCalibPlotEvents")
    /// events
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface((System.Runtime.InteropServices.ClassInterfaceType.None))]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    public sealed class DTetCalibPlotEvents_SinkHelper : TetComp.DTetCalibPlotEvents
    {
        /// <summary>
        /// DTetCalibPlotEvents_SinkHelper.m_OnSelectedPointsChangedDelegate
        /// </summary>
        public DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler m_OnSelectedPointsChangedDelegate;

        /// <summary>
        /// DTetCalibPlotEvents_SinkHelper.m_dwCookie
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// DTetCalibPlotEvents_SinkHelper.OnSelectedPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void OnSelectedPointsChanged(object a)
        {
            // The argument arrives as object and is passed on to the handler as it came from the
            // component, without checks or conversion.
            if ((m_OnSelectedPointsChangedDelegate != null))
            {
                m_OnSelectedPointsChangedDelegate(a);
            }
        }

        /// <summary>
        /// As with the other sinks, the cookie and delegate are filled in by the provider's add
        /// method after Advise returns.
        /// </summary>
        internal DTetCalibPlotEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnSelectedPointsChangedDelegate = null;
        }
    }

    /// <summary>
    /// Helper class containing event-provider sink for handling ComSourceInterfacesAttribute(  
    /// "TetComp.DTetCalibPlotEvents") events
    /// 
    /// </summary>
    internal sealed partial class DTetCalibPlotEvents_EventProvider : DTetCalibPlotEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// This follows the same lazy pattern as the other providers but asks the component for a
        /// different event interface.
        /// </summary>
        private void Init()
        {
            {
                System.Runtime.InteropServices.ComTypes.IConnectionPoint tempTdxConnectionPt;
                System.Guid g;
                // These bytes make up the identifier of the outgoing interface for
                // selection-change events, in the byte order the Guid byte-array constructor uses.
                g = new System.Guid(new byte[] { (byte)8, (byte)105, (byte)222, (byte)0, (byte)26, (byte)88, (byte)78, (byte)74,
                                                (byte)146, (byte)182, (byte)98, (byte)106, (byte)238, (byte)181, (byte)201, (byte)34 });
                tempTdxConnectionPt = null;
                m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempTdxConnectionPt);
                m_ConnectionPoint = tempTdxConnectionPt;
            }
            // The new empty list replaces any earlier one. This only happens after the previous
            // list was set to null by the last removal.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        event DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler DTetCalibPlotEvents_Event.OnSelectedPointsChanged
        {
            add { add_OnSelectedPointsChanged(value); }
            remove { remove_OnSelectedPointsChanged(value); }
        }

        /// <summary>
        /// DTetCalibPlotEvents_EventProvider.add_OnSelectedPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void add_OnSelectedPointsChanged(DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler a)
        {
            // This is the only event on this provider, so every sink in the list carries a
            // selection-change delegate.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                DTetCalibPlotEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new TetComp.DTetCalibPlotEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                // The component receives a separate sink for each handler and calls each one in
                // turn when it raises the event.
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Setting the delegate after Advise means the sink is already registered by the
                // time it knows which handler to call.
                tempSinkHelper.m_OnSelectedPointsChangedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// DTetCalibPlotEvents_EventProvider.remove_OnSelectedPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnSelectedPointsChanged(DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Handles the case where remove runs before any add, or runs again after the
                // connection has already been released.
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        DTetCalibPlotEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((DTetCalibPlotEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // A null delegate cannot occur here, because every sink in this provider
                        // gets one in the add method. The null check still guards the Equals call.
                        if (((tempSinkHelper.m_OnSelectedPointsChangedDelegate != null) && tempSinkHelper.m_OnSelectedPointsChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // With one handler registered, its removal drops the count from 1 to 0
                            // and releases the connection point. The next add then reconnects
                            // through Init.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public DTetCalibPlotEvents_EventProvider(object a)
        {
            // Only the container is stored, and the connection point is looked up when the first
            // selection-change handler is added.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace TetComp
{
    /// <summary>
    /// Helper class containing sink helper
    /// for handling ComSourceInterfacesAttribute(
    /// "TetComp._ITetCalibManagerEvents") events
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface((System.Runtime.InteropServices.ClassInterfaceType.None))]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    public sealed class _ITetCalibManagerEvents_SinkHelper : TetComp._ITetCalibManagerEvents
    {
        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnPointProcessedDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnPointProcessedEventHandler m_OnPointProcessedDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnCalibrationProcessEndedDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler m_OnCalibrationProcessEndedDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnCalibrationSetDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnCalibrationSetEventHandler m_OnCalibrationSetDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnCalibPointsChangedDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnCalibPointsChangedEventHandler m_OnCalibPointsChangedDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnRecalibPointsChangedDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler m_OnRecalibPointsChangedDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_OnRemovePointsChangedDelegate
        /// </summary>
        public _ITetCalibManagerEvents_OnRemovePointsChangedEventHandler m_OnRemovePointsChangedDelegate;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.m_dwCookie
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnPointProcessed
        /// </summary>
        /// <param name="a"></param>
        public void OnPointProcessed(int a)
        {
            // The sink forwards the integer from the component only if it was created for a
            // point-processed handler; otherwise the call is ignored.
            if ((m_OnPointProcessedDelegate != null))
            {
                m_OnPointProcessedDelegate(a);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnCalibrationProcessEnded
        /// </summary>
        /// <param name="a"></param>
        public void OnCalibrationProcessEnded(int a)
        {
            // Same forwarding rule: only sinks added through add_OnCalibrationProcessEnded have
            // this slot set.
            if ((m_OnCalibrationProcessEndedDelegate != null))
            {
                m_OnCalibrationProcessEndedDelegate(a);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnCalibrationSet
        /// </summary>
        public void OnCalibrationSet()
        {
            // This callback carries no arguments, so the handler learns only that the event fired.
            if ((m_OnCalibrationSetDelegate != null))
            {
                m_OnCalibrationSetDelegate();
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnCalibPointsChanged
        /// </summary>
        public void OnCalibPointsChanged()
        {
            // The argumentless point-list notifications here and below follow the same pattern:
            // each forwards only when the matching slot is the one delegate this sink holds.
            if ((m_OnCalibPointsChangedDelegate != null))
            {
                m_OnCalibPointsChangedDelegate();
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnRecalibPointsChanged
        /// </summary>
        public void OnRecalibPointsChanged()
        {
            if ((m_OnRecalibPointsChangedDelegate != null))
            {
                m_OnRecalibPointsChangedDelegate();
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_SinkHelper.OnRemovePointsChanged
        /// </summary>
        public void OnRemovePointsChanged()
        {
            if ((m_OnRemovePointsChangedDelegate != null))
            {
                m_OnRemovePointsChangedDelegate();
            }
        }

        /// <summary>
        /// At most one of the six delegate slots is set later by the provider. The rest stay null,
        /// which makes this sink ignore the other five callbacks.
        /// </summary>
        internal _ITetCalibManagerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnPointProcessedDelegate = null;
            m_OnCalibrationProcessEndedDelegate = null;
            m_OnCalibrationSetDelegate = null;
            m_OnCalibPointsChangedDelegate = null;
            m_OnRecalibPointsChangedDelegate = null;
            m_OnRemovePointsChangedDelegate = null;
        }
    }

    /// <summary>
    /// Helper class containing event-provider sink for handling ComSourceInterfacesAttribute(  
    /// "TetComp._ITetCalibManagerEvents") events
    /// 
    /// </summary>
    internal sealed partial class _ITetCalibManagerEvents_EventProvider : _ITetCalibManagerEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            {
                System.Runtime.InteropServices.ComTypes.IConnectionPoint tempTdxConnectionPt;
                System.Guid g;
                // These bytes are passed to FindConnectionPoint as the identifier of this
                // provider's outgoing interface and are not used anywhere else.
                g = new System.Guid(new byte[] { (byte)180, (byte)179, (byte)167, (byte)245, (byte)249, (byte)230, (byte)66, (byte)75,
                                                (byte)145, (byte)218, (byte)232, (byte)188, (byte)251, (byte)13, (byte)115, (byte)149 });
                tempTdxConnectionPt = null;
                m_ConnectionPointContainer.FindConnectionPoint(ref g, out tempTdxConnectionPt);
                m_ConnectionPoint = tempTdxConnectionPt;
            }
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each of the six interface events is routed to its own add and remove pair, but all six
        /// pairs share one lock, one connection point and one sink list.
        /// </summary>
        event _ITetCalibManagerEvents_OnPointProcessedEventHandler _ITetCalibManagerEvents_Event.OnPointProcessed
        {
            add { add_OnPointProcessed(value); }
            remove { remove_OnPointProcessed(value); }
        }

        event _ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler _ITetCalibManagerEvents_Event.OnCalibrationProcessEnded
        {
            add { add_OnCalibrationProcessEnded(value); }
            remove { remove_OnCalibrationProcessEnded(value); }
        }

        event _ITetCalibManagerEvents_OnCalibrationSetEventHandler _ITetCalibManagerEvents_Event.OnCalibrationSet
        {
            add { add_OnCalibrationSet(value); }
            remove { remove_OnCalibrationSet(value); }
        }

        event _ITetCalibManagerEvents_OnCalibPointsChangedEventHandler _ITetCalibManagerEvents_Event.OnCalibPointsChanged
        {
            add { add_OnCalibPointsChanged(value); }
            remove { remove_OnCalibPointsChanged(value); }
        }

        event _ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler _ITetCalibManagerEvents_Event.OnRecalibPointsChanged
        {
            add { add_OnRecalibPointsChanged(value); }
            remove { remove_OnRecalibPointsChanged(value); }
        }

        event _ITetCalibManagerEvents_OnRemovePointsChangedEventHandler _ITetCalibManagerEvents_Event.OnRemovePointsChanged
        {
            add { add_OnRemovePointsChanged(value); }
            remove { remove_OnRemovePointsChanged(value); }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnPointProcessed
        /// </summary>
        /// <param name="a"></param>
        public void add_OnPointProcessed(_ITetCalibManagerEvents_OnPointProcessedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // An add for any of the six events triggers Init when the connection is down. The
                // first handler added, of whatever kind, opens the connection.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Only the point-processed slot is set. The other five callbacks reach this sink
                // too, because the component calls every advised sink, but they find null slots
                // and return.
                tempSinkHelper.m_OnPointProcessedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnPointProcessed
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnPointProcessed(_ITetCalibManagerEvents_OnPointProcessedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Only sinks whose point-processed slot equals a are matched. Sinks for
                        // the other five events are skipped even though they sit in the same list.
                        if (((tempSinkHelper.m_OnPointProcessedDelegate != null) && tempSinkHelper.m_OnPointProcessedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The count covers sinks for all six events. For example, one
                            // point-processed handler plus one calibration-set handler gives a
                            // count of 2, so removing either keeps the connection open for the
                            // other.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnCalibrationProcessEnded
        /// </summary>
        /// <param name="a"></param>
        public void add_OnCalibrationProcessEnded(_ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Same lazy connection as add_OnPointProcessed. Whichever event gets the first
                // handler causes the connection point lookup.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // This sink answers only calibration-process-ended calls, which carry one integer
                // argument.
                tempSinkHelper.m_OnCalibrationProcessEndedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnCalibrationProcessEnded
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnCalibrationProcessEnded(_ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_OnCalibrationProcessEndedDelegate != null) && tempSinkHelper.m_OnCalibrationProcessEndedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Release happens only when this removal empties the list shared by
                            // all six events, not just the last handler for this one event.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnCalibrationSet
        /// </summary>
        /// <param name="a"></param>
        public void add_OnCalibrationSet(_ITetCalibManagerEvents_OnCalibrationSetEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // This slot's delegate takes no arguments, matching the argumentless
                // OnCalibrationSet callback on the sink.
                tempSinkHelper.m_OnCalibrationSetDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnCalibrationSet
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnCalibrationSet(_ITetCalibManagerEvents_OnCalibrationSetEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        // Adding the same handler twice produced two sinks, and this loop removes
                        // only the first of them per call.
                        if (((tempSinkHelper.m_OnCalibrationSetDelegate != null) && tempSinkHelper.m_OnCalibrationSetDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnCalibPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void add_OnCalibPointsChanged(_ITetCalibManagerEvents_OnCalibPointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // The lazy Init, the separate Advise and the cookie follow the same steps as the
                // other add methods in this provider.
                tempSinkHelper.m_OnCalibPointsChangedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnCalibPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnCalibPointsChanged(_ITetCalibManagerEvents_OnCalibPointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_OnCalibPointsChangedDelegate != null) && tempSinkHelper.m_OnCalibPointsChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Once the connection point is released, both fields are null. A later
                            // remove of any kind then returns early at the null check on the list.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnRecalibPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void add_OnRecalibPointsChanged(_ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // This sink is reached for every event from the component but forwards only
                // recalibration point changes.
                tempSinkHelper.m_OnRecalibPointsChangedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnRecalibPointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnRecalibPointsChanged(_ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_OnRecalibPointsChangedDelegate != null) && tempSinkHelper.m_OnRecalibPointsChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // As in the other removes, Unadvise has already run for this sink, so
                            // the component no longer calls it whether or not the connection point
                            // is released.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.add_OnRemovePointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void add_OnRemovePointsChanged(_ITetCalibManagerEvents_OnRemovePointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                tempSinkHelper = new _ITetCalibManagerEvents_SinkHelper();
                int tempCookie;
                tempCookie = 0;
                m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // This is the last of the six add methods, and it advises a separate sink just as
                // each of the others does.
                tempSinkHelper.m_OnRemovePointsChangedDelegate = a;
                m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// _ITetCalibManagerEvents_EventProvider.remove_OnRemovePointsChanged
        /// </summary>
        /// <param name="a"></param>
        public void remove_OnRemovePointsChanged(_ITetCalibManagerEvents_OnRemovePointsChangedEventHandler a)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int tempSinkHelperCount;
                    tempSinkHelperCount = m_aEventSinkHelpers.Count;
                    int index;
                    for (index = 0; (index < tempSinkHelperCount); index++)
                    {
                        _ITetCalibManagerEvents_SinkHelper tempSinkHelper;
                        tempSinkHelper = ((_ITetCalibManagerEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                        if (((tempSinkHelper.m_OnRemovePointsChangedDelegate != null) && tempSinkHelper.m_OnRemovePointsChangedDelegate.Equals(a)))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // The same list-wide count rule applies: the connection point is
                            // released only if this sink was the provider's last one of any event
                            // kind.
                            if ((tempSinkHelperCount == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        public _ITetCalibManagerEvents_EventProvider(object a)
        {
            // A single component object serves all six events through this one container
            // reference.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(a));
        }
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace TetComp
{
    /// <summary>
    /// Helper class containing sink helper
    /// for handling ComSourceInterfacesAttribute( "TetComp._ITetCalibProcEvents")
    /// events
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    [System.Runtime.InteropServices.ClassInterface((System.Runtime.InteropServices.ClassInterfaceType.None))]
    public sealed class _ITetCalibProcEvents_SinkHelper : TetComp._ITetCalibProcEvents
    {
        /// <summary>
        /// _ITetCalibProcEvents_SinkHelper.m_OnCalibrationEndDelegate
        /// </summary>
        public _ITetCalibProcEvents_OnCalibrationEndEventHandler m_OnCalibrationEndDelegate;

        /// <summary>
        /// _ITetCalibProcEvents_SinkHelper.m_OnKeyDownDelegate
        /// </summary>
        public _ITetCalibProcEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;

        /// <summary>
        /// _ITetCalibProcEvents_SinkHelper.m_dwCookie
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// _ITetCalibProcEvents_SinkHelper.OnCalibrationEnd
        /// </summary>
        /// <param name="a"></param>
        public void OnCalibrationEnd(int a)
        {
            // Forwards only when this sink was given a calibration-end delegate; a sink holding
            // only a key-down delegate ignores this call.
            if ((m_OnCalibrationEndDelegate != null))
            {
                m_OnCalibrationEndDelegate(a);
            }
        }

        /// <summary>
        /// _ITetCalibProcEvents_SinkHelper.OnKeyDown
        /// </summary>
        /// <param name="a"></param>
        public void OnKeyDown(int a)
        {
            // The component calls this on every advised sink of this interface, and only a sink
            // holding a key-down delegate passes the integer on.
            if ((m_OnKeyDownDelegate != null))
            {
                m_OnKeyDownDelegate(a);
            }
        }

        /// <summary>
        /// The cookie starts at 0 and both slots start null, so the sink forwards nothing until one
        /// delegate is assigned.
        /// </summary>
        internal _ITetCalibProcEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnCalibrationEndDelegate = null;
            m_OnKeyDownDelegate = null;
        }
    }
}
