/*
 * Builds the list of external programs that the Programs menu and the toolbar open the current
 * file with. Installed programs are looked up again on each rebuild, empty results dropped, and
 * put before the entries of progList, the whole cut to maxProgs. Each entry is a string
 * "name|command" or "command", stored in the Tag of a menu item and of a toolbar button;
 * ProgramMenuItem_Click reads that Tag back, splits it into program and arguments and starts the
 * program with the file as last argument. The menu items are a fixed pool shown or hidden, while
 * the toolbar buttons are removed and recreated between two separators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFMover.Classes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Programs menu

        /// <summary>
        /// The PDF programs that the registry knows, found at their places.
        /// </summary>
        private void FindInstalledPrograms()
        {
            // The Affinity lookups give a folder, which AffinityExe turns into a program path or
            // an empty string.
            affintyPhotoPath = AffinityExe(RegistryClass.GetAffintyPath("SerifEuropeLtd.AffinityPhoto"), "Photo.exe");
            affintyDesignerPath = AffinityExe(RegistryClass.GetAffintyPath("SerifEuropeLtd.AffinityDesigner"), "Designer.exe");
            affintyPublisherPath = AffinityExe(RegistryClass.GetAffintyPath("SerifEuropeLtd.AffinityPublisher"), "Publisher.exe");
            acrobatPath = RegistryClass.GetAcrobatPath();
            reader32Path = RegistryClass.GetReader32Path();
            sumatraPath = RegistryClass.GetSumatraPath();
            flexiPDFPath = RegistryClass.GetFlexiPDFPath();
            infixPDFPath = RegistryClass.GetInfixPDFPath();
            xchangePath = RegistryClass.GetXChangePath();
            foxitPath = RegistryClass.GetFoxitPath();
            nitroPath = RegistryClass.GetInstalledApplicationPath("NitroPDF.exe");
            pdfeditor4Path = RegistryClass.GetInstalledApplicationPath("PDFEditor.exe");
            pdf24Path = RegistryClass.GetPDF24Path();
            chromePath = RegistryClass.GetChromePath();
            edgePath = RegistryClass.GetEdgePath();
            photoshopPath = RegistryClass.GetInstalledApplicationPath("Photoshop.exe");
            knackerPath = RegistryClass.GetKnackerPath();
            sdrawPath = RegistryClass.GetOpenOfficeDrawPath();
            dopusPath = RegistryClass.GetDopusPath();
            evincePath = RegistryClass.GetEvincePath();
            explorerPath = RegistryClass.GetExplorerPath();
            // Empty strings mark programs not found and are dropped; the array order is the order
            // in the menu.
            appList = new[] { affintyPhotoPath, affintyDesignerPath, affintyPublisherPath, acrobatPath, reader32Path, sumatraPath, flexiPDFPath, infixPDFPath, xchangePath, foxitPath, nitroPath,
                pdfeditor4Path, pdf24Path, chromePath, edgePath, photoshopPath, knackerPath, sdrawPath, dopusPath, evincePath, explorerPath }.Where(path => path.Length > 0).ToList();
        }

        // Affinity nennt nur den Ordner seines Pakets.
        private static string AffinityExe(string folder, string exe)
        {
            // An empty folder or a missing program file both give an empty string, the "not found"
            // value.
            return folder.Length > 0 && File.Exists(Path.Combine(folder, exe)) ? Path.Combine(folder, exe) : string.Empty;
        }

        /// <summary>
        /// The programs found and those of the list ProgDef ("name|program arguments", or "program arguments"), in the
        /// Programs menu and as toolbar buttons between tsSeparatorProgsStart and tsSeparatorProgsEnd.
        /// </summary>
        private void UpdateProgramMenuItems()
        {
            FindInstalledPrograms();
            // A found program becomes e.g. "Foo|\"C:\X\Foo.exe\"": the name before "|", the quoted
            // path after; found programs come first, then progList, and Take drops the rest.
            List<string> entries = appList.Select(path => Path.GetFileNameWithoutExtension(path) + "|\"" + path + "\"").Concat(progList).Take(maxProgs).ToList();
            // Old program buttons are removed up to the end separator, which must follow the start
            // separator.
            int start = toolStripMain.Items.IndexOf(tsSeparatorProgsStart) + 1;
            while (toolStripMain.Items[start] != tsSeparatorProgsEnd) toolStripMain.Items.RemoveAt(start);
            for (int i = 0; i < programMenuItems.Count; i++)
            {
                ToolStripMenuItem item = programMenuItems[i];
                // Items beyond the entries are hidden; entries beyond the item pool get neither
                // item nor button.
                item.Visible = i < entries.Count;
                if (i >= entries.Count) continue;
                // The first token of the command is the program; an empty command gives an empty
                // string.
                string program = UtilClass.SplitArguments(ListPath(entries[i])).FirstOrDefault() ?? string.Empty;
                // Without "|" the name is the program's file name without extension.
                string name = entries[i].Contains("|") ? entries[i].Substring(0, entries[i].IndexOf('|')) : Path.GetFileNameWithoutExtension(program);
                // An icon is taken only from an existing file; with no image the button shows its
                // name as text.
                Image image = File.Exists(program) ? Icon.ExtractAssociatedIcon(program)?.ToBitmap() : null;
                // Name mit "_": nur mit einem geöffneten Dokument wählbar (SetDocumentControls)
                item.Name = "_programMenuItem";
                // A single "&" would mark an access key, so it is doubled to show as written.
                item.Text = name.Replace("&", "&&");
                item.Image = image;
                // The whole entry goes into the Tag and is split again on each click.
                item.Tag = entries[i];
                // Items and buttons can be used only while a document is open.
                item.Enabled = pdfViewer.Document != null;
                // Inserting at start + i keeps the buttons in the order of the entries.
                toolStripMain.Items.Insert(start + i, new ToolStripButton(name, image, ProgramMenuItem_Click)
                {
                    Name = "_toolStripProgram", Tag = entries[i], ToolTipText = name, Enabled = item.Enabled,
                    DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image,
                });
            }
            // With no entries the end separator is hidden.
            tsSeparatorProgsEnd.Visible = entries.Count > 0;
        }

        /// <summary>
        /// Opens the current file in the program of the item; with Shift the document is closed here first, so that
        /// the other program can change the file.
        /// </summary>
        private void ProgramMenuItem_Click(object sender, EventArgs e)
        {
            string file = fileInfo?.FullName;
            bool close = ShiftPressed;
            downShift = false;
            // Without a file nothing starts; with Shift, nothing starts either if the document
            // could not be closed.
            if (file == null || (close && !CloseDocument())) return;
            string[] command = UtilClass.SplitArguments(ListPath((string)((ToolStripItem)sender).Tag));
            // The Edge path found in the registry is launched through EdgeLauncher instead of
            // Process.Start.
            if (command[0] == edgePath)
            {
                EdgeRun.EdgeLauncher(file);
                return;
            }
            try
            {
                // Every argument is put in quotes and the file is added last: a command "prog -a"
                // with file "C:\d\x.pdf" gives "\"-a\" \"C:\d\x.pdf\"".
                string arguments = string.Join(" ", command.Skip(1).Append(file).Select(argument => "\"" + argument + "\""));
                // UseShellExecute = false starts the program file directly; Dispose releases the
                // Process object without waiting for the program.
                Process.Start(new ProcessStartInfo(command[0], arguments) { UseShellExecute = false })?.Dispose();
            }
            catch (Win32Exception)
            {
                // A program that cannot be started raises Win32Exception and shows its path with
                // the message.
                MessageBox.Show(command[0] + Environment.NewLine + msgProgramNotFound, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
