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
    }
}
