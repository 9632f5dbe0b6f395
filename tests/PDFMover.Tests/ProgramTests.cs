/*
 * Checks the features that reach outside the document: external programs in the menu and toolbar,
 * the settings dialog and its saved XML, default-application registration, the update check, and
 * the help and donation links. Shell scripts that record their arguments to files stand in for
 * external processes. A local TCP listener answers the update check, and settings are read back
 * from Ui.XmlPath. Handlers registered through Ui.OnDialog, or passed as answerFirst for dialogs
 * shown during start, answer every prompt.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Win32;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover.Tests;

public class ProgramTests
{
    private static string Script(string path, string body)
    {
        File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
        // chmod must finish before the script can be run, hence WaitForExit.
        Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        return path;
    }

    /// <summary>
    /// Reads one value from the AppName section of the settings file; a missing key yields null.
    /// </summary>
    private static string Setting(string key) => XDocument.Load(Ui.XmlPath).Root.Element(Ui.AppName).Element(key)?.Value;

    private static Control Field(Form dialog, string key)
    {
        var label = Ui.All(dialog).OfType<Label>().First(l => l.Text == key);
        // Returns the control right after the label in its parent, so the settings dialog must add
        // each editor directly after its label.
        return label.Parent.Controls[label.Parent.Controls.IndexOf(label) + 1];
    }

    [Fact]
    public void ProgramsFromRegistryAndConfigOpenTheFile()
    {
        string folder = Pdfs.Folder("programs"), file = Pdfs.Make(Path.Combine(folder, "doc.pdf"), 1);
        // The script writes each argument on its own line, so the file shows exactly what the
        // program passed.
        string recorder = Script(Path.Combine(folder, "recorder"), "printf '%s\\n' \"$@\" > \"" + folder + "/args\"");
        string sumatra = Script(Path.Combine(folder, "SumatraPDF.exe"), "printf '%s\\n' \"$@\" > \"" + folder + "/sumatra\"");
        // A viewer registered under App Paths is expected to be found through the registry and
        // listed first.
        using (var key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\SumatraPDF.exe")) key.SetValue("", sumatra);
        // ProgDef1 gives a display name before the bar and a command with fixed arguments;
        // ProgDef2 is a bare path that does not exist, listed by its file name "gone".
        Ui.Config(("ProgDef1", "Recorder|\"" + recorder + "\" --page 1"), ("ProgDef2", Path.Combine(folder, "gone")));
        Ui.WithMainForm(new[] { file }, form =>
        {
            var items = Ui.Get<List<ToolStripMenuItem>>(form, "programMenuItems").Where(item => item.Available).ToList();
            // The registry program comes first, then the configured ones in order.
            Assert.Equal(new[] { "SumatraPDF", "Recorder", "gone" }, items.Select(item => item.Text));
            var toolbar = Ui.Get<ToolStrip>(form, "toolStripMain").Items;
            // Exactly three toolbar buttons sit between the two separators, one per available
            // program.
            Assert.Equal(3, toolbar.IndexOf(Ui.Get<ToolStripSeparator>(form, "tsSeparatorProgsEnd")) - toolbar.IndexOf(Ui.Get<ToolStripSeparator>(form, "tsSeparatorProgsStart")) - 1);

            items[1].PerformClick();
            Assert.True(Ui.Until(() => File.Exists(Path.Combine(folder, "args"))));
            // The configured arguments come first and the document path last.
            Assert.Equal("--page\n1\n" + file + "\n", File.ReadAllText(Path.Combine(folder, "args")));

            string message = null;
            Ui.OnDialog(dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
            items[2].PerformClick();
            // A missing program is reported instead of launched.
            Assert.Contains("The program was not found.", message);

            // mit Umschalt: das Dokument wird hier geschlossen und die Datei übergeben
            typeof(MainForm).GetField("downShift", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            // downShift is set directly in place of a held Shift key; afterwards fileInfo is null
            // and the item is disabled.
            items[0].PerformClick();
            Assert.True(Ui.Until(() => File.Exists(Path.Combine(folder, "sumatra"))));
            Assert.Equal(file + "\n", File.ReadAllText(Path.Combine(folder, "sumatra")));
            Assert.Null(form.fileInfo);
            Assert.False(items[0].Enabled);
        });
    }

    [Fact]
    public void SettingsAreWrittenAppliedAndKeptAfterRestart()
    {
        Ui.Config();
        string file = Pdfs.Make(Path.Combine(Pdfs.Folder("settings"), "doc.pdf"), 1);
        Ui.WithMainForm(new[] { file }, form =>
        {
            // Senden als Fax ohne Faxdrucker bietet die Einstellungen an, dort beim Faxdrucker
            bool faxPrinterField = false;
            Assert.True(Ui.Until(() => Ui.Get<PdfViewer>(form, "pdfViewer").Document != null));
            // The fax message offers a button that opens the settings, pressed here by its German
            // label.
            Ui.OnDialog(dialog => Ui.Press(dialog, "Einstellungen öffnen"));
            // The non-short-circuit | makes Cancel run even when the focus check is false, while
            // && still passes over dialogs that are not SettingsForm.
            Ui.OnDialog(dialog => dialog is SettingsForm && (faxPrinterField = dialog.ActiveControl == Field(dialog, "FaxPrinterName")) | Ui.Press(dialog, "Cancel"));
            Ui.Item(form, "_faxMenuItem").PerformClick();
            Assert.True(faxPrinterField);

            string asked = null;
            Ui.OnDialog(dialog =>
            {
                ((ComboBox)Field(dialog, "ZoomValue")).SelectedItem = "200%";
                ((ComboBox)Field(dialog, "ViewModeSelection")).SelectedIndex = 1;
                ((CheckBox)Field(dialog, "EscToExit")).Checked = true;
                Field(dialog, "Language").Text = "de";
                // The blank line in the program definitions is dropped, as progList shows below.
                Field(dialog, "ProgDef").Text = "Viewer|/usr/bin/viewer\n\n/usr/bin/other -a";
                return Ui.Press(dialog, "OK");
            });
            Ui.OnDialog(dialog => { asked = Ui.Texts(dialog); return Ui.Press(dialog, "No"); });
            // Ctrl+E opens the settings dialog; the language change then asks for a restart,
            // answered No.
            Assert.True(Ui.Key(form, Keys.Control | Keys.E));
            Assert.Contains("restart", asked);
            // View mode index 1 is Horizontal, and 200% becomes a zoom factor of 2, applied
            // without a restart.
            Assert.Equal(ViewModes.Horizontal, Ui.Get<PdfViewer>(form, "pdfViewer").ViewMode);
            Assert.Equal(2f, Ui.Get<PdfViewer>(form, "pdfViewer").Zoom);
            Assert.Equal(new List<string> { "Viewer|/usr/bin/viewer", "/usr/bin/other -a" }, form.progList);
            Assert.Equal("de", Setting("Language"));
            Assert.Equal("true", Setting("EscToExit"));
        });
        Ui.WithMainForm(new string[0], form =>
        {
            // The second start reads the settings back: zoom and view mode persist and the program
            // items are rebuilt.
            Assert.Equal(2, form.zoomIndex);
            Assert.Equal(ViewModes.Horizontal, Ui.Get<PdfViewer>(form, "pdfViewer").ViewMode);
            // Reverse, Take(2), Reverse yields the last two items in order; the named entry shows
            // "Viewer" and the bare command its file name "other".
            Assert.Equal(new[] { "Viewer", "other" }, Ui.Get<List<ToolStripMenuItem>>(form, "programMenuItems").Where(item => item.Available).Select(item => item.Text).Reverse().Take(2).Reverse());
        });
    }

    [Fact]
    public void DefaultAppIsSetForTheUserAndCheckedAtStart()
    {
        Ui.Config(("DefaultAppCheck", "true"));
        // die Wahl eines anderen Programms (UserChoice) wird entfernt
        using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice")) key.SetValue("Progid", "OtherPDF");
        // beim Start gefragt: die Prüfung abgeschaltet (mit Hinweis) und abgebrochen
        var seen = new List<string>();
        Ui.WithMainForm(new string[0], form =>
        {
            // Both start dialogs must have been handled before the menu check continues.
            Assert.True(Ui.Until(() => seen.Count == 2));

            Ui.OnDialog(dialog =>
            {
                seen.Add(Ui.Texts(dialog));
                // The third dialog asks how to register and gets "Yes, just for me"; the negated
                // result keeps the handler for the result message, which gets OK.
                return seen.Count == 3 ? !Ui.Press(dialog, "Yes, just for me") : Ui.Press(dialog, "OK");
            });
            Ui.Item(form, "standardAppToolStripMenuItem").PerformClick();
            Assert.Contains("succeeded", seen.Last());
        }, answerFirst: dialog =>
        {
            seen.Add(Ui.Texts(dialog));
            if (seen.Count == 2) return Ui.Press(dialog, "OK");
            // The first start dialog's only checkbox is cleared to switch the check off before
            // Cancel; returning false after the press lets the same handler take the notice that
            // follows.
            Ui.All(dialog).OfType<CheckBox>().Single().Checked = false;
            Ui.Press(dialog, "Cancel");
            return false;
        });
        Assert.Contains("not your default PDF application", seen[0]);
        Assert.Contains("no longer appears", seen[1]);
        // Clearing the checkbox was saved, and the association was still set through the menu.
        Assert.Equal("false", Setting("DefaultAppCheck"));
        Assert.True(PDFMover.Classes.RegistryClass.IsExeAssociatedMinimal());

        // A second start with the check on again shows no dialog, since the program is now the
        // default.
        Ui.Config(("DefaultAppCheck", "true"));
        var none = new List<Form>();
        Ui.WithMainForm(new string[0], form => Assert.Empty(none), answerFirst: dialog => { none.Add(dialog); return Ui.Press(dialog, "Cancel"); });
    }

    [Fact]
    public void UpdateCheckComparesTheNewestVersion()
    {
        // ein kleiner Server auf diesem Rechner, der answer als neueste Version nennt
        var listener = new TcpListener(IPAddress.Loopback, 0);
        // Port 0 lets the system pick a free port, read back below for the address.
        listener.Start();
        string address = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/version", answer = "99.1";
        // The background thread answers each connection with a minimal HTTP/1.0 reply whose body
        // is the value of answer at that moment; the request is read once and ignored.
        new Thread(() =>
        {
            try
            {
                // The loop ends when Stop makes AcceptTcpClient throw, which the exception filter
                // swallows.
                while (true)
                {
                    using var client = listener.AcceptTcpClient();
                    var stream = client.GetStream();
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] response = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + answer.Length + "\r\n\r\n" + answer);
                    stream.Write(response, 0, response.Length);
                }
            }
            catch (Exception ex) when (ex is SocketException or InvalidOperationException) { }
        }) { IsBackground = true }.Start();

        // beim Start nur, wenn die Zeit um ist; gemeldet wird dann nur eine neuere Version, die Zeit der Suche gespeichert
        Assert.True(MainForm.UpdateDue(0, DateTime.UtcNow.AddDays(-1.5), DateTime.UtcNow));
        Assert.False(MainForm.UpdateDue(1, DateTime.UtcNow.AddDays(-6), DateTime.UtcNow));
        Assert.True(MainForm.UpdateDue(2, new DateTime(2026, 1, 31), new DateTime(2026, 3, 1)));
        Assert.False(MainForm.UpdateDue(3, DateTime.MinValue, DateTime.UtcNow));
        // Interval 0 and a long-past UpdateTime make the check run at start.
        Ui.Config(("UpdateAddress", address), ("UpdateIntervall", "0"), ("UpdateTime", "2000-01-01T00:00:00:000"));
        string atStart = null;
        // The start message is captured through answerFirst and must name version 99.1.
        Ui.WithMainForm(new string[0], form => Assert.True(Ui.Until(() => atStart != null)), answerFirst: dialog => { atStart = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
        Assert.Contains(" 99.1", atStart);
        // UpdateTime now starts with the current UTC year, so the time of the search was saved.
        Assert.StartsWith(DateTime.UtcNow.Year.ToString(), Setting("UpdateTime"));

        string installed = typeof(MainForm).Assembly.GetName().Version.ToString();
        Ui.Config(("UpdateAddress", address), ("UpdateIntervall", "3"));
        Ui.WithMainForm(new string[0], form =>
        {
            // Check sets the server's answer, presses Ctrl+U and waits for the resulting message.
            string Check(string newest)
            {
                answer = newest;
                string message = null;
                Ui.OnDialog(dialog => { message = Ui.Texts(dialog); return Ui.Press(dialog, "OK"); });
                Assert.True(Ui.Key(form, Keys.Control | Keys.U));
                Assert.True(Ui.Until(() => message != null));
                return message;
            }
            // An older version and the installed one both report that no update exists.
            Assert.Contains("already installed the current version", Check("0.9"));
            Assert.Contains("already installed the current version", Check(installed));
            Assert.Contains(" 99.1", Check("99.1"));
            // A body that is not a version gives the error message.
            Assert.Contains("error occurred while searching", Check("no version"));
            // Once the listener stops, connections fail and the program reports no internet
            // connection.
            listener.Stop();
            Assert.Contains("No internet connection", Check("99.1"));
        });
    }

    [Fact]
    public void QuickStartGuideAndDonationsOpen()
    {
        Ui.Config();
        string bin = Pdfs.Folder("browser"), opened = Path.Combine(bin, "opened");
        // The fake xdg-open records its first argument; its folder goes first on PATH so it is
        // found before any other.
        Script(Path.Combine(bin, "xdg-open"), "echo \"$1\" > " + opened);
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        // PATH is restored in the finally so later tests use the usual tools.
        try
        {
            Ui.WithMainForm(new string[0], form =>
            {
                // F1 opens the bundled Readme.pdf, which has one page.
                Assert.True(Ui.Key(form, Keys.F1));
                Assert.Equal("Readme.pdf", form.fileInfo?.Name);
                Assert.Equal(1, Ui.Get<PdfViewer>(form, "pdfViewer").Document.Pages.Count);

                Ui.Item(form, "spendenToolStripMenuItem").PerformClick();
                // The donation item opens its page through xdg-open, which the script records.
                Assert.True(Ui.Until(() => File.Exists(opened)));
                Assert.Equal("https://www.freeware-tools.example/freeware/#pdfmover\n", File.ReadAllText(opened));
            });
        }
        finally { Environment.SetEnvironmentVariable("PATH", path); }
    }
}
