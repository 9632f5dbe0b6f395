/*
 * Lets the user tick destinations in a checked list and confirm them with the Delete button, which
 * returns DialogResult.OK. The caller fills the list through FolderListBox before showing the
 * form; on Shown, checkList gets one false entry per item and from then on mirrors the check
 * states. Each ItemCheck updates that mirror, enabling Delete and None when something is checked
 * and All when something is unchecked. Ctrl+A and Ctrl+N reach the same select-all and clear-all
 * handlers as the buttons.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using static System.Reflection.Assembly;
using static System.Threading.Thread;

namespace PDFMover
{
    public partial class DeleteFolderForm : Form
    {
        public DeleteFolderForm(string languageCode)
        {
            if (!string.IsNullOrEmpty(languageCode))
            {
                CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
            }
            InitializeComponent();
            // Initial focus goes to the Close button rather than the list.
            ActiveControl = btnCancel;
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();
            }
        }

        /// <summary>
        /// Indexed by item position, so it needs an entry for every item before any check changes;
        /// it is filled only in the Shown handler.
        /// </summary>
        readonly List<bool> checkList = new();
        private void DeleteFolderForm_Shown(object sender, EventArgs e)
        {
            for (int i = 0; i < folderListBox.Items.Count; i++)
            {
                checkList.Add(false);
            }
        }

        private void FolderListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the list box applies the change, so the new state comes from
            // e.NewValue rather than from the list box.
            if (e.NewValue == CheckState.Checked)
            {
                checkList[e.Index] = true;
            }
            else
            {
                checkList[e.Index] = false;
            }
            // With three items and only the first checked the mirror is [true, false, false],
            // enabling Delete, None and All; once all three are checked, All is disabled.
            btnNone.Enabled = btnDelete.Enabled = checkList.Contains(true);
            btnAll.Enabled = checkList.Contains(false);
        }

        private void BtnAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < folderListBox.Items.Count; i++)
            {
                // Each call raises ItemCheck, so the mirror and button states update item by item;
                // by the end btnAll is disabled, and focus moves to Close.
                folderListBox.SetItemChecked(i, true);
            }
            btnCancel.Focus();
        }

        private void BtnNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < folderListBox.Items.Count; i++)
            {
                folderListBox.SetItemChecked(i, false);
            }
        }

        //  Keyboard shortcuts.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Handled at form level before the focused control sees the keys; returning true
            // consumes them, and Ctrl+A runs even while btnAll is disabled.
            switch (keyData)
            {
                //  Select all.
                case Keys.Control | Keys.A:
                    BtnAll_Click(null, null);
                    return true;
                //  Clear all.
                case Keys.Control | Keys.N:
                    BtnNone_Click(null, null);
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void SetTextFromResource()
        {
            try
            {
                // Uses the executing assembly and the same base name as the other forms; a missing
                // resource set shows the error box and leaves unassigned texts as designed.
                var sr = new ResourceManager("PDFMover.Languages.lng", GetExecutingAssembly());

                btnAll.Text = sr.GetString("f3_ButtonAll_Text");
                btnNone.Text = sr.GetString("f3_ButtonNone_Text");
                btnDelete.Text = sr.GetString("f3_ButtonDelete_Text");
                btnCancel.Text = sr.GetString("f3_ButtonCancel_Text");
                Text = sr.GetString("f3_ThisText_Text");
            }
            catch (MissingManifestResourceException)
            {
                _ = MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen, PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
