/*
 * Loads and saves the settings in an XML document kept in xDocument, under the element config and
 * then appName, reading each key with a fallback to dictDefaultConfig and writing it back through
 * SaveConfig. ApplyConfig parses the values into fields, fills the lists of favorites, folders,
 * files, recent folders and programs, and then updates the menus and the viewer. Fixed sets of
 * hidden menu items are created once and later only labelled and shown. The window's start,
 * full-screen and closing handlers restore and store its bounds. ProcessCmdKey runs main menu
 * items whose shortcut exists only as display text, which ShortcutKeysFromText turns into Keys
 * values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Patagames.Pdf.Net.Controls.WinForms;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Auflösung gescannter Bilder (dpi), auch für die Texterkennung
        private static int scannedImageDPI = 300;

        #region Configuration file

        /// <summary>
        /// Value of a key of the section {config}; a missing key or an unreadable file gives the default.
        /// </summary>
        private string GetConfigValue(string key)
        {
            // With no document, a missing section or a missing key, the null chain gives null and
            // the default is used.
            string value = xDocument?.Element("config")?.Element(appName)?.Element(key)?.Value;
            // A key with no default gives an empty string, so callers never get null.
            return value ?? (dictDefaultConfig.TryGetValue(key, out string defaultValue) ? defaultValue : string.Empty);
        }

        private void SetConfigValue(string key, string value)
        {
            XElement configs = xDocument?.Element("config")?.Element(appName);
            // Without the config section nothing is written, for example when reading the file
            // failed and xDocument is null.
            if (configs == null) return;
            XElement element = configs.Element(key);
            // Missing keys are appended as new elements; null is stored as an empty string.
            if (element == null) configs.Add(new XElement(key, value ?? string.Empty));
            else element.Value = value ?? string.Empty;
        }

        /// <summary>
        /// The configuration file cannot be read: the backup (or, without one, a new default file at the next
        /// start) replaces it. This run keeps the defaults and does not write the configuration.
        /// </summary>
        private void XMLFileErrorHandling()
        {
            // StartForm.Stop is called before the message box appears.
            StartForm.Stop();
            MessageBox.Show(msgErrorReadingConfigurationFile, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            try
            {
                // Copying the backup with overwrite set replaces the unreadable file; without a
                // backup the file is deleted, so MDIForm_Shown's File.Exists test fails on a later
                // start and a new file is written.
                if (File.Exists(bakPath)) File.Copy(bakPath, xmlPath, true);
                else File.Delete(xmlPath);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                // Only IO and access errors are caught; they are shown, and the program keeps
                // running.
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ChangeCurrentUICulture()
        {
            try
            {
                // An empty code keeps the current UI culture.
                if (!string.IsNullOrEmpty(lngCode))
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(lngCode);
            }
            catch (CultureNotFoundException)
            {
                // An unknown code leaves the culture unchanged and stores "en" as the language
                // code.
                lngCode = "en";
            }
        }

        private static int IntSafeParse(string value, int defaultValue)
        {
            // Empty, null or non-numeric text gives defaultValue, so a damaged entry keeps the
            // field's current value.
            return int.TryParse(value, out int result) ? result : defaultValue;
        }

        /// <summary>
        /// Reads a colour as Color.Name ("Gold") or Color.ToString() ("Color [Gold]", "Color [A=255, R=1, G=2, B=3]").
        /// </summary>
        private static Color ColorSafeParse(string value, Color defaultColor)
        {
            // "Color [Gold]" becomes "Gold"; "Color [A=255, R=1, G=2, B=3]" becomes "A=255, R=1,
            // G=2, B=3".
            string name = (value ?? string.Empty).Replace("Color [", string.Empty).TrimEnd(']').Trim();
            if (name.StartsWith("A="))
            {
                // Each part keeps only the text after '=', so the example gives 255, 1, 2, 3 and
                // Color.FromArgb(255, 1, 2, 3); a part that does not parse counts as 0.
                int[] argb = name.Split(',').Select(part => IntSafeParse(part.Substring(part.IndexOf('=') + 1), 0)).ToArray();
                return argb.Length == 4 ? Color.FromArgb(argb[0], argb[1], argb[2], argb[3]) : defaultColor;
            }
            Color color = Color.FromName(name);
            // Names that are not known colours, including an empty string, give the default.
            return color.IsKnownColor ? color : defaultColor;
        }

        private List<string> GetConfigList(string prefix, int max)
        {
            List<string> list = new();
            // Keys are numbered from 1, for example FileDef1 to FileDef{max}.
            for (int i = 1; i <= max; i++)
            {
                string value = GetConfigValue(prefix + i.ToString());
                // Empty entries are skipped, so the list closes up its gaps: FileDef1 "a",
                // FileDef2 "", FileDef3 "b" gives ["a", "b"].
                if (!string.IsNullOrEmpty(value)) list.Add(value);
            }
            return list;
        }

        private void SetConfigList(string prefix, int max, List<string> list)
        {
            for (int i = 1; i <= max; i++)
            {
                // Every key up to max is written, and entries past the list's end are blanked: a
                // list of 2 with max 3 writes the two values and an empty third key.
                SetConfigValue(prefix + i.ToString(), i <= list.Count ? list[i - 1] : string.Empty);
            }
        }

        /// <summary>
        /// Fills the fields of the section {config} and applies them to the form.
        /// </summary>
        private void ApplyConfig()
        {
            // Flags without a second argument default to whatever BoolSafeParse uses; those given
            // true stay on when the value is missing or unreadable.
            autoRenameDialog = UtilClass.BoolSafeParse(GetConfigValue(termAutoRename));
            lastUsedAllInstances = UtilClass.BoolSafeParse(GetConfigValue(termLastUsedAllInstances));
            reloadAtStartBool = UtilClass.BoolSafeParse(GetConfigValue(termReloadAtStart), true);
            nextAfterDelDialog = UtilClass.BoolSafeParse(GetConfigValue(termNextAfterDel), true);
            escToExit = UtilClass.BoolSafeParse(GetConfigValue(termEscToExit));
            alphabeticSort = UtilClass.BoolSafeParse(GetConfigValue(termAlphabeticList), true);
            selectNextByDate = UtilClass.BoolSafeParse(GetConfigValue(termSelectNextByDate), true);
            defaultAppCheck = UtilClass.BoolSafeParse(GetConfigValue(termDefaultAppCheck), true);
            // Numeric fields pass their current value as the default, so an unreadable entry keeps
            // the initial value.
            sidebarAutoShow = IntSafeParse(GetConfigValue(termSidebarShow), sidebarAutoShow);

            zoomIndex = IntSafeParse(GetConfigValue(termZoomValue), zoomIndex);
            splitterDistance = IntSafeParse(GetConfigValue(termDistance), splitterDistance);
            nextPdfBtnIndex = IntSafeParse(GetConfigValue(termNextPdfButton), nextPdfBtnIndex);
            updateIndex = IntSafeParse(GetConfigValue(termUpdateIntervall), updateIndex);
            paperSizeIndex = IntSafeParse(GetConfigValue(termPapersizeIndex), paperSizeIndex);
            scanBrightness = IntSafeParse(GetConfigValue(termScanBrightness), scanBrightness);
            scannerRBResolution = IntSafeParse(GetConfigValue(termScanResolution), scannerRBResolution);
            scannerDeviceID = GetConfigValue(termScanDeviceID);
            // The number of visible recent files is capped at maxFiles, the number of file keys
            // read below.
            maxVisibleFiles = Math.Min(IntSafeParse(GetConfigValue(termMaxLastFiles), maxVisibleFiles), maxFiles);
            viewModeIndex = IntSafeParse(GetConfigValue(termViewModeSelection), viewModeIndex);

            lastSavingTime = UtilClass.DateSafeParse(GetConfigValue(termSavingTime), dateFormat);
            lastUpdateTime = UtilClass.DateSafeParse(GetConfigValue(termUpdateTime), dateFormat);

            currentPageHighlightColor = ColorSafeParse(GetConfigValue(termCPHighlightColor), currentPageHighlightColor);
            annotStrikeoutColor = ColorSafeParse(GetConfigValue(termStrikeoutAnnotationColor), annotStrikeoutColor);
            annotHighlightColor = ColorSafeParse(GetConfigValue(termHighlightAnnotationColor), annotHighlightColor);
            favoriteHighlightColor = ColorSafeParse(GetConfigValue(termFavoriteHighlightColor), favoriteHighlightColor);
            tesseractLanguage = GetConfigValue(termTesseractLanguage);
            faxPrinterName = GetConfigValue(termFaxPrinter);

            favoriteList = GetConfigList("FavoriteDef", maxFavorite);
            folderList = GetConfigList("FolderDef", maxFolder);
            // The lists must be filled before the menu updates that follow, which show them.
            fileList = GetConfigList("FileDef", maxFiles);
            recentFolderList = GetConfigList("RecentDef", maxRecent);
            progList = GetConfigList("ProgDef", maxProgs);
            // The first entry of fileList is the most recent file; ListPath converts the entry
            // into the path stored in lastFile.
            lastFile = fileList.Count > 0 ? ListPath(fileList[0]) : string.Empty;
            UpdateRecentFilesMenu();
            lastFolder = folderList.FirstOrDefault() ?? string.Empty;
            UpdateFolderMenuItems();
            UpdateProgramMenuItems();
            firstFavorite = favoriteList.FirstOrDefault() ?? string.Empty;
            // FavoritesChanged is called with -1 after the favorites list is loaded.
            FavoritesChanged(-1);

            pdfViewer.CurrentPageHighlightColor = currentPageHighlightColor;
            // An out-of-range index falls back to the first view mode instead of failing.
            pdfViewer.ViewMode = viewModes[viewModeIndex >= 0 && viewModeIndex < viewModes.Length ? viewModeIndex : 0];
            // The stored distance is raised to at least Panel1MinSize.
            splitContainer.SplitterDistance = Math.Max(splitContainer.Panel1MinSize, splitterDistance);
        }

        /// <summary>
        /// Writes the window, the lists and the time of saving into the configuration file.
        /// </summary>
        private void SaveConfig()
        {
            // Without a loaded document nothing is written; this is the case after
            // XMLFileErrorHandling, so the defaults of that run do not overwrite the file.
            if (xDocument == null) return;

            // When maximized or minimized, RestoreBounds holds the normal size and position, which
            // MDIForm_Load reads back as "x,y,width,height".
            Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            SetConfigValue(termLocation, string.Join(",", bounds.X, bounds.Y, bounds.Width, bounds.Height));
            // Stored in lower case, for example "true".
            SetConfigValue(termMaximize, (WindowState == FormWindowState.Maximized).ToString().ToLower());
            SetConfigValue(termDistance, splitterDistance.ToString());
            SetConfigValue(termZoomValue, zoomIndex.ToString());
            SetConfigValue(termViewModeSelection, viewModeIndex.ToString());
            SetConfigValue(termScanDeviceID, scannerDeviceID);
            SetConfigValue(termScanResolution, scannerRBResolution.ToString());
            SetConfigValue(termScanBrightness, scanBrightness.ToString());
            SetConfigValue(termPapersizeIndex, paperSizeIndex.ToString());
            SetConfigValue(termTesseractLanguage, tesseractLanguage);
            // Each list is written up to its maximum so that stale entries from a longer list are
            // cleared.
            SetConfigList("FavoriteDef", maxFavorite, favoriteList);
            SetConfigValue(termFavoriteHighlightColor, favoriteHighlightColor.ToString());
            SetConfigList("FolderDef", maxFolder, folderList);
            SetConfigList("FileDef", maxFiles, fileList);
            SetConfigList("RecentDef", maxRecent, recentFolderList);
            SetConfigList("ProgDef", maxProgs, progList);
            // The time is stored in UTC with dateFormat and the invariant culture, so it reads the
            // same under any UI language.
            SetConfigValue(termSavingTime, DateTime.UtcNow.ToString(dateFormat, CultureInfo.InvariantCulture));

            try
            {
                // The save overwrites xmlPath; an IO or access error is shown, and closing goes
                // on.
                xDocument.Save(xmlPath);
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Empty menu items

        // Menüeinträge werden einmal angelegt und später nur noch beschriftet und ein-/ausgeblendet.
        private static List<ToolStripMenuItem> BuildEmptyMenuItems(ToolStripItemCollection items, int index, int count, EventHandler click)
        {
            // The items start hidden, and Tag holds each item's position 0 to count-1 so that one
            // shared click handler can tell them apart.
            List<ToolStripMenuItem> menuItems = new();
            for (int i = 0; i < count; i++)
            {
                ToolStripMenuItem item = new() { Visible = false, Tag = i };
                item.Click += click;
                menuItems.Add(item);
                // Inserted one after another from index, so the block keeps its order within the
                // menu.
                items.Insert(index + i, item);
            }
            return menuItems;
        }

        private void BuildEmptyFavoriteMenuItems()
        {
            // Favorites and programs are appended at the end of their menus.
            favoriteMenuItems = BuildEmptyMenuItems(mainMenu_favorites.DropDownItems, mainMenu_favorites.DropDownItems.Count, maxFavorite, FavoriteMenuItem_Click);
        }

        private void BuildEmptyProgramMenuItems()
        {
            programMenuItems = BuildEmptyMenuItems(mainMenu_programs.DropDownItems, mainMenu_programs.DropDownItems.Count, maxProgs, ProgramMenuItem_Click);
        }

        private void BuildEmptyFolderMenuItems()
        {
            // Folder items go right after toolStripSeparator2; if it is missing, IndexOf gives -1
            // and they start at the top.
            folderMenuItems = BuildEmptyMenuItems(mainMenu_destination.DropDownItems, mainMenu_destination.DropDownItems.IndexOf(toolStripSeparator2) + 1, maxFolder, FolderMenuItem_Click);
        }

        private void BuildEmptyRecentFilesMenuItems()
        {
            // Recent-file items go right after reopenClosedFileSeparator in the submenu.
            recentFilesMenuItems = BuildEmptyMenuItems(recentOpenMenuItem.DropDownItems, recentOpenMenuItem.DropDownItems.IndexOf(reopenClosedFileSeparator) + 1, maxFiles, RecentFileMenuItem_Click);
        }

        /// <summary>
        /// Filled by the Build methods above, with maxFavorite, maxProgs, maxFolder and maxFiles
        /// items.
        /// </summary>
        private List<ToolStripMenuItem> favoriteMenuItems;
        private List<ToolStripMenuItem> programMenuItems;
        private List<ToolStripMenuItem> folderMenuItems;
        private List<ToolStripMenuItem> recentFilesMenuItems;

        #endregion

        #region App start and end

        private void MDIForm_Load(object sender, EventArgs e)
        {
            // The stored text "x,y,width,height" becomes four numbers, and any part that does not
            // parse becomes 0.
            int[] location = GetConfigValue(termLocation).Split(',').Select(part => IntSafeParse(part, 0)).ToArray();
            // Bounds are used only when all four parts exist and both sizes exceed 100 pixels.
            if (location.Length == 4 && location[2] > 100 && location[3] > 100)
            {
                Rectangle bounds = new(location[0], location[1], location[2], location[3]);
                // Bounds that no screen's working area overlaps, for example from a monitor that
                // is gone, are ignored, and the default start position stays.
                if (Screen.AllScreens.Any(screen => screen.WorkingArea.IntersectsWith(bounds)))
                {
                    StartPosition = FormStartPosition.Manual;
                    Bounds = bounds;
                }
            }
            if (UtilClass.BoolSafeParse(GetConfigValue(termMaximize))) WindowState = FormWindowState.Maximized;
            // The starting state is recorded so that leaving full screen can return to it.
            prevFormState = WindowState;
        }

        private void MDIForm_Shown(object sender, EventArgs e)
        {
            // StartForm.Stop is called before the window is activated.
            StartForm.Stop();
            Activate();
            // A missing configuration file is written at once from the current values.
            if (!File.Exists(xmlPath)) SaveConfig();
            // If no file was given, or opening it fails, the start page is shown instead.
            if (fileInfo == null || !OpenDocument(fileInfo.FullName)) ShowStartPage(true);
            // firstRun is cleared only after the first document or the start page has been
            // handled.
            firstRun = false;
            StartChecks();
            // A scan requested on the command line starts once the window is up.
            if (scanNewDocArgument) ScannerMenuItem_Click(this, EventArgs.Empty);
        }

        private void MDIForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A CloseDocument that returns false cancels closing, and the configuration is not
            // saved either.
            if (!CloseDocument())
            {
                e.Cancel = true;
                return;
            }
            // noSavingFormClosing skips writing the configuration on this close.
            if (!noSavingFormClosing) SaveConfig();
        }

        private void MDIForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both tooltip components are disposed after the form has closed.
            toolTip.Dispose();
            commentTooltip.Dispose();
        }

        private void BeendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the document check and the save run as for any other
            // close.
            Close();
        }

        private void InfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using AboutForm aboutForm = new(lngCode);
            // The dialog receives the current language code.
            aboutForm.ShowDialog(this);
        }

        #endregion

        #region Window

        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // Minimized and borderless states are not recorded, so prevFormState keeps the state
            // that full screen returns to.
            if (WindowState != FormWindowState.Minimized && FormBorderStyle != FormBorderStyle.None) prevFormState = WindowState;
        }

        private void FullScreenMenuItem_Click(object sender, EventArgs e)
        {
            // A border style of None is what marks full screen here.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                // Restores the Normal or Maximized state from before full screen.
                WindowState = prevFormState;
            }
            else
            {
                // Saved before the border is removed, because SizeChanged ignores changes while
                // the style is None.
                prevFormState = WindowState;
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Normal;
                // Passing through Normal makes the change to Maximized take effect even when the
                // window was already maximized.
                WindowState = FormWindowState.Maximized;
            }
            fullScreenMenuItem.Checked = FormBorderStyle == FormBorderStyle.None;
        }

        private void AlwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu check mark and the visibility of the top-most item follow TopMost.
            TopMost = !TopMost;
            alwaysOnTopToolStripMenuItem.Checked = TopMost;
            topMostToolStripMenuItem.Visible = TopMost;
        }

        private void TopMostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both items share one toggle.
            AlwaysOnTopToolStripMenuItem_Click(sender, e);
        }

        private void ToolStripMain_ClientSizeChanged(object sender, EventArgs e)
        {
            // Die Suchleiste bleibt rechts über dem Dokument.
            pdfToolStripSearch.Left = splitContainer.Panel2.ClientSize.Width - pdfToolStripSearch.Width;
        }

        private void MenuStrip_MenuActivate(object sender, EventArgs e)
        {
            // Records whether Shift was held when the menu was activated.
            downShift = (ModifierKeys & Keys.Shift) == Keys.Shift;
        }

        private void ToolStripPlaceholderMenuitem_Click(object sender, EventArgs e)
        {
            // A single click on the placeholder opens the File menu.
            mainMenu_file.ShowDropDown();
        }

        private void ToolStripPlaceholderMenuitem_MouseDown(object sender, MouseEventArgs e)
        {
            // Doppelklick auf das Programmsymbol schließt das Fenster.
            if (e.Clicks == 2) Close();
        }

        private void SplitContainerPanel1_VisibleChanged(object sender, EventArgs e)
        {
            // The menu text offers the opposite of the panel's current visibility.
            _sidebarToolStripMenuItem.Text = splitContainer.Panel1.Visible ? lngSettingsHideSidebar : lngSettingsShowSidebar;
        }

        #endregion

        #region Keys

        // Tasten mit Alt kommen als WM_SYSKEYDOWN.
        private const int WM_SYSKEYDOWN = 0x104;

        /// <summary>
        /// Esc ends the program when EscToExit is set; every other key runs the main menu item whose
        /// shortcut text names it (the designer sets only the texts).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Alt combinations arrive as WM_SYSKEYDOWN, so both messages are checked.
            if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
            {
                if (keyData == Keys.Escape && escToExit)
                {
                    Close();
                    return true;
                }
                // Sidebar keys come before the main menu; a false result lets the search continue.
                if (SidebarShortcut(keyData)) return true;
                // Keys without Ctrl or Alt that are not F1 to F24 are left to a focused text box,
                // even inside nested containers; for example, "+" typed in a text box does not run
                // Enlarge, while Ctrl+Z still reaches the menu.
                bool textInput = (keyData & (Keys.Control | Keys.Alt)) == Keys.None && ((keyData & Keys.KeyCode) < Keys.F1 || (keyData & Keys.KeyCode) > Keys.F24)
                    && (ActiveControl is TextBoxBase || ActiveControl?.ContainsFocus == true && FindFocusedControl(ActiveControl) is TextBoxBase);
                // F2 und Strg+Z gehören in der Favoritenliste ihr (ListBox_KeyUp), nicht Umbenennen und Anmerkungen entfernen.
                bool favoritesKey = listBoxFavorites.Focused && (keyData == Keys.F2 || keyData == (Keys.Control | Keys.Z));
                // Zwei Einträge mit derselben Taste (F5, F6) wechseln sich ab: der nicht gewählte kommt zuerst.
                ToolStripMenuItem item = textInput || favoritesKey ? null : menuItemList.Where(menuItem => menuItem.Enabled && menuItem.Available
                    && menuItem.ShortcutKeys == Keys.None && ShortcutKeysFromText(menuItem.ShortcutKeyDisplayString).Contains(keyData)).OrderBy(menuItem => menuItem.Checked).FirstOrDefault();
                // Items with real ShortcutKeys are left to WinForms; this search covers only
                // display-text shortcuts of enabled, available items, unchecked ones first.
                if (item != null)
                {
                    item.PerformClick();
                    return true;
                }
            }
            // Any key not handled above goes through the standard processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private static Control FindFocusedControl(Control control)
        {
            while (control is ContainerControl container && container.ActiveControl != null) control = container.ActiveControl;
            // Follows ActiveControl through nested ContainerControls down to the innermost focused
            // control.
            return control;
        }

        /// <summary>
        /// "Shift+F12/Shift+Ctrl+Enter" gives Shift|F12 and Shift|Control|Enter.
        /// </summary>
        internal static List<Keys> ShortcutKeysFromText(string text)
        {
            // Each '/'-separated part gives at most one Keys value; null text gives an empty list.
            List<Keys> result = new();
            foreach (string shortcut in (text ?? string.Empty).Split('/'))
            {
                Keys keys = Keys.None;
                string rest = shortcut.Trim();
                // "Ctrl+" and "Strg+" both set Control; the modifier names are matched
                // case-insensitively.
                foreach ((string name, Keys modifier) in new[] { ("Ctrl+", Keys.Control), ("Strg+", Keys.Control), ("Shift+", Keys.Shift), ("Alt+", Keys.Alt) })
                {
                    // Every occurrence is removed, but only while the text is longer than the
                    // name: "Ctrl++" loses "Ctrl+" and leaves "+", which becomes Oemplus.
                    for (int pos = rest.IndexOf(name, StringComparison.OrdinalIgnoreCase); pos >= 0 && rest.Length > name.Length; pos = rest.IndexOf(name, StringComparison.OrdinalIgnoreCase))
                    {
                        keys |= modifier;
                        rest = rest.Remove(pos, name.Length);
                    }
                }
                // Symbols and spelled-out names are mapped by hand; anything else goes to
                // Enum.TryParse, so "F12" gives Keys.F12 and "B" gives Keys.B.
                Keys key = rest switch
                {
                    "+" => Keys.Oemplus,
                    "-" or "–" => Keys.OemMinus,
                    "," => Keys.Oemcomma,
                    "." => Keys.OemPeriod,
                    "↑" => Keys.Up,
                    "↓" => Keys.Down,
                    "←" => Keys.Left,
                    "→" => Keys.Right,
                    "Pos1" => Keys.Home,
                    "Del" or "Entf" => Keys.Delete,
                    "Ins" or "Einfg" => Keys.Insert,
                    "Esc" => Keys.Escape,
                    "PgUp" => Keys.PageUp,
                    "PgDn" => Keys.PageDown,
                    "Backspace" => Keys.Back,
                    _ => rest.Length > 0 && !char.IsDigit(rest[0]) && Enum.TryParse(rest, true, out Keys parsed) ? parsed : Keys.None,
                };
                // A text starting with a digit, such as "1", gives Keys.None and is dropped, as is
                // a part that is only modifiers; "Shift+Ctrl+B" adds Shift|Control|B.
                if (key != Keys.None) result.Add(keys | key);
            }
            return result;
        }

        #endregion
    }
}
