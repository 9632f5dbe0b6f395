using Patagames.Pdf.Enums;
using Patagames.Pdf.Net;
using PDFMover.Classes;
namespace PDFMover.Tests;
public class ScratchTests
{
    static void Show(string f)
    {
        var d = System.IO.File.ReadAllBytes(f);
        var s = System.Text.Encoding.GetEncoding(28591).GetString(d);
        Console.WriteLine(f + " " + d.Length + " " + string.Join(" ", System.Text.RegularExpressions.Regex.Matches(s, @"/Width \d+|/XObject ?<<[^>]*>>").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value)));
        using var doc = PdfDocument.Load(f);
        foreach (var o in doc.Pages[0].PageObjects) if (o is PdfImageObject i) Console.WriteLine("  image " + i.Bitmap.Width + "x" + i.Bitmap.Height);
    }
    [Fact]
    public void Reduce()
    {
        string img = "/tmp/regtest/big.png";
        using (var b = new Bitmap(1600, 1200)) { using (var g = Graphics.FromImage(b)) { g.Clear(Color.White); for (int i = 0; i < 200; i++) g.FillEllipse(new SolidBrush(Color.FromArgb(i * 7 % 255, i * 13 % 255, i * 29 % 255)), i * 37 % 1500, i * 53 % 1100, 90, 70); } b.Save(img); }
        // pdfium generated
        using (var doc = PdfDocument.CreateNew()) { var p = doc.Pages.InsertPageAt(0, 1200, 900); PDFUtil.GeneratePdfPageFromImage(doc, p, img, 1200, 900); doc.Save("/tmp/regtest/gen.pdf", SaveFlags.NoIncremental); }
        // PDFsharp
        using (var sd = new PdfSharp.Pdf.PdfDocument()) { var p = sd.AddPage(); using (var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(p)) gfx.DrawImage(PdfSharp.Drawing.XImage.FromFile(img), 0, 0, 500, 400); sd.Save("/tmp/regtest/sharp.pdf"); }
        foreach (var f in new[] { "/tmp/regtest/gen.pdf", "/tmp/regtest/sharp.pdf", "/tmp/regtest/ocr.pdf" })
        {
            if (!File.Exists(f)) continue;
            Show(f);
            Console.WriteLine(PDFUtil.CompressPdfFile(f, f + ".small.pdf"));
            if (File.Exists(f + ".small.pdf")) Show(f + ".small.pdf");
        }
    }
}
