/*
 * Declares the dispatch-only event interface through which the component reports that tracking
 * status has stopped. Its single callback takes an int hr value, and
 * DTetTrackStatusEvents_OnStoppedEventHandler has the same signature.
 */
namespace TetComp
{
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("338D0658-8464-4A0D-9B52-B821DB00DED1")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface DTetTrackStatusEvents
    {
        /// <summary>
        /// Calls arrive through IDispatch by DispId 1, so that number, not the method name, must
        /// match what the component fires.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnStopped([global::System.Runtime.InteropServices.In] int hr);
    }
}
