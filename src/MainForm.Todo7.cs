using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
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
    }
}
