/*
 * These tests drive the PDF viewer's main form through its menu items, keys and private event
 * handlers, then check the viewer, toolbar texts and the config written afterwards. Each test
 * calls the same config setup first and builds a PDF with a known page count in its own folder. It
 * then runs the form with that path as its argument list and may answer modal dialogs with a
 * callback. Private handlers and protected members are reached by reflection, so renaming them in
 * the form breaks these tests at run time, not at build time.
 */
using System.Reflection;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class ViewTests
{
    /// <summary>
    /// Looked up anew on every call, so checks made after a wait see the document that loaded in
    /// the meantime.
    /// </summary>
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// The box shows a 1-based page number: after "next" from the first page it reads "2".
    /// </summary>
    private static string PageBox(MainForm form) => Ui.Get<ToolStripTextBox>(form, "_toolStripTextBox").Text;

    [Fact]
    public void OpenFromCommandLineShowsDocument()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("open"), "five.pdf"), 5);
        Ui.WithMainForm(new[] { file }, form =>
        {
            // The document appears only after the form has started, so the test waits for it
            // before checking page count and titles.
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.Equal(5, Viewer(form).Document.Pages.Count);
            Assert.Equal("/ 5", Ui.Get<ToolStripLabel>(form, "_toolStripPages").Text);
            Assert.Contains("five.pdf", form.Text);
            Assert.True(Ui.Item(form, "_closeMenuItem").Enabled);
            Assert.False(Ui.Get<ListView>(form, "startListView").Visible);
            // Entries in the file list are split on '|', and the last part holds the full path of
            // the opened file.
            Assert.Equal(file, form.fileList[0].Split('|').Last());
        });
    }

    [Fact]
    public void DroppedFileOpensAfterTheDrop()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("drop"), "two.pdf"), 2);
        Ui.WithMainForm(new string[0], form =>
        {
            var data = new DataObject(DataFormats.FileDrop, new[] { file });
            var drop = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            // The handler is private, so it is invoked by reflection with the form as sender and a
            // file-drop payload.
            typeof(MainForm).GetMethod("MainForm_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, drop });
            // Right after the handler returns, nothing is open yet; the file opens later, which
            // the following wait proves.
            Assert.Null(Viewer(form).Document);
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.Equal(file, form.fileInfo.FullName);
        });
    }

    [Fact]
    public void NotAPdfShowsErrorAndStaysClosed()
    {
        Ui.Config();
        string file = Path.Combine(Pdfs.Folder("bad"), "text.pdf");
        File.WriteAllText(file, "just text");
        string message = null;
        Ui.WithMainForm(new[] { file }, form =>
        {
            // The message is filled in by the dialog callback, so waiting on it means the error
            // box was shown and answered.
            Assert.True(Ui.Until(() => message != null));
            Assert.Null(Viewer(form).Document);
        }, answerFirst: dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
        // Checked after the form has closed, using the text captured from the dialog.
        Assert.Contains("Error opening", message);
    }

    [Fact]
    public void WrongPasswordIsAskedAgainThenRightOneOpens()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("password"), "secret.pdf"), 2, "secret");
        // One answer for each dialog in turn: a wrong password, null for the following message box
        // (not a PasswordForm, so no password is set), then the right one.
        var answers = new Queue<string>(new[] { "nope", null, "secret" });
        var texts = new List<string>();
        Func<Form, bool> answer = null;
        // The callback registers itself again while answers remain, so the three dialogs get the
        // three answers in order.
        answer = dialog =>
        {
            texts.Add(Ui.Texts(dialog));
            string password = answers.Dequeue();
            if (dialog is PasswordForm passwordForm) passwordForm.Password = password;
            Ui.Press(dialog, "OK");
            if (answers.Count > 0) Ui.OnDialog(answer);
            return true;
        };
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Assert.True(Ui.Get<bool>(form, "passwordProtected"));
            Assert.Equal("secret", Ui.Get<string>(form, "passwordPhrase"));
        }, answerFirst: answer);
        // The second dialog is the one shown after the wrong password was entered.
        Assert.Contains("Wrong password", texts[1]);
    }

    [Fact]
    public void CancelledPasswordLeavesFileClosed()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("password"), "secret.pdf"), 1, "secret");
        bool asked = false;
        // "asked" becomes true only for a PasswordForm whose Cancel press succeeded.
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => asked));
            Ui.Pump();
            Assert.Null(Viewer(form).Document);
            Assert.True(Ui.Get<ListView>(form, "startListView").Visible);
        }, answerFirst: dialog => asked = dialog is PasswordForm && Ui.Press(dialog, "Cancel"));
    }

    [Fact]
    public void NavigationAndPageBoxStayInsideTheDocument()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("navigate"), "five.pdf"), 5);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Ui.Item(form, "_nextPageMenuItem").PerformClick();
            Assert.Equal("2", PageBox(form));
            Ui.Item(form, "_lastPageMenuItem").PerformClick();
            // CurrentIndex counts from 0, so the last of five pages is 4 while the box shows "5".
            Assert.Equal(4, Viewer(form).CurrentIndex);
            Assert.False(Ui.Item(form, "_nextPageMenuItem").Enabled);
            Ui.Item(form, "_firstPageMenuItem").PerformClick();
            Assert.Equal("1", PageBox(form));

            // ein Klick ins Feld wählt die Seitenzahl, sodass Tippen sie ersetzt
            var box = Ui.Get<ToolStripTextBox>(form, "_toolStripTextBox");
            // OnClick is protected, so it is called by reflection on the inner TextBox; a
            // selection length of 1 means the whole "1" is selected.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box.TextBox, new object[] { EventArgs.Empty });
            Assert.Equal(1, box.SelectionLength);
            var keyDown = typeof(MainForm).GetMethod("ToolStripTextBox_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // Enter keeps the page inside the document: 3 stays 3, 9 on a five-page file becomes
            // 5, and 0 becomes 1.
            foreach (var (typed, expected) in new[] { ("3", "3"), ("9", "5"), ("0", "1") })
            {
                box.Text = typed;
                keyDown.Invoke(form, new object[] { box, new KeyEventArgs(Keys.Enter) });
                Assert.Equal(expected, PageBox(form));
            }
        });
    }

    [Fact]
    public void ZoomStepsStopAtTheEndsOfTheList()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("zoom"), "one.pdf"), 1);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Ui.Item(form, "_originalSizeToolStripMenuItem").PerformClick();
            Assert.Equal(1f, Viewer(form).Zoom);
            // One zoom-in step from 100% goes to 125%.
            Ui.Item(form, "_vergrößernMenuItem").PerformClick();
            Assert.Equal(1.25f, Viewer(form).Zoom);
            Assert.Equal("125%", Ui.Get<ToolStripSplitButton>(form, "_toolStripZoomComboBox").Text);
            // Ten more steps stop at 8, the top of the zoom list, instead of going past it.
            for (int i = 0; i < 10; i++) Ui.Item(form, "_vergrößernMenuItem").PerformClick();
            Assert.Equal(8f, Viewer(form).Zoom);
            // Ten steps down stop at 0.25, the bottom of the list.
            for (int i = 0; i < 10; i++) Ui.Item(form, "_verkleinernToolStripMenuItem").PerformClick();
            Assert.Equal(0.25f, Viewer(form).Zoom);
            Ui.Item(form, "_fitToWidthToolStripMenuItem").PerformClick();
            Assert.Equal(SizeModes.FitToWidth, Viewer(form).SizeMode);
            Assert.True(Ui.Item(form, "_fitToWidthToolStripMenuItem").Checked);
            Ui.Key(form, Keys.F5);
            Assert.Equal(SizeModes.FitToSize, Viewer(form).SizeMode);
        });
        // The config file is read only after the form has closed.
        Assert.Contains("<ZoomValue>12</ZoomValue>", File.ReadAllText(Ui.XmlPath));
    }

    [Fact]
    public void ViewModeIsKeptInConfig()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("viewmode"), "three.pdf"), 3);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            Ui.Item(form, "viewModeHorizontalToolStripMenuItem").PerformClick();
            Assert.Equal(ViewModes.Horizontal, Viewer(form).ViewMode);
            Assert.True(Ui.Item(form, "viewModeHorizontalToolStripMenuItem").Checked);
            // F7 wechselt zwischen Vertikal und Horizontal
            Assert.True(Ui.Key(form, Keys.F7));
            Assert.Equal(ViewModes.Vertical, Viewer(form).ViewMode);
            Assert.True(Ui.Key(form, Keys.F7));
            Assert.Equal(ViewModes.Horizontal, Viewer(form).ViewMode);
        });
        // A second run without a file must start in horizontal mode, which only the saved config
        // can supply.
        Ui.WithMainForm(new string[0], form => Assert.Equal(ViewModes.Horizontal, Viewer(form).ViewMode));
    }

    [Fact]
    public void RotatedDocumentAsksBeforeClosing()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("rotate"), "two.pdf"), 2);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // The rotation changes the document, so closing must now prompt before discarding it.
            Ui.Item(form, "rotateImUZSToolStripMenuItem").PerformClick();
            Assert.Equal(PageRotate.Rotate90, Viewer(form).Document.Pages[1].Rotation);
            Assert.True(Ui.Item(form, "rotateImUZSToolStripMenuItem").Checked);

            // Cancel in the prompt aborts the close and leaves the document open.
            Ui.OnDialog(dialog => Ui.Press(dialog, "Cancel"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
            Assert.NotNull(Viewer(form).Document);

            // Save writes the rotation to disk and then lets the close go through.
            Ui.OnDialog(dialog => Ui.Press(dialog, "Save"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
            Assert.Null(Viewer(form).Document);
            Assert.True(Ui.Get<ListView>(form, "startListView").Visible);
        });
        // The file is reloaded from disk after the form is gone, so the rotation seen here is the
        // saved one.
        using var saved = Patagames.Pdf.Net.PdfDocument.Load(file);
        Assert.Equal(PageRotate.Rotate90, saved.Pages[0].Rotation);
    }

    [Fact]
    public void UnchangedDocumentClosesWithoutAsking()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("close"), "one.pdf"), 1);
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // Every dialog shown is collected in "seen"; an empty list proves an unchanged
            // document closes without a prompt.
            var seen = Ui.OnDialog(dialog => Ui.Press(dialog, "Cancel"));
            Ui.Item(form, "_closeMenuItem").PerformClick();
            Ui.Pump();
            Assert.Empty(seen);
            Assert.Null(Viewer(form).Document);
        });
    }
}
