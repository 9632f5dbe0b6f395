using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Controls.WinForms;
using Patagames.Pdf.Net.Controls.WinForms.ToolBars;
using Patagames.Pdf.Net.EventArguments;

using PDFMover.Properties;

using Tesseract;

using PdfiumBookmark = Patagames.Pdf.Net.PdfBookmark;
using PdfiumDocument = Patagames.Pdf.Net.PdfDocument;

namespace PDFMover;

[SupportedOSPlatform("windows")]
public partial class MainForm : Form
{
    /// <summary>
    /// Designer-generated layout: each control is created, then configured between SuspendLayout
    /// and ResumeLayout so docking is computed once; the viewers start hidden with no document
    /// loaded.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        splitContainer = new System.Windows.Forms.SplitContainer();
        thumbViewer = new Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        contextMenuThumbnails = new System.Windows.Forms.ContextMenuStrip(components);
        reduceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        enlargeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
        deleteCurrentPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        listBoxFavorites = new System.Windows.Forms.ListBox();
        contextMenuFavorites = new System.Windows.Forms.ContextMenuStrip(components);
        loadContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
        renameFavoriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
        highlightContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
        highlightColorContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        bookmarksViewer = new Patagames.Pdf.Net.Controls.WinForms.BookmarksViewer(components);
        contextMenuBookmarks = new System.Windows.Forms.ContextMenuStrip(components);
        expandBookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
        moveUpBookmarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        moveDnBookmarkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
        deleteThisBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteAllBookmarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        editBookmarkNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        addNewRootNodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
        adjustBookmarkDestMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteDestinationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        pdfViewer = new Patagames.Pdf.Net.Controls.WinForms.PdfViewer();
        contextMenuPdfViewer = new System.Windows.Forms.ContextMenuStrip(components);
        imageCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        imageSaveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        kopierenContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        allesAuswählenContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        tSS1 = new System.Windows.Forms.ToolStripSeparator();
        hervorhebenContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        strikeoutContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        freetextContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        commentContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeHighlightContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeStrikeoutContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeFreetextContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeCommentContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        propSep = new System.Windows.Forms.ToolStripSeparator();
        annotPropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        tSS2 = new System.Windows.Forms.ToolStripSeparator();
        separatorAfterTargetsContextMenu = new System.Windows.Forms.ToolStripSeparator();
        addFavoriteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        delFavoriteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        tSS4 = new System.Windows.Forms.ToolStripSeparator();
        targetAddContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        targetDelContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSidebar = new System.Windows.Forms.ToolStrip();
        contextMenuStripSidebar = new System.Windows.Forms.ContextMenuStrip(components);
        contextMenuItemSidebarWidth = new System.Windows.Forms.ToolStripMenuItem();
        tsBookmarkButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
        tsThumbnailButton = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
        tsButtonFavorites = new System.Windows.Forms.ToolStripButton();
        tsButtonCloseSidebar = new System.Windows.Forms.ToolStripButton();
        tsLastSeparator = new System.Windows.Forms.ToolStripSeparator();
        tsbBookmarksExpand = new System.Windows.Forms.ToolStripButton();
        tsbBookmarksCollapse = new System.Windows.Forms.ToolStripButton();
        tsbThumbailsEnlarge = new System.Windows.Forms.ToolStripButton();
        tsbThumbnailsReduce = new System.Windows.Forms.ToolStripButton();
        tsbFavoriteHighlight = new System.Windows.Forms.ToolStripButton();
        tsbFavoritesRemove = new System.Windows.Forms.ToolStripButton();
        tsCloseSeparator = new System.Windows.Forms.ToolStripSeparator();
        startListView = new System.Windows.Forms.ListView();
        ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
        ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
        ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
        contextMenuStartLV = new System.Windows.Forms.ContextMenuStrip(components);
        openStartListviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        imageListSmall = new System.Windows.Forms.ImageList(components);
        startBottomPanel = new System.Windows.Forms.Panel();
        startBottomLinkLabel = new System.Windows.Forms.LinkLabel();
        startTopPanel = new System.Windows.Forms.Panel();
        startPictureBox = new System.Windows.Forms.PictureBox();
        startSearchTextBox = new System.Windows.Forms.TextBox();
        pdfToolStripSearch = new Patagames.Pdf.Net.Controls.WinForms.ToolBars.PdfToolStripSearch();
        menuStrip = new System.Windows.Forms.MenuStrip();
        toolStripPlaceholderMenuitem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_file = new System.Windows.Forms.ToolStripMenuItem();
        scannerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _nextOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        recentOpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        reopenFileRecentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        reopenClosedFileSeparator = new System.Windows.Forms.ToolStripSeparator();
        viewAllRecentFilesSeparator = new System.Windows.Forms.ToolStripSeparator();
        viewAllRecentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
        _closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _moveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _fileDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        _optimizeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _protectMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _desktopShortcutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _eMailMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        _copyFilePathMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        _faxMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_destination = new System.Windows.Forms.ToolStripMenuItem();
        newDestinationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        deleteDestinationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        mainMenu_navigation = new System.Windows.Forms.ToolStripMenuItem();
        _firstPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _previousPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _nextPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _lastPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        _searchMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_zoom = new System.Windows.Forms.ToolStripMenuItem();
        _vergrößernMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _verkleinernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _zoomfaktorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        _fitToPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _fitToWidthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _fitToHeightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        _originalSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_view = new System.Windows.Forms.ToolStripMenuItem();
        viewModeVertikalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        viewModeHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        viewModeTilesVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        viewModeTilesHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
        viewModeSinglePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        viewModeTilesLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
        _ansichtDrehenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateImUZSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateGegenUZSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotate180ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
        _showHideThumbailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_pages = new System.Windows.Forms.ToolStripMenuItem();
        _extractPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
        _deletePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
        _mergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        blankPagetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
        _rotateSinglePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateSingle90RightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateSingle90LeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateSingle180ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        rotateSingleNormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
        _printSinlgePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
        _annotationRemoveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_favorites = new System.Windows.Forms.ToolStripMenuItem();
        _addFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        removeFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        showFavoritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
        mainMenu_programs = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_settings = new System.Windows.Forms.ToolStripMenuItem();
        standardAppToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
        _sidebarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        fullScreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
        alwaysOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
        einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        mainMenu_help = new System.Windows.Forms.ToolStripMenuItem();
        instructionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        nachUpdateSuchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
        spendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
        infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        topMostToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        closeDocumentXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMain = new System.Windows.Forms.ToolStrip();
        toolStripScan = new System.Windows.Forms.ToolStripButton();
        toolStripOpen = new System.Windows.Forms.ToolStripButton();
        _toolStripNextOpen = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
        toolStripSave = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripDDBMove = new System.Windows.Forms.ToolStripSplitButton();
        _toolStripDelete = new System.Windows.Forms.ToolStripButton();
        _toolStripRename = new System.Windows.Forms.ToolStripButton();
        _tsSplitEnhanceScan = new System.Windows.Forms.ToolStripSplitButton();
        recognizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        reduceToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripMail = new System.Windows.Forms.ToolStripButton();
        _toolStripFax = new System.Windows.Forms.ToolStripButton();
        _toolStripPrint = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripSearch = new System.Windows.Forms.ToolStripButton();
        tsSeparatorProgsStart = new System.Windows.Forms.ToolStripSeparator();
        tsSeparatorProgsEnd = new System.Windows.Forms.ToolStripSeparator();
        _toolStripFirst = new System.Windows.Forms.ToolStripButton();
        _toolStripPrevious = new System.Windows.Forms.ToolStripButton();
        _toolStripNext = new System.Windows.Forms.ToolStripButton();
        _toolStripLast = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripSide = new System.Windows.Forms.ToolStripLabel();
        _toolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
        _toolStripPages = new System.Windows.Forms.ToolStripLabel();
        toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripZoomComboBox = new System.Windows.Forms.ToolStripSplitButton();
        toolStripMenuItem800 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem400 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem200 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem150 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem125 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem100 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem75 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem50 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItem25 = new System.Windows.Forms.ToolStripMenuItem();
        toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
        toolStripMenuItemFitToSize = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItemFitWidth = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItemFitHeight = new System.Windows.Forms.ToolStripMenuItem();
        toolStripMenuItemOriginal = new System.Windows.Forms.ToolStripMenuItem();
        _toolStripRotation = new System.Windows.Forms.ToolStripButton();
        _toolStripFitToPage = new System.Windows.Forms.ToolStripButton();
        _toolStripZoomOut = new System.Windows.Forms.ToolStripButton();
        toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
        _toolStripToggleSidebar = new System.Windows.Forms.ToolStripButton();
        folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        saveFileDialog = new System.Windows.Forms.SaveFileDialog();
        openFileDialog = new System.Windows.Forms.OpenFileDialog();
        printDialog = new System.Windows.Forms.PrintDialog();
        timerCopyTempFile = new System.Windows.Forms.Timer(components);
        printTimer = new System.Windows.Forms.Timer(components);
        timerRotationForm = new System.Windows.Forms.Timer(components);
        linkToolTip = new System.Windows.Forms.ToolTip(components);
        timerCopyData = new System.Windows.Forms.Timer(components);
        ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        contextMenuThumbnails.SuspendLayout();
        contextMenuFavorites.SuspendLayout();
        contextMenuBookmarks.SuspendLayout();
        contextMenuPdfViewer.SuspendLayout();
        toolStripSidebar.SuspendLayout();
        contextMenuStripSidebar.SuspendLayout();
        contextMenuStartLV.SuspendLayout();
        startBottomPanel.SuspendLayout();
        startTopPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)startPictureBox).BeginInit();
        menuStrip.SuspendLayout();
        toolStripMain.SuspendLayout();
        SuspendLayout();
        // 
        // splitContainer
        // 
        splitContainer.BackColor = System.Drawing.SystemColors.ControlDark;
        splitContainer.Cursor = System.Windows.Forms.Cursors.VSplit;
        splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        splitContainer.Location = new System.Drawing.Point(0, 52);
        splitContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(50, 54, 57);
        splitContainer.Panel1.Controls.Add(thumbViewer);
        splitContainer.Panel1.Controls.Add(listBoxFavorites);
        splitContainer.Panel1.Controls.Add(bookmarksViewer);
        splitContainer.Panel1.Controls.Add(toolStripSidebar);
        splitContainer.Panel1.Cursor = System.Windows.Forms.Cursors.Default;
        // 
        // splitContainer.Panel2
        // 
        splitContainer.Panel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        splitContainer.Panel2.Controls.Add(startListView);
        splitContainer.Panel2.Controls.Add(startBottomPanel);
        splitContainer.Panel2.Controls.Add(startTopPanel);
        splitContainer.Panel2.Controls.Add(pdfToolStripSearch);
        splitContainer.Panel2.Controls.Add(pdfViewer);
        splitContainer.Size = new System.Drawing.Size(1367, 854);
        splitContainer.SplitterDistance = 520;
        splitContainer.SplitterWidth = 7;
        splitContainer.TabIndex = 4;
        splitContainer.SplitterMoved += SplitContainer_SplitterMoved;
        // 
        // thumbViewer
        // 
        thumbViewer.BackColor = System.Drawing.Color.FromArgb(50, 54, 57);
        thumbViewer.ContextMenuStrip = contextMenuThumbnails;
        thumbViewer.CurrentIndex = -1;
        thumbViewer.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(138, 180, 248);
        thumbViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        thumbViewer.Document = null;
        thumbViewer.FormHighlightColor = System.Drawing.Color.Transparent;
        thumbViewer.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        thumbViewer.LoadingIconText = "Loading...";
        thumbViewer.Location = new System.Drawing.Point(0, 26);
        thumbViewer.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        thumbViewer.MouseMode = Patagames.Pdf.Net.Controls.WinForms.MouseModes.SelectTextTool;
        thumbViewer.Name = "thumbViewer";
        thumbViewer.OptimizedLoadThreshold = 1000;
        thumbViewer.Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
        thumbViewer.PageAlign = System.Drawing.ContentAlignment.TopCenter;
        thumbViewer.PageAutoDispose = true;
        thumbViewer.PageBackColor = System.Drawing.Color.White;
        thumbViewer.PageBorderColor = System.Drawing.Color.Black;
        thumbViewer.PageMargin = new System.Windows.Forms.Padding(10);
        thumbViewer.PageSeparatorColor = System.Drawing.Color.Gray;
        thumbViewer.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_THUMBNAIL;
        thumbViewer.ShowCurrentPageHighlight = true;
        thumbViewer.ShowLoadingIcon = true;
        thumbViewer.ShowPageSeparator = true;
        thumbViewer.Size = new System.Drawing.Size(520, 828);
        thumbViewer.SizeMode = Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToWidth;
        thumbViewer.TabIndex = 7;
        thumbViewer.TextSelectColor = System.Drawing.Color.FromArgb(70, 70, 130, 180);
        thumbViewer.TilesCount = 2;
        thumbViewer.UseProgressiveRender = true;
        thumbViewer.ViewMode = Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        thumbViewer.Visible = false;
        thumbViewer.Zoom = 0.2F;
        thumbViewer.DocumentLoaded += ThumbnailsPdfViewer_DocumentLoaded;
        thumbViewer.CurrentPageChanged += PdfThumbnails_CurrentPageChanged;
        thumbViewer.VisibleChanged += PdfThumbnails_VisibleChanged;
        thumbViewer.KeyDown += ThumbnailsPdfViewer_KeyDown;
        thumbViewer.MouseDown += ThumbnailsPdfViewer_MouseDown;
        // 
        // contextMenuThumbnails
        // 
        contextMenuThumbnails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { reduceToolStripMenuItem, enlargeToolStripMenuItem, toolStripSeparator39, deleteCurrentPageToolStripMenuItem });
        contextMenuThumbnails.Name = "contextMenuThumbnails";
        contextMenuThumbnails.Size = new System.Drawing.Size(227, 76);
        contextMenuThumbnails.Opening += ContextMenuThumbnails_Opening;
        // 
        // reduceToolStripMenuItem
        // 
        reduceToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("reduceToolStripMenuItem.Image");
        reduceToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        reduceToolStripMenuItem.Name = "reduceToolStripMenuItem";
        reduceToolStripMenuItem.ShortcutKeyDisplayString = "–";
        reduceToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
        reduceToolStripMenuItem.Text = "&Reduce Page Thumbnails";
        reduceToolStripMenuItem.Click += ReduceToolStripMenuItem_Click;
        // 
        // enlargeToolStripMenuItem
        // 
        enlargeToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("enlargeToolStripMenuItem.Image");
        enlargeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        enlargeToolStripMenuItem.Name = "enlargeToolStripMenuItem";
        enlargeToolStripMenuItem.ShortcutKeyDisplayString = "+";
        enlargeToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
        enlargeToolStripMenuItem.Text = "&Enlarge Page Thumbnails";
        enlargeToolStripMenuItem.Click += EnlargeToolStripMenuItem_Click;
        // 
        // toolStripSeparator39
        // 
        toolStripSeparator39.Name = "toolStripSeparator39";
        toolStripSeparator39.Size = new System.Drawing.Size(223, 6);
        // 
        // deleteCurrentPageToolStripMenuItem
        // 
        deleteCurrentPageToolStripMenuItem.Image = Resources.Delete16;
        deleteCurrentPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        deleteCurrentPageToolStripMenuItem.Name = "deleteCurrentPageToolStripMenuItem";
        deleteCurrentPageToolStripMenuItem.ShortcutKeyDisplayString = "Alt+Del";
        deleteCurrentPageToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
        deleteCurrentPageToolStripMenuItem.Text = "Delete Current Page";
        deleteCurrentPageToolStripMenuItem.Click += DeleteCurrentPageToolStripMenuItem_Click;
        // 
        // listBoxFavorites
        // 
        listBoxFavorites.BackColor = System.Drawing.Color.FromArgb(50, 54, 57);
        listBoxFavorites.ContextMenuStrip = contextMenuFavorites;
        listBoxFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
        listBoxFavorites.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        listBoxFavorites.Font = new System.Drawing.Font("Segoe UI", 10.0F);
        listBoxFavorites.FormattingEnabled = true;
        listBoxFavorites.HorizontalScrollbar = true;
        listBoxFavorites.IntegralHeight = false;
        listBoxFavorites.ItemHeight = 27;
        listBoxFavorites.Location = new System.Drawing.Point(0, 26);
        listBoxFavorites.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        listBoxFavorites.Name = "listBoxFavorites";
        listBoxFavorites.Size = new System.Drawing.Size(520, 828);
        listBoxFavorites.TabIndex = 6;
        listBoxFavorites.Visible = false;
        listBoxFavorites.DrawItem += ListBox_DrawItem;
        listBoxFavorites.SelectedIndexChanged += ListBox_SelectedIndexChanged;
        listBoxFavorites.VisibleChanged += ListBox_VisibleChanged;
        listBoxFavorites.KeyPress += ListBox_KeyPress;
        listBoxFavorites.KeyUp += ListBox_KeyUp;
        listBoxFavorites.MouseDoubleClick += ListBox_MouseDoubleClick;
        listBoxFavorites.MouseDown += ListBox_MouseDown;
        listBoxFavorites.MouseLeave += ListBox_MouseLeave;
        listBoxFavorites.MouseMove += ListBox_MouseMove;
        // 
        // contextMenuFavorites
        // 
        contextMenuFavorites.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { loadContextMenuItem, toolStripSeparator38, renameFavoriteMenuItem, removeContextMenuItem, toolStripSeparator40, highlightContextMenuItem, toolStripSeparator36, highlightColorContextMenuItem });
        contextMenuFavorites.Name = "contextMenuLBFavorites";
        contextMenuFavorites.Size = new System.Drawing.Size(217, 132);
        contextMenuFavorites.Opening += ContextMenuLBFavorites_Opening;
        // 
        // loadContextMenuItem
        // 
        loadContextMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        loadContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("loadContextMenuItem.Image");
        loadContextMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        loadContextMenuItem.Name = "loadContextMenuItem";
        loadContextMenuItem.ShortcutKeyDisplayString = "Enter";
        loadContextMenuItem.Size = new System.Drawing.Size(216, 22);
        loadContextMenuItem.Text = "&Load Favorite Page";
        loadContextMenuItem.Click += LoadToolStripMenuItem_Click;
        // 
        // toolStripSeparator38
        // 
        toolStripSeparator38.Name = "toolStripSeparator38";
        toolStripSeparator38.Size = new System.Drawing.Size(213, 6);
        // 
        // renameFavoriteMenuItem
        // 
        renameFavoriteMenuItem.Image = Resources.Rename16;
        renameFavoriteMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        renameFavoriteMenuItem.Name = "renameFavoriteMenuItem";
        renameFavoriteMenuItem.ShortcutKeyDisplayString = "F2";
        renameFavoriteMenuItem.Size = new System.Drawing.Size(216, 22);
        renameFavoriteMenuItem.Text = "Change &Name";
        renameFavoriteMenuItem.Click += RenameFavoriteMenuItem_Click;
        // 
        // removeContextMenuItem
        // 
        removeContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("removeContextMenuItem.Image");
        removeContextMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        removeContextMenuItem.Name = "removeContextMenuItem";
        removeContextMenuItem.ShortcutKeyDisplayString = "Del";
        removeContextMenuItem.Size = new System.Drawing.Size(216, 22);
        removeContextMenuItem.Text = "&Remove from list";
        removeContextMenuItem.Click += RemoveToolStripMenuItem_Click;
        // 
        // toolStripSeparator40
        // 
        toolStripSeparator40.Name = "toolStripSeparator40";
        toolStripSeparator40.Size = new System.Drawing.Size(213, 6);
        // 
        // highlightContextMenuItem
        // 
        highlightContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("highlightContextMenuItem.Image");
        highlightContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        highlightContextMenuItem.Name = "highlightContextMenuItem";
        highlightContextMenuItem.ShortcutKeyDisplayString = "Ctrl+H";
        highlightContextMenuItem.Size = new System.Drawing.Size(216, 22);
        highlightContextMenuItem.Text = "&Highlight Item";
        highlightContextMenuItem.Click += HighlightToolStripMenuItem_Click;
        // 
        // toolStripSeparator36
        // 
        toolStripSeparator36.Name = "toolStripSeparator36";
        toolStripSeparator36.Size = new System.Drawing.Size(213, 6);
        // 
        // highlightColorContextMenuItem
        // 
        highlightColorContextMenuItem.Image = Resources.Color16;
        highlightColorContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        highlightColorContextMenuItem.Name = "highlightColorContextMenuItem";
        highlightColorContextMenuItem.Size = new System.Drawing.Size(216, 22);
        highlightColorContextMenuItem.Text = "Highlight &Color ...";
        highlightColorContextMenuItem.Click += HighlightColorContextMenuItem_Click;
        // 
        // bookmarksViewer
        // 
        bookmarksViewer.ContextMenuStrip = contextMenuBookmarks;
        bookmarksViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        bookmarksViewer.Font = new System.Drawing.Font("Segoe UI", 10F);
        bookmarksViewer.HideSelection = false;
        bookmarksViewer.LabelEdit = true;
        bookmarksViewer.Location = new System.Drawing.Point(0, 26);
        bookmarksViewer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        bookmarksViewer.Name = "bookmarksViewer";
        bookmarksViewer.PdfViewer = pdfViewer;
        bookmarksViewer.ShowNodeToolTips = true;
        bookmarksViewer.Size = new System.Drawing.Size(520, 828);
        bookmarksViewer.TabIndex = 5;
        bookmarksViewer.Visible = false;
        bookmarksViewer.BeforeLabelEdit += BookmarksViewer_BeforeLabelEdit;
        bookmarksViewer.AfterLabelEdit += BookmarksViewer_AfterLabelEdit;
        bookmarksViewer.AfterCollapse += BookmarksViewer_AfterCollapse;
        bookmarksViewer.AfterExpand += BookmarksViewer_AfterExpand;
        bookmarksViewer.BeforeSelect += BookmarksViewer_BeforeSelect;
        bookmarksViewer.AfterSelect += BookmarksViewer_AfterSelect;
        bookmarksViewer.NodeMouseClick += BookmarksViewer_NodeMouseClick;
        bookmarksViewer.VisibleChanged += BookmarksViewer_VisibleChanged;
        bookmarksViewer.KeyUp += BookmarksViewer_KeyUp;
        // 
        // contextMenuBookmarks
        // 
        contextMenuBookmarks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { expandBookmarksToolStripMenuItem, toolStripSeparator42, moveUpBookmarkMenuItem, moveDnBookmarkMenuItem, toolStripSeparator43, deleteThisBookmarkToolStripMenuItem, deleteAllBookmarksToolStripMenuItem, toolStripSeparator3, editBookmarkNodeToolStripMenuItem, addNewRootNodeMenuItem, toolStripSeparator44, adjustBookmarkDestMenuItem, deleteDestinationToolStripMenuItem });
        contextMenuBookmarks.Name = "contextMenuBookmarks";
        contextMenuBookmarks.Size = new System.Drawing.Size(249, 248);
        contextMenuBookmarks.Opening += ContextMenuBookmarks_Opening;
        // 
        // expandBookmarksToolStripMenuItem
        // 
        expandBookmarksToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("expandBookmarksToolStripMenuItem.Image");
        expandBookmarksToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        expandBookmarksToolStripMenuItem.Name = "expandBookmarksToolStripMenuItem";
        expandBookmarksToolStripMenuItem.ShortcutKeyDisplayString = "F4";
        expandBookmarksToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
        expandBookmarksToolStripMenuItem.Text = "&Expand All";
        expandBookmarksToolStripMenuItem.Click += ExpandBookmarksToolStripMenuItem_Click;
        // 
        // toolStripSeparator42
        // 
        toolStripSeparator42.Name = "toolStripSeparator42";
        toolStripSeparator42.Size = new System.Drawing.Size(245, 6);
        // 
        // moveUpBookmarkMenuItem
        // 
        moveUpBookmarkMenuItem.Image = Resources.moveup16;
        moveUpBookmarkMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        moveUpBookmarkMenuItem.Name = "moveUpBookmarkMenuItem";
        moveUpBookmarkMenuItem.ShortcutKeyDisplayString = "Alt+Up";
        moveUpBookmarkMenuItem.Size = new System.Drawing.Size(248, 22);
        moveUpBookmarkMenuItem.Text = "Move &Up";
        moveUpBookmarkMenuItem.Click += MoveUpBookmarkToolStripMenuItem_Click;
        // 
        // moveDnBookmarkMenuItem
        // 
        moveDnBookmarkMenuItem.Image = Resources.movedn16;
        moveDnBookmarkMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        moveDnBookmarkMenuItem.Name = "moveDnBookmarkMenuItem";
        moveDnBookmarkMenuItem.ShortcutKeyDisplayString = "Alt+Down";
        moveDnBookmarkMenuItem.Size = new System.Drawing.Size(248, 22);
        moveDnBookmarkMenuItem.Text = "Move &Down";
        moveDnBookmarkMenuItem.Click += MoveDnBookmarkToolStripMenuItem_Click;
        // 
        // toolStripSeparator43
        // 
        toolStripSeparator43.Name = "toolStripSeparator43";
        toolStripSeparator43.Size = new System.Drawing.Size(245, 6);
        // 
        // deleteThisBookmarkToolStripMenuItem
        // 
        deleteThisBookmarkToolStripMenuItem.Image = Resources.Delete16;
        deleteThisBookmarkToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        deleteThisBookmarkToolStripMenuItem.Name = "deleteThisBookmarkToolStripMenuItem";
        deleteThisBookmarkToolStripMenuItem.ShortcutKeyDisplayString = "Del";
        deleteThisBookmarkToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
        deleteThisBookmarkToolStripMenuItem.Text = "&Delete Selected";
        deleteThisBookmarkToolStripMenuItem.Click += DeleteThisBookmarkToolStripMenuItem_Click;
        // 
        // deleteAllBookmarksToolStripMenuItem
        // 
        deleteAllBookmarksToolStripMenuItem.Image = Resources.DeleteAll;
        deleteAllBookmarksToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        deleteAllBookmarksToolStripMenuItem.Name = "deleteAllBookmarksToolStripMenuItem";
        deleteAllBookmarksToolStripMenuItem.ShortcutKeyDisplayString = "Shift+Del";
        deleteAllBookmarksToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
        deleteAllBookmarksToolStripMenuItem.Text = "Delete &All";
        deleteAllBookmarksToolStripMenuItem.Click += DeleteAllBookmarksToolStripMenuItem_Click;
        // 
        // toolStripSeparator3
        // 
        toolStripSeparator3.Name = "toolStripSeparator3";
        toolStripSeparator3.Size = new System.Drawing.Size(245, 6);
        // 
        // editBookmarkNodeToolStripMenuItem
        // 
        editBookmarkNodeToolStripMenuItem.Image = Resources.TextBox16;
        editBookmarkNodeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        editBookmarkNodeToolStripMenuItem.Name = "editBookmarkNodeToolStripMenuItem";
        editBookmarkNodeToolStripMenuItem.ShortcutKeyDisplayString = "F2";
        editBookmarkNodeToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
        editBookmarkNodeToolStripMenuItem.Text = "Edit &Selected";
        editBookmarkNodeToolStripMenuItem.Click += EditBookmarkNodeToolStripMenuItem_Click;
        // 
        // addNewRootNodeMenuItem
        // 
        addNewRootNodeMenuItem.Image = Resources.PageNew16;
        addNewRootNodeMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        addNewRootNodeMenuItem.Name = "addNewRootNodeMenuItem";
        addNewRootNodeMenuItem.ShortcutKeyDisplayString = "Ins";
        addNewRootNodeMenuItem.Size = new System.Drawing.Size(248, 22);
        addNewRootNodeMenuItem.Text = "Add &New";
        addNewRootNodeMenuItem.Click += AddNewRootNodeMenuItem_Click;
        // 
        // toolStripSeparator44
        // 
        toolStripSeparator44.Name = "toolStripSeparator44";
        toolStripSeparator44.Size = new System.Drawing.Size(245, 6);
        // 
        // adjustBookmarkDestMenuItem
        // 
        adjustBookmarkDestMenuItem.Image = Resources.PageHeight16;
        adjustBookmarkDestMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        adjustBookmarkDestMenuItem.Name = "adjustBookmarkDestMenuItem";
        adjustBookmarkDestMenuItem.ShortcutKeyDisplayString = "Alt+Enter";
        adjustBookmarkDestMenuItem.Size = new System.Drawing.Size(248, 22);
        adjustBookmarkDestMenuItem.Text = "Set Destination &Page…";
        adjustBookmarkDestMenuItem.Click += AdjustBookmarkDestMenuItem_Click;
        // 
        // deleteDestinationToolStripMenuItem
        // 
        deleteDestinationToolStripMenuItem.Image = Resources.PageDelete16;
        deleteDestinationToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        deleteDestinationToolStripMenuItem.Name = "deleteDestinationToolStripMenuItem";
        deleteDestinationToolStripMenuItem.ShortcutKeyDisplayString = "Alt+Del";
        deleteDestinationToolStripMenuItem.Size = new System.Drawing.Size(248, 22);
        deleteDestinationToolStripMenuItem.Text = "Dele&te Destination";
        deleteDestinationToolStripMenuItem.Click += DeleteDestinationToolStripMenuItem_Click;
        // 
        // pdfViewer
        // 
        pdfViewer.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        pdfViewer.ContextMenuStrip = contextMenuPdfViewer;
        pdfViewer.CurrentIndex = -1;
        pdfViewer.CurrentPageHighlightColor = System.Drawing.Color.FromArgb(72, 224, 255, 255);
        pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
        pdfViewer.Document = null;
        pdfViewer.Font = new System.Drawing.Font("Segoe UI", 9F);
        pdfViewer.FormHighlightColor = System.Drawing.Color.FromArgb(72, 221, 228, 255);
        pdfViewer.FormsBlendMode = Patagames.Pdf.Enums.BlendTypes.FXDIB_BLEND_MULTIPLY;
        pdfViewer.LoadingIconText = "Loading...";
        pdfViewer.Location = new System.Drawing.Point(0, 0);
        pdfViewer.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        pdfViewer.MouseMode = Patagames.Pdf.Net.Controls.WinForms.MouseModes.Default;
        pdfViewer.Name = "pdfViewer";
        pdfViewer.OptimizedLoadThreshold = 1000;
        pdfViewer.Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
        pdfViewer.PageAlign = System.Drawing.ContentAlignment.MiddleCenter;
        pdfViewer.PageAutoDispose = true;
        pdfViewer.PageBackColor = System.Drawing.Color.White;
        pdfViewer.PageBorderColor = System.Drawing.Color.Black;
        pdfViewer.PageMargin = new System.Windows.Forms.Padding(10);
        pdfViewer.PageSeparatorColor = System.Drawing.Color.Gray;
        pdfViewer.RenderFlags = Patagames.Pdf.Enums.RenderFlags.FPDF_LCD_TEXT | Patagames.Pdf.Enums.RenderFlags.FPDF_NO_CATCH;
        pdfViewer.ShowCurrentPageHighlight = true;
        pdfViewer.ShowLoadingIcon = true;
        pdfViewer.ShowPageSeparator = true;
        pdfViewer.Size = new System.Drawing.Size(840, 854);
        pdfViewer.SizeMode = Patagames.Pdf.Net.Controls.WinForms.SizeModes.FitToWidth;
        pdfViewer.TabIndex = 1;
        pdfViewer.TextSelectColor = System.Drawing.Color.FromArgb(173, 214, 255);
        pdfViewer.TilesCount = 2;
        pdfViewer.UseProgressiveRender = true;
        pdfViewer.ViewMode = Patagames.Pdf.Net.Controls.WinForms.ViewModes.Vertical;
        pdfViewer.Visible = false;
        pdfViewer.Zoom = 1F;
        pdfViewer.DocumentLoaded += PdfViewer_DocumentLoaded;
        pdfViewer.DocumentClosing += PdfViewer_DocumentClosing;
        pdfViewer.DocumentClosed += PdfViewer_DocumentClosed;
        pdfViewer.SizeModeChanged += PdfViewer_SizeModeChanged;
        pdfViewer.ZoomChanged += PdfViewer_ZoomChanged;
        pdfViewer.ViewModeChanged += PdfViewer_ViewModeChanged;
        pdfViewer.CurrentPageChanged += PdfViewer_CurrentPageChanged;
        pdfViewer.BeforeLinkClicked += PdfViewer_BeforeLinkClicked;
        pdfViewer.AfterLinkClicked += PdfViewer_AfterLinkClicked;
        pdfViewer.ClientSizeChanged += PdfViewer_ClientSizeChanged;
        pdfViewer.Paint += PdfViewer_Paint;
        pdfViewer.KeyDown += PdfViewer_KeyDown;
        pdfViewer.KeyUp += PdfViewer_KeyUp;
        pdfViewer.MouseClick += PdfViewer_MouseClick;
        pdfViewer.MouseDoubleClick += PdfViewer_MouseDoubleClick;
        pdfViewer.MouseDown += PdfViewer_MouseDown;
        pdfViewer.MouseMove += PdfViewer_MouseMove;
        pdfViewer.MouseUp += PdfViewer_MouseUp;
        // 
        // contextMenuPdfViewer
        // 
        contextMenuPdfViewer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { imageCopyMenuItem, imageSaveMenuItem, kopierenContextMenuItem, allesAuswählenContextMenuItem, tSS1, hervorhebenContextMenuItem, strikeoutContextMenuItem, freetextContextMenuItem, commentContextMenuItem, removeHighlightContextMenuItem, removeStrikeoutContextMenuItem, removeFreetextContextMenuItem, removeCommentContextMenuItem, propSep, annotPropertiesContextMenuItem, tSS2, separatorAfterTargetsContextMenu, addFavoriteContextMenuItem, delFavoriteContextMenuItem, tSS4, targetAddContextMenuItem, targetDelContextMenuItem });
        contextMenuPdfViewer.Name = "contextMenuStrip";
        contextMenuPdfViewer.Size = new System.Drawing.Size(238, 408);
        contextMenuPdfViewer.Closed += ContextMenuPdfViewer_Closed;
        contextMenuPdfViewer.Closing += ContextMenuPdfViewer_Closing;
        contextMenuPdfViewer.Opening += ContextMenuPdfViewer_Opening;
        // 
        // imageCopyMenuItem
        // 
        imageCopyMenuItem.Image = Resources.Clipboard16;
        imageCopyMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
        imageCopyMenuItem.Name = "imageCopyMenuItem";
        imageCopyMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
        imageCopyMenuItem.Size = new System.Drawing.Size(237, 22);
        imageCopyMenuItem.Text = "Copy Image";
        imageCopyMenuItem.Click += ImageCopyContextMenuItem_Click;
        // 
        // imageSaveMenuItem
        // 
        imageSaveMenuItem.Image = Resources.Save16;
        imageSaveMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        imageSaveMenuItem.Name = "imageSaveMenuItem";
        imageSaveMenuItem.Size = new System.Drawing.Size(237, 22);
        imageSaveMenuItem.Text = "Save Image As...";
        imageSaveMenuItem.Click += ImageSaveContextMenuItem_Click;
        // 
        // kopierenContextMenuItem
        // 
        kopierenContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("kopierenContextMenuItem.Image");
        kopierenContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        kopierenContextMenuItem.Name = "kopierenContextMenuItem";
        kopierenContextMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
        kopierenContextMenuItem.Size = new System.Drawing.Size(237, 22);
        kopierenContextMenuItem.Text = "Copy";
        kopierenContextMenuItem.Click += KopierenContextMenuItem_Click;
        // 
        // allesAuswählenContextMenuItem
        // 
        allesAuswählenContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("allesAuswählenContextMenuItem.Image");
        allesAuswählenContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        allesAuswählenContextMenuItem.Name = "allesAuswählenContextMenuItem";
        allesAuswählenContextMenuItem.ShortcutKeyDisplayString = "Ctrl+A";
        allesAuswählenContextMenuItem.Size = new System.Drawing.Size(237, 22);
        allesAuswählenContextMenuItem.Text = "Select All";
        allesAuswählenContextMenuItem.Click += AllesAuswählenContextMenuItem_Click;
        // 
        // tSS1
        // 
        tSS1.Name = "tSS1";
        tSS1.Size = new System.Drawing.Size(234, 6);
        // 
        // hervorhebenContextMenuItem
        // 
        hervorhebenContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("hervorhebenContextMenuItem.Image");
        hervorhebenContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        hervorhebenContextMenuItem.Name = "hervorhebenContextMenuItem";
        hervorhebenContextMenuItem.ShortcutKeyDisplayString = "Ctrl+H";
        hervorhebenContextMenuItem.Size = new System.Drawing.Size(237, 22);
        hervorhebenContextMenuItem.Text = "Highlight Text";
        hervorhebenContextMenuItem.Click += HervorhebenContextMenuItem_Click;
        // 
        // strikeoutContextMenuItem
        // 
        strikeoutContextMenuItem.Image = Resources.strikeThrough16;
        strikeoutContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        strikeoutContextMenuItem.Name = "strikeoutContextMenuItem";
        strikeoutContextMenuItem.ShortcutKeyDisplayString = "Ctrl+I";
        strikeoutContextMenuItem.Size = new System.Drawing.Size(237, 22);
        strikeoutContextMenuItem.Text = "Strikeout Text";
        strikeoutContextMenuItem.Click += StrikeoutContextMenuItem_Click;
        // 
        // freetextContextMenuItem
        // 
        freetextContextMenuItem.Image = Resources.TextBox16;
        freetextContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        freetextContextMenuItem.Name = "freetextContextMenuItem";
        freetextContextMenuItem.Size = new System.Drawing.Size(237, 22);
        freetextContextMenuItem.Text = "Add TextBox";
        freetextContextMenuItem.Click += FreetextContextMenuItem_Click;
        // 
        // commentContextMenuItem
        // 
        commentContextMenuItem.Image = Resources.Note16;
        commentContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        commentContextMenuItem.Name = "commentContextMenuItem";
        commentContextMenuItem.Size = new System.Drawing.Size(237, 22);
        commentContextMenuItem.Text = "Add StickyNote";
        commentContextMenuItem.Click += CommentContextMenuItem_Click;
        // 
        // removeHighlightContextMenuItem
        // 
        removeHighlightContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("removeHighlightContextMenuItem.Image");
        removeHighlightContextMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        removeHighlightContextMenuItem.Name = "removeHighlightContextMenuItem";
        removeHighlightContextMenuItem.Size = new System.Drawing.Size(237, 22);
        removeHighlightContextMenuItem.Text = "Remove Highlight";
        removeHighlightContextMenuItem.Click += RemoveHighlightContextMenuItem_Click;
        // 
        // removeStrikeoutContextMenuItem
        // 
        removeStrikeoutContextMenuItem.Image = Resources.strikeRemove16;
        removeStrikeoutContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        removeStrikeoutContextMenuItem.Name = "removeStrikeoutContextMenuItem";
        removeStrikeoutContextMenuItem.Size = new System.Drawing.Size(237, 22);
        removeStrikeoutContextMenuItem.Text = "Remove Strikeout";
        removeStrikeoutContextMenuItem.Click += RemoveStrikeoutContextMenuItem_Click;
        // 
        // removeFreetextContextMenuItem
        // 
        removeFreetextContextMenuItem.Image = Resources.Delete16;
        removeFreetextContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        removeFreetextContextMenuItem.Name = "removeFreetextContextMenuItem";
        removeFreetextContextMenuItem.Size = new System.Drawing.Size(237, 22);
        removeFreetextContextMenuItem.Text = "Remove Text Box";
        removeFreetextContextMenuItem.Click += RemoveFreetextContextMenuItem_Click;
        // 
        // removeCommentContextMenuItem
        // 
        removeCommentContextMenuItem.Image = Resources.UnComment16;
        removeCommentContextMenuItem.Name = "removeCommentContextMenuItem";
        removeCommentContextMenuItem.Size = new System.Drawing.Size(237, 22);
        removeCommentContextMenuItem.Text = "Remove Sticky Note";
        removeCommentContextMenuItem.Click += RemoveCommentContextMenuItem_Click;
        // 
        // propSep
        // 
        propSep.Name = "propSep";
        propSep.Size = new System.Drawing.Size(234, 6);
        // 
        // annotPropertiesContextMenuItem
        // 
        annotPropertiesContextMenuItem.Image = Resources.Summary16;
        annotPropertiesContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        annotPropertiesContextMenuItem.Name = "annotPropertiesContextMenuItem";
        annotPropertiesContextMenuItem.Size = new System.Drawing.Size(237, 22);
        annotPropertiesContextMenuItem.Text = "Properties";
        annotPropertiesContextMenuItem.Click += AnnotPropertiesContextMenuItem_Click;
        // 
        // tSS2
        // 
        tSS2.Name = "tSS2";
        tSS2.Size = new System.Drawing.Size(234, 6);
        // 
        // separatorAfterTargetsContextMenu
        // 
        separatorAfterTargetsContextMenu.Name = "separatorAfterTargetsContextMenu";
        separatorAfterTargetsContextMenu.Size = new System.Drawing.Size(234, 6);
        // 
        // addFavoriteContextMenuItem
        // 
        addFavoriteContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("addFavoriteContextMenuItem.Image");
        addFavoriteContextMenuItem.Name = "addFavoriteContextMenuItem";
        addFavoriteContextMenuItem.ShortcutKeyDisplayString = "Ctrl+J";
        addFavoriteContextMenuItem.Size = new System.Drawing.Size(237, 22);
        addFavoriteContextMenuItem.Text = "Add to Favorites";
        addFavoriteContextMenuItem.Click += AddFavoriteToolStripMenuItem_Click;
        // 
        // delFavoriteContextMenuItem
        // 
        delFavoriteContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("delFavoriteContextMenuItem.Image");
        delFavoriteContextMenuItem.Name = "delFavoriteContextMenuItem";
        delFavoriteContextMenuItem.ShortcutKeyDisplayString = "Ctrl+R";
        delFavoriteContextMenuItem.Size = new System.Drawing.Size(237, 22);
        delFavoriteContextMenuItem.Text = "Remove from Favorites";
        delFavoriteContextMenuItem.Visible = false;
        delFavoriteContextMenuItem.Click += RemoveFavoriteToolStripMenuItem_Click;
        // 
        // tSS4
        // 
        tSS4.Name = "tSS4";
        tSS4.Size = new System.Drawing.Size(234, 6);
        // 
        // targetAddContextMenuItem
        // 
        targetAddContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("targetAddContextMenuItem.Image");
        targetAddContextMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        targetAddContextMenuItem.Name = "targetAddContextMenuItem";
        targetAddContextMenuItem.ShortcutKeyDisplayString = "Ctrl+T";
        targetAddContextMenuItem.Size = new System.Drawing.Size(237, 22);
        targetAddContextMenuItem.Text = "Add New Target";
        targetAddContextMenuItem.Click += NeuenZielordnerAnlegenContextMenuItem_Click;
        // 
        // targetDelContextMenuItem
        // 
        targetDelContextMenuItem.Image = (System.Drawing.Image)resources.GetObject("targetDelContextMenuItem.Image");
        targetDelContextMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        targetDelContextMenuItem.Name = "targetDelContextMenuItem";
        targetDelContextMenuItem.ShortcutKeyDisplayString = "Ctrl+L";
        targetDelContextMenuItem.Size = new System.Drawing.Size(237, 22);
        targetDelContextMenuItem.Text = "Remove Target";
        targetDelContextMenuItem.Click += ZielordnerlöschenContextMenuItem_Click;
        // 
        // toolStripSidebar
        // 
        toolStripSidebar.ContextMenuStrip = contextMenuStripSidebar;
        toolStripSidebar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsBookmarkButton, toolStripSeparator16, tsThumbnailButton, toolStripSeparator34, tsButtonFavorites, tsButtonCloseSidebar, tsLastSeparator, tsbBookmarksExpand, tsbBookmarksCollapse, tsbThumbailsEnlarge, tsbThumbnailsReduce, tsbFavoriteHighlight, tsbFavoritesRemove, tsCloseSeparator });
        toolStripSidebar.Location = new System.Drawing.Point(0, 0);
        toolStripSidebar.Name = "toolStripSidebar";
        toolStripSidebar.Size = new System.Drawing.Size(520, 26);
        toolStripSidebar.TabIndex = 0;
        toolStripSidebar.Text = "toolStrip1";
        // 
        // contextMenuStripSidebar
        // 
        contextMenuStripSidebar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { contextMenuItemSidebarWidth });
        contextMenuStripSidebar.Name = "contextMenuThumbnails";
        contextMenuStripSidebar.Size = new System.Drawing.Size(221, 26);
        // 
        // contextMenuItemSidebarWidth
        // 
        contextMenuItemSidebarWidth.Image = Resources.Thumbs16;
        contextMenuItemSidebarWidth.ImageTransparentColor = System.Drawing.Color.White;
        contextMenuItemSidebarWidth.Name = "contextMenuItemSidebarWidth";
        contextMenuItemSidebarWidth.ShortcutKeyDisplayString = "Shift+Ctrl+B";
        contextMenuItemSidebarWidth.Size = new System.Drawing.Size(220, 22);
        contextMenuItemSidebarWidth.Text = "Default Width";
        contextMenuItemSidebarWidth.Click += ContextMenuItemSidebarWidth_Click;
        // 
        // tsBookmarkButton
        // 
        tsBookmarkButton.Enabled = false;
        tsBookmarkButton.Font = new System.Drawing.Font("Segoe UI", 10F);
        tsBookmarkButton.Image = (System.Drawing.Image)resources.GetObject("tsBookmarkButton.Image");
        tsBookmarkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsBookmarkButton.Name = "tsBookmarkButton";
        tsBookmarkButton.Size = new System.Drawing.Size(97, 23);
        tsBookmarkButton.Text = "Bookmarks";
        tsBookmarkButton.ToolTipText = "Alt+F10";
        tsBookmarkButton.Click += TsBookmarkButton_Click;
        // 
        // toolStripSeparator16
        // 
        toolStripSeparator16.Name = "toolStripSeparator16";
        toolStripSeparator16.Size = new System.Drawing.Size(6, 26);
        // 
        // tsThumbnailButton
        // 
        tsThumbnailButton.Enabled = false;
        tsThumbnailButton.Font = new System.Drawing.Font("Segoe UI", 10F);
        tsThumbnailButton.Image = (System.Drawing.Image)resources.GetObject("tsThumbnailButton.Image");
        tsThumbnailButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsThumbnailButton.Name = "tsThumbnailButton";
        tsThumbnailButton.Size = new System.Drawing.Size(99, 23);
        tsThumbnailButton.Text = "Thumbnails";
        tsThumbnailButton.ToolTipText = "Strg+F10";
        tsThumbnailButton.Click += TsThumbnailButton_Click;
        // 
        // toolStripSeparator34
        // 
        toolStripSeparator34.Name = "toolStripSeparator34";
        toolStripSeparator34.Size = new System.Drawing.Size(6, 26);
        // 
        // tsButtonFavorites
        // 
        tsButtonFavorites.Font = new System.Drawing.Font("Segoe UI", 10F);
        tsButtonFavorites.Image = (System.Drawing.Image)resources.GetObject("tsButtonFavorites.Image");
        tsButtonFavorites.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsButtonFavorites.Name = "tsButtonFavorites";
        tsButtonFavorites.Size = new System.Drawing.Size(84, 23);
        tsButtonFavorites.Text = "Favorites";
        tsButtonFavorites.ToolTipText = "Shift+F10";
        tsButtonFavorites.Click += TsButtonFavorites_Click;
        // 
        // tsButtonCloseSidebar
        // 
        tsButtonCloseSidebar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        tsButtonCloseSidebar.AutoSize = false;
        tsButtonCloseSidebar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        tsButtonCloseSidebar.Font = new System.Drawing.Font("Segoe UI", 10F);
        tsButtonCloseSidebar.Name = "tsButtonCloseSidebar";
        tsButtonCloseSidebar.Size = new System.Drawing.Size(22, 22);
        tsButtonCloseSidebar.Text = "❌";
        tsButtonCloseSidebar.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        tsButtonCloseSidebar.ToolTipText = "Close";
        tsButtonCloseSidebar.Click += TsButtonClose_Click;
        // 
        // tsLastSeparator
        // 
        tsLastSeparator.Name = "tsLastSeparator";
        tsLastSeparator.Size = new System.Drawing.Size(6, 26);
        // 
        // tsbBookmarksExpand
        // 
        tsbBookmarksExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbBookmarksExpand.Image = (System.Drawing.Image)resources.GetObject("tsbBookmarksExpand.Image");
        tsbBookmarksExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbBookmarksExpand.Name = "tsbBookmarksExpand";
        tsbBookmarksExpand.Size = new System.Drawing.Size(23, 23);
        tsbBookmarksExpand.ToolTipText = "Expand All";
        tsbBookmarksExpand.Visible = false;
        tsbBookmarksExpand.Click += ExpandBookmarksToolStripMenuItem_Click;
        // 
        // tsbBookmarksCollapse
        // 
        tsbBookmarksCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbBookmarksCollapse.Enabled = false;
        tsbBookmarksCollapse.Image = (System.Drawing.Image)resources.GetObject("tsbBookmarksCollapse.Image");
        tsbBookmarksCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbBookmarksCollapse.Name = "tsbBookmarksCollapse";
        tsbBookmarksCollapse.Size = new System.Drawing.Size(23, 23);
        tsbBookmarksCollapse.ToolTipText = "Collapse All";
        tsbBookmarksCollapse.Visible = false;
        tsbBookmarksCollapse.Click += ExpandBookmarksToolStripMenuItem_Click;
        // 
        // tsbThumbailsEnlarge
        // 
        tsbThumbailsEnlarge.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbThumbailsEnlarge.Image = (System.Drawing.Image)resources.GetObject("tsbThumbailsEnlarge.Image");
        tsbThumbailsEnlarge.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbThumbailsEnlarge.Name = "tsbThumbailsEnlarge";
        tsbThumbailsEnlarge.Size = new System.Drawing.Size(23, 23);
        tsbThumbailsEnlarge.ToolTipText = "Enlarge Page Thumbnails";
        tsbThumbailsEnlarge.Visible = false;
        tsbThumbailsEnlarge.Click += EnlargeToolStripMenuItem_Click;
        // 
        // tsbThumbnailsReduce
        // 
        tsbThumbnailsReduce.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbThumbnailsReduce.Image = (System.Drawing.Image)resources.GetObject("tsbThumbnailsReduce.Image");
        tsbThumbnailsReduce.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbThumbnailsReduce.Name = "tsbThumbnailsReduce";
        tsbThumbnailsReduce.Size = new System.Drawing.Size(23, 23);
        tsbThumbnailsReduce.ToolTipText = "Reduce Page Thumbnails";
        tsbThumbnailsReduce.Visible = false;
        tsbThumbnailsReduce.Click += ReduceToolStripMenuItem_Click;
        // 
        // tsbFavoriteHighlight
        // 
        tsbFavoriteHighlight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbFavoriteHighlight.Image = (System.Drawing.Image)resources.GetObject("tsbFavoriteHighlight.Image");
        tsbFavoriteHighlight.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbFavoriteHighlight.Name = "tsbFavoriteHighlight";
        tsbFavoriteHighlight.Size = new System.Drawing.Size(23, 23);
        tsbFavoriteHighlight.ToolTipText = "Highlight Favorite";
        tsbFavoriteHighlight.Visible = false;
        tsbFavoriteHighlight.Click += HighlightToolStripMenuItem_Click;
        // 
        // tsbFavoritesRemove
        // 
        tsbFavoritesRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        tsbFavoritesRemove.Image = (System.Drawing.Image)resources.GetObject("tsbFavoritesRemove.Image");
        tsbFavoritesRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
        tsbFavoritesRemove.Name = "tsbFavoritesRemove";
        tsbFavoritesRemove.Size = new System.Drawing.Size(23, 23);
        tsbFavoritesRemove.ToolTipText = "Remove Favorite";
        tsbFavoritesRemove.Visible = false;
        tsbFavoritesRemove.Click += RemoveToolStripMenuItem_Click;
        // 
        // tsCloseSeparator
        // 
        tsCloseSeparator.Name = "tsCloseSeparator";
        tsCloseSeparator.Size = new System.Drawing.Size(6, 26);
        // 
        // startListView
        // 
        startListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { ColumnHeader1, ColumnHeader2, ColumnHeader3 });
        startListView.ContextMenuStrip = contextMenuStartLV;
        startListView.Dock = System.Windows.Forms.DockStyle.Fill;
        startListView.Font = new System.Drawing.Font("Segoe UI", 11F);
        startListView.FullRowSelect = true;
        startListView.Location = new System.Drawing.Point(0, 40);
        startListView.Margin = new System.Windows.Forms.Padding(30, 3, 3, 3);
        startListView.Name = "startListView";
        startListView.Size = new System.Drawing.Size(840, 764);
        startListView.SmallImageList = imageListSmall;
        startListView.TabIndex = 3;
        startListView.UseCompatibleStateImageBehavior = false;
        startListView.View = System.Windows.Forms.View.Details;
        startListView.Visible = false;
        startListView.ColumnClick += StartListView_ColumnClick;
        startListView.KeyDown += StartListView_KeyDown;
        startListView.MouseDoubleClick += StartListView_MouseDoubleClick;
        startListView.Resize += StartListView_Resize;
        // 
        // ColumnHeader1
        // 
        ColumnHeader1.Text = "Name";
        ColumnHeader1.Width = 600;
        // 
        // ColumnHeader2
        // 
        ColumnHeader2.Text = "Size (KB)";
        ColumnHeader2.Width = 80;
        // 
        // ColumnHeader3
        // 
        ColumnHeader3.Text = "Date Viewed";
        ColumnHeader3.Width = 120;
        // 
        // contextMenuStartLV
        // 
        contextMenuStartLV.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { openStartListviewMenuItem });
        contextMenuStartLV.Name = "contextMenuStartLV";
        contextMenuStartLV.Size = new System.Drawing.Size(104, 26);
        contextMenuStartLV.Opening += ContextMenuStartLV_Opening;
        // 
        // openStartListviewMenuItem
        // 
        openStartListviewMenuItem.Image = Resources.OpenFile16;
        openStartListviewMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        openStartListviewMenuItem.Name = "openStartListviewMenuItem";
        openStartListviewMenuItem.Size = new System.Drawing.Size(103, 22);
        openStartListviewMenuItem.Text = "Open";
        openStartListviewMenuItem.Click += OpenStartListviewMenuItem_Click;
        // 
        // imageListSmall
        // 
        imageListSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
        imageListSmall.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListSmall.ImageStream");
        imageListSmall.TransparentColor = System.Drawing.Color.Black;
        imageListSmall.Images.SetKeyName(0, "pdffile24.bmp");
        // 
        // startBottomPanel
        // 
        startBottomPanel.BackColor = System.Drawing.SystemColors.ControlLight;
        startBottomPanel.Controls.Add(startBottomLinkLabel);
        startBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        startBottomPanel.Location = new System.Drawing.Point(0, 804);
        startBottomPanel.Name = "startBottomPanel";
        startBottomPanel.Size = new System.Drawing.Size(840, 50);
        startBottomPanel.TabIndex = 5;
        startBottomPanel.Visible = false;
        // 
        // startBottomLinkLabel
        // 
        startBottomLinkLabel.AutoSize = true;
        startBottomLinkLabel.Font = new System.Drawing.Font("Segoe UI", 11F);
        startBottomLinkLabel.Location = new System.Drawing.Point(38, 13);
        startBottomLinkLabel.Name = "startBottomLinkLabel";
        startBottomLinkLabel.Size = new System.Drawing.Size(125, 20);
        startBottomLinkLabel.TabIndex = 0;
        startBottomLinkLabel.TabStop = true;
        startBottomLinkLabel.Text = "Clear Recent Files";
        startBottomLinkLabel.LinkClicked += StartBottomLinkLabel_LinkClicked;
        // 
        // startTopPanel
        // 
        startTopPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
        startTopPanel.Controls.Add(startPictureBox);
        startTopPanel.Controls.Add(startSearchTextBox);
        startTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
        startTopPanel.Location = new System.Drawing.Point(0, 0);
        startTopPanel.Name = "startTopPanel";
        startTopPanel.Size = new System.Drawing.Size(840, 40);
        startTopPanel.TabIndex = 4;
        startTopPanel.Visible = false;
        startTopPanel.Paint += StartTopPanel_Paint;
        // 
        // startPictureBox
        // 
        startPictureBox.Image = Resources.search;
        startPictureBox.Location = new System.Drawing.Point(8, 9);
        startPictureBox.Name = "startPictureBox";
        startPictureBox.Size = new System.Drawing.Size(24, 24);
        startPictureBox.TabIndex = 3;
        startPictureBox.TabStop = false;
        startPictureBox.Click += StartPictureBox_Click;
        // 
        // startSearchTextBox
        // 
        startSearchTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        startSearchTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
        startSearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        startSearchTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
        startSearchTextBox.Font = new System.Drawing.Font("Segoe UI", 11F);
        startSearchTextBox.Location = new System.Drawing.Point(38, 11);
        startSearchTextBox.Name = "startSearchTextBox";
        startSearchTextBox.PlaceholderText = " Search";
        startSearchTextBox.Size = new System.Drawing.Size(790, 20);
        startSearchTextBox.TabIndex = 2;
        startSearchTextBox.TextChanged += StartSearchTextBox_TextChanged;
        startSearchTextBox.Enter += StartSearchTextBox_Enter;
        startSearchTextBox.KeyDown += StartSearchTextBox_KeyDown;
        startSearchTextBox.Leave += StartSearchTextBox_Leave;
        // 
        // pdfToolStripSearch
        // 
        pdfToolStripSearch.ActiveRecordColor = System.Drawing.Color.GreenYellow;
        pdfToolStripSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        pdfToolStripSearch.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        pdfToolStripSearch.CurrentRecord = 0;
        pdfToolStripSearch.Dock = System.Windows.Forms.DockStyle.None;
        pdfToolStripSearch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        pdfToolStripSearch.HighlightColor = System.Drawing.Color.Yellow;
        pdfToolStripSearch.Location = new System.Drawing.Point(-543, 0);
        pdfToolStripSearch.Name = "pdfToolStripSearch";
        pdfToolStripSearch.PdfViewer = pdfViewer;
        pdfToolStripSearch.SearchFlags = Patagames.Pdf.Enums.FindFlags.None;
        pdfToolStripSearch.SearchText = "";
        pdfToolStripSearch.Size = new System.Drawing.Size(260, 42);
        pdfToolStripSearch.TabIndex = 2;
        pdfToolStripSearch.Text = "Search";
        pdfToolStripSearch.Visible = false;
        // 
        // menuStrip
        // 
        menuStrip.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripPlaceholderMenuitem, mainMenu_file, mainMenu_destination, mainMenu_navigation, mainMenu_zoom, mainMenu_view, mainMenu_pages, mainMenu_favorites, mainMenu_programs, mainMenu_settings, mainMenu_help, topMostToolStripMenuItem, closeDocumentXToolStripMenuItem });
        menuStrip.Location = new System.Drawing.Point(0, 0);
        menuStrip.Name = "menuStrip";
        menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
        menuStrip.Size = new System.Drawing.Size(1367, 25);
        menuStrip.TabIndex = 0;
        menuStrip.Text = "menuStrip";
        menuStrip.MenuActivate += MenuStrip_MenuActivate;
        // 
        // toolStripPlaceholderMenuitem
        // 
        toolStripPlaceholderMenuitem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        toolStripPlaceholderMenuitem.Image = (System.Drawing.Image)resources.GetObject("toolStripPlaceholderMenuitem.Image");
        toolStripPlaceholderMenuitem.ImageTransparentColor = System.Drawing.Color.Black;
        toolStripPlaceholderMenuitem.Name = "toolStripPlaceholderMenuitem";
        toolStripPlaceholderMenuitem.Size = new System.Drawing.Size(28, 21);
        toolStripPlaceholderMenuitem.Text = "x";
        toolStripPlaceholderMenuitem.Click += ToolStripPlaceholderMenuitem_Click;
        toolStripPlaceholderMenuitem.MouseDown += ToolStripPlaceholderMenuitem_MouseDown;
        // 
        // mainMenu_file
        // 
        mainMenu_file.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        mainMenu_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { scannerMenuItem, openMenuItem, _nextOpenMenuItem, recentOpenMenuItem, toolStripSeparator20, _closeMenuItem, _saveMenuItem, _saveAsMenuItem, _moveMenuItem, _fileDeleteMenuItem, toolStripSeparator1, _optimizeMenuItem, _protectMenuItem, _desktopShortcutMenuItem, _propertiesMenuItem, _eMailMenuItem, toolStripSeparator9, _copyFilePathMenuItem, _renameMenuItem, toolStripSeparator8, _faxMenuItem, _printMenuItem, toolStripSeparator5, exitMenuItem });
        mainMenu_file.Name = "mainMenu_file";
        mainMenu_file.Size = new System.Drawing.Size(39, 21);
        mainMenu_file.Text = "&File";
        // 
        // scannerMenuItem
        // 
        scannerMenuItem.Image = Resources.scanner16;
        scannerMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        scannerMenuItem.Name = "scannerMenuItem";
        scannerMenuItem.ShortcutKeyDisplayString = "Ctrl+N";
        scannerMenuItem.Size = new System.Drawing.Size(281, 22);
        scannerMenuItem.Text = "&New from Scanner...";
        scannerMenuItem.Click += ScannerMenuItem_Click;
        // 
        // openMenuItem
        // 
        openMenuItem.Image = (System.Drawing.Image)resources.GetObject("openMenuItem.Image");
        openMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        openMenuItem.Name = "openMenuItem";
        openMenuItem.ShortcutKeyDisplayString = "Ctrl+O";
        openMenuItem.Size = new System.Drawing.Size(281, 22);
        openMenuItem.Text = "&Open...";
        openMenuItem.Click += ÖffnenToolStripMenuItem_Click;
        // 
        // _nextOpenMenuItem
        // 
        _nextOpenMenuItem.Enabled = false;
        _nextOpenMenuItem.Image = (System.Drawing.Image)resources.GetObject("_nextOpenMenuItem.Image");
        _nextOpenMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _nextOpenMenuItem.Name = "_nextOpenMenuItem";
        _nextOpenMenuItem.ShortcutKeyDisplayString = "F12/Ctrl+Enter";
        _nextOpenMenuItem.Size = new System.Drawing.Size(281, 22);
        _nextOpenMenuItem.Text = "Open &Next File";
        _nextOpenMenuItem.Click += NextPdfFileToolStripMenuItem_Click;
        // 
        // recentOpenMenuItem
        // 
        recentOpenMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { reopenFileRecentMenuItem, reopenClosedFileSeparator, viewAllRecentFilesSeparator, viewAllRecentMenuItem });
        recentOpenMenuItem.Image = Resources.recent16;
        recentOpenMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        recentOpenMenuItem.Name = "recentOpenMenuItem";
        recentOpenMenuItem.Size = new System.Drawing.Size(281, 22);
        recentOpenMenuItem.Text = "Open Recent Files";
        // 
        // reopenFileRecentMenuItem
        // 
        reopenFileRecentMenuItem.Image = Resources.reopen16;
        reopenFileRecentMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        reopenFileRecentMenuItem.Name = "reopenFileRecentMenuItem";
        reopenFileRecentMenuItem.ShortcutKeyDisplayString = "Shift+F12/Shift+Ctrl+Enter";
        reopenFileRecentMenuItem.Size = new System.Drawing.Size(348, 22);
        reopenFileRecentMenuItem.Text = "Reopen Closed File";
        reopenFileRecentMenuItem.Click += ReopenFileRecentMenuItem_Click;
        // 
        // reopenClosedFileSeparator
        // 
        reopenClosedFileSeparator.Name = "reopenClosedFileSeparator";
        reopenClosedFileSeparator.Size = new System.Drawing.Size(345, 6);
        // 
        // viewAllRecentFilesSeparator
        // 
        viewAllRecentFilesSeparator.Name = "viewAllRecentFilesSeparator";
        viewAllRecentFilesSeparator.Size = new System.Drawing.Size(345, 6);
        // 
        // viewAllRecentMenuItem
        // 
        viewAllRecentMenuItem.Image = Resources.recent16;
        viewAllRecentMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        viewAllRecentMenuItem.Name = "viewAllRecentMenuItem";
        viewAllRecentMenuItem.Size = new System.Drawing.Size(348, 22);
        viewAllRecentMenuItem.Text = "View All Recent &Files...";
        viewAllRecentMenuItem.Click += ViewAllRecentMenuItem_Click;
        // 
        // toolStripSeparator20
        // 
        toolStripSeparator20.Name = "toolStripSeparator20";
        toolStripSeparator20.Size = new System.Drawing.Size(278, 6);
        // 
        // _closeMenuItem
        // 
        _closeMenuItem.Enabled = false;
        _closeMenuItem.Image = (System.Drawing.Image)resources.GetObject("_closeMenuItem.Image");
        _closeMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _closeMenuItem.Name = "_closeMenuItem";
        _closeMenuItem.ShortcutKeyDisplayString = "Ctrl+W";
        _closeMenuItem.Size = new System.Drawing.Size(281, 22);
        _closeMenuItem.Text = "&Close";
        _closeMenuItem.Click += SchließenToolStripMenuItem_Click;
        // 
        // _saveMenuItem
        // 
        _saveMenuItem.Enabled = false;
        _saveMenuItem.Image = (System.Drawing.Image)resources.GetObject("_saveMenuItem.Image");
        _saveMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _saveMenuItem.Name = "_saveMenuItem";
        _saveMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
        _saveMenuItem.Size = new System.Drawing.Size(281, 22);
        _saveMenuItem.Text = "&Save";
        _saveMenuItem.Click += SaveToolStripMenuItem_Click;
        // 
        // _saveAsMenuItem
        // 
        _saveAsMenuItem.Enabled = false;
        _saveAsMenuItem.Image = Resources.SaveAs16;
        _saveAsMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _saveAsMenuItem.Name = "_saveAsMenuItem";
        _saveAsMenuItem.ShortcutKeyDisplayString = "Shift+Ctrl+S";
        _saveAsMenuItem.Size = new System.Drawing.Size(281, 22);
        _saveAsMenuItem.Text = "Save &As...";
        _saveAsMenuItem.Click += SaveAsToolStripMenuItem_Click;
        // 
        // _moveMenuItem
        // 
        _moveMenuItem.Enabled = false;
        _moveMenuItem.Image = Resources.MoveToFolder;
        _moveMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
        _moveMenuItem.Name = "_moveMenuItem";
        _moveMenuItem.ShortcutKeyDisplayString = "F4";
        _moveMenuItem.Size = new System.Drawing.Size(281, 22);
        _moveMenuItem.Text = "&Move...";
        _moveMenuItem.Click += MoveToolStripMenuItem_Click;
        // 
        // _fileDeleteMenuItem
        // 
        _fileDeleteMenuItem.Enabled = false;
        _fileDeleteMenuItem.Image = Resources.recycleBin16;
        _fileDeleteMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _fileDeleteMenuItem.Name = "_fileDeleteMenuItem";
        _fileDeleteMenuItem.ShortcutKeyDisplayString = "Ctrl+Del";
        _fileDeleteMenuItem.Size = new System.Drawing.Size(281, 22);
        _fileDeleteMenuItem.Text = "Delete &File";
        _fileDeleteMenuItem.Click += FileDeleteToolStripMenuItem_Click;
        // 
        // toolStripSeparator1
        // 
        toolStripSeparator1.Name = "toolStripSeparator1";
        toolStripSeparator1.Size = new System.Drawing.Size(278, 6);
        // 
        // _optimizeMenuItem
        // 
        _optimizeMenuItem.Enabled = false;
        _optimizeMenuItem.Image = Resources.Special16;
        _optimizeMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _optimizeMenuItem.Name = "_optimizeMenuItem";
        _optimizeMenuItem.ShortcutKeyDisplayString = "Ctrl+.";
        _optimizeMenuItem.Size = new System.Drawing.Size(281, 22);
        _optimizeMenuItem.Text = "Optimize PDF";
        _optimizeMenuItem.Click += OptimizeMenuItem_Click;
        // 
        // _protectMenuItem
        // 
        _protectMenuItem.Enabled = false;
        _protectMenuItem.Image = Resources.protect16;
        _protectMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _protectMenuItem.Name = "_protectMenuItem";
        _protectMenuItem.ShortcutKeyDisplayString = "Ctrl+,";
        _protectMenuItem.Size = new System.Drawing.Size(281, 22);
        _protectMenuItem.Text = "Password Protect";
        _protectMenuItem.Click += ProtectMenuItem_Click;
        // 
        // _desktopShortcutMenuItem
        // 
        _desktopShortcutMenuItem.Enabled = false;
        _desktopShortcutMenuItem.Image = (System.Drawing.Image)resources.GetObject("_desktopShortcutMenuItem.Image");
        _desktopShortcutMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _desktopShortcutMenuItem.Name = "_desktopShortcutMenuItem";
        _desktopShortcutMenuItem.ShortcutKeyDisplayString = "Ctrl+D";
        _desktopShortcutMenuItem.Size = new System.Drawing.Size(281, 22);
        _desktopShortcutMenuItem.Text = "Create a &Desktop Shortcut";
        _desktopShortcutMenuItem.Click += DesktopverknüpfungToolStripMenuItem_Click;
        // 
        // _propertiesMenuItem
        // 
        _propertiesMenuItem.Enabled = false;
        _propertiesMenuItem.Image = (System.Drawing.Image)resources.GetObject("_propertiesMenuItem.Image");
        _propertiesMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _propertiesMenuItem.Name = "_propertiesMenuItem";
        _propertiesMenuItem.ShortcutKeyDisplayString = "Alt+Enter";
        _propertiesMenuItem.Size = new System.Drawing.Size(281, 22);
        _propertiesMenuItem.Text = "Document Prop&erties";
        _propertiesMenuItem.Click += EigenschaftenToolStripMenuItem_Click;
        // 
        // _eMailMenuItem
        // 
        _eMailMenuItem.Enabled = false;
        _eMailMenuItem.Image = (System.Drawing.Image)resources.GetObject("_eMailMenuItem.Image");
        _eMailMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _eMailMenuItem.Name = "_eMailMenuItem";
        _eMailMenuItem.ShortcutKeyDisplayString = "Ctrl+M";
        _eMailMenuItem.Size = new System.Drawing.Size(281, 22);
        _eMailMenuItem.Text = "Attach to E&Mail";
        _eMailMenuItem.Click += EMailSendenToolStripMenuItem_Click;
        // 
        // toolStripSeparator9
        // 
        toolStripSeparator9.Name = "toolStripSeparator9";
        toolStripSeparator9.Size = new System.Drawing.Size(278, 6);
        // 
        // _copyFilePathMenuItem
        // 
        _copyFilePathMenuItem.Enabled = false;
        _copyFilePathMenuItem.Image = (System.Drawing.Image)resources.GetObject("_copyFilePathMenuItem.Image");
        _copyFilePathMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
        _copyFilePathMenuItem.Name = "_copyFilePathMenuItem";
        _copyFilePathMenuItem.ShortcutKeyDisplayString = "Ctrl+K";
        _copyFilePathMenuItem.Size = new System.Drawing.Size(281, 22);
        _copyFilePathMenuItem.Text = "Cop&y File Path to Clipboard";
        _copyFilePathMenuItem.Click += PfadKopierenToolStripMenuItem_Click;
        // 
        // _renameMenuItem
        // 
        _renameMenuItem.Enabled = false;
        _renameMenuItem.Image = (System.Drawing.Image)resources.GetObject("_renameMenuItem.Image");
        _renameMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _renameMenuItem.Name = "_renameMenuItem";
        _renameMenuItem.ShortcutKeyDisplayString = "F2";
        _renameMenuItem.Size = new System.Drawing.Size(281, 22);
        _renameMenuItem.Text = "&Rename...";
        _renameMenuItem.Click += UmbenennenToolStripMenuItem_Click;
        // 
        // toolStripSeparator8
        // 
        toolStripSeparator8.Name = "toolStripSeparator8";
        toolStripSeparator8.Size = new System.Drawing.Size(278, 6);
        // 
        // _faxMenuItem
        // 
        _faxMenuItem.Enabled = false;
        _faxMenuItem.Image = Resources.Fax16;
        _faxMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _faxMenuItem.Name = "_faxMenuItem";
        _faxMenuItem.ShortcutKeyDisplayString = "Ctrl+T";
        _faxMenuItem.Size = new System.Drawing.Size(281, 22);
        _faxMenuItem.Text = "Send as Fax";
        _faxMenuItem.Click += FaxToolStripMenuItem_Click;
        // 
        // _printMenuItem
        // 
        _printMenuItem.Enabled = false;
        _printMenuItem.Image = (System.Drawing.Image)resources.GetObject("_printMenuItem.Image");
        _printMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _printMenuItem.Name = "_printMenuItem";
        _printMenuItem.ShortcutKeyDisplayString = "Ctrl+P";
        _printMenuItem.Size = new System.Drawing.Size(281, 22);
        _printMenuItem.Text = "&Print...";
        _printMenuItem.Click += DruckenToolStripMenuItem_Click;
        // 
        // toolStripSeparator5
        // 
        toolStripSeparator5.Name = "toolStripSeparator5";
        toolStripSeparator5.Size = new System.Drawing.Size(278, 6);
        // 
        // exitMenuItem
        // 
        exitMenuItem.Image = (System.Drawing.Image)resources.GetObject("exitMenuItem.Image");
        exitMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        exitMenuItem.Name = "exitMenuItem";
        exitMenuItem.ShortcutKeyDisplayString = "Ctrl+Q";
        exitMenuItem.Size = new System.Drawing.Size(281, 22);
        exitMenuItem.Text = "E&xit";
        exitMenuItem.Click += BeendenToolStripMenuItem_Click;
        // 
        // mainMenu_destination
        // 
        mainMenu_destination.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newDestinationMenuItem, deleteDestinationMenuItem, toolStripSeparator2 });
        mainMenu_destination.Name = "mainMenu_destination";
        mainMenu_destination.Size = new System.Drawing.Size(85, 21);
        mainMenu_destination.Text = "&Destination";
        mainMenu_destination.DropDownClosed += MainMenu_destination_DropDownClosed;
        mainMenu_destination.DropDownOpening += MainMenu_destination_DropDownOpening;
        // 
        // newDestinationMenuItem
        // 
        newDestinationMenuItem.Image = (System.Drawing.Image)resources.GetObject("newDestinationMenuItem.Image");
        newDestinationMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        newDestinationMenuItem.Name = "newDestinationMenuItem";
        newDestinationMenuItem.Size = new System.Drawing.Size(243, 22);
        newDestinationMenuItem.Text = "&Add new destination";
        newDestinationMenuItem.Click += NeuerZielordnerToolStripMenuItem_Click;
        // 
        // deleteDestinationMenuItem
        // 
        deleteDestinationMenuItem.Image = (System.Drawing.Image)resources.GetObject("deleteDestinationMenuItem.Image");
        deleteDestinationMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        deleteDestinationMenuItem.Name = "deleteDestinationMenuItem";
        deleteDestinationMenuItem.ShortcutKeyDisplayString = "Ctrl+L";
        deleteDestinationMenuItem.Size = new System.Drawing.Size(243, 22);
        deleteDestinationMenuItem.Text = "&Remove destination...";
        deleteDestinationMenuItem.Click += DeleteFolderToolStripMenuItem_Click;
        // 
        // toolStripSeparator2
        // 
        toolStripSeparator2.Name = "toolStripSeparator2";
        toolStripSeparator2.Size = new System.Drawing.Size(240, 6);
        // 
        // mainMenu_navigation
        // 
        mainMenu_navigation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _firstPageMenuItem, _previousPageMenuItem, _nextPageMenuItem, _lastPageMenuItem, toolStripSeparator7, _searchMenuItem });
        mainMenu_navigation.Name = "mainMenu_navigation";
        mainMenu_navigation.Size = new System.Drawing.Size(83, 21);
        mainMenu_navigation.Text = "&Navigation";
        // 
        // _firstPageMenuItem
        // 
        _firstPageMenuItem.Enabled = false;
        _firstPageMenuItem.Image = (System.Drawing.Image)resources.GetObject("_firstPageMenuItem.Image");
        _firstPageMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _firstPageMenuItem.Name = "_firstPageMenuItem";
        _firstPageMenuItem.ShortcutKeyDisplayString = "Ctrl+Pos1";
        _firstPageMenuItem.Size = new System.Drawing.Size(198, 22);
        _firstPageMenuItem.Text = "&First Page";
        _firstPageMenuItem.Click += ErsteSeiteToolStripMenuItem_Click;
        // 
        // _previousPageMenuItem
        // 
        _previousPageMenuItem.Enabled = false;
        _previousPageMenuItem.Image = (System.Drawing.Image)resources.GetObject("_previousPageMenuItem.Image");
        _previousPageMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _previousPageMenuItem.Name = "_previousPageMenuItem";
        _previousPageMenuItem.ShortcutKeyDisplayString = "PgUp";
        _previousPageMenuItem.Size = new System.Drawing.Size(198, 22);
        _previousPageMenuItem.Text = "&Previous Page";
        _previousPageMenuItem.Click += VorherigeSeiteToolStripMenuItem_Click;
        // 
        // _nextPageMenuItem
        // 
        _nextPageMenuItem.Enabled = false;
        _nextPageMenuItem.Image = (System.Drawing.Image)resources.GetObject("_nextPageMenuItem.Image");
        _nextPageMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _nextPageMenuItem.Name = "_nextPageMenuItem";
        _nextPageMenuItem.ShortcutKeyDisplayString = "PgDn";
        _nextPageMenuItem.Size = new System.Drawing.Size(198, 22);
        _nextPageMenuItem.Text = "&Next Page";
        _nextPageMenuItem.Click += NächsteSeiteToolStripMenuItem_Click;
        // 
        // _lastPageMenuItem
        // 
        _lastPageMenuItem.Enabled = false;
        _lastPageMenuItem.Image = (System.Drawing.Image)resources.GetObject("_lastPageMenuItem.Image");
        _lastPageMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _lastPageMenuItem.Name = "_lastPageMenuItem";
        _lastPageMenuItem.ShortcutKeyDisplayString = "Ctrl+End";
        _lastPageMenuItem.Size = new System.Drawing.Size(198, 22);
        _lastPageMenuItem.Text = "&Last Page";
        _lastPageMenuItem.Click += LetzteSeiteToolStripMenuItem_Click;
        // 
        // toolStripSeparator7
        // 
        toolStripSeparator7.Name = "toolStripSeparator7";
        toolStripSeparator7.Size = new System.Drawing.Size(195, 6);
        // 
        // _searchMenuItem
        // 
        _searchMenuItem.Enabled = false;
        _searchMenuItem.Image = (System.Drawing.Image)resources.GetObject("_searchMenuItem.Image");
        _searchMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _searchMenuItem.Name = "_searchMenuItem";
        _searchMenuItem.ShortcutKeyDisplayString = "Ctrl+F/F3";
        _searchMenuItem.Size = new System.Drawing.Size(198, 22);
        _searchMenuItem.Text = "&Search";
        _searchMenuItem.Click += SuchenToolStripMenuItem_Click;
        // 
        // mainMenu_zoom
        // 
        mainMenu_zoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _vergrößernMenuItem, _verkleinernToolStripMenuItem, _zoomfaktorToolStripMenuItem, toolStripSeparator4, _fitToPageToolStripMenuItem, _fitToWidthToolStripMenuItem, _fitToHeightToolStripMenuItem, _originalSizeToolStripMenuItem });
        mainMenu_zoom.Name = "mainMenu_zoom";
        mainMenu_zoom.Size = new System.Drawing.Size(54, 21);
        mainMenu_zoom.Text = "&Zoom";
        // 
        // _vergrößernMenuItem
        // 
        _vergrößernMenuItem.Enabled = false;
        _vergrößernMenuItem.Image = (System.Drawing.Image)resources.GetObject("_vergrößernMenuItem.Image");
        _vergrößernMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _vergrößernMenuItem.Name = "_vergrößernMenuItem";
        _vergrößernMenuItem.ShortcutKeyDisplayString = "Ctrl++";
        _vergrößernMenuItem.Size = new System.Drawing.Size(181, 22);
        _vergrößernMenuItem.Text = "Zoom &In";
        _vergrößernMenuItem.Click += VergrößernToolStripMenuItem_Click;
        // 
        // _verkleinernToolStripMenuItem
        // 
        _verkleinernToolStripMenuItem.Enabled = false;
        _verkleinernToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_verkleinernToolStripMenuItem.Image");
        _verkleinernToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _verkleinernToolStripMenuItem.Name = "_verkleinernToolStripMenuItem";
        _verkleinernToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+-";
        _verkleinernToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _verkleinernToolStripMenuItem.Text = "Zoom &Out";
        _verkleinernToolStripMenuItem.Click += VerkleinernToolStripMenuItem_Click;
        // 
        // _zoomfaktorToolStripMenuItem
        // 
        _zoomfaktorToolStripMenuItem.Enabled = false;
        _zoomfaktorToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_zoomfaktorToolStripMenuItem.Image");
        _zoomfaktorToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _zoomfaktorToolStripMenuItem.Name = "_zoomfaktorToolStripMenuItem";
        _zoomfaktorToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Y";
        _zoomfaktorToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _zoomfaktorToolStripMenuItem.Text = "&Zoom To...";
        _zoomfaktorToolStripMenuItem.Click += ZoomfaktorToolStripMenuItem_Click;
        // 
        // toolStripSeparator4
        // 
        toolStripSeparator4.Name = "toolStripSeparator4";
        toolStripSeparator4.Size = new System.Drawing.Size(178, 6);
        // 
        // _fitToPageToolStripMenuItem
        // 
        _fitToPageToolStripMenuItem.Enabled = false;
        _fitToPageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_fitToPageToolStripMenuItem.Image");
        _fitToPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _fitToPageToolStripMenuItem.Name = "_fitToPageToolStripMenuItem";
        _fitToPageToolStripMenuItem.ShortcutKeyDisplayString = "F5";
        _fitToPageToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _fitToPageToolStripMenuItem.Text = "&Page Level";
        _fitToPageToolStripMenuItem.Click += FitToPageToolStripMenuItem_Click;
        // 
        // _fitToWidthToolStripMenuItem
        // 
        _fitToWidthToolStripMenuItem.Enabled = false;
        _fitToWidthToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_fitToWidthToolStripMenuItem.Image");
        _fitToWidthToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _fitToWidthToolStripMenuItem.Name = "_fitToWidthToolStripMenuItem";
        _fitToWidthToolStripMenuItem.ShortcutKeyDisplayString = "F5";
        _fitToWidthToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _fitToWidthToolStripMenuItem.Text = "Fit &Width";
        _fitToWidthToolStripMenuItem.Click += FitToWidthToolStripMenuItem_Click;
        // 
        // _fitToHeightToolStripMenuItem
        // 
        _fitToHeightToolStripMenuItem.Enabled = false;
        _fitToHeightToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_fitToHeightToolStripMenuItem.Image");
        _fitToHeightToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _fitToHeightToolStripMenuItem.Name = "_fitToHeightToolStripMenuItem";
        _fitToHeightToolStripMenuItem.ShortcutKeyDisplayString = "F6";
        _fitToHeightToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _fitToHeightToolStripMenuItem.Text = "Fit &Height";
        _fitToHeightToolStripMenuItem.Click += FitToHeightToolStripMenuItem_Click;
        // 
        // _originalSizeToolStripMenuItem
        // 
        _originalSizeToolStripMenuItem.Enabled = false;
        _originalSizeToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_originalSizeToolStripMenuItem.Image");
        _originalSizeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _originalSizeToolStripMenuItem.Name = "_originalSizeToolStripMenuItem";
        _originalSizeToolStripMenuItem.ShortcutKeyDisplayString = "F6";
        _originalSizeToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
        _originalSizeToolStripMenuItem.Text = "&Actual Size";
        _originalSizeToolStripMenuItem.Click += OriginalSizeToolStripMenuItem_Click;
        // 
        // mainMenu_view
        // 
        mainMenu_view.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { viewModeVertikalToolStripMenuItem, viewModeHorizontalToolStripMenuItem, toolStripSeparator6, viewModeTilesVerticalToolStripMenuItem, viewModeTilesHorizontalToolStripMenuItem, toolStripSeparator23, viewModeSinglePageToolStripMenuItem, viewModeTilesLineToolStripMenuItem, toolStripSeparator24, _ansichtDrehenToolStripMenuItem, toolStripSeparator41, _showHideThumbailsToolStripMenuItem });
        mainMenu_view.Name = "mainMenu_view";
        mainMenu_view.Size = new System.Drawing.Size(47, 21);
        mainMenu_view.Text = "&View";
        // 
        // viewModeVertikalToolStripMenuItem
        // 
        viewModeVertikalToolStripMenuItem.Checked = true;
        viewModeVertikalToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        viewModeVertikalToolStripMenuItem.Name = "viewModeVertikalToolStripMenuItem";
        viewModeVertikalToolStripMenuItem.ShortcutKeyDisplayString = "F7";
        viewModeVertikalToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeVertikalToolStripMenuItem.Tag = "0";
        viewModeVertikalToolStripMenuItem.Text = "&Vertical";
        viewModeVertikalToolStripMenuItem.Click += KontinuierlichVertikalToolStripMenuItem_Click;
        // 
        // viewModeHorizontalToolStripMenuItem
        // 
        viewModeHorizontalToolStripMenuItem.Name = "viewModeHorizontalToolStripMenuItem";
        viewModeHorizontalToolStripMenuItem.ShortcutKeyDisplayString = "F7";
        viewModeHorizontalToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeHorizontalToolStripMenuItem.Tag = "1";
        viewModeHorizontalToolStripMenuItem.Text = "&Horizontal";
        viewModeHorizontalToolStripMenuItem.Click += KontinuierlichHorizontalToolStripMenuItem_Click;
        // 
        // toolStripSeparator6
        // 
        toolStripSeparator6.Name = "toolStripSeparator6";
        toolStripSeparator6.Size = new System.Drawing.Size(229, 6);
        // 
        // viewModeTilesVerticalToolStripMenuItem
        // 
        viewModeTilesVerticalToolStripMenuItem.Name = "viewModeTilesVerticalToolStripMenuItem";
        viewModeTilesVerticalToolStripMenuItem.ShortcutKeyDisplayString = "F8";
        viewModeTilesVerticalToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeTilesVerticalToolStripMenuItem.Tag = "2";
        viewModeTilesVerticalToolStripMenuItem.Text = "Verti&cal Tiles";
        viewModeTilesVerticalToolStripMenuItem.Click += SpaltigToolStripMenuItem_Click;
        // 
        // viewModeTilesHorizontalToolStripMenuItem
        // 
        viewModeTilesHorizontalToolStripMenuItem.Name = "viewModeTilesHorizontalToolStripMenuItem";
        viewModeTilesHorizontalToolStripMenuItem.ShortcutKeyDisplayString = "F8";
        viewModeTilesHorizontalToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeTilesHorizontalToolStripMenuItem.Tag = "3";
        viewModeTilesHorizontalToolStripMenuItem.Text = "horizontal &gekachelt";
        viewModeTilesHorizontalToolStripMenuItem.Click += ReihigToolStripMenuItem_Click;
        // 
        // toolStripSeparator23
        // 
        toolStripSeparator23.Name = "toolStripSeparator23";
        toolStripSeparator23.Size = new System.Drawing.Size(229, 6);
        // 
        // viewModeSinglePageToolStripMenuItem
        // 
        viewModeSinglePageToolStripMenuItem.Name = "viewModeSinglePageToolStripMenuItem";
        viewModeSinglePageToolStripMenuItem.ShortcutKeyDisplayString = "F9";
        viewModeSinglePageToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeSinglePageToolStripMenuItem.Tag = "4";
        viewModeSinglePageToolStripMenuItem.Text = "&Single Page";
        viewModeSinglePageToolStripMenuItem.Click += EinzelseitenToolStripMenuItem_Click;
        // 
        // viewModeTilesLineToolStripMenuItem
        // 
        viewModeTilesLineToolStripMenuItem.Name = "viewModeTilesLineToolStripMenuItem";
        viewModeTilesLineToolStripMenuItem.ShortcutKeyDisplayString = "F9";
        viewModeTilesLineToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        viewModeTilesLineToolStripMenuItem.Tag = "5";
        viewModeTilesLineToolStripMenuItem.Text = "&Double Pages";
        viewModeTilesLineToolStripMenuItem.Click += TilesLineToolStripMenuItem_Click;
        // 
        // toolStripSeparator24
        // 
        toolStripSeparator24.Name = "toolStripSeparator24";
        toolStripSeparator24.Size = new System.Drawing.Size(229, 6);
        // 
        // _ansichtDrehenToolStripMenuItem
        // 
        _ansichtDrehenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { rotateImUZSToolStripMenuItem, rotateGegenUZSToolStripMenuItem, rotate180ToolStripMenuItem, rotateNormalToolStripMenuItem });
        _ansichtDrehenToolStripMenuItem.Enabled = false;
        _ansichtDrehenToolStripMenuItem.Name = "_ansichtDrehenToolStripMenuItem";
        _ansichtDrehenToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        _ansichtDrehenToolStripMenuItem.Text = "&Rotate All Pages";
        // 
        // rotateImUZSToolStripMenuItem
        // 
        rotateImUZSToolStripMenuItem.Name = "rotateImUZSToolStripMenuItem";
        rotateImUZSToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+→";
        rotateImUZSToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
        rotateImUZSToolStripMenuItem.Text = "&Clockwise 90°";
        rotateImUZSToolStripMenuItem.Click += RotateImUZSToolStripMenuItem_Click;
        // 
        // rotateGegenUZSToolStripMenuItem
        // 
        rotateGegenUZSToolStripMenuItem.Name = "rotateGegenUZSToolStripMenuItem";
        rotateGegenUZSToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+←";
        rotateGegenUZSToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
        rotateGegenUZSToolStripMenuItem.Text = "Counterclock&wise";
        rotateGegenUZSToolStripMenuItem.Click += RotateGegenUZSToolStripMenuItem_Click;
        // 
        // rotate180ToolStripMenuItem
        // 
        rotate180ToolStripMenuItem.Name = "rotate180ToolStripMenuItem";
        rotate180ToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+↓";
        rotate180ToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
        rotate180ToolStripMenuItem.Text = "&180°";
        rotate180ToolStripMenuItem.Click += Rotate180ToolStripMenuItem_Click;
        // 
        // rotateNormalToolStripMenuItem
        // 
        rotateNormalToolStripMenuItem.Checked = true;
        rotateNormalToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
        rotateNormalToolStripMenuItem.Name = "rotateNormalToolStripMenuItem";
        rotateNormalToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+↑";
        rotateNormalToolStripMenuItem.Size = new System.Drawing.Size(258, 22);
        rotateNormalToolStripMenuItem.Text = "Normal (&0°)";
        rotateNormalToolStripMenuItem.Click += RotateNormalToolStripMenuItem_Click;
        // 
        // toolStripSeparator41
        // 
        toolStripSeparator41.Name = "toolStripSeparator41";
        toolStripSeparator41.Size = new System.Drawing.Size(229, 6);
        // 
        // _showHideThumbailsToolStripMenuItem
        // 
        _showHideThumbailsToolStripMenuItem.Image = Resources.Thumbs16;
        _showHideThumbailsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _showHideThumbailsToolStripMenuItem.Name = "_showHideThumbailsToolStripMenuItem";
        _showHideThumbailsToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+F10";
        _showHideThumbailsToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
        _showHideThumbailsToolStripMenuItem.Text = "Page Thumbnails";
        _showHideThumbailsToolStripMenuItem.Click += ShowHideSidebarToolStripMenuItem_Click;
        // 
        // mainMenu_pages
        // 
        mainMenu_pages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _extractPageToolStripMenuItem, toolStripSeparator32, _deletePageToolStripMenuItem, toolStripSeparator30, _mergeToolStripMenuItem, blankPagetoolStripMenuItem, toolStripSeparator29, _rotateSinglePageToolStripMenuItem, toolStripSeparator25, _printSinlgePageToolStripMenuItem, toolStripSeparator35, _annotationRemoveAllToolStripMenuItem });
        mainMenu_pages.Name = "mainMenu_pages";
        mainMenu_pages.Size = new System.Drawing.Size(55, 21);
        mainMenu_pages.Text = "Pa&ges";
        mainMenu_pages.DropDownOpening += MainMenu_pages_DropDownOpening;
        // 
        // _extractPageToolStripMenuItem
        // 
        _extractPageToolStripMenuItem.Enabled = false;
        _extractPageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_extractPageToolStripMenuItem.Image");
        _extractPageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _extractPageToolStripMenuItem.Name = "_extractPageToolStripMenuItem";
        _extractPageToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Backspace";
        _extractPageToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _extractPageToolStripMenuItem.Text = "&Extract Pages(s)...";
        _extractPageToolStripMenuItem.Click += ExtractPageToolStripMenuItem_Click;
        // 
        // toolStripSeparator32
        // 
        toolStripSeparator32.Name = "toolStripSeparator32";
        toolStripSeparator32.Size = new System.Drawing.Size(271, 6);
        // 
        // _deletePageToolStripMenuItem
        // 
        _deletePageToolStripMenuItem.Enabled = false;
        _deletePageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_deletePageToolStripMenuItem.Image");
        _deletePageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _deletePageToolStripMenuItem.Name = "_deletePageToolStripMenuItem";
        _deletePageToolStripMenuItem.ShortcutKeyDisplayString = "Shift+Del";
        _deletePageToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _deletePageToolStripMenuItem.Text = "&Delete Current Page";
        _deletePageToolStripMenuItem.Click += DeletePageToolStripMenuItem_Click;
        // 
        // toolStripSeparator30
        // 
        toolStripSeparator30.Name = "toolStripSeparator30";
        toolStripSeparator30.Size = new System.Drawing.Size(271, 6);
        // 
        // _mergeToolStripMenuItem
        // 
        _mergeToolStripMenuItem.Enabled = false;
        _mergeToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_mergeToolStripMenuItem.Image");
        _mergeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _mergeToolStripMenuItem.Name = "_mergeToolStripMenuItem";
        _mergeToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+G";
        _mergeToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _mergeToolStripMenuItem.Text = "&Merge Pages...";
        _mergeToolStripMenuItem.Click += MergeToolStripMenuItem_Click;
        // 
        // blankPagetoolStripMenuItem
        // 
        blankPagetoolStripMenuItem.Image = Resources.PageNew16;
        blankPagetoolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        blankPagetoolStripMenuItem.Name = "blankPagetoolStripMenuItem";
        blankPagetoolStripMenuItem.ShortcutKeyDisplayString = "Alt+Ins";
        blankPagetoolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        blankPagetoolStripMenuItem.Text = "Insert &Blank Page...";
        blankPagetoolStripMenuItem.Click += BlankPagetoolStripMenuItem_Click;
        // 
        // toolStripSeparator29
        // 
        toolStripSeparator29.Name = "toolStripSeparator29";
        toolStripSeparator29.Size = new System.Drawing.Size(271, 6);
        // 
        // _rotateSinglePageToolStripMenuItem
        // 
        _rotateSinglePageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { rotateSingle90RightToolStripMenuItem, rotateSingle90LeftToolStripMenuItem, rotateSingle180ToolStripMenuItem, rotateSingleNormalToolStripMenuItem });
        _rotateSinglePageToolStripMenuItem.Enabled = false;
        _rotateSinglePageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_rotateSinglePageToolStripMenuItem.Image");
        _rotateSinglePageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _rotateSinglePageToolStripMenuItem.Name = "_rotateSinglePageToolStripMenuItem";
        _rotateSinglePageToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _rotateSinglePageToolStripMenuItem.Text = "&Rotate Single Page";
        // 
        // rotateSingle90RightToolStripMenuItem
        // 
        rotateSingle90RightToolStripMenuItem.Name = "rotateSingle90RightToolStripMenuItem";
        rotateSingle90RightToolStripMenuItem.ShortcutKeyDisplayString = "Alt+→";
        rotateSingle90RightToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
        rotateSingle90RightToolStripMenuItem.Text = "&Clockwise 90°";
        rotateSingle90RightToolStripMenuItem.Click += RotateSingle90RightToolStripMenuItem_Click;
        // 
        // rotateSingle90LeftToolStripMenuItem
        // 
        rotateSingle90LeftToolStripMenuItem.Name = "rotateSingle90LeftToolStripMenuItem";
        rotateSingle90LeftToolStripMenuItem.ShortcutKeyDisplayString = "Alt+←";
        rotateSingle90LeftToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
        rotateSingle90LeftToolStripMenuItem.Text = "Counterclock&wise";
        rotateSingle90LeftToolStripMenuItem.Click += RotateSingle90LeftToolStripMenuItem_Click;
        // 
        // rotateSingle180ToolStripMenuItem
        // 
        rotateSingle180ToolStripMenuItem.Name = "rotateSingle180ToolStripMenuItem";
        rotateSingle180ToolStripMenuItem.ShortcutKeyDisplayString = "Alt+↓";
        rotateSingle180ToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
        rotateSingle180ToolStripMenuItem.Text = "&180°";
        rotateSingle180ToolStripMenuItem.Click += RotateSingle180ToolStripMenuItem_Click;
        // 
        // rotateSingleNormalToolStripMenuItem
        // 
        rotateSingleNormalToolStripMenuItem.Name = "rotateSingleNormalToolStripMenuItem";
        rotateSingleNormalToolStripMenuItem.ShortcutKeyDisplayString = "Alt+↑";
        rotateSingleNormalToolStripMenuItem.Size = new System.Drawing.Size(219, 22);
        rotateSingleNormalToolStripMenuItem.Text = "Normal (&0°)";
        rotateSingleNormalToolStripMenuItem.Click += RotateSingleNullToolStripMenuItem_Click;
        // 
        // toolStripSeparator25
        // 
        toolStripSeparator25.Name = "toolStripSeparator25";
        toolStripSeparator25.Size = new System.Drawing.Size(271, 6);
        // 
        // _printSinlgePageToolStripMenuItem
        // 
        _printSinlgePageToolStripMenuItem.Enabled = false;
        _printSinlgePageToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_printSinlgePageToolStripMenuItem.Image");
        _printSinlgePageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _printSinlgePageToolStripMenuItem.Name = "_printSinlgePageToolStripMenuItem";
        _printSinlgePageToolStripMenuItem.ShortcutKeyDisplayString = "Alt+P";
        _printSinlgePageToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _printSinlgePageToolStripMenuItem.Text = "Direct &Print Page";
        _printSinlgePageToolStripMenuItem.ToolTipText = "Standarddrucker";
        _printSinlgePageToolStripMenuItem.Click += PrintSinlgePageToolStripMenuItem_Click;
        // 
        // toolStripSeparator35
        // 
        toolStripSeparator35.Name = "toolStripSeparator35";
        toolStripSeparator35.Size = new System.Drawing.Size(271, 6);
        // 
        // _annotationRemoveAllToolStripMenuItem
        // 
        _annotationRemoveAllToolStripMenuItem.Enabled = false;
        _annotationRemoveAllToolStripMenuItem.Image = Resources.Delete16;
        _annotationRemoveAllToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _annotationRemoveAllToolStripMenuItem.Name = "_annotationRemoveAllToolStripMenuItem";
        _annotationRemoveAllToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Z";
        _annotationRemoveAllToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
        _annotationRemoveAllToolStripMenuItem.Text = "Remove all Annotations";
        _annotationRemoveAllToolStripMenuItem.Click += AnnotationRemoveAllToolStripMenuItem_Click;
        // 
        // mainMenu_favorites
        // 
        mainMenu_favorites.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { _addFavoriteToolStripMenuItem, removeFavoriteToolStripMenuItem, showFavoritesToolStripMenuItem, toolStripSeparator33 });
        mainMenu_favorites.Name = "mainMenu_favorites";
        mainMenu_favorites.Size = new System.Drawing.Size(72, 21);
        mainMenu_favorites.Text = "F&avorites";
        // 
        // _addFavoriteToolStripMenuItem
        // 
        _addFavoriteToolStripMenuItem.Enabled = false;
        _addFavoriteToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_addFavoriteToolStripMenuItem.Image");
        _addFavoriteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _addFavoriteToolStripMenuItem.Name = "_addFavoriteToolStripMenuItem";
        _addFavoriteToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+J";
        _addFavoriteToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
        _addFavoriteToolStripMenuItem.Text = "Add to Favorites...";
        _addFavoriteToolStripMenuItem.Click += AddFavoriteToolStripMenuItem_Click;
        // 
        // removeFavoriteToolStripMenuItem
        // 
        removeFavoriteToolStripMenuItem.Enabled = false;
        removeFavoriteToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("removeFavoriteToolStripMenuItem.Image");
        removeFavoriteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        removeFavoriteToolStripMenuItem.Name = "removeFavoriteToolStripMenuItem";
        removeFavoriteToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
        removeFavoriteToolStripMenuItem.Text = "Remove from Favorites";
        removeFavoriteToolStripMenuItem.Click += RemoveFavoriteToolStripMenuItem_Click;
        // 
        // showFavoritesToolStripMenuItem
        // 
        showFavoritesToolStripMenuItem.Enabled = false;
        showFavoritesToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("showFavoritesToolStripMenuItem.Image");
        showFavoritesToolStripMenuItem.Name = "showFavoritesToolStripMenuItem";
        showFavoritesToolStripMenuItem.ShortcutKeyDisplayString = "Shift+F10";
        showFavoritesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
        showFavoritesToolStripMenuItem.Text = "Show Favorites";
        showFavoritesToolStripMenuItem.Click += ShowFavoritesToolStripMenuItem_Click;
        // 
        // toolStripSeparator33
        // 
        toolStripSeparator33.Name = "toolStripSeparator33";
        toolStripSeparator33.Size = new System.Drawing.Size(220, 6);
        // 
        // mainMenu_programs
        // 
        mainMenu_programs.Name = "mainMenu_programs";
        mainMenu_programs.Size = new System.Drawing.Size(77, 21);
        mainMenu_programs.Text = "&Programs";
        // 
        // mainMenu_settings
        // 
        mainMenu_settings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { standardAppToolStripMenuItem, toolStripSeparator21, _sidebarToolStripMenuItem, fullScreenMenuItem, toolStripSeparator28, alwaysOnTopToolStripMenuItem, toolStripSeparator26, einstellungenToolStripMenuItem });
        mainMenu_settings.Name = "mainMenu_settings";
        mainMenu_settings.Size = new System.Drawing.Size(66, 21);
        mainMenu_settings.Text = "&Settings";
        // 
        // standardAppToolStripMenuItem
        // 
        standardAppToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        standardAppToolStripMenuItem.Name = "standardAppToolStripMenuItem";
        standardAppToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
        standardAppToolStripMenuItem.Text = "Set as &Default PDF Viewer";
        standardAppToolStripMenuItem.Click += StandardAppToolStripMenuItem_Click;
        // 
        // toolStripSeparator21
        // 
        toolStripSeparator21.Name = "toolStripSeparator21";
        toolStripSeparator21.Size = new System.Drawing.Size(258, 6);
        // 
        // _sidebarToolStripMenuItem
        // 
        _sidebarToolStripMenuItem.Enabled = false;
        _sidebarToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("_sidebarToolStripMenuItem.Image");
        _sidebarToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        _sidebarToolStripMenuItem.Name = "_sidebarToolStripMenuItem";
        _sidebarToolStripMenuItem.ShortcutKeyDisplayString = "F10";
        _sidebarToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
        _sidebarToolStripMenuItem.Text = "Show Side&bar";
        _sidebarToolStripMenuItem.Click += SidebarToolStripMenuItem_Click;
        // 
        // fullScreenMenuItem
        // 
        fullScreenMenuItem.Name = "fullScreenMenuItem";
        fullScreenMenuItem.ShortcutKeyDisplayString = "Shift+Esc";
        fullScreenMenuItem.Size = new System.Drawing.Size(261, 22);
        fullScreenMenuItem.Text = "&Fullscreen";
        fullScreenMenuItem.Click += FullScreenMenuItem_Click;
        // 
        // toolStripSeparator28
        // 
        toolStripSeparator28.Name = "toolStripSeparator28";
        toolStripSeparator28.Size = new System.Drawing.Size(258, 6);
        // 
        // alwaysOnTopToolStripMenuItem
        // 
        alwaysOnTopToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("alwaysOnTopToolStripMenuItem.Image");
        alwaysOnTopToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        alwaysOnTopToolStripMenuItem.Name = "alwaysOnTopToolStripMenuItem";
        alwaysOnTopToolStripMenuItem.ShortcutKeyDisplayString = "Shift+Ctrl+Pos1";
        alwaysOnTopToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
        alwaysOnTopToolStripMenuItem.Text = "Always On &Top";
        alwaysOnTopToolStripMenuItem.Click += AlwaysOnTopToolStripMenuItem_Click;
        // 
        // toolStripSeparator26
        // 
        toolStripSeparator26.Name = "toolStripSeparator26";
        toolStripSeparator26.Size = new System.Drawing.Size(258, 6);
        // 
        // einstellungenToolStripMenuItem
        // 
        einstellungenToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("einstellungenToolStripMenuItem.Image");
        einstellungenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
        einstellungenToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+E";
        einstellungenToolStripMenuItem.Size = new System.Drawing.Size(261, 22);
        einstellungenToolStripMenuItem.Text = "&Settings...";
        einstellungenToolStripMenuItem.Click += EinstellungenToolStripMenuItem_Click;
        // 
        // mainMenu_help
        // 
        mainMenu_help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { instructionToolStripMenuItem, nachUpdateSuchenToolStripMenuItem, toolStripSeparator27, spendenToolStripMenuItem, toolStripSeparator22, infoToolStripMenuItem });
        mainMenu_help.Name = "mainMenu_help";
        mainMenu_help.Size = new System.Drawing.Size(47, 21);
        mainMenu_help.Text = "&Help";
        // 
        // instructionToolStripMenuItem
        // 
        instructionToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("instructionToolStripMenuItem.Image");
        instructionToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        instructionToolStripMenuItem.Name = "instructionToolStripMenuItem";
        instructionToolStripMenuItem.ShortcutKeyDisplayString = "F1";
        instructionToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
        instructionToolStripMenuItem.Text = "&Quick Start Guide";
        instructionToolStripMenuItem.Click += InstructionToolStripMenuItem_Click;
        // 
        // nachUpdateSuchenToolStripMenuItem
        // 
        nachUpdateSuchenToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("nachUpdateSuchenToolStripMenuItem.Image");
        nachUpdateSuchenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        nachUpdateSuchenToolStripMenuItem.Name = "nachUpdateSuchenToolStripMenuItem";
        nachUpdateSuchenToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+U";
        nachUpdateSuchenToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
        nachUpdateSuchenToolStripMenuItem.Text = "Check for &Update";
        nachUpdateSuchenToolStripMenuItem.Click += UpdateSuchenToolStripMenuItem_Click;
        // 
        // toolStripSeparator27
        // 
        toolStripSeparator27.Name = "toolStripSeparator27";
        toolStripSeparator27.Size = new System.Drawing.Size(221, 6);
        // 
        // spendenToolStripMenuItem
        // 
        spendenToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("spendenToolStripMenuItem.Image");
        spendenToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        spendenToolStripMenuItem.Name = "spendenToolStripMenuItem";
        spendenToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
        spendenToolStripMenuItem.Text = "&Donations...";
        spendenToolStripMenuItem.Click += SpendenToolStripMenuItem_Click;
        // 
        // toolStripSeparator22
        // 
        toolStripSeparator22.Name = "toolStripSeparator22";
        toolStripSeparator22.Size = new System.Drawing.Size(221, 6);
        // 
        // infoToolStripMenuItem
        // 
        infoToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("infoToolStripMenuItem.Image");
        infoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
        infoToolStripMenuItem.Name = "infoToolStripMenuItem";
        infoToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
        infoToolStripMenuItem.Text = "&About PDFMover";
        infoToolStripMenuItem.Click += InfoToolStripMenuItem_Click;
        // 
        // topMostToolStripMenuItem
        // 
        topMostToolStripMenuItem.AutoToolTip = true;
        topMostToolStripMenuItem.Name = "topMostToolStripMenuItem";
        topMostToolStripMenuItem.Size = new System.Drawing.Size(31, 21);
        topMostToolStripMenuItem.Text = "◎";
        topMostToolStripMenuItem.ToolTipText = "Immer im Vordergrund (Topmost, Ctrl+T)";
        topMostToolStripMenuItem.Visible = false;
        topMostToolStripMenuItem.Click += TopMostToolStripMenuItem_Click;
        // 
        // closeDocumentXToolStripMenuItem
        // 
        closeDocumentXToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        closeDocumentXToolStripMenuItem.AutoSize = false;
        closeDocumentXToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        closeDocumentXToolStripMenuItem.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
        closeDocumentXToolStripMenuItem.Name = "closeDocumentXToolStripMenuItem";
        closeDocumentXToolStripMenuItem.Size = new System.Drawing.Size(31, 21);
        closeDocumentXToolStripMenuItem.Text = "❌";
        closeDocumentXToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        closeDocumentXToolStripMenuItem.Visible = false;
        closeDocumentXToolStripMenuItem.Click += CloseDocumentXToolStripMenuItem_Click;
        // 
        // toolStripMain
        // 
        toolStripMain.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        toolStripMain.GripMargin = new System.Windows.Forms.Padding(2, 0, 0, 0);
        toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripScan, toolStripOpen, _toolStripNextOpen, toolStripSeparator17, toolStripSave, toolStripSeparator31, _toolStripDDBMove, _toolStripDelete, _toolStripRename, _tsSplitEnhanceScan, toolStripSeparator10, _toolStripMail, _toolStripFax, _toolStripPrint, toolStripSeparator11, _toolStripSearch, tsSeparatorProgsStart, tsSeparatorProgsEnd, _toolStripFirst, _toolStripPrevious, _toolStripNext, _toolStripLast, toolStripSeparator13, _toolStripSide, _toolStripTextBox, _toolStripPages, toolStripSeparator14, _toolStripZoomComboBox, _toolStripRotation, _toolStripFitToPage, _toolStripZoomOut, toolStripSeparator18, _toolStripToggleSidebar });
        toolStripMain.Location = new System.Drawing.Point(0, 25);
        toolStripMain.Name = "toolStripMain";
        toolStripMain.Size = new System.Drawing.Size(1367, 27);
        toolStripMain.TabIndex = 3;
        toolStripMain.Text = "toolStrip";
        toolStripMain.ClientSizeChanged += ToolStripMain_ClientSizeChanged;
        // 
        // toolStripScan
        // 
        toolStripScan.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        toolStripScan.Image = Resources.scanner16;
        toolStripScan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        toolStripScan.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        toolStripScan.Name = "toolStripScan";
        toolStripScan.Size = new System.Drawing.Size(85, 24);
        toolStripScan.Text = "New Scan";
        toolStripScan.ToolTipText = "Create new PDF from Scanner (Ctrl+N)";
        toolStripScan.Click += ToolStripScan_Click;
        // 
        // toolStripOpen
        // 
        toolStripOpen.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        toolStripOpen.Image = (System.Drawing.Image)resources.GetObject("toolStripOpen.Image");
        toolStripOpen.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        toolStripOpen.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        toolStripOpen.Name = "toolStripOpen";
        toolStripOpen.Size = new System.Drawing.Size(60, 24);
        toolStripOpen.Text = "Open";
        toolStripOpen.ToolTipText = "Open (Ctrl+O)";
        toolStripOpen.Click += ÖffnenToolStripMenuItem_Click;
        // 
        // _toolStripNextOpen
        // 
        _toolStripNextOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripNextOpen.Enabled = false;
        _toolStripNextOpen.Image = (System.Drawing.Image)resources.GetObject("_toolStripNextOpen.Image");
        _toolStripNextOpen.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripNextOpen.Name = "_toolStripNextOpen";
        _toolStripNextOpen.Size = new System.Drawing.Size(23, 24);
        _toolStripNextOpen.Text = "Next";
        _toolStripNextOpen.ToolTipText = "Nächste Datei öffnen (F12)";
        _toolStripNextOpen.Click += NextPdfFileToolStripMenuItem_Click;
        // 
        // toolStripSeparator17
        // 
        toolStripSeparator17.Name = "toolStripSeparator17";
        toolStripSeparator17.Size = new System.Drawing.Size(6, 27);
        // 
        // toolStripSave
        // 
        toolStripSave.Enabled = false;
        toolStripSave.Image = (System.Drawing.Image)resources.GetObject("toolStripSave.Image");
        toolStripSave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        toolStripSave.Name = "toolStripSave";
        toolStripSave.Size = new System.Drawing.Size(55, 24);
        toolStripSave.Text = "&Save";
        toolStripSave.Click += SaveToolStripMenuItem_Click;
        // 
        // toolStripSeparator31
        // 
        toolStripSeparator31.Name = "toolStripSeparator31";
        toolStripSeparator31.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripDDBMove
        // 
        _toolStripDDBMove.AutoSize = false;
        _toolStripDDBMove.DoubleClickEnabled = true;
        _toolStripDDBMove.Enabled = false;
        _toolStripDDBMove.Image = Resources.MoveToFolder;
        _toolStripDDBMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _toolStripDDBMove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        _toolStripDDBMove.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripDDBMove.Name = "_toolStripDDBMove";
        _toolStripDDBMove.Size = new System.Drawing.Size(111, 24);
        _toolStripDDBMove.Text = "Move to";
        _toolStripDDBMove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _toolStripDDBMove.ToolTipText = "Move (or COPY while holding down the Shift key, F4)";
        _toolStripDDBMove.ButtonClick += ToolStripDDBMove_ButtonClick;
        _toolStripDDBMove.DropDownClosed += ToolStripDDBMove_DropDownClosed;
        _toolStripDDBMove.DropDownOpening += ToolStripDDBMove_DropDownOpening;
        _toolStripDDBMove.DropDownItemClicked += ToolStripDDBMove_DropDownItemClicked;
        _toolStripDDBMove.DoubleClick += ToolStripDDBMove_DoubleClick;
        // 
        // _toolStripDelete
        // 
        _toolStripDelete.Enabled = false;
        _toolStripDelete.Image = Resources.recycleBin16;
        _toolStripDelete.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripDelete.Name = "_toolStripDelete";
        _toolStripDelete.Size = new System.Drawing.Size(65, 24);
        _toolStripDelete.Text = "Delete";
        _toolStripDelete.ToolTipText = "Delete Document (Ctrl+Del)";
        _toolStripDelete.Click += FileDeleteToolStripMenuItem_Click;
        // 
        // _toolStripRename
        // 
        _toolStripRename.Enabled = false;
        _toolStripRename.Image = (System.Drawing.Image)resources.GetObject("_toolStripRename.Image");
        _toolStripRename.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripRename.Name = "_toolStripRename";
        _toolStripRename.Size = new System.Drawing.Size(75, 24);
        _toolStripRename.Text = "Rename";
        _toolStripRename.ToolTipText = "Rename (F2)";
        _toolStripRename.Click += UmbenennenToolStripMenuItem_Click;
        // 
        // _tsSplitEnhanceScan
        // 
        _tsSplitEnhanceScan.DoubleClickEnabled = true;
        _tsSplitEnhanceScan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { recognizeToolStripMenuItem, reduceToolStripMenuItem1 });
        _tsSplitEnhanceScan.Enabled = false;
        _tsSplitEnhanceScan.Image = Resources.Special16;
        _tsSplitEnhanceScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _tsSplitEnhanceScan.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
        _tsSplitEnhanceScan.ImageTransparentColor = System.Drawing.Color.White;
        _tsSplitEnhanceScan.Name = "_tsSplitEnhanceScan";
        _tsSplitEnhanceScan.Size = new System.Drawing.Size(92, 24);
        _tsSplitEnhanceScan.Text = "Optimize";
        _tsSplitEnhanceScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _tsSplitEnhanceScan.ToolTipText = "Turn scans into searchable PDFs with selectable text";
        _tsSplitEnhanceScan.ButtonClick += TsSplitEnhanceScan_ButtonClick;
        _tsSplitEnhanceScan.DoubleClick += TsSplitEnhanceScan_DoubleClick;
        // 
        // recognizeToolStripMenuItem
        // 
        recognizeToolStripMenuItem.Image = Resources.fontTTP16;
        recognizeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        recognizeToolStripMenuItem.Name = "recognizeToolStripMenuItem";
        recognizeToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
        recognizeToolStripMenuItem.Text = "Recognize Text";
        recognizeToolStripMenuItem.ToolTipText = "Recognize text in this file";
        recognizeToolStripMenuItem.Click += RecognizeToolStripMenuItem_Click;
        // 
        // reduceToolStripMenuItem1
        // 
        reduceToolStripMenuItem1.Image = Resources.PageNormal16;
        reduceToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        reduceToolStripMenuItem1.Name = "reduceToolStripMenuItem1";
        reduceToolStripMenuItem1.Size = new System.Drawing.Size(169, 22);
        reduceToolStripMenuItem1.Text = "Reduce File Size";
        reduceToolStripMenuItem1.ToolTipText = "Save as reduced file size PDF";
        reduceToolStripMenuItem1.Click += ReduceSizeToolStripMenuItem_Click;
        // 
        // toolStripSeparator10
        // 
        toolStripSeparator10.Name = "toolStripSeparator10";
        toolStripSeparator10.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripMail
        // 
        _toolStripMail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripMail.Enabled = false;
        _toolStripMail.Image = (System.Drawing.Image)resources.GetObject("_toolStripMail.Image");
        _toolStripMail.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripMail.Name = "_toolStripMail";
        _toolStripMail.Size = new System.Drawing.Size(23, 24);
        _toolStripMail.Text = "E-Mail";
        _toolStripMail.ToolTipText = "Attach to Email (Ctrl+M)";
        _toolStripMail.Click += EMailSendenToolStripMenuItem_Click;
        // 
        // _toolStripFax
        // 
        _toolStripFax.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripFax.Enabled = false;
        _toolStripFax.Image = Resources.Fax16;
        _toolStripFax.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripFax.Name = "_toolStripFax";
        _toolStripFax.Size = new System.Drawing.Size(23, 24);
        _toolStripFax.Text = "Fax";
        _toolStripFax.ToolTipText = "Faxen";
        _toolStripFax.Click += FaxToolStripMenuItem_Click;
        // 
        // _toolStripPrint
        // 
        _toolStripPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripPrint.Enabled = false;
        _toolStripPrint.Image = (System.Drawing.Image)resources.GetObject("_toolStripPrint.Image");
        _toolStripPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripPrint.Name = "_toolStripPrint";
        _toolStripPrint.Size = new System.Drawing.Size(23, 24);
        _toolStripPrint.Text = "Print";
        _toolStripPrint.ToolTipText = "Drucken (Ctrl+P)";
        _toolStripPrint.Click += DruckenToolStripMenuItem_Click;
        // 
        // toolStripSeparator11
        // 
        toolStripSeparator11.Name = "toolStripSeparator11";
        toolStripSeparator11.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripSearch
        // 
        _toolStripSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripSearch.Enabled = false;
        _toolStripSearch.Image = (System.Drawing.Image)resources.GetObject("_toolStripSearch.Image");
        _toolStripSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripSearch.Name = "_toolStripSearch";
        _toolStripSearch.Size = new System.Drawing.Size(23, 24);
        _toolStripSearch.Text = "Search";
        _toolStripSearch.ToolTipText = "Search (Ctrl+F)";
        _toolStripSearch.Click += SuchenToolStripMenuItem_Click;
        // 
        // tsSeparatorProgsStart
        // 
        tsSeparatorProgsStart.Name = "tsSeparatorProgsStart";
        tsSeparatorProgsStart.Size = new System.Drawing.Size(6, 27);
        // 
        // tsSeparatorProgsEnd
        // 
        tsSeparatorProgsEnd.Name = "tsSeparatorProgsEnd";
        tsSeparatorProgsEnd.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripFirst
        // 
        _toolStripFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripFirst.Enabled = false;
        _toolStripFirst.Image = (System.Drawing.Image)resources.GetObject("_toolStripFirst.Image");
        _toolStripFirst.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripFirst.Name = "_toolStripFirst";
        _toolStripFirst.Size = new System.Drawing.Size(23, 24);
        _toolStripFirst.ToolTipText = "Show first page (Home)";
        _toolStripFirst.Click += ToolStripFirst_Click;
        // 
        // _toolStripPrevious
        // 
        _toolStripPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripPrevious.Enabled = false;
        _toolStripPrevious.Image = (System.Drawing.Image)resources.GetObject("_toolStripPrevious.Image");
        _toolStripPrevious.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripPrevious.Name = "_toolStripPrevious";
        _toolStripPrevious.Size = new System.Drawing.Size(23, 24);
        _toolStripPrevious.ToolTipText = "Show previous page (PgUp)";
        _toolStripPrevious.Click += ToolStripPrevious_Click;
        // 
        // _toolStripNext
        // 
        _toolStripNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripNext.Enabled = false;
        _toolStripNext.Image = (System.Drawing.Image)resources.GetObject("_toolStripNext.Image");
        _toolStripNext.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripNext.Name = "_toolStripNext";
        _toolStripNext.Size = new System.Drawing.Size(23, 24);
        _toolStripNext.ToolTipText = "Nächste Seite";
        _toolStripNext.Click += ToolStripNext_Click;
        // 
        // _toolStripLast
        // 
        _toolStripLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripLast.Enabled = false;
        _toolStripLast.Image = (System.Drawing.Image)resources.GetObject("_toolStripLast.Image");
        _toolStripLast.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripLast.Name = "_toolStripLast";
        _toolStripLast.Size = new System.Drawing.Size(23, 24);
        _toolStripLast.ToolTipText = "Show last page (End)";
        _toolStripLast.Click += ToolStripLast_Click;
        // 
        // toolStripSeparator13
        // 
        toolStripSeparator13.Name = "toolStripSeparator13";
        toolStripSeparator13.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripSide
        // 
        _toolStripSide.Enabled = false;
        _toolStripSide.Name = "_toolStripSide";
        _toolStripSide.Size = new System.Drawing.Size(40, 24);
        _toolStripSide.Text = "Page:";
        _toolStripSide.ToolTipText = "Strg+#";
        // 
        // _toolStripTextBox
        // 
        _toolStripTextBox.AutoSize = false;
        _toolStripTextBox.Enabled = false;
        _toolStripTextBox.Font = new System.Drawing.Font("Segoe UI", 10F);
        _toolStripTextBox.Name = "_toolStripTextBox";
        _toolStripTextBox.Padding = new System.Windows.Forms.Padding(2, 0, 5, 0);
        _toolStripTextBox.Size = new System.Drawing.Size(45, 25);
        _toolStripTextBox.Text = "0";
        _toolStripTextBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        _toolStripTextBox.ToolTipText = "Strg+#";
        _toolStripTextBox.KeyDown += ToolStripTextBox_KeyDown;
        _toolStripTextBox.KeyUp += ToolStripTextBox_KeyUp;
        _toolStripTextBox.TextBox.Click += ToolStripTextBox_Click;
        // 
        // _toolStripPages
        // 
        _toolStripPages.Enabled = false;
        _toolStripPages.Font = new System.Drawing.Font("Segoe UI", 9.75F);
        _toolStripPages.Name = "_toolStripPages";
        _toolStripPages.Size = new System.Drawing.Size(24, 24);
        _toolStripPages.Text = "/ 0";
        _toolStripPages.ToolTipText = "Strg+#";
        // 
        // toolStripSeparator14
        // 
        toolStripSeparator14.Name = "toolStripSeparator14";
        toolStripSeparator14.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripZoomComboBox
        // 
        _toolStripZoomComboBox.AutoSize = false;
        _toolStripZoomComboBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
        _toolStripZoomComboBox.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem800, toolStripMenuItem400, toolStripMenuItem200, toolStripMenuItem150, toolStripMenuItem125, toolStripMenuItem100, toolStripMenuItem75, toolStripMenuItem50, toolStripMenuItem25, toolStripSeparator19, toolStripMenuItemFitToSize, toolStripMenuItemFitWidth, toolStripMenuItemFitHeight, toolStripMenuItemOriginal });
        _toolStripZoomComboBox.Enabled = false;
        _toolStripZoomComboBox.Font = new System.Drawing.Font("Segoe UI", 10F);
        _toolStripZoomComboBox.Name = "_toolStripZoomComboBox";
        _toolStripZoomComboBox.Size = new System.Drawing.Size(65, 24);
        _toolStripZoomComboBox.Text = "100%";
        _toolStripZoomComboBox.Click += ToolStripZoomComboBox_Click;
        // 
        // toolStripMenuItem800
        // 
        toolStripMenuItem800.Name = "toolStripMenuItem800";
        toolStripMenuItem800.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem800.Text = "800%";
        toolStripMenuItem800.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem400
        // 
        toolStripMenuItem400.Name = "toolStripMenuItem400";
        toolStripMenuItem400.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem400.Text = "400%";
        toolStripMenuItem400.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem200
        // 
        toolStripMenuItem200.Name = "toolStripMenuItem200";
        toolStripMenuItem200.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem200.Text = "200%";
        toolStripMenuItem200.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem150
        // 
        toolStripMenuItem150.Name = "toolStripMenuItem150";
        toolStripMenuItem150.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem150.Text = "150%";
        toolStripMenuItem150.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem125
        // 
        toolStripMenuItem125.Name = "toolStripMenuItem125";
        toolStripMenuItem125.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem125.Text = "125%";
        toolStripMenuItem125.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem100
        // 
        toolStripMenuItem100.Name = "toolStripMenuItem100";
        toolStripMenuItem100.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem100.Text = "100%";
        toolStripMenuItem100.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem75
        // 
        toolStripMenuItem75.Name = "toolStripMenuItem75";
        toolStripMenuItem75.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem75.Text = "75%";
        toolStripMenuItem75.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem50
        // 
        toolStripMenuItem50.Name = "toolStripMenuItem50";
        toolStripMenuItem50.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem50.Text = "50%";
        toolStripMenuItem50.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItem25
        // 
        toolStripMenuItem25.Name = "toolStripMenuItem25";
        toolStripMenuItem25.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItem25.Text = "25%";
        toolStripMenuItem25.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripSeparator19
        // 
        toolStripSeparator19.Name = "toolStripSeparator19";
        toolStripSeparator19.Size = new System.Drawing.Size(190, 6);
        // 
        // toolStripMenuItemFitToSize
        // 
        toolStripMenuItemFitToSize.Name = "toolStripMenuItemFitToSize";
        toolStripMenuItemFitToSize.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItemFitToSize.Text = "an &Seite anpassen";
        toolStripMenuItemFitToSize.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItemFitWidth
        // 
        toolStripMenuItemFitWidth.Name = "toolStripMenuItemFitWidth";
        toolStripMenuItemFitWidth.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItemFitWidth.Text = "an &Breite anpassen";
        toolStripMenuItemFitWidth.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItemFitHeight
        // 
        toolStripMenuItemFitHeight.Name = "toolStripMenuItemFitHeight";
        toolStripMenuItemFitHeight.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItemFitHeight.Text = "an &Höhe anpassen";
        toolStripMenuItemFitHeight.Click += ToolStripMenuZoomBar_Click;
        // 
        // toolStripMenuItemOriginal
        // 
        toolStripMenuItemOriginal.Name = "toolStripMenuItemOriginal";
        toolStripMenuItemOriginal.Size = new System.Drawing.Size(193, 24);
        toolStripMenuItemOriginal.Text = "&Originalgröße";
        toolStripMenuItemOriginal.Click += ToolStripMenuZoomBar_Click;
        // 
        // _toolStripRotation
        // 
        _toolStripRotation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripRotation.Enabled = false;
        _toolStripRotation.Image = Resources.PageRotation;
        _toolStripRotation.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        _toolStripRotation.Name = "_toolStripRotation";
        _toolStripRotation.Size = new System.Drawing.Size(23, 24);
        _toolStripRotation.Text = "Rotate";
        _toolStripRotation.ToolTipText = "Rotate page (Ctrl+R)";
        _toolStripRotation.Click += ToolStripRotation_Click;
        // 
        // _toolStripFitToPage
        // 
        _toolStripFitToPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripFitToPage.Enabled = false;
        _toolStripFitToPage.Image = (System.Drawing.Image)resources.GetObject("_toolStripFitToPage.Image");
        _toolStripFitToPage.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripFitToPage.Name = "_toolStripFitToPage";
        _toolStripFitToPage.Size = new System.Drawing.Size(23, 24);
        _toolStripFitToPage.ToolTipText = "Fit to width/Fit to size (F5)";
        _toolStripFitToPage.Click += ToolStripFitToPage_Click;
        // 
        // _toolStripZoomOut
        // 
        _toolStripZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripZoomOut.Enabled = false;
        _toolStripZoomOut.Image = (System.Drawing.Image)resources.GetObject("_toolStripZoomOut.Image");
        _toolStripZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
        _toolStripZoomOut.Name = "_toolStripZoomOut";
        _toolStripZoomOut.Size = new System.Drawing.Size(23, 24);
        _toolStripZoomOut.ToolTipText = "Actual size/Fit to height (F6)";
        _toolStripZoomOut.Click += ToolStripZoomOut_Click;
        // 
        // toolStripSeparator18
        // 
        toolStripSeparator18.Name = "toolStripSeparator18";
        toolStripSeparator18.Size = new System.Drawing.Size(6, 27);
        // 
        // _toolStripToggleSidebar
        // 
        _toolStripToggleSidebar.CheckOnClick = true;
        _toolStripToggleSidebar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        _toolStripToggleSidebar.Enabled = false;
        _toolStripToggleSidebar.Image = (System.Drawing.Image)resources.GetObject("_toolStripToggleSidebar.Image");
        _toolStripToggleSidebar.ImageTransparentColor = System.Drawing.Color.White;
        _toolStripToggleSidebar.Name = "_toolStripToggleSidebar";
        _toolStripToggleSidebar.Size = new System.Drawing.Size(23, 24);
        _toolStripToggleSidebar.Text = "Sidebar";
        _toolStripToggleSidebar.ToolTipText = "Toggle Sidebar(Ctrl+B)";
        _toolStripToggleSidebar.Click += SidebarToolStripMenuItem_Click;
        // 
        // folderBrowserDialog
        // 
        folderBrowserDialog.Description = "Select a new destination for the move function.";
        folderBrowserDialog.UseDescriptionForTitle = true;
        // 
        // saveFileDialog
        // 
        saveFileDialog.DefaultExt = "pdf";
        saveFileDialog.Filter = "PDF|*.pdf|Alle Dateien|*.*";
        saveFileDialog.Title = "Speichern unter...";
        // 
        // openFileDialog
        // 
        openFileDialog.DefaultExt = "pdf";
        openFileDialog.Filter = "PDF-Dateien (*.pdf)|*.pdf|Alle Dateien (*.*)|*.*";
        openFileDialog.Multiselect = true;
        // 
        // printDialog
        // 
        printDialog.AllowCurrentPage = true;
        printDialog.AllowPrintToFile = false;
        printDialog.AllowSelection = true;
        printDialog.AllowSomePages = true;
        printDialog.UseEXDialog = true;
        // 
        // printTimer
        // 
        printTimer.Interval = 10;
        printTimer.Tick += PrintTimer_Tick;
        // 
        // timerRotationForm
        // 
        timerRotationForm.Interval = 10;
        timerRotationForm.Tick += TimerRotationForm_Tick;
        // 
        // timerCopyData
        // 
        timerCopyData.Interval = 10;
        timerCopyData.Tick += TimerCopyData_Tick;
        // 
        // MainForm
        // 
        AllowDrop = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1367, 906);
        Controls.Add(splitContainer);
        Controls.Add(toolStripMain);
        Controls.Add(menuStrip);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        MainMenuStrip = menuStrip;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        MinimumSize = new System.Drawing.Size(800, 600);
        Name = "MainForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "PDFMover";
        FormClosing += MDIForm_FormClosing;
        FormClosed += MDIForm_FormClosed;
        Load += MDIForm_Load;
        Shown += MDIForm_Shown;
        SizeChanged += MainForm_SizeChanged;
        DragDrop += MainForm_DragDrop;
        DragEnter += MainForm_DragEnter;
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel1.PerformLayout();
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        contextMenuThumbnails.ResumeLayout(false);
        contextMenuFavorites.ResumeLayout(false);
        contextMenuBookmarks.ResumeLayout(false);
        contextMenuPdfViewer.ResumeLayout(false);
        toolStripSidebar.ResumeLayout(false);
        toolStripSidebar.PerformLayout();
        contextMenuStripSidebar.ResumeLayout(false);
        contextMenuStartLV.ResumeLayout(false);
        startBottomPanel.ResumeLayout(false);
        startBottomPanel.PerformLayout();
        startTopPanel.ResumeLayout(false);
        startTopPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)startPictureBox).EndInit();
        menuStrip.ResumeLayout(false);
        menuStrip.PerformLayout();
        toolStripMain.ResumeLayout(false);
        toolStripMain.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
