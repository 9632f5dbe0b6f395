// Stand-in for the PDF SDK (Patagames.Pdf): the native pdfium calls the stand-in makes, plus the SDK's own image-stream helper.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Patagames.Pdf.Net;

namespace Patagames.Pdf
{
    /// <summary>pdfium's C API (libpdfium.so from bblanchon.PDFium.Linux).</summary>
    public static class Pdfium
    {
        const string L = "pdfium";

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int WriteBlockCallback(IntPtr self, IntPtr data, UIntPtr size);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int GetBlockCallback(IntPtr param, UIntPtr position, IntPtr buffer, UIntPtr size);

        [StructLayout(LayoutKind.Sequential)]
        public struct FPDF_FILEWRITE { public int version; public WriteBlockCallback WriteBlock; }
        [StructLayout(LayoutKind.Sequential)]
        public struct FPDF_FILEACCESS { public UIntPtr m_FileLen; public GetBlockCallback m_GetBlock; public IntPtr m_Param; }

        [DllImport(L)] public static extern void FPDF_InitLibrary();
        [DllImport(L)] public static extern IntPtr FPDF_LoadMemDocument64(IntPtr data, UIntPtr size, string password);
        [DllImport(L)] public static extern IntPtr FPDF_CreateNewDocument();
        [DllImport(L)] public static extern void FPDF_CloseDocument(IntPtr document);
        [DllImport(L)] public static extern uint FPDF_GetLastError();
        [DllImport(L)] public static extern int FPDF_GetPageCount(IntPtr document);
        [DllImport(L)] public static extern bool FPDF_GetFileVersion(IntPtr document, out int version);
        [DllImport(L)] public static extern int FPDF_GetSecurityHandlerRevision(IntPtr document);
        [DllImport(L)] public static extern UIntPtr FPDF_GetMetaText(IntPtr document, string tag, [Out] byte[] buffer, UIntPtr length);
        [DllImport(L)] public static extern bool FPDF_SaveAsCopy(IntPtr document, ref FPDF_FILEWRITE fileWrite, uint flags);
        [DllImport(L)] public static extern IntPtr FPDF_LoadPage(IntPtr document, int pageIndex);
        [DllImport(L)] public static extern void FPDF_ClosePage(IntPtr page);
        [DllImport(L)] public static extern float FPDF_GetPageWidthF(IntPtr page);
        [DllImport(L)] public static extern float FPDF_GetPageHeightF(IntPtr page);
        [DllImport(L)] public static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, int flags);
        [DllImport(L)] public static extern bool FPDF_DeviceToPage(IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, int deviceX, int deviceY, out double pageX, out double pageY);
        [DllImport(L)] public static extern bool FPDF_PageToDevice(IntPtr page, int startX, int startY, int sizeX, int sizeY, int rotate, double pageX, double pageY, out int deviceX, out int deviceY);

