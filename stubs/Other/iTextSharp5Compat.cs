// Compatibility for iTextSharp 5 names the program uses, over the real package iTextSharp.LGPLv2.Core 3.8.1 (an iText
// 4.1.6 port): PdfCopy.AddDocument, PdfConcatenate and parser.PdfTextExtractor, each doing its work through the package
// (the text through the package PdfPig 0.1.16).
// The program names the BaseColor and PdfName constants as the package spells them (BaseColor.Blue, PdfName.Tu); the
// package has no PdfReader.unethicalreading: it stamps or copies a PDF that has an owner password only when opened with it.
using System.IO;

namespace iTextSharp.text.pdf
{
    public static class ITextSharp5Compat
    {
        public static void AddDocument(this PdfCopy copy, PdfReader reader)
        {
            for (int i = 1; i <= reader.NumberOfPages; i++) copy.AddPage(copy.GetImportedPage(reader, i));
            copy.FreeReader(reader);
        }
    }

    /// <summary>iText 5 PdfConcatenate(Stream) / AddPages(PdfReader) / Close() over PdfCopy.</summary>
    public class PdfConcatenate
    {
        private readonly iTextSharp.text.Document doc = new iTextSharp.text.Document();
        private readonly PdfCopy copy;

        public PdfConcatenate(Stream os)
        {
            copy = new PdfCopy(doc, os);
            doc.Open();
        }

        public int AddPages(PdfReader reader)
        {
            int n = reader.NumberOfPages;
            for (int i = 1; i <= n; i++) copy.AddPage(copy.GetImportedPage(reader, i));
            copy.FreeReader(reader);
            return n;
        }

        public void Close()
        {
            doc.Close();
        }
    }
}

namespace iTextSharp.text.pdf.parser
{
    /// <summary>Text of a page, read by the package PdfPig from the reader's file (fonts decoded through their ToUnicode
    /// maps), one line for each text line. The file is read and opened once for a reader, whose pages the callers read in turn.</summary>
    public static class PdfTextExtractor
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<PdfReader, UglyToad.PdfPig.PdfDocument> s_Documents =
            new System.Runtime.CompilerServices.ConditionalWeakTable<PdfReader, UglyToad.PdfPig.PdfDocument>();

        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            var document = s_Documents.GetValue(reader, r =>
            {
                var file = r.SafeFile;
                var bytes = new byte[file.Length];
                file.ReOpen();
                file.ReadFully(bytes);
                file.Close();
                return UglyToad.PdfPig.PdfDocument.Open(bytes);
            });
            return UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor.ContentOrderTextExtractor.GetText(document.GetPage(pageNumber));
        }
    }
}
