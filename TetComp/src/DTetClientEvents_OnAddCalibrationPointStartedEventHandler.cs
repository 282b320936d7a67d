/*
 * OnAddCalibrationPointStarted handler type; takes no arguments and is stored per sink by the
 * provider.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnAddCalibrationPointStartedEventHandler();
}