        [DllImport(L)] public static extern IntPtr FPDFBitmap_CreateEx(int width, int height, int format, IntPtr firstScan, int stride);
        [DllImport(L)] public static extern void FPDFBitmap_Destroy(IntPtr bitmap);
        [DllImport(L)] public static extern bool FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);
        [DllImport(L)] public static extern IntPtr FPDFBitmap_GetBuffer(IntPtr bitmap);
        [DllImport(L)] public static extern int FPDFBitmap_GetWidth(IntPtr bitmap);
        [DllImport(L)] public static extern int FPDFBitmap_GetHeight(IntPtr bitmap);
        [DllImport(L)] public static extern int FPDFBitmap_GetStride(IntPtr bitmap);
        [DllImport(L)] public static extern int FPDFBitmap_GetFormat(IntPtr bitmap);

        [DllImport(L)] public static extern IntPtr FPDFText_LoadPage(IntPtr page);
        [DllImport(L)] public static extern void FPDFText_ClosePage(IntPtr textPage);
        [DllImport(L)] public static extern int FPDFText_CountChars(IntPtr textPage);
        [DllImport(L)] public static extern int FPDFText_GetText(IntPtr textPage, int startIndex, int count, [Out] ushort[] result);
        [DllImport(L)] public static extern bool FPDFText_GetCharBox(IntPtr textPage, int index, out double left, out double right, out double bottom, out double top);
        [DllImport(L)] public static extern int FPDFText_GetCharIndexAtPos(IntPtr textPage, double x, double y, double xTolerance, double yTolerance);
        [DllImport(L)] public static extern IntPtr FPDFText_FindStart(IntPtr textPage, [MarshalAs(UnmanagedType.LPWStr)] string findWhat, uint flags, int startIndex);
        [DllImport(L)] public static extern bool FPDFText_FindNext(IntPtr handle);
        [DllImport(L)] public static extern bool FPDFText_FindPrev(IntPtr handle);
        [DllImport(L)] public static extern int FPDFText_GetSchResultIndex(IntPtr handle);
        [DllImport(L)] public static extern int FPDFText_GetSchCount(IntPtr handle);
        [DllImport(L)] public static extern void FPDFText_FindClose(IntPtr handle);

        [DllImport(L)] public static extern bool FPDFLink_Enumerate(IntPtr page, ref int startPos, out IntPtr link);
        [DllImport(L)] public static extern bool FPDFLink_GetAnnotRect(IntPtr link, out FS_RECTF rect);
        [DllImport(L)] public static extern IntPtr FPDFLink_GetDest(IntPtr document, IntPtr link);
        [DllImport(L)] public static extern IntPtr FPDFLink_GetAction(IntPtr link);
        [DllImport(L)] public static extern UIntPtr FPDFAction_GetType(IntPtr action);
        [DllImport(L)] public static extern IntPtr FPDFAction_GetDest(IntPtr document, IntPtr action);
        [DllImport(L)] public static extern UIntPtr FPDFAction_GetURIPath(IntPtr document, IntPtr action, [Out] byte[] buffer, UIntPtr length);
        [DllImport(L)] public static extern IntPtr FPDFBookmark_GetFirstChild(IntPtr document, IntPtr bookmark);
        [DllImport(L)] public static extern IntPtr FPDFBookmark_GetNextSibling(IntPtr document, IntPtr bookmark);
        [DllImport(L)] public static extern IntPtr FPDFBookmark_GetDest(IntPtr document, IntPtr bookmark);
        [DllImport(L)] public static extern IntPtr FPDFBookmark_GetAction(IntPtr bookmark);
        [DllImport(L)] public static extern int FPDFDest_GetDestPageIndex(IntPtr document, IntPtr dest);

        [DllImport(L)] public static extern int FPDFPage_CountObjects(IntPtr page);
        [DllImport(L)] public static extern IntPtr FPDFPage_GetObject(IntPtr page, int index);
        [DllImport(L)] public static extern void FPDFPage_InsertObject(IntPtr page, IntPtr pageObject);
        [DllImport(L)] public static extern bool FPDFPage_GenerateContent(IntPtr page);
        [DllImport(L)] public static extern int FPDFPageObj_GetType(IntPtr pageObject);
        [DllImport(L)] public static extern void FPDFPageObj_Destroy(IntPtr pageObject);
        [DllImport(L)] public static extern bool FPDFPageObj_GetMatrix(IntPtr pageObject, [Out] FS_MATRIX matrix);
        [DllImport(L)] public static extern bool FPDFPageObj_SetMatrix(IntPtr pageObject, [In] FS_MATRIX matrix);
        [DllImport(L)] public static extern bool FPDFPageObj_GetBounds(IntPtr pageObject, out float left, out float bottom, out float right, out float top);
        [DllImport(L)] public static extern UIntPtr FPDFTextObj_GetText(IntPtr textObject, IntPtr textPage, [Out] ushort[] buffer, UIntPtr length);
        [DllImport(L)] public static extern IntPtr FPDFPageObj_NewImageObj(IntPtr document);
        [DllImport(L)] public static extern bool FPDFImageObj_LoadJpegFileInline(IntPtr pages, int count, IntPtr imageObject, ref FPDF_FILEACCESS fileAccess);
        [DllImport(L)] public static extern bool FPDFImageObj_SetBitmap(IntPtr pages, int count, IntPtr imageObject, IntPtr bitmap);
        [DllImport(L)] public static extern IntPtr FPDFImageObj_GetBitmap(IntPtr imageObject);

        /// <summary>Writes the image object's current bitmap as a new image XObject into the document and
        /// registers it in the page's /Resources /XObject under the first free name FXX1, FXX2, ...</summary>
        public static bool FPDFImageObj_GenerateStream(IntPtr imageObject, IntPtr page)
        {
            if (!Handles.TryGetValue(imageObject, out var o) || o is not PdfImageObject image) return false;
            if (!Handles.TryGetValue(page, out var p) || p is not PdfPage pdfPage) return false;
            return image.GenerateStream(pdfPage);
        }

        internal static readonly Dictionary<IntPtr, object> Handles = new Dictionary<IntPtr, object>();
    }
}
