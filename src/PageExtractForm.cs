/*
 * Shows a dialog where the user picks a page range and two extraction options, and exposes the
 * choices through read-only properties that the caller reads after the dialog closes. The
 * constructor sets the UI culture and builds the controls. It then fills the range from the
 * current page and page count and, when a language code is given, replaces the designer texts with
 * translated ones. The number boxes' ValueChanged handlers keep the start page from passing the
 * end page. The Shown handler fills the warning label only when the caller reported bookmarks.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace PDFMover
{
    public class PageExtractForm : Form
    {
        /// <summary>
        /// Set once from the constructor argument and read only when the form is shown.
        /// </summary>
        readonly bool bookMarks;
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblEnd;
        private Label lblFrom;
        private Label lblPageCount;
        private CheckBox chkBoxSeparatePage;
        private CheckBox chkBoxDeletePage;
        private NumericUpDown numUpDnPagesEnd;
        private Label bookmarkLabel;
        private NumericUpDown numUpDnPagesStart;

        /// <summary>
        /// Box values are decimals cut to int; both boxes are bounded below by 1 and above by at
        /// most 1000000, so the cast fits.
        /// </summary>
        public int PageStart => (int)numUpDnPagesStart.Value;
        public int PageEnd => (int)numUpDnPagesEnd.Value;
        public bool SeparatePage => chkBoxSeparatePage.Checked;
        public bool DeletePage => chkBoxDeletePage.Checked;
        /// <summary>
        /// English default; SetTextFromResource may replace it before the Shown handler copies it
        /// to the label.
        /// </summary>
        string labelBookmarksWarning = "This document contains bookmarks." +
                                       " " +
                                       "PDFMover cannot export them to a new file.";

        public PageExtractForm(int currentPage, int pageCount, bool bookMarkInfo, string languageCode)
        {
            if (!string.IsNullOrEmpty(languageCode))
            {
                // Set before SetTextFromResource so the resource lookups pick this culture; it
                // stays set on the calling thread afterwards.
                Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(languageCode);
            }
            InitializeComponent();
            // Caps the end box at the page count. Setting Value then fires
            // NumUpDnPagesEnd_ValueChanged, which copies the start value (still 1) into the end
            // box's Minimum.
            numUpDnPagesEnd.Maximum = pageCount;
            numUpDnPagesEnd.Value = pageCount;
            // A current page beyond the end is pulled back by NumUpDnPagesStart_ValueChanged; with
            // 10 pages and current page 4 the range starts as 4 to 10.
            numUpDnPagesStart.Value = currentPage;
            lblPageCount.Text = pageCount.ToString();
            bookMarks = bookMarkInfo;
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();
            }
        }

        private void PageExtractForm_Shown(object sender, EventArgs e)
        {
            if (bookMarks)
            {
                bookmarkLabel.Text = labelBookmarksWarning;
            }
        }

        /// <summary>
        /// If the start is raised past the end, it is set back to the end: end 7 and a typed start
        /// of 9 give start 7.
        /// </summary>
        private void NumUpDnPagesStart_ValueChanged(object sender, EventArgs e)
        {
            if (numUpDnPagesStart.Value > numUpDnPagesEnd.Value) numUpDnPagesStart.Value = numUpDnPagesEnd.Value;
        }
        /// <summary>
        /// Makes the start the end box's lower bound; NumericUpDown raises a value below a new
        /// Minimum, so the end cannot stay below the start.
        /// </summary>
        private void NumUpDnPagesEnd_ValueChanged(object sender, EventArgs e)
        {
            numUpDnPagesEnd.Minimum = numUpDnPagesStart.Value;
        }
        /// <summary>
        /// Selecting all text on focus or click lets a typed number replace the old one.
        /// </summary>
        private void NumUpDnPagesStart_Enter(object sender, EventArgs e)
        {
            numUpDnPagesStart.Select(0, numUpDnPagesStart.Text.Length);
        }
        private void NumUpDnPagesEnd_Enter(object sender, EventArgs e)
        {
            numUpDnPagesEnd.Select(0, numUpDnPagesEnd.Text.Length);
        }
        private void NumUpDnPagesStart_Click(object sender, EventArgs e)
        {
            numUpDnPagesStart.Select(0, numUpDnPagesStart.Text.Length);
        }
        private void NumUpDnPagesEnd_Click(object sender, EventArgs e)
        {
            numUpDnPagesEnd.Select(0, numUpDnPagesEnd.Text.Length);
        }

        /// <summary>
        /// If the resource is missing, a fixed error message is shown and any texts not yet
        /// assigned keep their designer values.
        /// </summary>
        private void SetTextFromResource()
        {
            try
            {
                ResourceManager resources = new("PDFMover.Languages.lng", typeof(PageExtractForm).Assembly);

                chkBoxSeparatePage.Text = resources.GetString("f4_CheckBoxSeparateFiles_Text");
                chkBoxDeletePage.Text = resources.GetString("f4_CheckBoxDeletePages_Text");
                Text = resources.GetString("f4_ThisText_Text");
                labelBookmarksWarning = resources.GetString("f4_LabelBookmarksWarning");
                btnCancel.Text = resources.GetString("_ButtonCancel_Text");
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

        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            lblEnd = new Label();
            lblFrom = new Label();
            lblPageCount = new Label();
            chkBoxSeparatePage = new CheckBox();
            chkBoxDeletePage = new CheckBox();
            numUpDnPagesEnd = new NumericUpDown();
            bookmarkLabel = new Label();
            numUpDnPagesStart = new NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)numUpDnPagesEnd).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numUpDnPagesStart).BeginInit();
            SuspendLayout();

            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            btnOK.Location = new Point(70, 155);
            btnOK.Margin = new Padding(4, 3, 4, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(105, 29);
            btnOK.TabIndex = 4;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            btnCancel.Location = new Point(182, 155);
            btnCancel.Margin = new Padding(4, 3, 4, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(105, 29);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;

            lblEnd.AutoSize = true;
            lblEnd.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lblEnd.Location = new Point(100, 16);
            lblEnd.Margin = new Padding(4, 0, 4, 0);
            lblEnd.Name = "lblEnd";
            lblEnd.Size = new Size(13, 15);
            lblEnd.TabIndex = 7;
            lblEnd.Text = "–";

            lblFrom.AutoSize = true;
            lblFrom.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            lblFrom.Location = new Point(205, 16);
            lblFrom.Margin = new Padding(4, 0, 4, 0);
            lblFrom.Name = "lblFrom";
            lblFrom.Size = new Size(12, 15);
            lblFrom.TabIndex = 8;
            lblFrom.Text = "/";

            lblPageCount.AutoSize = true;
            lblPageCount.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            lblPageCount.Location = new Point(226, 16);
            lblPageCount.Margin = new Padding(4, 0, 4, 0);
            lblPageCount.Name = "lblPageCount";
            lblPageCount.Size = new Size(14, 15);
            lblPageCount.TabIndex = 9;
            lblPageCount.Text = "1";

            chkBoxSeparatePage.AutoSize = true;
            chkBoxSeparatePage.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            chkBoxSeparatePage.Location = new Point(18, 52);
            chkBoxSeparatePage.Margin = new Padding(4, 3, 4, 3);
            chkBoxSeparatePage.Name = "chkBoxSeparatePage";
            chkBoxSeparatePage.Size = new Size(181, 19);
            chkBoxSeparatePage.TabIndex = 2;
            chkBoxSeparatePage.Text = "Extract pages as separate files";
            chkBoxSeparatePage.UseVisualStyleBackColor = true;

            chkBoxDeletePage.AutoSize = true;
            chkBoxDeletePage.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            chkBoxDeletePage.Location = new Point(18, 82);
            chkBoxDeletePage.Margin = new Padding(4, 3, 4, 3);
            chkBoxDeletePage.Name = "chkBoxDeletePage";
            chkBoxDeletePage.Size = new Size(176, 19);
            chkBoxDeletePage.TabIndex = 3;
            chkBoxDeletePage.Text = "Delete pages after extracting";
            chkBoxDeletePage.UseVisualStyleBackColor = true;

            numUpDnPagesEnd.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            numUpDnPagesEnd.Location = new Point(122, 14);
            numUpDnPagesEnd.Margin = new Padding(4, 3, 4, 3);
            numUpDnPagesEnd.Maximum = 1000000M;
            numUpDnPagesEnd.Minimum = 1M;
            numUpDnPagesEnd.Name = "numUpDnPagesEnd";
            numUpDnPagesEnd.Size = new Size(76, 23);
            numUpDnPagesEnd.TabIndex = 1;
            numUpDnPagesEnd.Value = 1M;
            numUpDnPagesEnd.ValueChanged += NumUpDnPagesEnd_ValueChanged;
            numUpDnPagesEnd.Click += NumUpDnPagesEnd_Click;
            numUpDnPagesEnd.Enter += NumUpDnPagesEnd_Enter;

            bookmarkLabel.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            bookmarkLabel.Location = new Point(18, 112);
            bookmarkLabel.Margin = new Padding(4, 0, 4, 0);
            bookmarkLabel.Name = "bookmarkLabel";
            bookmarkLabel.Size = new Size(276, 33);
            bookmarkLabel.TabIndex = 10;

            numUpDnPagesStart.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point);
            numUpDnPagesStart.Location = new Point(18, 14);
            numUpDnPagesStart.Margin = new Padding(4, 3, 4, 3);
            numUpDnPagesStart.Maximum = 1000000M;
            numUpDnPagesStart.Minimum = 1M;
            numUpDnPagesStart.Name = "numUpDnPagesStart";
            numUpDnPagesStart.Size = new Size(76, 23);
            numUpDnPagesStart.TabIndex = 0;
            numUpDnPagesStart.Value = 1M;
            numUpDnPagesStart.ValueChanged += NumUpDnPagesStart_ValueChanged;
            numUpDnPagesStart.Click += NumUpDnPagesStart_Click;
            numUpDnPagesStart.Enter += NumUpDnPagesStart_Enter;

            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(299, 197);
            Controls.Add(numUpDnPagesStart);
            Controls.Add(bookmarkLabel);
            Controls.Add(numUpDnPagesEnd);
            Controls.Add(chkBoxDeletePage);
            Controls.Add(chkBoxSeparatePage);
            Controls.Add(lblPageCount);
            Controls.Add(lblFrom);
            Controls.Add(lblEnd);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PageExtractForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Extract pages to new file";
            Shown += PageExtractForm_Shown;
            ((System.ComponentModel.ISupportInitialize)numUpDnPagesEnd).EndInit();
            ((System.ComponentModel.ISupportInitialize)numUpDnPagesStart).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
