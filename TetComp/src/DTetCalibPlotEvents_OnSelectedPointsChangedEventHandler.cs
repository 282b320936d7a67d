/*
 * Handler signature for calibration plot selection changes; it receives the plot as a possibly
 * null IDispatch-marshaled object.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? pTetCalibPlot);
}
