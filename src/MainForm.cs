/*
 * Declares the state of the main PDF window as one part of a partial class: localized UI texts,
 * lists of files, folders and favorites, configuration key names and the values read for them,
 * paths of external programs, runtime flags for editing, snapshots, scanning and closing, and the
 * Windows Forms controls of menus, toolbars, sidebar and viewers. Only fields and constants appear
 * here, and every member of the partial class shares them as instance state, apart from lngCode,
 * printSettings and httpClient, which are static and therefore shared by every MainForm instance.
 * Fields marked readonly can be assigned only in a declaration or a constructor. The others start
 * at their type defaults (null, false or zero) until some member assigns them. For readonly
 * collections such as dictDefaultConfig, zoomValues, thumbZoomList and highlightedFavItemsIndices,
 * only the reference is fixed, so their contents can still change.
 */
using Microsoft.Win32;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.Controls.WinForms.ContextMenus;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Tesseract;
using Patagames.Pdf.Net.Controls.WinForms.ToolBars;
using static PDFMover.InputBox;
using static PDFMover.Program;
using static PDFMover.SearchText;
using static PDFMover.SendMailMapi;
using static PDFMover.Taskdialog;
using static Patagames.Pdf.CoreHelpers;
using static Patagames.Pdf.Net.PdfHelpers;
using LinkArgs = Patagames.Pdf.Net.Controls.WinForms.PdfViewer.LinkArgs;

namespace PDFMover
{
    [SupportedOSPlatform("windows")]
    public partial class MainForm : Form
    {
        #region ******************************** language texts ******************************

        //TaskDialog noScanner
        private string taskDlgNoScannerHeading;
        /// <summary>
        /// Together with the heading above, these three strings are the texts of one task dialog: a
        /// page text, plus the label and the description of a command button.
        /// </summary>
        private string taskDlgNoScannerPageText;
        private string taskDlgNoScannerBtnText;
        private string taskDlgNoScannerBtnDescription;

        // others
        private string lngAcquiringData;
        /// <summary>
        /// String fields without an initializer stay null until a member of the class assigns them,
        /// so any of these texts read earlier comes out as null.
        /// </summary>
        private string lngPleaseWait;
        private string lngNoCharacterRecognition;
        /// <summary>
        /// The collapse and expand labels come as a pair, one for each direction of the bookmark
        /// tree, alongside the bookmarksCollapsed flag further down.
        /// </summary>
        private string lngBookmarksCollapseAll;
        private string lngBookmarksExpandAll;

        // Rechtsklick Favoriten
        private string lng_HighlightThisFavorite;
        /// <summary>
        /// The highlight and un-highlight labels are the two states of one toggle, and the two
        /// remove texts separate a removal on the current page from a global one.
        /// </summary>
        private string lng_NotHighlightFavorite;
        private string lngFavoriteCurrentPageRemove;
        private string lngFavoritesGlobalPageRemove;

        // Liste Favoritenliste schliessen und öffnen
        private string lngFavoriteHideListbox;
        /// <summary>
        /// There are four hide and show labels in two pairs: one pair for the favorites list box
        /// and one pair for the sidebar as a whole.
        /// </summary>
        private string lngFavoriteShowListbox;
        private string lngSettingsHideSidebar;
        private string lngSettingsShowSidebar;

        // ToolStrip ViewMode
        private string lngVertikal;
        private string lngHorizontal;
        private string lngVertikal_gekachelt;
        private string lngHorizontal_gekachelt;
        private string lngEinzelseiten;
        private string lngDoppelseiten;

        // ToolStrip StandardApp
        private string lngBtnDefault;
        private string lngUntitled;

        private string lngBtnOpen;
        private string lngBtnClose;

        // Menu Settings Updatecheck
        private string lngTäglich;
        private string lngWöchentlich;
        private string lngMonatlich;
        private string lngNie;

        // Copy/Move-Files
        private string lngPage;
        private string lngPrintingPage;
        private string lngTo;
        private string lngCopiedFile;
        private string lngSourceFile;
        private string lng_Copy;
        private string lng_CopyLinkAdress;
        private string lng_FileDeleting;
        private string lng_PagesFrom;

        private string msgImageSectionCopiedToClipboard;
        private string msgAskSnapshotHandling;
        private string msgFileCanNotBeMoved;

        // density of snapshot
        private string lngCopy2Clipboard;
        private string lngSaveAsPNGFile;

        // density of snapshot
        private string lngNothing;

        private string lngBookmarks;
        private string lngThumbnails;
        private string lngFavorites;

        /// <summary>
        /// These message texts are writable strings like the labels above, so they can be
        /// reassigned at any time by members of the class.
        /// </summary>
        private string msgAskPageAnnotsClear;
        private string msgAskRestart;
        private string msgSavingFileReadOnly;
        private string msgUnauthorizedAccessException;
        private string msgAlreadyInFavoriteList;
        private string msgFavoriteMaxReached;
        private string msgAskMoveToNewFolderAfterRenameDialog;
        private string msgQuestionNewFolderAfterRenameDialog;

