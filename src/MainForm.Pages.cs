/*
 * Changes the pages of the open document: rotating, deleting, extracting into new files, appending
 * other PDFs, and inserting blank or image pages. Each change sets documentChanged and refreshes
 * both viewers; changes to the page count go through PagesChanged, which also recounts pages,
 * rebuilds the bookmark tree and shows a page. loadedRotations holds one rotation per page and
 * follows insertions and deletions, each guarded by its Count. Inside the code pages are 0-based;
 * dialogs, messages and range strings use 1-based numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf;
using Patagames.Pdf.Net.Exceptions;
using PDFMover.Classes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Rotate single page or range

        // Dreht die Seiten first..last (0-basiert); rotate bestimmt die neue Lage aus der alten.
        private void RotatePages(int first, int last, Func<PageRotate, PageRotate> rotate)
        {
            PdfDocument document = pdfViewer.Document;
            if (document == null) return;
            // The range is inclusive at both ends; rotate receives each page's own old rotation,
            // so pages in one range may end in different states.
            for (int i = first; i <= last; i++)
            {
                document.Pages[i].Rotation = rotate(document.Pages[i].Rotation);
            }
            documentChanged = true;
            // The layout must be redone because a quarter turn swaps width and height of the page.
            pdfViewer.UpdateDocLayout();
            thumbViewer.UpdateDocLayout();
        }

        private void RotateCurrentPage(int quarterTurns)
        {
            // The enum values count quarter turns from 0 to 3, so adding and taking modulo 4 wraps
            // around: Rotate270 (3) plus 1 gives 4 % 4 = 0, Normal.
            RotatePages(pdfViewer.CurrentIndex, pdfViewer.CurrentIndex, rotation => (PageRotate)(((int)rotation + quarterTurns) % 4));
        }

        private void RotateSingle90RightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RotateCurrentPage(1);
        }

        private void RotateSingle90LeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Three quarter turns to the right equal one to the left, and the modulo needs no
            // negative values.
            RotateCurrentPage(3);
        }

        private void RotateSingle180ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RotateCurrentPage(2);
        }

        private void RotateSingleNullToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The old rotation is ignored; the page goes back to Normal.
            RotatePages(pdfViewer.CurrentIndex, pdfViewer.CurrentIndex, rotation => PageRotate.Normal);
        }

        // Der Dialog öffnet erst nach dem Klick, damit die Schaltfläche der Werkzeugleiste zuvor losgelassen wird.
        private void ToolStripRotation_Click(object sender, EventArgs e)
        {
            timerRotationForm.Start();
        }

        private void TimerRotationForm_Tick(object sender, EventArgs e)
        {
            timerRotationForm.Stop();
            if (pdfViewer.Document == null) return;
            using RotationForm rotationForm = new(pdfViewer.CurrentIndex + 1, pageCount, lngCode);
            if (rotationForm.ShowDialog(this) != DialogResult.OK) return;

            // gewählter Winkel gilt absolut für die Seite(n)
            PageRotate angle = rotationForm.Rotate90 ? PageRotate.Rotate90 : rotationForm.Rotate180 ? PageRotate.Rotate180 : rotationForm.Rotate270 ? PageRotate.Rotate270 : PageRotate.Normal;
            // The dialog's page range is 1-based and is converted to the 0-based bounds
            // RotatePages expects.
            if (rotationForm.CurrPage) RotatePages(pdfViewer.CurrentIndex, pdfViewer.CurrentIndex, rotation => angle);
            else RotatePages(rotationForm.PageStart - 1, rotationForm.PageEnd - 1, rotation => angle);
        }

        #endregion

        #region Delete, extract, merge, insert

        // Nach dem Löschen oder Einfügen von Seiten: Seitenzahl, Ansichten und Lesezeichen auffrischen, Seite index zeigen.
        private void PagesChanged(int index)
        {
            // pageCount is refreshed from the document, because other handlers read it instead of
            // the document.
            pageCount = pdfViewer.Document.Pages.Count;
            _toolStripPages.Text = "/ " + pageCount.ToString();
            documentChanged = true;
            pdfViewer.UpdateDocLayout();
            thumbViewer.UpdateDocLayout();
            bookmarksViewer.RebuildTree();
            GoToPage(index);
            // The page-change handler is called by hand with the viewer as sender after the new
            // page is shown.
            PdfViewer_CurrentPageChanged(pdfViewer, EventArgs.Empty);
        }

        // Löscht die Seiten first..last (0-basiert) samt den Lesezeichen, die auf sie zeigen.
        private void DeletePages(int first, int last)
        {
            PdfDocument document = pdfViewer.Document;
            // Going from the end keeps lower indexes in place: deleting 2 to 4 removes 4, then 3,
            // then 2.
            for (int i = last; i >= first; i--)
            {
                // Bookmarks pointing at page i go before the page does.
                PDFUtil.DeleteTraverseBookmark(document.Bookmarks, i);
                document.Pages.DeleteAt(i);
                // loadedRotations can be shorter than the page list, so only existing entries are
                // removed.
                if (i < loadedRotations.Count) loadedRotations.RemoveAt(i);
            }
            // After the deletion, index first holds the page that followed the deleted range.
            PagesChanged(first);
        }

        private void DeleteCurrentPage()
        {
            // die letzte Seite eines Dokuments bleibt
            if (pdfViewer.Document == null || pageCount < 2) return;
            int index = pdfViewer.CurrentIndex;
            // "#" in the message is replaced by the 1-based page number, e.g. index 0 asks about
            // page 1.
            if (MessageBox.Show(msgAskDeleteCurrentPage.Replace("#", (index + 1).ToString()), appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            DeletePages(index, index);
        }

        private void DeletePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCurrentPage();
        }

        private void DeleteCurrentPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCurrentPage();
        }

        private void MainMenu_pages_DropDownOpening(object sender, EventArgs e)
        {
            bool open = pdfViewer.Document != null;
            _extractPageToolStripMenuItem.Enabled = _mergeToolStripMenuItem.Enabled = _rotateSinglePageToolStripMenuItem.Enabled = open;
            // Deleting needs at least two pages, the same rule DeleteCurrentPage keeps.
            _deletePageToolStripMenuItem.Enabled = open && pageCount > 1;
        }

        private void ExtractPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PdfDocument document = pdfViewer.Document;
            if (document == null) return;
            using PageExtractForm pageExtractForm = new(pdfViewer.CurrentIndex + 1, pageCount, document.Bookmarks.Count > 0, lngCode);
            if (pageExtractForm.ShowDialog(this) != DialogResult.OK) return;
            int start = pageExtractForm.PageStart, end = pageExtractForm.PageEnd;

            saveFileDialog.InitialDirectory = fileInfo.DirectoryName;
            saveFileDialog.FileName = lng_PagesFrom + " " + fileInfo.Name;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;
            // With SeparatePage, pages 3 to 5 and "X.pdf" give "X 3.pdf", "X 4.pdf" and "X 5.pdf"
            // with ranges "3", "4" and "5"; otherwise one file "X.pdf" gets the range "3-5".
            string path = saveFileDialog.FileName;

            // eine Datei für den Bereich oder je Seite eine Datei "<Name> <Seite>.pdf"
            IEnumerable<(string file, string range)> files = pageExtractForm.SeparatePage
                ? Enumerable.Range(start, end - start + 1).Select(page => (Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path) + " " + page + ".pdf"), page.ToString()))
                : new[] { (path, start + "-" + end) };
            // Files written before a failure stay on disk; the return below leaves the source
            // document untouched.
            try
            {
                foreach ((string file, string range) in files)
                {
                    using PdfDocument newDocument = PdfDocument.CreateNew();
                    // The range string uses 1-based page numbers; index 0 inserts at the start of
                    // the empty new document.
                    newDocument.Pages.ImportPages(document, range, 0);
                    // NoIncremental writes the whole file rather than appending changes.
                    newDocument.Save(file, SaveFlags.NoIncremental);
                }
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException or IOException)
            {
                MessageBox.Show(msgUnauthorizedAccessException, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Seiten aus der Quelle entfernen; alle Seiten zu löschen ließe ein leeres Dokument zurück
            if (pageExtractForm.DeletePage && end - start + 1 < pageCount) DeletePages(start - 1, end - 1);
        }

        /// <summary>
        /// Loads a PDF to take pages from, asking for the password of a protected file.
        /// </summary>
        /// <returns>null when the file was not loaded</returns>
        private PdfDocument LoadSourceDocument(string path)
        {
            // The first try is without a password, so an unprotected file opens with no prompt.
            string password = null;
            // The loop asks again after each wrong password until loading works or the dialog is
            // cancelled.
            while (true)
            {
                try
                {
                    return PdfDocument.Load(path, password);
                }
                catch (InvalidPasswordException)
                {
                    // The warning appears only after a password was tried, not on the first
                    // failure with null.
                    if (password != null) MessageBox.Show(msgWrongPassword, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    using PasswordForm passwordForm = new(Path.GetFileName(path), lngCode);
                    if (passwordForm.ShowDialog(this) != DialogResult.OK) return null;
                    password = passwordForm.Password;
                }
                catch (Exception ex) when (ex is BadFormatException or IOException or UnauthorizedAccessException)
                {
                    // Format, I/O and access errors end the attempt at once; the caller then skips
                    // this file.
                    MessageBox.Show(msgErrorOpening + " " + path + Environment.NewLine + ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
        }

        // Hängt die Seiten der gewählten Dateien an das Dokument an.
        private void MergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PdfDocument document = pdfViewer.Document;
            if (document == null) return;
            openFileDialog.InitialDirectory = fileInfo.DirectoryName;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;

            // The old page count is the index the first appended page will get.
            int first = pageCount;
            foreach (string file in openFileDialog.FileNames)
            {
                using PdfDocument source = LoadSourceDocument(file);
                // Files that could not be loaded are skipped; the others are still appended.
                if (source == null) continue;
                // The source rotations are recorded before the import, keeping loadedRotations in
                // step with the appended pages.
                loadedRotations.AddRange(source.Pages.Select(page => page.Rotation));
                // A null range takes all pages, inserted at the current end.
                document.Pages.ImportPages(source, null, document.Pages.Count);
            }
            // Refreshing happens only if a page was added, and it shows the first appended page.
            if (document.Pages.Count > first) PagesChanged(first);
        }

        private void BlankPagetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            PdfDocument document = pdfViewer.Document;
            // The folder comes from the open file, else lastDir, else the user's documents folder.
            string currentDir = fileInfo?.DirectoryName ?? lastDir ?? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            using BlankPageForm blankPageForm = new(currentDir, pdfViewer.CurrentIndex + 1, document == null ? 0 : pageCount, lngCode);
            if (blankPageForm.ShowDialog(this) != DialogResult.OK) return;

            // Papersizes in Zoll: 0 = A4, 2 = Letter
            Tuple<double, double, string> paper = UtilClass.Papersizes()[blankPageForm.DinA4Format ? 0 : 2];
            // 72 points to the inch: 8.5 inches gives 612 points.
            float width = (float)(paper.Item1 * 72), height = (float)(paper.Item2 * 72);
            // Bezugsseite (1-basiert): erste, gewählte oder letzte; davor oder danach einfügen
            int reference = blankPageForm.FirstPage ? 1 : blankPageForm.SelectPage ? blankPageForm.PageUpDn : pageCount;
            // With 5 pages and the last page as reference, "after" gives index 5 (the end) and
            // "before" gives 4; without a document the page goes to index 0.
            int index = document == null ? 0 : blankPageForm.AfterLocation ? reference : reference - 1;

            PdfDocument target = document ?? PdfDocument.CreateNew();
            PdfPage page = target.Pages.InsertPageAt(index, width, height);
            // The guard keeps the insert from going past the end of a shorter rotation list.
            if (document != null && index <= loadedRotations.Count) loadedRotations.Insert(index, PageRotate.Normal);

            string imagePath = blankPageForm.ImagePath;
            // Without a chosen or existing image file the inserted page stays blank.
            if (File.Exists(imagePath))
            {
                try
                {
                    string extension = Path.GetExtension(imagePath).ToLowerInvariant();
                    if (extension == ".jpg" || extension == ".jpeg") PDFUtil.GeneratePdfPageFromJpeg(target, page, imagePath, width, height);
                    else PDFUtil.GeneratePdfPageFromImage(target, page, imagePath, width, height);
                    // Größe des Bildes nach der gewählten Auflösung, weiter mittig
                    using Image image = Image.FromFile(imagePath);
                    // Pixels divided by the chosen DPI, times 72, gives points: 1200 pixels at 300
                    // DPI is 288 points, four inches.
                    float imageWidth = image.Width * 72f / blankPageForm.ImageRes, imageHeight = image.Height * 72f / blankPageForm.ImageRes;
                    // The last image object is the one just added; the matrix scales it to the
                    // computed size and centers it, e.g. 288 points on a 612-point page start at x
                    // = 162.
                    page.PageObjects.OfType<PdfImageObject>().Last().Matrix = new FS_MATRIX(imageWidth, 0, 0, imageHeight, (width - imageWidth) / 2, (height - imageHeight) / 2);
                    // Regenerating the content writes the changed matrix into the page.
                    page.GenerateContent();
                }
                catch (OutOfMemoryException ex)
                {
                    // keine lesbare Bilddatei: die Seite bleibt leer
                    MessageBox.Show(msgErrorOpening + " " + imagePath + Environment.NewLine + ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (document != null)
            {
                PagesChanged(index);
                return;
            }

            // ohne geöffnetes Dokument: neues, unbenanntes Dokument im aktuellen Ordner
            newUntitled = Path.Combine(currentDir, lngUntitled + ".pdf");
            // The first free name wins: "<lngUntitled>.pdf", then "<lngUntitled> 2.pdf",
            // "<lngUntitled> 3.pdf" and so on.
            for (int i = 2; File.Exists(newUntitled); i++) newUntitled = Path.Combine(currentDir, lngUntitled + " " + i + ".pdf");
            // A new document starts without a password or pending security removal.
            passwordProtected = false;
            passwordPhrase = string.Empty;
            removeSecurity = false;
            fileInfo = new FileInfo(newUntitled);
            docClosed.Reset();
            pdfViewer.Document = target;
            thumbViewer.Document = target;
            // Marked as changed, so closing offers to save the new file.
            documentChanged = true;
        }

        #endregion
    }
}
