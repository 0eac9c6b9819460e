// Compatibility for iTextSharp 5 names the program uses, over the real package iTextSharp.LGPLv2.Core 3.8.1 (an iText
// 4.1.6 port): the upper-case BaseColor and PdfName constants, PdfReader.unethicalreading, PdfCopy.AddDocument,
// PdfConcatenate and parser.PdfTextExtractor, each doing its work through the package. Uses C# 14 extension members.
using System.Collections.Generic;
using System.IO;

namespace iTextSharp.text.pdf
{
    public static class ITextSharp5Compat
    {
        extension(iTextSharp.text.BaseColor)
        {
            public static iTextSharp.text.BaseColor BLUE => iTextSharp.text.BaseColor.Blue;
            public static iTextSharp.text.BaseColor RED => iTextSharp.text.BaseColor.Red;
            public static iTextSharp.text.BaseColor GREEN => iTextSharp.text.BaseColor.Green;
            public static iTextSharp.text.BaseColor YELLOW => iTextSharp.text.BaseColor.Yellow;
            public static iTextSharp.text.BaseColor GRAY => iTextSharp.text.BaseColor.Gray;
            public static iTextSharp.text.BaseColor PINK => iTextSharp.text.BaseColor.Pink;
            public static iTextSharp.text.BaseColor WHITE => iTextSharp.text.BaseColor.White;
            public static iTextSharp.text.BaseColor ORANGE => iTextSharp.text.BaseColor.Orange;
            public static iTextSharp.text.BaseColor BLACK => iTextSharp.text.BaseColor.Black;
            public static iTextSharp.text.BaseColor DARK_GRAY => iTextSharp.text.BaseColor.DarkGray;
        }

        extension(PdfName)
        {
            public static PdfName TU => PdfName.Tu;
            public static PdfName AP => PdfName.Ap;
            public static PdfName MAXLEN => PdfName.Maxlen;
            public static PdfName RECT => PdfName.Rect;
            public static PdfName AA => PdfName.Aa;
            public static PdfName JS => PdfName.Js;
            public static PdfName JAVASCRIPT => PdfName.Javascript;
            public static PdfName DV => PdfName.Dv;
        }

        extension(PdfReader)
        {
            // 4.1.6 never enforces owner-password permissions, so reading is always allowed.
            public static bool unethicalreading { get { return true; } set { } }
        }

        extension(PdfCopy copy)
        {
            public void AddDocument(PdfReader reader)
            {
                for (int i = 1; i <= reader.NumberOfPages; i++) copy.AddPage(copy.GetImportedPage(reader, i));
                copy.FreeReader(reader);
            }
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
