/*
 * Shows a modal dialog that asks for a password and checks it before the dialog may close with OK.
 * The constructor sets the UI culture, builds the controls, then replaces their designer texts
 * with localized strings. Closing with OK triggers the checks in ProtectForm_FormClosing. A
 * password that passes them still has to be re-entered in ConfirmPasswordForm, which receives the
 * stored language code. The caller reads the result through Password.
 */
using System.Globalization;
using System.Resources;

using PDFMover.Classes;

namespace PDFMover;

public class ProtectForm : Form
{
    private System.ComponentModel.IContainer components;
    private TextBox textBox;
    private Label lblPassword;
    private Label labelDescription;
    private Button btnSave;
    private Button btnCancel;
    private Label labelComments;
    private Label labelError;
    private Button btnShowHide;
    private Panel panel1;
    /// <summary>
    /// Kept only so ConfirmPasswordForm can be opened in the same language.
    /// </summary>
    private readonly string lngCode;
    public string Password
    {
        get => textBox.Text;
        set => textBox.Text = value;
    }

    public ProtectForm(string languageCode)
    {
        // The culture is set before InitializeComponent so controls are built under it. An empty
        // or null code keeps the designer's English texts.
        if (!string.IsNullOrEmpty(languageCode))
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
        }
        InitializeComponent();
        if (!string.IsNullOrEmpty(languageCode))
        {
            SetTextFromResource();
        }
        lngCode = languageCode;
    }

    /// <summary>
    /// Typing a space is suppressed and toggles the mask instead, so a space can never enter the
    /// text by keyboard.
    /// </summary>
    private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == ' ')
        {
            e.Handled = true;
            BtnShowHide_Click(null, null);
        }
    }

    private void ProtectForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only OK closes are checked, so Cancel or Escape close without validation. Setting
        // e.Cancel keeps the dialog open with the entered text.
        if (DialogResult == DialogResult.OK)
        {
            if (textBox.Text.Length < 6)
            {
                textBox.SelectionStart = textBox.Text.Length;
                labelError.Text = "at least 6 characters";
                DialogResult = DialogResult.None;
                e.Cancel = true;
                textBox.Focus();
            }
            else if (textBox.Text.Contains(' '))
            {
                labelError.Text = "no spaces allowed";
                e.Cancel = true;
                textBox.Focus();
            }
            else if (textBox.Text.All(ch => ch == textBox.Text[0]))
            {
                labelError.Text = " all characters same";
                e.Cancel = true;
                textBox.Focus();
            }
            else
            {
                using var confirmPasswordForm = new ConfirmPasswordForm(textBox.Text, lngCode);
                // Cancelling the confirmation returns to this dialog instead of closing it.
                if (confirmPasswordForm.ShowDialog() == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    textBox.Focus();
                }
            }
        }
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        // Text margins are applied once the native handle exists, since the messages need a real
        // window.
        NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x1, 6);
        NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x2, 196608);
    }

    private void SetTextFromResource()
    {
        try
        {
            // If the resource set is missing, an error box is shown and any texts assigned before
            // the failure are kept.
            var rm = new ResourceManager("PDFMover.Languages.lng", typeof(PasswordForm).Assembly);

            Text = rm.GetString("fP_ThisForm_Text");
            labelDescription.Text = rm.GetString("fP_Description_Text");
            lblPassword.Text = rm.GetString("fP_LabelPassword_Text");
            labelComments.Text = rm.GetString("fP_Comments_Text");
            btnCancel.Text = rm.GetString("_ButtonCancel_Text");
            btnSave.Text = rm.GetString("fP_ButtonConfirm_Text");
        }
        catch (MissingManifestResourceException)
        {
            MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen," +
                " PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.",
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void BtnShowHide_Click(object sender, EventArgs e)
    {
        if (textBox.UseSystemPasswordChar)
        {
            textBox.UseSystemPasswordChar = false;
            btnShowHide.Image = Properties.Resources.eyeHide;
            // The same margin messages as in OnHandleCreated are sent again after each mask
            // switch.
            NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x1, 6);
            NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x2, 196608);
        }
        else
        {
            textBox.UseSystemPasswordChar = true;
            btnShowHide.Image = Properties.Resources.eyeShow;
            NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x1, 6);
            NativeMethods.SendMessage(textBox.Handle, NativeMethods.EM_SETMARGINS, 0x2, 196608);
        }
        textBox.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The Save button has DialogResult OK and is the AcceptButton, so both a click and Enter run
    /// the closing checks. MaxLength limits input to 32 characters.
    /// </summary>
    private void InitializeComponent()
    {
        textBox = new TextBox();
        lblPassword = new Label();
        labelDescription = new Label();
        btnSave = new Button();
        btnCancel = new Button();
        labelComments = new Label();
        labelError = new Label();
        btnShowHide = new Button();
        panel1 = new Panel();
        SuspendLayout();
        // 
        // textBox
        // 
        textBox.BorderStyle = BorderStyle.FixedSingle;
        textBox.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        textBox.Location = new Point(106, 46);
        textBox.MaxLength = 32;
        textBox.Name = "textBox";
        textBox.Size = new Size(215, 25);
        textBox.TabIndex = 0;
        textBox.UseSystemPasswordChar = true;
        textBox.KeyPress += TextBox_KeyPress;
        // 
        // lblPassword
        // 
        lblPassword.AutoSize = true;
        lblPassword.BackColor = SystemColors.ControlLightLight;
        lblPassword.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        lblPassword.Location = new Point(12, 50);
        lblPassword.Name = "lblPassword";
        lblPassword.Size = new Size(70, 19);
        lblPassword.TabIndex = 5;
        lblPassword.Text = "Password:";
        // 
        // labelDescription
        // 
        labelDescription.AutoSize = true;
        labelDescription.BackColor = SystemColors.ControlLightLight;
        labelDescription.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        labelDescription.Location = new Point(12, 10);
        labelDescription.Name = "labelDescription";
        labelDescription.Size = new Size(364, 19);
        labelDescription.TabIndex = 4;
        labelDescription.Text = "Create a password that is required to open the document.";
        // 
        // btnSave
        // 
        btnSave.DialogResult = DialogResult.OK;
        btnSave.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        btnSave.Location = new Point(233, 162);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(126, 28);
        btnSave.TabIndex = 2;
        btnSave.Text = "Confirm";
        btnSave.UseVisualStyleBackColor = true;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        btnCancel.Location = new Point(365, 162);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(126, 28);
        btnCancel.TabIndex = 3;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // labelComments
        // 
        labelComments.AutoSize = true;
        labelComments.BackColor = SystemColors.ControlLightLight;
        labelComments.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        labelComments.Location = new Point(12, 97);
        labelComments.Name = "labelComments";
        labelComments.Size = new Size(483, 38);
        labelComments.TabIndex = 6;
        labelComments.Text = "All contents of the document will be encrypted. Encryption Level: 256-bit AES\r\nThis setting will not be applied to the document until you save the document.";
        // 
        // labelError
        // 
        labelError.BackColor = SystemColors.ControlLightLight;
        labelError.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        labelError.ForeColor = Color.Red;
        labelError.Location = new Point(357, 49);
        labelError.Name = "labelError";
        labelError.Size = new Size(138, 28);
        labelError.TabIndex = 8;
        // 
        // btnShowHide
        // 
        btnShowHide.FlatAppearance.MouseDownBackColor = SystemColors.ControlDarkDark;
        btnShowHide.FlatAppearance.MouseOverBackColor = SystemColors.ControlDark;
        btnShowHide.FlatStyle = FlatStyle.Flat;
        btnShowHide.Image = Properties.Resources.eyeShow;
        btnShowHide.Location = new Point(320, 46);
        btnShowHide.Name = "btnShowHide";
        btnShowHide.Size = new Size(31, 25);
        btnShowHide.TabIndex = 1;
        btnShowHide.UseVisualStyleBackColor = true;
        btnShowHide.Click += BtnShowHide_Click;
        //
        // panel1
        //
        panel1.BackColor = SystemColors.ControlLightLight;
        panel1.Dock = DockStyle.Top;
        panel1.Location = new Point(0, 0);
        panel1.Name = "panel1";
        panel1.Size = new Size(501, 155);
        panel1.TabIndex = 10;
        // 
        // ProtectForm
        // 
        AcceptButton = btnSave;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(501, 205);
        Controls.Add(btnShowHide);
        Controls.Add(labelError);
        Controls.Add(labelComments);
        Controls.Add(btnSave);
        Controls.Add(btnCancel);
        Controls.Add(labelDescription);
        Controls.Add(lblPassword);
        Controls.Add(textBox);
        Controls.Add(panel1);
        Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ProtectForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
        Text = "Password Security";
        FormClosing += ProtectForm_FormClosing;
        ResumeLayout(false);
        PerformLayout();
    }
}
