/*
 * Tests password protection, text recognition through OptimizeForm and image reduction, driving
 * the main form and then reading the saved PDFs back. ScanPdf builds a two-page file, one page
 * with a text layer and one that is only an image of text; the Text overloads read all text of a
 * document or file so a test can tell before from after. Optimize registers a dialog handler and
 * then clicks the optimize item, so the answer runs inside OptimizeForm and its messages are
 * captured before it closes. VCRuntime writes or deletes the registry key for the VC++ runtime,
 * and each OCR test calls it first.
 */
using Microsoft.Win32;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.Exceptions;
using PDFMover.Classes;
using PDFMover.Forms;

namespace PDFMover.Tests;

/// <summary>Password protection, text recognition (OCR) and reduced file size.</summary>
public class SecurityTests
{
    private const string VCRuntimeKey = @"SOFTWARE\Wow6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\X64";

    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>Writes (or removes) what the VC++ runtime's installer writes, as stubs/vcredist/register.sh does.</summary>
    private static void VCRuntime(bool installed)
    {
        // Deleting first, without throwing when the key is absent, makes each test's state
        // independent of what earlier tests wrote.
        Registry.LocalMachine.DeleteSubKeyTree(VCRuntimeKey, false);
        if (!installed) return;
        using RegistryKey key = Registry.LocalMachine.CreateSubKey(VCRuntimeKey);
        key.SetValue("Installed", 1, RegistryValueKind.DWord);
        key.SetValue("Version", "v14.40.33810.00");
    }

