// Stand-in for the Tesseract OCR wrapper: the engine, image and page types the program uses, over libtesseract/Leptonica.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Tesseract
{
    public enum EngineMode { TesseractOnly, LstmOnly, TesseractAndLstm, Default }

    public enum PageSegMode { Auto = 3 }

    /// <summary>
    /// Where the wrapper would look for its native libraries. Here they come from the system, so the value is only kept.
    /// </summary>
    public static class TesseractEnviornment
    {
        public static string CustomSearchPath { get; set; }
    }

    public sealed class TesseractEngine : IDisposable
    {
        internal IntPtr Handle { get; private set; }

        public TesseractEngine(string datapath, string language, EngineMode engineMode, IEnumerable<string> configFiles,
            IDictionary<string, object> initialOptions, bool setOnlyNonDebugVariables)
        {
            string[] configs = configFiles?.ToArray() ?? new string[0];
            var options = initialOptions ?? new Dictionary<string, object>();
            string[] names = options.Keys.ToArray();
            string[] values = options.Values.Select(v => v is bool b ? (b ? "1" : "0") : Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray();
            Handle = Native.TessBaseAPICreate();
            if (Native.TessBaseAPIInit4(Handle, datapath, language, (int)engineMode, configs, configs.Length,
                names, values, (UIntPtr)names.Length, setOnlyNonDebugVariables ? 1 : 0) != 0)
            {
                Dispose();
                throw new InvalidOperationException($"Failed to initialise Tesseract with language '{language}' from '{datapath}'.");
            }
        }

        public string Version => Marshal.PtrToStringAnsi(Native.TessVersion());

        public bool TryGetBoolVariable(string name, out bool value)
        {
            bool ok = Native.TessBaseAPIGetBoolVariable(Handle, name, out int v) != 0;
            value = v != 0;
            return ok;
        }

        public bool TryGetIntVariable(string name, out int value) => Native.TessBaseAPIGetIntVariable(Handle, name, out value) != 0;

        public bool TryGetStringVariable(string name, out string value)
        {
            IntPtr p = Native.TessBaseAPIGetStringVariable(Handle, name);
            value = p == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(p);
            return p != IntPtr.Zero;
        }

        /// <summary>Recognises the image with the engine's current page segmentation mode.</summary>
        public Page Process(Pix image) => Process(image, null, null);

        public Page Process(Pix image, string inputName, PageSegMode pageSegMode) => Process(image, inputName, (PageSegMode?)pageSegMode);

        private Page Process(Pix image, string inputName, PageSegMode? pageSegMode)
        {
            if (pageSegMode.HasValue)
                Native.TessBaseAPISetPageSegMode(Handle, (int)pageSegMode.Value);
            Native.TessBaseAPISetImage2(Handle, image.Handle);
            if (inputName != null)
                Native.TessBaseAPISetInputName(Handle, inputName);
            // Recognition runs at once, inside Process. The Tesseract wrapper instead waits until
            // the page's text or results are first asked for.
            if (Native.TessBaseAPIRecognize(Handle, IntPtr.Zero) != 0)
                throw new InvalidOperationException("Tesseract failed to recognise the image.");
            return new Page(this, image);
        }

        public void Dispose()
        {
            if (Handle == IntPtr.Zero)
                return;
            Native.TessBaseAPIEnd(Handle);
            Native.TessBaseAPIDelete(Handle);
            Handle = IntPtr.Zero;
        }
    }

    public sealed class Pix : IDisposable
    {
        private IntPtr handle;

        private Pix(IntPtr handle) => this.handle = handle != IntPtr.Zero ? handle : throw new IOException("Leptonica could not read the image.");

        internal IntPtr Handle => handle;

        public static Pix LoadFromFile(string filename) => new Pix(Native.pixRead(filename));

        /// <summary>Reads the first image of TIFF data.</summary>
        public static Pix LoadTiffFromMemory(byte[] bytes) => new Pix(Native.pixReadMemTiff(bytes, (UIntPtr)bytes.Length, 0));

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
                Native.pixDestroy(ref handle);
        }
    }

    /// <summary>The recognition result of one image; it lives in its engine until the next Process.</summary>
    public sealed class Page : IDisposable
    {
        internal Page(TesseractEngine engine, Pix image)
        {
            Engine = engine;
            Image = image;
        }

        internal TesseractEngine Engine { get; }
        internal Pix Image { get; }

        /// <summary>
        /// The body is empty, so disposing the page releases and clears nothing. In the wrapper,
        /// Page.Dispose clears the engine's recognition, and Process refuses a second image while a
        /// page is still undisposed; this stub's Process never refuses.
        /// </summary>
        public void Dispose() { }
    }
}
