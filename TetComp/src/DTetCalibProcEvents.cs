/*
 * Declares the dispatch-only callbacks of a calibration procedure: its end, with an int hr value,
 * and each key press, reported as a virtual key code.
 */
namespace TetComp
{
    /// <summary>
    /// Unlike the other event interfaces here, its TypeLibType carries FDispatchable without
    /// FHidden, so it is not hidden from type browsers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("7BD2537E-5F03-4538-95A5-7BD56F3111C7")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface DTetCalibProcEvents
    {
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnCalibrationEnd([global::System.Runtime.InteropServices.In] int hr);
        /// <summary>
        /// virtualKeyCode arrives as a plain int, and DispId 2 must stay fixed for the component to
        /// reach this method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnKeyDown([global::System.Runtime.InteropServices.In] int virtualKeyCode);
    }
}
