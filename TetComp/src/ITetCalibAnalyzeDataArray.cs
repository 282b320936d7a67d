/*
 * Declares an IUnknown-based COM interface for TetCalibAnalyzeData values. Set receives a
 * reference to one value together with an int len, and GetAt returns a value by index.
 */
namespace TetComp
{
    /// <summary>
    /// As an IUnknown interface, calls go through vtable slots in declaration order, so Set must
    /// stay before GetAt and no method may be inserted between them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("700297DF-2FD4-4E19-ADAD-92237E38F871")]
    public interface ITetCalibAnalyzeDataArray
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        void Set([global::System.Runtime.InteropServices.In] ref global::TetComp.TetCalibAnalyzeData pData, [global::System.Runtime.InteropServices.In] int len);
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = global::System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        global::TetComp.TetCalibAnalyzeData GetAt([global::System.Runtime.InteropServices.In] int index);
    }
}
