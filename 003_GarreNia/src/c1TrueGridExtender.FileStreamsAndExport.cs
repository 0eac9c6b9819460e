/*
 * Extension methods for C1TrueDBGrid that move file content between grid rows and disk, export
 * grids to Excel worksheets through EPPlus (OfficeOpenXml), and adjust column layout, numbering
 * and padding. Most of the methods are steered by settings kept in each column's tag hashtable,
 * under keys such as FileStreamColumnName, FileStreamColumnKey, RoundOff, PrePadChr and Prefix.
 * When FileStreamColumnName is missing, most of them fall back to the naming convention of the
 * column name plus "FileStream". They act on the current row through ecGetUderlyingDataRow, and on
 * FocusedSplit for display order. Renumbering pads each row after it assigns a number, so both
 * steps use the same tag settings.
 */
using C1.Win.C1TrueDBGrid;
using C1.Win.C1TrueDBGrid.BaseGrid;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Applies a style to every cell of the named display column in the focused split whose
        /// text matches the regex. A null color argument leaves that color unset on the style, so
        /// the grid's own color still shows for it.
        /// </summary>
        public static void ecAddRegexCellStyle(this C1TrueDBGrid grid, string columnName, string foreColor, string backColor, string regex)
        {
            Style s = new Style();
            Color colr;

            // Color strings are turned into System.Drawing.Color values by
            // ecFunction.GetSystemDrawingColor, and only when they are given.
            if(foreColor != null)
            {
                colr = ecFunction.GetSystemDrawingColor(foreColor); s.ForeColor = colr;

            }
            if (backColor != null)
            {
                colr= ecFunction.GetSystemDrawingColor(backColor); s.BackColor = colr;

            }

            grid.FocusedSplit.DisplayColumns[columnName].AddRegexCellStyle(CellStyleFlag.AllCells, s, regex);

        }

        /// <summary>
        /// Writes the bytes held in fileStreamCol of the current underlying row to outputFile.
        /// Nothing is written when there is no row or the cell's string form is empty, and a DBNull
        /// cell has an empty string form.
        /// </summary>
        public static void ecSaveFileStreamToFile(this C1TrueDBGrid grid, string fileStreamCol, string outputFile)
        {
            DataRow drw = ecGetUderlyingDataRow<DataRow>(grid);
            if (drw != null)
            {
                if (drw[fileStreamCol].ToString().Length > 0)
                {

                    Byte[] b; string tempFileName = outputFile;
                    // The cell must already hold a byte array, because Convert.ChangeType has no
                    // conversion into Byte[] from other types.
                    b = (Byte[])Convert.ChangeType(drw[fileStreamCol], typeof(Byte[]));
                    ecExtender.ecSaveToFile(b, tempFileName);
                }
            }
        }

        /// <summary>
        /// Saves the file belonging to the current cell and returns the path it was written to, or
        /// an empty string if no content was found. The content comes from the row's stream column
        /// when that column has data; otherwise ecGetFileStream looks it up from the cell text and
        /// supplies a temporary file name. The cell value, with global variables replaced, is
        /// offered as the preferred target path.
        /// </summary>
        public static string ecSaveCurrentFileStreamToDisk(this C1TrueDBGrid grid)
        {
            string outputFile = string.Empty;
            // The current cell's value is read through its data field. A value that is blank after
            // trimming means there is no preferred path, so a temporary name is used.
            string preferedFileName = ecExtender.ecReplaceGlobalVariables(grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value.ToString());
            if (preferedFileName.Trim().Length == 0) preferedFileName = null;
            string columnName = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
            // Example: for column "Attachment" with no tags, the stream column is
            // "AttachmentFileStream" and the key column is "Attachment" itself.
            string fileStreamCol = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "FileStreamColumnName");
            if (fileStreamCol == null) fileStreamCol = columnName + "FileStream";
            string fileStreamKeyCol = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "FileStreamColumnKey");
            if (fileStreamKeyCol == null) fileStreamKeyCol = columnName;

            string tempFileName = string.Empty;
            DataRow drw = ecGetUderlyingDataRow<DataRow>(grid);
            Byte[] b;
            if (drw != null && fileStreamCol != null && drw[fileStreamCol] != null && drw[fileStreamCol].ToString().Length > 0)
            {
                // The key column's value supplies the extension of the temporary file. For
                // instance, if the key is "report.pdf", the temp name gets whatever extension
                // ecGetFileExtension returns for it. An empty key gives a temp name built with no
                // extension.
                if (drw[fileStreamKeyCol] != null && drw[fileStreamKeyCol].ToString().Length > 0)
                    tempFileName = ecFunction.GetTempFileName(ecExtender.ecGetFileExtension(drw[fileStreamKeyCol].ToString()));
                else
                    tempFileName = ecFunction.GetTempFileName("");
                b = (Byte[])Convert.ChangeType(drw[fileStreamCol], typeof(Byte[]));

            }

            else

               b = ecExtender.ecGetFileStream<Byte[]>(grid[grid.Row, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].ToString(), out tempFileName);

            if (b != null)
            {
               
                // A preferred path that already exists is used only if the user answers Yes. On No
                // the content still goes to the temporary name, so nothing is lost and the
                // existing file is left untouched.
                if (preferedFileName != null) { 
                    if (File.Exists(preferedFileName))
                    {
                        if (DialogResult.Yes == MessageBox.Show("File already exists <" + preferedFileName.Trim() + "> , overwrite?", "File save", MessageBoxButtons.YesNo))
                            tempFileName = preferedFileName;
                    }
                    else
                        tempFileName = preferedFileName;
                }
                ecExtender.ecSaveToFile(b, tempFileName);
                outputFile = tempFileName;
            }
            else
            {
                MessageBox.Show("No file stream associated link was found.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

            }

            return outputFile;
        }

        /// <summary>
        /// Rounds the current value of a column when its tag has a RoundOff entry. The value is
        /// parsed as a double and formatted by ecToStrNoFormat, using the integer taken from that
        /// entry. The cell value is replaced with the resulting string.
        /// </summary>
        public static void ecRoundOffValue(this C1TrueDBGrid grid, string columnName)
        {
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "RoundOff"))
            {
                grid.Columns[columnName].Value = ecExtender.ecToStrNoFormat(ecExtender.ecToNumber<Double>(grid.Columns[columnName].Value.ToString()), ecExtender.ecToNumber<int>(ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "RoundOff")));


            }
            
        }

        /// <summary>
        /// Reads the file whose path is in the current cell of colName and stores its bytes in the
        /// stream column of the current underlying row. The result is reported in a message box,
        /// and a wait cursor is shown until the method returns.
        /// </summary>
        public static void ecAttachFileStream(this C1TrueDBGrid grid, string colName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //get the column name that holds the file stream
                String targetColName = ecGetHashTableObjectValueFromColumnTag<string>(grid, colName, "FileStreamColumnName");
                // Because of the naming-convention fallback, targetColName is never null or empty
                // here, so the not-found branch below is reached only if that fallback is removed.
                if (targetColName == null) targetColName = colName + "FileStream";


                if (targetColName != null && targetColName.Length > 0)
                {
                    string fileName = grid[grid.Row, colName].ToString();
                    byte[] b = ecExtender.ecToByte(fileName);


                    // Files of 11,240,000 bytes or more are refused. Smaller ones are written into
                    // the in-memory row, where they stay until the row is saved.
                    if (b.Length < 11240000)
                    {
                        DataRow drw = ecGetUderlyingDataRow<DataRow>(grid);

                        drw[targetColName] = b;

                        MessageBox.Show("File stream was successfully attached to datarow. Click <Save> to save it to the database.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);



                    }
                    else
                        MessageBox.Show("Unable to attach file stream to datarow; maximum size allowed is 10MB only", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);


                }
                else
                {
                    MessageBox.Show("No column that holds the file stream from the current grid is found.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a missing stream column in the row, is
                // shown to the user instead of being thrown.
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Writes the current row's file content to disk, following the same steps as
        /// ecSaveCurrentFileStreamToDisk, and then opens it with ecViewFile. The grid's top-level
        /// control is passed to ecViewFile, along with the file type.
        /// </summary>
        public static void ecViewFileStream(this C1TrueDBGrid grid, string colName, string fileType = "Unknown")
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string preferedFileName = ecExtender.ecReplaceGlobalVariables(grid[grid.Row, colName].ToString());
                if (preferedFileName.Trim().Length == 0) preferedFileName = null;

                string fileStreamCol = ecGetHashTableObjectValueFromColumnTag<string>(grid, colName, "FileStreamColumnName");
                // When the caller passes null or "Unknown" (compared without regard to case), the
                // type is read from the companion column colName plus "FileType" through
                // ecGetFileType.
                if ((fileType == null)|| fileType.ToLower() == "unknown") fileType = ecGetFileType(grid, colName);

                if (fileStreamCol == null) fileStreamCol = colName + "FileStream"; //convention
                string fileStreamKeyCol = ecGetHashTableObjectValueFromColumnTag<string>(grid, colName, "FileStreamColumnKey");
                if (fileStreamKeyCol == null) fileStreamKeyCol = colName;

                string tempFileName = string.Empty;
                DataRow drw = ecGetUderlyingDataRow<DataRow>(grid);
                Byte[] b;
                if (drw != null && fileStreamCol != null && drw[fileStreamCol] != null && drw[fileStreamCol].ToString().Length > 0)
                {
                    if (drw[fileStreamKeyCol] != null && drw[fileStreamKeyCol].ToString().Length > 0)
                        tempFileName = ecFunction.GetTempFileName(ecExtender.ecGetFileExtension(drw[fileStreamKeyCol].ToString()));
                    else
                        tempFileName = ecFunction.GetTempFileName("");
                    b = (Byte[])Convert.ChangeType(drw[fileStreamCol], typeof(Byte[]));
                }

                else

                   b = ecExtender.ecGetFileStream<Byte[]>(grid[grid.Row, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].ToString(), out tempFileName);

                if (b != null)
                {
                   
                    if (preferedFileName != null) { 

                        if (File.Exists(preferedFileName))
                        {
                            if (DialogResult.Yes == MessageBox.Show("File already exists <" + preferedFileName.Trim() + "> , overwrite?", "File save", MessageBoxButtons.YesNo))
                                tempFileName = preferedFileName;
                        }
                        else
                            tempFileName = preferedFileName;
                    }

                    ecExtender.ecSaveToFile(b, tempFileName);
                    // ecViewFile gets tempFileName, which by now is either the preferred path or
                    // the temporary name.
                    ecExtender.ecViewFile(tempFileName, grid.TopLevelControl,fileType);
                }
                else
                {
                    MessageBox.Show("No associated link was found for the file stream.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Returns the name of the stream column for colName, taken from the tag or from the naming
        /// convention, but only if the grid actually has that column. Otherwise, or if the lookup
        /// throws, it returns an empty string.
        /// </summary>
        public static string ecGetFileStreamColumnName(this C1TrueDBGrid grid, string colName, string fileType = "Unknown")
        {
            string targetCol = string.Empty;
            try
            {
                string fileStreamCol = ecGetHashTableObjectValueFromColumnTag<string>(grid, colName, "FileStreamColumnName");
                if (fileStreamCol == null) fileStreamCol = colName + "FileStream"; //convention
                if (ecGetColumnIndex(grid, fileStreamCol) >= 0) targetCol = fileStreamCol;
             }
            catch (Exception)
            {
                return targetCol;
            }

            return targetCol;

        }

        /// <summary>
        /// Returns the lower-cased text of the companion column colName plus "FileType", or
        /// "unknown" when the grid has no such column. For example, column "Doc" with DocFileType
        /// showing "PDF" gives "pdf".
        /// </summary>
        public static string ecGetFileType(this C1TrueDBGrid grid, string colName)
        {

            string fileType = "unknown";
            string colType = colName + "FileType";

            if (ecGetColumnIndex(grid, colType) >= 0)
                if (grid.Columns[colType].CellText(grid.Row) != null)
                {
                    fileType = grid.Columns[colType].Text.ToLower();

                }

            return fileType;
        }
        /// <summary>
        /// Builds a file-name prefix for colName. It uses the lower-cased text of column colName
        /// plus "FilePrefix" when that column exists and is not blank.
        /// </summary>
        public static string ecGetFilePrefix(this C1TrueDBGrid grid, string colName)
        {

            string fileName = "";
            string colPrefix = colName + "FilePrefix";

            if (ecGetColumnIndex(grid, colPrefix) >= 0)
                if (grid.Columns[colPrefix].Text != null)
                {
                    fileName = grid.Columns[colPrefix].Text.ToLower();

                }

            // Without a prefix column, the CoID and DocType texts are joined with a hyphen. For
            // example, CoID "C01" and DocType "INV" give "C01-INV", and a missing CoID gives "INV"
            // alone.
            if (fileName == null || fileName.Trim().Length == 0)
            {
                if (ecGetColumnIndex(grid, "CoID") >= 0) fileName = grid.Columns["CoID"].Text;
                if (ecGetColumnIndex(grid, "DocType") > 0) fileName += fileName.Length > 0 ? "-" + grid.Columns["DocType"].Text : grid.Columns["DocType"].Text;

            }
           



            return fileName;
        }
        

        /// <summary>
        /// Clears the stream column of the current underlying row, but only when the column tag
        /// names that column explicitly. Unlike attach and view, it has no naming-convention
        /// fallback. Errors are shown in a message box.
        /// </summary>
        public static void ecDetachFileStream(this C1TrueDBGrid grid, string colName)
        {
            try 
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, colName, "FileStreamColumnName"))
                {
                    DataRow drw = ecGetUderlyingDataRow<DataRow>(grid);
                    drw[ecGetHashTableObjectValueFromColumnTag<string>(grid, colName, "FileStreamColumnName")] = null;

                    MessageBox.Show("File Stream was successfully detached from datarow. Click <Save> to detach it from the database.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign);

            }
            finally
            {

                Cursor.Current = Cursors.Default;
            }
        }



        /// <summary>
        /// Writes each grid in the array whose DataSource is set to its own worksheet in one
        /// workbook, and saves the workbook to fileName. An empty gridName exports every grid;
        /// otherwise only grids whose Name matches it, ignoring case, are exported. Row 1 holds
        /// headers, and grid rows start at worksheet row 2.
        /// </summary>
        public static void ecExportToExcel(this C1TrueDBGrid[] c1Arr, string fileName, string gridName ="", bool convertToTable = false)
        {
            ExcelPackage excelPackage = new ExcelPackage(new FileInfo(fileName));
            string worksheetName;
            for (int j = 0; j < c1Arr.Length; j++)
            {
                if (gridName.Length == 0 || gridName.ToLower() == c1Arr[j].Name.ToLower())
                {
                    if (c1Arr[j].DataSource != null)
                    {
                        ExcelWorksheet excelSheet;
                        // The sheet takes the grid Name when the Caption is empty, and otherwise
                        // the Caption cut just before the '[' that follows it.
                        if (c1Arr[j].Caption == null || c1Arr[j].Caption.Length == 0)
                            excelSheet = excelPackage.Workbook.Worksheets.Add(c1Arr[j].Name);
                        else
                        {
                            worksheetName = c1Arr[j].Caption;
                            // Example: caption "Orders [12]" has '[' at index 7, so Substring(0,
                            // 6) gives "Orders" and drops the space as well. A caption that starts
                            // with '[' is kept whole, because the test needs an index above 0.
                            if (worksheetName.IndexOf('[') > 0) worksheetName = worksheetName.Substring(0, worksheetName.IndexOf('[') - 1);

                            excelSheet = excelPackage.Workbook.Worksheets.Add(worksheetName);
                        }

                        ExcelRange excelRange;
                        // j1 counts the columns skipped so far in the row being written, so the
                        // included columns are packed to the left. For example, if column 0 is
                        // visible, column 1 is hidden and column 2 is visible, column 2 goes to
                        // Excel column 2 + 1 - 1 = 2.
                        int j1 = 0;
                        //headers

                        for (int i = 0; i < c1Arr[j].FocusedSplit.DisplayColumns.Count; i++)
                        {

                            // Hidden columns are exported only when
                            // GlobalVariable.IncludeHiddenColumns is set. Audit-trail columns, as
                            // judged by ecIsUserTrailColumn, are exported only when
                            // IncludeAuditTrailedColumns is set.
                            if (c1Arr[j].FocusedSplit.DisplayColumns[i].Visible || GlobalVariable.IncludeHiddenColumns)
                            {
                               
                                if (GlobalVariable.IncludeAuditTrailedColumns || !ecExtender.ecIsUserTrailColumn(c1Arr[j].FocusedSplit.DisplayColumns[i].DataColumn.DataField))

                                {
                                    excelRange = excelSheet.Cells[1, i + 1 - j1];

                                    // A first column without a name gets the header "Row".
                                    if (c1Arr[j].FocusedSplit.DisplayColumns[i].Name.Length == 0 && i == 0)
                                        excelRange.Value = "Row";
                                    else
                                        excelRange.Value = c1Arr[j].FocusedSplit.DisplayColumns[i].Name;
                                }
                            }
                            else
                                j1++;
                        }

                        for (int j2 = 0; j2 < c1Arr[j].RowCount; j2++)
                        {
                            // The skip count starts over for every data row, so each row is packed
                            // the same way as the header row.
                            j1 = 0;
                            for (int j3 = 0; j3 < c1Arr[j].FocusedSplit.DisplayColumns.Count; j3++)
                            {
                                if (c1Arr[j].FocusedSplit.DisplayColumns[j3].Visible || GlobalVariable.IncludeHiddenColumns)
                                {
                                    if (GlobalVariable.IncludeAuditTrailedColumns || !ecExtender.ecIsUserTrailColumn(c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.DataField))

                                    {  
                                        excelRange = excelSheet.Cells[2 + j2, j3 + 1 - j1];
                                        String valueStr = c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.CellValue(j2).ToString();
                                        // Cells whose column has value items are handled in three
                                        // ways. A value that maps to a bitmap is inserted as an
                                        // image fetched by ecRetrieveImage. A value with bitmap
                                        // items but no match is written as its raw string. Items
                                        // that are not bitmaps are written as the translated
                                        // display text from CellText.
                                        if (valueStr.Length > 0 && c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.ValueItems.Values.Count > 0)
                                            if (ecGetValueItemBipmap(c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.ValueItems, valueStr) != null)
                                            {

                                                excelSheet.ecAddImage(j2 + 1, j3 - j1, ecRetrieveImage(c1Arr[j], j2, c1Arr[j].FocusedSplit.DisplayColumns[j3].Name));

                                            }

                                            else
                                               if (c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.ValueItems.Values[0].DisplayValue is System.Drawing.Bitmap)
                                                excelRange.Value = valueStr;

                                            else
                                                excelRange.Value = c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.CellText(j2);
                                        else


                                            excelRange.Value = c1Arr[j].FocusedSplit.DisplayColumns[j3].DataColumn.CellValue(j2);
                                    }
                                }
                                else
                                    j1++;
                            }
                        }
                        // Table conversion is driven only by the global flag.
                        if (GlobalVariable.ConvertToExcelTable) excelSheet.ecConvertRangeToTable(); //convert to excel table
                        // Column formats are set from the grid's DataTable data source through
                        // ecFormatColumn.
                        excelSheet.ecFormatColumn(ecGetDatasource<DataTable>(c1Arr[j]));

                      
                    }
                }
            }
            // The package is saved even when no grid matched, so the file is still written.
            excelPackage.Save();
        }

        /// <summary>
        /// Single-grid export following the same layout rules as the array version. It has these
        /// differences: only visible columns are exported, with no global flags for hidden or audit
        /// columns, the first header has no "Row" substitute, and there is no table conversion.
        /// </summary>
        public static void ecExportToExcel(this C1TrueDBGrid grid, string fileName)
        {
            ExcelPackage excelPackage = new ExcelPackage(new FileInfo(fileName));
            //give the worksheet a name 
            if (grid.DataSource != null)
            {
                ExcelWorksheet excelSheet;
                if (grid.Caption == null || grid.Caption.Length == 0)
                    excelSheet = excelPackage.Workbook.Worksheets.Add(grid.Name);
                else
                {
                    string worksheetName = grid.Caption;
                    if (worksheetName.IndexOf('[') > 0) worksheetName = worksheetName.Substring(0, worksheetName.IndexOf('[') - 1);
                    excelSheet = excelPackage.Workbook.Worksheets.Add(worksheetName);
                }

                ExcelRange hdrRange;
                int j2 = 0;
                //headers

                for (int i = 0; i < grid.FocusedSplit.DisplayColumns.Count; i++)
                {

                    if (grid.FocusedSplit.DisplayColumns[i].Visible)

                    {
                        hdrRange = excelSheet.Cells[1, i + 1 - j2];
                        hdrRange.Value = grid.FocusedSplit.DisplayColumns[i].Name;
                    }
                    else
                        j2++;
                }

                // All rows of the grid are exported, whether or not they are currently
                // displayed.
                for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
                {
                    j2 = 0;
                    for (int colIndex = 0; colIndex < grid.FocusedSplit.DisplayColumns.Count; colIndex++)
                    {
                        if (grid.FocusedSplit.DisplayColumns[colIndex].Visible)

                        {
                            hdrRange = excelSheet.Cells[2 + rowIndex, colIndex + 1 - j2];
                            String valueStr = grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.CellValue(rowIndex).ToString();
                            if (valueStr.Length > 0 && grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.ValueItems.Values.Count > 0)
                                if (ecGetValueItemBipmap(grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.ValueItems, valueStr) != null)
                                {

                                    excelSheet.ecAddImage(rowIndex + 1, colIndex - j2, ecRetrieveImage(grid, rowIndex, grid.FocusedSplit.DisplayColumns[colIndex].Name));

                                }

                                else
                                   if (grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.ValueItems.Values[0].DisplayValue is System.Drawing.Bitmap)
                                    hdrRange.Value = valueStr;

                                else
                                    hdrRange.Value = grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.CellText(rowIndex);
                            else


                                hdrRange.Value = grid.FocusedSplit.DisplayColumns[colIndex].DataColumn.CellValue(rowIndex);

                        }
                        else
                            j2++;
                    }

                }
                // Formatting needs a DataTable data source, and runs only inside the DataSource
                // check.
                excelSheet.ecFormatColumn(ecGetDatasource<DataTable>(grid));

            }


            excelPackage.Save();


        }

        /// <summary>
        /// Returns the image bytes for one grid cell, or null when none is found or anything
        /// throws. It tries three sources in order: the stream column named by the display column's
        /// tag in the underlying row at rowIndex, then the mf_Photo table matched by the cell
        /// value, and then a file on disk at that value.
        /// </summary>
        public static byte[] ecRetrieveImage(this C1TrueDBGrid grid, int rowIndex, string colName)
        {
            try
            {
                Byte[] imageBytes = null;

                string primaryKeyColName = grid.FocusedSplit.DisplayColumns[colName].Name;

                // Without a FileStreamColumnName tag, primaryKeyColName becomes empty. The row is
                // then never fetched, so the lookup goes straight to the photo table.
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, primaryKeyColName, "FileStreamColumnName"))
                    primaryKeyColName = ecGetHashTableObjectValueFromColumnTag<string>(grid, primaryKeyColName, "FileStreamColumnName");
                else
                    primaryKeyColName = string.Empty;

                if (colName != null)
                {
                    DataRow drw = null;
                    if (primaryKeyColName.Length > 0)

                    {

                        //get the underlying datarow from current binding
                       drw = ecGetUderlyingDataRow<DataRow>(grid, rowIndex);

                    }
                    //try to retrieve binary stream from the associated datarow
                    if (drw != null && drw[primaryKeyColName] != null && drw[primaryKeyColName].ToString().Length > 0)

                        imageBytes = (byte[])(drw[primaryKeyColName]);

                    else
                    {

                        // The cell value, with global variables replaced and single quotes
                        // removed, is both the PhotoID searched for and the fallback file path.
                        string filePath = ecExtender.ecReplaceGlobalVariables(grid.FocusedSplit.DisplayColumns[colName].DataColumn.CellValue(rowIndex).ToString()).Replace("'", "");


                        string sql = "SELECT Photo, PhotoID, PhotoDesc=rtrim(PhotoID) + '-' + rtrim(PhotoDesc), PhotoPath FROM mf_Photo WHERE "
                                           + ecFunction.GenerateSQLWhereInClause(ecExtender.ecToStringArray("PhotoID"), ecExtender.ecToStringArray("string"), ecExtender.ecToStringArray(filePath));
                        // Only the first matching row's Photo column is used.
                        DataTable photoReader = DataSetFactory.ExecuteQueryWithImageField<DataTable>("Table1", sql, "", "Photo", "PhotoPath");
                        if (photoReader.Rows.Count > 0)
                            imageBytes = (byte[])photoReader.Rows[0]["Photo"];
                        else
                        {
                            if (filePath != null && File.Exists(filePath)) 
                            {
                                imageBytes = ecExtender.ecToByte(filePath);
                            }
                        }
                    }
                }
                return imageBytes;

            }
            catch { return null; }
        }

        /// <summary>
        /// True when the grid has no current row (Row below 0), or when Row equals RowCount, the
        /// position after the last data row. For example, with 5 rows, Row 5 counts as end of file
        /// and Row 4 does not.
        /// </summary>
        public static Boolean ecIsEof(this C1TrueDBGrid grid)
        {
            if  (grid.Row < 0 || grid.Row == grid.RowCount)
                return true;
            else
                return false;

        }

        /// <summary>
        /// sets the vertical alignment of the focused split in a True c1 grid 
        /// </summary>
        /// <param name="grid">The grid to manipulate</param>
        /// <param name="allignmentEnum">The letter that indicates the position, Center (hyphen) C, Top (hyphen) T, Bottom (hyphen) B </param>
        public static void ecSetVerticalAllignment(this C1TrueDBGrid grid, string allignmentEnum)
        {
            // Matching is case-sensitive, and any other string leaves the current alignment
            // unchanged.
            if (allignmentEnum == "C")
            {
                grid.FocusedSplit.Style.VerticalAlignment = AlignVertEnum.Center;
            }
            else if (allignmentEnum == "B")
            {
                grid.FocusedSplit.Style.VerticalAlignment = AlignVertEnum.Bottom;
            }
            else if (allignmentEnum == "T")
            {
                grid.FocusedSplit.Style.VerticalAlignment = AlignVertEnum.Top;
            }

        }

        /// <summary>
        /// Returns the bitmap whose item value, as a string, equals strValue. It searches only when
        /// the first value item displays a bitmap, and returns null when no item matches or the
        /// list holds no bitmaps. The first match wins.
        /// </summary>
        public static Bitmap ecGetValueItemBipmap(this ValueItems viList, string strValue)
        {
            if (viList != null && viList.Values.Count > 0 && viList.Values[0].DisplayValue is System.Drawing.Bitmap)
            {
                foreach (ValueItem vi in viList.Values)
                    if (Convert.ToString(vi.Value) == strValue)
                        return (Bitmap)(vi.DisplayValue);
            }

            return null;
        }

        /// <summary>
        /// The column is removed before it is inserted, so the target index refers to the list
        /// without it; indexes at or above the column count are clamped to the last position.
        /// </summary>
        public static void ecSetDisplayColumnIndex(this C1TrueDBGrid grid, string columnName, int newColumnIndex)
        {
            C1DisplayColumn dc;
            // The column is found by data field, with case and surrounding spaces ignored, and its
            // position is within the focused split's display order.
            int oldColumnIndex = ecGetDisplayColumnIndex(grid, columnName );
            dc = grid.FocusedSplit.DisplayColumns[oldColumnIndex];
            grid.FocusedSplit.DisplayColumns.RemoveAt(oldColumnIndex);
            if (newColumnIndex >= grid.Columns.Count ) newColumnIndex = grid.Columns.Count -1;//append behind

            grid.FocusedSplit.DisplayColumns.Insert(newColumnIndex, dc);
        }
        /// <summary>
        /// Returns the position, in the focused split's display columns, of the first column whose
        /// DataField equals columnName after trimming and lower-casing both. Returns -1 when none
        /// matches. The loop bound is the grid's column count.
        /// </summary>
        public static int ecGetDisplayColumnIndex(this C1TrueDBGrid grid, string columnName)
        {
            int colIndex = -1;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.ToLower().Trim() == columnName.ToLower().Trim())
                {
                    colIndex  = i;
                    break;
                }
            }
            return colIndex;
        }

        /// <summary>
        /// Returns the first display column whose caption, trimmed and lower-cased, begins with the
        /// trimmed columnName, or -1 if there is none. columnName itself is not lower-cased, so for
        /// example "ord" matches the caption "Orders" and "Ord" does not.
        /// </summary>
        public static int ecLightSearchDisplayColumnName( this C1TrueDBGrid grid ,string columnName )
        {
            int colIndex = -1;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Captions shorter than the search text are skipped, so Substring never runs past
                // the caption's end.
                if (grid.FocusedSplit.DisplayColumns[i].DataColumn.Caption.ToLower().Trim().Length >= columnName.Trim().Length)
                if (grid.FocusedSplit.DisplayColumns[i].DataColumn.Caption.ToLower().Trim().Substring(0, columnName.Trim().Length) == columnName.Trim())
                {
                    colIndex = i;
                    break;
                }
               
            }
            return colIndex;
        }

        /// <summary>
        /// Renumbers every column listed in the grid tag's AutoIncrementedColumn string array.
        /// Names that are not grid columns are skipped. A null parser is replaced with a new one,
        /// so the padding steps always have one to evaluate with.
        /// </summary>
        public static void ecRenumberNewlyAddedRecord(this C1TrueDBGrid grid, ecParser ecParser1)
        {
            if (ecParser1 == null) ecParser1 = new ecParser();
            string[] arrColumnNames = null;
            if (ecExtender.ecHasControlTagHashTableContains(grid, "AutoIncrementedColumn")) arrColumnNames = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AutoIncrementedColumn");
            if (arrColumnNames != null)
            {

                for (int i = 0; i < arrColumnNames.Length; i++)
                    if (ecGetColumnIndex(grid, arrColumnNames[i]) >= 0) ecRenumberNewlyAddedRecord(grid, arrColumnNames[i], ecParser1);
            }
        }

        /// <summary>
        /// Gives new numbers to rows whose state is "Added", counting up from the highest value
        /// already persisted. Every row, old or new, is then padded. The walk moves the grid's
        /// current row, and a progress bar shows its progress.
        /// </summary>
        public static void ecRenumberNewlyAddedRecord(this C1TrueDBGrid grid, string columnName, ecParser ecParser1)
        {
            MDIParent1 mdi1 = MDIParent1.Instance();
            mdi1.UpdateProgessBar(1, 100, "Re-numbering column " + columnName);
            // Example: if the highest persisted value is 120 and rows 2, 5 and 6 are added, they
            // receive 121, 122 and 123 in grid order.
            double newNumber = ecGetHighestColumnValuePersisted(grid, columnName);
            grid.MoveFirst();
            int total = grid.RowCount;
            try
            {
                for (int i = 0; i < total; i++)
                {
                    grid.Row = i;
                    // Row and Bookmark are both set, so that the row-state check and the column
                    // writes act on row i.
                    grid.Bookmark = i;
                    if (ecGetRowState(grid) == "Added")
                    {
                        grid.Columns[columnName].Value = newNumber + 1;
                        newNumber += 1;
                    }
                    ecPadColumn(grid, columnName, ecParser1);
                    mdi1.UpdateProgessBar(i, total, "Re-numbering column " + columnName + (i + 1).ToString().Trim() + "/" + total.ToString().Trim());
                }
            }
            catch { }
            finally { mdi1.ClearProgessBar(); }


        }
        /// <summary>
        /// Applies the column's tag formatting to its current value in this order: left pad, right
        /// pad, prefix, suffix. Each PrePadChr and PostPadChr entry is an ArrayList holding the pad
        /// character and the target length.
        /// </summary>
        public static void ecPadColumn(this C1TrueDBGrid grid, string columnName, ecParser ecParser1)
        {
            //pre-pad
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "PrePadChr"))
            {
                ArrayList arr = ecGetHashTableObjectValueFromColumnTag<ArrayList>(grid, columnName, "PrePadChr");
                Char padChr = ecExtender.ecToChr(ecExtender.ecGetArrayListValue(arr, 0, 0));
                string padLen = ecExtender.ecGetArrayListValue(arr, 0, 1);
                // The pre-pad length is an expression evaluated against the grid by the parser,
                // whereas the post-pad length is parsed directly as a number.
                padLen = ecParser1.EvaluateExpression(grid, padLen);
                // Padding happens only when the trimmed value is shorter than the target. For
                // example, "42" with pad '0' and length 6 becomes "000042".
                if (grid.Columns[columnName].Value .ToString().Trim().Length < ecExtender.ecToNumber<int>(padLen))
                    grid.Columns[columnName].Value = (grid.Columns[columnName].Value).ToString().PadLeft(ecExtender.ecToNumber<int>(padLen), padChr);


            }
            //post-pad
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "PostPadChr"))
            {
                ArrayList arrPostPad = ecGetHashTableObjectValueFromColumnTag<ArrayList>(grid, columnName, "PostPadChr");
                Char postPadChr = ecExtender.ecToChr(ecExtender.ecGetArrayListValue(arrPostPad, 0, 0));
                string postPadLen = ecExtender.ecGetArrayListValue(arrPostPad, 0, 1);

                if (grid.Columns[columnName].Value.ToString().Trim().Length < ecExtender.ecToNumber<int>(postPadLen))
                    grid.Columns[columnName].Value = (grid.Columns[columnName].Value).ToString().PadRight(ecExtender.ecToNumber<int>(postPadLen), postPadChr);


            }

            //Add prefix

            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "Prefix"))
            {
                string prefix = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "Prefix");
                // The prefix is added only when it appears nowhere in the value, so running this
                // again does not double it. For example, "INV-" plus "000042" gives "INV-000042".
                if (grid.Columns[columnName].Value.ToString().IndexOf(prefix) == -1)
                    grid.Columns[columnName].Value = prefix + (grid.Columns[columnName].Value).ToString().TrimEnd();

            }


            //Add suffix
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "Suffix"))
            {
                string suffix = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "Suffix");
                // Like the prefix, the suffix is skipped when it is already contained anywhere in
                // the value.
                if (grid.Columns[columnName].Value.ToString().IndexOf(suffix) == -1)
                    grid.Columns[columnName].Value = (grid.Columns[columnName].Value).ToString().TrimEnd() + suffix;

            }

            ecParser1 = null;
        }

        /// <summary>
        /// Turns on value-item images for each column whose tag has a FileStreamAutoShowCounter
        /// that is at least the grid's row count. For example, with a counter of 50, a grid of 30
        /// rows shows images and a grid of 80 rows does not.
        /// </summary>
        public static void ecAutoShowImagesInGrid(this C1TrueDBGrid grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, grid.Columns[i].DataField, "FileStreamAutoShowCounter"))
                {
                    if (ecGetHashTableObjectValueFromColumnTag<int>(grid, grid.Columns[i].DataField, "FileStreamAutoShowCounter") >= grid.RowCount)
                        ecFunction.ShowValueItemImages(grid, grid.Columns[i].DataField, true);
                }
            }

        }
    }


}
