// Stand-in for the PDF SDK (Patagames.Pdf): the tree of a document's bookmarks, shown next to a PdfViewer.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Patagames.Pdf.Net.Controls.WinForms
{
    /// <summary>A tree node for one bookmark.</summary>
    public class BookmarksViewerNode : TreeNode
    {
        public BookmarksViewerNode(PdfBookmark bookmark) : base(bookmark.Title)
        {
            Bookmark = bookmark;
            ToolTipText = bookmark.Title;
        }

        public PdfBookmark Bookmark { get; }
    }

    /// <summary>Shows the bookmarks of <see cref="PdfViewer"/>'s document; selecting one scrolls the viewer to its page.</summary>
    public class BookmarksViewer : TreeView
    {
        PdfViewer _viewer;

        public BookmarksViewer() { }
        public BookmarksViewer(IContainer container) : this() => container?.Add(this);

        public PdfViewer PdfViewer
        {
            get => _viewer;
            set
            {
                if (value == _viewer) return;
                if (_viewer != null) { _viewer.DocumentLoaded -= OnDocumentChanged; _viewer.DocumentClosed -= OnDocumentChanged; }
                _viewer = value;
                if (_viewer != null) { _viewer.DocumentLoaded += OnDocumentChanged; _viewer.DocumentClosed += OnDocumentChanged; }
                RebuildTree();
            }
        }

        void OnDocumentChanged(object sender, EventArgs e) => RebuildTree();

        /// <summary>Reads the bookmarks of the viewer's document again (empty tree without a document).</summary>
        public void RebuildTree()
        {
            BeginUpdate();
            try
            {
                Nodes.Clear();
                var doc = _viewer?.Document;
                if (doc != null) Fill(Nodes, doc.Bookmarks);
            }
            finally { EndUpdate(); }
        }

        static void Fill(TreeNodeCollection nodes, PdfBookmarkCollections bookmarks)
        {
            foreach (PdfBookmark b in bookmarks)
            {
                var node = new BookmarksViewerNode(b);
                nodes.Add(node);
                Fill(node.Nodes, b.Childs);
            }
        }

        void Navigate(TreeNode node)
        {
            int page = (node as BookmarksViewerNode)?.Bookmark.Destination?.PageIndex ?? -1;
            if (page >= 0) _viewer?.ScrollToPage(page);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            Navigate(e.Node);
        }

        // Mono: a click that ends a title edit handles its button release while the edit ends, before the tree sees the
        // press, so the tree would only highlight the node; such a click (button already up) selects it here.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && MouseButtons == MouseButtons.None && GetNodeAt(e.Location) is TreeNode node) SelectedNode = node;
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Node == SelectedNode) Navigate(e.Node);
        }
    }
}
