/*
 * OnCalibrationGazeData handler type; the gazeDataHolder argument arrives as an
 * IDispatch-marshaled object that may be null.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnCalibrationGazeDataEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
}
