/*
 * Tests scanning into a new document through ScanForm, with the scanner's pages read as PNG images
 * from the folder named by the WIA_SCANNER_FOLDER environment variable. Scanner draws those pages
 * and sets the variable; VCRedistInstalled writes the registry values for the VC++ runtime that
 * text recognition needs. Each test configures the form and prepares pages, then answers ScanForm
 * through Ui.OnDialog: one runs English OCR and checks the text found, one scans at start with /s
 * and checks page size, image placement and the settings kept for the next scan, and one starts
 * without a scanner and follows "Try again" until ScanForm appears.
 */
using Microsoft.Win32;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class ScanTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// Joins the text layer of all pages so one Contains check finds words on any page.
    /// </summary>
    private static string Text(PdfDocument doc) => string.Concat(doc.Pages.Select(p => p.Text.GetText(0, p.Text.CountChars)));

    /// <summary>The stand-in scanner's feeder: page images of printed text (null: a blank page), 1240 x 1754 pixels without a resolution (300 dpi).</summary>
    private static string Scanner(string name, params string[] texts)
    {
        string folder = Pdfs.Folder(name);
        for (int i = 0; i < texts.Length; i++)
        {
            using var bitmap = new Bitmap(1240, 1754);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                using var font = new Font("DejaVu Serif", 40, GraphicsUnit.Pixel);
                // right-aligned: a short line lies in the right two thirds of the page only
                if (texts[i] != null) g.DrawString(texts[i], font, Brushes.Black, new RectangleF(100, 150, 1040, 600), new StringFormat { Alignment = StringAlignment.Far });
            }
            // Files are named page0, page1 and so on in feeder order; a null text still gives a
            // white page.
            bitmap.Save(Path.Combine(folder, "page" + i + ".png"), System.Drawing.Imaging.ImageFormat.Png);
        }
        // The variable stays set in the process until another test changes it.
        Environment.SetEnvironmentVariable("WIA_SCANNER_FOLDER", folder);
        return folder;
    }

    /// <summary>What the installer of the VC++ runtime writes (stubs/vcredist/register.sh).</summary>
    private static void VCRedistInstalled()
    {
        using RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\X64");
        // The same key and values SecurityTests writes, though here the key is not deleted first.
        key.SetValue("Installed", 1, RegistryValueKind.DWord);
        key.SetValue("Version", "v14.40.33810.00");
    }

    [Fact]
    public void ScanWithEnglishOcrOpensSearchableUntitledDocument()
    {
        Ui.Config();
        VCRedistInstalled();
        // Three pages with a blank one in the middle: the document ends with two pages, so the
        // blank page is left out.
        Scanner("scan-ocr", "The quick brown fox jumps over the lazy dog.", null, "Pack my box with five dozen liquor jugs.");
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.OnDialog(dialog =>
            {
                // ScanForm exposes its controls; English must be chosen for the printed text to be
                // recognized.
                var scan = (ScanForm)dialog;
                scan.Tesseract.SelectedItem = "English";
                return Ui.Press(dialog, "OK");
            });
            Ui.Item(form, "scannerMenuItem").PerformClick();
            // The click returns after ScanForm is answered and the scan is loaded, so the document
            // can be read at once.
            PdfDocument doc = Viewer(form).Document;
            Assert.Equal(2, doc.Pages.Count);
            Assert.Contains("quick brown fox", Text(doc));
            Assert.Contains("liquor", Text(doc));
            // A scan has no file yet, so the title starts with "untitled".
            Assert.StartsWith("untitled", form.Text);
            // Answers the save question for the unsaved scan when the form closes.
            Ui.OnDialog(dialog => Ui.Press(dialog, "Don't save"));
        });
    }

    [Fact]
    public void ScanAtStartPutsPagesOfPaperSizeAndKeepsSettings()
    {
        Ui.Config();
        string folder = Scanner("scan-a4", "First page of the letter.", null, "Second page of the letter.");
        string saved = Path.Combine(folder, "letter.pdf");
        // /s scans at start; the second delegate given to WithMainForm answers the ScanForm that
        // appears before the test body runs.
        Ui.WithMainForm(new[] { "/s" }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            PdfDocument doc = Viewer(form).Document;
            Assert.Equal(2, doc.Pages.Count);
            foreach (PdfPage page in doc.Pages)
            {
                // A4 in points; the 1240 x 1754 pixel original (300 dpi) scanned at 150 dpi keeps its size, centred
                Assert.Equal(595.3f, page.Width, 0);
                Assert.Equal(841.9f, page.Height, 0);
                var matrix = page.PageObjects.OfType<PdfImageObject>().Single().Matrix;
                // The 1240 x 1754 pixel image at 300 dpi measures 1240/300*72 = 297.6 by
                // 1754/300*72 ≈ 421 points; a and d are its width and height on the page, and e =
                // (595.3 - 297.6) / 2 centres it across.
                Assert.Equal(297.6f, matrix.a, 0);
                Assert.Equal(421f, matrix.d, 0);
                Assert.Equal((595.3f - 297.6f) / 2, matrix.e, 0);
            }
            // The unsaved scan is not added to the recent list.
            Assert.DoesNotContain(Ui.Get<List<string>>(form, "fileList"), entry => entry.Contains("untitled"));

            // saving the untitled document asks for its file
            Ui.OnDialog(dialog =>
            {
                // Answers the file dialog that Save opens, taking the last text box, or a combo
                // box whose text ends in .pdf, as the name field.
                Ui.OnDialog(fileDialog =>
                {
                    Ui.All(fileDialog).Last(c => c is TextBox || c is ComboBox && c.Text.EndsWith(".pdf")).Text = saved;
                    return Ui.Press(fileDialog, "Save");
                });
                return Ui.Press(dialog, "Save");
            });
            // Closing raises the save question, which drives both handlers above.
            Ui.Item(form, "_closeMenuItem").PerformClick();
        }, dialog =>
        {
            var scan = (ScanForm)dialog;
            // These choices are stored when the form closes: PapersizeIndex 0 lands in the
            // settings XML, and the next ScanForm shows the same preset.
            scan.Tesseract.SelectedIndex = 0;
            scan.Papersize.SelectedIndex = 0;
            scan.Res150.Checked = true;
            scan.Grayscale.Checked = true;
            scan.Brightness.Value = 20;
            return Ui.Press(dialog, "OK");
        });
        using (PdfDocument doc = PdfDocument.Load(saved)) Assert.Equal(2, doc.Pages.Count);
        Assert.Equal("0", System.Xml.Linq.XDocument.Load(Ui.XmlPath).Descendants("PapersizeIndex").Single().Value);

        string preset = null;
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.OnDialog(dialog =>
            {
                var scan = (ScanForm)dialog;
                preset = string.Join("|", scan.Scanner.Text, scan.Papersize.SelectedIndex, scan.Res150.Checked, scan.Brightness.Value);
                return Ui.Press(dialog, "Cancel");
            });
            // Ctrl+N opens ScanForm; its controls are read before Cancel, so the preset holds what
            // the last scan stored.
            Assert.True(Ui.Key(form, Keys.Control | Keys.N));
        });
        // Device name, paper size index, 150 dpi and brightness, joined by '|'.
        Assert.Equal("Folder Scanner (scan-a4)|0|True|20", preset);
    }

    [Fact]
    public void NoScannerOffersTryAgain()
    {
        Ui.Config();
        // Clearing the variable leaves no scanner to find.
        Environment.SetEnvironmentVariable("WIA_SCANNER_FOLDER", null);
        var texts = new List<string>();
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.OnDialog(dialog =>
            {
                texts.Add(Ui.Texts(dialog));
                // The first retry still finds no scanner and shows a second message with the WIA
                // hint; pages exist only from inside its handler, so its "Try again" reaches
                // ScanForm.
                Ui.OnDialog(again =>
                {
                    texts.Add(Ui.Texts(again));
                    // the scanner is connected now
                    Scanner("scan-late", "Text");
                    // ScanForm is recorded by type name and cancelled, which ends the scan.
                    Ui.OnDialog(next => { texts.Add(next.GetType().Name); return Ui.Press(next, "Cancel"); });
                    return Ui.Press(again, "Try again");
                });
                return Ui.Press(dialog, "Try again");
            });
            Ui.Get<ToolStripButton>(form, "toolStripScan").PerformClick();
        });
        // texts holds the two messages and then the form name, in the order they appeared.
        Assert.Contains("No scanners were detected!", texts[0]);
        Assert.Contains("Detect locally installed devices with WIA drivers", texts[1]);
        Assert.Equal("ScanForm", texts[2]);
    }
}
