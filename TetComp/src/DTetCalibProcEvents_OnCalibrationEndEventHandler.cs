/*
 * Handler signature for the calibration procedure's end, receiving an int hr value.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibProcEvents_OnCalibrationEndEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
