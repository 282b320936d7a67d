/*
 * Declares the COM-imported packet object and the enums for packet fields, plug-in actions,
 * profile commands and required versions. SynPacketCtrlClass exposes values by SynPacketProperty
 * ID through GetLongProperty and SetLongProperty. It is also the SynPacketCtrl type that the
 * device control's LoadPacket and ForcePacket accept. Copy takes another packet as a COM
 * interface. Unlike the device and display classes, it names no event source.
 */
using System;
using System.Runtime.InteropServices;

namespace SYNCTRLLib
{
    /// <summary>
    /// Creating this class with new activates the COM class that the Guid identifies, and
    /// FCanCreate marks it creatable in the type library.
    /// </summary>
    [Guid("A220A2DF-406F-4D68-9B62-995669AE0C92")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class SynPacketCtrlClass : ISynPacketCtrl, SynPacketCtrl
    {
        [DispId(1)]
        public extern virtual int GetLongProperty(SynPacketProperty eProperty);

        [DispId(2)]
        public extern virtual void SetLongProperty(SynPacketProperty eProperty, [In] int newVal);

        /// <summary>
        /// Dispatch IDs must match the server, so Copy's 24 has to stay even though it breaks the
        /// sequence. pFrom is passed as a COM interface pointer.
        /// </summary>
        [DispId(24)]
        public extern virtual void Copy([MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pFrom);
    }

    /// <summary>
    /// Packet IDs span 0x10000300 to 0x10000400. These boundaries equal
    /// SynDeviceProperty.SP_DeviceLast and SynDisplayProperty.SP_DisplayFirst.
    /// </summary>
    public enum SynPacketProperty
    {
        SP_PacketFirst = 0x10000300,
        SP_AssociatedDeviceHandle = 0x10000301,
        SP_SequenceNumber = 0x10000302,
        SP_TimeStamp = 0x10000303,
        SP_XRaw = 0x10000304,
        /// <summary>
        /// This alias makes SP_ZXRaw and SP_XRaw the same ID, so both refer to one field.
        /// </summary>
        SP_ZXRaw = SP_XRaw,
        SP_YRaw = 0x10000305,
        SP_ZRaw = 0x10000306,
        SP_ZYRaw = 0x10000307,
        SP_W = 0x10000308,
        SP_X = 0x10000309,
        SP_Y = 0x1000030A,
        SP_Z = 0x1000030B,
        SP_XDelta = 0x1000030C,
        SP_YDelta = 0x1000030D,
        SP_ZDelta = 0x1000030E,
        SP_XMickeys = 0x1000030F,
        SP_YMickeys = 0x10000310,
        SP_AnachronisticState = 0x10000311,
        SP_FingerState = 0x10000312,
        SP_ExtendedState = 0x10000313,
        SP_ButtonState = 0x10000314,
        SP_ExtraFingerState = 0x10000315,
        SP_WheelDelta = 0x10000316,
        SP_FingerIndex = 0x10000317,
        SP_GroupNumber = 0x10000318,
        SP_SubType = 0x10000319,
        SP_PacketLast = 0x10000400,
    }

    public enum SynPersistFlags
    {
        /// <summary>
        /// Its only member is 0, so testing it with &amp; always yields 0.
        /// </summary>
        SF_PersistMachine = 0x0,
    }

    /// <summary>
    /// The codes do not follow declaration order and have gaps. SE_ButtonToggle is 71 amid the 30s
    /// and 40s, 57 is declared before 56, and 4 and 29 have no member. Check a cast int with
    /// Enum.IsDefined.
    /// </summary>
    public enum SynPlugInAction
    {
        SE_StartButton = 0,
        SE_MinimizeApp = 1,
        SE_RestoreApp = 2,
        SE_MaximizeApp = 3,
        SE_RunApp = 5,
        SE_ScrollLock = 6,
        SE_ScrollUp = 7,
        SE_ScrollDown = 8,
        SE_ScrollLeft = 9,
        SE_ScrollRight = 10,
        SE_NoAction = 11,
        SE_Gesture = 12,
        SE_DoubleClick = 13,
        SE_BrowseBack = 14,
        SE_BrowseForward = 15,
        SE_BrowseURL = 16,
        SE_BrowseReload = 17,
        SE_BrowseStop = 18,
        SE_PageUp = 19,
        SE_PageDown = 20,
        SE_MouseCP = 21,
        SE_CloseApp = 22,
        SE_ArrowUp = 23,
        SE_ArrowDown = 24,
        SE_ArrowLeft = 25,
        SE_ArrowRight = 26,
        SE_StickScroll = 27,
        SE_KeyboardMacro = 28,
        SE_StickMagnify = 30,
        SE_AVPlay = 31,
        SE_AVStop = 32,
        SE_AVBack = 33,
        SE_AVForward = 34,
        SE_ToggleDeviceOnOff = 35,
        SE_Launch_Email = 36,
        SE_Launch_Browser = 37,
        SE_Print = 38,
        SE_ButtonModeOn = 39,
        SE_ButtonModeOff = 40,
        SE_ButtonToggle = 71,
        SE_VolUp = 41,
        SE_VolDown = 42,
        SE_VolMute = 43,
        SE_Launch_MediaPlayer = 44,
        SE_Record = 45,
        SE_WindowsSearch = 46,
        SE_ScrollLockMomentary = 47,
        SE_ButtonModeMomentary = 48,
        SE_ChangeRegistryValue = 49,
        SE_SendWindowMessage = 50,
        SE_BrowserHome = 51,
        SE_NewMailMessage = 52,
        SE_GetSendMail = 53,
        SE_ReplyToMail = 54,
        SE_ForwardMail = 55,
        SE_MouseMacro = 57,
        SE_MinimizeAllWindows = 56,
        SE_Escape = 58,
        SE_Enter = 59,
        SE_WmAppVolumeUp = 60,
        SE_WmAppVolumeDown = 61,
        SE_WmAppVolumeMute = 62,
        SE_MSExcelAppRotateCW = 63,
        SE_MSExcelAppRotateCCW = 64,
        SE_MSWordAppRotateCW = 65,
        SE_MSWordAppRotateCCW = 66,
        SE_MSPowerPointAppRotateCW = 67,
        SE_MSPowerPointAppRotateCCW = 68,
        SE_BlackScreen = 69,
        SE_LockComputer = 70,
        SE_ActivateScrybe = 72,
    }

    public enum SynProfileCommand
    {
        SE_ProfileLoad = 1,
        SE_ProfileSave = 2,
        SE_ProfileCheckDirtyFlag = 3,
    }

    /// <summary>
    /// The codes start at 1, so default(SynProfileCommandResult) is 0, which matches no member.
    /// </summary>
    public enum SynProfileCommandResult
    {
        SE_ProfileCommandOK = 1,
        SE_ProfileCommandFailed = 2,
        SE_ProfileUnknownCommand = 3,
        SE_ProfileReadError = 4,
        SE_ProfileWriteError = 5,
        SE_ProfileIsDirty = 6,
        SE_ProfileIsNotDirty = 7,
    }

    /// <summary>
    /// Both members share one value, so formatting that value can show either name.
    /// </summary>
    public enum SynRequiredVersion
    {
        SE_RequiredDriverVersion = 0x70C0900,
        SE_RequiredSynCOMDllVersion = 0x70C0900,
    }
}
