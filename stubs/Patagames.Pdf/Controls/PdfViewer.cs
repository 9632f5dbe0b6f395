// Stand-in for the PDF SDK (Patagames.Pdf): the page viewer control. It lays out the pages of a PdfDocument,
// draws them as rendered by pdfium (cached per page and zoom), scrolls, zooms, selects text, follows links and
// shows search hits.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.EventArguments;

namespace Patagames.Pdf.Net.Controls.WinForms
{
    public class PdfViewer : Control
    {
        /// <summary>Args of BeforeLinkClicked / AfterLinkClicked; Cancel (before) stops the viewer from following the link.</summary>
        public class LinkArgs : CancelEventArgs
        {
            public LinkArgs(PdfLink link) { Link = link; }
            public PdfLink Link { get; }
        }

        class CachedPage { public Size PageSize; public Rectangle Region; public PdfBitmap Bitmap; }
        class Highlight { public int Page, Char, Count; public Color Color; public List<RectangleF> Rects; }

        const float PxPerPt = 96f / 72f;
        const long CachePixels = 24_000_000;
        readonly HScrollBar _hBar = new HScrollBar { Visible = false, SmallChange = 40 };
        readonly VScrollBar _vBar = new VScrollBar { Visible = false, SmallChange = 40 };
        readonly Dictionary<int, CachedPage> _cache = new Dictionary<int, CachedPage>();
        readonly List<Highlight> _highlights = new List<Highlight>();
        readonly Dictionary<int, List<RectangleF>> _selRects = new Dictionary<int, List<RectangleF>>();
        readonly List<Rectangle> _separators = new List<Rectangle>();
        PdfDocument _doc;
        Rectangle[] _rects = new Rectangle[0];
        Size _content;
        int _vw, _vh, _current = -1, _tiles = 2, _suppressScroll;
        float _zoom = 1, _eff;
        SizeModes _sizeMode = SizeModes.Zoom;
        ViewModes _viewMode;
        Padding _pageMargin = new Padding(10);
        ContentAlignment _pageAlign = ContentAlignment.MiddleCenter;
        RenderFlags _renderFlags = RenderFlags.FPDF_LCD_TEXT;
        Color _pageBackColor = Color.White, _pageBorderColor = Color.Black, _pageSeparatorColor = Color.Gray,
            _highlightColor = Color.FromArgb(72, 224, 255, 255), _textSelectColor = Color.FromArgb(70, 70, 130, 180);
        bool _showHighlight = true, _showSeparator = true;
        (int Page, int Char)? _selStart, _selEnd, _anchor;
        bool _selecting, _dragging, _panning, _reloadPending;
        Point _downPoint, _panStart;
        PdfLink _downLink;

        public event EventHandler DocumentLoaded, DocumentClosed, SizeModeChanged, ZoomChanged, ViewModeChanged, CurrentPageChanged, SelectionChanged;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<LinkArgs> BeforeLinkClicked, AfterLinkClicked;

        public PdfViewer()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            _hBar.ValueChanged += OnScrolled;
            _vBar.ValueChanged += OnScrolled;
            Controls.Add(_hBar);
            Controls.Add(_vBar);
        }

