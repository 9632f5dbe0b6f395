// Stand-in for the PDF SDK (Patagames.Pdf.Net): page objects read by pdfium, image objects, bitmaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Patagames.Pdf.Enums;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Filters;
using static Patagames.Pdf.Pdfium;

namespace Patagames.Pdf.Net
{
    /// <summary>The objects of a page's content, in content order.</summary>
    public class PdfPageObjectCollection : IEnumerable<PdfPageObject>
    {
        readonly PdfPage page;
        readonly List<PdfPageObject> list = new List<PdfPageObject>();

        internal PdfPageObjectCollection(PdfPage page, IntPtr pageHandle)
        {
            this.page = page;
            int n = FPDFPage_CountObjects(pageHandle);
            for (int i = 0; i < n; i++)
            {
                int type = FPDFPageObj_GetType(FPDFPage_GetObject(pageHandle, i));
                // Only text objects (pdfium type 1) and image objects (type 3) get their own
                // classes here. Path, shading and form objects become a plain PdfPageObject in
                // this stub. The SDK, by contrast, has PdfPathObject, PdfShadingObject and
                // PdfFormObject for them.
                var o = type == 1 ? new PdfTextObject() : type == 3 ? new PdfImageObject(page.Document) : new PdfPageObject();
                o.Attach(page, i);
                list.Add(o);
            }
        }

        public int Count => list.Count;
        public PdfPageObject this[int index] => list[index];
        public IEnumerator<PdfPageObject> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Adds a new image object to the page (kept when GenerateContent is called).</summary>
        public void Add(PdfPageObject obj)
        {
            // This stub refuses text, path and any other object that is not an image, whereas the
            // SDK's Add accepts any page object created for the document.
            if (obj is not PdfImageObject image) throw new NotSupportedException("Only new image objects can be added.");
            if (image.Document != page.Document) throw new ArgumentException("The image object belongs to another document.");
            IntPtr doc = page.Document.Handle, h = FPDFPageObj_NewImageObj(doc);
            image.Materialize(h);
            FPDFPage_InsertObject(page.Handle, h);
            var live = page.PageObjects;
            image.Attach(page, live.list.Count);
            live.list.Add(image);
        }
    }

    public class PdfPageObject
    {
        internal PdfPage Page;
        internal int Index = -1;
        IntPtr handle;
        int loaded = -1;
        protected FS_MATRIX pendingMatrix = new FS_MATRIX();

        internal PdfPageObject() { }

        internal void Attach(PdfPage page, int index) { Page = page; Index = index; loaded = -1; }

        /// <summary>pdfium's object handle (found again by its position after the page was reloaded).</summary>
        public IntPtr Handle
        {
            get
            {
                if (Page == null) return IntPtr.Zero;
                IntPtr ph = Page.Handle;
                if (loaded != Page.LoadCount)
                {
                    handle = FPDFPage_GetObject(ph, Index);
                    loaded = Page.LoadCount;
                    if (this is PdfImageObject) Handles[handle] = this;
                }
                return handle;
            }
        }

        public OverprintModes OverprintMode { get; set; }
        public bool StrokeOverprint { get; set; }

        public FS_MATRIX Matrix
        {
            get
            {
                if (Page == null) return pendingMatrix.Clone();
                var m = new FS_MATRIX();
                FPDFPageObj_GetMatrix(Handle, m);
                return m;
            }
            set
            {
                if (Page == null) pendingMatrix = value.Clone();
                else FPDFPageObj_SetMatrix(Handle, value);
            }
        }

        /// <summary>Bounds on the page, in points.</summary>
        public FS_RECTF BoundingBox
        {
            get
            {
                FPDFPageObj_GetBounds(Handle, out float l, out float b, out float r, out float t);
                return new FS_RECTF(l, t, r, b);
            }
        }
    }

    public class PdfTextObject : PdfPageObject
    {
        internal PdfTextObject() { }

        public string TextUnicode
        {
            get
            {
                IntPtr h = Handle, tp = Page.TextHandle;
                int bytes = (int)(ulong)FPDFTextObj_GetText(h, tp, null, UIntPtr.Zero);
                if (bytes <= 2) return string.Empty;
                var buf = new ushort[bytes / 2];
                FPDFTextObj_GetText(h, tp, buf, (UIntPtr)bytes);
                return new string(buf.TakeWhile(c => c != 0).Select(c => (char)c).ToArray());
            }
        }
    }

    public class PdfImageObject : PdfPageObject, IDisposable
    {
        internal PdfDocument Document { get; }
        byte[] jpeg;
        PdfBitmap bitmap;
        int bitmapLoaded = -1;

        internal PdfImageObject(PdfDocument document) { Document = document; }

        /// <summary>A new image object, to be filled and added to a page.</summary>
        public static PdfImageObject Create(PdfDocument doc) => new PdfImageObject(doc);

