// Replacement for the data-entry grid library's export, print and layout-persistence features, as part 003
// calls them (ExportToPDF, ExportTo, PrintInfo.PrintPreview, SaveLayout/LoadLayout). Exports write the
// visible columns with their displayed text: .xlsx through EPPlus, .pdf through iTextSharp, .csv and
// .html as text. The layout is an XML list of columns (field, caption, order, width, visibility, ...).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Xml;

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>
    /// Exports write only each visible column's caption and displayed text. Unlike the library's
    /// exports, the grid's cell styles, colors and images are not carried into the file.
    /// </summary>
    internal static class GridExporter
    {
        internal static List<C1DisplayColumn> VisibleColumns(C1TrueDBGrid grid)
        {
            List<C1DisplayColumn> list = new List<C1DisplayColumn>();
            foreach (C1DisplayColumn dc in grid.FocusedSplit.DisplayColumns) if (dc.Visible) list.Add(dc);
            return list;
        }

        internal static void ToFile(C1TrueDBGrid grid, string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (ext == ".xlsx") ToXlsx(grid, fileName);
            else if (ext == ".pdf") ToPdf(grid, fileName);
            else if (ext == ".htm" || ext == ".html") ToHtml(grid, fileName);
            else ToCsv(grid, fileName);
        }

        internal static void ToXlsx(C1TrueDBGrid grid, string fileName)
        {
            List<C1DisplayColumn> cols = VisibleColumns(grid);
            if (File.Exists(fileName)) File.Delete(fileName);
            using (OfficeOpenXml.ExcelPackage p = new OfficeOpenXml.ExcelPackage(new FileInfo(fileName)))
            {
                OfficeOpenXml.ExcelWorksheet ws = p.Workbook.Worksheets.Add(string.IsNullOrEmpty(grid.Name) ? "Sheet1" : grid.Name);
                for (int c = 0; c < cols.Count; c++)
                {
                    ws.Cells[1, c + 1].Value = cols[c].DataColumn.Caption;
                    ws.Cells[1, c + 1].Style.Font.Bold = true;
                }
                for (int r = 0; r < grid.RowCount; r++)
                    for (int c = 0; c < cols.Count; c++)
                    {
                        C1DataColumn dcol = cols[c].DataColumn;
                        object v = dcol.CellValue(r);
                        bool translated = dcol.ValueItems.Translate || (dcol.DropDown != null && dcol.DropDown.ValueTranslate);
                        if (v == DBNull.Value) v = null;
                        else if (translated || !(v is IConvertible)) v = dcol.CellText(r);
                        ws.Cells[r + 2, c + 1].Value = v;
                        if (v is DateTime) ws.Cells[r + 2, c + 1].Style.Numberformat.Format = "yyyy-mm-dd";
                    }
                if (grid.ColumnFooters)
                    for (int c = 0; c < cols.Count; c++) ws.Cells[grid.RowCount + 2, c + 1].Value = cols[c].DataColumn.FooterText;
                p.Save();
            }
        }

        internal static void ToPdf(C1TrueDBGrid grid, string fileName)
        {
            List<C1DisplayColumn> cols = VisibleColumns(grid);
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate(), 20, 20, 20, 20);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                iTextSharp.text.Font f = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA, 8);
                iTextSharp.text.Font fb = iTextSharp.text.FontFactory.GetFont(iTextSharp.text.FontFactory.HELVETICA_BOLD, 8);
                if (!string.IsNullOrEmpty(grid.Caption)) doc.Add(new iTextSharp.text.Paragraph(grid.Caption, fb));
                iTextSharp.text.pdf.PdfPTable t = new iTextSharp.text.pdf.PdfPTable(Math.Max(1, cols.Count));
                t.WidthPercentage = 100;
                t.HeaderRows = 1;
                foreach (C1DisplayColumn dc in cols) t.AddCell(new iTextSharp.text.Phrase(dc.DataColumn.Caption, fb));
                if (cols.Count == 0) t.AddCell("");
                for (int r = 0; r < grid.RowCount; r++)
                    foreach (C1DisplayColumn dc in cols) t.AddCell(new iTextSharp.text.Phrase(dc.DataColumn.CellText(r), f));
                if (grid.ColumnFooters)
                    foreach (C1DisplayColumn dc in cols) t.AddCell(new iTextSharp.text.Phrase(dc.DataColumn.FooterText, fb));
                doc.Add(t);
                doc.Close();
            }
        }

        internal static void ToCsv(C1TrueDBGrid grid, string fileName)
        {
            List<C1DisplayColumn> cols = VisibleColumns(grid);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join(",", cols.ConvertAll(dc => Csv(dc.DataColumn.Caption)).ToArray()));
            for (int r = 0; r < grid.RowCount; r++)
            {
                int row = r;
                sb.AppendLine(string.Join(",", cols.ConvertAll(dc => Csv(dc.DataColumn.CellText(row))).ToArray()));
            }
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        private static string Csv(string s)
        {
            s = s ?? "";
            return s.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }

        internal static void ToHtml(C1TrueDBGrid grid, string fileName)
        {
            List<C1DisplayColumn> cols = VisibleColumns(grid);
            StringBuilder sb = new StringBuilder("<html><body><table border=\"1\"><tr>");
            foreach (C1DisplayColumn dc in cols) sb.Append("<th>").Append(System.Net.WebUtility.HtmlEncode(dc.DataColumn.Caption)).Append("</th>");
            sb.Append("</tr>");
            for (int r = 0; r < grid.RowCount; r++)
            {
                sb.Append("<tr>");
                foreach (C1DisplayColumn dc in cols) sb.Append("<td>").Append(System.Net.WebUtility.HtmlEncode(dc.DataColumn.CellText(r))).Append("</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table></body></html>");
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }
    }

    /// <summary>Prints the visible columns of a grid as a ruled table, page after page.</summary>
    internal static class GridPrinter
    {
        internal static PrintDocument CreateDocument(C1TrueDBGrid grid, PrintInfo info)
        {
            PrintDocument doc = new PrintDocument();
            if (info.PageSettings != null) doc.DefaultPageSettings = info.PageSettings;
            int next = 0;
            doc.BeginPrint += delegate { next = 0; };
            doc.PrintPage += delegate (object s, PrintPageEventArgs e)
            {
                List<C1DisplayColumn> cols = GridExporter.VisibleColumns(grid);
                Rectangle m = e.MarginBounds;
                float total = 0;
                foreach (C1DisplayColumn dc in cols) total += dc.Width;
                float scale = total > m.Width ? m.Width / total : 1f;
                Font font = grid.Font;
                int lh = font.Height + 4;
                int y = m.Top;
                if (!string.IsNullOrEmpty(grid.Caption)) { e.Graphics.DrawString(grid.Caption, font, Brushes.Black, m.Left, y); y += lh; }
                if (next == 0 || info.RepeatColumnHeaders) y = Line(e.Graphics, cols, scale, m.Left, y, lh, font, dc => dc.DataColumn.Caption, info);
                while (next < grid.RowCount && y + lh <= m.Bottom)
                {
                    int r = next++;
                    y = Line(e.Graphics, cols, scale, m.Left, y, lh, font, dc => dc.DataColumn.CellText(r), info);
                }
                e.HasMorePages = next < grid.RowCount;
            };
            return doc;
        }

        private static int Line(Graphics g, List<C1DisplayColumn> cols, float scale, int x, int y, int lh, Font font, Func<C1DisplayColumn, string> text, PrintInfo info)
        {
            float fx = x;
            foreach (C1DisplayColumn dc in cols)
            {
                RectangleF r = new RectangleF(fx, y, dc.Width * scale, lh);
                g.DrawString(text(dc), font, Brushes.Black, r);
                if (info.GridLines != PrintInfo.GridLinesEnum.None) g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                fx += r.Width;
            }
            return y + lh;
        }
    }

    /// <summary>Grid layout as XML: the order of the display columns and each column's settings.</summary>
    internal static class GridLayout
    {
        /// <summary>
        /// Only the row height, the normal font size and the column settings of the focused split
        /// are stored. The library's saved layout also holds its styles and splits, so those are
        /// not restored by Load.
        /// </summary>
        internal static void Save(C1TrueDBGrid grid, Stream stream)
        {
            XmlWriterSettings s = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(stream, s))
            {
                w.WriteStartElement("GridLayout");
                w.WriteAttributeString("RowHeight", grid.RowHeight.ToString());
                w.WriteAttributeString("FontSize", grid.Styles["Normal"].Font.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
                foreach (C1DisplayColumn dc in grid.FocusedSplit.DisplayColumns)
                {
                    C1DataColumn c = dc.DataColumn;
                    w.WriteStartElement("Column");
                    w.WriteAttributeString("DataField", c.DataField);
                    w.WriteAttributeString("Caption", c.Caption);
                    w.WriteAttributeString("Width", dc.Width.ToString());
                    w.WriteAttributeString("Visible", dc.Visible.ToString());
                    w.WriteAttributeString("Locked", dc.Locked.ToString());
                    w.WriteAttributeString("Frozen", dc.Frozen.ToString());
                    w.WriteAttributeString("NumberFormat", c.NumberFormat);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        internal static void Load(C1TrueDBGrid grid, Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            XmlElement root = doc.DocumentElement;
            int rh;
            if (int.TryParse(root.GetAttribute("RowHeight"), out rh)) grid.RowHeight = rh;
            float fs;
            if (float.TryParse(root.GetAttribute("FontSize"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fs) && fs > 0)
                grid.Styles["Normal"].Font = new Font(grid.Styles["Normal"].Font.FontFamily, fs);
            int pos = 0;
            foreach (XmlElement e in root.GetElementsByTagName("Column"))
            {
                string field = e.GetAttribute("DataField");
                C1DataColumn c = grid.Columns.Find(field.Length > 0 ? field : e.GetAttribute("Caption"));
                if (c == null) continue;
                C1DisplayColumn dc = c.m_Display;
                C1DisplayColumnCollection dcs = grid.FocusedSplit.DisplayColumns;
                int at = dcs.IndexOf(dc);
                if (at >= 0 && at != pos) { dcs.RemoveInternal(dc); dcs.Insert(pos, dc); }
                pos++;
                c.Caption = e.GetAttribute("Caption");
                int w;
                if (int.TryParse(e.GetAttribute("Width"), out w)) dc.Width = w;
                dc.Visible = e.GetAttribute("Visible") != "False";
                dc.Locked = e.GetAttribute("Locked") == "True";
                dc.Frozen = e.GetAttribute("Frozen") == "True";
                c.NumberFormat = e.GetAttribute("NumberFormat");
            }
        }
    }
}