        //  SaveAs PDFMover
        private string lngKeepFolder;

        private string lngMoveFile;

        // Optimize
        private string msgUndoOptimizing;

        // OnClosing
        private string msgAskForSaving;

        /// <summary>
        /// The explicit null initializer yields the same value a string field gets by default, so
        /// this text behaves like the other language fields until it is assigned.
        /// </summary>
        private string msgAskForPdfAChange = null;

        // GetInsteadCurrentFolder
        private string taskDlgInsteadCurrentFolderHeading;

        private string taskDlgInsteadCurrentFolderFootNote;
        private string lngCurrentFolder;
        private string lngPreviousFolder;
        private string lngIn;

        // TaskDialog Exceptions
        private string msgErrorReadingConfigurationFile;

        // toolbar
        private string msgNoFurtherPDFFile;

        private string msgNoDocumentLoaded;

        // TaskDialog FileAlreadyExists
        private string taskDlgFileAlreadyExists;

        /// <summary>
        /// Replace and rename each come with their own comment text, which gives the file-exists
        /// dialog two choices with an explanation line apiece.
        /// </summary>
        private string taskDlgFileExistReplace;
        private string taskDlgFileExistReplaceComment;
        private string taskDlgFileExistRename;
        private string taskDlgFileExistRenameComment;

        // TaskDialog PDF-File is protected
        private string taskDlgRemovePasswordInfo;
        private string taskDlgRemovePasswordHead;

        // TaskDialog for opening a copied file in Explorer
        private string taskDlgOpenCopyiedFileHeading;

        // TaskDialog for deleting file
        private string msgAskMoveToTrash;

        private string msgAskPermaDelete;
        /// <summary>
        /// Unlike the surrounding text fields, these two are readonly, so only an initializer or a
        /// constructor can set them, and they keep that value for the life of the form.
        /// </summary>
        private readonly string taskDlgNoFaxPrinterBtnDescription;
        private readonly string taskDlgNoFaxPrinterBtnText;

        // Contextmenu delete single page
        private string taskDialogDeleteFile;

        private string taskDlgFileDelCheckbox;
        private string msgDesktopShortcutSuccess;
        private string msgFileNotFound;
        private string msgSelectFavoriteItemFirst;
        private string msgChooseNewTargetFolder;
        private string msgAlreadyInFolderList;

        // TaskDialogs "open parameter-file"
        private string taskDlgAskForDuplicateOpening;

        /// <summary>
        /// The delete-current and open-existing texts are the two answers offered next to the
        /// duplicate-opening question above.
        /// </summary>
        private string taskDlgDeleteCurrent;
        private string taskDlgOpenExisting;

        // Update-Search
        private string msgUpdateSearchError;

        /// <summary>
        /// The update texts cover three separate outcomes: a search error, the current version
        /// already being installed, and no internet connection.
        /// </summary>
        private string msgUpdateCurrentInstalled;
        private string msgUpdateNoInternetConnection;
        private string lngReadMePDF;

        // deleting of a single page
        private string msgAskDeleteCurrentPage;

        // print single page
        private string msgNoTargetFoldersYet;

        // Delete FolderEntry not found
        private string msgDeleteStringNotFoundInFolderList;

        // Fehlermeldungen standardApp-Verwaltung
        private string msgErrorOpening;

        private string msgWrongPassword;
        private string msgProgramNotFound;

        private string msgErrorPathArg;

        //TaskDialog standardApp-Verwaltung
        private string taskDlgStandardAppHeading;

        /// <summary>
        /// The standard-app dialog texts split into a me pair and an all pair, each with a main
        /// text and a sub text, plus separate lines for success, verification and the footnote.
        /// </summary>
        private string taskDlgStandardAppText;
        private string taskDlgStandardAppMeMain;
        private string taskDlgStandardAppMeSub;
        private string taskDlgStandardAppAllMain;
        private string taskDlgStandardAppAllSub;
        private string taskDlgStandardAppSucceeded;
        private string taskDlgStandardAppVerification;
        private string taskDlgStandardAppFootNote;

        //verification standardapp-links
        private string taskDlgVerificationMsgBox;

        //TaskDialog ClosingForm
        private string taskDlgClosingBtnSave;

        private string taskDlgClosingBtnDontSave;

        #endregion

        #region ******************************** field declarations ******************************

        #region Filenames and Folders

        // aktueller Pfad
        internal FileInfo fileInfo;

        /// <summary>
        /// lastDir is null until a directory is stored in it, and that null is what any reader sees
        /// before the first assignment.
        /// </summary>
        private string lastDir;

        // Hilfsvariable für evt Anfangsproz...
        private bool firstRun;

