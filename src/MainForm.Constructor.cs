/*
 * Builds the main window's starting state in a fixed order. It seeds English interface texts,
 * configuration key names, limits and defaults, reads the first command-line argument, and fills a
 * default-configuration dictionary. It then loads the XML configuration file or, when none exists,
 * builds an in-memory document from those defaults. After that it brings up the splash thread, UI
 * culture, controls, PDF library and ApplyConfig in sequence. Finally it refreshes a backup copy
 * of the configuration, picks the file to open first, and sets the viewer's size mode from
 * zoomIndex.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Patagames.Pdf;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using System.IO;
using System.Globalization;
using System.Net.Http;
using System.Xml.Linq;
using System.Runtime.InteropServices;
using System.Linq;
using System.Security.Cryptography;
using System.Reflection;
using PDFMover.Classes;
using Tesseract;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.Actions;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.Versioning;
using System.Runtime.InteropServices.ComTypes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static read-only access to the shared httpClient field, so code outside this form can
        /// reach that one client.
        /// </summary>
        internal static HttpClient MainHttpClient
        {
            get { return httpClient; }
        }

        /// <summary>
        /// Static read-only view of scannedImageDPI for code outside the form.
        /// </summary>
        internal static int ScannedImageDPI
        {
            get { return scannedImageDPI; }
        }

        /// <summary>
        /// The order of steps matters here. Fields and the defaults dictionary must exist before
        /// the configuration is read, GetConfigValue is first called after the xDocument branch,
        /// and controls are touched only after InitializeComponent. Only args[0] is examined, and
        /// further arguments are ignored.
        /// </summary>
        public MainForm(String[] args) //Der Konstruktor
        {
            // Temporäre Texte und Variablen.
            taskDlgNoScannerHeading = "No scanners were detected!";
            taskDlgNoScannerPageText = "If a scanner is installed, make sure that it is powered on\nand connected to the computer, and then try again.";
            taskDlgNoScannerBtnText = "&Try again";
            taskDlgNoScannerBtnDescription = "Detect locally installed devices with WIA drivers";

            lngAcquiringData = "Acquiring data…";
            lngPleaseWait = "Please wait…";
            lngNoCharacterRecognition = "No character recognition";

            lngBookmarksCollapseAll = "Collapse All";
            lngBookmarksExpandAll = "Expand All";

            lng_HighlightThisFavorite = "Highlight selected item";
            lng_NotHighlightFavorite = "Do not highlight item";
            lngFavoriteCurrentPageRemove = "Remove Page # from Favorites";
            lngFavoritesGlobalPageRemove = "Remove Page from Favorites";
            lngFavoriteHideListbox = "Hide &Favorites";
            lngFavoriteShowListbox = "Show &Favorites";
            lngSettingsHideSidebar = "Hide Side&bar";
            lngSettingsShowSidebar = "Show Side&bar";

            lngVertikal = "vertical";
            lngHorizontal = "horizontal";
            lngVertikal_gekachelt = "vertical tiles";
            lngHorizontal_gekachelt = "horizontal tiles";
            lngEinzelseiten = "single page";
            lngDoppelseiten = "double pages";
            lngBtnDefault = "Default Button";
            lngUntitled = "untitled";
            lngBtnOpen = "&Open";
            lngBtnClose = "Close";
            lngTäglich = "every day";
            lngWöchentlich = "every week";
            lngMonatlich = "every month";
            lngNie = "never";
            lngPage = "Page";
            lngPrintingPage = "Printing page";
            lngTo = "to";
            lngCopiedFile = "Copied file";
            lngSourceFile = "Original file";
            lng_Copy = "Copy";
            lng_CopyLinkAdress = "Copy link address";
            lng_FileDeleting = "The file is deleted.";
            lng_PagesFrom = "Pages from";

            msgImageSectionCopiedToClipboard = "The image section has been copied to the clipboard.";
            msgAskSnapshotHandling = "Capture the selected area as an image?";
            msgFileCanNotBeMoved = "This file cannot be moved because it is part of the program.";

            lngCopy2Clipboard = "Copy to Clipboard";
            lngSaveAsPNGFile = "Save as PNG image file";

            lngNothing = "Don't open the Sidebar automatically";
            lngBookmarks = "Show Bookmarks automatically, if available";
            lngThumbnails = "Always show Thumbnails automatically";
            lngFavorites = "Always show Favorites pages automatically";

            msgAskPageAnnotsClear = "Delete all annotations (#) on this page?";
            msgAskRestart = "Would you like to restart now for all changes to take effect?";
            msgSavingFileReadOnly = "'#' is read-only.\nShould the write protection be removed?";
            msgUnauthorizedAccessException = "The file may be read-only, or another user may have it open. Please save the document with a different name or in a different folder.";
            msgAlreadyInFavoriteList = "Page # is already in the favorites list.";
            msgFavoriteMaxReached = "The maximum number of favorites has been reached.";

            msgAskMoveToNewFolderAfterRenameDialog = "The destination folder has been changed.";
            msgQuestionNewFolderAfterRenameDialog = "Do you want to accept the change?";
            lngKeepFolder = "No, keep previous folder";
            lngMoveFile = "Yes, move file to new folder";

            msgUndoOptimizing = "Do you want to undo the changes?";
            msgAskForSaving = "Do you want to save the changes?";
            msgAskForPdfAChange = "This file claims compliance with the PDF/A standard.\nSaving may cause the PDF to no longer comply with PDF/A.";

            taskDlgInsteadCurrentFolderHeading = "You want to open the next file." + Environment.NewLine + "Which folder should be used?";
            taskDlgInsteadCurrentFolderFootNote = "If you cancel this dialog, the current folder will be used.";

            lngCurrentFolder = "Current folder";
            lngPreviousFolder = "Previous folder";
            lngIn = "in";

            msgErrorReadingConfigurationFile = "Error reading the configuration file.\nThe program must be restarted.";
            msgNoFurtherPDFFile = "does not contain another PDF file";
            msgNoDocumentLoaded = "No document is loaded.";

            taskDlgFileAlreadyExists = "The destination already contains a file with the same name.";
            taskDlgFileExistReplace = "&Replace";
            taskDlgFileExistReplaceComment = "Replace the existing file";
            taskDlgFileExistRename = "Re&name";
            taskDlgFileExistRenameComment = "Create a new file";

            taskDlgRemovePasswordInfo = "This file is protected by a Document Open Password.\n" +
                "If you want to change it, you must first remove it.\n" +
                "Changes will not take effect until the file is saved.";
            taskDlgRemovePasswordHead = "Do you want to remove the password?";

            taskDlgOpenCopyiedFileHeading = "Which file should be opened?";

            msgAskMoveToTrash = "Move to the Recycle Bin";
            msgAskPermaDelete = "Permanently delete file";

            taskDlgNoFaxPrinterBtnDescription = "»OCR, Scan, Fax«: Select fax program";
            taskDlgNoFaxPrinterBtnText = "Einstellungen öffnen";

            taskDialogDeleteFile = "Do you want to delete the file?";
            taskDlgFileDelCheckbox = "Open next file when finished";

            msgDesktopShortcutSuccess = "The desktop shortcut was created successfully.";
            msgFileNotFound = "The file was not found.";
            msgSelectFavoriteItemFirst = "Please select an Item first!";

            msgChooseNewTargetFolder = "Select a new destination for the move function.";
            msgAlreadyInFolderList = "is already in the list.";

            taskDlgAskForDuplicateOpening = "Following file appears to be identical.";
            taskDlgDeleteCurrent = "Delete current file";
            taskDlgOpenExisting = "Open existing file";

            msgUpdateSearchError = "An error occurred while searching for updates.";
            msgUpdateCurrentInstalled = "You have already installed the current version!";
            msgUpdateNoInternetConnection = "No internet connection could be established!";

            lngReadMePDF = "Readme.pdf";

            msgAskDeleteCurrentPage = "Do you want to delete the current page (#)?";
            msgNoTargetFoldersYet = "No destination folders have been created yet.";
            msgDeleteStringNotFoundInFolderList = "The specified folder is not in the destination folder list.";
            msgErrorOpening = "Error opening";
            msgWrongPassword = "Wrong password";
            msgProgramNotFound = "The program was not found.";
            msgErrorPathArg = "The file does not exist!";

            taskDlgStandardAppHeading = "PDFMover is currently not your default PDF application.";
            taskDlgStandardAppText = "Do you want to change it to PDFMover?";
            taskDlgStandardAppMeMain = "Yes, just for me";
            taskDlgStandardAppMeSub = "Set PDF Mover as the default PDF application for the current user.";
            taskDlgStandardAppAllMain = "Yes, for all users";
            taskDlgStandardAppAllSub = "Set PDF Mover as the default PDF application for all users.";
            taskDlgStandardAppSucceeded = "Changing the PDF Default App to PDFMover succeeded.";
            taskDlgStandardAppVerification = "Perform this check at every start.";
            taskDlgStandardAppFootNote = "In the next step, a properties dialog is displayed. " +
                "Click 'Change'. Now select PDFMover from the list and click OK in the properties dialog.";

            taskDlgVerificationMsgBox = "The dialog no longer appears automatically." + Environment.NewLine +
                "You can reactivate the option in the program settings.";

            taskDlgClosingBtnSave = "&Save";
            taskDlgClosingBtnDontSave = "Do&n't save";

            // Fresh empty lists, so later code can add to them without null checks; their slot
            // counts in the configuration come from the max values set below.
            firstRun = true;
            favoriteList = new List<string>();
            folderList = new List<string>();
            recentFolderList = new List<string>();
            fileList = new List<string>();
            progList = new List<string>();
            appList = new List<string>();

            lastFile = string.Empty;
            lastFolder = string.Empty;
            firstFavorite = string.Empty;

            // Replaces the last three characters of xmlPath with 'bak', so a path ending in
            // 'config.xml' gives 'config.bak'; xmlPath must be at least three characters long or
            // the range throws.
            bakPath = xmlPath[..^3] + "bak";

            // Collects every configuration key with its default value; it is filled before any
            // file is read and seeds a brand-new configuration document when none exists.
            dictDefaultConfig = new Dictionary<string, string> { };

            // Element names in the configuration XML. The same strings serve as keys in
            // dictDefaultConfig and as lookups for GetConfigValue, so renaming one changes which
            // stored setting is found.
            termLocation = "Location";
            termLanguage = "Language";
            termSplashScreen = "SplashScreen";
            termMaximize = "Maximize";
            termAutoRename = "AutoRename";
            termLastUsedAllInstances = "LastUsedAllInstances";
            termReloadAtStart = "ReloadAtStart";
            termNextAfterDel = "NextAfterDel";
            termEscToExit = "EscToExit";
            termAlphabeticList = "AlphabeticList";
            termSelectNextByDate = "SelectNextByDate";
            termDefaultAppCheck = "DefaultAppCheck";
            termSidebarShow = "SidebarShow";
            termZoomValue = "ZoomValue";
            termDistance = "SplitterDistance";
            termNextPdfButton = "NextPdfButton";
            termUpdateIntervall = "UpdateIntervall";
            termPapersizeIndex = "PapersizeIndex";
            termScanBrightness = "ScanBrightness";
            termScanResolution = "ScanResolution";
            termScanDeviceID = "ScanDeviceID";
            termMaxLastFiles = "MaxLastFiles";
            termViewModeSelection = "ViewModeSelection";
            termSavingTime = "SavingTime";
            termUpdateTime = "UpdateTime";
            termCPHighlightColor = "CurrentPageHighlightColor";
            termTesseractLanguage = "TesseractLanguage";
            termFaxPrinter = "FaxPrinterName";
            termStrikeoutAnnotationColor = "StrikeoutAnnotationColor";
            termHighlightAnnotationColor = "HighlightAnnotationColor";
            termFavoriteHighlightColor = "FavoriteHighlightColor";

            // TsOleDropExt
            lngTextForCOPY = "Copy to";
            lngTextForMOVE = "Move to";

            menuItemList = new List<ToolStripMenuItem>();

            zoomValues = new Dictionary<int, string>();

            // Default zoom choice, also written into the defaults at the ZoomValue key. Indices 0
            // to 8 pick percentages from zoomValues, 10 to 12 pick fit modes, and 12 means
            // FitToSize.
            zoomIndex = 12;

            // Zoom factors for the thumbnail view, from 10% to 20% in steps of 2%.
            thumbZoomList = new List<float>() { 0.1f, 0.12f, 0.14f, 0.16f, 0.18f, 0.2f };
            offsetPixel = 25;
            // These limits also fix how many numbered FavoriteDef, FolderDef, FileDef, RecentDef
            // and ProgDef keys the default configuration gets; maxVisibleFiles becomes the default
            // for MaxLastFiles.
            maxFiles = 64;
            maxVisibleFiles = 20;
            maxFavorite = 256;
            maxFolder = 64;
            maxRecent = 16;
            maxProgs = 16;
            splitterDistance = 389;
            splashScreen = true;
            alphabeticSort = true;
            selectNextByDate = true;
            defaultAppCheck = true;
            sidebarAutoShow = 1;
            // At the CurrentPageHighlightColor key this color is stored by Name ('LightSkyBlue'),
            // while the strike-out, highlight and favorite colors are stored with ToString, which
            // for a named color reads like 'Color [Red]'.
            currentPageHighlightColor = Color.FromName("LightSkyBlue");
            annotStrikeoutColor = Color.FromName("Red");
            annotHighlightColor = Color.FromName("Gold");
            favoriteHighlightColor = Color.FromName("Honeydew");
            nextPdfBtnIndex = 1;

            installedVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Fixed name under Path.GetTempPath(), so the path is the same on every run.
            tempPDFFile = Path.Combine(Path.GetTempPath(), "tempPDFMover.pdf");

            // Lookbehind for a pipe, then everything to the end of the string: 'Name|C:\Docs'
            // yields 'C:\Docs', and with several pipes, as in 'a|b|c', the first match starts
            // after the first pipe and yields 'b|c'.
            rgxListPath = @"(?<=(\|)).*$";

            // Asks the shell for a known folder's path by its GUID, with no flags and a null token
            // (current user), and keeps the resulting path string in downloads.
            downloads = NativeMethods.SHGetKnownFolderPath(new Guid("374DE290-123F-4565-9164-39C4925E467B"), 0, IntPtr.Zero);

            toolTip = new ToolTip();
            lastMouseLocation = new Point(-1, -1);
            bookmarksCollapsed = true;
            highlightedFavItemsIndices = new List<int>();
            tsSidebarPreferredSize = 25;
            tsMainPreferredSize = 25;
            commentTooltip = new ToolTip();
            undoFavString = string.Empty;
            // -1 lies outside any list or page index, so these fields cannot be taken for a real
            // position until they are set.
            undoFavPosition = -1;
            passwordPhrase = string.Empty;
            _startPt = new PointF(0f, 0f);
            _curPt = new PointF(0f, 0f);
            _snapshotPageIndex = -1;
            // Created signaled, so a Wait on docClosed returns at once until some code calls
            // Reset.
            docClosed = new ManualResetEventSlim(true);
            contextMenuPdfViewer_SavedLink = string.Empty;
            splash_noOtherPDFMoverInstance = "No other program instance is running.";
            oldPdfTextAnnotationContent = string.Empty;
            savedStickNoteCOLOR = FS_COLOR.Gold;
            frmScannerRadioButtonIndex = -1;
            paperSizeIndex = -1;
            currentPaperSizeIndex = -1;
            scannerRBResolution = -1;
            // Quoted separators stay literal under any culture; the result is year-month-day, a
            // 'T', then hours:minutes:seconds:milliseconds, with a colon rather than a dot before
            // the milliseconds.
            dateFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss':'fff";

            string lastFromCommandLine = string.Empty;
            // Checks run in order, so an argument starting with /s or -s counts as the scan switch
            // even if a file by that name exists.
            if (args.Length >= 1)
            {
                lastFromCommandLine = args[0];

                // Matches '/a' followed by at least one digit at the start, case-sensitively (for
                // example '/a1'); this sets elevatedRestart and skips every later check.
                if (Regex.IsMatch(lastFromCommandLine, @"^/a\d+"))
                {                    
                    elevatedRestart = true;
                }
                else if (lastFromCommandLine.ToLower().StartsWith("/s") || lastFromCommandLine.ToLower().StartsWith("-s"))
                {                   
                    // Prefix test on the lower-cased argument, so '/S', '-s' and '-scan' all set
                    // scanNewDocArgument.
                    scanNewDocArgument = true;
                }
                else if (File.Exists(lastFromCommandLine))
                {
                    // An existing path becomes the file to open. The readme and last-file
                    // fallbacks below run only when no argument was given, so they do not
                    // overwrite it.
                    fileInfo = new FileInfo(lastFromCommandLine);
                }
                else if (Path.GetExtension(lastFromCommandLine).Equals(".pdf"))
                {
                    // Only an argument whose extension is exactly '.pdf' (case-sensitive) gets
                    // this error; any other unknown argument is ignored. The form does not exist
                    // yet, so the box has no owner, and the text is still the English default.
                    MessageBox.Show(lastFromCommandLine + Environment.NewLine + msgErrorPathArg, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Check whether the user has a configuration file.
            bool userConfigExists = File.Exists(xmlPath);

            // Default configuration.
            prevFormState = FormWindowState.Maximized;

            // Defaults are stored as strings, just as they appear in the XML. Location holds four
            // comma-separated numbers, and Language defaults to the two-letter code of the
            // installed UI culture, such as 'de' or 'en'.
            dictDefaultConfig.Add(termLocation, "0,0,1024,768");
            dictDefaultConfig.Add(termLanguage, CultureInfo.InstalledUICulture.TwoLetterISOLanguageName);
            dictDefaultConfig.Add(termSplashScreen, "true");
            dictDefaultConfig.Add(termMaximize, "false");
            dictDefaultConfig.Add(termAutoRename, "false");
            dictDefaultConfig.Add(termLastUsedAllInstances, "false");
            dictDefaultConfig.Add(termReloadAtStart, "true");
            dictDefaultConfig.Add(termNextAfterDel, "true");
            dictDefaultConfig.Add(termEscToExit, "false");
            dictDefaultConfig.Add(termAlphabeticList, "true");
            dictDefaultConfig.Add(termSelectNextByDate, "true");
            dictDefaultConfig.Add(termDefaultAppCheck, "true");
            dictDefaultConfig.Add(termSidebarShow, "1");
            // zoomIndex and splitterDistance still hold the values set above (12 and 389), because
            // the configuration is applied later.
            dictDefaultConfig.Add(termZoomValue, zoomIndex.ToString());
            dictDefaultConfig.Add(termDistance, splitterDistance.ToString());
            // Both timestamps start as the current UTC time, formatted with dateFormat and the
            // invariant culture, so the stored text has the same form on any machine locale.
            dictDefaultConfig.Add(termSavingTime, DateTime.UtcNow.ToString(dateFormat, CultureInfo.InvariantCulture));
            dictDefaultConfig.Add(termUpdateTime, DateTime.UtcNow.ToString(dateFormat, CultureInfo.InvariantCulture));
            dictDefaultConfig.Add(termNextPdfButton, nextPdfBtnIndex.ToString());
            dictDefaultConfig.Add(termUpdateIntervall, updateIndex.ToString());
            dictDefaultConfig.Add(termPapersizeIndex, paperSizeIndex.ToString());
            dictDefaultConfig.Add(termScanBrightness, scanBrightness.ToString());
            dictDefaultConfig.Add(termScanResolution, scannerRBResolution.ToString());
            dictDefaultConfig.Add(termScanDeviceID, scannerDeviceID);
            dictDefaultConfig.Add(termMaxLastFiles, maxVisibleFiles.ToString());
            dictDefaultConfig.Add(termViewModeSelection, viewModeIndex.ToString());
            dictDefaultConfig.Add(termCPHighlightColor, currentPageHighlightColor.Name);
            dictDefaultConfig.Add(termTesseractLanguage, tesseractLanguage);
            dictDefaultConfig.Add(termFaxPrinter, faxPrinterName);
            dictDefaultConfig.Add(termStrikeoutAnnotationColor, annotStrikeoutColor.ToString());
            dictDefaultConfig.Add(termHighlightAnnotationColor, annotHighlightColor.ToString());
            dictDefaultConfig.Add(termFavoriteHighlightColor, favoriteHighlightColor.ToString());

            // Adds empty numbered slots such as FavoriteDef1 to FavoriteDef256, giving 256 + 64 +
            // 64 + 16 + 16 = 416 keys. Together with the 31 named keys the dictionary holds 447
            // entries, and Dictionary.Add throws on a repeated key, so every name must stay
            // unique.
            for (int i = 1; i <= maxFavorite; i++)
            {
                dictDefaultConfig.Add("FavoriteDef" + i.ToString(), "");
            }
            for (int i = 1; i <= maxFolder; i++)
            {
                dictDefaultConfig.Add("FolderDef" + i.ToString(), "");
            }
            for (int i = 1; i <= maxFiles; i++)
            {
                dictDefaultConfig.Add("FileDef" + i.ToString(), "");
            }
            for (int i = 1; i <= maxRecent; i++)
            {
                dictDefaultConfig.Add("RecentDef" + i.ToString(), "");
            }
            for (int i = 1; i <= maxProgs; i++)
            {
                dictDefaultConfig.Add("ProgDef" + i.ToString(), "");
            }

            if (userConfigExists)
            {
                // isConfigLoaded is set only when the file parses. Any exception from loading,
                // such as malformed XML or a read failure, goes to XMLFileErrorHandling instead.
                try
                {
                    xDocument = XDocument.Load(xmlPath);
                    isConfigLoaded = true;
                }
                catch (Exception)
                {
                    XMLFileErrorHandling();
                }                
            }
            else
            {
                // With no configuration yet, CreateDirectory makes the folder and any missing
                // parents, and does nothing if the folder already exists.
                DirectoryInfo myDIR = Directory.CreateDirectory(Path.GetDirectoryName(xmlPath));

                if (!myDIR.Exists)  MessageBox.Show(myDIR.FullName, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The document is built in memory only: a 'config' root holding one element named
                // appName, which holds one child per default key in insertion order. appName must
                // be a valid XML name or XElement throws.
                xDocument = new XDocument(new XElement("config"));

                XElement configs = new XElement(appName);
                foreach (KeyValuePair<string, string> item in dictDefaultConfig)
                {
                    configs.Add(new XElement(item.Key, item.Value));
                }

                xDocument.Element("config").Add(configs);
            }

            // First read from the configuration; the splash flag falls back to true when the
            // stored value does not parse.
            splashScreen = UtilClass.BoolSafeParse(GetConfigValue(termSplashScreen), true);            

            if (splashScreen)
            {
                // A background thread, so an open splash window does not keep the process alive
                // once the foreground threads end.
                Thread thread = new Thread(new ThreadStart(StartForm.Start)) { IsBackground = true };
                thread.Start();
            }

            // The UI culture is forced to en-US before the configured language code is read and
            // passed on through ChangeCurrentUICulture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            
            lngCode = GetConfigValue(termLanguage);
            ChangeCurrentUICulture();

            // Creates the controls; every step below that touches pdfViewer, the menus or the
            // split container depends on this call.
            InitializeComponent();

            
            try 
            {
                // The PDF library must be initialized before any document is used. If
                // initialization fails, the error is shown and the process ends with exit code 1.
                PdfCommon.Initialize("YOUR-PDFIUM-LICENSE-KEY",
                    null,
                    null);
            }
            catch (Exception ex)
            {
                MessageBox.Show( ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                Environment.Exit(1);
            }

            // Localized texts are loaded only for a non-empty language code; with an empty code
            // SetTextFromResource is skipped.
            if (!String.IsNullOrEmpty(lngCode))
            {
                SetTextFromResource();
            }

            // Backup refresh: a missing backup is always created. An existing one is replaced only
            // when its write date is earlier than yesterday, so a backup written two days ago is
            // refreshed and one written yesterday is kept.
            if (userConfigExists)
            {
                if ( File.Exists(bakPath))
                {
                    if ((File.GetLastWriteTime(bakPath)).Date < DateTime.Now.Date.AddDays(-1))
                    {
                        File.Copy(xmlPath, bakPath, true);
                        // File.Copy keeps the source's write time, so the backup is stamped with
                        // the current time; this makes the age test above measure when the backup
                        // itself was made.
                        File.SetLastWriteTime(bakPath, DateTime.Now);
                    }
                }
                else
                {
                    File.Copy(xmlPath, bakPath, true);
                    File.SetLastWriteTime(bakPath, DateTime.Now);
                }
            }

            splitContainer.Panel1Collapsed = true;

            pdfToolStripSearch.Cursor = Cursors.Default;

            BuildEmptyFavoriteMenuItems();
            BuildEmptyProgramMenuItems();
            BuildEmptyFolderMenuItems();
            BuildEmptyRecentFilesMenuItems();                        

            ApplyConfig(); // Main config file.

            // Uses the configured OCR language if set. Otherwise it picks 'deu' when the UI
            // language code is 'de' and 'eng' in every other case, so lngCode 'fr' gives 'eng'.
            currentTesseractLanguage = !string.IsNullOrEmpty(tesseractLanguage) ? tesseractLanguage : (lngCode.Equals("de") ? "deu" : "eng");

            // Fallback file choice, taken only when no argument at all was given, so a switch such
            // as /s also suppresses it. A first run without a configuration opens the readme from
            // the program folder if present; otherwise the last file is reopened when
            // reloadAtStartBool is set and the file still exists.
            if (lastFromCommandLine.Length == 0)
            {
                if (!userConfigExists)
                {
                    string readmePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lngReadMePDF);
                    if (File.Exists(readmePath)) fileInfo = new FileInfo(readmePath);
                }
                else if (reloadAtStartBool && File.Exists(lastFile))
                {
                    fileInfo = new FileInfo(lastFile);
                }                    
            }

            // Reaches the search text box by walking four levels of first child controls inside
            // the hosted search bar. This depends on that control's exact nesting: a missing or
            // non-host item gives a NullReferenceException, and a missing child gives an
            // ArgumentOutOfRangeException.
            Control txtSearch = (pdfToolStripSearch.Items["btnSearchBar"] as ToolStripControlHost).Control.Controls[0].Controls[0].Controls[0].Controls[0];
            txtSearch.Font = new Font("Segoe UI", 9f, FontStyle.Regular);

            splitContainer.Panel1.VisibleChanged += new EventHandler(SplitContainerPanel1_VisibleChanged);

            // Replaces the list created earlier with the menu items collected from menuStrip.
            menuItemList = UtilClass.GetItems(menuStrip);

            // Insertion order gives positions 0 to 8, from 800% down to 25%. The zoom step below
            // reads them by position with ElementAt, so zoomIndex 0 means 800% and 5 means 100%.
            zoomValues.Add(800, "800%");
            zoomValues.Add(400, "400%");
            zoomValues.Add(200, "200%");
            zoomValues.Add(150, "150%");
            zoomValues.Add(125, "125%");
            zoomValues.Add(100, "100%");
            zoomValues.Add(75, "75%");
            zoomValues.Add(50, "50%");
            zoomValues.Add(25, "25%");

            // Thumbnails are rendered with annotations included.
            thumbViewer.RenderFlags |= RenderFlags.FPDF_ANNOT;

            // Die Anzeige in Abhängigkeit von 'Zoom' festlegen.
            if (zoomIndex < 9 && zoomValues.ElementAt(zoomIndex).Key > 0)
            {
                // For zoomIndex below 9 the viewer switches to Zoom mode and uses the key divided
                // by 100, so index 6 gives 75 / 100 = 0.75. A value of 9 matches no branch and
                // leaves the size mode as it is.
                if (pdfViewer.SizeMode != SizeModes.Zoom) 
                    pdfViewer.SizeMode = SizeModes.Zoom;

                pdfViewer.Zoom = (float)zoomValues.ElementAt(zoomIndex).Key / 100;
                
                // Exactly 100% (index 5) also marks the original-size menu item as checked.
                if (pdfViewer.Zoom == 1)
                {
                    _originalSizeToolStripMenuItem.Checked = true;
                    // Mehr nicht notwendig!
                    return;
                }                
            }
            else if (zoomIndex == 10 && pdfViewer.SizeMode != SizeModes.FitToHeight)
            {
                // Indices 10, 11 and 12 choose fit-to-height, fit-to-width and fit-to-size, and
                // each assigns only when the viewer is not already in that mode; these returns
                // simply end the constructor.
                pdfViewer.SizeMode = SizeModes.FitToHeight;
                return;
            }
            else if (zoomIndex == 11 && pdfViewer.SizeMode != SizeModes.FitToWidth)
            {
                pdfViewer.SizeMode = SizeModes.FitToWidth;
                return;
            }
            else if (zoomIndex == 12 && pdfViewer.SizeMode != SizeModes.FitToSize)
            {
                pdfViewer.SizeMode = SizeModes.FitToSize;
                return;
            }
        }
    }
}
