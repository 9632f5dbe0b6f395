/*
 * Shows a startup splash with a background image, a version and bitness label and rounded corners.
 * Start keeps one instance in a static field and runs it in its own message loop through
 * Application.Run, so Start returns only after the form closes. Stop closes the form through
 * BeginInvoke when called from another thread. A click, Escape or F1 also closes it, and Paint
 * draws a white outline along the rounded region.
 */
using PDFMover.Classes;
using PDFMover.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace PDFMover;

public class StartForm : Form
{
    private delegate void SplashShowCloseDelegate();

    private readonly int radius = 20;

    private static StartForm frmSplashScreen;

    private System.ComponentModel.IContainer components;

    private Label lblArchitecture;

    public StartForm()
    {
        InitializeComponent();
        lblArchitecture.Text = "v" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ", " + ((IntPtr.Size == 8) ? "64-bit" : "32-bit") + ", © J. Sample";
        // Clips the window to a rectangle whose corners are 20-pixel ellipses. FromHrgn copies the
        // handle, so the native region is deleted at once. If creation fails, the form stays
        // rectangular.
        IntPtr ptr = NativeMethods.CreateRoundRectRgn(0, 0, Width, Height, radius, radius);
        if (ptr != IntPtr.Zero)
        {
            Region = Region.FromHrgn(ptr);
            NativeMethods.DeleteObject(ptr);
        }
    }

    public static void Start()
    {
        // A second Start while a splash is showing does nothing.
        if (frmSplashScreen == null)
        {
            frmSplashScreen = new StartForm();
            frmSplashScreen.ShowSplashScreen();
        }
    }

    public static void Stop()
    {
        if (frmSplashScreen != null)
        {
            frmSplashScreen.CloseSplashScreen();
            frmSplashScreen = null;
        }
    }

    public void ShowSplashScreen()
    {
        if (InvokeRequired)
        {
            // Queues the call to the form's own thread and returns at once.
            BeginInvoke(new SplashShowCloseDelegate(ShowSplashScreen));
        }
        else
        {
            Show();
            System.Windows.Forms.Application.Run(this);
            // Closed by a click or a key too: Start may show a new one, Stop has nothing to close.
            frmSplashScreen = null;
        }
    }

    public void CloseSplashScreen()
    {
        if (InvokeRequired)
        {
            // Close must run on the thread that owns the form, so calls from other threads are
            // queued there.
            BeginInvoke(new SplashShowCloseDelegate(CloseSplashScreen));
        }
        else
        {
            Close();
        }
    }

    /// <summary>
    /// The splash appears without taking focus from the active window.
    /// </summary>
    protected override bool ShowWithoutActivation => true;

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 134217736;
            return createParams;
        }
    }

    private void StartForm_KeyDown(object sender, KeyEventArgs e)
    {
        // Other keys are ignored.
        if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.F1)
        {
            Close();
        }
    }

    private void StartForm_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void StartForm_Paint(object sender, PaintEventArgs e)
    {
        using GraphicsPath graphicsPath = new();
        Rectangle topLeft = new (ClientRectangle.Location, new Size(radius, radius));
        Rectangle topRight = topLeft;
        Rectangle bottomRight = topLeft;
        Rectangle bottomLeft = topLeft;
        graphicsPath.AddArc(topLeft, 180f, 90f);
        // The 2-pixel inset keeps the right and bottom arcs inside the client area. For a 486x301
        // client area, this gives X 464 and Y 279. The arcs trace the corners clockwise, and
        // CloseFigure joins them with straight edges.
        topRight.X = ClientRectangle.Right - radius - 2;
        graphicsPath.AddArc(topRight, 270f, 90f);
        bottomRight.X = ClientRectangle.Right - radius - 2;
        bottomRight.Y = ClientRectangle.Bottom - radius - 2;
        graphicsPath.AddArc(bottomRight, 0f, 90f);
        bottomLeft.Y = ClientRectangle.Bottom - radius - 2;
        bottomLeft.X = ClientRectangle.Left;
        graphicsPath.AddArc(bottomLeft, 90f, 90f);
        graphicsPath.CloseFigure();
        using Pen pen = new(Color.White, 5f);
        e.Graphics.DrawPath(pen, graphicsPath);
        // Mono copies its double buffer to the screen before it flushes this Graphics, so the
        // background image (also the part behind the transparent label) is flushed here.
        e.Graphics.Flush();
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
        lblArchitecture = new Label();
        SuspendLayout();
        // 
        // lblArchitecture
        // 
        lblArchitecture.BackColor = Color.Transparent;
        lblArchitecture.Font = new Font("Segoe UI Variable Text", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        lblArchitecture.ForeColor = Color.Black;
        lblArchitecture.Location = new Point(35, 239);
        lblArchitecture.Name = "lblArchitecture";
        lblArchitecture.Size = new Size(420, 22);
        lblArchitecture.TabIndex = 10;
        lblArchitecture.Text = "Version 1.0, 64-bit, © J. Sample";
        lblArchitecture.TextAlign = ContentAlignment.MiddleRight;
        // 
        // StartForm
        // 
        AutoScaleDimensions = new SizeF(7F, 16F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.ButtonFace;
        BackgroundImage = Resources.PdfMoverLaunch;
        BackgroundImageLayout = ImageLayout.None;
        ClientSize = new Size(486, 301);
        ControlBox = false;
        Controls.Add(lblArchitecture);
        DoubleBuffered = true;
        Margin = new Padding(4, 3, 4, 3);
        FormBorderStyle = FormBorderStyle.None;
        Name = "StartForm";
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Click += StartForm_Click;
        Paint += StartForm_Paint;
        KeyDown += StartForm_KeyDown;
        ResumeLayout(false);
    }
}