        // Namen der Liste 
        internal List<string> favoriteList;
        /// <summary>
        /// These lists are internal rather than private, so other types in the same assembly can
        /// read them and replace them. The references stay null until a list is created.
        /// </summary>
        internal List<string> folderList;
        internal List<string> recentFolderList;
        internal List<string> fileList;


        // Programme - Zielordner
        internal List<string> progList;
        // für die Standardapp-Verwaltung
        internal List<string> appList;

        // für die Programme im Programme-Menu
        internal List<ToolStripMenuItem> menuItemList;

        /***************************************************************************************************************
         * 
         * Sonderbehandlung dieser drei Strings: 
         * 
         * Das erzeugen bzw. starten dieser drei Strings dauert sehr lange, und kostet unnötig Zeit. Sie werden deswegen
         * also muss der String aufgebaut werden. ist sie schon vorhanden, kann sogleich drauf zugegriffen werden
         * 
         * ************************************************************************************************************/

        // aktuelle Datei-Namen als TAB-getrennte Strings zusammenfassen, Reihenfolge wie im Outlook-Ausgabe, mit TAB als Trennzeichen
        private string lastFile;
        // aktuelle Zielordner als TAB-getrennte Strings zusammenfassen, Reihenfolge identisch mit fileList 
        private string lastFolder;
        // aktuelle Favoriten-Zielordner als TAB-getrennte Strings zusammenfassen
        private string firstFavorite;

        // .bak erweitern
        private readonly string bakPath;


        /// <summary>
        /// readonly fixes only the dictionary reference: entries can still be added, removed or
        /// changed after construction, but the field can never point at another dictionary.
        /// </summary>
        private readonly Dictionary<string, string> dictDefaultConfig;
        #endregion

        #region variables of the section {config}

        // Füllt die Variablen der Section {config}. Steuert weitere Aktionen
        // Variablenname aus string[0] der Section {config}, danach je nach Bedarf string[1] 
        // bei boolschen Variablen wird alles nach "=" abgelegt.

        // ***** have boolschen field setting options
        private readonly string termLocation;
        /// <summary>
        /// The config key names are readonly, so once the constructor sets them, the keys used for
        /// the section entries stay fixed for the lifetime of the form.
        /// </summary>
        private readonly string termLanguage;
        private readonly string termSplashScreen;
        private readonly string termMaximize;
        private readonly string termAutoRename;        // bleibt erhalten
        private readonly string termLastUsedAllInstances;
        private readonly string termReloadAtStart;       // bleibt erhalten wenn ein update drüber installiert wird
        private readonly string termNextAfterDel;
        private readonly string termEscToExit;
        private readonly string termAlphabeticList;
        private readonly string termSelectNextByDate;
        private readonly string termDefaultAppCheck;
        private readonly string termSidebarShow;

        // ***** have integer field setting options
        private readonly string termZoomValue;
        /// <summary>
        /// Integer settings are keyed the same way, and the int fields that hold such values
        /// further down start at zero until they are assigned.
        /// </summary>
        private readonly string termDistance;       // bleibt erhalten wenn ein update drüber installiert wird
        private readonly string termNextPdfButton;
        private readonly string termUpdateIntervall;
        private readonly string termPapersizeIndex;
        private readonly string termScanBrightness;
        private readonly string termScanResolution;
        private readonly string termScanDeviceID;
        private readonly string termMaxLastFiles;     // bleibt erhalten

        // ***** have Datetime field setting options

        private readonly string termViewModeSelection;   // bleibt erhalten wenn ein update drüber installiert wird

        // !!!!!!!!!!!!!!!! Datum des letzten Speicherns (aller Favoriten-Einstellungen)
        private readonly string termSavingTime;
        // !!!!!!!!!!!!!!!! Datum der letzten Update-Suche
        private readonly string termUpdateTime;

        private readonly string termCPHighlightColor;
        private readonly string termTesseractLanguage;
        // bleibt erhalten wegen fax.exe
        private readonly string termFaxPrinter;

        // have System.Drawing.Color field setting options
        private readonly string termStrikeoutAnnotationColor;
        private readonly string termHighlightAnnotationColor;
        private readonly string termFavoriteHighlightColor;

        #endregion

        #region have configurable paths

        // auf Laufwerk C finden
        private string affintyPhotoPath;
        /// <summary>
        /// Each program path is a writable string, so an unassigned path is null rather than an
        /// empty string.
        /// </summary>
        private string affintyDesignerPath;
        private string affintyPublisherPath;
        private string acrobatPath;
        private string reader32Path;
        private string sumatraPath;
        private string flexiPDFPath;
        private string infixPDFPath;
        private string xchangePath;
        private string foxitPath;
        private string nitroPath;
        private string pdfeditor4Path;
        private string pdf24Path;
        private string chromePath;
        private string edgePath;
        private string photoshopPath;
        private string knackerPath;
        private string sdrawPath;
        private string dopusPath;
        private string evincePath;
        private string explorerPath;

