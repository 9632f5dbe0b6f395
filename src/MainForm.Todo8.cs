using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        private void AddNewRootNodeMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void AdjustBookmarkDestMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_KeyUp(object sender, KeyEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // TODO #8
        }

        private void BookmarksViewer_VisibleChanged(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ContextMenuBookmarks_Opening(object sender, CancelEventArgs e)
        {
            // TODO #8
        }

        private void ContextMenuItemSidebarWidth_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ContextMenuThumbnails_Opening(object sender, CancelEventArgs e)
        {
            // TODO #8
        }

        private void DeleteAllBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void DeleteDestinationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void DeleteThisBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void EditBookmarkNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void EnlargeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ExpandBookmarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void MoveDnBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void MoveUpBookmarkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void PdfThumbnails_CurrentPageChanged(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void PdfThumbnails_VisibleChanged(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ReduceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ShowHideSidebarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void SidebarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void SplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // TODO #8
        }

        private void ThumbnailsPdfViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // TODO #8
        }

        private void ThumbnailsPdfViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // TODO #8
        }

        private void TsBookmarkButton_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void TsButtonClose_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void TsButtonFavorites_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void TsThumbnailButton_Click(object sender, EventArgs e)
        {
            // TODO #8
        }
    }
}
