/*
 * Edits the settings in SettingsForm and handles restarting and making the program the default PDF
 * application. The settings dialog is filled from config values and the matching fields. On OK the
 * current session state is saved first, then the dialog values are written over it, ApplyConfig
 * reads them back into the fields, and everything is saved again. A changed UI language offers a
 * restart through Restart. The default-app command writes the association for the current user or
 * for all users, and restarts elevated when all users is chosen without administrator rights.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PDFMover.Classes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        #region Settings

        /// <summary>
        /// The dialog title is the menu text without the accelerator ampersand and without trailing
        /// dots or ellipsis.
        /// </summary>
        private void EinstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using SettingsForm form = new(einstellungenToolStripMenuItem.Text.Replace("&", string.Empty).TrimEnd('.', '…'));
            string language = GetConfigValue(termLanguage);
            form.AddText(termLanguage, language);
            foreach (string term in new[] { termSplashScreen, termAutoRename, termLastUsedAllInstances, termReloadAtStart, termNextAfterDel, termEscToExit, termAlphabeticList, termSelectNextByDate, termDefaultAppCheck })
            {
                form.AddCheck(term, UtilClass.BoolSafeParse(GetConfigValue(term)));
            }
            form.AddChoice(termSidebarShow, sidebarAutoShow.ToString(), new[] { lngNothing, lngBookmarks, lngThumbnails, lngFavorites });
            // ZoomValue: 0 bis 8 = zoomValues, 10 = Höhe, 11 = Breite, 12 = Seite anpassen
            form.AddChoice(termZoomValue, zoomIndex.ToString(), zoomValues.Values.Concat(new[] { _fitToHeightToolStripMenuItem.Text, _fitToWidthToolStripMenuItem.Text, _fitToPageToolStripMenuItem.Text }.Select(text => text.Replace("&", string.Empty))),
                Enumerable.Range(0, zoomValues.Count).Concat(new[] { 10, 11, 12 }).Select(index => index.ToString()));
            form.AddChoice(termViewModeSelection, viewModeIndex.ToString(), new[] { lngVertikal, lngHorizontal, lngVertikal_gekachelt, lngHorizontal_gekachelt, lngEinzelseiten, lngDoppelseiten });
            // Stored values 1 and 2 are the ones NextPdfFileToolStripMenuItem_Click checks, 2
            // meaning the previous folder.
            form.AddChoice(termNextPdfButton, nextPdfBtnIndex.ToString(), new[] { lngCurrentFolder, lngPreviousFolder }, new[] { "1", "2" });
            form.AddChoice(termUpdateIntervall, updateIndex.ToString(), new[] { lngTäglich, lngWöchentlich, lngMonatlich, lngNie });
            form.AddText(termUpdateAddress, GetConfigValue(termUpdateAddress));
            form.AddText(termMaxLastFiles, maxVisibleFiles.ToString());
            foreach ((string term, Color color) in new[] { (termCPHighlightColor, currentPageHighlightColor), (termStrikeoutAnnotationColor, annotStrikeoutColor), (termHighlightAnnotationColor, annotHighlightColor), (termFavoriteHighlightColor, favoriteHighlightColor) })
            {
                form.AddText(term, UtilClass.GetColorName(color), Enum.GetNames(typeof(KnownColor)));
            }
            Dictionary<string, string> tesseractLanguages = UtilClass.TesseractLanguages();
            form.AddChoice(termTesseractLanguage, tesseractLanguage, tesseractLanguages.Keys, tesseractLanguages.Values);
            Control faxPrinter = form.AddText(termFaxPrinter, faxPrinterName, PrinterSettings.InstalledPrinters.Cast<string>());
            Control programs = form.AddText("ProgDef", string.Join(Environment.NewLine, progList), multiline: true);
            // aus dem Fax-Dialog: gleich beim Faxdrucker
            if (openFaxSettings) form.ActiveControl = faxPrinter;
            // Reset right away, so only this opening jumps to the fax printer.
            openFaxSettings = false;
            if (form.ShowDialog(this) != DialogResult.OK) return;

            // erst den Stand dieser Sitzung (Listen, Fenster) festhalten, dann die Einstellungen darüber
            SaveConfig();
            // Each value is read through its Func after the dialog closes; the program list is
            // left out because it is stored as a list below.
            foreach (KeyValuePair<string, Func<string>> value in form.Values.Where(value => value.Key != "ProgDef"))
            {
                SetConfigValue(value.Key, value.Value());
            }
            // One program per line; lines are trimmed, empty ones dropped, and at most maxProgs
            // are kept.
            SetConfigList("ProgDef", maxProgs, programs.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()).Where(line => line.Length > 0).ToList());
            ApplyConfig();
            // zoomIndex has just been reloaded by ApplyConfig, so this applies the new zoom.
            SetZoomIndex(zoomIndex);
            // With no Tesseract language set, the fallback follows the UI language: "deu" for
            // "de", otherwise "eng".
            currentTesseractLanguage = !string.IsNullOrEmpty(tesseractLanguage) ? tesseractLanguage : (lngCode.Equals("de") ? "deu" : "eng");
            SaveConfig();
            // die Sprache gilt erst nach einem Neustart
            if (form.Values[termLanguage]() != language && MessageBox.Show(msgAskRestart, appName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The open file is passed in quotes so paths with spaces stay one argument.
                Restart(fileInfo == null ? string.Empty : "\"" + fileInfo.FullName + "\"");
            }
        }

        /// <summary>
        /// Ends this instance (its configuration is saved on closing) and starts the program again.
        /// </summary>
        private void Restart(string arguments, string verb = "")
        {
            // The flag is only set while Close runs.
            isRestarting = true;
            Close();
            isRestarting = false;
            // The new process starts only if the form really closed, e.g. not when closing was
            // cancelled; the returned Process, if any, is disposed at once.
            if (IsDisposed) Process.Start(new ProcessStartInfo(Application.ExecutablePath, arguments) { Verb = verb })?.Dispose();
        }

        #endregion

        #region Default PDF app

        /// <summary>
        /// Offers to make PDFMover the default PDF application, for the current user or for all users; the check box
        /// keeps the check at start (DefaultAppCheck).
        /// </summary>
        private void StandardAppToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TaskDialogCommandLinkButton me = new(taskDlgStandardAppMeMain, taskDlgStandardAppMeSub);
            TaskDialogCommandLinkButton all = new(taskDlgStandardAppAllMain, taskDlgStandardAppAllSub);
            TaskDialogPage page = new()
            {
                Caption = appName,
                Heading = taskDlgStandardAppHeading,
                Text = taskDlgStandardAppText,
                Icon = TaskDialogIcon.Shield,
                AllowCancel = true,
                Buttons = { me, all, TaskDialogButton.Cancel },
                Verification = new TaskDialogVerificationCheckBox(taskDlgStandardAppVerification, defaultAppCheck),
                Footnote = taskDlgStandardAppFootNote,
            };
            // StartForm.Stop() runs before the dialog opens.
            StartForm.Stop();
            TaskDialogButton result = TaskDialog.ShowDialog(this, page, TaskDialogStartupLocation.CenterOwner);
            // The note appears only when a check that was on has just been turned off.
            if (defaultAppCheck && !page.Verification.Checked) MessageBox.Show(taskDlgVerificationMsgBox, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            defaultAppCheck = page.Verification.Checked;
            // Stored as lowercase "true" or "false".
            SetConfigValue(termDefaultAppCheck, defaultAppCheck.ToString().ToLower());
            // The current user needs no elevation; all users writes under HKLM only when already
            // elevated.
            if (result == me) AssociateDefaultApp(RegRootKeys.HKCU);
            else if (result == all && UtilClass.IsElevated()) AssociateDefaultApp(RegRootKeys.HKLM);
            // für alle Benutzer mit Administratorrechten neu starten: "/a1" verknüpft dann gleich (elevatedRestart)
            else if (result == all) Restart("/a1", "runas");
        }

        /// <summary>
        /// Writes the association; where the shell keeps another choice, its Properties dialog of a PDF file lets the
        /// user change it, with AssoicateForm beside it.
        /// </summary>
        private void AssociateDefaultApp(RegRootKeys rootKey)
        {
            // Writes the association first; only when the check below still fails is the
            // Properties dialog offered.
            RegistryClass.DoAssociateExeWithPdfExtension(rootKey, lngCode);
            if (!RegistryClass.IsExeAssociatedMinimal())
            {
                // With no open document the program's own read-me PDF is used for the Properties
                // dialog.
                string file = fileInfo?.FullName ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lngReadMePDF);
                // AssoicateForm is shown only when the Properties dialog could be opened.
                if (NativeMethods.SHObjectProperties(Handle, 2, file, null))
                {
                    using AssoicateForm associateForm = new(Path.GetFileName(file), lngCode);
                    associateForm.ShowDialog(this);
                }
            }
            // Success is reported only if the association is present at the end; otherwise no
            // message appears.
            if (RegistryClass.IsExeAssociatedMinimal()) MessageBox.Show(taskDlgStandardAppSucceeded, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
