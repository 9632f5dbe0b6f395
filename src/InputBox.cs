/*
 * Builds a small fixed-size modal dialog with a prompt, a text box prefilled with the default
 * text, and OK and Cancel buttons, and returns what was typed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PDFMover
{
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    internal static class InputBox
    {
        /// <returns>the text entered, or null when the dialog was cancelled</returns>
        internal static string ShowInputBox(IWin32Window owner, string prompt, string caption, string defaultText)
        {
            using Form form = new()
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(360, 110),
            };
            Label label = new() { Text = prompt, Location = new Point(12, 12), Size = new Size(336, 20) };
            TextBox textBox = new() { Text = defaultText, Location = new Point(12, 36), Size = new Size(336, 23) };
            Button buttonOK = new() { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(192, 72), Size = new Size(75, 26) };
            Button buttonCancel = new() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(273, 72), Size = new Size(75, 26) };
            form.Controls.AddRange(new Control[] { label, textBox, buttonOK, buttonCancel });
            // Enter and Esc trigger these two buttons, and each button's DialogResult closes the
            // modal dialog with that result.
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
            // The text is read before the using block disposes the form. Cancel, Esc or the close
            // box give null, while OK with an empty box gives an empty string.
            return form.ShowDialog(owner) == DialogResult.OK ? textBox.Text : null;
        }
    }
}
