// Stand-in for the Tesseract OCR wrapper: P/Invoke declarations for Debian's libtesseract 5 and Leptonica C APIs.
using System;
using System.Runtime.InteropServices;

namespace Tesseract
{
    internal static class Native
    {
        private const string Tess = "libtesseract.so.5";
        private const string Lept = "liblept.so.5";

        [DllImport(Tess)] internal static extern IntPtr TessVersion();
        [DllImport(Tess)] internal static extern IntPtr TessBaseAPICreate();
        [DllImport(Tess)] internal static extern void TessBaseAPIEnd(IntPtr api);
        [DllImport(Tess)] internal static extern void TessBaseAPIDelete(IntPtr api);
        [DllImport(Tess)]
        internal static extern int TessBaseAPIInit4(IntPtr api, string datapath, string language, int mode, string[] configs, int configsSize,
            string[] varNames, string[] varValues, UIntPtr varsSize, int setOnlyNonDebugParams);
        [DllImport(Tess)] internal static extern int TessBaseAPIGetBoolVariable(IntPtr api, string name, out int value);
        [DllImport(Tess)] internal static extern int TessBaseAPIGetIntVariable(IntPtr api, string name, out int value);
        [DllImport(Tess)] internal static extern IntPtr TessBaseAPIGetStringVariable(IntPtr api, string name);
        [DllImport(Tess)] internal static extern void TessBaseAPISetPageSegMode(IntPtr api, int mode);
        [DllImport(Tess)] internal static extern void TessBaseAPISetImage2(IntPtr api, IntPtr pix);
        [DllImport(Tess)] internal static extern void TessBaseAPISetInputName(IntPtr api, string name);
        [DllImport(Tess)] internal static extern int TessBaseAPIRecognize(IntPtr api, IntPtr monitor);
        [DllImport(Tess)] internal static extern IntPtr TessPDFRendererCreate(string outputbase, string datadir, int textonly);
        [DllImport(Tess)] internal static extern int TessResultRendererBeginDocument(IntPtr renderer, string title);
        [DllImport(Tess)] internal static extern int TessResultRendererAddImage(IntPtr renderer, IntPtr api);
        [DllImport(Tess)] internal static extern int TessResultRendererEndDocument(IntPtr renderer);
        [DllImport(Tess)] internal static extern void TessDeleteResultRenderer(IntPtr renderer);

        [DllImport(Lept)] internal static extern IntPtr pixRead(string filename);
        [DllImport(Lept)] internal static extern IntPtr pixReadMemTiff(byte[] data, UIntPtr size, int n);
        [DllImport(Lept)] internal static extern void pixDestroy(ref IntPtr pix);
    }
}
