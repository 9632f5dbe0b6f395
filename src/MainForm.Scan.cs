/*
 * Scans pages through WIA into a new, untitled PDF and opens it. ScannerMenuItem_Click waits until
 * a scanner is found or the user gives up, fills ScanForm from the stored scan fields, and writes
 * the choices back to them. It then hands the scanner, resolution, paper size and OCR language to
 * ScanNewDocument. ScanNewDocument runs AcquirePages, then ScannedDocument, saves the result to
 * the temp path in newUntitled and opens it. SaveUntitledDocument later gives that document a real
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFMover.Classes;
using WIA;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Auflösungen der Optionsfelder 100, 150, 300 und 600 dpi (Tag 0 bis 3)
        private static readonly int[] scanResolutions = { 100, 150, 300, 600 };

        // WIA: kein Blatt (mehr) im Einzug
        private const int WIA_ERROR_PAPER_EMPTY = unchecked((int)0x80210003);

        #region New from scanner

        /// <summary>
        /// The toolbar button runs the same scan as the menu item.
        /// </summary>
        private void ToolStripScan_Click(object sender, EventArgs e)
        {
            ScannerMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Scans pages with the chosen scanner and settings into a new, untitled document (searchable with a language).
        /// </summary>
        private void ScannerMenuItem_Click(object sender, EventArgs e)
        {
            List<DeviceInfo> scanners;
            // Scanners are enumerated again after each "try again"; cancelling the warning ends
            // the command.
            while ((scanners = ScannerDevices()).Count == 0)
            {
                TaskDialogCommandLinkButton tryAgain = new(taskDlgNoScannerBtnText, taskDlgNoScannerBtnDescription);
                if (ShowTaskDialog(this, taskDlgNoScannerHeading, taskDlgNoScannerPageText, TaskDialogIcon.Warning, tryAgain, TaskDialogButton.Cancel) != tryAgain) return;
            }

            Dictionary<string, string> languages = UtilClass.TesseractLanguages();
            List<Tuple<double, double, string>> papersizes = UtilClass.Papersizes();
            using ScanForm scanForm = new(lngCode);
            // Reihenfolge der Optionsfelder wie ihre Tags
            RadioButton[] modes = { scanForm.Preview, scanForm.BlackWhite, scanForm.Grayscale, scanForm.Color };
            RadioButton[] resolutions = { scanForm.Res100, scanForm.Res150, scanForm.Res300, scanForm.Res600 };
            // Each scanner is listed by its WIA "Name" property, in the order of scanners, so the
            // list index also indexes scanners.
            scanForm.Scanner.Items.AddRange(scanners.Select(info => WiaProperty(info.Properties, "Name").get_Value()).ToArray());
            // A stored device that is no longer present gives -1, which becomes the first scanner.
            scanForm.Scanner.SelectedIndex = Math.Max(0, scanners.FindIndex(info => info.DeviceID == scannerDeviceID));
            scanForm.Tesseract.Items.Add(lngNoCharacterRecognition);
            scanForm.Tesseract.Items.AddRange(languages.Keys.ToArray());
            // Index 0 is the "no recognition" entry, so languages shift by one; a current language
            // that is not installed gives -1 + 1 = 0.
            scanForm.Tesseract.SelectedIndex = languages.Values.ToList().IndexOf(currentTesseractLanguage) + 1;
            scanForm.Papersize.Items.AddRange(papersizes.Select(size => size.Item3).ToArray());
            // A stored paper size index outside the list falls back to the first paper size.
            scanForm.Papersize.SelectedIndex = paperSizeIndex >= 0 && paperSizeIndex < papersizes.Count ? paperSizeIndex : 0;
            // -1: noch nicht gewählt, die Vorgabe des Dialogs bleibt
            if (frmScannerRadioButtonIndex >= 0 && frmScannerRadioButtonIndex < modes.Length) modes[frmScannerRadioButtonIndex].Checked = true;
            if (scannerRBResolution >= 0 && scannerRBResolution < resolutions.Length) resolutions[scannerRBResolution].Checked = true;
            // The stored brightness is clamped into the slider's range, so an out-of-range value
            // cannot make the Value setter throw.
            scanForm.Brightness.Value = Math.Max(scanForm.Brightness.Minimum, Math.Min(scanForm.Brightness.Maximum, scanBrightness));
            if (scanForm.ShowDialog(this) != DialogResult.OK) return;

            // FindIndex gives -1 when no button is checked; the resolution index is then mapped to
            // the first entry, 100 dpi, below.
            frmScannerRadioButtonIndex = Array.FindIndex(modes, radioButton => radioButton.Checked);
            scannerRBResolution = Array.FindIndex(resolutions, radioButton => radioButton.Checked);
            scanBrightness = scanForm.Brightness.Value;
            paperSizeIndex = scanForm.Papersize.SelectedIndex;
            DeviceInfo scanner = scanners[Math.Max(0, scanForm.Scanner.SelectedIndex)];
            scannerDeviceID = scanner.DeviceID;
            // The chosen display name is mapped back to its language code; with "no recognition"
            // the stored language stays as it was.
            string language = scanForm.Tesseract.SelectedIndex > 0 ? languages[scanForm.Tesseract.Text] : null;
            if (language != null) tesseractLanguage = currentTesseractLanguage = language;

            // The choices are already stored at this point, so they remain even when the scan
            // stops for the download hint.
            if (language != null && !UtilClass.VCRedistForTesseractSuitable())
            {
                UtilClass.VCRedistDownloadHint(this);
                return;
            }
            ScanNewDocument(scanner, scanResolutions[Math.Max(0, scannerRBResolution)], papersizes[Math.Max(0, paperSizeIndex)], language);
        }

        private static List<DeviceInfo> ScannerDevices()
        {
            try
            {
                // Only scanner devices are kept; cameras and other WIA devices are left out.
                return new DeviceManager().DeviceInfos.Cast<DeviceInfo>().Where(info => info.Type == WiaDeviceType.ScannerDeviceType).ToList();
            }
            catch (COMException)
            {
                // WIA-Dienst nicht verfügbar
                return new List<DeviceInfo>();
            }
        }

        /// <summary>
        /// WIA's indexer takes the id by reference, so these wrappers box the id into a local they
        /// can pass.
        /// </summary>
        private static Property WiaProperty(WIA.Properties properties, object id) => properties.get_Item(ref id);

        private static void SetWiaProperty(WIA.Properties properties, object id, object value) => WiaProperty(properties, id).set_Value(ref value);

        /// <summary>
        /// Acquires the pages, leaves out blank ones, builds the PDF and opens it as the untitled document.
        /// </summary>
        private void ScanNewDocument(DeviceInfo scanner, int dpi, Tuple<double, double, string> papersize, string language)
        {
            // title keeps the window title so it can be put back after the waiting text.
            string title = Text, waiting = null;
            Cursor = Cursors.WaitCursor;
            try
            {
                Text = waiting = lngAcquiringData + " - " + appName;
                List<ImageFile> pages = AcquirePages(scanner, ref dpi, out bool blackWhite);
                // Nothing was scanned or every page was blank: the open document stays as it was.
                if (pages.Count == 0) return;

                Text = waiting = lngPleaseWait + " - " + appName;
                using PdfDocument document = ScannedDocument(pages, dpi, blackWhite, papersize, language);
                if (!CloseDocument()) return;
                // newUntitled is remembered so SaveUntitledDocument can offer its name and refuse
                // to save over the temp file itself.
                newUntitled = Path.Combine(Path.GetTempPath(), lngUntitled + ".pdf");
                document.Save(newUntitled, SaveFlags.NoIncremental);
                // ein neues Dokument ist noch nicht gespeichert
                if (OpenDocument(newUntitled)) documentChanged = true;
            }
            catch (Exception ex) when (ex is COMException or IOException or UnauthorizedAccessException or AggregateException)
            {
                // Only these exception types are reported here; any other exception passes on to
                // the caller.
                MessageBox.Show(ex.GetBaseException().Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
                // If the title was changed meanwhile, that change is kept; only a leftover waiting
                // text is replaced by the old title.
                if (Text == waiting) Text = title;
            }
        }

        /// <summary>
        /// Scans with the settings of the dialog (or, with Preview, those made in the scanner's own dialog), page by page
        /// while the feeder has paper. dpi becomes the resolution scanned at.
        /// </summary>
        private List<ImageFile> AcquirePages(DeviceInfo scanner, ref int dpi, out bool blackWhite)
        {
            List<ImageFile> pages = new();
            blackWhite = false;
            Device device = scanner.Connect();
            // WIA collections start at 1, so this is the device's first item.
            Item item = device.Items[1];
            if (frmScannerRadioButtonIndex == 0)
            {
                Items selected = new WIA.CommonDialog().ShowSelectItems(device, WiaImageIntent.UnspecifiedIntent, WiaImageBias.MaximizeQuality, true, true, false);
                if (selected == null || selected.Count == 0) return pages;
                item = selected[1];
                // In preview mode the scanner's own dialog set the resolution, which is read back
                // so page sizes in the PDF match it.
                dpi = Convert.ToInt32(WiaProperty(item.Properties, "6147").get_Value());
            }
            else
            {
                // 6146 Farbmodus, 6147/6148 Auflösung, 6154 Helligkeit (Schieberegler -100 bis 100 auf den Bereich des Scanners)
                WiaImageIntent intent = frmScannerRadioButtonIndex == 3 ? WiaImageIntent.ColorIntent : frmScannerRadioButtonIndex == 2 ? WiaImageIntent.GrayscaleIntent : WiaImageIntent.TextIntent;
                // Option 3 maps to colour, 2 to greyscale, and any other option to text, that is
                // black and white.
                SetWiaProperty(item.Properties, "6146", (int)intent);
                SetWiaProperty(item.Properties, "6147", dpi);
                SetWiaProperty(item.Properties, "6148", dpi);
                // The slider value is scaled to the scanner's maximum with integer arithmetic,
                // e.g. 50 with a maximum of 1000 gives 500.
                SetWiaProperty(item.Properties, "6154", scanBrightness * WiaProperty(item.Properties, "6154").SubTypeMax / 100);
            }

            // Read back from the item, so a black-and-white choice made in the scanner's own
            // dialog also counts.
            blackWhite = Convert.ToInt32(WiaProperty(item.Properties, "6146").get_Value()) == (int)WiaImageIntent.TextIntent;
            // 3088 Document Handling Select: Bit 1 = Einzug, sonst eine Seite vom Flachbett
            bool feeder = (Convert.ToInt32(WiaProperty(device.Properties, "3088").get_Value()) & 1) != 0;
            try
            {
                do
                {
                    // Without a feeder the loop runs once; with one it runs until the transfer
                    // throws the paper-empty error.
                    ImageFile image = (ImageFile)item.Transfer(FormatID.wiaFormatTIFF);
                    using MemoryStream stream = new((byte[])image.FileData.get_BinaryData());
                    using Bitmap bitmap = new(stream);
                    // leere Seiten (z. B. Rückseiten) weglassen
                    if (!UtilClass.AllOneColor(bitmap)) pages.Add(image);
                }
                while (feeder);
            }
            catch (COMException ex) when (ex.ErrorCode == WIA_ERROR_PAPER_EMPTY)
            {
                // Einzug leer: alle Seiten gescannt
            }
            // The error code filter lets any other COM error pass on to ScanNewDocument's handler.
            return pages;
        }

        /// <summary>
        /// With a language, a searchable PDF by Tesseract from the pages as TIFF; without, each page image centred on a
        /// page of the paper size (colour and grey as JPEG, black and white as it is).
        /// </summary>
        private PdfDocument ScannedDocument(List<ImageFile> pages, int dpi, bool blackWhite, Tuple<double, double, string> papersize, string language)
        {
            // Every temp file is added here before it is written, so the finally block deletes it
            // even when a later step throws.
            List<string> files = new();
            try
            {
                if (language != null)
                {
                    ImageFile tiff = pages[0];
                    foreach (ImageFile page in pages.Skip(1))
                    {
                        // Filter "Frame" hängt die Seite als weiteres Bild an das TIFF an
                        ImageProcess process = new();
                        object frame = "Frame";
                        // The "Frame" filter is looked up by name; Filters[1] below is that
                        // filter, since WIA counts from 1.
                        process.Filters.Add(process.FilterInfos.get_Item(ref frame).FilterID);
                        SetWiaProperty(process.Filters[1].Properties, "ImageFile", page);
                        // Each pass returns a new image with one more frame, so the TIFF grows
                        // page by page from the first page.
                        tiff = process.Apply(tiff);
                    }
                    string tiffPath = Path.ChangeExtension(tempPDFFile, "tiff");
                    files.Add(tiffPath);
                    // An older file of the same name is removed first so SaveFile can write the
                    // new one.
                    File.Delete(tiffPath);
                    tiff.SaveFile(tiffPath);
                    files.Add(tempPDFFile);
                    // TesseractSingleTiff2Pdf nimmt die Auflösung scannedImageDPI an, sonst wird sie mitgegeben.
                    // Tesseract hängt ".pdf" an, das Ergebnis ist tempPDFFile.
                    if (pages.Count == 1 && dpi == scannedImageDPI) UtilClass.TesseractSingleTiff2Pdf(tiffPath, tempPDFFile[..^4], language);
                    else UtilClass.TesseractMultiTiff2Pdf(tiffPath, tempPDFFile[..^4], language, dpi);
                    // The caller takes ownership of the loaded document; the temp files themselves
                    // are deleted in the finally block.
                    PdfDocument searchable = PdfDocument.Load(tempPDFFile);
                    PDFUtil.ResizeScannedPDF(searchable);
                    return searchable;
                }

                // Papierformat in Zoll, Seiten in Punkt (1/72 Zoll)
                float width = (float)(papersize.Item1 * 72), height = (float)(papersize.Item2 * 72);
                PdfDocument document = PdfDocument.CreateNew();
                foreach (ImageFile image in pages)
                {
                    // Temp images are numbered by the count of files so far, so each page gets its
                    // own name, with the extension WIA reports for the image.
                    string file = tempPDFFile[..^4] + files.Count + "." + image.FileExtension;
                    files.Add(file);
                    File.Delete(file);
                    image.SaveFile(file);
                    // Each new page is inserted at the end, keeping scan order.
                    PdfPage page = document.Pages.InsertPageAt(document.Pages.Count, width, height);
                    if (blackWhite) PDFUtil.GeneratePdfPageFromImage(document, page, file, width, height);
                    else PDFUtil.GeneratePdfPageFromJpeg(document, page, file, width, height);
                }
                return document;
            }
            finally
            {
                foreach (string file in files) File.Delete(file);
            }
        }

        /// <summary>
        /// An untitled document (a new scan) is saved under a name the user chooses, which it keeps.
        /// </summary>
        private bool SaveUntitledDocument()
        {
            saveFileDialog.InitialDirectory = lastDir;
            saveFileDialog.FileName = Path.GetFileName(newUntitled);
            // Fails when the dialog is cancelled, when the chosen name is the temp file itself or
            // when saving fails; the document then stays untitled.
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK || saveFileDialog.FileName == newUntitled || !SaveDocument(saveFileDialog.FileName)) return false;
            fileInfo = new FileInfo(saveFileDialog.FileName);
            lastDir = fileInfo.DirectoryName;
            Text = fileInfo.Name + " - " + appName;
            // The saved file becomes the open file and goes to the front of the recent list.
            AddToFileList(fileInfo.FullName);
            return true;
        }

        #endregion
    }
}
