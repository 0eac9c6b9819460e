/*
 * Turns Excel content into ADO.NET data and adds a few worksheet formatting helpers, mostly as
 * extension methods on EPPlus types. Named tables are read row by row, from the row after the
 * header down to the table's last row, into DataTables. Column types, formats, fixed values,
 * padding and merge flags come from header-cell comments, through helpers defined elsewhere in the
 * class. ecCopyToDataTable is the core reader, and ecImportExcelTableToDataTable and
 * ecGetTableSchema reach it by table name. ecImportExcelTableToDataset runs its own loop and
 * reports type mismatches in a message box, while ecImportExcelSheetToDataSet reads a whole sheet
 * by driving the Excel application through COM interop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Table;
using OfficeOpenXml.Style;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        #region "CreateExcelTemplateFromDataset"
        /// <summary>
        /// Reads the options for table xlTableName from a companion Excel table named xlTableName
        /// followed by "Schema", looked up as Key rows with a Value column. Each key found
        /// overrides a default: text options are upper-cased, and InsertAtRow and CopyStyleFromRow
        /// are converted to int. When the companion table is missing or empty, every output keeps
        /// its default, and appendRecordNotFound falls back to the global setting converted by
        /// ecToYN.
        /// </summary>
        public static void ecGetTableSchema(this ExcelPackage xlPackage, string xlTableName, int startingRow, int endingRow,
                                            out string insertAtTheBeginning, out string insertAtTheEnd, out int insertAtRow,
                                            out string fillAtTheEnd, out string deleteAtTheBeginning, out string deleteAtTheEnd,
                                            out int copyStyleFromRow, out string appendRecordNotFound)
        {
            // includeCellAddress is true, so the schema table also gets a _CellAddress column; the
            // Key/Value lookups below never read it.
            DataTable dt = xlPackage.ecImportExcelTableToDataTable(xlTableName + "Schema", true);

            // Every out parameter gets a value here first, so each has one even when no schema
            // table exists.
            insertAtTheBeginning = "";
            insertAtTheEnd = "";
            insertAtRow = 0;
            fillAtTheEnd = "";
            deleteAtTheBeginning = "";
            deleteAtTheEnd = "";
            copyStyleFromRow = 0;
            appendRecordNotFound = ecExtender.ecToYN(GlobalVariable.AppendRecordNotFound);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Each key is queried twice, once to test for null and once to read it; a null
                // result leaves the default untouched.
                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtTheBeg'") != null)
                    insertAtTheBeginning = dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtTheBeg'").ToUpper();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtTheEnd'") != null)
                    insertAtTheEnd = dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtTheEnd'").ToUpper();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtRow'") != null)
                    insertAtRow = dt.ecGetColumnValue<string>("Value", "Value", "Key='InsertAtRow'").ecToNumber<int>();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='FillAtTheEnd'") != null)
                    fillAtTheEnd = dt.ecGetColumnValue<string>("Value", "Value", "Key='FillAtTheEnd'").ToUpper();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='DeleteAtTheBeg'") != null)
                    deleteAtTheBeginning = dt.ecGetColumnValue<string>("Value", "Value", "Key='DeleteAtTheBeg'").ToUpper();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='DeleteAtTheEnd'") != null)
                    deleteAtTheEnd = dt.ecGetColumnValue<string>("Value", "Value", "Key='DeleteAtTheEnd'").ToUpper();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='CopyStyleFromRow'") != null)
                    copyStyleFromRow = dt.ecGetColumnValue<string>("Value", "Value", "Key='CopyStyleFromRow'").ecToNumber<int>();

                if (dt.ecGetColumnValue<string>("Value", "Value", "Key='appendRecordNotFound'") != null)
                    appendRecordNotFound = dt.ecGetColumnValue<string>("Value", "Value", "Key='appendRecordNotFound'").ToUpper();
            }

            // A stored CopyStyleFromRow is an offset from startingRow, not a sheet row: with
            // startingRow 10 and a stored value of 2 the result is 12. A missing or zero value
            // makes the style row endingRow instead.
            if (copyStyleFromRow == 0)
                copyStyleFromRow = endingRow;
            else
                copyStyleFromRow += startingRow;
        }

        #endregion

        #region ecCreateExcelTemplateFromDataset

        /// <summary>
        /// Adds a worksheet named sheetName, then takes the worksheet at position 1 of the
        /// collection, sets its name and makes Calibri 11 the default font for all its cells.
        /// </summary>
        private static ExcelWorksheet CreateSheet(ExcelPackage p, string sheetName)
        {
            p.Workbook.Worksheets.Add(sheetName);
            ExcelWorksheet ws = p.Workbook.Worksheets[1];
            ws.Name = sheetName;
            ws.Cells.Style.Font.Size = 11f; //Default font size for whole sheet
            ws.Cells.Style.Font.Name = "Calibri";
            return ws;
        }


        /// <summary>
        /// Writes headingName into the top-left cell before merging the rectangle, because a merged
        /// range shows only that cell's value; the whole range is then made bold and centred
        /// horizontally.
        /// </summary>
        public static void MergeCell(this ExcelWorksheet ws, int fromRow, int fromCol, int toRow, int toCol, string headingName)
        {
            ws.Cells[fromRow, fromCol].Value = headingName;
            ws.Cells[fromRow, fromCol, toRow, toCol].Merge = true;
            ws.Cells[fromRow, fromCol, toRow, toCol].Style.Font.Bold = true;
            ws.Cells[fromRow, fromCol, toRow, toCol].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
        }

        /// <summary>
        /// Maps string names to fill settings on a whole column's style: only "Solid" and
        /// "LightGray" patterns and "Gray" and "Azure" colours are recognised, and any other string
        /// leaves that part of the fill unchanged.
        /// </summary>
        public static void SetCellBackgroundColor(this ExcelColumn cell, string excelFillStyle, string color)
        {
            ExcelFill fill = cell.Style.Fill;
            if (excelFillStyle == "Solid")
                fill.PatternType = ExcelFillStyle.Solid;
            else if (excelFillStyle == "LightGray")
                fill.PatternType = ExcelFillStyle.LightGray;

            if (color == "Gray")
                fill.BackgroundColor.SetColor(System.Drawing.Color.Gray);
            else if (color == "Azure")
                fill.BackgroundColor.SetColor(System.Drawing.Color.Azure);
        }

        /// <summary>
        /// Sets the same style on all four sides of the column's border; only "Thin", "Thick" and
        /// "Double" are recognised, and any other value changes nothing.
        /// </summary>
        public static void SetCellBorder(this ExcelColumn cell, string borderStyle)
        {
            Border border = cell.Style.Border;
            if (borderStyle == "Thin")
            {
                border.Left.Style = border.Right.Style = border.Top.Style = border.Bottom.Style = ExcelBorderStyle.Thin;
            }
            else if (borderStyle == "Thick")
            {
                border.Left.Style = border.Right.Style = border.Top.Style = border.Bottom.Style = ExcelBorderStyle.Thick;
            }
            else if (borderStyle == "Double")
            {
                border.Left.Style = border.Right.Style = border.Top.Style = border.Bottom.Style = ExcelBorderStyle.Double;
            }
        }

        /// <summary>
        /// Arguments arrive column first while EPPlus indexes Cells by row then column, so the
        /// indexer takes them in swapped order.
        /// </summary>
        public static void AddComment(this ExcelWorksheet ws, int colIndex, int rowIndex, string comment, string author)
        {
            ExcelRange cell = ws.Cells[rowIndex, colIndex];
            cell.AddComment(comment, author);
        }

        /// <summary>
        /// Loads the file into a Bitmap and adds it as a drawing named "pic" followed by the row
        /// and column numbers. The picture is anchored at rowIndex, columnIndex, shifted two pixels
        /// right and down, and sized 100 by 100 pixels.
        /// </summary>
        public static void ecAddImage(this ExcelWorksheet ws, int rowIndex, int columnIndex, string filePath)
        {
            Bitmap img = new Bitmap(filePath);
            ExcelPicture picture = null;
            if (img != null)
            {
                picture = ws.Drawings.AddPicture("pic" + rowIndex.ToString() + columnIndex.ToString(), img);
                picture.From.Column = columnIndex;
                picture.From.Row = rowIndex;
                picture.From.ColumnOff = Pixel2MTU(2); //two pixel space for better alignment
                picture.From.RowOff = Pixel2MTU(2);    //two pixel space for better alignment
                picture.SetSize(100, 100);//args: 100x100 px since the picture is already adjusted to that size
            }
        }


        /// <summary>
        /// Scales pixels to the offset units used by the drawing anchor by multiplying by 9525; the
        /// 2 pixels used above give 19050.
        /// </summary>
        private static int Pixel2MTU(int pixels)
        {
            int mtus = pixels * 9525;
            return mtus;
        }

        #endregion

        /// <summary>
        /// Adds a shape of the given style named "cs" followed by the row and column numbers. It is
        /// anchored at colIndex, rowIndex, sized 100 by 100 pixels, and holds text as its rich
        /// text.
        /// </summary>
        public static void AddCustomShape(this ExcelWorksheet ws, int colIndex, int rowIndex, eShapeStyle shapeStyle, string text)
        {
            // Custom Shape - ExcelShape instance 
            ExcelShape shape = ws.Drawings.AddShape("cs" + rowIndex.ToString() + colIndex.ToString(), shapeStyle);
            shape.From.Column = colIndex;
            shape.From.Row = rowIndex;
            shape.SetSize(100, 100);
            shape.RichText.Add(text);
        }
        #region ecImportExcelTableToDataSet

        /// <summary>
        /// Imports each requested table into one DataTable of the returned DataSet, or returns null
        /// when ecGetTables gives null. Unlike ecCopyToDataTable, it reads no comment schema,
        /// ignores _DeletedRow and skips empty cells. It collects the names of columns whose values
        /// could not be stored, so one message box can list every mismatch after the loop. Finally
        /// ecGetSpecialTablesViaComment receives the DataSet together with "_Table".
        /// </summary>
        public static DataSet ecImportExcelTableToDataset(this ExcelPackage xlPackage, params string[] xlTableNames)
        {
            DataSet ds = new DataSet();
            string falseMatched = string.Empty;
            int falseMatchedCounter = 0;

            ExcelTable[] xlTables = xlPackage.ecGetTables(xlTableNames);

            if (xlTables == null)
            {
                return null;
            }
            else
            {
                for (int t = 0; t < xlTables.Length; t++)
                {
                    DataTable dt = new DataTable();

                    int tblRowStart = 0;  //Table excel range addres start at this row
                    int tblRowEnd = 0;    //Table excel range addres end at this row
                    int tblColStart = 0;  //Table excel range addres start at this col
                    // tblRowStart is the header row, so data is read from the row after it through
                    // tblRowEnd inclusive.
                    xlTables[t].ecGetExcelTableRange(out tblRowStart, out tblRowEnd);
                    tblColStart = xlTables[t].ecGetExcelTableStartingColumn();

                    string[] columns = new string[xlTables[t].Columns.Count];
                    string[] columnTypes = new string[xlTables[t].Columns.Count];

                    #region Prepare Column Header
                    int xlHeaderIndex = 0;
                    foreach (ExcelTableColumn col in xlTables[t].Columns)
                    {
                        columns[xlHeaderIndex] = col.Name;
                        //30/05/2019 - Override Column Type to String instead of checking at the data type.
                        if (xlTables[t].ecIsTableVerticalView())
                            columnTypes[xlHeaderIndex] = "String";
                        else //2018062030/05/2019 : Get the column type.. to determine if Header and Value should column should transpose or not
                            columnTypes[xlHeaderIndex] = xlTables[t].ecGetTableColumnDataType(tblRowStart, tblColStart + xlHeaderIndex);
                        xlHeaderIndex++;
                    }
                    dt.ecAddDataColumn(columns, columnTypes);
                    #endregion

                    #region Fill The Table
                    string tempMeseg = string.Empty;
                    for (int r = tblRowStart + 1; r <= tblRowEnd; r++)
                    {
                        DataRow newTblRow = dt.NewRow();
                        for (int c = 0; c < xlTables[t].Columns.Count; c++)
                            if (xlTables[t].WorkSheet.Cells[r, tblColStart + c].Value != null && xlTables[t].WorkSheet.Cells[r, tblColStart + c].Value.ToString().Length > 0)
                            {
                                try
                                {
                                    newTblRow[columns[c]] = xlTables[t].WorkSheet.Cells[r, tblColStart + c].Value;
                                }
                                catch
                                {
                                    // A value the column's type cannot hold lands here. Its column
                                    // name is added once by a substring test, so "Qty" is not
                                    // added after "QtyOrdered". Once the text reaches 250
                                    // characters no more names are added, which bounds the
                                    // message.
                                    if (tempMeseg.Length < 250)
                                    {
                                        if (tempMeseg.IndexOf(columns[c]) < 0)
                                            if (tempMeseg.Length > 0) tempMeseg = tempMeseg + ", " + columns[c];
                                            else tempMeseg = columns[c];
                                    }
                                }
                            }

                        dt.ecAddDataRow(newTblRow);
                    }
                    // The DataTable takes the Excel table's name, which also labels its line in
                    // the mismatch message.
                    dt.TableName = xlTables[t].Name;

                    //if table columns are a name, value and type triple
                    if (dt.Columns.Count >= 3)
                    {
                        // A table whose first three columns are named columnname, value and type,
                        // in any letter case, is replaced by the result of ecTransposeBy2 on those
                        // three columns.
                        if (dt.Columns[0].ColumnName.ToLower() == "columnname" && dt.Columns[1].ColumnName.ToLower() == "value" && dt.Columns[2].ColumnName.ToLower() == "type")
                            dt = dt.ecTransposeBy2("columnname", "value", "type");
                    }

                    ds.Tables.Add(dt);
                    #endregion

                    // Only tables with at least one mismatch are numbered: the first line reads
                    // "1. Name: columns" and each later one starts on a new line with the running
                    // count.
                    if (tempMeseg.Length > 0)
                    {
                        falseMatchedCounter++;
                        if (falseMatched.Length > 0)
                            falseMatched += "\n" + falseMatchedCounter.ToString() + ". " + dt.TableName + ": " + tempMeseg;
                        else
                            falseMatched = "1. " + dt.TableName + ": " + tempMeseg;
                    }
                }

                // Shown once, after every table has been added, so the import still completes and
                // returns the DataSet.
                if (falseMatched.Length > 0)
                    MessageBox.Show("Found column data type mismatched on the following excel table(s): \n" + falseMatched);
                xlPackage.ecGetSpecialTablesViaComment(ds, "_Table");
                return ds;
            }
        }
        #endregion ecImportExcelTableToDataSet

        #region ecImportExcelSheetToDataSet
        /// <summary>
        /// Reads a whole worksheet through Excel automation instead of EPPlus, opening the file
        /// read-only. An empty sheetName selects the first sheet. Row 1 gives the column names, and
        /// every later row of the used range becomes a DataRow, with all columns stored as strings
        /// taken from each cell's Value2.
        /// </summary>
        public static DataSet ecImportExcelSheetToDataSet(string fileName, string sheetName)
        {

            System.Data.DataSet dataSet = new System.Data.DataSet();
            System.Data.DataTable dataTable = new DataTable();

            Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.Application();
            Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
            Microsoft.Office.Interop.Excel.Workbook workbook = workbooks.Open(fileName, Type.Missing, true,
                                                                              Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                              Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            try
            {


                // Sheets is indexed from 1 in the Excel object model; the dynamic variable lets
                // the UsedRange and Cells calls below bind at run time.
                dynamic worksheet = (sheetName.Length == 0 ? workbook.Sheets[1] : workbook.Sheets[sheetName]);

                int colCount = worksheet.UsedRange.Cells.Columns.Count;
                int rowCount = worksheet.UsedRange.Cells.Rows.Count;


                Microsoft.Office.Interop.Excel.Range currVal;

                for (int i = 0; i < colCount; i++)
                {
                    string colHeader = (currVal = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[1, i + 1]).Value2.ToString();
                    dataTable.Columns.Add(colHeader, System.Type.GetType("System.String"));
                }

                for (int i = 2; i <= rowCount; i++) //starting at 2 because row 1 holds the column headers
                {
                    System.Data.DataRow newDataRow = dataTable.NewRow();
                    // j indexes the DataRow from 0 while Excel cells start at 1, hence j + 1.
                    for (int j = 0; j < colCount; j++)
                    {
                        currVal = (Microsoft.Office.Interop.Excel.Range)worksheet.Cells[i, j + 1];
                        newDataRow[j] = currVal.Value2.ToString();
                    }
                    dataTable.ecAddDataRow(newDataRow);
                }
                // The table takes the sheetName argument, so it is empty when the first sheet was
                // chosen by default.
                dataTable.TableName = sheetName;
                dataSet.Tables.Add(dataTable);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs whether or not reading succeeded and releases the COM references in reverse
                // order of creation, from workbook to application, each behind an IsComObject
                // check.
                if (System.Runtime.InteropServices.Marshal.IsComObject(workbook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
                if (System.Runtime.InteropServices.Marshal.IsComObject(workbooks)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbooks);
                if (System.Runtime.InteropServices.Marshal.IsComObject(xlApp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlApp);
            }

            return dataSet;
        }

        #endregion ecImportExcelSheetToDataSet

        #region ecImportExcelTableToDataTable
        /// <summary>
        /// Takes raw workbook bytes and turns them into a stream with ecToStream. It opens the
        /// package only inside the using block and returns the DataTable built before disposal, or
        /// null when the table is not found.
        /// </summary>
        public static DataTable ecImportExcelTableToDataTable(byte[] xlTemplateFile, string xlTableName)
        {
            DataTable dt;
            using (var xlPackage = new ExcelPackage(xlTemplateFile.ecToStream()))
            {
                dt = xlPackage.ecImportExcelTableToDataTable(xlTableName);
            }
            return dt;
        }

        /// <summary>
        /// Finds the table by name with ecGetTable and returns null when it is absent; otherwise it
        /// returns ecCopyToDataTable's result.
        /// </summary>
        public static DataTable ecImportExcelTableToDataTable(this ExcelPackage xlPackage, string xlTableName, bool includeCellAddress = false)
        {
            System.Data.DataTable dt = new System.Data.DataTable();

            ExcelTable xlTable;

            xlTable = xlPackage.ecGetTable(xlTableName);
            if (xlTable == null)
            {
                return null;
            }
            else
            {
                dt = xlTable.ecCopyToDataTable(includeCellAddress);
                return dt;
            }
        }


        /// <summary>
        /// Builds a DataTable from one EPPlus table, using the schema each header comment gives:
        /// type, display name, format, number style, fraction digits and a merge flag. It leaves
        /// out rows marked in _DeletedRow and applies fixed values and zero padding. The result is
        /// grouped, filtered and sorted before auto-increment columns are numbered. AutoSumColumns,
        /// AllowUpdate and AllowAddNew are kept as table extended properties.
        /// </summary>
        public static DataTable ecCopyToDataTable(this ExcelTable xlTable, bool includeCellAddress = false, bool copyFormulaOnly = false)
        {
            int tblRowStart = 0, tblRowEnd = 0, tblColStart = 0;
            int deleteNotEmptyColumnIndex = -1; //_DeletedRow: if the value is "Y" ... hide the record

            DataTable dt = new DataTable();

            xlTable.ecGetExcelTableRange(out tblRowStart, out tblRowEnd); //Table excel range addres start at this row - Table excel range addres end at this row    
            tblColStart = xlTable.ecGetExcelTableStartingColumn();        //Table excel range addres start at this col

            string[] columns = new string[xlTable.Columns.Count];
            string[] columnTypes = new string[xlTable.Columns.Count];
            string[] columnNames = new string[xlTable.Columns.Count];
            string[] columnFormats = new string[xlTable.Columns.Count];
            bool[] numberStyles = new bool[xlTable.Columns.Count];
            int[] numberFractionDigits = new int[xlTable.Columns.Count];
            string[] autoSumColumns = null; //20/03/2020 - for calculate summary and subtotal purpose, extend property of the data table.
            int xlHeaderIndex = 0;

            string xlSummary = string.Empty;
            string cellAddress = string.Empty;
            
            // The string overload of ecGetExcelTableRange supplies xlSummary, which goes to the
            // comment-schema reader for every column.
            xlTable.ecGetExcelTableRange(out xlSummary, out cellAddress);

            #region Prepare Column Header
            
            foreach (ExcelTableColumn col in xlTable.Columns)
            {
                bool columnMerge = false;
                // The trimmed name becomes the DataTable column, while the comment lookup, the
                // merge list and the _DeletedRow test below use the untrimmed col.Name.
                columns[xlHeaderIndex] = col.Name.Trim(); //19/10/2021 - if the excel column have wrong name ... trim first

                #region ecGetTableColumnSchemaFromCellComment
                xlTable.ecGetTableColumnSchemaFromCellComment(col.Name, xlSummary, out columnTypes[xlHeaderIndex],
                                                              out columnNames[xlHeaderIndex], out columnFormats[xlHeaderIndex], out numberStyles[xlHeaderIndex],
                                                              out numberFractionDigits[xlHeaderIndex], out columnMerge);    //add numfrac - 20150920
                #endregion

                // autoSumColumns stays null, and no AutoSumColumns property is added, unless at
                // least one column carries the merge flag.
                if (columnMerge)
                    autoSumColumns = autoSumColumns.ecAppendStringArray(new string[] { col.Name });

                if (col.Name.ToLower() == "_deletedrow")
                    deleteNotEmptyColumnIndex = xlHeaderIndex;

                xlHeaderIndex++;
            }

            // _CellAddress is appended after the table's own columns, so the fill loop, which
            // walks only xlTable.Columns, never reads a sheet cell for it.
            if (includeCellAddress)
            {
                columns = columns.ecAppendStringArray("_CellAddress");//10/05/2020 add new data column: cellAddress, for replace formula relationship with actual relationship formula
                columnTypes = columnTypes.ecAppendStringArray("String");
            }

            dt.ecAddDataColumn(columns, columnTypes, columnNames, columnFormats, numberStyles, numberFractionDigits);
            
            if (autoSumColumns != null)
                dt.ExtendedProperties.Add("AutoSumColumns", autoSumColumns);
            #endregion

            #region Fill In The Table
            DataRow newTblRow = dt.NewRow();
            bool isGoingToBeDeleted = false;
            for (int r = tblRowStart + 1; r <= tblRowEnd; r++)
            {
                isGoingToBeDeleted = false;
                // A row is skipped only when a _DeletedRow column exists and its cell text
                // upper-cases to "Y", so "y" also drops the row; any other value keeps it.
                if (deleteNotEmptyColumnIndex >= 0 && xlTable.WorkSheet.Cells[r, tblColStart + deleteNotEmptyColumnIndex].Value != null
                    && xlTable.WorkSheet.Cells[r, tblColStart + deleteNotEmptyColumnIndex].Value.ToString().ToUpper() == "Y")
                    isGoingToBeDeleted = true;
                else
                {
                    newTblRow = dt.NewRow();
                    for (int c = 0; c < xlTable.Columns.Count; c++)
                    {
                        try
                        {
                            // A non-empty FixedValue replaces whatever the cell holds, so every
                            // row gets that same value in the column.
                            string extFixedValue = dt.ecGetExtendedProperties<string>(columns[c], "FixedValue");
                            int extPadLeft = dt.ecGetExtendedProperties<int>(columns[c], "PadLeft");
                            if (extFixedValue != null && extFixedValue.Length > 0)//19/02/2018 - add new feat; if fixed value is set on the comment ... assign the value... no matter what is on the excel cell
                                newTblRow[columns[c]] = extFixedValue;
                            else
                            {
                                //23/10/2019 - if it is a formula, ... the value is not readable ... 
                                if (xlTable.WorkSheet.Cells[r, tblColStart + c].Value != null && xlTable.WorkSheet.Cells[r, tblColStart + c].Value.ToString().ecLeft(1) == "#") //if it is formula value error.
                                    newTblRow[columns[c]] = "0";
                                else
                                    newTblRow[columns[c]] = xlTable.WorkSheet.Cells[r, tblColStart + c].Value; 
                            }

                            // Padding works on the text form: 42 with PadLeft 5 becomes "00042".
                            // DBNull values are skipped, so empty cells stay empty.
                            if (extPadLeft > 0 && newTblRow[columns[c]] != null && newTblRow[columns[c]] != DBNull.Value)
                                newTblRow[columns[c]] = newTblRow[columns[c]].ToString().PadLeft(extPadLeft, '0');
                        }
                        catch
                        {
                            // When a value cannot be stored, numeric columns fall back to 0; other
                            // types keep the row's default for that column.
                            if (newTblRow.Table.ecGetColumnDataType(columns[c]).ecIsDataTypeNumeric())
                                newTblRow[columns[c]] = 0;
                        }
                        //e_r:10/05/2020 - change from R1C1 format to the new one (A1 )
                        if (includeCellAddress)
                            newTblRow["_CellAddress"] = xlTable.WorkSheet.Name + "." + ecExtender.ecConvertExcelColumnNumberToColumnName(
                                                                               tblColStart + xlTable.Columns.Count - 1) + r;
                    }
                }
                // A skipped row creates no new DataRow, and nothing is added for it.
                if (!isGoingToBeDeleted)
                    dt.ecAddDataRow(newTblRow);
            }
            dt.TableName = xlTable.Name;
            // The returned table replaces dt, so the numbering below follows the grouped, filtered
            // and sorted row order.
            dt = dt.ecGroupByFilterBySortByDataTable(xlTable); //25/05/2020 - does not work on join source... because this fuction is made just to process the datatimt... not to process data relation or data source
            #endregion

            #region Auto Increment
            //09/10/2019 - build the auto increment task here.
            var autoIncrementKeys = new string[0];
            // Columns marked AutoIncrement get 1, 2, 3 and so on in row order, overwriting cell
            // values, and all marked columns of one row share the same number. With PadLeft 3 the
            // second row becomes "002"; without padding the plain number is stored.
            for (int c = 0; c < dt.Columns.Count; c++)
                if (dt.Columns[c].ExtendedProperties.ContainsKey("AutoIncrement"))
                    autoIncrementKeys = autoIncrementKeys.ecAppendStringArray(dt.Columns[c].ColumnName);
            if (autoIncrementKeys.Length > 0)
            {
                int autoIncr = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    autoIncr += 1;
                    for (int c = 0; c < autoIncrementKeys.Length; c++)
                    {
                        int padSpace = dt.ecGetExtendedProperties<int>(autoIncrementKeys[c], "PadLeft");
                        if (padSpace <= 0) dr[autoIncrementKeys[c]] = autoIncr;
                        else dr[autoIncrementKeys[c]] = autoIncr.ToString().PadLeft(padSpace, '0');
                    }
                }
            }
            #endregion

            //e_r:23/03/2020 - Update YN and Allow Update and Allowadd New
            if (xlTable.ecGetExcelTableColumnIndex("_AllowUpdate") > 0)
                dt.ExtendedProperties.Add("AllowUpdate", true);

            // A flag is set only when ecGetExcelTableColumnIndex returns more than zero; when that
            // is not the case, no property is added at all.
            if (xlTable.ecGetExcelTableColumnIndex("_AllowAddNew") > 0)
                dt.ExtendedProperties.Add("AllowAddNew", true);

            return dt;
        }
        /// <summary>
        /// Captures the formulas of the table's first data row. All columns are typed String, and
        /// one row holds each non-empty formula text. Columns without a formula are then removed,
        /// but if no cell has one, the table keeps every column and has no rows. TableName becomes
        /// that row's sheet number, such as "5" for a header on row 4.
        /// </summary>
        public static DataTable ecCopyFormulaToDataTable(this ExcelTable xlTable)
        {
            int tblRowStart = 0, tblRowEnd = 0, tblColStart = 0;
            DataTable dt = new DataTable();
            xlTable.ecGetExcelTableRange(out tblRowStart, out tblRowEnd); //Table excel range addres start at this row - Table excel range addres end at this row    
            tblColStart = xlTable.ecGetExcelTableStartingColumn();        //Table excel range addres start at this col

            string[] columns = new string[xlTable.Columns.Count];
            string[] columnTypes = new string[xlTable.Columns.Count];
            int xlHeaderIndex = 0;
            #region Prepare Column Header
            
            foreach (ExcelTableColumn col in xlTable.Columns)
            {
                columns[xlHeaderIndex] = col.Name;
                columnTypes[xlHeaderIndex] = "String";
                xlHeaderIndex++;
            }

            dt.ecAddDataColumn(columns, columnTypes);
            #endregion
            #region Fill In The Table
            bool IsFormulaFound = false;
            DataRow newTblRow = dt.NewRow();
            for (int c = 0; c < xlTable.Columns.Count; c++)
            {
                // Only the row just below the header is examined; later data rows are never read.
                if (xlTable.WorkSheet.Cells[tblRowStart + 1, tblColStart + c].Formula.Length > 0)
                {
                    newTblRow[columns[c]] = xlTable.WorkSheet.Cells[tblRowStart + 1, tblColStart + c].Formula;
                    IsFormulaFound = true;
                }
            }
            if (IsFormulaFound)
            {
                dt.ecAddDataRow(newTblRow);
                // Columns are removed only after the row is added, by checking the stored value
                // for null or empty text.
                for (int c = 0; c < columns.Length; c++)
                    if (dt.Rows[0][columns[c]] == null || dt.Rows[0][columns[c]].ToString().Length == 0)
                        dt.Columns.Remove(columns[c]);
            }
            dt.TableName = (tblRowStart + 1).ToString();
            #endregion
            return dt;
        }
        #endregion
    }
}
