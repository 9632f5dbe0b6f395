// Stand-in for the PDF SDK (Patagames.Pdf.Net): library start, documents and their page collection.
// PDFsharp holds the document; pdfium is reloaded from PDFsharp's output after an edit, when next needed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Patagames.Pdf.Enums;
using Patagames.Pdf.Net.Exceptions;
using PdfSharp.Pdf.IO;
using static Patagames.Pdf.Pdfium;
using SharpDocument = PdfSharp.Pdf.PdfDocument;

namespace Patagames.Pdf.Net
{
    /// <summary>Target of <c>using static</c>; holds no members the program uses.</summary>
    public static class PdfHelpers { }

    public static class PdfCommon
    {
        static readonly object sync = new object();
        public static bool IsInitialized { get; private set; }

        /// <summary>Starts pdfium once. No licence is checked; the key is ignored.</summary>
        public static void Initialize(string licenseKey = null, string specificPath = null, string iniPath = null)
        {
            lock (sync)
            {
                if (IsInitialized) return;
                FPDF_InitLibrary();
                IsInitialized = true;
            }
        }
    }

    public class PdfDocument : IDisposable
    {
        static readonly ConditionalWeakTable<SharpDocument, PdfDocument> owners = new ConditionalWeakTable<SharpDocument, PdfDocument>();
        internal SharpDocument Sharp { get; private set; }
        IntPtr handle, buffer;
        bool dirty;
        int version;
        PdfBookmarkCollections bookmarks;

        /// <summary>Counts pdfium reloads; native handles of an older generation are stale.</summary>
        internal int Generation { get; private set; }
        /// <summary>Raised after pdfium was reloaded following an edit.</summary>
        internal event EventHandler Reloaded;

        /// <summary>User password applied when saving; null or empty saves without encryption.</summary>
        public string Password { get; set; }
        /// <summary>The file was opened with a password.</summary>
        public bool IsEncrypted { get; }
        public PdfPageCollection Pages { get; }

        PdfDocument(SharpDocument sharp, string password, bool encrypted)
        {
            Sharp = sharp;
            owners.Add(sharp, this);
            Password = password;
            IsEncrypted = encrypted;
            version = sharp.Version;
            Pages = new PdfPageCollection(this);
            IsPdfA = ClaimsPdfA();
        }

        internal static PdfDocument FromSharp(SharpDocument sharp) => sharp != null && owners.TryGetValue(sharp, out var d) ? d : null;

        public static PdfDocument CreateNew()
        {
            PdfCommon.Initialize();
            return new PdfDocument(new SharpDocument(), null, false) { dirty = true };
        }

        /// <summary>Opens a PDF file. Throws InvalidPasswordException, BadFormatException or FileNotFoundException.</summary>
        public static PdfDocument Load(string path, string password = null)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("The file was not found.", path);
            return Load(File.ReadAllBytes(path), password);
        }

        static PdfDocument Load(byte[] data, string password)
        {
            PdfCommon.Initialize();
            IntPtr buf = Marshal.AllocHGlobal(Math.Max(1, data.Length));
            Marshal.Copy(data, 0, buf, data.Length);
            IntPtr h = FPDF_LoadMemDocument64(buf, (UIntPtr)data.Length, password);
            if (h == IntPtr.Zero)
            {
                uint err = FPDF_GetLastError();
                Marshal.FreeHGlobal(buf);
                if (err == 4) throw new InvalidPasswordException();
                throw new BadFormatException(err == 5 ? "The document uses an unsupported security handler." : "The file is not a valid PDF document or is damaged.");
            }
            bool encrypted = FPDF_GetSecurityHandlerRevision(h) != -1;
            FPDF_GetFileVersion(h, out int ver);
            SharpDocument sharp;
            try
            {
                // PDFsharp gets plain bytes: pdfium checked the password and removes the security handler.
                try { sharp = PdfReader.Open(new MemoryStream(encrypted ? SaveNative(h, 3) : data), PdfDocumentOpenMode.Modify); }
                catch (Exception) when (!encrypted) { sharp = PdfReader.Open(new MemoryStream(SaveNative(h, 2)), PdfDocumentOpenMode.Modify); }
                // PDFsharp sets /ModDate to the time of opening: the file's own date (or none) stays.
                var modDate = new byte[(int)(ulong)FPDF_GetMetaText(h, "ModDate", null, UIntPtr.Zero)];
                FPDF_GetMetaText(h, "ModDate", modDate, (UIntPtr)modDate.Length);
                string modDateText = System.Text.Encoding.Unicode.GetString(modDate).TrimEnd('\0');
                if (modDateText.Length == 0) sharp.Info.Elements.Remove("/ModDate");
                else sharp.Info.Elements.SetString("/ModDate", modDateText);
            }
            catch (Exception ex)
            {
                FPDF_CloseDocument(h);
                Marshal.FreeHGlobal(buf);
                throw new BadFormatException("The document structure cannot be read: " + ex.Message, ex);
            }
            var doc = new PdfDocument(sharp, encrypted && !string.IsNullOrEmpty(password) ? password : null, encrypted && !string.IsNullOrEmpty(password));
            doc.handle = h;
            doc.buffer = buf;
            doc.version = ver > 0 ? ver : sharp.Version;
            return doc;
        }

