/*
 * Drives the left panel of splitContainer, which shows one of three views at a time: the bookmark
 * tree, the page thumbnails or the favorites list, numbered 1 to 3 in sidebarCurrent. Collapsing
 * Panel1 hides the sidebar, and sidebarCurrent keeps the last view for the next toggle. Thumbnail
 * size steps through thumbZoomList, with one extra step past its end that fits the thumbnails to
 * the sidebar width. Bookmark edits change the document's PdfBookmarkCollections and then call
 * BookmarksChanged, which marks the document changed, rebuilds the tree and reselects a node by
 * its path. Shortcuts are matched against the text of ShortcutKeyDisplayString, and each context
 * menu's Opening handler runs first so that Enabled is current.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using PDFMover.Classes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Sidebar

        // Zeigt die Seitenleiste mit den Lesezeichen (1), den Seitenminiaturen (2) oder den Favoriten (3), wie SidebarShow zählt.
        private void ShowSidebar(int panel)
        {
            // Stores the view before showing it, so a later toggle reopens the same one; the
            // callers in this file pass only 1, 2 or 3.
            sidebarCurrent = panel;
            // Exactly one of the three views becomes visible; their VisibleChanged handlers then
            // update the toolbar check marks and buttons.
            bookmarksViewer.Visible = panel == 1;
            thumbViewer.Visible = panel == 2;
            listBoxFavorites.Visible = panel == 3;
            splitContainer.Panel1Collapsed = false;
            _toolStripToggleSidebar.Checked = true;
        }

        private void HideSidebar()
        {
            // Only collapses the panel; sidebarCurrent and the visibility of the views stay as
            // they are, so reopening restores the last view.
            splitContainer.Panel1Collapsed = true;
            _toolStripToggleSidebar.Checked = false;
        }

        // Beim Öffnen eines Dokuments: Seitenleiste nach SidebarShow (0 keine, 1 Lesezeichen wenn vorhanden, 2 Seitenminiaturen, 3 Favoriten).
        private void SidebarDocumentLoaded()
        {
            // The bookmark button stays disabled for a document without bookmarks, and the toggle
            // and the auto-show below both test this flag.
            tsBookmarkButton.Enabled = pdfViewer.Document.Bookmarks.Count > 0;
            tsThumbnailButton.Enabled = true;
            // && binds tighter than ||: values 2 and 3 always open their view, while 1 opens
            // bookmarks only when the document has some, and 0 opens nothing.
            if (sidebarAutoShow > 1 || sidebarAutoShow == 1 && tsBookmarkButton.Enabled) ShowSidebar(sidebarAutoShow);
        }

        // Ohne Dokument bleiben nur die Favoriten.
        private void SidebarDocumentClosed()
        {
            // Both buttons are switched off in one chained assignment.
            tsBookmarkButton.Enabled = tsThumbnailButton.Enabled = false;
            // An open favorites list stays open, because it does not depend on a document.
            if (sidebarCurrent != 3) HideSidebar();
        }

        private void SidebarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When reopening, the thumbnails stand in if no view has been chosen yet (0) or if
            // bookmarks were last but the current document has none.
            if (!splitContainer.Panel1Collapsed) HideSidebar();
            else ShowSidebar(sidebarCurrent == 0 || sidebarCurrent == 1 && !tsBookmarkButton.Enabled ? 2 : sidebarCurrent);
        }

        private void ShowHideSidebarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hides the sidebar only when it is showing thumbnails; with any other view, or when
            // collapsed, it switches to thumbnails.
            if (!splitContainer.Panel1Collapsed && sidebarCurrent == 2) HideSidebar();
            else ShowSidebar(2);
        }

        private void TsBookmarkButton_Click(object sender, EventArgs e)
        {
            ShowSidebar(1);
        }

        private void TsThumbnailButton_Click(object sender, EventArgs e)
        {
            ShowSidebar(2);
        }

        private void TsButtonFavorites_Click(object sender, EventArgs e)
        {
            ShowSidebar(3);
        }

        private void TsButtonClose_Click(object sender, EventArgs e)
        {
            HideSidebar();
        }

        private void ContextMenuItemSidebarWidth_Click(object sender, EventArgs e)
        {
            // Restores the default width from dictDefaultConfig and stores it in splitterDistance
            // as well, so that SaveConfig writes the restored width.
            splitContainer.SplitterDistance = splitterDistance = int.Parse(dictDefaultConfig[termDistance]);
        }

        private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps splitterDistance in step with the user's drags; this field, not the control,
            // is what SaveConfig stores.
            splitterDistance = splitContainer.SplitterDistance;
        }

        /// <summary>
        /// Keys of the sidebar: Ctrl+B (toggle), Alt+F10 (bookmarks), Shift+Ctrl+B (default width) and, while the bookmarks
        /// have the focus, the keys of their context menu (before those of the main menu).
        /// </summary>
        private bool SidebarShortcut(Keys keyData)
        {
            // A context-menu key on the focused bookmark tree wins over the main menu; the Opening
            // handler runs first so that Enabled matches the selected node.
            if (bookmarksViewer.Focused && ContextMenuShortcutItem(contextMenuBookmarks, keyData) is ToolStripMenuItem menuItem)
            {
                ContextMenuBookmarks_Opening(contextMenuBookmarks, new CancelEventArgs());
                if (menuItem.Enabled) menuItem.PerformClick();
                // The key counts as handled even when the item is disabled, so the main menu does
                // not also act on it.
                return true;
            }
            // Shift+Ctrl+B maps to an item only while the sidebar is open; otherwise it falls to
            // the default case.
            ToolStripItem item = keyData switch
            {
                Keys.Control | Keys.B => _toolStripToggleSidebar,
                Keys.Alt | Keys.F10 => tsBookmarkButton,
                Keys.Shift | Keys.Control | Keys.B when !splitContainer.Panel1Collapsed => contextMenuItemSidebarWidth,
                _ => null,
            };
            // Returning false lets ProcessCmdKey go on and look for a main menu item with this
            // key.
            if (item == null || !item.Enabled) return false;
            item.PerformClick();
            return true;
        }

        private static ToolStripMenuItem ContextMenuShortcutItem(ContextMenuStrip menu, Keys keyData)
        {
            // Picks the first item whose display text lists the key, for example "Ctrl+B/Alt+F10";
            // items without display text give an empty list and never match.
            return menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(menuItem => ShortcutKeysFromText(menuItem.ShortcutKeyDisplayString).Contains(keyData));
        }

        #endregion

        #region Thumbnails

        // Größe der Seitenminiaturen: Index in thumbZoomList, thumbZoomList.Count für die volle Breite der Seitenleiste
        private int ThumbnailsZoomIndex => thumbViewer.SizeMode == SizeModes.Zoom ? thumbZoomList.IndexOf(thumbViewer.Zoom) : thumbZoomList.Count;

        /// <summary>
        /// Thumbnail size as an index into thumbZoomList, where Count stands for fit-to-width; a
        /// zoom that is not in the list gives -1.
        /// </summary>
        private void ThumbnailsZoom(int step)
        {
            // Clamps to 0..Count, for example with 4 zoom steps, index 3 plus 1 gives 4, which
            // means fit-to-width; index -1 minus 1 gives -2 and is clamped to 0.
            int index = Math.Max(0, Math.Min(thumbZoomList.Count, ThumbnailsZoomIndex + step));
            thumbViewer.SizeMode = index < thumbZoomList.Count ? SizeModes.Zoom : SizeModes.FitToWidth;
            if (index < thumbZoomList.Count) thumbViewer.Zoom = thumbZoomList[index];
            // Refreshes the enabled state of the reduce and enlarge items and buttons for the new
            // size.
            ContextMenuThumbnails_Opening(contextMenuThumbnails, new CancelEventArgs());
        }

        private void ReduceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThumbnailsZoom(-1);
        }

        private void EnlargeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThumbnailsZoom(1);
        }

        private void ContextMenuThumbnails_Opening(object sender, CancelEventArgs e)
        {
            // With a zoom that is not in the list (index -1), reduce is disabled and enlarge is
            // enabled, so the next step goes back to the smallest listed zoom.
            tsbThumbnailsReduce.Enabled = reduceToolStripMenuItem.Enabled = ThumbnailsZoomIndex > 0;
            tsbThumbailsEnlarge.Enabled = enlargeToolStripMenuItem.Enabled = ThumbnailsZoomIndex < thumbZoomList.Count;
        }

        private void PdfThumbnails_VisibleChanged(object sender, EventArgs e)
        {
            // One chained assignment ties the button's check mark, the menu check and the
            // visibility of both zoom buttons to the thumbnail view.
            tsThumbnailButton.Checked = _showHideThumbailsToolStripMenuItem.Checked = tsbThumbailsEnlarge.Visible = tsbThumbnailsReduce.Visible = thumbViewer.Visible;
            ContextMenuThumbnails_Opening(contextMenuThumbnails, new CancelEventArgs());
            // A newly shown thumbnail view scrolls to the page that the main viewer is on.
            if (thumbViewer.Visible && thumbViewer.Document != null) thumbViewer.ScrollToPage(pdfViewer.CurrentIndex);
        }

        // Blättern in den Seitenminiaturen (Tasten, Mausrad) zeigt die Seite im Dokument, solange sie den Fokus haben.
        private void PdfThumbnails_CurrentPageChanged(object sender, EventArgs e)
        {
            // The focus test keeps page changes that the program makes itself, such as
            // ScrollToPage, from being sent back through GoToPage.
            if (thumbViewer.Focused) GoToPage(thumbViewer.CurrentIndex);
        }

        // Klick (auch rechts, für "Aktuelle Seite löschen") auf eine Seitenminiatur: diese Seite wird die aktuelle.
        private void ThumbnailsPdfViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // A click outside any page gives a negative page number and changes nothing.
            thumbViewer.PointToPage(e.Location, out int page);
            if (page >= 0) GoToPage(page);
        }

        // Tasten des Kontextmenüs der Seitenminiaturen (–, +, Alt+Entf)
        private void ThumbnailsPdfViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // The Opening handler runs first so that Enabled reflects the current thumbnail size.
            ContextMenuThumbnails_Opening(contextMenuThumbnails, new CancelEventArgs());
            ToolStripMenuItem item = ContextMenuShortcutItem(contextMenuThumbnails, e.KeyData);
            if (item?.Enabled == true) item.PerformClick();
            // Any key that matches an item is consumed, even when the item is disabled, so the
            // thumbnail viewer does not handle it as well.
            e.Handled = e.SuppressKeyPress = item != null;
        }

        #endregion

        #region Bookmarks

        /// <summary>
        /// Null when nothing is selected or the selected node is not a BookmarksViewerNode.
        /// </summary>
        private BookmarksViewerNode SelectedBookmarkNode => bookmarksViewer.SelectedNode as BookmarksViewerNode;

        // Die Lesezeichen auf der Ebene des Knotens
        private PdfBookmarkCollections BookmarkSiblings(TreeNode node)
        {
            // A root node has no BookmarksViewerNode parent, so its level is the document's
            // top-level collection.
            return node.Parent is BookmarksViewerNode parent ? parent.Bookmark.Childs : pdfViewer.Document.Bookmarks;
        }

        // Nach einer Änderung der Lesezeichen: das Dokument ist geändert, der Baum wird neu aufgebaut und der Knoten an path gewählt.
        private void BookmarksChanged(int[] path)
        {
            documentChanged = true;
            // Rebuilding loses the expansion state, so everything is expanded again unless the
            // user last chose to collapse.
            bookmarksViewer.RebuildTree();
            if (!bookmarksCollapsed) bookmarksViewer.ExpandAll();
            // With a null path the selection is left to RebuildTree; otherwise the node at the
            // path is selected and scrolled into view.
            if (path != null) bookmarksViewer.SelectedNode = PDFUtil.GetTreeNodeFromArray(bookmarksViewer, path);
            bookmarksViewer.SelectedNode?.EnsureVisible();
        }

        // bookmarksCollapsed: nicht alle Lesezeichen sind aufgeklappt, angeboten wird "Alle aufklappen", sonst "Alle zuklappen".
        private void BookmarksExpandedChanged()
        {
            // True as soon as any root node is not expanded.
            bookmarksCollapsed = !UtilClass.AreAllRootNodesExpanded(bookmarksViewer);
            expandBookmarksToolStripMenuItem.Text = bookmarksCollapsed ? lngBookmarksExpandAll : lngBookmarksCollapseAll;
            tsbBookmarksExpand.Enabled = bookmarksCollapsed;
            tsbBookmarksCollapse.Enabled = !bookmarksCollapsed;
        }

        private void ExpandBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bookmarksCollapsed) bookmarksViewer.ExpandAll();
            else bookmarksViewer.CollapseAll();
            BookmarksExpandedChanged();
        }

        private void BookmarksViewer_AfterExpand(object sender, TreeViewEventArgs e)
        {
            BookmarksExpandedChanged();
        }

        private void BookmarksViewer_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            BookmarksExpandedChanged();
        }

        private void BookmarksViewer_VisibleChanged(object sender, EventArgs e)
        {
            tsBookmarkButton.Checked = tsbBookmarksExpand.Visible = tsbBookmarksCollapse.Visible = bookmarksViewer.Visible;
            BookmarksExpandedChanged();
        }

        // Während ein Titel bearbeitet wird, bleibt der Knoten gewählt.
        private void BookmarksViewer_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancels every selection change while the current node's label is being edited.
            e.Cancel = bookmarksViewer.SelectedNode?.IsEditing == true;
        }

        // Die Seite zeigt der Baum selbst an.
        private void BookmarksViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A selected node of another type clears currBookmark, and the label edit handlers
            // check it for null.
            currBookmark = (e.Node as BookmarksViewerNode)?.Bookmark;
        }

        // Ein Rechtsklick wählt den Knoten für das Kontextmenü.
        private void BookmarksViewer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right) bookmarksViewer.SelectedNode = e.Node;
        }

        // Enter zeigt die Seite des gewählten Lesezeichens noch einmal.
        private void BookmarksViewer_KeyUp(object sender, KeyEventArgs e)
        {
            // Only a PdfDestination gives a page index; a bookmark without a destination does
            // nothing.
            if (e.KeyData == Keys.Enter && SelectedBookmarkNode?.Bookmark.Destination is PdfDestination destination) GoToPage(destination.PageIndex);
        }

        private void ContextMenuBookmarks_Opening(object sender, CancelEventArgs e)
        {
            BookmarksViewerNode node = SelectedBookmarkNode;
            // Brings the expand/collapse text up to date before the menu is shown.
            BookmarksExpandedChanged();
            expandBookmarksToolStripMenuItem.Enabled = pdfViewer.Document != null && PDFUtil.ChildBookmarks(pdfViewer.Document.Bookmarks);
            // Moving up or down needs a sibling on that side, which is what MoveBookmark's ±1 step
            // relies on.
            moveUpBookmarkMenuItem.Enabled = node?.PrevNode != null;
            moveDnBookmarkMenuItem.Enabled = node?.NextNode != null;
            deleteThisBookmarkToolStripMenuItem.Enabled = editBookmarkNodeToolStripMenuItem.Enabled = adjustBookmarkDestMenuItem.Enabled = node != null;
            deleteDestinationToolStripMenuItem.Enabled = node?.Bookmark.Destination != null;
            deleteAllBookmarksToolStripMenuItem.Enabled = bookmarksViewer.Nodes.Count > 0;
            addNewRootNodeMenuItem.Enabled = pdfViewer.Document != null;
        }

        private void BookmarksViewer_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            currBookmark = (e.Node as BookmarksViewerNode)?.Bookmark;
            // Nodes that are not bookmarks cannot be renamed.
            e.CancelEdit = currBookmark == null;
        }

        private void BookmarksViewer_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // ein leerer Titel: der Knoten behält den Titel des Dokuments
            if (string.IsNullOrEmpty(e.Label) || currBookmark == null)
            {
                e.CancelEdit = true;
                return;
            }
            // The title and the tooltip change together; the tree is not rebuilt, because the
            // label already shows the new text.
            currBookmark.Title = e.Node.ToolTipText = e.Label;
            documentChanged = true;
        }

        private void EditBookmarkNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bookmarksViewer.SelectedNode?.BeginEdit();
        }

        // Neues Lesezeichen am Ende der obersten Ebene für die aktuelle Seite; sein Titel wird gleich bearbeitet.
        private void AddNewRootNodeMenuItem_Click(object sender, EventArgs e)
        {
            PdfBookmarkCollections bookmarks = pdfViewer.Document.Bookmarks;
            // CurrentIndex is zero-based, so index 4 gives a title of lngPage followed by " 5".
            bookmarks.Add(lngPage + " " + (pdfViewer.CurrentIndex + 1).ToString(), pdfViewer.CurrentIndex);
            // The first bookmark of a document enables the button that SidebarDocumentLoaded had
            // disabled.
            tsBookmarkButton.Enabled = true;
            // The path names the new last root index, with -1 for every deeper level, so
            // BookmarksChanged selects the new node, which BeginEdit needs on the next line.
            BookmarksChanged(new[] { bookmarks.Count - 1, -1, -1, -1, -1, -1, -1, -1, -1, -1 });
            bookmarksViewer.SelectedNode.BeginEdit();
        }

        // Verschiebt das gewählte Lesezeichen auf seiner Ebene um step.
        private void MoveBookmark(int step)
        {
            // The path is read before the insert, and the bookmark to move is looked up by it in
            // the document's bookmarks.
            int[] path = PDFUtil.SetArrayFromBookmarksViewerNode(SelectedBookmarkNode);
            // The bookmark goes to its index plus step within its own sibling collection.
            BookmarkSiblings(SelectedBookmarkNode).Insert(path[0] + step, PDFUtil.GetPdfBookmarkFromArray(pdfViewer.Document.Bookmarks, path));
            // Shifting path[0] by the same step lets the rebuilt tree select the moved bookmark
            // again.
            path[0] += step;
            BookmarksChanged(path);
        }

        private void MoveUpBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveBookmark(-1);
        }

        private void MoveDnBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MoveBookmark(1);
        }

        private void DeleteThisBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the bookmark from its own level; BookmarksChanged(null) leaves the choice of
            // selection to the rebuilt tree.
            BookmarkSiblings(SelectedBookmarkNode).Remove(SelectedBookmarkNode.Bookmark);
            BookmarksChanged(null);
        }

        private void DeleteAllBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pdfViewer.Document.Bookmarks.Clear();
            BookmarksChanged(null);
        }

        private void AdjustBookmarkDestMenuItem_Click(object sender, EventArgs e)
        {
            // Points the bookmark at the page shown now, and the rebuild reselects the same node.
            SelectedBookmarkNode.Bookmark.Destination = new PdfDestination(pdfViewer.CurrentIndex);
            BookmarksChanged(PDFUtil.SetArrayFromBookmarksViewerNode(SelectedBookmarkNode));
        }

        private void DeleteDestinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A null destination leaves a title only; the delete item stays disabled for it until
            // a destination is set again.
            SelectedBookmarkNode.Bookmark.Destination = null;
            BookmarksChanged(PDFUtil.SetArrayFromBookmarksViewerNode(SelectedBookmarkNode));
        }

        #endregion
    }
}