        #region Properties
        public PdfDocument Document
        {
            get => _doc;
            set
            {
                if (value == _doc) { if (value != null) UpdateDocLayout(); return; }
                if (_doc != null && !CloseDocument()) return;
                if (value == null) return;
                _doc = value;
                _doc.Reloaded += OnDocumentReloaded;
                _current = _doc.Pages.Count > 0 ? 0 : -1;
                LayoutPages();
                SetScroll(0, 0);
                if (_current >= 0) ScrollToPage(0);
                Invalidate();
                DocumentLoaded?.Invoke(this, EventArgs.Empty);
                if (_current >= 0) CurrentPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Index of the current page (-1 without a document); setting it scrolls to that page unless it is fully in view.</summary>
        public int CurrentIndex
        {
            get => _current;
            set
            {
                int n = PageCount;
                if (n == 0) { _current = value; return; }
                value = Math.Max(0, Math.Min(value, n - 1));
                if (value == _current) return;
                var r = GetPageRectangle(value);
                if (r.IsEmpty || !Viewport.Contains(r)) ScrollToPage(value);
                else SetCurrent(value);
            }
        }

        public PdfPage CurrentPage => _current >= 0 && _current < PageCount ? _doc.Pages[_current] : null;

        /// <summary>The zoom that was set; in the Fit size modes, once a document is shown, the zoom in effect (kept on switching to SizeModes.Zoom).</summary>
        public float Zoom
        {
            get => _sizeMode != SizeModes.Zoom && _doc != null && _eff > 0 ? _eff : _zoom;
            set
            {
                if (value <= 0 || value == _zoom) return;
                _zoom = value;
                if (_sizeMode == SizeModes.Zoom) RelayoutKeep();
                ZoomChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SizeModes SizeMode
        {
            get => _sizeMode;
            set
            {
                if (value == _sizeMode) return;
                if (value == SizeModes.Zoom && _doc != null && _eff > 0) _zoom = _eff; // the view stays as it is
                _sizeMode = value;
                RelayoutKeep();
                SizeModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public ViewModes ViewMode
        {
            get => _viewMode;
            set
            {
                if (value == _viewMode) return;
                _viewMode = value;
                LayoutPages();
                if (_current >= 0) ScrollToPage(_current);
                Invalidate();
                ViewModeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Pages per row (TilesVertical, TilesLine) or per column (TilesHorizontal).</summary>
        public int TilesCount
        {
            get => _tiles;
            set { if (value > 0 && value != _tiles) { _tiles = value; RelayoutKeep(); } }
        }

        public MouseModes MouseMode { get; set; }
        public Padding PageMargin { get => _pageMargin; set { _pageMargin = value; RelayoutKeep(); } }
        public ContentAlignment PageAlign { get => _pageAlign; set { _pageAlign = value; RelayoutKeep(); } }
        public RenderFlags RenderFlags { get => _renderFlags; set { _renderFlags = value; ClearCache(); Invalidate(); } }
        public Color PageBackColor { get => _pageBackColor; set { _pageBackColor = value; ClearCache(); Invalidate(); } }
        public Color PageBorderColor { get => _pageBorderColor; set { _pageBorderColor = value; Invalidate(); } }
        public Color PageSeparatorColor { get => _pageSeparatorColor; set { _pageSeparatorColor = value; Invalidate(); } }
        public bool ShowPageSeparator { get => _showSeparator; set { _showSeparator = value; Invalidate(); } }
        public bool ShowCurrentPageHighlight { get => _showHighlight; set { _showHighlight = value; Invalidate(); } }
        public Color CurrentPageHighlightColor { get => _highlightColor; set { _highlightColor = value; Invalidate(); } }
        public Color TextSelectColor { get => _textSelectColor; set { _textSelectColor = value; Invalidate(); } }

        // Kept for the designer; this viewer has no form fields, renders synchronously and keeps pages loaded.
        public Color FormHighlightColor { get; set; }
        public BlendTypes FormsBlendMode { get; set; }
        public string LoadingIconText { get; set; }
        public bool ShowLoadingIcon { get; set; }
        public bool UseProgressiveRender { get; set; }
        public int OptimizedLoadThreshold { get; set; }
        public bool PageAutoDispose { get; set; }
        #endregion

        #region Document
        /// <summary>Shows the file; exceptions of PdfDocument.Load reach the caller.</summary>
        public void LoadDocument(string path, string password = null) => Document = PdfDocument.Load(path, password);

        /// <summary>Lets go of the document (it is not disposed: another viewer may show it). False if a DocumentClosing handler cancelled.</summary>
        public bool CloseDocument()
        {
            if (_doc == null) return true;
            var args = new DocumentClosingEventArgs();
            DocumentClosing?.Invoke(this, args);
            if (args.Cancel) return false;
            _doc.Reloaded -= OnDocumentReloaded;
            _doc = null;
            _current = -1;
            _selStart = _selEnd = null;
            _highlights.Clear();
            _selRects.Clear();
            ClearCache();
            LayoutPages();
            Invalidate();
            DocumentClosed?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Lays the pages out again and renders them anew, after pages were rotated, deleted, inserted or edited.</summary>
        public void UpdateDocLayout()
        {
            if (_doc == null) return;
            int n = PageCount;
            if (_rects.Length != n) { _selStart = _selEnd = null; _highlights.Clear(); }
            _selRects.Clear();
            foreach (var h in _highlights) h.Rects = null;
            ClearCache();
            int old = _current;
            if (_current >= n) _current = n - 1;
            if (_current < 0 && n > 0) _current = 0;
            RelayoutKeep();
            if (old != _current) CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        // pdfium reloads an edited document lazily, often while a page is being drawn: lay out afterwards.
        void OnDocumentReloaded(object sender, EventArgs e)
        {
            if (!IsHandleCreated) { UpdateDocLayout(); return; }
            if (_reloadPending) return;
            _reloadPending = true;
            BeginInvoke(new Action(() => { _reloadPending = false; UpdateDocLayout(); }));
        }

        int PageCount => _doc?.Pages.Count ?? 0;
        #endregion

        #region Layout
        Rectangle Viewport => new Rectangle(0, 0, _vw, _vh);
        int ScrollX => _hBar.Visible ? _hBar.Value : 0;
        int ScrollY => _vBar.Visible ? _vBar.Value : 0;
        bool HorizontalFlow => _viewMode == ViewModes.Horizontal || _viewMode == ViewModes.TilesHorizontal;
        bool Paged => _viewMode == ViewModes.SinglePage || _viewMode == ViewModes.TilesLine;
        int GroupStart(int i) => _viewMode == ViewModes.TilesLine ? i - i % _tiles : i;

        (int First, int Count) ShownRange()
        {
            int n = PageCount;
            if (n == 0) return (0, 0);
            if (!Paged) return (0, n);
            int s = GroupStart(Math.Max(0, Math.Min(_current, n - 1)));
            return (s, _viewMode == ViewModes.SinglePage ? 1 : Math.Min(_tiles, n - s));
        }

        static float AlignX(ContentAlignment a) => (a & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0 ? 0
            : (a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0 ? 1 : 0.5f;
        static float AlignY(ContentAlignment a) => (a & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0 ? 0
            : (a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0 ? 1 : 0.5f;

        /// <summary>Computes the effective zoom, the page rectangles (content coordinates), the content size and the scroll bars.</summary>
        void LayoutPages()
        {
            var (first, count) = ShownRange();
            _rects = new Rectangle[PageCount];
            _separators.Clear();
            Size client = ClientSize;
            if (count == 0)
            {
                _content = Size.Empty;
                _vw = client.Width; _vh = client.Height;
                UpdateBars(false, false);
                return;
            }
            var sizes = new SizeF[count];
            for (int k = 0; k < count; k++) { var p = _doc.Pages[first + k]; sizes[k] = new SizeF(p.Width, p.Height); }
            int cols = _viewMode switch
            {
                ViewModes.Vertical or ViewModes.SinglePage => 1,
                ViewModes.Horizontal => count,
                ViewModes.TilesHorizontal => (count + _tiles - 1) / _tiles,
                _ => Math.Min(_tiles, count)
            };
            int rows = _viewMode == ViewModes.TilesHorizontal ? Math.Min(_tiles, count) : (count + cols - 1) / cols;
            (int R, int C) Cell(int k) => _viewMode == ViewModes.TilesHorizontal ? (k % _tiles, k / _tiles) : (k / cols, k % cols);
            float[] colW = new float[cols], rowH = new float[rows];
            for (int k = 0; k < count; k++)
            {
                var (r, c) = Cell(k);
                colW[c] = Math.Max(colW[c], sizes[k].Width);
                rowH[r] = Math.Max(rowH[r], sizes[k].Height);
            }
            Padding pm = _pageMargin, pad = Padding;
            float eff = _zoom;
            int[] cw = null, rh = null;
            bool vb = false, hb = false;
            for (int pass = 0; pass < 3; pass++)
            {
                _vw = Math.Max(1, client.Width - (vb ? _vBar.Width : 0));
                _vh = Math.Max(1, client.Height - (hb ? _hBar.Height : 0));
                if (_sizeMode != SizeModes.Zoom)
                {
                    float wPt = HorizontalFlow ? colW.Max() : colW.Sum(), hPt = HorizontalFlow ? rowH.Sum() : rowH.Max();
                    int wFix = pad.Horizontal + (HorizontalFlow ? 1 : cols) * pm.Horizontal, hFix = pad.Vertical + (HorizontalFlow ? rows : 1) * pm.Vertical;
                    float zw = (_vw - wFix) / (wPt * PxPerPt), zh = (_vh - hFix) / (hPt * PxPerPt);
                    eff = _sizeMode == SizeModes.FitToWidth ? zw : _sizeMode == SizeModes.FitToHeight ? zh : Math.Min(zw, zh);
                    eff = Math.Max(0.01f, Math.Min(64f, eff));
                }
                float s = eff * PxPerPt;
                cw = colW.Select(w => (int)(w * s)).ToArray();
                rh = rowH.Select(h => (int)(h * s)).ToArray();
                _content = new Size(pad.Horizontal + cw.Sum() + cols * pm.Horizontal, pad.Vertical + rh.Sum() + rows * pm.Vertical);
                // Scroll bars only ever get added, so that a fit zoom cannot flip between two states.
                bool nvb = vb || _content.Height > _vh, nhb = hb || _content.Width > _vw;
                if (nvb == vb && nhb == hb) break;
                vb = nvb; hb = nhb;
            }
            _vw = Math.Max(1, client.Width - (vb ? _vBar.Width : 0));
            _vh = Math.Max(1, client.Height - (hb ? _hBar.Height : 0));
            float ax = AlignX(_pageAlign), ay = AlignY(_pageAlign), scale = eff * PxPerPt;
            int ox = pad.Left + (int)(Math.Max(0, _vw - _content.Width) * ax), oy = pad.Top + (int)(Math.Max(0, _vh - _content.Height) * ay);
            var colX = new int[cols]; var rowY = new int[rows];
            for (int c = 0, x = ox; c < cols; x += cw[c] + pm.Horizontal, c++) colX[c] = x + pm.Left;
            for (int r = 0, y = oy; r < rows; y += rh[r] + pm.Vertical, r++) rowY[r] = y + pm.Top;
            for (int k = 0; k < count; k++)
            {
                var (r, c) = Cell(k);
                int pw = (int)(sizes[k].Width * scale), ph = (int)(sizes[k].Height * scale);
                _rects[first + k] = new Rectangle(colX[c] + (int)((cw[c] - pw) * ax), rowY[r] + (int)((rh[r] - ph) * ay), Math.Max(1, pw), Math.Max(1, ph));
            }
            int left = colX[0] - pm.Left, top = rowY[0] - pm.Top, width = _content.Width - pad.Horizontal, height = _content.Height - pad.Vertical;
            if (HorizontalFlow) for (int c = 1; c < cols; c++) _separators.Add(new Rectangle(colX[c] - pm.Left, top, 1, height));
            else for (int r = 1; r < rows; r++) _separators.Add(new Rectangle(left, rowY[r] - pm.Top, width, 1));
            UpdateBars(vb, hb);
            if (_sizeMode != SizeModes.Zoom && eff != _eff) { _eff = eff; ZoomChanged?.Invoke(this, EventArgs.Empty); }
            _eff = eff;
        }

        void UpdateBars(bool vb, bool hb)
        {
            _suppressScroll++;
            Size client = ClientSize;
            int bw = _vBar.Width, bh = _hBar.Height;
            _vBar.Bounds = new Rectangle(client.Width - bw, 0, bw, Math.Max(0, client.Height - (hb ? bh : 0)));
            _hBar.Bounds = new Rectangle(0, client.Height - bh, Math.Max(0, client.Width - (vb ? bw : 0)), bh);
            SetupBar(_vBar, vb, _content.Height, _vh);
            SetupBar(_hBar, hb, _content.Width, _vw);
            _suppressScroll--;
        }

        static void SetupBar(ScrollBar bar, bool visible, int content, int view)
        {
            int max = Math.Max(0, content - view);
            if (bar.Value > max) bar.Value = max;
            bar.Maximum = Math.Max(0, content - 1);
            bar.LargeChange = Math.Max(1, view);
            if (!visible) bar.Value = 0;
            bar.Visible = visible;
        }

        void SetScroll(int x, int y)
        {
            _hBar.Value = _hBar.Visible ? Math.Max(0, Math.Min(x, _content.Width - _vw)) : 0;
            _vBar.Value = _vBar.Visible ? Math.Max(0, Math.Min(y, _content.Height - _vh)) : 0;
        }

        /// <summary>Lays out again, keeping the point of the current page that is at the centre of the view there.</summary>
        void RelayoutKeep()
        {
            int a = _current, cx = _vw / 2, cy = _vh / 2;
            var old = a >= 0 && a < _rects.Length ? _rects[a] : Rectangle.Empty;
            float fx = old.IsEmpty ? 0 : (ScrollX + cx - old.X) / (float)old.Width, fy = old.IsEmpty ? 0 : (ScrollY + cy - old.Y) / (float)old.Height;
            _suppressScroll++;
            LayoutPages();
            if (!old.IsEmpty && a < _rects.Length && !_rects[a].IsEmpty)
            {
                var r = _rects[a];
                SetScroll(r.X + (int)Math.Round(fx * r.Width) - _vw / 2, r.Y + (int)Math.Round(fy * r.Height) - _vh / 2);
            }
            _suppressScroll--;
            Invalidate();
        }

        void OnScrolled(object sender, EventArgs e)
        {
            Invalidate();
            if (_suppressScroll == 0) UpdateCurrentFromView();
        }

        /// <summary>The current page becomes the one that shows the largest area in the view.</summary>
        void UpdateCurrentFromView()
        {
            var (first, count) = ShownRange();
            int best = -1; long bestArea = 0;
            for (int i = first; i < first + count; i++)
            {
                var r = Rectangle.Intersect(GetPageRectangle(i), Viewport);
                long area = (long)r.Width * r.Height;
                if (area > bestArea) { bestArea = area; best = i; }
            }
            if (best >= 0) SetCurrent(best);
        }

        void SetCurrent(int index)
        {
            if (index == _current) return;
            _current = index;
            Invalidate();
            CurrentPageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Scrolls so that the page's top (left in the horizontal modes) is at the start of the view and makes it current.</summary>
        public void ScrollToPage(int index)
        {
            if (index < 0 || index >= PageCount) return;
            _suppressScroll++;
            if (_rects[index].IsEmpty) { int old = _current; _current = index; LayoutPages(); _current = old; }
            var r = _rects[index];
            if (HorizontalFlow) SetScroll(r.X - _pageMargin.Left - Padding.Left, CrossScroll(ScrollY, r.Y, r.Height, _vh));
            else SetScroll(CrossScroll(ScrollX, r.X, r.Width, _vw), r.Y - _pageMargin.Top - Padding.Top);
            _suppressScroll--;
            SetCurrent(index);
            Invalidate();
        }

        /// <summary>Scroll position across the flow for a page: kept if the page fills or fits the view, else centred (or at its start if too big).</summary>
        static int CrossScroll(int scroll, int start, int size, int view)
        {
            int s = start - scroll;
            if (s >= 0 && s + size <= view) return scroll;
            if (size <= view) return start - (view - size) / 2;
            return s <= 0 && s + size >= view ? scroll : start;
        }

        /// <summary>Brings characters of a page into view (used by the search bar).</summary>
        internal void EnsureTextVisible(int pageIndex, int charIndex, int count)
        {
            if (pageIndex < 0 || pageIndex >= PageCount) return;
            if (_rects[pageIndex].IsEmpty) ScrollToPage(pageIndex);
            var page = _doc.Pages[pageIndex];
            var pr = GetPageRectangle(pageIndex);
            var box = TextRects(page, charIndex, count).Select(t => ToClient(page, pr, t)).DefaultIfEmpty(pr).Aggregate(Rectangle.Union);
            _suppressScroll++;
            int x = ScrollX, y = ScrollY;
            if (box.Left < 0 || box.Right > _vw) x += box.Left - Math.Max(0, (_vw - box.Width) / 2);
            if (box.Top < 0 || box.Bottom > _vh) y += box.Top - Math.Max(0, (_vh - box.Height) / 2);
            SetScroll(x, y);
            _suppressScroll--;
            SetCurrent(pageIndex);
            Invalidate();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            RelayoutKeep();
            base.OnClientSizeChanged(e);
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            RelayoutKeep();
            base.OnPaddingChanged(e);
        }
        #endregion

        #region Coordinates
        /// <summary>Rectangle of a page in client coordinates; empty if the page is not laid out (other page in the single page modes).</summary>
        public Rectangle GetPageRectangle(int pageIndex)
        {
            if (pageIndex < 0 || pageIndex >= _rects.Length || _rects[pageIndex].IsEmpty) return Rectangle.Empty;
            var r = _rects[pageIndex];
            r.Offset(-ScrollX, -ScrollY);
            return r;
        }

        int PageAt(Point p)
        {
            var (first, count) = ShownRange();
            for (int i = first; i < first + count; i++) if (GetPageRectangle(i).Contains(p)) return i;
            return -1;
        }

        /// <summary>The page point (PDF units, origin bottom-left) under a client point; pageIndex is -1 outside the pages.</summary>
        public PointF PointToPage(Point clientPoint, out int pageIndex)
        {
            pageIndex = Viewport.Contains(clientPoint) ? PageAt(clientPoint) : -1;
            if (pageIndex < 0) return PointF.Empty;
            var r = GetPageRectangle(pageIndex);
            return _doc.Pages[pageIndex].DeviceToPage(r.X, r.Y, r.Width, r.Height, PageRotate.Normal, clientPoint.X, clientPoint.Y);
        }

        /// <summary>The client point of a page point (Point.Empty if the page is not laid out).</summary>
        public Point PageToClient(int pageIndex, PointF pagePoint)
        {
            var r = GetPageRectangle(pageIndex);
            return r.IsEmpty ? Point.Empty : _doc.Pages[pageIndex].PageToDevice(r.X, r.Y, r.Width, r.Height, PageRotate.Normal, pagePoint.X, pagePoint.Y);
        }

        /// <summary>The link under a client point, or null.</summary>
        public PdfLink GetLinkAt(Point clientPoint)
        {
            var pt = PointToPage(clientPoint, out int pi);
            return pi < 0 ? null : _doc.Pages[pi].Links.GetLinkAtPoint(new FS_POINTF(pt.X, pt.Y));
        }

        static Rectangle ToClient(PdfPage page, Rectangle pr, RectangleF t)
        {
            Point a = page.PageToDevice(pr.X, pr.Y, pr.Width, pr.Height, PageRotate.Normal, t.Left, t.Top),
                b = page.PageToDevice(pr.X, pr.Y, pr.Width, pr.Height, PageRotate.Normal, t.Right, t.Bottom);
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        /// <summary>Boxes (page points; Y is the lower edge) of a run of characters, merged per line.</summary>
        static List<RectangleF> TextRects(PdfPage page, int start, int count)
            => page.Text.GetTextInfo(start, count).Rects.Select(r => RectangleF.FromLTRB(r.left, r.bottom, r.right, r.top)).ToList();
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            if (_doc != null && _rects.Length != PageCount) UpdateDocLayout();
            if (_doc != null)
            {
                g.SetClip(Viewport);
                var (first, count) = ShownRange();
                var visible = new HashSet<int>();
                using (var sep = new SolidBrush(_pageSeparatorColor))
                    if (_showSeparator)
                        foreach (var s in _separators) g.FillRectangle(sep, new Rectangle(s.X - ScrollX, s.Y - ScrollY, s.Width, s.Height));
                for (int i = first; i < first + count; i++)
                {
                    var r = GetPageRectangle(i);
                    if (!Rectangle.Inflate(r, 4, 4).IntersectsWith(e.ClipRectangle) || !r.IntersectsWith(Viewport)) continue;
                    visible.Add(i);
                    PaintPage(g, i, r);
                }
                TrimCache(visible);
                g.ResetClip();
            }
            base.OnPaint(e);
        }

        void PaintPage(Graphics g, int index, Rectangle r)
        {
            var page = _doc.Pages[index];
            var need = Rectangle.Intersect(r, Viewport);
            need.Offset(-r.X, -r.Y);
            try
            {
                _cache.TryGetValue(index, out var c);
                if (c == null || c.PageSize != r.Size || !c.Region.Contains(need))
                {
                    c?.Bitmap.Dispose();
                    _cache.Remove(index);
                    var whole = new Rectangle(Point.Empty, r.Size);
                    var region = (long)r.Width * r.Height <= 4_000_000 ? whole : Rectangle.Intersect(Rectangle.Inflate(need, 256, 256), whole);
                    var bmp = new PdfBitmap(region.Width, region.Height, true);
                    bmp.FillRect(0, 0, region.Width, region.Height, new FS_COLOR(_pageBackColor.ToArgb()));
                    // annotations are always drawn (the SDK draws them with its forms layer)
                    page.Render(bmp, -region.X, -region.Y, r.Width, r.Height, PageRotate.Normal, _renderFlags | RenderFlags.FPDF_ANNOT);
                    _cache[index] = c = new CachedPage { PageSize = r.Size, Region = region, Bitmap = bmp };
                }
                g.DrawImage(c.Bitmap.Image, new Rectangle(r.X + need.X, r.Y + need.Y, need.Width, need.Height),
                    new Rectangle(need.X - c.Region.X, need.Y - c.Region.Y, need.Width, need.Height), GraphicsUnit.Pixel);
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                Trace.WriteLine("PdfViewer: page " + (index + 1) + " not rendered: " + ex.Message);
                using var back = new SolidBrush(_pageBackColor);
                g.FillRectangle(back, r);
            }
            using (var border = new Pen(_pageBorderColor)) g.DrawRectangle(border, r.X - 1, r.Y - 1, r.Width + 1, r.Height + 1);
            foreach (var h in _highlights.Where(x => x.Page == index))
                FillText(g, page, r, h.Rects ??= TextRects(page, h.Char, h.Count), h.Color);
            var sel = SelectionRange(index);
            if (sel.Count > 0)
            {
                if (!_selRects.TryGetValue(index, out var rects)) _selRects[index] = rects = TextRects(page, sel.Start, sel.Count);
                FillText(g, page, r, rects, _textSelectColor);
            }
            if (_showHighlight && index == _current)
                using (var pen = new Pen(_highlightColor, 4)) g.DrawRectangle(pen, r.X - 3, r.Y - 3, r.Width + 5, r.Height + 5);
        }

        static void FillText(Graphics g, PdfPage page, Rectangle pr, List<RectangleF> rects, Color color)
        {
            using var brush = new SolidBrush(color.A == 255 ? Color.FromArgb(110, color) : color);
            foreach (var t in rects) g.FillRectangle(brush, ToClient(page, pr, t));
        }

        void TrimCache(HashSet<int> keep)
        {
            long total = _cache.Values.Sum(c => (long)c.Region.Width * c.Region.Height);
            foreach (var i in _cache.Keys.Where(k => !keep.Contains(k)).OrderByDescending(k => Math.Abs(k - _current)).ToList())
            {
                if (total <= CachePixels) break;
                var c = _cache[i];
                total -= (long)c.Region.Width * c.Region.Height;
                c.Bitmap.Dispose();
                _cache.Remove(i);
            }
        }

        void ClearCache()
        {
            foreach (var c in _cache.Values) c.Bitmap.Dispose();
            _cache.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { ClearCache(); if (_doc != null) _doc.Reloaded -= OnDocumentReloaded; }
            base.Dispose(disposing);
        }
        #endregion

        #region Text selection and highlights
        public string SelectedText
        {
            get
            {
                var sb = new StringBuilder();
                if (_selStart != null && _selEnd != null)
                    for (int p = Math.Min(_selStart.Value.Page, _selEnd.Value.Page); p <= Math.Max(_selStart.Value.Page, _selEnd.Value.Page); p++)
                    {
                        var (start, count) = SelectionRange(p);
                        if (count <= 0) continue;
                        if (sb.Length > 0) sb.Append("\r\n");
                        sb.Append(_doc.Pages[p].Text.GetText(start, count));
                    }
                return sb.ToString();
            }
        }

        /// <summary>First and last page of the selected text, or null.</summary>
        internal (int, int)? SelectedPages => _selStart == null || _selEnd == null ? null
            : (Math.Min(_selStart.Value.Page, _selEnd.Value.Page), Math.Max(_selStart.Value.Page, _selEnd.Value.Page));

        /// <summary>First and last selected character (page order); all -1 without a selection.</summary>
        public SelectInfo SelectInfo
        {
            get
            {
                if (_selStart == null || _selEnd == null) return new SelectInfo { StartPage = -1, StartIndex = -1, EndPage = -1, EndIndex = -1 };
                var a = _selStart.Value; var b = _selEnd.Value;
                if (a.Page > b.Page || a.Page == b.Page && a.Char > b.Char) (a, b) = (b, a);
                return new SelectInfo { StartPage = a.Page, StartIndex = a.Char, EndPage = b.Page, EndIndex = b.Char };
            }
        }

        /// <summary>The selected characters of a page (Count 0 if none).</summary>
        (int Start, int Count) SelectionRange(int page)
        {
            var s = SelectInfo;
            if (s.StartPage < 0 || page < s.StartPage || page > s.EndPage) return (0, 0);
            int start = page == s.StartPage ? s.StartIndex : 0, end = page == s.EndPage ? s.EndIndex : _doc.Pages[page].Text.CountChars - 1;
            return (start, end - start + 1);
        }

        void SetSelection((int, int)? start, (int, int)? end)
        {
            if (start == _selStart && end == _selEnd) return;
            _selStart = start; _selEnd = end;
            _selRects.Clear();
            Invalidate();
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SelectText(int pageIndex, int charIndex, int count)
        {
            if (pageIndex < 0 || pageIndex >= PageCount || count <= 0) DeselectText();
            else SetSelection((pageIndex, charIndex), (pageIndex, charIndex + count - 1));
        }

        public void SelectAll()
        {
            int last = PageCount - 1;
            while (last >= 0 && _doc.Pages[last].Text.CountChars == 0) last--;
            if (last < 0) return;
            SetSelection((0, 0), (last, _doc.Pages[last].Text.CountChars - 1));
        }

        public void DeselectText() => SetSelection(null, null);

        public void HighlightText(int pageIndex, int charIndex, int count, Color color)
        {
            _highlights.Add(new Highlight { Page = pageIndex, Char = charIndex, Count = count, Color = color });
            Invalidate();
        }

        public void RemoveHighlightFromText()
        {
            _highlights.Clear();
            Invalidate();
        }

        (int, int)? CharAt(Point p, int tolerancePx)
        {
            var pt = PointToPage(p, out int pi);
            if (pi < 0) return null;
            float tol = tolerancePx / (Zoom * PxPerPt);
            int ci = _doc.Pages[pi].Text.GetCharIndexAtPos(pt.X, pt.Y, tol, tol);
            return ci < 0 ? null : (pi, ci);
        }
        #endregion

        #region Mouse and keyboard
        bool SelectsText => MouseMode == MouseModes.Default || MouseMode == MouseModes.SelectTextTool;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus && !Focused) Focus();
            if (e.Button == MouseButtons.Left && _doc != null && MouseMode != MouseModes.None)
            {
                _downPoint = e.Location;
                _dragging = false;
                _downLink = GetLinkAt(e.Location);
                int page = PageAt(e.Location);
                if (page >= 0 && Viewport.Contains(e.Location)) SetCurrent(page);
                if (MouseMode == MouseModes.PanTool) { _panning = true; _panStart = new Point(ScrollX, ScrollY); }
                else if (SelectsText && _downLink == null)
                {
                    DeselectText();
                    _selecting = true;
                    _anchor = CharAt(e.Location, 16);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_doc != null && (_selecting || _panning) && e.Button == MouseButtons.Left)
            {
                if (!_dragging && (Math.Abs(e.X - _downPoint.X) > 3 || Math.Abs(e.Y - _downPoint.Y) > 3)) _dragging = true;
                if (_panning) SetScroll(_panStart.X - (e.X - _downPoint.X), _panStart.Y - (e.Y - _downPoint.Y));
                else if (_dragging && MouseMode != MouseModes.None)
                {
                    if (e.Y < 0 || e.Y > _vh) SetScroll(ScrollX, ScrollY + (e.Y < 0 ? e.Y : e.Y - _vh));
                    var end = CharAt(e.Location, 16);
                    _anchor ??= end;
                    if (_anchor != null && (end ?? _selEnd) != null) SetSelection(_anchor, end ?? _selEnd);
                }
            }
            else if (_doc != null && MouseMode != MouseModes.None) UpdateCursor(e.Location);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                var link = _dragging ? null : _downLink;
                _selecting = _panning = _dragging = false;
                _downLink = null;
                if (link != null) OnLinkClicked(link);
            }
            base.OnMouseUp(e);
        }

        void UpdateCursor(Point p)
        {
            Cursor c = Cursors.Default;
            if (GetLinkAt(p) != null) c = Cursors.Hand;
            else if (MouseMode == MouseModes.PanTool) c = Cursors.SizeAll;
            else if (SelectsText && CharAt(p, 4) != null) c = Cursors.IBeam;
            if (Cursor != c) Cursor = c;
        }

        void OnLinkClicked(PdfLink link)
        {
            var args = new LinkArgs(link);
            BeforeLinkClicked?.Invoke(this, args);
            if (!args.Cancel)
            {
                if (link.Destination != null && link.Destination.PageIndex >= 0) ScrollToPage(link.Destination.PageIndex);
                else if (!string.IsNullOrEmpty(link.Uri))
                    // Mono's shell execute does not hand web addresses on; xdg-open does on Linux
                    try { Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + link.Uri + "\"") : new ProcessStartInfo(link.Uri)); }
                    catch (Win32Exception ex) { Trace.WriteLine("PdfViewer: cannot open " + link.Uri + ": " + ex.Message); }
            }
            AfterLinkClicked?.Invoke(this, args);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_doc == null) return;
            if ((ModifierKeys & Keys.Control) != 0) ZoomAt(e.Location, e.Delta > 0 ? 1.25f : 0.8f);
            else ScrollBy(0, -e.Delta);
        }

        /// <summary>Zooms by a factor, keeping the page point under the mouse in place.</summary>
        void ZoomAt(Point p, float factor)
        {
            var pt = PointToPage(p, out int pi);
            float z = Math.Max(0.1f, Math.Min(16f, Zoom * factor));
            SizeMode = SizeModes.Zoom;
            Zoom = z;
            if (pi < 0) return;
            var np = PageToClient(pi, pt);
            SetScroll(ScrollX + np.X - p.X, ScrollY + np.Y - p.Y);
        }

        /// <summary>Scrolls by pixels; in the single page modes, scrolling past an edge turns to the next or previous pages.</summary>
        void ScrollBy(int dx, int dy)
        {
            if (HorizontalFlow && !_vBar.Visible && dx == 0) { dx = dy; dy = 0; }
            int x = ScrollX, y = ScrollY;
            SetScroll(x + dx, y + dy);
            if (!Paged || x != ScrollX || y != ScrollY || dx + dy == 0) return;
            var (first, count) = ShownRange();
            int next = dx + dy > 0 ? first + count : first - 1;
            if (next < 0 || next >= PageCount) return;
            ScrollToPage(GroupStart(next));
            if (dx + dy < 0) SetScroll(int.MaxValue, int.MaxValue);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
                case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || _doc == null || PageCount == 0) return;
            const int line = 40;
            int page = Math.Max(line, (HorizontalFlow ? _vw : _vh) - line);
            switch (e.KeyCode)
            {
                case Keys.Up: ScrollBy(0, -line); break;
                case Keys.Down: ScrollBy(0, line); break;
                case Keys.Left: ScrollBy(_hBar.Visible ? -line : 0, _hBar.Visible ? 0 : -page); break;
                case Keys.Right: ScrollBy(_hBar.Visible ? line : 0, _hBar.Visible ? 0 : page); break;
                case Keys.PageUp: ScrollBy(0, -page); break;
                case Keys.PageDown: ScrollBy(0, page); break;
                case Keys.Home: ScrollToPage(0); SetScroll(0, 0); break;
                case Keys.End: ScrollToPage(GroupStart(PageCount - 1)); SetScroll(int.MaxValue, int.MaxValue); break;
                default: return;
            }
            e.Handled = true;
        }
        #endregion
    }
}
