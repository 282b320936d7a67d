/*
 * Handler signature for a processed calibration point, receiving an int hr value.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibManagerEvents_OnPointProcessedEventHandler([global::System.Runtime.InteropServices.In] int hr);
}
