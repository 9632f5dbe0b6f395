// Stand-in for the PDF SDK (Patagames.Pdf): the viewer's modes and the args of its events.
using System.ComponentModel;

namespace Patagames.Pdf.Net.Controls.WinForms
{
    /// <summary>How the viewer chooses its zoom.</summary>
    public enum SizeModes { Zoom, FitToWidth, FitToHeight, FitToSize }

    /// <summary>How the viewer arranges the pages; the Tiles modes put <c>TilesCount</c> pages in a row (column).</summary>
    public enum ViewModes { Vertical, Horizontal, TilesVertical, TilesHorizontal, SinglePage, TilesLine }

    /// <summary>What dragging with the left mouse button does.</summary>
    public enum MouseModes { Default, SelectTextTool, None, PanTool }

    /// <summary>The selected text: first and last page and character index (inclusive).</summary>
    public struct SelectInfo { public int StartPage, StartIndex, EndPage, EndIndex; }
}

namespace Patagames.Pdf.Net.EventArguments
{
    /// <summary>Raised before the viewer lets go of its document; set <c>Cancel</c> to keep it.</summary>
    public class DocumentClosingEventArgs : CancelEventArgs { }
}
