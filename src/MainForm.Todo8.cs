using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        private void FavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void AddFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #8
        }

        private void ContextMenuLBFavorites_Opening(object sender, CancelEventArgs e)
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
    }
}
