/*
 * Helpers for a WinForms PDF tool built on the Pdfium library. They map bookmark tree nodes to
 * index paths and back, remove bookmarks that point to a page, shrink images and save a compressed
 * copy, and render pages into a multi-page TIFF. They also build pages from image files, count
 * text, hit-test annotations and rewrite matrices in page content streams. An index path from
 * SetArrayFromBookmarksViewerNode is read by GetPdfBookmarkFromArray and GetTreeNodeFromArray, so
 * the same path finds the bookmark and the viewer node at one position. SavePdfAsTiff calls
 * CreateTiffFromBitmap once, AddFrameToTiff for each later page, then FlushTiff, all on the one
 * Image the first call returns.
 */
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Controls.WinForms;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using static Patagames.Pdf.Pdfium;

namespace PDFMover.Classes
{
    /// <summary>
    /// Utility functions that have to do with PDFUtil
    /// </summary>
    internal class PDFUtil
    {
        /// <summary>
        /// Builds a ten-slot index path, leaf first: slot 0 is the node's position among its
        /// siblings, slot k is the position of its ancestor k levels up, and unused slots hold -1.
        /// For a Level 2 node at index 3 under a parent at index 1, whose parent is root node 0,
        /// the result is [3,1,0,-1,-1,-1,-1,-1,-1,-1]. Only Levels 0 to 9 are encoded.
        /// </summary>
        internal static int[] SetArrayFromBookmarksViewerNode(BookmarksViewerNode node)
        {
            return new[]
            {
                node.Level == 0 ? node.Index : node.Parent.Nodes.IndexOf(node),
                node.Level >= 1 ? node.Parent.Index : -1,
                node.Level >= 2 ? node.Parent.Parent.Index : -1,
                node.Level >= 3 ? node.Parent.Parent.Parent.Index : -1,
                node.Level >= 4 ? node.Parent.Parent.Parent.Parent.Index : -1,
                node.Level >= 5 ? node.Parent.Parent.Parent.Parent.Parent.Index : -1,
                node.Level >= 6 ? node.Parent.Parent.Parent.Parent.Parent.Parent.Index : -1,
                node.Level >= 7 ? node.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Index : -1,
                node.Level >= 8 ? node.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Index : -1,
                node.Level >= 9 ? node.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent.Index : -1
            };
        }