        #endregion

        #region language specific fields and  variables

        // für saveFileDialog
        // lngCode Einträge: 
        //                EN_UK
        //                DE_DE
        //                CA_FR
        private static string lngCode;
        /// <summary>
        /// lngTextForCOPY and lngTextForMOVE are instance fields, while lngCode above is static:
        /// the language code is shared by every MainForm instance, but these texts are kept per
        /// form.
        /// </summary>
        private string lngTextForCOPY;
        private string lngTextForMOVE;

        #endregion

        #region form configuration fields


        // dictionary für ZoomValues
        private readonly Dictionary<int, string> zoomValues;

        // zoomValues für combobox, Standard bleibt aber 200%, entspricht 100% = 96 dpi Darstellung auf Screen
        public int zoomIndex;

        // ToolStrip-Thumbnails Zoomfaktor
        private readonly List<float> thumbZoomList;

        // offsetPixel für Sidebar Offset in pixel
        private readonly int offsetPixel;


        // Anzahl der Dateien
        private int pageCount = 0;
        /// <summary>
        /// pageCount has an explicit zero initializer that matches the int default, and
        /// favoriteCount has none but starts at zero as well.
        /// </summary>
        private int favoriteCount;
        //
        // max Anzahl der Datein die in Fileliste aufgenommen oder angezeigt werden 
        //     -                 -> in der outlook-Liste !!!!
        //                       ----------------> 1000 maximum; bei absoluten Notfällen !!!! changeable
        private readonly int maxFiles;

        // maximale anzuzeigende Dateinamen.Ergibt sich aus collegeH/distance
        private int maxVisibleFiles;

        // Max-Favoriten und -Folder
        private readonly int maxFavorite;
        /// <summary>
        /// The maximum counts for favorites, folders, recent entries and programs are readonly, so
        /// the limits are set at construction and cannot be raised later in the session.
        /// </summary>
        private readonly int maxFolder;
        private readonly int maxRecent;
        // Progs
        private readonly int maxProgs;

        //otherStuff from ini_File
        private int splitterDistance;
        /// <summary>
        /// These option flags are plain bools, so each one is false until assigned, and an option
        /// read before the configuration values are applied counts as off.
        /// </summary>
        private bool splashScreen;
        private bool escToExit;
        private bool alphabeticSort;
        private bool selectNextByDate;
        private bool defaultAppCheck;
        private bool isPdfADocument;
        // 0=keine Seitenleiste, 1=Lesezeichen (wenn vorhanden), 2=Seitenminiaturen, 3=Favoriten
        private int sidebarAutoShow;     
        private bool autoRenameDialog;
        private bool lastUsedAllInstances;
        private bool reloadAtStartBool;
        private bool nextAfterDelDialog; // 'ndel' -> bleibt erhalten

        // afterDel='next'  -> bleibt erhalten
        // 4 ViewModes 0=vertikal 1=horizontal 2=Doppelseiten 3=gekachelt
        private int viewModeIndex;

        /// <summary>
        /// Color is a struct, so these four fields hold Color.Empty until assigned. They are never
        /// null, and comparing them needs no null check.
        /// </summary>
        private Color currentPageHighlightColor;
        private Color annotStrikeoutColor;
        private Color annotHighlightColor;
        private Color favoriteHighlightColor;

        // own Fax-Printer
        private string faxPrinterName;

        /// <summary>
        /// nextPdfBtnIndex and updateIndex are ints whose default of zero is also a valid first
        /// index, so an unassigned index cannot be told apart from the first choice.
        /// </summary>
        private int nextPdfBtnIndex;

        private int updateIndex;

        /// <summary>
        /// An unassigned DateTime field is DateTime.MinValue, so a span measured from
        /// lastSavingTime or lastUpdateTime before assignment covers the whole range since year
        /// one. For example, DateTime.Now minus it is more than 700,000 days.
        /// </summary>
        private DateTime lastSavingTime;
        private DateTime lastUpdateTime;

        // wird für FileMover mit Parameter gebraucht. Hier geht es um die Zusage über die Parameter in der Config-Datei
        private readonly bool isConfigLoaded;

        #endregion

        #region Installed PDF-Mover Version

        /// <summary>
        /// installedVersion must be set by an initializer or a constructor. Comparisons between
        /// Version values order them by major, minor, build and revision, in that order.
        /// </summary>
        private readonly Version installedVersion;

        #endregion

        #region App start and End etc.

        // files
        private string tempFile;

        private string newUntitled;

        /// <summary>
        /// tempPDFFile is readonly, while tempFile above can change, so the fixed temporary path
        /// and the current temporary path are kept apart.
        /// </summary>
        private readonly string tempPDFFile;

        //Shiftkey Status ProgramMenu
        private bool downShift;

