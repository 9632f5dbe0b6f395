/*
 * Covers starting and exiting the program. Each test first resets the configuration with Ui.Config
 * or Ui.FirstStart. It then runs MainForm on an STA thread through Ui.WithMainForm and drives it
 * with menu clicks, keystrokes and dialog answers. Finally it checks the form's state or what was
 * written back to the configuration XML. Ui turns off parallel test runs, and every test uses the
 * same configuration folder, so the reset at the top of each test keeps one test's settings from
 * leaking into the next.
 */
using System.Xml.Linq;

namespace PDFMover.Tests;

public class StartTests
{
    [Fact]
    public void FirstStartShowsMainWindowAndCreatesConfig()
    {
        // With the configuration folder deleted, MainForm sees no settings at all, which is what a
        // first start means here.
        Ui.FirstStart();
        // PDFMover is the default PDF app, so the first start asks nothing (a dialog at the start of a second window
        // with the splash screen is not answered under Mono: the test's timer does not run); ProgramTests asks it
        PDFMover.Classes.RegistryClass.DoAssociateExeWithPdfExtension(PDFMover.Classes.RegRootKeys.HKCU, "en");
        Ui.WithMainForm(new string[0], form =>
        {
            Assert.True(form.Visible);
            Assert.NotEmpty(Ui.Get<MenuStrip>(form, "menuStrip").Items[1].Text);
            Assert.True(File.Exists(Ui.XmlPath));
            // With no arguments and no saved file list, the first start opens Readme.pdf.
            Assert.Equal("Readme.pdf", form.fileInfo?.Name);
        });
    }

    [Fact]
    public void ExitSavesWindowBoundsForNextStart()
    {
        Ui.Config();
        var bounds = new Rectangle(40, 50, 900, 600);
        Ui.WithMainForm(new string[0], form =>
        {
            form.WindowState = FormWindowState.Normal;
            form.Bounds = bounds;
            Ui.Pump();
            // Exiting through the menu writes the current bounds before the form is disposed; the
            // pumps let the close finish.
            Ui.Item(form, "exitMenuItem").PerformClick();
            Ui.Pump();
            Assert.True(form.IsDisposed);
        });
        // The settings sit under an element named after the application, and Location holds
        // "x,y,width,height", so these bounds give "40,50,900,600".
        var app = XDocument.Load(Ui.XmlPath).Root.Element(Ui.AppName);
        Assert.Equal("40,50,900,600", app.Element("Location").Value);
        Ui.WithMainForm(new string[0], form => Assert.Equal(bounds.Size, form.Size));
    }

    [Fact]
    public void EscExitsOnlyWhenEscToExitIsSet()
    {
        Ui.Config(("EscToExit", "false"));
        Ui.WithMainForm(new string[0], form =>
        {
            // Key returns ProcessCmdKey's result, so false means Escape was not handled as a
            // command at all.
            Assert.False(Ui.Key(form, Keys.Escape));
            Assert.False(form.IsDisposed);
        });
        Ui.Config(("EscToExit", "true"));
        Ui.WithMainForm(new string[0], form =>
        {
            Ui.Key(form, Keys.Escape);
            Ui.Pump();
            Assert.True(form.IsDisposed);
        });
    }

    [Fact]
    public void ShortcutKeyRunsItsMenuItem()
    {
        Ui.Config();
        Ui.WithMainForm(new string[0], form =>
        {
            // Shift+Ctrl+Home is handled as a command key and switches the window to topmost.
            Assert.True(Ui.Key(form, Keys.Shift | Keys.Control | Keys.Home));
            Assert.True(form.TopMost);
            Ui.Key(form, Keys.Control | Keys.Q);
            Ui.Pump();
            Assert.True(form.IsDisposed);
        });
    }

