/*
 * Extension methods for EPPlus worksheets and tables: they write group header rows and move a
 * caller-owned row cursor, insert rows and grow a table's recorded address, fill "form view"
 * tables from a DataTable, detect form and summary views from marker column names, and read key
 * field names from column headers. Row position is shared by ref: ecSetGroupHeader advances iRow,
 * and ecInsertRow replaces origTableAddress so the next call starts from the grown range.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Drawing;


namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Writes one header row at iRow and moves iRow past it. Example: iRow 10, spacing before
        /// 2, after 1 puts the header on row 12, unhides rows 12 and 13, and leaves iRow at 14. If
        /// nothing is written, only the spacing before is added.
        /// </summary>
        public static void ecSetGroupHeader(
                       this ExcelWorksheet xlWorksheet
                       , string[] groupHeaderValues
                       , string[] groupHeaderTextPosition
                       , string[] groupHeaderTextPositionNumeric
                       , ref int iRow
                       , int startingGroupRow
                       , int groupSpacingBeforeHeader = 0
                       , int groupSpacingAfterHeader = 0
                       , string groupHeaderCellStyleAddress = ""
                       , int hideRow = -1
                       , int deleteRow = -1)
        {
            Boolean isRowWritten = false;

            if (groupSpacingBeforeHeader > 0)
            {
                iRow = iRow + groupSpacingBeforeHeader;
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
            };
            // Only the first value is tested, so an empty first value skips the whole row even
            // when later values are filled.
            if (groupHeaderValues[0].Length > 0)
            {
                int limit = groupHeaderValues.Length;
                // Loops over the shorter of the two arrays, so every value written has a position.
                if (groupHeaderTextPosition.Length < groupHeaderValues.Length) limit = groupHeaderTextPosition.Length;
                for (int i = 0; i < limit; i++)
                {
                    string cellRange = ecToExcelCellRange(groupHeaderTextPosition[i], iRow, 0);
                    // A position listed as numeric wins over date detection; anything neither
                    // numeric nor a date is written as text.
                    if (groupHeaderTextPositionNumeric != null && ecExtender.ecSearchString(groupHeaderTextPositionNumeric, groupHeaderTextPosition[i]) >= 0)
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = ecExtender.ecToNumber<decimal>(groupHeaderValues[i]);
                    else if (ecExtender.ecIsConvertibleToDateType(groupHeaderValues[i]))
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = ecExtender.ecToShortDate<DateTime>(groupHeaderValues[i]);
                    else
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = groupHeaderValues[i];
                    // The value goes into the range's first cell before merging, so it is the
                    // value the merged cell shows.
                    ecMergeCell(xlWorksheet, cellRange);
                    ecCopyCellStyle(xlWorksheet, cellRange, groupHeaderCellStyleAddress, true);
                    isRowWritten = true;
                }
            }
            if (isRowWritten)
            {
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
                for (int ig = 1; ig <= groupSpacingAfterHeader; ig++)
                    ecUnHideRow(xlWorksheet, iRow + ig, hideRow, deleteRow);
                iRow = iRow + 1 + groupSpacingAfterHeader;
            }
        }
        /// <summary>
        /// Does nothing unless resizeTable is true. Example: a table at A5:F20 with 3 rows inserted
        /// becomes A5:F23.
        /// </summary>
        public static void ecInsertRow(this ExcelPackage xlPackage, ExcelWorksheet xlWorksheet
                                        , ExcelTable xlTable
                                        , int rowFrom
                                        , int rowsAffected
                                        , int copyStyleFromRow
                                        , ref ExcelAddressBase origTableAddress
                                        , bool resizeTable)
        {
            ExcelAddressBase newAddress;
            newAddress = origTableAddress;
            if (resizeTable)
            {
                xlWorksheet.InsertRow(rowFrom, rowsAffected, copyStyleFromRow);
                newAddress = new ExcelAddressBase(origTableAddress.Start.Row, origTableAddress.Start.Column, origTableAddress.End.Row + rowsAffected, origTableAddress.End.Column);
                // Replaces every occurrence of the old address text in the table XML, then stores
                // the new address back into the ref argument.
                xlTable.TableXml.InnerXml = xlTable.TableXml.InnerXml.Replace(origTableAddress.Address.ToString(), newAddress.Address.ToString());
                origTableAddress = newAddress;
                // Other tables below the inserted rows are shifted by the same count.
                ecResizeOtherTable(xlPackage, xlTable.Name, "insert", rowFrom, rowsAffected);
            };
        }
        /// <summary>
        /// Rewrites grandTotalFormula in place for each entry whose column name is all letters.
        /// Example: column "D", rows 5 to 20 gives "SUBTOTAL(109,D5:D20)". grandTotalColName must
        /// be at least as long as grandTotalFormula.
        /// </summary>
        static void SetGrandTotalSumFunction(string[] grandTotalColName, string[] grandTotalFormula, int startingRow, int endingRow, string funcName = "SUBTOTAL(109,")
        {
            for (int index = 0; index < grandTotalFormula.Length; index++)
            {
                if (ecExtender.ecIsAllLetters(grandTotalColName[index]))
                {
                    grandTotalFormula[index] = funcName + grandTotalColName[index] + startingRow + ":" + grandTotalColName[index] + endingRow +")";
                };
            };
        }
        /// <summary>
        /// Each row under the marker column names a DataTable field, and that field's values for
        /// every DataTable row are written across to the right. Example: marker in column 2, field
        /// "Amount", 3 DataTable rows fills columns 3, 4 and 5 of that row.
        /// </summary>
        public static void ecFillTableFormView(this ExcelPackage xlPackage
                                             , ExcelWorksheet xlWorksheet
                                             , ExcelTable xlTable
                                             , DataTable dt
                                )
        {
            string fieldName;
            int stRow = 0, endRow = 0;
            ecExtender.ecGetExcelTableRange(xlTable, out stRow, out endRow);

            // "_ColumnName" is tried first, with "_FormView" as the fallback; an index of 0 or
            // less means the column was not found.
            int colIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_ColumnName");
            if (colIndex <= 0)
                colIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_FormView");
            if (colIndex <= 0) return;

            int fieldCount = dt.Rows.Count;
            // Starts one row below stRow, so the row at stRow is never filled.
            for (int iRow = stRow + 1; iRow <= endRow; iRow++)
            {
                if (xlWorksheet.Cells[iRow, colIndex].Value != null)
                {
                    fieldName = xlWorksheet.Cells[iRow, colIndex].Value.ToString();
                    int colScan = DatasetExtender.ecGetColumnIndex(dt, fieldName);
                    // Names with no matching DataTable column are skipped, leaving that row
                    // unchanged.
                    if (colScan >= 0)
                    {
                        for (int iField = 0; iField < fieldCount; iField++)
                        {
                            xlWorksheet.Cells[iRow, colIndex + iField + 1].Value = dt.Rows[iField][colScan];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only with at least two columns, and when either the first column is named
        /// "_columnname" in any case or some column name starts with "_FormView".
        /// </summary>
        public static Boolean ecIsTableFormView(this ExcelTable xlTable)
        {
            if (xlTable.Columns.Count >= 2)
                if (xlTable.Columns[0].Name.ToLower() == "_columnname" || ecSearchLikeColumnName(xlTable, "_FormView").Length > 0) return true;
            return false;
        }
        /// <summary>
        /// The group-by fields come from the parentheses in a column name starting with
        /// "_summaryview", split on commas; for example "_SummaryView(Region,Year)" gives Region
        /// and Year. Any exception is swallowed and yields false.
        /// </summary>
        public static Boolean ecIsTableSummaryView(this ExcelTable xlTable, out string[] fldGroupBy)
        {
            fldGroupBy = null;
            try
            {
                int start, end;
                string fn = ecSearchLikeColumnName(xlTable, "_summaryview");
                if (fn.Length > 0)
                {
                    fldGroupBy = ecExtender.ecToStringArray(ecExtender.ecSubstringInset(fn, '(', ')', out start, out end, false), ',', true, true);
                    if (fldGroupBy.Length > 0) return true;
                }
            } catch { }
            return false;
        }
        /// <summary>
        /// Matches by case-insensitive prefix and returns the first matching name in its own case,
        /// or an empty string when none match.
        /// </summary>
        public static string ecSearchLikeColumnName(this ExcelTable xlTable, string columnName)
        {
            string rslt = string.Empty;
            for (int i = 0; i < xlTable.Columns.Count; i++)
                if (ecExtender.ecLeft(xlTable.Columns[i].Name.ToLower(), columnName.Length) == columnName.ToLower())
                {
                    rslt = xlTable.Columns[i].Name;
                    break;
                }
            return rslt;
        }
        /// <summary>
        /// Renames each column whose name contains "mapcolumn" to the field name found in the
        /// DataTable, keeping the old name when the lookup gives null or empty.
        /// </summary>
        public static void ecUpdateExcelTableColumnName(this ExcelTable xlTable, DataTable dt)
        {
            for (int i = 0; i < xlTable.Columns.Count; i++)
                if (xlTable.Columns[i].Name.ToLower().IndexOf("mapcolumn") >= 0)
                {
                    string cn = DatasetExtender.ecGetColumnFieldName(dt, xlTable.Columns[i].Name);
                    if (cn != null && cn.Length > 0) xlTable.Columns[i].Name = cn;
                }
        }
        /// <summary>
        /// Returns the "_RowNo" column index; a value of 0 or less means the column is absent.
        /// </summary>
        public static int ecGetExcelTableColumnIndexRowNo(this ExcelTable xlTable)
        {
            int colIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_RowNo");
            if (colIndex <= 0) colIndex = ecExtender.ecGetExcelTableColumnIndex(xlTable, "_RowNo");
            return colIndex;
        }
        public static string[] ecConvertTableFieldNameToExcelColumnAddress(this ExcelTable xlTable, string[] fieldNames)
        {
            // addresses and fieldNames are the same array, so the caller's array is changed in
            // place. Names found in the table are replaced by their column value, and the others
            // stay as they are.
            string[] addresses = fieldNames;
            for (int i = 0; i < addresses.Length; i++)
                if (ecGetExcelTableColIndex(xlTable, fieldNames[i]) >= 0)
                    addresses[i] = ecExtender.ecGetExcelTableColumnIndex<string>(xlTable, fieldNames[i]); 
            return addresses;
        }
        public static string ecGetExcelTablePrimaryKey(this ExcelTable xlTable)
        {
            string primKey = string.Empty;
            // A first column named "primarykey" or "_primarykey" returns the fixed text
            // "PrimaryKey" without scanning the rest.
            if (xlTable.Columns[0].Name.ToLower() == "primarykey" || xlTable.Columns[0].Name.ToLower() == "_primarykey") return "PrimaryKey";
            for (int i = 0; i < xlTable.Columns.Count; i++)
                if (ecExtender.ecLeft(xlTable.Columns[i].Name.ToLower(), 10) == "primarykey" || ecExtender.ecLeft(xlTable.Columns[i].Name.ToLower(), 11) == "_primarykey")
                {
                    // "PrimaryKey(OrderId)" and "_PrimaryKey.OrderId" both give "OrderId". A match
                    // with neither character still stops the search and returns empty. IndexOf > 0
                    // ignores a character at position 0.
                    if (xlTable.Columns[i].Name.IndexOf("(") > 0)
                        primKey = ecExtender.ecSubstringInset(xlTable.Columns[i].Name, '(', ')', false);
                    else if (xlTable.Columns[i].Name.IndexOf(".") > 0)
                        primKey = xlTable.Columns[i].Name.Substring(xlTable.Columns[i].Name.IndexOf(".") + 1);
                    break;
                }
            return primKey;
        }
        /// <summary>
        /// Same parsing as ecGetExcelTablePrimaryKey, for the "primarygroupkey" prefix, but with no
        /// first-column shortcut.
        /// </summary>
        public static string ecGetExcelTablePrimaryGroupKey(this ExcelTable xlTable)
        {
            string primKey = string.Empty;
            for (int i = 0; i < xlTable.Columns.Count; i++)
                if (ecExtender.ecLeft(xlTable.Columns[i].Name.ToLower(), 15) == "primarygroupkey" || ecExtender.ecLeft(xlTable.Columns[i].Name.ToLower(), 16) == "_primarygroupkey")
                {
                    if (xlTable.Columns[i].Name.IndexOf("(") > 0)
                        primKey = ecExtender.ecSubstringInset(xlTable.Columns[i].Name, '(', ')', false);
                    else if (xlTable.Columns[i].Name.IndexOf(".") > 0)
                        primKey = xlTable.Columns[i].Name.Substring(xlTable.Columns[i].Name.IndexOf(".") + 1);
                    break;
                }
            return primKey;
        }
    }
}
