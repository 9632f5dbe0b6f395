/*
 * Exercises MainForm's favorites end to end: adding pages with Ctrl+J or the menu, refusing a page
 * that is already listed or a list that is full, and renaming, highlighting, removing and undoing
 * entries in the sidebar list. It also checks that entries and the highlight color survive into a
 * second run of the form. Each test seeds the configuration with Ui.Config before Ui.WithMainForm
 * starts a form, and reaches private controls and fields by name through Ui.Get. A favorite is
 * stored as "page|path|label" under a FavoriteDefN key. A dialog is answered by a handler
 * registered with Ui.OnDialog before the action that opens it.
 */
using System.Reflection;
using System.Xml.Linq;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class FavoriteTests
{
    private static PdfViewer Viewer(MainForm form) => Ui.Get<PdfViewer>(form, "pdfViewer");

    private static ListBox List(MainForm form) => Ui.Get<ListBox>(form, "listBoxFavorites");

    /// <summary>
    /// Hidden menu items are filtered out, so the count matches the favorites the menu actually
    /// shows, for example 256 when the configuration holds 256 entries.
    /// </summary>
    private static List<ToolStripMenuItem> MenuItems(MainForm form) =>
        Ui.Get<List<ToolStripMenuItem>>(form, "favoriteMenuItems").Where(item => item.Available).ToList();

    /// <summary>
    /// Builds one configuration pair: Entry(1, "2", "/x/a.pdf") gives ("FavoriteDef1",
    /// "2|/x/a.pdf|a.pdf 2"). The label here is the file name plus the page, unlike the "a - Page
    /// 3" labels the form makes itself.
    /// </summary>
    private static (string, string) Entry(int i, string page, string path) => ("FavoriteDef" + i, page + "|" + path + "|" + Path.GetFileName(path) + " " + page);

    /// <summary>Raises a key's events on the list box, as pressing it there does.</summary>
    private static void ListKey(MainForm form, Keys keys, char? keyChar = null)
    {
        // The handlers are protected members of Control, so they are invoked by reflection. With a
        // keyChar only KeyPress runs; otherwise only KeyUp runs, so a list handler bound to
        // KeyDown is never reached from here.
        BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
        if (keyChar != null) typeof(Control).GetMethod("OnKeyPress", flags).Invoke(List(form), new object[] { new KeyPressEventArgs(keyChar.Value) });
        else typeof(Control).GetMethod("OnKeyUp", flags).Invoke(List(form), new object[] { new KeyEventArgs(keys) });
    }

    /// <summary>Answers the next message box with OK; the list receives its text.</summary>
    private static List<string> AnswerMessage()
    {
        var messages = new List<string>();
        // The handler fills the returned list only when the dialog appears, so the caller reads it
        // after the action that shows the message.
        Ui.OnDialog(dialog => { messages.Add(Ui.Texts(dialog)); return Ui.Press(dialog, "OK"); });
        return messages;
    }

    [Fact]
    public void FavoritesOfTwoFilesOpenTheirPagesAfterRestart()
    {
        string folder = Pdfs.Folder("favorites");
        string a = Pdfs.Make(Path.Combine(folder, "a.pdf"), 3), b = Pdfs.Make(Path.Combine(folder, "b.pdf"), 2);
        Ui.Config(("ReloadAtStart", "false"));
        Ui.WithMainForm(new[] { a }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // CurrentIndex is zero-based: index 2 is page 3, which is stored as "3|path|a - Page
            // 3".
            Viewer(form).CurrentIndex = 2;
            // Lets pending messages run so the form has seen the page change before the shortcut
            // is sent.
            Ui.Pump(100);
            Assert.True(Ui.Key(form, Keys.Control | Keys.J));
            Assert.Equal("3|" + a + "|a - Page 3", Assert.Single(form.favoriteList));
            Assert.True(Ui.Item(form, "removeFavoriteToolStripMenuItem").Enabled);
            Assert.Equal("Remove Page 3 from Favorites", Ui.Item(form, "removeFavoriteToolStripMenuItem").Text);

            Assert.True(form.OpenDocument(b));
            Viewer(form).CurrentIndex = 1;
            Ui.Pump(100);
            // Page 2 of b.pdf is not yet a favorite, so the remove item is disabled until the menu
            // adds it.
            Assert.False(Ui.Item(form, "removeFavoriteToolStripMenuItem").Enabled);
            Ui.Item(form, "_addFavoriteToolStripMenuItem").PerformClick();
            Assert.Equal(2, form.favoriteList.Count);
        });
        // No file is passed; everything checked here comes from the configuration written when the
        // first form closed.
        Ui.WithMainForm(new string[0], form =>
        {
            // Menu order follows the order in which the pages were added.
            Assert.Equal(new[] { "a - Page 3", "b - Page 2" }, MenuItems(form).Select(item => item.Text));
            MenuItems(form)[0].PerformClick();
            Assert.Equal(a, form.fileInfo.FullName);
            // The page is set only after the document has loaded, so the test waits for it.
            Assert.True(Ui.Until(() => Viewer(form).CurrentIndex == 2));
            MenuItems(form)[1].PerformClick();
            Assert.Equal(b, form.fileInfo.FullName);
            Assert.True(Ui.Until(() => Viewer(form).CurrentIndex == 1));

            // Shift+F10 shows the list in the sidebar and hides it again.
            Assert.True(Ui.Key(form, Keys.Shift | Keys.F10));
            Assert.True(List(form).Visible);
            Assert.Equal(new[] { "a - Page 3", "b - Page 2" }, List(form).Items.Cast<string>());
            Assert.Equal("Hide &Favorites", Ui.Item(form, "showFavoritesToolStripMenuItem").Text);
            Assert.True(Ui.Key(form, Keys.Shift | Keys.F10));
            Assert.False(List(form).Visible);
        });
    }

    [Fact]
    public void AddingRefusesTheSamePageAndMoreThanTheMaximum()
    {
        // All 256 slots are filled: slot 1 is page 1 of the open file, and the rest point at paths
        // that do not exist.
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("fav-limit"), "limit.pdf"), 2);
        // maxFavorite is 256 (FavoriteDef1..256): the list is full.
        Ui.Config(Enumerable.Range(1, 256).Select(i => i == 1 ? Entry(1, "1", file) : Entry(i, "1", "/old/" + i + ".pdf")).ToArray());
        Ui.WithMainForm(new[] { file }, form =>
        {
            Assert.True(Ui.Until(() => Viewer(form).Document != null));
            // Entries whose files do not exist still get a visible menu item.
            Assert.Equal(256, MenuItems(form).Count);
            Ui.Pump(100);
            var messages = AnswerMessage();
            Assert.True(Ui.Key(form, Keys.Control | Keys.J));
            // The list is full here, yet the duplicate message appears instead of the limit
            // message, so the duplicate check comes first.
            Assert.Contains("Page 1 is already in the favorites list.", Assert.Single(messages));

            Viewer(form).CurrentIndex = 1;
            Ui.Pump(100);
            messages = AnswerMessage();
            Assert.True(Ui.Key(form, Keys.Control | Keys.J));
            Assert.Contains("The maximum number of favorites has been reached.", Assert.Single(messages));
            Assert.Equal(256, form.favoriteList.Count);

            // Ctrl+R in the viewer removes page 1 (shown as "Remove Page 1 from Favorites" in its context menu); then page 2 fits.
            Viewer(form).CurrentIndex = 0;
            Ui.Pump(100);
            Viewer(form).Focus();
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Viewer(form), new object[] { new KeyEventArgs(Keys.Control | Keys.R) });
            // Removal frees one slot, going from 256 to 255 entries.
            Assert.Equal(255, form.favoriteList.Count);
            Assert.DoesNotContain(form.favoriteList, entry => entry.StartsWith("1|" + file));
            Viewer(form).CurrentIndex = 1;
            Ui.Pump(100);
            Assert.True(Ui.Key(form, Keys.Control | Keys.J));
            // The new favorite is appended at the end, at index 255.
            Assert.StartsWith("2|" + file + "|", form.favoriteList[255]);
        });
    }

    [Fact]
    public void ListRenamesHighlightsRemovesAndUndoesTheLastRemoval()
    {
        string folder = Pdfs.Folder("fav-list");
        string a = Pdfs.Make(Path.Combine(folder, "a.pdf"), 3), b = Pdfs.Make(Path.Combine(folder, "b.pdf"), 1);
        // Three entries: page 2 of a, page 1 of b, and page 3 of a.
        Ui.Config(Entry(1, "2", a), Entry(2, "1", b), Entry(3, "3", a), ("ReloadAtStart", "false"));
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.Item(form, "showFavoritesToolStripMenuItem").PerformClick();
            ListBox list = List(form);
            Assert.True(list.Focused);

            var messages = AnswerMessage();
            Ui.Get<ToolStripButton>(form, "tsbFavoritesRemove").PerformClick();
            // With nothing selected, the toolbar remove button only shows this message.
            Assert.Contains("Please select an Item first!", Assert.Single(messages));

            // F2 in the list renames the favorite, not the file (the main menu's F2).
            list.SelectedIndex = 1;
            Assert.False(Ui.Key(form, Keys.F2));
            // Only the label part changes; the page and path of the entry stay as they were.
            Ui.OnDialog(dialog => { Ui.All(dialog).OfType<TextBox>().First().Text = "Invoice"; return Ui.Press(dialog, "OK"); });
            ListKey(form, Keys.F2);
            Assert.Equal("1|" + b + "|Invoice", form.favoriteList[1]);
            Assert.Equal("Invoice", list.Items[1]);

            ListKey(form, Keys.Control | Keys.H);
            // Ctrl+H highlights the selected index 1, and the context menu then offers to undo the
            // highlight.
            Assert.Equal(new[] { 1 }, Ui.Get<List<int>>(form, "highlightedFavItemsIndices"));
            Assert.Equal("Do not highlight item", Ui.Item(form, "highlightContextMenuItem").Text);

            // Removing the first entry moves the highlight along; Ctrl+Z puts the entry back at its place.
            list.SelectedIndex = 0;
            ListKey(form, Keys.Delete);
            Assert.Equal(new[] { "Invoice", "a.pdf 3" }, list.Items.Cast<string>());
            Assert.Equal(new[] { 0 }, Ui.Get<List<int>>(form, "highlightedFavItemsIndices"));
            // The form itself does not handle Ctrl+Z here; undo works only through the list's own
            // key handler.
            Assert.False(Ui.Key(form, Keys.Control | Keys.Z));
            ListKey(form, Keys.Control | Keys.Z);
            Assert.Equal(new[] { "a.pdf 2", "Invoice", "a.pdf 3" }, list.Items.Cast<string>());
            Assert.Equal(new[] { 1 }, Ui.Get<List<int>>(form, "highlightedFavItemsIndices"));

            // The highlighted entry keeps its highlight through removal and undo; only the last removal is undone.
            list.SelectedIndex = 1;
            Ui.Item(form, "removeContextMenuItem").PerformClick();
            // Removing the highlighted entry also drops its index from the highlight list, leaving
            // it empty.
            Assert.Empty(Ui.Get<List<int>>(form, "highlightedFavItemsIndices"));
            ListKey(form, Keys.Control | Keys.Z);
            ListKey(form, Keys.Control | Keys.Z);
            // The count goes 3, 2, 3 and stays 3: the second Ctrl+Z has nothing left to undo.
            Assert.Equal(3, form.favoriteList.Count);
            Assert.Equal(new[] { 1 }, Ui.Get<List<int>>(form, "highlightedFavItemsIndices"));

            list.SelectedIndex = 2;
            // Enter arrives as the KeyPress character '\r'. It opens entry 2, which is page 3 of
            // a.pdf, so CurrentIndex becomes 2.
            ListKey(form, Keys.None, '\r');
            Assert.Equal(a, form.fileInfo.FullName);
            Assert.True(Ui.Until(() => Viewer(form).CurrentIndex == 2));
        });
        // Read after the form has closed; the renamed entry at list index 1 is saved under the
        // one-based key FavoriteDef2.
        var config = XDocument.Load(Ui.XmlPath).Root.Element(Ui.AppName);
        Assert.Equal("1|" + b + "|Invoice", config.Element("FavoriteDef2").Value);
    }

    [Fact]
    public void HighlightColorIsKeptInTheConfiguration()
    {
        Ui.Config(("ReloadAtStart", "false"));
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.OnDialog(dialog =>
            {
                // The dialog shown is a form wrapping the ColorDialog; the color is set on the
                // ColorDialog reached through the form's private owner field, before OK is
                // pressed.
                var owner = (ColorDialog)dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                owner.Color = Color.Gold;
                return Ui.Press(dialog, "OK");
            });
            Ui.Item(form, "highlightColorContextMenuItem").PerformClick();
            // Colors are compared with ToArgb because Color equality also compares the name, and a
            // color read back from ARGB values does not equal the named Color.Gold.
            Assert.Equal(Color.Gold.ToArgb(), Ui.Get<Color>(form, "favoriteHighlightColor").ToArgb());
        });
        // A fresh form reads the color back from the saved configuration.
        Ui.WithMainForm(new string[0], form => Assert.Equal(Color.Gold.ToArgb(), Ui.Get<Color>(form, "favoriteHighlightColor").ToArgb()));
    }
}
