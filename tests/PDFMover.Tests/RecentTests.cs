/*
 * Drives the main form through its recent-file features: the recent menu, the stored file list and
 * its size limit, the start page list with its search box, and the command that opens the next PDF
 * in a folder. Each test writes settings with Ui.Config, often as FileDef entries built by Entry,
 * then runs Ui.WithMainForm and acts on menu items, keys and controls found by field name through
 * Ui.Get and Ui.Item. Dialogs are answered by handlers registered with Ui.OnDialog before the
 * click that raises them, so registering must come first.
 */
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class RecentTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    /// <summary>
    /// Gives the path only while the viewer holds a document, so checks made after closing or
    /// before loading finishes see null rather than whatever fileInfo still holds.
    /// </summary>
    private static string OpenFile(MainForm form) => Viewer(form).Document == null ? null : form.fileInfo.FullName;

    /// <summary>
    /// Only items whose Available flag is set count, so the list matches the entries the menu
    /// shows, not every item kept in recentFilesMenuItems.
    /// </summary>
    private static List<ToolStripMenuItem> RecentItems(MainForm form) =>
        Ui.Get<List<ToolStripMenuItem>>(form, "recentFilesMenuItems").Where(item => item.Available).ToList();

    /// <summary>
    /// One FileDef setting: key FileDef plus i, value a timestamp text and the path joined by '|';
    /// i also goes into the timestamp, which keeps a single digit there only for i below 10.
    /// </summary>
    private static (string, string) Entry(int i, string path) => ("FileDef" + i, "2026-01-0" + i + "T10:00:00:000|" + path);

    [Fact]
    public void RecentMenuOpensFilesAndDropsMissingOnes()
    {
        string folder = Pdfs.Folder("recent");
        string a = Pdfs.Make(Path.Combine(folder, "a.pdf"), 1), b = Pdfs.Make(Path.Combine(folder, "b.pdf"), 2);
        string missing = Path.Combine(folder, "gone.pdf");
        // MaxLastFiles 2 limits the menu to a and gone.pdf, so b appears only once the missing
        // entry is dropped; ReloadAtStart false keeps the last file from opening at start.
        Ui.Config(Entry(1, a), Entry(2, missing), Entry(3, b), ("MaxLastFiles", "2"), ("ReloadAtStart", "false"));
        Ui.WithMainForm(new string[0], form =>
        {
            Assert.Equal(2, RecentItems(form).Count);
            Assert.Equal(a, RecentItems(form)[0].ToolTipText);

            string message = null;
            // Registered before the click so the message box it raises is captured and closed with
            // OK.
            Ui.OnDialog(dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
            // The second item is gone.pdf: opening it fails, reports the file as not found and
            // removes its entry from fileList.
            RecentItems(form)[1].PerformClick();
            Assert.Contains("The file was not found.", message);
            Assert.DoesNotContain(form.fileList, entry => entry.EndsWith(missing));

            // With the missing entry gone, b has moved into the second slot; opening it puts its
            // entry first in fileList.
            RecentItems(form)[1].PerformClick();
            Assert.Equal(b, OpenFile(form));
            Assert.EndsWith("|" + b, form.fileList[0]);

            // Shift+F12 öffnet sie wieder, auch wenn das Suchfeld der Startseite den Fokus hat
            Ui.Item(form, "_closeMenuItem").PerformClick();
            form.ActiveControl = Ui.Get<TextBox>(form, "startSearchTextBox");
            Assert.True(Ui.Key(form, Keys.Shift | Keys.F12));
            Assert.Equal(b, OpenFile(form));
        });
    }

    [Fact]
    public void FileListKeepsAtMostMaxFilesAndSurvivesRestart()
    {
        string folder = Pdfs.Folder("limit");
        string file = Pdfs.Make(Path.Combine(folder, "new.pdf"), 1);
        // 64 entries fill the list; opening the new file adds one at the front, and the count
        // staying 64 with /old/63.pdf at the last index shows /old/64.pdf was pushed out.
        Ui.Config(Enumerable.Range(1, 64).Select(i => ("FileDef" + i, "2026-01-01T10:00:00:000|/old/" + i + ".pdf")).ToArray());
        Ui.WithMainForm(new[] { file }, form =>
        {
            // Polls, since the file given as an argument may not be open yet when the callback
            // starts.
            Assert.True(Ui.Until(() => OpenFile(form) != null));
            Assert.Equal(64, form.fileList.Count);
            Assert.EndsWith("/old/63.pdf", form.fileList[63]);
        });
        // ReloadAtStart (default on) opens the last file again.
        Ui.WithMainForm(new string[0], form => Assert.True(Ui.Until(() => OpenFile(form) == file)));
    }

    [Fact]
    public void StartPageListsFiltersAndClears()
    {
        string folder = Pdfs.Folder("start");
        string a = Pdfs.Make(Path.Combine(folder, "invoice.pdf"), 1), b = Pdfs.Make(Path.Combine(folder, "letter.pdf"), 1);
        // Without ReloadAtStart nothing opens, so the start page list is shown.
        Ui.Config(Entry(1, a), Entry(2, b), ("ReloadAtStart", "false"));
        Ui.WithMainForm(new string[0], form =>
        {
            var list = Ui.Get<ListView>(form, "startListView");
            Assert.True(list.Visible);
            // Items follow fileList order, invoice.pdf first.
            Assert.Equal(new[] { "invoice.pdf", "letter.pdf" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));

            // Setting Text filters the list at once: "lett" matches only letter.pdf.
            Ui.Get<TextBox>(form, "startSearchTextBox").Text = "lett";
            Assert.Equal("letter.pdf", Assert.Single(list.Items.Cast<ListViewItem>()).Text);
            // Clearing the filter brings both items back, so index 0 is invoice.pdf again.
            Ui.Get<TextBox>(form, "startSearchTextBox").Text = "";

            list.Items[0].Selected = true;
            Ui.Item(form, "openStartListviewMenuItem").PerformClick();
            Assert.Equal(a, OpenFile(form));

            // View all recent shows the start list again while a document is open.
            Ui.Item(form, "viewAllRecentMenuItem").PerformClick();
            Assert.True(list.Visible);
            // OnLinkClicked is protected, so it is invoked by reflection to raise the link's click
            // without a mouse; here it clears the recent files, emptying both the ListView and
            // fileList.
            Ui.Get<LinkLabel>(form, "startBottomLinkLabel").GetType().GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Ui.Get<LinkLabel>(form, "startBottomLinkLabel"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
            Assert.Empty(list.Items);
            Assert.Empty(form.fileList);
        });
    }

    [Fact]
    public void NextFileFollowsNameOrDateOrder()
    {
        string folder = Pdfs.Folder("next");
        string a = Pdfs.Make(Path.Combine(folder, "a.pdf"), 1), b = Pdfs.Make(Path.Combine(folder, "b.pdf"), 1), c = Pdfs.Make(Path.Combine(folder, "c.pdf"), 1);
        // Modification times order the files c, a, b from oldest to newest, unlike their name
        // order a, b, c.
        File.SetLastWriteTime(c, DateTime.Now.AddDays(-3));
        File.SetLastWriteTime(a, DateTime.Now.AddDays(-2));
        File.SetLastWriteTime(b, DateTime.Now.AddDays(-1));

        Ui.Config();
        Ui.WithMainForm(new[] { a }, form =>
        {
            Assert.True(Ui.Until(() => OpenFile(form) == a));
            var next = Ui.Item(form, "_nextOpenMenuItem");
            next.PerformClick();
            Assert.Equal(b, OpenFile(form));
            // From b, c follows and then the order wraps round to a.
            next.PerformClick();
            next.PerformClick();
            Assert.Equal(a, OpenFile(form));
        });

        // With name order off and date order on, the file after c, the oldest, is a, the next
        // newer one.
        Ui.Config(("AlphabeticList", "false"), ("SelectNextByDate", "true"));
        Ui.WithMainForm(new[] { c }, form =>
        {
            Assert.True(Ui.Until(() => OpenFile(form) == c));
            Ui.Item(form, "_nextOpenMenuItem").PerformClick();
            Assert.Equal(a, OpenFile(form));
        });
    }

    [Fact]
    public void NextFileInFolderWithoutOtherPdfSaysSo()
    {
        string only = Pdfs.Make(Path.Combine(Pdfs.Folder("only"), "only.pdf"), 1);
        Ui.Config();
        Ui.WithMainForm(new[] { only }, form =>
        {
            Assert.True(Ui.Until(() => OpenFile(form) == only));
            string message = null;
            Ui.OnDialog(dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
            // The folder holds no other PDF, so only a message box appears and the open document
            // stays the same.
            Ui.Item(form, "_nextOpenMenuItem").PerformClick();
            Assert.Contains("does not contain another PDF file", message);
            Assert.Equal(only, OpenFile(form));
        });
    }

    [Fact]
    public void NextFileOffersThePreviousFolder()
    {
        string inbox = Pdfs.Folder("inbox"), archive = Pdfs.Folder("archive");
        string first = Pdfs.Make(Path.Combine(inbox, "1.pdf"), 1), second = Pdfs.Make(Path.Combine(inbox, "2.pdf"), 1);
        string other = Pdfs.Make(Path.Combine(archive, "x.pdf"), 1);
        // archive holds x.pdf and y.pdf, inbox 1.pdf and 2.pdf.
        Pdfs.Make(Path.Combine(archive, "y.pdf"), 1);
        Ui.Config();
        Ui.WithMainForm(new[] { other }, form =>
        {
            Assert.True(Ui.Until(() => OpenFile(form) == other));
            Assert.True(form.OpenDocument(first));
            Ui.Item(form, "_nextOpenMenuItem").PerformClick();
            // Within inbox, 2.pdf follows 1.pdf.
            Assert.Equal(second, OpenFile(form));
            Assert.True(form.OpenDocument(other));

            // Ui.OnDialog returns the dialogs it answered: with x open exactly one is shown, and
            // its "Previous folder" choice opens 1.pdf in inbox instead of y.pdf beside x.
            var seen = Ui.OnDialog(dialog => Ui.Press(dialog, "Previous folder"));
            Ui.Item(form, "_nextOpenMenuItem").PerformClick();
            Assert.Single(seen);
            Assert.Equal(first, OpenFile(form));
        });
    }
}
