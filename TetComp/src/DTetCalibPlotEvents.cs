/*
 * Declares the dispatch-only callback interface raised when the selection of points on a
 * calibration plot changes. The callback receives the plot as an IDispatch-marshaled object.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("00DE6908-581A-4A4E-92B6-626AEEB5C922")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface DTetCalibPlotEvents
    {
        /// <summary>
        /// MarshalAs IDispatch hands the argument over as a late-bound COM object, which may be
        /// null; a handler casts it to the plot type it expects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnSelectedPointsChanged([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? pTetCalibPlot);
    }
}
