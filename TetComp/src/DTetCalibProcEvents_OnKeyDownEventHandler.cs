/*
 * Handler signature for key presses during calibration, receiving the virtual key code as an int.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetCalibProcEvents_OnKeyDownEventHandler([global::System.Runtime.InteropServices.In] int virtualKeyCode);
}
