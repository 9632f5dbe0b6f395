/*
 * Locates installed programs through the Windows registry and fixed install folders, and registers
 * or checks the running executable as the handler for .pdf files. Every locator returns a full
 * path only after File.Exists or Directory.Exists confirms it on disk, and returns string.Empty
 * otherwise rather than null. Most lookups go through ReadValue, and the association code also
 * uses WriteValue, DeleteValue and DeleteKey. All four rely on GetRegistryRootKey to turn a
 * RegRootKeys member, long name or short alias, into a predefined base key. The button class at
 * the end clips its own drawing and hit area to an ellipse.
 */
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace PDFMover.Classes
{
    public static class RegistryClass
    {
        /// <summary>
        /// Read once when the class initializes. It serves as the ProgID key name under
        /// Software\Classes, as the data written to the .pdf keys, and as the caption of every
        /// message box shown here.
        /// </summary>
        private static readonly string appName = Application.ProductName;

        /// <summary>
        /// Searches the App Paths entries by subkey name, ignoring case, so "VIEWER.EXE" matches
        /// "viewer.exe". The registered path is returned only if that file exists.
        /// </summary>
        public static string GetInstalledApplicationPath(string shortName)
        {
            // Both sides are lowercased, so the match ignores case. The ?. after SingleOrDefault
            // turns "no match" into a null path.
            var path = GetInstalledApplicationPaths()
                .SingleOrDefault(x => x?.shortName.ToLower() == shortName.ToLower())?.shortPath;

            if (path != null && File.Exists(path))
            {
                return path;
            }

            return string.Empty;
        }

        /// <summary>
        /// Iterator that yields one tuple per App Paths subkey under HKLM: the subkey name and its
        /// default value, which may be null. The outer key stays open until enumeration finishes or
        /// the enumerator is disposed.
        /// </summary>
        public static IEnumerable<(string? shortName, string? shortPath)?> GetInstalledApplicationPaths()
        {
            using var rk =
                Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths");
            // With no App Paths key the sequence is empty, so GetInstalledApplicationPath falls
            // through to string.Empty.
            if (rk == null) yield break;

            foreach (var skName in rk.GetSubKeyNames())
                using (var sk = rk.OpenSubKey(skName))
                {
                    // GetValue("") reads the key's unnamed default value.
                    yield return (skName, sk.GetValue("")?.ToString());
                }
        }

        /// <summary>
        /// For each direct subkey of HKLM\keyname, looks for a child named searchKeyName. It
        /// returns that child's default value as soon as the value names an existing directory.
        /// Example: if A\searchKeyName points to a missing folder and B\searchKeyName to an
        /// existing one, B's folder is returned.
        /// </summary>
        public static string SearchKey(string keyname, string searchKeyName)
        {
            RegistryKey? rk;
            // A 32-bit process on 64-bit Windows is redirected to the WOW6432Node view by default.
            // Opening the Registry64 view explicitly reads the native keys instead.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(keyname);
            }
            else
            {
                rk = Registry.LocalMachine.OpenSubKey(keyname);
            }

            if (rk != null)
                foreach (var skName in rk.GetSubKeyNames())
                {
                    using var subKey = rk.OpenSubKey(skName);
                    using var sk = subKey.OpenSubKey(searchKeyName);
                    // sk is null when a subkey has no child of that name, and ?. lets the loop
                    // move on to the next subkey.
                    var value = sk?.GetValue("");
                    if (value != null)
                        if (Directory.Exists(value.ToString()))
                        {
                            return value.ToString();
                        }
                }

            return string.Empty;
        }

        /// <summary>
        /// Reads the default value of a fixed App Paths entry and accepts it only if the file
        /// exists.
        /// </summary>
        public static string GetReader32Path()
        {
            var value = ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                @"Software\Microsoft\Windows\CurrentVersion\App Paths\" + "\\AcroRd32.exe", "", null);
            if (value != null && File.Exists(value.ToString()))
            {
                return value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Tries two sources in order: the App Paths default value in HKLM, then a key default
        /// value in HKEY_CLASSES_ROOT. The first existing file wins.
        /// </summary>
        public static string GetAcrobatPath()
        {
            var value = ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                @"Software\Microsoft\Windows\CurrentVersion\App Paths\Acrobat.exe", "", null);
            if (value != null && File.Exists(value.ToString()))
            {
                return value.ToString();
            }


            value = ReadValue(RegRootKeys.HKEY_CLASSES_ROOT, @"Software\Adobe\Acrobat\Exe", "", null);
            if (value != null)
            {
                // The second value may be stored in double quotes, and File.Exists would reject
                // the quoted form.
                value = value.ToString().Trim('"');

                if (File.Exists(value.ToString()))
                {
                    return value.ToString();
                }
            }

            return string.Empty;
        }
        
        /// <summary>
        /// Scans the current user's package repository subkeys whose names begin with startString,
        /// using a case-sensitive StartsWith. It returns the PackageRootFolder of the first such
        /// subkey whose folder exists. Example: "Vendor.App_" matches "Vendor.App_1.0_x64__id".
        /// </summary>
        public static string GetAffintyPath(string startString)
        {
            var keyName = @"Software\Classes\Local Settings\Software\Microsoft\Windows\CurrentVersion\AppModel\Repository\Packages";
            var sk = Registry.CurrentUser.OpenSubKey(keyName);
            if (sk != null)
            {

                foreach (var subKeyName in sk.GetSubKeyNames())
                {
                    if (subKeyName.StartsWith(startString))
                    {
                        // The value is read through ReadValue with the full path, which opens the
                        // subkey again rather than reusing sk.
                        var value = ReadValue(RegRootKeys.HKEY_CURRENT_USER, keyName + "\\" + subKeyName, 
                            "PackageRootFolder", null);
                        if (value != null)
                            if (Directory.Exists(value.ToString()))
                            {
                                return value.ToString();
                            }
                    }
                }
            }

            return string.Empty;
        }

        public static string GetSumatraPath()
        {
            var value = ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                @"Software\Microsoft\Windows\CurrentVersion\App Paths\SumatraPDF.exe", "", null);
            if (value != null && File.Exists(value.ToString()))
            {
                return value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// The key path spells out the WOW6432Node segment directly, so the lookup does not depend
        /// on registry redirection.
        /// </summary>
        public static string GetFlexiPDFPath()
        {
            var value = ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                @"Software\WOW6432Node\FlexiPDF", "AppFileName", null);
            if (value != null && File.Exists(value.ToString()))
            {
                return value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Same pattern as the method above: AppFileName is taken from a WOW6432Node path and kept
        /// only if the file exists.
        /// </summary>
        public static string GetInfixPDFPath()
        {
            var value = ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                @"Software\WOW6432Node\Infix PDF", "AppFileName", null);
            if (value != null && File.Exists(value.ToString()))
            {
                return value.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks two fixed install paths first. It then reads an InstallPath folder from HKLM, or
        /// from HKCU if HKLM has none, and appends a fixed executable name.
        /// </summary>
        public static string GetXChangePath()
        {
            var installedPath = @"C:\Program Files\Tracker Software\PDF Editor\PDFXEdit.exe";
            if (File.Exists(installedPath))
            {
                return installedPath;
            }
            else
            {
                installedPath = @"C:\Program Files\Tracker Software\PDF Viewer\PDFXCview.exe";
                if (File.Exists(installedPath))
                {
                    return installedPath;
                }
            }

            installedPath = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                $@"Software\Tracker Software\PDFMover", "InstallPath", null);
            // HKCU is consulted only when the HKLM value or key is absent. An HKLM folder that
            // exists but lacks the executable does not trigger the HKCU lookup.
            if (installedPath == null)
            {
                installedPath = (string)ReadValue(RegRootKeys.HKEY_CURRENT_USER,
                    $@"Software\Tracker Software\PDFMover", "InstallPath", null);
            }

            if (installedPath != null)
            {
                if (File.Exists(Path.Combine(installedPath, "PDFXCview.exe")))
                {
                    return Path.Combine(installedPath, "PDFXCview.exe");
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Tries the DisplayIcon value of two Uninstall keys in turn and returns it when it names
        /// an existing file.
        /// </summary>
        public static string GetFoxitPath()
        {
            var installedPath = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                $@"Software\Microsoft\Windows\CurrentVersion\Uninstall\Foxit Reader", "DisplayIcon", null);
            if (installedPath == null)
            {
                installedPath = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                    $@"Software\Microsoft\Windows\CurrentVersion\Uninstall\Foxit Reader_is1", "DisplayIcon", null);
            }

            if (installedPath != null)
            {
                if (File.Exists(installedPath))
                {
                    return installedPath;
                }
            }

            // The InstallPath fallback runs only when both DisplayIcon lookups returned null. A
            // DisplayIcon value that names a missing file skips straight to the final check with
            // that same value.
            if (installedPath == null)
            {
                installedPath = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                    $@"Software\Foxit Software\Foxit Reader", "InstallPath", null);
            }

            if (installedPath != null)
            {
                if (File.Exists(Path.Combine(installedPath, "Foxit Reader.exe")))
                {
                    return Path.Combine(installedPath, "Foxit Reader.exe");
                }
            }

            return string.Empty;
        }

        public static string GetEdgePath()
        {
            // Appends a fixed relative path to whatever UtilClass.ProgramFilesX86 returns. The
            // registry is not consulted.
            var installedPath = UtilClass.ProgramFilesX86() + @"\Microsoft\Edge\Application\msedge.exe";
            if (File.Exists(installedPath))
            {
                return installedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads a fixed App Paths default value and returns it only if the file exists.
        /// </summary>
        public static string GetChromePath()
        {
            var installedPath = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                $@"Software\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe", "", null);
            if (installedPath != null && File.Exists(installedPath))
            {
                return installedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// The UNO InstallPath default value is treated as a folder. An executable name is combined
        /// onto it only when the value is non-empty.
        /// </summary>
        public static string GetOpenOfficeDrawPath()
        {
            var installLocation = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                $@"SOFTWARE\LibreOffice\UNO\InstallPath", "", null);
            if (!string.IsNullOrEmpty(installLocation))
            {
                var drawPath = Path.Combine(installLocation, "sdraw.exe");

                if (File.Exists(drawPath))
                {
                    return drawPath;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The default value of the shell open command key is a command line. The code takes its
        /// part before the last five characters, then strips double quotes from both ends before
        /// checking that the file exists.
        /// </summary>
        public static string GetEvincePath()
        {
            var installLocation = (string)ReadValue(RegRootKeys.HKEY_CLASSES_ROOT,
                $@"Evince.pdffile\shell\open\command", "", null);
            if (!string.IsNullOrEmpty(installLocation))
            {
                var drawPath = installLocation.Substring(0, installLocation.Length - 5).Trim('"');

                if (File.Exists(drawPath))
                {
                    return drawPath;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The second, fixed location is used only when the first candidate file is missing. Either
        /// one is returned only if it exists.
        /// </summary>
        public static string GetKnackerPath()
        {
            var installLocation = UtilClass.ProgramFilesX86() + @"\PDF Passwort Knacker\PDFKnacker.exe";
            if (!File.Exists(installLocation))
            {
                installLocation = @"C:\Tools\PDFPasswortKnacker\PDFKnacker.exe";
            }

            if (File.Exists(installLocation))
            {
                return installLocation;
            }

            return string.Empty;
        }

        /// <summary>
        /// The App Paths registration takes precedence; the fixed folder under
        /// UtilClass.ProgramFilesX64 is checked only when the registry path is empty or missing on
        /// disk.
        /// </summary>
        public static string GetPDF24Path()
        {
            var installLocation = UtilClass.ProgramFilesX64() + @"\PDF24\pdf24-DocTool.exe";
            var pdf24Path = (string)ReadValue(RegRootKeys.HKEY_LOCAL_MACHINE,
                $@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\pdf24-DocTool.exe", "", null);

            if (!string.IsNullOrEmpty(pdf24Path) && File.Exists(pdf24Path))
            {
                return pdf24Path;
            }

            if (File.Exists(installLocation))
            {
                return installLocation;
            }

            return string.Empty;
        }

        public static string GetDopusPath()
        {
            var installLocation = UtilClass.ProgramFilesX64() + @"\GPSoftware\Directory Opus\dopusrt.exe";
            if (File.Exists(installLocation))
            {
                return installLocation;
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds the path from the Windows folder, not from a fixed drive letter.
        /// </summary>
        public static string GetExplorerPath()
        {
            var installLocation = Environment.GetFolderPath(Environment.SpecialFolder.Windows) +
                                  @"\explorer.exe";
            if (File.Exists(installLocation))
            {
                return installLocation;
            }

            return string.Empty;
        }

        /// <summary>
        /// Registers the running executable under the ProgID appName in the given hive. Only if
        /// reading the command back shows the executable path does it point .pdf at that ProgID.
        /// The HKCU branch removes competing per-user choices; the HKLM branch registers
        /// capabilities. ArgumentNullException and UnauthorizedAccessException become a warning
        /// box. Other exceptions, such as WriteValue's key-not-found Exception, pass to the caller.
        /// </summary>
        internal static void DoAssociateExeWithPdfExtension(RegRootKeys hkey, string languageCode)
        {
            try
            {
                // Only the exact code "de" selects the German description. Null, empty or any
                // other code gives the English one.
                WriteValue(hkey, $@"Software\Classes\{appName}", "",
                    !string.IsNullOrEmpty(languageCode) && languageCode.Equals("de") ? "PDF-Dokument" : "PDF Document",
                    true);
                WriteValue(hkey, $@"Software\Classes\{appName}\DefaultIcon", "",
                    Application.ExecutablePath + ",1", true);
                WriteValue(hkey, $@"Software\Classes\{appName}\shell", "", "open", true);
                // Both the executable path and %1 are quoted, so paths containing spaces survive;
                // Windows replaces %1 with the file being opened.
                WriteValue(hkey, $@"Software\Classes\{appName}\shell\open\command", "",
                    $"\"{Application.ExecutablePath}\" \"%1\"", true);

                // WriteValue shows its own message and returns without throwing when access is
                // denied. Reading the command back is therefore what decides whether the .pdf keys
                // get changed.
                var pathToExe = (string)ReadValue(hkey,
                    $@"Software\Classes\{appName}\shell\open\command", "", null);

                if (pathToExe != null)
                {
                    if (pathToExe.Contains(Application.ExecutablePath))
                    {
                        WriteValue(hkey, $@"Software\Classes\.pdf", "", appName, true);
                        WriteValue(hkey, $@"Software\Classes\.pdf\OpenWithProgids", "", appName, true);
                        WriteValue(hkey, $@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf", "Progid", appName, true);

                        // HKCU and its short alias are handled the same way, because
                        // GetRegistryRootKey maps both to Registry.CurrentUser.
                        if (RegRootKeys.HKEY_CURRENT_USER == hkey || RegRootKeys.HKCU == hkey)
                        {
                            var userFileAssociation = (string)ReadValue(hkey,
                                $@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf", "Application",
                                null);

                            // The Application value is removed only when it is non-empty and
                            // differs from appName; the comparison is case-sensitive.
                            if (!string.IsNullOrEmpty(userFileAssociation) && !userFileAssociation.Equals(appName))
                            {
                                DeleteValue(hkey, $@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf",
                                    "Application");
                            }

                            // Reads the Progid of UserChoice. The key is deleted only when that
                            // value is non-empty and differs from appName.
                            var userChoice =
                                (string)ReadValue(hkey, $@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice", "Progid", null);

                            if (!string.IsNullOrEmpty(userChoice) && !userChoice.Equals(appName))
                            {
                                // DeleteKey reports access errors in its own message box, so a
                                // failure here does not abort the rest of the registration.
                                DeleteKey(hkey, $@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice");
                            }
                        }
                        else if (RegRootKeys.HKEY_LOCAL_MACHINE == hkey || RegRootKeys.HKLM == hkey)
                        {
                            
                            // add application as valid app that can be used with .pdf
                            WriteValue(hkey, $@"SOFTWARE\RegisteredApplications", appName, @"SOFTWARE\PDFMover\Capabilities", true);
                                                        
                            // The key path here is a fixed literal, and the RegisteredApplications
                            // value written just above points to this same path.
                            WriteValue(hkey, @"SOFTWARE\PDFMover\Capabilities", @"ApplicationDescription", "PDFMover is a PDF viewer and file manager.", true);
                            WriteValue(hkey, @"SOFTWARE\PDFMover\Capabilities", "ApplicationName", $@"{appName}", true);
                            WriteValue(hkey, @"SOFTWARE\PDFMover\Capabilities\FileAssociations", @".pdf", $@"{appName}", true);
                        }
                    }
                }
            }
            catch (Exception ce) when (ce is ArgumentNullException || ce is UnauthorizedAccessException)
            {
                // Shows the exception message as a warning; the registration stops at the step
                // that failed, and earlier writes stay in place.
                MessageBox.Show(
                    $"{ce.Message}", $"{appName}", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns true in three cases. First, the HKCU UserChoice Progid equals appName and both
        /// the HKCU command and DefaultIcon start with this executable, with the icon ending in
        /// "1". Second, UserChoice is empty and the HKCU or HKLM .pdf default names appName with a
        /// matching command. Third, UserChoice and both .pdf defaults are empty and HKCR .pdf names
        /// appName.
        /// </summary>
        public static bool IsExeAssociatedMinimal()
        {
            bool userAssociated = false;
            bool machineAssociated = false;

            var progid = (string)ReadValue(RegRootKeys.HKCU,
                @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice", "Progid", null);

            var fileOpenCommand = (string)ReadValue(RegRootKeys.HKCU,
                $@"Software\Classes\{appName}\shell\open\command", "", null);

            var defaultIcon = (string)ReadValue(RegRootKeys.HKCU,
                $@"Software\Classes\{appName}\DefaultIcon", "", null);

            // Trim('"') strips only the outer quotes. A stored command such as "C:\App\app.exe"
            // "%1" becomes C:\App\app.exe" "%1, which still starts with the executable path.
            if (!string.IsNullOrEmpty(progid) && progid.Equals(appName, StringComparison.OrdinalIgnoreCase)
                                              && !string.IsNullOrEmpty(fileOpenCommand) &&
                                              fileOpenCommand.Trim('"').StartsWith(Application.ExecutablePath,
                                                  StringComparison.OrdinalIgnoreCase)
                                              && !string.IsNullOrEmpty(defaultIcon) && defaultIcon.Trim('"')
                                                  .StartsWith(Application.ExecutablePath,
                                                      StringComparison.OrdinalIgnoreCase)
                                              && defaultIcon.Trim('"').EndsWith("1"))
            {
                return true;
            }

            // A non-empty UserChoice that names another ProgID, or whose command or icon does not
            // match, skips this block and ends in false.
            if (string.IsNullOrEmpty(progid))
            {
                progid = (string)ReadValue(RegRootKeys.HKEY_CURRENT_USER,
                    $@"Software\Classes\.pdf", "", null);

                if (!string.IsNullOrEmpty(progid) && progid.Equals(appName, StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrEmpty(fileOpenCommand) &&
                    fileOpenCommand.Trim('"').StartsWith(Application.ExecutablePath,
                        StringComparison.OrdinalIgnoreCase))
                {
                    userAssociated = true;
                }

                var progidHLM = (string)ReadValue(RegRootKeys.HKLM,
                    $@"Software\Classes\.pdf", "", null);

                // The machine-wide command is read from a fixed key name, while the per-user
                // command above is read under appName.
                var fileOpenCommandHLM = (string)ReadValue(RegRootKeys.HKLM,
                    @"Software\Classes\PDFMover\shell\open\command", "", null);


                if (!string.IsNullOrEmpty(progidHLM) && progidHLM.Equals(appName, StringComparison.OrdinalIgnoreCase) &&
                    !string.IsNullOrEmpty(fileOpenCommandHLM) &&
                    fileOpenCommandHLM.Trim('"').StartsWith(Application.ExecutablePath,
                        StringComparison.OrdinalIgnoreCase))
                {
                    machineAssociated = true;
                }

                if (userAssociated || machineAssociated)
                {
                    return true;
                }

                if (string.IsNullOrEmpty(progid) && string.IsNullOrEmpty(progidHLM))
                {
                    // HKCR is consulted only when neither HKCU nor HKLM sets a default for .pdf.
                    progid = (string)ReadValue(RegRootKeys.HKCR, ".pdf", "", null);

                    if (!string.IsNullOrEmpty(progid) && progid.Equals(appName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Maps each long hive name and its short alias to the same predefined base key. Any other
        /// RegRootKeys value falls through and returns null.
        /// </summary>
        private static RegistryKey? GetRegistryRootKey(RegRootKeys rootKey)
        {
            RegistryKey rk = null;
            switch (rootKey)
            {
                case RegRootKeys.HKEY_CLASSES_ROOT:
                case RegRootKeys.HKCR:
                    rk = Registry.ClassesRoot;
                    break;
                case RegRootKeys.HKEY_CURRENT_CONFIG:
                case RegRootKeys.HKCC:
                    rk = Registry.CurrentConfig;
                    break;
                case RegRootKeys.HKEY_CURRENT_USER:
                case RegRootKeys.HKCU:
                    rk = Registry.CurrentUser;
                    break;
                case RegRootKeys.HKEY_LOCAL_MACHINE:
                case RegRootKeys.HKLM:
                    rk = Registry.LocalMachine;
                    break;
            }

            return rk;
        }

        /// <summary>
        /// Opens the key read-only and disposes it on return. defaultValue is returned only when
        /// the key cannot be opened. If the key exists but the value does not, GetValue yields
        /// null. Example: a missing value name in an existing key gives null even with a default of
        /// "x".
        /// </summary>
        public static object ReadValue(RegRootKeys rootKey, string keyPath, string valueName, object defaultValue)
        {
            
            var rk = RegistryClass.GetRegistryRootKey(rootKey);
            using var sk = rk.OpenSubKey(keyPath);
            object value = defaultValue;

            if (sk != null)
            {
                value = sk.GetValue(valueName);                               
            }
            
            return value;
        }

        /// <summary>
        /// Walks keyPath one backslash-separated segment at a time from the root, creating segments
        /// when createIfNotExist allows, and sets the value on the last key. Example:
        /// "Software\Classes\X\shell" is walked in four steps. Access denied while walking shows an
        /// error box and returns. A missing segment that may not be created ends in an Exception
        /// naming the hive and path.
        /// </summary>
        public static void WriteValue(RegRootKeys rootKey, string keyPath, string valueName, object value,
            bool createIfNotExist)
        {
            var rk = RegistryClass.GetRegistryRootKey(rootKey);
            string[] arrKeyPath = keyPath.Split('\\');

            try
            {
                RegistryKey sk;
                for (int i = 0; i < arrKeyPath.Length; i++)
                {
                    if (rk != null)
                    {
                        // Each segment is opened writable so that creating the next child and the
                        // final SetValue are permitted.
                        sk = rk.OpenSubKey(arrKeyPath[i], true);

                        if (sk == null && createIfNotExist)
                        {
                            sk = rk.CreateSubKey(arrKeyPath[i]);
                        }

                        // If a segment is missing and may not be created, rk becomes null and
                        // stays null for the remaining segments, which leads to the exception
                        // below. Each opened parent key is closed when its child replaces it.
                        if (i > 0) rk.Close();
                        rk = sk;
                    }
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                MessageBox.Show(
                    $"{uae.Message}", $"{appName}", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;  // the value belongs to no other key
            }

            if (rk != null)
            {
                // SetValue picks the registry value type from the runtime type of value; every
                // call in this class passes a string.
                rk.SetValue(valueName, value);
            }
            else
            {
                throw new Exception($"Schlüssel {rootKey.ToString()}\\{keyPath} nicht gefunden");
            }

            rk.Close();
        }
        
        /// <summary>
        /// Opens the key writable and removes the value. Passing false makes a missing value a
        /// no-op, while a missing key throws an Exception that this method does not catch.
        /// </summary>
        public static void DeleteValue(RegRootKeys rootKey, string keyPath, string valueName)
        {
            var rk = RegistryClass.GetRegistryRootKey(rootKey);
            var sk = rk.OpenSubKey(keyPath, true);

            if (sk != null)
            {
                sk.DeleteValue(valueName, false);
            }
            else
            {
                throw new Exception($"Schlüssel {rootKey.ToString()}\\{keyPath} nicht gefunden");
            }

            sk.Close();
        }

        /// <summary>
        /// Splits keyPath at its last backslash into parent path and leaf name. Example:
        /// "Software\A\.pdf\UserChoice" gives parent "Software\A\.pdf" and leaf "UserChoice". The
        /// filter catches only ArgumentNullException and UnauthorizedAccessException, so the
        /// not-found Exception still propagates.
        /// </summary>
        public static void DeleteKey(RegRootKeys rootKey, string keyPath)
        {
            int ind = keyPath.LastIndexOf("\\");
            var parentKeyPath = keyPath.Substring(0, ind);
            var key = keyPath.Substring(ind + 1, keyPath.Length - ind - 1);


            try
            {
                var rk = RegistryClass.GetRegistryRootKey(rootKey);
                var sk = rk.OpenSubKey(parentKeyPath, true);

                if (sk != null)
                {
                    sk.DeleteSubKey(key);
                }
                else
                {
                   throw new Exception($"Schlüssel {rootKey.ToString()}\\{keyPath} nicht gefunden");
                }

                sk.Close();
            }
            catch (Exception ce) when (ce is ArgumentNullException || ce is UnauthorizedAccessException)
            {
                MessageBox.Show(
                    $"{ce.Message}", $"{appName}", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    /// <summary>
    /// Button drawn as an ellipse. Flat style with a zero border removes the rectangular frame, and
    /// double buffering reduces flicker while repainting.
    /// </summary>
    class RoundButton : Button
    {
        public RoundButton()
        {
            this.DoubleBuffered = true;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            using (System.Drawing.Drawing2D.GraphicsPath GraphicsPath = new System.Drawing.Drawing2D.GraphicsPath())
            {
                GraphicsPath.AddEllipse(0, 0, ClientSize.Width, ClientSize.Height);
                // The region is rebuilt on every paint from the current ClientSize. Drawing and
                // mouse hits are clipped to the ellipse, and the shape follows any resize.
                this.Region = new System.Drawing.Region(GraphicsPath);
            }

            base.OnPaint(e);
        }
    }
}
