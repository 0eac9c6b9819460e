/*
 * Writes each DataTable of a DataSet to its own sheet in a new workbook, driving Excel through COM
 * interop, then saves the file and quits Excel. Both methods put column names in bold on row 1 and
 * the data from row 2. The cell-by-cell method sets each cell separately. The range method builds
 * one two-dimensional array and assigns it in a single write.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

namespace GarreNia
{
    class ExcelOldHelper
    {
        /// <summary>
        /// Export DataSet to Excel
        /// </summary>
        /// <param name="dataSet">Source DataSet</param>
        /// <param name="outputPath">Path to result file name</param>
        public static void ExportToExcelCellByCell(DataSet dataSet, string outputPath)
        {
            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook excelWorkBook = excelApp.Workbooks.Add();

            int sheetCounter = 0;

            foreach (DataTable table in dataSet.Tables)
            {
                // The new sheet is inserted before sheet number ++sheetCounter. The first table
                // goes before sheet 1. Its sheet then sits at index 1, so the second table goes
                // before sheet 2, after it. Tables therefore keep their order, ahead of the
                // workbook's starting sheets.
                Excel.Worksheet excelWorkSheet =
                    (Excel.Worksheet)excelWorkBook.Sheets.Add(excelWorkBook.Sheets[++sheetCounter], Type.Missing, 1,
                                                              Excel.XlSheetType.xlWorksheet);
                excelWorkSheet.Name = table.TableName;

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    excelWorkSheet.Cells[1, i + 1] = table.Columns[i].ColumnName;
                }

                ((Excel.Range)excelWorkSheet.Rows[1, Type.Missing]).Font.Bold = true;

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    for (int j = 0; j < table.Rows.Count; j++)
                    {
                        // Values are written column by column, with row j of the table landing on
                        // sheet row j + 2.
                        excelWorkSheet.Cells[j + 2, i + 1] = table.Rows[j].ItemArray[i];
                    }
                }
            }

            excelWorkBook.SaveAs(outputPath, Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                 Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            excelWorkBook.Close(true, Type.Missing, Type.Missing);
            excelWorkBook = null;
            excelApp.Quit();
            excelApp = null;

            // The references are set to null and then collected and finalized, so that the COM
            // wrappers are released after Quit.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Export DataSet to Excel
        /// </summary>
        /// <param name="dataSet">Source DataSet</param>
        /// <param name="outputPath">Path to result file name</param>
        public static void ExportToExcelRangeByRange(DataSet dataSet, string outputPath)
        {
            Excel.Application excelApp = new Excel.Application();
            
            Excel.Workbook excelWorkBook = excelApp.Workbooks.Add();

            int sheetCounter = 0;

            foreach (DataTable table in dataSet.Tables)
            {
                Excel.Worksheet excelWorkSheet =
                    (Excel.Worksheet)excelWorkBook.Sheets.Add(excelWorkBook.Sheets[++sheetCounter], Type.Missing, 1,
                                                              Excel.XlSheetType.xlWorksheet);
                excelWorkSheet.Name = table.TableName;

                // Row 0 of the array holds the headers, and table row j is stored at array row j +
                // 1.
                object[,] values = new object[table.Rows.Count + 1, table.Columns.Count];

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    values[0, i] = table.Columns[i].ColumnName;
                }

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    for (int j = 0; j < table.Rows.Count; j++)
                    {
                        values[j + 1, i] = table.Rows[j].ItemArray[i];
                    }
                }

                string cellRange = string.Empty;

                string alphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                int charLen = alphabets.Length;
                if (table.Columns.Count > charLen)
                {
                    // This builds a one- or two-letter column name for the last column. With 28
                    // columns, (27 / 26) - 1 = 0 gives "A" and 27 % 26 = 1 gives "B", so the name
                    // is "AB". With 3 rows the range becomes "A1:AB4".
                    cellRange = alphabets.Substring((table.Columns.Count - 1) / charLen - 1, 1);
                }
                cellRange += alphabets.Substring((table.Columns.Count - 1) % charLen, 1);

                string excelRange = string.Format("A1:{0}{1}", cellRange, (table.Rows.Count + 1));
                // Assigning the whole array to Value2 sets every cell in the range in one call,
                // instead of one call per cell.
                excelWorkSheet.Range[excelRange, Type.Missing].Value2 = values;

                ((Excel.Range)excelWorkSheet.Rows[1, Type.Missing]).Font.Bold = true;
            }

            excelWorkBook.SaveAs(outputPath, Excel.XlFileFormat.xlWorkbookNormal, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                 Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            excelWorkBook.Close(true, Type.Missing, Type.Missing);
            excelWorkBook = null;
            excelApp.Quit();
            excelApp = null;

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }
}
