/*
 * Declares a COM-imported control class for pointing devices, plus the enums its calls take as
 * arguments. No method here has a managed body: the runtime's COM interop forwards each extern
 * call to the COM object created from the class Guid and matches it by DispId, so the COM server
 * decides what the call does, what input it accepts and what errors it raises. SynDeviceProperty
 * IDs go into GetLongProperty, SetLongProperty and the default and addressable variants.
 * SynPacketCtrl objects pass through LoadPacket and ForcePacket. The event interface named in
 * ComSourceInterfaces is the class's event source; the trailing \0\0 ends that name list.
 */
using System;
using System.Runtime.InteropServices;

namespace SYNCTRLLib
{
    [Guid("2060435E-AB52-49E1-A2EA-5D31645887CF")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("SYNCTRLLib._ISynDeviceCtrlEvents\0\0")]
    [ComImport]
    public partial class SynDeviceCtrlClass : ISynDeviceCtrl, SynDeviceCtrl, _ISynDeviceCtrlEvents_Event
    {
        /// <summary>
        /// DispId numbers must equal the COM server's dispatch IDs, so renumbering any of them
        /// sends the call to a different server method. Select is the only member here that takes a
        /// device handle; the later calls name no device.
        /// </summary>
        [DispId(1)]
        public extern virtual void Select(int lDeviceHandle);

        /// <summary>
        /// The result is a bare 32-bit int, and its meaning as a count, a size or a set of bits
        /// depends on the property ID passed in.
        /// </summary>
        [DispId(2)]
        public extern virtual int GetLongProperty(SynDeviceProperty eProperty);

        /// <summary>
        /// The [In] attribute marks newVal as input only, so nothing is marshalled back to the
        /// caller.
        /// </summary>
        [DispId(3)]
        public extern virtual void SetLongProperty(SynDeviceProperty eProperty, [In] int newVal);

        /// <summary>
        /// The server returns a BSTR, which interop turns into a managed string. The parameter is
        /// typed SynDeviceProperty, so an ID from SynDeviceStringProperty has to be cast to that
        /// enum before it can be passed.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetStringProperty(SynDeviceProperty eProperty);

        /// <summary>
        /// The packet is marshalled as a COM interface pointer, so the argument reaches the server
        /// through SynPacketCtrl, for example as a SynPacketCtrlClass instance. The int it returns
        /// is defined by the server.
        /// </summary>
        [DispId(5)]
        public extern virtual int LoadPacket([MarshalAs(UnmanagedType.Interface)][In] SynPacketCtrl pPacket);

        /// <summary>
        /// Takes relative X and Y deltas and a button state as ints. ForceMotionWithWheel at DispId
        /// 17 takes the same three plus a wheel delta.
        /// </summary>
        [DispId(6)]
        public extern virtual void ForceMotion(int lDeltaX, int lDeltaY, int lButtonState);

        [DispId(7)]
        public extern virtual void ForcePacket([MarshalAs(UnmanagedType.Interface)] SynPacketCtrl pPacket);

        /// <summary>
        /// Here Acquire takes raw int flags, while the display control's Acquire takes a
        /// SynDisplayAquisitionMethod value. Unacquire takes no argument.
        /// </summary>
        [DispId(8)]
        public extern virtual void Acquire(int lFlags);

        [DispId(9)]
        public extern virtual void Unacquire();

        [DispId(10)]
        public extern virtual void Activate();

        [DispId(11)]
        public extern virtual void Deactivate();

        /// <summary>
        /// Takes the same property IDs as GetLongProperty, so a caller can compare the current and
        /// default results for one ID.
        /// </summary>
        [DispId(12)]
        public extern virtual int GetLongPropertyDefault(SynDeviceProperty eProperty);

        /// <summary>
        /// Both arrays are passed by ref with In and Out, so the server receives their contents and
        /// may hand back a different array in either variable. After the call, read write and read
        /// through the variables, not through references taken earlier. The lengths are separate
        /// ints. DiagnosticTransaction has the same shape.
        /// </summary>
        [DispId(13)]
        public extern virtual void BulkTransaction(int ulWriteLength, [In][Out] ref Array write, int ulReadLength, [In][Out] ref Array read);

        [DispId(14)]
        public extern virtual void DiagnosticTransaction(int ulWriteLength, [In][Out] ref Array write, int ulReadLength, [In][Out] ref Array read);

