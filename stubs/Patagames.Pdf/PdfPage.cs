// Stand-in for the PDF SDK (Patagames.Pdf.Net): a page, its text, search and links.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.Actions;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.BasicTypes;
using static Patagames.Pdf.Pdfium;

namespace Patagames.Pdf.Net
{
    public class PdfPage : IDisposable
    {
        IntPtr handle, textHandle;
        PdfPageObjectCollection objects;
        PdfText text;
        internal PdfSharp.Pdf.PdfPage Sharp { get; }
        /// <summary>Counts loads of the native page; object handles of an earlier load are stale.</summary>
        internal int LoadCount { get; private set; }
        public PdfDocument Document { get; }

        internal PdfPage(PdfDocument document, PdfSharp.Pdf.PdfPage sharp)
        {
            Document = document;
            Sharp = sharp;
        }

        public int PageIndex => Document.Pages.List.IndexOf(this);

        /// <summary>pdfium's page handle (loaded on demand, after a reload of the document if it was edited).</summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr doc = Document.Handle;
                if (handle == IntPtr.Zero)
                {
                    handle = FPDF_LoadPage(doc, PageIndex);
                    LoadCount++;
                    if (handle == IntPtr.Zero) throw new InvalidOperationException("pdfium could not load page " + (PageIndex + 1) + ".");
                    Handles[handle] = this;
                }
                return handle;
            }
        }

        internal IntPtr TextHandle
        {
            get
            {
                IntPtr h = Handle;
                if (textHandle == IntPtr.Zero) textHandle = FPDFText_LoadPage(h);
                return textHandle;
            }
        }

        internal readonly List<PdfFind> Finds = new List<PdfFind>();

        internal void ReleaseNative()
        {
            foreach (var f in Finds.ToList()) f.Dispose();
            objects = null;
            foreach (var k in Handles.Where(kv => kv.Value is PdfPageObject o && o.Page == this).Select(kv => kv.Key).ToList()) Handles.Remove(k);
            if (textHandle != IntPtr.Zero) FPDFText_ClosePage(textHandle);
            if (handle != IntPtr.Zero) { Handles.Remove(handle); FPDF_ClosePage(handle); }
            handle = textHandle = IntPtr.Zero;
        }

        /// <summary>Releases pdfium's page; the page object stays usable and reloads on demand.</summary>
        public void Dispose() => ReleaseNative();

        PdfSharp.Pdf.PdfRectangle Box()
        {
            foreach (var key in new[] { "/CropBox", "/MediaBox" })
                if (Sharp.Elements.ContainsKey(key))
                {
                    var r = Sharp.Elements.GetRectangle(key);
                    if (r.Width > 0 && r.Height > 0) return r;
                }
            return new PdfSharp.Pdf.PdfRectangle(new PdfSharp.Drawing.XPoint(0, 0), new PdfSharp.Drawing.XPoint(612, 792));
        }

        bool Turned => ((int)Rotation & 1) == 1;
        /// <summary>Width in points as displayed (with /Rotate applied).</summary>
        public float Width => (float)(Turned ? Box().Height : Box().Width);
        public float Height => (float)(Turned ? Box().Width : Box().Height);

        public PageRotate Rotation
        {
            get => (PageRotate)((Sharp.Elements.GetInteger("/Rotate") % 360 + 360) % 360 / 90);
            set
            {
                Sharp.Elements.SetInteger("/Rotate", (int)value * 90);
                Document.MarkChanged();
            }
        }

        public PdfTypeDictionary Dictionary => new PdfTypeDictionary(Sharp);

        public void Render(PdfBitmap bitmap, int x, int y, int width, int height, PageRotate rotate, RenderFlags flags)
        {
            IntPtr page = Handle;
            bitmap.Native(b => { FPDF_RenderPageBitmap(b, page, x, y, width, height, (int)rotate, (int)(flags & ~RenderFlags.FPDF_THUMBNAIL)); return 0; }, true);
        }

        /// <summary>Device pixel to page point (origin bottom-left), for a page drawn at startX/startY with sizeX/sizeY.</summary>
        public PointF DeviceToPage(int startX, int startY, int sizeX, int sizeY, PageRotate rotate, int deviceX, int deviceY)
        {
            FPDF_DeviceToPage(Handle, startX, startY, sizeX, sizeY, (int)rotate, deviceX, deviceY, out double x, out double y);
            return new PointF((float)x, (float)y);
        }

        public Point PageToDevice(int startX, int startY, int sizeX, int sizeY, PageRotate rotate, float pageX, float pageY)
        {
            FPDF_PageToDevice(Handle, startX, startY, sizeX, sizeY, (int)rotate, pageX, pageY, out int x, out int y);
            return new Point(x, y);
        }

        public PdfText Text => text ??= new PdfText(this);
        public PdfLinkCollection Links => new PdfLinkCollection(this);
        public PdfAnnotationCollection Annots => new PdfAnnotationCollection(this);

        public PdfPageObjectCollection PageObjects
        {
            get
            {
                IntPtr h = Handle;
                return objects ??= new PdfPageObjectCollection(this, h);
            }
        }

        /// <summary>Writes the page objects back into the page's content stream (pdfium generates it,
        /// then the page's /Contents and /Resources are taken over into the document).</summary>
        public void GenerateContent()
        {
            var objs = PageObjects;
            if (!FPDFPage_GenerateContent(Handle)) throw new InvalidOperationException("pdfium could not generate the page content.");
            using var copy = PdfSharp.Pdf.IO.PdfReader.Open(new System.IO.MemoryStream(Document.NativeBytes()), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            var pages = Document.Sharp.Pages;
            var temp = pages.Add(copy.Pages[PageIndex]);
            var oldStates = Sharp.Elements.GetDictionary("/Resources")?.Elements.GetDictionary("/ExtGState");
            foreach (var key in new[] { "/Contents", "/Resources" })
            {
                var item = temp.Elements[key];
                if (item == null) Sharp.Elements.Remove(key); else Sharp.Elements[key] = item;
            }
            pages.Remove(temp);
            // pdfium drops ExtGStates named only in a content stream it kept as it was (the overprint prefix of an earlier call).
            if (oldStates != null)
                foreach (var key in oldStates.Elements.Keys.ToList())
                {
                    var states = PageObjectHelper.SubDictionary(PageObjectHelper.SubDictionary(Sharp, "/Resources"), "/ExtGState");
                    if (!states.Elements.ContainsKey(key)) states.Elements[key] = oldStates.Elements[key];
                }
            if (objs.Count > 0 && objs.All(o => o.OverprintMode == OverprintModes.FPDF_OVERPRINT_ENABLED)) PageObjectHelper.AddOverprint(this, objs.All(o => o.StrokeOverprint));
            Document.MarkChanged();
        }

        public override string ToString() => "Page " + (PageIndex + 1);
    }

    /// <summary>The text of a page as pdfium reads it.</summary>
    public class PdfText
    {
        readonly PdfPage page;
        internal PdfText(PdfPage page) { this.page = page; }

        public int CountChars => FPDFText_CountChars(page.TextHandle);

        public string GetText(int startIndex, int count)
        {
            IntPtr tp = page.TextHandle;
            int total = FPDFText_CountChars(tp);
            if (startIndex < 0 || startIndex >= total || count <= 0) return string.Empty;
            count = Math.Min(count, total - startIndex);
            var buf = new ushort[count + 1];
            int n = FPDFText_GetText(tp, startIndex, count, buf);
            return new string(buf.Take(Math.Max(0, n - 1)).Select(c => (char)c).ToArray());
        }

        /// <summary>Box of a character in page points.</summary>
        public FS_RECTF GetCharBox(int index)
        {
            FPDFText_GetCharBox(page.TextHandle, index, out double l, out double r, out double b, out double t);
            return new FS_RECTF((float)l, (float)t, (float)r, (float)b);
        }

        public int GetCharIndexAtPos(float x, float y, float tolX, float tolY)
        {
            int i = FPDFText_GetCharIndexAtPos(page.TextHandle, x, y, tolX, tolY);
            return i < 0 ? -1 : i;
        }

        public PdfFind Find(string text, FindFlags flags, int startIndex) => new PdfFind(page, text, flags, startIndex);

        /// <summary>The text of a run of characters and its boxes (page points), merged per line.</summary>
        public PdfTextInfo GetTextInfo(int index, int count)
        {
            var rects = new List<FS_RECTF>();
            int end = Math.Min(index + count, CountChars);
            FS_RECTF cur = default;
            bool open = false;
            for (int i = Math.Max(0, index); i < end; i++)
            {
                var r = GetCharBox(i);
                if (r.right <= r.left || r.top <= r.bottom) continue;
                float overlap = Math.Min(cur.top, r.top) - Math.Max(cur.bottom, r.bottom);
                if (open && r.left >= cur.left - 1 && overlap > 0.5f * Math.Min(cur.Height, r.Height))
                    cur = new FS_RECTF(Math.Min(cur.left, r.left), Math.Max(cur.top, r.top), Math.Max(cur.right, r.right), Math.Min(cur.bottom, r.bottom));
                else { if (open) rects.Add(cur); cur = r; open = true; }
            }
            if (open) rects.Add(cur);
            return new PdfTextInfo(GetText(index, count), rects);
        }
    }

    public class PdfTextInfo
    {
        internal PdfTextInfo(string text, IList<FS_RECTF> rects) { Text = text; Rects = rects; }
        public string Text { get; }
        public IList<FS_RECTF> Rects { get; }
    }

    /// <summary>A running search on one page.</summary>
    public class PdfFind : IDisposable
    {
        readonly PdfPage page;
        IntPtr handle;
        internal PdfFind(PdfPage page, string text, FindFlags flags, int startIndex)
        {
            this.page = page;
            handle = FPDFText_FindStart(page.TextHandle, text, (uint)flags, startIndex);
            page.Finds.Add(this);
        }

        public bool FindNext() => handle != IntPtr.Zero && FPDFText_FindNext(handle);
        public bool FindPrev() => handle != IntPtr.Zero && FPDFText_FindPrev(handle);
        public int CharIndex => handle == IntPtr.Zero ? -1 : FPDFText_GetSchResultIndex(handle);
        public int CharsCount => handle == IntPtr.Zero ? 0 : FPDFText_GetSchCount(handle);

        /// <summary>Ends the search (also done when the page is released or reloaded).</summary>
        public void Dispose()
        {
            if (handle != IntPtr.Zero) FPDFText_FindClose(handle);
            handle = IntPtr.Zero;
            page.Finds.Remove(this);
        }
    }

    /// <summary>Where a link or bookmark leads.</summary>
    public class PdfDestination
    {
        public PdfDestination(int pageIndex) { PageIndex = pageIndex; }
        public int PageIndex { get; }
        public override string ToString() => "Page " + (PageIndex + 1);
    }

    public class PdfLink
    {
        internal PdfLink() { }
        public FS_RECTF Rect { get; internal set; }
        public PdfDestination Destination { get; internal set; }
        public string Uri { get; internal set; }
        public ActionTypes ActionType { get; internal set; }
    }

    /// <summary>The link annotations of a page (read by pdfium when the collection is made).</summary>
    public class PdfLinkCollection : IEnumerable<PdfLink>
    {
        readonly List<PdfLink> links = new List<PdfLink>();

        internal PdfLinkCollection(PdfPage page)
        {
            IntPtr doc = page.Document.Handle, h = page.Handle;
            int pos = 0;
            while (FPDFLink_Enumerate(h, ref pos, out IntPtr link))
            {
                var l = new PdfLink();
                if (FPDFLink_GetAnnotRect(link, out FS_RECTF r)) l.Rect = new FS_RECTF(Math.Min(r.left, r.right), Math.Max(r.top, r.bottom), Math.Max(r.left, r.right), Math.Min(r.top, r.bottom));
                IntPtr dest = FPDFLink_GetDest(doc, link), action = FPDFLink_GetAction(link);
                if (action != IntPtr.Zero)
                {
                    l.ActionType = (ActionTypes)(int)(ulong)FPDFAction_GetType(action);
                    if (l.ActionType == ActionTypes.GoTo && dest == IntPtr.Zero) dest = FPDFAction_GetDest(doc, action);
                    if (l.ActionType == ActionTypes.Uri)
                    {
                        int len = (int)(ulong)FPDFAction_GetURIPath(doc, action, null, UIntPtr.Zero);
                        var buf = new byte[Math.Max(len, 1)];
                        FPDFAction_GetURIPath(doc, action, buf, (UIntPtr)buf.Length);
                        l.Uri = System.Text.Encoding.UTF8.GetString(buf, 0, Math.Max(0, len - 1));
                    }
                }
                if (dest != IntPtr.Zero)
                {
                    int index = FPDFDest_GetDestPageIndex(doc, dest);
                    if (index >= 0) { l.Destination = new PdfDestination(index); if (action == IntPtr.Zero) l.ActionType = ActionTypes.GoTo; }
                }
                links.Add(l);
            }
        }

        public int Count => links.Count;
        public PdfLink this[int index] => links[index];

        /// <summary>The link whose rectangle contains the page point, or null.</summary>
        public PdfLink GetLinkAtPoint(FS_POINTF pagePoint) => links.LastOrDefault(l => l.Rect.Contains(pagePoint.X, pagePoint.Y));

        public IEnumerator<PdfLink> GetEnumerator() => links.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
