/*
 * Tests the main form's sidebar: the bookmark tree with its navigation and editing, the thumbnail
 * viewer and its zoom steps, the favorites list, and which panel shows when a document opens.
 * WithForm wraps Ui.WithMainForm and sets the private doNotAskForSaving flag in a finally block,
 * so a test that leaves edits or fails midway still closes without a save question.
 * MakeWithOutline writes a five-page file with nested bookmarks through PdfSharp, and Outline
 * reads a saved outline back as one string, so the editing test compares the whole tree in one
 * assertion. Shown names the visible panel, or null when the split container hides the sidebar.
 */
using System.Reflection;
using Patagames.Pdf.Net.Controls.WinForms;
using PDFMover.Classes;
using PdfSharp.Pdf;

namespace PDFMover.Tests;

public class SidebarTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    private static BookmarksViewer Tree(MainForm form) => Ui.Get<BookmarksViewer>(form, "bookmarksViewer");

    /// <summary>Ui.WithMainForm; a document the test left changed closes without the question for saving.</summary>
    private static void WithForm(string[] args, Action<MainForm> test) => Ui.WithMainForm(args, form =>
    {
        try { test(form); }
        finally { typeof(MainForm).GetField("doNotAskForSaving", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true); }
    });

    private static SplitContainer Split(MainForm form) => Ui.Get<SplitContainer>(form, "splitContainer");

    /// <summary>The field of the sidebar's shown panel, null when the sidebar is closed.</summary>
    private static string Shown(MainForm form) => Split(form).Panel1Collapsed ? null
        : new[] { "bookmarksViewer", "thumbViewer", "listBoxFavorites" }.SingleOrDefault(name => Ui.Get<Control>(form, name).Visible);

    /// <summary>Five pages; bookmarks "A" (page 1) with "A1" (page 2) and "A2" (page 3, with "A2a"), "B" (page 4), "C" (page 5).</summary>
    private static string MakeWithOutline(string path)
    {
        // Pages are written first, then the file is reopened for changes to add the outline.
        Pdfs.Make(path, 5);
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
        PdfOutline a = document.Outlines.Add("A", document.Pages[0]);
        a.Outlines.Add("A1", document.Pages[1]);
        // A2a is a child of A2 and points to the same third page.
        a.Outlines.Add("A2", document.Pages[2]).Outlines.Add("A2a", document.Pages[2]);
        document.Outlines.Add("B", document.Pages[3]);
        document.Outlines.Add("C", document.Pages[4]);
        document.Save(path);
        return path;
    }

    /// <summary>The saved outline as "title>page" (page 0 without destination), children in brackets.</summary>
    private static string Outline(PdfOutlineCollection outlines) => string.Join(" ", outlines.Select(o =>
        o.Title + ">" + (o.DestinationPage == null ? 0 : o.Owner.Pages.Cast<PdfPage>().ToList().IndexOf(o.DestinationPage) + 1)
        + (o.Outlines.Count > 0 ? "[" + Outline(o.Outlines) + "]" : "")));

    private static string Outline(string file)
    {
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
        return Outline(document.Outlines);
    }

    /// <summary>
    /// Searches every level, collapsed children too, and takes the first node with that text.
    /// </summary>
    private static TreeNode Node(MainForm form, string text) => Nodes(Tree(form).Nodes).First(node => node.Text == text);

    /// <summary>
    /// Pre-order: each node comes before its children.
    /// </summary>
    private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));

    [Fact]
    public void BookmarksNavigateAndTheirEditsAreSaved()
    {
        Ui.Config();
        string file = MakeWithOutline(Path.Combine(Pdfs.Folder("bookmarks"), "outline.pdf"));
        WithForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.Equal("bookmarksViewer", Shown(form));
            // Only the three top-level bookmarks are direct nodes.
            Assert.Equal(new[] { "A", "B", "C" }, Tree(form).Nodes.Cast<TreeNode>().Select(node => node.Text));

            Tree(form).SelectedNode = Node(form, "A2");
            // CurrentIndex is 0-based: A2's page 3 is index 2, B's page 4 index 3.
            Assert.Equal(2, Viewer(form).CurrentIndex);
            Tree(form).SelectedNode = Node(form, "B");
            Assert.Equal(3, Viewer(form).CurrentIndex);

            Tree(form).Focus();
            // F4 expands all nodes, and the menu item then reads "Collapse All"; a second F4
            // collapses them.
            Assert.True(Ui.Key(form, Keys.F4));
            Assert.True(Node(form, "A").IsExpanded);
            Assert.Equal("Collapse All", Ui.Item(form, "expandBookmarksToolStripMenuItem").Text);
            Assert.True(Ui.Key(form, Keys.F4));
            Assert.False(Node(form, "A").IsExpanded);

            // Titel an Ort und Stelle bearbeiten (F2)
            Tree(form).SelectedNode = Node(form, "C");
            Assert.True(Ui.Key(form, Keys.F2));
            // The edit box is a visible TextBox inside the tree; ending the edit with an empty
            // title keeps "C".
            Ui.All(Tree(form)).OfType<TextBox>().Single(box => box.Visible).Text = "";
            Node(form, "C").EndEdit(false);
            Assert.Equal("C", Tree(form).SelectedNode.Text);
            Assert.True(Ui.Key(form, Keys.F2));
            Ui.All(Tree(form)).OfType<TextBox>().Single(box => box.Visible).Text = "Chapter C";
            Node(form, "C").EndEdit(false);

            // neues Lesezeichen für die aktuelle Seite (Einfg), zwei nach oben (Alt+Up), eines nach unten (Alt+Down)
            Ui.Item(form, "_previousPageMenuItem").PerformClick();
            Tree(form).Focus();
            // C moved to page 5 and previous page stepped back to page 4, so Insert adds a
            // bookmark named "Page 4" and opens it for editing; EndEdit(true) cancels the edit and
            // keeps the name.
            Assert.True(Ui.Key(form, Keys.Insert));
            Assert.True(Node(form, "Page 4").IsEditing);
            Node(form, "Page 4").EndEdit(true);
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Up));
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Up));
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Down));
            // Two moves up and one down leave the new node between B and Chapter C, still
            // selected.
            Assert.Equal(new[] { "A", "B", "Page 4", "Chapter C" }, Tree(form).Nodes.Cast<TreeNode>().Select(node => node.Text));
            Assert.Equal("Page 4", Tree(form).SelectedNode.Text);

            // Ziel: A1 auf die aktuelle Seite (Alt+Enter), A2 ohne Ziel (Alt+Entf), B gelöscht (Entf)
            Tree(form).SelectedNode = Node(form, "A");
            // Expands A so its children can be selected and seen.
            Assert.True(Ui.Key(form, Keys.F4));
            Tree(form).SelectedNode = Node(form, "A1");
            // Index 4 is page 5: Alt+Enter gives A1 that destination, saved later as A1>5.
            Viewer(form).CurrentIndex = 4;
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Enter));
            Assert.Equal("A1", Tree(form).SelectedNode.Text);
            Assert.True(Node(form, "A1").IsVisible);
            Tree(form).SelectedNode = Node(form, "A2");
            // Alt+Delete clears A2's destination, saved as A2>0.
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Delete));
            // ein Klick auf B beendet die Bearbeitung von A2; Mono meldet ihn danach, mit schon losgelassener Taste
            Assert.True(Ui.Key(form, Keys.F2));
            Node(form, "A2").EndEdit(false);
            Rectangle bounds = Node(form, "B").Bounds;
            // OnMouseDown is protected, so reflection raises it at a point inside B's bounds; it
            // selects B and moves the viewer to B's page, index 3.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Tree(form), new object[] { new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + 5, 0) });
            Assert.Equal("B", Tree(form).SelectedNode.Text);
            Assert.Equal(3, Viewer(form).CurrentIndex);
            // Delete removes B from the tree and marks the document changed.
            Assert.True(Ui.Key(form, Keys.Delete));
            Assert.True(Ui.Get<bool>(form, "documentChanged"));

            Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
            Assert.Null(Viewer(form).Document);
        });
        // Traced: A1 now on page 5, A2 without destination with A2a still on page 3, B gone, the
        // new bookmark on page 4, C renamed.
        Assert.Equal("A>1[A1>5 A2>0[A2a>3]] Page 4>4 Chapter C>5", Outline(file));

        // alle löschen (Umschalt+Entf, bei Fokus in den Lesezeichen statt der Seite)
        WithForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Tree(form).Focus();
            // With focus in the tree, Shift+Delete removes all bookmarks while the five pages
            // stay.
            Assert.True(Ui.Key(form, Keys.Shift | Keys.Delete));
            Assert.Empty(Tree(form).Nodes);
            Assert.Equal(5, Viewer(form).Document.Pages.Count);
            Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
        });
        // No bookmarks remain in the saved file.
        Assert.Equal("", Outline(file));
    }

    [Fact]
    public void BookmarkPathsFindNestedNodesAndTheirBookmarks()
    {
        Ui.Config();
        string file = MakeWithOutline(Path.Combine(Pdfs.Folder("paths"), "outline.pdf"));
        WithForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            var node = (BookmarksViewerNode)Node(form, "A2a");
            int[] path = PDFUtil.SetArrayFromBookmarksViewerNode(node);
            // The path holds the 0-based index at each level, A=0, A2=1, A2a=0, padded with -1 to
            // ten entries; the same array finds both the tree node and the document's bookmark.
            Assert.Equal(new[] { 0, 1, 0, -1, -1, -1, -1, -1, -1, -1 }, path);
            Assert.Same(node, PDFUtil.GetTreeNodeFromArray(Tree(form), path));
            Assert.Same(node.Bookmark, PDFUtil.GetPdfBookmarkFromArray(Viewer(form).Document.Bookmarks, path));
        });
    }

    [Fact]
    public void OpeningShowsTheSidebarAsSidebarShowSays()
    {
        Ui.Config(("SidebarShow", "2"));
        string folder = Pdfs.Folder("autoshow");
        string plain = Pdfs.Make(Path.Combine(folder, "plain.pdf"), 2), outline = MakeWithOutline(Path.Combine(folder, "outline.pdf"));
        WithForm(new[] { plain }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.Equal("thumbViewer", Shown(form));
            // Each tuple sets sidebarAutoShow and opens a file: 0 keeps the sidebar closed, 1
            // shows bookmarks only when the file has an outline, 3 shows favorites; the configured
            // 2 gave thumbnails for the first file.
            foreach ((int show, string file, string shown) in new[] { (0, outline, null), (1, plain, null), (1, outline, "bookmarksViewer"), (3, plain, "listBoxFavorites") })
            {
                // The private field is set by reflection, so the setting changes without
                // restarting the form.
                typeof(MainForm).GetField("sidebarAutoShow", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, show);
                Assert.True(form.OpenDocument(file));
                Assert.Equal(shown, Shown(form));
            }
            // ohne Dokument bleiben nur die Favoriten
            Ui.Item(form, "_closeMenuItem").PerformClick();
            // Without a document only the favorites panel is left to show.
            Assert.Equal("listBoxFavorites", Shown(form));
            Assert.True(form.OpenDocument(outline));
            Ui.Get<ToolStripButton>(form, "tsBookmarkButton").PerformClick();
            Ui.Item(form, "_closeMenuItem").PerformClick();
            // Choosing bookmarks and then closing leaves nothing to show, so the sidebar closes.
            Assert.Null(Shown(form));
        });
    }

    [Fact]
    public void SidebarShowsThumbnailsThatFollowAndSetThePage()
    {
        // SidebarShow 0 keeps the sidebar closed on opening.
        Ui.Config(("SidebarShow", "0"));
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("thumbnails"), "five.pdf"), 5);
        WithForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            var thumbs = Ui.Get<PdfViewer>(form, "thumbViewer");
            Assert.Null(Shown(form));
            // F10 opens the sidebar with thumbnails and flips the menu text and toolbar button.
            Assert.True(Ui.Key(form, Keys.F10));
            Assert.Equal("thumbViewer", Shown(form));
            Assert.Equal("Hide Sidebar", Ui.Item(form, "_sidebarToolStripMenuItem").Text.Replace("&", ""));
            Assert.True(Ui.Get<ToolStripButton>(form, "_toolStripToggleSidebar").Checked);

            Ui.Item(form, "_lastPageMenuItem").PerformClick();
            // Thumbnails follow the main viewer: the last of five pages is index 4.
            Assert.Equal(4, thumbs.CurrentIndex);
            thumbs.ScrollToPage(1);
            Rectangle page = thumbs.GetPageRectangle(1);
            // A right-button press on the second thumbnail, scrolled into view first, sets the
            // main viewer to index 1.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(thumbs, new object[] { new MouseEventArgs(MouseButtons.Right, 1, page.X + 5, page.Y + 5, 0) });
            Assert.Equal(1, Viewer(form).CurrentIndex);

            // kleiner und größer: die Stufen von thumbZoomList, darüber die volle Breite
            Ui.Item(form, "reduceToolStripMenuItem").PerformClick();
            Ui.Get<ToolStripButton>(form, "tsbThumbnailsReduce").PerformClick();
            // Two reduce steps, one from the menu and one from the button, give zoom 0.18.
            Assert.Equal(0.18f, thumbs.Zoom);
            Ui.Item(form, "enlargeToolStripMenuItem").PerformClick();
            Ui.Item(form, "enlargeToolStripMenuItem").PerformClick();
            // Two enlarge steps pass the top zoom level to full width, after which enlarging is
            // disabled.
            Assert.Equal(SizeModes.FitToWidth, thumbs.SizeMode);
            Assert.False(Ui.Item(form, "enlargeToolStripMenuItem").Enabled);

            // Ctrl+F10 hides the sidebar and Ctrl+B brings the thumbnails back.
            Assert.True(Ui.Key(form, Keys.Control | Keys.F10));
            Assert.Null(Shown(form));
            Assert.True(Ui.Key(form, Keys.Control | Keys.B));
            Assert.Equal("thumbViewer", Shown(form));
            Ui.Get<ToolStripButton>(form, "tsButtonFavorites").PerformClick();
            Assert.Equal("listBoxFavorites", Shown(form));
            // The file has no outline, so the bookmarks button is disabled.
            Assert.False(Ui.Get<ToolStripButton>(form, "tsBookmarkButton").Enabled);

            Split(form).SplitterDistance = 300;
            // Shift+Ctrl+B moves the splitter from the 300 set here to 389.
            Assert.True(Ui.Key(form, Keys.Shift | Keys.Control | Keys.B));
            Assert.Equal(389, Split(form).SplitterDistance);
            Split(form).SplitterDistance = 250;
            Ui.Get<ToolStripButton>(form, "tsButtonCloseSidebar").PerformClick();
            Assert.Null(Shown(form));
        });
        // The splitter distance at closing, 250, is written to the settings XML.
        Assert.Contains("<SplitterDistance>250</SplitterDistance>", File.ReadAllText(Ui.XmlPath));
    }
}