        /// <summary>Takes JPEG data as the image (embedded as is).</summary>
        public bool LoadJpegFile(byte[] jpegData)
        {
            using (var img = new Bitmap(new MemoryStream(jpegData)))
                SetBitmap(PdfBitmap.FromImage(img));
            jpeg = jpegData;
            if (Page != null) Materialize(Handle);
            return true;
        }

        void SetBitmap(PdfBitmap value)
        {
            bitmap?.Dispose();
            bitmap = value;
            bitmapLoaded = Page?.LoadCount ?? -1;
        }

        /// <summary>The image's pixels. Setting it replaces the image of this object.</summary>
        public PdfBitmap Bitmap
        {
            get
            {
                if (Page != null && (bitmap == null || bitmapLoaded != Page.LoadCount) && jpeg == null)
                {
                    IntPtr native = FPDFImageObj_GetBitmap(Handle);
                    if (native == IntPtr.Zero) throw new InvalidOperationException("pdfium could not decode the image.");
                    try { SetBitmap(PdfBitmap.FromNative(native)); }
                    finally { FPDFBitmap_Destroy(native); }
                }
                return bitmap;
            }
            set
            {
                jpeg = null;
                SetBitmap(value.Clone());
                if (Page != null) bitmap.Native(b => FPDFImageObj_SetBitmap(IntPtr.Zero, 0, Handle, b), false);
            }
        }

        internal void Materialize(IntPtr h)
        {
            if (jpeg != null)
            {
                var data = jpeg;
                var access = new FPDF_FILEACCESS
                {
                    m_FileLen = (UIntPtr)data.Length,
                    m_GetBlock = (param, pos, buf, size) => { Marshal.Copy(data, (int)(ulong)pos, buf, (int)(ulong)size); return 1; },
                };
                if (!FPDFImageObj_LoadJpegFileInline(IntPtr.Zero, 0, h, ref access)) throw new InvalidOperationException("pdfium could not load the JPEG data.");
                GC.KeepAlive(access.m_GetBlock);
            }
            else if (bitmap != null) bitmap.Native(b => FPDFImageObj_SetBitmap(IntPtr.Zero, 0, h, b), false);
            FPDFPageObj_SetMatrix(h, pendingMatrix);
        }

        internal bool GenerateStream(PdfPage page)
        {
            var image = jpeg != null ? PageObjectHelper.JpegXObject(page.Document.Sharp, jpeg, Bitmap) : PageObjectHelper.ImageXObject(page.Document.Sharp, Bitmap);
            var xobjects = PageObjectHelper.SubDictionary(PageObjectHelper.SubDictionary(page.Sharp, "/Resources"), "/XObject");
            int n = 1;
            while (xobjects.Elements.ContainsKey("/FXX" + n)) n++;
            xobjects.Elements["/FXX" + n] = image.Reference;
            page.Document.MarkChanged();
            return true;
        }

        /// <summary>Frees the decoded bitmap; the object stays on its page.</summary>
        public void Dispose()
        {
            bitmap?.Dispose();
            bitmap = null;
        }
    }

    /// <summary>A bitmap: a GDI+ bitmap that pdfium draws into (through locked bits) when rendering.</summary>
    public class PdfBitmap : IDisposable
    {
        /// <summary>
        /// In this stub the pixels live in a GDI+ bitmap, not in a native pdfium bitmap as in the
        /// SDK's PdfBitmap, which exposes the native handle. pdfium sees these pixels only for the
        /// length of a Native call.
        /// </summary>
        Bitmap image;
        int[] palette;

        public int Width { get; }
        public int Height { get; }
        public BitmapFormats Format { get; }

        PdfBitmap(Bitmap image, BitmapFormats format)
        {
            this.image = image;
            Width = image.Width;
            Height = image.Height;
            Format = format;
        }

        public PdfBitmap(int width, int height, bool useAlpha)
            : this(new Bitmap(width, height, useAlpha ? PixelFormat.Format32bppArgb : PixelFormat.Format32bppRgb), useAlpha ? BitmapFormats.FXDIB_Argb : BitmapFormats.FXDIB_Rgb32) { }

