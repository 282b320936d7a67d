/*
 * Declares .NET-side definitions for a COM type library: flag and value enums, three IDispatch
 * event interfaces that each have one method at DispId 1, and delegates whose signatures match
 * those methods. The delegates are marked ComVisible(false), so they are hidden from COM.
 */
namespace SYNCTRLLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The values are distinct powers of two, so settings combine with bitwise OR; for example,
    /// enabled plus momentum gives 1 | 4 = 5.
    /// </summary>
    public enum SynScrollingFlags
    {
        SF_ScrollingEnabled = 1,
        SF_ScrollingEdgeMotion = 2,
        SF_ScrollingMomentum = 4,
        SF_ScrollingUnderPointer = 8,
        SF_ScrollingReversed = 0x40,
        SF_ScrollingAxisSwapped = 0x80
    }

    public enum SynStateFlags
    {
        SF_StateFinger = 0x2000
    }

    public enum SynValidateProperty
    {
        SP_Read,
        SP_Write,
        SP_ReadWrite
    }

    /// <summary>
    /// The button zones use the low bits and the corner and arrow zones use the high bits, so IDs
    /// can be OR-ed together; None is 0, with no bit set.
    /// </summary>
    public enum SynZoneID
    {
        SE_ZoneID_DownButton = 0x20000000,
        SE_ZoneID_LeftButton = 1,
        SE_ZoneID_MiddleButton = 4,
        SE_ZoneID_None = 0,
        SE_ZoneID_RightButton = 2,
        SE_ZoneID_TopLeft = 0x1000000,
        SE_ZoneID_TopRight = 0x2000000,
        SE_ZoneID_UpButton = 0x10000000,
        SE_ZoneID_BottomLeft = 0x4000000,
        SE_ZoneID_BottomRight = 0x8000000
    }

    /// <summary>
    /// Calls arrive through IDispatch by DispId, so DispId(1) must match the event's member in the
    /// type library.
    /// </summary>
    [ComImport, Guid("093E1E71-478B-43A0-8A02-3E3074B081E0"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISynAPICtrlEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnNotify(SynNotificationReason eReason);
    }

    /// <summary>
    /// The signature matches OnNotify, so a handler has the same shape as the event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISynAPICtrlEvents_OnNotifyEventHandler(SynNotificationReason eReason);

    [ComImport, GuidAttribute("67FE52E0-3DD2-4BBF-9DA2-D795317F6531"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISynDeviceCtrlEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnPacket();
    }

    [ComVisible(false)]
    public delegate void _ISynDeviceCtrlEvents_OnPacketEventHandler();

    [ComImport, Guid("763FF858-421F-4E12-B5A5-C63B9285AF57"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISynDisplayCtrlEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnMessage(SynDisplayMessage eMessage);
    }

    [ComVisible(false)]
    public delegate void _ISynDisplayCtrlEvents_OnMessageEventHandler(SynDisplayMessage eMessage);
}
