// Stand-in for the PDF SDK (Patagames.Pdf): value types, enums, exceptions and namespace placeholders.
using System;
using System.Runtime.InteropServices;

namespace Patagames.Pdf
{
    /// <summary>Target of <c>using static</c>; holds no members the program uses.</summary>
    public static class CoreHelpers { }

    public struct FS_COLOR
    {
        public int A, R, G, B;
        public FS_COLOR(int a, int r, int g, int b) { A = a; R = r; G = g; B = b; }
        public FS_COLOR(int argb) : this((argb >> 24) & 255, (argb >> 16) & 255, (argb >> 8) & 255, argb & 255) { }
        public FS_COLOR(System.Drawing.Color color) : this(color.ToArgb()) { }
        public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;
        public System.Drawing.Color ToColor() => System.Drawing.Color.FromArgb(A, R, G, B);
        public static FS_COLOR White => new FS_COLOR(255, 255, 255, 255);
        public static FS_COLOR Black => new FS_COLOR(255, 0, 0, 0);
        public static FS_COLOR Gold => new FS_COLOR(255, 255, 215, 0);
        public static FS_COLOR Red => new FS_COLOR(255, 255, 0, 0);
        public override string ToString() => $"A={A} R={R} G={G} B={B}";
    }

    /// <summary>Affine matrix [a b c d e f] as in PDF; a reference type so that in-place maths is visible to holders.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FS_MATRIX
    {
        public float a = 1, b, c, d = 1, e, f;
        public FS_MATRIX() { }
        public FS_MATRIX(float a, float b, float c, float d, float e, float f) { this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f; }
        public void Translate(float x, float y) { e += x; f += y; }
        public void Scale(float sx, float sy, bool prepended)
        {
            if (prepended) { a *= sx; b *= sx; c *= sy; d *= sy; }
            else { a *= sx; c *= sx; e *= sx; b *= sy; d *= sy; f *= sy; }
        }
        public FS_MATRIX Clone() => new FS_MATRIX(a, b, c, d, e, f);
        public override string ToString() => FormattableString.Invariant($"{a} {b} {c} {d} {e} {f}");
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FS_POINTF
    {
        public float X, Y;
        public FS_POINTF(float x, float y) { X = x; Y = y; }
    }

    /// <summary>Rectangle in PDF orientation (top &gt; bottom); field order as pdfium's FS_RECTF.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FS_RECTF
    {
        public float left, top, right, bottom;
        public FS_RECTF(float left, float top, float right, float bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
        public float Width => right - left;
        public float Height => top - bottom;
        public bool Contains(float x, float y) => x >= left && x <= right && y >= bottom && y <= top;
        public override string ToString() => FormattableString.Invariant($"[{left} {bottom} {right} {top}]");
    }

    public struct FS_SIZEF
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public FS_SIZEF(float width, float height) { Width = width; Height = height; }
    }
}

namespace Patagames.Pdf.Enums
{
    /// <summary>pdfium's render flags; FPDF_THUMBNAIL is the stand-in's own bit and never reaches pdfium.</summary>
    [Flags]
    public enum RenderFlags
    {
        None = 0, FPDF_ANNOT = 0x01, FPDF_LCD_TEXT = 0x02, FPDF_NO_NATIVETEXT = 0x04, FPDF_GRAYSCALE = 0x08,
        FPDF_REVERSE_BYTE_ORDER = 0x10, FPDF_DEBUG_INFO = 0x80, FPDF_NO_CATCH = 0x100, FPDF_RENDER_LIMITEDIMAGECACHE = 0x200,
        FPDF_RENDER_FORCEHALFTONE = 0x400, FPDF_PRINTING = 0x800, FPDF_RENDER_NO_SMOOTHTEXT = 0x1000,
        FPDF_RENDER_NO_SMOOTHIMAGE = 0x2000, FPDF_RENDER_NO_SMOOTHPATH = 0x4000, FPDF_THUMBNAIL = 0x10000
    }

    public enum BlendTypes
    {
        FXDIB_BLEND_NORMAL = 0, FXDIB_BLEND_MULTIPLY = 1, FXDIB_BLEND_SCREEN = 2, FXDIB_BLEND_OVERLAY = 3, FXDIB_BLEND_DARKEN = 4,
        FXDIB_BLEND_LIGHTEN = 5, FXDIB_BLEND_COLORDODGE = 6, FXDIB_BLEND_COLORBURN = 7, FXDIB_BLEND_HARDLIGHT = 8,
        FXDIB_BLEND_SOFTLIGHT = 9, FXDIB_BLEND_DIFFERENCE = 10, FXDIB_BLEND_EXCLUSION = 11
    }

    /// <summary>Search options, values as pdfium's FPDF_MATCHCASE etc.</summary>
    [Flags]
    public enum FindFlags { None = 0, MatchCase = 1, MatchWholeWord = 2, Consecutive = 4 }

    [Flags]
    public enum SaveFlags { None = 0, Incremental = 1, NoIncremental = 2, RemoveSecurity = 4, OmitImages = 8, NoOriginalStream = 16 }

    /// <summary>Clockwise quarter turns, as pdfium's rotate argument.</summary>
    public enum PageRotate { Normal = 0, Rotate90 = 1, Rotate180 = 2, Rotate270 = 3 }

    public enum OverprintModes { FPDF_OVERPRINT_DISABLED = 0, FPDF_OVERPRINT_ENABLED = 1 }

    public enum BitmapFormats
    {
        FXDIB_Invalid = 0, FXDIB_1bppRgb = 0x001, FXDIB_8bppRgb = 0x008, FXDIB_Rgb = 0x018, FXDIB_Rgb32 = 0x020, FXDIB_Argb = 0x220
    }
}

namespace Patagames.Pdf.Net.Exceptions
{
    /// <summary>The file is not a PDF that can be read.</summary>
    public class BadFormatException : Exception
    {
        public BadFormatException(string message, Exception inner = null) : base(message, inner) { }
    }

    /// <summary>The document needs a password, or the one given is wrong.</summary>
    public class InvalidPasswordException : Exception
    {
        public InvalidPasswordException(string message = "A valid password is required to open this document.") : base(message) { }
    }
}

namespace Patagames.Pdf.Net.Actions
{
    /// <summary>What a link does when followed.</summary>
    public enum ActionTypes { Unknown = 0, GoTo = 1, RemoteGoTo = 2, Uri = 3, Launch = 4 }
}

namespace Patagames.Pdf.Net.Controls.WinForms.ContextMenus
{
    /// <summary>Placeholder of the SDK's context-menu namespace; the program builds its own menus.</summary>
    public static class ContextMenuNames { }
}
