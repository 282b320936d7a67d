/*
 * Handler signature for the recalibration points changed notification, without arguments.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler();
}
