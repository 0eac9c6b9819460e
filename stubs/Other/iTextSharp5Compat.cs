// Compatibility for iTextSharp 5 names the program uses, over the real package iTextSharp.LGPLv2.Core 3.8.1 (an iText
// 4.1.6 port): PdfCopy.AddDocument, PdfConcatenate and parser.PdfTextExtractor, each doing its work through the package.
// The program names the BaseColor and PdfName constants as the package spells them (BaseColor.Blue, PdfName.Tu); the
// package has no PdfReader.unethicalreading: it stamps or copies a PDF that has an owner password only when opened with it.
using System.Collections.Generic;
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
    /// <summary>Text of a page: the operands of the Tj, TJ, ' and " operators (no font CMap decoding), one line for each
    /// text line or text object, without empty lines.</summary>
    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            var parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(pageNumber)));
            var operands = new List<PdfObject>();
            var sb = new System.Text.StringBuilder();
            while (parser.Parse(operands).Count > 0)
            {
                string op = operands[operands.Count - 1].ToString();
                if ((op == "Tj" || op == "'" || op == "\"") && operands[operands.Count - 2] is PdfString s) sb.Append(s.ToUnicodeString());
                else if (op == "TJ" && operands[0] is PdfArray a) { foreach (var o in a.ArrayList) if (o is PdfString t) sb.Append(t.ToUnicodeString()); }
                else if ((op == "T*" || op == "Td" || op == "TD" || op == "ET") && sb.Length > 0 && sb[sb.Length - 1] != '\n') sb.Append('\n');
            }
            return sb.ToString().TrimEnd('\n');
        }
    }
}