        /// <summary>Serializes a pdfium document (flags: 1 incremental, 2 full, 3 without security).</summary>
        internal static byte[] SaveNative(IntPtr doc, uint flags)
        {
            var ms = new MemoryStream();
            var fw = new FPDF_FILEWRITE { version = 1 };
            fw.WriteBlock = (self, data, size) =>
            {
                var chunk = new byte[(int)size];
                Marshal.Copy(data, chunk, 0, chunk.Length);
                ms.Write(chunk, 0, chunk.Length);
                return 1;
            };
            if (!FPDF_SaveAsCopy(doc, ref fw, flags)) throw new BadFormatException("pdfium could not write the document.");
            GC.KeepAlive(fw.WriteBlock);
            return ms.ToArray();
        }

        /// <summary>The pdfium document, reloaded from PDFsharp if the document was changed.</summary>
        public IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero || dirty) Reload();
                return handle;
            }
        }

        /// <summary>Marks a change made through PDFsharp; pdfium is reloaded when next used.</summary>
        internal void MarkChanged() => dirty = true;

        void Reload()
        {
            byte[] data = Sharp.Pages.Count == 0 ? null : ToBytes(false);
            CloseNative();
            if (data == null) handle = FPDF_CreateNewDocument();
            else
            {
                buffer = Marshal.AllocHGlobal(data.Length);
                Marshal.Copy(data, 0, buffer, data.Length);
                handle = FPDF_LoadMemDocument64(buffer, (UIntPtr)data.Length, null);
                if (handle == IntPtr.Zero) throw new BadFormatException("pdfium could not read the edited document (error " + FPDF_GetLastError() + ").");
            }
            dirty = false;
            Generation++;
            Reloaded?.Invoke(this, EventArgs.Empty);
        }

        void CloseNative()
        {
            foreach (var p in Pages.List) p.ReleaseNative();
            if (handle != IntPtr.Zero) FPDF_CloseDocument(handle);
            if (buffer != IntPtr.Zero) Marshal.FreeHGlobal(buffer);
            handle = buffer = IntPtr.Zero;
        }

        /// <summary>Takes pdfium's document as it is now (after page content was generated there) without a reload.</summary>
        internal byte[] NativeBytes() => SaveNative(Handle, 2);

        internal byte[] ToBytes(bool encrypt)
        {
            var ms = new MemoryStream();
            Write(ms, encrypt);
            return ms.ToArray();
        }

        void Write(Stream stream, bool encrypt)
        {
            bookmarks?.PrepareForSave();
            if (encrypt && !string.IsNullOrEmpty(Password))
            {
                Sharp.SecuritySettings.UserPassword = Password;
                Sharp.SecuritySettings.OwnerPassword = Password;
                Sharp.SecurityHandler.SetEncryptionToV5();
            }
            else Sharp.SecurityHandler.SetEncryptionToNoneAndResetPasswords();
            try { Sharp.Save(stream, false); }
            finally
            {
                // PDFsharp saves a document only once; the stand-in keeps one PDFsharp document for its
                // whole life (all wrappers point into it), so the "saved" mark is taken off again.
                var state = Convert.ToInt32(stateField.GetValue(Sharp)) & ~Convert.ToInt32(Enum.Parse(stateField.FieldType, "Saved"));
                stateField.SetValue(Sharp, Enum.ToObject(stateField.FieldType, state));
            }
        }

        static readonly System.Reflection.FieldInfo stateField = typeof(SharpDocument).GetField("_state", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        /// <summary>Writes the whole document (always a full rewrite), encrypted with AES-256 when Password is set.</summary>
        public void Save(string path, SaveFlags flags) => File.WriteAllBytes(path, ToBytes((flags & SaveFlags.RemoveSecurity) == 0));

        public void Save(Stream stream, SaveFlags flags)
        {
            byte[] data = ToBytes((flags & SaveFlags.RemoveSecurity) == 0);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>The outline root.</summary>
        public PdfBookmarkCollections Bookmarks => bookmarks ??= new PdfBookmarkCollections(this, SafeOutlines());

        PdfSharp.Pdf.PdfOutlineCollection SafeOutlines()
        {
            try { return Sharp.Outlines; }
            catch (Exception) { Sharp.Internals.Catalog.Elements.Remove("/Outlines"); return Sharp.Outlines; }
        }

        public string Title => Info("/Title");
        public string Author => Info("/Author");
        public string Subject => Info("/Subject");
        public string Keywords => Info("/Keywords");
        public string Creator => Info("/Creator");
        public string Producer => Info("/Producer");
        public DateTime? CreationDate => Date("/CreationDate");
        public DateTime? ModificationDate => Date("/ModDate");
        /// <summary>PDF version of the file as read, e.g. 17 for 1.7.</summary>
        public int Version => version;

        string Info(string key) => Sharp.Info.Elements.ContainsKey(key) ? Sharp.Info.Elements.GetString(key) : null;
        DateTime? Date(string key)
        {
            if (!Sharp.Info.Elements.ContainsKey(key)) return null;
            var d = Sharp.Info.Elements.GetDateTime(key, DateTime.MinValue);
            return d == DateTime.MinValue ? null : d;
        }

        /// <summary>The XMP metadata of the file as opened claims PDF/A conformance (pdfaid:part).</summary>
        public bool IsPdfA { get; }

        bool ClaimsPdfA()
        {
            try
            {
                var bytes = Sharp.Internals.Catalog.Elements.GetDictionary("/Metadata")?.Stream?.UnfilteredValue;
                return bytes != null && Regex.IsMatch(System.Text.Encoding.UTF8.GetString(bytes), @"pdfaid:part\s*(=\s*[""']\d|>\s*\d)");
            }
            catch (Exception) { return false; }
        }

        public void Dispose()
        {
            CloseNative();
            Sharp?.Dispose();
        }
    }

    /// <summary>The pages of a document, in order.</summary>
    public class PdfPageCollection : IEnumerable<PdfPage>
    {
        readonly PdfDocument doc;
        internal readonly List<PdfPage> List = new List<PdfPage>();

        internal PdfPageCollection(PdfDocument doc)
        {
            this.doc = doc;
            foreach (var page in doc.Sharp.Pages) List.Add(new PdfPage(doc, page));
        }

        public int Count => List.Count;
        public PdfPage this[int index] => List[index];
        public IEnumerator<PdfPage> GetEnumerator() => List.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void DeleteAt(int index)
        {
            List[index].ReleaseNative();
            doc.Sharp.Pages.RemoveAt(index);
            List.RemoveAt(index);
            doc.MarkChanged();
        }

        /// <summary>Inserts a blank page of the given size in points.</summary>
        public PdfPage InsertPageAt(int index, float width, float height)
        {
            var sp = doc.Sharp.Pages.Insert(index, new PdfSharp.Pdf.PdfPage());
            sp.MediaBox = new PdfSharp.Pdf.PdfRectangle(new PdfSharp.Drawing.XPoint(0, 0), new PdfSharp.Drawing.XPoint(width, height));
            var page = new PdfPage(doc, sp);
            List.Insert(index, page);
            doc.MarkChanged();
            return page;
        }

        /// <summary>Copies pages of source ("1-3,5", 1-based; null = all) to insertIndex.</summary>
        public void ImportPages(PdfDocument source, string pageRange, int insertIndex)
        {
            using var import = PdfReader.Open(new MemoryStream(source.ToBytes(false)), PdfDocumentOpenMode.Import);
            foreach (int i in ParseRange(pageRange, import.PageCount))
            {
                var sp = doc.Sharp.Pages.Insert(insertIndex, import.Pages[i]);
                List.Insert(insertIndex++, new PdfPage(doc, sp));
            }
            doc.MarkChanged();
        }

        internal static IEnumerable<int> ParseRange(string range, int count)
        {
            if (string.IsNullOrWhiteSpace(range)) return Enumerable.Range(0, count);
            var result = new List<int>();
            foreach (var part in range.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var ends = part.Split('-');
                int from = ends[0].Trim() == "" ? 1 : int.Parse(ends[0].Trim());
                int to = ends.Length == 1 ? from : ends[1].Trim() == "" ? count : int.Parse(ends[1].Trim());
                if (from < 1 || to > count || from > to) throw new ArgumentOutOfRangeException(nameof(range), "Invalid page range: " + part);
                for (int i = from; i <= to; i++) result.Add(i - 1);
            }
            return result;
        }
    }
}
