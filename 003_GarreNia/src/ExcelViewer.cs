/*
 * Shows a workbook file as tabs, one per worksheet in workbook order, each holding a read-only
 * grid of the cells' display text. OpenFile reads the file once through EPPlus, copies each cell's
 * text into string rows and then disposes the package, so the grids keep no link to the file.
 * Calling it again replaces the tabs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;

namespace ExcelViewer
{
    /// <summary>
    /// Read-only view of a workbook: one tab per worksheet with its cells in a grid.
    /// </summary>
    public partial class ExcelViewer : UserControl
    {
        public ExcelViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The workbook file shown; empty until OpenFile.
        /// </summary>
        public string FileName { get; private set; }

        public void OpenFile(string filePath)
        {
            tabControlSheets.TabPages.Clear();
            FileName = filePath;
            // FileShare.ReadWrite lets the file be read while another process still holds it open
            // for writing.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (ExcelPackage package = new ExcelPackage(stream))
            {
                foreach (ExcelWorksheet sheet in package.Workbook.Worksheets)
                {
                    DataGridView grid = new DataGridView();
                    grid.Dock = DockStyle.Fill;
                    grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    grid.RowHeadersWidth = 50;
                    // A sheet with no cells has no Dimension; it still gets a tab, with an empty
                    // grid.
                    if (sheet.Dimension != null)
                    {
                        // The grid always starts at A1, not at the used range's start, so headers
                        // match sheet addresses: a used range B3:D5 gives 5 rows and columns A to
                        // D, with rows 1 and 2 and column A blank.
                        int lastRow = sheet.Dimension.End.Row;
                        int lastCol = sheet.Dimension.End.Column;
                        for (int c = 1; c <= lastCol; c++)
                        {
                            grid.Columns.Add("C" + c, ExcelCellAddress.GetColumnLetter(c));
                            grid.Columns[c - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        for (int r = 1; r <= lastRow; r++)
                        {
                            string[] values = new string[lastCol];
                            for (int c = 1; c <= lastCol; c++)
                                values[c - 1] = sheet.Cells[r, c].Text;
                            grid.Rows.Add(values);
                            grid.Rows[r - 1].HeaderCell.Value = r.ToString();
                        }
                    }
                    TabPage page = new TabPage(sheet.Name);
                    page.Controls.Add(grid);
                    tabControlSheets.TabPages.Add(page);
                }
            }
        }
    }
}
