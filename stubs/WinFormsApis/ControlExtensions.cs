// Stand-in for TextBox.PlaceholderText and FolderBrowserDialog.UseDescriptionForTitle of Windows Forms on .NET 5+,
// which .NET Framework 4.8 and Mono lack: extension properties.
using System.Drawing;
using System.Runtime.CompilerServices;

namespace System.Windows.Forms
{
    public static class ControlExtensions
    {
        private static readonly ConditionalWeakTable<TextBox, Label> placeholders = new();
        private static readonly ConditionalWeakTable<FolderBrowserDialog, object> descriptionTitles = new();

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
                            label.Size = textBox.ClientSize;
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
            public bool UseDescriptionForTitle
            {
                get => descriptionTitles.TryGetValue(dialog, out _);
                set
                {
                    descriptionTitles.Remove(dialog);
                    if (value) descriptionTitles.Add(dialog, null);
                }
            }
        }
    }
}