        // Shiftkey Status FolderSelectForm
        private bool downShift_FolderSelectForm;

        // Shiftkey Status NegationMenuClose
        private bool downShift_NegationMenuClose;

        // pdfForm closing stuff
        private bool documentChanged;
        /// <summary>
        /// documentChanged and rotationChanged are separate flags, so a rotation-only change can be
        /// recorded without marking the content as changed. doNotAskForSaving is a third,
        /// independent flag in the closing group.
        /// </summary>
        private bool rotationChanged;
        private bool doNotAskForSaving;

        #endregion

        #region Some WinAPI definitions

        //für ExitEsc
        private const int WM_KEYDOWN = 0x100;
        /// <summary>
        /// WM_KEYDOWN (0x100) and WM_KEYUP (0x101) are the standard Win32 message identifiers for a
        /// non-system key press and its release, so a message's Msg value can be compared against
        /// them directly.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        //maximize condition check
        private const int WS_MAXIMIZE = 0x1000000;
        /// <summary>
        /// WS_MAXIMIZE and WS_MINIMIZE are window style bits and are tested with a bitwise AND. A
        /// style of 0x11CF0000 gives 0x11CF0000 &amp; 0x01000000 = 0x01000000, so the maximize bit
        /// is set. The same style gives 0x11CF0000 &amp; 0x20000000 = 0, so the minimize bit is not
        /// set.
        /// </summary>
        private const int WS_MINIMIZE = 0x20000000;

        #endregion

        #region PrintStuff

        // printSettings
        private static PrinterSettings printSettings;
        /// <summary>
        /// rgxListPath and downloads are readonly strings fixed at construction, while
        /// printSettings above is static, so printer settings stored there are shared by every
        /// MainForm instance.
        /// </summary>
        private readonly string rgxListPath;
        private readonly string downloads;

        #endregion

        // Vorher-Größe Form.....
        private FormWindowState prevFormState;
        private int sidebarCurrent;
        /// <summary>
        /// toolTip and commentTooltip are separate readonly ToolTip instances, so text shown by one
        /// never replaces the other's text.
        /// </summary>
        private readonly ToolTip toolTip;

        /// <summary>
        /// Point and PointF are structs, so lastMouseLocation and savedPdfMousePostion start at (0,
        /// 0) and cannot be null. A stored location of (0, 0) therefore looks the same as no
        /// location at all.
        /// </summary>
        private Point lastMouseLocation;

        private bool bookmarksCollapsed;
        /// <summary>
        /// Only the list reference is fixed here, and indices can still be added and removed.
        /// Because the stored values are positions, each one stays correct only while the entries
        /// before it keep their order.
        /// </summary>
        private readonly List<int> highlightedFavItemsIndices;

        /// <summary>
        /// Both preferred sizes are plain ints and read as zero until they are assigned.
        /// </summary>
        private int tsSidebarPreferredSize;
        private int tsMainPreferredSize;

        private string annotationUnderMouse;
        private bool noSavingFormClosing;
        /// <summary>
        /// xDocument is a readonly XDocument: the reference is fixed after construction, but its
        /// elements and attributes can still be edited in place.
        /// </summary>
        private readonly XDocument xDocument;
        private PointF savedPdfMousePostion;
        private readonly ToolTip commentTooltip;
        private bool commentVisible;
        private PdfBookmark currBookmark;
        private PdfTypeDictionary activeAnnotationDict;
        private FS_RECTF activeAnnotRectangle;
        /// <summary>
        /// These three scalar fields keep one favorite string, its list position and its highlight
        /// state side by side, so they hold a single undo step at a time, and storing a new one
        /// overwrites the old.
        /// </summary>
        private string undoFavString;
        private int undoFavPosition;
        private bool undoFavHighlight;
        private bool cancelFormClosing;

        // PasswordStuff PasswordPhrase ohne Passwort entspricht leeren Strings
        private bool passwordProtected;

        private bool removeSecurity;
        private string passwordPhrase;

        // number stands for degree 1.3 = 13
        private int intPdfDocVersion;

        // restarting app
        private bool isRestarting;

        //snapshot
        private PointF _startPt;

        /// <summary>
        /// _startPt and _curPt are the two corners of the snapshot area, and _snapshotPageIndex
        /// ties them to one page, so the pair has meaning only together with that index.
        /// </summary>
        private PointF _curPt;
        private int _snapshotPageIndex;

        private bool altSelectionStarted;
        private bool snapSelectionStarted;

        //abort dbl-click event, pdf-file is not loaded completely
        private readonly ManualResetEventSlim docClosed;

        // save link temporary
        private string contextMenuPdfViewer_SavedLink;

        //Splash screen
        private string splash_noOtherPDFMoverInstance;

        //Network Connection
        private static HttpClient httpClient;

        // AddPicture
        private bool mouseDown;

        // ImageObject
        private PdfImageObject currentImageObject;