        /// <summary>
        /// Walks the bookmark tree from the root along a path built by
        /// SetArrayFromBookmarksViewerNode. It starts at the deepest slot before the first -1 and
        /// ends at slot 0.
        /// </summary>
        internal static PdfBookmark GetPdfBookmarkFromArray(PdfBookmarkCollections colletion, int[] arr)
        {
            // The first -1 marks the end of the path, so length becomes the slot of the root-level
            // index. For [3,1,0,-1,...], IndexOf gives 3, length becomes 2, and case 2 returns
            // colletion[0].Childs[1].Childs[3]. A full array with no -1 gives 9. An array that
            // starts with -1 gives -2, and an empty array gives -1; both fall to default and
            // return null.
            int length = Array.IndexOf(arr, -1);
            length = length == -1 ? arr.Length - 1 : length - 1;
            switch (length)
            {
                case 0:
                    return colletion[arr[0]];
                case 1:
                    return colletion[arr[1]].Childs[arr[0]];
                case 2:
                    return colletion[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 3:
                    return colletion[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 4:
                    return colletion[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 5:
                    return colletion[arr[5]].Childs[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 6:
                    return colletion[arr[6]].Childs[arr[5]].Childs[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 7:
                    return colletion[arr[7]].Childs[arr[6]].Childs[arr[5]].Childs[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 8:
                    return colletion[arr[8]].Childs[arr[7]].Childs[arr[6]].Childs[arr[5]].Childs[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                case 9:
                    return colletion[arr[9]].Childs[arr[8]].Childs[arr[7]].Childs[arr[6]].Childs[arr[5]].Childs[arr[4]].Childs[arr[3]].Childs[arr[2]].Childs[arr[1]].Childs[arr[0]];
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads the same leaf-first index path as GetPdfBookmarkFromArray, but through TreeView
        /// Nodes collections, to return the viewer node at that position. The length is worked out
        /// the same way, and a path it cannot read returns null.
        /// </summary>
        internal static TreeNode GetTreeNodeFromArray(BookmarksViewer treeView, int[] arr)
        {
            int length = Array.IndexOf(arr, -1);
            length = length == -1 ? arr.Length - 1 : length - 1;
            switch (length)
            {
                case 0:
                    return treeView.Nodes[arr[0]];
                case 1:
                    return treeView.Nodes[arr[1]].Nodes[arr[0]];
                case 2:
                    return treeView.Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 3:
                    return treeView.Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 4:
                    return treeView.Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 5:
                    return treeView.Nodes[arr[5]].Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 6:
                    return treeView.Nodes[arr[6]].Nodes[arr[5]].Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 7:
                    return treeView.Nodes[arr[7]].Nodes[arr[6]].Nodes[arr[5]].Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 8:
                    return treeView.Nodes[arr[8]].Nodes[arr[7]].Nodes[arr[6]].Nodes[arr[5]].Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                case 9:
                    return treeView.Nodes[arr[9]].Nodes[arr[8]].Nodes[arr[7]].Nodes[arr[6]].Nodes[arr[5]].Nodes[arr[4]].Nodes[arr[3]].Nodes[arr[2]].Nodes[arr[1]].Nodes[arr[0]];
                default:
                    return null;
            }
        }

        /// <summary>
        /// Depth-first walk that removes every bookmark whose destination page index equals
        /// pageIndex. A bookmark that is removed is not searched further, so its children are not
        /// visited. Bookmarks that are kept are searched recursively through their Childs.
        /// </summary>
        internal static void DeleteTraverseBookmark(PdfBookmarkCollections bookmarks, int pageIndex)
        {
            // A copy is enumerated, because matching bookmarks are removed from the collection.
            foreach (var bookmark in bookmarks.ToList())
            {
                // A bookmark without a destination (a heading) points to no page.
                if (bookmark.Destination?.PageIndex == pageIndex)
                {
                    bookmarks.Remove(bookmark);
                }
                else
                {
                    DeleteTraverseBookmark(bookmark.Childs, pageIndex);
                }
            }
        }

        /// <summary>
        /// Halves the pixel size of each image object on each page and redraws the image scaled
        /// into the smaller bitmap. It writes the new bitmap as an image stream and then renames
        /// that stream to the name the page content already draws. Integer division rounds down, so
        /// a 2551x3301 image becomes 1275x1650.
        /// </summary>
        internal static void OptimizePdfAfterOCR(PdfDocument doc)
        {
            foreach (PdfPage page in doc.Pages)
            {
                foreach (PdfPageObject obj in page.PageObjects)
                {
                    if (obj is PdfImageObject)
                    {
                        using (PdfImageObject imageObj = (obj as PdfImageObject))
                        {
                            // The old size is kept because, once the bitmap is replaced, it is the
                            // only way to find the page's existing XObject entry in IsImageOfSize.
                            int width = imageObj.Bitmap.Width, height = imageObj.Bitmap.Height;
                            using (PdfBitmap bmp = new PdfBitmap(imageObj.Bitmap.Width / 2, imageObj.Bitmap.Height / 2, true))
                            {
                                using (var gp = Graphics.FromImage(bmp.Image))
                                {
                                    gp.DrawImage(imageObj.Bitmap.Image, 0, 0, imageObj.Bitmap.Width / 2, imageObj.Bitmap.Height / 2);
                                }
                                imageObj.Bitmap = bmp;
                                // The XObject names are taken before the stream is generated, so
                                // the new entry can be found afterwards as the one name not in
                                // this list.
                                var resource = page.Dictionary["Resources"].As<PdfTypeDictionary>(true);
                                var xobject = resource["XObject"].As<PdfTypeDictionary>(true);
                                List<string> names = xobject.Keys.ToList();
                                // Pdfium encodes the replaced bitmap into a new image XObject
                                // stream in the page's resources.
                                FPDFImageObj_GenerateStream(imageObj.Handle, page.Handle);
                                // The regenerated image (FXX1 or the next free FXX name) takes the name the
                                // content draws the old image by: Im1 in Tesseract's PDFs, else the name of
                                // the image of the old size. (A fixed FXX1 -> Im1 fitted Tesseract's PDFs only:
                                // elsewhere the image stayed as it was and the file grew.)
                                string generated = xobject.Keys.Except(names).FirstOrDefault() ?? "FXX1";
                                string drawn = names.FirstOrDefault(name => IsImageOfSize(xobject[name], width, height)) ?? "Im1";
                                // The generated stream is copied over the entry the content draws
                                // and then removed. This leaves one image under the old name, so
                                // the content stream needs no change.
                                xobject[drawn] = xobject[generated].Clone();
                                xobject.Remove(generated);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the XObject to its stream dictionary and compares its Width and Height entries
        /// as integers. It returns false if the object is not a stream or either key is missing.
        /// </summary>
        private static bool IsImageOfSize(PdfTypeBase xobject, int width, int height)
        {
            PdfTypeDictionary dict = xobject.As<PdfTypeStream>(true)?.Dictionary;
            return dict != null && dict.ContainsKey("Width") && dict.ContainsKey("Height")
                && dict["Width"].As<PdfTypeNumber>(true)?.IntValue == width && dict["Height"].As<PdfTypeNumber>(true)?.IntValue == height;
        }

        /// <summary>
        /// Loads source, shrinks its images with OptimizePdfAfterOCR and saves a full rewrite to
        /// dest. Any exception during load, optimization or save is caught and reported as false; a
        /// failed load leaves dest unwritten.
        /// </summary>
        internal static bool CompressPdfFile(string source, string dest)
        {
            try
            {
                using (PdfDocument doc = PdfDocument.Load(source))
                {
                    PDFUtil.OptimizePdfAfterOCR(doc);
                    doc.Save(dest, SaveFlags.NoIncremental | SaveFlags.OmitImages | SaveFlags.NoOriginalStream);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Renders each page at the scan resolution (MainForm.ScannedImageDPI, which the OCR is told
        /// as the images' resolution) on a white background. The first page creates the TIFF file
        /// and later pages are appended as frames. Returns false only when the document has no
        /// pages.
        /// </summary>
        internal static bool SavePdfAsTiff(PdfDocument doc, string tiffPath)
        {
            // Stays null until the first page is rendered, which is how the loop tells the first
            // page, which creates the file, from later pages, which are appended.
            Image tiff = null;
            // At 96 dpi the OCR, told 300 dpi, made the searchable PDF's pages a third of their size.
            int dpi = MainForm.ScannedImageDPI;

            foreach (PdfPage page in doc.Pages)
            {
                // PDF units are 1/72 inch, so a 612x792 pt Letter page becomes 2550x3300 pixels at
                // 300 dpi.
                int width = (int)(page.Width / 72d * dpi);
                // The cast truncates, so a fractional pixel size is rounded down.
                int height = (int)(page.Height / 72d * dpi);

                using (PdfBitmap pdfBitmap = new PdfBitmap(width, height, true))
                {
                    // The bitmap is filled white before rendering, so areas the page does not
                    // paint come out white.
                    pdfBitmap.FillRect(0, 0, width, height, FS_COLOR.White);
                    // Render PDF page to the PdfBitmap
                    page.Render(pdfBitmap, 0, 0, width, height, PageRotate.Normal, RenderFlags.FPDF_LCD_TEXT);

                    if (tiff == null)
                    {
                        // Create the TIFF
                        tiff = CreateTiffFromBitmap(pdfBitmap.Image, tiffPath);
                    }
                    else
                    {
                        // Save additional pages into the multi-page TIFF
                        AddFrameToTiff(tiff, pdfBitmap.Image, tiffPath);
                    }
                }

                // Each page is released once its frame is written, so only one rendered page is
                // held at a time.
                page.Dispose();
            }

            // A null tiff means the loop ran no pages, so no file was created and false is
            // returned.
            if (tiff != null)
            {
                // Flush and close the stream
                FlushTiff(tiff);
                tiff.Dispose();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Round-trips the first page bitmap through a TIFF memory stream, then saves it with the
        /// MultiFrame flag. The returned Image remains the open multiframe encoder target that
        /// later SaveAdd calls extend; its memory stream stays open as long as the Image lives.
        /// </summary>
        private static Image CreateTiffFromBitmap(Image bitmap, string pathToTiff)
        {
            // The stream is not disposed because an Image made by Image.FromStream needs its
            // stream for as long as the Image lives, and that Image is returned to the caller.
            MemoryStream memoryStream = new MemoryStream();
            bitmap.Save(memoryStream, ImageFormat.Tiff);

            Image? img = Image.FromStream(memoryStream);

            // First throws if the system has no TIFF encoder.
            var tiffCodecInfo = ImageCodecInfo.GetImageEncoders().First(i => i.MimeType == "image/tiff");

            // LZW compression together with the MultiFrame save flag opens the file as a
            // multi-frame target, which is what lets later SaveAdd calls add pages to it.
            var encoderParams = new EncoderParameters(2);
            EncoderParameter encoderSave = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            encoderParams.Param[0] = encoderSave;
            encoderSave = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
            encoderParams.Param[1] = encoderSave;

            img.Save(pathToTiff, tiffCodecInfo, encoderParams);

            return img;
        }

        /// <summary>
        /// Appends bitmap as the next page of the file that was opened with the MultiFrame flag in
        /// CreateTiffFromBitmap. Where GDI+ has no SaveAdd support, the page is written to the file
        /// at pathToTiff through Leptonica instead.
        /// </summary>
        private static void AddFrameToTiff(Image tiff, Image bitmap, string pathToTiff)
        {
            EncoderParameters ep = new EncoderParameters(3);
            EncoderParameter evFrame = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
            EncoderParameter evCompression = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)EncoderValue.CompressionLZW);
            // Quality 100 is passed together with LZW compression and the page-dimension flag.
            EncoderParameter evQuality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            ep.Param[0] = evCompression;
            ep.Param[1] = evFrame;
            ep.Param[2] = evQuality;
            try
            {
                tiff.SaveAdd(bitmap, ep);
            }
            catch (NotImplementedException)
            {
                // Mono's GDI+ (libgdiplus) has no multi-frame TIFF encoder: Leptonica appends the page to the file.
                AppendTiffPage(pathToTiff, bitmap);
            }
        }

        /// <summary>
        /// Leptonica entry points from its Linux shared library. DllImport resolves them at the
        /// first call, so they are needed only when the fallback in AddFrameToTiff runs.
        /// </summary>
        [DllImport("liblept.so.5")]
        private static extern IntPtr pixReadMem(byte[] data, UIntPtr size);

        [DllImport("liblept.so.5")]
        private static extern int pixWriteTiff(string filename, IntPtr pix, int comptype, string modestring);

        [DllImport("liblept.so.5")]
        private static extern void pixDestroy(ref IntPtr pix);

        /// <summary>
        /// Appends the image as a new LZW-compressed page to the TIFF file (Leptonica's append mode).
        /// </summary>
        private static void AppendTiffPage(string pathToTiff, Image bitmap)
        {
            using MemoryStream memoryStream = new MemoryStream();
            // PNG is a lossless format Leptonica can decode from memory, so the page reaches it
            // unchanged.
            bitmap.Save(memoryStream, ImageFormat.Png);
            byte[] data = memoryStream.ToArray();
            // pixReadMem returns a zero handle when it cannot decode the data, which is turned
            // into an IOException below.
            IntPtr pix = pixReadMem(data, (UIntPtr)data.Length);
            try
            {
                // 9 = IFF_TIFF_LZW
                if (pix == IntPtr.Zero || pixWriteTiff(pathToTiff, pix, 9, "a") != 0)
                    throw new IOException("The page could not be added to " + pathToTiff);
            }
            finally
            {
                // The native image is freed whether or not the write succeeded; pixDestroy also
                // clears the handle.
                if (pix != IntPtr.Zero) pixDestroy(ref pix);
            }
        }

        /// <summary>
        /// Ends the multi-frame file by saving with the Flush flag. It must follow the last
        /// AddFrameToTiff call and come before the Image is disposed.
        /// </summary>
        private static void FlushTiff(Image tiff)
        {
            EncoderParameter evFlush = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = evFlush;
            try
            {
                tiff.SaveAdd(ep);
            }
            catch (NotImplementedException)
            {
                // Mono: the pages were appended to the file one by one (AppendTiffPage), nothing is pending.
            }
        }

        /// <summary>
        /// Returns the first installed encoder whose format GUID matches, or null if there is none.
        /// </summary>
        private static ImageCodecInfo? GetEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }

            return null;
        }

        /// <summary>
        /// Re-encodes the file at imgPath as JPEG at quality 75 and loads the bytes into a new
        /// image object. The object is sized from the image's DPI and centred on the page. A
        /// 1275-pixel-wide image at 300 dpi is 306 pt wide, so on a 612 pt page it is placed at x =
        /// (612 - 306) / 2 = 153.
        /// </summary>
        internal static void GeneratePdfPageFromJpeg(PdfDocument doc, PdfPage page, string imgPath, float width, float height)
        {
            using Image image = Image.FromFile(imgPath);
            using EncoderParameters encoderParameters = new EncoderParameters(1)
            {
                Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 75L) }
            };
            using MemoryStream memoryStream = new MemoryStream();
            
            image.Save(memoryStream, GetEncoder(ImageFormat.Jpeg), encoderParameters);
            byte[] image_bytes = memoryStream.ToArray();

            PdfImageObject image_object = PdfImageObject.Create(doc);
            image_object.LoadJpegFile(image_bytes);
            
            // A PDF image is drawn into a unit square, so the matrix scale must equal the image's
            // size in points. The pixel size is turned into points here.
            FS_SIZEF size = Calculate_FS_SIZEF(image_object.Bitmap.Width, image_object.Bitmap.Height, image.HorizontalResolution, image.VerticalResolution);
            
            image_object.Matrix = new FS_MATRIX(
                size.Width, 
                0, 
                0, 
                size.Height, 
                (width - size.Width) / 2, 
                (height - size.Height) / 2);
            
            page.PageObjects.Add(image_object);
            
            // The added object becomes part of the page's content stream only when the content is
            // regenerated.
            page.GenerateContent();
        }

        /// <summary>
        /// Places the image file on the page in its own pixel format, with no JPEG re-encoding. The
        /// pixels are wrapped from the locked GDI buffer, and the image is sized and centred as in
        /// GeneratePdfPageFromJpeg. Unsupported pixel formats throw in GetPdfFormat.
        /// </summary>
        internal static void GeneratePdfPageFromImage(PdfDocument doc, PdfPage page, string imgPath, float width, float height)
        {
            using Bitmap bitmap = Image.FromFile(imgPath, true) as Bitmap;
            using PdfBitmap pdfBitmap = CreateBitmap(bitmap, out BitmapData bmpData);
            PdfImageObject image_object = PdfImageObject.Create(doc);
            image_object.Bitmap = pdfBitmap;
            bitmap.UnlockBits(bmpData);  // the image object has taken its copy of the pixels

            var size = Calculate_FS_SIZEF(pdfBitmap.Width, pdfBitmap.Height, bitmap.HorizontalResolution, bitmap.VerticalResolution);

            image_object.Matrix = new FS_MATRIX(
                size.Width, 
                0, 
                0, 
                size.Height, 
                (width - size.Width) / 2, 
                (height - size.Height) / 2);
            
            page.PageObjects.Add(image_object);
            
            // Enable overprint on all page objects
            foreach (var obj in page.PageObjects) 
            {
                // This sets every object on the page, including any that were there before this
                // image was added.
                obj.OverprintMode = OverprintModes.FPDF_OVERPRINT_ENABLED;
                obj.StrokeOverprint = true;
            }

            page.GenerateContent();
            pdfBitmap.Image.Dispose();
        }

        /// <summary>
        /// Creates a PdfBitmap from the pixel data of a GDI bitmap
        /// </summary>
        private static PdfBitmap CreateBitmap(Bitmap image, out BitmapData bmpData)
        {
            // Declared unset; GetPdfFormat fills both through out parameters.
            BitmapFormats pdfFormat;
            int[]? palette;

            PDFUtil.GetPdfFormat(image, out pdfFormat, out palette);
            // The PdfBitmap is built on the locked pixel buffer's address and stride. The caller
            // unlocks the bits once the pixels have been taken over.
            bmpData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, image.PixelFormat);
            // Wraps the locked buffer using its own stride, which can include row padding beyond
            // width times bytes per pixel.
            PdfBitmap pdfBitmap = new PdfBitmap(image.Width, image.Height, pdfFormat, bmpData.Scan0, bmpData.Stride);

            if (palette != null)
            {
                // Only indexed formats have a palette. Pdfium needs it to map 1-bit and 8-bit
                // pixel values to colours.
                pdfBitmap.Palette = palette;
            }

            return pdfBitmap;
        }

        /// <summary>
        /// Converts a C# GDI pixel format to a format that's compatible with Pdfium
        /// </summary>
        public static void GetPdfFormat(Bitmap image, out BitmapFormats pdfFormat, out int[]? palette)
        {
            palette = null;
            switch (image.PixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                    pdfFormat = BitmapFormats.FXDIB_1bppRgb;
                    palette = GetPalette(image);
                    break;

                case PixelFormat.Format8bppIndexed:
                    pdfFormat = BitmapFormats.FXDIB_8bppRgb;
                    palette = GetPalette(image);
                    break;

                case PixelFormat.Format24bppRgb:
                    pdfFormat = BitmapFormats.FXDIB_Rgb;
                    break;

                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    pdfFormat = BitmapFormats.FXDIB_Argb;
                    break;

                case PixelFormat.Format32bppRgb:
                    pdfFormat = BitmapFormats.FXDIB_Rgb32;
                    break;

                default:
                    throw new Exception("Unsupported Image Format");
            }
        }

        /// <summary>
        /// Copies each palette entry as a packed ARGB integer, in palette order.
        /// </summary>
        public static int[] GetPalette(Bitmap image)
        {
            int[] pal = new int[image.Palette.Entries.Length];
            for (int i = 0; i < pal.Length; i++)
            {
                pal[i] = image.Palette.Entries[i].ToArgb();
            }
            return pal;
        }

        /// <summary>
        /// Checks if a Pdf contains text <para/>
        /// - It does this by checking for PdfTextObjects, which can also contain numbers <para/>
        /// - That means that a PDF may falsely be identified as containing text if it has a gibberish TextObject
        /// </summary>
        internal static List<int> PdfHasText(PdfDocument doc)
        {
            List<int> pagesWithText = new List<int>();
            for (int i = 0; i < doc.Pages.Count; i++) {
                for (int j = 0; j < doc.Pages[i].PageObjects.Count; j++) {
                    if (doc.Pages[i].PageObjects[j] is PdfTextObject textObject && textObject.TextUnicode.Length > 0) {
                        pagesWithText.Add(i);
                        break;
                    }
                }
            }
            return pagesWithText;
        }

        /// <summary>
        /// Sums the Unicode lengths of all text objects and counts the pages that have any
        /// non-empty text. Example: a page with objects "Hello" and "" and a second page with no
        /// text give (5, 1, 2).
        /// </summary>
        internal static (int chars, int textPages, int totalPages) PdfTextCount(PdfDocument doc)
        {
            int textCount = 0;
            int pagesCount = 0;
            for (int i = 0; i < doc.Pages.Count; i++) {
                bool txtFound = false;
                for (int j = 0; j < doc.Pages[i].PageObjects.Count; j++) {
                    if (doc.Pages[i].PageObjects[j] is PdfTextObject textObject) {
                        var len = textObject.TextUnicode.Length;
                        if (len > 0) {
                            txtFound = true;
                            textCount += len;
                        }
                    }
                }
                if (txtFound) pagesCount++;
            }
            return (textCount, pagesCount, doc.Pages.Count);
        }

        /// <summary>
        /// Removes links to object number referTo from a container. Arrays and dictionaries lose
        /// the entries that point to it. If referredBy is itself a reference, the object it points
        /// to is removed from both the indirect list and the cross-reference table, whatever
        /// referTo is. Other types are left unchanged.
        /// </summary>
        internal static void RemoveRefs(PdfIndirectList list, PdfCrossReferenceTable cross, PdfTypeBase referredBy, int referTo)
        {
            if (referredBy is PdfTypeArray)
            {
                PdfTypeArray arr = referredBy as PdfTypeArray;
                // The loop runs backwards, so removing an element does not shift elements that
                // have not been checked yet.
                for (int i = arr.Count - 1; i >= 0; i--)
                {
                    if (arr[i] is PdfTypeIndirect && (arr[i] as PdfTypeIndirect).Number == referTo)
                    {
                        arr.RemoveAt(i);
                    }
                }
            }
            else if (referredBy is PdfTypeDictionary)
            {
                PdfTypeDictionary dict = referredBy as PdfTypeDictionary;
                foreach (string key in dict.Keys)
                {
                    if (dict[key] is PdfTypeIndirect && (dict[key] as PdfTypeIndirect).Number == referTo)
                    {
                        dict.Remove(key);
                    }
                }
            }
            else if (referredBy is PdfTypeIndirect)
            {
                int objNumber = (referredBy as PdfTypeIndirect).Number;
                list.Remove(objNumber);
                cross.Remove(objNumber);
            }
        }

        /// <summary>
        /// Normalizes to upper left and lower right</summary>
        internal static void NormalizeSnapshotPoints(PointF rectMarqueeStartPt, PointF rectMarqueeCurrPt, out FS_POINTF leftTop, out FS_POINTF rightBotton)
        {
            leftTop = new FS_POINTF(Math.Min(rectMarqueeStartPt.X, rectMarqueeCurrPt.X), Math.Max(rectMarqueeStartPt.Y, rectMarqueeCurrPt.Y));
            rightBotton = new FS_POINTF(Math.Max(rectMarqueeStartPt.X, rectMarqueeCurrPt.X), Math.Min(rectMarqueeStartPt.Y, rectMarqueeCurrPt.Y));
        }
        
        /// <summary>
        /// Converts points (1/72 inch) to pixels at the given DPI: a 612 pt width at 150 dpi gives
        /// 1275.
        /// </summary>
        internal static SizeF CalculateSize(float width, float height, float dpiX, float dpiY)
        {
            return new SizeF
            {
                Width = (width / 72.0f) * dpiX,
                Height = (height / 72.0f) * dpiY
            };
        }

        /// <summary>
        /// Converts pixels to points, the inverse of CalculateSize: 2550 pixels at 300 dpi gives
        /// 612 pt. This is float division, so a DPI of 0 gives infinity.
        /// </summary>
        private static FS_SIZEF Calculate_FS_SIZEF(int width, int height, float dpiX, float dpiY)
        {
            return new FS_SIZEF
            {
                Width = (width * 72.0f) / dpiX,
                Height = (height * 72.0f) / dpiY
            };
        }

        /// <summary>
        /// Expects PDF rectangles with top above bottom. The comparisons are strict, so two
        /// rectangles that share only an edge do not intersect.
        /// </summary>
        internal static bool IntersectsWith(FS_RECTF rect1, FS_RECTF rect2)
        {
            return rect1.left < rect2.right && rect1.right > rect2.left &&
                   rect1.top > rect2.bottom && rect1.bottom < rect2.top;
        }

        /// <summary>
        /// Checks only the top level: it is true when any root bookmark has at least one child.
        /// </summary>
        internal static bool ChildBookmarks(PdfBookmarkCollections pdfBookmarks)
        {
            foreach (var bookmark in pdfBookmarks)
            {
                if (bookmark.Childs.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With RectangleF, Top is Y and Bottom is Y + Height, so the Rect array holds [X, Y +
        /// Height, X + Width, Y]. GetAnnotRect orders the values with Min and Max, so it reads
        /// either order back into the same rectangle.
        /// </summary>
        internal static void SetAnnotationRectangle(PdfTypeDictionary annotation, RectangleF rectangle)
        {
            PdfTypeArray array = PdfTypeArray.Create();
            array.Add(PdfTypeNumber.Create(rectangle.Left));
            array.Add(PdfTypeNumber.Create(rectangle.Bottom));
            array.Add(PdfTypeNumber.Create(rectangle.Right));
            array.Add(PdfTypeNumber.Create(rectangle.Top));
            annotation["Rect"] = array;
        }

        /// <summary>
        /// Translates by the difference from the current offsets (e, f), so the text origin moves
        /// to (X, Y). Scale and rotation are kept, and Width and Height are not used.
        /// </summary>
        internal static void SetTextObjectRectangle(PdfTextObject pdfTextObject, RectangleF rectangle)
        {
            FS_MATRIX matrix = pdfTextObject.Matrix;
            matrix.Translate(rectangle.X - matrix.e, rectangle.Y - matrix.f);
            pdfTextObject.Matrix = matrix;
        }

        /// <summary>
        /// Returns one letter for each hit annotation, in the page's annotation order: S strikeout,
        /// H highlight, T text, F free text. A point over a strikeout and then a highlight gives
        /// "SH". The result is empty when there is no hit or no annotation. Strikeouts are hit up
        /// to 8 units above their top edge.
        /// </summary>
        internal static string IsAnnotationUnderMouse(PointF mousePt, PdfPage currPage)
        {
            string results = string.Empty;
            if (currPage.Annots != null && currPage.Annots.Count > 0)
            {
                foreach (PdfAnnotation annot in currPage.Annots)
                {
                    if (annot is PdfStrikeoutAnnotation)
                    {
                        if (PointInRect(mousePt, annot.Rectangle, 8))
                        {
                            results += "S";
                        }
                    }
                    else if (annot is PdfHighlightAnnotation)
                    {
                        if (PointInRect(mousePt, annot.Rectangle))
                        {
                            results += "H";
                        }
                    }
                    else if (annot is PdfTextAnnotation)
                    {
                        if (PointInRect(mousePt, annot.Rectangle))
                        {
                            results += "T";
                        }
                    }
                    else if (annot is PdfFreeTextAnnotation)
                    {
                        if (PointInRect(mousePt, annot.Rectangle))
                        {
                            results += "F";
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Reads the raw Annots array and returns the first annotation dictionary whose Subtype
        /// name equals pdfTypeValue and whose Rect contains the point. It returns null when there
        /// is no Annots key or no match. RectangleF.Contains leaves out the right and bottom edges.
        /// </summary>
        internal static PdfTypeDictionary? GetAnnotUnderMouse(string pdfTypeValue, PointF mousePt, PdfPage currPage)
        {
            if (!currPage.Dictionary.ContainsKey("Annots"))
                return null;

            var arrAnnot = As<PdfTypeArray>(currPage.Dictionary["Annots"]);
            if (null == arrAnnot)
                return null;

            foreach (var itemAnnot in arrAnnot)
            {
                var dictAnnot = As<PdfTypeDictionary>(itemAnnot);
                if (null == dictAnnot)
                    continue;

                var typeStr = As<PdfTypeName>(dictAnnot["Subtype"]);
                if (null == typeStr || typeStr.Value != pdfTypeValue)
                    continue;

                if (GetAnnotRect(dictAnnot).Contains(mousePt))
                {
                    return dictAnnot;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a rectangle from Rect using the smaller coordinates as its corner, so the corners
        /// can come in any order. [100 200 50 150] gives X 50, Y 150, width 50, height 50. It
        /// returns RectangleF.Empty when Rect is missing or does not hold four values.
        /// </summary>
        internal static RectangleF GetAnnotRect(PdfTypeDictionary annot)
        {
            var rect = As<PdfTypeArray>(annot["Rect"]);
            if (null == rect || rect.Count != 4)
                return RectangleF.Empty;

            var x0 = As<PdfTypeNumber>(rect[0]).FloatValue;
            var y0 = As<PdfTypeNumber>(rect[1]).FloatValue;
            var x1 = As<PdfTypeNumber>(rect[2]).FloatValue;
            var y1 = As<PdfTypeNumber>(rect[3]).FloatValue;
            return new RectangleF(
                Math.Min(x0, x1),
                Math.Min(y1, y0),
                Math.Max(x0, x1) - Math.Min(x0, x1),
                Math.Max(y1, y0) - Math.Min(y1, y0));
        }

        /// <summary>
        /// Returns the object when its runtime type is exactly T and follows indirect references
        /// until it finds one. A subclass of T does not match, and an object of another type
        /// returns null.
        /// </summary>
        private static T As<T>(PdfTypeBase pdfType) where T : PdfTypeBase
        {
            if (typeof(T) == pdfType.GetType())
                return (T)pdfType;

            if (pdfType is PdfTypeIndirect)
                return As<T>((pdfType as PdfTypeIndirect).Direct);

            return null;
        }

        /// <summary>
        /// Edges are inclusive. additive moves only the top edge up, to widen the hit area above
        /// the rectangle.
        /// </summary>
        internal static bool PointInRect(PointF point, FS_RECTF rect, float additive = 0)
        {
            return (point.X >= rect.left) && (point.X <= rect.right)
                && (point.Y >= rect.bottom) && (point.Y <= rect.top + additive);
        }

        /// <summary>
        /// For each page, multiplies the upper-right MediaBox corner and each matched cm and Tm
        /// matrix in the decoded content by scale. It then writes the edited text as a new content
        /// stream. The page's Contents must be a single stream.
        /// </summary>
        internal static void ResizeScannedPDF(PdfDocument doc)
        {
            float scale = 1f;
            foreach (PdfPage page in doc.Pages)
            {
                string content = page.Dictionary["Contents"].As<PdfTypeStream>(true).DecodedText;
                PdfTypeArray arr = page.Dictionary["MediaBox"].As<PdfTypeArray>(true);
                // Only elements 2 and 3, the upper-right corner, are scaled; the lower-left corner
                // stays where it is.
                arr[2].As<PdfTypeNumber>(true).FloatValue *= scale;
                arr[3].As<PdfTypeNumber>(true).FloatValue *= scale;
                var origKeys = ExtractMatrices(content, "cm");
                var textmKeys = ExtractMatrices(content, "Tm");
                foreach (var keyVal in origKeys)
                {
                    keyVal.Value.Scale(scale, scale, false);
                    // Replaces every occurrence of the matched text, so identical matrices
                    // repeated in the content are all rewritten at once.
                    content = ReplaceMatrix(content, keyVal.Value, keyVal.Key, "cm");
                }
                foreach (var keyVal in textmKeys)
                {
                    keyVal.Value.Scale(scale, scale, false);
                    content = ReplaceMatrix(content, keyVal.Value, keyVal.Key, "Tm");
                }
                PdfTypeStream stream = CreateStream(doc, page);
                // The edited content is stored as UTF-8 bytes in a new indirect stream that
                // Contents now points to.
                InitStream(System.Text.Encoding.GetEncoding("utf-8").GetBytes(content), stream);
                page.Dispose();
            }
        }

        /// <summary>
        /// Formats with the invariant culture so the decimal separator is always a point, which
        /// BuildMatrix parses back.
        /// </summary>
        private static string ReplaceMatrix(string content, FS_MATRIX matrix, string key, string suffix) => content.Replace(key, FormattableString.Invariant($"{matrix.a} {matrix.b} {matrix.c} {matrix.d} {matrix.e} {matrix.f} {suffix}"));

        private static Dictionary<string, FS_MATRIX> ExtractMatrices(string content, string suffix)
        {
            Dictionary<string, FS_MATRIX> results = new Dictionary<string, FS_MATRIX>();
            // Matches six unsigned numbers, each of up to five digits with an optional fraction
            // and each followed by whitespace, then the operator. "612 0 0 792 0 0 cm" matches. A
            // matrix with a minus sign or a six-digit number does not match and is left unchanged.
            // Identical texts share one dictionary key.
            foreach (var match in new System.Text.RegularExpressions.Regex(@"(\d{1,5}\s|\d{1,5}\.\d{1,5}\s){6}" + suffix).Matches(content).Cast<System.Text.RegularExpressions.Match>())
            {
                results[match.Value] = BuildMatrix(match.Value);
            }
            return results;
        }

        private static FS_MATRIX BuildMatrix(string key)
        {
            // Tokens 0 to 5 are a to f; the seventh token, the operator, is not used.
            var splitFloats = key.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return new FS_MATRIX {
                a = float.Parse(splitFloats[0], CultureInfo.InvariantCulture),
                b = float.Parse(splitFloats[1], CultureInfo.InvariantCulture),
                c = float.Parse(splitFloats[2], CultureInfo.InvariantCulture),
                d = float.Parse(splitFloats[3], CultureInfo.InvariantCulture),
                e = float.Parse(splitFloats[4], CultureInfo.InvariantCulture),
                f = float.Parse(splitFloats[5], CultureInfo.InvariantCulture)
            };
        }

        /// <summary>
        /// Adds an empty stream to the document's indirect objects and points the page's Contents
        /// to it. InitStream fills it afterwards.
        /// </summary>
        private static PdfTypeStream CreateStream(PdfDocument doc, PdfPage page)
        {
            PdfIndirectList indirectList = PdfIndirectList.FromPdfDocument(doc);
            PdfTypeStream stream = PdfTypeStream.Create();
            int objNumber = indirectList.Add(stream);
            page.Dictionary["Contents"] = PdfTypeIndirect.Create(indirectList, objNumber);
            return stream;
        }

        private static void InitStream(byte[] data, PdfTypeStream contentStream)
        {
            PdfTypeDictionary dict = PdfTypeDictionary.Create();
            // Length is set to the byte count of the data, as the PDF stream dictionary requires.
            dict.Add("Length", PdfTypeNumber.Create(data.Length));
            contentStream.Init(data, dict);
        }
    }
}
