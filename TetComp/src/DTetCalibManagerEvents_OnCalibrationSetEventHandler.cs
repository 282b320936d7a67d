/*
 * Handler signature for the calibration set notification, taking no arguments.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnCalibrationSetEventHandler();
}
