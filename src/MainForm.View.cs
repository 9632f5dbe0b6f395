using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.EventArguments;
using Patagames.Pdf.Net.Exceptions;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Ansichtsmodi in der Reihenfolge der Tags im Menü Ansicht (ViewModeSelection)
        private static readonly ViewModes[] viewModes = { ViewModes.Vertical, ViewModes.Horizontal, ViewModes.TilesVertical, ViewModes.TilesHorizontal, ViewModes.SinglePage, ViewModes.TilesLine };

        // Drehung der Seiten beim Laden, Grundlage für "Alle Seiten drehen"
        private List<PageRotate> loadedRotations = new();

        #region Open and close

        private void ÖffnenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = fileInfo?.DirectoryName ?? lastDir;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;

            OpenDocument(openFileDialog.FileNames[0]);
            // weitere gewählte Dateien in eigenen Programmfenstern
            foreach (string file in openFileDialog.FileNames.Skip(1))
            {
                Process.Start(Application.ExecutablePath, "\"" + file + "\"");
            }
        }

        /// <summary>
        /// Opens a PDF file in the viewer, asking for the password of a protected file.
        /// </summary>
        /// <returns>false when the file was not opened</returns>
        internal bool OpenDocument(string path)
        {
            if (!File.Exists(path))
            {
                MessageBox.Show(path + Environment.NewLine + msgFileNotFound, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // A changed document is offered for saving first; if the user cancels that, the
            // current document stays open and nothing is loaded.
            if (!CloseDocument()) return false;

            string password = null;
            PdfDocument document;
            // The first attempt has no password; each InvalidPasswordException asks for one and
            // tries again, until loading succeeds or the user cancels the dialog.
            while (true)
            {
                try
                {
                    document = PdfDocument.Load(path, password);
                    break;
                }
                catch (InvalidPasswordException)
                {
                    // A non-null password means an entered password was just rejected, so the
                    // warning appears on retries only, not before the first prompt.
                    if (password != null) MessageBox.Show(msgWrongPassword, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    using PasswordForm passwordForm = new(Path.GetFileName(path), lngCode);
                    // Stopped before any dialog of this method is shown.
                    StartForm.Stop();
                    if (passwordForm.ShowDialog(this) != DialogResult.OK) return false;
                    password = passwordForm.Password;
                }
                catch (Exception ex) when (ex is BadFormatException or IOException or UnauthorizedAccessException)
                {
                    StartForm.Stop();
                    MessageBox.Show(msgErrorOpening + " " + path + Environment.NewLine + ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Kept for SaveDocument, which writes the same password back. An empty entry still
            // counts as protected.
            passwordProtected = password != null;
            passwordPhrase = password ?? string.Empty;
            removeSecurity = false;
            // fileInfo is set before the document reaches the viewers because
            // PdfViewer_DocumentLoaded reads fileInfo.Name and fileInfo.FullName.
            fileInfo = new FileInfo(path);
            lastDir = fileInfo.DirectoryName;
            // docClosed is set again in PdfViewer_DocumentClosed, so while it is reset a document
            // is open.
            docClosed.Reset();
            pdfViewer.Document = document;
            // Both viewers share one PdfDocument. It is disposed once, in
            // PdfViewer_DocumentClosed, through thumbViewer.
            thumbViewer.Document = document;
            return true;
        }

        private void PdfViewer_DocumentLoaded(object sender, EventArgs e)
        {
            PdfDocument document = pdfViewer.Document;
            pageCount = document.Pages.Count;
            intPdfDocVersion = document.Version;
            isPdfADocument = document.IsPdfA;
            // Snapshot taken at load time. RotateAllPages always starts from it, so rotations are
            // absolute and never add up.
            loadedRotations = document.Pages.Select(page => page.Rotation).ToList();
            documentChanged = false;
            rotationChanged = false;
            CheckRotationMenuItem(rotateNormalToolStripMenuItem);

            Text = fileInfo.Name + " - " + appName;
            _toolStripPages.Text = "/ " + pageCount.ToString();
            SetDocumentControls(true);
            ShowStartPage(false);
            pdfViewer.Focus();
            SidebarDocumentLoaded();
            // An untitled document is kept out of the recent files list.
            if (fileInfo.FullName != newUntitled) AddToFileList(fileInfo.FullName);
            // Called directly so the page box and navigation buttons show the first page without
            // waiting for a page change.
            PdfViewer_CurrentPageChanged(pdfViewer, EventArgs.Empty);
        }

        private void ThumbnailsPdfViewer_DocumentLoaded(object sender, EventArgs e)
        {
            thumbViewer.CurrentIndex = pdfViewer.CurrentIndex;
        }

        // Menüeinträge und Schaltflächen, deren Name mit "_" beginnt, brauchen ein geöffnetes Dokument.
        private void SetDocumentControls(bool enabled)
        {
            foreach (ToolStripItem item in menuItemList.Concat(toolStripMain.Items.Cast<ToolStripItem>()).Where(item => item.Name.StartsWith("_")))
            {
                item.Enabled = enabled;
            }
            closeDocumentXToolStripMenuItem.Visible = enabled;
            toolStripSave.Enabled = enabled;
        }

        private void ShowStartPage(bool show)
        {
            pdfViewer.Visible = !show;
            startTopPanel.Visible = show;
            startListView.Visible = show;
            startBottomPanel.Visible = show;
            if (show) FillStartListView();
        }

        private void SchließenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseDocument();
        }

        private void CloseDocumentXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseDocument();
        }

        /// <summary>
        /// Closes the document; a changed one is offered for saving first.
        /// </summary>
        /// <returns>false when the user cancelled</returns>
        private bool CloseDocument()
        {
            // pdfViewer.CloseDocument raises DocumentClosing, which may cancel. If a document is
            // still set afterwards, the user cancelled.
            if (pdfViewer.Document == null) return true;
            pdfViewer.CloseDocument();
            return pdfViewer.Document == null;
        }

        private void PdfViewer_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            if ((documentChanged || rotationChanged) && !doNotAskForSaving)
            {
                TaskDialogButton save = new(taskDlgClosingBtnSave);
                TaskDialogButton dontSave = new(taskDlgClosingBtnDontSave);
                TaskDialogButton result = ShowTaskDialog(this, msgAskForSaving, fileInfo.Name, TaskDialogIcon.Warning, save, dontSave, TaskDialogButton.Cancel);
                // If saving fails, closing is cancelled so the changes are not lost.
                if (result == save) e.Cancel = !SaveDocument(fileInfo.FullName);
                else if (result != dontSave) e.Cancel = true;
            }
            // Passed on so that closing the form can stop when closing the document was cancelled.
            cancelFormClosing = e.Cancel;
        }

        private void PdfViewer_DocumentClosed(object sender, EventArgs e)
        {
            // pdfViewer has already let go of the document, so the shared instance is detached
            // from thumbViewer and then disposed once.
            PdfDocument document = thumbViewer.Document;
            thumbViewer.Document = null;
            document?.Dispose();

            fileInfo = null;
            pageCount = 0;
            documentChanged = false;
            rotationChanged = false;
            passwordProtected = false;
            passwordPhrase = string.Empty;
            Text = appName;
            _toolStripTextBox.Text = "0";
            _toolStripPages.Text = "/ 0";
            SetDocumentControls(false);
            ShowStartPage(true);
            SidebarDocumentClosed();
            UpdateRecentFilesMenu();
            UpdateCurrentFavorite();
            docClosed.Set();
        }

        /// <summary>
        /// Writes the document with its changes into the file (through a temporary file, because the open file is its source).
        /// An untitled document in the temporary folder (a new scan) asks for its file first; a PDF/A file is warned about first, a read-only file asks to
        /// remove the write protection.
        /// </summary>
        private bool SaveDocument(string path)
        {
            // Path.GetTempPath ends with a separator, so one is appended to the directory before
            // comparing: "C:\Temp\x.pdf" gives "C:\Temp" + "\".
            if (path == newUntitled && Path.GetDirectoryName(path) + Path.DirectorySeparatorChar == Path.GetTempPath()) return SaveUntitledDocument();
            if (isPdfADocument && MessageBox.Show(msgAskForPdfAChange, appName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK) return false;
            // The write-protection check applies only to a file that already exists.
            bool readOnly = File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
            if (readOnly && MessageBox.Show(msgSavingFileReadOnly.Replace("#", Path.GetFileName(path)), appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
            PdfDocument document = pdfViewer.Document;
            // The open password goes back into the file unless removeSecurity is set.
            document.Password = passwordProtected && !removeSecurity ? passwordPhrase : null;
            try
            {
                // The write protection is cleared before writing and is not set again afterwards.
                if (readOnly) File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                // The document is written to tempPDFFile first because the open file is still its
                // source. The copy then overwrites the target.
                document.Save(tempPDFFile, SaveFlags.NoIncremental);
                File.Copy(tempPDFFile, path, true);
                File.Delete(tempPDFFile);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException or IOException)
            {
                MessageBox.Show(msgUnauthorizedAccessException, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The change flags are reset only after a successful copy.
            documentChanged = false;
            rotationChanged = false;
            return true;
        }

        private void MainForm_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files && files.Length > 0)
            {
                // Die Daten werden erst nach dem Ende des Ziehens übernommen, damit die Quelle nicht wartet.
                tempFile = files[0];
                timerCopyData.Start();
            }
        }

        private void TimerCopyData_Tick(object sender, EventArgs e)
        {
            timerCopyData.Stop();
            OpenDocument(tempFile);
        }

        #endregion

        #region Navigate

        private void GoToPage(int index)
        {
            if (pdfViewer.Document == null) return;
            // Clamps to 0 .. pageCount-1. With 10 pages, 12 becomes 9 and -1 becomes 0.
            pdfViewer.CurrentIndex = Math.Max(0, Math.Min(pageCount - 1, index));
        }

        private void ErsteSeiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(0);
        }

        private void VorherigeSeiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(pdfViewer.CurrentIndex - 1);
        }

        private void NächsteSeiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(pdfViewer.CurrentIndex + 1);
        }

        private void LetzteSeiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(pageCount - 1);
        }

        private void ToolStripFirst_Click(object sender, EventArgs e)
        {
            ErsteSeiteToolStripMenuItem_Click(sender, e);
        }

        private void ToolStripPrevious_Click(object sender, EventArgs e)
        {
            VorherigeSeiteToolStripMenuItem_Click(sender, e);
        }

        private void ToolStripNext_Click(object sender, EventArgs e)
        {
            NächsteSeiteToolStripMenuItem_Click(sender, e);
        }

        private void ToolStripLast_Click(object sender, EventArgs e)
        {
            LetzteSeiteToolStripMenuItem_Click(sender, e);
        }

        private void PdfViewer_CurrentPageChanged(object sender, EventArgs e)
        {
            int index = pdfViewer.CurrentIndex;
            _toolStripTextBox.Text = (index + 1).ToString();
            // With one page, both the backward and forward controls are disabled.
            _toolStripFirst.Enabled = _toolStripPrevious.Enabled = _firstPageMenuItem.Enabled = _previousPageMenuItem.Enabled = index > 0;
            _toolStripNext.Enabled = _toolStripLast.Enabled = _nextPageMenuItem.Enabled = _lastPageMenuItem.Enabled = index < pageCount - 1;
            // The thumbnail index is set only when it differs, so two synchronized viewers do not
            // keep setting each other.
            if (thumbViewer.Document != null && thumbViewer.CurrentIndex != index) thumbViewer.CurrentIndex = index;
            UpdateCurrentFavorite();
        }

        private void ToolStripTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                // The box is 1-based and GoToPage clamps the number. Escape only restores the box.
                if (e.KeyCode == Keys.Enter && int.TryParse(_toolStripTextBox.Text, out int page)) GoToPage(page - 1);
                // After Enter or Escape the box always shows the current page, including after
                // invalid input.
                _toolStripTextBox.Text = (pdfViewer.CurrentIndex + 1).ToString();
                pdfViewer.Focus();
                // The key is consumed so it does not reach the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void ToolStripTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // nur Ziffern
            string digits = new(_toolStripTextBox.Text.Where(char.IsDigit).ToArray());
            // Pasted text is filtered too: "12a" becomes "12". The text is assigned only when
            // something was removed.
            if (digits != _toolStripTextBox.Text) _toolStripTextBox.Text = digits;
        }

        // am Textfeld selbst angemeldet: Mono meldet für das ToolStripTextBox-Element keinen Klick
        private void ToolStripTextBox_Click(object sender, EventArgs e)
        {
            _toolStripTextBox.SelectAll();
        }

        private void PdfViewer_KeyDown(object sender, KeyEventArgs e)
        {
            // downShift follows the Shift state on every key down and up in the viewer.
            downShift = e.Shift;
            if (ViewerShortcut(e.KeyData)) e.Handled = e.SuppressKeyPress = true;
        }

        private void PdfViewer_KeyUp(object sender, KeyEventArgs e)
        {
            downShift = e.Shift;
        }

        private void PdfViewer_MouseClick(object sender, MouseEventArgs e)
        {
            if (!pdfViewer.Focused) pdfViewer.Focus();
        }

        #endregion

        #region Zoom

        // Index wie ZoomValue: 0 bis 8 = zoomValues (800 % bis 25 %), 10 = Höhe, 11 = Breite, 12 = Seite anpassen
        private void SetZoomIndex(int index)
        {
            zoomIndex = index;
            // Every index at or past zoomValues.Count is a fit mode. Any index other than 10 or 11
            // there, 9 included, means FitToSize.
            if (index < zoomValues.Count)
            {
                pdfViewer.SizeMode = SizeModes.Zoom;
                // A key of 200 gives Zoom 2.0.
                pdfViewer.Zoom = (float)zoomValues.ElementAt(index).Key / 100;
            }
            else
            {
                pdfViewer.SizeMode = index switch { 10 => SizeModes.FitToHeight, 11 => SizeModes.FitToWidth, _ => SizeModes.FitToSize };
            }
        }

        /// <summary>
        /// One step of zoomValues up or down from the current zoom; at the ends of the list nothing changes.
        /// </summary>
        private void ZoomStep(bool zoomIn)
        {
            float percent = pdfViewer.Zoom * 100;
            List<int> percents = zoomValues.Keys.ToList();
            // zoomValues runs from large to small, so zooming in takes the last larger key and
            // zooming out the first smaller one. The 0.5 margin absorbs float rounding. With keys
            // 150, 100, 75 at 100 %, in gives 150 and out gives 75.
            int index = zoomIn ? percents.FindLastIndex(value => value > percent + 0.5f) : percents.FindIndex(value => value < percent - 0.5f);
            if (index >= 0) SetZoomIndex(index);
        }

        private void VergrößernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomStep(true);
        }

        private void VerkleinernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomStep(false);
        }

        private void ZoomfaktorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string input = InputBox.ShowInputBox(this, _zoomfaktorToolStripMenuItem.Text.Replace("&", string.Empty).TrimEnd('.', '…'), appName, Math.Round(pdfViewer.Zoom * 100).ToString());
            // "150%" and " 150 " both give 150. Zero, negative or non-numeric input changes
            // nothing.
            if (int.TryParse(input?.Trim().TrimEnd('%'), out int percent) && percent > 0)
            {
                List<int> percents = zoomValues.Keys.ToList();
                // A value outside the list is applied as is, and zoomIndex keeps its previous
                // value.
                zoomIndex = percents.Contains(percent) ? percents.IndexOf(percent) : zoomIndex;
                pdfViewer.SizeMode = SizeModes.Zoom;
                pdfViewer.Zoom = percent / 100f;
            }
        }

        private void FitToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoomIndex(12);
        }

        private void FitToWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoomIndex(11);
        }

        private void FitToHeightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoomIndex(10);
        }

        private void OriginalSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoomIndex(zoomValues.Keys.ToList().IndexOf(100));
        }

        private void ToolStripZoomComboBox_Click(object sender, EventArgs e)
        {
            _toolStripZoomComboBox.ShowDropDown();
        }

        private void ToolStripMenuZoomBar_Click(object sender, EventArgs e)
        {
            if (sender == toolStripMenuItemFitToSize) SetZoomIndex(12);
            else if (sender == toolStripMenuItemFitWidth) SetZoomIndex(11);
            else if (sender == toolStripMenuItemFitHeight) SetZoomIndex(10);
            else if (sender == toolStripMenuItemOriginal) OriginalSizeToolStripMenuItem_Click(sender, e);
            else SetZoomIndex(zoomValues.Values.ToList().IndexOf(((ToolStripItem)sender).Text));
        }

        // Seitenbreite / ganze Seite (F5)
        private void ToolStripFitToPage_Click(object sender, EventArgs e)
        {
            // Alternates: from fit-to-width to whole page, from anything else to fit-to-width.
            SetZoomIndex(pdfViewer.SizeMode == SizeModes.FitToWidth ? 12 : 11);
        }

        // Originalgröße / Seitenhöhe (F6)
        private void ToolStripZoomOut_Click(object sender, EventArgs e)
        {
            // Alternates: from exactly 100 % zoom to fit-to-height, from anything else to 100 %.
            if (pdfViewer.SizeMode == SizeModes.Zoom && pdfViewer.Zoom == 1) SetZoomIndex(10);
            else OriginalSizeToolStripMenuItem_Click(sender, e);
        }

        private void PdfViewer_ZoomChanged(object sender, EventArgs e)
        {
            zoom = pdfViewer.Zoom;
            _toolStripZoomComboBox.Text = Math.Round(zoom * 100).ToString() + "%";
            _originalSizeToolStripMenuItem.Checked = pdfViewer.SizeMode == SizeModes.Zoom && zoom == 1;
        }

        private void PdfViewer_SizeModeChanged(object sender, EventArgs e)
        {
            sizeMode = pdfViewer.SizeMode;
            _fitToPageToolStripMenuItem.Checked = sizeMode == SizeModes.FitToSize;
            _fitToWidthToolStripMenuItem.Checked = sizeMode == SizeModes.FitToWidth;
            _fitToHeightToolStripMenuItem.Checked = sizeMode == SizeModes.FitToHeight;
            // A size mode change also alters the effective zoom, so the zoom display is refreshed
            // as well.
            PdfViewer_ZoomChanged(sender, e);
        }

        private void PdfViewer_ClientSizeChanged(object sender, EventArgs e)
        {
            ToolStripMain_ClientSizeChanged(sender, e);
        }

        #endregion

        #region View modes

        private void SetViewMode(object sender)
        {
            // The Tag is the index into viewModes as text, so the menu order and the array order
            // must match.
            viewModeIndex = int.Parse((string)((ToolStripItem)sender).Tag);
            pdfViewer.ViewMode = viewModes[viewModeIndex];
        }

        private void KontinuierlichVertikalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void KontinuierlichHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void SpaltigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void ReihigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void EinzelseitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void TilesLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetViewMode(sender);
        }

        private void PdfViewer_ViewModeChanged(object sender, EventArgs e)
        {
            int index = Array.IndexOf(viewModes, pdfViewer.ViewMode);
            foreach (ToolStripMenuItem item in mainMenu_view.DropDownItems.OfType<ToolStripMenuItem>().Where(item => item.Tag is string))
            {
                // A view mode missing from viewModes gives -1, and then no item is checked.
                item.Checked = (string)item.Tag == index.ToString();
            }
        }

        #endregion

        #region Rotate all pages

        // Dreht alle Seiten gegenüber ihrer Lage beim Laden.
        private void RotateAllPages(ToolStripMenuItem menuItem, int quarterTurns)
        {
            PdfDocument document = pdfViewer.Document;
            if (document == null) return;
            // The loop stops at the shorter of the page count and the snapshot.
            for (int i = 0; i < document.Pages.Count && i < loadedRotations.Count; i++)
            {
                // Rotations are quarter turns 0 to 3. Loaded 3 plus 1 gives 4 % 4 = 0.
                document.Pages[i].Rotation = (PageRotate)(((int)loadedRotations[i] + quarterTurns) % 4);
            }
            // Returning to the loaded rotation counts as unchanged, even after earlier turns.
            rotationChanged = quarterTurns != 0;
            CheckRotationMenuItem(menuItem);
            // Both viewers need a new layout because page sizes swap when a page is rotated.
            pdfViewer.UpdateDocLayout();
            thumbViewer.UpdateDocLayout();
        }

        private void CheckRotationMenuItem(ToolStripMenuItem menuItem)
        {
            foreach (ToolStripMenuItem item in new[] { rotateImUZSToolStripMenuItem, rotateGegenUZSToolStripMenuItem, rotate180ToolStripMenuItem, rotateNormalToolStripMenuItem })
            {
                item.Checked = item == menuItem;
            }
        }

        private void RotateImUZSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RotateAllPages(rotateImUZSToolStripMenuItem, 1);
        }

        private void RotateGegenUZSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Three clockwise quarter turns equal one counterclockwise turn.
            RotateAllPages(rotateGegenUZSToolStripMenuItem, 3);
        }

        private void Rotate180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RotateAllPages(rotate180ToolStripMenuItem, 2);
        }

        private void RotateNormalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RotateAllPages(rotateNormalToolStripMenuItem, 0);
        }

        #endregion
    }
}
