#region Using

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Jam.Shell;
using Patagames.Pdf;
using PDFMover.Classes;

#endregion

namespace PDFMover;

public class AboutForm : Form
{
    private IContainer components;

    private Label label;

    private Label labelLine;

    private Label label1;

    private Label lblProgVer;

    private Label lblProgVerNum;

    private Label lblAuthor;

    private PictureBox pictureBox;

    private LinkLabel linkLabel;

    private Label lblCredits;

    private Label lblVersionSDK;

    private Label linkLabelSDK;

    private Label lblArchitecture;

    private Label linkLabelShell;
    private Label lblVersionShell;
    private Label labelTesseract;
    private Label lblVersionTesseract;

    /// <summary>
    /// The culture must be set before SetTextFromResource runs, because ResourceManager.GetString
    /// looks strings up for the current UI culture; an empty code keeps the designer's English
    /// captions.
    /// </summary>
    public AboutForm(string languageCode)
    {
        // ändert nicht nötigerweise die globale Systemdatumsdarstellung
        if (!string.IsNullOrEmpty(languageCode))
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
        InitializeComponent();
        // A translated title from SetTextFromResource replaces this German title when a language
        // code is given.
        Text = "Über " + Application.ProductName;
        lblProgVerNum.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // The end year is the year of the build date, so a build date in 2024 gives "© 2020-2024"
        // followed by the name.
        lblAuthor.Text = "© 2020-" + UtilClass.GetBuildDate().ToString("yyyy") + " Dr. Jan Beispiel"; 
        // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this shows the process
        // bitness and not the bitness of the operating system.
        lblArchitecture.Text = IntPtr.Size == 8 ? "64-bit" : "32-bit";
        // This takes the file's ProductVersion string rather than the assembly version, so it can
        // differ from the form used on the lines below.
        lblVersionSDK.Text = FileVersionInfo.GetVersionInfo(typeof(Pdfium).Assembly.Location).ProductVersion;
        lblVersionShell.Text = Assembly.GetAssembly(typeof(OSVersion)).GetName().Version.ToString();
        // This reads the version by loading the DLL from the application folder, so it throws if
        // that file is missing there.
        lblVersionTesseract.Text = Assembly.LoadFrom(Path.Combine(Application.StartupPath, "Tesseract.dll")).GetName().Version.ToString();
        if (!string.IsNullOrEmpty(languageCode))
            SetTextFromResource();
    }

