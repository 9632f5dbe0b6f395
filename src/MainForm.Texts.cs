/*
 * Loads the main window's user-visible strings from the embedded language resources in one pass.
 * This covers menu captions, toolbar labels and tooltips, the shortcut texts shown beside menu
 * items, and many message and task dialog strings. One ResourceManager looks up each key for the
 * current UI culture. Texts for controls go straight into the control's properties. Texts needed
 * only when a message or dialog is built later are cached in string fields of the form. Layout is
 * suspended around the bulk update. If the resources cannot be found, or a lookup that gets
 * dereferenced comes back null, a handler shows a fixed error message and closes the form.
 */
using System.Resources;
using System.Windows.Forms;

namespace PDFMover;

public partial class MainForm : Form
{
	/// <summary>
	/// Reads every text through a single ResourceManager and writes it either into a control
	/// property or into a string field that the rest of the form uses later. Every control and
	/// column referenced here has to exist already, so this must be called only after the
	/// designer-generated controls are created. A null control field raises NullReferenceException,
	/// which the catch filter below treats exactly like a broken language file.
	/// </summary>
	void SetTextFromResource()
	{
		// The base name is the form's namespace plus ".Languages.lng", which with namespace
		// PDFMover gives "PDFMover.Languages.lng". Resources are searched in MainForm's assembly.
		// Because no culture is passed to GetString, each lookup uses the current UI culture with
		// the usual fallback to the neutral resources.
		try
		{
			// Ressourcenmanager erstellen
			ResourceManager rm = new(typeof(MainForm).Namespace + ".Languages.lng", typeof(MainForm).Assembly);
			// Suspends layout so the many Text and ToolTipText changes below are laid out once,
			// when ResumeLayout runs at the end of the try block, instead of after each change.
			SuspendLayout();

			// MessageBox und TaskDialog
			taskDlgNoScannerHeading = rm.GetString("f0_TaskDlgNoScanner_Heading")!;
			// Creating the ResourceManager loads nothing, so the first GetString call is where a
			// missing resource set shows up as MissingManifestResourceException. The
			// null-forgiving operator on these field assignments only silences the compiler. A
			// missing key yields null, which is stored without any error.
			taskDlgNoScannerPageText = rm.GetString("f0_TaskDlgNoScanner_PageText")!;
			taskDlgNoScannerBtnText = rm.GetString("f0_TaskDlgNoScanner_BtnText")!;
			taskDlgNoScannerBtnDescription = rm.GetString("f0_TaskDlgNoScanner_BtnDescription")!;
			// Only cached in a field; nothing in this method displays this text.
			lngAcquiringData = rm.GetString("f0_AcquiringData_Lng")!;

			// Hauptmenü
			mainMenu_file.Text = rm.GetString("f0_MainMenu_file_Text");
			// Top-level menu captions. The lookup result is only assigned and never dereferenced
			// here, so a missing key does not lead to the catch block.
			mainMenu_destination.Text = rm.GetString("f0_MainMenu_destination_Text");

			mainMenu_view.Text = rm.GetString("f0_MainMenu_view_Text");
			mainMenu_pages.Text = rm.GetString("f0_MainMenu_pages_Text");
			mainMenu_programs.Text = rm.GetString("f0_MainMenu_programs_Text");
			mainMenu_settings.Text = rm.GetString("f0_MainMenu_settings_Text");
			mainMenu_help.Text = rm.GetString("f0_MainMenu_help_Text");
			mainMenu_navigation.Text = rm.GetString("f0_MainMenu_navigation");
			mainMenu_zoom.Text = rm.GetString("f0_MainMenu_zoom_Text");
			_nextOpenMenuItem.Text = rm.GetString("f0_MainMenu_nextopen_Text");

			// MainMenu - Datei
			openMenuItem.Text = rm.GetString("f0_MainMenu_open_Text");
			_closeMenuItem.Text = rm.GetString("f0_MainMenu_close_Text");
			_saveMenuItem.Text = rm.GetString("f0_MainMenu_save_Text");
			_saveAsMenuItem.Text = rm.GetString("f0_MainMenu_saveas_Text");
			_moveMenuItem.Text = rm.GetString("f0_MainMenu_move_Text");
			_fileDeleteMenuItem.Text = rm.GetString("f0_MainMenu_filedelete_Text");

			// Shortcut texts are built from a template: the "lng_Shortcut_Ctrl" string contains a
			// "#" that Replace swaps for the key name, so a template of "Ctrl+#" becomes "Ctrl+O".
			// This is also where a missing template surfaces. Calling Replace on a null result
			// throws NullReferenceException and sends control to the catch block.
			openMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "O");
			// This shortcut text is taken whole from its own key instead of the Ctrl template, so
			// the resource supplies the complete display string. ShortcutKeyDisplayString only
			// changes what the menu shows next to the caption; it does not bind a key.
			_nextOpenMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_opennext_Shortcut");

			_protectMenuItem.Text = rm.GetString("f0_MainMenu_password_Text");
			// The placeholder can also be replaced by punctuation, so the same "Ctrl+#" template
			// would give "Ctrl+,".
			_protectMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", ",");

			_desktopShortcutMenuItem.Text = rm.GetString("f0_MainMenu_desktopshortcut_Text");
			_propertiesMenuItem.Text = rm.GetString("f0_MainMenu_properties_Text");
			_eMailMenuItem.Text = rm.GetString("f0_MainMenu_email_Text");
			_copyFilePathMenuItem.Text = rm.GetString("f0_MainMenu_copyfilepath_Text");
			_renameMenuItem.Text = rm.GetString("f0_MainMenu_rename_Text");
			_printMenuItem.Text = rm.GetString("f0_MainMenu_print_Text");
			_faxMenuItem.Text = rm.GetString("f0_MainMenu_fax_Text");
			exitMenuItem.Text = rm.GetString("f0_MainMenu_exit_Text");

			// The template is looked up again for each item. Replace returns a new string each
			// time, so the looked-up template is never altered and each item gets its own result.
			_closeMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "W");
			_saveMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "S");
			// Save As reads its complete shortcut text from its own key, unlike Save on the line
			// above, which uses the Ctrl template with "S".
			_saveAsMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_saveas_Shotcut");

			_fileDeleteMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_filedelete_Shortcut");

			// Same mechanism with the Alt template. The replacement may be a whole word, so
			// "Alt+#" would become "Alt+Enter".
			_propertiesMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Alt")!.Replace("#", "Enter");
			_eMailMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "M");
			_copyFilePathMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "K");
			_printMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "P");
			_faxMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "T");
			exitMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "Q");

			// Toolstrip
			toolStripOpen.Text = rm.GetString("f0_ToolStrip_open_Text");
			// Toolbar buttons get a short label in Text and a hint in ToolTipText, each from a
			// separate key.
			toolStripOpen.ToolTipText = rm.GetString("f0_ToolStrip_open_Tooltip");

			toolStripScan.Text = rm.GetString("f0_ToolStrip_scan_Text");
			toolStripScan.ToolTipText = rm.GetString("f0_ToolStrip_scan_Tooltip");

			// Only the tooltip of the next-open button is set here; its label is assigned a few
			// lines further down, after the move and copy texts.
			_toolStripNextOpen.ToolTipText = rm.GetString("f0_ToolStrip_nextopen_Tooltip");

			// DDB Folder
			_toolStripDDBMove.Text = rm.GetString("lng_Move_Text");
			// The move button's label and lngTextForMOVE come from the same key. The copy wording
			// is cached next to it in lngTextForCOPY, and this method never puts the copy text on
			// the button itself.
			lngTextForMOVE = rm.GetString("lng_Move_Text")!;
			lngTextForCOPY = rm.GetString("lng_Copy_Text")!;

			_toolStripNextOpen.Text = rm.GetString("f0_ToolStrip_NextOpen_Text");

			toolStripSave.Text = rm.GetString("f0_ToolStrip_Save_Text");
			_toolStripMail.Text = rm.GetString("f0_ToolStrip_MailAttach_Text");
			_toolStripPrint.Text = rm.GetString("f0_ToolStrip_Print_Text");

			_tsSplitEnhanceScan.Text = rm.GetString("f0_ToolStrip_EnhanceScan_Text");

			_toolStripSearch.Text = rm.GetString("f0_ToolStrip_Search_Text");

			_showHideThumbailsToolStripMenuItem.Text = rm.GetString("f0_ToolStrip_ToggleThumbnails_Text");
			_toolStripToggleSidebar.Text = rm.GetString("f0_ToolStrip_ToggleSidebar_Text");
			// The same Ctrl+F10 text is also given to the thumbnails button tooltip in the sidebar
			// section further down.
			_showHideThumbailsToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "F10");

			// Toolstrip Tooltip
			_toolStripDDBMove.ToolTipText = rm.GetString("f0_ToolStrip_move_Tooltip");

			_toolStripDelete.Text = rm.GetString("f0_ToolStrip_delete_Text");
			_toolStripDelete.ToolTipText = rm.GetString("f0_ToolStrip_delete_Tooltip");

			_toolStripRename.Text = rm.GetString("f0_ToolStrip_rename_Text");
			_toolStripRename.ToolTipText = rm.GetString("f0_ToolStrip_rename_Tooltip");
			toolStripSave.ToolTipText = rm.GetString("f0_ToolStrip_Save_Tooltip");
			_toolStripMail.ToolTipText = rm.GetString("f0_ToolStrip_email_Tooltip");
			_toolStripPrint.ToolTipText = rm.GetString("f0_ToolStrip_print_Tooltip");

			_toolStripSearch.ToolTipText = rm.GetString("f0_ToolStrip_search_Tooltip");

			_toolStripFirst.ToolTipText = rm.GetString("f0_ToolStrip_firstpage_Tooltip");
			_toolStripPrevious.ToolTipText = rm.GetString("f0_ToolStrip_previouspage_Tooltip");
			_toolStripNext.ToolTipText = rm.GetString("f0_ToolStrip_nextpage_Tooltip");
			_toolStripLast.ToolTipText = rm.GetString("f0_ToolStrip_lastpage_Tooltip");

			_toolStripSide.Text = rm.GetString("f0_ToolStrip_pagecolon_Text");

			_toolStripRotation.Text = rm.GetString("f0_ToolStrip_rotation_Text");
			_toolStripRotation.ToolTipText = rm.GetString("f0_ToolStrip_rotation_Tooltip");

			_toolStripFitToPage.ToolTipText = rm.GetString("f0_ToolStrip_fittoPage_Tooltip");
			_toolStripZoomOut.ToolTipText = rm.GetString("f0_ToolStrip_zoomOut_Tooltip");
			_toolStripToggleSidebar.ToolTipText = rm.GetString("f0_ToolStrip_sidebar_Tooltip");
			topMostToolStripMenuItem.ToolTipText = rm.GetString("f0_ToolStrip_TopMost_Tooltip");

			// Neu Datenbank
			targetAddContextMenuItem.Text = newDestinationMenuItem.Text = rm.GetString("f0_MainMenu_newtarget_Text");

			// A chained assignment is evaluated right to left. GetString and Replace run once, and
			// the resulting string is assigned to both the context menu item and the main menu
			// item, so both show identical text. The caption chain just above works the same way.
			targetAddContextMenuItem.ShortcutKeyDisplayString = newDestinationMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "T");

			// Target Context Menu
			targetDelContextMenuItem.Text = deleteDestinationMenuItem.Text = rm.GetString("f0_MainMenu_deletedestination_Text");
			// Same two-target chain for the delete entries, here with L as the key.
			targetDelContextMenuItem.ShortcutKeyDisplayString = deleteDestinationMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "L");

			// These two texts are only cached. The copy item of the browser context menu right
			// below receives its shortcut text here but no caption.
			lng_Copy = rm.GetString("lng_Copy")!;
			lng_CopyLinkAdress = rm.GetString("lng_CopyLinkAdress")!;

			// Context Menu Browser
			kopierenContextMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "C");

			allesAuswählenContextMenuItem.Text = rm.GetString("f0_ContextMenu_SelectAll_Text");
			allesAuswählenContextMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "A");

			hervorhebenContextMenuItem.Text = rm.GetString("f0_ContextMenu_highlightText_Text");
			hervorhebenContextMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "H");
			removeHighlightContextMenuItem.Text = rm.GetString("f0_ContextMenu_highlightRemove_Text");

			strikeoutContextMenuItem.Text = rm.GetString("f0_ContextMenu_Strikeout_Text");
			removeStrikeoutContextMenuItem.Text = rm.GetString("f0_ContextMenu_RemoveStrikeout_Text");

			// Menu View
			_firstPageMenuItem.Text = rm.GetString("f0_MainMenu_firstpage_Text");
			// Page navigation items read both caption and shortcut text from keys of their own, so
			// no template is involved for them.
			_firstPageMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_firstpage_Shortcut");

			_previousPageMenuItem.Text = rm.GetString("f0_MainMenu_previouspage_Text");
			_previousPageMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_previouspage_Shortcut");

			_nextPageMenuItem.Text = rm.GetString("f0_MainMenu_nextpage_Text");
			_nextPageMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_nextpage_Shortcut");

			_lastPageMenuItem.Text = rm.GetString("f0_MainMenu_lastpage_Text");
			_lastPageMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_lastpage_Shortcut");

			_searchMenuItem.Text = rm.GetString("f0_MainMenu_search_Text");
			_searchMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_search_Shortcut");

			_vergrößernMenuItem.Text = rm.GetString("f0_MainMenu_zoomIn_Text");
			// Zoom in uses the Ctrl template with "+", while zoom out reads its complete shortcut
			// text from a dedicated key.
			_vergrößernMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "+");
			_verkleinernToolStripMenuItem.Text = rm.GetString("f0_MainMenu_zoomOut_Text");
			// The zoom factor item again uses the Ctrl template, with "Y". The three fit items and
			// the actual-size item that follow get captions only, no shortcut text.
			_verkleinernToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_zoomOut_Shortcut");
			_zoomfaktorToolStripMenuItem.Text = rm.GetString("f0_MainMenu_zoomTo_Text");
			_zoomfaktorToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "Y");
			_fitToPageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_fitPage_Text");
			_fitToWidthToolStripMenuItem.Text = rm.GetString("f0_MainMenu_fitWidth_Text");
			_fitToHeightToolStripMenuItem.Text = rm.GetString("f0_MainMenu_fitHeight_Text");
			_originalSizeToolStripMenuItem.Text = rm.GetString("f0_MainMenu_fitActualSize_Text");

			// Captions for six view modes. Six further strings with matching names are cached from
			// separate keys in the messages section below.
			viewModeVertikalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewVertical_Text");
			viewModeHorizontalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewHorizontal_Text");
			viewModeTilesVerticalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewTilesVertical_Text");
			viewModeTilesHorizontalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewTilesHorizontal_Text");
			viewModeSinglePageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewSinglePage_Text");
			viewModeTilesLineToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewDoublePages_Text");

			// Rotation of the whole view is a parent caption plus four items, each with a caption
			// and a shortcut text from its own pair of keys.
			_ansichtDrehenToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewRotatePages_Text");
			rotateImUZSToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewRotateClockwise_Text");
			rotateImUZSToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_viewRotateClockwise_Shortcut");
			rotateGegenUZSToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewRotateCounterclockwise_Text");
			rotateGegenUZSToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_viewRotateCounterclockwise_Shortcut");
			rotate180ToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewRotate180_Text");
			rotate180ToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_viewRotate180_Shortcut");
			rotateNormalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_viewRotateNormal_Text");
			rotateNormalToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_viewRotateNormal_Shortcut");

			// Menü Seiten
			_extractPageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesExtractPages_Text");
			_extractPageToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pageExtractPage_Shortcut");

			// Assigned here although the desktop shortcut item's caption is set in the file menu
			// section. Each statement writes an independent property, so their order within the
			// method does not change the result.
			_desktopShortcutMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "D");

			_deletePageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesDeletePage_Text");
			_deletePageToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesDeletePage_Shortcut");

			_mergeToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesMergePages_Text");
			_mergeToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "G");

			blankPagetoolStripMenuItem.Text = rm.GetString("f0_MainMenu_insertBlankPage_Text");
			// The caption key and the shortcut key of the blank page item follow different naming,
			// so both must be present in the resource file under exactly these names to get a
			// non-null value.
			blankPagetoolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesInsertPage_Shortcut");

			_rotateSinglePageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesRotateSinglepage_Text");

			_printSinlgePageToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesPrintSinglepage_Text");
			_printSinlgePageToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesPrintSinglepage_Shortcut");

			rotateSingle90RightToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesRotateClockwise_Text");
			rotateSingle90RightToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesRotateClockwise_Shortcut");
			rotateSingle90LeftToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesRotateCounterclockwise_Text");
			rotateSingle90LeftToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesRotateCounterclockwise_Shortcut");
			rotateSingle180ToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesRotate180_Text");
			rotateSingle180ToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesRotate180_Shortcut");
			rotateSingleNormalToolStripMenuItem.Text = rm.GetString("f0_MainMenu_pagesRotateNormal_Text");
			rotateSingleNormalToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_pagesRotateNormal_Shortcut");

			// Menü Einstellungen
			standardAppToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsDefaultViewer_Text");

			// The sidebar menu item gets no caption in this method. Both the show and hide wording
			// are cached in fields, and only the shortcut text is assigned directly.
			lngSettingsShowSidebar = rm.GetString("f0_MainMenu_settingsShowSidebar_Text")!;
			lngSettingsHideSidebar = rm.GetString("f0_MainMenu_settingsHideSidebar_Text")!;
			_sidebarToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_settingsShowSidebar_Shortcut");

			fullScreenMenuItem.Text = rm.GetString("f0_MainMenu_settingsFullscreen_Text");
			alwaysOnTopToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsAlwaysOnTop_Text");
			alwaysOnTopToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_settingsAlwaysOnTop_Shortcut");

			einstellungenToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsSettings_Text");
			einstellungenToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "E");

			// Menü Hilfe
			instructionToolStripMenuItem.Text = rm.GetString("f0_MainMenu_helpQuickStart_Text");
			nachUpdateSuchenToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsUpdadte_Text");
			// Like the desktop shortcut item, the strikeout item's caption is set in the context
			// menu section and only its shortcut text is set here.
			strikeoutContextMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "I");
			nachUpdateSuchenToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "U");
			spendenToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsDonation_Text");
			infoToolStripMenuItem.Text = rm.GetString("f0_MainMenu_settingsAbout_Text");

			// Favoriten
			tsbFavoritesRemove.ToolTipText = removeContextMenuItem.Text = lngFavoritesGlobalPageRemove = rm.GetString("f0_MainMenu_favoritesRemove_NOPAGE_Text")!;
			renameFavoriteMenuItem.Text = rm.GetString("f0_ContextMenu_favoritesRename_Text");
			// Two removal wordings exist. The one without a page reference went, in one chained
			// assignment, to the remove button tooltip, the context menu item and
			// lngFavoritesGlobalPageRemove. The page-specific one is only cached.
			lngFavoriteCurrentPageRemove = rm.GetString("f0_MainMenu_favoritesRemove_Page_Text")!;
			// One lookup feeds the add-favorite items of both the main menu and the context menu.
			_addFavoriteToolStripMenuItem.Text = addFavoriteContextMenuItem.Text = rm.GetString("f0_MainMenu_favoritesAdd_Text");
			highlightColorContextMenuItem.Text = rm.GetString("f0_ContextMenu_FavoriteColor_Text");
			// The show and hide wordings for the favorites list are cached as a pair, like the
			// sidebar texts.
			lngFavoriteShowListbox = rm.GetString("f0_MainMenu_favoritesShow_Text")!;
			lngFavoriteHideListbox = rm.GetString("f0_MainMenu_favoritesHide_Text")!;

			// Meldungen
			msgUndoOptimizing = rm.GetString("f0_Message_UndoOptimizing")!;
			// Message and task dialog texts are stored in fields only and none of them is
			// displayed here. A missing key therefore leaves null in that field without reaching
			// the catch block.
			msgAskForSaving = rm.GetString("f0_Message_AskForSaving")!;
			msgAskForPdfAChange = rm.GetString("f0_Message_AskForPdfAChange")!;
			taskDlgInsteadCurrentFolderHeading = rm.GetString("f0_TaskDlg_InsteadOfCurrentFolderHeading")!;
			taskDlgInsteadCurrentFolderFootNote = rm.GetString("f0_TaskDlg_InsteadOfCurrentFolderFootnote")!;
			lngCopiedFile = rm.GetString("lng_CopiedFile")!;
			lngSourceFile = rm.GetString("lng_SourceFile")!;
			lngPreviousFolder = rm.GetString("lng_PreviousFolder")!;
			lngCurrentFolder = rm.GetString("lng_CurrentFolder")!;
			lngIn = rm.GetString("lng_In")!;
			msgErrorReadingConfigurationFile = rm.GetString("f0_Message_ErrorReadingConfigFile")!;
			msgNoFurtherPDFFile = rm.GetString("f0_Message_NoOtherPDFinFolder")!;
			msgNoDocumentLoaded = rm.GetString("f0_Message_NoDocumentLoaded")!;
			// The existing-file task dialog texts are read as a set: a heading, two button
			// captions and a comment for each button.
			taskDlgFileAlreadyExists = rm.GetString("f0_Message_FileAlreadyExists")!;
			taskDlgFileExistReplace = rm.GetString("f0_TaskDlgBtn_FileReplace")!;
			taskDlgFileExistRename = rm.GetString("f0_TaskDlgBtn_FileRename")!;
			taskDlgFileExistReplaceComment = rm.GetString("f0_TaskDlgBtn_FileReplaceComment")!;
			taskDlgFileExistRenameComment = rm.GetString("f0_TaskDlgBtn_FileRenameComment")!;
			taskDlgOpenCopyiedFileHeading = rm.GetString("f0_TaskDlgHeading_OpeningCopiedFile")!;
			msgAskMoveToTrash = rm.GetString("f0_message_AskMoveToTrash")!;
			msgAskPermaDelete = rm.GetString("f0_message_AskPermaDelete")!;
			taskDialogDeleteFile = rm.GetString("f0_taskDlgCaption_DeleteFile")!;
			taskDlgFileDelCheckbox = rm.GetString("f0_taskDlgFileDel_Checkbox")!;
			// Fields with the lng_ prefix and those with the lng prefix are filled the same way;
			// the prefix makes no difference to the lookup.
			lng_FileDeleting = rm.GetString("lng_FileDeleting")!;
			msgDesktopShortcutSuccess = rm.GetString("f0_messageDesktopShortcutSuccess")!;
			msgFileNotFound = rm.GetString("f0_messageFileNotFound")!;
			msgSelectFavoriteItemFirst = rm.GetString("f0_messageSelectFavoriteItemFirst")!;
			msgChooseNewTargetFolder = rm.GetString("f0_messageChooseNewTargetFolder")!;
			msgAlreadyInFolderList = rm.GetString("f0_messageAlreadyInFolderList")!;
			msgUpdateSearchError = rm.GetString("f0_messageUpdateSearchError")!;
			_annotationRemoveAllToolStripMenuItem.Text = rm.GetString("f0_MainMenu_AnnotationsRemoveAll_Text");
			// A menu caption and its Ctrl+Z shortcut text are placed among the cached messages;
			// the position inside the method has no effect on the result.
			_annotationRemoveAllToolStripMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "Z");
			msgUpdateCurrentInstalled = rm.GetString("f0_messageUpdateCurrentInstalled")!;
			msgUpdateNoInternetConnection = rm.GetString("f0_messageUpdateNoInternetConnection")!;
			taskDlgAskForDuplicateOpening = rm.GetString("f0_taskDlgAskForDuplicateOpening")!;
			taskDlgDeleteCurrent = rm.GetString("f0_taskDlgDeleteCurrentFile")!;
			taskDlgOpenExisting = rm.GetString("f0_taskDlgOpenExistingFile")!;
			lngReadMePDF = rm.GetString("f0_languageReadMePDF")!;
			msgAskDeleteCurrentPage = rm.GetString("f0_messageAskDeleteCurrentPage")!;
			msgNoTargetFoldersYet = rm.GetString("f0_messageNoTargetFoldersYet")!;
			msgDeleteStringNotFoundInFolderList = rm.GetString("f0_messageStringNotInFolderList")!;
			msgErrorOpening = rm.GetString("f0_messageErrorOpening")!;
			msgWrongPassword = rm.GetString("f0_messageWrongPassword")!;
			msgProgramNotFound = rm.GetString("f0_messageProgramNotFound")!;
			// These six view mode names and the four interval names a few lines down come from
			// keys with the f7 prefix, but they are read through the same ResourceManager as
			// everything else.
			lngHorizontal = rm.GetString("f7_Lng_Horizontal")!;
			lngVertikal = rm.GetString("f7_Lng_Vertical")!;
			lngVertikal_gekachelt = rm.GetString("f7_Lng_VerticalTiles")!;
			lngHorizontal_gekachelt = rm.GetString("f7_Lng_HorizontalTiles")!;
			lngEinzelseiten = rm.GetString("f7_Lng_SinglePage")!;
			lngDoppelseiten = rm.GetString("f7_Lng_DoublePages")!;
			lngBtnDefault = rm.GetString("lng_BtnDefault")!;
			lngBtnOpen = rm.GetString("lng_BtnOpen")!;
			lngBtnClose = rm.GetString("lng_BtnClose")!;
			lngUntitled = rm.GetString("lng_Untitled")!;
			lngTäglich = rm.GetString("f7_Lng_EveryDay")!;
			lngWöchentlich = rm.GetString("f7_Lng_EveryWeek")!;
			lngMonatlich = rm.GetString("f7_Lng_EveryMonth")!;
			lngNie = rm.GetString("f7_Lng_Never")!;
			// Short fragments such as "to", "page" and "pages from" are cached separately, so
			// other code can compose them into longer texts.
			lngTo = rm.GetString("f0_Lng_To")!;
			lngPrintingPage = rm.GetString("f0_Lng_PrintingPage")!;
			lngPage = rm.GetString("f0_Lng_Page")!;
			lng_PagesFrom = rm.GetString("f0_Lng_PagesFrom")!;
			lngNothing = rm.GetString("f7_Lng_Nothing")!;
			lngBookmarks = rm.GetString("f7_Lng_Bookmarks")!;
			lngThumbnails = rm.GetString("f7_Lng_Thumbnails")!;
			lngPleaseWait = rm.GetString("lng_PleaseWait")!;
			lngFavorites = rm.GetString("f7_Lng_Favorites")!;
			lngNoCharacterRecognition = rm.GetString("f0_Lng_NoCharacterRecognition")!;
			// The favorite button tooltip and lng_HighlightThisFavorite receive the same string.
			// The opposite wording is cached separately on the next line.
			tsbFavoriteHighlight.ToolTipText = lng_HighlightThisFavorite = rm.GetString("f0_Lng_HighlightThisFavorite")!;
			lng_NotHighlightFavorite = rm.GetString("f0_NotHighlightFavorite")!;
			loadContextMenuItem.Text = rm.GetString("f0_LoadFavorite");
			msgErrorPathArg = rm.GetString("f0_MessageErrorPathArg")!;
			msgAskRestart = rm.GetString("f0_MessageAskRestart")!;
			msgAskPageAnnotsClear = rm.GetString("f0_MessagePageAnnotsClear")!;
			msgSavingFileReadOnly = rm.GetString("f0_MessageFileReadOnly")!;
			msgUnauthorizedAccessException = rm.GetString("f0_MessageUnauthorizedAccessException")!;
			msgAlreadyInFavoriteList = rm.GetString("f0_MessageAlreadyInFavoriteList")!;
			msgFavoriteMaxReached = rm.GetString("f0_MessageFavoriteMaxReached")!;

			// Seitenleiste
			mainMenu_favorites.Text = rm.GetString("f0_MainMenu_favorites_Text");
			// Sidebar tab buttons. The thumbnails tab shows the Ctrl template with F10 as its
			// tooltip, matching the show/hide thumbnails menu item.
			tsBookmarkButton.Text = rm.GetString("f1_BookmarksButton_Text");
			tsThumbnailButton.Text = rm.GetString("f1_ThumbnailsButton_Text");
			tsThumbnailButton.ToolTipText = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "F10");
			tsButtonFavorites.Text = rm.GetString("f1_FavoritesButton_Text");

			// ToolStrip Lesezeichen
			tsbBookmarksCollapse.ToolTipText = lngBookmarksCollapseAll = rm.GetString("f1_BookmarksCollapseAll")!;
			// Three targets in one chain: the expand menu item, the expand button tooltip and
			// lngBookmarksExpandAll all hold the result of a single lookup. The collapse text
			// above goes only to a button tooltip and a field.
			expandBookmarksToolStripMenuItem.Text = tsbBookmarksExpand.ToolTipText = lngBookmarksExpandAll = rm.GetString("f1_BookmarksExpandAll")!;
			deleteAllBookmarksToolStripMenuItem.Text = rm.GetString("f1_BookmarksDeleteAll");

			// ToolStrip Seitenminiaturen
			tsbThumbailsEnlarge.ToolTipText = enlargeToolStripMenuItem.Text = rm.GetString("f1_ThumbnailsEnlargeSize");
			// Enlarge and reduce texts each go to a toolbar tooltip and a menu caption at once,
			// like the enlarge chain above.
			tsbThumbnailsReduce.ToolTipText = reduceToolStripMenuItem.Text = rm.GetString("f1_ThumbnailsReduceSize");

			// A question, a second line of text and two answer captions for the task dialog used
			// after the rename dialog. All four are only cached.
			msgAskMoveToNewFolderAfterRenameDialog = rm.GetString("f0_MessageAskMoveToNewFolderAfterRenameDialog")!;
			msgQuestionNewFolderAfterRenameDialog = rm.GetString("f0_QuestionNewFolderAfterRenameDialog")!;
			lngMoveFile = rm.GetString("f0_TaskDlgMove2NewFolderAfterRenameDialog")!;
			lngKeepFolder = rm.GetString("f0_TaskDlgKeepPrivFolderAfterRenameDialog")!;

			annotPropertiesContextMenuItem.Text = rm.GetString("f0_ContextMenu_Properties_Text");
			contextMenuItemSidebarWidth.Text = rm.GetString("f0_ContextMenu_SidebarWidth_Text");
			contextMenuItemSidebarWidth.ShortcutKeyDisplayString = rm.GetString("f0_ContextMenu_SidebarWidth_Shortcut");

			deleteThisBookmarkToolStripMenuItem.Text = rm.GetString("f0_ContextMenu_BookmarkDelete_Text");

			// Nine strings for one task dialog are cached as a set: heading, text, verification
			// text, two main/sub pairs, footnote and success text.
			taskDlgStandardAppHeading = rm.GetString("f0_TaskDlgStandardApp_Heading")!;
			taskDlgStandardAppText = rm.GetString("f0_TaskDlgStandardApp_Text")!;
			taskDlgStandardAppVerification = rm.GetString("f0_TaskDlgStandardApp_Verification")!;
			taskDlgStandardAppMeMain = rm.GetString("f0_TaskDlgStandardApp_MeMain")!;
			taskDlgStandardAppMeSub = rm.GetString("f0_TaskDlgStandardApp_MeSub")!;
			taskDlgStandardAppAllMain = rm.GetString("f0_TaskDlgStandardApp_AllMain")!;
			taskDlgStandardAppAllSub = rm.GetString("f0_TaskDlgStandardApp_AllSub")!;
			taskDlgStandardAppFootNote = rm.GetString("f0_TaskDlgStandardApp_Footnote")!;
			taskDlgStandardAppSucceeded = rm.GetString("f0_TaskDlgStandardApp_Succeeded")!;

			// The password removal dialog texts are only cached; the protect menu item got its
			// caption in the file menu section.
			taskDlgRemovePasswordInfo = rm.GetString("f0_TaskDlgRemovePassword_Info")!;
			taskDlgRemovePasswordHead = rm.GetString("f0_TaskDlgRemovePassword_Head")!;

			taskDlgVerificationMsgBox = rm.GetString("f0_TaskDlgVerification_MsgBox")!;
			taskDlgClosingBtnSave = rm.GetString("f0_TaskDlgClosingBtnSave_Text")!;
			taskDlgClosingBtnDontSave = rm.GetString("f0_TaskDlgClosingBtnDontSave_Text")!;

			// StartPage
			startSearchTextBox.PlaceholderText = rm.GetString("f0_StartPage_SearchText");
			// Column headers are written by index, so the start page list view must already have
			// at least three columns. Otherwise the indexer throws ArgumentOutOfRangeException,
			// which the catch filter does not handle and which therefore leaves this method.
			startListView.Columns[0].Text = rm.GetString("f0_StartPage_LVColHeaderText0");
			startListView.Columns[1].Text = rm.GetString("f0_StartPage_LVColHeaderText1");
			startListView.Columns[2].Text = rm.GetString("f0_StartPage_LVColHeaderText2");
			// The placeholder of the search box and the link label at the bottom of the start page
			// are set from their own keys.
			startBottomLinkLabel.Text = rm.GetString("f0_StartPage_LinkLabelClear");

			msgImageSectionCopiedToClipboard = rm.GetString("f0_ImageSection2Clipboard")!;
			msgAskSnapshotHandling = rm.GetString("f0_AskSnapshotHandling")!;
			lngSaveAsPNGFile = rm.GetString("f0_TaskDlgSaveAsPNGFileBtn")!;
			lngCopy2Clipboard = rm.GetString("f0_TaskDlgCopy2ClipboardBtn")!;

			// Captions of the recent-files submenu. Only the reopen item gets a shortcut text,
			// read whole from its own key.
			recentOpenMenuItem.Text = rm.GetString("f0_MainMenu_OpenRecent");
			reopenFileRecentMenuItem.Text = rm.GetString("f0_MainMenu_ReOpenRecent");
			viewAllRecentMenuItem.Text = rm.GetString("f0_MainMenu_ViewAllRecent");
			reopenFileRecentMenuItem.ShortcutKeyDisplayString = rm.GetString("f0_MainMenu_openrecent_Shortcut");

			//ContextMenu
			imageCopyMenuItem.Text = rm.GetString("f0_ContextMenu_ImageCopy")!;
			// The image copy item shows the same Ctrl+C text as the browser context menu's copy
			// item, since both strings come from the same template and key.
			imageCopyMenuItem.ShortcutKeyDisplayString = rm.GetString("lng_Shortcut_Ctrl")!.Replace("#", "C");
			imageSaveMenuItem.Text = rm.GetString("f0_ContextMenu_ImageSave")!;
			msgFileCanNotBeMoved = rm.GetString("f0_MessageFileCanNoBeMoved")!;

			openStartListviewMenuItem.Text = rm.GetString("f0_ContextMenu_OpenStartLV")!;

			// Add and remove entries for text boxes and sticky notes get captions only.
			freetextContextMenuItem.Text = rm.GetString("f0_ContextMenu_AddTextBox");
			commentContextMenuItem.Text = rm.GetString("f0_ContextMenu_AddStickyNote");
			removeFreetextContextMenuItem.Text = rm.GetString("f0_ContextMenu_RemoveTextBox");
			removeCommentContextMenuItem.Text = rm.GetString("f0_ContextMenu_RemoveStickyNote");

			// PDF Search Toolstrip
			pdfToolStripSearch.Text = rm.GetString("f0_SearchToolstrip_Text");

			// ToolTips
			splash_noOtherPDFMoverInstance = rm.GetString("f0_NOtherPDFMoverInstance_Splash")!;

			// Reached only when every statement above succeeded. It ends the suspension and
			// performs the layout that was held back.
			ResumeLayout();
		}
		catch (Exception ex) when (ex is MissingManifestResourceException or NullReferenceException)
		{
			// The filter catches only the two exception types produced by a missing resource set
			// or by dereferencing a null lookup or control; any other exception propagates to the
			// caller. lngCode is cleared before anything is shown.
			lngCode = string.Empty;
			// StartForm.Stop is called before the modal message box appears.
			StartForm.Stop();
			// The message is a fixed German literal, since the localized texts just proved
			// unavailable. It tells the user the language file is outdated or faulty and
			// recommends reinstalling by running the installer. The product name is the caption.
			MessageBox.Show(text: "Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen, PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			// MessageBox.Show blocks until the user dismisses it, so the form is closed only after
			// the message has been acknowledged. None of the texts after the failing statement
			// have been assigned.
			Close();
		}
	}

}
