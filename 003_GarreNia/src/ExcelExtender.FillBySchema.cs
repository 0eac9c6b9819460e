/*
 * Fills an EPPlus worksheet table from a DataTable as a schema directs, with helpers that find
 * that schema and adjust grouped rows. ecGetCorrespondingTableSchema finds the schema table by
 * name or by its "AppliedToTableName" value and copies it to a DataTable. ecFillTable calls
 * ecSetTableSchema, then reads every setting from the static ExcelTableSchema. With those settings
 * it reshapes the data, makes room in the sheet, writes rows with nested group headers and
 * footers, adds grand totals and trims surplus rows. ecGetCellValueEncloseInParenthesis keeps a
 * parenthesised cell text in a global. The two GroupRowSection methods unhide, or clear the delete
 * mark on, placeholder rows whose group still has data.
 */
using System;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing;
using OfficeOpenXml.FormulaParsing.ExpressionGraph;
using OfficeOpenXml.Table;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Returns the schema for xlTableName as a DataTable, or an empty DataTable with no columns
        /// when no schema table exists. The lookup tries a named table first. Only if that fails
        /// does it scan every table in the package for one whose "AppliedToTableName" value equals
        /// xlTableName, and the first such table wins.
        /// </summary>
        public static DataTable ecGetCorrespondingTableSchema(this ExcelPackage xlPackage, string xlTableName, string xlTableSchemaName = null)
        {
            DataTable dtSchema = new DataTable();
            ExcelTable xlTableSchema = null;

            // A null or empty schema name falls back to the table name plus "Schema", so a table
            // "Orders" looks for "OrdersSchema". Any other name is used as given, which makes the
            // else-if test always true when it is reached.
            if (xlTableSchemaName == null || xlTableSchemaName.Length == 0)
                xlTableSchema = ecGetTable(xlPackage, xlTableName + "Schema");
            else if (xlTableSchemaName != null && xlTableSchemaName.Length > 0)
                xlTableSchema = ecGetTable(xlPackage, xlTableSchemaName);

            // Fallback when the named lookup found nothing. The comparison with xlTableName is
            // exact and case-sensitive, and tables whose value is null are skipped.
            if (xlTableSchema == null)
            {
                //Get the table schema it is referred to
                ExcelTable[] xlTables = ecGetTables(xlPackage, null);

                foreach (ExcelTable table in xlTables)
                {
                    string appliedTableName = ecGetTableValue(table, "AppliedToTableName");

                    if (appliedTableName != null && appliedTableName == xlTableName)
                    {
                        xlTableSchema = table;
                        break;
                    }
                }
            }

            // Without a schema table, dtSchema stays the empty DataTable created at the start, so
            // callers get no rows rather than null.
            if (xlTableSchema != null)
                dtSchema = ecCopyToDataTable(xlTableSchema, true, false);

            return dtSchema;
        }

        

        /// <summary>
        /// Writes dt into xlTable on xlWorksheet, and the order of stages matters. The schema comes
        /// first, because every later branch reads ExcelTableSchema. Then the data is reshaped and
        /// rows are inserted so the table is large enough. The row loop moves fillDataRowFrom down
        /// past each header, data row and footer, and grand totals follow. Surplus rows are removed
        /// last, because that step compares the final table range with dt.Rows.Count. A schema with
        /// a primary key, or a form-view table, leaves early through other fill methods.
        /// </summary>
        public static void ecFillTable(this ExcelPackage xlPackage, DataTable dt, ExcelWorksheet xlWorksheet, ExcelTable xlTable, string relativeTableName = "", string relativeTableSchemaName = "")
        {
            // An empty relativeTableName means the table's own name. This test sits outside the
            // try, so a null name throws to the caller instead of showing a message box.
            if (relativeTableName.Length == 0)
                relativeTableName = xlTable.Name;

            try
            {
                // Must run before anything below, since every following decision reads the static
                // ExcelTableSchema fields, which are shared rather than passed in.
                ecSetTableSchema(xlPackage, xlTable, relativeTableName, relativeTableSchemaName);

                // A primary key switches to the keyed fill in ecFillTableWithPrimaryKey and
                // returns. Everything else here is skipped, including the surplus-row trimming and
                // the hide and delete passes.
                if (ExcelTableSchema.PrimaryKey != null && ExcelTableSchema.PrimaryKey.Length > 0)
                {
                    ecFillTableWithPrimaryKey(xlPackage, dt, xlTable.WorkSheet.Name, xlTable.Name, ExcelTableSchema.PrimaryKey);
                    return;
                }

                int fromRow = 0;
                int toRow = 0;
                int firstColumn = 0;
                int iHideRow = -1;
                int iDeleteRow = -1;
                string[] suppressColumnIfDuplicateName_G1 = new string[0];

                string groupRowG1Header = "";
                string groupRowG1Footer = "";
                string[] groupRowG1Footers = new string[0];
                string groupRowG2Footer = "";
                string[] groupRowG2Footers = new string[0];
                string[] groupRowG3Footers = new string[0];
                string groupRowG1Balance = "";
                string groupRowG2Balance = "";
                string groupRowG3Balance = "";
                int dataLen = 0;
                int startingRow = 0;
                int fillDataRowFrom = 0;


                // fromRow and toRow bound the whole table including its header row; the header
                // adjustment follows a few lines below.
                ecExtender.ecGetExcelTableRange(xlTable, out fromRow, out toRow);
                ExcelAddressBase range = xlTable.Address;
                ExcelAddressBase newRange = range;

                firstColumn = xlTable.ecGetExcelTableStartingColumn();
                iHideRow = ecGetExcelTableColumnIndexHideRow(xlTable);
                iDeleteRow = ecGetExcelTableColumnIndexDeleteRow(xlTable);
                // iHideRow and iDeleteRow are each tested for a value above 0 before the hide and
                // delete passes at the end run; ecRowNo is handed to ecFillExcelCell together with
                // the running counter.
                int ecRowNo = ecGetExcelTableColumnIndexRowNo(xlTable);

                // Counts the data rows handed to ecFillExcelCell. It rises for every row and is
                // never reset at a group boundary.
                int ecRowCounter = 0;


                // From here fromRow is the first data row: a table at rows 4 to 14 with a header
                // fills from row 5.
                if (xlTable.ShowHeader)
                    fromRow = fromRow + 1;

                fillDataRowFrom = fromRow;

                string insAtBeg;
                string insAtEnd;
                int insRowAt;
                string fillAtEnd;
                string delAtBeg;
                string delAtEnd;
                int copyStyleFromRow;
                string appendRecordNotFound;

                // Applies the schema's DataFilter and DataSort to current rows only, so rows
                // marked deleted in dt are not written; the returned table replaces dt for the
                // rest of the method.
                dt = DatasetExtender.ecCopyDataRow(dt, ExcelTableSchema.DataFilter, ExcelTableSchema.DataSort, DataViewRowState.CurrentRows);

                // Transposing needs both the column to transpose by and the pivot column; if
                // either is empty, dt stays in its row form.
                if (ExcelTableSchema.TransposeBy.Length > 0 && ExcelTableSchema.TransposePivotBy.Length > 0)
                    dt = DatasetExtender.ecTransposeBy(dt, ExcelTableSchema.TransposeBy, ExcelTableSchema.TransposePivotBy, ExcelTableSchema.TransposeSortBy, xlTable, ExcelTableSchema.TransposeColumnTitle, ExcelTableSchema.TransposeColumnGroupTitle, ExcelTableSchema.TransposeColumnGroupKey);

                string[] groupByFields = null;
                if (ExcelTableSchema.GroupBy != null && ExcelTableSchema.GroupBy.Length > 0)
                {
                    // Normalises the GroupBy text before splitting it on commas.
                    // "_GroupBy(Region,Year)" becomes "_groupby(region,year)", then
                    // "(region,year)", then "region,year", giving the fields region and year. The
                    // names therefore reach ecGroupBy in lower case.
                    groupByFields = ExcelTableSchema.GroupBy.ToLower().Replace("_groupby", "").Replace("(", "").Replace(")", "").ecToStringArray(',', true, true);
                    dt = DatasetExtender.ecGroupBy(dt, groupByFields);
                }

                groupByFields = null;
                // A summary-view table groups again by the fields that ecIsTableSummaryView
                // reports, after any schema GroupBy, so both groupings can apply in turn.
                if (ecIsTableSummaryView(xlTable, out groupByFields))
                {
                    dt = DatasetExtender.ecGroupBy(dt, groupByFields);
                }

                // Form-view tables are filled by ecFillTableFormView and return here, before any
                // row insertion, grouping loop, totals or trimming. A null dt returns without
                // writing anything.
                if (ecIsTableFormView(xlTable))
                {
                    if (dt != null)
                        ecFillTableFormView(xlPackage, xlWorksheet, xlTable, dt);

                    return;
                }

                insAtBeg = ExcelTableSchema.InsertAtTheBeginning;
                insAtEnd = ExcelTableSchema.InsertAtTheEnd;
                insRowAt = ExcelTableSchema.InsertRowAt;
                fillAtEnd = ExcelTableSchema.FillAtTheEnd;
                delAtBeg = ExcelTableSchema.DeleteAtTheBeg;
                delAtEnd = ExcelTableSchema.DeleteAtTheEnd;
                copyStyleFromRow = ExcelTableSchema.CopyStyleFromRow;
                appendRecordNotFound = ExcelTableSchema.AppendRecordNotFound;

                // The default suppression list joins both schema lists when both exist and
                // otherwise takes whichever one is set. It stays an empty array when neither is
                // set, and group headers later replace it with their own lists.
                if (ExcelTableSchema.SuppressColumnNameIfDuplicated != null && ExcelTableSchema.SuppressColumnName != null)
                    suppressColumnIfDuplicateName_G1 = ecExtender.ecAppendStringArray(ExcelTableSchema.SuppressColumnNameIfDuplicated, ExcelTableSchema.SuppressColumnName);
                else if (ExcelTableSchema.SuppressColumnNameIfDuplicated != null)
                    suppressColumnIfDuplicateName_G1 = ExcelTableSchema.SuppressColumnNameIfDuplicated;
                else if (ExcelTableSchema.SuppressColumnName != null)
                    suppressColumnIfDuplicateName_G1 = ExcelTableSchema.SuppressColumnName;



                // FillOutside starting with "Y" or "y" writes below the table instead of inside
                // it, so no rows are inserted. With toRow 20, a FillStartAtRow of 3 starts at row
                // 23, and any value of 1 or less starts at row 21.
                if (ecExtender.ecLeft(ExcelTableSchema.FillOutside, 1).ToUpper() == "Y")
                {
                    if (ExcelTableSchema.FillStartAtRow > 1)
                        fillDataRowFrom = toRow + ExcelTableSchema.FillStartAtRow;
                    else
                        fillDataRowFrom = toRow + 1;
                }
                else
                {
                    // The table holds toRow - fromRow + 1 data rows, so this is true only when dt
                    // has more rows than that. With rows 5 to 9 (five rows) and eight data rows, 7
                    // > 4, and dataLen is 8 - 4 - 1 = 3 rows to add.
                    if (dt.Rows.Count - 1 > toRow - fromRow)
                    {
                        //Add more rows
                        dataLen = dt.Rows.Count - (toRow - fromRow) - 1;

                        startingRow = toRow + 1;
                        // The insert position follows this order of precedence. An explicit
                        // InsertRowAt counts from the first data row (fromRow 5 and InsertRowAt 2
                        // give row 7). Next comes insert at the end, then insert at the beginning
                        // (schema or global setting) at the second data row, and otherwise the
                        // rows go just below the table.
                        if (insRowAt > 0) //special no override
                            startingRow = fromRow + insRowAt;
                        else if (insAtEnd == "Y") //Insert at end
                            startingRow = toRow + 1;
                        else if (insAtBeg == "Y" || GlobalVariable.ExcelRowInsertAtTheBeginning)
                            startingRow = fromRow + 1;

                        // Rows are only inserted when AddNewRow is "Y". Otherwise the extra data
                        // overruns the table's bottom edge. Without a CopyStyleFromRow the new
                        // rows take the style of the first data row, which the insert never moves.
                        if (ExcelTableSchema.AddNewRow == "Y")
                        {
                            ecInsertRow(xlPackage, xlWorksheet, xlTable, startingRow, dataLen, copyStyleFromRow > 0 ? copyStyleFromRow : fromRow, ref range, ExcelTableSchema.AddNewRow.ecToBool());
                        }

                        // A FillStartAtRow above 1 skips that many rows minus one inside the
                        // table, so a value of 3 leaves the first two data rows untouched.
                        if (ExcelTableSchema.FillStartAtRow > 1)
                            fillDataRowFrom = fillDataRowFrom + ExcelTableSchema.FillStartAtRow - 1;

                        // The insert may have moved the table's end, so the range is read again
                        // and fromRow is moved past the header once more. The surplus-row count at
                        // the end depends on these refreshed values.
                        xlTable.ecGetExcelTableRange(out fromRow, out toRow);

                        if (xlTable.ShowHeader)
                            fromRow = fromRow + 1;
                    }
                    else
                    {
                        if (ExcelTableSchema.FillStartAtRow > 1)
                            fillDataRowFrom = fillDataRowFrom + ExcelTableSchema.FillStartAtRow - 1;
                    }

                    // This applies when the table has more rows than the data and filling is set
                    // to the end, or the global setting is not top-down. The start then moves down
                    // by toRow - dt.Rows.Count - fromRow rows: with rows 5 to 14 and four data
                    // rows it moves 14 - 4 - 5 = 5 rows, from row 5 to row 10.
                    if (toRow > fromRow + dt.Rows.Count)
                        if (fillAtEnd == "Y" || !GlobalVariable.ExcelFillRowFromTheTop)
                            fillDataRowFrom = fillDataRowFrom + toRow - dt.Rows.Count - fromRow;
                }

                DataTable dtSummaryInfo = new DataTable();
                // If any spelling of the "_WithFormula" marker column exists,
                // ecCopyFormulaToDataTable captures the table's formulas before the fill loops
                // write any cell. Otherwise dtSummaryInfo stays an empty table. It is passed to
                // every cell fill and total call below.
                if (ecExtender.ecGetExcelTableColumnIndex(xlTable, "_WithFormula") > 0 ||
                        ecExtender.ecGetExcelTableColumnIndex(xlTable, "_WithFormula.Y") > 0 ||
                        ecExtender.ecGetExcelTableColumnIndex(xlTable, "_WithFormula(Y)") > 0)
                {
                    dtSummaryInfo = ecCopyFormulaToDataTable(xlTable);
                }

                // These are indexes into dt for up to three nesting levels. A negative index means
                // that level is not used, so its headers, footers and boundary checks are all
                // skipped.
                int group1KeyIndex = dt.ecGetColumnIndex(ExcelTableSchema.Group1Key);
                int group2KeyIndex = dt.ecGetColumnIndex(ExcelTableSchema.Group2Key);
                int group3KeyIndex = dt.ecGetColumnIndex(ExcelTableSchema.Group3Key);
                // Excel column index of Group1Key. It alone decides between the grouped loop and
                // the plain row loop below, so Group1Key must also be a column of the Excel table
                // for grouping to happen.
                int xlColumnIndex1 = xlTable.ecGetExcelTableColumnIndex(ExcelTableSchema.Group1Key);
                int xlColumnIndex2 = xlTable.ecGetExcelTableColumnIndex(ExcelTableSchema.Group2Key);

                // Builds a sort string so the rows of each group sit next to each other. The loop
                // needs this because it finds group boundaries by comparing each row with the next
                // one. Group1Key "Region", Group2Key "City" and DataSort "Amount DESC" give
                // "Region,City,Amount DESC".
                string groupKey = "";
                if (ExcelTableSchema.Group3Key.Length > 0)
                    groupKey = ExcelTableSchema.Group1Key + "," + ExcelTableSchema.Group2Key + "," + ExcelTableSchema.Group3Key;
                else if (ExcelTableSchema.Group2Key.Length > 0)
                    groupKey = ExcelTableSchema.Group1Key + "," + ExcelTableSchema.Group2Key;
                else if (ExcelTableSchema.Group1Key.Length > 0)
                    groupKey = ExcelTableSchema.Group1Key;

                if (groupKey.Length > 0 && ExcelTableSchema.DataSort.Length > 0)
                    groupKey = groupKey + "," + ExcelTableSchema.DataSort;
                else if (groupKey.Length == 0)
                    groupKey = ExcelTableSchema.DataSort;

                if (groupKey.Length > 0)
                    dt.DefaultView.Sort = groupKey;

                // ToTable materialises the view in sorted order, so dt.Rows[i] below follows the
                // sort instead of the original row order.
                dt = dt.DefaultView.ToTable();

                //GrandTotal will not sum by, so we bypass it
                string[] grandTotalColumnName = null;
                string[] totalVal = null;
                // Grand total cells are collected in totalVal, one slot per grand total column.
                // Both stay null when the schema names no grand total columns, and the grand total
                // block after the loops is then skipped.
                if (ExcelTableSchema.GrandTotalColumnName != null && ExcelTableSchema.GrandTotalColumnName.Length != 0)
                {
                    grandTotalColumnName = ExcelTableSchema.GrandTotalColumnName;
                    totalVal = new string[grandTotalColumnName.Length];
                }

                string[] group1StatColumn = ExcelTableSchema.Group1TotalColumnName;

                // Grouped fill. For each row the loop opens headers for levels that have just
                // started and writes the row. It then closes footers, innermost level first, for
                // levels that end at the next row. Every header and footer call moves
                // fillDataRowFrom by reference.
                if (xlColumnIndex1 > 0)
                {
                    string[] group1TotalColumnName;
                    string[] group2StatColumn = ExcelTableSchema.Group2TotalColumnName;
                    string[] group2TotalColumnName;
                    string[] group3StatColumn = ExcelTableSchema.Group3TotalColumnName;

                    // One slot per level-1 and level-2 total column. Each array is passed to the
                    // next inner level's footer or total call. It is recreated empty after its own
                    // level's total is written, so a group never carries values from the previous
                    // group. Level 3, the innermost, has no such array.
                    group1TotalColumnName = new string[group1StatColumn.Length];
                    group2TotalColumnName = new string[group2StatColumn.Length];

                    // The "unmatched" values and the true flags make the first row open every used
                    // level's header.
                    string group1Value = "unmatched";
                    bool begGroup1 = true;
                    string group2Value = "unmatched";
                    bool begGroup2 = true;
                    string rowKey = "unmatched";
                    bool begRow = true;

                    // Row where each level's current section begins. It is reset to
                    // fillDataRowFrom right after that level's header and passed to that level's
                    // footer or total call.
                    int row1Offset = fillDataRowFrom;
                    int row2Offset = fillDataRowFrom;
                    int row3Offset = fillDataRowFrom;

                    // This is false right after any header. The first data row of a group is then
                    // written with the base SuppressColumnName list and -1 for the row-number
                    // arguments. Later rows use the level's duplicate-suppression list and the
                    // running counter.
                    bool cellFilled = false;

                    DataRow dr, drNext;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        //Update the __RowNo
                        ecRowCounter += 1;

                        dr = dt.Rows[i];

                        // drNext is null only on the last row, and the footer tests below treat
                        // that as closing every open level.
                        if (i + 1 < dt.Rows.Count)
                            drNext = dt.Rows[i + 1];
                        else
                            drNext = null;

                        // Header for a new level-1 group. Its texts are split on commas, and each
                        // part is converted against the current row. The footer and balance texts
                        // are also converted now, from the group's first row, and used later when
                        // the footer is written.
                        if (begGroup1 && group1KeyIndex >= 0)
                        {
                            group1Value = dr[group1KeyIndex].ToString();

                            groupRowG1Header = DatasetExtender.ecGetConvertedValue(dr, ExcelTableSchema.Group1HeaderText);
                            string[] _groupRowG1Header = ExcelTableSchema.Group1HeaderText.Split(',');

                            for (int j = 0; j < _groupRowG1Header.Length; j++)
                                _groupRowG1Header[j] = DatasetExtender.ecGetConvertedValue(dr, _groupRowG1Header[j]);

                            groupRowG1Footer = DatasetExtender.ecGetConvertedValue(dr, ExcelTableSchema.Group1FooterText);
                            // Split creates a fresh array, so converting its items does not alter
                            // the schema's Group1FooterText.
                            groupRowG1Footers = ExcelTableSchema.Group1FooterText.Split(',');

                            for (int j = 0; j < groupRowG1Footers.Length; j++)
                                groupRowG1Footers[j] = DatasetExtender.ecGetConvertedValue(dr, groupRowG1Footers[j]);

                            groupRowG1Balance = DatasetExtender.ecGetConvertedValue(dr, ExcelTableSchema.Group1BalanceText);


                            // ecSetGroupHeader advances fillDataRowFrom past the spacing and
                            // header rows, and row1Offset then marks the group's first data row.
                            ecSetGroupHeader(xlWorksheet, _groupRowG1Header, ExcelTableSchema.Group1HeaderTextPosition, ExcelTableSchema.Group1HeaderTextPositionNumeric, ref fillDataRowFrom, row1Offset, ExcelTableSchema.Group1SpacingBeforeHeader, ExcelTableSchema.Group1SpacingAfterHeader, ExcelTableSchema.Group1HeaderTextCellStyleAddress, iHideRow, iDeleteRow);
                            row1Offset = fillDataRowFrom;

                            begGroup1 = false;
                            cellFilled = false;
                            // From here until another header opens, rows after the first use this
                            // level's own list of columns to suppress when duplicated.
                            suppressColumnIfDuplicateName_G1 = ExcelTableSchema.Group1SuppressIfDuplicateColumnName;

                        }

                        if (begGroup2 && group2KeyIndex >= 0)
                        {
                            group2Value = dr[group2KeyIndex].ToString();
                            // Copies of the schema's arrays are converted, so later groups read
                            // the schema texts unchanged.
                            string[] _groupRowG2Header = (string[])ExcelTableSchema.Group2HeaderText.Clone();
                            for (int j = 0; j < _groupRowG2Header.Length; j++)
                                _groupRowG2Header[j] = DatasetExtender.ecGetConvertedValue(dr, _groupRowG2Header[j]);

                            groupRowG2Footers = (string[])ExcelTableSchema.Group2FooterText.Clone();
                            for (int j = 0; j < groupRowG2Footers.Length; j++)
                                groupRowG2Footers[j] = DatasetExtender.ecGetConvertedValue(dr, groupRowG2Footers[j]);

                            groupRowG2Balance = DatasetExtender.ecGetConvertedValue(dr, ExcelTableSchema.Group2BalanceText);


                            ecSetGroupHeader(xlWorksheet, _groupRowG2Header, ExcelTableSchema.Group2HeaderTextPosition, ExcelTableSchema.Group2HeaderTextPositionNumeric, ref fillDataRowFrom, row2Offset, ExcelTableSchema.Group2SpacingBeforeHeader, ExcelTableSchema.Group2SpacingAfterHeader, ExcelTableSchema.Group2HeaderTextCellStyleAddress, iHideRow, iDeleteRow);
                            row2Offset = fillDataRowFrom;

                            begGroup2 = false;
                            cellFilled = false;
                            suppressColumnIfDuplicateName_G1 = ExcelTableSchema.Group2SuppressIfDuplicateColumnName;

                        }

                        // Same header step for level 3. A new level-1 or level-2 group always
                        // reopens it too, because a change at an outer level sets every inner
                        // flag.
                        if (begRow && group3KeyIndex >= 0)
                        {
                            rowKey = dr[group3KeyIndex].ToString();
                            string[] _groupRowG3Header = (string[])ExcelTableSchema.Group3HeaderText.Clone();
                            for (int j = 0; j < _groupRowG3Header.Length; j++)
                                _groupRowG3Header[j] = DatasetExtender.ecGetConvertedValue(dr, _groupRowG3Header[j]);

                            groupRowG3Footers = (string[])ExcelTableSchema.Group3FooterText.Clone();
                            for (int j = 0; j < groupRowG3Footers.Length; j++)
                                groupRowG3Footers[j] = DatasetExtender.ecGetConvertedValue(dr, groupRowG3Footers[j]);

                            groupRowG3Balance = DatasetExtender.ecGetConvertedValue(dr, ExcelTableSchema.Group3BalanceText);

                            ecSetGroupHeader(xlWorksheet, _groupRowG3Header, ExcelTableSchema.Group3HeaderTextPosition, ExcelTableSchema.Group3HeaderTextPositionNumeric, ref fillDataRowFrom, row3Offset, ExcelTableSchema.Group3SpacingBeforeHeader, ExcelTableSchema.Group3SpacingAfterHeader, ExcelTableSchema.Group3HeaderTextCellStyleAddress, iHideRow, iDeleteRow);
                            row3Offset = fillDataRowFrom;

                            begRow = false;
                            cellFilled = false;
                            suppressColumnIfDuplicateName_G1 = ExcelTableSchema.Group3SuppressIfDuplicateColumnName;

                        }

                        // The first row after a header is written with the schema's base
                        // suppression list, so a repeated value still appears at the top of each
                        // group.
                        if (!cellFilled)
                        {
                            ecFillExcelCell(xlWorksheet, xlTable, dt, dr, fillDataRowFrom, firstColumn, dtSummaryInfo, iHideRow, iDeleteRow, ExcelTableSchema.SuppressColumnName, -1, -1);
                            cellFilled = true;
                        }
                        else
                        {
                            ecFillExcelCell(xlWorksheet, xlTable, dt, dr, fillDataRowFrom, firstColumn, dtSummaryInfo, iHideRow, iDeleteRow, suppressColumnIfDuplicateName_G1, ecRowNo, ecRowCounter);
                        }

                        // Each data row takes exactly one sheet row; headers and footers add their
                        // own rows through the ref parameter.
                        fillDataRowFrom += 1;

                        // Looks one row ahead by column name, and a change at an outer level also
                        // restarts all inner levels. For rows (A,x), (A,y), (B,y) on Group1Key and
                        // Group2Key, row 1 reopens level 2, and row 2 reopens levels 1 and 2.
                        if (group1KeyIndex >= 0 && drNext != null && group1Value != drNext[ExcelTableSchema.Group1Key].ToString())
                        {
                            begGroup1 = true;
                            begGroup2 = true;
                            begRow = true;
                        }
                        else if (group2KeyIndex >= 0 && drNext != null && group2Value != drNext[ExcelTableSchema.Group2Key].ToString())
                        {
                            begGroup2 = true;
                            begRow = true;
                        }
                        else if (group3KeyIndex >= 0 && drNext != null && rowKey != drNext[ExcelTableSchema.Group3Key].ToString())
                        {
                            begRow = true;
                        }


                        // Footers close innermost first (level 3, then 2, then 1), so nested
                        // totals land in order under their data, and the last row closes every
                        // level. Level 3's footer receives level 2's stat columns and name array.
                        if (group3KeyIndex >= 0 && (begRow || drNext == null))
                        {
                            ecSetGroupFooter(
                                xlWorksheet,
                                groupRowG3Footers,
                                ExcelTableSchema.Group3FooterTextPosition,
                                ExcelTableSchema.Group3FooterTextPositionNumeric,
                                ref fillDataRowFrom,
                                row3Offset,
                                group3StatColumn,
                                ExcelTableSchema.Group3TotalFunctionName,
                                group2StatColumn,
                                group2TotalColumnName,
                                ExcelTableSchema.Group3SpacingBeforeFooter,
                                ExcelTableSchema.Group3SpacingAfterFooter,
                                ExcelTableSchema.Group3FooterTextCellStyleAddress,
                                ExcelTableSchema.Group3TotalColumnPosition,
                                ExcelTableSchema.Group3TotalCellStyleAddress,
                                ExcelTableSchema.Group3TotalNearCellStyleAddress,
                                dtSummaryInfo,
                                groupRowG3Balance,
                                ExcelTableSchema.Group3SpacingBeforeBalance,
                                ExcelTableSchema.Group3BalanceTextPosition,
                                ExcelTableSchema.Group3BalanceTextCellStyleAddress,
                                ExcelTableSchema.Group3BalanceColumnFormula,
                                ExcelTableSchema.Group3BalanceColumnPosition,
                                ExcelTableSchema.Group3BalanceCellStyleAddress,
                                iHideRow,
                                iDeleteRow);
                        }

                        if (group2KeyIndex >= 0 && (begGroup2 || drNext == null))
                        {
                            // With a level 3 present, level 2 closes through ecSetGroupTotal and
                            // uses only its first footer text position. Without one, it closes
                            // through ecSetGroupFooter with the full footer texts and positions.
                            if (group3KeyIndex >= 0)
                            {
                                ecSetGroupTotal(
                                    xlWorksheet,
                                    groupRowG2Footer,
                                    ref fillDataRowFrom,
                                    row2Offset,
                                    group2StatColumn,
                                    ExcelTableSchema.Group2TotalFunctionName,
                                    group2TotalColumnName,
                                    group1StatColumn,
                                    group1TotalColumnName,
                                    ExcelTableSchema.Group2SpacingBeforeFooter,
                                    ExcelTableSchema.Group2SpacingAfterFooter,
                                    ExcelTableSchema.Group2FooterTextPosition[0],
                                    ExcelTableSchema.Group2FooterTextCellStyleAddress,
                                    ExcelTableSchema.Group2TotalColumnPosition,
                                    ExcelTableSchema.Group2TotalCellStyleAddress,
                                    ExcelTableSchema.Group2TotalNearCellStyleAddress,
                                    dtSummaryInfo,
                                    groupRowG2Balance,
                                    ExcelTableSchema.Group2SpacingBeforeBalance,
                                    ExcelTableSchema.Group2BalanceTextPosition,
                                    ExcelTableSchema.Group2BalanceTextCellStyleAddress,
                                    ExcelTableSchema.Group2BalanceColumnFormula,
                                    ExcelTableSchema.Group2BalanceColumnPosition,
                                    ExcelTableSchema.Group2BalanceCellStyleAddress,
                                    iHideRow,
                                    iDeleteRow);
                            // Recreated only in this branch, giving the next level-2 group an
                            // empty array. Without level 3 the array is never handed to an inner
                            // level.
                            group2TotalColumnName = new string[ExcelTableSchema.Group2TotalColumnName.Length];
                            }
                            else //if group1 total of header, but no group2 total as row wasnt created
                                ecSetGroupFooter(
                                    xlWorksheet,
                                    groupRowG2Footers,
                                    ExcelTableSchema.Group2FooterTextPosition,
                                    ExcelTableSchema.Group2FooterTextPositionNumeric,
                                    ref fillDataRowFrom,
                                    row2Offset,
                                    group2StatColumn,
                                    ExcelTableSchema.Group2TotalFunctionName,
                                    group1StatColumn,
                                    group1TotalColumnName,
                                    ExcelTableSchema.Group2SpacingBeforeFooter,
                                    ExcelTableSchema.Group2SpacingAfterFooter,
                                    ExcelTableSchema.Group2FooterTextCellStyleAddress,
                                    ExcelTableSchema.Group2TotalColumnPosition,
                                    ExcelTableSchema.Group2TotalCellStyleAddress,
                                    ExcelTableSchema.Group2TotalNearCellStyleAddress,
                                    dtSummaryInfo,
                                    groupRowG2Balance,
                                    ExcelTableSchema.Group2SpacingBeforeBalance,
                                    ExcelTableSchema.Group2BalanceTextPosition,
                                    ExcelTableSchema.Group2BalanceTextCellStyleAddress,
                                    ExcelTableSchema.Group2BalanceColumnFormula,
                                    ExcelTableSchema.Group2BalanceColumnPosition,
                                    ExcelTableSchema.Group2BalanceCellStyleAddress,
                                    iHideRow,
                                    iDeleteRow);

                        }

                        // Level 1 closes last. Its call receives grandTotalColumnName and
                        // totalVal, and the grand total step later skips its SUBTOTAL formulas
                        // when level-1 stat columns exist.
                        if (group1KeyIndex >= 0 && (begGroup1 || drNext == null))
                        {
                            if (group2KeyIndex >= 0)
                            {
                                ecSetGroupTotal(xlWorksheet, groupRowG1Footer, ref fillDataRowFrom, row1Offset, group1StatColumn, ExcelTableSchema.Group1TotalFunctionName, group1TotalColumnName, grandTotalColumnName, totalVal, ExcelTableSchema.Group1SpacingBeforeFooter, ExcelTableSchema.Group1SpacingAfterFooter, ExcelTableSchema.Group1FooterTextPosition[0], ExcelTableSchema.Group1FooterTextCellStyleAddress, ExcelTableSchema.Group1TotalColumnPosition, ExcelTableSchema.Group1TotalCellStyleAddress, ExcelTableSchema.Group1TotalNearCellStyleAddress, dtSummaryInfo, groupRowG1Balance, ExcelTableSchema.Group1SpacingBeforeBalance, ExcelTableSchema.Group1BalanceTextPosition, ExcelTableSchema.Group1BalanceTextCellStyleAddress, ExcelTableSchema.Group1BalanceColumnFormula, ExcelTableSchema.Group1BalanceColumnPosition, ExcelTableSchema.Group1BalanceCellStyleAddress, iHideRow, iDeleteRow);
                            }
                            else //if group1 total of header, but no group2 total as row wasnt created
                                ecSetGroupFooter(xlWorksheet, groupRowG1Footers, ExcelTableSchema.Group1FooterTextPosition, ExcelTableSchema.Group1FooterTextPositionNumeric, ref fillDataRowFrom, row1Offset, group1StatColumn, ExcelTableSchema.Group1TotalFunctionName, grandTotalColumnName, totalVal, ExcelTableSchema.Group1SpacingBeforeFooter, ExcelTableSchema.Group1SpacingAfterFooter, ExcelTableSchema.Group1FooterTextCellStyleAddress, ExcelTableSchema.Group1TotalColumnPosition, ExcelTableSchema.Group1TotalCellStyleAddress, ExcelTableSchema.Group1TotalNearCellStyleAddress, dtSummaryInfo, groupRowG1Balance, ExcelTableSchema.Group1SpacingBeforeBalance, ExcelTableSchema.Group1BalanceTextPosition, ExcelTableSchema.Group1BalanceTextCellStyleAddress, ExcelTableSchema.Group1BalanceColumnFormula, ExcelTableSchema.Group1BalanceColumnPosition, ExcelTableSchema.Group1BalanceCellStyleAddress, iHideRow, iDeleteRow);

                            // Reset for the next level-1 group in both branches.
                            group1TotalColumnName = new string[ExcelTableSchema.Group1TotalColumnName.Length];
                        }

                    }
                }
                else
                {
                    // Ungrouped fill. It uses only the first entry of
                    // SuppressColumnNameIfDuplicated and compares each row's value in that column
                    // with the previous row's.
                    string suppressColumnNameText = null;
                    if (ExcelTableSchema.SuppressColumnNameIfDuplicated.Length > 0)
                        suppressColumnNameText = ExcelTableSchema.SuppressColumnNameIfDuplicated[0];

                    // Value the first row is compared against. For the values A, A, B in that
                    // column, only the second row is written with the duplicate-suppression list;
                    // the first and third use the base SuppressColumnName list.
                    string suppressColumnIfDuplicateTextValue = "_not equal";

                    foreach (DataRowView drv in dt.DefaultView)
                    {
                        ecRowCounter += 1;
                        DataRow dr = drv.Row;

                        try
                        {
                            if (suppressColumnNameText != null && suppressColumnNameText.Length > 0)
                            {
                                if (suppressColumnIfDuplicateTextValue == dr[suppressColumnNameText].ToString())
                                    ecFillExcelCell(xlWorksheet, xlTable, dt, dr, fillDataRowFrom, firstColumn, dtSummaryInfo, iHideRow, iDeleteRow, suppressColumnIfDuplicateName_G1, ecRowNo, ecRowCounter);
                                else
                                    ecFillExcelCell(xlWorksheet, xlTable, dt, dr, fillDataRowFrom, firstColumn, dtSummaryInfo, iHideRow, iDeleteRow, ExcelTableSchema.SuppressColumnName, ecRowNo, ecRowCounter);

                                // Remembered after the write so the next row compares against this
                                // one.
                                suppressColumnIfDuplicateTextValue = dr[suppressColumnNameText].ToString();
                            }
                            else
                                ecFillExcelCell(xlWorksheet, xlTable, dt, dr, fillDataRowFrom, firstColumn, dtSummaryInfo, iHideRow, iDeleteRow, ExcelTableSchema.SuppressColumnName, ecRowNo, ecRowCounter);

                        }
                        catch (Exception ex)
                        {
                            // A failure on one row is shown and the loop goes on. fillDataRowFrom
                            // still advances, so later rows keep their positions.
                            MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                        }
                        fillDataRowFrom += 1;

                    }
                }

                // Grand total section, reached only when the schema lists grand total columns.
                if (grandTotalColumnName != null && grandTotalColumnName.Length != 0)
                {
                    // With AddNewRow "Y", inserts one row plus GrandTotalSpacingBefore rows at the
                    // current fill position, so a spacing of 1 inserts two rows.
                    if (ExcelTableSchema.AddNewRow == "Y")
                        ecInsertRow(xlPackage, xlWorksheet, xlTable, fillDataRowFrom, 1 + ExcelTableSchema.GrandTotalSpacingBefore, ExcelTableSchema.CopyStyleFromRow, ref range, ExcelTableSchema.AddNewRow.ecToBool());


                    // This runs when level-1 totals did not: there is no Group1Key column in the
                    // table, or no level-1 stat columns. SetGrandTotalSumFunction then gets the
                    // prefix "SUBTOTAL(109," and the rows fromRow to fillDataRowFrom - 1. In
                    // Excel, function 109 sums while leaving out hidden rows.
                    if (!(xlColumnIndex1 > 0 && group1StatColumn != null && group1StatColumn.Length > 0))
                        SetGrandTotalSumFunction(grandTotalColumnName, totalVal, fromRow, fillDataRowFrom - 1, "SUBTOTAL(109,");

                    // Without a GrandTotalFunctionName, ecSetGrandTotal writes the grand total
                    // row. With one, ecSetGroupFooter writes it, with the text split on '.', the
                    // positions split on ',' and fromRow as the section start.
                    if (ExcelTableSchema.GrandTotalFunctionName == null || ExcelTableSchema.GrandTotalFunctionName.Length == 0)
                        ecSetGrandTotal(xlWorksheet, ExcelTableSchema.GrandTotalText, ref fillDataRowFrom, grandTotalColumnName, totalVal, ExcelTableSchema.GrandTotalSpacingBefore, ExcelTableSchema.GrandTotalTextPosition, ExcelTableSchema.GrandTotalColumnPosition, ExcelTableSchema.GrandTotalTextCellStyleAddress, ExcelTableSchema.GrandTotalCellStyleAddress, "", dtSummaryInfo, ExcelTableSchema.GrandBalanceText, ExcelTableSchema.GrandSpacingBeforeBalance, ExcelTableSchema.GrandBalanceTextPosition, ExcelTableSchema.GrandBalanceTextCellStyleAddress, ExcelTableSchema.GrandBalanceColumnFormula, ExcelTableSchema.GrandBalanceColumnPosition, ExcelTableSchema.GrandBalanceCellStyleAddress, iHideRow, iDeleteRow);
                    else
                        ecSetGroupFooter(xlWorksheet, ExcelTableSchema.GrandTotalText.ecToStringArray('.', true, true), ExcelTableSchema.GrandTotalTextPosition.ecToStringArray(',', true, true), ExcelTableSchema.Group3FooterTextPositionNumeric, ref fillDataRowFrom, fromRow, grandTotalColumnName, ExcelTableSchema.GrandTotalFunctionName, null, null, ExcelTableSchema.GrandTotalSpacingBefore, 0, ExcelTableSchema.GrandTotalTextCellStyleAddress, ExcelTableSchema.GrandTotalColumnPosition, ExcelTableSchema.GrandTotalCellStyleAddress, "", dtSummaryInfo, ExcelTableSchema.GrandBalanceText, ExcelTableSchema.GrandSpacingBeforeBalance, ExcelTableSchema.GrandBalanceTextPosition, ExcelTableSchema.GrandBalanceTextCellStyleAddress, ExcelTableSchema.GrandBalanceColumnFormula, ExcelTableSchema.GrandBalanceColumnPosition, ExcelTableSchema.GrandBalanceCellStyleAddress, iHideRow, iDeleteRow);
                }

                // Any spelling of the "_ShowTotalRow" marker turns on the table's own totals for
                // every numeric column of dt, separately from the grand total section above.
                if (ecExtender.ecGetExcelTableColumnIndex(xlTable, "_ShowTotalRow") > 0 || ecExtender.ecGetExcelTableColumnIndex(xlTable, "_ShowTotalRow.Y") > 0 || ecExtender.ecGetExcelTableColumnIndex(xlTable, "_ShowTotalRow(Y)") > 0)
                {
                    string[] totalColumn = DatasetExtender.ecGetNumericColumnNames(dt, null);
                    ecSetTableTotals(xlTable, totalColumn);
                }

                dataLen = 0;

                // Trims surplus table rows. With rows 5 to 14 and four data rows, 14 > 9, so
                // dataLen is 14 - 5 - 4 = 5, and deletion from the top starts at row 6, the second
                // data row. Removal from the top wins when both settings are on.
                if ((delAtBeg == "Y" || GlobalVariable.ExcelDeleteExcessRowFromTheTop) && toRow > fromRow + dt.Rows.Count)
                {
                    dataLen = toRow - fromRow - dt.Rows.Count;
                    startingRow = fromRow + 1;
                }
                else if ((delAtEnd == "Y" || GlobalVariable.ExcelDeleteExcessRowFromTheBottom) && toRow > fromRow + dt.Rows.Count)
                {
                    dataLen = toRow - fromRow - dt.Rows.Count;
                    // From the bottom, the same example starts at 14 + 1 - 5 = 10 and deletes rows
                    // 10 to 14.
                    startingRow = toRow + 1 - (toRow - fromRow - dt.Rows.Count);
                }
                else if (iDeleteRow > 0)
                    ecDeleteRowTable(xlWorksheet, xlTable, iDeleteRow);
                

                if (dataLen > 0)
                {
                    xlWorksheet.DeleteRow(startingRow, dataLen);

                    // Keeps the start corner and pulls the end row up by dataLen, so A4:F14 with
                    // dataLen 5 becomes A4:F9.
                    newRange = new ExcelAddressBase(range.Start.Row, range.Start.Column, range.End.Row - dataLen, range.End.Column);
                    // The address is replaced as text in the table XML, so it changes only where
                    // the stored address matches range.Address exactly.
                    xlTable.TableXml.InnerXml = xlTable.TableXml.InnerXml.Replace(range.Address.ToString(), newRange.Address.ToString());

                    // Reports the deleted rows to ecResizeOtherTable with the "delete" action, the
                    // first deleted row and the count.
                    ecResizeOtherTable(xlPackage, xlTable.Name, "delete", startingRow, dataLen);   
                }

                // Hide and delete passes run after trimming, so they act on the final row
                // positions.
                if (iHideRow > 0)
                {
                    ecHideRowTable(xlWorksheet, xlTable, iHideRow);
                }

                if (iDeleteRow > 0)
                {
                    ecDeleteRowTable(xlWorksheet, xlTable, iDeleteRow);
                }

                // A dt carrying the "UpdateExcelTableColumnName" extended property also has
                // ecUpdateExcelTableColumnName applied to this table.
                if (dt.ExtendedProperties.Contains("UpdateExcelTableColumnName"))
                    ecUpdateExcelTableColumnName(xlTable, dt);

                //Delete this table after processing
                if (ecGetExcelTableColIndex(xlTable, "_DeleteThis") >= 0)
                {
                    // A "_DeleteThis" column removes the table once it is filled. With true,
                    // EPPlus also clears the table's cell range. This test uses
                    // ecGetExcelTableColIndex with >= 0, not the > 0 checks above.
                    xlWorksheet.Tables.Delete(xlTable, true);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the rest of the fill and is shown with the table name. It is
                // not rethrown, so the method returns normally.
                MessageBox.Show(ex.Message + "\n\rException caught on Excel Table: " + xlTable.Name, "Excel Table Exception");
            }


        }

        /// <summary>
        /// Searches every worksheet, row by row and column by column, for cells whose text contains
        /// keyName. It returns the text inside the parentheses of the last such cell found and also
        /// stores it in GlobalVariable.ExcelCellValueEncloseInParenthesis. The result is an empty
        /// string when no matching cell has parentheses.
        /// </summary>
        public static string ecGetCellValueEncloseInParenthesis(this ExcelPackage xlPackage, string keyName)
        {
            int r = 0;
            int c = 0;
            string value = string.Empty;

            // A worksheet whose scan throws, such as an empty sheet whose Dimension is null, is
            // skipped by the empty catch, and the search goes on with the next sheet.
            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (xlWorksheet != null)
                    {
                        r = xlWorksheet.Dimension.End.Row;
                        c = xlWorksheet.Dimension.End.Column;

                        for (int i = 1; i <= r; i++)
                        {
                            for (int j = 1; j <= c; j++)
                                if (xlWorksheet.Cells[i, j].Value != null && xlWorksheet.Cells[i, j].Value.ToString().IndexOf(keyName) >= 0)
                                {
                                    // Takes everything after the first '(' except the last
                                    // character, so the text is expected to end with ')'.
                                    // "Branch(North)" has '(' at 6 and length 13, giving
                                    // Substring(7, 5) = "North".
                                    if (xlWorksheet.Cells[i, j].Value.ToString().ecSubstringInset('(', ')', false).Length > 0)
                                        value = xlWorksheet.Cells[i, j].Value.ToString().Substring(xlWorksheet.Cells[i, j].Value.ToString().IndexOf('(') + 1, xlWorksheet.Cells[i, j].Value.ToString().Length - xlWorksheet.Cells[i, j].Value.ToString().IndexOf('(') - 2);
                                    // Leaves only the column loop. Later rows and sheets are still
                                    // searched, so a later match with parentheses overwrites
                                    // value.
                                    break;
                                }

                        }
                    }
                }
                catch
                {

                }
            }

            // The global is set even when nothing was found, which resets it to an empty string.
            GlobalVariable.ExcelCellValueEncloseInParenthesis = value;
            return value;
        }

        /// <summary>
        /// Unhides placeholder rows of a group that still has data. A row qualifies when its
        /// primaryKey cell reads "xxx" or "_xxx" in any case and its groupKey cell is not blank.
        /// That value must also be found in dt's groupKey column by ecFindDataRow. Rows are scanned
        /// from the table's first row to its last, header row included.
        /// </summary>
        public static void ecUnhideGroupRowSection(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, DataTable dt, string groupKey, string primaryKey)
        {
            int fromRow;
            int toRow;

            int pkCol = ecGetExcelTableColIndex(xlTable, primaryKey);
            int groupKeyIndex = ecGetExcelTableColIndex(xlTable, groupKey);
            int iHideRow = ecGetExcelTableColumnIndexHideRow(xlTable);

            // The three indexes are used directly as worksheet column numbers, and all three must
            // be positive or nothing is done.
            if (iHideRow > 0 && pkCol > 0 && groupKeyIndex > 0)
            {
                xlTable.ecGetExcelTableRange(out fromRow, out toRow);
                for (int row = fromRow; row <= toRow; row++)
                {
                    //Only hide those with _XXX
                    if (xlWorksheet.Cells[row, pkCol].Value != null && (xlWorksheet.Cells[row, pkCol].Value.ToString().ToLower() == "xxx" || xlWorksheet.Cells[row, pkCol].Value.ToString().ToLower() == "_xxx"))
                        //Only check if the no exist in dt
                        if (xlWorksheet.Cells[row, groupKeyIndex].Value != null && xlWorksheet.Cells[row, groupKeyIndex].Value.ToString().Trim().Length > 0)
                            if (dt.ecFindDataRow(groupKey, xlWorksheet.Cells[row, groupKeyIndex].Value.ToString()))
                            {
                                //unhide this row
                                ecUnHideRow(xlWorksheet, row, iHideRow, -1);
                            }
                }
            }
        }

        /// <summary>
        /// Mirror of ecUnhideGroupRowSection for the delete marker, with the same "xxx"/"_xxx" and
        /// group key tests. Qualifying rows get their delete-marker cell set to an empty string
        /// instead of being unhidden. All three column indexes must be positive, and the scan
        /// covers the table's first to last row.
        /// </summary>
        public static void ecUndeleteGroupRowSection(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, DataTable dt, string groupKey, string primaryKey)
        {
            int fromRow;
            int toRow;

            int pkCol = ecGetExcelTableColIndex(xlTable, primaryKey);
            int groupKeyIndex = ecGetExcelTableColIndex(xlTable, groupKey);
            int iDeleteRow = ecGetExcelTableColumnIndexDeleteRow(xlTable);

            if (iDeleteRow > 0 && pkCol > 0 && groupKeyIndex > 0)
            {
                xlTable.ecGetExcelTableRange(out fromRow, out toRow);
                for (int row = fromRow; row <= toRow; row++)
                {
                    //Only those with _XXX
                    if (xlWorksheet.Cells[row, pkCol].Value != null && (xlWorksheet.Cells[row, pkCol].Value.ToString().ToLower() == "xxx" || xlWorksheet.Cells[row, pkCol].Value.ToString().ToLower() == "_xxx"))
                        //Only check if the no exist in dt
                        if (xlWorksheet.Cells[row, groupKeyIndex].Value != null && xlWorksheet.Cells[row, groupKeyIndex].Value.ToString().Trim().Length > 0)
                            if (dt.ecFindDataRow(groupKey, xlWorksheet.Cells[row, groupKeyIndex].Value.ToString()))
                            {
                                //unDelete this row
                                xlWorksheet.Cells[row, iDeleteRow].Value = "";
                            }
                }
            }
        }

    }
}
