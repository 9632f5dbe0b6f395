// Stand-in for the PDF SDK (Patagames.Pdf.Net.Annotations): a page's annotations, read and written through PDFsharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Patagames.Pdf.Net.BasicTypes;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Patagames.Pdf.Net.Annotations
{
    public class PdfAnnotation
    {
        internal PdfDictionary Dict { get; }
        public PdfPage Page { get; }

        internal PdfAnnotation(PdfPage page, PdfDictionary dict) { Page = page; Dict = dict; }

        /// <summary>A new annotation dictionary of the given subtype (put on the page by PdfAnnotationCollection.Add).</summary>
        protected PdfAnnotation(PdfPage page, string subtype)
        {
            Page = page;
            Dict = new PdfDictionary(page.Document.Sharp);
            Dict.Elements.SetName("/Type", "/Annot");
            Dict.Elements.SetName("/Subtype", "/" + subtype);
            Dict.Elements.SetInteger("/F", 4);
            Dict.Elements["/M"] = new PdfDate(DateTime.Now);
            page.Document.Sharp.Internals.AddObject(Dict);
        }

        /// <summary>
        /// Only these four subtypes get their own class here; any other, such as a link, comes back
        /// as a plain PdfAnnotation, whereas the SDK has classes for further subtypes.
        /// </summary>
        internal static PdfAnnotation Wrap(PdfPage page, PdfDictionary dict) => dict.Elements.GetName("/Subtype") switch
        {
            "/Text" => new PdfTextAnnotation(page, dict),
            "/FreeText" => new PdfFreeTextAnnotation(page, dict),
            "/Highlight" => new PdfHighlightAnnotation(page, dict),
            "/StrikeOut" => new PdfStrikeoutAnnotation(page, dict),
            _ => new PdfAnnotation(page, dict),
        };

        public string Subtype => Dict.Elements.GetName("/Subtype").TrimStart('/');
        public PdfTypeDictionary Dictionary => new PdfTypeDictionary(Dict);

        protected void Changed()
        {
            Dict.Elements["/M"] = new PdfDate(DateTime.Now);
            UpdateAppearance();
            Page.Document.MarkChanged();
        }

        internal virtual void UpdateAppearance() { }

        public string Contents
        {
            get => Dict.Elements.ContainsKey("/Contents") ? Dict.Elements.GetString("/Contents") : null;
            set { if (value == null) Dict.Elements.Remove("/Contents"); else Dict.Elements.SetString("/Contents", value); Changed(); }
        }

        /// <summary>/C as a colour, alpha from /CA.</summary>
        public FS_COLOR Color
        {
            get
            {
                var c = Dict.Elements.GetArray("/C");
                int a = Dict.Elements.ContainsKey("/CA") ? (int)Math.Round(Dict.Elements.GetReal("/CA") * 255) : 255;
                if (c == null || c.Elements.Count == 0) return new FS_COLOR(a, 0, 0, 0);
                int V(int i) => (int)Math.Round(c.Elements.GetReal(i) * 255);
                if (c.Elements.Count == 1) return new FS_COLOR(a, V(0), V(0), V(0));
                if (c.Elements.Count == 4) return new FS_COLOR(a, 255 - Math.Min(255, V(0) + V(3)), 255 - Math.Min(255, V(1) + V(3)), 255 - Math.Min(255, V(2) + V(3)));
                return new FS_COLOR(a, V(0), V(1), V(2));
            }
            set
            {
                Dict.Elements["/C"] = new PdfArray(Dict.Owner, new PdfReal(value.R / 255.0), new PdfReal(value.G / 255.0), new PdfReal(value.B / 255.0));
                if (value.A < 255) Dict.Elements["/CA"] = new PdfReal(value.A / 255.0); else Dict.Elements.Remove("/CA");
                Changed();
            }
        }

        /// <summary>/Rect in page points (top &gt; bottom).</summary>
        public FS_RECTF Rectangle
        {
            get
            {
                var r = Dict.Elements.GetArray("/Rect");
                if (r == null || r.Elements.Count != 4) return new FS_RECTF();
                float x0 = (float)r.Elements.GetReal(0), y0 = (float)r.Elements.GetReal(1), x1 = (float)r.Elements.GetReal(2), y1 = (float)r.Elements.GetReal(3);
                return new FS_RECTF(Math.Min(x0, x1), Math.Max(y0, y1), Math.Max(x0, x1), Math.Min(y0, y1));
            }
            set { SetRect(value); Changed(); }
        }

        internal void SetRect(FS_RECTF r) => Dict.Elements["/Rect"] = new PdfArray(Dict.Owner,
            new PdfReal(Math.Min(r.left, r.right)), new PdfReal(Math.Min(r.top, r.bottom)), new PdfReal(Math.Max(r.left, r.right)), new PdfReal(Math.Max(r.top, r.bottom)));
    }

    /// <summary>Annotations with text markup (QuadPoints): highlight and strikeout.</summary>
    public abstract class PdfTextMarkupAnnotation : PdfAnnotation
    {
        internal PdfTextMarkupAnnotation(PdfPage page, PdfDictionary dict) : base(page, dict) { }

        protected PdfTextMarkupAnnotation(PdfPage page, string subtype, FS_COLOR color, IList<FS_RECTF> rects) : base(page, subtype)
        {
            if (rects == null || rects.Count == 0) throw new ArgumentException("At least one rectangle is needed.", nameof(rects));
            var quads = new PdfArray(Dict.Owner);
            foreach (var r in rects)
                foreach (var v in new[] { r.left, r.top, r.right, r.top, r.left, r.bottom, r.right, r.bottom }) quads.Elements.Add(new PdfReal(v));
            Dict.Elements["/QuadPoints"] = quads;
            SetRect(new FS_RECTF(rects.Min(r => r.left), rects.Max(r => r.top), rects.Max(r => r.right), rects.Min(r => r.bottom)));
            Color = color;
        }

        /// <summary>The marked rectangles, from /QuadPoints.</summary>
        public IList<FS_RECTF> Rects
        {
            get
            {
                var q = Dict.Elements.GetArray("/QuadPoints");
                var list = new List<FS_RECTF>();
                for (int i = 0; q != null && i + 7 < q.Elements.Count; i += 8)
                {
                    var v = Enumerable.Range(i, 8).Select(k => (float)q.Elements.GetReal(k)).ToArray();
                    float[] xs = { v[0], v[2], v[4], v[6] }, ys = { v[1], v[3], v[5], v[7] };
                    list.Add(new FS_RECTF(xs.Min(), ys.Max(), xs.Max(), ys.Min()));
                }
                return list;
            }
        }
    }

    public class PdfHighlightAnnotation : PdfTextMarkupAnnotation
    {
        internal PdfHighlightAnnotation(PdfPage page, PdfDictionary dict) : base(page, dict) { }
        public PdfHighlightAnnotation(PdfPage page, FS_COLOR color, IList<FS_RECTF> rects) : base(page, "Highlight", color, rects) { }
    }

    public class PdfStrikeoutAnnotation : PdfTextMarkupAnnotation
    {
        internal PdfStrikeoutAnnotation(PdfPage page, PdfDictionary dict) : base(page, dict) { }
        public PdfStrikeoutAnnotation(PdfPage page, FS_COLOR color, IList<FS_RECTF> rects) : base(page, "StrikeOut", color, rects) { }
    }

    /// <summary>A sticky note: a 20 pt icon whose top-left corner is at (x, y).</summary>
    public class PdfTextAnnotation : PdfAnnotation
    {
        internal PdfTextAnnotation(PdfPage page, PdfDictionary dict) : base(page, dict) { }

        public PdfTextAnnotation(PdfPage page, float x, float y, string contents) : base(page, "Text")
        {
            SetRect(new FS_RECTF(x, y, x + 20, y - 20));
            Dict.Elements.SetName("/Name", "/Comment");
            Dict.Elements["/Open"] = new PdfBoolean(false);
            Dict.Elements.SetString("/Contents", contents ?? "");
            Color = FS_COLOR.Gold;
        }
    }

    /// <summary>Text shown in a box on the page (Helvetica; an appearance stream is written).</summary>
    public class PdfFreeTextAnnotation : PdfAnnotation
    {
        internal PdfFreeTextAnnotation(PdfPage page, PdfDictionary dict) : base(page, dict) { }

        public PdfFreeTextAnnotation(PdfPage page, FS_RECTF rect, string contents) : base(page, "FreeText")
        {
            SetRect(rect);
            Dict.Elements.SetString("/DA", "/Helv 12 Tf 0 g");
            Dict.Elements.SetString("/Contents", contents ?? "");
            UpdateAppearance();
        }

        internal override void UpdateAppearance()
        {
            var r = Rectangle;
            float w = r.Width, h = r.Height, size = 12;
            var doc = Page.Document.Sharp;
            var font = new PdfDictionary(doc);
            font.Elements.SetName("/Type", "/Font");
            font.Elements.SetName("/Subtype", "/Type1");
            font.Elements.SetName("/BaseFont", "/Helvetica");
            font.Elements.SetName("/Encoding", "/WinAnsiEncoding");
            var fonts = new PdfDictionary(doc);
            fonts.Elements["/Helv"] = font;
            var resources = new PdfDictionary(doc);
            resources.Elements["/Font"] = fonts;
            var s = new StringBuilder();
            var c = Dict.Elements.GetArray("/C");
            if (c != null && c.Elements.Count == 3)
                s.Append(Inv($"{c.Elements.GetReal(0)} {c.Elements.GetReal(1)} {c.Elements.GetReal(2)} rg 0 0 {w} {h} re f\n"));
            s.Append(Inv($"0 G 1 w 0.5 0.5 {w - 1} {h - 1} re S\n0 0 {w} {h} re W n\nBT /Helv {size} Tf 0 g {size * 1.15f} TL 2 {h - size} Td\n"));
            foreach (var line in Wrap(Contents ?? "", (w - 4) / (size * 0.5f)))
                s.Append('(').Append(Escape(line)).Append(") Tj T*\n");
            s.Append("ET\n");
            var ap = new PdfDictionary(doc);
            ap.Elements.SetName("/Type", "/XObject");
            ap.Elements.SetName("/Subtype", "/Form");
            ap.Elements["/BBox"] = new PdfArray(doc, new PdfReal(0), new PdfReal(0), new PdfReal(w), new PdfReal(h));
            ap.Elements["/Resources"] = resources;
            ap.CreateStream(Encoding.GetEncoding(1252).GetBytes(s.ToString()));
            doc.Internals.AddObject(ap);
            var apDict = new PdfDictionary(doc);
            apDict.Elements["/N"] = ap.Reference;
            Dict.Elements["/AP"] = apDict;
        }

        static string Inv(FormattableString s) => s.ToString(CultureInfo.InvariantCulture);
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");

        static IEnumerable<string> Wrap(string text, float maxChars)
        {
            foreach (var para in text.Replace("\r", "").Split('\n'))
            {
                var line = "";
                foreach (var word in para.Split(' '))
                {
                    if (line.Length > 0 && line.Length + 1 + word.Length > maxChars) { yield return line; line = word; }
                    else line = line.Length == 0 ? word : line + " " + word;
                }
                yield return line;
            }
        }
    }

    /// <summary>The annotations of a page (/Annots), read when the collection is made.</summary>
    public class PdfAnnotationCollection : IEnumerable<PdfAnnotation>
    {
        readonly PdfPage page;
        readonly List<PdfAnnotation> list = new List<PdfAnnotation>();

        internal PdfAnnotationCollection(PdfPage page)
        {
            this.page = page;
            var annots = Annots(false);
            if (annots == null) return;
            foreach (var item in annots.Elements)
                if ((item is PdfReference r ? r.Value : item) is PdfDictionary d) list.Add(PdfAnnotation.Wrap(page, d));
        }

        PdfArray Annots(bool create)
        {
            var a = page.Sharp.Elements.GetArray("/Annots");
            if (a == null && create) page.Sharp.Elements["/Annots"] = a = new PdfArray(page.Document.Sharp);
            return a;
        }

        public int Count => list.Count;
        public PdfAnnotation this[int index] => list[index];
        public IEnumerator<PdfAnnotation> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(PdfAnnotation annotation)
        {
            if (annotation.Dict.Reference == null) page.Document.Sharp.Internals.AddObject(annotation.Dict);
            annotation.Dict.Elements["/P"] = page.Sharp.Reference;
            Annots(true).Elements.Add(annotation.Dict.Reference);
            list.Add(annotation);
            page.Document.MarkChanged();
        }

        public bool Remove(PdfAnnotation annotation)
        {
            var annots = Annots(false);
            if (annots == null) return false;
            var popup = annotation.Dict.Elements.GetReference("/Popup");
            bool removed = false;
            for (int i = annots.Elements.Count - 1; i >= 0; i--)
            {
                var item = annots.Elements[i];
                var d = item is PdfReference r ? r.Value : item;
                if (ReferenceEquals(d, annotation.Dict) || (popup != null && ReferenceEquals(item, popup)) || (popup != null && ReferenceEquals(d, popup.Value)))
                {
                    annots.Elements.RemoveAt(i);
                    removed = true;
                }
            }
            list.Remove(annotation);
            page.Document.MarkChanged();
            return removed;
        }

        public void Clear()
        {
            page.Sharp.Elements.Remove("/Annots");
            list.Clear();
            page.Document.MarkChanged();
        }
    }
}
