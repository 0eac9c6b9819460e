// Shared by the Crystal Reports and RDLC stand-ins (CrystalDecisions.cs, Microsoft.Reporting.WinForms.cs): there is no
// report renderer here, so a report is shown, exported and printed as the plain rows of the tables bound to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace StubsReportRows
{
    public static class ReportRows
    {
        /// <summary>The tables behind a data source: DataSet, DataTable, DataView, BindingSource or a list of objects.</summary>
        public static List<DataTable> Tables(string name, object source)
        {
            List<DataTable> list = new List<DataTable>();
            if (source is BindingSource) source = ((BindingSource)source).List;
            if (source is DataSet) foreach (DataTable t in ((DataSet)source).Tables) list.Add(t);
            else if (source is DataTable) list.Add((DataTable)source);
            else if (source is DataView) { DataTable t = ((DataView)source).ToTable(); if (!string.IsNullOrEmpty(name)) t.TableName = name; list.Add(t); }
            else if (source is IEnumerable)
            {
                DataTable t = new DataTable(string.IsNullOrEmpty(name) ? "Table" : name);
                foreach (object o in (IEnumerable)source)
                {
                    var props = o.GetType().GetProperties();
                    if (t.Columns.Count == 0) foreach (var p in props) t.Columns.Add(p.Name);
                    DataRow r = t.NewRow();
                    foreach (var p in props) r[p.Name] = p.GetValue(o, null) ?? DBNull.Value;
                    t.Rows.Add(r);
                }
                list.Add(t);
            }
            return list;
        }

        /// <summary>Plain text of a report: a heading, then each table's name, column names and rows, tab-separated.</summary>
        public static string Text(string heading, IEnumerable<DataTable> tables)
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(heading)) sb.AppendLine(heading);
            foreach (DataTable t in tables)
            {
                sb.AppendLine("[" + t.TableName + "]");
                string[] cells = new string[t.Columns.Count];
                for (int c = 0; c < cells.Length; c++) cells[c] = t.Columns[c].ColumnName;
                sb.AppendLine(string.Join("\t", cells));
                foreach (DataRow r in t.Rows)
                {
                    for (int c = 0; c < cells.Length; c++) cells[c] = r.RowState == DataRowState.Deleted ? "" : Convert.ToString(r[c]);
                    sb.AppendLine(string.Join("\t", cells));
                }
            }
            return sb.ToString();
        }

        public static void Export(string heading, IEnumerable<DataTable> tables, string fileName)
        {
            // The file always gets the same tab-separated text in UTF-8, whatever its name or the
            // format the caller chose, where Crystal Reports and ReportViewer write the chosen
            // format, such as PDF or Excel.
            File.WriteAllText(fileName, Text(heading, tables), Encoding.UTF8);
        }

        /// <summary>Prints the plain text on the named printer (or the default one); says so plainly when there is none.</summary>
        public static void Print(string heading, IEnumerable<DataTable> tables, string printerName, int copies)
        {
            PrintDocument doc = new PrintDocument();
            if (PrinterSettings.InstalledPrinters.Count == 0)
                throw new InvalidOperationException("No printer is installed" + (string.IsNullOrEmpty(printerName) ? "." : " (asked for " + printerName + ")."));
            if (!string.IsNullOrEmpty(printerName)) doc.PrinterSettings.PrinterName = printerName;
            if (!doc.PrinterSettings.IsValid)
                throw new InvalidOperationException("The printer " + doc.PrinterSettings.PrinterName + " is not installed.");
            if (copies > 0) doc.PrinterSettings.Copies = (short)copies;
            string[] lines = Text(heading, tables).Split('\n');
            int next = 0;
            Font font = new Font(FontFamily.GenericMonospace, 9f);
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                float y = e.MarginBounds.Top, h = font.GetHeight(e.Graphics);
                while (next < lines.Length && y + h <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[next++].TrimEnd('\r'), font, Brushes.Black, e.MarginBounds.Left, y);
                    y += h;
                }
                e.HasMorePages = next < lines.Length;
            };
            doc.Print();
        }

        /// <summary>The text drawn on one white page (letter size at 100 dpi, taller when needed), as TIFF.</summary>
        public static byte[] Picture(string text)
        {
            string[] lines = text.Split('\n');
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            using (Bitmap page = new Bitmap(850, Math.Max(1100, 100 + lines.Length * 16)))
            {
                page.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    for (int i = 0; i < lines.Length; i++) g.DrawString(lines[i].TrimEnd('\r'), font, Brushes.Black, 50, 50 + i * 16);
                }
                MemoryStream ms = new MemoryStream();
                page.Save(ms, System.Drawing.Imaging.ImageFormat.Tiff);
                return ms.ToArray();
            }
        }

        /// <summary>The viewer's content: a heading line and one grid page per bound table.</summary>
        public static void Show(Control host, string heading, IEnumerable<DataTable> tables)
        {
            host.SuspendLayout();
            host.Controls.Clear();
            TabControl pages = new TabControl();
            pages.Dock = DockStyle.Fill;
            foreach (DataTable t in tables)
            {
                System.Windows.Forms.TabPage page = new System.Windows.Forms.TabPage(t.TableName);
                DataGridView grid = new DataGridView();
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.DataSource = t;
                page.Controls.Add(grid);
                pages.TabPages.Add(page);
            }
            Label label = new Label();
            label.Dock = DockStyle.Top;
            label.AutoSize = false;
            label.Height = 40;
            label.Text = heading;
            host.Controls.Add(pages);
            host.Controls.Add(label);
            host.ResumeLayout();
        }
    }
}
