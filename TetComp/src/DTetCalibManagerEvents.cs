/*
 * Declares the dispatch-only callback interface for calibration management. It reports that a
 * point was processed or that the whole calibration process ended, both with an int hr value. It
 * also reports that a calibration was set, and that the calibration, recalibration or removal
 * point sets changed. Each method has a matching ...EventHandler delegate with the same
 * parameters, and the interface is marked hidden so type browsers do not list it.
 */
namespace TetComp
{
    /// <summary>
    /// With ComImport and InterfaceIsIDispatch, the component reaches these methods by DispId
    /// through IDispatch Invoke rather than through a vtable slot. The Guid must equal the
    /// identifier of the component's event interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("6A4293CB-A45D-403C-A217-589F2E89874F")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface DTetCalibManagerEvents
    {
        /// <summary>
        /// DispIds 1 to 6 are the binding contract; renumbering any of them routes a notification
        /// to the wrong method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnPointProcessed([global::System.Runtime.InteropServices.In] int hr);
        /// <summary>
        /// The hr argument of DispId 2 is passed in only, and the method returns nothing to the
        /// caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnCalibrationProcessEnded([global::System.Runtime.InteropServices.In] int hr);
        /// <summary>
        /// DispIds 3 to 6 take no parameters, so they carry no payload beyond the fact that the
        /// event happened.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnCalibrationSet();
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnCalibPointsChanged();
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnRecalibPointsChanged();
        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnRemovePointsChanged();
    }
}
