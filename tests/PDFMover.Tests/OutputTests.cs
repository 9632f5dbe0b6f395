/*
 * Checks printing, single-page direct printing, fax and e-mail from MainForm, and which pages
 * PdfPrintDocument prints for each print range. Each printing test returns early when its CUPS
 * queue is missing. Otherwise it notes the last completed job with LastJob before acting, and
 * PrintedPages waits for a newer job and counts the pages of the PDF that cups-pdf wrote for it.
 * The fax and e-mail tests check dialog texts and an outbox file instead of printer output.
 */
using System.Diagnostics;
using System.Reflection;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

/// <summary>
/// Print, direct print, fax and e-mail. Printing goes to the CUPS queues that .ci/run makes: "PDF" (cups-pdf, the
/// default printer) and "Fax"; without them the printing tests pass without running.
/// </summary>
public class OutputTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// With no name, any installed printer counts.
    /// </summary>
    private static bool HasPrinter(string name = null) => PrinterSettings.InstalledPrinters.Cast<string>().Any(p => name == null || p == name);

    /// <summary>
    /// Returns the file after waiting for the document to load, so the call can be used inline.
    /// </summary>
    private static string Open(MainForm form, string file)
    {
        Assert.True(Ui.Until(() => Viewer(form).Document != null));
        return file;
    }

    /// <summary>Highest id of the completed jobs of a CUPS queue, 0 without one.</summary>
    private static int LastJob(string queue)
    {
        // lpstat lists each completed job on a line starting with "queue-id".
        using var lpstat = Process.Start(new ProcessStartInfo("lpstat", "-W completed -o " + queue) { RedirectStandardOutput = true, UseShellExecute = false });
        string output = lpstat.StandardOutput.ReadToEnd();
        lpstat.WaitForExit();
        // Lines starting "PDF-12 " and "PDF-15 " give 15; with no matching line, DefaultIfEmpty
        // gives 0.
        return Regex.Matches(output, "^" + queue + @"-(\d+)\s", RegexOptions.Multiline).Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
    }

    /// <summary>Pages of the PDF that cups-pdf wrote for the queue's next job after job (~/PDF/*-job_N.pdf of the user).</summary>
    private static int PrintedPages(string queue, int job)
    {
        var watch = Stopwatch.StartNew();
        while (LastJob(queue) <= job && watch.ElapsedMilliseconds < 60000) Ui.Pump(250);
        int last = LastJob(queue);
        Assert.True(last > job, "no job printed on " + queue);
        // The home directory is read from the sixth field of the user's /etc/passwd line, not from
        // the environment.
        string home = File.ReadLines("/etc/passwd").Select(line => line.Split(':')).First(fields => fields[0] == Environment.UserName)[5];
        // Exactly one output file must exist for that job number.
        string file = Directory.GetFiles(Path.Combine(home, "PDF"), "*-job_" + last + ".pdf").Single();
        using var pdf = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
        return pdf.PageCount;
    }

    [Fact]
    public void PrintAllPagesThenPagesTwoToThree()
    {
        if (!HasPrinter("PDF")) return;
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("print"), "three.pdf"), 3);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form, file);
            int job = LastJob("PDF");
            Ui.OnDialog(dialog => Ui.Press(dialog, "OK"));
            Ui.Item(form, "_printMenuItem").PerformClick();
            // The first print dialog is accepted as it is, and all three pages are printed.
            Assert.Equal(3, PrintedPages("PDF", job));

            job = LastJob("PDF");
            Ui.OnDialog(dialog =>
            {
                Ui.All(dialog).OfType<RadioButton>().Single(radio => radio.Text == "Pa&ges").Checked = true;
                TextBox[] range = Ui.All(dialog).OfType<TextBox>().Take(2).ToArray();
                // The first two text boxes hold the range, preset to the whole document, 1 to 3;
                // changing the start to 2 prints pages 2 and 3.
                Assert.Equal(new[] { "1", "3" }, range.Select(box => box.Text));
                range[0].Text = "2";
                return Ui.Press(dialog, "OK");
            });
            Ui.Item(form, "_printMenuItem").PerformClick();
            Assert.Equal(2, PrintedPages("PDF", job));
            // The chosen printer is kept in the form's print settings.
            Assert.Equal("PDF", Ui.Get<PrinterSettings>(form, "printSettings").PrinterName);
        });
    }

    [Fact]
    public void DirectPrintPrintsTheCurrentPageOnTheDefaultPrinter()
    {
        if (!HasPrinter()) return;
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("direct"), "three.pdf"), 3);
        // A new PrinterSettings holds the default printer's name.
        string printer = new PrinterSettings().PrinterName;
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form, file);
            Viewer(form).CurrentIndex = 1;
            var titles = new List<string>();
            // The title changes only while printing, so every title is recorded and the progress
            // title is looked for afterwards.
            form.TextChanged += (s, e) => titles.Add(form.Text);
            int job = LastJob(printer);
            Ui.Item(form, "_printSinlgePageToolStripMenuItem").PerformClick();
            Assert.Equal(1, PrintedPages(printer, job));
            // CurrentIndex 1 is page 2, so the progress title names page 2 to 2; afterwards the
            // title is restored.
            Assert.Contains("Printing page 2 (Page 2 to 2) - PDFMover", titles);
            Assert.Equal("three.pdf - PDFMover", form.Text);
        });
    }

    [Fact]
    public void FaxPrintsToTheFaxPrinter()
    {
        if (!HasPrinter("Fax")) return;
        Ui.Config(("FaxPrinterName", "Fax"));
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("fax"), "three.pdf"), 3);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form, file);
            int job = LastJob("Fax");
            var dialogs = Ui.OnDialog(dialog => { dialog.Close(); return false; });
            Ui.Item(form, "_faxMenuItem").PerformClick();
            // With a fax queue configured, the fax is printed there without any dialog appearing,
            // and all three pages reach the queue.
            Assert.Empty(dialogs);
            Assert.Equal(3, PrintedPages("Fax", job));
        });
    }

    [Fact]
    public void FaxWithoutFaxPrinterOffersTheSettings()
    {
        // No FaxPrinterName is configured.
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("nofax"), "one.pdf"), 1);
        string text = null;
        var settings = new List<Form>();
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form, file);
            Ui.OnDialog(dialog =>
            {
                text = Ui.Texts(dialog);
                // the settings dialog is closed again
                Ui.OnDialog(next => { if (next.Name == "TaskDialog") return false; settings.Add(next); next.Close(); return true; });
                return Ui.Press(dialog, "Einstellungen öffnen");
            });
            Ui.Item(form, "_faxMenuItem").PerformClick();
            Assert.Contains("»OCR, Scan, Fax«: Select fax program", text);
            // Passes if the form flagged the settings to open or the settings dialog was seen.
            Assert.True(Ui.Get<bool>(form, "openFaxSettings") || settings.Count > 0);

            // a fax printer that the system does not know gives the same hint; nothing is printed, the document stays
            typeof(MainForm).GetField("faxPrinterName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, "NoSuchFax");
            text = null;
            Ui.OnDialog(dialog => { text = Ui.Texts(dialog); return Ui.Press(dialog, "Cancel"); });
            Ui.Item(form, "_faxMenuItem").PerformClick();
            Assert.Contains("NoSuchFax", text);
            Assert.NotNull(Viewer(form).Document);
        });
    }

    [Fact]
    public void EMailPutsTheFileAsAttachmentIntoTheOutbox()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("mail"), "mail.pdf"), 2);
        string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        // The outbox lies under XDG_DATA_HOME, or ~/.local/share when that is unset; it is deleted
        // first so a single .eml file can be expected.
        string outbox = Path.Combine(string.IsNullOrEmpty(data) ? Path.Combine(Ui.Home, ".local", "share") : data, "PDFMover", "Outbox");
        if (Directory.Exists(outbox)) Directory.Delete(outbox, true);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form, file);
            Ui.Item(form, "_eMailMenuItem").PerformClick();
        });
        // Read after the form has closed.
        string mail = File.ReadAllText(Directory.GetFiles(outbox, "*.eml").Single());
        Assert.Contains("Subject: mail.pdf\r\n", mail);
        string attachment = mail.Substring(mail.IndexOf("filename=\"mail.pdf\""));
        // The attachment body starts after the blank line that ends its part headers, and it runs
        // up to the next "--" boundary.
        attachment = attachment.Substring(attachment.IndexOf("\r\n\r\n") + 4);
        // Convert.FromBase64String skips line breaks, so the wrapped Base64 decodes straight to
        // the file's bytes.
        Assert.Equal(File.ReadAllBytes(file), Convert.FromBase64String(attachment.Substring(0, attachment.IndexOf("--"))));
    }

    [Fact]
    public void PrintRangeNamesThePages()
    {
        if (!HasPrinter()) return;
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("range"), "four.pdf"), 4);
        Ui.WithMainForm(new[] { file }, form =>
        {
            PdfViewer viewer = Viewer(form);
            Open(form, file);
            // PreviewPrintController renders pages without sending them to a printer; each printed
            // page is recorded as a one-based page number.
            List<int> Printed(PrintRange range, int from = 0, int to = 0)
            {
                using PdfPrintDocument document = new(viewer) { PrintController = new PreviewPrintController() };
                document.PrinterSettings.PrintRange = range;
                document.PrinterSettings.FromPage = from;
                document.PrinterSettings.ToPage = to;
                var pages = new List<int>();
                document.PrintPage += (s, e) => pages.Add(document.PageIndex + 1);
                document.Print();
                return pages;
            }
            Assert.Equal(new[] { 1, 2, 3, 4 }, Printed(PrintRange.AllPages));
            Assert.Equal(new[] { 2, 3 }, Printed(PrintRange.SomePages, 2, 3));
            // A range of 3 to 9 on a 4-page file is cut to pages 3 and 4; 6 to 9 lies wholly past
            // the end and prints nothing.
            Assert.Equal(new[] { 3, 4 }, Printed(PrintRange.SomePages, 3, 9));
            Assert.Empty(Printed(PrintRange.SomePages, 6, 9));
            viewer.CurrentIndex = 1;
            // Without a text selection, Selection prints the current page, index 1, which is page
            // 2.
            Assert.Equal(new[] { 2 }, Printed(PrintRange.Selection));
            viewer.SelectText(2, 0, 4);
            // Once text is selected on page index 2, Selection prints that page, page 3.
            Assert.Equal(new[] { 3 }, Printed(PrintRange.Selection));
        });
    }
}
