using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using PDFMover.Classes;

namespace PDFMover
{
    public partial class MainForm : Form
    {
        // Homepage des Programms (wie im Info-Dialog)
        private const string homepage = "https://www.freeware-tools.example/freeware/#pdfmover";

        // Adresse, die die neueste Version als Text nennt (z. B. "1.2.0.0")
        private const string termUpdateAddress = "UpdateAddress";

        #region Start checks

        /// <summary>
        /// At start: the association after an elevated restart, else the default-app check (DefaultAppCheck); the
        /// update check when UpdateIntervall says it is due.
        /// </summary>
        private void StartChecks()
        {
            if (elevatedRestart) AssociateDefaultApp(RegRootKeys.HKLM);
            else if (defaultAppCheck && !RegistryClass.IsExeAssociatedMinimal()) StandardAppToolStripMenuItem_Click(this, EventArgs.Empty);
            if (UpdateDue(updateIndex, lastUpdateTime, DateTime.UtcNow) && GetConfigValue(termUpdateAddress).Length > 0) CheckForUpdate(false);
        }

        #endregion

        #region Update

        // updateIndex: 0 = täglich, 1 = wöchentlich, 2 = monatlich, 3 = nie
        internal static bool UpdateDue(int index, DateTime lastCheck, DateTime now)
        {
            return index switch
            {
                0 => lastCheck.AddDays(1) <= now,
                1 => lastCheck.AddDays(7) <= now,
                2 => lastCheck.AddMonths(1) <= now,
                _ => false,
            };
        }

        /// <summary>
        /// The newest version named by the update address, or null when the answer names none.
        /// </summary>
        internal static Version NewestVersion(string answer)
        {
            return Version.TryParse(answer?.Trim(), out Version version) ? version : null;
        }

        private void UpdateSuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckForUpdate(true);
        }

        /// <summary>
        /// Asks the update address for the newest version beside the window; a newer one is always reported, the other
        /// results only when the user asked (report).
        /// </summary>
        private void CheckForUpdate(bool report)
        {
            lastUpdateTime = DateTime.UtcNow;
            SetConfigValue(termUpdateTime, lastUpdateTime.ToString(dateFormat, CultureInfo.InvariantCulture));
            httpClient ??= new HttpClient();
            string address = GetConfigValue(termUpdateAddress);
            Task.Run(async () =>
            {
                bool connected = true;
                Version newest = null;
                try
                {
                    using HttpResponseMessage response = await MainHttpClient.GetAsync(address);
                    if (response.IsSuccessStatusCode) newest = NewestVersion(await response.Content.ReadAsStringAsync());
                }
                catch (Exception ex) when (ex is HttpRequestException or TaskCanceledException)
                {
                    connected = false;
                }
                catch (Exception ex) when (ex is InvalidOperationException or UriFormatException)
                {
                    // keine oder keine gültige Adresse: newest bleibt null
                }
                // das Ergebnis meldet das Fenster in seinem Thread
                if (!IsDisposed) BeginInvoke(new Action(() => ReportUpdate(report, connected, newest)));
            });
        }

        private void ReportUpdate(bool report, bool connected, Version newest)
        {
            if (newest > installedVersion) MessageBox.Show(this, appName + " " + newest.ToString() + Environment.NewLine + homepage, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (!report) return;
            else if (!connected) MessageBox.Show(this, msgUpdateNoInternetConnection, appName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (newest == null) MessageBox.Show(this, msgUpdateSearchError, appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else MessageBox.Show(this, msgUpdateCurrentInstalled, appName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region Help

        private void InstructionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lngReadMePDF));
        }

        private void SpendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Mono gibt Webadressen nicht an den Browser weiter: unter Linux tut es xdg-open
                Process.Start(Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo("xdg-open", "\"" + homepage + "\"") : new ProcessStartInfo(homepage) { UseShellExecute = true })?.Dispose();
            }
            catch (Exception ex) when (ex is Win32Exception or InvalidOperationException)
            {
                MessageBox.Show(ex.Message, appName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion
    }
}
