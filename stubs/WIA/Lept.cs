// Stand-in for the scanner hardware of the WIA stand-in: the image work of a scan, done with Debian's Leptonica.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WIA
{
    internal static class Lept
    {
        private const string L = "liblept.so.5";
        [DllImport(L)] private static extern IntPtr pixRead(string filename);
        [DllImport(L)] private static extern IntPtr pixReadMem(byte[] data, UIntPtr size);
        [DllImport(L)] private static extern int pixGetXRes(IntPtr pix);
        [DllImport(L)] private static extern int pixGetYRes(IntPtr pix);
        [DllImport(L)] private static extern int pixGetDepth(IntPtr pix);
        [DllImport(L)] private static extern int pixSetResolution(IntPtr pix, int xres, int yres);
        [DllImport(L)] private static extern IntPtr pixRemoveAlpha(IntPtr pix);
        [DllImport(L)] private static extern IntPtr pixConvertTo32(IntPtr pix);
        [DllImport(L)] private static extern IntPtr pixConvertTo8(IntPtr pix, int cmapflag);
        [DllImport(L)] private static extern IntPtr pixConvertTo1(IntPtr pix, int threshold);
        [DllImport(L)] private static extern IntPtr pixScale(IntPtr pix, float scalex, float scaley);
        [DllImport(L)] private static extern IntPtr pixGammaTRC(IntPtr pixd, IntPtr pixs, float gamma, int minval, int maxval);
        [DllImport(L)] private static extern int pixWriteMem(out IntPtr data, out UIntPtr size, IntPtr pix, int format);
        [DllImport(L)] private static extern int pixWriteTiff(string filename, IntPtr pix, int comptype, string modestr);
        [DllImport(L)] private static extern void pixDestroy(ref IntPtr pix);
        [DllImport(L)] private static extern void lept_free(IntPtr ptr);

        private const int IFF_BMP = 1, IFF_JFIF_JPEG = 2, IFF_PNG = 3, IFF_TIFF_G4 = 8, IFF_TIFF_LZW = 9;

        /// <summary>
        /// The page image as the scanner delivers it: at the resolution asked for (the original counts as 300 dpi
        /// when its file names none), brightness -1000..1000, in colour, grey or black and white, encoded in the format.
        /// </summary>
        internal static byte[] Scan(string original, int xdpi, int ydpi, int brightness, WiaImageIntent intent, string formatID)
        {
            IntPtr pix = Check(pixRead(original), original);
            int xres = pixGetXRes(pix) > 0 ? pixGetXRes(pix) : 300, yres = pixGetYRes(pix) > 0 ? pixGetYRes(pix) : xres;
            pix = Next(pix, pixRemoveAlpha(pix));
            pix = Next(pix, pixConvertTo32(pix));
            // Asking for more dpi than the original holds only enlarges its pixels. For example, a
            // 300 dpi original at 600 dpi is scaled by 2.0, so unlike a real scanner the result
            // gains no detail.
            pix = Next(pix, pixScale(pix, (float)xdpi / xres, (float)ydpi / yres));
            int shift = brightness * 255 / 1000;
            pix = Next(pix, pixGammaTRC(IntPtr.Zero, pix, 1f, -shift, 255 - shift));
            if (intent != WiaImageIntent.ColorIntent) pix = Next(pix, pixConvertTo8(pix, 0));
            if (intent == WiaImageIntent.TextIntent) pix = Next(pix, pixConvertTo1(pix, 128));
            if (formatID == FormatID.wiaFormatJPEG && pixGetDepth(pix) == 1) pix = Next(pix, pixConvertTo8(pix, 0));
            pixSetResolution(pix, xdpi, ydpi);
            int format = formatID switch
            {
                FormatID.wiaFormatTIFF => pixGetDepth(pix) == 1 ? IFF_TIFF_G4 : IFF_TIFF_LZW,
                FormatID.wiaFormatPNG => IFF_PNG,
                FormatID.wiaFormatJPEG => IFF_JFIF_JPEG,
                _ => IFF_BMP,
            };
            try
            {
                if (pixWriteMem(out IntPtr data, out UIntPtr size, pix, format) != 0) throw new COMException("The image could not be encoded.", unchecked((int)0x80004005));
                byte[] bytes = new byte[(int)size];
                Marshal.Copy(data, bytes, 0, bytes.Length);
                lept_free(data);
                return bytes;
            }
            finally
            {
                pixDestroy(ref pix);
            }
        }

        /// <summary>Writes a TIFF frame into the file, as its first page or appended.</summary>
        internal static void WriteTiffFrame(string filename, byte[] frame, bool append)
        {
            IntPtr pix = Check(pixReadMem(frame, (UIntPtr)frame.Length), filename);
            try
            {
                if (pixWriteTiff(filename, pix, pixGetDepth(pix) == 1 ? IFF_TIFF_G4 : IFF_TIFF_LZW, append ? "a" : "w") != 0)
                    throw new IOException("The TIFF file could not be written: " + filename);
            }
            finally
            {
                pixDestroy(ref pix);
            }
        }

        private static IntPtr Check(IntPtr pix, string name) => pix != IntPtr.Zero ? pix : throw new COMException("The image could not be read: " + name, unchecked((int)0x80004005));

        private static IntPtr Next(IntPtr old, IntPtr pix)
        {
            pixDestroy(ref old);
            return Check(pix, "page");
        }
    }
}
