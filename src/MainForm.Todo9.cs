using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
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
    }
}
