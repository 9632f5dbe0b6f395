// Stand-in for the PDF SDK (Patagames.Pdf): the print document. It prints the pages of a viewer's document that the
// printer settings' print range names through System.Drawing.Printing, each page rendered by pdfium and drawn scaled
// into the printable area (turned when page and paper differ in orientation).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Patagames.Pdf.Enums;

namespace Patagames.Pdf.Net.Controls.WinForms
{
    public class PdfPrintDocument : PrintDocument
    {
        readonly PdfViewer viewer;
        List<int> pages = new List<int>();
        int next;

        public PdfPrintDocument(PdfViewer viewer) { this.viewer = viewer; }

        /// <summary>Index of the page being printed (set before PrintPage is raised).</summary>
        public int PageIndex { get; private set; } = -1;

        /// <summary>Page indices of the print range: all pages, the current page, the pages of the selected text (without
        /// one the current page) or FromPage..ToPage (1-based, cut to the document).</summary>
        public List<int> PagesToPrint()
        {
            int count = viewer.Document?.Pages.Count ?? 0, current = Math.Max(0, Math.Min(count - 1, viewer.CurrentIndex));
            PrinterSettings settings = PrinterSettings;
            (int first, int last) = settings.PrintRange switch
            {
                PrintRange.CurrentPage => (current, current),
                PrintRange.Selection => viewer.SelectedPages ?? (current, current),
                PrintRange.SomePages => (Math.Max(1, settings.FromPage) - 1, Math.Min(count, settings.ToPage) - 1),
                _ => (0, count - 1),
            };
            return Enumerable.Range(first, count == 0 ? 0 : Math.Max(0, last - first + 1)).ToList();
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            pages = PagesToPrint();
            next = 0;
            e.Cancel = pages.Count == 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            PageIndex = pages[next++];
            base.OnPrintPage(e);
            PdfPage page = viewer.Document.Pages[PageIndex];
            // Fläche in 1/100 Zoll; der Ursprung liegt am Rand des bedruckbaren Bereichs.
            float width = e.PageBounds.Width - 2 * e.PageSettings.HardMarginX, height = e.PageBounds.Height - 2 * e.PageSettings.HardMarginY;
            bool turn = page.Width > page.Height != width > height;
            float pageWidth = turn ? page.Height : page.Width, pageHeight = turn ? page.Width : page.Height;
            float scale = Math.Min(width / pageWidth, height / pageHeight);
            var target = new RectangleF((width - pageWidth * scale) / 2, (height - pageHeight * scale) / 2, pageWidth * scale, pageHeight * scale);
            float dpi = Math.Min(300, Math.Max(96, e.Graphics.DpiX));
            int pixelWidth = Math.Max(1, (int)(target.Width * dpi / 100)), pixelHeight = Math.Max(1, (int)(target.Height * dpi / 100));
            using (var bitmap = new PdfBitmap(pixelWidth, pixelHeight, false))
            {
                bitmap.FillRect(0, 0, pixelWidth, pixelHeight, FS_COLOR.White);
                page.Render(bitmap, 0, 0, pixelWidth, pixelHeight, turn ? PageRotate.Rotate90 : PageRotate.Normal, RenderFlags.FPDF_ANNOT | RenderFlags.FPDF_PRINTING);
                e.Graphics.DrawImage(bitmap.Image, target);
            }
            e.HasMorePages = next < pages.Count;
        }
    }
}
