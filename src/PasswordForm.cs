/*
 * Asks for a document's password and hands it back through the Password property. The constructor
 * sets the UI culture, builds the controls, optionally loads translated texts and then puts the
 * file name in the title. The show/hide button, or the space key in the box, toggles masking. Each
 * toggle swaps the eye image, resends the text-box margin messages and returns focus to the box.
 * OnHandleCreated sends the same margins whenever the form's handle is created.
 */
using PDFMover.Classes;
using System;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using static PDFMover.Properties.Resources;

namespace PDFMover
{
    public class PasswordForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label label;
        private TextBox pwdTextBox;
        private Button buttonCancel;
        private Button buttonOK;
        private Button btnShowHide;
        private Panel panel;

        public string Password
        {
            get { return pwdTextBox.Text; }
            set { pwdTextBox.Text = value; }
        }

        public PasswordForm(string fileName, string languageCode)
        {
            if (!string.IsNullOrEmpty(languageCode))
            {
                // Must precede SetTextFromResource so the lookups use this culture; it stays set
                // on the calling thread.
                Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(languageCode);
            }
            InitializeComponent();
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();
            }
            // Runs after SetTextFromResource, so the file-name title replaces any translated
            // title.
            Text = fileName + " - " + Application.ProductName;
        }

        /// <summary>
        /// Flips masking based on its current state; sender and event args are unused, so the key
        /// handler can pass null.
        /// </summary>
        private void BtnShowHide_Click(object sender, EventArgs e)
        {
            if (pwdTextBox.UseSystemPasswordChar == true)
            {
                pwdTextBox.UseSystemPasswordChar = false;
                btnShowHide.Image = eyeHide;
                // The same margin messages sent in OnHandleCreated are sent again after the
                // masking change.
                _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 1, 6);
                _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 2, 196608);
                _ = pwdTextBox.Focus();
            }
            else
            {
                pwdTextBox.UseSystemPasswordChar = true;
                btnShowHide.Image = eyeShow;
                _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 1, 6);
                _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 2, 196608);
                _ = pwdTextBox.Focus();
            }
        }
        /// <summary>
        /// A space is never typed into the box; marking it handled suppresses it and toggles
        /// masking instead.
        /// </summary>
        private void PwdTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                e.Handled = true;
                BtnShowHide_Click(null, null);
            }
        }

        /// <summary>
        /// Runs after the base call, so the text box handle exists before the margins are sent.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 1, 6);
            _ = NativeMethods.SendMessage(pwdTextBox.Handle, NativeMethods.EM_SETMARGINS, 2, 196608);
        }

        /// <summary>
        /// A missing resource shows a fixed error message, and the designer's English texts stay in
        /// place.
        /// </summary>
        private void SetTextFromResource()
        {
            try
            {
                ResourceManager resources = new("PDFMover.Languages.lng", typeof(PasswordForm).Assembly);

                Text = resources.GetString("f5_ThisForm_Text");
                label.Text = resources.GetString("f5_Label_Text");
                buttonCancel.Text = resources.GetString("_ButtonCancel_Text");
            }
            catch (MissingManifestResourceException)
            {
                _ = MessageBox.Show(
                    $"Die Sprachdatei ist nicht aktuell oder fehlerhaft." +
                    $"\n" +
                    $"Es wird empfohlen, PDFMover neu zu installieren." +
                    $"\n" +
                    $"Führen Sie hierzu das Installationsprogramm aus.",
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The box starts masked with the eyeShow image and accepts at most 256 characters. Enter
        /// and Esc trigger OK and Cancel through AcceptButton and CancelButton. With a manual start
        /// position, the form opens at its Location value.
        /// </summary>
        private void InitializeComponent()
        {
            label = new Label();
            pwdTextBox = new TextBox();
            buttonCancel = new Button();
            buttonOK = new Button();
            btnShowHide = new Button();
            panel = new Panel();
            SuspendLayout();

            label.AutoSize = true;
            label.BackColor = SystemColors.ControlLightLight;
            label.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            label.Location = new Point(15, 17);
            label.Margin = new Padding(4, 0, 4, 0);
            label.Name = "label";
            label.Size = new Size(359, 19);
            label.TabIndex = 0;
            label.Text = "This document is password protected. Enter its password.";

            pwdTextBox.BorderStyle = BorderStyle.FixedSingle;
            pwdTextBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            pwdTextBox.Location = new Point(15, 54);
            pwdTextBox.Margin = new Padding(4, 3, 4, 3);
            pwdTextBox.MaxLength = 256;
            pwdTextBox.Name = "pwdTextBox";
            pwdTextBox.PlaceholderText = " Enter Password...";
            pwdTextBox.Size = new Size(331, 25);
            pwdTextBox.TabIndex = 1;
            pwdTextBox.UseSystemPasswordChar = true;
            pwdTextBox.KeyPress += PwdTextBox_KeyPress;

            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            buttonCancel.Location = new Point(271, 125);
            buttonCancel.Margin = new Padding(4, 3, 4, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(105, 33);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;

            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            buttonOK.Location = new Point(158, 125);
            buttonOK.Margin = new Padding(4, 3, 4, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(105, 33);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;

            btnShowHide.FlatAppearance.MouseDownBackColor = SystemColors.ControlDarkDark;
            btnShowHide.FlatAppearance.MouseOverBackColor = SystemColors.ControlDark;
            btnShowHide.FlatStyle = FlatStyle.Flat;
            btnShowHide.Image = eyeShow;
            btnShowHide.Location = new Point(345, 54);
            btnShowHide.Name = "btnShowHide";
            btnShowHide.Size = new Size(31, 25);
            btnShowHide.TabIndex = 4;
            btnShowHide.UseVisualStyleBackColor = true;
            btnShowHide.Click += BtnShowHide_Click;

            panel.BackColor = SystemColors.ControlLightLight;
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(389, 118);
            panel.TabIndex = 5;

            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(389, 171);
            Controls.Add(btnShowHide);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(pwdTextBox);
            Controls.Add(label);
            Controls.Add(panel);
            Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PasswordForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Password required";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
