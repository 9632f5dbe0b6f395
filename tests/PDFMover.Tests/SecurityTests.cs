using Microsoft.Win32;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using PDFMover.Classes;
using PDFMover.Forms;

namespace PDFMover.Tests;

public class SecurityTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>What the installer of the VC++ runtime writes (as stubs/vcredist/register.sh does).</summary>
    private static void VCRedistInstalled()
    {
        using RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\X64");
        key.SetValue("Installed", 1, RegistryValueKind.DWord);
        key.SetValue("Version", "v14.40.33810.00");
    }

    /// <summary>A PDF page that is only an image of printed English text (a scan: no text layer).</summary>
    private static string ScanPdf(string path)
    {
        string image = Path.ChangeExtension(path, "png");
        // Mono keeps no resolution in a PNG: the page takes the image at 96 dpi (560 x 240 pt).
        using (var bitmap = new Bitmap(746, 320))
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                using var font = new Font("DejaVu Serif", 24, GraphicsUnit.Pixel);
                g.DrawString("The quick brown fox jumps over the lazy dog.\nInvoice number 4711 from Hamburg.", font, Brushes.Black, 20, 20);
            }
            bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
        }
        using PdfDocument doc = PdfDocument.CreateNew();
        PdfPage page = doc.Pages.InsertPageAt(0, 595, 842);
        PDFUtil.GeneratePdfPageFromImage(doc, page, image, 595, 842);
        doc.Save(path, SaveFlags.NoIncremental);
        return path;
    }

    private static string Text(PdfDocument doc) => string.Concat(doc.Pages.Select(p => p.Text.GetText(0, p.Text.CountChars)));

    [Fact]
    public void RecognizeTextReplacesFileWithSearchableOne()
    {
        Ui.Config();
        VCRedistInstalled();
        string file = ScanPdf(Path.Combine(Pdfs.Folder("ocr"), "scan.pdf"));
        string log = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.Equal("", Text(Viewer(form).Document));
            Ui.OnDialog(dialog =>
            {
                Ui.Press(dialog, "Recognize Text");
                log = Ui.Texts(dialog);
                Ui.Press(dialog, "OK (Accept)");
                return true;
            });
            Ui.Item(form, "_optimizeMenuItem").PerformClick();
            Console.WriteLine(log);
            Console.WriteLine(Viewer(form).Document.Pages[0].Width + " x " + Viewer(form).Document.Pages[0].Height + ": " + Text(Viewer(form).Document));
            Assert.Contains("quick", Text(Viewer(form).Document));
        });
        using PdfDocument saved = PdfDocument.Load(file);
        Console.WriteLine(Text(saved));
        Assert.Contains("quick", Text(saved));
    }
}
