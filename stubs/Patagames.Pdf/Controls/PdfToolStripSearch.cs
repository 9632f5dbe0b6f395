// Stand-in for the PDF SDK (Patagames.Pdf): the search bar for a PdfViewer. It finds a text on all pages with
// pdfium, highlights the hits in the viewer and steps through them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Patagames.Pdf.Enums;

namespace Patagames.Pdf.Net.Controls.WinForms.ToolBars
{
    public class PdfToolStripSearch : ToolStrip
    {
        readonly TextBox _textBox = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
        readonly ToolStripControlHost _searchBar;
        readonly ToolStripButton _prev, _next;
        readonly ToolStripLabel _count = new ToolStripLabel { Name = "lblRecords" };
        readonly Timer _timer = new Timer { Interval = 400 };
        readonly List<(int Page, int Char, int Count)> _records = new List<(int, int, int)>();
        PdfViewer _viewer;
        string _searched = "";
        int _current;
        Color _highlightColor = Color.FromArgb(100, 255, 255, 0), _activeColor = Color.FromArgb(100, 255, 128, 0);

        public PdfToolStripSearch()
        {
            // The text box sits four containers deep (the program reaches it that way); the outermost is the framed field.
            Control inner = _textBox;
            for (int level = 0; level < 4; level++)
            {
                var panel = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
                panel.Controls.Add(inner);
                inner = panel;
            }
            var frame = (Panel)inner;
            frame.Dock = DockStyle.None;
            frame.BorderStyle = BorderStyle.FixedSingle;
            frame.Padding = new Padding(4, 3, 2, 1);
            frame.MinimumSize = new Size(170, 24); // Mono sizes a hosted control by its preferred size
            _searchBar = new ToolStripControlHost(frame)
            {
                Name = "btnSearchBar", AutoSize = false, Size = frame.MinimumSize, Margin = new Padding(2, 8, 2, 2), ControlAlign = ContentAlignment.TopLeft
            };
            _prev = new ToolStripButton(null, Arrow(true), (s, e) => Step(-1)) { Name = "btnPrev", ToolTipText = "Previous", DisplayStyle = ToolStripItemDisplayStyle.Image };
            _next = new ToolStripButton(null, Arrow(false), (s, e) => Step(1)) { Name = "btnNext", ToolTipText = "Next", DisplayStyle = ToolStripItemDisplayStyle.Image };
            Items.AddRange(new ToolStripItem[] { _searchBar, _prev, _next, _count });
            _textBox.TextChanged += (s, e) => { _timer.Stop(); _timer.Start(); };
            _textBox.KeyDown += OnTextKeyDown;
            _timer.Tick += (s, e) => Search();
            UpdateState();
        }

        static Bitmap Arrow(bool up)
        {
            var bmp = new Bitmap(16, 16);
            using var g = Graphics.FromImage(bmp);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillPolygon(Brushes.Black, up ? new[] { new Point(3, 11), new Point(13, 11), new Point(8, 5) } : new[] { new Point(3, 5), new Point(13, 5), new Point(8, 11) });
            return bmp;
        }

        /// <summary>The viewer whose document is searched and where hits are shown.</summary>
        public PdfViewer PdfViewer
        {
            get => _viewer;
            set
            {
                if (value == _viewer) return;
                if (_viewer != null) { _viewer.DocumentLoaded -= OnDocumentChanged; _viewer.DocumentClosed -= OnDocumentChanged; }
                Clear();
                _viewer = value;
                if (_viewer != null) { _viewer.DocumentLoaded += OnDocumentChanged; _viewer.DocumentClosed += OnDocumentChanged; }
            }
        }

        /// <summary>The text in the search box; setting it searches at once.</summary>
        public string SearchText
        {
            get => _textBox.Text;
            set { _textBox.Text = value ?? ""; Search(); }
        }

        public FindFlags SearchFlags { get; set; }
        public Color HighlightColor { get => _highlightColor; set { _highlightColor = value; ShowRecords(); } }
        public Color ActiveRecordColor { get => _activeColor; set { _activeColor = value; ShowRecords(); } }
        public int TotalRecords => _records.Count;

        /// <summary>The hit shown as active, 1 to TotalRecords (0 when there is none); setting it scrolls the viewer there.</summary>
        public int CurrentRecord
        {
            get => _current;
            set
            {
                _current = _records.Count == 0 ? 0 : Math.Max(1, Math.Min(value, _records.Count));
                ShowRecords();
                if (_current > 0) { var r = _records[_current - 1]; _viewer?.EnsureTextVisible(r.Page, r.Char, r.Count); }
            }
        }

        void OnDocumentChanged(object sender, EventArgs e) => Clear();

        void OnTextKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            e.Handled = e.SuppressKeyPress = true;
            if (_textBox.Text != _searched || _records.Count == 0) Search();
            else Step(e.Shift ? -1 : 1);
        }

        void Step(int delta)
        {
            if (_textBox.Text != _searched) { Search(); return; }
            if (_records.Count > 0) CurrentRecord = (_current - 1 + delta + _records.Count) % _records.Count + 1;
        }

        /// <summary>Finds the text on all pages; the first hit on or after the viewer's current page becomes active.</summary>
        void Search()
        {
            _timer.Stop();
            var doc = _viewer?.Document;
            _records.Clear();
            _searched = _textBox.Text;
            if (doc != null && _searched.Length > 0)
                for (int i = 0; i < doc.Pages.Count; i++)
                    using (var find = doc.Pages[i].Text.Find(_searched, SearchFlags, 0))
                        while (find.FindNext()) _records.Add((i, find.CharIndex, find.CharsCount));
            int first = _records.FindIndex(r => r.Page >= Math.Max(0, _viewer?.CurrentIndex ?? 0));
            _current = 0;
            CurrentRecord = first + 1;
        }

        void Clear()
        {
            _timer.Stop();
            _records.Clear();
            _current = 0;
            _searched = "";
            ShowRecords();
        }

        void ShowRecords()
        {
            if (_viewer != null)
            {
                _viewer.RemoveHighlightFromText();
                for (int i = 0; i < _records.Count; i++)
                    _viewer.HighlightText(_records[i].Page, _records[i].Char, _records[i].Count, i == _current - 1 ? _activeColor : _highlightColor);
            }
            UpdateState();
        }

        void UpdateState()
        {
            _count.Text = _searched.Length == 0 ? "" : _current + "/" + _records.Count;
            _prev.Enabled = _next.Enabled = _records.Count > 1;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            _count.ForeColor = BackColor.GetBrightness() < 0.5f ? Color.White : SystemColors.ControlText;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && IsHandleCreated) BeginInvoke(new Action(() => { _textBox.Focus(); _textBox.SelectAll(); }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
