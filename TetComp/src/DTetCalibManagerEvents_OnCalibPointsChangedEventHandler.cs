/*
 * Handler signature for the calibration points changed notification; takes no arguments.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnCalibPointsChangedEventHandler();
}
