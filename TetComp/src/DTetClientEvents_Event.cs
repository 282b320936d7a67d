/*
 * Lists the .NET events that mirror the DTetClientEvents callbacks, one per method, each typed by
 * its matching DTetClientEvents_...EventHandler delegate. DTetClientEvents_EventProvider
 * implements it by forwarding subscriptions to the component.
 */
namespace TetComp
{
    /// <summary>
    /// Its members are only events, so subscribing and unsubscribing is the whole surface a caller
    /// uses.
    /// </summary>
    [global::System.Runtime.InteropServices.ComEventInterface(typeof(global::TetComp.DTetClientEvents), typeof(global::TetComp.DTetClientEvents_EventProvider))]
    public interface DTetClientEvents_Event
    {
        event global::TetComp.DTetClientEvents_OnGazeDataEventHandler OnGazeData;
        event global::TetComp.DTetClientEvents_OnCalibrationGazeDataEventHandler OnCalibrationGazeData;
        event global::TetComp.DTetClientEvents_OnPostGazeDataEventHandler OnPostGazeData;
        event global::TetComp.DTetClientEvents_OnPostCalibrationGazeDataEventHandler OnPostCalibrationGazeData;
        event global::TetComp.DTetClientEvents_OnTrackingStartedEventHandler OnTrackingStarted;
        event global::TetComp.DTetClientEvents_OnTrackingStoppedEventHandler OnTrackingStopped;
        event global::TetComp.DTetClientEvents_OnAddCalibrationPointStartedEventHandler OnAddCalibrationPointStarted;
        event global::TetComp.DTetClientEvents_OnAddCalibrationPointEndedEventHandler OnAddCalibrationPointEnded;
    }
}
