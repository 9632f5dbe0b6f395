using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        private void FolderMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void FavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ProgramMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }

        private void DeleteFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void DesktopverknüpfungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void EigenschaftenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void FileDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void MainMenu_destination_DropDownClosed(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void MainMenu_destination_DropDownOpening(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void MoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void NeuenZielordnerAnlegenContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void NeuerZielordnerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void PfadKopierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void ToolStripDDBMove_ButtonClick(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void ToolStripDDBMove_DoubleClick(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void ToolStripDDBMove_DropDownClosed(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void ToolStripDDBMove_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // TODO #5
        }

        private void ToolStripDDBMove_DropDownOpening(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void UmbenennenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void ZielordnerlöschenContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #5
        }

        private void BlankPagetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void DeleteCurrentPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void DeletePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void ExtractPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void MainMenu_pages_DropDownOpening(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void MergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void RotateSingle180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void RotateSingle90LeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void RotateSingle90RightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void RotateSingleNullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void TimerRotationForm_Tick(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void ToolStripRotation_Click(object sender, EventArgs e)
        {
            // TODO #6
        }

        private void AllesAuswählenContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void AnnotPropertiesContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void AnnotationRemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void CommentContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void ContextMenuPdfViewer_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // TODO #7
        }

        private void ContextMenuPdfViewer_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // TODO #7
        }

        private void ContextMenuPdfViewer_Opening(object sender, CancelEventArgs e)
        {
            // TODO #7
        }

        private void FreetextContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void HervorhebenContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void ImageCopyContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void ImageSaveContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void KopierenContextpMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_AfterLinkClicked(object sender, PdfViewer.LinkArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_BeforeLinkClicked(object sender, PdfViewer.LinkArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_MouseDown(object sender, MouseEventArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_MouseMove(object sender, MouseEventArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_MouseUp(object sender, MouseEventArgs e)
        {
            // TODO #7
        }

        private void PdfViewer_Paint(object sender, PaintEventArgs e)
        {
            // TODO #7
        }

        private void RemoveCommentContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void RemoveFreetextContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void RemoveHighlightContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void RemoveStrikeoutContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void StrikeoutContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void SuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #7
        }

        private void AddFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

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

        private void ContextMenuLBFavorites_Opening(object sender, CancelEventArgs e)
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

        private void HighlightColorContextMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void HighlightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_MouseLeave(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // TODO #8
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ListBox_VisibleChanged(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void LoadToolStripMenuItem_Click(object sender, EventArgs e)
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

        private void RemoveFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void RemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void RenameFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ShowFavoritesToolStripMenuItem_Click(object sender, EventArgs e)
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

        private void OptimizeMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void ProtectMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void RecognizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void ReduceSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void TsSplitEnhanceScan_ButtonClick(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void TsSplitEnhanceScan_DoubleClick(object sender, EventArgs e)
        {
            // TODO #9
        }

        private void ScannerMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #10
        }

        private void ToolStripScan_Click(object sender, EventArgs e)
        {
            // TODO #10
        }

        private void DruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #11
        }

        private void EMailSendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #11
        }

        private void FaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #11
        }

        private void PrintSinlgePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #11
        }

        private void PrintTimer_Tick(object sender, EventArgs e)
        {
            // TODO #11
        }

        private void EinstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }

        private void InstructionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }

        private void SpendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }

        private void StandardAppToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }

        private void UpdateSuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
        }
    }
}
