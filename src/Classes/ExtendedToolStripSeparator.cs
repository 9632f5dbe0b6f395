using System.Drawing;
using System.Windows.Forms;

namespace PDFMover.Classes;

public class ExtendedToolStripSeparator : ToolStripSeparator
{
    public ExtendedToolStripSeparator()
    {
        Paint += ExtendedToolStripSeparator_Paint;
    }

    private static void ExtendedToolStripSeparator_Paint(object? sender, PaintEventArgs e)
    {
        ToolStripSeparator separator = (ToolStripSeparator)sender!;
        int width = separator.Width;
        int height = separator.Height;
        // Paints the whole item near-white, then one black line at mid-height, e.g. height 6 gives
        // y = 3. Using width - 1 keeps the end pixel inside.
        using SolidBrush brush = new(Color.FromArgb(253, 253, 253));
        using Pen pen = new(Color.Black);
        e.Graphics.FillRectangle(brush, 0, 0, width, height);
        e.Graphics.DrawLine(pen, 0, height / 2, width - 1, height / 2);
    }
}
