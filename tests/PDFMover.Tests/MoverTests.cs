/*
 * Tests MainForm's file commands on real PDFs in test folders. The commands are moving to a
 * configured destination, copying with Shift, handling name clashes and identical files, refusing
 * files in the program folder, and keeping the destination list. They also cover delete to trash,
 * rename, save with write protection, and the path, shortcut and properties commands, and two
 * UtilClass helpers are called directly. Folders writes a configuration with one destination and
 * creates the source files; Destination clicks a destination as the menu would. Before each
 * action, Answer must queue exactly one handler per dialog that action raises, in the order they
 * appear.
 */
using System.Reflection;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class MoverTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// Returns the path of the open file once a document has loaded, or null if the wait fails.
    /// </summary>
    private static string Open(MainForm form) => Ui.Until(() => Viewer(form).Document != null) ? form.fileInfo.FullName : null;

    /// <summary>Answers the next dialogs in turn: each answer fills or presses something in one dialog. Returns their texts.</summary>
    private static List<string> Answer(params Action<Form>[] answers)
    {
        var texts = new List<string>();
        var queue = new Queue<Action<Form>>(answers);
        Func<Form, bool> next = null;
        // After each dialog, next records the dialog's text, runs the next answer and registers
        // itself again while answers remain, so the queued answers are used one dialog at a time
        // and in order.
        next = dialog =>
        {
            texts.Add(Ui.Texts(dialog));
            queue.Dequeue()(dialog);
            if (queue.Count > 0) Ui.OnDialog(next);
            // Returns true whatever the answer did.
            return true;
        };
        Ui.OnDialog(next);
        return texts;
    }

    /// <summary>
    /// Fails the test if the button cannot be pressed.
    /// </summary>
    private static Action<Form> Press(string button) => dialog => Assert.True(Ui.Press(dialog, button));

    private static Action<Form> Type(string text, string button = "OK") => dialog =>
    {
        // Fills the last control that is a TextBox, or a ComboBox already showing a .pdf name,
        // then presses the button without checking the result.
        Ui.All(dialog).Last(c => c is TextBox || c is ComboBox && c.Text.EndsWith(".pdf")).Text = text;
        Ui.Press(dialog, button);
    };

    /// <summary>Opens the Destination menu as a click does and clicks the destination with this index.</summary>
    private static void Destination(MainForm form, int index, bool shift = false)
    {
        // The drop-down is opened first so that the item is clicked while its menu is open, as it
        // would be by a user.
        Ui.Item(form, "mainMenu_destination").ShowDropDown();
        // Sets the private Shift flag directly in place of a held key; with it set, the
        // destination copies the file instead of moving it.
        typeof(MainForm).GetField("downShift", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, shift);
        // Index 0 is the destination configured as FolderDef1.
        Ui.Get<List<ToolStripMenuItem>>(form, "folderMenuItems")[index].PerformClick();
        Ui.Item(form, "mainMenu_destination").HideDropDown();
    }

    // a.pdf (1 page) and b.pdf (2 pages) in "src", destination folder "dest" in the configuration
    private static (string a, string b, string dest) Folders(string name, params (string key, string value)[] settings)
    {
        // The destination folder is named after the source folder with "-dest" appended; its
        // FolderDef1 entry is added after any extra settings.
        string src = Pdfs.Folder(name), dest = Pdfs.Folder(name + "-dest");
        Ui.Config(settings.Concat(new[] { ("FolderDef1", dest) }).ToArray());
        return (Pdfs.Make(Path.Combine(src, "a.pdf"), 1), Pdfs.Make(Path.Combine(src, "b.pdf"), 2), dest);
    }

    [Fact]
    public void MoveToDestinationOpensNextFile()
    {
        var (a, b, dest) = Folders("move");
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Assert.True(Ui.Get<List<ToolStripMenuItem>>(form, "folderMenuItems")[0].Available);
            Destination(form, 0);
            Assert.False(File.Exists(a));
            Assert.True(File.Exists(Path.Combine(dest, "a.pdf")));
            // After the move, the next file in the source folder, b.pdf, is opened.
            Assert.Equal(b, Open(form));
        });
    }

    [Fact]
    public void AutoRenameAfterMoveKeepsTheMovedFileOpen()
    {
        // AutoRename asks for a new name after the move; with NextAfterDel off, the moved file
        // stays open instead of the next one.
        var (a, _, dest) = Folders("autorename", ("AutoRename", "true"), ("NextAfterDel", "false"));
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Answer(Type("renamed"));
            Destination(form, 0);
            // The typed name "renamed" gets the .pdf extension added.
            Assert.Equal(Path.Combine(dest, "renamed.pdf"), form.fileInfo.FullName);
            Assert.True(File.Exists(form.fileInfo.FullName) && !File.Exists(a));
            Assert.NotNull(Viewer(form).Document);
        });
    }

    [Fact]
    public void ShiftCopiesAndOpensTheChosenFile()
    {
        var (a, _, dest) = Folders("copy");
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            // A copy raises a dialog asking which file to keep open; this answer picks the copy in
            // the destination.
            var texts = Answer(Press("Copied file"));
            Destination(form, 0, shift: true);
            Assert.Contains("Which file should be opened?", texts[0]);
            Assert.True(File.Exists(a));
            Assert.Equal(Path.Combine(dest, "a.pdf"), Open(form));
        });
    }

    [Fact]
    public void NameClashRenamesOrReplaces()
    {
        var (a, b, dest) = Folders("clash");
        // The destination already holds a 3-page a.pdf and a 4-page b.pdf, so both moves clash.
        byte[] destA = File.ReadAllBytes(Pdfs.Make(Path.Combine(dest, "a.pdf"), 3));
        Pdfs.Make(Path.Combine(dest, "b.pdf"), 4);
        byte[] bBytes = File.ReadAllBytes(b);
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            var texts = Answer(Press("Rename"));
            Destination(form, 0);
            // Renaming suggests a_1.pdf; the existing a.pdf in the destination keeps its bytes.
            Assert.Contains("a_1.pdf", texts[0]);
            Assert.Equal(destA, File.ReadAllBytes(Path.Combine(dest, "a.pdf")));
            Assert.True(File.Exists(Path.Combine(dest, "a_1.pdf")));
            Assert.Equal(b, Open(form));

            // Replace is followed by a second dialog, which is answered with OK.
            Answer(Press("Replace"), Press("OK"));
            Destination(form, 0);
            Assert.Equal(bBytes, File.ReadAllBytes(Path.Combine(dest, "b.pdf")));
            Assert.False(File.Exists(b));
        });
    }

    [Fact]
    public void IdenticalFileInDestinationDeletesCurrent()
    {
        var (a, b, dest) = Folders("identical");
        // The identical file has a different name, so the match is made by content and not by
        // name.
        File.Copy(a, Path.Combine(dest, "same.pdf"));
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            var texts = Answer(Press("Delete current file"));
            Destination(form, 0);
            Assert.Contains("identical", texts[0]);
            Assert.False(File.Exists(a));
            // The current file is deleted and nothing is copied into the destination.
            Assert.False(File.Exists(Path.Combine(dest, "a.pdf")));
            Assert.Equal(b, Open(form));
        });
    }

    [Fact]
    public void ProgramFileIsNotMoved()
    {
        var (_, _, dest) = Folders("program");
        // The file is created in the program's own folder, and the finally block removes it
        // whatever the outcome.
        string file = Pdfs.Make(Path.Combine(Application.StartupPath, "mover-readme.pdf"), 1);
        try
        {
            Ui.WithMainForm(new[] { file }, form =>
            {
                Open(form);
                var texts = Answer(Press("OK"));
                Destination(form, 0);
                Assert.Contains("part of the program", texts[0]);
                Assert.True(File.Exists(file));
                // The message is shown and the destination stays empty.
                Assert.Empty(Directory.GetFiles(dest));
            });
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void DestinationsAreAddedRemovedAndKept()
    {
        // A configuration without settings starts with no destinations.
        Ui.Config();
        string a = Pdfs.Make(Path.Combine(Pdfs.Folder("targets"), "a.pdf"), 1);
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Answer(Press("OK"));
            Ui.Item(form, "newDestinationMenuItem").PerformClick();
            // The new destination is the folder of the open file.
            Assert.Equal(new[] { Path.GetDirectoryName(a) }, form.folderList);
            var texts = Answer(Press("OK"), Press("OK"));
            Ui.Item(form, "newDestinationMenuItem").PerformClick();
            // Adding the same folder again raises two dialogs; the second says the folder is
            // already listed, and the list keeps one entry.
            Assert.Contains("is already in the list", texts[1]);
            Assert.Single(form.folderList);
        });
        Ui.WithMainForm(new string[0], form =>
        {
            Assert.Single(form.folderList);
            // Checks the first folder in the delete dialog's list, then confirms.
            Answer(dialog => { ((DeleteFolderForm)dialog).FolderListBox.SetItemChecked(0, true); Ui.Press(dialog, "Delete from list"); });
            Ui.Item(form, "deleteDestinationMenuItem").PerformClick();
            Assert.Empty(form.folderList);
            // With the list empty, the first destination menu item is hidden.
            Assert.False(Ui.Get<List<ToolStripMenuItem>>(form, "folderMenuItems")[0].Available);
        });
    }

    [Fact]
    public void FullDestinationListTakesNoMore()
    {
        string folder = Pdfs.Folder("full");
        // 64 destinations named folder1 to folder64; these folders need not exist.
        Ui.Config(Enumerable.Range(1, 64).Select(i => ("FolderDef" + i, folder + i)).ToArray());
        Ui.WithMainForm(new string[0], form =>
        {
            Assert.Equal(64, form.folderList.Count);
            Assert.True(Ui.Get<List<ToolStripMenuItem>>(form, "folderMenuItems")[63].Available);
            // With 64 entries the add command is disabled.
            Assert.False(Ui.Item(form, "newDestinationMenuItem").Enabled);
        });
    }

    [Fact]
    public void DeleteToRecycleBinThenPermanently()
    {
        var (a, b, _) = Folders("delete");
        // The trash is cleared beforehand so files left by earlier runs cannot satisfy the checks
        // below.
        string trash = Path.Combine(Ui.Home, ".local", "share", "Trash");
        if (Directory.Exists(trash)) Directory.Delete(trash, true);
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Answer(Press("Move to the Recycle Bin"));
            Ui.Item(form, "_fileDeleteMenuItem").PerformClick();
            Assert.False(File.Exists(a));
            Assert.True(File.Exists(Path.Combine(trash, "files", "a.pdf")));
            // The trash keeps the file under files and records its original location in
            // info/a.pdf.trashinfo.
            Assert.Contains("Path=" + a, File.ReadAllText(Path.Combine(trash, "info", "a.pdf.trashinfo")));
            Assert.Equal(b, Open(form));

            // Unchecks the dialog's only checkbox before deleting. Afterwards no next file is
            // opened, and NextAfterDel is saved as false.
            Answer(dialog => { Ui.All(dialog).OfType<CheckBox>().Single().Checked = false; Ui.Press(dialog, "Permanently delete file"); });
            Ui.Item(form, "_fileDeleteMenuItem").PerformClick();
            Assert.False(File.Exists(b));
            Assert.False(File.Exists(Path.Combine(trash, "files", "b.pdf")));
            Assert.Null(Viewer(form).Document);
        });
        Assert.Contains("<NextAfterDel>false</NextAfterDel>", File.ReadAllText(Ui.XmlPath));
    }

    [Fact]
    public void RenameInFolderAndIntoAnother()
    {
        var (a, _, dest) = Folders("rename");
        // Renaming to "c" keeps the file in its folder and adds .pdf.
        string c = Path.Combine(Path.GetDirectoryName(a), "c.pdf");
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Answer(Type("c"));
            Ui.Item(form, "_renameMenuItem").PerformClick();
            Assert.Equal(c, form.fileInfo.FullName);
            Assert.True(File.Exists(c) && !File.Exists(a));

            // A full path into another folder raises a second dialog; this answer moves the file
            // there.
            var texts = Answer(Type(Path.Combine(dest, "d.pdf")), Press("Yes, move file to new folder"));
            Ui.Item(form, "_renameMenuItem").PerformClick();
            Assert.Contains("The destination folder has been changed.", texts[1]);
            Assert.True(File.Exists(Path.Combine(dest, "d.pdf")) && !File.Exists(c));
            Assert.Contains("d.pdf", form.Text);
        });
    }

    [Fact]
    public void SaveAsksToLiftWriteProtectionAndSaveAsWritesCopy()
    {
        var (a, _, dest) = Folders("save");
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            // Rotating changes the document so that saving has something to write; the file is
            // made read-only only after it has been opened.
            Ui.Item(form, "rotateImUZSToolStripMenuItem").PerformClick();
            File.SetAttributes(a, FileAttributes.ReadOnly);
            var texts = Answer(Press("Yes"));
            Ui.Item(form, "_saveMenuItem").PerformClick();
            Assert.Contains("read-only", texts[0]);
            Assert.False(File.GetAttributes(a).HasFlag(FileAttributes.ReadOnly));

            // The path typed points into dest, but "No, keep previous folder" makes e.pdf land
            // next to a.pdf.
            texts = Answer(Type(Path.Combine(dest, "e.pdf"), "Save"), Press("No, keep previous folder"));
            Ui.Item(form, "_saveAsMenuItem").PerformClick();
            Assert.Equal(Path.Combine(Path.GetDirectoryName(a), "e.pdf"), form.fileInfo.FullName);
        });
        // Loaded after the form has closed, to check that the rotation was written to a.pdf.
        using var saved = Patagames.Pdf.Net.PdfDocument.Load(a);
        Assert.Equal(Patagames.Pdf.Enums.PageRotate.Rotate90, saved.Pages[0].Rotation);
        Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(a), "e.pdf")));
    }

    [Fact]
    public void PathShortcutAndProperties()
    {
        var (a, _, _) = Folders("info");
        // The shortcut is removed first so the content check reads only what this run wrote.
        string shortcut = Path.Combine(Ui.Home, "Desktop", "a.url");
        if (File.Exists(shortcut)) File.Delete(shortcut);
        var modified = new DateTime(2023, 5, 6, 7, 8, 0);
        // Gives the file its own modification date, so the properties dialog can be checked
        // against a known value.
        using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(a, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
        {
            pdf.Info.ModificationDate = modified;
            pdf.Save(a);
        }
        Ui.WithMainForm(new[] { a }, form =>
        {
            Open(form);
            Ui.Item(form, "_copyFilePathMenuItem").PerformClick();
            Assert.Equal(a, Clipboard.GetText());

            var texts = Answer(Press("OK"));
            Ui.Item(form, "_desktopShortcutMenuItem").PerformClick();
            Assert.Contains("successfully", texts[0]);
            Assert.Equal("[InternetShortcut]\r\nURL=file://" + a + "\r\n", File.ReadAllText(shortcut));

            // Alt+Enter comes as WM_SYSKEYDOWN
            texts = Answer(Press("OK"));
            // ProcessCmdKey is called directly with a message created for the form's handle.
            typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { Message.Create(form.Handle, 0x104, IntPtr.Zero, IntPtr.Zero), Keys.Alt | Keys.Enter });
            Assert.Contains("Pages:  1", texts[0]);
            Assert.Contains("PDF version:  1.4", texts[0]);
            // the file's own /ModDate, not the time of opening; no /CreationDate, no line
            Assert.Contains("Modified:  " + modified.ToString("g"), texts[0]);
            Assert.DoesNotContain("Created", texts[0]);
        });
    }

    [Fact]
    public void NameSuggestionAndDuplicateRules()
    {
        string folder = Pdfs.Folder("rules");
        string a = Pdfs.Make(Path.Combine(folder, "a.pdf"), 1);
        Pdfs.Make(Path.Combine(folder, "a_1.pdf"), 2);
        Pdfs.Make(Path.Combine(folder, "a_7.pdf"), 3);
        // With a_1 and a_7 present, the suggestion is a_8: it goes past the highest existing
        // suffix instead of filling the gap at a_2.
        Assert.Equal("a_8.pdf", UtilClass.SuggestAdditionalFileName(new FileInfo(a)).Name);

        string other = Pdfs.Folder("rules2");
        // x.pdf has changed text, so no duplicate is found; y.pdf is a byte copy under another
        // name and is found.
        File.WriteAllText(Path.Combine(other, "x.pdf"), File.ReadAllText(a).Replace("Page 1", "Page 9"));
        Assert.Null(UtilClass.DuplicateFileInFolder(new FileInfo(a), other));
        File.Copy(a, Path.Combine(other, "y.pdf"));
        Assert.Equal("y.pdf", UtilClass.DuplicateFileInFolder(new FileInfo(a), other).Name);
    }
}
