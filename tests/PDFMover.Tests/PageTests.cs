/*
 * Drives the main window through its page commands: rotate, delete, extract, merge, and blank or
 * image pages. It checks both the open document and the file saved afterwards. Each test builds
 * its input with Pdfs and opens it through WithForm. It registers dialog handlers with Ui.OnDialog
 * before triggering the menu item, key or button that raises the dialog, then asserts on viewer
 * state or on private fields read by name. Answer fills in the program's own dialogs and
 * AnswerFileDialog fills in Mono's file dialog. CloseAndSave answers the save question so the
 * edited file is on disk for the final checks.
 */
using System.Reflection;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class PageTests
{
    /// <summary>
    /// Reads the form's private viewer field by its name; every document assertion below goes
    /// through this lookup.
    /// </summary>
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// Writes a private instance field by reflection; the field must exist on the runtime type,
    /// since GetField returns null otherwise and the SetValue call then throws.
    /// </summary>
    private static void Set(object obj, string field, object value) =>
        obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(obj, value);

    /// <summary>Ui.WithMainForm; a document the test left changed closes without the question for saving.</summary>
    private static void WithForm(string[] args, Action<MainForm> test) => Ui.WithMainForm(args, form =>
    {
        // The finally also runs when an assertion throws, so a failing test still closes its
        // window without the save question.
        try { test(form); }
        finally { Set(form, "doNotAskForSaving", true); }
    });

    /// <summary>
    /// Polls instead of checking once, because the document may not be loaded yet when the handler
    /// starts; a false result from Until fails the test here.
    /// </summary>
    private static void Open(MainForm form) => Assert.True(Ui.Until(() => Viewer(form).Document != null));

    /// <summary>Five pages "Page n", each with a bookmark "Bookmark n"; a last bookmark "Heading" has no destination.</summary>
    private static string MakeWithBookmarks(string path)
    {
        // Writes the five plain pages first; PdfSharp then reopens the file in Modify mode to add
        // the outline and saves over it.
        Pdfs.Make(path, 5);
        using var document = PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
        // Outline i points at page index i, so "Bookmark 1" targets the first page.
        for (int i = 0; i < 5; i++) document.Outlines.Add("Bookmark " + (i + 1), document.Pages[i]);
        // Built without a page, this outline has no destination, which lets the delete test show
        // that only bookmarks bound to the deleted page disappear.
        document.Outlines.Add(new PdfSharp.Pdf.PdfOutline { Title = "Heading" });
        document.Save(path);
        return path;
    }

    /// <summary>
    /// Reads every character of each page and trims it, so a blank page yields an empty string and
    /// a generated page yields "Page n".
    /// </summary>
    private static string[] PageTexts(PdfDocument document) =>
        document.Pages.Select(page => page.Text.GetText(0, page.Text.CountChars).Trim()).ToArray();

    private static string[] PageTexts(string file)
    {
        // The document is disposed when this method returns, so the file is loaded only for this
        // one read.
        using var document = PdfDocument.Load(file);
        return PageTexts(document);
    }

    /// <summary>Answers Mono's file dialog: types the name(s) into its file name box and presses Save or Open.</summary>
    private static bool AnswerFileDialog(Form dialog, string names, List<string> defaultName = null)
    {
        // The exact-type check skips ComboBox subclasses, and the DropDown style picks the
        // editable name box over other combo boxes; finding none means the dialog is not a file
        // dialog.
        var box = Ui.All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
        if (box == null) return false;
        // The suggested name is recorded before it is overwritten, which is how the extract test
        // reads the program's default file name.
        defaultName?.Add(box.Text);
        box.Text = names;
        // Save is tried first and Open only if Ui.Press finds no Save button, so one helper serves
        // both dialog kinds; the result is false if neither is pressed.
        return Ui.Press(dialog, "Save") || Ui.Press(dialog, "Open");
    }

    /// <summary>Answers the dialog of type T: set changes its controls (private fields by name), then OK.</summary>
    private static Func<Form, bool> Answer<T>(Action<Func<string, object>> set, Func<Form, bool> next = null) where T : Form => dialog =>
    {
        // Any other dialog type is declined with false and its controls are left alone.
        if (dialog is not T) return false;
        set(name => Ui.Get<object>(dialog, name));
        // The follow-up handler is registered before OK is pressed, so it is in place for whatever
        // the dialog opens on OK, such as the file dialog for extraction or an error message.
        if (next != null) Ui.OnDialog(next);
        return Ui.Press(dialog, "OK");
    };

    private static void CloseAndSave(MainForm form)
    {
        // The handler must exist before the close click, because closing a changed document asks
        // whether to save; the tests then reload the original path to see the saved content.
        Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
        Ui.Item(form, "_closeMenuItem").PerformClick();
        // A null document confirms the close went through rather than being cancelled.
        Assert.Null(Viewer(form).Document);
    }

    [Fact]
    public void RotateSinglePageTurnsOnlyTheCurrentPage()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("rotatesingle"), "three.pdf"), 3);
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // Moves to index 1, the second page, so the rotations below apply there.
            Ui.Item(form, "_nextPageMenuItem").PerformClick();
            // Ui.Key reports whether the form handled Alt+Right, which turns the current page to
            // Rotate90.
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Right));
            Assert.Equal(PageRotate.Rotate90, Viewer(form).Document.Pages[1].Rotation);
            // The 180 command adds to the current angle instead of setting it: 90 plus 180 gives
            // Rotate270.
            Ui.Item(form, "rotateSingle180ToolStripMenuItem").PerformClick();
            Assert.Equal(PageRotate.Rotate270, Viewer(form).Document.Pages[1].Rotation);
            // Pages 0 and 2 staying Normal shows the single-page commands touch only the current
            // page.
            Assert.Equal(PageRotate.Normal, Viewer(form).Document.Pages[0].Rotation);
            Assert.Equal(PageRotate.Normal, Viewer(form).Document.Pages[2].Rotation);
            Assert.True(Ui.Get<bool>(form, "documentChanged"));
            // Normal resets the page whatever its current angle.
            Ui.Item(form, "rotateSingleNormalToolStripMenuItem").PerformClick();
            Assert.Equal(PageRotate.Normal, Viewer(form).Document.Pages[1].Rotation);
        });
    }

    [Fact]
    public void RotationDialogTurnsTheRangeAndTheSavedFileKeepsIt()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("rotaterange"), "five.pdf"), 5);
        WithForm(new[] { file }, form =>
        {
            Open(form);
            bool answered = false;
            // Chooses the range 3 to 4, which are 1-based page numbers, and 180 degrees; answered
            // records that the dialog was actually reached.
            Ui.OnDialog(Answer<RotationForm>(get =>
            {
                ((RadioButton)get("rbPageRange")).Checked = true;
                ((NumericUpDown)get("numStart")).Value = 3;
                ((NumericUpDown)get("numEnd")).Value = 4;
                ((RadioButton)get("rb180Deg")).Checked = true;
                answered = true;
            }));
            Ui.Get<ToolStripButton>(form, "_toolStripRotation").PerformClick();
            // Polls until page index 2, the dialog's page 3, shows Rotate180, since the rotation
            // may not be applied yet when the click returns.
            Assert.True(Ui.Until(() => answered && Viewer(form).Document.Pages[2].Rotation == PageRotate.Rotate180));
            CloseAndSave(form);
        });
        // Reopening the saved file shows the rotation survived the save: indexes 2 and 3 turned,
        // the rest Normal.
        using var saved = PdfDocument.Load(file);
        Assert.Equal(new[] { PageRotate.Normal, PageRotate.Normal, PageRotate.Rotate180, PageRotate.Rotate180, PageRotate.Normal },
            saved.Pages.Select(page => page.Rotation).ToArray());
    }

    [Fact]
    public void DeletePageTakesItsBookmarksAlong()
    {
        Ui.Config();
        string file = MakeWithBookmarks(Path.Combine(Pdfs.Folder("delete"), "five.pdf"));
        // a second bookmark on the last page, right after the first one: both go with the page
        using (var document = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
        {
            // Index 5 lies between "Bookmark 5" and "Heading", so the outline order becomes the
            // five page bookmarks, "Bookmark 5b", then "Heading".
            document.Outlines.Insert(5, new PdfSharp.Pdf.PdfOutline("Bookmark 5b", document.Pages[4]));
            document.Save(file);
        }
        string question = null;
        WithForm(new[] { file }, form =>
        {
            Open(form);
            Ui.Item(form, "_lastPageMenuItem").PerformClick();
            // The question text is captured before Yes is pressed, so its page number can be
            // checked after the window closes.
            Ui.OnDialog(dialog => { question = Ui.Texts(dialog); return Ui.Press(dialog, "Yes"); });
            // Shift+Delete deletes the current page, here page 5 after the jump to the last page.
            Assert.True(Ui.Key(form, Keys.Shift | Keys.Delete));
            Assert.Equal(4, Viewer(form).Document.Pages.Count);
            // The toolbar's page count label follows the deletion.
            Assert.Equal("/ 4", Ui.Get<ToolStripLabel>(form, "_toolStripPages").Text);
            // Both bookmarks of page 5 are gone, while "Heading", which has no destination, stays
            // after the page bookmarks.
            Assert.Equal(new[] { "Bookmark 1", "Bookmark 2", "Bookmark 3", "Bookmark 4", "Heading" },
                Ui.Get<BookmarksViewer>(form, "bookmarksViewer").Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
            CloseAndSave(form);
        });
        // The question names the page 1-based: the last of five pages appears as "(5)".
        Assert.Contains("delete the current page (5)?", question);
        Assert.Equal(new[] { "Page 1", "Page 2", "Page 3", "Page 4" }, PageTexts(file));
    }

    [Fact]
    public void DeleteNeedsYesAndASecondPage()
    {
        Ui.Config();
        string folder = Pdfs.Folder("deleteno");
        WithForm(new[] { Pdfs.Make(Path.Combine(folder, "two.pdf"), 2) }, form =>
        {
            Open(form);
            // Answering No must leave the document both untouched and unmarked as changed.
            Ui.OnDialog(dialog => Ui.Press(dialog, "No"));
            Ui.Item(form, "deleteCurrentPageToolStripMenuItem").PerformClick();
            Assert.Equal(2, Viewer(form).Document.Pages.Count);
            Assert.False(Ui.Get<bool>(form, "documentChanged"));
        });
        WithForm(new[] { Pdfs.Make(Path.Combine(folder, "one.pdf"), 1) }, form =>
        {
            Open(form);
            Ui.Get<ToolStripMenuItem>(form, "mainMenu_pages").ShowDropDown();
            // With one page, deletion is offered as disabled while extraction stays enabled.
            Assert.False(Ui.Item(form, "_deletePageToolStripMenuItem").Enabled);
            Assert.True(Ui.Item(form, "_extractPageToolStripMenuItem").Enabled);
            // seen collects the dialogs reaching this handler; it must stay empty because a
            // one-page document gets no delete question at all.
            var seen = Ui.OnDialog(dialog => Ui.Press(dialog, "Yes"));
            Ui.Item(form, "deleteCurrentPageToolStripMenuItem").PerformClick();
            // Pumps messages for 300 ms so a question, if one were shown, would arrive before seen
            // is checked.
            Ui.Pump(300);
            Assert.Empty(seen);
            Assert.Equal(1, Viewer(form).Document.Pages.Count);
        });
    }

    [Fact]
    public void ExtractRangeWritesOneNewFile()
    {
        Ui.Config();
        string folder = Pdfs.Folder("extract");
        string file = Pdfs.Make(Path.Combine(folder, "five.pdf"), 5);
        var defaultName = new List<string>();
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // Pages 2 to 3 are chosen; the file dialog that follows OK gets the name part.pdf and
            // has its suggested name recorded.
            Ui.OnDialog(Answer<PageExtractForm>(get =>
            {
                ((NumericUpDown)get("numUpDnPagesStart")).Value = 2;
                ((NumericUpDown)get("numUpDnPagesEnd")).Value = 3;
            }, dialog => AnswerFileDialog(dialog, "part.pdf", defaultName)));
            Ui.Item(form, "_extractPageToolStripMenuItem").PerformClick();
            // Extraction without deletion leaves the source at five pages and not marked as
            // changed.
            Assert.Equal(5, Viewer(form).Document.Pages.Count);
            Assert.False(Ui.Get<bool>(form, "documentChanged"));
        });
        // The suggested name is "Pages from " followed by the source's file name.
        Assert.Equal(new[] { "Pages from five.pdf" }, defaultName);
        Assert.Equal(new[] { "Page 2", "Page 3" }, PageTexts(Path.Combine(folder, "part.pdf")));
    }

    [Fact]
    public void ExtractSeparatePagesAndDeleteThemFromTheSource()
    {
        Ui.Config();
        string folder = Pdfs.Folder("extractseparate");
        string file = Pdfs.Make(Path.Combine(folder, "five.pdf"), 5);
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // Separate pages plus deletion writes one file per page and removes those pages from
            // the open document.
            Ui.OnDialog(Answer<PageExtractForm>(get =>
            {
                ((NumericUpDown)get("numUpDnPagesStart")).Value = 2;
                ((NumericUpDown)get("numUpDnPagesEnd")).Value = 3;
                ((CheckBox)get("chkBoxSeparatePage")).Checked = true;
                ((CheckBox)get("chkBoxDeletePage")).Checked = true;
            }, dialog => AnswerFileDialog(dialog, "single.pdf")));
            Ui.Item(form, "_extractPageToolStripMenuItem").PerformClick();
            // Pages 2 and 3 were removed, leaving 1, 4 and 5 in order.
            Assert.Equal(new[] { "Page 1", "Page 4", "Page 5" }, PageTexts(Viewer(form).Document));
            Assert.True(Ui.Get<bool>(form, "documentChanged"));

            // alle Seiten zu entnehmen lässt die Quelle ganz
            Ui.OnDialog(Answer<PageExtractForm>(get =>
            {
                ((NumericUpDown)get("numUpDnPagesStart")).Value = 1;
                ((CheckBox)get("chkBoxDeletePage")).Checked = true;
            }, dialog => AnswerFileDialog(dialog, "all.pdf")));
            // The end is left unchanged, yet all.pdf gets all three remaining pages, so the
            // dialog's end already stood at the last page.
            Ui.Item(form, "_extractPageToolStripMenuItem").PerformClick();
            Assert.Equal(3, Viewer(form).Document.Pages.Count);
        });
        // Each separate file takes the chosen name with a space and the 1-based source page number
        // before the extension: single.pdf gives "single 2.pdf" and "single 3.pdf".
        Assert.Equal(new[] { "Page 2" }, PageTexts(Path.Combine(folder, "single 2.pdf")));
        Assert.Equal(new[] { "Page 3" }, PageTexts(Path.Combine(folder, "single 3.pdf")));
        Assert.Equal(3, PageTexts(Path.Combine(folder, "all.pdf")).Length);
    }

    [Fact]
    public void MergeAppendsThePagesOfAProtectedFile()
    {
        Ui.Config();
        string folder = Pdfs.Folder("merge");
        string file = Pdfs.Make(Path.Combine(folder, "three.pdf"), 3);
        // The second file is encrypted with a user password, so merging it has to go through the
        // password dialog.
        Pdfs.Make(Path.Combine(folder, "two.pdf"), 2, "secret");
        bool asked = false;
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // The password handler is registered only when the file dialog was answered, because
            // && stops on false; comparing OnDialog's result with null turns it into the bool the
            // && needs.
            Ui.OnDialog(dialog => AnswerFileDialog(dialog, "two.pdf") && Ui.OnDialog(password =>
            {
                if (password is not PasswordForm passwordForm) return false;
                passwordForm.Password = "secret";
                // asked becomes true only when OK was found and pressed in the password form.
                return asked = Ui.Press(password, "OK");
            }) != null);
            Ui.Item(form, "_mergeToolStripMenuItem").PerformClick();
            Assert.True(asked);
            // Merged pages go to the end in their own order, so the second file's "Page 1" and
            // "Page 2" follow page 3.
            Assert.Equal(new[] { "Page 1", "Page 2", "Page 3", "Page 1", "Page 2" }, PageTexts(Viewer(form).Document));
            Assert.Equal("/ 5", Ui.Get<ToolStripLabel>(form, "_toolStripPages").Text);
            CloseAndSave(form);
        });
        // The saved file holds all five pages.
        Assert.Equal(5, PageTexts(file).Length);
    }

    [Fact]
    public void BlankPageGoesAfterTheFirstPage()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("blank"), "three.pdf"), 3);
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // Only the location is set; position and size stay at the dialog's defaults, which the
            // asserts below show to be after the page and 595 by 842.
            Ui.OnDialog(Answer<BlankPageForm>(get => ((RadioButton)get("firstRadioButton")).Checked = true));
            // Alt+Insert opens the blank page dialog.
            Assert.True(Ui.Key(form, Keys.Alt | Keys.Insert));
            CloseAndSave(form);
        });
        using var saved = PdfDocument.Load(file);
        // The new page has empty text and sits at index 1, after page 1.
        Assert.Equal(new[] { "Page 1", "", "Page 2", "Page 3" }, PageTexts(saved));
        // Its size matches the 595 by 842 MediaBox of the generated pages, compared to whole
        // points.
        Assert.Equal(595, saved.Pages[1].Width, 0);
        Assert.Equal(842, saved.Pages[1].Height, 0);
    }

    [Fact]
    public void BlankPagePlacementBeforeAfterFirstSelectedLast()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("placement"), "three.pdf"), 3);
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // Each call answers one blank page dialog with a location, a position, letter size
            // and, when page is above 0, a page number, then checks that the dialog was reached.
            void Insert(string location, string position, int page = 0)
            {
                bool done = false;
                Ui.OnDialog(Answer<BlankPageForm>(get =>
                {
                    ((RadioButton)get(location)).Checked = true;
                    ((RadioButton)get(position)).Checked = true;
                    ((RadioButton)get("letterRadioButton")).Checked = true;
                    if (page > 0) ((NumericUpDown)get("numUpDnPage")).Value = page;
                    done = true;
                }));
                Ui.Item(form, "blankPagetoolStripMenuItem").PerformClick();
                Assert.True(done);
            }
            // Traced from pages 1 to 3: before first gives ["", 1, 2, 3]; after last adds "" at
            // the end; before page 3 targets the current third page, "Page 2", giving the six
            // texts asserted below.
            Insert("firstRadioButton", "beforeRadioButton");
            Insert("lastRadioButton", "afterRadioButton");
            Insert("pageRadioButton", "beforeRadioButton", 3);
            Assert.Equal(new[] { "", "Page 1", "", "Page 2", "Page 3", "" }, PageTexts(Viewer(form).Document));
            // Letter size makes the inserted pages 612 points wide, unlike the 595 of the
            // generated pages.
            Assert.Equal(612, Viewer(form).Document.Pages[0].Width, 0);
            // The viewer ends on the last inserted page, at index 2.
            Assert.Equal(2, Viewer(form).CurrentIndex);
        });
    }

    [Fact]
    public void ImagePageAtTheEndHasTheChosenResolution()
    {
        Ui.Config();
        string folder = Pdfs.Folder("image");
        string file = Pdfs.Make(Path.Combine(folder, "two.pdf"), 2);
        string image = Path.Combine(folder, "photo.jpg");
        // A 300 by 150 pixel red JPEG is the image to place.
        using (var bitmap = new Bitmap(300, 150))
        {
            using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(Color.Red);
            bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Jpeg);
        }
        WithForm(new[] { file }, form =>
        {
            Open(form);
            // The image goes on a new last page at 150 dpi.
            Ui.OnDialog(Answer<BlankPageForm>(get =>
            {
                ((RadioButton)get("lastRadioButton")).Checked = true;
                ((TextBox)get("textBox")).Text = image;
                ((RadioButton)get("radioBtnRes150")).Checked = true;
            }));
            Ui.Item(form, "blankPagetoolStripMenuItem").PerformClick();
            // a file that is no image: the page stays blank, with a message
            string notImage = Path.Combine(folder, "notes.jpg"), message = null;
            // Plain text under a .jpg name, so the file exists but holds no image.
            File.WriteAllText(notImage, "no image");
            // next answers the error message shown after OK, capturing its text first.
            Ui.OnDialog(Answer<BlankPageForm>(get =>
            {
                ((RadioButton)get("lastRadioButton")).Checked = true;
                ((TextBox)get("textBox")).Text = notImage;
            }, next: dialog => (message = Ui.Texts(dialog)) != null && Ui.Press(dialog, "OK")));
            Ui.Item(form, "blankPagetoolStripMenuItem").PerformClick();
            // The message names the full path that failed.
            Assert.Contains("Error opening " + notImage, message);
            CloseAndSave(form);
        });
        using var saved = PdfDocument.Load(file);
        // Two source pages plus the image page and the blank page from the failed attempt make
        // four.
        Assert.Equal(4, saved.Pages.Count);
        // The failed image leaves the last page without any page object.
        Assert.Empty(saved.Pages[3].PageObjects);
        var box = saved.Pages[2].PageObjects.OfType<PdfImageObject>().Single().BoundingBox;
        // At 150 dpi the 300 pixel width is 2 inches, 144 points at 72 per inch; centred on a 595
        // wide page, left is (595 − 144) / 2 = 225.5.
        Assert.Equal(144, box.right - box.left, 0);
        Assert.Equal((595 - 144) / 2f, box.left, 0);
    }

    [Fact]
    public void BlankPageWithoutDocumentMakesAnUntitledOne()
    {
        Ui.Config();
        string folder = Pdfs.Folder("untitled");
        WithForm(new string[0], form =>
        {
            // lastDir determines the folder where the untitled document is later saved.
            Set(form, "lastDir", folder);
            // With no document open, the location choices are disabled; the assert runs inside the
            // handler while the dialog is shown.
            Ui.OnDialog(Answer<BlankPageForm>(get => Assert.False(((GroupBox)get("locationGroupBox")).Enabled)));
            Ui.Item(form, "blankPagetoolStripMenuItem").PerformClick();
            Assert.Equal(1, Viewer(form).Document.Pages.Count);
            // The window title starts with the new document's name.
            Assert.StartsWith("untitled.pdf", form.Text);
            CloseAndSave(form);
        });
        // The save lands in lastDir as untitled.pdf holding one empty page.
        Assert.Equal(new[] { "" }, PageTexts(Path.Combine(folder, "untitled.pdf")));
    }
}
