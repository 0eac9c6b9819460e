/*
 * Extension methods that drive a C1TrueDBGrid: extending or replacing cell selections, exporting
 * and renumbering rows, saving and restoring the current position, rounding tagged columns, and
 * saving and reloading column order, width and visibility from the ec_TableGridLayout table.
 * Several methods move the grid's current record by setting Row and Bookmark, and then put it
 * back, so the caller's position is kept after the work is done. The control tag hashtable is the
 * shared state: it holds the saved bookmark and row values, the GridGUID used as the layout key,
 * the LayoutLoaded flag, and per-column RoundOff keys. It also builds journal lines in a second
 * grid from account and amount columns in a source grid, turns a string matrix into a typed
 * DataTable, and scrolls a row back to its earlier pixel position.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using LumenWorks.Framework.IO.Csv;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Extends the selection from the current row down to the last row, keeping the width of
        /// the current column selection.
        /// </summary>
        public static void ecSelectCellsToTheLastRow(this C1TrueDBGrid grid)
        {
            int gridFirstRow = grid.FirstRow;
            int selectedColCount = grid.SelectedCols.Count;
            int topRow;
            int bottomRow;

            ecGetSelectedCellRowInd(grid, out topRow, out bottomRow);

            if (selectedColCount == 0)
                selectedColCount = 1;

            // Row count is RowCount minus Row, so the last row is included: with RowCount 100 and
            // Row 40, rows 40 to 99 are selected (60 rows). When no columns are selected, a width
            // of one column is used, starting at the current column.
            grid.Select(grid.Row, grid.ecGetSelectedCellColStart(), grid.RowCount - grid.Row, selectedColCount, false);
            // FirstRow is set to RowCount minus the FirstRow saved before Select; for example, 100
            // rows and a saved FirstRow of 5 give 95.
            grid.FirstRow = (grid.RowCount - gridFirstRow);
        }

        /// <summary>
        /// Extends the selection from row 0 up to and including the current row, using the same
        /// column start and width rule as ecSelectCellsToTheLastRow.
        /// </summary>
        public static void ecSelectCellsToTheFirstRow(this C1TrueDBGrid grid)
        {
            int gridRow = grid.Row;
            int selectedColCount = grid.SelectedCols.Count;
            int topRow;
            int bottomRow;

            ecGetSelectedCellRowInd(grid, out topRow, out bottomRow);

            if (selectedColCount == 0)
                selectedColCount = 1;

            // Row + 1 rows are selected so the current row is included: with Row 7, rows 0 to 7
            // are selected (8 rows).
            grid.Select(0, grid.ecGetSelectedCellColStart(), grid.Row + 1, selectedColCount, false);
            // Row is set back to the value captured before Select. FirstRow 0 then scrolls the
            // grid to the top.
            grid.Row = gridRow;
            grid.FirstRow = 0;
        }

        /// <summary>
        /// Returns the smallest column index among the current column and the columns of every
        /// selected column. For example, with Col 5 and selected columns at indices 3 and 6, the
        /// result is 3.
        /// </summary>
        public static int ecGetSelectedCellColStart(this C1TrueDBGrid grid)
        {
            int colStart = grid.Col;

            // Each selected column is located by its DataField through ecGetColumnIndex, not by
            // its place in SelectedCols.
            foreach (C1DataColumn dc in grid.SelectedCols)
            {
                int ind = grid.ecGetColumnIndex(dc.DataField);

                if (colStart > ind)
                    colStart = ind;
            }

            return colStart;
        }

        /// <summary>
        /// Reports the top and bottom selected row indices. The current row is assigned first only
        /// because out parameters must be set; ecGetSelectedRowIndeces supplies the final values.
        /// </summary>
        public static void ecGetSelectedCellRowInd(this C1TrueDBGrid grid, out int topRow, out int bottomRow)
        {
            topRow = grid.Row;
            bottomRow = grid.Row;

            ecGetSelectedRowIndeces(grid, out topRow, out bottomRow);
        }

        /// <summary>
        /// Selects every row. When the current column is 0 the selection starts at column 0;
        /// otherwise it starts at the first column that has a data field.
        /// </summary>
        public static void ecSelectCellsAll(this C1TrueDBGrid grid)
        {
            int firstFieldIndex = 0;

            if (grid.Col > 0)
                firstFieldIndex = grid.ecGetFirstFieldColumnInd();

            // Width is the column count minus the start index: with 10 columns starting at 2,
            // columns 2 to 9 are selected (8 columns).
            grid.Select(0, firstFieldIndex, grid.RowCount, (grid.Columns.Count - firstFieldIndex), false);
        }

        /// <summary>
        /// Returns the index of the first focused-split display column whose DataColumn has a
        /// non-empty DataField. Returns 0 when no column has one, which matches a first match at
        /// index 0.
        /// </summary>
        public static int ecGetFirstFieldColumnInd(this C1TrueDBGrid grid)
        {
            int firstField = 0;

            // Loops up to grid.Columns.Count but reads FocusedSplit.DisplayColumns, so both
            // collections are expected to have at least that many entries.
            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.Length > 0)
                    return i;

            return firstField;
        }

        /// <summary>
        /// Counts the display columns in the half-open range [startCol, endCol) whose DataField is
        /// non-empty. The count is 0 when endCol is less than or equal to startCol.
        /// </summary>
        public static int ecUnboundColumnCount(this C1TrueDBGrid grid, int startCol, int endCol)
        {
            int columnCount = 0;
            for (int i = startCol; i < endCol; i++)
                if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.Length > 0)
                    columnCount++;

            return columnCount;
        }

        /// <summary>
        /// filter the datasource rows to the corresponding rows shown in the grid
        /// </summary>
        public static DataTable ecExportRowsToDataTable(this C1TrueDBGrid grid)
        {
            // DefaultView.ToTable copies the rows that pass the view's current RowFilter and sort
            // into a new table.
            DataTable dt0 = grid.ecGetDatasourceCurrent<DataTable>();
            DataTable dt = dt0.DefaultView.ToTable();
            // When the view's row count equals the grid's row count, the view copy is returned
            // directly and the grid is not read cell by cell.
            if (dt.Rows.Count == grid.RowCount)
                return dt;
            else
            {
                // Otherwise an empty clone of the bound table is filled from the grid itself, one
                // row per grid row, copying only columns that have a non-empty DataField. Unbound
                // columns stay DBNull.
                dt = DatasetExtender.ecCloneTable(grid.ecGetDatasource<DataTable>());
                try
                {
                    int recCount = grid.RowCount;
                    int columnCount = grid.Columns.Count;
                    for (int gridRow = 0; gridRow < recCount; gridRow++)
                    {
                        DataRow dr = dt.NewRow();
                        for (int columnInd = 0; columnInd < columnCount; columnInd++)
                        {
                            if (grid.Columns[columnInd].DataField != null)
                                if (grid.Columns[columnInd].DataField.Length > 0)
                                {
                                    // The grid indexer reads the value at a display row by field
                                    // name, so the new row holds what the grid shows at that row.
                                    dr[grid.Columns[columnInd].DataField] = grid[gridRow, grid.Columns[columnInd].DataField];
                                }
                        }
                        dt.Rows.Add(dr);
                    }
                }
                catch (Exception ex)
                {
                    // On a failure the rows copied so far are kept and returned. A message is
                    // shown only when ErrorLevelAlert is "High".
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
                return dt;
            }
        }

        /// <summary>
        /// Builds a newline-separated list of the display values in the current column's
        /// ValueItems. Returns an empty string when there are no items, or when the first item's
        /// DisplayValue is not a string.
        /// </summary>
        public static string ecCopyValueItem(this C1TrueDBGrid grid)
        {
            string clipboard = string.Empty;
            // The column is looked up twice with ecGetCurrentColumnIndex; both lookups must
            // resolve to the same column.
            if (grid.FocusedSplit.DisplayColumns[grid.ecGetCurrentColumnIndex()].DataColumn.ValueItems != null)
            {
                ValueItems valueItems;

                valueItems = grid.FocusedSplit.DisplayColumns[grid.ecGetCurrentColumnIndex()].DataColumn.ValueItems;

                if (valueItems != null && valueItems.Values.Count > 0)
                    if (valueItems.Values[0].DisplayValue is string)
                    {
                        // The first value starts the string and each later value is joined with
                        // "\n". For example, items "Cash", "Bank" give "Cash\nBank".
                        foreach (ValueItem valueItem in valueItems.Values)
                            if (clipboard == string.Empty)
                                clipboard = valueItem.DisplayValue.ToString();
                            else
                                clipboard = clipboard + "\n" + valueItem.DisplayValue;
                    }
            }
            return clipboard;
        }

        /// <summary>
        /// 1. store the value of grid's bookmark, grid row and grid first row 
        /// 2. store in the grid control tag hashtable
        /// </summary>
        public static void ecSaveBookMarkAndRowPosition(this C1TrueDBGrid grid, string bookMarkHashKey, string gridRowHashKey, string firstGridRowHasKey)
        {
            // The three values go under caller-chosen keys in the tag hashtable.
            // ecRestoreBookMarkAndRowPosition must be given the same keys to read them back.
            grid.ecSetHashTableValueToControlTag(bookMarkHashKey, grid.Bookmark);
            grid.ecSetHashTableValueToControlTag(gridRowHashKey, grid.Row);
            grid.ecSetHashTableValueToControlTag(firstGridRowHasKey, grid.FirstRow);
        }

        /// <summary>
        /// 1. restore the value of grid's bookmark, grid row and grid first row 
        /// 2. restore from the grid control tag hashtable
        /// </summary>
        public static void ecRestoreBookMarkAndRowPosition(this C1TrueDBGrid grid, string bookMarkHashKey, string rowHashKey, string firstGridRowHasKey)
        {
            try
            {
                // The sort is restored before the bookmark is applied, so the saved bookmark and
                // row numbers are applied to the restored row order. Bookmark is set first, then
                // Row and FirstRow; any failure, such as a missing key, is silently ignored and
                // the remaining steps are skipped.
                grid.ecRestoreSort();
                grid.Bookmark = grid.ecGetHashTableValueFromControlTag<int>(bookMarkHashKey);
                grid.Row = grid.ecGetHashTableValueFromControlTag<int>(rowHashKey);
                grid.FirstRow = grid.ecGetHashTableValueFromControlTag<int>(firstGridRowHasKey);
            }
            catch
            {; }
        }

        /// <summary>
        /// Returns true at the first row whose colName value converts to false through ecToBool.
        /// Returns false when every row converts to true, and also when the grid has no rows.
        /// </summary>
        public static bool ecHasFalseValue(this C1TrueDBGrid grid, string colName)
        {
            for (int i = 0; i < grid.RowCount; i++)
            {
                if (!ecExtender.ecToBool(grid[i, colName].ToString()))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// round-off the columns values of a gridRow with the columns defined in the grid tag 
        /// </summary>
        public static void ecRoundOffValueAllColumns(this C1TrueDBGrid grid, DataSet ds)
        {
            int columnInd = 0;
            // Rounds the current row's value in every column whose column tag has a RoundOff key,
            // using that key's string with CustomRoundOff. Columns without the key are left as
            // they are.
            while (columnInd < grid.Columns.Count)
            {
                try
                {
                    string roundColName = grid.Columns[columnInd].DataField;
                    if (grid.ecHasControlColumnTagHashTableContains(roundColName, "RoundOff"))
                    {
                        grid.Columns[roundColName].Value = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns[roundColName].Value.ToString()), grid.ecGetHashTableObjectValueFromColumnTag<string>(roundColName, "RoundOff"));
                    }
                }
                catch
                {; }

                columnInd++;
            }

        }

        /// <summary>
        /// round-off the columns values of a gridRow with the columns defined in the grid tag 
        /// </summary>
        public static void ecRoundOffValueAllColumns(this C1TrueDBGrid grid, DataSet ds, string[] roundedColumns, string[] roundedKeys)
        {
            // When no column list is passed, the tagged columns and their RoundOff keys are
            // collected from the grid. Callers can pass cached arrays to skip that scan.
            if (roundedColumns == null || roundedColumns.Length == 0)
                ecGetRoundOffColumns(grid, out roundedColumns, out roundedKeys);

            // ecGetRoundOffColumns leaves the arrays null when no column is tagged, so there is
            // nothing to round.
            if (roundedColumns == null)
                return;

            int columnInd = 0;
            // roundedColumns and roundedKeys are parallel: the key at an index rounds the column
            // at the same index. A key array that is too short ends up in the per-column catch.
            while (columnInd < roundedColumns.Length)
            {
                try
                {
                    string roundColName = roundedColumns[columnInd];
                    grid.Columns[roundColName].Value = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns[roundColName].Value.ToString()), roundedKeys[columnInd]);
                }
                catch
                {; }

                columnInd++;
            }
        }

        /// <summary>
        /// Collects the DataField of each column tagged with RoundOff, and its key string, into two
        /// parallel arrays in column order. Both arrays stay null when no column is tagged.
        /// </summary>
        public static void ecGetRoundOffColumns(this C1TrueDBGrid grid, out string[] roundedColumns, out string[] roundedKeys)
        {
            roundedColumns = null;
            roundedKeys = null;

            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[i].DataField, "RoundOff"))
                {
                    roundedColumns = ecExtender.ecAppendStringArray(roundedColumns, new string[] { grid.Columns[i].DataField });
                    roundedKeys = ecExtender.ecAppendStringArray(roundedKeys, new string[] { grid.ecGetHashTableObjectValueFromColumnTag<string>(grid.Columns[i].DataField, "RoundOff") });
                }
            }
        }

        /// <summary>
        /// Writes a running sequence into colName: each visited row gets seqStartNo, then
        /// seqStartNo grows by increment. For example, start 10, increment 5 over rows 2 to 4 gives
        /// 10, 15, 20.
        /// </summary>
        public static void ecRenumberColumnCellValues(this C1TrueDBGrid grid, string colName, decimal seqStartNo, decimal increment = 1, bool selectedRows = false, bool allRows = false)
        {
            int originalRow = grid.Row;
            try
            {
                // With selectedRows, only the selected rows are numbered, in the order
                // SelectedRows enumerates them; allRows is ignored.
                if (selectedRows)
                {
                    foreach (int ind in grid.SelectedRows)
                    {
                        grid.Row = ind;
                        grid.Bookmark = ind;
                        grid.Columns[colName].Value = seqStartNo;
                        seqStartNo = seqStartNo + increment;
                    }
                }
                else
                {
                    // Without selectedRows, numbering runs from the current row to the last row,
                    // or from row 0 when allRows is set.
                    if (allRows)
                    {
                        grid.Row = 0;
                        grid.Bookmark = 0;
                    }
                    for (int itemRow = grid.Row; itemRow < grid.RowCount; itemRow++)
                    {
                        // Row and Bookmark are both moved so that Columns[colName].Value writes to
                        // this row.
                        grid.Row = itemRow;
                        grid.Bookmark = itemRow;
                        grid.Columns[colName].Value = seqStartNo;
                        seqStartNo = seqStartNo + increment;
                    }
                }
            }
            catch
            {; }
            finally
            {
                // Row and Bookmark are put back to the starting row in finally, even if a write
                // failed partway through.
                grid.Row = originalRow;
                grid.Bookmark = originalRow;

            }
        }

        /// <summary>
        /// column_layout structure
        /// gridGUID, colName, colWidth, colIndex, colVisible, dateReated, autoLoad, status
        /// </summary>
        public static void ecSaveColumnLayoutToDatabase(this C1TrueDBGrid grid)
        {
            // Saves the focused split's column names, widths, visibility and positions as four
            // comma-joined strings in one ec_TableGridLayout row keyed by the GridGUID tag value.
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                string colWidths = string.Empty;
                string columnNames = string.Empty;
                string columnIndeces = string.Empty;
                string columnVisibles = string.Empty;

                // Entry i of each string belongs to display column i. For example, three columns
                // give "A,B,C", "100,80,60", "True,False,True" and "0,1,2". The loader splits on
                // commas, so entries stay aligned only while no column name contains a comma.
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    if (i > 0)
                    {
                        columnNames = columnNames + "," + grid.FocusedSplit.DisplayColumns[i].Name;
                        colWidths = colWidths + "," + grid.FocusedSplit.DisplayColumns[i].Width.ToString();
                        columnVisibles = columnVisibles + "," + grid.FocusedSplit.DisplayColumns[i].Visible.ToString();
                        columnIndeces = columnIndeces + "," + i.ToString();
                    }
                    else
                    {
                        columnNames = grid.FocusedSplit.DisplayColumns[i].Name;
                        colWidths = grid.FocusedSplit.DisplayColumns[i].Width.ToString();
                        columnVisibles = grid.FocusedSplit.DisplayColumns[i].Visible.ToString();
                        columnIndeces = i.ToString();
                    }
                }

                DataSetFactory ds = new DataSetFactory();
                // Single quotes in the GUID are doubled before it is placed in the SQL literal.
                string sqlGridLayout = "SELECT * FROM ec_TableGridLayout  where GridGUId ='" + grid.ecGetHashTableValueFromControlTag<string>("GridGUID").Trim().Replace("'", "''") + "' ";
                ds.AddDataTable(sqlGridLayout, "Table1", GlobalVariable.AppConnString);
                // No row for this GUID means a new row is inserted with AutoLoad 1 and Status "A".
                // Otherwise the first matching row is overwritten and AutoLoad is set back to 1.
                if (ds.DataTable("Table1").Rows.Count == 0)
                {
                    DataRow dr = ds.DataTable("Table1").NewRow();
                    dr["GridGUId"] = grid.ecGetHashTableValueFromControlTag<string>("GridGUID");
                    dr["ColName"] = columnNames;
                    dr["ColWidth"] = colWidths;
                    dr["ColIndex"] = columnIndeces;
                    dr["ColVisible"] = columnVisibles;
                    dr["DateCreated"] = DateTime.Now;
                    dr["AutoLoad"] = 1;
                    dr["Status"] = "A";
                    ds.DataTable("Table1").Rows.Add(dr);
                }
                else
                {
                    ds.DataTable("Table1").Rows[0]["AutoLoad"] = 1;
                    ds.DataTable("Table1").Rows[0]["ColName"] = columnNames;
                    ds.DataTable("Table1").Rows[0]["ColWidth"] = colWidths;
                    ds.DataTable("Table1").Rows[0]["ColIndex"] = columnIndeces;
                    ds.DataTable("Table1").Rows[0]["ColVisible"] = columnVisibles;
                    ds.DataTable("Table1").Rows[0]["DateCreated"] = DateTime.Now;
                }

                // SaveChanges writes Table1 back through the unfiltered select of the same table.
                // AcceptChanges then marks the local rows as unchanged.
                ds.SaveChanges("SELECT * FROM ec_TableGridLayout", "Table1");
                ds.DataTable("Table1").AcceptChanges();
            }
            catch (Exception ex)
            {
                ecFunction.MessageBoxOnTop(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // The wait cursor is cleared in finally, so it is also cleared after an error
                // message.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// column_layout structure
        /// gridGUID, colName, colWidth, colIndex, colVisible, dateReated, autoLoad, status
        /// </summary>
        public static void ecLoadColumnLayoutFromDatabase(this C1TrueDBGrid grid, bool forceLoadLayout, string gridGUID = "")
        {
            // Reorders, resizes and shows or hides the grid's columns from the ec_TableGridLayout
            // row saved by ecSaveColumnLayoutToDatabase.
            try
            {
                string sqlText;

                DataSetFactory ds = new DataSetFactory();
                // A GridGUID stored in the control tag takes precedence over the gridGUID
                // argument. A null or empty GUID means nothing is loaded.
                if (grid.ecHasControlTagHashTableContains("GridGUID"))
                    gridGUID = grid.ecGetHashTableValueFromControlTag<string>("GridGUID");

                if (gridGUID != null)
                    if (gridGUID.Length > 0)
                    {
                        sqlText = "SELECT * FROM ec_TableGridLayout  where GridGUId ='" + gridGUID.Replace("'", "''") + "' ";

                        // Unless forceLoadLayout is set, only rows marked AutoLoad = 1 are read.
                        if (!forceLoadLayout)
                            sqlText += " and AutoLoad = 1 ";

                        // LayoutLoaded is set before the query runs, so it is true even when no
                        // saved row is found.
                        grid.ecSetHashTableValueToControlTag("LayoutLoaded", true);
                        ds.AddDataTable(sqlText, "Table1", GlobalVariable.AppConnString);
                        if (ds.DataTable("Table1").Rows.Count > 0)
                        {
                            string[] columnNames = ds.DataTable("Table1").Rows[0]["ColName"].ToString().Split(',');
                            string[] colWidths = ds.DataTable("Table1").Rows[0]["ColWidth"].ToString().Split(',');
                            string[] columnVisibles = ds.DataTable("Table1").Rows[0]["ColVisible"].ToString().Split(',');
                            string[] columnIndeces = ds.DataTable("Table1").Rows[0]["ColIndex"].ToString().Split(',');

                            // Counts empty entries in the saved name list. Later insert positions
                            // are shifted left by that count.
                            int removedColumnCount = 0;
                            for (int dcIndex = 0; dcIndex < columnNames.Length; dcIndex++)
                            {
                                // An empty name, such as from a leading comma, takes no column and
                                // only bumps the shift.
                                if (columnNames[dcIndex].Length == 0)
                                    removedColumnCount++;
                                else
                                {

                                    // Each saved column is taken out of split 0 and reinserted at
                                    // its saved index. Processing goes in saved order, so columns
                                    // already placed at lower positions keep their places.
                                    C1DisplayColumn dc = grid.Splits[0].DisplayColumns[columnNames[dcIndex]];
                                    int removedIndex = grid.Splits[0].DisplayColumns.IndexOf(dc);
                                    int insertIndex = Convert.ToInt32(columnIndeces[dcIndex]);

                                    grid.Splits[0].DisplayColumns.RemoveAt(removedIndex); //remove the column from it's original position
                                    // For example, names ",B,A" with indices ",1,2": the empty
                                    // entry makes the shift 1, so B is inserted at 0 and A at 1.
                                    grid.Splits[0].DisplayColumns.Insert(insertIndex - removedColumnCount, dc); //insert the column in its new order or position
                                    int colWidth = Convert.ToInt32(colWidths[dcIndex]);
                                    // Width and visibility are set through FocusedSplit, while the
                                    // reordering is done in Splits[0].
                                    grid.FocusedSplit.DisplayColumns[columnNames[dcIndex]].Width = colWidth;
                                    grid.FocusedSplit.DisplayColumns[columnNames[dcIndex]].Visible = Convert.ToBoolean(columnVisibles[dcIndex]);
                                }

                            }

                        }
                    }
            }
            catch (Exception)
            {
                // Any failure, such as a saved name missing from the grid, stops the rest of the
                // layout. A message is shown only when ErrorLevelAlert is "High".
                if (GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show("Error in loading grid layout for " + grid.Name);
            }
        }

        /// <summary>
        /// Moves to the first column at or after startAt whose caption matches colName, ignoring
        /// case, and selects that cell in the current row. If nothing matches, the grid is left
        /// unchanged.
        /// </summary>
        public static void ecFindColumnName(this C1TrueDBGrid grid, string colName, bool enableWildCard, bool matchedWholeName, int startAt = 0)
        {
            int columnInd = startAt;
            try
            {
                // matchedWholeName takes precedence and needs the whole caption to be equal.
                // Otherwise enableWildCard matches a caption that contains colName, and the last
                // branch matches a caption that starts with colName.
                if (matchedWholeName)
                {
                    columnInd = startAt;
                    for (; columnInd < grid.Columns.Count; columnInd++)
                    {
                        if (grid.FocusedSplit.DisplayColumns[columnInd].DataColumn.Caption.ToLower() == colName.ToLower())
                        {
                            grid.Col = 0;
                            grid.Col = columnInd;
                            grid.Select(grid.Row, columnInd, 1, 1, true);
                            break;
                        }
                    }
                }
                else if (enableWildCard)
                {
                    // For example, "amt" matches "Net Amt" in this mode, but only "Amt Due" in
                    // prefix mode.
                    columnInd = startAt;
                    for (; columnInd < grid.Columns.Count; columnInd++)
                    {
                        if (grid.FocusedSplit.DisplayColumns[columnInd].DataColumn.Caption.Length >= colName.Length)
                            if (grid.FocusedSplit.DisplayColumns[columnInd].DataColumn.Caption.ToLower().IndexOf(colName.ToLower()) >= 0)
                            {
                                grid.Col = startAt;
                                grid.Col = columnInd;
                                grid.Select(grid.Row, columnInd, 1, 1, false);
                                break;
                            }

                    }
                }
                else
                {
                    columnInd = startAt;
                    for (; columnInd < grid.Columns.Count; columnInd++)
                    {
                        // The length check comes before Substring, so a caption shorter than
                        // colName is skipped rather than throwing.
                        if (grid.FocusedSplit.DisplayColumns[columnInd].DataColumn.Caption.Length >= colName.Length)
                            if (grid.FocusedSplit.DisplayColumns[columnInd].DataColumn.Caption.ToLower().Substring(0, colName.Length) == colName.ToLower())
                            {
                                grid.Col = 0;
                                grid.Col = columnInd;
                                grid.Select(grid.Row, columnInd, 1, 1, true);
                                break;
                            }

                    }
                }
            }
            catch
            {; }


        }


        /// <summary>
        /// Adds journal lines to gridDest for each source row: a fixed CE_Dr line, then lines for
        /// the debit-flagged amount columns, then a fixed CE_Cr line, then lines for the remaining
        /// amount columns. Debit-side lines are posted with code "A" and credit-side lines with
        /// "B".
        /// </summary>
        public static void ecCreateCorollaryJournalEntry(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDest, string[] columnAmount, string[] columnAccountCodes, string[] columnAccountTitles, string[] columnAccountColIDs, string[] slTypes, bool isEntry_FC)
        {
            string docGuidLink;
            string contractNo;
            string deptId;
            string entityCode;

            bool haveDocGuidLink = false;
            bool haveContractNo = false;
            bool haveDeptID = false;
            bool haveEntityCode = false;
            bool haveSLType = false;

            string column_VatAmount = "vatamount";
            string colOtherAmount = "otheramount"; //column name

            try
            {
                // Contract, department and entity values are read per row only when those columns
                // exist; otherwise empty strings are passed.
                if (gridSource.ecGetColumnIndex("ContractNo") >= 0)
                    haveContractNo = true;

                if (gridSource.ecGetColumnIndex("DeptID") >= 0)
                    haveDeptID = true;

                if (gridSource.ecGetColumnIndex("EntityCode") >= 0)
                    haveEntityCode = true;

                if (gridSource.ecGetColumnIndex("SLType") >= 0)
                    haveSLType = true;

                decimal journalEntryAmount = 0;
                bool hasDebitAmount = false;
                bool hasCreditAmount = false;
                for (int i = 0; i < gridSource.RowCount; i++)
                {
                    if (haveDocGuidLink && gridSource[i, "DocGuidLink"] != null)
                        docGuidLink = gridSource[i, "DocGuidLink"].ToString();
                    else
                        docGuidLink = "";

                    if (haveContractNo && gridSource[i, "ContractNo"] != null)
                        contractNo = gridSource[i, "ContractNo"].ToString();
                    else
                        contractNo = "";

                    if (haveDeptID && gridSource[i, "DeptID"] != null)
                        deptId = gridSource[i, "DeptID"].ToString();
                    else
                        deptId = "";

                    if (haveEntityCode && gridSource[i, "EntityCode"] != null)
                        entityCode = gridSource[i, "EntityCode"].ToString();
                    else
                        entityCode = "";

                    // With isEntry_FC, the _FC amount is used, and the vat and other amount column
                    // names switch to their _fc variants for the checks below.
                    if (!isEntry_FC)
                        journalEntryAmount = gridSource.ecGetJournalEntryAmount(i);
                    else
                    {
                        journalEntryAmount = gridSource.ecGetJournalEntryAmount_FC(i);
                        column_VatAmount = "vatamount_fc";
                        colOtherAmount = "otheramount_fc";
                    }

                    // The fixed debit line is posted only when CE_DrAccountCode has a value, using
                    // the row's base amount with CE_DrAccountTitle and DrSLType.
                    if (gridSource[i, "CE_DrAccountCode"] != null && gridSource[i, "CE_DrAccountCode"].ToString().Length > 0)
                        gridDest.ecUpdateJournalEntryWithSL(journalEntryAmount, gridSource[i, "CE_DrAccountCode"].ToString(), gridSource[i, "CE_DrAccountTitle"].ToString(), "A", gridSource[i, "DrSLType"].ToString(),"", contractNo, deptId, entityCode, false, isEntry_FC);
                    journalEntryAmount = 0;
                    // columnAmount, columnAccountCodes, columnAccountTitles, columnAccountColIDs
                    // and slTypes are parallel arrays indexed together. The other four must be at
                    // least as long as columnAmount.
                    for (int colInd = 0; colInd < columnAmount.Length; colInd++)
                    {
                        journalEntryAmount = ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[colInd]].ToString());
                        if (columnAmount[colInd].ToLower() == colOtherAmount & hasDebitAmount)
                            journalEntryAmount = ecExtender.ecToNumber<decimal>(gridSource[i, column_VatAmount].ToString());
                        // A line is posted only for a positive amount with a non-blank account
                        // code, and only when ecIsDebit reports that the column's ID is a debit.
                        if (journalEntryAmount > 0 && gridSource[i, columnAccountCodes[colInd]].ToString().Trim().Length > 0 && ecExtender.ecIsDebit(columnAccountColIDs[colInd].ToString()))
                        {
                            if (gridSource[i, columnAccountCodes[colInd]] != null && gridSource[i, columnAccountCodes[colInd]].ToString().Length > 0)
                                gridDest.ecUpdateJournalEntryWithSL(journalEntryAmount, gridSource[i, columnAccountCodes[colInd]].ToString(), gridSource[i, columnAccountTitles[colInd]].ToString(), "A", gridSource[i, slTypes[colInd]].ToString(),"", contractNo, deptId, entityCode, true, isEntry_FC);
                        }
                    }


                    // The base amount is read again because the loop above overwrote
                    // journalEntryAmount.
                    if (!isEntry_FC)
                        journalEntryAmount = gridSource.ecGetJournalEntryAmount(i);
                    else
                    {
                        journalEntryAmount = gridSource.ecGetJournalEntryAmount_FC(i);
                        column_VatAmount = "vatamount_fc";
                        colOtherAmount = "otheramount_fc";
                    }

                    // The fixed credit line uses CE_CrAccountCode, CE_CrAccountTitle and
                    // CE_CrSLType, with the row's base amount.
                    if (gridSource[i, "CE_CrAccountCode"] != null && gridSource[i, "CE_CrAccountCode"].ToString().Length > 0)
                        gridDest.ecUpdateJournalEntryWithSL(journalEntryAmount, gridSource[i, "CE_CrAccountCode"].ToString(), gridSource[i, "CE_CrAccountTitle"].ToString(), "B", gridSource[i, "CE_CrSLType"].ToString(),"", contractNo, deptId, entityCode, true, isEntry_FC);
                    journalEntryAmount = 0;
                    for (int colInd = 0; colInd < columnAmount.Length; colInd++)
                    {
                        journalEntryAmount = ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[colInd]].ToString());
                        if (columnAmount[colInd].ToLower() == colOtherAmount & hasDebitAmount)
                            journalEntryAmount = ecExtender.ecToNumber<decimal>(gridSource[i, column_VatAmount].ToString());
                        // Same filter as the debit pass but for columns that ecIsDebit does not
                        // flag, so each amount column is posted on one side only.
                        if (journalEntryAmount > 0 && gridSource[i, columnAccountCodes[colInd]].ToString().Trim().Length > 0 && !ecExtender.ecIsDebit(columnAccountColIDs[colInd].ToString()))
                            if (gridSource[i, columnAccountCodes[colInd]] != null && gridSource[i, columnAccountCodes[colInd]].ToString().Length > 0)
                                gridDest.ecUpdateJournalEntryWithSL(journalEntryAmount, gridSource[i, columnAccountCodes[colInd]].ToString(), gridSource[i, columnAccountTitles[colInd]].ToString(), "B", gridSource[i, slTypes[colInd]].ToString(),"", contractNo, deptId, entityCode, true, isEntry_FC);
                    }


                }

            }
            catch (Exception ex)
            {
                // An exception stops the remaining rows; lines already added to gridDest stay
                // there.
                if (GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show("Unable to complete corollary entry. " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a DataTable from a rows-by-columns string matrix, read from the clipboard when
        /// stArray is null. Each column is typed from the grid's matching column, or as String when
        /// the grid has no such column.
        /// </summary>
        private static DataTable ecCopyClipboardTextToGrid(C1TrueDBGrid grid, bool withHeader, string[,] stArray = null)
        {
            int errorCount = 0;
            DataTable dt = new DataTable();
            if (stArray == null)
                stArray = ecCopyClipboardTextToStringArray();

            int startRow = 0;
            try
            {
                int rowCount;
                // With a header, row 0 holds captions that are mapped to data field names, and
                // data starts at row 1.
                if (withHeader)
                {
                    for (int colInd = 0; colInd < stArray.GetLength(1); colInd++)
                    {
                        string dataType = "String";
                        string datafield = grid.ecGetColumnDataFieldName(stArray[0, colInd]);
                        if (grid.ecGetColumnIndex(datafield) >= 0)
                            dataType = grid.ecGetColumnDataType(datafield);
                        DatasetExtender.ecAddDataColumn(dt, datafield, dataType);
                    }
                    startRow = 1;
                }
                else
                {
                    string dataType = "String";
                    int visibleColumnCount = 0;
                    // Without a header, columns come from the visible grid columns starting at the
                    // current column, up to the matrix width. A visible column whose field is not
                    // found is skipped, but still counts toward that width.
                    for (int colInd = grid.Col; colInd < grid.Columns.Count; colInd++)
                    {
                        if (grid.FocusedSplit.DisplayColumns[colInd].Visible)
                        {
                            string datafield = grid.FocusedSplit.DisplayColumns[colInd].DataColumn.DataField;
                            if (grid.ecGetColumnIndex(datafield) >= 0)
                            {
                                dataType = grid.ecGetColumnDataType(datafield);
                                DatasetExtender.ecAddDataColumn(dt, datafield, dataType);
                            }
                            visibleColumnCount++;
                            if (visibleColumnCount >= stArray.GetLength(1))
                                break;
                        }
                    }
                    startRow = 0;
                }

                rowCount = stArray.GetLength(0);
                // Cells beyond the table's column count are dropped. A cell that ecCanConvert
                // rejects for its column type is left DBNull, and the rest of the row is kept.
                for (int rowInd = startRow; rowInd < rowCount; rowInd++)
                {
                    DataRow dr = dt.NewRow();
                    for (int colInd = 0; colInd < stArray.GetLength(1); colInd++)
                    {
                        if (colInd < dr.Table.Columns.Count)
                            if (ecExtender.ecCanConvert(dr.Table.Columns[colInd].DataType.UnderlyingSystemType.Name, stArray[rowInd, colInd]))
                                dr[colInd] = stArray[rowInd, colInd];
                    }
                    DatasetExtender.ecAddDataRow(dt, new DataRow[] { dr });
                }
            }
            catch (Exception ex)
            {
                // An exception ends the row loop, and the rows added so far are returned.
                errorCount++;
                if (errorCount <= 1 || GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            return dt;
        }

        /// <summary>
        /// Passes the row indices to ecDeleteRowsFromGrid with false as its first argument.
        /// </summary>
        public static void ecDeleteGridRows(this C1TrueDBGrid grid, params int[] rowIndeces)
        {
            grid.ecDeleteRowsFromGrid(false, rowIndeces);
        }

        /// <summary>
        /// ecAdjustTopRow finds the appropriate row that should be on top in the grid when the cursor was moved further up or down the grid.
        /// </summary>
        /// <param name="originalRowIndex"></param>
        /// <param name="originalRowTop"></param>
        public static void ecAdjustTopRow(this C1TrueDBGrid grid, int originalRowIndex, int originalRowTop)
        {
            // Compares the stored pixel top of originalRowIndex with its current RowTop. If the
            // row has drifted by more than 15 pixels, the grid is scrolled by briefly making other
            // rows current until the row is back within 15 pixels.
            if (grid == null)
                return;
            else
            {
                try
                {
                    int rowCount = grid.RowCount;
                    int visibleRowCount = grid.VisibleRows;
                    int topRowInd = grid.Row;
                    if (originalRowTop - grid.RowTop(originalRowIndex) > 15 || originalRowTop - grid.RowTop(originalRowIndex) < -15) //row cursor was shifted by 2 or more rows from its original position as it spans 30.7pxls
                        if (originalRowTop > grid.RowTop(originalRowIndex)) //the cursor was moved down the grid
                        {
                            // Scrolling back up starts from the last visible row below the
                            // original, for example 20 + 10 - 1 = 29 with 10 visible rows. Each
                            // step makes one row higher current, which pulls the view up, and then
                            // restores Row to originalRowIndex.
                            topRowInd = originalRowIndex + visibleRowCount - 1;
                            if (topRowInd > grid.RowCount) topRowInd = grid.RowCount - 1;

                            while (originalRowTop > grid.RowTop(originalRowIndex))
                            {
                                if (originalRowTop - grid.RowTop(originalRowIndex) < 15) break; //the amount of shift of the current top row is less than 15pxls then exit loop
                                int testCount = grid.RowTop(originalRowIndex);
                                topRowInd--;
                                grid.Row = topRowInd;
                                grid.RefreshRow();
                                grid.Row = originalRowIndex;
                                if (topRowInd < 0) break;
                            }
                            // The second loop corrects an overshoot in the other direction,
                            // stepping down from originalRowIndex until the gap is under 15
                            // pixels.
                            topRowInd = originalRowIndex;
                            while (originalRowTop < grid.RowTop(originalRowIndex))
                            {
                                int vDistance = grid.RowTop(originalRowIndex) - originalRowTop;
                                if (vDistance < 15) break;
                                topRowInd++;
                                grid.Row = topRowInd;
                                grid.RefreshRow();
                                grid.Row = originalRowIndex;
                                if (topRowInd >= grid.RowCount) break;
                            }
                        }
                        else //the cursor was moved up the grid
                        {
                            // Scrolling back down starts at originalRowIndex - visibleRows - 1,
                            // clamped to 0 (for example, 20 - 10 - 1 = 9). Each step makes one row
                            // lower current.
                            topRowInd = originalRowIndex - visibleRowCount - 1;
                            if (topRowInd < 0) topRowInd = 0;
                            while (originalRowTop < grid.RowTop(originalRowIndex))
                            {
                                if (grid.RowTop(originalRowIndex) - originalRowTop < 15) break;
                                int testCount = grid.RowTop(originalRowIndex);
                                topRowInd++; ;
                                grid.Row = topRowInd;
                                grid.RefreshRow();
                                grid.Row = originalRowIndex;
                                if (topRowInd >= grid.RowCount) break;
                            }
                            // Corrects an overshoot the other way by stepping up from
                            // originalRowIndex.
                            topRowInd = originalRowIndex;
                            while (originalRowTop > grid.RowTop(originalRowIndex))
                            {
                                int vDistance = originalRowTop - grid.RowTop(originalRowIndex);
                                if (vDistance < 15) break;
                                topRowInd--;
                                grid.Row = topRowInd;
                                grid.RefreshRow();
                                grid.Row = originalRowIndex;
                                if (topRowInd < 0) break;
                            }
                        }
                }
                catch
                {; }
            }
        }

        /// <summary>
        /// Sets selected cells back to their DataRowVersion.Original values and clears their column
        /// errors. If no columns are selected, only the current column is used.
        /// </summary>
        public static void ecUndoCellChanges(this C1TrueDBGrid grid)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string[] columns = grid.ecGetSelectedColumns(true);
                int[] rows = grid.ecGetSelectedRowIndeces();
                if (columns.Length == 0)
                    columns = ecExtender.ecAppendStringArray(columns, new string[] { grid.ecGetCurrentColumnFieldName() });

                // Each row is made current through Row and Bookmark so that ecGetUderlyingDataRow
                // returns the DataRow behind it.
                for (int itemRow = 0; itemRow < rows.Length; itemRow++)
                {
                    grid.Row = rows[itemRow];
                    grid.Bookmark = rows[itemRow];
                    DataRow dr = grid.ecGetUderlyingDataRow<DataRow>();
                    for (int itemCol = 0; itemCol < columns.Length; itemCol++)
                    {
                        // Added rows have no Original version. Meeting one shows a message and
                        // ends the whole undo; rows already processed keep their reverted values.
                        if (dr.RowState == DataRowState.Added)
                        {
                            ecFunction.MessageBoxOnTop("This is a newly added row, undo row changes is not permitted yet.", MethodBase.GetCurrentMethod().Name);
                            return;
                        }
                        else
                        {
                            try
                            {
                                grid.Col = grid.ecGetColumnIndex(columns[itemCol]);
                                string datafield = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
                                if (datafield.Length > 0)
                                {
                                    // Assigning the Original version copies the value loaded from
                                    // the source. Clearing the column error removes any earlier
                                    // error mark on that field.
                                    dr[datafield] = dr[datafield, DataRowVersion.Original];
                                    dr.SetColumnError(datafield, "");
                                }

                                // Lookup validation and the custom expression run once per row,
                                // for the last column processed, after every column of that row
                                // has been reverted.
                                if (itemCol == columns.Length - 1)
                                {
                                    LookupViewerValidating(grid, columns[itemCol]);
                                    grid.ecColumnCustomExpressionEvaluating(columns[itemCol], null);
                                }
                            }
                            catch (Exception) { ; }
                        }
                    }
                }
            }
            catch
            {; }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
