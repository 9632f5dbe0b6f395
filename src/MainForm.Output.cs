/*
 * Prints the open PDF through the print dialog, prints the current page to the default printer,
 * prints to a set fax printer, or sends the file by MAPI mail. The menu handlers for the print
 * dialog and the rotation dialog start a timer, and the timer's Tick stops it before opening the
 * dialog, so that the menu is already closed. Every print path ends in PrintPdf, which takes its
 * page list from PagesToPrint, shows progress in the title bar through PrintPage, and restores the
 * title and cursor in finally. printSettings lives across print jobs, while its page bounds are
 * reset to the current document each time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using Patagames.Pdf.Net.Controls.WinForms;
using static PDFMover.SendMailMapi;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Print, fax and e-mail

        private void DruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Der Druckdialog kommt erst, wenn das Menü geschlossen ist.
            if (pdfViewer.Document != null) printTimer.Start();
        }

        private void PrintTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes one click give one dialog; the document may have been closed in
            // the meantime, hence the check.
            printTimer.Stop();
            if (pdfViewer.Document == null) return;

            // Drucker, Kopien und Bereich bleiben für die nächsten Druckaufträge, die Seitenangaben gehören zum Dokument.
            printSettings ??= new PrinterSettings();
            // Minimum and maximum bound the page fields of the dialog; a 12-page document allows 1
            // to 12 and starts with all of them.
            printSettings.MinimumPage = 1;
            printSettings.MaximumPage = pageCount;
            printSettings.FromPage = 1;
            printSettings.ToPage = pageCount;
            using PdfPrintDocument printDocument = new(pdfViewer) { PrinterSettings = printSettings };
            printDialog.Document = printDocument;
            // Printing happens only on OK; printer and copies chosen here stay in printSettings
            // for the next job.
            if (printDialog.ShowDialog(this) == DialogResult.OK) PrintPdf(printDocument);
        }

        // Standarddrucker, ohne Dialog
        private void PrintSinlgePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdfViewer.Document == null) return;
            using PdfPrintDocument printDocument = new(pdfViewer);
            // die aktuelle Seite als Seitenbereich (Mono kennt PrintRange.CurrentPage nicht)
            printDocument.PrinterSettings.PrintRange = PrintRange.SomePages;
            // CurrentIndex is 0-based and print pages are 1-based, so index 4 prints page 5 alone.
            printDocument.PrinterSettings.FromPage = printDocument.PrinterSettings.ToPage = pdfViewer.CurrentIndex + 1;
            PrintPdf(printDocument);
        }

        private void FaxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdfViewer.Document == null) return;
            PrinterSettings faxSettings = new();
            // Mono wirft beim Setzen eines unbekannten Druckers: nur installierte Drucker setzen
            bool faxPrinterInstalled = PrinterSettings.InstalledPrinters.Cast<string>().Contains(faxPrinterName);
            if (faxPrinterInstalled) faxSettings.PrinterName = faxPrinterName;
            // IsValid is false when the set name matches no usable printer, so both a missing and
            // an unusable fax printer lead to the dialog.
            if (!faxPrinterInstalled || !faxSettings.IsValid)
            {
                // kein oder ein unbekannter Faxdrucker eingestellt: die Einstellungen (»OCR, Scan, Fax«) anbieten
                TaskDialogCommandLinkButton settingsButton = new(taskDlgNoFaxPrinterBtnText, taskDlgNoFaxPrinterBtnDescription);
                // The dialog's title is the fax menu text without its access-key ampersand, and
                // its text is the configured printer name.
                if (ShowTaskDialog(this, _faxMenuItem.Text.Replace("&", string.Empty), faxPrinterName, TaskDialogIcon.Information, settingsButton, TaskDialogButton.Cancel) == settingsButton)
                {
                    openFaxSettings = true;
                    EinstellungenToolStripMenuItem_Click(sender, e);
                }
                return;
            }
            using PdfPrintDocument printDocument = new(pdfViewer) { PrinterSettings = faxSettings };
            PrintPdf(printDocument);
        }

        /// <summary>
        /// Prints the pages of the print range, showing the progress in the title bar.
        /// </summary>
        private void PrintPdf(PdfPrintDocument printDocument)
        {
            // PagesToPrint gives 0-based indexes; an empty list returns here, before pages[0] is
            // read.
            List<int> pages = printDocument.PagesToPrint();
            if (pages.Count == 0) return;
            string title = Text;
            // Pages at indexes 1 to 4 give "<lngPage> 2 <lngTo> 5".
            string range = lngPage + " " + (pages[0] + 1).ToString() + " " + lngTo + " " + (pages[pages.Count - 1] + 1).ToString();
            printDocument.DocumentName = fileInfo.Name;
            // PageIndex is the page being printed, so the title reads like "<lngPrintingPage> 3
            // (<range>) - <appName>" and changes once per page.
            printDocument.PrintPage += (s, args) => Text = lngPrintingPage + " " + (printDocument.PageIndex + 1).ToString() + " (" + range + ") - " + appName;
            Cursor = Cursors.WaitCursor;
            try
            {
                printDocument.Print();
            }
            catch (Exception ex) when (ex is InvalidPrinterException or Win32Exception)
            {
                // Only printer errors are caught here; any other exception leaves this method
                // after the finally block.
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                Text = title;
            }
        }

        private void EMailSendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileInfo == null) return;
            uint result = SendMail(Handle, fileInfo.Name, fileInfo.FullName);
            // Results up to MAPI_USER_ABORT, that is success and a cancelled mail, pass silently;
            // any higher code is shown as a number.
            if (result > MAPI_USER_ABORT) MessageBox.Show("MAPISendMail: " + result.ToString(), appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion
    }
}
