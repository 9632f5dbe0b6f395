// Stand-in for the Tesseract OCR wrapper: result renderers (searchable PDF) over libtesseract's C API.
using System;

namespace Tesseract
{
    public interface IResultRenderer : IDisposable
    {
        IDisposable BeginDocument(string title);
        bool AddPage(Page page);
    }

    public sealed class ResultRenderer : IResultRenderer
    {
        private IntPtr handle;

        private ResultRenderer(IntPtr handle) => this.handle = handle;

        /// <summary>Writes <paramref name="outputbase"/>.pdf: each page image with its text as an invisible layer
        /// (or the text only); <paramref name="fontDirectory"/> must hold tesseract's pdf.ttf.</summary>
        public static IResultRenderer CreatePdfRenderer(string outputbase, string fontDirectory, bool textonly)
        {
            IntPtr h = Native.TessPDFRendererCreate(outputbase, fontDirectory, textonly ? 1 : 0);
            return h != IntPtr.Zero ? new ResultRenderer(h) : throw new InvalidOperationException("Tesseract could not create the PDF renderer.");
        }

        /// <summary>Starts the document; disposing the result ends it.</summary>
        public IDisposable BeginDocument(string title)
        {
            if (Native.TessResultRendererBeginDocument(handle, title) == 0)
                throw new InvalidOperationException($"Tesseract could not begin the document '{title}'.");
            return new EndDocument(this);
        }

        public bool AddPage(Page page)
        {
            return Native.TessResultRendererAddImage(handle, page.Engine.Handle) != 0;
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero)
                Native.TessDeleteResultRenderer(handle);
            handle = IntPtr.Zero;
        }

        private sealed class EndDocument : IDisposable
        {
            private ResultRenderer renderer;

            public EndDocument(ResultRenderer renderer) => this.renderer = renderer;

            public void Dispose()
            {
                if (renderer != null && renderer.handle != IntPtr.Zero)
                    Native.TessResultRendererEndDocument(renderer.handle);
                renderer = null;
            }
        }
    }
}
