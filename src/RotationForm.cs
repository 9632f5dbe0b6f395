/*
 * Shows a modal dialog that asks which pages to rotate (the current page or a start–end range) and
 * by what angle, and exposes the choices as read-only properties for the caller to read after it
 * closes. The constructor can switch the UI culture, builds the controls, fills the range from the
 * caller's numbers, makes a double-click on an angle button confirm the dialog, and loads
 * localized captions. The two spin boxes adjust each other so the start stays no greater than the
 * end. The window can be dragged by its body.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;
using System;
using System.Windows.Forms;

namespace PDFMover
{
    public partial class RotationForm : Form
    {
        /// <summary>
        /// The angle buttons share one group box, so checking one clears the others; rbNormal and
        /// rbCurrentPage start checked.
        /// </summary>
        public bool CurrPage => rbCurrentPage.Checked;
        public int PageStart => (int)numStart.Value;
        public int PageEnd => (int)numEnd.Value;
        public bool RotateNull => rbNormal.Checked;
        public bool Rotate90 => rb90Deg.Checked;
        public bool Rotate180 => rb180Deg.Checked;
        public bool Rotate270 => rb270Deg.Checked;

        public RotationForm(int currPage, int pageCount, string? languageCode)
        {
            // The culture is set on the current thread, so it also applies to anything else that
            // thread shows later, and SetTextFromResource uses it to look up captions.
            if (!string.IsNullOrEmpty(languageCode)) // falls Sprachdatei vorhanden ist, alternativ Englisch
            {
                // Sprache der aktuellen Kultur auf den vom Benutzer null gewählten Wert einstellen
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
            }
            InitializeComponent();
            // https://www.c-sharperror.com/question/20417/
            numEnd.Maximum = pageCount;
            numEnd.Value = pageCount;
            // This fires NumStart_ValueChanged, which clamps the start to the end; for example,
            // currPage 12 with pageCount 10 leaves the start at 10.
            numStart.Value = currPage;
            // https://stackoverflow.com/a/31487298
            var setStyle = typeof(RadioButton).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
            if (setStyle != null)
            {
                setStyle.Invoke(rbNormal, new object[] { ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true });
                setStyle.Invoke(rb90Deg, new object[] { ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true });
                setStyle.Invoke(rb180Deg, new object[] { ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true });
                setStyle.Invoke(rb270Deg, new object[] { ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true });
            }
            rbNormal.MouseDoubleClick += new MouseEventHandler(RadioButton_MouseDoubleClick);
            rb90Deg.MouseDoubleClick += new MouseEventHandler(RadioButton_MouseDoubleClick);
            rb180Deg.MouseDoubleClick += new MouseEventHandler(RadioButton_MouseDoubleClick);
            rb270Deg.MouseDoubleClick += new MouseEventHandler(RadioButton_MouseDoubleClick);
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();
            }
        }
        /// <summary>
        /// The first click of the double-click has already checked the button, so the caller reads
        /// the chosen angle from the properties.
        /// </summary>
        private void RadioButton_MouseDoubleClick(object? sender, MouseEventArgs e) // Auswahl + OK bei Doppelklick
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NumStart_ValueChanged(object? sender, EventArgs e)
        {
            // Setting Value raises ValueChanged again, but then the values are equal and the
            // handler stops.
            if (numStart.Value > numEnd.Value)
            {
                numStart.Value = numEnd.Value;
            }
        }

        /// <summary>
        /// Each time the end changes, its lower limit moves up to the start, so the end cannot be
        /// spun below the start. A change to the start alone does not update this limit.
        /// </summary>
        private void NumEnd_ValueChanged(object? sender, EventArgs e) => numEnd.Minimum = numStart.Value;

        private void NumStart_Enter(object? sender, EventArgs e)
        {
            rbPageRange.Checked = true; // auch reagieren, wenn über Tastatur in das Feld gesprungen wird
            // The whole text is selected so that typing replaces it.
            numStart.Select(0, numStart.Text.Length);
        }
        private void NumEnd_Enter(object? sender, EventArgs e)
        {
            rbPageRange.Checked = true; // auch reagieren, wenn über Tastatur in das Feld gesprungen wird
            numEnd.Select(0, numEnd.Text.Length);
        }
        private void NumStart_Click(object? sender, EventArgs e) => numStart.Select(0, numStart.Text.Length);
        private void NumEnd_Click(object? sender, EventArgs e) => numEnd.Select(0, numEnd.Text.Length);
        private void BtnCancel_Click(object? sender, EventArgs e) => Close();
        /// <summary>
        /// The button's DialogResult is already OK, so Close only ends the modal loop.
        /// </summary>
        private void BtnOK_Click(object? sender, EventArgs e) => Close();

        protected override void WndProc(ref Message m)
        { // https://stackoverflow.com/a/65993522/
            const int WM_NCHITTEST = 0x0084;
            const int HTCLIENT = 0x1, HTCAPTION = 0x2;
            // After the default hit test, any point in the client area is reported as the caption,
            // so Windows drags the window from there. Child controls get their own hit tests, so
            // they still work.
            base.WndProc(ref m);
            if (m.Msg == WM_NCHITTEST && (int)m.Result == HTCLIENT)
                m.Result = (IntPtr)HTCAPTION;
        }
        private void SetTextFromResource() //Alle Steuerelemente examinieren und ggf. Text setzen
        {
            try
            {
                // The exception is thrown by the first GetString, so in that case every caption
                // keeps its designer text.
                ResourceManager rm = new ResourceManager("PDFMover.Languages.lng", typeof(PageExtractForm).Assembly); // Sprachdateiname!
                this.gbSelectPage.Text = rm.GetString("fR_GroupBox_Page");
                this.rbCurrentPage.Text = rm.GetString("fR_CurrentPage_Text");
                this.rbPageRange.Text = rm.GetString("fR_PageRange_Text");
                this.gbRotationAngle.Text = rm.GetString("fR_GroupBox_Rotation");
                this.rbNormal.Text = rm.GetString("fR_RotationNormal_Text");
                this.rb90Deg.Text = rm.GetString("fR_Rotation90_Text");
                this.rb180Deg.Text = rm.GetString("fR_Rotation180_Text");
                this.rb270Deg.Text = rm.GetString("fR_Rotation270_Text");
                this.btnOK.Text = rm.GetString("_ButtonOK_Text");
                this.btnCancel.Text = rm.GetString("_ButtonCancel_Text");
            }
            catch (MissingManifestResourceException)
            {
                // The German message tells the user that the language file is outdated or faulty
                // and advises running the installer again.
                MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft." +
                    "\nEs wird empfohlen, PDFMover neu zu installieren." +
                    "\nFühren Sie hierzu das Installationsprogramm aus.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
