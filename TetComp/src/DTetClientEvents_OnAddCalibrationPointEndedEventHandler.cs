/*
 * OnAddCalibrationPointEnded handler type; DTetClientEvents_EventProvider stores it in the sink's
 * matching field.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnAddCalibrationPointEndedEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
