using System;
using System.IO;
using System.Windows.Forms;
using Patagames.Pdf.Net;
using PDFMover.Classes;
using PDFMover.Forms;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Password

        private void ProtectMenuItem_Click(object sender, EventArgs e)
        {
            // Ein vorhandenes Kennwort muss erst entfernt werden, bevor ein neues gesetzt werden kann.
            if (passwordProtected && !removeSecurity)
            {
                if (ShowTaskDialog(this, taskDlgRemovePasswordHead, taskDlgRemovePasswordInfo, TaskDialogIcon.Shield, TaskDialogButton.Yes, TaskDialogButton.No) == TaskDialogButton.Yes)
                {
                    removeSecurity = true;
                    documentChanged = true;
                }
                return;
            }

            using ProtectForm protectForm = new(lngCode);
            if (protectForm.ShowDialog(this) != DialogResult.OK) return;
            // Das Kennwort wird beim Speichern gesetzt (SaveDocument).
            passwordPhrase = protectForm.Password;
            passwordProtected = true;
            removeSecurity = false;
            documentChanged = true;
        }

        #endregion

        #region Optimize (OCR) and reduce size

        private void OptimizeMenuItem_Click(object sender, EventArgs e)
        {
            OptimizeDocument();
        }

        private void TsSplitEnhanceScan_ButtonClick(object sender, EventArgs e)
        {
            OptimizeDocument();
        }

        private void TsSplitEnhanceScan_DoubleClick(object sender, EventArgs e)
        {
            OptimizeDocument();
        }

        private void RecognizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptimizeDocument();
        }

        /// <summary>
        /// Recognizes the text of the document (OptimizeForm). The searchable result takes the place of the document;
        /// with "Replace Current File" it is saved into the file at once, otherwise closing offers to save it.
        /// </summary>
        private void OptimizeDocument()
        {
            if (pdfViewer.Document == null) return;
            // OptimizeForm lässt Tesseract das Ergebnis in diese Datei schreiben.
            string ocrFile = Path.Combine(Path.GetTempPath(), "tempPDFMoverOCR.pdf");
            File.Delete(ocrFile);
            try
            {
                using OptimizeForm optimizeForm = new(pdfViewer.Document, ocrFile, currentTesseractLanguage, lngCode, scannedImageDPI);
                DialogResult result = optimizeForm.ShowDialog(this);
                if (optimizeForm.NothingToDo || !File.Exists(ocrFile)) return;
                // "Cancel (Undo)" nach der Erkennung: nachfragen, ob das Ergebnis verworfen werden soll.
                if (result != DialogResult.OK && MessageBox.Show(this, msgUndoOptimizing, appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) return;

                PdfDocument document = PdfDocument.Load(ocrFile);
                FileInfo file = fileInfo;
                bool wasProtected = passwordProtected, remove = removeSecurity;
                string phrase = passwordPhrase;
                int page = pdfViewer.CurrentIndex;
                // Das Ergebnis enthält die ungespeicherten Änderungen schon.
                documentChanged = rotationChanged = false;
                if (!CloseDocument())
                {
                    document.Dispose();
                    return;
                }
                // Datei und Kennwort bleiben die des Dokuments.
                fileInfo = file;
                passwordProtected = wasProtected;
                removeSecurity = remove;
                passwordPhrase = phrase;
                docClosed.Reset();
                pdfViewer.Document = document;
                thumbViewer.Document = document;
                GoToPage(page);
                documentChanged = true;
                if (optimizeForm.CheckReplace.Checked) SaveDocument(fileInfo.FullName);
            }
            finally
            {
                File.Delete(ocrFile);
            }
        }

        private void ReduceSizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null) return;
            fileInfo.Refresh();
            saveFileDialog.InitialDirectory = fileInfo.DirectoryName;
            saveFileDialog.FileName = UtilClass.SuggestAdditionalFileName(fileInfo)?.Name ?? fileInfo.Name;
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return;

            // Die Kopie mit halbierten Bildern entsteht aus der gespeicherten Datei.
            if (!PDFUtil.CompressPdfFile(fileInfo.FullName, saveFileDialog.FileName))
            {
                MessageBox.Show(this, msgUnauthorizedAccessException, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FileInfo reduced = new(saveFileDialog.FileName);
            MessageBox.Show(this, fileInfo.Name + ":  " + UtilClass.GetSizeString(fileInfo.Length) + Environment.NewLine
                + reduced.Name + ":  " + UtilClass.GetSizeString(reduced.Length), appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
