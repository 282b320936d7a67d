namespace EdgeWrite 
{
    using System;
    using System.Windows.Forms;
    using System.Xml.Schema;
    using System.Runtime.InteropServices;
    using WobbrockLib;

    /// <summary>
    /// Character code.
    /// </summary>
    [ComVisible(true)]
    public enum EwCharCode
    {
        /// <summary>Start character.</summary>
        CharStart = 1,
        /// <summary>End character.</summary>
        CharEnd   = 4,
        /// <summary>Non-recognition.</summary>
        NonRecognition = 5
    }

    /// <summary>
    /// Mode.
    /// </summary>
    [ComVisible(true)]
    public enum EwMode
    {
        /// <summary>No mode. Initial state.</summary>
        None         = 0,

        /// <summary>Default mode for number and small letter.</summary>
        Alphanumeric = 1,

        /// <summary>Shift mode for punctuations and signs.</summary>
        Punctuation  = 2,

        /// <summary>Double Shift mode for capital letters and function keys.</summary>
        Extended     = 3
    }

    /// <summary>
    /// Divided regions in a panel. (A bit operator can be used.)
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum EwRegion
    {
        /// <summary>No region. Used as initial state.</summary>
        None	 = 0,

        TopLeft	 = 1,
        TopRight = 2,
        BottomRight = 4,
        BottomLeft  = 8,
        Center  = 16,

        LeftEdge  = 32,
        TopEdge	  = 64,
        RightEdge = 128,
        BottomEdge = 256,

        /// <summary>Four corners.</summary>
        Corners = 15,

        /// <summary>Four Edges.</summary>
        Edges = 32 + 64 + 128 + 256,

        /// <summary>All regions.</summary>
        All  = Corners + Edges + Center
    };
}
