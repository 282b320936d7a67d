/*
 * OnTrackingStopped handler type, receiving the int hr value reported when tracking stops.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnTrackingStoppedEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