    [Fact]
    public void AboutShowsVersions()
    {
        Ui.Config();
        Ui.WithMainForm(new string[0], form =>
        {
            string texts = null;
            // The dialog handler must be armed before the click, because the About box is modal
            // and PerformClick does not return until it closes; the handler reads the texts first
            // and then closes it.
            var seen = Ui.OnDialog(dialog => { texts = Ui.Texts(dialog); dialog.Close(); return true; });
            Ui.Item(form, "infoToolStripMenuItem").PerformClick();
            Assert.IsType<AboutForm>(Assert.Single(seen));
            Assert.Contains(typeof(MainForm).Assembly.GetName().Version.ToString(), texts);
            Assert.Contains(typeof(Tesseract.Pix).Assembly.GetName().Version.ToString(), texts);
        });
    }

    [Fact]
    public void AlwaysOnTopAndFullscreenToggle()
    {
        Ui.Config();
        Ui.WithMainForm(new string[0], form =>
        {
            var onTop = Ui.Item(form, "alwaysOnTopToolStripMenuItem");
            onTop.PerformClick();
            // Turning always-on-top on also shows a second menu item, and clicking that item turns
            // topmost off again.
            Assert.True(onTop.Checked && form.TopMost && Ui.Item(form, "topMostToolStripMenuItem").Visible);
            Ui.Item(form, "topMostToolStripMenuItem").PerformClick();
            Assert.False(onTop.Checked || form.TopMost);

            var fullScreen = Ui.Item(form, "fullScreenMenuItem");
            // Full screen removes the border, and a second click brings back the sizable border.
            fullScreen.PerformClick();
            Assert.True(fullScreen.Checked);
            Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            fullScreen.PerformClick();
            Assert.False(fullScreen.Checked);
            Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
        });
    }

    [Fact]
    public void MissingKeysFallBackToDefaults()
    {
        // Only SplashScreen is written: every other setting (here the config lists and the zoom) comes from the defaults.
        Ui.Config(("FileDef1", "/nonexistent/a.pdf"));
        Ui.WithMainForm(new string[0], form =>
        {
            // With no Zoom key written, the zoom index comes out as 12.
            Assert.Equal(12, form.zoomIndex);
            Assert.Equal(new List<string> { "/nonexistent/a.pdf" }, form.fileList);
        });
    }

    [Fact]
    public void UnreadableConfigIsReplacedByBackup()
    {
        Ui.Config(("EscToExit", "true"));
        // The last three characters of the configuration path are replaced by "bak", so a path
        // ending ".xml" gives one ending ".bak".
        string bak = Ui.XmlPath.Substring(0, Ui.XmlPath.Length - 3) + "bak";
        File.Copy(Ui.XmlPath, bak);
        File.WriteAllText(Ui.XmlPath, "<config><broken");
        // The answer clicks OK on any dialog that has an OK button and keeps watching. The first
        // dialog without one gets Cancel, and that ends the watch.
        Ui.WithMainForm(new string[0], form =>
        {
            Assert.False(Ui.Key(form, Keys.Escape));
        }, answerFirst: dialog => !Ui.Press(dialog, "OK") && Ui.Press(dialog, "Cancel"));
        // After the run, the configuration file holds exactly the text of the backup.
        Assert.Equal(File.ReadAllText(bak), File.ReadAllText(Ui.XmlPath));
    }

    [Fact]
    public void BackupIsRefreshedOnlyWhenOlderThanOneDay()
    {
        Ui.Config();
        string bak = Ui.XmlPath.Substring(0, Ui.XmlPath.Length - 3) + "bak";
        // A start with no backup present creates one.
        Ui.WithMainForm(new string[0], form => { });
        Assert.True(File.Exists(bak));

        File.WriteAllText(bak, "yesterday");
        File.SetLastWriteTime(bak, DateTime.Now.AddDays(-1));
        Ui.WithMainForm(new string[0], form => { });
        Assert.Equal("yesterday", File.ReadAllText(bak));

        File.SetLastWriteTime(bak, DateTime.Now.AddDays(-2));
        Ui.WithMainForm(new string[0], form => { });
        Assert.NotEqual("yesterday", File.ReadAllText(bak));
    }
}