        /// <summary>
        /// scanNewDocArgument is readonly, so whether a scan was requested is fixed at
        /// construction, while elevatedRestart stays writable.
        /// </summary>
        private bool elevatedRestart;
        private readonly bool scanNewDocArgument;

        private string oldPdfTextAnnotationContent;
        private FS_COLOR savedStickNoteCOLOR;
        /// <summary>
        /// zoom is a float, so fractional factors such as 1.25 are stored without rounding.
        /// sizeMode holds a value of the viewer library's SizeModes enum next to it.
        /// </summary>
        private float zoom;
        private SizeModes sizeMode;

        // ScanDialog
        private string prevInitialDirectory;

        /// <summary>
        /// frmScannerRadioButtonIndex and scannerRBResolution are ints starting at zero, so an
        /// unset value cannot be told apart from the first radio button or from a resolution of
        /// zero.
        /// </summary>
        private int frmScannerRadioButtonIndex;
        private string scannerDeviceID;
        private int paperSizeIndex;
        private int scanBrightness;
        /// <summary>
        /// Paper size and Tesseract language each exist as a stored field and a current field, so
        /// the two copies can hold different values at the same time.
        /// </summary>
        private int currentPaperSizeIndex;
        private int scannerRBResolution;
        private string tesseractLanguage;
        private string currentTesseractLanguage;

        private bool openFaxSettings;
        /// <summary>
        /// dateFormat is readonly, so one format string, fixed at construction, serves the whole
        /// lifetime of the form.
        /// </summary>
        private readonly string dateFormat;

        #endregion

