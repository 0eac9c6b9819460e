// Stand-in for Excel reached through COM (Microsoft.Office.Interop.Excel), which Mono cannot host: a COM-less
// "Excel.Application" ([ProgId], so CreateObject/GetTypeFromProgID find it) whose workbooks are held by EPPlus.
// Cells, ranges, sheets, Save/SaveAs (always xlsx content) work; PDF export hands on to `libreoffice --headless`
// where it is installed; VBA macros cannot run and say so.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlSheetType { xlWorksheet = -4167 }
    public enum XlFixedFormatType { xlTypePDF = 0 }

    [ComVisible(true)]
    [ProgId("Excel.Application")]
    public class Application
    {
        public Application() { Workbooks = new Workbooks(); }
        public Workbooks Workbooks { get; private set; }
        /// <summary>
        /// Visible, ScreenUpdating and DisplayAlerts are only stored and change nothing here. Excel
        /// uses them to show its window, hold back redrawing and suppress alert dialogs.
        /// </summary>
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }
        public bool DisplayAlerts { get; set; }

        public object Run(object Macro, object Arg1 = null, object Arg2 = null, object Arg3 = null, object Arg4 = null, object Arg5 = null,
            object Arg6 = null, object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null,
            object Arg12 = null, object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null,
            object Arg18 = null, object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null,
            object Arg24 = null, object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null,
            object Arg30 = null)
        {
            // Excel runs the named VBA macro with up to thirty arguments; this stub always throws.
            throw new NotSupportedException("Macro " + Macro + " cannot run: there is no Excel (VBA) host here.");
        }

        public void Quit()
        {
            // Closes every open workbook without saving. Unlike Excel's Quit, there is no
            // application process to end.
            foreach (Workbook w in Workbooks.Open_.ToArray()) w.Close(false);
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Open_ = new List<Workbook>();

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null,
            object CorruptLoad = null)
        {
            if (!File.Exists(Filename)) throw new FileNotFoundException("Workbook not found: " + Filename, Filename);
            return new Workbook(this, new ExcelPackage(new FileInfo(Filename)), Filename);
        }

        public Workbook Add(object Template = null)
        {
            ExcelPackage package = new ExcelPackage();
            package.Workbook.Worksheets.Add("Sheet1");
            return new Workbook(this, package, null);
        }
    }

    public class Workbook
    {
        internal readonly ExcelPackage Package;
        private readonly Workbooks m_Owner;
        private string m_Path;

        internal Workbook(Workbooks owner, ExcelPackage package, string path)
        {
            m_Owner = owner;
            Package = package;
            m_Path = path;
            Sheets = new Sheets(this);
            owner.Open_.Add(this);
        }

        public Sheets Sheets { get; private set; }

        public void Save()
        {
            if (m_Path == null) throw new InvalidOperationException("The workbook has no file name yet: use SaveAs.");
            Package.SaveAs(new FileInfo(m_Path));
        }

        public void SaveAs(object Filename, object FileFormat = null, object Password = null, object WriteResPassword = null,
            object ReadOnlyRecommended = null, object CreateBackup = null, object AccessMode = null, object ConflictResolution = null,
            object AddToMru = null, object TextCodepage = null, object TextVisualLayout = null, object Local = null)
        {
            // FileFormat, Password and the other options are ignored, so the file always gets xlsx
            // content. Excel writes the format asked for.
            m_Path = Convert.ToString(Filename);
            Package.SaveAs(new FileInfo(m_Path));
        }

        /// <summary>PDF through LibreOffice (headless), from a saved copy of the workbook.</summary>
        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename = null, object Quality = null, object IncludeDocProperties = null,
            object IgnorePrintAreas = null, object From = null, object To = null, object OpenAfterPublish = null, object FixedFormatExtClassPtr = null)
        {
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            string xlsx = Path.Combine(temp, Path.GetFileNameWithoutExtension(Convert.ToString(Filename)) + ".xlsx");
            Package.SaveAs(new FileInfo(xlsx));
            OfficeConverter.ToPdf(xlsx, Convert.ToString(Filename));
        }

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (!m_Owner.Open_.Remove(this)) return;
            // An omitted SaveChanges discards changes without asking. Excel asks the user when the
            // workbook has unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (Filename is string) m_Path = (string)Filename;
                if (m_Path != null) Package.SaveAs(new FileInfo(m_Path));
            }
            Package.Dispose();
        }
    }

    public class Sheets
    {
        private readonly Workbook m_Book;
        internal Sheets(Workbook book) { m_Book = book; }

        /// <summary>A sheet by 1-based position or by name.</summary>
        public object this[object Index]
        {
            get
            {
                ExcelWorksheet ws = Index is string ? m_Book.Package.Workbook.Worksheets[(string)Index] : m_Book.Package.Workbook.Worksheets[Convert.ToInt32(Index)];
                if (ws == null) throw new ArgumentException("No sheet " + Index + ".");
                return new Worksheet(ws);
            }
        }

        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            var sheets = m_Book.Package.Workbook.Worksheets;
            // Count and Type are ignored and one sheet is always added, placed last when neither
            // Before nor After is given. Excel adds Count sheets before the active sheet.
            string name = "Sheet" + (sheets.Count + 1);
            for (int i = sheets.Count + 1; sheets[name] != null; i++) name = "Sheet" + i;
            ExcelWorksheet ws = sheets.Add(name);
            if (Before is Worksheet) sheets.MoveBefore(ws.Name, ((Worksheet)Before).Sheet.Name);
            else if (After is Worksheet) sheets.MoveAfter(ws.Name, ((Worksheet)After).Sheet.Name);
            return new Worksheet(ws);
        }
    }

    public class Worksheet
    {
        internal readonly ExcelWorksheet Sheet;
        internal Worksheet(ExcelWorksheet sheet) { Sheet = sheet; }

        public string Name { get { return Sheet.Name; } set { Sheet.Name = value; } }

        /// <summary>All cells; Cells[row, column] is one cell, and assigning to it sets its value.</summary>
        public Range Cells { get { return new Range(Sheet, 1, 1, ExcelPackage.MaxRows, ExcelPackage.MaxColumns); } }

        public Range UsedRange
        {
            get
            {
                var d = Sheet.Dimension;
                return d == null ? new Range(Sheet, 1, 1, 1, 1) : new Range(Sheet, d.Start.Row, d.Start.Column, d.End.Row, d.End.Column);
            }
        }

        public RangeIndexer Range { get { return new RangeIndexer(Sheet); } }
        public RowsIndexer Rows { get { return new RowsIndexer(Sheet); } }
    }

    public class RangeIndexer
    {
        private readonly ExcelWorksheet m_Sheet;
        internal RangeIndexer(ExcelWorksheet sheet) { m_Sheet = sheet; }

        public Range this[object Cell1, object Cell2 = null]
        {
            get
            {
                // Cell2 is ignored, so the range is Cell1's address alone. Excel spans from Cell1
                // to Cell2.
                var a = new ExcelAddressBase(Convert.ToString(Cell1));
                return new Range(m_Sheet, a.Start.Row, a.Start.Column, a.End.Row, a.End.Column);
            }
        }
    }

    public class RowsIndexer
    {
        private readonly ExcelWorksheet m_Sheet;
        internal RowsIndexer(ExcelWorksheet sheet) { m_Sheet = sheet; }

        public object this[object RowIndex, object ColumnIndex = null]
        {
            get { int r = Convert.ToInt32(RowIndex); return new Range(m_Sheet, r, 1, r, ExcelPackage.MaxColumns); }
        }
    }

    public class Range
    {
        private readonly ExcelWorksheet m_Sheet;
        private readonly int m_Row, m_Col, m_Row2, m_Col2;
        private readonly char m_Counts;   // 'c' cells, 'r' rows, 'k' columns

        internal Range(ExcelWorksheet sheet, int row, int col, int row2, int col2, char counts = 'c')
        {
            m_Sheet = sheet; m_Row = row; m_Col = col; m_Row2 = row2; m_Col2 = col2; m_Counts = counts;
        }

        private ExcelRange Block { get { return m_Sheet.Cells[m_Row, m_Col, m_Row2, m_Col2]; } }

        /// <summary>One cell by 1-based row and column relative to this range; setting it sets the cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { int r = m_Row + Convert.ToInt32(RowIndex) - 1, c = m_Col + Convert.ToInt32(ColumnIndex) - 1; return new Range(m_Sheet, r, c, r, c); }
            set
            {
                int r = m_Row + Convert.ToInt32(RowIndex) - 1, c = m_Col + Convert.ToInt32(ColumnIndex) - 1;
                m_Sheet.Cells[r, c].Value = value is Range ? ((Range)value).Value2 : value;
            }
        }

        /// <summary>The value of the first cell; setting an object[,] fills the range from its top-left cell.</summary>
        public object Value2
        {
            // Always gives the top-left cell's value. Excel gives a two-dimensional array for a
            // range of more than one cell.
            get { return m_Sheet.Cells[m_Row, m_Col].Value; }
            set
            {
                object[,] values = value as object[,];
                if (values == null) { Block.Value = value; return; }
                // The array is written at its own size from the top-left cell, even past the
                // range's edge. Excel fills exactly the range's cells.
                for (int r = 0; r < values.GetLength(0); r++)
                    for (int c = 0; c < values.GetLength(1); c++)
                        m_Sheet.Cells[m_Row + r, m_Col + c].Value = values[r, c];
            }
        }

        public Range Cells { get { return this; } }
        public Range Columns { get { return new Range(m_Sheet, m_Row, m_Col, m_Row2, m_Col2, 'k'); } }
        public Range Rows { get { return new Range(m_Sheet, m_Row, m_Col, m_Row2, m_Col2, 'r'); } }

        public int Count
        {
            get
            {
                int rows = m_Row2 - m_Row + 1, cols = m_Col2 - m_Col + 1;
                return m_Counts == 'r' ? rows : m_Counts == 'k' ? cols : rows * cols;
            }
        }
        public Font Font { get { return new Font(Block); } }
    }

    public class Font
    {
        private readonly ExcelRange m_Cells;
        internal Font(ExcelRange cells) { m_Cells = cells; }
        public object Bold { get { return m_Cells.Style.Font.Bold; } set { m_Cells.Style.Font.Bold = Convert.ToBoolean(value); } }
    }

    /// <summary>Office file to PDF through LibreOffice, where it is installed.</summary>
    internal static class OfficeConverter
    {
        public static void ToPdf(string source, string pdfPath)
        {
            string outDir = Path.GetDirectoryName(Path.GetFullPath(pdfPath));
            ProcessStartInfo psi = new ProcessStartInfo("libreoffice", "--headless --convert-to pdf --outdir \"" + outDir + "\" \"" + source + "\"");
            psi.UseShellExecute = false;
            Process p;
            try { p = Process.Start(psi); }
            catch (Exception ex) { throw new NotSupportedException("Conversion to PDF needs LibreOffice (libreoffice --headless), which is not installed.", ex); }
            p.WaitForExit();
            string made = Path.Combine(outDir, Path.GetFileNameWithoutExtension(source) + ".pdf");
            if (p.ExitCode != 0 || !File.Exists(made)) throw new IOException("LibreOffice could not convert " + source + " to PDF.");
            if (!string.Equals(Path.GetFullPath(made), Path.GetFullPath(pdfPath))) { File.Delete(pdfPath); File.Move(made, pdfPath); }
        }
    }
}
