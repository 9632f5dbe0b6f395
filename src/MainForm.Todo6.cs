using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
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
    }
}