        #region Designer stuff
        /// <summary>
        /// components is the container the Windows Forms designer uses for non-visual components
        /// such as the timers and tooltips declared below.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem mainMenu_file;
        private ToolStrip toolStripMain;
        private ToolStripMenuItem _closeMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripButton toolStripOpen;
        private ToolStripMenuItem openMenuItem;
        private ToolStripMenuItem mainMenu_destination;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem newDestinationMenuItem;
        private ToolStripMenuItem mainMenu_navigation;
        private ToolStripMenuItem _firstPageMenuItem;
        private ToolStripMenuItem _previousPageMenuItem;
        private ToolStripMenuItem _nextPageMenuItem;
        private ToolStripMenuItem _lastPageMenuItem;
        private ToolStripMenuItem mainMenu_programs;
        private ToolStripMenuItem mainMenu_zoom;
        private ToolStripMenuItem _vergrößernMenuItem;
        private ToolStripMenuItem _verkleinernToolStripMenuItem;
        private ToolStripMenuItem _zoomfaktorToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem _fitToPageToolStripMenuItem;
        private ToolStripMenuItem _originalSizeToolStripMenuItem;
        private ToolStripMenuItem mainMenu_settings;
        private ToolStripMenuItem mainMenu_help;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem _propertiesMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem _faxMenuItem;
        private ToolStripMenuItem _printMenuItem;
        private ToolStripMenuItem _eMailMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem _fileDeleteMenuItem;
        private ToolStripMenuItem _renameMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton _toolStripPrint;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripButton _toolStripDelete;
        private ToolStripButton _toolStripRename;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripSeparator tsSeparatorProgsEnd;
        private ToolStripButton _toolStripFirst;
        private ToolStripButton _toolStripPrevious;
        private ToolStripButton _toolStripNext;
        private ToolStripButton _toolStripLast;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripLabel _toolStripSide;
        private ToolStripTextBox _toolStripTextBox;
        private ToolStripLabel _toolStripPages;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripButton _toolStripZoomOut;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripButton _toolStripToggleSidebar;
        private ToolStripSplitButton _toolStripZoomComboBox;
        private ToolStripMenuItem toolStripMenuItem800;
        private ToolStripMenuItem toolStripMenuItem400;
        private ToolStripMenuItem toolStripMenuItem200;
        private ToolStripMenuItem toolStripMenuItem150;
        private ToolStripMenuItem toolStripMenuItem125;
        private ToolStripMenuItem toolStripMenuItem100;
        private ToolStripMenuItem toolStripMenuItem50;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem toolStripMenuItemFitToSize;
        private ToolStripMenuItem toolStripMenuItemOriginal;
        private ToolStripMenuItem toolStripMenuItemFitHeight;
        private ToolStripMenuItem toolStripMenuItemFitWidth;
        private FolderBrowserDialog folderBrowserDialog;
        private ToolStripSeparator toolStripSeparator20;
        private ToolStripMenuItem _saveAsMenuItem;
        private ToolStripMenuItem _moveMenuItem;
        private SaveFileDialog saveFileDialog;
        private ToolStripMenuItem _sidebarToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem75;
        private ToolStripMenuItem toolStripMenuItem25;
        private ToolStripMenuItem _nextOpenMenuItem;
        private ToolStripButton _toolStripNextOpen;
        private OpenFileDialog openFileDialog;
        private ToolStripButton toolStripSave;
        private ToolStripMenuItem _copyFilePathMenuItem;
        private ToolStripButton _toolStripSearch;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem _searchMenuItem;
        private ToolStripSeparator tsSeparatorProgsStart;
        private PrintDialog printDialog;
        private ToolStripSeparator toolStripSeparator21;
        private ToolStripMenuItem standardAppToolStripMenuItem;
        private ToolStripMenuItem nachUpdateSuchenToolStripMenuItem;
        private ToolStripMenuItem spendenToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator22;
        private ToolStripMenuItem mainMenu_view;
        private ToolStripMenuItem viewModeVertikalToolStripMenuItem;
        private ToolStripMenuItem viewModeHorizontalToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem viewModeTilesVerticalToolStripMenuItem;
        private ToolStripMenuItem viewModeTilesHorizontalToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator23;
        private ToolStripMenuItem viewModeSinglePageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripMenuItem _ansichtDrehenToolStripMenuItem;
        private ToolStripMenuItem rotateImUZSToolStripMenuItem;
        private ToolStripMenuItem rotateGegenUZSToolStripMenuItem;
        private ToolStripMenuItem rotate180ToolStripMenuItem;
        private ToolStripMenuItem rotateNormalToolStripMenuItem;
        private ToolStripMenuItem _desktopShortcutMenuItem;
        private ToolStripMenuItem instructionToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripMenuItem alwaysOnTopToolStripMenuItem;
        private ToolStripMenuItem topMostToolStripMenuItem;
        private ToolStripMenuItem mainMenu_pages;
        private ToolStripMenuItem _deletePageToolStripMenuItem;
        private ToolStripMenuItem _extractPageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripMenuItem _rotateSinglePageToolStripMenuItem;
        private ToolStripMenuItem rotateSingle90RightToolStripMenuItem;
        private ToolStripMenuItem rotateSingle90LeftToolStripMenuItem;
        private ToolStripMenuItem rotateSingle180ToolStripMenuItem;
        private ToolStripMenuItem rotateSingleNormalToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripMenuItem _mergeToolStripMenuItem;
        private ToolStripMenuItem _saveMenuItem;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem einstellungenToolStripMenuItem;
        private ToolStripMenuItem deleteDestinationMenuItem;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripMenuItem viewModeTilesLineToolStripMenuItem;
        private ToolStripButton _toolStripFitToPage;
        private ToolStripMenuItem _fitToWidthToolStripMenuItem;
        private ToolStripMenuItem _fitToHeightToolStripMenuItem;
        private ToolStripButton _toolStripMail;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem _printSinlgePageToolStripMenuItem;
        private ToolStripMenuItem fullScreenMenuItem;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripMenuItem mainMenu_favorites;
        private ToolStripMenuItem _addFavoriteToolStripMenuItem;
        private ToolStripMenuItem removeFavoriteToolStripMenuItem;
        private ToolStripMenuItem showFavoritesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator33;
        private SplitContainer splitContainer;
        private ToolStrip toolStripSidebar;
        private ToolStripSeparator toolStripSeparator34;
        /// <summary>
        /// pdfViewer and thumbViewer are two separate PdfViewer controls, so each has its own zoom
        /// and view state, independent of the other.
        /// </summary>
        private PdfViewer pdfViewer;
        private ToolStripButton tsBookmarkButton;
        private ToolStripButton tsThumbnailButton;
        private ToolStripButton tsButtonFavorites;
        private ToolStripButton tsButtonCloseSidebar;
        private PdfToolStripSearch pdfToolStripSearch;
        /// <summary>
        /// timerCopyTempFile, printTimer, timerRotationForm and timerCopyData are
        /// System.Windows.Forms.Timer instances, which raise Tick on the UI thread, so their
        /// handlers run in step with the form's other events.
        /// </summary>
        private System.Windows.Forms.Timer timerCopyTempFile;
        private ContextMenuStrip contextMenuPdfViewer;
        private ToolStripMenuItem kopierenContextMenuItem;
        private ToolStripMenuItem allesAuswählenContextMenuItem;
        private ToolStripSeparator tSS1;
        private ToolStripMenuItem hervorhebenContextMenuItem;
        private ToolStripMenuItem removeHighlightContextMenuItem;
        private ToolStripSeparator tSS2;
        private ToolStripSeparator separatorAfterTargetsContextMenu;
        private ToolStripMenuItem targetAddContextMenuItem;
        private ToolStripMenuItem targetDelContextMenuItem;
        private ContextMenuStrip contextMenuFavorites;
        private ToolStripMenuItem loadContextMenuItem;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripMenuItem removeContextMenuItem;
        private ToolStripMenuItem toolStripPlaceholderMenuitem;
        private ToolStripMenuItem closeDocumentXToolStripMenuItem;
        private ListBox listBoxFavorites;
        private BookmarksViewer bookmarksViewer;
        private PdfViewer thumbViewer;
        private ContextMenuStrip contextMenuBookmarks;
        private ToolStripMenuItem expandBookmarksToolStripMenuItem;
        private ContextMenuStrip contextMenuThumbnails;
        private ToolStripMenuItem reduceToolStripMenuItem;
        private ToolStripMenuItem enlargeToolStripMenuItem;
        private ToolStripSeparator tsLastSeparator;
        private ToolStripButton tsbBookmarksExpand;
        private ToolStripButton tsbBookmarksCollapse;
        private ToolStripButton tsbThumbailsEnlarge;
        private ToolStripButton tsbThumbnailsReduce;
        private ToolStripButton tsbFavoriteHighlight;
        private ToolStripButton tsbFavoritesRemove;
        private ToolStripMenuItem delFavoriteContextMenuItem;
        private ToolStripSeparator tSS4;
        private ToolStripSeparator toolStripSeparator40;
        private ToolStripMenuItem highlightContextMenuItem;
        private ToolStripMenuItem addFavoriteContextMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.Timer printTimer;
        private ToolStripSeparator tsCloseSeparator;
        private ToolStripSeparator toolStripSeparator41;
        private ToolStripMenuItem _showHideThumbailsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator42;
        private ToolStripMenuItem deleteAllBookmarksToolStripMenuItem;
        private ToolStripMenuItem strikeoutContextMenuItem;
        private ToolStripMenuItem removeStrikeoutContextMenuItem;
        private ToolStripMenuItem annotPropertiesContextMenuItem;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem _annotationRemoveAllToolStripMenuItem;
        private ToolStripMenuItem commentContextMenuItem;
        private ToolStripMenuItem removeCommentContextMenuItem;
        private ToolStripSeparator propSep;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem highlightColorContextMenuItem;
        private ContextMenuStrip contextMenuStripSidebar;
        private ToolStripMenuItem contextMenuItemSidebarWidth;
        private ToolStripMenuItem deleteThisBookmarkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator39;
        private ToolStripMenuItem deleteCurrentPageToolStripMenuItem;
        private ToolStripButton _toolStripRotation;
        private ToolStripMenuItem renameFavoriteMenuItem;
        private System.Windows.Forms.Timer timerRotationForm;
        /// <summary>
        /// A ToolStripSplitButton raises ButtonClick for its face and separate events for its
        /// drop-down items, so clicking the button itself and picking an entry from its list are
        /// handled apart.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton _toolStripDDBMove;
        private System.Windows.Forms.ToolTip linkToolTip;
        /// <summary>
        /// startListView is declared together with three column headers, so each of its rows can
        /// show up to three columns.
        /// </summary>
        private System.Windows.Forms.ListView startListView;
        private System.Windows.Forms.ColumnHeader ColumnHeader1;
        private System.Windows.Forms.ColumnHeader ColumnHeader2;
        private System.Windows.Forms.ColumnHeader ColumnHeader3;
        private System.Windows.Forms.ImageList imageListSmall;
        private System.Windows.Forms.Panel startBottomPanel;
        private System.Windows.Forms.LinkLabel startBottomLinkLabel;
        private System.Windows.Forms.Panel startTopPanel;
        private System.Windows.Forms.TextBox startSearchTextBox;
        private System.Windows.Forms.PictureBox startPictureBox;
        private System.Windows.Forms.ToolStripMenuItem recentOpenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAllRecentMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reopenFileRecentMenuItem;
        private System.Windows.Forms.ToolStripSeparator reopenClosedFileSeparator;
        private System.Windows.Forms.ToolStripSeparator viewAllRecentFilesSeparator;
        private System.Windows.Forms.ToolStripMenuItem blankPagetoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageCopyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageSaveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem freetextContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFreetextContextMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStartLV;
        private System.Windows.Forms.ToolStripMenuItem openStartListviewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _protectMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _optimizeMenuItem;
        /// <summary>
        /// _tsSplitEnhanceScan is a split button as well, so its face click and its drop-down
        /// items, such as recognizeToolStripMenuItem, raise separate events.
        /// </summary>
        private System.Windows.Forms.ToolStripSplitButton _tsSplitEnhanceScan;
        private System.Windows.Forms.ToolStripMenuItem recognizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reduceToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem scannerMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripScan;
        private System.Windows.Forms.ToolStripButton _toolStripFax;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem adjustBookmarkDestMenuItem;
        private System.Windows.Forms.Timer timerCopyData;
        private System.Windows.Forms.ToolStripMenuItem moveUpBookmarkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDnBookmarkMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator43;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator44;
        private System.Windows.Forms.ToolStripMenuItem addNewRootNodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editBookmarkNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteDestinationToolStripMenuItem;
        #endregion
    }
}
