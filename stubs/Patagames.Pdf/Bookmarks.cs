// Stand-in for the PDF SDK (Patagames.Pdf.Net): bookmarks, i.e. the document outline, edited through PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfSharp.Pdf;
using SharpPage = PdfSharp.Pdf.PdfPage;

namespace Patagames.Pdf.Net
{
    public class PdfBookmark
    {
        static readonly ConditionalWeakTable<PdfOutline, PdfBookmark> wrappers = new ConditionalWeakTable<PdfOutline, PdfBookmark>();
        readonly PdfDocument doc;
        internal PdfOutline Outline { get; }

        PdfBookmark(PdfDocument doc, PdfOutline outline) { this.doc = doc; Outline = outline; }
        internal static PdfBookmark For(PdfDocument doc, PdfOutline outline) => wrappers.GetValue(outline, o => new PdfBookmark(doc, o));

        public string Title
        {
            get => Outline.Title;
            set { Outline.Title = value ?? ""; doc.MarkChanged(); }
        }

        /// <summary>The page the bookmark leads to; null if none (or if that page is no longer in the document).</summary>
        public PdfDestination Destination
        {
            get
            {
                int index = PdfBookmarkCollections.IndexOfPage(doc, Outline.DestinationPage);
                if (index < 0 && Outline.DestinationPage == null && (Outline.Elements.ContainsKey("/Dest") || Outline.Elements.ContainsKey("/A")))
                    index = NativeDestination();
                return index < 0 ? null : new PdfDestination(index);
            }
            set
            {
                Outline.Elements.Remove("/A");
                Outline.Elements.Remove("/Dest");
                Outline.DestinationPage = value == null ? null : doc.Pages[value.PageIndex].Sharp;
                doc.MarkChanged();
            }
        }

        /// <summary>Destinations PDFsharp does not resolve (named ones) are read by pdfium, found by position in the outline.</summary>
        int NativeDestination()
        {
            var path = new List<int>();
            for (var o = Outline; o.Parent != null; o = o.Parent) path.Insert(0, o.Parent.Outlines.IndexOf(o));
            IntPtr h = doc.Handle, item = IntPtr.Zero;
            foreach (int i in path)
            {
                item = Pdfium.FPDFBookmark_GetFirstChild(h, item);
                for (int k = 0; k < i && item != IntPtr.Zero; k++) item = Pdfium.FPDFBookmark_GetNextSibling(h, item);
                if (item == IntPtr.Zero) return -1;
            }
            IntPtr dest = Pdfium.FPDFBookmark_GetDest(h, item), action = Pdfium.FPDFBookmark_GetAction(item);
            if (dest == IntPtr.Zero && action != IntPtr.Zero) dest = Pdfium.FPDFAction_GetDest(h, action);
            return dest == IntPtr.Zero ? -1 : Pdfium.FPDFDest_GetDestPageIndex(h, dest);
        }

        public PdfBookmarkCollections Childs => new PdfBookmarkCollections(doc, Outline.Outlines);
        public override string ToString() => Title;
    }

    /// <summary>Bookmarks on one level of the outline.</summary>
    public class PdfBookmarkCollections : IEnumerable<PdfBookmark>
    {
        readonly PdfDocument doc;
        readonly PdfOutlineCollection outlines;

        internal PdfBookmarkCollections(PdfDocument doc, PdfOutlineCollection outlines) { this.doc = doc; this.outlines = outlines; }

        internal static int IndexOfPage(PdfDocument doc, SharpPage page)
        {
            if (page == null) return -1;
            var pages = doc.Sharp.Pages;
            for (int i = 0; i < pages.Count; i++)
                if (ReferenceEquals(pages[i], page) || (page.Reference != null && ReferenceEquals(pages[i].Reference, page.Reference))) return i;
            return -1;
        }

        public int Count => outlines.Count;
        public PdfBookmark this[int index] => PdfBookmark.For(doc, outlines[index]);

        /// <summary>Enumerates the level as it is now: a bookmark removed inside foreach moves the next one to its place.</summary>
        public IEnumerator<PdfBookmark> GetEnumerator()
        {
            for (int i = 0; i < outlines.Count; i++) yield return PdfBookmark.For(doc, outlines[i]);
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOf(PdfBookmark bookmark) => outlines.IndexOf(bookmark.Outline);

        /// <summary>Adds a bookmark at the end; pageIndex -1 gives it no destination.</summary>
        public PdfBookmark Add(string title, int pageIndex)
        {
            var outline = new PdfOutline { Title = title ?? "" };
            if (pageIndex >= 0) outline.DestinationPage = doc.Pages[pageIndex].Sharp;
            outlines.Add(outline);
            doc.MarkChanged();
            return PdfBookmark.For(doc, outline);
        }

        /// <summary>Inserts a bookmark (taken out of its current place first) at index.</summary>
        public void Insert(int index, PdfBookmark bookmark)
        {
            bookmark.Outline.Parent?.Outlines.Remove(bookmark.Outline);
            if (index >= outlines.Count) outlines.Add(bookmark.Outline);
            else outlines.Insert(index, bookmark.Outline);
            doc.MarkChanged();
        }

        public bool Remove(PdfBookmark bookmark)
        {
            bool removed = outlines.Remove(bookmark.Outline);
            doc.MarkChanged();
            return removed;
        }

        public void RemoveAt(int index)
        {
            outlines.RemoveAt(index);
            doc.MarkChanged();
        }

        public void Clear()
        {
            outlines.Clear();
            doc.MarkChanged();
        }

        /// <summary>Drops links between outline items that PDFsharp rewrites on save (they may be stale after edits).</summary>
        internal void PrepareForSave()
        {
            foreach (var o in outlines)
            {
                foreach (var key in new[] { "/Prev", "/Next", "/First", "/Last" }) o.Elements.Remove(key);
                if (o.Outlines.Count == 0) o.Elements.Remove("/Count");
                if (o.DestinationPage != null && IndexOfPage(doc, o.DestinationPage) < 0)
                {
                    o.DestinationPage = null;
                    o.Elements.Remove("/Dest");
                }
                new PdfBookmarkCollections(doc, o.Outlines).PrepareForSave();
            }
            var root = outlines.Count > 0 ? outlines[0].Parent : null;
            if (root == null && doc.Sharp.Outlines == outlines)
            {
                var dict = doc.Sharp.Internals.Catalog.Elements.GetDictionary("/Outlines");
                if (dict != null) foreach (var key in new[] { "/First", "/Last", "/Count" }) dict.Elements.Remove(key);
            }
        }
    }
}