    private void AboutForm_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // ShowDialog returns OK however the form was closed, including by the close box.
        DialogResult = DialogResult.OK;
    }

    // LinkClicked
    private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // UseShellExecute is needed to hand the address to the default browser, because .NET
            // Core and later default it to false.
            Process.Start(new ProcessStartInfo("https://www.freeware-tools.example/freeware/#pdfmover")
                { UseShellExecute = true });
        }
        catch (Exception ex) when (ex is Win32Exception or InvalidOperationException)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Returning true consumes these keys, so the form closes before any control can handle
        // them.
        switch (keyData)
        {
            case Keys.Enter:
            case Keys.Escape:
            case Keys.F1:
                Close();
                return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    private void SetTextFromResource()
    {
        try
        {
            var rm = new ResourceManager("PDFMover.Languages.lng", Assembly.GetExecutingAssembly());
            lblProgVer.Text = rm.GetString("f2_LabelProgramVersion_Text");
            lblCredits.Text = rm.GetString("f2_LabelUsedLibraries_Text");
            Text = rm.GetString("f2_ThisForm_Text");
        }
        catch (MissingManifestResourceException)
        {
            MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\n" +
                            "Es wird empfohlen, PDFMover neu zu installieren.\n" +
                            "Führen Sie hierzu das Installationsprogramm aus.",
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #region Designer code

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        label = new System.Windows.Forms.Label();
        labelLine = new System.Windows.Forms.Label();
        label1 = new System.Windows.Forms.Label();
        lblProgVer = new System.Windows.Forms.Label();
        lblProgVerNum = new System.Windows.Forms.Label();
        lblAuthor = new System.Windows.Forms.Label();
        pictureBox = new System.Windows.Forms.PictureBox();
        linkLabel = new System.Windows.Forms.LinkLabel();
        lblCredits = new System.Windows.Forms.Label();
        lblVersionSDK = new System.Windows.Forms.Label();
        linkLabelSDK = new System.Windows.Forms.Label();
        lblArchitecture = new System.Windows.Forms.Label();
        linkLabelShell = new System.Windows.Forms.Label();
        lblVersionShell = new System.Windows.Forms.Label();
        labelTesseract = new System.Windows.Forms.Label();
        lblVersionTesseract = new System.Windows.Forms.Label();
        ((ISupportInitialize)pictureBox).BeginInit();
        SuspendLayout();
        // 
        // label
        // 
        label.BackColor = System.Drawing.SystemColors.ControlLightLight;
        label.Dock = System.Windows.Forms.DockStyle.Top;
        label.Location = new System.Drawing.Point(0, 0);
        label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label.Name = "label";
        label.Padding = new System.Windows.Forms.Padding(12, 12, 0, 0);
        label.Size = new System.Drawing.Size(232, 105);
        label.TabIndex = 0;
        label.Click += new System.EventHandler(AboutForm_Click);
        // 
        // labelLine
        // 
        labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        labelLine.Dock = System.Windows.Forms.DockStyle.Top;
        labelLine.Location = new System.Drawing.Point(0, 105);
        labelLine.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        labelLine.Name = "labelLine";
        labelLine.Size = new System.Drawing.Size(232, 2);
        labelLine.TabIndex = 2;
        labelLine.Click += new System.EventHandler(AboutForm_Click);
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.BackColor = System.Drawing.SystemColors.ControlLightLight;
        label1.Font = new System.Drawing.Font("Lucida Sans", 14.25F);
        label1.Location = new System.Drawing.Point(94, 40);
        label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(103, 22);
        label1.TabIndex = 5;
        label1.Text = "PDFMover";
        label1.Click += new System.EventHandler(AboutForm_Click);
        // 
        // lblProgVer
        // 
        lblProgVer.AutoSize = true;
        lblProgVer.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblProgVer.Location = new System.Drawing.Point(8, 115);
        lblProgVer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblProgVer.Name = "lblProgVer";
        lblProgVer.Size = new System.Drawing.Size(97, 15);
        lblProgVer.TabIndex = 6;
        lblProgVer.Text = "Program version:";
        lblProgVer.Click += new System.EventHandler(AboutForm_Click);
        // 
        // lblProgVerNum
        // 
        lblProgVerNum.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblProgVerNum.Location = new System.Drawing.Point(142, 115);
        lblProgVerNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblProgVerNum.Name = "lblProgVerNum";
        lblProgVerNum.Size = new System.Drawing.Size(77, 17);
        lblProgVerNum.TabIndex = 9;
        lblProgVerNum.Text = "1.0";
        lblProgVerNum.TextAlign = System.Drawing.ContentAlignment.TopRight;
        lblProgVerNum.Click += new System.EventHandler(AboutForm_Click);
        // 
        // lblAuthor
        // 
        lblAuthor.AutoSize = true;
        lblAuthor.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblAuthor.Location = new System.Drawing.Point(8, 138);
        lblAuthor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblAuthor.Name = "lblAuthor";
        lblAuthor.Size = new System.Drawing.Size(176, 15);
        lblAuthor.TabIndex = 11;
        lblAuthor.Text = "© 2024, Dr. Jan Beispiel, Musterstadt";
        lblAuthor.Click += new System.EventHandler(AboutForm_Click);
        // 
        // pictureBox
        // 
        pictureBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        pictureBox.Image = Properties.Resources.PDFMover64;
        pictureBox.Location = new System.Drawing.Point(12, 14);
        pictureBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        pictureBox.Name = "pictureBox";
        pictureBox.Size = new System.Drawing.Size(75, 74);
        pictureBox.TabIndex = 4;
        pictureBox.TabStop = false;
        pictureBox.Click += new System.EventHandler(AboutForm_Click);
        // 
        // linkLabel
        // 
        linkLabel.AutoSize = true;
        linkLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
        linkLabel.Location = new System.Drawing.Point(8, 162);
        linkLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        linkLabel.Name = "linkLabel";
        linkLabel.Size = new System.Drawing.Size(181, 15);
        linkLabel.TabIndex = 12;
        linkLabel.TabStop = true;
        linkLabel.Text = "www.freeware-tools.example/freeware";
        linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
        // 
        // lblCredits
        // 
        lblCredits.AutoSize = true;
        lblCredits.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblCredits.Location = new System.Drawing.Point(8, 196);
        lblCredits.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblCredits.Name = "lblCredits";
        lblCredits.Size = new System.Drawing.Size(80, 15);
        lblCredits.TabIndex = 13;
        lblCredits.Text = "Used libraries:";
        // 
        // lblVersionSDK
        // 
        lblVersionSDK.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblVersionSDK.Location = new System.Drawing.Point(142, 219);
        lblVersionSDK.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblVersionSDK.Name = "lblVersionSDK";
        lblVersionSDK.Size = new System.Drawing.Size(77, 17);
        lblVersionSDK.TabIndex = 16;
        lblVersionSDK.Text = "0.0";
        lblVersionSDK.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // linkLabelSDK
        // 
        linkLabelSDK.AutoSize = true;
        linkLabelSDK.Font = new System.Drawing.Font("Segoe UI", 9F);
        linkLabelSDK.Location = new System.Drawing.Point(8, 219);
        linkLabelSDK.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        linkLabelSDK.Name = "linkLabelSDK";
        linkLabelSDK.Size = new System.Drawing.Size(92, 15);
        linkLabelSDK.TabIndex = 18;
        linkLabelSDK.TabStop = true;
        linkLabelSDK.Text = "Pdfium.Net SDK";
        // 
        // lblArchitecture
        // 
        lblArchitecture.AutoSize = true;
        lblArchitecture.BackColor = System.Drawing.SystemColors.ControlLightLight;
        lblArchitecture.Location = new System.Drawing.Point(99, 70);
        lblArchitecture.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblArchitecture.Name = "lblArchitecture";
        lblArchitecture.Size = new System.Drawing.Size(38, 15);
        lblArchitecture.TabIndex = 20;
        lblArchitecture.Text = "32-bit";
        // 
        // linkLabelShell
        // 
        linkLabelShell.AutoSize = true;
        linkLabelShell.Font = new System.Drawing.Font("Segoe UI", 9F);
        linkLabelShell.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        linkLabelShell.Location = new System.Drawing.Point(8, 242);
        linkLabelShell.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        linkLabelShell.Name = "linkLabelShell";
        linkLabelShell.Size = new System.Drawing.Size(98, 15);
        linkLabelShell.TabIndex = 21;
        linkLabelShell.TabStop = true;
        linkLabelShell.Text = "ShellBrowser.NET";
        // 
        // lblVersionShell
        // 
        lblVersionShell.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblVersionShell.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        lblVersionShell.Location = new System.Drawing.Point(142, 242);
        lblVersionShell.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblVersionShell.Name = "lblVersionShell";
        lblVersionShell.Size = new System.Drawing.Size(77, 17);
        lblVersionShell.TabIndex = 22;
        lblVersionShell.Text = "0.0";
        lblVersionShell.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // labelTesseract
        // 
        labelTesseract.AutoSize = true;
        labelTesseract.Font = new System.Drawing.Font("Segoe UI", 9F);
        labelTesseract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        labelTesseract.Location = new System.Drawing.Point(8, 266);
        labelTesseract.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        labelTesseract.Name = "labelTesseract";
        labelTesseract.Size = new System.Drawing.Size(83, 15);
        labelTesseract.TabIndex = 23;
        labelTesseract.TabStop = true;
        labelTesseract.Text = "Tesseract-OCR";
        // 
        // lblVersionTesseract
        // 
        lblVersionTesseract.Font = new System.Drawing.Font("Segoe UI", 9F);
        lblVersionTesseract.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        lblVersionTesseract.Location = new System.Drawing.Point(142, 266);
        lblVersionTesseract.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        lblVersionTesseract.Name = "lblVersionTesseract";
        lblVersionTesseract.Size = new System.Drawing.Size(77, 17);
        lblVersionTesseract.TabIndex = 24;
        lblVersionTesseract.Text = "0.0";
        lblVersionTesseract.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // AboutForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = System.Drawing.SystemColors.ButtonFace;
        ClientSize = new System.Drawing.Size(232, 290);
        Controls.Add(lblVersionTesseract);
        Controls.Add(labelTesseract);
        Controls.Add(lblVersionShell);
        Controls.Add(linkLabelShell);
        Controls.Add(lblArchitecture);
        Controls.Add(linkLabelSDK);
        Controls.Add(lblVersionSDK);
        Controls.Add(lblCredits);
        Controls.Add(linkLabel);
        Controls.Add(lblAuthor);
        Controls.Add(lblProgVerNum);
        Controls.Add(lblProgVer);
        Controls.Add(label1);
        Controls.Add(pictureBox);
        Controls.Add(labelLine);
        Controls.Add(label);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AboutForm";
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Über PDFMover";
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(AboutForm_FormClosing);
        Click += new System.EventHandler(AboutForm_Click);
        ((ISupportInitialize)pictureBox).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
