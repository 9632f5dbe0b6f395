/*
 * Moves, copies, renames, deletes and saves the open PDF file, and keeps the list of destination
 * folders shown in two menus. When a menu opens, its handler stores the Shift state in downShift;
 * clicks then go to MoveOrCopyFile, which refuses program files, handles duplicates and name
 * clashes, and calls TransferFile. SetDocumentFile then points fileInfo, the window title and the
 * file list at the new path. ResolveNameClash and AskMoveToNewFolder are task dialogs shared by
 * save, move and rename, and every caller treats their null result as cancel.
 * UpdateFolderMenuItems keeps the Destination menu and the lazily built context menu items in step
 * with folderList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf.Net;
using PDFMover.Classes;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Zielordner im Kontextmenü des Viewers (zwischen tSS2 und separatorAfterTargetsContextMenu)
        private List<ToolStripMenuItem> targetMenuItems;

        #region Save

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Saving needs both a file path and a loaded document; without either the click does
            // nothing.
            if (fileInfo != null && pdfViewer.Document != null) SaveDocument(fileInfo.FullName);
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null || pdfViewer.Document == null) return;
            // The dialog starts in the current file's folder with its name, so a plain OK writes
            // back to the same place.
            saveFileDialog.InitialDirectory = fileInfo.DirectoryName;
            saveFileDialog.FileName = fileInfo.Name;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;

            string path = saveFileDialog.FileName;
            // Ein anderer Ordner wurde gewählt: übernehmen oder im bisherigen Ordner speichern?
            if (!SameFolder(Path.GetDirectoryName(path), fileInfo.DirectoryName))
            {
                // A different folder was picked, so the user chooses between that folder, the old
                // folder (false) or cancel (null).
                bool? move = AskMoveToNewFolder(Path.GetDirectoryName(path));
                if (move == null) return;
                if (move == false)
                {
                    // Keeping the old folder keeps the chosen file name but puts it back into the
                    // current folder.
                    path = Path.Combine(fileInfo.DirectoryName, Path.GetFileName(path));
                    // The clash dialog is skipped when the target is the open file itself, which
                    // is simply overwritten.
                    if (!SameFile(path, fileInfo.FullName)) path = ResolveNameClash(path);
                    if (path == null) return;
                }
            }
            // The document is rebound to the new path only after the save succeeded.
            if (SaveDocument(path)) SetDocumentFile(path);
        }

        #endregion

        #region Move and copy

        internal static bool SameFolder(string folder1, string folder2)
        {
            // Both sides are normalized first, so "C:\Docs\" and "c:\docs" count as the same
            // folder.
            return string.Equals(FullFolder(folder1), FullFolder(folder2), StringComparison.OrdinalIgnoreCase);
        }

        private static bool SameFile(string path1, string path2)
        {
            // Compares full paths case-insensitively, so a rename that only changes letter case
            // still counts as the same file.
            return string.Equals(Path.GetFullPath(path1), Path.GetFullPath(path2), StringComparison.OrdinalIgnoreCase);
        }

        // vollständiger Pfad ohne abschließenden Trenner (außer beim Stammverzeichnis)
        private static string FullFolder(string folder)
        {
            // Example: "C:\Docs\" becomes "C:\Docs", while the root "C:\" keeps its separator
            // because its length equals the root's length.
            string full = Path.GetFullPath(folder);
            return full.Length > Path.GetPathRoot(full).Length ? full.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : full;
        }

        /// <summary>
        /// Files in the program's folder (e.g. the Readme) belong to the program and are neither moved, renamed nor deleted.
        /// </summary>
        internal static bool IsProgramFile(string path)
        {
            // The separator is appended so that a sibling folder such as "C:\App2" does not match
            // a startup folder "C:\App".
            return Path.GetFullPath(path).StartsWith(FullFolder(Application.StartupPath) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        private bool RefuseProgramFile()
        {
            // Returns true after the warning, which callers treat as the signal to abort.
            if (!IsProgramFile(fileInfo.FullName)) return false;
            MessageBox.Show(msgFileCanNotBeMoved, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
        }

        /// <summary>
        /// True if Shift was held when the menu opened (downShift) or is held now.
        /// </summary>
        private bool ShiftPressed => downShift || (ModifierKeys & Keys.Shift) == Keys.Shift;

        /// <summary>
        /// The destination already holds a file of that name: replace it or take the next free name.
        /// </summary>
        /// <returns>the path to write, or null when cancelled</returns>
        private string ResolveNameClash(string dest)
        {
            // With no file at the destination, the path is returned without a dialog.
            if (!File.Exists(dest)) return dest;
            FileInfo suggestion = UtilClass.SuggestAdditionalFileName(new FileInfo(dest));
            TaskDialogCommandLinkButton replace = new(taskDlgFileExistReplace, taskDlgFileExistReplaceComment);
            // The rename button shows the suggested name only when UtilClass found one.
            TaskDialogCommandLinkButton rename = new(taskDlgFileExistRename, taskDlgFileExistRenameComment + (suggestion == null ? string.Empty : ": " + suggestion.Name));
            TaskDialogButton result = ShowTaskDialog(this, taskDlgFileAlreadyExists, dest, TaskDialogIcon.Warning, replace, rename, TaskDialogButton.Cancel);
            // Replace gives the original path, rename gives the suggestion (null if none, which
            // callers treat like cancel), and anything else gives null.
            return result == replace ? dest : result == rename ? suggestion?.FullName : null;
        }

        // Der Ordner wurde geändert: true = in den neuen Ordner, false = bisheriger Ordner, null = abgebrochen
        private bool? AskMoveToNewFolder(string newFolder)
        {
            TaskDialogCommandLinkButton move = new(lngMoveFile, newFolder);
            TaskDialogCommandLinkButton keep = new(lngKeepFolder, fileInfo.DirectoryName);
            TaskDialogButton result = ShowTaskDialog(this, msgAskMoveToNewFolderAfterRenameDialog, msgQuestionNewFolderAfterRenameDialog, TaskDialogIcon.Information, move, keep, TaskDialogButton.Cancel);
            // Closing or cancelling the dialog gives null, which callers use to abort.
            return result == move ? true : result == keep ? false : null;
        }

        // Kopiert oder verschiebt (eine vorhandene Zieldatei wird ersetzt); Fehler werden gemeldet.
        private bool TransferFile(string source, string dest, bool copy)
        {
            try
            {
                if (copy)
                {
                    // A copy always overwrites the destination; any clash was settled earlier by
                    // ResolveNameClash.
                    File.Copy(source, dest, true);
                }
                else
                {
                    // File.Move throws if the destination exists, so an existing file is deleted
                    // first. The SameFile check keeps a case-only rename from deleting the source
                    // itself.
                    if (File.Exists(dest) && !SameFile(source, dest)) File.Delete(dest);
                    File.Move(source, dest);
                }
                // Callers update the document binding only on true.
                return true;
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // I/O and access errors are shown to the user and turned into false instead of
                // propagating.
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        // Das geöffnete Dokument gehört jetzt zu einer anderen Datei (verschoben, umbenannt, gespeichert unter).
        private void SetDocumentFile(string path)
        {
            // The old path leaves the file list only if it no longer exists: after a move or
            // rename it is gone, but after Save As the original stays.
            if (!File.Exists(fileInfo.FullName)) RemoveFromFileList(fileInfo.FullName);
            // Every later action works on fileInfo, so it must be replaced before the title and
            // the file list are updated.
            fileInfo = new FileInfo(path);
            lastDir = fileInfo.DirectoryName;
            Text = fileInfo.Name + " - " + appName;
            AddToFileList(fileInfo.FullName);
        }

        // Öffnet die vorher ermittelte nächste Datei des Ordners oder meldet, dass es keine gibt.
        private void OpenNextFile(FileInfo next, string folder)
        {
            // The next file was found before the current one left the folder; it is checked again
            // because it may have vanished meanwhile.
            if (next != null && next.Exists) OpenDocument(next.FullName);
            else MessageBox.Show(folder + Environment.NewLine + msgNoFurtherPDFFile, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Moves (with Shift: copies) the open file into a destination folder.
        /// </summary>
        private void MoveOrCopyFile(string folder, bool copy)
        {
            // The stored Shift state is used up here so it cannot carry over to a later action;
            // the copy flag already holds it.
            downShift = false;
            // Program files may be copied but not moved.
            if (fileInfo == null || pdfViewer.Document == null || (!copy && RefuseProgramFile())) return;
            if (!Directory.Exists(folder))
            {
                // A destination from the saved list may have been removed since it was added.
                MessageBox.Show(msgErrorOpening + " " + folder, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string source = fileInfo.FullName;
            string sourceFolder = fileInfo.DirectoryName;
            // Moving into the current folder does nothing; copying continues and meets the clash
            // dialog below.
            if (!copy && SameFolder(folder, sourceFolder)) return;
            // The next file is found now, while the source still sits in its folder.
            FileInfo next = NextPdfFile(sourceFolder, source);

            // Dieselbe Datei liegt schon im Ziel.
            FileInfo duplicate = UtilClass.DuplicateFileInFolder(new FileInfo(source), folder);
            // A matching file already in the destination leads to a choice: delete the open file,
            // open the existing one, or cancel; no transfer happens in any case.
            if (duplicate != null)
            {
                TaskDialogCommandLinkButton deleteCurrent = new(taskDlgDeleteCurrent, source);
                TaskDialogCommandLinkButton openExisting = new(taskDlgOpenExisting, duplicate.FullName);
                TaskDialogButton result = ShowTaskDialog(this, taskDlgAskForDuplicateOpening, duplicate.FullName, TaskDialogIcon.Information, deleteCurrent, openExisting, TaskDialogButton.Cancel);
                if (result == openExisting) OpenDocument(duplicate.FullName);
                else if (result == deleteCurrent && !RefuseProgramFile()) DeleteFile(true, nextAfterDelDialog);
                return;
            }

            // A file of the same name at the destination triggers the replace-or-rename dialog.
            string dest = ResolveNameClash(Path.Combine(folder, fileInfo.Name));
            // Stops on cancel, when the target is the source itself (for example copying into the
            // same folder and choosing replace), or when the transfer fails.
            if (dest == null || SameFile(dest, source) || !TransferFile(source, dest, copy)) return;
            // The normalized folder becomes the default selection the next time the folder dialog
            // is used.
            lastFolder = FullFolder(folder);

            if (copy)
            {
                TaskDialogCommandLinkButton copied = new(lngCopiedFile, dest);
                TaskDialogCommandLinkButton original = new(lngSourceFile, source);
                // After a copy the document stays bound to the source unless the user chooses to
                // open the copy.
                if (ShowTaskDialog(this, taskDlgOpenCopyiedFileHeading, null, TaskDialogIcon.Information, copied, original) == copied) OpenDocument(dest);
                return;
            }
            SetDocumentFile(dest);
            // Der Überwachungsordner von MoLi* holt die Datei gleich ab: dann nicht umbenennen.
            if (autoRenameDialog && !UtilClass.MoLiStarWatchFolderEquals(lastFolder)) RenameFile();
            // Only after a move does the viewer go on to the next file of the old folder, if that
            // setting is on.
            if (nextAfterDelDialog) OpenNextFile(next, sourceFolder);
        }

        private void MoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null) return;
            // Shift is read at click time and kept, because it may be released while the folder
            // dialog is open.
            downShift_FolderSelectForm = ShiftPressed;
            folderBrowserDialog.Description = downShift_FolderSelectForm ? lngTextForCOPY : lngTextForMOVE;
            // The last destination is preselected when it still exists, otherwise the current
            // file's folder.
            folderBrowserDialog.SelectedPath = Directory.Exists(lastFolder) ? lastFolder : fileInfo.DirectoryName;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK) MoveOrCopyFile(folderBrowserDialog.SelectedPath, downShift_FolderSelectForm);
        }

        private void FolderMenuItem_Click(object sender, EventArgs e)
        {
            // These menu items hold their list index in Tag; an index beyond the current list is
            // ignored.
            int index = (int)((ToolStripItem)sender).Tag;
            if (index < folderList.Count) MoveOrCopyFile(folderList[index], ShiftPressed);
        }

        private void ToolStripDDBMove_ButtonClick(object sender, EventArgs e)
        {
            // A click on the button itself only opens the folder list.
            _toolStripDDBMove.ShowDropDown();
        }

        // Doppelklick: beliebigen Ordner wählen
        private void ToolStripDDBMove_DoubleClick(object sender, EventArgs e)
        {
            _toolStripDDBMove.HideDropDown();
            MoveToolStripMenuItem_Click(sender, e);
        }

        private void ToolStripDDBMove_DropDownOpening(object sender, EventArgs e)
        {
            // Shift is captured when the list opens, and the button text shows whether the action
            // will copy or move.
            downShift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            _toolStripDDBMove.Text = downShift ? lngTextForCOPY : lngTextForMOVE;
            _toolStripDDBMove.DropDownItems.Clear();
            foreach (string folder in folderList)
            {
                // Ampersands are doubled so they show literally instead of marking a shortcut key;
                // Tag keeps the raw path.
                _toolStripDDBMove.DropDownItems.Add(new ToolStripMenuItem(folder.Replace("&", "&&")) { Tag = folder, ToolTipText = folder });
            }
            // An empty list gets a single disabled entry that explains why nothing is there.
            if (folderList.Count == 0) _toolStripDDBMove.DropDownItems.Add(new ToolStripMenuItem(msgNoTargetFoldersYet) { Enabled = false });
        }

        private void ToolStripDDBMove_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Read before the drop-down is hidden, since closing it resets downShift.
            bool copy = ShiftPressed;
            _toolStripDDBMove.HideDropDown();
            if (e.ClickedItem.Tag is string folder) MoveOrCopyFile(folder, copy);
        }

        private void ToolStripDDBMove_DropDownClosed(object sender, EventArgs e)
        {
            // The button text goes back to the move caption when the list closes.
            _toolStripDDBMove.Text = lngTextForMOVE;
            ResetShiftAfterClick();
        }

        // Der Klick auf einen Eintrag kommt erst nach dem Schließen des Menüs: danach zurücksetzen.
        private void ResetShiftAfterClick()
        {
            // BeginInvoke delays the reset until queued messages, including the pending click, are
            // handled. It needs a window handle, hence the IsHandleCreated check.
            if (IsHandleCreated) BeginInvoke(new Action(() => downShift = false));
        }

        private void MainMenu_destination_DropDownOpening(object sender, EventArgs e)
        {
            // Shift state is stored for the item click that follows and for the captions built
            // below.
            downShift = ShiftPressed;
            UpdateFolderMenuItems();
        }

        private void MainMenu_destination_DropDownClosed(object sender, EventArgs e)
        {
            ResetShiftAfterClick();
        }

        private void ContextMenuTargets_Opening(object sender, CancelEventArgs e)
        {
            // Same capture as for the main menu, for the viewer's context menu.
            downShift = (ModifierKeys & Keys.Shift) == Keys.Shift;
            UpdateFolderMenuItems();
        }

        #endregion

        #region Destination folders

        /// <summary>
        /// Shows the destination folders in the Destination menu and in the viewer's context menu.
        /// </summary>
        private void UpdateFolderMenuItems()
        {
            if (targetMenuItems == null)
            {
                // The context menu entries are built only once, maxFolder of them, right after
                // tSS2. The Opening handler is subscribed in the same block, so it is added only
                // once.
                targetMenuItems = BuildEmptyMenuItems(contextMenuPdfViewer.Items, contextMenuPdfViewer.Items.IndexOf(tSS2) + 1, maxFolder, FolderMenuItem_Click);
                contextMenuPdfViewer.Opening += ContextMenuTargets_Opening;
            }
            string caption = downShift ? lngTextForCOPY : lngTextForMOVE;
            // Relies on targetMenuItems having at least as many entries as folderMenuItems, since
            // both are indexed by i.
            for (int i = 0; i < folderMenuItems.Count; i++)
            {
                bool visible = i < folderList.Count;
                folderMenuItems[i].Visible = targetMenuItems[i].Visible = visible;
                if (!visible) continue;
                string folder = folderList[i].Replace("&", "&&");
                // Only the first nine entries get number shortcuts: i = 0 gives "&1  folder", and
                // i = 9 gets four spaces instead.
                folderMenuItems[i].Text = (i < 9 ? "&" + (i + 1).ToString() + "  " : "    ") + folder;
                targetMenuItems[i].Text = caption + "  " + folder;
                folderMenuItems[i].ToolTipText = targetMenuItems[i].ToolTipText = caption + " " + folderList[i];
                // Folders are listed but cannot be clicked while no document is loaded.
                folderMenuItems[i].Enabled = targetMenuItems[i].Enabled = pdfViewer.Document != null;
            }
            separatorAfterTargetsContextMenu.Visible = folderList.Count > 0;
            // Adding a folder is disabled once the list holds maxFolder entries.
            newDestinationMenuItem.Enabled = targetAddContextMenuItem.Enabled = folderList.Count < maxFolder;
        }

        /// <summary>
        /// Adds a destination folder unless it is already in the list or the list is full (maxFolder).
        /// </summary>
        private bool AddFolder(string folder)
        {
            // Normalized so that the duplicate check and later comparisons use one spelling per
            // folder.
            folder = FullFolder(folder);
            if (folderList.Any(entry => SameFolder(entry, folder)))
            {
                MessageBox.Show(folder + " " + msgAlreadyInFolderList, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            // A full list is refused without a message; the menu entries for adding are already
            // disabled in that case.
            if (folderList.Count >= maxFolder) return false;
            folderList.Add(folder);
            // The first folder added becomes the default destination.
            if (folderList.Count == 1) lastFolder = folder;
            UpdateFolderMenuItems();
            return true;
        }

        private void NeuerZielordnerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = msgChooseNewTargetFolder;
            // The folder dialog starts at the open file's folder, else the last used folder, else
            // its own default.
            folderBrowserDialog.SelectedPath = fileInfo?.DirectoryName ?? lastDir ?? string.Empty;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK) AddFolder(folderBrowserDialog.SelectedPath);
        }

        private void NeuenZielordnerAnlegenContextMenuItem_Click(object sender, EventArgs e)
        {
            NeuerZielordnerToolStripMenuItem_Click(sender, e);
        }

        private void DeleteFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With nothing to delete, the dialog is not shown.
            if (folderList.Count == 0)
            {
                MessageBox.Show(msgNoTargetFoldersYet, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using DeleteFolderForm deleteFolderForm = new(lngCode);
            deleteFolderForm.FolderListBox.Items.AddRange(folderList.ToArray());
            if (deleteFolderForm.ShowDialog(this) != DialogResult.OK) return;
            foreach (string folder in deleteFolderForm.FolderListBox.CheckedItems.Cast<string>().ToList())
            {
                // Each checked entry is removed by exact string; a missing entry is reported and
                // the rest go on.
                if (!folderList.Remove(folder)) MessageBox.Show(folder + Environment.NewLine + msgDeleteStringNotFoundInFolderList, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // If the last used destination was removed, the first remaining folder takes its
            // place, or empty when none is left.
            if (!folderList.Contains(lastFolder)) lastFolder = folderList.FirstOrDefault() ?? string.Empty;
            UpdateFolderMenuItems();
        }

        private void ZielordnerlöschenContextMenuItem_Click(object sender, EventArgs e)
        {
            DeleteFolderToolStripMenuItem_Click(sender, e);
        }

        #endregion

        #region Delete and rename

        private void FileDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null || RefuseProgramFile()) return;
            // Recycle Bin and permanent delete are separate buttons; the checkbox controls opening
            // the next file.
            TaskDialogCommandLinkButton recycle = new(msgAskMoveToTrash);
            TaskDialogCommandLinkButton permanently = new(msgAskPermaDelete);
            TaskDialogPage page = new()
            {
                Caption = appName,
                Heading = taskDialogDeleteFile,
                Text = fileInfo.FullName,
                Icon = TaskDialogIcon.Warning,
                AllowCancel = true,
                Buttons = { recycle, permanently, TaskDialogButton.Cancel },
                Verification = new TaskDialogVerificationCheckBox(taskDlgFileDelCheckbox, nextAfterDelDialog),
            };
            TaskDialogButton result = TaskDialog.ShowDialog(this, page, TaskDialogStartupLocation.CenterOwner);
            // Cancel or closing the dialog leaves the file and the saved setting unchanged.
            if (result != recycle && result != permanently) return;
            nextAfterDelDialog = page.Verification.Checked;
            // The checkbox state is saved as lowercase "true" or "false", and only when a deletion
            // was chosen.
            SetConfigValue(termNextAfterDel, nextAfterDelDialog.ToString().ToLower());
            DeleteFile(result == recycle, nextAfterDelDialog);
        }

        /// <summary>
        /// Closes the document and deletes its file (into the Recycle Bin or permanently), then opens the next file if wanted.
        /// </summary>
        private void DeleteFile(bool recycle, bool openNext)
        {
            // Path, folder and next file are taken before closing, because fileInfo cannot be
            // relied on afterwards.
            string path = fileInfo.FullName;
            string folder = fileInfo.DirectoryName;
            FileInfo next = NextPdfFile(folder, path);
            // Suppresses the save prompt for this close only; the flag is reset right away even if
            // the close fails.
            doNotAskForSaving = true;
            bool closed = CloseDocument();
            doNotAskForSaving = false;
            // If the document could not be closed, nothing is deleted.
            if (!closed) return;
            try
            {
                // A failed move to the Recycle Bin becomes an IOException with the path as its
                // message, so it is handled like a failed delete.
                if (!recycle) File.Delete(path);
                else if (!NativeMethods.MoveToRecycleBin(path)) throw new IOException(path);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a failed deletion the file is opened again so the viewer does not stay
                // empty.
                OpenDocument(path);
                return;
            }
            // Removed from the file list only after the deletion succeeded.
            RemoveFromFileList(path);
            if (openNext) OpenNextFile(next, folder);
        }

        private void UmbenennenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameFile();
        }

        /// <summary>
        /// Renames the open file; the path may also name another folder, which is asked about.
        /// </summary>
        private void RenameFile()
        {
            if (fileInfo == null || RefuseProgramFile()) return;
            // The prompt is the menu text without "&" and trailing dots, and the input is
            // prefilled with the full path; cancel or blank input ends here.
            string input = InputBox.ShowInputBox(this, _renameMenuItem.Text.Replace("&", string.Empty).TrimEnd('.'), appName, fileInfo.FullName)?.Trim();
            if (string.IsNullOrEmpty(input)) return;
            string source = fileInfo.FullName;
            string dest;
            try
            {
                // A bare name is put in the current folder, while an absolute path replaces it,
                // since Path.Combine keeps a rooted second part.
                dest = Path.GetFullPath(Path.Combine(fileInfo.DirectoryName, input));
            }
            catch (Exception ex) when (ex is ArgumentException or NotSupportedException or PathTooLongException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Example: "report" in C:\Docs becomes C:\Docs\report plus the current file's
            // extension; a name ending in ".pdf" is kept as typed.
            if (!dest.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase)) dest += fileInfo.Extension;
            if (!SameFolder(Path.GetDirectoryName(dest), fileInfo.DirectoryName))
            {
                bool? move = AskMoveToNewFolder(Path.GetDirectoryName(dest));
                if (move == null) return;
                // Keeping the folder keeps the typed name but moves it back into the current
                // folder.
                if (move == false) dest = Path.Combine(fileInfo.DirectoryName, Path.GetFileName(dest));
            }
            // An unchanged path needs no work.
            if (dest == source) return;
            // Nur Groß-/Kleinschreibung geändert: kein Namenskonflikt
            if (!SameFile(dest, source)) dest = ResolveNameClash(dest);
            // The rename goes through TransferFile as a move, so errors are reported there and the
            // binding changes only on success.
            if (dest != null && TransferFile(source, dest, false)) SetDocumentFile(dest);
        }

        #endregion

        #region Path, shortcut, properties

        private void PfadKopierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo != null) Clipboard.SetText(fileInfo.FullName);
        }

        // Internet-Verknüpfung (.url) auf dem Desktop; sie braucht kein COM.
        private void DesktopverknüpfungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null) return;
            string desktop = NativeMethods.SHGetKnownFolderPath(new Guid("B4BFCC3A-DB2C-424C-B029-7FE99A87C641"), 0x8000, IntPtr.Zero);
            try
            {
                // The shortcut is named after the file without its extension; an existing shortcut
                // of that name is overwritten.
                string shortcut = Path.Combine(desktop, Path.GetFileNameWithoutExtension(fileInfo.Name) + ".url");
                File.WriteAllText(shortcut, "[InternetShortcut]\r\nURL=" + UtilClass.FilePathToFileUrl(fileInfo.FullName) + "\r\n");
                MessageBox.Show(msgDesktopShortcutSuccess, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EigenschaftenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PdfDocument document = pdfViewer.Document;
            if (document == null || fileInfo == null) return;
            // Refresh makes sure the size reflects the file on disk, for example after a save.
            fileInfo.Refresh();
            string version = UtilClass.GetPdfVersion(intPdfDocVersion);
            // Label and value pairs; Size is null when the file no longer exists.
            string[,] properties =
            {
                { "Folder", fileInfo.DirectoryName },
                { "Size", fileInfo.Exists ? UtilClass.GetSizeString(fileInfo.Length) : null },
                { "Pages", pageCount.ToString() },
                { "PDF version", (version.Length > 0 ? version : (intPdfDocVersion / 10).ToString() + "." + (intPdfDocVersion % 10).ToString()) + (isPdfADocument ? ", PDF/A" : string.Empty) },
                { "Title", document.Title },
                { "Author", document.Author },
                { "Subject", document.Subject },
                { "Creator", document.Creator },
                { "Producer", document.Producer },
                { "Created", document.CreationDate?.ToString("g") },
                { "Modified", document.ModificationDate?.ToString("g") },
            };
            // Rows with a null or empty value are left out, so missing metadata adds no blank
            // lines.
            string text = string.Join(Environment.NewLine, Enumerable.Range(0, properties.GetLength(0))
                .Where(i => !string.IsNullOrEmpty(properties[i, 1])).Select(i => properties[i, 0] + ":  " + properties[i, 1]));
            ShowTaskDialog(this, fileInfo.Name, text, TaskDialogIcon.Information, TaskDialogButton.OK);
        }

        #endregion
    }
}
