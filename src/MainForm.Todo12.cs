using System;
using System.ComponentModel;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        private void ProgramMenuItem_Click(object sender, EventArgs e)
        {
            // TODO #12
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
