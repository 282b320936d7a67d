/*
 * The coclass interfaces, event interfaces and enums that the rest of the interop names: each
 * coclass interface joins the dual interface with its events, so a program may hold either the
 * COM object or a managed stand-in that implements the same interface.
 */
namespace SYNCTRLLib
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each _Event interface declares one event, and ComEventInterface pairs it with its source
    /// interface and with the provider class whose add and remove methods back that event.
    /// </summary>
    [ComEventInterface(typeof(_ISynAPICtrlEvents), typeof(_ISynAPICtrlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISynAPICtrlEvents_Event
    {
        event _ISynAPICtrlEvents_OnNotifyEventHandler OnNotify;
    }

    [ComEventInterface(typeof(_ISynDeviceCtrlEvents), typeof(_ISynDeviceCtrlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISynDeviceCtrlEvents_Event
    {
        event _ISynDeviceCtrlEvents_OnPacketEventHandler OnPacket;
    }

    [ComEventInterface(typeof(_ISynDisplayCtrlEvents), typeof(_ISynDisplayCtrlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ISynDisplayCtrlEvents_Event
    {
        event _ISynDisplayCtrlEvents_OnMessageEventHandler OnMessage;
    }

    internal sealed partial class _ISynAPICtrlEvents_EventProvider
    {
        /// <summary>
        /// Explicit implementation, so += and -= through the event interface go to add_OnNotify and
        /// remove_OnNotify rather than to a public event on the provider.
        /// </summary>
        event _ISynAPICtrlEvents_OnNotifyEventHandler _ISynAPICtrlEvents_Event.OnNotify
        {
            add { add_OnNotify(value); }
            remove { remove_OnNotify(value); }
        }
    }

    internal sealed partial class _ISynDeviceCtrlEvents_EventProvider
    {
        /// <summary>
        /// Same routing for packet events; the OnPacket handler that Touchpad.Initialize attaches
        /// reaches add_OnPacket this way when the device is the COM object.
        /// </summary>
        event _ISynDeviceCtrlEvents_OnPacketEventHandler _ISynDeviceCtrlEvents_Event.OnPacket
        {
            add { add_OnPacket(value); }
            remove { remove_OnPacket(value); }
        }
    }

    internal sealed partial class _ISynDisplayCtrlEvents_EventProvider
    {
        event _ISynDisplayCtrlEvents_OnMessageEventHandler _ISynDisplayCtrlEvents_Event.OnMessage
        {
            add { add_OnMessage(value); }
            remove { remove_OnMessage(value); }
        }
    }

    public partial class SynAPICtrlClass
    {
        /// <summary>
        /// Declared extern, so this event has no C# body and its accessors are supplied externally.
        /// </summary>
        public virtual extern event _ISynAPICtrlEvents_OnNotifyEventHandler OnNotify;
    }

    public partial class SynDeviceCtrlClass
    {
        public virtual extern event _ISynDeviceCtrlEvents_OnPacketEventHandler OnPacket;
    }

    public partial class SynDisplayCtrlClass
    {
        public virtual extern event _ISynDisplayCtrlEvents_OnMessageEventHandler OnMessage;
    }

    [ComImport, Guid("5C66C161-9F39-42E2-A0E8-B0787560F058"), CoClass(typeof(SynAPICtrlClass))]
    public interface SynAPICtrl : ISynAPICtrl, _ISynAPICtrlEvents_Event
    {
    }

    [ComImport, Guid("8317C718-98AB-484A-A12F-EDEB48C8B39F"), CoClass(typeof(SynDeviceCtrlClass))]
    public interface SynDeviceCtrl : ISynDeviceCtrl, _ISynDeviceCtrlEvents_Event
    {
    }

    /// <summary>
    /// SynPacketCtrl joins no event interface, so code holding it has no event to subscribe to.
    /// </summary>
    [ComImport, Guid("F9765B3B-73D0-4A8F-B321-A66206A7780A"), CoClass(typeof(SynPacketCtrlClass))]
    public interface SynPacketCtrl : ISynPacketCtrl
    {
    }

    [ComImport, Guid("338CF912-683E-438E-9641-76AAD2D62E22"), CoClass(typeof(SynDisplayCtrlClass))]
    public interface SynDisplayCtrl : ISynDisplayCtrl, _ISynDisplayCtrlEvents_Event
    {
    }

    /// <summary>Values for SP_ConfigurationFlags: whether the driver loads packets for the device.</summary>
    public enum SynConfigurationFlags
    {
        /// <summary>
        /// Initialize writes this value, 0, to SP_ConfigurationFlags.
        /// </summary>
        SCF_EnableDevicePacketLoading = 0,
        SCF_DisableDevicePacketLoading = 1
    }

    /// <summary>Modes passed to Acquire.</summary>
    public enum SynModeType
    {
        SP_RelativeMode = 0,
        /// <summary>
        /// Initialize casts this to int, giving 1, and passes it to Acquire.
        /// </summary>
        SP_AbsoluteMode = 1
    }

    /// <summary>Orientation bits in SP_EnhancedMode and SP_ExtendedMode.</summary>
    [Flags]
    public enum SynEnhancedModeBits
    {
        /// <summary>
        /// These are separate bits, 0x4 and 0x8, so a mode value can hold both; test each with a
        /// bitwise AND rather than comparing the whole value.
        /// </summary>
        Rotated90DegreesCW = 0x4,
        Rotated180Degrees = 0x8
    }
}
