/*
 * Guides the user while they pick the program as default app in an external Windows Properties
 * dialog whose title contains the given file name. A one-second timer counts elapsed seconds and
 * keeps the Close button disabled until the Properties dialog is gone, but no earlier than the
 * sixth tick and no later than the twentieth. While the timer runs, a user close is cancelled if
 * that dialog is still open. Each close attempt also brings the Properties window to the
 * foreground.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using PDFMover.Classes;

#endregion

namespace PDFMover;

public class AssoicateForm : Form
{
    /// <summary>
    /// Only the file name; GetExtDialogHWND builds the full German or English window title around
    /// it.
    /// </summary>
    private readonly string associateDialogTitle;
    /// <summary>
    /// Seconds elapsed, counted by Timer_Tick; the designer starts the timer enabled.
    /// </summary>
    private int step;
    private IContainer components;
    private Button button;
    private Label label;
    private System.Windows.Forms.Timer timer;
    private Label lblTimer;
    /// <summary>
    /// English fallback, replaced by the translated text when a language code is given.
    /// </summary>
    private string msgClosePropertiesDialog = "You must first exit the properties dialog.";

    public AssoicateForm(string associateFile, string languageCode)
    {
        if (!string.IsNullOrEmpty(languageCode))
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
        InitializeComponent();
        if (!string.IsNullOrEmpty(languageCode))
            SetTextFromResource();
        associateDialogTitle = associateFile; // Dialogtitle = Dateiname
    }

    // FormClosing
    private void AssoicateForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        var hwndExtDlg = GetExtDialogHWND();
        // Only closes started by the user or with no stated reason are checked; other close
        // reasons skip it.
        if (e.CloseReason == CloseReason.None || e.CloseReason == CloseReason.UserClosing)
            if (hwndExtDlg != IntPtr.Zero)
            {
                // Once the timer has stopped, closing goes ahead, but the Properties window is
                // still brought to the front below.
                if (timer.Enabled)
                {
                    MessageBox.Show(msgClosePropertiesDialog, Application.ProductName, MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    e.Cancel = true;
                }

                NativeMethods.SetForegroundWindow(hwndExtDlg);
            }
    }

    // GetExtDialogHWND
    private IntPtr GetExtDialogHWND()
    {
        // i) deutsche Dialoge
        var hwnd1Properties = NativeMethods.FindWindow("#32770", "Eigenschaften von " + associateDialogTitle);
        // ii) englische Dialoge
        var hwnd2Properties = NativeMethods.FindWindow("#32770", associateDialogTitle + " Properties");

        // If both titles match, the German window wins; IntPtr.Zero means neither dialog is open.
        if (hwnd1Properties == IntPtr.Zero) // no German dialog found, use hwnd2Properties
            return hwnd2Properties;
        return hwnd1Properties;
    }

    // Timer: alle 1s
    private void Timer_Tick(object sender, EventArgs e)
    {
        step += 1;
        lblTimer.Text = step + "/20 s";
        // Ticks 1 to 5 never stop the timer, tick 6 stops it if the dialog has closed, and tick 20
        // stops it in any case.
        if ((step > 5 && GetExtDialogHWND() == IntPtr.Zero) || step == 20)
        {
            timer.Stop();
            // The button's DialogResult is Cancel, so clicking it closes the form with that
            // result.
            button.Enabled = true; // Dialog kann jetzt geschlossen werden
            lblTimer.Text = string.Empty;
        }
    }

    // Sprachdatei (-en) einlesen je nach eingestellter Sprache
    private void SetTextFromResource()
    {
        try
        {
            var rm = new ResourceManager("PDFMover.Languages.lng", typeof(AssoicateForm).Assembly);
            label.Text = rm.GetString("fA_LabelAssociatePDF");
            msgClosePropertiesDialog = rm.GetString("fA_MessageCloseProperties");
            button.Text = rm.GetString("_ButtonClose_Text");
            Text = rm.GetString("fA_Form_Text");
        }
        catch (MissingManifestResourceException)
        {
            MessageBox.Show(
                "Die Sprachdatei ist nicht aktuell oder fehlerhaft.\n" +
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
        components = new System.ComponentModel.Container();
        button = new System.Windows.Forms.Button();
        label = new System.Windows.Forms.Label();
        timer = new System.Windows.Forms.Timer(components);
        lblTimer = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // button
        // 
        button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        button.Enabled = false;
        button.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);
        button.Location = new System.Drawing.Point(194, 164);
        button.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        button.Name = "button";
        button.Size = new System.Drawing.Size(127, 31);
        button.TabIndex = 1;
        button.Text = "Close";
        button.UseVisualStyleBackColor = true;
        // 
        // label
        // 
        label.BackColor = System.Drawing.SystemColors.ControlLightLight;
        label.Dock = System.Windows.Forms.DockStyle.Top;
        label.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);
        label.Location = new System.Drawing.Point(0, 0);
        label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
        label.Name = "label";
        label.Padding = new System.Windows.Forms.Padding(12, 13, 0, 0);
        label.Size = new System.Drawing.Size(334, 143);
        label.TabIndex = 2;
        label.Text =
            "1. Click on 'Change' in the adjacent dialog.\r\n2. Then choose 'PDFMover' from the list.\r\n3. Confirm both dialogs by clicking 'OK'.\r\n4. Finally, close this message box.";
        // 
        // timer
        // 
        timer.Enabled = true;
        timer.Interval = 1000;
        timer.Tick += new System.EventHandler(Timer_Tick);
        // 
        // lblTimer
        // 
        lblTimer.AutoSize = true;
        lblTimer.Enabled = false;
        lblTimer.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point);
        lblTimer.Location = new System.Drawing.Point(14, 169);
        lblTimer.Name = "lblTimer";
        lblTimer.Size = new System.Drawing.Size(48, 19);
        lblTimer.TabIndex = 3;
        lblTimer.Text = "0/20 s";
        // 
        // AssoicateForm
        // 
        AcceptButton = button;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = button;
        ClientSize = new System.Drawing.Size(334, 207);
        Controls.Add(lblTimer);
        Controls.Add(label);
        Controls.Add(button);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AssoicateForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Choose PDFMover as default app";
        FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssoicateForm_FormClosing);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