        /// <summary>Copies the pixels from scan0 (the caller may release them afterwards).</summary>
        public PdfBitmap(int width, int height, BitmapFormats format, IntPtr scan0, int stride) : this(new Bitmap(width, height, GdiFormat(format)), format)
        {
            var data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, image.PixelFormat);
            try
            {
                var row = new byte[(width * ((int)format & 0xFF) + 7) / 8];
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(scan0 + y * stride, row, 0, row.Length);
                    Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
                }
            }
            finally { image.UnlockBits(data); }
        }

        static PixelFormat GdiFormat(BitmapFormats format) => format switch
        {
            BitmapFormats.FXDIB_1bppRgb => PixelFormat.Format1bppIndexed,
            BitmapFormats.FXDIB_8bppRgb => PixelFormat.Format8bppIndexed,
            BitmapFormats.FXDIB_Rgb => PixelFormat.Format24bppRgb,
            BitmapFormats.FXDIB_Rgb32 => PixelFormat.Format32bppRgb,
            _ => PixelFormat.Format32bppArgb,
        };

        /// <summary>Copies a pdfium bitmap (gray, BGR, BGRx or BGRA) into an ARGB bitmap.</summary>
        internal static PdfBitmap FromNative(IntPtr native)
        {
            int f = FPDFBitmap_GetFormat(native), w = FPDFBitmap_GetWidth(native), h = FPDFBitmap_GetHeight(native), stride = FPDFBitmap_GetStride(native);
            int step = f == 1 ? 1 : f == 2 ? 3 : 4;
            var bmp = new PdfBitmap(new Bitmap(w, h, PixelFormat.Format32bppArgb), BitmapFormats.FXDIB_Argb);
            var data = bmp.image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                byte[] src = new byte[w * step], dst = new byte[w * 4];
                IntPtr buf = FPDFBitmap_GetBuffer(native);
                for (int y = 0; y < h; y++)
                {
                    Marshal.Copy(buf + y * stride, src, 0, src.Length);
                    for (int x = 0; x < w; x++)
                    {
                        int i = x * step;
                        dst[x * 4] = src[i];
                        dst[x * 4 + 1] = step == 1 ? src[i] : src[i + 1];
                        dst[x * 4 + 2] = step == 1 ? src[i] : src[i + 2];
                        dst[x * 4 + 3] = f == 4 ? src[i + 3] : (byte)255;
                    }
                    Marshal.Copy(dst, 0, data.Scan0 + y * data.Stride, dst.Length);
                }
            }
            finally { bmp.image.UnlockBits(data); }
            return bmp;
        }

        internal static PdfBitmap FromImage(Image img)
        {
            var argb = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
            using (var g = Graphics.FromImage(argb)) g.DrawImage(img, 0, 0, img.Width, img.Height);
            return new PdfBitmap(argb, BitmapFormats.FXDIB_Argb);
        }

        internal PdfBitmap Clone() => new PdfBitmap((Bitmap)image.Clone(), Format) { palette = palette };

        /// <summary>The pixels as GDI+ image; drawing into it changes the bitmap.</summary>
        public Image Image => image;

        /// <summary>Palette of 1 and 8 bpp bitmaps, as ARGB values.</summary>
        public int[] Palette
        {
            get => palette;
            set
            {
                palette = value;
                if (value == null || (image.PixelFormat & PixelFormat.Indexed) == 0) return;
                var pal = image.Palette;
                for (int i = 0; i < Math.Min(pal.Entries.Length, value.Length); i++) pal.Entries[i] = Color.FromArgb(value[i]);
                image.Palette = pal;
            }
        }

        /// <summary>Runs a pdfium call on a BGRA bitmap over this bitmap's locked pixels (written back if asked).</summary>
        internal T Native<T>(Func<IntPtr, T> call, bool write)
        {
            if ((image.PixelFormat & PixelFormat.Indexed) != 0)
            {
                if (write) throw new NotSupportedException("pdfium cannot draw into an indexed bitmap.");
                using var argb = FromImage(image);
                return argb.Native(call, false);
            }
            PdfCommon.Initialize();
            var data = image.LockBits(new Rectangle(0, 0, Width, Height), write ? ImageLockMode.ReadWrite : ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            IntPtr h = FPDFBitmap_CreateEx(Width, Height, 4, data.Scan0, data.Stride);
            try { return call(h); }
            finally
            {
                FPDFBitmap_Destroy(h);
                image.UnlockBits(data);
            }
        }

        public void FillRect(int x, int y, int width, int height, FS_COLOR color)
            => Native(h => FPDFBitmap_FillRect(h, x, y, width, height, (uint)color.ToArgb()), true);

        public void Dispose()
        {
            image?.Dispose();
            image = null;
        }
    }

    /// <summary>PDFsharp-side helpers for page content: image XObjects and overprint.</summary>
    static class PageObjectHelper
    {
        internal static PdfDictionary SubDictionary(PdfDictionary parent, string key)
        {
            var d = parent.Elements.GetDictionary(key);
            if (d == null) parent.Elements[key] = d = new PdfDictionary(parent.Owner);
            return d;
        }

        static PdfDictionary ImageDictionary(PdfSharp.Pdf.PdfDocument doc, int width, int height, string colorSpace, byte[] data, string filter)
        {
            var d = new PdfDictionary(doc);
            d.Elements.SetName("/Type", "/XObject");
            d.Elements.SetName("/Subtype", "/Image");
            d.Elements.SetInteger("/Width", width);
            d.Elements.SetInteger("/Height", height);
            d.Elements.SetName("/ColorSpace", colorSpace);
            d.Elements.SetInteger("/BitsPerComponent", 8);
            d.Elements.SetName("/Filter", filter);
            d.CreateStream(data);
            doc.Internals.AddObject(d);
            return d;
        }

        internal static PdfDictionary JpegXObject(PdfSharp.Pdf.PdfDocument doc, byte[] jpeg, PdfBitmap bitmap)
        {
            int components = 3;
            for (int i = 2; i + 9 < jpeg.Length && jpeg[i] == 0xFF; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
                if (jpeg[i + 1] >= 0xC0 && jpeg[i + 1] <= 0xCF && jpeg[i + 1] != 0xC4 && jpeg[i + 1] != 0xC8 && jpeg[i + 1] != 0xCC) { components = jpeg[i + 9]; break; }
            return ImageDictionary(doc, bitmap.Width, bitmap.Height, components == 1 ? "/DeviceGray" : components == 4 ? "/DeviceCMYK" : "/DeviceRGB", jpeg, "/DCTDecode");
        }

        /// <summary>Flate-compressed image (gray when all pixels are gray) with a soft mask if any pixel is transparent.</summary>
        internal static PdfDictionary ImageXObject(PdfSharp.Pdf.PdfDocument doc, PdfBitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height;
            using var argb = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (var gr = Graphics.FromImage(argb)) gr.DrawImage(bitmap.Image, 0, 0, w, h);
            var data = argb.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int stride = data.Stride;
            var px = new byte[stride * h];
            Marshal.Copy(data.Scan0, px, 0, px.Length);
            argb.UnlockBits(data);
            byte[] rgb = new byte[w * h * 3], gray = new byte[w * h], alpha = new byte[w * h];
            bool isGray = true, hasAlpha = false;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int s = y * stride + x * 4, i = y * w + x;
                    byte b = px[s], g = px[s + 1], r = px[s + 2], a = px[s + 3];
                    rgb[i * 3] = r; rgb[i * 3 + 1] = g; rgb[i * 3 + 2] = b;
                    gray[i] = r; alpha[i] = a;
                    isGray &= r == g && g == b;
                    hasAlpha |= a != 255;
                }
            var flate = Filtering.FlateDecode;
            byte[] packed = flate.Encode(isGray ? gray : rgb, PdfSharp.Pdf.PdfFlateEncodeMode.BestCompression);
            if (!hasAlpha)
            {
                // Photographic content is smaller as JPEG (quality 75); the smaller encoding is kept.
                var ms = new MemoryStream();
                var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (var p = new EncoderParameters(1) { Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 75L) } })
                    argb.Save(ms, codec, p);
                if (ms.Length < packed.Length) return ImageDictionary(doc, w, h, "/DeviceRGB", ms.ToArray(), "/DCTDecode");
            }
            var image = ImageDictionary(doc, w, h, isGray ? "/DeviceGray" : "/DeviceRGB", packed, "/FlateDecode");
            if (hasAlpha) image.Elements["/SMask"] = ImageDictionary(doc, w, h, "/DeviceGray", flate.Encode(alpha, PdfSharp.Pdf.PdfFlateEncodeMode.BestCompression), "/FlateDecode").Reference;
            return image;
        }

        /// <summary>Puts the page's content under an ExtGState with overprint on (fill, and stroke if asked).</summary>
        internal static void AddOverprint(PdfPage page, bool stroke)
        {
            var doc = page.Document.Sharp;
            var gs = new PdfDictionary(doc);
            gs.Elements.SetName("/Type", "/ExtGState");
            gs.Elements["/op"] = new PdfBoolean(true);
            gs.Elements["/OP"] = new PdfBoolean(stroke);
            gs.Elements.SetInteger("/OPM", 1);
            doc.Internals.AddObject(gs);
            SubDictionary(SubDictionary(page.Sharp, "/Resources"), "/ExtGState").Elements["/FXOP"] = gs.Reference;
            var prefix = new PdfDictionary(doc);
            prefix.CreateStream(System.Text.Encoding.ASCII.GetBytes("/FXOP gs\n"));
            doc.Internals.AddObject(prefix);
            var contents = new PdfArray(doc);
            contents.Elements.Add(prefix.Reference);
            var old = page.Sharp.Elements["/Contents"];
            if (old is PdfReference r && r.Value is PdfArray a) old = a;
            if (old is PdfArray arr) foreach (var item in arr.Elements) contents.Elements.Add(item);
            else if (old != null) contents.Elements.Add(old);
            page.Sharp.Elements["/Contents"] = contents;
        }
    }
}
