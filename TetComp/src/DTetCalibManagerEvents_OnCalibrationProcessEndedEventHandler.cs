/*
 * Handler signature for the calibration process ending, receiving its int hr value.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
