/*
 * Builds a settings dialog as a two-column table of labels and input fields, with OK and Cancel
 * buttons docked at the bottom. Callers add rows through AddCheck, AddChoice or AddText. Each of
 * these creates its control and passes it to Add, which places the label and the field and stores
 * in Values a function that reads the field's current value as text. A caller can later call each
 * function in Values to collect the strings to store, keyed by the same key shown as the label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace PDFMover
{
    /// <summary>
    /// Settings > Settings...: one row for each setting of the section {config}, its key and its field.
    /// </summary>
    internal class SettingsForm : Form
    {
        /// <summary>
        /// With two columns, the label and the field that Add inserts one after the other fill
        /// exactly one row.
        /// </summary>
        private readonly TableLayoutPanel table = new() { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };

        // Schlüssel der Konfiguration und der Wert seines Felds
        internal readonly Dictionary<string, Func<string>> Values = new();

        internal SettingsForm(string title)
        {
            ResourceManager rm = new(typeof(SettingsForm).Namespace + ".Languages.lng", typeof(SettingsForm).Assembly);
            Button ok = new() { Text = rm.GetString("_ButtonOK_Text"), DialogResult = DialogResult.OK };
            Button cancel = new() { Text = rm.GetString("_ButtonCancel_Text"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            // With right-to-left flow, cancel, added first, sits at the right edge and OK to its
            // left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // The Fill table is added before the Bottom-docked buttons so the buttons get their
            // strip first and the table takes the rest instead of lying under them.
            Controls.Add(table);
            Controls.Add(buttons);
            Text = title;
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(560, 640);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
        }

        private T Add<T>(string key, T field, Func<T, string> value) where T : Control
        {
            field.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = key, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(field);
            // A key added twice keeps only the later field's reader, although both rows stay in
            // the table.
            Values[key] = () => value(field);
            return field;
        }

        internal CheckBox AddCheck(string key, bool value)
        {
            // Stored as "true" or "false", lower case, since Boolean.ToString gives "True" or
            // "False".
            return Add(key, new CheckBox { Checked = value }, field => field.Checked.ToString().ToLower());
        }

        /// <summary>
        /// A choice among texts; values are what the configuration holds for them (without: their index).
        /// </summary>
        internal ComboBox AddChoice(string key, string value, IEnumerable<string> texts, IEnumerable<string> values = null)
        {
            ComboBox field = new() { DropDownStyle = ComboBoxStyle.DropDownList };
            field.Items.AddRange(texts.ToArray());
            // Without values, each entry's stored value is its index as text: for texts A, B, C
            // the list is "0", "1", "2".
            List<string> stored = values?.ToList() ?? Enumerable.Range(0, field.Items.Count).Select(i => i.ToString()).ToList();
            // A value not in the list gives -1, so nothing is selected; the reader then returns
            // the given value unchanged, keeping an unknown setting as it was.
            field.SelectedIndex = stored.IndexOf(value);
            return Add(key, field, f => f.SelectedIndex >= 0 ? stored[f.SelectedIndex] : value);
        }

        /// <summary>
        /// A text with suggestions to choose from, or (multiline) a list with one entry a line.
        /// </summary>
        internal Control AddText(string key, string value, IEnumerable<string> suggestions = null, bool multiline = false)
        {
            // Multiline text is read untrimmed, and WordWrap off keeps each typed entry on its own
            // line.
            if (multiline) return Add(key, new TextBox { Multiline = true, Height = 90, ScrollBars = ScrollBars.Vertical, WordWrap = false, Text = value }, field => field.Text);
            ComboBox field = new() { DropDownStyle = ComboBoxStyle.DropDown };
            field.Items.AddRange((suggestions ?? Enumerable.Empty<string>()).ToArray());
            field.Text = value;
            // Single-line text is trimmed when read, so surrounding blanks are not stored.
            return Add(key, field, f => f.Text.Trim());
        }
    }
}
