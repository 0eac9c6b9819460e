/*
 * Extension methods over an EPPlus ExcelPackage that find or create worksheets, look up and count
 * Excel tables across all sheets, build a pivot table and chart from a DataTable, and write
 * DataTable rows into worksheet tables. Marker text in sheet names, such as "_hide", "_protect" or
 * "_delete", drives a separate pass that hides, protects or removes sheets. Filling by primary key
 * updates matching rows in place, puts unmatched rows below the table, widens the table's XML
 * address and shifts later tables on the same sheet. Hide and delete marker columns are processed
 * only after filling. Every name lookup ignores case and walks sheets in workbook order.
 */
using System;
using System.Data;
using OfficeOpenXml.Table.PivotTable;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;
using OfficeOpenXml.Drawing.Chart;
using OfficeOpenXml.Drawing;
using Microsoft.CSharp.RuntimeBinder;
using System.Drawing;
using System.Linq;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        #region Worksheet
        /// <summary>
        /// Both names are lowercased before comparing, so "Data" finds an existing "DATA" sheet
        /// instead of adding a second one. When no sheet matches, a new sheet with the given name
        /// is added and returned, so the result is never null.
        /// </summary>
        public static ExcelWorksheet ecGetWorksheet(this ExcelPackage xlPackage, string worksheetName)
        {
            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                if (sh.Name.ToLower() == worksheetName.ToLower())
                {
                    return sh;
                }
            }
            return xlPackage.Workbook.Worksheets.Add(worksheetName);
        }
        /// <summary>
        /// Sheet names are gathered during the scan and acted on only after it ends, so the
        /// worksheet collection is not changed while it is being enumerated.
        /// </summary>
        public static void ecHideDeleteProtectWorksheet(this ExcelPackage xlPackage, bool hideTempSheet = false)
        {
            int intWsIndex;
            int UB;
            string[] HS = new string[0];
            string[] VHS = new string[0];
            string[] PRS = new string[0];
            string[] DS = new string[0];

            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                // Each marker is a substring test on the lowercased name, so one sheet can land in
                // several lists; "Rates_hide_protect" is both hidden and protected.
                if (sh.Name.ToLower().IndexOf("_hide") >= 0)
                {
                    HS = HS.ecAppendStringArray(sh.Name);
                }

                // A sheet goes very hidden if its name contains "_veryhidden" or a double
                // underscore. When hideTempSheet is set, so does any name that starts with "_",
                // except names that start with "_protect".
                if (sh.Name.ToLower().IndexOf("_veryhidden") >= 0 || sh.Name.ToLower().IndexOf("__") >= 0
                    || (hideTempSheet && sh.Name.ecLeft(1) == "_" && sh.Name.ToLower().ecLeft(8) != "_protect"))
                {
                    VHS = VHS.ecAppendStringArray(sh.Name);
                }

                if (sh.Name.ToLower().IndexOf("_protect") >= 0)
                {
                    PRS = PRS.ecAppendStringArray(sh.Name);
                }

                if (sh.Name.ToLower().IndexOf("_delete") >= 0)
                {
                    DS = DS.ecAppendStringArray(sh.Name);
                }
            }

            // GetUpperBound(0) on an empty array returns -1, so an empty list skips its loop. The
            // lists run in this order: hidden, very hidden, protect, delete. A name like
            // "Calc__hide" is first set Hidden and then overwritten with VeryHidden.
            UB = HS.GetUpperBound(0);
            if (UB >= 0)
            {
                for (intWsIndex = 0; intWsIndex <= UB; intWsIndex++)
                    xlPackage.Workbook.Worksheets[HS[intWsIndex]].Hidden = eWorkSheetHidden.Hidden;
            }

            UB = VHS.GetUpperBound(0);
            if (UB >= 0)
            {
                for (intWsIndex = 0; intWsIndex <= UB; intWsIndex++)
                    xlPackage.Workbook.Worksheets[VHS[intWsIndex]].Hidden = eWorkSheetHidden.VeryHidden;
            }

            UB = PRS.GetUpperBound(0);
            if (UB >= 0)
            {
                for (intWsIndex = 0; intWsIndex <= UB; intWsIndex++)
                    ecProtectSheet(xlPackage.Workbook.Worksheets[PRS[intWsIndex]], "", true);
            }

            UB = DS.GetUpperBound(0);
            if (UB >= 0)
            {
                // Deletion runs last and works by name, so removing one sheet does not disturb the
                // names still to be deleted. A sheet marked both "_hide" and "_delete" is still
                // removed.
                for (intWsIndex = 0; intWsIndex <= UB;intWsIndex++)
                    xlPackage.Workbook.Worksheets.Delete(DS[intWsIndex]);
            }
        }
        #endregion

        #region ExcelTable
        /// <summary>
        /// Returns the first table, in sheet order and then table order, whose name matches
        /// ignoring case, or null when none matches.
        /// </summary>
        public static ExcelTable ecGetTable(this ExcelPackage xlPackage, string tableName)
        {
            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {

                foreach (ExcelTable tb in sh.Tables)
                {
                    if (tb.Name.ToLower() == tableName.ToLower())
                    {
                        return tb;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// The index is zero-based and counts across all sheets. With two tables on the first sheet
        /// and one on the second, index 2 returns the second sheet's table. A negative or too-large
        /// index never equals pos, so the result is null.
        /// </summary>
        public static ExcelTable ecGetTable(this ExcelPackage xlPackage, int tableIndex)
        {
            ExcelTable tbR = null;
            int pos = 0;

            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tb in sh.Tables)
                {
                    if (pos == tableIndex)
                    {
                        tbR = tb;
                        break;
                    }
                    pos++;
                }
                // The break above leaves only the inner loop, so this check stops the outer loop
                // as well.
                if (tbR != null)
                {
                    break;
                }
            }

            return tbR;
        }
        /// <summary>
        /// Finds the first sheet that holds tableName and moves the other tables on that sheet
        /// whose start row lies below rowFrom. They move up by rowsAffected rows for "delete" and
        /// down for "insert", compared ignoring case. Tables on other sheets are not touched,
        /// because the break stops after the first matching sheet.
        /// </summary>
        public static void ecResizeOtherTable(this ExcelPackage xlPackage, string tableName, string stInsertOrDelete, int rowFrom, int rowsAffected)
        {
            int xlStartRow = 0;
            int xlEndRow = 0;
            bool isExceltable = false;
            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tbl in sh.Tables)
                {
                    if (tbl.Name.ToLower() == tableName.ToLower())
                    {
                        isExceltable = true;
                        break;
                    }
                }
                if (isExceltable)
                {
                    foreach (ExcelTable tb in sh.Tables)
                    {
                        if (tb.Name.ToLower() != tableName.ToLower())
                        {
                            tb.ecGetExcelTableRange(out xlStartRow, out xlEndRow);
                            // Only tables starting strictly after rowFrom move. With rowFrom 10
                            // and an insert of 3 rows, A12:D20 becomes A15:D23, while a table
                            // starting at row 10 stays put.
                            if (xlStartRow > rowFrom)
                            {
                                ExcelAddressBase address = tb.Address;
                                ExcelAddressBase newAddress = address;
                                // Any other stInsertOrDelete value leaves newAddress equal to
                                // address, so the replace below changes nothing.
                                if (stInsertOrDelete.ToLower() == "delete")
                                {
                                    newAddress = new ExcelAddressBase(address.Start.Row - rowsAffected, address.Start.Column, address.End.Row - rowsAffected, address.End.Column);
                                }
                                else if (stInsertOrDelete.ToLower() == "insert")
                                {
                                    newAddress = new ExcelAddressBase(address.Start.Row + rowsAffected, address.Start.Column, address.End.Row + rowsAffected, address.End.Column);
                                }
                                // The new range is stored by text replacement in the table XML.
                                // Every occurrence of the old address string is swapped for the
                                // new one.
                                tb.TableXml.InnerXml = tb.TableXml.InnerXml.Replace(address.Address.ToString(), newAddress.Address.ToString());
                            }
                        }
                    }
                    break;
                }
            }

        }
        /// <summary>
        /// Works in three modes. With no names, it returns every table in workbook order. With the
        /// single name "_exporttot10", it returns every table whose name contains that text.
        /// Otherwise it returns one entry per requested name in the same order, holding null where
        /// ecGetTable finds no match.
        /// </summary>
        public static ExcelTable[] ecGetTables(this ExcelPackage xlPackage, string[] tableNames = null)
        {
            ExcelTable[] tbReturns;
            int count;
            if (tableNames == null || tableNames.Length == 0)
            {
                // The array is sized by a counting pass first, so this second pass fills exactly
                // that many slots.
                tbReturns = new ExcelTable[xlPackage.ecCountTables()];
                count = 0;
                foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
                {
                    foreach (ExcelTable tb in sh.Tables)
                    {
                        tbReturns[count] = tb;
                        count++;
                    }
                }
            }
            else if (tableNames.Length == 1 && tableNames[0].ToLower() == "_exporttot10")
            {

                // ecCountTables with the same marker uses the same case-insensitive substring test
                // as the filter below, so the count and the filled slots agree.
                tbReturns = new ExcelTable[xlPackage.ecCountTables(tableNames[0])];
                count = 0;
                foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
                {
                    foreach (ExcelTable tb in sh.Tables)
                    {
                        if(tb.Name.ToLower().IndexOf("_exporttot10") >= 0)
                        {
                            tbReturns[count] = tb;
                            count++;
                        }
                    }
                }
            }
            else
            {
                tbReturns = new ExcelTable[tableNames.Length];
                for (var i = 0; i < tableNames.Length; i++)
                    tbReturns[i] = xlPackage.ecGetTable(tableNames[i]);
            }
            return tbReturns;
        }
        /// <summary>
        /// A null or empty commonTableName counts every table. Otherwise a table counts when its
        /// name contains commonTableName ignoring case, so "sales" counts both "SalesNorth" and
        /// "q1_SALES".
        /// </summary>
        public static int ecCountTables(this ExcelPackage xlPackage, string commonTableName = null)
        {
            int count = 0;
            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tb in sh.Tables)
                {
                    if (commonTableName == null || commonTableName.Length == 0)
                        count++;
                    else if (tb.Name.ToLower().IndexOf(commonTableName.ToLower()) >= 0)
                        count++;
                }
            }
            return count;
        }
        /// <summary>
        /// Names come out in the same order as ecGetTables returns tables when called with no
        /// names.
        /// </summary>
        public static string[] ecGetTableNames(this ExcelPackage xlPackage)
        {
            string[] stReturns = new string[xlPackage.ecCountTables()];
            int count = 0;
            foreach (ExcelWorksheet sh in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tb in sh.Tables)
                {
                    stReturns[count] = tb.Name;
                    count++;
                }
            }
            return stReturns;

        }
        #endregion

        #region Pivot Table
        /// <summary>
        /// Loads dt with a header row at A1 of a sheet named worksheetName + "Source", then adds a
        /// pivot table at A1 of worksheetName over that data. Both sheets come from ecGetWorksheet,
        /// so missing ones are created. The field names must match dt column names, because they
        /// are looked up in both pivotTable.Fields and dt.Columns. chartType "B", "P", "C" or "L"
        /// picks a 3D stacked bar, pie, clustered column or line chart; any other value adds no
        /// chart.
        /// </summary>
        public static void ecAddPivotTableWithSourceAndChart(this ExcelPackage xlPackage, DataTable dt, string worksheetName, string[] pivotDataFields, string[] pivotColumns, string[] pivotRows, string chartType)
        {
            //datasource and pivot table
            ExcelWorksheet ptWorkSheet = xlPackage.ecGetWorksheet(worksheetName);
            ExcelWorksheet dtWorkSheet = xlPackage.ecGetWorksheet(worksheetName + "Source");
            dtWorkSheet.Cells["A1"].LoadFromDataTable(dt, true, TableStyles.Medium6);
            // The source range is the source sheet's Dimension, the span of its used cells, which
            // takes in the header row loaded above.
            ExcelRangeBase dataSource = dtWorkSheet.Cells[dtWorkSheet.Dimension.Address.ToString()];

            // Create the pivot table on the PivotTable sheet
            ExcelPivotTable pivotTable = ptWorkSheet.PivotTables.Add(ptWorkSheet.Cells["A1"], dataSource, worksheetName + "PivotTableT10");

            // Null or blank entries are skipped in each field array, so callers can pass sparse
            // arrays.
            if (pivotDataFields != null)
            {
                for (int i = 0; i < pivotDataFields.Length; i++)
                {
                    //Datafield
                    if (pivotDataFields[i] != null && pivotDataFields[i].Trim().Length > 0)
                    {
                        pivotTable.DataFields.Add(pivotTable.Fields[pivotDataFields[i]]);

                        // Numeric data fields get a thousands format; other types are counted
                        // instead of summed. The field just added is the last entry in
                        // DataFields.
                        if (dt.Columns[pivotDataFields[i]].DataType.UnderlyingSystemType.ToString().ecIsDataTypeNumeric())
                            pivotTable.DataFields[pivotTable.DataFields.Count - 1].Format = "#,##0";
                        else
                            pivotTable.DataFields[pivotTable.DataFields.Count - 1].Function = DataFieldFunctions.Count;
                    }
                }
            }

            if (pivotRows != null)
            {
                for (int i = 0; i < pivotRows.Length; i++)
                    if (pivotRows[i] != null && pivotRows[i].Trim().Length > 0)
                        pivotTable.RowFields.Add(pivotTable.Fields[pivotRows[i]]);
            }

            if (pivotColumns != null)
            {
                for (int i = 0; i < pivotColumns.Length; i++)
                    if (pivotColumns[i] != null && pivotColumns[i].Trim().Length > 0)
                        pivotTable.ColumnFields.Add(pivotTable.Fields[pivotColumns[i]]);
            }
            // With DataOnRows false, several data fields are laid out across columns rather than
            // stacked in rows.
            pivotTable.DataOnRows = false;

            //pivot chart
            ExcelChart chart = null;
            if (chartType == "B")
                chart = ptWorkSheet.Drawings.AddChart("PivotChart", eChartType.BarStacked3D, pivotTable);
            else if (chartType == "P")
                chart = ptWorkSheet.Drawings.AddChart("PivotChart", eChartType.Pie3D, pivotTable);
            else if (chartType == "C")
                chart = ptWorkSheet.Drawings.AddChart("PivotChart", eChartType.ColumnClustered3D, pivotTable);
            else if (chartType == "L")
                chart = ptWorkSheet.Drawings.AddChart("PivotChart", eChartType.Line3D, pivotTable);
            if (chart != null)
            {
                // The chart is placed at row 3 and column 5 with zero pixel offsets, then sized to
                // 600 by 400 pixels.
                chart.SetPosition(3, 0, 5, 0);
                chart.SetSize(600, 400);
            }
        }
        #endregion

        #region Fill Table
        /// <summary>
        /// If the named table is missing and the workbook does not hold exactly one table, the data
        /// may be loaded as a new table at A1; tbNt then stays null, so nothing below runs. If the
        /// name is missing but exactly one table exists, that lone table is used instead. The found
        /// table then gets its schema set and is filled in form view, in summary view after
        /// grouping, or plainly.
        /// </summary>
        public static void ecFillTable(this ExcelPackage xlPackage, DataTable dt, string worksheetName, string xlTableName)
        {
            ExcelWorksheet ws = xlPackage.ecGetWorksheet(worksheetName);

            ExcelTable tbNt = xlPackage.ecGetTable(xlTableName);
            // With three tables and no name match, a new table is created only when
            // GlobalVariable.AppendTableNotFound is set. With zero tables, the count is not 1 and
            // the name list is empty, so the data is always loaded.
            if (tbNt == null && xlPackage.ecCountTables() != 1)
            {
                if (GlobalVariable.AppendTableNotFound || xlPackage.ecGetTableNames().Length == 0)
                {
                    ws.Cells["A1"].LoadFromDataTable(dt, true, TableStyles.Medium6);
                    ws.Tables.Add(ws.Dimension, xlTableName);
                }
            }
            else
            {
                if (tbNt == null && xlPackage.ecCountTables() == 1)
                {
                    tbNt = xlPackage.ecGetTable(0);
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        ecFunction.MessageBoxOnTop("No matching table was found. Excel table " + tbNt.Name + " relatively matched to datasource " + dt.TableName, "Excel Fill Table");
                }
            }

            if (tbNt != null && ws != null)
            {
                string[] stGroupBy;
                int startingColumn = 0;
                string stRowNo = "";
                string tableName = tbNt.Name;
                bool xlsxInFormView = true;

                // Of the three values returned here, only stRowNo is used below.
                tbNt.ecGetRelativeTableName(out startingColumn, out stRowNo, out xlsxInFormView);

                xlPackage.ecSetTableSchema(tbNt, tableName, stRowNo);

                //form view
                if (tbNt.ecIsTableFormView())
                {
                    if (dt != null)
                        xlPackage.ecFillTableFormView(ws, tbNt, dt);

                    if (dt.Rows.Count > 1)
                        ecFunction.MessageBoxOnTop("Found " + dt.Rows.Count + " records for a Excel table with form view format: " + tbNt.Name, "Fill Excel Table");
                }
                // summary view
                else if (tbNt.ecIsTableSummaryView(out stGroupBy))
                {
                    // In summary view, the rows are first grouped by the columns that
                    // ecIsTableSummaryView reports in stGroupBy.
                    dt = dt.ecGroupBy(stGroupBy);
                    xlPackage.ecFillTable(dt, ws, tbNt, tableName, stRowNo);
                }
                else
                {
                    xlPackage.ecFillTable(dt, ws, tbNt, tableName, stRowNo);
                }
            }
        }
        /// <summary>
        /// Updates each table row whose key cell matches a dt row. An unmatched dt row goes into a
        /// blank-key row with the same group key if one exists. Otherwise, when appending is "y",
        /// it goes below the table under a red "UNMATCHED RECORDS:" label. The table address is
        /// then enlarged, other tables are shifted, and rows marked for hiding or deletion are
        /// processed.
        /// </summary>
        public static void ecFillTableWithPrimaryKey(this ExcelPackage xlPackage, DataTable dt, string worksheetName, string xlTableName, string primaryKey)
        {
            ExcelWorksheet ws = xlPackage.ecGetWorksheet(worksheetName);

            ExcelTable tbNt = xlPackage.ecGetTable(xlTableName);
            // Unlike ecFillTable, this path loads a new table whether or not AppendTableNotFound
            // is set. In that case no key matching takes place.
            if (tbNt == null && xlPackage.ecCountTables() != 1)
            {
                ws.Cells["A1"].LoadFromDataTable(dt, true, TableStyles.Medium6);
                ws.Tables.Add(ws.Dimension, xlTableName);
            }
            else
            {
                if (tbNt == null && xlPackage.ecCountTables() == 1)
                {
                    tbNt = xlPackage.ecGetTable(0);
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        ecFunction.MessageBoxOnTop("No matching table was found. Excel table " + tbNt.Name + " relatively matched to datasource " + dt.TableName, "Excel Fill Table");
                }

                // Key matching runs only when the table has a primaryKey column and dt has a
                // column of the same name. Otherwise the table is left unchanged.
                if (tbNt.Columns[primaryKey] != null && dt.Columns.Contains(tbNt.Columns[primaryKey].Name))
                {
                    string _dataFilter = string.Empty;
                    string _dataSort = string.Empty;
                    int _groupNoInd = 0;
                    string _groupBy = string.Empty;
                    string _transposeBy = string.Empty;
                    string _transposePivotBy = string.Empty;
                    int _transposeColumnTitle = 0;
                    string _appendRecordNotFound = ExcelTableSchema.AppendRecordNotFound;
                    int _formulaRow = 0;
                    int _footerRow = 0;
                    xlPackage.ecGetTableSchema(xlTableName, _formulaRow, _footerRow, out _dataFilter, out _dataSort, out _groupNoInd, out _groupBy, out _transposeBy, out _transposePivotBy, out _transposeColumnTitle, out _appendRecordNotFound);

                    // An empty schema setting falls back to the global flag converted by ecToYN.
                    // The result is compared with "y" ignoring case when rows are appended.
                    if (ExcelTableSchema.AppendRecordNotFound == string.Empty) _appendRecordNotFound = ecExtender.ecToYN(GlobalVariable.AppendRecordNotFound);
                    else _appendRecordNotFound = ExcelTableSchema.AppendRecordNotFound;

                    // Unlike ecFillTable, the row-number argument passed here is empty.
                    xlPackage.ecSetTableSchema(tbNt, xlTableName, "");

                    // When a data filter is set, dt is replaced by a filtered and sorted copy
                    // before any transposing or grouping.
                    if (ExcelTableSchema.DataFilter != null && ExcelTableSchema.DataFilter.Length > 0)
                        dt = dt.ecCopyDataRow(ExcelTableSchema.DataFilter, ExcelTableSchema.DataSort);

                    // Transposing happens only when both TransposeBy and TransposePivotBy are
                    // non-empty.
                    if (ExcelTableSchema.TransposeBy.Length > 0 && ExcelTableSchema.TransposePivotBy.Length > 0)
                        dt = dt.ecTransposeBy(ExcelTableSchema.TransposeBy, ExcelTableSchema.TransposePivotBy, ExcelTableSchema.TransposeSortBy, tbNt, ExcelTableSchema.TransposeColumnTitle, ExcelTableSchema.TransposeColumnGroupTitle, ExcelTableSchema.TransposeColumnGroupKey);

                    string[] stGroupBy = null;
                    if (ExcelTableSchema.GroupBy != null && ExcelTableSchema.GroupBy.Length > 0)
                    {
                        // The group-by text is lowercased, and "_groupby" and the parentheses are
                        // stripped before splitting on commas. So "_GroupBy(Dept,Site)" becomes
                        // "dept,site" before ecToStringArray splits it.
                        stGroupBy = ExcelTableSchema.GroupBy.ToLower().Replace("_groupby", "").Replace("(", "").Replace(")", "").ecToStringArray(',', true, true);
                        dt = dt.ecGroupBy(stGroupBy);
                    }
                    // summary view
                    stGroupBy = null;
                    // Summary-view grouping runs after the schema grouping, so a table can be
                    // grouped twice in turn.
                    if (tbNt.ecIsTableSummaryView(out stGroupBy))
                    {
                        dt = dt.ecGroupBy(stGroupBy);
                    }

                    DataTable dtCellFormula = new DataTable();
                    // A formula template is captured only when the table has a "_WithFormula" or
                    // "_WithFormula.Y" column. Each filled row later gets those formulas rewritten
                    // for its own row.
                    if (tbNt.ecGetExcelTableColumnIndex("_WithFormula") > 0 || tbNt.ecGetExcelTableColumnIndex("_WithFormula.Y") > 0)
                    {
                        dtCellFormula = ecCopyFormulaToDataTable(tbNt);
                    }

                    int rowX = 0;
                    // The one DefaultView is reused, with its RowFilter replaced for each sheet
                    // row.
                    DataView dv = dt.DefaultView;
                    string stPrimaryValue;
                    int xlStartRow = 0;
                    int xlEndRow = 0;

                    tbNt.ecGetExcelTableRange(out xlStartRow, out xlEndRow);

                    int primaryKeyIndex = tbNt.ecGetExcelTableColumnIndex(primaryKey);
                    int startingColumn = tbNt.ecGetExcelTableStartingColumn();
                    int foundRow = 0;

                    int hideRow = tbNt.ecGetExcelTableColumnIndexHideRow();
                    int deleteRow = tbNt.ecGetExcelTableColumnIndexDeleteRow();
                    int xlHeaderRow = 0;
                    // When the table shows a header, the update scan starts one row lower.
                    if (tbNt.ShowHeader) xlHeaderRow = 1;

                    for (var j = xlStartRow + xlHeaderRow; j <= xlEndRow; j++)
                    {
                        if (ws.Cells[j, primaryKeyIndex].Value != null)
                        {
                            stPrimaryValue = ws.Cells[j, primaryKeyIndex].Value.ToString();
                            // The key is quoted as a string literal with single quotes doubled, as
                            // RowFilter syntax needs; a key of O'Neil becomes Name='O''Neil'.
                            dv.RowFilter = tbNt.Columns[primaryKey].Name + "='" + stPrimaryValue.Replace("'", "''") + "'";
                            // Rows whose key cell is empty or has no match in dt are skipped and
                            // keep their existing content.
                            if (stPrimaryValue != null && stPrimaryValue.Length > 0 && dv.Count > 0)
                            {
                                DataRow dr = dv.ecToTypeOfT<DataRow>();

                                ws.ecFillExcelCell(tbNt, dt, dr, j, startingColumn, dtCellFormula, hideRow, deleteRow);
                            }
                        }
                    }

                    //Append Record Not Found
                    _appendRecordNotFound = ExcelTableSchema.AppendRecordNotFound == string.Empty ? ecExtender.ecToYN(GlobalVariable.AppendRecordNotFound) : ExcelTableSchema.AppendRecordNotFound;
                    bool isExisting;
                    string stGroupPrimaryKey = ExcelTableSchema.PrimaryGroupKey;
                    int dtGroupKeyIndex = dt.ecGetColumnIndex(stGroupPrimaryKey);
                    int xlGroupKeyIndex = tbNt.ecGetExcelTableColumnIndex(stGroupPrimaryKey);
                    // A second pass over every dt row decides what to do with rows not already on
                    // the sheet. It compares trimmed keys against the sheet rows from xlStartRow +
                    // 1 to the pre-append xlEndRow. Because appended rows lie below that range, a
                    // key repeated in dt is appended once per occurrence.
                    foreach (DataRow dr in dt.Rows)
                    {
                        isExisting = false; 
                        foundRow = 0;
                        for (var j = xlStartRow + 1; j <= xlEndRow; j++)
                        {
                            if (dr[primaryKey] != null && ws.Cells[j, primaryKeyIndex].Value != null && dr[primaryKey].ToString().Trim() == ws.Cells[j, primaryKeyIndex].Value.ToString().Trim())
                            {
                                isExisting = true;
                                break;
                            }

                            // Looks for a placeholder row: the first row with a blank key whose
                            // group-key cell equals this record's group key. The group key must
                            // exist in dt (index 0 or more) and in the table (index above 0). The
                            // foundRow == 0 test keeps the first such row.
                            if (dtGroupKeyIndex >= 0 && xlGroupKeyIndex > 0 && foundRow == 0)
                            {
                                //group by not exists (not recursive for now)
                                if (ws.Cells[j, primaryKeyIndex].Value == null || ws.Cells[j, primaryKeyIndex].Value.ToString().Trim().Length == 0)
                                {
                                    if (dr[dtGroupKeyIndex] != null && ws.Cells[j, xlGroupKeyIndex].Value != null && dr[dtGroupKeyIndex].ToString().Trim() == ws.Cells[j, xlGroupKeyIndex].Value.ToString().Trim())
                                    {
                                        foundRow = j;
                                    }
                                }
                            }
                        }
                        if (!isExisting)
                        {
                            // A placeholder row is filled with the hide and delete columns passed,
                            // so its markers get cleared. Appended rows pass -1 and get no marker
                            // handling.
                            if (foundRow > 0)
                                ws.ecFillExcelCell(tbNt, dt, dr, foundRow, startingColumn, dtCellFormula, hideRow, deleteRow);
                            else if (_appendRecordNotFound.ToLower() == "y")
                            {
                                // For the first unmatched record, a label row is inserted at
                                // xlEndRow + 1; rowX then jumps to 2 and the data goes in at
                                // xlEndRow + 2. Later records just add one. With xlEndRow 20 and
                                // three unmatched records, the label sits at row 21, the data at
                                // rows 22 to 24, and rowX ends at 4.
                                rowX++;
                                ws.InsertRow(xlEndRow + rowX, 1);
                                if (rowX == 1 && _appendRecordNotFound.ToLower() == "y")
                                {
                                    ws.Cells[xlEndRow + rowX, primaryKeyIndex].Value = "UNMATCHED RECORDS:";
                                    ws.Cells[xlEndRow + rowX, primaryKeyIndex].Style.Font.Bold = true;
                                    ws.Cells[xlEndRow + rowX, primaryKeyIndex].Style.Font.Color.SetColor(ecExtender.ecToColor("Red"));
                                    // When the key column is hidden, the label is repeated in the
                                    // column returned by ecGetNextVisibleColumn(1), so it can
                                    // still be seen.
                                    if (ws.Column(primaryKeyIndex).Hidden)
                                    {
                                        var nextVisibleColumn = ws.ecGetNextVisibleColumn(1);
                                        if(nextVisibleColumn > 0)
                                        {
                                            ws.Cells[xlEndRow + rowX, nextVisibleColumn].Value = "UNMATCHED RECORDS:";
                                            ws.Cells[xlEndRow + rowX, nextVisibleColumn].Style.Font.Bold = true;
                                            ws.Cells[xlEndRow + rowX, nextVisibleColumn].Style.Font.Color.SetColor(ecExtender.ecToColor("Red"));
                                        }
                                    }
                                    rowX = 2;
                                    ws.InsertRow(xlEndRow + rowX, 1);
                                }
                                ws.ecFillExcelCell(tbNt, dt, dr, xlEndRow + rowX, startingColumn, dtCellFormula, -1, -1);
                            }
                        }
                    }

                    // The table's end row grows by rowX, label row included, and the range is read
                    // again. Tables below the old end row on the same sheet then move down by
                    // rowX. A5:F20 with rowX 4 becomes A5:F24, and a table that started at row 22
                    // moves to row 26.
                    if (rowX > 0)
                    {
                        //xlTable resize
                        ExcelAddressBase address = tbNt.Address;
                        ExcelAddressBase newAddress = address;
                        newAddress = new ExcelAddressBase(address.Start.Row, address.Start.Column, address.End.Row + rowX, address.End.Column);
                        tbNt.TableXml.InnerXml = tbNt.TableXml.InnerXml.Replace(address.Address.ToString(), newAddress.Address.ToString());
                        tbNt.ecGetExcelTableRange(out xlStartRow, out xlEndRow);
                        xlPackage.ecResizeOtherTable(tbNt.Name, "insert", address.End.Row, rowX);
                    }

                    if (hideRow > 0)
                    {
                        // Group sections are unhidden first, then rows still carrying an "x" or
                        // "y" marker are hidden. Rows filled above already had their markers
                        // cleared, so they stay visible.
                        ws.ecUnhideGroupRowSection(tbNt, dt, stGroupPrimaryKey, primaryKey);
                        ws.ecHideRowTable(tbNt, hideRow);
                    }
                    if (deleteRow > 0)
                    {
                        // Group sections are restored first, then rows still marked "x" or "y" are
                        // deleted, so filled rows survive.
                        ws.ecUndeleteGroupRowSection(tbNt, dt, stGroupPrimaryKey, primaryKey);
                        ws.ecDeleteRowTable(tbNt, deleteRow);
                    }
                }
            }
        }
        /// <summary>
        /// For each table column j, finds the dt column of the same name and writes to the cell at
        /// startingColumn + j, so the table columns are taken as running contiguously from
        /// startingColumn. Numeric, image and other values are each handled in their own way. After
        /// that, formulas are copied, a row number is written when given, and the row's hide and
        /// delete markers are cleared.
        /// </summary>
        public static void ecFillExcelCell(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, DataTable dt, DataRow dr, int cellRow, int startingColumn, DataTable dtCellFormula, int hideRow=-1,int deleteRow=-1, string[] skipColumn=null, int rowNoInd=-1, int rowNo=-1)
        {
            int index;
            for (int j = 0; j < xlTable.Columns.Count; j++)
            {
                index = dt.ecGetColumnIndex(xlTable.Columns[j].Name);

                // A column is written only when dt has a column of that name and the name is not
                // listed in skipColumn.
                if (index >= 0 && dr[index] != null && skipColumn.ecSearchString(xlTable.Columns[j].Name) == -1)
                {
                    if (dt.Columns[index].DataType.ToString().ecIsDataTypeNumeric())
                    {
                        // True when the value's text is empty, "0" or "0.00". DBNull also gives an
                        // empty string, so database nulls land here. "0.0" does not match and is
                        // written as it is.
                        if (!(dr[index] != null && dr[index].ToString() != "" && dr[index].ToString() != "0") || dr[index].ToString() == "0.00")
                        {
                            // Writes 0 when the global default-to-zero flag is on, or when the
                            // cell holds something other than 0 or "0.00". A cell holding 5
                            // becomes 0, while an empty cell stays empty when the flag is off.
                            if (GlobalVariable.ExcelCellDefaultValueToZero ||
                                (xlWorksheet.Cells[cellRow, startingColumn + j].Value != null && xlWorksheet.Cells[cellRow, startingColumn + j].Value.ToString() != "0" && xlWorksheet.Cells[cellRow, startingColumn + j].Value.ToString() != "0.00"))
                                xlWorksheet.Cells[cellRow, startingColumn + j].Value = 0; //e.g. missing payroll, employees without payroll should not feed on s_DetailPayrollConstant
                        }
                        else
                            xlWorksheet.Cells[cellRow, startingColumn + j].Value = dr[index];
                    }
                    else if (dt.Columns[index].DataType.ToString().ecIsDataTypeImage())
                    {
                        if (dr[index].ToString().Length > 0)
                        {
                            // The image position is given with row and column minus one, and the
                            // picture name is built from the row number, such as "Image12".
                            xlWorksheet.ecAddImage(cellRow - 1, startingColumn + j - 1, (byte[])dr[index], "Image" + cellRow.ToString());
                        }
                    }
                    else
                    {
                        // Existing leading whitespace is kept as indentation. If the cell holds "
                        // Total" and the new value is "Sales", the result is "   Sales".
                        if (xlWorksheet.Cells[cellRow, startingColumn + j].Value != null)
                        {
                            //find existing spaces;
                            var spaces = xlWorksheet.Cells[cellRow, startingColumn + j].Value.ToString().TakeWhile(Char.IsWhiteSpace).Count();
                            if (spaces > 0)
                                xlWorksheet.Cells[cellRow, startingColumn + j].Value = xlWorksheet.Cells[cellRow, startingColumn + j].Value.ToString().Substring(0, spaces) + dr[xlTable.Columns[j].Name];
                            else
                                xlWorksheet.Cells[cellRow, startingColumn + j].Value = dr[xlTable.Columns[j].Name];
                        }
                        else
                        {
                            // An empty cell whose number format contains "#" past its first
                            // character gets a value parsed to decimal when it converts, so it is
                            // stored as a number instead of text.
                            if(xlWorksheet.Cells[cellRow, startingColumn + j].Style.Numberformat.Format.IndexOf("#")>0 && dr[xlTable.Columns[j].Name]!=null && dr[xlTable.Columns[j].Name].ToString().ecIsConvertibleToNumericType())
                                xlWorksheet.Cells[cellRow, startingColumn + j].Value = dr[xlTable.Columns[j].Name].ToString().ecToNumber<decimal>();
                            else
                                xlWorksheet.Cells[cellRow, startingColumn + j].Value = dr[xlTable.Columns[j].Name];
                        }
                    }

                    // Any non-empty, non-zero value unhides its column, so columns kept hidden
                    // while empty appear once they have data.
                    if (dr[index] != null && dr[index].ToString().Length > 0 && dr[index].ToString() != "0" && dr[index].ToString() != "0.00")
                        xlWorksheet.ecUnHideColumn(startingColumn + j);
                }
            }

            //convert formula cell
            if (dtCellFormula != null && dtCellFormula.Rows.Count > 0)
                xlWorksheet.ecCopyCellFormula(xlTable, cellRow, dtCellFormula);

            // The row number is written only when both rowNoInd and rowNo are positive.
            if (rowNoInd > 0 && rowNo > 0)
                xlWorksheet.Cells[cellRow, rowNoInd].Value = rowNo;

            //clear "x" of hideRow
            if (hideRow > 0)
                ecUnHideRow(xlWorksheet, cellRow, hideRow);

            // Clearing an "x" or "y" delete marker keeps ecDeleteRowTable from removing a row that
            // was just filled.
            if (deleteRow > 0)
                if (xlWorksheet.Cells[cellRow, deleteRow].Value != null && (xlWorksheet.Cells[cellRow, deleteRow].Value.ToString().ToLower() == "x" || xlWorksheet.Cells[cellRow, deleteRow].Value.ToString().ToLower() == "y"))
                    xlWorksheet.Cells[cellRow, deleteRow].Value = "";

        }

        /// <summary>
        /// Reads only the first row of dtCellFormula, where each non-empty column holds a formula
        /// for the table column of that name. The table's name, parsed as an int, is passed to
        /// ecConvertFormulaToCurrentRow together with cellRow so the formula is rewritten for the
        /// target row.
        /// </summary>
        public static void ecCopyCellFormula(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, int cellRow, DataTable dtCellFormula)
        {
            if (dtCellFormula != null && dtCellFormula.Rows.Count > 0)
            {
                string stFormula;
                for (int j = 0; j < dtCellFormula.Columns.Count; j++)
                    if (dtCellFormula.Rows[0][j] != null && dtCellFormula.Rows[0][j].ToString().Length > 0)
                    {
                        stFormula = dtCellFormula.Rows[0][j].ToString();
                        xlWorksheet.Cells[cellRow, xlTable.ecGetExcelTableColumnIndex(dtCellFormula.Columns[j].ColumnName)].Formula = ecConvertFormulaToCurrentRow(dtCellFormula.Rows[0][j].ToString(), dtCellFormula.TableName.ecToNumber<int>(), cellRow);
                    }
            }
        }
        /// <summary>
        /// hideRow is a worksheet column index. Every row in the table range, start row included,
        /// whose cell in that column reads "x" or "y" ignoring case is hidden.
        /// </summary>
        public static void ecHideRowTable(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, int hideRow)
        {
            if (hideRow>0)
            {
                int xlStartRow;
                int xlEndRow;

                xlTable.ecGetExcelTableRange(out xlStartRow, out xlEndRow);

                for (var j = xlStartRow; j <= xlEndRow; j++)
                    if (xlWorksheet.Cells[j, hideRow].Value != null && (xlWorksheet.Cells[j, hideRow].Value.ToString().ToLower() == "x" || xlWorksheet.Cells[j, hideRow].Value.ToString().ToLower() == "y"))
                        xlWorksheet.Row(j).Hidden = true;
            }
        }
        /// <summary>
        /// Hides every row of the table when it has a "_HideThis" or "_HideMe" column, with or
        /// without the ".Y" suffix.
        /// </summary>
        public static void ecHideTable(this ExcelWorksheet xlWorksheet, ExcelTable xlTable)
        {
            if (xlTable.ecGetExcelTableColumnIndex("_HideThis") > 0 || xlTable.ecGetExcelTableColumnIndex("_HideMe") > 0 || xlTable.ecGetExcelTableColumnIndex("_HideThis.Y") > 0 || xlTable.ecGetExcelTableColumnIndex("_HideMe.Y") > 0)
            {
                int xlStartRow;
                int xlEndRow;

                xlTable.ecGetExcelTableRange(out xlStartRow, out xlEndRow);

                for (var j = xlStartRow; j <= xlEndRow; j++)
                    xlWorksheet.Row(j).Hidden = true;
            }
        }
        /// <summary>
        /// Applies the per-table hide check to every table on every sheet.
        /// </summary>
        public static void ecHideTable(this ExcelPackage xlPagke)
        {
            foreach (ExcelWorksheet sh in xlPagke.Workbook.Worksheets)
            {
                foreach (ExcelTable tb in sh.Tables)
                    sh.ecHideTable(tb);
            }
        }
        /// <summary>
        /// Rows are walked from the bottom up so that deleting one does not shift rows still to be
        /// checked. With rows 5 and 6 marked, row 6 goes first and row 5 stays where it was.
        /// </summary>
        public static void ecDeleteRowTable(this ExcelWorksheet xlWorksheet, ExcelTable xlTable, int deleteRow)
        {
            if (deleteRow >0)
            {

                int xlStartRow;
                int xlEndRow;

                xlTable.ecGetExcelTableRange(out xlStartRow, out xlEndRow);

                for (var j = xlEndRow; j >= xlStartRow; j--)
                    if (xlWorksheet.Cells[j, deleteRow].Value != null && (xlWorksheet.Cells[j, deleteRow].Value.ToString().ToLower() == "y" || xlWorksheet.Cells[j, deleteRow].Value.ToString().ToLower() == "x"))
                        xlWorksheet.DeleteRow(j, 1, true);
            }
        }
        #endregion
    }
}
