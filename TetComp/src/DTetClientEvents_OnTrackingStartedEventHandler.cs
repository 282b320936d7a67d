/*
 * OnTrackingStarted handler type; takes no arguments, and the provider stores one per sink.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnTrackingStartedEventHandler();
}