        /// <summary>
        /// The addressable pair combines a property ID with an lAddress int, and the server
        /// interprets that address.
        /// </summary>
        [DispId(15)]
        public extern virtual int GetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress);

        [DispId(16)]
        public extern virtual void SetAddressableProperty(SynDeviceProperty eProperty, [In] int lAddress, [In] int newVal);

        [DispId(17)]
        public extern virtual void ForceMotionWithWheel(int lDeltaX, int lDeltaY, int lButtonState, int lDeltaWheel);
    }

    public enum SynDeviceMode
    {
        SE_ModePointing = 0,
        SE_ModeButton = 1,
    }

    /// <summary>
    /// Every property ID in these enums starts with the prefix 0x10000000. The device block runs
    /// from 0x10000100 to 0x10000300; packet, display and string IDs use the blocks after it.
    /// </summary>
    public enum SynDeviceProperty
    {
        /// <summary>
        /// SP_DeviceFirst and SP_DeviceLast only bracket the block. SP_DeviceLast has the same
        /// value, 0x10000300, as SynPacketProperty.SP_PacketFirst, so a raw int of that value
        /// cannot show which enum it came from.
        /// </summary>
        SP_DeviceFirst = 0x10000100,
        SP_Handle = 0x10000101,
        SP_DeviceType = 0x10000102,
        SP_ConnectionType = 0x10000103,
        SP_FWVersion = 0x10000104,
        SP_Geometry = 0x10000105,
        SP_SensorType = 0x10000106,
        SP_ProductType = 0x10000107,
        /// <summary>
        /// The values have holes: 0x10000108 and 0x1000010A through 0x1000010C have no member.
        /// Looping from First to Last and casting each int therefore yields undefined enum values.
        /// </summary>
        SP_ASICType = 0x10000109,
        SP_ReportRate = 0x1000010D,
        SP_Gestures = 0x1000010E,
        SP_SecondaryGestures = 0x1000010F,
        SP_EdgeMotionOptions = 0x10000110,
        SP_EdgeMotionSpeed = 0x10000111,
        SP_MotionRotationAngle = 0x10000112,
        SP_XDPI = 0x10000113,
        SP_YDPI = 0x10000114,
        SP_XLoSensor = 0x10000115,
        SP_YLoSensor = 0x10000116,
        SP_XHiSensor = 0x10000117,
        SP_YHiSensor = 0x10000118,
        SP_XLoRim = 0x10000119,
        SP_YLoRim = 0x1000011A,
        SP_XHiRim = 0x1000011B,
        SP_YHiRim = 0x1000011C,
        SP_XLoBorder = 0x1000011D,
        SP_YLoBorder = 0x1000011E,
        SP_XHiBorder = 0x1000011F,
        SP_YHiBorder = 0x10000120,
        SP_YLoBorderVScroll = 0x10000121,
        SP_YHiBorderVScroll = 0x10000122,
        SP_XLoWideBorder = 0x10000123,
        SP_YLoWideBorder = 0x10000124,
        SP_XHiWideBorder = 0x10000125,
        SP_YHiWideBorder = 0x10000126,
        SP_ZMaximum = 0x10000127,
        SP_ZTouchThreshold = 0x10000128,
        SP_TopLeftCornerWidth = 0x10000129,
        SP_TopLeftCornerHeight = 0x1000012A,
        SP_TopRightCornerWidth = 0x1000012B,
        SP_TopRightCornerHeight = 0x1000012C,
        SP_BottomRightCornerWidth = 0x1000012D,
        SP_BottomRightCornerHeight = 0x1000012E,
        SP_BottomLeftCornerWidth = 0x1000012F,
        SP_BottomLeftCornerHeight = 0x10000130,
        SP_TopLeftCornerAction = 0x10000131,
        SP_TopRightCornerAction = 0x10000132,
        SP_BottomRightCornerAction = 0x10000133,
        SP_BottomLeftCornerAction = 0x10000134,
        SP_LeftButtonAction = 0x10000135,
        SP_RightButtonAction = 0x10000136,
        SP_HasBothButtonFeature = 0x10000137,
        SP_MiddleButtonAction = 0x10000138,
        SP_UpButtonAction = 0x10000139,
        SP_DownButtonAction = 0x1000013A,
        SP_Ex1ButtonAction = 0x1000013B,
        SP_Ex2ButtonAction = 0x1000013C,
        SP_Ex3ButtonAction = 0x1000013D,
        SP_Ex4ButtonAction = 0x1000013E,
        SP_Ex5ButtonAction = 0x1000013F,
        SP_Ex6ButtonAction = 0x10000140,
        SP_Ex7ButtonAction = 0x10000141,
        SP_Ex8ButtonAction = 0x10000142,
        SP_ExtendedButtons = 0x10000143,
        SP_HasMiddleButton = 0x10000144,
        SP_HasUpDownButtons = 0x10000145,
        SP_IsMultiFingerCapable = 0x10000146,
        SP_IsPenCapable = 0x10000147,
        SP_IsVScroll = 0x10000148,
        SP_IsHScroll = 0x10000149,
        SP_IsWEMode = 0x1000014A,
        SP_IsLowReportRate = 0x1000014B,
        SP_IsHighReportRate = 0x1000014C,
        SP_IsTapEnabled = 0x1000014D,
        SP_IsDragEnabled = 0x1000014E,
        SP_IsDragLockEnabled = 0x1000014F,
        SP_IsCornerTapEnabled = 0x10000150,
        SP_IsEdgeMotionEnabled = 0x10000151,
        SP_IsEdgeMotionDragEnabled = 0x10000152,
        SP_IsEdgeMotionMoveEnabled = 0x10000153,
        SP_IsReleaseToSelectEnabled = 0x10000154,
        SP_IsMiddleTapToHelpEnabled = 0x10000155,
        SP_IsMiddleButtonBlockEnabled = 0x10000156,
        SP_IsPressureDragEnabled = 0x10000157,
        SP_Is3ButtonEnabled = 0x10000158,
        SP_IsPressureEdgeMotionEnabled = 0x10000159,
        SP_IsMiddleButtonLock = 0x1000015A,
        SP_Button4Action = 0x1000015B,
        SP_Button5Action = 0x1000015C,
        SP_ConfigurationFlags = 0x1000015D,
        SP_EnhancedMode = 0x1000015E,
        SP_ExtendedMode = 0x1000015F,
        /// <summary>
        /// The numbering jumps from 0x1000015F to 0x1000016C here.
        /// </summary>
        SP_DisablePDIfExtPresent = 0x1000016C,
        SP_VerticalScrollingFlags = 0x1000016D,
        SP_HorizontalScrollingFlags = 0x1000016E,
        SP_DisplayFlags = 0x1000016F,
        SP_ModelId = 0x10000170,
        SP_DisableState = 0x10000171,
        SP_NumLEDs = 0x10000172,
        SP_Pid = 0x10000173,
        SP_IsBtnSensitivity = 0x10000174,
        SP_BtnSensitivity = 0x10000175,
        SP_IlluminationState = 0x10000176,
        SP_HasMultiFingerReport = 0x10000177,
        SP_IsMultiFingerReportEnabled = 0x10000178,
        SP_IsClearPad = 0x10000179,
        SP_HasMultiFingerPacketsGrouped = 0x1000017A,
        SP_PinchFlags = 0x1000017B,
        SP_Slider0Flags = 0x1000017C,
        SP_Slider1Flags = 0x1000017D,
        SP_VerticalScrollRegionWidth = 0x1000017E,
        SP_VerticalScrollSpeed = 0x1000017F,
        SP_HorizontalScrollRegionHeight = 0x10000180,
        SP_HorizontalScrollSpeed = 0x10000181,
        SP_GlobalScrollingModes = 0x10000182,
        SP_PalmThreshold = 0x10000183,
        SP_2FVerticalScrollingFlags = 0x10000184,
        SP_2FHorizontalScrollingFlags = 0x10000185,
        SP_SuppressTapping = 0x10000186,
        SP_2FingerVerticalScrollSpeed = 0x10000187,
        SP_2FingerHorizontalScrollSpeed = 0x10000188,
        SP_HasCoverGesture = 0x10000189,
        SP_IsFingerStateReportEnabled = 0x1000018A,
        SP_IsEdgeTapFilteringEnabled = 0x1000018B,
        SP_IsOriginationZoneEnabled = 0x1000018C,
        SP_IsButtonTapFilteringEnabled = 0x1000018D,
        SP_EdgeTapZoneTopLeft = 0x1000018E,
        SP_EdgeTapZoneWidthHeight = 0x1000018F,
        SP_ButtonTapZoneTopLeft = 0x10000190,
        SP_ButtonTapZoneWidthHeight = 0x10000191,
        SP_OriginationZoneTopLeft = 0x10000192,
        SP_OriginationZoneWidthHeight = 0x10000193,
        SP_IlluminationEnabledState = 0x10000194,
        SP_IlluminationBrightnessState = 0x10000195,
        SP_2FingerTapAction = 0x10000196,
        SP_3FingerStrokeUp = 0x10000197,
        SP_3FingerStrokeDown = 0x10000198,
        SP_TwoFingerDoubleTapState = 0x10000199,
        SP_HasTwoFingerDoubleTap = 0x1000019A,
        SP_ChiralScrolling = 0x1000019B,
        SP_1FingerPressButtonAction = 0x1000019C,
        SP_2FingerPressButtonAction = 0x1000019D,
        SP_3FingerPressButtonAction = 0x1000019E,
        SP_WorkspaceSwitch = 0x1000019F,
        SP_EnableActiveStick = 0x100001A0,
        SP_ActiveStickTimeOut = 0x100001A1,
        SP_IsTheaterPad = 0x100001A2,
        SP_DeviceMode = 0x100001A3,
        SP_TouchPadLightingEnabled = 0x100001A4,
        SP_ProfileDirtyFlag = 0x100001A5,
        SP_BoardNumber = 0x100001A6,
        SP_SaveDeviceDisableState = 0x100001A7,
        SP_NumMaxReportedFingers = 0x100001A8,
        /// <summary>
        /// The SS button-zone IDs come in groups of five per button, in the order flags, L, R, T,
        /// B. Left spans 0x100001A9 to 0x100001AD, right starts at 0x100001AE and middle at
        /// 0x100001B3.
        /// </summary>
        SP_SSLeftButtonZoneFlags = 0x100001A9,
        SP_SSLeftButtonZoneL = 0x100001AA,
        SP_SSLeftButtonZoneR = 0x100001AB,
        SP_SSLeftButtonZoneT = 0x100001AC,
        SP_SSLeftButtonZoneB = 0x100001AD,
        SP_SSRightButtonZoneFlags = 0x100001AE,
        SP_SSRightButtonZoneL = 0x100001AF,
        SP_SSRightButtonZoneR = 0x100001B0,
        SP_SSRightButtonZoneT = 0x100001B1,
        SP_SSRightButtonZoneB = 0x100001B2,
        SP_SSMiddleButtonZoneFlags = 0x100001B3,
        SP_SSMiddleButtonZoneL = 0x100001B4,
        SP_SSMiddleButtonZoneR = 0x100001B5,
        SP_SSMiddleButtonZoneT = 0x100001B6,
        SP_SSMiddleButtonZoneB = 0x100001B7,
        SP_DeviceLast = 0x10000300,
    }

    /// <summary>
    /// String property IDs sit between 0x10000600 and 0x10000700, outside every long-property
    /// block.
    /// </summary>
    public enum SynDeviceStringProperty
    {
        SP_DeviceStringFirst = 0x10000600,
        SP_ModelString = 0x10000601,
        SP_PnPID = 0x10000602,
        SP_ShortName = 0x10000603,
        SP_ProductSubclassConfigKey = 0x10000604,
        SP_DeviceStringLast = 0x10000700,
        /// <summary>
        /// SP_StringLast is an alias, so both names have the value 0x10000700.
        /// </summary>
        SP_StringLast = SP_DeviceStringLast,
    }

    public enum SynDeviceType
    {
        /// <summary>
        /// SE_DeviceAny and SE_DeviceUnknown are both 0. Enum.ToString shows a single name for a
        /// shared value, so the formatted name cannot tell the two apart.
        /// </summary>
        SE_DeviceAny = 0,
        SE_DeviceUnknown = 0,
        SE_DeviceMouse = 1,
        SE_DeviceTouchPad = 2,
        SE_DeviceWheelMouse = 3,
        SE_DeviceIBMCompatibleStick = 4,
        SE_DeviceStyk = 5,
        SE_DeviceFiveButtonWheelMouse = 6,
        SE_DevicecPad = 7,
        SE_DeviceControlBar = 8,
        SE_DeviceRGBControlBar = 9,
        SE_DeviceUnAuthenticatedTouchPad = 10,
        SE_DeviceNGIPS2Legacy = 11,
        /// <summary>
        /// These two members alias 7 and 2. A switch over this enum cannot have case labels for
        /// both names in a pair, because they are the same constant.
        /// </summary>
        SE_DeviceTouchDisplay = SE_DevicecPad,
        SE_DeviceTouchScreen = SE_DeviceTouchPad,
    }
}
