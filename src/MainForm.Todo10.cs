using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        private void ScannerMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #10
        }

        private void ToolStripScan_Click(object sender, EventArgs e)
        {
            // TODO #10
        }
    }
}
