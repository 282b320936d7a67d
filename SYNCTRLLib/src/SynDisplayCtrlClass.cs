/*
 * Declares the COM-imported display control class and many enums shared across the library:
 * display settings, finger and state bits, gestures, illumination, actions and notifications. As
 * with the device control, each extern method is sent by DispId to the COM object created from the
 * class Guid, and ComSourceInterfaces names its event interface. Several enums have single-bit or
 * mask values that combine with | and are tested with &, while others are plain lists of codes.
 */
using System;
using System.Runtime.InteropServices;

namespace SYNCTRLLib
{
    [Guid("206D8F65-689B-40D0-8F07-8D974CD8884B")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SYNCTRLLib._ISynDisplayCtrlEvents\0\0")]
    [ComImport]
    public partial class SynDisplayCtrlClass : ISynDisplayCtrl, SynDisplayCtrl, _ISynDisplayCtrlEvents_Event
    {
        /// <summary>
        /// Takes SynDisplayProperty IDs from the 0x10000400 block, even though the method names
        /// match the device control's.
        /// </summary>
        [DispId(1)]
        public extern virtual int GetLongProperty(SynDisplayProperty eProperty);

        [DispId(2)]
        public extern virtual void SetLongProperty(SynDisplayProperty eProperty, int newVal);

        [DispId(3)]
        public extern virtual void Select(int lDeviceHandle);

        [DispId(4)]
        public extern virtual void Flush(SynFlushMethod eMethod);

        /// <summary>
        /// Passing default(SynDisplayAquisitionMethod) sends 0, which is SE_AcquireCooperative.
        /// </summary>
        [DispId(5)]
        public extern virtual void Acquire(SynDisplayAquisitionMethod eMethod);

        [DispId(6)]
        public extern virtual void Unacquire();

        /// <summary>
        /// pVal is marshalled as an IDispatch pointer, so the server sees the argument only through
        /// that interface.
        /// </summary>
        [DispId(7)]
        public extern virtual void SendPicture([MarshalAs(UnmanagedType.IDispatch)] object pVal);

        /// <summary>
        /// These take one coordinate and return an int that the COM object computes. Despite the
        /// get_ prefix, callers invoke them as ordinary methods, not as C# properties.
        /// </summary>
        [DispId(9)]
        public extern virtual int get_PixelY(int lTouchY);

        [DispId(10)]
        public extern virtual int get_TouchX(int lPixelX);

        [DispId(11)]
        public extern virtual int get_TouchY(int lPixelY);

        [DispId(12)]
        public extern virtual void Activate();

        [DispId(13)]
        public extern virtual void Deactivate();
    }

    /// <summary>
    /// The members take the implicit values 0, 1 and 2 in declaration order, so reordering them
    /// changes what is sent to the server.
    /// </summary>
    public enum SynDisplayAquisitionMethod
    {
        SE_AcquireCooperative,
        SE_AcquireExclusive,
        SE_AcquirePassive,
    }

    public enum SynDisplayMessage
    {
        SE_AcquisitionLost = 1,
        SE_AcquisitionGained = 2,
        SE_BackgroundImageChanged = 3,
    }

    public enum SynDisplayProperty
    {
        SP_DisplayFirst = 0x10000400,
        SP_BackLightState = 0x10000401,
        SP_DisplayRows = 0x10000402,
        SP_DisplayColumns = 0x10000403,
        SP_DisplayOwned = 0x10000404,
        SP_BackLightOnOffOnce = 0x10000405,
        SP_DisplayLast = 0x10000500,
    }

    public enum SynDisplayFlags
    {
        SF_DisplayNone = 0,
        SF_DisplayPresent = 1,
    }

    /// <summary>
    /// Packs four byte-wide fields into one int, and each Bit member is the shift for its mask. For
    /// 0x00020301, (v &amp; 0xFF00) &gt;&gt; 8 = 3 and (v &amp; 0xFF) &gt;&gt; 0 = 1.
    /// </summary>
    public enum SynExtendedFingerFlags
    {
        SF_CurrentFingerCountMask = 0xFF,
        SF_StrokeFingerCountMask = 0xFF00,
        SF_PrimaryFingerContactIDMask = 0xFF0000,
        /// <summary>
        /// -1 &lt;&lt; 24 is 0xFF000000 as a negative int, so (v &amp; mask) &gt;&gt; 24
        /// sign-extends. Cast to uint, or apply &amp; 0xFF after the shift, to get 0 to 255.
        /// </summary>
        SF_SecondaryFingerContactIDMask = -1 << 24,
        SF_CurrentFingerCountBit = 0,
        SF_StrokeFingerCountBit = 8,
        SF_PrimaryFingerContactIDBit = 16,
        SF_SecondaryFingerContactIDBit = 24,
    }

    public enum SynExtendedStateFlags
    {
        SF_StateScrollFinger = 0x100,
        SF_Momentum = 0x10000,
        SF_NearKeyPress = 0x20000,
        SF_NearHighPalmW = 0x200000,
    }

    /// <summary>
    /// Each member from 0x200 to 0x800000 is one bit, 9 through 23, and those bits together make
    /// 0xFFFE00.
    /// </summary>
    public enum SynFingerFlags
    {
        SF_FingerProx = 0x200,
        SF_FingerTouch = 0x400,
        SF_FingerHeavy = 0x800,
        SF_FingerPress = 0x1000,
        SF_FingerPresent = 0x2000,
        SF_FingerPossTap = 0x4000,
        SF_FingerStylus = 0x8000,
        SF_FingerTap = 0x10000,
        SF_FingerDrag = 0x20000,
        SF_FingerDragLock = 0x40000,
        SF_FingerPrimGest = 0x80000,
        SF_FingerSecGest = 0x100000,
        SF_FingerAuxGest = 0x200000,
        SF_FingerMotion = 0x400000,
        SF_FingerMoving = 0x800000,
        SF_FingerTopLeftTap = 0x1000000,
        SF_FingerTopRightTap = 0x2000000,
        SF_FingerBottomLeftTap = 0x4000000,
        SF_FingerBottomRightTap = 0x8000000,
        SF_FingerTap2 = 0x40000000,
        /// <summary>
        /// -1 &lt;&lt; 31 is int.MinValue, the sign bit, so test it with (v &amp; SF_FingerTap3) !=
        /// 0 and not with a greater-than-zero check.
        /// </summary>
        SF_FingerTap3 = -1 << 31,
        /// <summary>
        /// 0x1000000 | 0x2000000 | 0x4000000 | 0x8000000 = 0xF000000, which is the four corner-tap
        /// bits.
        /// </summary>
        SF_FingerAllCorner = 0xF000000,
        /// <summary>
        /// The combined masks build on one another. AllTap = 0x80000000 | 0x40000000 | 0xF000000 =
        /// 0xCF000000. AsButton adds the three gesture bits to give 0xCF380000, and AllGest adds
        /// Press, Tap, Drag and DragLock to give 0xCF3F1000.
        /// </summary>
        SF_FingerAllTap = SF_FingerTap3 | SF_FingerTap2 | SF_FingerAllCorner,
        SF_FingerAsButton = SF_FingerAllTap | SF_FingerPrimGest | SF_FingerSecGest | SF_FingerAuxGest,
        SF_FingerAllGest = SF_FingerAsButton | SF_FingerPress | SF_FingerTap | SF_FingerDrag | SF_FingerDragLock,
        /// <summary>
        /// 0xCF000000 | 0xFFFE00 = 0xCFFFFE00, which covers every single-bit member above.
        /// </summary>
        SF_FingerAll = SF_FingerAllTap | 0xFFFE00,
    }

    public enum SynFlushMethod
    {
        SE_FlushSynchronous,
        SE_FlushAsynchronous,
    }

    /// <summary>
    /// These values are codes, not flags: actions are 1 to 14, gestures are 1000 to 1002, and -1
    /// marks undefined.
    /// </summary>
    public enum SynGestureActionEvent
    {
        SE_GestureAction_Undefined = -1,
        SE_Cancel_Gesture = 0,
        SE_Gesture_Scroll = 1000,
        SE_Gesture_Zoom = 1001,
        SE_Gesture_Rotate = 1002,
        SE_Action_ScrollUp = 1,
        SE_Action_ScrollDown = 2,
        SE_Action_ScrollLeft = 3,
        SE_Action_ScrollRight = 4,
        SE_Action_PageUp = 5,
        SE_Action_PageDown = 6,
        SE_Action_ArrowUp = 7,
        SE_Action_ArrowDown = 8,
        SE_Action_ArrowLeft = 9,
        SE_Action_ArrowRight = 10,
        SE_Action_PlayPause = 11,
        SE_Action_Stop = 12,
        SE_Action_Next = 13,
        SE_Action_Previous = 14,
    }

    public enum SynGestureActionNotifyFlag
    {
        SF_GestureActionNotify_None = 0,
        SF_GestureActionNotify_Scroll = 1,
        SF_GestureActionNotify_Zoom = 2,
        SF_GestureActionNotify_Rotate = 4,
        SF_GestureActionNotify_Single = 16,
    }

    public enum SynGestureActionNotifyFlagEx
    {
        SF_GestureActionNotify_AlwaysNotified_Enabled = 1,
    }

    public enum SynGestureActionSubType
    {
        SF_GestureActionSubType_None = 0,
        SF_GestureActionSubType_Scroll_Horizontal = 1,
        SF_GestureActionSubType_Scroll_Vertical = 2,
    }

    /// <summary>
    /// SF_GestureTap and SF_GesturePressToSelect share 0x1. TapMask 0x7 is Tap | Drag | DragLock,
    /// and All 0x1FF is the nine bits from 0x1 to 0x100.
    /// </summary>
    public enum SynGestures
    {
        SF_GestureTap = 0x1,
        SF_GesturePressToSelect = 0x1,
        SF_GestureDrag = 0x2,
        SF_GestureDragLock = 0x4,
        SF_GesturePressureDrag = 0x8,
        SF_GestureReleaseToSelect = 0x10,
        SF_GestureMiddleTapToHelp = 0x20,
        SF_GestureMiddleButtonLock = 0x40,
        SF_GestureMiddleButtonBlock = 0x80,
        SF_GestureTapSuppress = 0x100,
        SF_GestureTapMask = 0x7,
        SF_GestureAll = 0x1FF,
    }

    public enum SynHardwareBroadcastFlags
    {
        SF_Detect = 0,
        SF_Configure = 1,
    }

    public enum SynIlluminationBrightnessState
    {
        SE_Illumination_Half_Brightness = 1,
        SE_Illumination_Full_Brightness = 2,
    }

    public enum SynIlluminationEnabledState
    {
        SE_Illumination_Disabled = 0,
        SE_Illumination_Enabled = 1,
        SE_Illumination_State_Mask = 0xFF,
    }

    /// <summary>
    /// Shifting a group left by SE_Illumination_Group_Offset places it inside
    /// SE_Illumination_Group_Mask; for example 2 &lt;&lt; 8 = 0x200, which stays clear of the low
    /// byte that SE_Illumination_State_Mask (0xFF) covers.
    /// </summary>
    public enum SynIlluminationGroup
    {
        SE_Illumination_All_LEDs = 0,
        SE_Illumination_Pulsing_LED = 1,
        SE_Illumination_Button_LED = 2,
        SE_Illumination_Group_Offset = 8,
        SE_Illumination_Group_Mask = 0xFF00,
    }

    public enum SynIlluminationState
    {
        SE_Illumination_Off = 0,
        SE_Illumination_On = 1,
    }

    /// <summary>
    /// Each member is -256 plus one bit in the low byte, so &amp; SE_ActionMask gives 0, 1, 2, 4, 8
    /// or 16. For example, -252 &amp; 255 = 4.
    /// </summary>
    public enum SynNonPlugInAction
    {
        SE_ActionNone = -256,
        SE_ActionPrimary = -255,
        SE_ActionSecondary = -254,
        SE_ActionAuxilliary = -252,
        SE_ActionButton4 = -248,
        SE_ActionButton5 = -240,
        SE_ActionMask = 255,
    }

    public enum SynNotificationFromApps
    {
        SF_Workspace_Leave = 1,
        SF_Workspace_Enter = 2,
    }

    /// <summary>
    /// Each reason is a distinct bit from 1 to 0x400, so several reasons can be OR'd into one value
    /// and each tested with &amp;.
    /// </summary>
    public enum SynNotificationReason
    {
        SE_Configuration_Changed = 1,
        SE_DeviceRemoved = 2,
        SE_DeviceAdded = 4,
        SE_InternalPS2DeviceDisabled = 8,
        SE_InternalPS2DeviceInCompatibilityMode = 16,
        SE_ForeignDeviceChanged = 0x100,
        SE_DeviceModeChanged = 0x400,
    }
}
