/*
 * Builds throwaway PDF files by hand. Each object is written as text, its byte offset is recorded,
 * and the file ends with a cross-reference table and trailer. When a password is given, the file
 * is re-saved through PdfSharp to add a user password. Folder gives each test an empty directory
 * under Ui.Home.
 */
using System.Text;

namespace PDFMover.Tests;

/// <summary>
/// Makes small PDF files for the tests: each page shows "Page n" in Helvetica; page 1 links to the last page.
/// </summary>
internal static class Pdfs
{
    internal static string Folder(string name)
    {
        string folder = Path.Combine(Ui.Home, name);
        // An existing folder is removed with all its contents, so leftovers from an earlier run
        // cannot affect the test.
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        Directory.CreateDirectory(folder);
        return folder;
    }

    internal static string Make(string path, int pages, string password = null)
    {
        // Object numbers are fixed: 1 catalog, 2 page tree, 3 font; page i is object 4 + 2i and
        // its content stream 5 + 2i, so three pages use 4, 6, 8 with contents 5, 7, 9.
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + pages + " >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
        };
        for (int i = 0; i < pages; i++)
        {
            // Only the first page of a multi-page file gets the link, whose destination is the
            // last page's object.
            string link = i == 0 && pages > 1 ? " /Annots [<< /Type /Annot /Subtype /Link /Rect [72 690 300 730] /Border [0 0 0] /Dest [" + (4 + 2 * (pages - 1)) + " 0 R /Fit] >>]" : "";
            objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R" + link + " >>");
            string text = "BT /F1 36 Tf 72 700 Td (Page " + (i + 1) + ") Tj ET";
            // Length counts characters, which equals bytes because all content is ASCII.
            objects.Add("<< /Length " + text.Length + " >>\nstream\n" + text + "\nendstream");
        }
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int i = 0; i < objects.Count; i++)
        {
            // The builder's length serves as the byte offset, which holds because the file is
            // written as ASCII, one byte per character.
            offsets.Add(pdf.Length);
            pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
        }
        int xref = pdf.Length;
        // Entry 0 is the required free entry, so Size is the object count plus one.
        pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
        foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
        pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);

        // Encryption is left to PdfSharp, which rewrites the file in place.
        if (password != null)
        {
            using var document = PdfSharp.Pdf.IO.PdfReader.Open(path, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify);
            document.SecuritySettings.UserPassword = password;
            document.Save(path);
        }
        return path;
    }
}
