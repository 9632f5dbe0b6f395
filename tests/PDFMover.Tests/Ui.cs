using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using PDFMover;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PDFMover.Tests;

/// <summary>
/// Runs the program's windows on an STA thread under the X display, as Program does, and answers modal dialogs.
/// </summary>
internal static class Ui
{
    /// <summary>The test's own configuration folder (XDG_CONFIG_HOME and HOME point here).</summary>
    internal static readonly string Home = Path.Combine(Path.GetTempPath(), "pdfmover-tests-" + Process.GetCurrentProcess().Id);

    static Ui()
    {
        Directory.CreateDirectory(Home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
        Environment.SetEnvironmentVariable("HOME", Home);
        // Mono's registry for the machine (HKEY_LOCAL_MACHINE) also lies in the test's folder.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Home, "registry"));
    }

    // Mono initialises Program (computing xmlPath) when it compiles a method that uses it: only these getters do, and
    // they are compiled at their first call, after the static constructor has pointed the configuration folder here.
    internal static string XmlPath { [MethodImpl(MethodImplOptions.NoInlining)] get => Program.xmlPath; }
    internal static string AppName { [MethodImpl(MethodImplOptions.NoInlining)] get => Program.appName; }

    /// <summary>Removes the configuration and its backup, so the next start is a first start.</summary>
    internal static void FirstStart()
    {
        _ = Home;
        if (Directory.Exists(Path.GetDirectoryName(XmlPath))) Directory.Delete(Path.GetDirectoryName(XmlPath), true);
    }

    /// <summary>Writes a configuration with the given settings (others missing: their defaults apply).</summary>
    internal static void Config(params (string key, string value)[] settings)
    {
        FirstStart();
        Directory.CreateDirectory(Path.GetDirectoryName(XmlPath));
        var app = new System.Xml.Linq.XElement(AppName, new System.Xml.Linq.XElement("SplashScreen", "false"), new System.Xml.Linq.XElement("DefaultAppCheck", "false"));
        foreach (var (key, value) in settings) app.SetElementValue(key, value);
        new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("config", app)).Save(XmlPath);
    }

    internal static void Sta(Action body)
    {
        Exception error = null;
        var thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        if (!thread.Join(TimeSpan.FromMinutes(3))) throw new TimeoutException("UI thread did not finish");
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    /// <summary>Starts MainForm as Program does, shows it, runs the test, and closes it unless the test did.</summary>
    internal static void WithMainForm(string[] args, Action<MainForm> test, Func<Form, bool> answerFirst = null) => Sta(() =>
    {
        if (answerFirst != null) OnDialog(answerFirst);
        var form = new MainForm(args);
        form.Show();
        Pump(300);
        try { test(form); }
        finally { if (!form.IsDisposed) { form.Close(); Pump(100); } }
    });

    internal static void Pump(int ms = 200)
    {
        var watch = Stopwatch.StartNew();
        do { Application.DoEvents(); Thread.Sleep(5); } while (watch.ElapsedMilliseconds < ms);
    }

    /// <summary>Waits until condition holds, pumping messages.</summary>
    internal static bool Until(Func<bool> condition, int ms = 10000)
    {
        var watch = Stopwatch.StartNew();
        while (!condition()) { if (watch.ElapsedMilliseconds > ms) return false; Pump(20); }
        return true;
    }

    /// <summary>
    /// Answers the next modal dialog that appears: answer gets the dialog and returns true when it handled it.
    /// Returns a list that receives every dialog seen.
    /// </summary>
    internal static List<Form> OnDialog(Func<Form, bool> answer)
    {
        var seen = new List<Form>();
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || seen.Contains(f)) continue;
                seen.Add(f);
                if (answer(f)) { timer.Stop(); timer.Dispose(); return; }
            }
        };
        timer.Start();
        return seen;
    }

    /// <summary>Presses the button with this text (ignoring '&amp;') in a dialog.</summary>
    internal static bool Press(Form dialog, string text)
    {
        var button = All(dialog).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text.Replace("&", ""));
        if (button == null) return false;
        button.PerformClick();
        return true;
    }

    internal static IEnumerable<Control> All(Control parent) =>
        parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    /// <summary>Text of every label and text box in a dialog, for checking messages.</summary>
    internal static string Texts(Form dialog) => string.Join("\n", All(dialog).Select(c => c.Text)
        .Concat(new[] { dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog) as string }));

    internal static T Get<T>(object obj, string field) =>
        (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

    internal static ToolStripMenuItem Item(MainForm form, string field) => Get<ToolStripMenuItem>(form, field);

    /// <summary>Sends a key to the window's command-key processing, as a key press does (with Alt as WM_SYSKEYDOWN).</summary>
    internal static bool Key(MainForm form, Keys keys)
    {
        var msg = Message.Create(form.Handle, (keys & Keys.Alt) != 0 ? 0x104 : 0x100, IntPtr.Zero, IntPtr.Zero);
        var args = new object[] { msg, keys };
        return (bool)typeof(MainForm).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
    }
}
