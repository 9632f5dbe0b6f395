/*
 * Shows a dialog that collects options for inserting a page into the opened PDF: page format,
 * before or after, a reference page (first, last or a number), and an optional image file with its
 * resolution. The caller reads the choices through read-only properties, each taken straight from
 * the state of a radio button, the page number field or the text box. The constructor sets the UI
 * culture, builds the controls, limits the page number to the page count, and replaces the English
 * designer texts from the language resources when a language code is given. The first time the
 * text box names an existing file, the resolution buttons are enabled and 72 or 300 dpi is
 * preselected from the image's own horizontal resolution.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace PDFMover
{
    public class BlankPageForm : Form
    {
        #region Eigenschaften

        /// <summary>
        /// Speichert die Seitengröße der einzufügenden Seite.
        /// </summary>  
        public bool DinA4Format
        {
            // False means letter size, because the DIN A4 and letter buttons are the only two
            // radio buttons in formatGroupBox.
            get { return dinA4RadioButton.Checked; }
        }

        /// <summary>
        /// Speichert die Einfügeposition der einzufügenden Seite.
        /// </summary>  
        public bool AfterLocation
        {
            // False means before, because panel1 holds only the after and before buttons.
            get { return afterRadioButton.Checked; }
        }

        /// <summary>
        /// Speichert die erste Seite als Referenzpunkt.
        /// </summary>  
        public bool FirstPage
        {
            // When both this and SelectPage are false, the last-page button is checked, since
            // panel2 holds exactly these three radio buttons.
            get { return firstRadioButton.Checked; }
        }

        /// <summary>
        /// Speichert die Checkbox Page.
        /// </summary>  
        public bool SelectPage
        {
            get { return pageRadioButton.Checked; }
        }

        /// <summary>
        /// Speichert die Referenzseite.
        /// </summary>  
        public int PageUpDn
        {
            // The value stays between Minimum (1) and Maximum (the page count); the first and last
            // handlers also write it, so it holds the reference page whichever of the three
            // buttons is chosen.
            get { return (int)numUpDnPage.Value; }
        }

        /// <summary>
        /// Speichert den absoluten Pfad der Bilddatei.
        /// </summary>  
        public string ImagePath
        {
            // Returns the raw text, which may be empty or name a missing file; it is not checked
            // here.
            get { return textBox.Text; }
        }

        /// <summary>
        /// Gibt die gewählte Auflösung des mitgelieferten Bildes zurück.
        /// </summary>  
        public int ImageRes
        {
            get
            {
                // 300 for print, 72 for screen, otherwise 150. Because the 150 button is checked
                // in the designer, the result is 150 when no image was chosen and the buttons are
                // still disabled.
                return radioBtnResPrint.Checked ? 300 : radioBtnResScreen.Checked ? 72 : 150;
            }
        }

        /// <summary>
        /// Im Konstruktor wird das aktuelle Pdf-Verzeichnis übernommen, sowie die aktuell eingestellte Seite.
        /// Wird das Bilderfenster übernommen wird die gewählte Bilddatei und der Seitenindex weitergegeben.
        /// Die Textboxen des Fensters werden gemäß der aktuellen Sprache gefüllt.
        /// </summary>
        /// <param name="currentDir">Nimmt das Pdf-Verzeichnis entgegen.</param>
        /// <param name="currentPage">Nimmt die aktuelle Seite entgegen.</param>
        /// <param name="pageCount">Nimmt die in der geöffneten Datei befindlichen Seitezahl entgegen.</param>
        /// <param name="languageCode">Nimmt den Kode der aktuellen Sprach-Ressource entgegen.</param> 
        public BlankPageForm(string currentDir, int currentPage, int pageCount, string languageCode)
        {
            if (!string.IsNullOrEmpty(languageCode))
            {
                // This changes the UI culture of the calling thread, and the change stays after
                // the dialog closes. The GetString calls in SetTextFromResource resolve against
                // this culture; an unknown code makes GetCultureInfo throw
                // CultureNotFoundException, which is not caught here.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);  // aktuelle Spachkultur übernehmen
            }
            // Every control used by the lines below is created here.
            InitializeComponent();  // unerlässlich

            // Eigenschaften setzen
            locationGroupBox.Enabled = pageCount > 0;  // bei geöffneter pdf-Datei aktiv
            // Maximum is set before Value, because a Value outside Minimum..Maximum raises
            // ArgumentOutOfRangeException; for example, pageCount 10 and currentPage 7 give the
            // range 1..10 with 7 shown.
            numUpDnPage.Maximum = pageCount;  // max. Seitenanzahl
            numUpDnPage.Value = currentPage;  // aktuelle Seite
            // The image dialog then opens in the folder of the current PDF.
            openFileDialog.InitialDirectory = currentDir;  // aktuell geöffnetes Verzeichnis
            // Without a language code, the English texts from InitializeComponent stay.
            if (!string.IsNullOrEmpty(languageCode))
            {
                SetTextFromResource();  // Texte übernehmen
            }
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Bei Wahl der letzten Seite wird diese in den NumericUpDown eingetragen.
        /// </summary>
        private void LastRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the button is checked and when it is unchecked; the
            // guard lets only checking write the value. For example, with 12 pages this writes 12.
            if (lastRadioButton.Checked)
            {
                numUpDnPage.Value = numUpDnPage.Maximum;  // letzte Seite übernehmen
            }
        }

        /// <summary>
        /// Bei Wahl der ersten Seite wird diese in den NumericUpDown eingetragen.
        /// </summary>
        private void FirstRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (firstRadioButton.Checked)
            {
                // Minimum is 1, as set in InitializeComponent.
                numUpDnPage.Value = numUpDnPage.Minimum;  // Seite 1 übernehmen
            }
        }

        /// <summary>
        /// Bei Mausklick wird der Inhalt des NumericUpDown markiert.
        /// </summary>
        private void NumUpDnPage_Click(object sender, EventArgs e)
        {
            // Selecting the whole text lets typing replace the old page number instead of adding
            // to it.
            numUpDnPage.Select(0, numUpDnPage.Text.Length);  // Eingabefeld markieren
        }

        /// <summary>
        /// Beim Eintritt in den NumericUpDown wird dessen Inhalt markiert.
        /// </summary>
        private void NumUpDnPage_Enter(object sender, EventArgs e)
        {
            // Same selection as on click, so reaching the field with the Tab key behaves the same
            // as clicking it.
            numUpDnPage.Select(0, numUpDnPage.Text.Length);  // Eingabefeld markieren
        }

        /// <summary>
        /// Der OpenFileDialog wird zur Auswahl eines Bildes geöffnet. 
        /// Im Anschluss daran wird der Focus auf den OK-Button gelegt.
        /// </summary>
        private void BtnOpenImageFile_Click(object sender, EventArgs e)
        {
            // Only a confirmed choice changes the text. Setting Text raises TextBox_TextChanged,
            // which can enable the resolution buttons.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = openFileDialog.FileName;  // gewählte Bilddatei in Textbox schreiben
                btnOK.Focus();  // Focus an OK-Button übergeben
            }
        }

        /// <summary>
        /// Bei Änderung des Textinhalts wird geprüft, ob die Bilddatei vorhanden ist.
        /// Reaktiviert die Options-Buttons wieder aktiviert und die voreingestellte Auflösung
        /// eingestellt, die das mitgelieferte Bild unverändert einfügt.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Control-Eigenschaften in radioBtnResPrint.Enabled wird einmalig verändert
            // Dadurch ist diese Methode nach der einmaligen Änderung wirkungslos geschaltet
            if (!radioBtnResPrint.Enabled && System.IO.File.Exists(textBox.Text))
            {
                // Wenn eine Bilddatei vorhanden ist, Control aktivieren
                radioBtnResPrint.Enabled = radioBtnRes150.Enabled = radioBtnResScreen.Enabled = lblResolution.Enabled =
                    textBox.Text.Length > 0;  // RadioButtons für Auflösung können gewählt werden

                // Aufgrund der Auflözung das annähernst geeignetste RadioButton aktivieren 
                System.Drawing.Image image = null;
                try
                {
                    // The image is loaded only to read its dpi. Image.FromFile throws
                    // OutOfMemoryException for a file that is not a valid image, so, for example,
                    // a renamed text file leaves the current resolution choice as it is; other
                    // exceptions are not caught.
                    image = System.Drawing.Image.FromFile(textBox.Text);
                }
                catch (OutOfMemoryException)
                {
                    // Keine lesbare Bilddatei: die vorgewählte Auflösung bleibt
                }
                if (image != null)
                {
                    // The float value is truncated, so 71.9 becomes 71 and counts as screen.
                    // Values from 73 to 299, for example 96, match neither branch and keep the
                    // current choice, which is 150 by default.
                    int currRes = (int)image.HorizontalResolution;
                    if (currRes <= 72)  // Auflösung des Bildes nicht veränder (Bildschirmgröße)
                    {
                        radioBtnResScreen.Checked = true;  // RadioButton für Auflösung zu 72 dpi einstellen
                    }
                    else if (currRes >= 300)
                    {
                        radioBtnResPrint.Checked = true;  // RadioButton Auflösung zu 300 dpi zuordnen
                    }
                    // GDI+ keeps the file locked while an image loaded with FromFile is open;
                    // disposing it releases the file.
                    image.Dispose();  // Bilddatei freigeben
                }
            }
        }

        /// <summary>
        /// Der OpenFileDialog wird gestartet. Im Anschluss daran wird der Focus auf den OK-Button gelegt.
        /// </summary>
        private void TextBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the text box does the same as the "..." button.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = openFileDialog.FileName;  // gewählte Bilddatei in Textbox schreiben
                btnOK.Focus();  // Focus an OK-Button übergeben
            }
        }

        #endregion

        #region Metoden

        /// <summary>
        /// Weist allen Textbausteinen des Fensters die aus der Lang-Datei
        /// stammenden Texte zu - gemäß der aktuell eingestellten Sprache.
        /// </summary>
        private void SetTextFromResource()
        {
            // Only MissingManifestResourceException is caught. Texts assigned before the failure
            // keep their new value, and the rest keep their designer text.
            try
            {
                // Containing Assembly lokalisieren
                Assembly assembly = typeof(PageExtractForm).Assembly;
                
                // ResourceManager initialisieren
                ResourceManager resources = new ResourceManager("PDFMover.Languages.lng", assembly);

                // Texte Container zuweisen
                Text = resources.GetString("fB_ThisText_Text");
                formatGroupBox.Text = resources.GetString("fB_FormatGroup_Text");
                locationGroupBox.Text = resources.GetString("fB_LocationGroup_Text");
                pageGroupBox.Text = resources.GetString("fB_ImageGroup_Text");
                dinA4RadioButton.Text = resources.GetString("fB_DinA4RadioBtn_Text");
                letterRadioButton.Text = resources.GetString("fB_LetterRadioBtn_Text");
                afterRadioButton.Text = resources.GetString("fB_AfterRadioBtn_Text");
                beforeRadioButton.Text = resources.GetString("fB_BeforeRadioBtn_Text");
                lastRadioButton.Text = resources.GetString("fB_LastRadioBtn_Text");
                firstRadioButton.Text = resources.GetString("fB_FirstRadioBtn_Text");
                pageRadioButton.Text = resources.GetString("fB_PageRadioBtn_Text");
                // btnOK and the resolution buttons are not translated and keep "OK" and their
                // numbers.
                btnCancel.Text = resources.GetString("_ButtonCancel_Text");
            }
            catch (Exception ex) when (ex is MissingManifestResourceException)
            {
                // This message is written directly in German, because the resources that would
                // hold a translated text are the ones that failed to load.
                MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen, PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.", Application.ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Auf den Nachfolgenden Code kann ohne Beachtung verzichtet werden
        /// <summary> Erforderliche Designervariable. </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here; the child
            // controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            locationGroupBox = new System.Windows.Forms.GroupBox();
            panel2 = new System.Windows.Forms.Panel();
            numUpDnPage = new System.Windows.Forms.NumericUpDown();
            firstRadioButton = new System.Windows.Forms.RadioButton();
            pageRadioButton = new System.Windows.Forms.RadioButton();
            lastRadioButton = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            beforeRadioButton = new System.Windows.Forms.RadioButton();
            afterRadioButton = new System.Windows.Forms.RadioButton();
            formatGroupBox = new System.Windows.Forms.GroupBox();
            letterRadioButton = new System.Windows.Forms.RadioButton();
            dinA4RadioButton = new System.Windows.Forms.RadioButton();
            pageGroupBox = new System.Windows.Forms.GroupBox();
            radioBtnRes150 = new System.Windows.Forms.RadioButton();
            lblResolution = new System.Windows.Forms.Label();
            radioBtnResPrint = new System.Windows.Forms.RadioButton();
            radioBtnResScreen = new System.Windows.Forms.RadioButton();
            btnOpenImageFile = new System.Windows.Forms.Button();
            textBox = new System.Windows.Forms.TextBox();
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            locationGroupBox.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnPage)).BeginInit();
            panel1.SuspendLayout();
            formatGroupBox.SuspendLayout();
            pageGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnCancel.Location = new System.Drawing.Point(109, 266);
            btnCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(93, 31);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnOK.Location = new System.Drawing.Point(13, 266);
            btnOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(88, 31);
            btnOK.TabIndex = 7;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            // 
            // locationGroupBox
            // 
            locationGroupBox.Controls.Add(panel2);
            locationGroupBox.Controls.Add(panel1);
            locationGroupBox.Location = new System.Drawing.Point(12, 70);
            locationGroupBox.Name = "locationGroupBox";
            locationGroupBox.Size = new System.Drawing.Size(189, 107);
            locationGroupBox.TabIndex = 8;
            locationGroupBox.TabStop = false;
            locationGroupBox.Text = "Location";
            // 
            // panel2
            // 
            panel2.Controls.Add(numUpDnPage);
            panel2.Controls.Add(firstRadioButton);
            panel2.Controls.Add(pageRadioButton);
            panel2.Controls.Add(lastRadioButton);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(3, 48);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(183, 56);
            panel2.TabIndex = 1;
            // 
            // numUpDnPage
            // 
            numUpDnPage.Font = new System.Drawing.Font("Segoe UI", 9F);
            numUpDnPage.Location = new System.Drawing.Point(99, 30);
            numUpDnPage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            numUpDnPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            numUpDnPage.Name = "numUpDnPage";
            numUpDnPage.Size = new System.Drawing.Size(76, 23);
            numUpDnPage.TabIndex = 3;
            numUpDnPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numUpDnPage.Click += NumUpDnPage_Click;
            numUpDnPage.Enter += NumUpDnPage_Enter;
            // 
            // firstRadioButton
            // 
            firstRadioButton.AutoSize = true;
            firstRadioButton.Location = new System.Drawing.Point(3, 3);
            firstRadioButton.Name = "firstRadioButton";
            firstRadioButton.Size = new System.Drawing.Size(47, 20);
            firstRadioButton.TabIndex = 0;
            firstRadioButton.Text = "First";
            firstRadioButton.UseVisualStyleBackColor = true;
            firstRadioButton.CheckedChanged += FirstRadioButton_CheckedChanged;
            // 
            // pageRadioButton
            // 
            pageRadioButton.AutoSize = true;
            pageRadioButton.Checked = true;
            pageRadioButton.Location = new System.Drawing.Point(3, 29);
            pageRadioButton.Name = "pageRadioButton";
            pageRadioButton.Size = new System.Drawing.Size(51, 20);
            pageRadioButton.TabIndex = 2;
            pageRadioButton.TabStop = true;
            pageRadioButton.Text = "Page";
            pageRadioButton.UseVisualStyleBackColor = true;
            // 
            // lastRadioButton
            // 
            lastRadioButton.AutoSize = true;
            lastRadioButton.Location = new System.Drawing.Point(99, 3);
            lastRadioButton.Name = "lastRadioButton";
            lastRadioButton.Size = new System.Drawing.Size(46, 20);
            lastRadioButton.TabIndex = 1;
            lastRadioButton.Text = "Last";
            lastRadioButton.UseVisualStyleBackColor = true;
            lastRadioButton.CheckedChanged += LastRadioButton_CheckedChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(beforeRadioButton);
            panel1.Controls.Add(afterRadioButton);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(3, 19);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(183, 30);
            panel1.TabIndex = 0;
            // 
            // beforeRadioButton
            // 
            beforeRadioButton.AutoSize = true;
            beforeRadioButton.Location = new System.Drawing.Point(99, 3);
            beforeRadioButton.Name = "beforeRadioButton";
            beforeRadioButton.Size = new System.Drawing.Size(59, 20);
            beforeRadioButton.TabIndex = 1;
            beforeRadioButton.Text = "Before";
            beforeRadioButton.UseVisualStyleBackColor = true;
            // 
            // afterRadioButton
            // 
            afterRadioButton.AutoSize = true;
            afterRadioButton.Checked = true;
            afterRadioButton.Location = new System.Drawing.Point(3, 3);
            afterRadioButton.Name = "afterRadioButton";
            afterRadioButton.Size = new System.Drawing.Size(51, 20);
            afterRadioButton.TabIndex = 0;
            afterRadioButton.TabStop = true;
            afterRadioButton.Text = "After";
            afterRadioButton.UseVisualStyleBackColor = true;
            // 
            // formatGroupBox
            // 
            formatGroupBox.Controls.Add(letterRadioButton);
            formatGroupBox.Controls.Add(dinA4RadioButton);
            formatGroupBox.Location = new System.Drawing.Point(12, 13);
            formatGroupBox.Name = "formatGroupBox";
            formatGroupBox.Size = new System.Drawing.Size(189, 51);
            formatGroupBox.TabIndex = 9;
            formatGroupBox.TabStop = false;
            formatGroupBox.Text = "Format";
            // 
            // letterRadioButton
            // 
            letterRadioButton.AutoSize = true;
            letterRadioButton.Location = new System.Drawing.Point(102, 23);
            letterRadioButton.Name = "letterRadioButton";
            letterRadioButton.Size = new System.Drawing.Size(78, 20);
            letterRadioButton.TabIndex = 1;
            letterRadioButton.Text = "Letter Size";
            letterRadioButton.UseVisualStyleBackColor = true;
            // 
            // dinA4RadioButton
            // 
            dinA4RadioButton.AutoSize = true;
            dinA4RadioButton.Checked = true;
            dinA4RadioButton.Location = new System.Drawing.Point(6, 23);
            dinA4RadioButton.Name = "dinA4RadioButton";
            dinA4RadioButton.Size = new System.Drawing.Size(62, 20);
            dinA4RadioButton.TabIndex = 0;
            dinA4RadioButton.TabStop = true;
            dinA4RadioButton.Text = "DIN A4";
            dinA4RadioButton.UseVisualStyleBackColor = true;
            // 
            // pageGroupBox
            // 
            pageGroupBox.Controls.Add(radioBtnRes150);
            pageGroupBox.Controls.Add(lblResolution);
            pageGroupBox.Controls.Add(radioBtnResPrint);
            pageGroupBox.Controls.Add(radioBtnResScreen);
            pageGroupBox.Controls.Add(btnOpenImageFile);
            pageGroupBox.Controls.Add(textBox);
            pageGroupBox.Location = new System.Drawing.Point(12, 183);
            pageGroupBox.Name = "pageGroupBox";
            pageGroupBox.Size = new System.Drawing.Size(189, 77);
            pageGroupBox.TabIndex = 9;
            pageGroupBox.TabStop = false;
            pageGroupBox.Text = "Insert Image";
            // 
            // radioBtnRes150
            // 
            radioBtnRes150.AutoSize = true;
            radioBtnRes150.Checked = true;
            radioBtnRes150.Enabled = false;
            radioBtnRes150.Location = new System.Drawing.Point(55, 51);
            radioBtnRes150.Name = "radioBtnRes150";
            radioBtnRes150.Size = new System.Drawing.Size(42, 20);
            radioBtnRes150.TabIndex = 5;
            radioBtnRes150.TabStop = true;
            radioBtnRes150.Text = "150";
            radioBtnRes150.UseVisualStyleBackColor = true;
            // 
            // lblResolution
            // 
            lblResolution.AutoSize = true;
            lblResolution.Enabled = false;
            lblResolution.Location = new System.Drawing.Point(156, 53);
            lblResolution.Name = "lblResolution";
            lblResolution.Size = new System.Drawing.Size(24, 16);
            lblResolution.TabIndex = 4;
            lblResolution.Text = "dpi";
            // 
            // radioBtnResPrint
            // 
            radioBtnResPrint.AutoSize = true;
            radioBtnResPrint.Enabled = false;
            radioBtnResPrint.Location = new System.Drawing.Point(106, 51);
            radioBtnResPrint.Name = "radioBtnResPrint";
            radioBtnResPrint.Size = new System.Drawing.Size(43, 20);
            radioBtnResPrint.TabIndex = 3;
            radioBtnResPrint.Text = "300";
            radioBtnResPrint.UseVisualStyleBackColor = true;
            // 
            // radioBtnResScreen
            // 
            radioBtnResScreen.AutoSize = true;
            radioBtnResScreen.Enabled = false;
            radioBtnResScreen.Location = new System.Drawing.Point(9, 51);
            radioBtnResScreen.Name = "radioBtnResScreen";
            radioBtnResScreen.Size = new System.Drawing.Size(37, 20);
            radioBtnResScreen.TabIndex = 2;
            radioBtnResScreen.Text = "72";
            radioBtnResScreen.UseVisualStyleBackColor = true;
            // 
            // btnOpenImageFile
            // 
            btnOpenImageFile.Location = new System.Drawing.Point(156, 21);
            btnOpenImageFile.Name = "btnOpenImageFile";
            btnOpenImageFile.Size = new System.Drawing.Size(28, 26);
            btnOpenImageFile.TabIndex = 1;
            btnOpenImageFile.Text = "...";
            btnOpenImageFile.UseVisualStyleBackColor = true;
            btnOpenImageFile.Click += BtnOpenImageFile_Click;
            // 
            // textBox
            // 
            textBox.Location = new System.Drawing.Point(6, 22);
            textBox.Name = "textBox";
            textBox.Size = new System.Drawing.Size(148, 23);
            textBox.TabIndex = 0;
            textBox.TextChanged += TextBox_TextChanged;
            textBox.DoubleClick += TextBox_DoubleClick;
            // 
            // openFileDialog
            // 
            openFileDialog.DefaultExt = "bmp";
            openFileDialog.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.bmp)|*.jpg; *.jpeg; *.gif; *.bmp";
            openFileDialog.ShowHelp = true;
            // 
            // BlankPageForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(212, 308);
            Controls.Add(pageGroupBox);
            Controls.Add(formatGroupBox);
            Controls.Add(locationGroupBox);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BlankPageForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Insert Blank Page";
            locationGroupBox.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(numUpDnPage)).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            formatGroupBox.ResumeLayout(false);
            formatGroupBox.PerformLayout();
            pageGroupBox.ResumeLayout(false);
            pageGroupBox.PerformLayout();
            ResumeLayout(false);
            
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox locationGroupBox;
        private System.Windows.Forms.RadioButton beforeRadioButton;
        private System.Windows.Forms.RadioButton afterRadioButton;
        private System.Windows.Forms.GroupBox formatGroupBox;
        private System.Windows.Forms.RadioButton letterRadioButton;
        private System.Windows.Forms.RadioButton dinA4RadioButton;
        private System.Windows.Forms.GroupBox pageGroupBox;
        private System.Windows.Forms.RadioButton pageRadioButton;
        private System.Windows.Forms.RadioButton lastRadioButton;
        private System.Windows.Forms.RadioButton firstRadioButton;
        /// <summary>
        /// Read by PageUpDn and written by the constructor and by the first and last handlers.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDnPage;
        private System.Windows.Forms.Button btnOpenImageFile;
        /// <summary>
        /// Its text is the value returned by ImagePath and is checked by TextBox_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox textBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblResolution;
        /// <summary>
        /// Its Enabled state also serves as the flag in TextBox_TextChanged, so the resolution
        /// check runs only once.
        /// </summary>
        private System.Windows.Forms.RadioButton radioBtnResPrint;
        private System.Windows.Forms.RadioButton radioBtnResScreen;
        private RadioButton radioBtnRes150;
        #endregion
    }
}
