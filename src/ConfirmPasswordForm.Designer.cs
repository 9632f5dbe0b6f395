using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PDFMover
{
    partial class ConfirmPasswordForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnShowHide = new Button();
            buttonOK = new Button();
            buttonCancel = new Button();
            pwdTextBox = new TextBox();
            labelConfirm = new Label();
            panel = new Panel();
            labelMakeNote = new Label();
            panel.SuspendLayout();
            SuspendLayout();
            // 
            // btnShowHide
            // 
            btnShowHide.BackColor = SystemColors.Control;
            btnShowHide.FlatAppearance.MouseDownBackColor = SystemColors.ControlDarkDark;
            btnShowHide.FlatAppearance.MouseOverBackColor = SystemColors.ControlDark;
            btnShowHide.FlatStyle = FlatStyle.Flat;
            btnShowHide.Image = Properties.Resources.eyeShow;
            btnShowHide.ImeMode = ImeMode.NoControl;
            btnShowHide.Location = new Point(343, 48);
            btnShowHide.Name = "btnShowHide";
            btnShowHide.Size = new Size(31, 25);
            btnShowHide.TabIndex = 1;
            btnShowHide.UseVisualStyleBackColor = false;
            btnShowHide.Click += BtnShowHide_Click;
            // 
            // buttonOK
            // 
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            buttonOK.Location = new Point(156, 133);
            buttonOK.Margin = new Padding(4, 3, 4, 3);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(105, 33);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            buttonCancel.Location = new Point(269, 133);
            buttonCancel.Margin = new Padding(4, 3, 4, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(105, 33);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // pwdTextBox
            // 
            pwdTextBox.BorderStyle = BorderStyle.FixedSingle;
            pwdTextBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            pwdTextBox.Location = new Point(13, 48);
            pwdTextBox.Margin = new Padding(4, 3, 4, 3);
            pwdTextBox.MaxLength = 256;
            pwdTextBox.Name = "pwdTextBox";
            pwdTextBox.PlaceholderText = " Enter Password...";
            pwdTextBox.Size = new Size(331, 25);
            pwdTextBox.TabIndex = 0;
            pwdTextBox.UseSystemPasswordChar = true;
            pwdTextBox.KeyPress += PwdTextBox_KeyPress;
            // 
            // labelConfirm
            // 
            labelConfirm.BackColor = SystemColors.ControlLightLight;
            labelConfirm.Location = new Point(13, 12);
            labelConfirm.Name = "labelConfirm";
            labelConfirm.Size = new Size(361, 23);
            labelConfirm.TabIndex = 2;
            labelConfirm.Text = "Please confirm the Document Open Password.";
            // 
            // panel
            // 
            panel.BackColor = SystemColors.ControlLightLight;
            panel.Controls.Add(labelMakeNote);
            panel.Controls.Add(btnShowHide);
            panel.Controls.Add(labelConfirm);
            panel.Controls.Add(pwdTextBox);
            panel.Dock = DockStyle.Top;
            panel.Location = new Point(0, 0);
            panel.Name = "panel";
            panel.Size = new Size(387, 126);
            panel.TabIndex = 11;
            // 
            // labelMakeNote
            // 
            labelMakeNote.BackColor = SystemColors.ControlLightLight;
            labelMakeNote.Location = new Point(13, 85);
            labelMakeNote.Name = "labelMakeNote";
            labelMakeNote.Size = new Size(361, 23);
            labelMakeNote.TabIndex = 0;
            labelMakeNote.Text = "Now is a good time to note down the password.";
            labelMakeNote.TextAlign = ContentAlignment.TopRight;
            // 
            // ConfirmPasswordForm
            // 
            AcceptButton = buttonOK;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(387, 176);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Controls.Add(panel);
            Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmPasswordForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "PDFMover";
            FormClosing += ConfirmPasswordForm_FormClosing;
            Shown += ConfirmPasswordForm_Shown;
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        private Button btnShowHide;
        private Button buttonOK;
        private Button buttonCancel;
        private TextBox pwdTextBox;
        private Label labelConfirm;
        private Panel panel;
        private Label labelMakeNote;
    }
}
