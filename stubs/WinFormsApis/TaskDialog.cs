// Stand-in for the task dialog of Windows Forms on .NET 5+ (TaskDialog, TaskDialogPage, TaskDialogButton ...), which
// .NET Framework 4.8 and Mono lack: a modal form with heading, text, command links, buttons, check box and footnote.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms
{
    public enum TaskDialogStartupLocation
    {
        CenterScreen,
        CenterOwner,
    }

    public class TaskDialogIcon
    {
        internal TaskDialogIcon(Icon icon, Color bar)
        {
            Icon = icon;
            Bar = bar;
        }

        internal Icon Icon { get; }
        internal Color Bar { get; }

        public static TaskDialogIcon None { get; } = new(null, Color.Empty);
        public static TaskDialogIcon Information { get; } = new(SystemIcons.Information, Color.Empty);
        public static TaskDialogIcon Warning { get; } = new(SystemIcons.Warning, Color.Empty);
        public static TaskDialogIcon Error { get; } = new(SystemIcons.Error, Color.Empty);
        public static TaskDialogIcon Shield { get; } = new(SystemIcons.Shield, Color.Empty);
        public static TaskDialogIcon ShieldGrayBar { get; } = new(SystemIcons.Shield, Color.Silver);
    }

    public class TaskDialogButton
    {
        // Win32 id of a standard button (IDOK, IDCANCEL ...); 0 for a custom button.
        private readonly int standard;

        public TaskDialogButton()
        {
        }

        public TaskDialogButton(string text, bool enabled = true, bool allowCloseDialog = true)
        {
            Text = text;
            Enabled = enabled;
            AllowCloseDialog = allowCloseDialog;
        }

        private TaskDialogButton(string text, int standard) : this(text) => this.standard = standard;

        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool AllowCloseDialog { get; set; } = true;
        public object Tag { get; set; }

        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);

        // Each call gives a new standard button; standard buttons of the same kind are equal.
        public static TaskDialogButton OK => new("OK", 1);
        public static TaskDialogButton Cancel => new("Cancel", 2);
        public static TaskDialogButton Retry => new("Retry", 4);
        public static TaskDialogButton Yes => new("Yes", 6);
        public static TaskDialogButton No => new("No", 7);
        public static TaskDialogButton Close => new("Close", 8);

        public override bool Equals(object obj) => standard != 0 ? obj is TaskDialogButton button && button.standard == standard : ReferenceEquals(this, obj);
        public override int GetHashCode() => standard != 0 ? standard : base.GetHashCode();
        public static bool operator ==(TaskDialogButton b1, TaskDialogButton b2) => Equals(b1, b2);
        public static bool operator !=(TaskDialogButton b1, TaskDialogButton b2) => !Equals(b1, b2);

        public override string ToString() => Text;
    }

    public class TaskDialogCommandLinkButton : TaskDialogButton
    {
        public TaskDialogCommandLinkButton(string text, string descriptionText = null, bool enabled = true, bool allowCloseDialog = true)
            : base(text, enabled, allowCloseDialog)
        {
            DescriptionText = descriptionText;
        }

        public string DescriptionText { get; set; }
    }

    public class TaskDialogButtonCollection : Collection<TaskDialogButton>
    {
    }

    public class TaskDialogFootnote
    {
        public TaskDialogFootnote(string text) => Text = text;

        public string Text { get; set; }

        public static implicit operator TaskDialogFootnote(string text) => new(text);
    }

    public class TaskDialogVerificationCheckBox
    {
        public TaskDialogVerificationCheckBox(string text, bool isChecked = false)
        {
            Text = text;
            Checked = isChecked;
        }

        public string Text { get; set; }
        public bool Checked { get; set; }

        public static implicit operator TaskDialogVerificationCheckBox(string text) => new(text);
    }

    public class TaskDialogPage
    {
        public string Caption { get; set; }
        public string Heading { get; set; }
        public string Text { get; set; }
        public TaskDialogIcon Icon { get; set; }
        public TaskDialogButtonCollection Buttons { get; set; } = new();
        public TaskDialogButton DefaultButton { get; set; }
        public TaskDialogFootnote Footnote { get; set; }
        public TaskDialogVerificationCheckBox Verification { get; set; }
        public bool AllowCancel { get; set; }
    }

    public static class TaskDialog
    {
        public static TaskDialogButton ShowDialog(TaskDialogPage page, TaskDialogStartupLocation startupLocation = TaskDialogStartupLocation.CenterScreen)
            => ShowDialog(null, page, startupLocation);

        /// <returns>the button that closed the dialog; Cancel when it was closed with Esc or the close box</returns>
        public static TaskDialogButton ShowDialog(IWin32Window owner, TaskDialogPage page, TaskDialogStartupLocation startupLocation = TaskDialogStartupLocation.CenterOwner)
        {
            // As in Windows: without any button the dialog has OK, and only a Cancel button or AllowCancel lets
            // Esc and the close box close it.
            var buttons = page.Buttons.Count > 0 ? page.Buttons.ToList() : [TaskDialogButton.OK];
            bool canCancel = page.AllowCancel || buttons.Contains(TaskDialogButton.Cancel);
            using Form form = new()
            {
                Name = "TaskDialog",
                Text = page.Caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ControlBox = canCancel,
                ShowInTaskbar = false,
                StartPosition = owner != null && startupLocation == TaskDialogStartupLocation.CenterOwner ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
                ClientSize = new Size(460, 10),
                KeyPreview = true,
            };
            TaskDialogButton result = TaskDialogButton.Cancel;
            int y = 12;
            int left = 12;
            if (page.Icon?.Bar.IsEmpty == false)
            {
                form.Controls.Add(new Panel { BackColor = page.Icon.Bar, Bounds = new Rectangle(0, 0, 460, 8) });
                y += 8;
            }
            if (page.Icon?.Icon != null)
            {
                form.Controls.Add(new PictureBox { Image = page.Icon.Icon.ToBitmap(), Bounds = new Rectangle(12, y, 32, 32), SizeMode = PictureBoxSizeMode.Zoom });
                left = 56;
            }

            Label AddLabel(string text, Font font, Color color)
            {
                Label label = new() { Text = text, Font = font, ForeColor = color, AutoSize = false, Location = new Point(left, y) };
                label.Size = new Size(448 - left, TextRenderer.MeasureText(text, font, new Size(448 - left, 0), TextFormatFlags.WordBreak).Height + 4);
                form.Controls.Add(label);
                y += label.Height + 8;
                return label;
            }

            if (!string.IsNullOrEmpty(page.Heading)) AddLabel(page.Heading, new Font(form.Font.FontFamily, 11f, FontStyle.Bold), Color.DarkBlue);
            if (!string.IsNullOrEmpty(page.Text)) AddLabel(page.Text, form.Font, form.ForeColor);

            Button AddButton(TaskDialogButton taskButton)
            {
                // Text and Enabled are read once, here. Changing Enabled while the dialog is open,
                // as from a Click handler, has no effect in this stub, whereas the Windows Forms
                // task dialog updates the shown button.
                Button button = new() { Text = taskButton.Text, Enabled = taskButton.Enabled, Tag = taskButton };
                button.Click += (sender, e) =>
                {
                    taskButton.OnClick();
                    if (!taskButton.AllowCloseDialog) return;
                    result = taskButton;
                    form.DialogResult = DialogResult.OK;
                };
                form.Controls.Add(button);
                // Only an explicit DefaultButton becomes the accept button. With none, Enter acts
                // on whichever control has focus, while the Windows task dialog makes its first
                // button the default.
                if (taskButton == page.DefaultButton) form.AcceptButton = button;
                if (taskButton == TaskDialogButton.Cancel) form.CancelButton = button;
                return button;
            }

            foreach (TaskDialogCommandLinkButton link in buttons.OfType<TaskDialogCommandLinkButton>().Where(link => link.Visible))
            {
                Button button = AddButton(link);
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.TextAlign = ContentAlignment.MiddleLeft;
                button.Font = new Font(form.Font.FontFamily, 10f);
                button.Bounds = new Rectangle(left, y, 448 - left, 30);
                y += 32;
                if (!string.IsNullOrEmpty(link.DescriptionText))
                {
                    Label description = AddLabel(link.DescriptionText, form.Font, Color.DimGray);
                    description.Left += 16;
                    description.Click += (sender, e) => button.PerformClick();
                }
            }

            CheckBox verification = null;
            if (page.Verification != null)
            {
                verification = new CheckBox { Text = page.Verification.Text, Checked = page.Verification.Checked, AutoSize = true, Location = new Point(12, y + 6) };
                form.Controls.Add(verification);
            }
            int x = 448;
            foreach (TaskDialogButton taskButton in buttons.Where(button => button is not TaskDialogCommandLinkButton && button.Visible).Reverse())
            {
                Button button = AddButton(taskButton);
                // Each push button is a fixed 88 pixels wide, placed right to left, so a long text
                // is cut off. The Windows task dialog widens buttons and sizes its window to the
                // content.
                button.Bounds = new Rectangle(x - 88, y, 88, 28);
                x -= 94;
            }
            y += 40;
            if (page.Footnote != null && !string.IsNullOrEmpty(page.Footnote.Text))
            {
                left = 12;
                AddLabel(page.Footnote.Text, form.Font, Color.DimGray);
            }
            form.ClientSize = new Size(460, y);
            form.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape && canCancel) form.DialogResult = DialogResult.Cancel;
            };
            form.FormClosing += (sender, e) => e.Cancel = form.DialogResult != DialogResult.OK && !canCancel;

            form.ShowDialog(owner);
            // Checked is copied back only after the dialog closes, so a Click handler reading
            // page.Verification.Checked sees the value from before the dialog opened. The Windows
            // Forms task dialog keeps it current while shown.
            if (verification != null) page.Verification.Checked = verification.Checked;
            return result;
        }
    }
}
