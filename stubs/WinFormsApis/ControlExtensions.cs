// Stand-in for TextBox.PlaceholderText and FolderBrowserDialog.UseDescriptionForTitle of Windows Forms on .NET 5+,
// which .NET Framework 4.8 and Mono lack: extension properties.
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public static class ControlExtensions
    {
        private static readonly ConditionalWeakTable<TextBox, Label> placeholders = new();
        private static readonly ConditionalWeakTable<FolderBrowserDialog, object> descriptionTitles = new();
        // Mono's dialogs keep their window in this field; .NET Framework has none.
        private static readonly FieldInfo dialogForm = typeof(CommonDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic);

        extension(TextBox textBox)
        {
            /// <summary>
            /// Grey text shown while the box is empty and has no focus (a label laid over the box).
            /// </summary>
            public string PlaceholderText
            {
                get => placeholders.TryGetValue(textBox, out Label label) ? label.Text : string.Empty;
                set
                {
                    if (!placeholders.TryGetValue(textBox, out Label label))
                    {
                        label = new Label { ForeColor = SystemColors.GrayText, AutoSize = false, Cursor = Cursors.IBeam, Location = Point.Empty };
                        placeholders.Add(textBox, label);
                        void Update(object sender, EventArgs e)
                        {
                            label.Font = textBox.Font;
                            label.BackColor = textBox.BackColor;
                            label.Bounds = Rectangle.Inflate(textBox.ClientRectangle, -1, -1); // keeps a border drawn inside visible
                            label.Visible = textBox.TextLength == 0 && !textBox.Focused;
                        }
                        label.Click += (sender, e) => textBox.Focus();
                        textBox.Controls.Add(label);
                        textBox.TextChanged += Update;
                        textBox.GotFocus += Update;
                        textBox.LostFocus += Update;
                        textBox.Resize += Update;
                        textBox.BackColorChanged += Update;
                        textBox.FontChanged += Update;
                        Update(textBox, EventArgs.Empty);
                    }
                    label.Text = value;
                }
            }
        }

        extension(FolderBrowserDialog dialog)
        {
            /// <summary>
            /// Shows the Description as the window title (on Mono, where the dialog is a form).
            /// </summary>
            public bool UseDescriptionForTitle
            {
                get => descriptionTitles.TryGetValue(dialog, out _);
                set
                {
                    if (value == dialog.UseDescriptionForTitle) return;
                    descriptionTitles.Remove(dialog);
                    if (!value) return;
                    descriptionTitles.Add(dialog, null);
                    if (dialogForm?.GetValue(dialog) is Form form)
                        form.VisibleChanged += (sender, e) =>
                        {
                            if (form.Visible && dialog.UseDescriptionForTitle && !string.IsNullOrEmpty(dialog.Description)) form.Text = dialog.Description;
                        };
                }
            }
        }
    }
}
