/*
 * Runs text recognition on a PDF that is already open and lets the user accept or undo the result.
 * The constructor stores the document, the working file path and the DPI in static fields and
 * picks a starting language code. On load, lngDict is filled with display names mapped to language
 * codes, and the combo box keeps tesseractLanguage in step with the chosen name. A click checks
 * the pages for text, renders the document to a TIFF beside the working file, runs OCR into the
 * working file and reports character counts. NothingToDo and CheckReplace expose the outcome and
 * the replace choice to whoever shows the form.
 */
using PDFMover.Classes;
using Patagames.Pdf.Net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace PDFMover.Forms;

public partial class OptimizeForm : Form
{
    private static readonly string appName = Application.ProductName;
    /// <summary>
    /// Static, so every instance shares this value and the most recent constructor call sets it.
    /// </summary>
    private static string? tempFilePath;
    private static PdfDocument? pdfDoc;
    private string? tesseractLanguage;

    /// <summary>
    /// Starts at 300 and is overwritten by each constructor call; it is passed to the OCR step as
    /// the image resolution.
    /// </summary>
    private static int scannedImageDPI = 300;

    public CheckBox CheckReplace
    {
        get => cbReplaceFile;
        set => cbReplaceFile = value;
    }

    /// <summary>
    /// Stays true until an OCR run succeeds and the OK button is enabled.
    /// </summary>
    public bool NothingToDo { get { return nothingToDo; } }
    private bool nothingToDo = true;

    private Dictionary<string, string> lngDict = new();

    public OptimizeForm(PdfDocument pdfDocument, string fileName, string? tesseractLng, string? languageCode, int resolution)
    {
        if (!string.IsNullOrEmpty(languageCode))
        {
            // The UI culture is set before the controls are built and the resources are read.
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo(languageCode);
        }
        InitializeComponent();
        tempFilePath = fileName;
        pdfDoc = pdfDocument;
        scannedImageDPI = resolution;
        // With no code given, German ("de") falls back to "deu" and every other language falls
        // back to "eng".
        tesseractLanguage = string.IsNullOrEmpty(tesseractLng) ? (languageCode == "de" ? "deu" : "eng") : tesseractLng;

        if (!string.IsNullOrEmpty(languageCode))
        {
            SetTextFromResource();
        }
    }

    private void OptimizeForm_Load(object sender, EventArgs e)
    {
        lngDict = UtilClass.TesseractLanguages();
        if (lngDict != null)
        {
            foreach (var ld in lngDict) cbLanguage.Items.Add(ld.Key);
            // Selects the entry whose code equals tesseractLanguage, or the first entry when no
            // code is set.
            if (cbLanguage.Items.Count > 0) cbLanguage.SelectedIndex = (string.IsNullOrEmpty(tesseractLanguage)) ?  0 : cbLanguage.FindStringExact(lngDict.FirstOrDefault(d => d.Value == tesseractLanguage).Key);
        }
    }

    private void SetTextFromResource()
    {
        try
        {
            // Only the form title is localized here; if the resource is missing, the designer text
            // stays.
            ResourceManager resmgr = new("PDFMover.Languages.lng", typeof(PasswordForm).Assembly);
            Text = resmgr.GetString("fO_ThisForm_Text");
        }
        catch (MissingManifestResourceException)
        {
            MessageBox.Show("Die Sprachdatei ist nicht aktuell oder fehlerhaft.\n" +
                            "Es wird empfohlen, PDFMover neu zu installieren.\n" +
                            "Führen Sie hierzu das Installationsprogramm aus.", appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void BtnOCRAction_Click(object sender, EventArgs e)
    {
        // If every page already has text, there is nothing to recognize and the run stops before
        // any file is written.
        var pagesWithText = PDFUtil.PdfHasText(pdfDoc!);
        if (pdfDoc!.Pages.Count == pagesWithText.Count)
        {
            Append2TBx("All pages already have text.");
            btnCancel.Focus();
            return;
        }

        if (UtilClass.VCRedistForTesseractSuitable())
        {
            string tiffFile = Path.ChangeExtension(tempFilePath!, "tiff");
            try
            {
                Append2TBx("Please wait...");
                // The TIFF shares the working file's name with a .tiff extension and is deleted in
                // the finally block.
                if (PDFUtil.SavePdfAsTiff(pdfDoc!, tiffFile))
                {
                    // A typed name that is not in lngDict keeps the previous code.
                    tesseractLanguage = lngDict.ContainsKey(cbLanguage.Text) ? lngDict[cbLanguage.Text] : tesseractLanguage;
                    if (!File.Exists(tiffFile))
                    {
                        Append2TBx("The TIFF file is not created!");
                    }

                    // The output path is the working path minus its last four characters, so
                    // "scan.pdf" becomes "scan"; the result is then read back from the working
                    // path.
                    if (UtilClass.TesseractMultiTiff2Pdf(tiffFile, tempFilePath![..^4], tesseractLanguage!, scannedImageDPI))  // throws Argument-, COMExceptions
                    {
                        using (var tempDoc = PdfDocument.Load(tempFilePath!))
                        {
                            (int numChars, int numTextPages, int numPages) = PDFUtil.PdfTextCount(tempDoc);
                            Append2TBx("OCR completed (" + numChars + " characters on " + numTextPages + "/" + numPages + " pages).");
                        }
                        // Enabling OK and clearing nothingToDo are the only signs of a successful
                        // run.
                        btnOK.Enabled = true;
                        btnOK.Focus();
                        nothingToDo = false;
                    }
                    else
                    {
                        Append2TBx("Tesseract OCR failed!");
                        btnCancel.Focus();
                    }
                }
                else
                {
                    // Passing an empty message only removes the pending "Please wait..." line.
                    Append2TBx("");
                    btnCancel.Focus();
                }
            }
            catch (Exception ex) when (ex is ArgumentNullException or UnauthorizedAccessException or IOException or Patagames.Pdf.Net.Exceptions.BadFormatException or COMException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (File.Exists(tiffFile))
                {
                    try
                    {
                        File.Delete(tiffFile);
                    }
                    catch (Exception ex) when (ex is ArgumentNullException or UnauthorizedAccessException or IOException)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
        else
            UtilClass.VCRedistDownloadHint(this);
    }

    private void Append2TBx(string msg)
    {
        // Removes a trailing "Please wait..." line. For "A\r\nPlease wait...", cutting the last
        // two characters and finding the last newline gives index 1, so the text becomes "A"; with
        // no newline the box is cleared.
        if (tbProcessing.Text.EndsWith("Please wait..."))
        {
            int idx = tbProcessing.Text[..^2].LastIndexOf(Environment.NewLine);
            if (idx != -1)
                tbProcessing.Text = tbProcessing.Text[..idx];
            else
                tbProcessing.Clear();
        }

        if (!string.IsNullOrEmpty(msg))
            tbProcessing.AppendText((tbProcessing.Lines.Length != 0 ? Environment.NewLine : "") + msg);
    }

    private void CbLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
        foreach (string p in lngDict.Keys)
            if (p == (string)cbLanguage.SelectedItem)
            {
                tesseractLanguage = lngDict[p];
                break;
            }
    }

    private void OptimizeForm_Shown(object sender, EventArgs e)
    {
        if (btnOCRAction.Enabled)
            btnOCRAction.Focus();
        else
            btnCancel.Focus();
    }
}
