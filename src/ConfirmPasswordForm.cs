/*
 * Asks the user to type a password a second time and lets the dialog close with OK only when the
 * entry matches the one passed in. The constructor can switch the thread's UI culture and load
 * localized texts, then stores the expected password. An OK close goes through the FormClosing
 * check, which keeps the dialog open on a mismatch. The eye button or the Space key toggles
 * masking, and each toggle, like handle creation, resends the edit-control margin messages.
 */
using PDFMover.Classes;
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using static System.Reflection.Assembly;
using static System.Threading.Thread;

namespace PDFMover
{
    public partial class ConfirmPasswordForm : Form
    {
        private const uint EM_SETMARGINS = 0xD3;
        private const int EC_LEFTMARGIN = 1;
        private const int EC_RIGHTMARGIN = 2;
        private const int LEFTMARGINWIDTH = 6;
        /// <summary>
        /// EM_SETMARGINS reads the right margin from the high word of lParam, so 3 is shifted left
        /// 16 bits (3 &lt;&lt; 16 = 196608), while the left margin of 6 sits unshifted in the low
        /// word.
        /// </summary>
        private const int RIGHTMARGINWIDTH = 3 << 16;

        private readonly string passPhrase;
        public ConfirmPasswordForm(string passWord, string languageCode)
        {
            if (!string.IsNullOrEmpty(languageCode))
            {
                // Set before InitializeComponent and SetTextFromResource so the resource lookups
                // resolve against this culture; a null or empty code leaves the current culture
                // and the designer texts.
                CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
            }
            InitializeComponent();
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();
            }
            passPhrase = passWord;
            // Pointing the focus to the textbox
            pwdTextBox.Focus();
        }

        // Make sure the input of the confirmation password matches
        private void ConfirmPasswordForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is checked, so Cancel, Escape or the title-bar close go through
            // unchanged. The comparison is ordinal, so case counts: expected "Abc" and typed "abc"
            // cancel the close.
            if (DialogResult == DialogResult.OK && !pwdTextBox.Text.Equals(passPhrase, StringComparison.Ordinal))
            {
                // Cancelling keeps the dialog open, and the box is emptied and refocused so the
                // whole password is retyped.
                e.Cancel = true;
                Console.Beep();

                pwdTextBox.Clear();
                // Point the focus back to the textbox
                pwdTextBox.Focus();
            }
        }

        // Show and Hide for PasswordForm and ConfirmPasswordForm
        private void BtnShowHide_Click(object sender, EventArgs e)
        {
            // Both branches send the same margins as OnHandleCreated after changing the masking,
            // so the padding matches in either mode.
            if (pwdTextBox.UseSystemPasswordChar)
            {
                pwdTextBox.UseSystemPasswordChar = false;
                btnShowHide.Image = Properties.Resources.eyeHide;
                NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_LEFTMARGIN, LEFTMARGINWIDTH);
                NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_RIGHTMARGIN, RIGHTMARGINWIDTH);
                pwdTextBox.Focus();
            }
            else
            {
                pwdTextBox.UseSystemPasswordChar = true;
                btnShowHide.Image = Properties.Resources.eyeShow;
                NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_LEFTMARGIN, LEFTMARGINWIDTH);
                NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_RIGHTMARGIN, RIGHTMARGINWIDTH);
                pwdTextBox.Focus();
            }
        }

        // The Space key toggles show/hide instead of being typed
        private void PwdTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                // Marking the key handled keeps the space out of the text; the toggle is called
                // directly with null arguments, which it does not read.
                e.Handled = true;
                BtnShowHide_Click(null, null);
            }
        }

        // Make the Password textbox margins a little wider
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after the base handler, once the form's handle exists; EC_LEFTMARGIN takes its
            // width from the low word, EC_RIGHTMARGIN from the high word.
            NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_LEFTMARGIN, LEFTMARGINWIDTH);
            NativeMethods.SendMessage(pwdTextBox.Handle, EM_SETMARGINS, EC_RIGHTMARGIN, RIGHTMARGINWIDTH);
        }

        private void SetTextFromResource()
        {
            try
            {
                // Loads strings from the assembly that contains PasswordForm; if the resource set
                // cannot be found, the catch shows an error box and any text not yet assigned
                // keeps its designer value.
                var sr = new ResourceManager("PDFMover.Languages.lng", typeof(PasswordForm).Assembly);
                /*  This form's title.  */
                Text = sr.GetString("fW_ThisForm_Text");
                labelConfirm.Text = sr.GetString("fW_LabelConfirm_Text");
                labelMakeNote.Text = sr.GetString("fW_LabelMakeNote_Text");
                /*  Password.   */
                pwdTextBox.PlaceholderText = sr.GetString("fW_Placeholder_Text");
                /*  Buttons.    */
                buttonCancel.Text = sr.GetString("_ButtonCancel_Text");
                buttonOK.Text = sr.GetString("_ButtonOK_Text");
            }
            catch (MissingManifestResourceException)
            {
                _ = MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen, PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Pointing the focus to the textbox
        private void ConfirmPasswordForm_Shown(object sender, EventArgs e)
        {
            // Focus is set again once the form is visible, since the constructor's call runs
            // before the form is shown.
            pwdTextBox.Focus();
        }
    }
}
