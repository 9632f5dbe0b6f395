/*
 * Shows a borderless one-line notice that closes itself when its timer fires. The constructor
 * sizes the window to the measured text, within the minimum and maximum sizes set in
 * InitializeComponent, then centers it over the first open form. The timer is enabled during
 * setup, so it starts counting at construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PDFMover;

public class SplashForm : Form
{
    private System.ComponentModel.IContainer components;

    private Label splashLabel;

    private Timer timer;

    public SplashForm(string text, int timerInterval = 6500, Color? background = null)
    {
        InitializeComponent();
        timer.Interval = timerInterval;
        splashLabel.Text = text;
        using Font font = new ("Segoe UI", 10);
        Size sz = TextRenderer.MeasureText(text, font);
        Width = sz.Width + 30;
        Height = sz.Height + 6;
        splashLabel.BackColor = background ?? Color.WhiteSmoke;
        // At least one form must already be open, otherwise indexing OpenForms throws.
        Form activeForm = Application.OpenForms[0];
        var topLeft = PointToScreen(new Point(activeForm.Left, activeForm.Top));
        Location = new Point(topLeft.X + activeForm.ClientSize.Width / 2 - this.Size.Width / 2, topLeft.Y + activeForm.ClientSize.Height / 2 - this.Size.Height / 2);
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
        // Stopping first keeps a further tick from closing the form again.
        timer.Stop();
        Close();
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
        components = new System.ComponentModel.Container();
        splashLabel = new Label();
        timer = new Timer(components);
        SuspendLayout();
        // 
        // splashLabel
        // 
        splashLabel.BackColor = Color.WhiteSmoke;
        splashLabel.BorderStyle = BorderStyle.FixedSingle;
        splashLabel.Dock = DockStyle.Fill;
        splashLabel.Font = new Font("Segoe UI", 10F);
        splashLabel.Location = new Point(0, 0);
        splashLabel.Name = "splashLabel";
        splashLabel.Size = new Size(233, 35);
        splashLabel.TabIndex = 0;
        splashLabel.Text = "splashLabel";
        splashLabel.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // timer
        // 
        timer.Enabled = true;
        timer.Interval = 6500;
        timer.Tick += Timer_Tick;
        // 
        // SplashForm
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(233, 35);
        Controls.Add(splashLabel);
        FormBorderStyle = FormBorderStyle.None;
        Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        MaximizeBox = false;
        MaximumSize = new System.Drawing.Size(1167, 69);
        MinimizeBox = false;
        MinimumSize = new System.Drawing.Size(233, 35);
        Name = "SplashForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        ResumeLayout(false);
    }
}
