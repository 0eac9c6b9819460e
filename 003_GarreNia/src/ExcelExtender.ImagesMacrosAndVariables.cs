/*
 * Adds extension helpers for building reports from EPPlus workbooks. They place images in cells,
 * set column number formats from DataTable column types, run workbook macros through Excel COM
 * interop, look up values and column positions in Excel tables, and fill "@{...}" placeholders
 * from a DataSet or a report viewer. ecGetExcelTableColIndex is the shared column lookup behind
 * ecGetMatchingTable and ecMapDynamicColumn. ecSetTableSchema writes the static ExcelTableSchema
 * settings, so only one table's schema is in effect at a time. It resets every setting before
 * loading the new schema.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.DataValidation;
using OfficeOpenXml.Drawing;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;


namespace GarreNia
{
    public static partial class ExcelExtender
    {
        public static void ecAddImage(this ExcelWorksheet oSheet, int rowIndex, int colIndex, byte[] bytes, string imgName = null, ExcelShape xlShapePlaceHolder = null)
        {
            try
            {
                // Decodes the bytes into a bitmap and anchors it at the zero-based
                // rowIndex/colIndex cell. With no placeholder shape, the picture is sized to that
                // cell. With a placeholder, the shape's size and position are copied. Every
                // exception in the body, such as undecodable bytes, a non-Bitmap image or a failed
                // reflection lookup, lands in the empty catch, so the sheet simply gets no
                // picture.
                MemoryStream ms = new MemoryStream(bytes);
                Bitmap image = (Bitmap)Image.FromStream(ms);
                // A zero resolution is replaced with 96 DPI before the picture is added, so sizing
                // based on the image's resolution never works from zero.
                if (image.HorizontalResolution == 0) image.SetResolution(96, 96);
                // EPPlus Column and Row are 1-based, while picture anchors use 0-based indexes;
                // the +1 makes both refer to the same cell. For rowIndex 0 and colIndex 0, the
                // anchor is A1 and the size comes from column 1 and row 1.
                ExcelColumn xlColumn = oSheet.Column(colIndex + 1);
                ExcelRow xlRow = oSheet.Row(rowIndex + 1);
                if (image != null)
                {
                    if (xlShapePlaceHolder == null)
                    {
                        // The picture name comes from the row index. When that name is already
                        // taken on the sheet, a unique suffix is added.
                        string picName = rowIndex.ToString();
                        if (oSheet.Drawings[picName] != null) picName = picName + "_" + Guid.NewGuid().ToString("N");
                        ExcelPicture picture = oSheet.Drawings.AddPicture(picName, image);

                        picture.From.Column = colIndex;
                        picture.From.Row = rowIndex;
                        picture.To.Column = colIndex;
                        picture.To.Row = rowIndex;
                        // Column width (in character units) times 7 and row height (in points)
                        // times 1.3 give rough pixel sizes; for example, width 10 and height 15
                        // give 70 by 19 pixels after int truncation of 19.5.
                        picture.SetSize((int)(xlColumn.Width * 7.0), (int)(xlRow.Height * 1.3));
                        // Moves the top-left corner 2 pixels into the cell, converted by
                        // Pixel2MTU. This runs after SetSize, so the size set above stays as it
                        // is.
                        picture.From.ColumnOff = Pixel2MTU(2);
                        picture.From.RowOff = Pixel2MTU(2);
                    }
                    else
                    {
                        // Uses imgName exactly as given. Any exception AddPicture raises for the
                        // name is absorbed by the catch below.
                        ExcelPicture picture = oSheet.Drawings.AddPicture(imgName, image);
                        picture.From.Column = colIndex;
                        picture.From.Row = rowIndex;

                        // Reads the placeholder's private _width, _height, _top and _left fields
                        // by reflection. If a field is absent, GetField returns null and the
                        // GetValue call throws. The (int) casts below unbox, so each field must
                        // hold an int, or the cast throws; either failure ends in the empty catch.
                        var wdth = xlShapePlaceHolder.GetType().GetField("_width", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(xlShapePlaceHolder);
                        var hgt = xlShapePlaceHolder.GetType().GetField("_height", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(xlShapePlaceHolder);
                        var top = xlShapePlaceHolder.GetType().GetField("_top", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(xlShapePlaceHolder);
                        var lft = xlShapePlaceHolder.GetType().GetField("_left", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(xlShapePlaceHolder);

                        picture.SetSize((int)wdth, (int)hgt);
                        // SetPosition works from pixel offsets, and in EPPlus it recomputes the
                        // From anchor. The column and row assigned just above therefore end up
                        // replaced by the placeholder's top and left.
                        picture.SetPosition((int)top, (int)lft);
                    }
                }
            }
            catch
            {
            }
        }

        public static void ecAddImage(this ExcelWorksheet oSheet, int rowIndex, int colIndex, Bitmap image, string imgName)
        {
            // Same cell-sized placement as the byte-array overload without a placeholder, but with
            // no try/catch, so EPPlus exceptions reach the caller. A null image adds nothing.
            ExcelColumn xlColumn = oSheet.Column(colIndex + 1);
            ExcelRow xlRow = oSheet.Row(rowIndex + 1);
            ExcelPicture picture = null;
            if (image != null)
            {
                if (image.HorizontalResolution == 0) image.SetResolution(96, 96);
                string picName = rowIndex.ToString();
                // When a second picture is placed in row 5, it is named "5_" followed by 32 hex
                // digits from the GUID, so AddPicture never sees a repeated name.
                if (oSheet.Drawings[picName] != null) picName = picName + "_" + Guid.NewGuid().ToString("N");
                picture = oSheet.Drawings.AddPicture(picName, image);

                picture.From.Column = colIndex;
                picture.From.Row = rowIndex;
                picture.To.Column = colIndex;
                picture.To.Row = rowIndex;
                picture.SetSize((int)(xlColumn.Width * 7.0), (int)(xlRow.Height * 1.3));
                picture.From.ColumnOff = Pixel2MTU(2);
                picture.From.RowOff = Pixel2MTU(2);
            }

        }



        public static string ecConvertNegativeToParenthesis(this string numberString)
        {
            // Wraps a negative number in parentheses, for example "-1,234.50" becomes
            // "(1,234.50)". It only changes strings that parse below zero and start with a hyphen,
            // so "1234-" and positive values come back unchanged, and null returns null.
            if (numberString != null)
                if (numberString.ecToNumber<decimal>() < 0)
                    if (numberString.Substring(0, 1) == "-") numberString = numberString.Replace("-", "(") + ")";
            return numberString;
        }

        public static void ecFormatColumn(this ExcelWorksheet ws, DataTable dt, bool withSubTotal = true)
        {
            // For each sheet column whose row-1 header names a DataTable column, sets a number
            // format by that column's type and autofits it. Non-integer numeric columns that also
            // belong to the sheet's first table are collected so totals can be set on them
            // afterwards.
            string[] aryDoubleNumberWithSubTotal = new string[0];

            for (int xCol = 1; xCol <= ws.Dimension.End.Column; xCol++)
            {
                int index = -1;
                string colNameOnHeader = string.Empty;

                // Headers are read from row 1 only. An empty header leaves index at -1, so that
                // column keeps its format and is not autofitted.
                if (ws.Cells[1, xCol] != null && ws.Cells[1, xCol].Text.Length > 0)
                {
                    colNameOnHeader = ws.Cells[1, xCol].Text;
                    index = dt.ecGetColumnIndex(colNameOnHeader);
                }
                
                if (index >= 0)
                {
                    // Type checks run in this order: date, then numeric (integer gets "#,0", other
                    // numbers "#,0.00"), then TimeSpan. Columns of any other type get no format
                    // but are still autofitted.
                    if (DatasetExtender.ecGetColumnDataType(dt, colNameOnHeader).ecIsDataTypeDateType())
                        ws.Column(xCol).Style.Numberformat.Format = "mm/dd/yyyy";
                    else if (DatasetExtender.ecGetColumnDataType(dt, colNameOnHeader).ecIsDataTypeNumeric())
                    {
                        if (DatasetExtender.ecGetColumnDataType(dt, colNameOnHeader).ecIsDataTypeInteger())
                            ws.Column(xCol).Style.Numberformat.Format = "#,0";
                        else
                        {
                            ws.Column(xCol).Style.Numberformat.Format = "#,0.00";
                            // Only ws.Tables[0] is consulted, and the header is collected only
                            // when ecGetExcelTableColumnIndex returns more than zero.
                            if (ws.Tables.Count > 0)
                                if (ws.Tables[0].ecGetExcelTableColumnIndex(colNameOnHeader) > 0)
                                    aryDoubleNumberWithSubTotal = aryDoubleNumberWithSubTotal.ecAppendStringArray(new string[] { colNameOnHeader });
                        }
                    }
                    else if (DatasetExtender.ecGetColumnDataType(dt, colNameOnHeader).ecIsDataTypeTimeSpan())
                    {
                        ws.Column(xCol).Style.Numberformat.Format = "hh:mm AM/PM";
                    }
                    ws.Column(xCol).AutoFit();
                }
            }
            // Totals are applied only when withSubTotal is true and the sheet has a table. If no
            // column qualified, ecSetTableTotals gets an empty array.
            if (withSubTotal && ws.Tables.Count > 0)
            {
                int prim = 0;
                int endRow = 0;
                ws.Tables[0].ecGetExcelTableRange(out prim, out endRow);
                endRow++;
                ws.Tables[0].ecSetTableTotals(aryDoubleNumberWithSubTotal);
            }
        }

        public static void RunExcelMacro(string fileName, string macroName, bool excelVisible, params string[] macroParams)
        {
            // Create COM Object
            object oMissing = System.Reflection.Missing.Value;

            // Created before the try, so if Excel cannot be started the method throws before there
            // is anything to clean up.
            Excel.Application xlApp = new Excel.Application();
            Excel.Workbooks xlWorkbooks = null;
            Excel.Workbook xlWorkbook = null;
            try
            {
            xlApp.Visible = excelVisible;

            xlWorkbooks = xlApp.Workbooks;

            // Every optional Open argument is Missing, which leaves Excel's defaults for read-only
            // mode, passwords, format and so on.
            xlWorkbook = xlWorkbooks.Open(fileName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);


            // For example, macroParams {"a", "b"} becomes Run(macroName, "a", "b", Missing...),
            // with Missing in each remaining slot up to 30 arguments.
            if (macroParams != null && macroParams.Length == 1)
                xlApp.Run(macroName, macroParams[0], oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            else if (macroParams != null && macroParams.Length == 2)
                xlApp.Run(macroName, macroParams[0], macroParams[1], oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            else if (macroParams != null && macroParams.Length == 3)
                xlApp.Run(macroName, macroParams[0], macroParams[1], macroParams[2], oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            else if (macroParams != null && macroParams.Length == 4)
                xlApp.Run(macroName, macroParams[0], macroParams[1], macroParams[2], macroParams[3], oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            else if (macroParams != null && macroParams.Length == 5)
                xlApp.Run(macroName, macroParams[0], macroParams[1], macroParams[2], macroParams[3], macroParams[4], oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            else
                xlApp.Run(macroName, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing,
                                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            }
            finally
            {
            // Close the workbook
            try
            {
                // Cleanup releases objects from the inside out: workbook, then the Workbooks
                // collection, then Quit and the application itself. Releasing each
                // runtime-callable wrapper lets the Excel process end. The inner finally runs
                // GC.Collect even if Close or Quit throws; such an exception then replaces any
                // exception from the macro run.
                if (xlWorkbook != null)
                {
                    // Passing false for SaveChanges discards edits the macro made to the file,
                    // unless the macro saved the workbook itself.
                    xlWorkbook.Close(false, oMissing, oMissing);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkbook);
                    xlWorkbook = null;
                }

                if (xlWorkbooks != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkbooks);
                    xlWorkbooks = null;
                }

                xlApp.Quit();


                System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
                xlApp = null;

            }
            finally
            {
                GC.Collect();
            }
            }


        }

        public static void RunMacro(object oApp, object[] oRunArgs)
        {
            // Calls "Run" on any COM object through late binding, with oRunArgs as the full
            // argument list. For an Excel application, oRunArgs[0] would be the macro name,
            // followed by its arguments.
            oApp.GetType().InvokeMember("Run",
                                        BindingFlags.Default | BindingFlags.InvokeMethod,
                                        null,
                                        oApp,
                                        oRunArgs);
        }


        public static void ecDeleteMacro(this ExcelPackage xlPackage)
        {
            // Removes the package's VBA project, so the saved workbook carries no macros.
            xlPackage.Workbook.VbaProject.Remove();
        }
        /// <summary>
        /// Get Value of Excel Table. First Column as its primary which other column follows.
        /// </summary>
        /// <param name="primaryKeyVal"></param>
        /// <returns></returns>
        public static string ecGetTableValue(this ExcelTable xlTable, string primaryKeyVal)
        {
            // Treats the table as key/value pairs. It scans the table's first column for
            // primaryKeyVal, case-insensitively, and returns the text of the cell to its right.
            // For example, a row "Title | Sales Report" makes ecGetTableValue("TITLE") return
            // "Sales Report". The first match wins, and an empty string means no match.
            string result = string.Empty;
            ExcelWorksheet xlWorksheet = xlTable.WorkSheet;


            int startRow = 0;
            int endRow = 0;
            int colIdx = 0;
            xlTable.ecGetExcelTableRange(out startRow, out endRow);
            // Skips the header row so that a key equal to the header caption is not matched.
            if (xlTable.ShowHeader) startRow++;

            colIdx = xlTable.ecGetExcelTableStartingColumn();
            for (int i = startRow; i <= endRow; i++)
            {
                if (xlWorksheet.Cells[i, colIdx].Value != null && xlWorksheet.Cells[i, colIdx].Value.ToString().ToLower() == primaryKeyVal.ToLower())
                {
                    result = Convert.ToString(xlWorksheet.Cells[i, colIdx + 1].Value);
                    break;
                }
            }
            return result;
        }

        public static int ecGetExcelTableColIndex(this ExcelTable xlTable, string columnName)
        {
            // Returns the sheet column number of the named table column, or -1 if no name matches
            // (case-insensitive, first match). The number is the table's starting column plus the
            // column's position in the table. For example, if the range starts at "C3" and
            // ecConvertExcelColumnNameToColumnNumber maps "C" to 3, the third table column (i = 2)
            // gives 5.
            int result = -1;
            string endingIndex = string.Empty;
            string startingIndex = string.Empty;
            string startingAlpha = string.Empty;

            xlTable.ecGetExcelTableRange(out startingIndex, out endingIndex);

            startingAlpha = startingIndex.ecRemoveNumberFromStr();

            for (int i = 0; i < xlTable.Columns.Count; i++)
            {
                if (xlTable.Columns[i].Name.ToLower() == columnName.ToLower())
                {
                    result = startingAlpha.ecConvertExcelColumnNameToColumnNumber() + i;
                    break;
                }
            }

            return result;
        }

        public static ExcelTable ecGetMatchingTable(this ExcelPackage xlPackage, DataTable dt)
        {
            // Searches every table on every sheet and returns the one that contains the most
            // DataTable column names, using ecGetExcelTableColIndex for each name. A table must
            // match at least two names to be picked, and null is returned when none does. For
            // example, tables matching 1, 3 and 5 names yield the last one.
            ExcelTable xlTable = null;
            string[] columnTitles = new string[xlPackage.ecCountTables(null)];
            int columnCount = 0;
            int matchedColCount = 0;

            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable xlTableTemp in xlWorksheet.Tables)
                {
                    columnCount = 0;
                    for (int i = 0; i < dt.Columns.Count; i++)
                        if (xlTableTemp.ecGetExcelTableColIndex(dt.Columns[i].ColumnName) >= 0) columnCount++;
                    // The strict comparison means that on a tie, the table found first in sheet
                    // and table order is kept.
                    if (columnCount > 1 && columnCount > matchedColCount)
                    {
                        xlTable = xlTableTemp;
                        matchedColCount = columnCount;
                    }
                }
            }
            return xlTable;
        }

        /// <summary>
        /// Replace global variables in the worksheet. Global Variables must be initialized with @{}.
        /// </summary>
        /// <param name="xlPackage"></param>
        /// <param name="ds">DataSet</param>
        /// <param name="reportViewer">IReportViewer</param>
        /// <param name="exceptSheetName">string</param>
        public static void ecReplaceGlobalVariable(this ExcelPackage xlPackage, DataSet ds, IReportViewer reportViewer = null, string exceptSheetName = "")
        {
            // Skips any sheet whose name contains "mailmergeschema" in any case, and the sheet
            // named exceptSheetName (exact, case-sensitive match). A null or empty exceptSheetName
            // excludes nothing more. Each remaining sheet gets "@{}" replacement first and
            // ecReplaceExcelPlaceHolder second.
            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                if(xlWorksheet.Name.ToLower().IndexOf("mailmergeschema") < 0)
                    if (exceptSheetName == null || exceptSheetName.Length == 0 || xlWorksheet.Name != exceptSheetName)
                    {
                        xlWorksheet.ecReplaceGlobalVariable(ds, reportViewer);
                        xlWorksheet.ecReplaceExcelPlaceHolder(ds, reportViewer);
                    }

            }
        }


        /// <summary>
        /// Replace global variables in the worksheet. Global Variables must be initialized with @{}.
        /// </summary>
        public static void ecReplaceGlobalVariable(this ExcelWorksheet xlWorksheet, DataSet ds, IReportViewer reportViewer = null)
        {
            // Scans the used range cell by cell and rewrites each formula or value that contains
            // "@". Keys mentioning inputpanel, grid. or pagination. are resolved by the report
            // viewer, and all others by the DataSet. The whole scan sits in one empty catch, so
            // any exception stops it silently and leaves the cells processed so far changed. This
            // includes a sheet with no Dimension, or a viewer key when reportViewer is null.
            int cntRow = 0;
            int cntCol = 0;
            try
            {
                cntRow = xlWorksheet.Dimension.End.Row;
                cntCol = xlWorksheet.Dimension.End.Column;

                for (int row = 1; row <= cntRow; row++)
                {
                    for (int col = 1; col <= cntCol; col++)
                    {
                        if (xlWorksheet.Cells[row, col].Formula.Length > 0 ||
                            (xlWorksheet.Cells[row, col].Value != null && xlWorksheet.Cells[row, col].Value.ToString().Length > 0))
                        {
                            string success = "";
                            // When a cell has a formula, the formula text is what gets searched,
                            // so placeholders inside formulas are replaced in the formula itself
                            // rather than in its computed value.
                            if (xlWorksheet.Cells[row, col].Formula.Length > 0)
                                success = xlWorksheet.Cells[row, col].Formula;
                            else
                                success = xlWorksheet.Cells[row, col].Value.ToString();

                            if (success.IndexOf("@") >= 0)
                            {
                                success = success.ecReplaceGlobalVariables();
                                bool blnSuccess = true;
                                int cnt = 0;
                                int idx = 0;
                                // The count limit caps the work at 200 lookups per cell. Without
                                // it, a value that resolves to text containing the same "@{key}"
                                // would keep the loop running indefinitely.
                                while (success.ecSubstring(idx).IndexOf("@{") >= 0 && cnt < 200)
                                {
                                    cnt++;
                                    // Takes the text between the braces of the first "@{" found at
                                    // or after idx, as returned by ecSubstringInset.
                                    string key = success.ecSubstring(idx).ecSubstringInset('{', '}', false);
                                    string value = string.Empty;
                                    blnSuccess = false;
                                    if (key.ToLower().IndexOf("inputpanel") >= 0 || key.ToLower().IndexOf("grid.") >= 0 || key.ToLower().IndexOf("pagination.") >= 0)
                                    {
                                        // The viewer receives the whole "@{key}" expression, and
                                        // the lookup is always counted as successful.
                                        value = reportViewer.EvaluateExpression<string>("@{" + key + "}");
                                        blnSuccess = true;
                                    }
                                    else
                                        value = ds.ecGetValue<string>(key, out blnSuccess);

                                    if (blnSuccess)
                                    {
                                        // Replace swaps every occurrence of this placeholder in
                                        // the cell at once. idx stays where it is, so the next
                                        // search starts at the same point.
                                        success = success.Replace("@{" + key + "}", value);
                                    }
                                    else
                                        idx = idx + success.ecSubstring(idx).IndexOf("}") + 1;

                                }
                                // A formula is written back only if it changed. A rich-text cell
                                // loses its formatting and receives the plain replaced text. A
                                // plain value cell gets the new string.
                                if (xlWorksheet.Cells[row, col].Formula.Length > 0 && xlWorksheet.Cells[row, col].Formula != success)
                                    xlWorksheet.Cells[row, col].Formula = success;
                                else if (xlWorksheet.Cells[row, col].IsRichText)
                                {
                                    var temp = xlWorksheet.Cells[row, col].RichText.Text;
                                    xlWorksheet.Cells[row, col].IsRichText = false;
                                    xlWorksheet.Cells[row, col].Value = success;
                                }
                                else if (xlWorksheet.Cells[row, col].Formula.Length == 0)
                                {
                                    // If the cell's format contains "yy" and the text parses as a
                                    // date, a trailing " 00:00:00" time part is removed, so only
                                    // the date shows. The value is still stored as a string.
                                    if (xlWorksheet.Cells[row, col].Style.Numberformat.Format.IndexOf("yy") >= 0 && success.ecIsConvertibleToDateType())
                                    {
                                        success = success.Replace(" 00:00:00", "");
                                    }

                                    xlWorksheet.Cells[row, col].Value = success;
                                }

                            }

                        }
                        // This runs for every cell in the range, whether or not it held a
                        // placeholder, so every rich-text cell is flattened to its plain text.
                        if (xlWorksheet.Cells[row, col].IsRichText)
                        {
                            var temp = xlWorksheet.Cells[row, col].RichText.Text;
                            xlWorksheet.Cells[row, col].IsRichText = false;
                            xlWorksheet.Cells[row, col].Value = temp;
                        }
                    }
                }
            }
            catch
            {
            }

        }

        public static void ecMapDynamicColumn(this ExcelTable xlTable, DataTable dt)
        {
            // Works only when the table has a column whose name contains "dynamiccolumn". Numeric
            // DataTable columns that are missing from the table are first matched to "dc_"
            // template columns by name prefix, and the rest take "dynamiccolumn" slots in order.
            // Each column that gets a slot is renamed and its sheet column unhidden, and any
            // leftovers are reported in a message box.
            bool hasDynamicColumn = false;
            for (int i = 0; i < xlTable.Columns.Count; i++)
                if (xlTable.Columns[i].Name.ToLower().IndexOf("dynamiccolumn") >= 0)
                {
                    hasDynamicColumn = true;
                    break;
                }

            if (hasDynamicColumn)
            {
                string unmatchedColumns;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.DataType.FullName.ecIsDataTypeNumeric() && xlTable.ecGetExcelTableColIndex(dc.ColumnName) < 0)
                    {
                        for (int i = 0; i < xlTable.Columns.Count; i++)
                        {
                            string prefix = xlTable.Columns[i].Name.ToLower();
                            // For example, template "dc_qty" gives prefix "qty", and data column
                            // "Qty_Jan" lowercased starts with "qty", so the template is renamed
                            // "Qty_Jan". The length check requires at least one character after
                            // "dc_".
                            if (prefix.Length >= 4 && ecExtender.ecLeft(prefix, 3) == "dc_")
                            {
                                prefix = prefix.Replace("dc_", "");
                                if (ecExtender.ecLeft(dc.ColumnName.ToLower(), prefix.Length) == prefix)
                                {
                                    xlTable.Columns[i].Name = dc.ColumnName;
                                    // The renamed column is located with
                                    // ecGetExcelTableColumnIndex, and the sheet column at that
                                    // index is unhidden.
                                    xlTable.WorkSheet.Column(xlTable.ecGetExcelTableColumnIndex(dc.ColumnName)).Hidden = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                // The prefix pass runs first, so "dc_" templates take their columns before generic
                // slots are used. Columns already placed are then skipped because
                // ecGetExcelTableColIndex finds them.
                unmatchedColumns = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    bool matched = false;
                    if (dc.DataType.FullName.ecIsDataTypeNumeric() && xlTable.ecGetExcelTableColIndex(dc.ColumnName) < 0)
                    {
                        for (int i = 0; i < xlTable.Columns.Count; i++)
                        {
                            if (xlTable.Columns[i].Name.ToLower().IndexOf("dynamiccolumn") >= 0)
                            {
                                // Renaming removes "dynamiccolumn" from the slot's name, so the
                                // next unmatched data column takes the following slot.
                                xlTable.Columns[i].Name = dc.ColumnName;
                                xlTable.WorkSheet.Column(xlTable.ecGetExcelTableColumnIndex(dc.ColumnName)).Hidden = false;
                                matched = true;
                                break;
                            }
                        }
                        if (!matched)
                            if (unmatchedColumns.Length > 0) unmatchedColumns = unmatchedColumns + ", " + dc.ColumnName;
                            else unmatchedColumns = dc.ColumnName;
                    }
                }
                // Lists, comma-separated, the numeric data columns that found neither a "dc_"
                // template nor a free "dynamiccolumn" slot.
                if (unmatchedColumns.Length > 0)
                    ecFunction.MessageBoxOnTop("WARNING: Unmatched columns: " + unmatchedColumns, "Unmatched columns");
            }
        }

        /// <summary>
        /// Returns the row marked as "groupheader" in the primary column, or the starting row if none is found.
        /// </summary>
        /// <param name="primaryColumnIndex"></param>
        /// <param name="startingRow"></param>
        /// <param name="endingRow"></param>
        /// <returns></returns>
        private static int ecGetGroupHeaderRowPosition(this ExcelWorksheet xlWorksheet, int primaryColumnIndex, int startingRow, int endingRow)
        {
            // Returns the first row in the range whose primary-column value is "groupheader" in
            // any case, or startingRow if there is none.
            int headerRow = startingRow;
            for (int row = startingRow; row <= endingRow; row++)
            {
                if (xlWorksheet.Cells[row, primaryColumnIndex].Value != null)
                    if (xlWorksheet.Cells[row, primaryColumnIndex].Value.ToString().ToLower() == "groupheader")
                    {
                        headerRow = row;
                        break;
                    }
            }
            return headerRow;
        }

        private static int ecGetGroupFooterRowPosition(this ExcelWorksheet xlWorksheet, int primaryColumnIndex, int startingRow, int endingRow)
        {
            // Unlike the header search, there is no break here, so the last "groupfooter" row
            // wins. The scan starts one row below startingRow, and that row is also the default.
            // For markers at rows 5 and 9 in the range 3 to 10, the result is 9.
            int footerRow = startingRow + 1;
            for (int row = startingRow + 1; row <= endingRow; row++)
            {
                if (xlWorksheet.Cells[row, primaryColumnIndex].Value != null && xlWorksheet.Cells[row, primaryColumnIndex].Value.ToString().ToLower() == "groupfooter")
                    footerRow = row;
            }
            return footerRow;
        }

        public static void ecSetTableSchema(this ExcelPackage xlPackage, ExcelTable xlTable, string xlTableName, string xlTableSchemaName = "")
        {
            // Resets every static ExcelTableSchema setting before a schema is loaded, so values
            // from the previously processed table do not carry over. Four defaults come from
            // GlobalVariable flags converted to "Y"/"N", and the rest are empty strings, empty
            // arrays or zero.
            ExcelTableSchema.AddNewRow = "Y";
            ExcelTableSchema.FillStartAtRow = 1;
            ExcelTableSchema.FillOutside = "N";
            ExcelTableSchema.InsertAtTheBeginning = GlobalVariable.ExcelRowInsertAtTheBeginning.ecToYN();
            ExcelTableSchema.DeleteAtTheBeg = GlobalVariable.ExcelDeleteExcessRowFromTheTop.ecToYN();
            ExcelTableSchema.DeleteAtTheEnd = GlobalVariable.ExcelDeleteExcessRowFromTheBottom.ecToYN();
            ExcelTableSchema.AppendRecordNotFound = GlobalVariable.AppendRecordNotFound.ecToYN();

            ExcelTableSchema.DataSort = "";
            ExcelTableSchema.DataFilter = "";

            ExcelTableSchema.SuppressColumnNameIfDuplicated = new string[0];
            ExcelTableSchema.SuppressColumnName = new string[0];

            ExcelTableSchema.GroupBy = "";

            ExcelTableSchema.Group1Key = "";
            ExcelTableSchema.Group1HeaderText = "";
            ExcelTableSchema.Group1HeaderTextPosition = new string[0];
            ExcelTableSchema.Group1HeaderTextPositionNumeric = new string[0];
            ExcelTableSchema.Group1HeaderTextCellStyleAddress = "";
            ExcelTableSchema.Group1FooterText = "";
            ExcelTableSchema.Group1FooterTextPosition = new string[0];
            ExcelTableSchema.Group1FooterTextPositionNumeric = new string[0];
            ExcelTableSchema.Group1FooterTextCellStyleAddress = "";
            ExcelTableSchema.Group1TotalColumnName = new string[0];
            ExcelTableSchema.Group1TotalColumnPosition = new string[0];
            ExcelTableSchema.Group1TotalFunctionName = "";
            ExcelTableSchema.Group1TotalCellStyleAddress = "";
            ExcelTableSchema.Group1TotalNearCellStyleAddress = "";
            // This one is left null rather than set to an empty array like the other list
            // settings, as are the Group2 and Group3 counterparts.
            ExcelTableSchema.Group1SuppressIfDuplicateColumnName = null;
            ExcelTableSchema.Group1SpacingBeforeHeader = 0;
            ExcelTableSchema.Group1SpacingAfterHeader = 0;
            ExcelTableSchema.Group1SpacingBeforeFooter = 0;
            ExcelTableSchema.Group1SpacingAfterFooter = 0;

            ExcelTableSchema.Group1BalanceText = "";
            ExcelTableSchema.Group1BalanceTextPosition = "";
            ExcelTableSchema.Group1BalanceTextCellStyleAddress = "";
            ExcelTableSchema.Group1BalanceColumnFormula = new string[0];
            ExcelTableSchema.Group1BalanceColumnPosition = new string[0];
            ExcelTableSchema.Group1BalanceCellStyleAddress = "";
            ExcelTableSchema.Group1SpacingBeforeBalance = 0;

            ExcelTableSchema.Group2BalanceText = "";
            ExcelTableSchema.Group2BalanceTextPosition = "";
            ExcelTableSchema.Group2BalanceTextCellStyleAddress = "";
            ExcelTableSchema.Group2BalanceColumnFormula = new string[0];
            ExcelTableSchema.Group2BalanceColumnPosition = new string[0];
            ExcelTableSchema.Group2BalanceCellStyleAddress = "";
            ExcelTableSchema.Group2SpacingBeforeBalance = 0;

            ExcelTableSchema.Group3BalanceText = "";
            ExcelTableSchema.Group3BalanceTextPosition = "";
            ExcelTableSchema.Group3BalanceTextCellStyleAddress = "";
            ExcelTableSchema.Group3BalanceColumnFormula = new string[0];
            ExcelTableSchema.Group3BalanceColumnPosition = new string[0];
            ExcelTableSchema.Group3BalanceCellStyleAddress = "";
            ExcelTableSchema.Group3SpacingBeforeBalance = 0;

            ExcelTableSchema.GrandBalanceText = "";
            ExcelTableSchema.GrandBalanceTextPosition = "";
            ExcelTableSchema.GrandBalanceTextCellStyleAddress = "";
            ExcelTableSchema.GrandBalanceColumnFormula = new string[0];
            ExcelTableSchema.GrandBalanceColumnPosition = new string[0];
            ExcelTableSchema.GrandBalanceCellStyleAddress = "";
            ExcelTableSchema.GrandSpacingBeforeBalance = 0;

            ExcelTableSchema.Group2Key = "";
            ExcelTableSchema.Group2HeaderText = new string[0];
            ExcelTableSchema.Group2HeaderTextPosition = new string[0];
            ExcelTableSchema.Group2HeaderTextPositionNumeric = new string[0];
            ExcelTableSchema.Group2HeaderTextCellStyleAddress = "";
            ExcelTableSchema.Group2FooterText = new string[0];
            ExcelTableSchema.Group2FooterTextPosition = new string[0];
            ExcelTableSchema.Group2FooterTextPositionNumeric = new string[0];
            ExcelTableSchema.Group2FooterTextCellStyleAddress = "";
            ExcelTableSchema.Group2TotalColumnName = new string[0];
            ExcelTableSchema.Group2TotalColumnPosition = new string[0];
            ExcelTableSchema.Group2TotalFunctionName = "";
            ExcelTableSchema.Group2TotalCellStyleAddress = "";
            ExcelTableSchema.Group2TotalNearCellStyleAddress = "";
            ExcelTableSchema.Group2SuppressIfDuplicateColumnName = null;
            ExcelTableSchema.Group2SpacingBeforeHeader = 0;
            ExcelTableSchema.Group2SpacingAfterHeader = 0;
            ExcelTableSchema.Group2SpacingBeforeFooter = 0;
            ExcelTableSchema.Group2SpacingAfterFooter = 0;

            ExcelTableSchema.Group3Key = "";
            ExcelTableSchema.Group3HeaderText = new string[0];
            ExcelTableSchema.Group3HeaderTextPosition = new string[0];
            ExcelTableSchema.Group3HeaderTextPositionNumeric = new string[0];
            ExcelTableSchema.Group3HeaderTextCellStyleAddress = "";
            ExcelTableSchema.Group3FooterText = new string[0];
            ExcelTableSchema.Group3FooterTextPosition = new string[0];
            ExcelTableSchema.Group3FooterTextPositionNumeric = new string[0];
            ExcelTableSchema.Group3FooterTextCellStyleAddress = "";
            ExcelTableSchema.Group3TotalColumnName = new string[0];
            ExcelTableSchema.Group3TotalColumnPosition = new string[0];
            ExcelTableSchema.Group3TotalFunctionName = "";
            ExcelTableSchema.Group3TotalCellStyleAddress = "";
            ExcelTableSchema.Group3TotalNearCellStyleAddress = "";
            ExcelTableSchema.Group3SuppressIfDuplicateColumnName = null;
            ExcelTableSchema.Group3SpacingBeforeHeader = 0;
            ExcelTableSchema.Group3SpacingAfterHeader = 0;
            ExcelTableSchema.Group3SpacingBeforeFooter = 0;
            ExcelTableSchema.Group3SpacingAfterFooter = 0;

            ExcelTableSchema.GrandTotalSpacingBefore = 0;
            ExcelTableSchema.GrandTotalText = "";
            ExcelTableSchema.GrandTotalTextPosition = "";
            ExcelTableSchema.GrandTotalCellStyleAddress = "";
            ExcelTableSchema.GrandTotalColumnName = new string[0];
            ExcelTableSchema.GrandTotalColumnPosition = new string[0];
            ExcelTableSchema.GrandTotalFunctionName = "";

            ExcelTableSchema.MailMergeTemplateSheetName = "";
            ExcelTableSchema.MailMergeNewSheetName = "";
            ExcelTableSchema.MailMergeParentTableName = "";
            ExcelTableSchema.MailMergeSubReportTableName = "";
            ExcelTableSchema.MailMergePrimaryKey = "";
            // These are the only mail-merge defaults that are not empty: an interval of 1 and
            // formula updating "Y".
            ExcelTableSchema.MailMergeIntervalCopy = 1;
            ExcelTableSchema.MailMergeUpdateFormula = "Y";

            ExcelTableSchema.ProtectSheet = "N";
            ExcelTableSchema.Password = "";

            ExcelTableSchema.TransposeBy = "";
            ExcelTableSchema.TransposePivotBy = "";
            ExcelTableSchema.TransposeSortBy = "";
            ExcelTableSchema.TransposeColumnTitle = "";
            ExcelTableSchema.TransposeColumnGroupTitle = "";
            ExcelTableSchema.TransposeColumnGroupKey = "";
            ExcelTableSchema.PrimaryKey = "";
            ExcelTableSchema.PrimaryGroupKey = "";

            ExcelTableSchema.ActiveTab = -1;


            // Order matters: the reset above, then the schema rows for xlTableName (and the
            // optional schema name), then SetTableSchema, which runs even when xlTable is null.
            // Only the column-level step needs a table.
            DataTable dt = xlPackage.ecGetCorrespondingTableSchema(xlTableName, xlTableSchemaName);

            SetTableSchema(xlTable, dt);
            if (xlTable != null)
                xlTable.ecSetTableSchemaFromTableColumn();
        }


        /// <summary>
        /// Converts an integer index (0-based) to an Excel column letter. The index refer to excel's column numeric.
        /// The first column has index 0, the second 1, and so on.
        /// For example, index 0 corresponds to 'A', index 1 corresponds to 'B', 
        /// index 25 corresponds to 'Z', index 26 corresponds to 'AA', index 702 corresponds to 'AAA'.
        /// </summary>
        public static string FromIntegerIndexToColumnLetter(int intCol)
        {
            // Example: 27 gives first 64 (a space), second (27/26-1)%26+65 = 65 ('A') and third 27%26+65
            // = 66 ('B'). After the trim that is "AB". 702 gives 'A','A','A'. A code of 64 or less
            // in the first two places means that letter is absent, so it becomes a space and Trim
            // drops it.
            int intFirstLetter = ((((intCol) / 26) - 1) / 26) + 64;
            // For 0 to 25, intCol/26 is 0, so the inner value is -1. C# integer division and
            // remainder truncate toward zero, giving -1/26 = 0 and -1 % 26 = -1. Both of the first
            // two codes are therefore 64 and become spaces, so 5 yields "  F", trimmed to "F".
            int intSecondLetter = ((((intCol) / 26) - 1) % 26) + 65;
            int intThirdLetter = (((intCol) % 26) + 65);

            char FirstLetter = (char)(intFirstLetter > 64 ? (intFirstLetter) : 32);
            char SecondLetter = (char)(intSecondLetter > 64 ? (intSecondLetter) : 32);
            char ThirdLetter = (char)(intThirdLetter);

            // Correct from 0 up to 18277, which gives "ZZZ". At 18278 the first code is 91, one
            // past 'Z', so larger indexes do not give valid letters.
            return string.Concat(FirstLetter, SecondLetter, ThirdLetter).Trim();
        }
    }
}
