/*
 * Declares the main dispatch-only callback interface of the tracker client. It covers gaze samples
 * (OnGazeData, OnPostGazeData and their calibration counterparts), tracking start and stop, and
 * the start and end of adding a calibration point. Gaze callbacks receive a gazeDataHolder object
 * marshaled as IDispatch, while the stop and point-end callbacks receive an int hr value.
 * DTetClientEvents_Event and DTetClientEvents_EventProvider expose each of these methods as a .NET
 * event with a delegate of the same signature.
 */
namespace TetComp
{
    /// <summary>
    /// Because the interface is IDispatch-only, the component calls each method through Invoke with
    /// its DispId. The Guid names the interface a connection point is looked up by.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("E15C8492-D737-47BD-8EDE-9B6F5BAC13A5")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface DTetClientEvents
    {
        /// <summary>
        /// Methods are declared out of DispId order (5, 2, 1, 4, 3, 7, 8, 6). For a dispatch
        /// interface only the DispId matters, so reordering declarations is harmless, but changing
        /// a number misroutes the call. For example, the component firing DispId 1 reaches
        /// OnGazeData, which is declared third.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnTrackingStarted();
        /// <summary>
        /// The gaze data arrives as an IDispatch object that may be null; this interface gives it
        /// no type, so the handler decides how to read it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnCalibrationGazeData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnGazeData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnPostCalibrationGazeData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnPostGazeData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object? gazeDataHolder);
        /// <summary>
        /// OnAddCalibrationPointStarted (DispId 7) has no arguments, while its counterpart
        /// OnAddCalibrationPointEnded (DispId 8) reports an hr value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnAddCalibrationPointStarted();
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnAddCalibrationPointEnded([global::System.Runtime.InteropServices.In] int hr);
        /// <summary>
        /// OnTrackingStopped sits at DispId 6, right after OnTrackingStarted at 5, although it is
        /// declared last.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void OnTrackingStopped([global::System.Runtime.InteropServices.In] int hr);
    }
}
