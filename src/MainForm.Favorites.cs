/*
 * Keeps favourite pages as strings holding a page, a document path and a display name, and shows
 * them in two places: a fixed set of menu items and an owner-drawn list box in the sidebar. Each
 * change to favoriteList goes through FavoritesChanged, which refills both and refreshes the add
 * and remove items for the current page. highlightedFavItemsIndices stores highlighted entries by
 * list index, so insertions and removals have to shift it. The last removal can be undone once
 * with Ctrl+Z. Opening an entry reuses the open document when the path matches and opens the file
 * otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Favorites list

        // Einträge der Favoritenliste: "Seite|Pfad|Name" (Seite 1-basiert; der Name darf '|' enthalten)
        private static string[] FavoriteParts(string entry)
        {
            // Splits into at most three parts, so the name keeps any further '|'. Example:
            // "5|doc.pdf|A|B" gives "5", "doc.pdf" and "A|B". Windows paths cannot contain '|', so
            // the first two splits are unambiguous.
            return entry.Split(new[] { '|' }, 3);
        }

        private static string FavoriteEntry(string page, string path, string name)
        {
            // The joined entry is filtered as a whole, so the page, path and name all pass through
            // RemoveInvalidXmlChars.
            return UtilClass.RemoveInvalidXmlChars(page + "|" + path + "|" + name);
        }

        // Index der aktuellen Seite in der Favoritenliste, -1 wenn sie keine Favoritenseite ist.
        private int CurrentFavorite()
        {
            if (pdfViewer.Document == null) return -1;
            // The prefix includes the '|' after the page and after the path, so page 1 does not
            // match an entry for page 12. Paths are compared ignoring case, as Windows paths are.
            string start = (pdfViewer.CurrentIndex + 1).ToString() + "|" + fileInfo.FullName + "|";
            return favoriteList.FindIndex(entry => entry.StartsWith(start, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Fills the Favorites menu items and the list box from favoriteList and selects the entry at selected.
        /// </summary>
        private void FavoritesChanged(int selected)
        {
            for (int i = 0; i < favoriteMenuItems.Count; i++)
            {
                // There is a fixed number of menu items. Those beyond the list are hidden, and the
                // rest show the name, with the path as their tooltip.
                favoriteMenuItems[i].Visible = i < favoriteList.Count;
                if (i < favoriteList.Count) (favoriteMenuItems[i].ToolTipText, favoriteMenuItems[i].Text) = (FavoriteParts(favoriteList[i])[1], FavoriteParts(favoriteList[i])[2]);
            }
            listBoxFavorites.BeginUpdate();
            listBoxFavorites.Items.Clear();
            listBoxFavorites.Items.AddRange(favoriteList.Select(entry => FavoriteParts(entry)[2]).ToArray());
            // Clamped to the last entry. Example: removing the last of three entries with selected
            // 2 selects index 1. An empty list gives -1, meaning no selection.
            listBoxFavorites.SelectedIndex = Math.Min(selected, favoriteList.Count - 1);
            listBoxFavorites.EndUpdate();
            // Called directly because the list box's Visible has not changed, but the entry count
            // may have reached zero, which disables the show item.
            ListBox_VisibleChanged(listBoxFavorites, EventArgs.Empty);
            UpdateCurrentFavorite();
        }

        // Entfernen der aktuellen Seite nur, wenn sie eine Favoritenseite ist; im Kontextmenü statt "Hinzufügen".
        private void UpdateCurrentFavorite()
        {
            int index = CurrentFavorite();
            // Remove is enabled only when the page shown is a favourite. The context menu offers
            // either Add or Remove, never both.
            removeFavoriteToolStripMenuItem.Enabled = delFavoriteContextMenuItem.Visible = index >= 0;
            addFavoriteContextMenuItem.Visible = index < 0;
            // The '#' is replaced with the 1-based current page.
            removeFavoriteToolStripMenuItem.Text = delFavoriteContextMenuItem.Text = index < 0 ? lngFavoritesGlobalPageRemove
                : lngFavoriteCurrentPageRemove.Replace("#", (pdfViewer.CurrentIndex + 1).ToString());
        }

        private void LoadFavorite(int index)
        {
            string[] parts = FavoriteParts(favoriteList[index]);
            // The same file, compared ignoring case, is not reopened, and another file must open
            // successfully before the jump. The stored page is 1-based, and IntSafeParse gets 1 as
            // its fallback.
            if (parts[1].Equals(fileInfo?.FullName, StringComparison.OrdinalIgnoreCase) || OpenDocument(parts[1])) GoToPage(IntSafeParse(parts[0], 1) - 1);
        }

        // Hervorhebungen folgen ihren Einträgen: Indizes ab index verschieben sich um delta.
        private void ShiftHighlights(int index, int delta)
        {
            for (int i = 0; i < highlightedFavItemsIndices.Count; i++)
            {
                // Example: highlights {1, 4} become {1, 3} after removing index 2 with delta -1,
                // and {1, 5} after inserting at 2 with delta 1.
                if (highlightedFavItemsIndices[i] >= index) highlightedFavItemsIndices[i] += delta;
            }
        }

        // Der zuletzt entfernte Eintrag lässt sich mit Strg+Z in der Liste zurückholen.
        private void RemoveFavorite(int index)
        {
            // Only one removal is kept for undo; a second removal overwrites it.
            undoFavString = favoriteList[index];
            undoFavPosition = index;
            // The entry's own highlight is removed before the shift, and whether it had one is
            // kept for the undo.
            undoFavHighlight = highlightedFavItemsIndices.Remove(index);
            favoriteList.RemoveAt(index);
            ShiftHighlights(index, -1);
            // Reselects at the same index, which is now the next entry or, after clamping, the
            // last one.
            FavoritesChanged(index);
        }

        private void UndoFavoriteRemoval()
        {
            // A position of -1 means there is nothing to undo.
            if (undoFavPosition < 0) return;
            favoriteList.Insert(undoFavPosition, undoFavString);
            // The shift comes before the restored index is added, so that index itself is not
            // shifted.
            ShiftHighlights(undoFavPosition, 1);
            if (undoFavHighlight) highlightedFavItemsIndices.Add(undoFavPosition);
            FavoritesChanged(undoFavPosition);
            // Reset so a second Ctrl+Z does not insert the entry again.
            undoFavPosition = -1;
        }

        // Index des gewählten Eintrags der Liste; ohne Auswahl ein Hinweis und -1.
        private int SelectedFavorite()
        {
            if (listBoxFavorites.SelectedIndex < 0) MessageBox.Show(msgSelectFavoriteItemFirst, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return listBoxFavorites.SelectedIndex;
        }

        #endregion

        #region Favorites menu

        private void FavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // The item's Tag is read as the favourites index it stands for.
            LoadFavorite((int)((ToolStripItem)sender).Tag);
        }

        private void AddFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string page = (pdfViewer.CurrentIndex + 1).ToString();
            // A second entry for the same page and file is refused, as is any entry beyond
            // maxFavorite.
            if (CurrentFavorite() >= 0)
            {
                MessageBox.Show(msgAlreadyInFavoriteList.Replace("#", page), appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (favoriteList.Count >= maxFavorite)
            {
                MessageBox.Show(msgFavoriteMaxReached, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The display name is the file name without its extension, followed by the page
                // word and the 1-based page.
                favoriteList.Add(FavoriteEntry(page, fileInfo.FullName, Path.GetFileNameWithoutExtension(fileInfo.Name) + " - " + lngPage + " " + page));
                // The new entry is selected.
                FavoritesChanged(favoriteList.Count - 1);
            }
        }

        private void RemoveFavoriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = CurrentFavorite();
            if (index >= 0) RemoveFavorite(index);
        }

        private void ShowFavoritesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBoxFavorites.Visible)
            {
                HideSidebar();
                return;
            }
            ShowSidebar(3);
            listBoxFavorites.Focus();
        }

        #endregion

        #region Favorites list box

        private void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An empty list box can ask to draw index -1.
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            // The selection colour takes priority over the highlight colour.
            bool highlighted = highlightedFavItemsIndices.Contains(e.Index) && !selected;
            using (SolidBrush brush = new(selected ? SystemColors.Highlight : highlighted ? favoriteHighlightColor : listBoxFavorites.BackColor)) e.Graphics.FillRectangle(brush, e.Bounds);
            // Text is black on the highlight colour and white otherwise; long names end in an
            // ellipsis.
            TextRenderer.DrawText(e.Graphics, listBoxFavorites.Items[e.Index].ToString(), e.Font, e.Bounds, highlighted ? Color.Black : Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        private void ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The button tooltip and the menu text offer the opposite of the entry's current
            // state.
            tsbFavoriteHighlight.ToolTipText = highlightContextMenuItem.Text = highlightedFavItemsIndices.Contains(listBoxFavorites.SelectedIndex)
                ? lng_NotHighlightFavorite : lng_HighlightThisFavorite;
        }

        private void ListBox_VisibleChanged(object sender, EventArgs e)
        {
            tsbFavoriteHighlight.Visible = tsbFavoritesRemove.Visible = listBoxFavorites.Visible;
            showFavoritesToolStripMenuItem.Text = listBoxFavorites.Visible ? lngFavoriteHideListbox : lngFavoriteShowListbox;
            // Showing needs at least one entry, while hiding stays possible as long as the box is
            // visible.
            showFavoritesToolStripMenuItem.Enabled = favoriteList.Count > 0 || listBoxFavorites.Visible;
        }

        private void ListBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Enter) return;
            LoadToolStripMenuItem_Click(sender, e);
            // The key is marked as handled so it goes no further.
            e.Handled = true;
        }

        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            // F2 renames, Del removes, Ctrl+H toggles the highlight and Ctrl+Z undoes the last
            // removal.
            if (e.KeyData == Keys.F2) RenameFavoriteMenuItem_Click(sender, e);
            else if (e.KeyData == Keys.Delete) RemoveToolStripMenuItem_Click(sender, e);
            else if (e.KeyData == (Keys.Control | Keys.H)) HighlightToolStripMenuItem_Click(sender, e);
            else if (e.KeyData == (Keys.Control | Keys.Z)) UndoFavoriteRemoval();
        }

        private void ListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int index = listBoxFavorites.IndexFromPoint(e.Location);
            if (index >= 0) LoadFavorite(index);
        }

        // Rechtsklick wählt den Eintrag unter der Maus für das Kontextmenü.
        private void ListBox_MouseDown(object sender, MouseEventArgs e)
        {
            // A right-click beside the entries gives -1 and clears the selection, so the menu's
            // commands then show the select-first hint.
            if (e.Button == MouseButtons.Right) listBoxFavorites.SelectedIndex = listBoxFavorites.IndexFromPoint(e.Location);
        }

        private void ListBox_MouseLeave(object sender, EventArgs e)
        {
            toolTip.Hide(listBoxFavorites);
            // Clearing Tag lets the same path show again when the mouse re-enters.
            toolTip.Tag = null;
        }

        // Der vollständige Pfad des Eintrags unter der Maus als Tooltip (Tag: der gezeigte Text).
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            int index = listBoxFavorites.IndexFromPoint(e.Location);
            string path = index < 0 ? string.Empty : FavoriteParts(favoriteList[index])[1];
            // Tag holds the path shown; nothing happens until the entry under the mouse changes.
            if (path == (toolTip.Tag as string ?? string.Empty)) return;
            toolTip.Tag = path;
            if (path.Length > 0) toolTip.Show(path, listBoxFavorites, e.X + 12, e.Y + 16);
            else toolTip.Hide(listBoxFavorites);
        }

        #endregion

        #region Context menu of the favorites list

        private void ContextMenuLBFavorites_Opening(object sender, CancelEventArgs e)
        {
            // The menu does not open on an empty list.
            e.Cancel = listBoxFavorites.Items.Count == 0;
        }

        private void LoadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = SelectedFavorite();
            if (index >= 0) LoadFavorite(index);
        }

        private void RenameFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            int index = SelectedFavorite();
            if (index < 0) return;
            string[] parts = FavoriteParts(favoriteList[index]);
            // The box starts with the current name, and the input is trimmed. Cancel or an empty
            // name changes nothing.
            string name = InputBox.ShowInputBox(this, PromptOf(renameFavoriteMenuItem), appName, parts[2])?.Trim();
            if (string.IsNullOrEmpty(name)) return;
            // The page and path are kept; only the name changes.
            favoriteList[index] = FavoriteEntry(parts[0], parts[1], name);
            FavoritesChanged(index);
        }

        private void RemoveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = SelectedFavorite();
            if (index >= 0) RemoveFavorite(index);
        }

        private void HighlightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int index = SelectedFavorite();
            if (index < 0) return;
            // Remove returns false when the index was not highlighted, and the index is then
            // added, which makes this a toggle.
            if (!highlightedFavItemsIndices.Remove(index)) highlightedFavItemsIndices.Add(index);
            // Updates the toggle's label before the list is repainted.
            ListBox_SelectedIndexChanged(listBoxFavorites, EventArgs.Empty);
            listBoxFavorites.Invalidate();
        }

        private void HighlightColorContextMenuItem_Click(object sender, EventArgs e)
        {
            using ColorDialog colorDialog = new() { Color = favoriteHighlightColor, FullOpen = true };
            if (colorDialog.ShowDialog(this) != DialogResult.OK) return;
            favoriteHighlightColor = colorDialog.Color;
            // All highlighted entries take the new colour on this repaint.
            listBoxFavorites.Invalidate();
        }

        #endregion
    }
}
