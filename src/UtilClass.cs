/*
 * Collects static Windows-only helpers for a WinForms PDF tool: OCR conversion of TIFF images into
 * searchable PDFs through Tesseract, plus small file, folder, permission, registry, string, menu
 * and dialog utilities. Each OCR method runs one Tesseract engine and one PDF renderer on a
 * thread-pool task and blocks the caller until that task ends. Every engine takes its initial
 * variables from the shared static initVars dictionary, which the DPI overload changes around a
 * single call and then restores. The native library search path is set at the start of each OCR
 * call, before any engine is created. Apart from that dictionary, the helpers keep no state and
 * can be called in any order.
 */
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'X' is unsupported on: 'ios', 'maccatalyst', 'tvos'
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;
using Tesseract;

namespace PDFMover
{
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    internal class UtilClass
    {
        /// <summary>
        /// Read once when the type is first used, so a later change to MainForm.ScannedImageDPI
        /// never reaches engines created afterwards. The CLR type of each value decides which
        /// TryGet call CheckInitVariables uses, so an int key must stay boxed as int.
        /// </summary>
        private static readonly Dictionary<string, object> initVars = new Dictionary<string, object>() { { "user_defined_dpi", MainForm.ScannedImageDPI }, { "jpg_quality", 75 } };
        /// <summary>
        /// Asks the engine to read back each key in initVars and shows one message box for each key
        /// it cannot read. The read values are thrown away, so this only reports and never stops a
        /// conversion. The CLR type of the value picks the bool, int or string overload. Values of
        /// any other type are passed over silently, and a null value throws at GetType, so entries
        /// must be non-null.
        /// </summary>
        private static void CheckInitVariables(TesseractEngine engine)
        {
            // Initialization variables
            foreach (KeyValuePair<string, object> itemVar in initVars)
            {
                if (itemVar.Value.GetType().Equals(typeof(bool)))
                {
                    if (!engine.TryGetBoolVariable(itemVar.Key, out _))
                    {
                        _ = MessageBox.Show($"Failed to get '{itemVar.Key}'.", $"Tesseract v{engine.Version}");
                    }
                }
                else if (itemVar.Value.GetType().Equals(typeof(int)))
                {
                    if (!engine.TryGetIntVariable(itemVar.Key, out _))
                    {
                        _ = MessageBox.Show($"Failed to get '{itemVar.Key}'.", $"Tesseract v{engine.Version}");
                    }
                }
                else if (itemVar.Value.GetType().Equals(typeof(string)) && !engine.TryGetStringVariable(itemVar.Key, out _))
                {
                    _ = MessageBox.Show($"Failed to get '{itemVar.Key}'.", $"Tesseract v{engine.Version}");
                }
            }
        }
        /// <summary>
        /// Converts a single TIFF image to pdf with OCR text layer (Tesseract)
        /// </summary>
        /// <param name="tiffPath">full path incl. filename of TIFF image</param>
        /// <param name="pdfPathWithoutExt">full path incl. filename without extension of output pdf file</param>
        /// <param name="tessLng">tesseract language to be used</param>
        /// <returns>true for success, otherwise false</returns>
        public static bool TesseractSingleTiff2Pdf(string tiffPath, string pdfPathWithoutExt, string tessLng)
        {
            // Points the native Tesseract and Leptonica library lookup at the x64 folder beside
            // the executable; it is set here so it is in place before the engine and Pix below are
            // created.
            TesseractEnviornment.CustomSearchPath = Path.Combine(Application.StartupPath, "x64");

            // The using blocks nest so that the renderer outlives the document and the document
            // outlives the engine, image and page. This keeps every AddPage inside an open
            // document.
            Task tk = Task.Run(() =>
            {
                using IResultRenderer renderer = ResultRenderer.CreatePdfRenderer(pdfPathWithoutExt, Path.Combine(Application.StartupPath, @"tessdata"), false);
                // Disposing the object returned by BeginDocument ends the PDF; the string is
                // passed as the document title.
                using (renderer.BeginDocument("PDF created by PDFMover"))
                {
                    // initVars is handed over at construction, so the DPI and JPEG quality in
                    // effect at this moment are the ones this engine uses. LstmOnly selects the
                    // LSTM recognizer, and the empty array means no extra config files are loaded.
                    using (TesseractEngine engine = new TesseractEngine(Path.Combine(Application.StartupPath, @"tessdata"), tessLng, EngineMode.LstmOnly, [], initVars, false))
                    {
                        // Runs right after construction, so a variable the engine did not accept
                        // is reported before any page is processed.
                        CheckInitVariables(engine);
                        using Pix img = Pix.LoadFromFile(tiffPath);
                        using Page result = engine.Process(img, "PDF created by PDFMover", PageSegMode.Auto);
                        renderer.AddPage(result);
                        // Leaving here disposes the page, image, engine, document and renderer in
                        // reverse order of creation, which closes and writes the PDF.
                        return;
                    }
                }
            });
            // Wait blocks the calling thread until the PDF is written; if the task threw, Wait
            // rethrows that error wrapped in an AggregateException instead of returning.
            tk.Wait(); // no await to prevent being execute on main thread
            // Once Wait has returned, the task has finished, so this yields true; failures reach
            // the caller only as the exception from Wait.
            return tk.IsCompleted;
        }
        /// <summary>
        /// Converts a multi TIFF image to pdf with OCR text layer (Tesseract)
        /// </summary>
        /// <param name="tiffPath">full path incl. multi TIFF filename of source (input) image</param>
        /// <param name="pdfPathWithoutExt">full path incl. filename without extension of output pdf file</param>
        /// <param name="tessLng">tesseract language to be used</param>
        /// <returns>true for success, otherwise false</returns>
        public static bool TesseractMultiTiff2Pdf(string tiffPath, string pdfPathWithoutExt, string tessLng)
        {
            // Uses the same native library folder as the single-image conversion, set before the
            // engine below is created.
            TesseractEnviornment.CustomSearchPath = Path.Combine(Application.StartupPath, "x64");

            Task tk = Task.Run(() =>   // no await to retain UI responsive
            {                                               // but no exit to not be concurrent with renderer dispose
                using IResultRenderer renderer = ResultRenderer.CreatePdfRenderer(pdfPathWithoutExt, Path.Combine(Application.StartupPath, @"tessdata"), false);
                using (renderer.BeginDocument("PDF created by PDFMover"))
                {
                    using (TesseractEngine engine = new TesseractEngine(Path.Combine(Application.StartupPath, @"tessdata"), tessLng, EngineMode.LstmOnly, [], initVars, false))
                    {
                        CheckInitVariables(engine);

                        // load multi-frame tiff image
                        using Image multiTiffImg = Image.FromFile(tiffPath);
                        // foreach of the TIFF frames (aka multi TIFF pages)
                        for (int frm = 0; frm < multiTiffImg.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page); frm++)
                        {
                            // The returned status code is discarded; the active frame is what the
                            // Bitmap constructor below copies.
                            _ = multiTiffImg.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, frm);
                            byte[] pixelData = null;
                            using (var stream = new MemoryStream())
                            {
                                // Re-encodes only the frame picked by SelectActiveFrame as a
                                // single-page TIFF in memory. This lets Leptonica read one frame
                                // at a time from bytes instead of from the GDI+ Image. Mono's GDI+
                                // writes every frame of the image, so a copy of the frame is saved.
                                using Bitmap frame = new Bitmap(multiTiffImg);
                                frame.Save(stream, System.Drawing.Imaging.ImageFormat.Tiff);
                                // ToArray copies the encoded frame out of the stream before the
                                // stream is disposed.
                                pixelData = stream.ToArray();
                            }
                            using Pix img = Pix.LoadTiffFromMemory(pixelData);
                            using Page page = engine.Process(img);
                            renderer.AddPage(page);
                        }
                    }
                }
            });
            tk.Wait(); // no await to prevent being execute on main thread
            return tk.IsCompleted;
        }
        /// <summary>
        /// Converts a multi TIFF image to pdf with OCR text layer, using the given resolution of the images
        /// </summary>
        /// <param name="dpi">resolution of the TIFF images</param>
        public static bool TesseractMultiTiff2Pdf(string tiffPath, string pdfPathWithoutExt, string tessLng, int dpi)
        {
            // Swaps the DPI in the shared static dictionary for the length of the call. The
            // finally block restores the original boxed value even when the conversion throws.
            // Engines created by other calls during this time also see the swapped value.
            object savedDpi = initVars["user_defined_dpi"];
            // Boxed as int, so CheckInitVariables checks it with TryGetIntVariable; passing 300,
            // for example, gives the new engine user_defined_dpi 300 for every frame.
            initVars["user_defined_dpi"] = dpi;
            try
            {
                return TesseractMultiTiff2Pdf(tiffPath, pdfPathWithoutExt, tessLng);
            }
            finally
            {
                initVars["user_defined_dpi"] = savedDpi;
            }
        }
        /// <summary>
        /// list of traineddata languages and its name
        /// </summary>
        /// <returns>Dictionary of language Names as keys and LangCodes as values</returns>
        internal static Dictionary<string, string> TesseractLanguages()
        {
            // Builds display-name to code pairs for each .traineddata file in tessdata whose base
            // name appears below; other files are ignored. The comparison is ordinal and
            // case-sensitive, so "ENG.traineddata" is not listed.
            Dictionary<string, string> langs = [];

            string tessDataDir = Path.Combine(Application.StartupPath, @"tessdata");     // <App>/tessdata

            if (tessDataDir != null)
            {
                // Only the top level of tessdata is searched; if the folder is missing, GetFiles
                // throws DirectoryNotFoundException, which is not caught here and reaches the
                // caller.
                var filenames = Directory.GetFiles(tessDataDir, "*.traineddata", SearchOption.TopDirectoryOnly);
                foreach (string filename in filenames)
                {
                    // Each file maps to at most one entry, and base names in one folder are
                    // unique, so Add never meets a duplicate key.
                    if (Path.GetFileNameWithoutExtension(filename).Equals("eng"))
                    {
                        langs.Add("English", "eng");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("afr"))
                    {
                        langs.Add("Afrikaans", "afr");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ara"))
                    {
                        langs.Add("Arabic", "ara");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("bel"))
                    {
                        langs.Add("Belarusian", "bel");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ben"))
                    {
                        langs.Add("Bengali", "ben");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("bod"))
                    {
                        langs.Add("Tibetan", "bod");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("bos"))
                    {
                        langs.Add("Bosnian", "bos");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("bre"))
                    {
                        langs.Add("Breton", "bre");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("bul"))
                    {
                        langs.Add("Bulgarian", "bul");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("cat"))
                    {
                        langs.Add("Catalan", "cat");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ces"))
                    {
                        langs.Add("Czech", "ces");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("chi_sim"))
                    {
                        langs.Add("Chinese - Simplified", "chi_sim");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("chi_tra"))
                    {
                        langs.Add("Chinese - Traditional", "chi_tra");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("cos"))
                    {
                        langs.Add("Corsican", "cos");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("cym"))
                    {
                        langs.Add("Welsh", "cym");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("dan"))
                    {
                        langs.Add("Danish", "dan");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("deu"))
                    {
                        langs.Add("German", "deu");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ell"))
                    {
                        langs.Add("Greek, Modern", "ell");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("epo"))
                    {
                        langs.Add("Esperanto", "epo");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("equ"))
                    {
                        langs.Add("Math / equation detection", "equ");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("est"))
                    {
                        langs.Add("Estonian", "est");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("eus"))
                    {
                        langs.Add("Basque", "eus");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("fas"))
                    {
                        langs.Add("Persian", "fas");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("fin"))
                    {
                        langs.Add("Finnish", "fin");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("fra"))
                    {
                        langs.Add("French", "fra");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("frk"))
                    {
                        langs.Add("German - Fraktur", "frk");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("gle"))
                    {
                        langs.Add("Irish", "gle");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("glg"))
                    {
                        langs.Add("Galician", "glg");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("heb"))
                    {
                        langs.Add("Hebrew", "heb");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("hin"))
                    {
                        langs.Add("Hindi", "hin");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("hrv"))
                    {
                        langs.Add("Croatian", "hrv");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("hun"))
                    {
                        langs.Add("Hungarian", "hun");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("hye"))
                    {
                        langs.Add("Armenian", "hye");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ind"))
                    {
                        langs.Add("Indonesian", "ind");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("isl"))
                    {
                        langs.Add("Icelandic", "isl");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ita"))
                    {
                        langs.Add("Italian", "ita");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ita_old"))
                    {
                        langs.Add("Italian - Old", "ita_old");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("jpn"))
                    {
                        langs.Add("Japanese", "jpn");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("kan"))
                    {
                        langs.Add("Kannada", "kan");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("kat"))
                    {
                        langs.Add("Georgian", "kat");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("kor"))
                    {
                        langs.Add("Korean", "kor");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("kor_vert"))
                    {
                        langs.Add("Korean (vertical)", "kor_vert");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("lat"))
                    {
                        langs.Add("Latin", "lat");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("lav"))
                    {
                        langs.Add("Latvian", "lav");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("lit"))
                    {
                        langs.Add("Lithuanian", "lit");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ltz"))
                    {
                        langs.Add("Luxembourgish", "ltz");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("nld"))
                    {
                        langs.Add("Dutch; Flemish", "nld");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("nor"))
                    {
                        langs.Add("Norwegian", "nor");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("pol"))
                    {
                        langs.Add("Polish", "pol");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("por"))
                    {
                        langs.Add("Portuguese", "por");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ron"))
                    {
                        langs.Add("Romanian", "ron");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("rus"))
                    {
                        langs.Add("Russian", "rus");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("san"))
                    {
                        langs.Add("Sanskrit", "san");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("slk"))
                    {
                        langs.Add("Slovak", "slk");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("spa"))
                    {
                        langs.Add("Spanish", "spa");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("sqi"))
                    {
                        langs.Add("Albanian", "sqi");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("srp"))
                    {
                        langs.Add("Serbian", "srp");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("swe"))
                    {
                        langs.Add("Swedish", "swe");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("tha"))
                    {
                        langs.Add("Thai", "tha");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("tur"))
                    {
                        langs.Add("Turkish", "tur");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("ukr"))
                    {
                        langs.Add("Ukrainian", "ukr");
                    }
                    else if (Path.GetFileNameWithoutExtension(filename).Equals("vie"))
                    {
                        langs.Add("Vietnamese", "vie");
                    }
                }
                // Entries are added in GetFiles order, not sorted by display name; an empty folder
                // gives an empty dictionary.
                return langs;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// check if all TreeView root nodes are expanded
        /// </summary>
        /// <param name="tvToCheck">the TreeView is checked</param>
        /// <returns>true for yes</returns>
        internal static bool AreAllRootNodesExpanded(TreeView tvToCheck)
        {
            // Checks two levels only: every root node and every direct child of a root.
            // Grandchildren and deeper nodes are never examined, and an empty tree returns true.
            foreach (TreeNode trNd in tvToCheck.Nodes)          // root node subnodes
            {
                if (trNd.Nodes.Count > 0)
                {
                    foreach (TreeNode trSubNd in trNd.Nodes)     // subnode subnodes
                    {
                        // Children are tested whether or not they have children of their own.
                        if (!trSubNd.IsExpanded)
                        {
                            return false;
                        }
                    }
                }
                // A root is checked after its children, so a collapsed root with expanded children
                // still makes the result false.
                if (!trNd.IsExpanded)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// List of most common paper sizes, represented by a Tuple and the width (first member), height (second member) and a displayed name (third member)
        /// </summary>
        internal static List<Tuple<double, double, string>> Papersizes()
        {
            return
            [
                Tuple.Create(8.2677, 11.6929, "A4 (210 \u200A× \u200A297 mm)"),
                Tuple.Create(5.8268, 8.2677, "A5 (148 \u200A× \u200A210 mm)"),
                Tuple.Create(8.5, 11.0, "Letter (8½ \u200A× \u200A11 inch)"),
            ];
        }
        /// <summary>
        /// Checks if the MoLi* WatchFolder is matching the given folder
        /// MoLi* PDFMover retrieves the PDFs from the WatchFolder (shortly after creation) and puts it into rules based folders
        /// </summary>
        /// <param name="strDestFolder">folder to compare with the WatchFolder</param>
        /// <returns>true if the WatchFolder equals the provided folder, otherwise false</returns>
        public static bool MoLiStarWatchFolderEquals(string strDestFolder)
        {
            // Looks for MoLiStar\MoLiStar.xml under the current user's roaming application data
            // folder.
            string moliXmlFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MoLiStar", "MoLiStar.xml");

            // Each ?. turns a missing config, MoLiStar or LocWatchFolder element into null. The
            // comparison ignores case but is textual, so "C:\Scans" and "C:\Scans\" differ. If
            // both the node value and strDestFolder are null, String.Equals returns true.
            // Malformed XML makes Load throw, and that is not caught here.
            if (File.Exists(moliXmlFilePath) && String.Equals(System.Xml.Linq.XDocument.Load(moliXmlFilePath).Element("config")?.Element("MoLiStar")?.Element("LocWatchFolder")?.Value, strDestFolder, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false; // default, no file,nodes, no match
        }
        /// <summary>
        /// suggest a counter based additional filename if destination already exists
        /// </summary>
        /// <param name="destFullFilename">input with given destination filename with path</param>
        /// <returns>destination suggestion in FileInfo object format</returns>
        internal static FileInfo SuggestAdditionalFileName(FileInfo destFullFilename)
        {
            // Works on the full path. For C:\out\report.pdf with report_2.pdf and report_7.pdf
            // present, it takes the highest number, 7, and suggests C:\out\report_8.pdf; with no
            // numbered copies it suggests report_1.pdf.
            string destDir = destFullFilename.DirectoryName;
            string strDestFileExtension = destFullFilename.Extension;
            string destFname = destFullFilename.FullName;
            string strDestFileNameNoExt = Path.GetFileNameWithoutExtension(destFname);

            string[] rgxFname;
            try
            {
                // GetFiles returns full paths and the pattern is anchored only at its end, so any
                // name ending in the base name plus _digits and the extension counts, such as
                // myreport_3.pdf, matched ignoring case. The backslash before the extension
                // escapes its leading dot.
                rgxFname = Directory.GetFiles(destDir, "*" + strDestFileExtension).Where(fileName => Regex.IsMatch(fileName, Regex.Escape(strDestFileNameNoExt) + "_\\d+\\" + strDestFileExtension + "$", RegexOptions.IgnoreCase)).ToArray();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // A missing or unreadable folder returns null, so callers must check for null
                // before using the suggestion; DirectoryNotFoundException is an IOException.
                return null;
            }
            int counter = 0;
            foreach (string f in rgxFname)
            {
                // Takes the first run of digits directly followed by the extension, for example
                // "7" from report_7.pdf; a number too large for int leaves val at 0, so that file
                // does not raise the counter.
                _ = int.TryParse(Regex.Match(f, @"\d+(?=\" + strDestFileExtension + ")").Value, out int val);
                if (val > counter)
                {
                    counter = val;
                }
            }
            // Gaps are not reused: with report_1 and report_5 present, the suggestion is report_6.
            counter += 1;
            string nextName = Path.GetFileNameWithoutExtension(destFname) + "_" + counter.ToString() + Path.GetExtension(destFname);

            return new FileInfo(Path.Combine(Path.GetDirectoryName(destFname), nextName));
        }
        /// <summary>
        /// Chech for existing and suitable Microsoft Visual C++ 2015-2022 Redistributable
        /// </summary>
        /// <returns>true for ok, otherwise false</returns>
        internal static bool VCRedistForTesseractSuitable()
        {
            // check for general installed flag
            object itemVal1 = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\X64", "Installed", null);
            // The Installed value is unboxed as int, as stored for a registry DWORD; a missing key
            // or value gives null and the method returns false.
            if (itemVal1 is not null && (int)itemVal1 == 1)
            {
                // check for version installed
                string itemVal2 = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\VisualStudio\14.0\VC\Runtimes\X64", "Version", null);
                if (!string.IsNullOrEmpty(itemVal2))
                {
                    // A leading 'v' is stripped before parsing; a string that Version cannot parse
                    // throws here, and that is not caught.
                    Version ver = new Version(itemVal2.TrimStart('v'));
                    // The runtime counts as suitable when its version is equal to or above the
                    // fixed minimum; CompareTo compares major, minor, build and revision in that
                    // order.
                    if (ver.CompareTo(new Version("14.20.27508.1")) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Hint to download the x64 version of Microsoft Visual C++ 2015-2022 Redistributable from microsoft download page
        /// </summary>
        /// <param name="parentForm">owner form of the dialog</param>
        internal static void VCRedistDownloadHint(Form parentForm)
        {
            // Builds a task dialog with a Close button and a command link; choosing the link opens
            // the download in the default browser and closes the dialog.
            TaskDialogPage page = new TaskDialogPage()
            {
                Caption = Application.ProductName,
                Heading = "Tesseract needs additional software",
                Text = $"Microsoft Visual C++ Redistributable is a set of runtime library files used by many programs installed in the PC.{Environment.NewLine}Microsoft Visual C++ 2015-2022 Redistributable (x64) is not yet installed.{Environment.NewLine}Please download from Microsoft and install it now:",
                Icon = TaskDialogIcon.ShieldGrayBar,
                Buttons =
                {
                    TaskDialogButton.Close,
                }
            };

            // allowCloseDialog lets a click on the link close the dialog as well as run its Click
            // handler.
            TaskDialogCommandLinkButton downloadButton = new TaskDialogCommandLinkButton("Download vc_redist.x64.exe", allowCloseDialog: true);
            page.Buttons.Add(downloadButton);
            downloadButton.Click += (s, e) => // to open URL in default browser
            {
                downloadButton.AllowCloseDialog = true; // close dialog to perform action
                // UseShellExecute must be true so the URL is handed to the shell's default
                // handler; without it, Process.Start would try to run the URL as an executable
                // file.
                ProcessStartInfo psi = new ProcessStartInfo("https://aka.ms/vs/17/release/vc_redist.x64.exe") { UseShellExecute = true };
                try
                {
                    // Start can return null when the shell hands the URL to an existing process;
                    // the returned handle is only disposed, not waited on.
                    Process.Start(psi)?.Dispose();
                }
                catch (InvalidOperationException ex)
                {
                    // Shows the error text instead of letting the exception leave the click
                    // handler.
                    _ = MessageBox.Show(ex.Message, Application.ProductName);
                }
            };

            // ShowDialog blocks until the dialog closes and centers it over parentForm.
            _ = TaskDialog.ShowDialog(parentForm, page, TaskDialogStartupLocation.CenterOwner);
        }
        /// <summary>
        /// check if a bitmap contains ANY color variety (useful for blank page detection)
        /// Resource: https://stackoverflow.com/questions/59048801/fastest-way-to-check-if-all-pixels-in-bitmap-are-the-same
        /// </summary>
        /// <param name="bmp">input bitmap object</param>
        /// <returns>true if all pixels show the same color, otherwise false</returns>
        internal static bool AllOneColor(Bitmap bmp)
        {
            // Locking with Format24bppRgb gives three bytes per pixel whatever the bitmap's own
            // format, so the test below can count in fixed 3-byte steps.
            System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            // Stride is the padded row length in bytes; Height rows of Stride bytes cover the
            // whole locked buffer.
            byte[] rgbValues = new byte[bmpData.Stride * bmpData.Height];
            Marshal.Copy(source: bmpData.Scan0, destination: rgbValues, startIndex: 0, length: rgbValues.Length);
            // The bits are unlocked right after the copy; the test below reads only the managed
            // array.
            bmp.UnlockBits(bmpData);

            // Skips row padding: a width of 3 gives 9 data bytes per row and a stride of 12, so
            // bytes 9 to 11 of each row are ignored. Every data byte in all three channels is
            // compared with the first byte, so true needs each channel of each pixel to hold that
            // one value, as in pure white, black or grey.
            return !rgbValues.Where((v, i) => i % bmpData.Stride < bmp.Width * 3 && v != rgbValues[0]).Any();
        }
        /// <summary>
        /// check if the current use has write permissions on the provided Destination Folder
        /// </summary>
        /// <param name="destDir">input full path incl. directory name</param>
        /// <returns>true if write permission on provided folder, false for all other cases</returns>
        internal static bool HasFolderWritePermission(string destDir)
        {
            // Any exception, such as a missing folder or denied access to the ACL itself, is
            // caught and becomes false.
            try
            {
                // The current process token supplies the user SID and the group SIDs compared with
                // each rule below.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                // Both explicit and inherited rules are included, returned as SIDs so they compare
                // directly with the token's identities.
                foreach (FileSystemAccessRule rule in new DirectoryInfo(destDir).GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier)))
                {
                    // The first rule on writing for the current user or one of its groups decides;
                    // Deny rules stand before Allow rules.
                    if ((rule.FileSystemRights & FileSystemRights.WriteData) != 0 && (rule.IdentityReference == identity.User || identity.Groups.Contains(rule.IdentityReference)))
                    {
                        return rule.AccessControlType == AccessControlType.Allow;
                    }
                }
                // When no rule grants or denies WriteData to the user or any of its groups, the
                // result is false.
                return false;
            }
            catch { return false; }
        }
        /// <summary>
        /// remove invalid XML chars
        /// </summary>
        /// <param name="inString">input string</param>
        /// <returns>input string with invalid XML characters removed</returns>
        internal static string RemoveInvalidXmlChars(string inString)
        {
            // Null input gives null output; an empty string gives an empty string.
            if (inString is not null)
            {
                StringBuilder outString = new StringBuilder();
                for (int inCharIdx = 0; inCharIdx < inString.Length; inCharIdx++)
                {
                    char c = inString[inCharIdx];
                    if ((c < 0xfffd && c > 0x1f) || c == '\t' || c == '\r' || c == '\n')
                    {
                        outString.Append(c);
                    }
                }
                return outString.ToString();
            }
            return null;
        }
        /// <summary>
        /// remove diacritics
        /// source: https://stackoverflow.com/questions/6146532/c-sharp-removing-accents-from-a-string
        /// </summary>
        /// <param name="s">input string</param>
        /// <returns>string without diacritics</returns>
        internal static string RemoveDiacritics(string s)
        {
            // German umlauts and ß are transliterated first, because after FormD decomposition ä
            // would become a plus a combining mark and end up as a plain a; "Müller" becomes
            // "Mueller". Replace is ordinal, so only these exact characters are mapped. A null s
            // throws here.
            s = s.Replace("ß", "ss").Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue").Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue");

            // FormD splits a precomposed letter into a base letter and combining marks, for
            // example é into e and U+0301, so dropping the marks leaves "e".
            string normalizedString = s.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                // Only NonSpacingMark characters are removed; spacing and enclosing marks stay.
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }
            // The result is not recomposed, so the remaining text stays in decomposed form.
            return stringBuilder.ToString();
        }
        /// <summary>
        /// check if a file with exact same content is existing in a given Folder
        /// </summary>
        /// <param name="fiCurr">input file</param>
        /// <param name="strFolder">input folder</param>
        /// <returns>existing file incl FileInfo if an identical duplicate was found, otherwise null</returns>
        internal static FileInfo DuplicateFileInFolder(FileInfo fiCurr, string strFolder)
        {
            try
            {
                // The input file is hashed once; each candidate is hashed only when its length
                // matches.
                byte[] firstHash = ComputeHash(fiCurr.FullName);

                // Only .pdf files directly inside strFolder are candidates, whatever the extension
                // of fiCurr.
                IEnumerable<string> files = Directory.EnumerateFiles(strFolder, "*.pdf", SearchOption.TopDirectoryOnly);
                foreach (string sameFile in files)
                {
                    // Paths are compared ordinally, so only the exact same path text counts as the
                    // file itself.
                    if (!sameFile.Equals(fiCurr.FullName))
                    {
                        FileInfo sameFileInfo = new FileInfo(sameFile);

                        if (sameFileInfo.Length.Equals(fiCurr.Length))   // first compare file length
                        {
                            byte[] secondHash = ComputeHash(sameFile);

                            if (secondHash.Length == firstHash.Length)
                            {
                                int i = 0;
                                // Counts equal bytes from the start; i reaches the array length
                                // only when every byte matches.
                                while (i < secondHash.Length && secondHash[i] == firstHash[i]) { i++; }

                                if (i == secondHash.Length)
                                {
                                    // The first identical file in enumeration order is returned,
                                    // and no further duplicates are looked for.
                                    return sameFileInfo;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // An I/O or access error, in the input or in any candidate, ends the search with
                // an information message and null.
                _ = MessageBox.Show("DuplicateFileInFolder:" + Environment.NewLine + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return null;
        }
        /// <summary>
        /// Compute MD5 hash of a given file
        /// </summary>
        /// <param name="filename">input file</param>
        /// <returns>MD5 hash of input file</returns>
        private static byte[] ComputeHash(string filename)
        {
            using MD5 md5 = MD5.Create();
            using FileStream stream = File.OpenRead(filename);
            // Reads the whole file through the stream; the MD5 instance and the stream are both
            // disposed on return.
            return md5.ComputeHash(stream);
        }
        /// <summary>
        /// get the name of a known Color value
        /// </summary>
        /// <param name="color">a known (alias) Color object</param>
        /// <returns>name of color</returns>
        internal static string GetColorName(Color color)
        {
            // Reflects every public static property of Color, the named colors, and keeps those
            // whose ARGB value equals the input's, ignoring the input's own name;
            // Color.FromArgb(255, 0, 0) matches Red. Colors that share an ARGB value, such as Aqua
            // and Cyan, give whichever one reflection lists first.
            IEnumerable<Color> query = typeof(Color).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Where(p => ((Color)p.GetValue(null, null)).ToArgb() == color.ToArgb()).Select(p => (Color)p.GetValue(null, null));

            // The lazy query runs twice, once for Any and again for First, reflecting over all
            // properties each time; a value with no named color, such as half-transparent red,
            // gives an empty string.
            if (query.Any())
            {
                return query.First().Name;
            }
            return String.Empty;
        }
        /// <summary>
        /// Get the "C:\Program Files (x86)" Folder, or "C:\Program Files" on a 32 bit operating system
        /// </summary>
        /// <returns>path as string</returns>
        internal static string ProgramFilesX86()
        {
            // A 32-bit system has only one Program Files folder, so that folder is returned
            // instead.
            if (Environment.Is64BitOperatingSystem)
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            }
            else
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }
        /// <summary>
        /// Get the "C:\Program Files" x64 Folder if available
        /// </summary>
        /// <returns>path as string</returns>
        internal static string ProgramFilesX64()
        {
            // A 32-bit process on a 64-bit system gets the x86 folder from
            // SpecialFolder.ProgramFiles, so the native folder is read from ProgramW6432. For
            // 64-bit processes and on 32-bit systems, ProgramFiles already points to it.
            if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess)
            {
                return Environment.GetEnvironmentVariable("ProgramW6432");
            }
            else
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }
        }
        /// <summary>
        /// Parses with exactly the given format and the current culture, since the provider is
        /// null. A failed parse returns the current UTC time rather than a sentinel, so it cannot
        /// be told apart from "now". Parsed values have Kind Unspecified, while the fallback has
        /// Kind Utc.
        /// </summary>
        public static DateTime DateSafeParse(string date, string format)
        {
            return DateTime.TryParseExact(date, format, null, System.Globalization.DateTimeStyles.None, out DateTime dateTime) ? dateTime : DateTime.UtcNow;
        }
        public static bool BoolSafeParse(string value, bool optDefaultBool = false)
        {
            // Null counts as empty and ToLower uses the current culture; " TRUE " gives true, "0"
            // gives false, and "yes" gives optDefaultBool.
            string val = (value ?? "").Trim().ToLower();

            if (val == "true" || val == "1")
            {
                return true;
            }
            else if (val == "false" || val == "0")
            {
                return false;
            }
            else
            {
                return optDefaultBool;
            }
        }
        /// <summary>
        /// Builds a file URL by hand: letters, digits and + / : . - _ ~ are copied, directory
        /// separators become '/', and every other character up to U+00FF is percent-encoded from
        /// its char code.
        /// </summary>
        public static string FilePathToFileUrl(string filePath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in filePath)
            {
                // Characters above U+00FF are copied unescaped.
                if (c is >= 'a' and <= 'z' or >= 'A' and <= 'Z' or >= '0' and <= '9' or '+' or '/' or ':' or '.' or '-' or '_' or '~' or > ((char)255))
                {
                    _ = sb.Append(c);
                    continue;
                }

                // On Windows this turns '\' into '/'; '/' itself was already copied by the branch
                // above.
                if (c == Path.DirectorySeparatorChar || c == Path.AltDirectorySeparatorChar)
                {
                    _ = sb.Append('/');
                }
                else
                {
                    // Writes the char code as two hex digits: space becomes %20, '#' becomes %23
                    // and 'é' (0xE9) becomes %E9, one byte each rather than a UTF-8 sequence.
                    _ = sb.Append($"%{((int)c):X2}");
                }
            }
            if (sb.Length >= 2 && sb[0] == '/' && sb[1] == '/')
            {
                _ = sb.Insert(0, "file:");
            }
            else if (sb.Length >= 1 && sb[0] == '/')
            {
                // An absolute Unix path brings its own leading slash: file:///tmp/a.pdf.
                _ = sb.Insert(0, "file://");
            }
            else
            {
                _ = sb.Insert(0, "file:///");
            }

            return sb.ToString();
        }
        /// <summary>
        /// The code is the major version times ten plus the minor one, so 17 gives "1.7 (Acrobat
        /// ≥8.x)"; unknown codes, including 0, give an empty string.
        /// </summary>
        public static string GetPdfVersion(int pdfVersion)
        {
            // values source: https://github.com/PDFium/pdfium/blob/master/public/fpdf_save.h
            return pdfVersion switch
            {
                13 => "1.3 (Acrobat 4.x)",
                14 => "1.4 (Acrobat 5.x)",
                15 => "1.5 (Acrobat 6.x)",
                16 => "1.6 (Acrobat 7.x)",
                17 => "1.7 (Acrobat ≥8.x)",
                20 => "2.0 (Acrobat DC)",
                _ => string.Empty,
            };
        }
        /// <summary>
        /// Returns every ToolStripMenuItem of the menu depth-first, each parent before the items in
        /// its dropdown.
        /// </summary>
        public static List<ToolStripMenuItem> GetItems(MenuStrip menuStrip)
        {
            List<ToolStripMenuItem> items = [];

            foreach (object btnObj in menuStrip.Items)
            {
                // Every top-level item is cast to ToolStripMenuItem, so a top-level item of
                // another type, such as a separator or text box, throws InvalidCastException.
                GetMenuItems((ToolStripMenuItem)btnObj, items);
            }

            return items;
        }

        /// <summary>
        /// Recursion follows DropDownItems; separators and other non-menu items in dropdowns are
        /// skipped along with anything beneath them.
        /// </summary>
        private static void GetMenuItems(ToolStripMenuItem item, List<ToolStripMenuItem> items)
        {
            items.Add(item);

            foreach (ToolStripItem subItemObj in item.DropDownItems)
            {
                if (subItemObj is ToolStripMenuItem subItem)
                {
                    GetMenuItems(subItem, items);
                }
            }
        }
        // method to convert bytes to a human readable file sizes
        // source: https://stackoverflow.com/questions/281640/how-do-i-get-a-human-readable-file-size-in-bytes-abbreviation-using-net
        internal static string GetSizeString(long length)
        {
            // Units are binary, so 1 KB is 1024 bytes; the largest unit not above the length is
            // chosen and the value is rounded to two decimals.
            long OneKb = 1024;
            long OneMb = OneKb * 1024;
            long OneGb = OneMb * 1024;
            long OneTb = OneGb * 1024;
            double bytes = length;
            string suffix = "B";
            if (length >= OneTb)
            {
                bytes = Math.Round(length / (double)OneTb, 2);
                suffix = "TB";
            }
            else if (length >= OneGb)
            {
                bytes = Math.Round(length / (double)OneGb, 2);
                suffix = "GB";
            }
            else if (length >= OneMb)
            {
                bytes = Math.Round(length / (double)OneMb, 2);
                suffix = "MB";
            }
            else if (length >= OneKb)
            {
                // 1536 gives "1.5 KB". 1048575 gives 1023.999…, which rounds to "1024 KB" because
                // the MB threshold is tested on the raw length.
                bytes = Math.Round(length / (double)OneKb, 2);
                suffix = "KB";
            }
            // Below 1024 the raw count is shown, as in "512 B", and negative lengths fall through
            // to "B". The number uses the current culture, so the decimal separator may be a
            // comma.
            return $"{bytes} {suffix}";
        }
        /// <summary>
        /// Splits a command line by turning each separator into '\n' in place and splitting on
        /// '\n'; a "b c" 'd e' gives a, b c and d e.
        /// </summary>
        public static string[] SplitArguments(string commandLine)
        {
            char[] parmChars = commandLine.ToCharArray();
            bool inSingleQuote = false;
            bool inDoubleQuote = false;
            for (int index = 0; index < parmChars.Length; index++)
            {
                // The quote character itself becomes a separator, so "x"y yields x and y as two
                // items.
                if (parmChars[index] == '"' && !inSingleQuote)
                {
                    inDoubleQuote = !inDoubleQuote;
                    parmChars[index] = '\n';
                }
                // This tests the char as already rewritten, so a double quote just turned into
                // '\n' is not handled twice; a single quote inside double quotes stays literal, so
                // "it's" stays it's.
                if (parmChars[index] == '\'' && !inDoubleQuote)
                {
                    inSingleQuote = !inSingleQuote;
                    parmChars[index] = '\n';
                }
                // Only spaces split outside quotes, so tabs stay inside an item; an unclosed quote
                // runs to the end of the string.
                if (!inSingleQuote && !inDoubleQuote && parmChars[index] == ' ')
                {
                    parmChars[index] = '\n';
                }
            }
            // RemoveEmptyEntries drops the gaps left by repeated spaces and empty quotes, so ""
            // gives no item; newlines already in the input also split.
            return new string(parmChars).Split(['\n'], StringSplitOptions.RemoveEmptyEntries);
        }
        // source: https://www.codeproject.com/Articles/1398085/Sourcery-Get-a-build-DateTime
        internal static DateTime GetBuildDate()
        {
            // Reads the informational version of the running assembly, which is expected to carry
            // "+build" followed by a yyyyMMddHHmmss timestamp.
            AssemblyInformationalVersionAttribute attribute = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>();
            if (attribute?.InformationalVersion is not null)
            {
                string value = attribute.InformationalVersion;
                int plusPos = value.IndexOf("+build");
                // plusPos > 0 requires text before "+build"; this IndexOf overload compares using
                // the current culture.
                if (plusPos > 0)
                {
                    // Everything after "+build" must be exactly the 14 digits of that format, or
                    // the parse below fails.
                    value = value[(plusPos + "+build".Length)..];
                    // The invariant culture keeps parsing independent of the user's locale; the
                    // result has Kind Unspecified.
                    if (DateTime.TryParseExact(value, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime result))
                    {
                        return result;
                    }
                }
            }
            // default(DateTime) is DateTime.MinValue; it is returned when the attribute, the
            // marker or the timestamp is missing or malformed.
            return default(DateTime);
        }
        internal static bool IsElevated()
        {
            // Under UAC, an administrator running without elevation has a filtered token, so this
            // is false until the process runs elevated.
            WindowsIdentity id = WindowsIdentity.GetCurrent();
            WindowsPrincipal p = new WindowsPrincipal(id);
            return p.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'X' is unsupported on: 'ios', 'maccatalyst', 'tvos'
