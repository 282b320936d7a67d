/*
 * Handler signature matching DTetTrackStatusEvents.OnStopped, receiving its int hr value.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetTrackStatusEvents_OnStoppedEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
