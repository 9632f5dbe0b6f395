using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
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
    }
}
