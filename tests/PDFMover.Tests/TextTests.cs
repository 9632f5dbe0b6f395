/*
 * Covers text selection, links, annotations, snapshots, search and the viewer's context menu.
 * MakePdf writes a small two-page PDF by hand, so every line of text, link rectangle and the image
 * sit at known page points. The helpers turn page points into viewer client points and call
 * MainForm's private handlers by reflection. Modal dialogs are answered through Ui.OnDialog, and
 * the answer has to be queued before the click that opens the dialog, since that click blocks
 * until the dialog closes. Each test then checks the clipboard, the viewer's state, or the saved
 * file reloaded with PdfDocument.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using Patagames.Pdf;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.Controls.WinForms.ToolBars;

namespace PDFMover.Tests;

public class TextTests
{
    /// <summary>Two pages: text lines, a link to page 2, a link to a web address, a 2 x 2 image (red, green / blue, white) at 72..172, 450..550.</summary>
    private static string MakePdf(string name)
    {
        // Each line is a PDF text object: font F1 at 14 pt, moved to x 72 and baseline y, then
        // shown. The baselines at 760, 730, 700 and 670 are 30 pt apart.
        string Line(int y, string text) => "BT /F1 14 Tf 72 " + y + " Td (" + text + ") Tj ET\n";
        // The cm matrix scales the image's unit square to 100 by 100 pt at (72, 450), and q/Q keep
        // that scaling from affecting anything after it.
        string content1 = Line(760, "The quick brown fox") + Line(730, "kiwi one and kiwi two") + Line(700, "Go to page two") + Line(670, "Visit the web")
            + "q 100 0 0 100 72 450 cm /Im1 Do Q";
        string content2 = Line(760, "Second page kiwi");
        string pixels = "\xFF\x00\x00\x00\xFF\x00\x00\x00\xFF\xFF\xFF\xFF";
        // Object number i + 1 is objects[i], so "2 0 R" means the Pages node. Page 1 is object 4
        // with content 5, page 2 is object 6 with content 7, and the image is object 8. The first
        // link's Dest points at page 2, and the second link opens a URI.
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [4 0 R 6 0 R] /Count 2 >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> /XObject << /Im1 8 0 R >> >> /Contents 5 0 R"
                + " /Annots [<< /Type /Annot /Subtype /Link /Rect [72 695 200 715] /Border [0 0 0] /Dest [6 0 R /Fit] >>"
                + " << /Type /Annot /Subtype /Link /Rect [72 665 200 685] /Border [0 0 0] /A << /S /URI /URI (https://example.org/kiwi) >> >>] >>",
            "<< /Length " + content1.Length + " >>\nstream\n" + content1 + "\nendstream",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents 7 0 R >>",
            "<< /Length " + content2.Length + " >>\nstream\n" + content2 + "\nendstream",
            "<< /Type /XObject /Subtype /Image /Width 2 /Height 2 /ColorSpace /DeviceRGB /BitsPerComponent 8 /Length 12 >>\nstream\n" + pixels + "\nendstream",
        };
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Length; i++)
        {
            // Each offset is taken before its object is appended. It counts characters, which
            // equal bytes because the file is written with one byte per character.
            offsets.Add(pdf.Length);
            pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
        }
        int xref = pdf.Length;
        // The cross-reference section starts at object 0 and counts objects.Length + 1 entries.
        // Entry 0 is the free-list head with generation 65535, and every entry is a fixed 20
        // bytes.
        pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
        foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
        // With eight objects, /Size is 9, and startxref gives the byte offset where "xref" begins.
        pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        string path = Path.Combine(Pdfs.Folder("text-" + name), name + ".pdf");
        // Code page 28591 is ISO-8859-1. It maps every character from 0 to 255 to one byte, so the
        // image's raw bytes and the /Length values stay exact.
        File.WriteAllText(path, pdf.ToString(), Encoding.GetEncoding(28591));
        return path;
    }

    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// Calls a private MainForm handler with the viewer as sender, the same arguments the event
    /// would pass.
    /// </summary>
    private static void Call(MainForm form, string handler, EventArgs args) =>
        typeof(MainForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Viewer(form), args });

    /// <summary>Client point of a point on page 1.</summary>
    private static Point At(MainForm form, float x, float y) => Viewer(form).PageToClient(0, new PointF(x, y));

    /// <summary>
    /// A single left click with no wheel movement.
    /// </summary>
    private static MouseEventArgs Mouse(Point p) => new(MouseButtons.Left, 1, p.X, p.Y, 0);

    /// <summary>Puts the mouse on a point of page 1 and prepares the context menu there, as opening it does.</summary>
    private static void MenuAt(MainForm form, float x, float y)
    {
        // The real cursor is moved and messages are pumped for 50 ms before the Opening handler
        // runs, so the handler sees the mouse at that point.
        Cursor.Position = Viewer(form).PointToScreen(At(form, x, y));
        Ui.Pump(50);
        Call(form, "ContextMenuPdfViewer_Opening", new CancelEventArgs());
    }

    private static void Open(MainForm form)
    {
        // Waits up to 10 s for the document to finish loading.
        Assert.True(Ui.Until(() => Viewer(form).Document != null));
        // A fixed zoom of 1 with page 1 scrolled into view keeps the page-point-to-client mapping
        // the same across tests.
        Viewer(form).SizeMode = SizeModes.Zoom;
        Viewer(form).Zoom = 1;
        Viewer(form).ScrollToPage(0);
        Ui.Pump(100);
    }

    /// <summary>Answers the next InputBox with text (its default text goes to shown), then the next dialog with then.</summary>
    private static void AnswerInput(string text, List<string> shown = null, Func<Form, bool> then = null) => Ui.OnDialog(dialog =>
    {
        // A dialog without a text box is not an input box; returning false keeps the timer
        // watching for the next one.
        var box = Ui.All(dialog).OfType<TextBox>().FirstOrDefault();
        if (box == null) return false;
        shown?.Add(box.Text);
        box.Text = text;
        // The follow-up handler is armed before OK is pressed, so it is already running when the
        // next dialog opens.
        if (then != null) Ui.OnDialog(then);
        return Ui.Press(dialog, "OK");
    });

    /// <summary>Answers a file dialog with a path.</summary>
    private static void AnswerSave(string path) => Ui.OnDialog(dialog =>
    {
        // Takes the first combo box whose text contains "_"; if there is none, it returns false so
        // the timer tries again on a later tick.
        var box = Ui.All(dialog).OfType<ComboBox>().FirstOrDefault(combo => combo.Text.Contains("_"));
        if (box != null) box.Text = path;
        return box != null && Ui.Press(dialog, "Save");
    });

    private static void Select(MainForm form, string text)
    {
        var page = Viewer(form).Document.Pages[0];
        // Selects the first occurrence of text on page 1; the text must be on that page, because a
        // missing one makes IndexOf return -1.
        Viewer(form).SelectText(0, page.Text.GetText(0, page.Text.CountChars).IndexOf(text), text.Length);
    }

    private static void Invoke(object target, string method, EventArgs args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { args });

    /// <summary>
    /// The field is always looked up on MainForm, whatever type target has.
    /// </summary>
    private static void Set(object target, string field, object value) =>
        typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    [Fact]
    public void CopyTakesSelectedTextOrLinkAddress()
    {
        Ui.Config();
        string file = MakePdf("copy");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            Select(form, "quick brown");
            // (300, 600) lies clear of every link and the image, so the menu offers plain text
            // copying.
            MenuAt(form, 300, 600);
            Ui.Item(form, "kopierenContextMenuItem").PerformClick();
            Assert.Equal("quick brown", Clipboard.GetText());

            // Select-all covers both pages, which is why page 2's text appears in the selection.
            Ui.Item(form, "allesAuswählenContextMenuItem").PerformClick();
            Assert.Contains("Second page kiwi", Viewer(form).SelectedText);

            // (100, 675) lies inside the URI link's rectangle [72 665 200 685], so the copy item
            // becomes "Copy link address" and copies the URI.
            MenuAt(form, 100, 675);
            Assert.Equal("Copy link address", Ui.Item(form, "kopierenContextMenuItem").Text);
            Ui.Item(form, "kopierenContextMenuItem").PerformClick();
            Assert.Equal("https://example.org/kiwi", Clipboard.GetText());

            // Strg+C kopiert den markierten Text, auch über einem Link
            Call(form, "PdfViewer_KeyDown", new KeyEventArgs(Keys.Control | Keys.C));
            // The selection from select-all is still active, so the clipboard starts with page 1's
            // first line.
            Assert.StartsWith("The quick brown fox", Clipboard.GetText());
        });
    }

    [Fact]
    public void LinksGoToTheirPageOrOpenTheirAddress()
    {
        Ui.Config();
        string file = MakePdf("links");
        // A fake xdg-open is put first on PATH. It writes the argument it gets into the "opened"
        // file, and chmod makes it executable. PATH is restored in finally.
        string bin = Pdfs.Folder("fake-bin"), opened = Path.Combine(bin, "opened");
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
        Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            Ui.WithMainForm(new[] { file }, form =>
            {
                Open(form);
                void Click(float x, float y)
                {
                    // OnMouseDown and OnMouseUp are the viewer's own protected overrides, called
                    // directly to make a click.
                    Invoke(Viewer(form), "OnMouseDown", Mouse(At(form, x, y)));
                    Invoke(Viewer(form), "OnMouseUp", Mouse(At(form, x, y)));
                }
                Click(100, 675);
                Assert.True(Ui.Until(() => File.Exists(opened) && File.ReadAllText(opened).Contains("example.org")));
                // The trailing newline comes from echo in the fake script.
                Assert.Equal("https://example.org/kiwi\n", File.ReadAllText(opened));
                // (100, 705) lies inside the internal link [72 695 200 715], which jumps to page
                // 2. The toolbar box shows the one-based page number "2".
                Click(100, 705);
                Assert.Equal(1, Viewer(form).CurrentIndex);
                Assert.Equal("2", Ui.Get<ToolStripTextBox>(form, "_toolStripTextBox").Text);
            });
        }
        finally { Environment.SetEnvironmentVariable("PATH", path); }
    }

    [Fact]
    public void AnnotationsAreMadeMovedEditedAndSaved()
    {
        Ui.Config();
        string file = MakePdf("annotations");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            Select(form, "quick");
            MenuAt(form, 300, 600);
            Ui.Item(form, "hervorhebenContextMenuItem").PerformClick();
            Select(form, "fox");
            Call(form, "PdfViewer_KeyDown", new KeyEventArgs(Keys.Control | Keys.I));
            // Queued before the click, because the free-text item opens a modal input box that
            // blocks PerformClick.
            AnswerInput("Box text");
            Ui.Item(form, "freetextContextMenuItem").PerformClick();
            MenuAt(form, 300, 400);
            AnswerInput("Note text");
            Ui.Item(form, "commentContextMenuItem").PerformClick();

            // Textfeld um 100 pt nach rechts und 50 pt nach unten ziehen
            Call(form, "PdfViewer_MouseDown", Mouse(At(form, 310, 595)));
            // Grabbing at (310, 595) and dragging in two steps to (410, 545) moves the box by +100
            // in x and -50 in y in page points. Its left edge goes from 300 to 400 and its top
            // from 600 to 550, as checked after saving.
            Call(form, "PdfViewer_MouseMove", Mouse(At(form, 360, 570)));
            Call(form, "PdfViewer_MouseMove", Mouse(At(form, 410, 545)));
            Call(form, "PdfViewer_MouseUp", Mouse(At(form, 410, 545)));

            var shown = new List<string>();
            // (305, 395) is on the note placed at (300, 400). Properties shows its old text,
            // collected into shown, and then a second dialog, which is cancelled.
            MenuAt(form, 305, 395);
            string colorDialog = null;
            AnswerInput("Edited note", shown, dialog => { colorDialog = dialog.Text; return Ui.Press(dialog, "Cancel"); });
            Ui.Item(form, "annotPropertiesContextMenuItem").PerformClick();
            Assert.NotNull(colorDialog);
            Assert.Equal(new[] { "Note text" }, shown);

            string question = null;
            // Closing with unsaved changes asks to save, and "Save" writes the annotations into
            // the file.
            Ui.OnDialog(dialog => { question = Ui.Texts(dialog); return Ui.Press(dialog, "Save"); });
            Ui.Item(form, "_closeMenuItem").PerformClick();
            Assert.Contains("save the changes", question);
        });

        using var saved = PdfDocument.Load(file);
        // The two link annotations are filtered out; the rest keep the order they were added in.
        var annots = saved.Pages[0].Annots.Where(a => a.Subtype != "Link").ToList();
        Assert.Equal(new[] { "Highlight", "StrikeOut", "FreeText", "Text" }, annots.Select(a => a.Subtype));
        Assert.Equal(Color.Gold.ToArgb(), annots[0].Color.ToArgb());
        Assert.Equal(Color.Red.ToArgb(), annots[1].Color.ToArgb());
        Assert.Equal("Box text", annots[2].Contents);
        Assert.Equal(400, annots[2].Rectangle.left, 0);
        Assert.Equal(550, annots[2].Rectangle.top, 0);
        Assert.Equal("Edited note", annots[3].Contents);
    }

    /// <summary>Adds a highlight over "quick", a strikeout over "fox", a text box at (300, 600) and a sticky note at (300, 400) to page 1.</summary>
    private static void Annotate(MainForm form)
    {
        var page = Viewer(form).Document.Pages[0];
        // Returns the first rectangle that the page's text info gives for the word's first
        // occurrence.
        FS_RECTF Box(string word)
        {
            var text = page.Text;
            return text.GetTextInfo(text.GetText(0, text.CountChars).IndexOf(word), word.Length).Rects[0];
        }
        page.Annots.Add(new PdfHighlightAnnotation(page, FS_COLOR.Gold, new[] { Box("quick") }));
        page.Annots.Add(new PdfStrikeoutAnnotation(page, FS_COLOR.Red, new[] { Box("fox") }));
        page.Annots.Add(new PdfFreeTextAnnotation(page, new FS_RECTF(300, 600, 400, 580), "Box"));
        page.Annots.Add(new PdfTextAnnotation(page, 300, 400, "Note"));
        Viewer(form).UpdateDocLayout();
    }

    /// <summary>
    /// Subtypes in page order, so the two links from MakePdf always come first.
    /// </summary>
    private static string Kinds(MainForm form) => string.Join(",", Viewer(form).Document.Pages[0].Annots.Select(a => a.Subtype));

    [Fact]
    public void AnnotationsAreRemovedOneByOneOrAllOnThePage()
    {
        Ui.Config();
        string file = MakePdf("remove");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            // This handler stays armed and returns false for dialogs without "Don't save". It
            // therefore ends up answering the save question when WithMainForm closes the form.
            Ui.OnDialog(dialog => Ui.Press(dialog, "Don't save"));
            Annotate(form);
            var strikeout = Viewer(form).Document.Pages[0].Annots.OfType<PdfStrikeoutAnnotation>().Single().Rectangle;
            MenuAt(form, strikeout.left + 2, strikeout.top + 5);
            Ui.Item(form, "removeStrikeoutContextMenuItem").PerformClick();
            MenuAt(form, 350, 590);
            Ui.Item(form, "removeFreetextContextMenuItem").PerformClick();
            MenuAt(form, 310, 390);
            Ui.Item(form, "removeCommentContextMenuItem").PerformClick();
            Assert.Equal("Link,Link,Highlight", Kinds(form));
            Assert.True(Ui.Get<bool>(form, "documentChanged"));

            Annotate(form);
            string question = null;
            Ui.OnDialog(dialog => { question = Ui.Texts(dialog); return Ui.Press(dialog, "Yes"); });
            // One highlight is left from the first round, and Annotate adds four more, so Ctrl+Z
            // asks about 5 annotations. "Yes" removes them all, leaving only the links.
            Assert.True(Ui.Key(form, Keys.Control | Keys.Z));
            Assert.Contains("(5)", question);
            Assert.Equal("Link,Link", Kinds(form));
        });
    }

    [Fact]
    public void SnapshotAndImageGoToClipboardOrPngFile()
    {
        Ui.Config();
        string file = MakePdf("snapshot");
        string snap = Path.Combine(Path.GetDirectoryName(file), "snap.png"), image = Path.Combine(Path.GetDirectoryName(file), "image.png");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            // Alt + Ziehen über dem Bild (72, 550) bis (172, 450)
            void Marquee(string button)
            {
                // These fields stand in for an Alt-drag started at (72, 550) on page 1. Moving to
                // (172, 450) covers the whole 100 by 100 pt image.
                Set(form, "altSelectionStarted", true);
                Set(form, "_snapshotPageIndex", 0);
                Set(form, "_startPt", new PointF(72, 550));
                Call(form, "PdfViewer_MouseMove", Mouse(At(form, 172, 450)));
                Ui.OnDialog(dialog => Ui.Press(dialog, button));
                Call(form, "PdfViewer_MouseUp", Mouse(At(form, 172, 450)));
            }
            string message = null;
            // Armed before the choice dialog. It records each dialog's texts and keeps watching
            // until a dialog with an OK button takes its click, which is the confirmation message.
            Ui.OnDialog(dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
            Clipboard.Clear();
            Marquee("Copy to Clipboard");
            Assert.Contains("copied to the clipboard", message);
            Assert.True(Clipboard.ContainsImage());

            AnswerSave(snap);
            Marquee("Save as PNG image file");
            using (var png = new Bitmap(snap))
            {
                // 133 pixels fits 100 pt rendered at zoom 1 with 96 pixels per 72-pt inch. Red
                // fills the top-left of the snapshot and blue the bottom-left.
                Assert.Equal(new Size(133, 133), png.Size);
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(20, 20).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), png.GetPixel(20, 110).ToArgb());
            }

            // (120, 500) is inside the image, so the image items are offered. Saving writes the
            // image at its own 2 by 2 pixels.
            MenuAt(form, 120, 500);
            Clipboard.Clear();
            Ui.Item(form, "imageCopyMenuItem").PerformClick();
            Assert.True(Clipboard.ContainsImage());
            AnswerSave(image);
            Ui.Item(form, "imageSaveMenuItem").PerformClick();
            using (var png = new Bitmap(image))
            {
                Assert.Equal(new Size(2, 2), png.Size);
                Assert.Equal(Color.Red.ToArgb(), png.GetPixel(0, 0).ToArgb());
            }
        });
    }

    [Fact]
    public void SearchBarFindsHitsAndShowsNoHit()
    {
        Ui.Config();
        string file = MakePdf("search");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            var search = Ui.Get<PdfToolStripSearch>(form, "pdfToolStripSearch");
            Ui.Item(form, "_searchMenuItem").PerformClick();
            Assert.True(search.Visible);
            search.SearchText = "kiwi";
            // "kiwi" occurs twice on page 1 and once on page 2; the link's URI is not page text.
            Assert.Equal(3, search.TotalRecords);
            search.SearchText = "mango";
            Assert.Equal(0, search.TotalRecords);
            Assert.Equal(0, search.CurrentRecord);
            search.SearchText = "kiwi";
            // F3 while the bar is shown hides it and clears the hit count.
            Assert.True(Ui.Key(form, Keys.F3));
            Assert.False(search.Visible);
            Assert.Equal(0, search.TotalRecords);
        });
    }

    [Fact]
    public void ContextMenuShowsTheItemsForWhatIsUnderTheMouse()
    {
        Ui.Config();
        string file = MakePdf("menu");
        Ui.WithMainForm(new[] { file }, form =>
        {
            Open(form);
            Annotate(form);
            string Shown(float x, float y)
            {
                MenuAt(form, x, y);
                var items = Ui.Get<ContextMenuStrip>(form, "contextMenuPdfViewer").Items.OfType<ToolStripMenuItem>();
                // Only the first 13 items are listed, and only those both available and enabled.
                // Their names are shortened for comparison.
                return string.Join(",", items.Take(13).Where(item => item.Available && item.Enabled).Select(item => item.Name.Replace("ContextMenuItem", "").Replace("MenuItem", "")));
            }
            var strikeout = Viewer(form).Document.Pages[0].Annots.OfType<PdfStrikeoutAnnotation>().Single().Rectangle;
            // Empty page area offers only select-all and the two add items.
            Assert.Equal("allesAuswählen,freetext,comment", Shown(450, 450));
            // A point left of the page offers nothing but select-all.
            Assert.Equal("allesAuswählen", Shown(-20, 450));
            Assert.Equal("imageCopy,imageSave,allesAuswählen,freetext,comment", Shown(120, 500));
            Assert.Equal("kopieren,allesAuswählen,freetext,comment", Shown(100, 675));
            Assert.Equal("allesAuswählen,freetext,comment,removeStrikeout,annotProperties", Shown(strikeout.left + 2, strikeout.top + 7));
            Assert.Equal("allesAuswählen,freetext,comment", Shown(strikeout.left + 2, strikeout.top + 9));
            // (399, 581) is inside the free text box added at (300, 600) to (400, 580), and (319,
            // 381) is on the note at (300, 400).
            Assert.Equal("allesAuswählen,freetext,comment,removeFreetext,annotProperties", Shown(399, 581));
            Assert.Equal("allesAuswählen,freetext,comment,removeComment,annotProperties", Shown(319, 381));
            Select(form, "quick");
            // With text selected over the highlighted "quick" on the first line, the menu adds
            // copying, highlighting and strikeout to the items for the highlight.
            Assert.Equal("kopieren,allesAuswählen,hervorheben,strikeout,freetext,comment,removeHighlight,annotProperties", Shown(110, 765));
        });
    }
}