    /// <summary>A page with text ("Page 1") and a page that is only an image of printed English text (a scan).</summary>
    private static string ScanPdf(string path)
    {
        string image = Path.ChangeExtension(path, "png");
        // Mono keeps no resolution in a PNG: the page takes the image at 96 dpi (560 x 240 pt).
        using (var bitmap = new Bitmap(746, 320))
        {
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                using var font = new Font("DejaVu Serif", 24, GraphicsUnit.Pixel);
                // The first line holds "quick", the word tests look for after recognition.
                g.DrawString("The quick brown fox jumps over the lazy dog.\nInvoice number 4711 from Hamburg.", font, Brushes.Black, 20, 20);
            }
            bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
        }
        using PdfDocument doc = PdfDocument.CreateNew();
        PdfPage page = doc.Pages.InsertPageAt(0, 595, 842);
        PDFUtil.GeneratePdfPageFromImage(doc, page, image, 595, 842);
        using (PdfDocument text = PdfDocument.Load(Pdfs.Make(Path.ChangeExtension(path, "text.pdf"), 1)))
            doc.Pages.ImportPages(text, null, 0);
        // NoIncremental writes the whole file at once.
        doc.Save(path, SaveFlags.NoIncremental);
        return path;
    }

    private static string Text(PdfDocument doc) => string.Concat(doc.Pages.Select(p => p.Text.GetText(0, p.Text.CountChars)));

    /// <summary>
    /// The document is disposed before returning, so the file is not held open when a later step
    /// writes it.
    /// </summary>
    private static string Text(string file)
    {
        using PdfDocument doc = PdfDocument.Load(file);
        return Text(doc);
    }

    /// <summary>Runs Optimize PDF on the open document and answers OptimizeForm with answer; returns the form's messages.</summary>
    private static string Optimize(MainForm form, Func<Form, bool> answer)
    {
        string log = null;
        Assert.True(Ui.Until(() => Viewer(form).Document != null));
        Ui.OnDialog(dialog =>
        {
            // Returns false for any dialog other than OptimizeForm or when answer fails; log is
            // then left null.
            if (dialog is not OptimizeForm || !answer(dialog)) return false;
            log = Ui.Texts(dialog);
            // OK when btnOK is enabled, otherwise Cancel; log already holds the texts shown just
            // before.
            return Ui.Press(dialog, Ui.Get<Button>(dialog, "btnOK").Enabled ? "OK (Accept)" : "Cancel (Undo)");
        });
        // The click returns once OptimizeForm is closed, so log is set by then.
        Ui.Item(form, "_optimizeMenuItem").PerformClick();
        return log;
    }

    [Fact]
    public void RecognizeTextReplacesFileWithSearchableOne()
    {
        Ui.Config();
        VCRuntime(true);
        string file = ScanPdf(Path.Combine(Pdfs.Folder("ocr"), "scan.pdf"));
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.DoesNotContain("quick", Text(Viewer(form).Document));
            string log = Optimize(form, dialog => Ui.Press(dialog, "Recognize Text"));
            Assert.Contains("OCR completed", log);
            Assert.Contains("quick", Text(Viewer(form).Document));
            // Replacing the file keeps the open document equal to the disk: documentChanged stays
            // false and fileInfo still names the same path.
            Assert.False(Ui.Get<bool>(form, "documentChanged"));
            Assert.Equal(file, form.fileInfo.FullName);
        });
        Assert.Contains("quick", Text(file));
        // "Page 1" comes from the text page, which survives recognition.
        Assert.Contains("Page 1", Text(file));
        using PdfDocument saved = PdfDocument.Load(file);
        Assert.Equal(2, saved.Pages.Count);
        // The image page still measures about 595 points across, so recognition kept its page
        // size.
        Assert.InRange(saved.Pages[1].Width, 590, 600);
    }

    [Fact]
    public void RecognizedTextWithoutReplacingIsSavedOnClosing()
    {
        Ui.Config();
        VCRuntime(true);
        string file = ScanPdf(Path.Combine(Pdfs.Folder("ocr"), "keep.pdf"));
        Ui.WithMainForm(new[] { file }, form =>
        {
            Optimize(form, dialog =>
            {
                ((OptimizeForm)dialog).CheckReplace.Checked = false;
                return Ui.Press(dialog, "Recognize Text");
            });
            Assert.Contains("quick", Text(Viewer(form).Document));
            // With CheckReplace cleared, text is added only to the open document; the file stays
            // unchanged until the close question is answered with Save.
            Assert.DoesNotContain("quick", Text(file));
            var asked = Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
            // Exactly one save question appears.
            Assert.Single(asked);
        });
        Assert.Contains("quick", Text(file));
    }

    [Fact]
    public void CancelAfterRecognitionUndoesIt()
    {
        Ui.Config();
        VCRuntime(true);
        string file = ScanPdf(Path.Combine(Pdfs.Folder("ocr"), "undo.pdf"));
        // Bytes before recognition, compared after the undo.
        byte[] before = File.ReadAllBytes(file);
        string question = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            PdfDocument document = Viewer(form).Document;
            Ui.OnDialog(dialog =>
            {
                if (dialog is not OptimizeForm || !Ui.Press(dialog, "Recognize Text")) return false;
                // The undo question is a separate box; the && chain stores its texts, then presses
                // Yes.
                Ui.OnDialog(undo => undo is not OptimizeForm && (question = Ui.Texts(undo)) != null && Ui.Press(undo, "Yes"));
                return Ui.Press(dialog, "Cancel (Undo)");
            });
            Ui.Item(form, "_optimizeMenuItem").PerformClick();
            // The same document instance is still open and unchanged.
            Assert.Same(document, Viewer(form).Document);
            Assert.False(Ui.Get<bool>(form, "documentChanged"));
        });
        Assert.Contains("Do you want to undo the changes?", question);
        // Undo leaves the file byte for byte as it was.
        Assert.Equal(before, File.ReadAllBytes(file));
    }

    [Fact]
    public void DocumentWithTextHasNothingToDo()
    {
        Ui.Config();
        VCRuntime(true);
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("ocr"), "text.pdf"), 2);
        Ui.WithMainForm(new[] { file }, form =>
        {
            PdfDocument document = Viewer(form).Document;
            OptimizeForm optimizeForm = null;
            // The chain presses Recognize Text, then stores the form and yields true, so Optimize
            // captures the log.
            string log = Optimize(form, dialog => Ui.Press(dialog, "Recognize Text") && (optimizeForm = (OptimizeForm)dialog) != null);
            Assert.Contains("All pages already have text.", log);
            Assert.True(optimizeForm.NothingToDo);
            Assert.Same(document, Viewer(form).Document);
            Assert.False(Ui.Get<bool>(form, "documentChanged"));
        });
    }

    [Fact]
    public void RecognitionNeedsTheVCRuntime()
    {
        Ui.Config();
        // Removes the runtime's key so recognition must refuse.
        VCRuntime(false);
        string file = ScanPdf(Path.Combine(Pdfs.Folder("ocr"), "noruntime.pdf"));
        string hint = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            PdfDocument document = Viewer(form).Document;
            Optimize(form, dialog =>
            {
                // Registered inside the OptimizeForm handler before Recognize Text is pressed, so
                // the hint that press raises is caught and closed.
                Ui.OnDialog(d => d is not OptimizeForm && (hint = Ui.Texts(d)) != null && Ui.Press(d, "Close"));
                return Ui.Press(dialog, "Recognize Text");
            });
            Assert.Same(document, Viewer(form).Document);
        });
        Assert.Contains("Tesseract needs additional software", hint);
        // Without the runtime the file gains no text.
        Assert.DoesNotContain("quick", Text(file));
    }

    [Fact]
    public void PasswordIsSetOnSavingAndRemovedAgain()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("protect"), "protect.pdf"), 2);
        string retry = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // Sets the new password on ProtectForm before its Save button is clicked.
            Ui.OnDialog(dialog =>
            {
                ((ProtectForm)dialog).Password = "Geheim42";
                // in other letter case the confirmation does not match: the box is emptied for another try
                Ui.OnDialog(confirm =>
                {
                    if (confirm is not ConfirmPasswordForm) return false;
                    Ui.Get<TextBox>(confirm, "pwdTextBox").Text = "geheim42";
                    // Matches the same ConfirmPasswordForm shown again after the mismatch; it
                    // records the box text, then types the matching password and presses OK.
                    Ui.OnDialog(again => again == confirm && (retry = Ui.Get<TextBox>(again, "pwdTextBox").Text) != null
                        && (Ui.Get<TextBox>(again, "pwdTextBox").Text = "Geheim42") != null && Ui.Press(again, "OK"));
                    return Ui.Press(confirm, "OK");
                });
                // btnSave is clicked directly; returning true reports the dialog as handled.
                Ui.Get<Button>(dialog, "btnSave").PerformClick();
                return true;
            });
            Ui.Item(form, "_protectMenuItem").PerformClick();
            // An empty retry text shows the box was cleared after the wrong confirmation.
            Assert.Equal("", retry);
            // Protection is a pending change, written when the close question is answered with
            // Save.
            Assert.True(Ui.Get<bool>(form, "documentChanged"));
            Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
        });
        // Without the password loading fails; with it the text of page 2 is readable.
        Assert.Throws<InvalidPasswordException>(() => PdfDocument.Load(file));
        using (PdfDocument encrypted = PdfDocument.Load(file, "Geheim42")) Assert.Contains("Page 2", Text(encrypted));

        string question = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // With a password already set, the protect command asks whether to remove it; Yes and
            // then Save on closing write the file without one.
            Ui.OnDialog(dialog => (question = Ui.Texts(dialog)) != null && Ui.Press(dialog, "Yes"));
            Ui.Item(form, "_protectMenuItem").PerformClick();
            Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
        }, answerFirst: dialog => (((PasswordForm)dialog).Password = "Geheim42") != null && Ui.Press(dialog, "OK"));
        Assert.Contains("Do you want to remove the password?", question);
        Assert.Contains("Page 2", Text(file));
    }

    [Fact]
    public void ReduceFileSizeWritesCopyWithHalvedImages()
    {
        Ui.Config();
        string folder = Pdfs.Folder("reduce");
        string image = Path.Combine(folder, "photo.png"), file = Path.Combine(folder, "photo.pdf");
        // A fixed seed draws the same 400 ellipses on every run.
        var random = new Random(1);
        using (var bitmap = new Bitmap(1600, 1200))
        {
            using (var g = Graphics.FromImage(bitmap))
                for (int i = 0; i < 400; i++)
                    g.FillEllipse(new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))), random.Next(1600), random.Next(1200), 120, 90);
            bitmap.Save(image);
        }
        using (var doc = new PdfSharp.Pdf.PdfDocument())
        {
            using (var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(doc.AddPage()))
                gfx.DrawImage(PdfSharp.Drawing.XImage.FromFile(image), 0, 0, 560, 420);
            doc.Save(file);
        }
        string message = null, suggested = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Ui.OnDialog(dialog =>
            {
                // The name box is the first plain ComboBox whose text can be edited; the exact
                // type check skips derived combo boxes.
                var name = Ui.All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                suggested = name.Text;
                // The report shown after saving is captured and closed with OK.
                Ui.OnDialog(report => (message = Ui.Texts(report)) != null && Ui.Press(report, "OK"));
                return Ui.Press(dialog, "Save");
            });
            Ui.Get<ToolStripMenuItem>(form, "reduceToolStripMenuItem1").PerformClick();
        });
        // The suggested name is the original with _1 appended.
        Assert.Equal("photo_1.pdf", suggested);
        string reduced = Path.Combine(folder, "photo_1.pdf");
        // The report names the new file with its size as UtilClass.GetSizeString formats it, after
        // a colon and two spaces.
        Assert.Contains("photo_1.pdf:  " + UtilClass.GetSizeString(new FileInfo(reduced).Length), message);
        Assert.True(new FileInfo(reduced).Length < new FileInfo(file).Length);
        using PdfDocument result = PdfDocument.Load(reduced);
        // 800 is half of the source's 1600 pixels.
        Assert.Equal(800, result.Pages[0].PageObjects.OfType<PdfImageObject>().Single().Bitmap.Width);
    }
}
