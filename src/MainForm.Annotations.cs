/*
 * Handles the PDF viewer's mouse and context-menu work: copying text or link targets, adding and
 * removing highlight, strikeout, free-text and sticky-note annotations, dragging free-text boxes
 * to a new place, Alt-dragging a rectangle to capture as an image, saving embedded images, and
 * toggling the search bar. Right-clicks and shortcut keys both go through UpdateViewerContextMenu,
 * which stores the page point under the mouse in savedPdfMousePostion and savedPdfMousePage; the
 * annotation commands then act on that stored point. MouseDown, MouseMove, Paint and MouseUp share
 * the drag flags and activeAnnotationDict, and EndDrag resets them. Each annotation change ends in
 * AnnotationsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Patagames.Pdf;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using Patagames.Pdf.Net.Annotations;
using Patagames.Pdf.Net.BasicTypes;
using Patagames.Pdf.Net.Controls.WinForms;
using PDFMover.Classes;
using static PDFMover.Taskdialog;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Seite zu savedPdfMousePostion (Stelle des Kontextmenüs, verschobenes Textfeld)
        private int savedPdfMousePage = -1;

        #region Text and links

        private void AllesAuswählenContextMenuItem_Click(object sender, EventArgs e)
        {
            pdfViewer.SelectAll();
        }

        private void KopierenContextMenuItem_Click(object sender, EventArgs e)
        {
            // über einem Link dessen Adresse, sonst der markierte Text
            string text = contextMenuPdfViewer_SavedLink.Length > 0 ? contextMenuPdfViewer_SavedLink : pdfViewer.SelectedText;
            // Nothing is copied when there is neither a saved link address nor selected text.
            if (text.Length > 0) Clipboard.SetText(text);
        }

        private void PdfViewer_BeforeLinkClicked(object sender, PdfViewer.LinkArgs e)
        {
            // Ende eines aufgezogenen Ausschnitts oder eines verschobenen Textfelds: dem Link nicht folgen
            e.Cancel = altSelectionStarted || mouseDown;
            // A click that ends a marquee or a text-box move lands on whatever link is under the
            // mouse, so following the link is cancelled while either drag is active. The link
            // tooltip is hidden in both cases.
            linkToolTip.Hide(pdfViewer);
        }

        /// <summary>
        /// Clearing Tag makes the next MouseMove treat the link text as new and show the tooltip
        /// again.
        /// </summary>
        private void PdfViewer_AfterLinkClicked(object sender, PdfViewer.LinkArgs e)
        {
            // an der neuen Stelle gilt der Tooltip des Links nicht mehr
            linkToolTip.Tag = null;
        }

        private string LinkToolTipText(Point location)
        {
            PdfLink link = pdfViewer.GetLinkAt(location);
            if (link == null) return string.Empty;
            // A URI wins. An internal jump shows the page word and its 1-based page, so a
            // destination with PageIndex 4 reads as page 5. Anything else gives empty text, which
            // hides the tooltip.
            return !string.IsNullOrEmpty(link.Uri) ? link.Uri : link.Destination != null ? lngPage + " " + (link.Destination.PageIndex + 1) : string.Empty;
        }

        #endregion

        #region Context menu of the viewer

        private void ContextMenuPdfViewer_Opening(object sender, CancelEventArgs e)
        {
            // With no document open, the menu opens unchanged.
            if (pdfViewer.Document == null) return;
            commentTooltip.Hide(pdfViewer);
            // Reset so that MouseMove shows the note's tooltip again after the menu closes.
            commentVisible = false;
            linkToolTip.Hide(pdfViewer);
            // Uses the cursor's current position in viewer coordinates, so the items fit the spot
            // that was right-clicked; link addresses are included here.
            UpdateViewerContextMenu(pdfViewer.PointToClient(Cursor.Position), true);
        }

        private void ContextMenuPdfViewer_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // die Linkadresse gilt nur für einen Klick auf "Kopieren"
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked) contextMenuPdfViewer_SavedLink = string.Empty;
        }

        private void ContextMenuPdfViewer_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Restores the plain Copy label, which UpdateViewerContextMenu may have switched to
            // the link-address wording.
            kopierenContextMenuItem.Text = lng_Copy;
            // Focus returns to the viewer only when the viewer is shown, so its keyboard handling
            // works again.
            if (pdfViewer.Visible) pdfViewer.Focus();
        }

        /// <summary>
        /// Shows the items that fit what lies at this point of the viewer: selected text, a link, an image, annotations.
        /// </summary>
        private void UpdateViewerContextMenu(Point location, bool withLink)
        {
            // PointToPage returns page coordinates and sets savedPdfMousePage to -1 when the point
            // is off every page. Both values are kept for the commands that run after an item is
            // clicked.
            savedPdfMousePostion = pdfViewer.PointToPage(location, out savedPdfMousePage);
            PdfPage page = savedPdfMousePage >= 0 ? pdfViewer.Document.Pages[savedPdfMousePage] : null;
            bool textSelected = pdfViewer.SelectedText.Length > 0;
            // For a shortcut, withLink is false and the saved link is cleared, so Ctrl+C copies
            // the selection even with the mouse over a link.
            contextMenuPdfViewer_SavedLink = (withLink ? pdfViewer.GetLinkAt(location)?.Uri : null) ?? string.Empty;
            // The letters in this string decide which remove items appear: H for highlight, S for
            // strikeout, F for free text and T for comment.
            annotationUnderMouse = page == null ? string.Empty : PDFUtil.IsAnnotationUnderMouse(savedPdfMousePostion, page);
            // LastOrDefault picks the last matching image in page order, which is the one drawn on
            // top when images overlap.
            currentImageObject = page?.PageObjects.OfType<PdfImageObject>().LastOrDefault(image => PDFUtil.PointInRect(savedPdfMousePostion, image.BoundingBox));

            imageCopyMenuItem.Visible = imageSaveMenuItem.Visible = currentImageObject != null;
            kopierenContextMenuItem.Text = contextMenuPdfViewer_SavedLink.Length > 0 ? lng_CopyLinkAdress : lng_Copy;
            // The item is enabled only when there is something to copy. ViewerShortcut skips
            // disabled items, so Ctrl+C then does nothing.
            kopierenContextMenuItem.Enabled = contextMenuPdfViewer_SavedLink.Length > 0 || textSelected;
            tSS1.Visible = page != null || textSelected;
            hervorhebenContextMenuItem.Visible = strikeoutContextMenuItem.Visible = textSelected;
            freetextContextMenuItem.Visible = commentContextMenuItem.Visible = page != null;
            removeHighlightContextMenuItem.Visible = annotationUnderMouse.Contains('H');
            removeStrikeoutContextMenuItem.Visible = annotationUnderMouse.Contains('S');
            removeFreetextContextMenuItem.Visible = annotationUnderMouse.Contains('F');
            removeCommentContextMenuItem.Visible = annotationUnderMouse.Contains('T');
            // Properties needs an annotation under the mouse, and it edits the topmost one that
            // AnnotationUnderMouse finds.
            propSep.Visible = annotPropertiesContextMenuItem.Visible = annotationUnderMouse.Length > 0;
        }

        /// <summary>
        /// The shortcut keys the viewer's context menu shows (Ctrl+C, Ctrl+A, Ctrl+H, Ctrl+I), for the place under the mouse.
        /// </summary>
        private bool ViewerShortcut(Keys keyData)
        {
            // Only key chords with Ctrl or Alt count as menu shortcuts. Returning false leaves all
            // other keys to the caller's normal handling.
            if (pdfViewer.Document == null || (keyData & (Keys.Control | Keys.Alt)) == Keys.None) return false;
            // The menu is never shown here. Its items are only updated for the mouse position, so
            // Available and Enabled match the place under the cursor.
            UpdateViewerContextMenu(pdfViewer.PointToClient(Cursor.Position), false);
            // Strg+C: markierter Text vor dem Bild unter der Maus
            ToolStripMenuItem item = contextMenuPdfViewer.Items.OfType<ToolStripMenuItem>()
                .Where(menuItem => menuItem.Available && menuItem.Enabled && ShortcutKeysFromText(menuItem.ShortcutKeyDisplayString).Contains(keyData))
                .OrderBy(menuItem => menuItem == imageCopyMenuItem).FirstOrDefault();
            // OrderBy puts false before true, so the image-copy item sorts last: with text
            // selected over an image, Ctrl+C copies the text. PerformClick runs the same handler
            // as a menu click.
            item?.PerformClick();
            // true tells the caller that the key was used.
            return item != null;
        }

        #endregion

        #region Annotations

        // Anmerkungen geändert: sie werden mit dem Dokument gespeichert, die Seiten neu gezeichnet.
        private void AnnotationsChanged()
        {
            // Marks the document as changed so the annotations are saved with it, and relayouts
            // the viewer so that added, moved or removed annotations appear at once.
            documentChanged = true;
            pdfViewer.UpdateDocLayout();
        }

        /// <summary>
        /// The topmost annotation of type T at savedPdfMousePostion, hit as PDFUtil.IsAnnotationUnderMouse hits it.
        /// </summary>
        private T AnnotationUnderMouse<T>() where T : PdfAnnotation
        {
            // Guards against a stale page index, such as -1 from a point beside the pages.
            if (pdfViewer.Document == null || savedPdfMousePage < 0 || savedPdfMousePage >= pdfViewer.Document.Pages.Count) return null;
            // LastOrDefault returns the annotation latest in the page's list, which is the topmost
            // when several overlap. The type filter keeps links, form fields and popups out even
            // when T is PdfAnnotation. Strikeouts are tested with 8 instead of 0 as the third
            // argument.
            return pdfViewer.Document.Pages[savedPdfMousePage].Annots.OfType<T>().LastOrDefault(annot =>
                (annot is PdfTextMarkupAnnotation or PdfTextAnnotation or PdfFreeTextAnnotation)
                && PDFUtil.PointInRect(savedPdfMousePostion, annot.Rectangle, annot is PdfStrikeoutAnnotation ? 8 : 0));
        }

        // Text eines Menüeintrags als Frage der InputBox
        private static string PromptOf(ToolStripItem item)
        {
            // Turns a menu label such as "&Rename…" into "Rename": mnemonic ampersands are
            // removed, and trailing dots or an ellipsis are cut off.
            return item.Text.Replace("&", string.Empty).TrimEnd('.', '…');
        }

        /// <summary>
        /// Marks the selected text on every page of the selection with an annotation made by create.
        /// </summary>
        private void AnnotateSelection(Func<PdfPage, IList<FS_RECTF>, PdfAnnotation> create)
        {
            SelectInfo selection = pdfViewer.SelectInfo;
            // A StartPage below 0 means nothing is selected.
            if (pdfViewer.Document == null || selection.StartPage < 0) return;
            for (int index = selection.StartPage; index <= selection.EndPage; index++)
            {
                PdfPage page = pdfViewer.Document.Pages[index];
                // Only the first and last pages are cut at the selection's character indexes.
                // Pages in between are covered from their first to their last character.
                int start = index == selection.StartPage ? selection.StartIndex : 0;
                int end = index == selection.EndPage ? selection.EndIndex : page.Text.CountChars - 1;
                // The count includes both ends. Example: a selection from page 2, char 10 to page
                // 3, char 4 covers char 10 to the last char on page 2, and chars 0 to 4 (count 5)
                // on page 3.
                IList<FS_RECTF> rects = page.Text.GetTextInfo(start, end - start + 1).Rects;
                // A range without text rectangles, such as an image-only page, gets no annotation.
                if (rects.Count > 0) page.Annots.Add(create(page, rects));
            }
            // The selection that was annotated is cleared, and AnnotationsChanged then runs once
            // for all pages.
            pdfViewer.DeselectText();
            AnnotationsChanged();
        }

        private void HervorhebenContextMenuItem_Click(object sender, EventArgs e)
        {
            // The colour comes from annotHighlightColor. AnnotateSelection passes each page and
            // its rectangles to create.
            AnnotateSelection((page, rects) => new PdfHighlightAnnotation(page, new FS_COLOR(annotHighlightColor), rects));
        }

        private void StrikeoutContextMenuItem_Click(object sender, EventArgs e)
        {
            AnnotateSelection((page, rects) => new PdfStrikeoutAnnotation(page, new FS_COLOR(annotStrikeoutColor), rects));
        }

        private void FreetextContextMenuItem_Click(object sender, EventArgs e)
        {
            // Needs the page recorded when the context menu opened.
            if (pdfViewer.Document == null || savedPdfMousePage < 0) return;
            string text = InputBox.ShowInputBox(this, PromptOf(freetextContextMenuItem), appName, string.Empty);
            // Cancel and an empty entry both leave the page unchanged.
            if (string.IsNullOrEmpty(text)) return;
            // Größe nach dem Text (Helvetica 12 pt, etwa 6 pt je Zeichen), die linke obere Ecke an der Maus
            float width = Math.Min(240, text.Length * 6 + 16);
            // The width grows by about 6 units per character up to 240, and the text wraps into
            // rows of 14 units. Example: 10 characters give width 76 and height ceil(60/60)*14+6 =
            // 20; 50 characters give width 240 and height ceil(300/224)*14+6 = 34.
            float height = (float)Math.Ceiling(text.Length * 6 / (width - 16)) * 14 + 6;
            PdfPage page = pdfViewer.Document.Pages[savedPdfMousePage];
            float x = savedPdfMousePostion.X, y = savedPdfMousePostion.Y;
            // Page y grows upward, so the top edge sits at the mouse and y - height is the bottom
            // edge.
            page.Annots.Add(new PdfFreeTextAnnotation(page, new FS_RECTF(x, y, x + width, y - height), text));
            AnnotationsChanged();
        }

        private void CommentContextMenuItem_Click(object sender, EventArgs e)
        {
            if (pdfViewer.Document == null || savedPdfMousePage < 0) return;
            string text = InputBox.ShowInputBox(this, PromptOf(commentContextMenuItem), appName, string.Empty);
            // Unlike free text, an empty note is accepted; only Cancel returns.
            if (text == null) return;
            PdfPage page = pdfViewer.Document.Pages[savedPdfMousePage];
            // New notes take savedStickNoteCOLOR, the colour last chosen for a note in the
            // properties dialog.
            page.Annots.Add(new PdfTextAnnotation(page, savedPdfMousePostion.X, savedPdfMousePostion.Y, text) { Color = savedStickNoteCOLOR });
            AnnotationsChanged();
        }

        private void RemoveAnnotationUnderMouse<T>() where T : PdfAnnotation
        {
            T annot = AnnotationUnderMouse<T>();
            // Nothing is removed or marked changed when no annotation of this type lies under the
            // saved point.
            if (annot == null) return;
            // annot.Page makes the removal act on the page where the annotation was found.
            annot.Page.Annots.Remove(annot);
            AnnotationsChanged();
        }

        private void RemoveHighlightContextMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAnnotationUnderMouse<PdfHighlightAnnotation>();
        }

        private void RemoveStrikeoutContextMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAnnotationUnderMouse<PdfStrikeoutAnnotation>();
        }

        private void RemoveFreetextContextMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAnnotationUnderMouse<PdfFreeTextAnnotation>();
        }

        private void RemoveCommentContextMenuItem_Click(object sender, EventArgs e)
        {
            RemoveAnnotationUnderMouse<PdfTextAnnotation>();
        }

        private void AnnotPropertiesContextMenuItem_Click(object sender, EventArgs e)
        {
            // Text und Farbe der Anmerkung unter der Maus
            PdfAnnotation annot = AnnotationUnderMouse<PdfAnnotation>();
            if (annot == null) return;
            // When Contents is null, the box starts empty.
            string text = InputBox.ShowInputBox(this, PromptOf(annotPropertiesContextMenuItem), appName, annot.Contents ?? string.Empty);
            if (text == null) return;
            // Contents is written only when the text differs, so an unchanged null stays null
            // instead of becoming an empty string.
            if (text != (annot.Contents ?? string.Empty)) annot.Contents = text;
            using (ColorDialog colorDialog = new() { Color = annot.Color.ToColor(), FullOpen = true })
            {
                if (colorDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Only RGB comes from the dialog. The annotation keeps its own alpha.
                    annot.Color = new FS_COLOR(annot.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                    // die nächste Haftnotiz bekommt dieselbe Farbe
                    if (annot is PdfTextAnnotation) savedStickNoteCOLOR = annot.Color;
                }
            }
            // Runs after both dialogs, whether or not the colour dialog was confirmed.
            AnnotationsChanged();
        }

        private void AnnotationRemoveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works on the page the viewer currently shows, not the one under the mouse.
            PdfPage page = pdfViewer.CurrentPage;
            if (page == null) return;
            // Links und Formularfelder gehören zum Inhalt der Seite, Popups zu ihrer Anmerkung
            PdfAnnotationCollection annots = page.Annots;
            // Annotations are filtered by subtype name. ToList copies the result, so removing
            // items later does not change the collection being enumerated.
            List<PdfAnnotation> remove = annots.Where(annot => annot.Subtype is not ("Link" or "Widget" or "Popup")).ToList();
            if (remove.Count == 0) return;
            // The '#' in the question is replaced with the number of annotations found. Any answer
            // but Yes keeps them.
            if (MessageBox.Show(msgAskPageAnnotsClear.Replace("#", remove.Count.ToString()), appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            foreach (PdfAnnotation annot in remove) annots.Remove(annot);
            AnnotationsChanged();
        }

        private void PdfViewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (pdfViewer.Document == null || e.Button != MouseButtons.Left) return;
            // The first click of the double click may have started a text-box move in MouseDown,
            // and EndDrag cancels it before editing.
            EndDrag();
            // Doppelklick auf eine Haftnotiz oder ein Textfeld: Text bearbeiten
            savedPdfMousePostion = pdfViewer.PointToPage(e.Location, out savedPdfMousePage);
            // The point comes from the double-click itself, because no context menu has recorded
            // one.
            PdfAnnotation annot = AnnotationUnderMouse<PdfAnnotation>();
            // Only sticky notes and free-text boxes are edited; highlights and strikeouts are
            // ignored.
            if (annot is not (PdfTextAnnotation or PdfFreeTextAnnotation)) return;
            commentTooltip.Hide(pdfViewer);
            // Hiding the tooltip and resetting the flag keeps the old note text from staying on
            // screen over the dialog.
            commentVisible = false;
            string text = InputBox.ShowInputBox(this, PromptOf(annotPropertiesContextMenuItem), appName, annot.Contents ?? string.Empty);
            // Cancel or unchanged text leaves the document unmarked.
            if (text == null || text == annot.Contents) return;
            annot.Contents = text;
            AnnotationsChanged();
        }

        #endregion

        #region Mouse: marquee, moving text boxes, tooltips

        // Punkt im Viewer als Seitenpunkt, auf die Seite begrenzt
        private PointF PagePoint(int index, Point location)
        {
            Rectangle r = pdfViewer.GetPageRectangle(index);
            // The point is clamped to the page's pixels before conversion, so dragging past an
            // edge keeps the point on that edge. Example: for a page at x 10 to 609, x 700 becomes
            // 609 and x 0 becomes 10.
            return pdfViewer.Document.Pages[index].DeviceToPage(r.X, r.Y, r.Width, r.Height, PageRotate.Normal,
                Math.Max(r.Left, Math.Min(r.Right - 1, location.X)), Math.Max(r.Top, Math.Min(r.Bottom - 1, location.Y)));
        }

        // Rechteck zweier Seitenpunkte im Viewer
        private Rectangle PageAreaToClient(int index, PointF a, PointF b)
        {
            Point p = pdfViewer.PageToClient(index, a), q = pdfViewer.PageToClient(index, b);
            // Page y grows upward and client y grows downward, so the two points are ordered on
            // each axis to give a rectangle with positive size.
            return Rectangle.FromLTRB(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Max(p.X, q.X), Math.Max(p.Y, q.Y));
        }

        private void PdfViewer_MouseDown(object sender, MouseEventArgs e)
        {
            if (pdfViewer.Document == null || e.Button != MouseButtons.Left) return;
            PointF pt = pdfViewer.PointToPage(e.Location, out int index);
            // A press beside the pages starts no drag.
            if (index < 0) return;
            // Alt takes priority over a free-text box under the mouse, so a marquee can start on
            // top of one.
            if ((ModifierKeys & Keys.Alt) == Keys.Alt)
            {
                // Alt + Ziehen: Ausschnitt der Seite als Bild
                altSelectionStarted = true;
                // The marquee stays on the page where it began, and later points are clamped to
                // that page.
                _snapshotPageIndex = index;
                _startPt = _curPt = pt;
            }
            else if ((activeAnnotationDict = PDFUtil.GetAnnotUnderMouse("FreeText", pt, pdfViewer.Document.Pages[index])) != null)
            {
                // Textfeld verschieben
                mouseDown = true;
                // The drag works on a copy of the rectangle; the annotation itself changes only in
                // MouseUp.
                RectangleF r = PDFUtil.GetAnnotRect(activeAnnotationDict);
                activeAnnotRectangle = new FS_RECTF(r.Left, r.Bottom, r.Right, r.Top);
                savedPdfMousePostion = pt;
                // From here on, savedPdfMousePostion serves as the last drag point.
                savedPdfMousePage = index;
            }
            else return;
            // beim Ziehen keine Textauswahl
            pdfViewer.MouseMode = MouseModes.None;
            // With MouseMode set to None, the viewer starts no text selection of its own during
            // the drag, and any existing selection is cleared. EndDrag restores the default mode.
            pdfViewer.DeselectText();
        }

        private void PdfViewer_MouseMove(object sender, MouseEventArgs e)
        {
            if (pdfViewer.Document == null) return;
            if (altSelectionStarted)
            {
                // snapSelectionStarted is set only once the mouse has moved, so an Alt-click
                // without movement takes no snapshot.
                _curPt = PagePoint(_snapshotPageIndex, e.Location);
                snapSelectionStarted = true;
                // Invalidate makes Paint redraw the frame at its new size.
                pdfViewer.Invalidate();
                return;
            }
            if (mouseDown && activeAnnotationDict != null)
            {
                PointF pt = PagePoint(savedPdfMousePage, e.Location);
                // The delta is measured from the previous drag point, not from the press, so each
                // move adds only its own step. Example: a last point of (100, 200) and a new point
                // of (110, 195) shift the rectangle by 10 and -5.
                float dx = pt.X - savedPdfMousePostion.X, dy = pt.Y - savedPdfMousePostion.Y;
                activeAnnotRectangle = new FS_RECTF(activeAnnotRectangle.left + dx, activeAnnotRectangle.top + dy, activeAnnotRectangle.right + dx, activeAnnotRectangle.bottom + dy);
                // Stored as the base for the next move's delta.
                savedPdfMousePostion = pt;
                pdfViewer.Invalidate();
                return;
            }
            // Tooltips are updated only while no button is held.
            if (e.Button != MouseButtons.None) return;

            // Ziel eines Links als Tooltip (Tag: der gezeigte Text)
            string linkText = LinkToolTipText(e.Location);
            // Tag holds the text currently shown. The tooltip is shown again only when the text
            // under the mouse changes, not on every move.
            if (linkText != (linkToolTip.Tag as string ?? string.Empty))
            {
                linkToolTip.Tag = linkText;
                if (linkText.Length > 0) linkToolTip.Show(linkText, pdfViewer, e.X + 12, e.Y + 16);
                else linkToolTip.Hide(pdfViewer);
            }

            PointF pagePt = pdfViewer.PointToPage(e.Location, out int index);
            PdfPage page = index >= 0 ? pdfViewer.Document.Pages[index] : null;
            // Recomputed on each plain move, so the sticky-note and cursor checks below follow the
            // mouse.
            annotationUnderMouse = page == null ? string.Empty : PDFUtil.IsAnnotationUnderMouse(pagePt, page);
            // Text einer Haftnotiz als Tooltip
            string content = annotationUnderMouse.Contains('T')
                ? PDFUtil.GetAnnotUnderMouse("Text", pagePt, page)?["Contents"]?.As<PdfTypeString>()?.UnicodeString : null;
            // The tooltip appears when the mouse reaches a note, or passes straight to a note with
            // other text. The same note's text is not shown again while it is visible.
            if (!string.IsNullOrEmpty(content) && (!commentVisible || content != oldPdfTextAnnotationContent))
            {
                commentTooltip.Show(content, pdfViewer, e.X + 12, e.Y + 16);
                commentVisible = true;
                oldPdfTextAnnotationContent = content;
            }
            else if (string.IsNullOrEmpty(content) && commentVisible)
            {
                // Hidden once the mouse leaves all notes. The stored text is cleared so the same
                // note shows again when the mouse comes back.
                commentTooltip.Hide(pdfViewer);
                commentVisible = false;
                oldPdfTextAnnotationContent = string.Empty;
            }
            // The move cursor shows that the free-text box can be dragged.
            if (annotationUnderMouse.Contains('F')) pdfViewer.Cursor = Cursors.SizeAll;
        }

        private void PdfViewer_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (altSelectionStarted)
            {
                // Read before EndDrag clears the flag.
                bool snapshot = snapSelectionStarted;
                EndDrag();
                // Runs after EndDrag, so the frame is gone and the viewer is back in its default
                // mode when the dialog appears.
                if (snapshot) TakeSnapshot();
            }
            else if (mouseDown && activeAnnotationDict != null)
            {
                // These values are captured before EndDrag clears activeAnnotationDict.
                RectangleF old = PDFUtil.GetAnnotRect(activeAnnotationDict);
                PdfTypeDictionary annot = activeAnnotationDict;
                FS_RECTF moved = activeAnnotRectangle;
                EndDrag();
                // A click without movement leaves the position as it was, so the document is not
                // marked changed.
                if (old.Left == moved.left && old.Top == moved.bottom) return;
                // The moved rectangle is written back in the same field order in which it was read
                // in MouseDown.
                PDFUtil.SetAnnotationRectangle(annot, RectangleF.FromLTRB(moved.left, moved.bottom, moved.right, moved.top));
                AnnotationsChanged();
            }
        }

        // Ende des Aufziehens oder Verschiebens
        private void EndDrag()
        {
            // Only a drag sets MouseMode to None, so the default mode is restored only in that
            // case.
            if (altSelectionStarted || mouseDown) pdfViewer.MouseMode = MouseModes.Default;
            altSelectionStarted = snapSelectionStarted = mouseDown = false;
            activeAnnotationDict = null;
            // Repaints without the frame, since Paint draws nothing once the flags are false.
            pdfViewer.Invalidate();
        }

        private void PdfViewer_Paint(object sender, PaintEventArgs e)
        {
            // der aufgezogene Ausschnitt oder das Textfeld an seiner neuen Stelle
            Rectangle frame;
            // Tests snapSelectionStarted rather than altSelectionStarted, so the frame appears
            // only after the first move.
            if (snapSelectionStarted) frame = PageAreaToClient(_snapshotPageIndex, _startPt, _curPt);
            else if (mouseDown && activeAnnotationDict != null) frame = PageAreaToClient(savedPdfMousePage,
                new PointF(activeAnnotRectangle.left, activeAnnotRectangle.top), new PointF(activeAnnotRectangle.right, activeAnnotRectangle.bottom));
            else return;
            using SolidBrush brush = new(Color.FromArgb(40, Color.RoyalBlue));
            using Pen pen = new(Color.RoyalBlue) { DashStyle = DashStyle.Dash };
            // A translucent fill with alpha 40 and a dashed outline, painted after the viewer's
            // own drawing so it lies on top.
            e.Graphics.FillRectangle(brush, frame);
            e.Graphics.DrawRectangle(pen, frame);
        }

        #endregion

        #region Snapshot and images

        /// <summary>
        /// The area between _startPt and _curPt, rendered as the viewer shows it, to the clipboard or into a PNG file.
        /// </summary>
        private void TakeSnapshot()
        {
            PdfPage page = pdfViewer.Document.Pages[_snapshotPageIndex];
            // NormalizeSnapshotPoints turns the two drag points into the two corners used below.
            PDFUtil.NormalizeSnapshotPoints(_startPt, _curPt, out FS_POINTF leftTop, out FS_POINTF rightBottom);
            // The page is sized as the viewer shows it, at 96 dpi times the zoom; at zoom 1.5 it
            // renders at 144 dpi, so the image matches the screen.
            float dpi = 96 * pdfViewer.Zoom;
            SizeF size = PDFUtil.CalculateSize(page.Width, page.Height, dpi, dpi);
            int width = (int)size.Width, height = (int)size.Height;
            // Both corners are converted into pixels of that full-page size and then ordered on
            // each axis.
            Point a = page.PageToDevice(0, 0, width, height, PageRotate.Normal, leftTop.X, leftTop.Y);
            Point b = page.PageToDevice(0, 0, width, height, PageRotate.Normal, rightBottom.X, rightBottom.Y);
            Rectangle area = Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
            // Areas under 4 pixels in width or height are dropped, so an accidental tiny drag is
            // ignored.
            if (area.Width < 4 || area.Height < 4) return;

            TaskDialogButton copy = new TaskDialogCommandLinkButton(lngCopy2Clipboard), save = new TaskDialogCommandLinkButton(lngSaveAsPNGFile);
            TaskDialogButton result = ShowTaskDialog(this, msgAskSnapshotHandling, string.Empty, TaskDialogIcon.None, copy, save, TaskDialogButton.Cancel);
            // Cancel or closing the dialog returns without rendering.
            if (result != copy && result != save) return;
            using PdfBitmap bitmap = new(area.Width, area.Height, true);
            // The bitmap covers only the area, and it is filled white as the page background.
            bitmap.FillRect(0, 0, area.Width, area.Height, FS_COLOR.White);
            // The full page renders at the computed size, shifted by the area's top-left corner,
            // so only that part lands on the bitmap. FPDF_ANNOT draws the annotations too.
            page.Render(bitmap, -area.X, -area.Y, width, height, PageRotate.Normal, RenderFlags.FPDF_LCD_TEXT | RenderFlags.FPDF_ANNOT);
            if (result == copy)
            {
                // eine Kopie: das Bild wird mit der Zwischenablage weitergereicht, wenn ein Programm es anfordert
                Clipboard.SetImage(new Bitmap(bitmap.Image));
                MessageBox.Show(msgImageSectionCopiedToClipboard, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The suggested file name ends in the snapshot's 1-based page number.
                SaveImageAsPng(bitmap.Image, (_snapshotPageIndex + 1).ToString());
            }
        }

        // Vorschlag: Name des Dokuments mit Zusatz, in seinem Ordner
        private void SaveImageAsPng(Image image, string suffix)
        {
            using SaveFileDialog dialog = new()
            {
                Title = lngSaveAsPNGFile, Filter = "PNG|*.png", DefaultExt = "png",
                FileName = Path.GetFileNameWithoutExtension(fileInfo?.Name ?? appName) + "_" + suffix, InitialDirectory = fileInfo?.DirectoryName ?? string.Empty,
            };
            // The default name is the document name, an underscore and the suffix: Report_3 for a
            // snapshot of page 3, or Report_image. With no document open, appName is used and no
            // start folder is set.
            if (dialog.ShowDialog(this) != DialogResult.OK) return;
            try
            {
                image.Save(dialog.FileName, ImageFormat.Png);
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException or IOException or System.Runtime.InteropServices.ExternalException)
            {
                // Write failures all show the same message. ExternalException is what GDI+ raises
                // when saving fails. Other exceptions pass on to the caller.
                MessageBox.Show(msgUnauthorizedAccessException, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImageCopyContextMenuItem_Click(object sender, EventArgs e)
        {
            // As with the snapshot, a copy goes to the clipboard rather than the image object's
            // own bitmap.
            if (currentImageObject != null) Clipboard.SetImage(new Bitmap(currentImageObject.Bitmap.Image));
        }

        private void ImageSaveContextMenuItem_Click(object sender, EventArgs e)
        {
            if (currentImageObject != null) SaveImageAsPng(currentImageObject.Bitmap.Image, "image");
        }

        #endregion

        #region Search

        private void SuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item toggles the search bar.
            if (pdfToolStripSearch.Visible)
            {
                // Treffer nicht mehr markieren
                pdfToolStripSearch.SearchText = string.Empty;
                // Focus moves back to the viewer so its keys work again.
                pdfToolStripSearch.Visible = false;
                pdfViewer.Focus();
            }
            else
            {
                // oben rechts über dem Dokument; die Leiste setzt den Fokus in ihr Suchfeld
                ToolStripMain_ClientSizeChanged(sender, e);
                // The bar is positioned before it becomes visible. BringToFront raises it above
                // the viewer in z-order.
                pdfToolStripSearch.Visible = true;
                pdfToolStripSearch.BringToFront();
            }
        }

        #endregion
    }
}
