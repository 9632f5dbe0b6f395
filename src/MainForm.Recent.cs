/*
 * Keeps the recent-files list, shows it in the recent-files menu and on the start page, and steps
 * through the PDFs of a folder. Each list entry is a UTC time stamp and a path joined by '|'.
 * ListPath and ListDate split an entry; everything else reads paths only through them.
 * AddToFileList and RemoveFromFileList change fileList and lastFile, then call
 * UpdateRecentFilesMenu, which also refills the start page while it is visible. Next-file browsing
 * remembers the folders it used in recentFolderList, most recent first, so that it can offer the
 * previous folder again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Sortierung der Startseite: Spalte und Richtung
        private int startSortColumn = -1;
        /// <summary>
        /// Only true while the same column is clicked again, so each new column starts ascending.
        /// </summary>
        private bool startSortDescending;

        #region Recent files list

        // Einträge der Dateiliste: "Datum der Anzeige|Pfad"
        private string ListPath(string entry)
        {
            // An entry the pattern does not match is returned whole, so a bare path without a date
            // prefix still works as a path.
            Match match = Regex.Match(entry, rgxListPath);
            return match.Success ? match.Value : entry;
        }

        private DateTime ListDate(string entry)
        {
            int pos = entry.IndexOf('|');
            // A missing '|' or one at position 0 gives DateTime.MinValue, which the start page
            // shows as an empty date and which date sorting puts first.
            return pos > 0 ? UtilClass.DateSafeParse(entry.Substring(0, pos), dateFormat).ToLocalTime() : DateTime.MinValue;
        }

        // Die zuletzt geöffnete Datei steht vorn in der Liste.
        private void AddToFileList(string path)
        {
            // Any older entry for the same path, compared without case, is removed first, so a
            // file appears only once and moves to the front.
            fileList.RemoveAll(entry => ListPath(entry).Equals(path, StringComparison.OrdinalIgnoreCase));
            fileList.Insert(0, DateTime.UtcNow.ToString(dateFormat, CultureInfo.InvariantCulture) + "|" + path);
            // Trims from the end, e.g. with maxFiles 10 and a new path, the list briefly holds 11
            // entries and the one at index 10, the oldest, is dropped.
            if (fileList.Count > maxFiles) fileList.RemoveRange(maxFiles, fileList.Count - maxFiles);
            lastFile = path;
            UpdateRecentFilesMenu();
        }

        private void RemoveFromFileList(string path)
        {
            fileList.RemoveAll(entry => ListPath(entry).Equals(path, StringComparison.OrdinalIgnoreCase));
            lastFile = fileList.Count > 0 ? ListPath(fileList[0]) : string.Empty;
            UpdateRecentFilesMenu();
        }

        private void UpdateRecentFilesMenu()
        {
            for (int i = 0; i < recentFilesMenuItems.Count; i++)
            {
                // The menu shows at most maxVisibleFiles entries even when fileList holds more,
                // e.g. up to maxFiles on the start page.
                bool visible = i < fileList.Count && i < maxVisibleFiles;
                recentFilesMenuItems[i].Visible = visible;
                if (!visible) continue;
                string path = ListPath(fileList[i]);
                // The accelerator digit is (i + 1) % 10, so the tenth entry gets &0 after &1 to
                // &9.
                recentFilesMenuItems[i].Text = "&" + ((i + 1) % 10).ToString() + "  " + Path.GetFileName(path);
                recentFilesMenuItems[i].ToolTipText = path;
            }
            // Needs one more entry while a document is open, matching the index that
            // ReopenFileRecentMenuItem_Click uses.
            reopenFileRecentMenuItem.Enabled = fileList.Count > (pdfViewer.Document == null ? 0 : 1);
            if (startListView.Visible) FillStartListView();
        }

        private void OpenRecentFile(string path)
        {
            if (!File.Exists(path))
            {
                MessageBox.Show(path + Environment.NewLine + msgFileNotFound, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A missing file is dropped from the list, which also refreshes the menu and the
                // start page.
                RemoveFromFileList(path);
                return;
            }
            OpenDocument(path);
        }

        private void RecentFileMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item's Tag must hold the int index of its entry in fileList.
            OpenRecentFile(ListPath(fileList[(int)((ToolStripItem)sender).Tag]));
        }

        // Die zuletzt geschlossene Datei: bei offenem Dokument die vor ihm geöffnete.
        private void ReopenFileRecentMenuItem_Click(object sender, EventArgs e)
        {
            int index = pdfViewer.Document == null ? 0 : 1;
            if (index < fileList.Count) OpenRecentFile(ListPath(fileList[index]));
        }

        private void ViewAllRecentMenuItem_Click(object sender, EventArgs e)
        {
            // The start list gets the focus only when CloseDocument reports that the document was
            // closed.
            if (CloseDocument()) startListView.Focus();
        }

        #endregion

        #region Start page

        private void FillStartListView()
        {
            // The filter is matched against file names only, not folders, without regard to case
            // in the current culture.
            string filter = startSearchTextBox.Text.Trim();
            startListView.BeginUpdate();
            startListView.Items.Clear();
            foreach (string entry in fileList)
            {
                string path = ListPath(entry);
                if (filter.Length > 0 && Path.GetFileName(path).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0) continue;
                // Size is left empty for files that no longer exist, while name and date still
                // come from the entry.
                FileInfo file = new(path);
                DateTime viewed = ListDate(entry);
                ListViewItem item = new(new[]
                {
                    file.Name,
                    file.Exists ? UtilClass.GetSizeString(file.Length) : string.Empty,
                    viewed == DateTime.MinValue ? string.Empty : viewed.ToString("g"),
                }, 0) { Tag = entry, ToolTipText = path };
                // Tag keeps the whole raw entry, which StartListView_ColumnClick uses to find the
                // item's place in the sorted list.
                startListView.Items.Add(item);
            }
            startListView.EndUpdate();
            // Called directly so the name column is fitted to the new items.
            StartListView_Resize(startListView, EventArgs.Empty);
        }

        private void OpenStartListViewItem()
        {
            if (startListView.SelectedItems.Count > 0) OpenRecentFile(ListPath((string)startListView.SelectedItems[0].Tag));
        }

        private void StartListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenStartListViewItem();
        }

        private void StartListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                OpenStartListViewItem();
                e.Handled = true;
            }
        }

        private void OpenStartListviewMenuItem_Click(object sender, EventArgs e)
        {
            OpenStartListViewItem();
        }

        private void ContextMenuStartLV_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Without a selected item the context menu does not open at all.
            e.Cancel = startListView.SelectedItems.Count == 0;
        }

        private void StartListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the same column again flips the direction, e.g. column 2 ascending, then
            // descending, then a click on column 0 goes back to ascending.
            startSortDescending = e.Column == startSortColumn && !startSortDescending;
            startSortColumn = e.Column;
            List<string> sorted = e.Column switch
            {
                1 => fileList.OrderBy(entry => File.Exists(ListPath(entry)) ? new FileInfo(ListPath(entry)).Length : -1).ToList(),
                2 => fileList.OrderBy(ListDate).ToList(),
                _ => fileList.OrderBy(entry => Path.GetFileName(ListPath(entry)), StringComparer.CurrentCultureIgnoreCase).ToList(),
            };
            if (startSortDescending) sorted.Reverse();
            startListView.BeginUpdate();
            // Sorting uses the whole fileList and places each shown item by the index of its
            // entry, so items hidden by the filter do not matter; with duplicate entries IndexOf
            // finds the first.
            List<ListViewItem> items = startListView.Items.Cast<ListViewItem>().OrderBy(item => sorted.IndexOf((string)item.Tag)).ToList();
            startListView.Items.Clear();
            startListView.Items.AddRange(items.ToArray());
            startListView.EndUpdate();
        }

        private void StartListView_Resize(object sender, EventArgs e)
        {
            int width = startListView.ClientSize.Width - startListView.Columns[1].Width - startListView.Columns[2].Width;
            // The name column takes the remaining width, but only when that is more than 100
            // pixels; otherwise it keeps its width.
            if (width > 100) startListView.Columns[0].Width = width;
        }

        private void StartSearchTextBox_TextChanged(object sender, EventArgs e)
        {
            FillStartListView();
        }

        private void StartSearchTextBox_Enter(object sender, EventArgs e)
        {
            startSearchTextBox.BackColor = Color.White;
        }

        private void StartSearchTextBox_Leave(object sender, EventArgs e)
        {
            startSearchTextBox.BackColor = Color.WhiteSmoke;
        }

        private void StartSearchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Clearing raises TextChanged, which refills the list without a filter.
                startSearchTextBox.Clear();
                e.SuppressKeyPress = true;
            }
            else if ((e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down) && startListView.Items.Count > 0)
            {
                // Enter or Down selects the first item and moves into the list, so the keyboard
                // can go from search to open.
                startListView.Items[0].Selected = true;
                startListView.Focus();
                e.SuppressKeyPress = true;
            }
        }

        private void StartPictureBox_Click(object sender, EventArgs e)
        {
            startSearchTextBox.Clear();
            startSearchTextBox.Focus();
        }

        private void StartTopPanel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawLine(SystemPens.ControlLight, 0, startTopPanel.Height - 1, startTopPanel.Width, startTopPanel.Height - 1);
        }

        private void StartBottomLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Empties the whole history; UpdateRecentFilesMenu then hides every menu entry and
            // refills the start page empty.
            fileList.Clear();
            lastFile = string.Empty;
            UpdateRecentFilesMenu();
        }

        #endregion

        #region Next file

        /// <summary>
        /// The PDF files of a folder in the order of the settings AlphabeticList and SelectNextByDate.
        /// </summary>
        private List<FileInfo> PdfFilesInOrder(string folder)
        {
            // GetFiles with "*.pdf" also matches longer extensions that begin with ".pdf", so only
            // exact ".pdf" files are kept.
            IEnumerable<FileInfo> files = new DirectoryInfo(folder).GetFiles("*.pdf").Where(file => file.Extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase));
            // Alphabetic order takes precedence over SelectNextByDate; both date orders are
            // ascending, oldest first.
            if (alphabeticSort) return files.OrderBy(file => file.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
            return selectNextByDate ? files.OrderBy(file => file.LastWriteTime).ToList() : files.OrderBy(file => file.CreationTime).ToList();
        }

        /// <summary>
        /// The next PDF of the folder after the given file (from the start again after the last one); null if there is none.
        /// </summary>
        private FileInfo NextPdfFile(string folder, string currentFile)
        {
            // The files other than the current one; if there are none, there is no next file.
            List<FileInfo> files = PdfFilesInOrder(folder).Where(file => !file.FullName.Equals(currentFile, StringComparison.OrdinalIgnoreCase)).ToList();
            if (files.Count == 0) return null;
            List<FileInfo> all = PdfFilesInOrder(folder);
            int index = all.FindIndex(file => file.FullName.Equals(currentFile, StringComparison.OrdinalIgnoreCase));
            // Trace with files a, b, c: current b gives c; current c finds nothing after it and
            // wraps to a; a current file that is not in the folder, such as an empty path, gives
            // the first file.
            return index < 0 ? files[0] : all.Skip(index + 1).FirstOrDefault() ?? files[0];
        }

        private void NextPdfFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null) return;
            string folder = fileInfo.DirectoryName;
            string current = fileInfo.FullName;

            // Die Datei liegt nicht im Ordner, in dem zuletzt weitergeblättert wurde: welcher Ordner ist gemeint?
            string previous = recentFolderList.FirstOrDefault();
            // Asks only when the folder used last still exists and differs from the open file's
            // folder.
            if (previous != null && !previous.Equals(folder, StringComparison.OrdinalIgnoreCase) && Directory.Exists(previous))
            {
                TaskDialogCommandLinkButton currentButton = new(lngCurrentFolder, lngIn + " " + folder);
                TaskDialogCommandLinkButton previousButton = new(lngPreviousFolder, lngIn + " " + previous);
                TaskDialogPage page = new()
                {
                    Caption = appName,
                    Heading = taskDlgInsteadCurrentFolderHeading,
                    Footnote = taskDlgInsteadCurrentFolderFootNote,
                    Icon = TaskDialogIcon.Information,
                    AllowCancel = true,
                    Buttons = { currentButton, previousButton },
                };
                // Setting value 2 makes the previous folder the default button.
                page.DefaultButton = nextPdfBtnIndex == 2 ? previousButton : currentButton;
                if (TaskDialog.ShowDialog(this, page, TaskDialogStartupLocation.CenterOwner) == previousButton)
                {
                    folder = previous;
                    // The newest recent file from that folder becomes the position to continue
                    // from; without one the empty path makes NextPdfFile start at the first file.
                    current = fileList.Select(ListPath).FirstOrDefault(path => previous.Equals(Path.GetDirectoryName(path), StringComparison.OrdinalIgnoreCase)) ?? string.Empty;
                }
            }
            // Cancelling or choosing the current folder continues in the open file's folder; the
            // chosen folder moves to the front of recentFolderList, trimmed to maxRecent.
            recentFolderList.RemoveAll(entry => entry.Equals(folder, StringComparison.OrdinalIgnoreCase));
            recentFolderList.Insert(0, folder);
            if (recentFolderList.Count > maxRecent) recentFolderList.RemoveRange(maxRecent, recentFolderList.Count - maxRecent);
            OpenNextPdfFile(folder, current);
        }

        private void OpenNextPdfFile(string folder, string current)
        {
            FileInfo next = NextPdfFile(folder, current);
            if (next == null)
            {
                // Shown when the folder holds no PDF other than the current one.
                MessageBox.Show(folder + Environment.NewLine + msgNoFurtherPDFFile, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            OpenDocument(next.FullName);
        }

        #endregion
    }
}
