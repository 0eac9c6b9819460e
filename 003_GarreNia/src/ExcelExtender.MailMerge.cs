/*
 * Builds mail-merge and grouped report sheets in an OfficeOpenXml (EPPlus) workbook from ADO.NET
 * DataSets. ecGenerateMailMerge copies a template sheet once per parent row, or once per block of
 * intervalCopy rows. On each copy it shifts row references in formulas, filters child DataTables
 * on the current parent's primary key and fills each Excel table. Template tables are linked to
 * data tables through marker column names, which ecGetRelativeTableName reads. ecSetGroupTotal
 * writes group footers and balance rows, moves the caller's row cursor, and extends grand-total
 * formulas held in caller-owned arrays across calls.
 */
using System;
using System.Data;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Table.PivotTable;
using GarreNia.My.Resources;
using GarreNia;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Writes one group footer at the ref row cursor and leaves iRow on the first row after the
        /// footer and its trailing spacing. groupTotalFormula and grandTotalFormula are arrays
        /// owned by the caller and changed in place. A grand-total entry therefore keeps growing
        /// from one group to the next, for example "C15" and then "C15+C30". The optional hideRow
        /// and deleteRow are column numbers of marker columns and are passed on to ecUnHideRow.
        /// </summary>
        public static void ecSetGroupTotal(this ExcelWorksheet xlWorksheet, string groupFooterText, ref int iRow, int startingGroupRow, string[] groupTotalColName, string groupTotalFunctionName, string[] groupTotalFormula, string[] grandTotalColName, string[] grandTotalFormula, int groupSpacingBeforeFooter, int groupSpacingAfterFooter, string groupFooterTextPosition, string groupFooterTextCellStyleAddress, string[] groupTotalColPos, string groupTotalCellStyleAddress, string groupTotalNearCellStyleAddress, DataTable dtFormula, string groupBalanceText, int groupSpacingBeforeBalance, string groupBalanceTextPosition, string groupBalanceTextCellStyleAddress, string[] groupBalanceColumnFormula, string[] groupBalanceColumnPosition, string groupBalanceCellStyleAddress, int hideRow=-1, int deleteRow=-1)
        {
            // Keeps the cursor value from before the spacing is added, so the group range ends on
            // the row just above it and not on the footer row.
            int startingRow = iRow;
            if (groupSpacingBeforeFooter != 0)
            {
                // Clears the hide/delete markers on the first spacing row and on the footer row.
                // The cursor then jumps by groupSpacingBeforeFooter, so any rows between those two
                // keep their markers.
                xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow); iRow = iRow + groupSpacingBeforeFooter; xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow);
            }

            if (groupTotalColName != null)
            {
                for (int iColTotal = 0; iColTotal < groupTotalColName.Length; iColTotal++)
                {
                    if (groupTotalColName[iColTotal] != null && groupTotalColName[iColTotal].Length > 0)
                    {
                        // Builds the formula only when the function name contains "subtotal" or
                        // "sum". For any other function name, the formula already in
                        // groupTotalFormula is written unchanged.
                        if (groupTotalFunctionName != null && (groupTotalFunctionName.ToLower().IndexOf("subtotal") >= 0 || groupTotalFunctionName.ToLower().IndexOf("sum") >= 0))
                        { // SUBTOTAL/sum
                            // Plain "sum" is turned into "SUM(" so it can be joined to a range.
                            // Since this is a value parameter, the change only affects later
                            // columns within this call.
                            if (groupTotalFunctionName.ToLower() == "sum") groupTotalFunctionName = "SUM(";
                            if (groupTotalColName[iColTotal].Length > 0)
                            {
                                // Example with groupTotalFunctionName "sum", column "C",
                                // startingGroupRow 5 and startingRow 12: the formula becomes
                                // "SUM(C5:C11)".
                                groupTotalFormula[iColTotal] = groupTotalFunctionName + groupTotalColName[iColTotal] + startingGroupRow + ":" + groupTotalColName[iColTotal] + (startingRow - 1) + ")";
                            }
                        }
                        // Prefers an explicit target column from groupTotalColPos. If that entry
                        // is missing or empty, the total is written under its own source column in
                        // the else branch.
                        if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length != 0 && groupTotalColPos.Length > iColTotal && groupTotalColPos[iColTotal] != null && groupTotalColPos[iColTotal].Length > 0)
                        {
                            xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]) + 1].Formula = groupTotalFormula[iColTotal];
                            xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]) + 1, groupTotalCellStyleAddress);
                            // The optional near-cell style goes to the cell one column left of the
                            // total, because this call omits the +1 that the total cell uses.
                            if (groupTotalNearCellStyleAddress != null && groupTotalNearCellStyleAddress.Length > 0) xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]), groupTotalNearCellStyleAddress);
                        }
                        else
                        { 
                            xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColName[iColTotal]) + 1].Formula = groupTotalFormula[iColTotal];
                            xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColName[iColTotal]) + 1, groupTotalCellStyleAddress);
                        }
                    }
                }

                // Balance formulas go on the row that is groupSpacingBeforeBalance rows below the
                // row after the footer. They are written only when the formula and position arrays
                // have the same length.
                if (groupBalanceColumnFormula != null && groupBalanceColumnPosition != null && groupBalanceColumnFormula.Length == groupBalanceColumnPosition.Length)
                {
                    for (int iColTotal = 0; iColTotal < groupBalanceColumnFormula.Length; iColTotal++)
                    {
                        // ecReplaceFormulaPlaceholder gets the footer row and the group's first
                        // row, so a balance formula can point at this group's totals.
                        xlWorksheet.Cells[iRow + 1 + groupSpacingBeforeBalance, ConvertColumnNameToNumber(groupBalanceColumnPosition[iColTotal]) + 1].Formula = ecReplaceFormulaPlaceholder(groupBalanceColumnFormula[iColTotal], iRow, startingGroupRow);
                        xlWorksheet.ecCopyCellStyle(iRow + 1 + groupSpacingBeforeBalance, ConvertColumnNameToNumber(groupBalanceColumnPosition[iColTotal]) + 1, groupBalanceCellStyleAddress);
                    }
                    if (groupBalanceText != null && groupBalanceText.Length > 0 && groupBalanceTextPosition.Length > 0)
                    {
                        // The text position may be a single column such as "B" or a span such as
                        // "B:D". ecToExcelCellRange adds the row number, and the text goes into
                        // the first cell before the range is merged and styled.
                        string excelCellRange = groupBalanceTextPosition.ecToExcelCellRange(iRow + 1 + groupSpacingBeforeBalance);
                        xlWorksheet.Cells[excelCellRange.ecGetRangeStart()].Value = groupBalanceText;
                        xlWorksheet.ecMergeCell(excelCellRange);
                        xlWorksheet.ecCopyCellStyle(excelCellRange, groupBalanceTextCellStyleAddress);
                    }
                }

            }
            // Grand totals are not written here. Each call only appends this footer's cell
            // reference to the caller's grandTotalFormula entry, so the caller writes the final
            // sum after the last group.
            if (grandTotalColName != null)
            {
                int iCol = grandTotalColName.Length;
                if (groupTotalColPos != null && groupTotalColPos.Length < 0 && grandTotalColName.Length > groupTotalColPos.Length) iCol = groupTotalColPos.Length;
                for (int iColTotal = 0; iColTotal < iCol; iColTotal++)
                {
                    if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length != 0 && groupTotalColPos.Length > iColTotal && groupTotalColPos[iColTotal] != null && groupTotalColPos[iColTotal].Length > 0)
                        grandTotalFormula[iColTotal] = ((grandTotalFormula[iColTotal] == null) ? groupTotalColPos[iColTotal] + iRow : grandTotalFormula[iColTotal] + "+" + groupTotalColPos[iColTotal] + iRow);
                    else
                        grandTotalFormula[iColTotal] = ((grandTotalFormula[iColTotal] == null) ? grandTotalColName[iColTotal] + iRow : grandTotalFormula[iColTotal] + "+" + grandTotalColName[iColTotal] + iRow);
                }
            }

            // The footer text is placed on the footer row itself, which is iRow after the spacing
            // above was added.
            if (groupFooterText != null && groupFooterTextPosition.Length > 0)
            {
                string excelCellRange = groupFooterTextPosition.ecToExcelCellRange(iRow);
                xlWorksheet.Cells[excelCellRange.ecGetRangeStart()].Value = groupFooterText;
                xlWorksheet.ecMergeCell(excelCellRange);
                xlWorksheet.ecCopyCellStyle(excelCellRange, groupFooterTextCellStyleAddress);
            }

            xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow);
            // Clears markers on each trailing spacing row so those rows are kept visible like the
            // footer row.
            for (int iSpacing = 1; iSpacing <= groupSpacingAfterFooter; iSpacing++) xlWorksheet.ecUnHideRow(iRow + iSpacing, hideRow, deleteRow);

            // Example with the footer on row 20 and groupSpacingAfterFooter 2: the next group
            // starts on row 23.
            iRow = iRow + 1 + groupSpacingAfterFooter;
        }

        /// <summary>
        /// Does the same footer layout as ecSetGroupTotal, but without building SUM/SUBTOTAL
        /// formulas and without balance rows. groupTotalFormula must already hold a formula for
        /// each named column, and groupTotalColName must not be null because it is looped over
        /// without a check.
        /// </summary>
        public static void ecSetGroupTotalXXx(this ExcelWorksheet xlWorksheet, string groupFooterText, ref int iRow, string[] groupTotalColName, string[] groupTotalFormula, string[] grandTotalColName, string[] grandTotalFormula, int groupSpacingBeforeFooter, int groupSpacingAfterFooter, string groupFooterTextPosition, string groupFooterTextCellStyleAddress, string[] groupTotalColPos, string groupTotalCellStyleAddress, string groupTotalNearCellStyleAddress, DataTable dtFormula, int hideRow=-1, int deleteRow=-1)
        {
            if (groupSpacingBeforeFooter != 0)
            {
                xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow); iRow = iRow + groupSpacingBeforeFooter; xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow);
            }

            for (int iColTotal = 0; iColTotal < groupTotalColName.Length; iColTotal++)
            {
                if (groupTotalColName[iColTotal] != null && groupTotalColName[iColTotal].Length > 0)
                {
                    if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length != 0 && groupTotalColPos.Length > iColTotal && groupTotalColPos[iColTotal] != null && groupTotalColPos[iColTotal].Length > 0)
                    {
                        xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]) + 1].Formula = groupTotalFormula[iColTotal];
                        xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]) + 1, groupTotalCellStyleAddress);
                        if (groupTotalNearCellStyleAddress != null && groupTotalNearCellStyleAddress.Length > 0) xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColPos[iColTotal]), groupTotalNearCellStyleAddress);
                    }
                    else
                    {
                        xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColName[iColTotal]) + 1].Formula = groupTotalFormula[iColTotal];
                        xlWorksheet.ecCopyCellStyle(iRow, ConvertColumnNameToNumber(groupTotalColName[iColTotal]) + 1, groupTotalCellStyleAddress);
                    }
                }
            }

            if (grandTotalColName != null)
            {
                int iCol = grandTotalColName.Length;
                if (groupTotalColPos != null && groupTotalColPos.Length < 0 && grandTotalColName.Length > groupTotalColPos.Length) iCol = groupTotalColPos.Length;
                for (int iColTotal = 0; iColTotal < iCol; iColTotal++)
                {
                    if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length != 0 && groupTotalColPos.Length > iColTotal && groupTotalColPos[iColTotal] != null && groupTotalColPos[iColTotal].Length > 0)
                        grandTotalFormula[iColTotal] = ((grandTotalFormula[iColTotal] == null) ? groupTotalColPos[iColTotal] + iRow : grandTotalFormula[iColTotal] + "+" + groupTotalColPos[iColTotal] + iRow);
                    else
                        grandTotalFormula[iColTotal] = ((grandTotalFormula[iColTotal] == null) ? grandTotalColName[iColTotal] + iRow : grandTotalFormula[iColTotal] + "+" + grandTotalColName[iColTotal] + iRow);
                }
            }

            if (groupFooterText != null && groupFooterTextPosition.Length > 0)
            {
                string excelCellRange = groupFooterTextPosition.ecToExcelCellRange(iRow);
                xlWorksheet.Cells[excelCellRange.ecGetRangeStart()].Value = groupFooterText;
                xlWorksheet.ecMergeCell(excelCellRange);
                xlWorksheet.ecCopyCellStyle(excelCellRange, groupFooterTextCellStyleAddress);
            }

            xlWorksheet.ecUnHideRow(iRow, hideRow, deleteRow);
            for (int iSpacing = 1; iSpacing <= groupSpacingAfterFooter; iSpacing++) xlWorksheet.ecUnHideRow(iRow + iSpacing, hideRow, deleteRow);

            iRow = iRow + 1 + groupSpacingAfterFooter;
        }

        /// <summary>
        /// Compares names without regard to case and keeps scanning after a match, so if several
        /// names match, the last index wins. Returns -1 when nothing matches, which callers test
        /// with &gt;= 0.
        /// </summary>
        public static int ecGetWorksheetIndex(this ExcelWorkbook xlWorkbook, string workSheetName) //worksheet index start from 1
        {
            int workSheetIndex = -1;
            for (int i = 1; i <= xlWorkbook.Worksheets.Count; i++)
            {
                if (xlWorkbook.Worksheets[i].Name.ToLower() == workSheetName.ToLower()) workSheetIndex = i;
            }
            return workSheetIndex;
        }
        /// <summary>
        /// Returns the new sheet created by Worksheets.Copy, so callers can go on editing it
        /// directly.
        /// </summary>
        public static ExcelWorksheet ecCopyWorksheet(this ExcelWorkbook workbook, string existingWorksheetName, string newWorksheetName)
        {
            ExcelWorksheet xlWorksheet = workbook.Worksheets.Copy(existingWorksheetName, newWorksheetName);
            return xlWorksheet;
        }
        /// <summary>
        /// Same copy as ecCopyWorksheet, but it drops the returned sheet.
        /// </summary>
        public static void ecDuplicateWorksheet(this ExcelWorkbook workbook, string existingWorksheetName, string newWorksheetName)
        {
            workbook.Worksheets.Copy(existingWorksheetName, newWorksheetName);
        }
        /// <summary>
        /// Returns the distance between the table's first and last row. A table spanning rows 3 to
        /// 10 gives 7.
        /// </summary>
        public static int ecRowCount(this ExcelTable xlTable)
        {
            int startingRow = 0;
            int endingRow = 0;
            ecExtender.ecGetExcelTableRange(xlTable, out startingRow, out endingRow);
            return endingRow - startingRow;
        }

        /// <summary>
        /// Creates one sheet per parent row when intervalCopy is 1, or one sheet per block of
        /// intervalCopy parent rows. offSetRows and nextRows restrict the run to a window of those
        /// blocks. The parent table gets a MailMergeSheetName column recording which sheet each
        /// block went to. Child tables are filtered through their DefaultView.RowFilter, and the
        /// last filter applied stays on each table after the call.
        /// </summary>
        public static void ecGenerateMailMerge(this ExcelPackage xlPackage, string templateSheetName, string mailMergeSheetName, DataSet ds = null, String parentTableName = null , 
            String primaryKey = null, int intervalCopy = 1, bool protectSheet = false, string password = "", int offSetRows = 0, int nextRows = 0)
        {
            int iRows = 0;
            int errMsgAlert = 0;
            String mailMergeName = "";
            String xlWorksheetName = "";
            MDIParent1 mdiMain = MDIParent1.Instance();
            DataTable dtParent;
            // An active RowFilter on the parent view is turned into a separate table named with
            // "_Filtered" and added to the DataSet. Rows are then indexed in filtered order
            // instead of over the hidden rows.
            if (ds.Tables[parentTableName].DefaultView.RowFilter.Length > 0)
            {
                dtParent = ds.Tables[parentTableName].DefaultView.ToTable(parentTableName);
                dtParent.TableName = dtParent.TableName + "_Filtered";
                ds.Tables.Add(dtParent);
            }
            else
            {
                dtParent = ds.Tables[parentTableName];
            }

            // These keys are added only if missing, so values already set by the caller are kept.
            if (!ds.ExtendedProperties.Contains("MailMergeParentTableName")) ds.ExtendedProperties.Add("MailMergeParentTableName", dtParent.TableName);
            if (!ds.ExtendedProperties.Contains("MailMergePrimaryKey")) ds.ExtendedProperties.Add("MailMergePrimaryKey", ExcelTableSchema.MailMergePrimaryKey);
            if (!dtParent.ecContainsColumnName("MailMergeSheetName")) dtParent.ecAddDataColumn("MailMergeSheetName", "String");

            // Number of sheets is the parent row count divided by intervalCopy, rounded up. With
            // 10 rows and intervalCopy 3 this gives 4 sheets, and the last one covers a single
            // row.
            iRows = (int)Math.Ceiling((double)dtParent.Rows.Count / (double)intervalCopy);
            // Caps the run at nextRows sheets after offSetRows. With 10 sheets, offSetRows 2 and
            // nextRows 3, iRows becomes 5 and sheets 2, 3 and 4 are produced.
            if (nextRows > 0 && nextRows < iRows) iRows = Math.Min(nextRows + offSetRows, iRows);

            xlWorksheetName = xlPackage.ecGetTableWorksheetName(parentTableName);
            DataTable dtFiltered;
            // Row cursor into the parent table for child filtering. It starts at the first parent
            // row of the first sheet this call produces.
            int iRowCount = offSetRows * intervalCopy;

            for (int mailMergeIndex = offSetRows; mailMergeIndex < iRows; mailMergeIndex++)
            {
                mdiMain.UpdateProgessBar(mailMergeIndex + 1 + 50, iRows + 80, "Generating mail merge: " + (mailMergeIndex + 1).ToString().Trim() + "/" + iRows.ToString().Trim());

                // The sheet name comes from the first parent row of the block, read from the
                // column named by mailMergeSheetName.
                mailMergeName = dtParent.Rows[mailMergeIndex * intervalCopy].ecGetConvertedValue(mailMergeSheetName);
                mailMergeName = ecExtender.ecLeft(mailMergeName, 25);
                mailMergeName = ecExtender.ecRemoveAllSpecialChar(mailMergeName);
                // If the shortened, cleaned name already exists as a sheet, the parent row index
                // is appended. For example, "Smith" at row 6 becomes "Smith-6".
                if (xlPackage.Workbook.ecGetWorksheetIndex(mailMergeName) >= 0) mailMergeName = mailMergeName + "-" + mailMergeIndex * intervalCopy;

                // A parent row with an empty name value gets no sheet, and its MailMergeSheetName
                // stays unset.
                if (mailMergeName != null && mailMergeName.Length > 0)
                {
                    xlPackage.Workbook.Worksheets.Copy(templateSheetName, mailMergeName);
                    // Shifts references to the parent table's sheet by the parent row index, so
                    // cells pointing at the template's data row point at this block's first row
                    // instead.
                    if (xlWorksheetName.Length > 0 && ExcelTableSchema.MailMergeUpdateFormula.ToLower() == "y") xlPackage.Workbook.Worksheets[mailMergeName].ecUpdateFormula(xlWorksheetName, mailMergeIndex * intervalCopy);

                    var tables = xlPackage.Workbook.Worksheets[mailMergeName].Tables;
                    if (tables.Count() > 0)
                    {
                        // Each template table is processed once per parent row in the block. The
                        // "_n" suffix stripped just below lets tables named for sub-index n find
                        // their data table.
                        for (int iMailMergeSubIndex = 1; iMailMergeSubIndex <= intervalCopy; iMailMergeSubIndex++)
                        {
                            for (int ti = 0; ti < tables.Count; ti++)
                            {
                                ExcelTable tbl = tables[ti];
                                int tableFilterIndex = 1;
                                String ts = "";
                                Boolean tableFiltered = true;
                                String tableName = tbl.ecGetRelativeTableName(out tableFilterIndex, out ts, out tableFiltered);
                                String tabInd = "_" + ecExtender.ecToString(iMailMergeSubIndex).Trim();
                                tableName = tableName.Replace(tabInd, "");

                                // Converts the table's 1-based index to a row offset: an index of
                                // 1 or less gives 0, and index 3 gives 2. The parent row read is
                                // therefore iRowCount plus that offset.
                                if (tableFilterIndex > 1) tableFilterIndex--; else tableFilterIndex = 0;
                                if (ds.ecGetTableIndex(tableName) >= 0)
                                {
                                    dtFiltered = ds.Tables[tableName];
                                    // iRowCount counts the sub-rows processed, starting from the
                                    // first parent row of the first sheet of this call. The table index is added to
                                    // it as an offset.
                                    String primaryKeyValue = dtParent.ecGetColumnValue<String>(iRowCount + tableFilterIndex, primaryKey, "Value");
                                    if (primaryKeyValue != null && primaryKeyValue.Length > 0)
                                    {
                                        // Filters the child table to rows whose primaryKey column
                                        // equals the parent's key, doubling single quotes for the
                                        // RowFilter syntax. When the column is absent, one message
                                        // box is shown per call, and only if the alert level is
                                        // "High".
                                        if (tableFiltered) if (dtFiltered.ecGetColumnIndex(primaryKey) >= 0) dtFiltered.DefaultView.RowFilter = primaryKey + "='" + primaryKeyValue.Replace("'", "''") + "'"; else if (GlobalVariable.ErrorLevelAlert == "High" && errMsgAlert == 0) { MessageBox.Show("Unable to apply filter on table: " + dtFiltered.TableName + ". Primary column key (" + primaryKey + ") is not found."); errMsgAlert++; };
                                        if (dtFiltered.DefaultView.Count > 0) {
                                            // Fills the sheet's table only when the filter left
                                            // rows. Placeholders in shapes are still replaced
                                            // below even when the view is empty.
                                            xlPackage.ecFillTable(dtFiltered.DefaultView.ToTable(), xlPackage.Workbook.Worksheets[mailMergeName], tbl, tableName, ts);
                                        }
                                        xlPackage.Workbook.Worksheets[mailMergeName].ecReplaceExcelPlaceHolderInShape(dtFiltered.DefaultView.ToTable(), (IReportViewer)null, true);
                                    }
                                }
                            }
                            // Moves the parent row cursor once per sub-index. This only happens on
                            // sheets whose copy contains at least one table.
                            iRowCount++;
                        }
                    }
                    // Records the created sheet name on the first parent row of the block.
                    if (dtParent.ecContainsColumnName("MailMergeSheetName")) dtParent.Rows[mailMergeIndex * intervalCopy]["MailMergeSheetName"] = mailMergeName;
                }
                // Protects the copy when the template's name contains "_protect" or when
                // protectSheet is set.
                if (mailMergeName != null && mailMergeName.Length > 0 && (templateSheetName.ToLower().IndexOf("_protect") >= 0 | protectSheet))
                {
                    xlPackage.Workbook.Worksheets[mailMergeName].ecProtectSheet(password);
                }

            }
        }

        /// <summary>
        /// For each cell whose formula mentions the sheet name, the first number in the formula is
        /// found. Every cell reference whose row is that number then has its row replaced by the
        /// number plus rowFormulaPlus. "Data!B2" with 3 becomes "Data!B5".
        /// </summary>
        public static void ecUpdateFormula(this ExcelWorksheet xlWorksheet, string xlTableSheetName, int rowFormulaPlus)
        {
            // Scans every cell in the sheet's used range. Each cell is in its own try, so an error
            // on one cell leaves the rest unchanged.
            int iRowCount = 0;
            int iColCount = 0;
            int iFormula = 0;

            iRowCount = xlWorksheet.Dimension.End.Row;
            iColCount = xlWorksheet.Dimension.End.Column;
            for (int iRow = 1; iRow <= iRowCount; iRow++)
            {
                for (int iCol = 1; iCol <= iColCount; iCol++)
                {
                    try
                    {
                        if (xlWorksheet.Cells[iRow, iCol].Formula.IndexOf(xlTableSheetName) >= 0)
                        {
                            iFormula = ecExtender.ecGetNumberFromStr(xlWorksheet.Cells[iRow, iCol].Formula, true, true);
                            // The lookbehind needs a column letter, optionally followed by "$",
                            // before the number. The lookahead rejects a following digit, "!",
                            // quote or "(". With number 2, "B2" is changed, but "B23" and the 2 in
                            // a sheet name like "Sheet2!" are left alone.
                            xlWorksheet.Cells[iRow, iCol].Formula = Regex.Replace(xlWorksheet.Cells[iRow, iCol].Formula, @"(?<=[A-Za-z]\$?)" + iFormula.ToString() + @"(?![0-9!'(])", (iFormula + rowFormulaPlus).ToString());
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Reads the value of the "_TableIndex" column in the row just below the table's starting
        /// row and converts it to an integer. Returns 0 when the column is not found.
        /// </summary>
        public static Int32 ecGetTemplateTableIndex(this ExcelTable xlTable)
        {
            int templateIndexRow = 0;
            int templateIndex = 0;
            int colCount = 0;
            xlTable.ecGetExcelTableRange(out templateIndexRow, out colCount);
            int colInd = ecGetExcelTableColIndex(xlTable, "_TableIndex");
            if (colInd >= 0)
            {
                templateIndex = ecExtender.ecToNumber<Int32>(xlTable.WorkSheet.Cells[templateIndexRow + 1, colInd].Value.ToString());
            }
            return templateIndex;
        }
        /// <summary>
        /// Reads the cell in column colName that is row rows below the table's starting row, as
        /// text. Returns an empty string when the column is not found.
        /// </summary>
        public static String ecGetTableValue(this ExcelTable xlTable, int row, String colName)
        {
            String templateIndexValue = "";
            int templateIndexRow = 0;
            int colCount = 0;
            xlTable.ecGetExcelTableRange(out templateIndexRow, out colCount);
            int colInd = ecGetExcelTableColIndex(xlTable, colName);
            if (colInd >= 0)
            {
                templateIndexValue = xlTable.WorkSheet.Cells[templateIndexRow + row, colInd].Value.ToString();
            }
            return templateIndexValue;
        }
        /// <summary>
        /// Adds row numbers to a column-only position. "B" with row 7 gives "B7", and "B:D" with
        /// row 7 gives "B7:D7". rowEnd 0 means a single-row range. The end column is taken from the
        /// right of the string, as many characters as the start column has.
        /// </summary>
        public static String ecToExcelCellRange(this String cellRange, int rowStart, int rowEnd=0)
        {
            if (rowEnd == 0) rowEnd = rowStart;
            if (cellRange.IndexOf(":") > 0)
            {
                String startRange = cellRange.Substring(0, cellRange.IndexOf(":")) + rowStart;
                String endRange = ecExtender.ecRight(cellRange, cellRange.IndexOf(":")) + rowEnd;
                return startRange + ":" + endRange;
            }
            else return cellRange + rowStart;
        }
        /// <summary>
        /// Returns the part before the colon, so "B7:D7" gives "B7". A single address is returned
        /// unchanged.
        /// </summary>
        public static String ecGetRangeStart(this String cellRange)
        {
            if (cellRange.IndexOf(":") > 0)
            {
                return cellRange.Substring(0, cellRange.IndexOf(":"));
            }
            else return cellRange;
        }
        /// <summary>
        /// Merges only real ranges that contain a colon. A failed merge is ignored unless the alert
        /// level is "High", in which case its message is shown.
        /// </summary>
        public static void ecMergeCell(this ExcelWorksheet xlWorksheet , String cellRange)
        {
            if (cellRange.IndexOf(":") > 0)
            {
                try
                {
                    xlWorksheet.Cells[cellRange].Merge = true;
                }
                catch (Exception ex) { if (GlobalVariable.ErrorLevelAlert == "High") ecFunction.MessageBoxOnTop(ex.Message, "Merge cells alert"); }
            }
        }
        /// <summary>
        /// The allowance flags are set before protection is switched on. With isProtected false
        /// they are still set, but the sheet is left unprotected. An empty password means no
        /// password is set.
        /// </summary>
        public static void ecProtectSheet(this ExcelWorksheet ws, string password = "", bool isProtected = true)
        {
            ws.Protection.AllowAutoFilter = true;
            ws.Protection.AllowFormatCells = true;
            ws.Protection.AllowFormatColumns = true;
            ws.Protection.AllowFormatRows = true;
            ws.Protection.AllowSelectUnlockedCells = true;
            ws.Protection.AllowSort = true;
            ws.Protection.IsProtected = isProtected;
            if (password.Length > 0) ws.Protection.SetPassword(password);
        }
        /// <summary>
        /// Finds the data table name, a 1-based index and a schema name from marker column names,
        /// defaulting to the Excel table's own name, 1 and "". Filtering is on unless a "_nofilter"
        /// marker is found. For example, "_TableID.Orders.2.Main" gives Orders, 2 and Main.
        /// </summary>
        public static String ecGetRelativeTableName(this ExcelTable xlTable, out int tableInd, out string tableSchemaName, out Boolean tableFiltered)
        {
            string tableName = xlTable.Name;
            string[] nameSchema = null;
            tableSchemaName = "";
            tableInd = 1;
            tableFiltered = true;

            // Only the first "_tableid." column is used. Its dot-separated parts fill name, index
            // and schema in that order, as far as parts exist.
            for (int iCol = 0; iCol < xlTable.Columns.Count; iCol++)
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(9) == "_tableid.")
                {
                    nameSchema = xlTable.Columns[iCol].Name.ecToStringArray('.', true, true);
                    if (nameSchema.Length >= 2) tableName = nameSchema[1];
                    if (nameSchema.Length >= 3) tableInd = ecExtender.ecToNumber<Int32>(nameSchema[2]);
                    if (nameSchema.Length >= 4) tableSchemaName = nameSchema[3];
                    break;
                }
            // Single-purpose markers in either "_tablename.x" or "_tablename(x)" form override the
            // combined "_tableid." values. If several columns set the same field, the rightmost
            // one wins.
            for (int iCol = 0; iCol < xlTable.Columns.Count; iCol++)
            {
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(11) == "_tablename.") tableName = xlTable.Columns[iCol].Name.Substring(11);
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(12) == "_tableindex.") tableInd = ecExtender.ecToNumber<Int32>(xlTable.Columns[iCol].Name.Substring(12));
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(13) == "_tableschema.") tableSchemaName = xlTable.Columns[iCol].Name.Substring(13);
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(11) == "_tablename(") tableName = ecExtender.ecSubstringInset(xlTable.Columns[iCol].Name, '(', ')');
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(12) == "_tableindex(") tableInd = ecExtender.ecToNumber<Int32>(ecExtender.ecSubstringInset(xlTable.Columns[iCol].Name, '(',')'));
                if (xlTable.Columns[iCol].Name.ToLower().ecLeft(13) == "_tableschema(") tableSchemaName = ecExtender.ecSubstringInset(xlTable.Columns[iCol].Name, '(',')');
                if (xlTable.Columns[iCol].Name.ToLower() == "_nofilter" || xlTable.Columns[iCol].Name.ToLower() == "_nofilter.y" || xlTable.Columns[iCol].Name.ToLower() == "_nofilter(y)") tableFiltered = false;
            }
            return tableName;
        }
        /// <summary>
        /// Looks for a "hideRow" column and falls back to "_HideRow". A result of 0 or less counts
        /// as not found, and 0 or less tells ecUnHideRow to skip.
        /// </summary>
        public static int ecGetExcelTableColumnIndexHideRow(this ExcelTable xlTable)
        {
            int hideRowColIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "hideRow");
            if (hideRowColIndex <= 0) hideRowColIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_HideRow");
            return hideRowColIndex;
        }
        /// <summary>
        /// Same lookup as the hide-row column, for "deleteRow" with "_DeleteRow" as the fallback.
        /// </summary>
        public static int ecGetExcelTableColumnIndexDeleteRow(this ExcelTable xlTable)
        {
            int deleteRowColIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "deleteRow");
            if (deleteRowColIndex <= 0) deleteRowColIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_DeleteRow");
            return deleteRowColIndex;
        }
        /// <summary>
        /// Acts on a marker cell in the given row. "x" unhides the row and clears the marker. "n"
        /// unhides only a row that is currently hidden and then clears it. "y" just clears the
        /// marker. Other values, and column numbers of 0 or less, leave the row alone.
        /// </summary>
        private static void ecUnHideRow(this ExcelWorksheet xlWorksheet, int cellRow, int hideRowCol = -1, int deleteRow = -1)
        {
            if (hideRowCol > 0)
                if (xlWorksheet.Cells[cellRow, hideRowCol].Value != null && xlWorksheet.Cells[cellRow, hideRowCol].Value.ToString().ToLower() == "x")
                {
                    xlWorksheet.Row(cellRow).Hidden = false;
                    xlWorksheet.Cells[cellRow, hideRowCol].Value = "";
                }
                else if (xlWorksheet.Cells[cellRow, hideRowCol].Value != null && xlWorksheet.Cells[cellRow, hideRowCol].Value.ToString().ToLower() == "n" && xlWorksheet.Row(cellRow).Hidden)
                {
                    xlWorksheet.Row(cellRow).Hidden = false;
                    xlWorksheet.Cells[cellRow, hideRowCol].Value = "";
                }
                else if (xlWorksheet.Cells[cellRow, hideRowCol].Value != null && xlWorksheet.Cells[cellRow, hideRowCol].Value.ToString().ToLower() == "y")
                {
                    xlWorksheet.Cells[cellRow, hideRowCol].Value = "";
                }

            if (deleteRow  > 0)
                if (xlWorksheet.Cells[cellRow, deleteRow].Value != null && xlWorksheet.Cells[cellRow, deleteRow].Value.ToString().ToLower() == "y") xlWorksheet.Cells[cellRow, deleteRow].Value = "";
        }
        /// <summary>
        /// Collects schema entries from column names. "_Name.Key" stores Name in the first column
        /// and Key in the second. "Name(Key)" stores Name with its underscores removed and the
        /// bracket part returned by ecSubstringFullSet. The collected table is passed to
        /// SetTableSchema.
        /// </summary>
        public static void ecSetTableSchemaFromTableColumn(this ExcelTable xlTable)
        {
            DataTable targetTable = new DataTable(); targetTable.ecAddDataColumn("Key,Value", "String,String");
            string targetKey; string targetValue;
            foreach (ExcelTableColumn xlTableColumn in xlTable.Columns)
            {
                targetKey = "";targetValue = "";
                if (xlTableColumn.Name.Substring(0, 1) == "_" && xlTableColumn.Name.IndexOf('.') > 0)
                {
                  targetValue = xlTableColumn.Name.Substring(1, xlTableColumn.Name.IndexOf('.') - 1);
                  targetKey = xlTableColumn.Name.Substring(xlTableColumn.Name.IndexOf('.') + 1);
                }
                else if (xlTableColumn.Name.IndexOf('(') > 0)
                {
                    targetValue = xlTableColumn.Name.Substring(0, xlTableColumn.Name.IndexOf('(')).Replace("_", "");
                    targetKey = ecExtender.ecSubstringFullSet(xlTableColumn.Name, '(',')');
                }
                if (targetKey.Length > 0)
                {
                    DataRow tbRow = targetTable.NewRow();
                    tbRow[0] = targetValue;
                    tbRow[1] = targetKey;
                    targetTable.Rows.Add(tbRow);
                }
            }
            SetTableSchema(xlTable, targetTable);
        }
        /// <summary>
        /// Splits text such as "SUM: A, B" into the name before the first colon and a list of what
        /// follows. Text without a colon gives an empty function name. Only entries made of letters
        /// alone, or matching a table column, are kept.
        /// </summary>
        private static void ecSplitFuntionAndColumNames(this string stVal, ExcelTable xlTable, out string functionName, out string[] columnNames)
        {
            functionName = "";
            columnNames = new String[0];
            String[] fullColumnAndColumnNames = new String[0];

            if (stVal != null)
            {
                if (stVal.IndexOf(":") > 0)
                {
                    functionName = stVal.Substring(0, stVal.IndexOf(':'));
                    fullColumnAndColumnNames = stVal.Substring(stVal.IndexOf(':') + 1).Trim().ecToStringArray();
                }
                else
                {
                    fullColumnAndColumnNames = stVal.ecToStringArray();
                }

                for (int iCol = 0; iCol < fullColumnAndColumnNames.Length; iCol++)
                    if (fullColumnAndColumnNames[iCol].ecIsAllLetters() || ecGetExcelTableColIndex(xlTable, fullColumnAndColumnNames[iCol]) > 0) columnNames = columnNames.ecAppendStringArray(fullColumnAndColumnNames[iCol]);
            }
        }
        /// <summary>
        /// Gives each named column in the row a thin top border, a thick bottom border and bold
        /// text. An exception stops the loop silently, so columns after a bad name are not styled.
        /// </summary>
        public static void ecSetCellStyleToTotalFormat(this ExcelWorksheet xlWorksheet, int iRow, string[] colNames)
        {
            try
            {
                for (int i = 0; i < colNames.Length; i++)
                {
                    int iCol = colNames[i].ecConvertExcelColumnNameToColumnNumber();
                    xlWorksheet.Cells[iRow, iCol].Style.Border.Top.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thin;
                    xlWorksheet.Cells[iRow, iCol].Style.Border.Bottom.Style = OfficeOpenXml.Style.ExcelBorderStyle.Thick;
                    xlWorksheet.Cells[iRow, iCol].Style.Font.Bold = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// Turns the whole used range into one table named after the sheet and styled Light2.
        /// </summary>
        public static void ecConvertRangeToTable(this ExcelWorksheet ws)
        {
            ExcelRange addressRange = ws.Cells[ws.Dimension.Address];
            ExcelTable table = ws.Tables.Add(addressRange, ws.Name);
            table.TableStyle = OfficeOpenXml.Table.TableStyles.Light2;
        }
        /// <summary>
        /// Adds a totals row formula only to columns the table has. Function 109 is SUBTOTAL's sum
        /// that skips hidden rows, so rows hidden by filters are left out of the total.
        /// </summary>
        public static void ecSetTableTotals(this ExcelTable xlTable, String[] colNames)
        {
            for (int i = 0; i < colNames.Length; i++)
                if (xlTable.ecGetExcelTableColumnIndex(colNames[i]) > 0) xlTable.Columns[colNames[i]].TotalsRowFormula = "SubTotal(109,[" + colNames[i] + "])";
            xlTable.ShowTotal = true;
        }
        /// <summary>
        /// An exact case-insensitive match returns the given name. Otherwise it returns the real
        /// name of a sheet whose name matches once suffixes such as "_hide", "_protect" and "__"
        /// are removed, so "report" finds "Report_hide". If nothing matches, the input comes back.
        /// </summary>
        public static String ecGetWorksheetRelativeName(this ExcelWorkbook xlWorkbook, string workSheetName)
        {
            for (int i = 1; i <= xlWorkbook.Worksheets.Count; i++)
            {
                if (xlWorkbook.Worksheets[i].Name.ToLower() == workSheetName.ToLower()) return workSheetName;
            }
            for (int i = 1; i <= xlWorkbook.Worksheets.Count; i++)
            {
                if (xlWorkbook.Worksheets[i].Name.ToLower().Replace("_hide", "").Replace("_veryhidden", "").Replace("_delete", "").Replace("_protect","").Replace("_lock","").Replace("__", "") == workSheetName.ToLower()) return xlWorkbook.Worksheets[i].Name;
            }
            return workSheetName;
        }
        /// <summary>
        /// Hides every other sheet and shows each match. An exact match is case-sensitive, while
        /// prefix mode compares the start of the name without case. Returns true when at least one
        /// sheet matched and was made visible.
        /// </summary>
        public static bool ecHideAllWorksheetExcept(this ExcelPackage xlPackage, string exceptSheetName, bool exactMatch = true)
        {
            bool worksheetNameFound = false;
            if (exactMatch)
            {
                foreach (ExcelWorksheet xlWorksheets in xlPackage.Workbook.Worksheets)
                    if (xlWorksheets.Name != exceptSheetName) xlWorksheets.Hidden = eWorkSheetHidden.Hidden; else { xlWorksheets.Hidden = eWorkSheetHidden.Visible; worksheetNameFound = true; }
            }
            else
            {
                foreach (ExcelWorksheet xlWorksheets in xlPackage.Workbook.Worksheets)
                    if (xlWorksheets.Name.ecLeft(exceptSheetName.Length).ToLower() != exceptSheetName.ToLower()) xlWorksheets.Hidden = eWorkSheetHidden.Hidden; else { xlWorksheets.Hidden = eWorkSheetHidden.Visible; worksheetNameFound = true; }
            }
            return worksheetNameFound;
        }
    }

}
