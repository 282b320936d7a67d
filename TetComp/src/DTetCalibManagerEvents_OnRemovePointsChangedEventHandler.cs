/*
 * Handler signature for the remove points changed notification, without arguments.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnRemovePointsChangedEventHandler();
}
