/*
 * OnPostGazeData handler type; gazeDataHolder is an IDispatch-marshaled object that may be null
 * and is left for the handler to interpret.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public delegate void DTetClientEvents_OnPostGazeDataEventHandler([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
}
