/*
 * Extension methods on C1TrueDBGrid that undo edits in the current row, step to the next modified
 * row or column, search cell text, trigger formula recomputation, copy grid data sources into a
 * DataTable or DataSet, keep drag-and-drop column mappings, force a new row into the grid, and
 * build journal entries from one grid into another. Most methods read the bound DataRow or the
 * focused split's DisplayColumns, mapping display positions to fields through DataField and
 * ecGetColumnIndex. Navigation and search methods move the grid's Row and Col as a side effect, so
 * the caller sees the cursor land on the match or run to the end. Settings such as the
 * drag-and-drop mapping and auto-increment columns are shared through a hash table kept in the
 * grid's control tag.
 */
using C1.Win.C1TrueDBGrid;
using System;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {

        /// <summary>
        /// Undo current row changes, or undo the current column changes.
        /// </summary>
        /// <param name="grid"></param>
        public static void ecUndoRowChanges(this C1TrueDBGrid grid, string colName=null)
        {
            // Both branches below act on this DataRow, the one bound to the grid's current row.
            var oRow = grid.ecGetUderlyingDataRow<System.Data.DataRow>();

            // An Added row has no Original version, so RejectChanges would detach it and reading
            // its Original values would throw; the method shows a message and leaves the row
            // alone.
            if (oRow.RowState == System.Data.DataRowState.Added)
            {
                ecFunction.MessageBoxOnTop("This is a newly added row, undo row changes is not permitted yet.", System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            else
            {
                try
                {
                    // Only null selects the whole-row undo; any other value, even an empty string,
                    // takes the single-cell path, and the value itself is never read because the
                    // column comes from grid.Col.
                    if (colName == null)
                    {
                        // RejectChanges puts back the Original values and returns RowState to
                        // Unchanged; ClearErrors then drops row and column error text left over
                        // from the edits.
                        oRow.RejectChanges();
                        oRow.ClearErrors();
                    }
                    else
                    {    //Undo only the current column cell
                        // The cell is found by the grid's current display column in the focused
                        // split, mapped to its bound field name.
                        string dataField = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;

                        // An empty DataField means the display column is not bound to a table
                        // column, so there is nothing to restore.
                        if (dataField.Length > 0)
                        {
                            // Copying Original into Current restores the cell, but the row keeps
                            // its Modified state even when every value now matches.
                            oRow[dataField] = oRow[dataField, System.Data.DataRowVersion.Original];
                            // Setting an empty error string clears any error shown on this cell.
                            oRow.SetColumnError(dataField, "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the undo is shown to the user and not rethrown.
                    ecFunction.MessageBoxOnTop(ex.Message, "Undo row changes");
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the current display column is unbound.
        /// </summary>
        public static string ecGetCurrentColumnFieldName(this C1TrueDBGrid grid)
        {
            return grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
        }

        public static int ecGetCurrentColumnIndex(this C1TrueDBGrid grid)
        {
            // The index comes from looking up the current column's DataField, so it is whatever
            // ecGetColumnIndex reports for that field, not grid.Col itself.
            return grid.ecGetColumnIndex(grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField);
        }

        /// <summary>
        /// Search grid till the end, for the next row containing modified data
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static int ecGotoNextModifiedRow(this C1TrueDBGrid grid)
        {
            // -1 means no Modified row was found. MoveNext has already moved the cursor during the
            // search, so the grid is left on the last row.
            int foundRow = -1;

            // The search starts after the current row, which is never tested. Example: with
            // RowCount 5 and Row 2, only rows 3 and 4 are checked.
            while (grid.Row < grid.RowCount - 1)
            {
                grid.MoveNext();
                // Only rows whose state reads "Modified" stop the search; Added rows are passed
                // over.
                if (grid.ecGetRowState() == "Modified")
                {
                    foundRow = grid.Row;
                    break;
                }
            }

            return foundRow;
        }

        /// <summary>
        /// Search for the next column , containing modified data, current column not included
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static int ecGotoNextModifiedColumn(this C1TrueDBGrid grid, int startColIndex=0)
        {
            // -1 is returned both when the row is not Modified and when no column differs.
            int foundCol = -1;

            var oRow = grid.ecGetUderlyingDataRow<System.Data.DataRow>();

            // Only a Modified row has both an Original and a Current version to compare.
            if (oRow.RowState == System.Data.DataRowState.Modified)
            {
                // The same index x addresses grid.Columns and the DataRow's columns, so the two
                // must line up position for position. Columns whose DataField is empty, starts
                // with an underscore or is recognised by ecIsUserTrailColumn are skipped.
                for (int x = startColIndex; x < grid.Columns.Count; x++)
                {
                    if (grid.Columns[x].DataField.Length > 0 && grid.Columns[x].DataField.ecLeft(1) != "_" && !grid.Columns[x].DataField.ecIsUserTrailColumn())
                        if (oRow[x, System.Data.DataRowVersion.Original] != System.DBNull.Value && oRow[x, System.Data.DataRowVersion.Current] != System.DBNull.Value)
                        {
                            // A column is compared only when neither version is DBNull. Values are
                            // trimmed and compared as text, ignoring case, so "ABC " against "abc"
                            // counts as unchanged.
                            string orig = oRow[x, System.Data.DataRowVersion.Original].ToString();
                            string now = oRow[x, System.Data.DataRowVersion.Current].ToString();

                            orig = orig.Trim();
                            now = now.Trim();

                            if (!orig.Equals(now, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The grid column is chosen through its DataField, so Col is set
                                // to the ecGetColumnIndex result and not to x.
                                foundCol = grid.ecGetColumnIndex(grid.Columns[x].DataField);

                                grid.Col = foundCol;
                                // Redraws the row so the newly selected cell is shown.
                                grid.RefreshRow();
                                break;
                            }
                        }
                }
            }

            return foundCol;
        }

        /// <summary>
        /// Search column with customize 'Like' comparison based on user parameter
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columnName"></param>
        /// <param name="searchString"></param>
        /// <param name="startRow"></param>
        /// <param name="matchCase"></param>
        /// <returns></returns>
        public static bool ecSearchLikeWord(this C1TrueDBGrid grid, string columnName, string searchString, bool matchCase = true, int startRow = 0)
        {
            // An unknown column name skips the loops and falls through to the not-found handling
            // below.
            if (grid.ecGetColumnIndex(columnName) >= 0)
            {
                if (matchCase)
                {
                    // Matching is by substring, so "ab" finds "cab". The scan starts at startRow
                    // and stops at the first row that contains the text.
                    for (int x = startRow; x < grid.RowCount; x++)
                        if (grid[x, columnName].ToString().IndexOf(searchString) >= 0)
                        {
                            grid.Row = x;
                            grid.Row = x;           //row change twice to refresh display
                            return true;
                        }
                }
                else {
                    // Case is ignored by lowercasing both the cell text and the search text before
                    // IndexOf.
                    for (int x = startRow; x < grid.RowCount; x++)
                        if (grid[x, columnName].ToString().ToLower().IndexOf(searchString.ToLower()) >= 0)
                        {
                            grid.Row = x;
                            grid.Row = x;           //row change twice to refresh display
                            return true;
                        }
                }
            }

            // When nothing matches, the cursor is moved to the last row and Row is then set to
            // RowCount + 1 before returning false.
            grid.MoveLast();
            grid.Row = grid.RowCount + 1;
            return false;
        }

        /// <summary>
        /// Scans cells row by row, starting in startRow at startColIndex and continuing through
        /// later rows from column 0, and stops at the first cell containing searchString. Example:
        /// startRow 3 and startColIndex 4 check row 3 from column 4, then row 4 from column 0.
        /// </summary>
        public static bool ecSearchLikeWord(this C1TrueDBGrid grid, int startColIndex, string searchString, bool matchCase = true, int startRow = 0)
        {
            // Each branch skips unbound display columns and hidden ones. This branch checks
            // visibility by looking the display column up again by its DataField; the other branch
            // reads DisplayColumns[c].Visible directly.
            if (matchCase)
            {
                for (int rw = startRow; rw < grid.RowCount; rw++)
                {
                    for (int c = startColIndex; c < grid.Columns.Count; c++)
                        if (grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField.Length > 0 &&
                            grid.FocusedSplit.DisplayColumns[grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField].Visible)
                            if (grid[rw, grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField].ToString().IndexOf(searchString) >= 0)
                            {
                                // Row is set twice, as in the single-column overload.
                                grid.Row = rw;
                                grid.Row = rw;
                                // The matching column becomes current through its DataField index,
                                // as in ecGotoNextModifiedColumn.
                                grid.Col = grid.ecGetColumnIndex(grid.Columns[grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField].DataField);
                                return true;
                            }

                    // startColIndex applies only to the first row scanned; later rows are searched
                    // from their first column.
                    startColIndex = 0;
                }
            }
            else {
                // Same row-major scan as above, with both strings lowercased so case is ignored.
                for (int rw = startRow; rw < grid.RowCount; rw++)
                {
                    for (int c = startColIndex; c < grid.Columns.Count; c++)
                        if (grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField.Length > 0 && grid.FocusedSplit.DisplayColumns[c].Visible)
                            if (grid[rw, grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField].ToString().ToLower().IndexOf(searchString.ToLower()) >= 0)
                            {
                                // Row is set twice, as above.
                                grid.Row = rw;
                                grid.Row = rw;
                                // The matching column becomes current through its DataField index.
                                grid.Col = grid.ecGetColumnIndex(grid.Columns[grid.FocusedSplit.DisplayColumns[c].DataColumn.DataField].DataField);
                                return true;
                            }

                    // Later rows are searched from their first column.
                    startColIndex = 0;
                }
            }

            // When nothing matches, Row is set to RowCount + 1 after MoveLast, as in the other
            // overload.
            grid.MoveLast();
            grid.Row = grid.RowCount + 1;
            return false;
        }

        /// <summary>
        /// Check if the current grid column residing the cell is locked
        /// This is sometimes useful in dynamically evaluating a column to fit journal entry pattern 
        /// No update is permitted at a locked column
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static bool ecIsCurrentColumnLocked(this C1TrueDBGrid grid)
        {
            // The display column is found through the current column's field name, and its Locked
            // flag is returned.
            return grid.FocusedSplit.DisplayColumns[grid.ecGetCurrentColumnFieldName()].Locked;
        }

        /// <summary>
        /// rowAffected is lowercased before comparing, so "ALL", "All Rows" and "updated" all
        /// match. Any other text, including the default "currentcell", recomputes only the current
        /// column.
        /// </summary>
        public static void ecRecomputeColumnFormula(this C1TrueDBGrid grid, string rowAffected = "currentcell")
        {
            // Shows the wait cursor while expressions are evaluated; it is set back to the default
            // once the chosen branch returns.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (rowAffected.ToLower() == "all rows" || rowAffected.ToLower() == "all")
            {           //Update the current requesting column for all rows in Grid regardless current row has been update or not
                grid.ecColumnCustomExpressionEvaluatingAllRows(false, "*", false);
            }
            else if (rowAffected.ToLower() == "all rows with updates only" || rowAffected.ToLower() == "updated")
            {      //Update the current requesting column for all affected rows in Grid
                grid.ecColumnCustomExpressionEvaluatingAllRows(true, "*", false);
            }
            else if (rowAffected.ToLower() == "currentrow")
            {
                // Only the exact text "currentrow" reaches this branch, which passes "*" in place
                // of a field name; "current row" with a space falls through to the current-column
                // branch.
                grid.ecColumnCustomExpressionEvaluating("*", null);
            }
            else
            {
                // Recomputes just the current column's field.
                grid.ecColumnCustomExpressionEvaluating(grid.ecGetCurrentColumnFieldName(), null);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        public static System.Data.DataTable ecCopyToDataTable(this C1TrueDBGrid grid)
        {
            // DefaultView.ToTable builds a new table from the rows as the view presents them,
            // applying its RowFilter and sort, so later edits to the result do not reach the grid.
            var oTable = grid.ecGetDatasource<System.Data.DataTable>().DefaultView.ToTable();

            return oTable;
        }

        public static string[] ecGetHiddenColumns(this C1TrueDBGrid grid)
        {
            // Stays null, not an empty array, when no column is hidden.
            string[] hideColumn = null;

            // The loop count comes from grid.Columns but each index is read from the focused
            // split's DisplayColumns, so the two collections must be the same length.
            for (int x = 0; x < grid.Columns.Count; x++)
                if (!grid.FocusedSplit.DisplayColumns[x].Visible)
                    hideColumn = hideColumn.ecAppendStringArray(new string[] { grid.FocusedSplit.DisplayColumns[x].DataColumn.DataField });

            return hideColumn;
        }
        
        /// <summary>
        /// Get DataSet of all grids' Datasource(DataTable), inclusive Dropdown Lookups... One DataTable for one grid
        /// </summary>
        /// <param name="gridArray"></param>
        /// <returns></returns>
        public static System.Data.DataSet ecGetDataSet(this C1TrueDBGrid[] gridArray)
        {
            // Each grid with a DataTable source adds one copied table, named after the grid.
            var oSet = new System.Data.DataSet();

            for (int g = 0; g < gridArray.Length; g++)
            {
                // A grid without a DataTable source gives a null copy and is skipped. Each copied
                // table gets the grid's Name,
                // which means grid names must be unique within the DataSet.
                System.Data.DataTable oData = gridArray[g].ecGetDatasource<System.Data.DataTable>()?.Copy();

                if (oData != null)
                {
                    // A column in a primary key cannot be removed from a DataTable, so the key is
                    // cleared first so that ecRemoveCustomColumns can drop any column.
                    oData.PrimaryKey = null;
                    oData.ecRemoveCustomColumns(gridArray[g]);
                    // Adding a second table with the same name makes Tables.Add throw a
                    // DuplicateNameException.
                    oData.TableName = gridArray[g].Name;

                    // The copy is added, so the grids' own tables are left untouched.
                    oSet.Tables.Add(oData);
                }
            }

            return oSet;
        }

        #region Drag and Drop Support for TrueGrid

        /// <summary>
        /// Set this gridview to allow drag and drop from some other source grid, defines column mapping for source and target grid
        /// </summary>
        /// <param name="drv"></param>
        public static void ecSetDragAndDropColumnMapping(this C1TrueDBGrid grid, System.Data.DataRowView drv)
        {
            // ok tracks only the source list: TargetColumns alone stores a mapping but does not
            // set the "_DragAndDrop" flag.
            bool ok = false;
            // A DBNull value is not null, but its ToString is empty, so the length test also
            // rejects it. This check does not trim, while the TargetColumns check does, so a
            // SourceColumns value of only spaces still passes.
            if (drv["SourceColumns"] != null && drv["SourceColumns"].ToString().Length != 0)
            {
                // The trimmed comma-separated list is split into an array and stored in the grid's
                // tag hash table under "DragAndDropSourceColumns".
                grid.ecSetHashTableValueToControlTag("DragAndDropSourceColumns", drv["SourceColumns"].ToString().Trim().ecToStringArray(',', true, true));
                ok = true;
            }

            if (drv["TargetColumns"] != null && drv["TargetColumns"].ToString().Trim().Length > 0)
                grid.ecSetHashTableValueToControlTag("DragAndDropTargetColumns", drv["TargetColumns"].ToString().Trim().ecToStringArray(',', true, true));

            // The "_DragAndDrop" flag is written only when a source list was stored.
            if (ok)
                grid.ecSetHashTableValueToControlTag("_DragAndDrop", true);

        }

        /// <summary>
        /// When this grid is 'dragged', get the appropriate column mapping to produce record replication
        /// </summary>
        public static void ecGetDragAndDropColumnMapping(this C1TrueDBGrid grid, out string[] sourceColumns, out string[] targetColumns)
        {
            // Reads back the two arrays stored by ecSetDragAndDropColumnMapping.
            sourceColumns = grid.ecGetHashTableValueFromControlTag<string[]>("DragAndDropSourceColumns");
            targetColumns = grid.ecGetHashTableValueFromControlTag<string[]>("DragAndDropTargetColumns");
        }

        #endregion




        /// <summary>
        /// Test if grid is currently at a 'insert a row' operation, if not insert a row to grid  
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="dr">DataRow that contains the new row before modification </param>
        public static void ecTestInsertionOfNewRow(this C1TrueDBGrid grid, System.Data.DataRow dr)
        {
            // RowCount is taken before any write, so that a rise in the count afterwards shows
            // that writing a value started a new row.
            int insertRowCount = grid.RowCount;
            object oldValue = null;
            string colName = string.Empty;

            // "Createdby" is used only when it is found at an index above 0; otherwise the loop
            // below writes the first usable value from dr.
            if (grid.ecGetColumnIndex("Createdby") > 0)
            {
                colName = "Createdby";
                oldValue = grid.Columns["Createdby"].Value;
                // Writing the current user id into the column is the edit meant to start the
                // insertion.
                grid.Columns["Createdby"].Value = GlobalVariable.UserId;
            }
            else for (int f = 0; f < dr.Table.Columns.Count; f++)
                {
                    // Takes the first column of dr that the grid also has and whose value is not
                    // null; a DBNull value passes this test.
                    colName = dr.Table.Columns[f].ColumnName;
                    int gridIndex = grid.ecGetColumnIndex(colName);
                    if (gridIndex >= 0 && dr[f] != null)
                    {
                        if (grid.Columns[colName].Value != null)    //reserve the old grid Value here
                            oldValue = grid.Columns[colName].Value;     
                        else
                            oldValue = null;        //allow no column value

                        // String columns are cut to the grid column's DataWidth so the written
                        // value fits.
                        if (grid.Columns[colName].DataType.UnderlyingSystemType.Name == "String")
                            grid.Columns[colName].Value = dr[f].ToString().ecLeft(grid.Columns[colName].DataWidth);
                        else grid.Columns[colName].Value = dr[f];

                        // Only one column is written; the loop stops at the first match.
                        break;
                    }
                }//for

            //Force the row count to increment if this is a 'insert row' operation
            if (grid.RowCount == insertRowCount)
            {
                // The count did not change, so the test write is undone. Then a row is added by
                // moving past the end. Example: RowCount 10 before and after the write, so
                // MoveLast goes to row 9, Row becomes 10, then Row is set to RowCount.
                grid.Columns[colName].Value = oldValue;           //restore the old value to grid
                grid.MoveLast();                //move to the last row of grid
                grid.Row = grid.Row + 1;        //add a new row to grid view
                grid.Row = grid.RowCount;        //move to that new row
                // The bookmark is moved to the same row so the grid's position follows the new
                // row.
                grid.Bookmark = grid.Row;
            }
        }

        /// <summary>
        /// A grid with no DataSource is left alone; otherwise every row of its DataTable is
        /// deleted, and acceptChanges is passed to ecDeleteAllRows.
        /// </summary>
        public static void ecDeleteAllRows(this C1TrueDBGrid grid, bool acceptChanges = true)
        {
            if (grid.DataSource != null)
                grid.ecGetDatasource<System.Data.DataTable>().ecDeleteAllRows(acceptChanges);
        }

        /// <summary>
        /// Initialize the auto-increment column with some on-the-fly number
        /// </summary>
        private static void ecSetAutoIncrementColumnValue(this C1TrueDBGrid grid)
        {

            // The column list comes from the "AutoIncrementedColumn" entry in the grid's tag hash
            // table. Only columns whose current value is null or blank get a value.
            if (grid.ecHasControlTagHashTableContains("AutoIncrementedColumn"))
            {
                string[] keyColumns = grid.ecGetHashTableValueFromControlTag<string[]>("AutoIncrementedColumn");

                if (keyColumns != null)
                    for (int k = 0; k < keyColumns.Length; k++)
                    {
                        // Errors are swallowed per column, so a failing column does not stop the
                        // rest.
                        try
                        {
                            if (grid.Columns[keyColumns[k].ToString()].Value == null ||
                                grid.Columns[keyColumns[k].ToString()].Value.ToString().Trim().Length == 0)
                            {
                                string oValue = string.Empty;

                                // The new value is the result of
                                // ecGetHighestColumnValueFromUnderlyingDatasource for that column,
                                // plus 1, and oValue is passed as an empty string.
                                grid.Columns[keyColumns[k].ToString()].Value = grid.ecGetHighestColumnValueFromUnderlyingDatasource(keyColumns[k].ToString(), oValue) + 1;
                            }
                        }
                        catch
                        {
                        }
                    }
            }
        }

        /// <summary>
        /// Each named column is tagged with a "FolderBrowserDialog" entry of "Open" and turned into
        /// a button column.
        /// </summary>
        public static void ecFolderBrowserDialogColumnFormat(this C1TrueDBGrid grid, params string[] columnName)
        {
            foreach (var element in columnName)
            {
                grid.ecAddHashTableObjectValueToColumnTag(element, "FolderBrowserDialog", "Open");
                grid.ecButtonColumn(element);
            }
        }

        /// <summary>
        /// Get the value of the column Value at current grid , can specified a row index
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columnName"></param>
        /// <param name="rowInd">Default as -1, meaning current row of grid, else specified value</param>
        /// <returns></returns>
        public static string ecGetColumnValue(this C1TrueDBGrid grid, string columnName, int rowInd=-1)
        {
            // An empty string is returned when the column is not found.
            string value = string.Empty;

            if (grid.ecGetColumnIndex(columnName) >= 0)
            {
                // A rowInd of -1 or below reads the current row through the column's Value; any
                // other index reads that row through the grid indexer. Both results are trimmed.
                if (rowInd <= -1 && grid.Columns[columnName] != null)
                    value = grid.Columns[columnName].Value.ToString().Trim();
                else if(grid[rowInd, columnName] !=null)
                    value = grid[rowInd, columnName].ToString().Trim();
            }

            return value;
        }

        /// <summary>
        /// For each source row, writes debit entries (code "A") and then credit entries (code "B")
        /// into gridDest through ecUpdateJournalEntryWithSL. The five arrays run in parallel by
        /// index up to columnAmount.Length, so each must be at least that long.
        /// </summary>
        public static void ecCreateJournalEntryX1X(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDest,string[] columnAmount, string[] columnAccountCodes, string[] columnAccountTitles, string[] columnAccountColIDs, string[] slTypes)
        {
            string DocGuidLink, ContractNo, DeptID, EntityCode;
            bool hasDocLinker = false;
            bool hasContractNo = false;
            bool hasDeptID = false;
            bool hasEntityCode = false;
            bool hasSLType = false;

            // Each optional source column is looked up once. Missing ones make the per-row value
            // an empty string.
            if (gridSource.ecGetColumnIndex("DocGuidLink") >= 0)
                hasDocLinker = true;

            if (gridSource.ecGetColumnIndex("ContractNo") >= 0)
                hasContractNo = true;

            if (gridSource.ecGetColumnIndex("DeptID") >= 0)
                hasDeptID = true;

            if (gridSource.ecGetColumnIndex("EntityCode") >= 0)
                hasEntityCode = true;

            if(gridSource.ecGetColumnIndex("SLType") >= 0)
                hasSLType = true;

            decimal amount = 0.00M;
            bool hasVAT=false;
            bool hasVATSetting = true;

            // VAT handling needs all six Other and VAT columns, each found at an index above 0;
            // index 0 counts as absent.
            if (gridSource.ecGetColumnIndex("OtherAccountCode") <= 0 ||
                gridSource.ecGetColumnIndex("OtherAmount") <= 0 ||
                gridSource.ecGetColumnIndex("OtherAccountColID") <= 0 ||
                gridSource.ecGetColumnIndex("VATAccountCode") <= 0 ||
                gridSource.ecGetColumnIndex("VATAmount") <= 0 ||
                gridSource.ecGetColumnIndex("VATAccountColID") <= 0)
            {
                hasVATSetting = false;
            }

           // hasVAT is reset at the start of each row, so only a row that qualifies is
           // treated as a VAT row.
           for (int rw = 0; rw < gridSource.RowCount; rw++)
            {
                // The link fields are read per row and default to an empty string when the column
                // or the value is missing.
                if (hasDocLinker && gridSource[rw, "DocGuidLink"] != null)
                    DocGuidLink = gridSource[rw, "DocGuidLink"].ToString();
                else DocGuidLink = "";

                if (hasContractNo && gridSource[rw, "ContractNo"] != null)
                    ContractNo = gridSource[rw, "ContractNo"].ToString();
                else ContractNo = "";

                if (hasDeptID && gridSource[rw, "DeptID"] != null)
                    DeptID = gridSource[rw, "DeptID"].ToString();
                else DeptID = "";

                if (hasEntityCode && gridSource[rw, "EntityCode"] != null)
                    EntityCode = gridSource[rw, "EntityCode"].ToString();
                else EntityCode = "";

                hasVAT = false;
                // A row is a VAT row when OtherAmount is zero, both the Other and the VAT account
                // codes are filled, and their ColIDs differ.
                if(hasVATSetting)
                    if (gridSource[rw, "otheramount"].ToString().ecToNumber<decimal>() == 0.00M &&
                        gridSource[rw, "OtherAccountCode"] != null && gridSource[rw, "OtherAccountCode"].ToString().Length > 0 &&
                        gridSource[rw, "VATAccountCode"] != null && gridSource[rw, "VATAccountCode"].ToString().Length > 0 &&
                        gridSource[rw, "OtherAccountColID"] != null && gridSource[rw, "VATAccountColID"] != null &&
                        gridSource[rw, "OtherAccountColID"].ToString() != gridSource[rw, "VATAccountColID"].ToString())
                    {
                        hasVAT = true;
                    }

                // The main amount starts from ecGetJournalEntryAmount and is reduced by the extra
                // amounts posted on the debit side. Example: main 1000 and a debit VATAmount of
                // 120 on a non-VAT row give a main debit of 880.
                amount = gridSource.ecGetJournalEntryAmount(rw);

                // Only columns with a filled account code and a ColID that ecIsDebit treats as
                // debit are subtracted. On a VAT row the VATAmount column is not subtracted.
                for (int x = 0; x < columnAmount.Length; x++)
                {
                    //Prepare for VAT Capturing : if combined record has a VAT Column and an OtherAmount column, then subtract from combine record!
                    if (gridSource[rw, columnAccountCodes[x]].ToString().Trim().Length > 0 && gridSource[rw, columnAccountColIDs[x]].ToString().ecIsDebit())
                        if (columnAmount[x].ToLower() != "vatamount" || !hasVAT)
                            amount -= gridSource[rw, columnAmount[x]].ToString().ecToNumber<decimal>();
                }

                //Produce Debit Entries First
                if (gridDest.ecGetColumnIndex("DocGuidLink") > 0 &&
                    gridSource.ecGetColumnIndex("DocGuidLink") > 0 && gridSource[rw, "DocGuidLink"] != null &&
                    gridSource.ecGetColumnIndex("AccountCodeLink") > 0 && gridSource[rw, "AccountCodeLink"] != null)
                {
                    // When DrAccountCode is blank, the entry goes to AccountCodeLink with
                    // DocGuidLink passed, and the title comes from AccountTitleLink when that
                    // column exists. When DrAccountCode is filled, both branches post it with its
                    // title and an empty link.
                    if (gridSource[rw, "DrAccountCode"] == null || gridSource[rw, "DrAccountCode"].ToString().Trim().Length == 0)
                        if (gridSource.ecGetColumnIndex("AccountTitleLink") > 0 && gridSource[rw, "AccountTitleLink"] != null)
                            gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "AccountCodeLink"].ToString(),
                                                                    gridSource[rw, "AccountTitleLink"].ToString(), "A",
                                                                    gridSource[rw, "DrSLType"].ToString(), DocGuidLink,
                                                                    ContractNo, DeptID, EntityCode, false, false);
                        else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "AccountCodeLink"].ToString(),
                                                                     "", "A", gridSource[rw, "DrSLType"].ToString(),
                                                                     DocGuidLink, ContractNo, DeptID, EntityCode,
                                                                     false, false);

                    else if (gridSource[rw, "AccountCodeLink"].ToString().Trim() == gridSource[rw, "DrAccountCode"].ToString().Trim())
                        gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "DrAccountCode"].ToString(),
                                                                gridSource[rw, "DrAccountTitle"].ToString(),
                                                                "A", gridSource[rw, "DrSLType"].ToString(),
                                                                "", ContractNo, DeptID, EntityCode, false, false);
                    else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "DrAccountCode"].ToString(),
                                                                 gridSource[rw, "DrAccountTitle"].ToString(), "A",
                                                                 gridSource[rw, "DrSLType"].ToString(), "", ContractNo,
                                                                 DeptID, EntityCode, false, false);

                }
                else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "DrAccountCode"].ToString(),
                                                                 gridSource[rw, "DrAccountTitle"].ToString(), "A",
                                                                 gridSource[rw, "DrSLType"].ToString(), "", ContractNo,
                                                                 DeptID, EntityCode, false, false);

                // Each extra amount column is now posted as its own debit line; amount is
                // reassigned for every column.
                amount = 0.00M;
                for (int x = 0; x < columnAmount.Length; x++)
                {
                    amount = gridSource[rw, columnAmount[x]].ToString().ecToNumber<decimal>();
                    // On a VAT row the OtherAmount column posts the VATAmount value. Example: main
                    // 1000, VATAmount 120 with a debit Other ColID and a credit VAT ColID give
                    // debits of 1000 and 120, and credits of 1000 and 120.
                    if ((columnAmount[x].ToLower() == "otheramount") && hasVAT)
                        amount = gridSource[rw, "VATAmount"].ToString().ecToNumber<decimal>();

                    // Zero or negative amounts and columns without an account code write no line.
                    if (amount > 0.00M && gridSource[rw, columnAccountCodes[x]].ToString().Trim().Length > 0 && gridSource[rw, columnAccountColIDs[x]].ToString().ecIsDebit())
                    {
                        gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, columnAccountCodes[x]].ToString(),
                                                                    gridSource[rw, columnAccountTitles[x]].ToString(), "A",
                                                                    gridSource[rw, slTypes[x]].ToString(), "", ContractNo,
                                                                    DeptID, EntityCode, false, false);
                    }

                }

                //Produce Credit Entries Next
                amount = gridSource.ecGetJournalEntryAmount (rw);

                // Mirrors the debit reduction using the columns whose ColID is not debit; the main
                // amount is taken fresh from ecGetJournalEntryAmount.
                for (int x = 0; x < columnAmount.Length; x++)
                {
                    if (gridSource[rw, columnAccountCodes[x]].ToString().Trim().Length > 0 && !gridSource[rw, columnAccountColIDs[x]].ToString().ecIsDebit())
                        if (columnAmount[x].ToLower() != "vatamount" || !hasVAT)
                            amount -= gridSource[rw, columnAmount[x]].ToString().ecToNumber<decimal>();
                }

                // Unlike the debit side, this tests that the DocGuidLink and AccountCodeLink
                // columns exist, not that the row's values are non-null.
                if (gridDest.ecGetColumnIndex("DocGuidLink") > 0 &&
                    gridSource.ecGetColumnIndex("DocGuidLink") > 0 && gridSource.Columns["DocGuidLink"] != null &&
                    gridSource.ecGetColumnIndex("AccountCodeLink") > 0 && gridSource.Columns["AccountCodeLink"] != null)
                {
                    // Same choice as the debit side, using the Cr fields and code "B".
                    if (gridSource[rw, "CrAccountCode"] == null || gridSource[rw, "CrAccountCode"].ToString().Trim().Length == 0)
                        if (gridSource.ecGetColumnIndex("AccountTitleLink") > 0 && gridSource[rw, "AccountTitleLink"] != null)
                            gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "AccountCodeLink"].ToString(),
                                                                    gridSource[rw, "AccountTitleLink"].ToString(),
                                                                    "B", gridSource[rw, "CrSLType"].ToString(),
                                                                    DocGuidLink, ContractNo, DeptID, EntityCode,
                                                                    false, false);
                        else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "AccountCodeLink"].ToString(),
                                                                     "", "B", gridSource[rw, "CrSLType"].ToString(),
                                                                     DocGuidLink, ContractNo, DeptID, EntityCode,
                                                                     false, false);

                    else if (gridSource[rw, "AccountCodeLink"].ToString().Trim() == gridSource[rw, "CrAccountCode"].ToString().Trim())
                        gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "CrAccountCode"].ToString(),
                                                                gridSource[rw, "CrAccountTitle"].ToString(),
                                                                "B", gridSource[rw, "CrSLType"].ToString(), "",
                                                                ContractNo, DeptID, EntityCode, false, false);
                    else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "CrAccountCode"].ToString(),
                                                                 gridSource[rw, "CrAccountTitle"].ToString(), "B",
                                                                 gridSource[rw, "CrSLType"].ToString(), "", ContractNo,
                                                                 DeptID, EntityCode, false, false);

                }
                else gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, "CrAccountCode"].ToString(),
                                                             gridSource[rw, "CrAccountTitle"].ToString(), "B",
                                                             gridSource[rw, "CrSLType"].ToString(), "", ContractNo,
                                                             DeptID, EntityCode, false, false);

                // Each credit-side extra amount column is posted as its own credit line.
                amount = 0.00M;
                for (int x = 0; x < columnAmount.Length; x++)
                {
                    // On a VAT row the OtherAmount column again posts the VATAmount value.
                    amount = gridSource[rw, columnAmount[x]].ToString().ecToNumber<decimal>();
                    if ((columnAmount[x].ToLower() == "otheramount") && hasVAT)
                        amount = gridSource[rw, "VATAmount"].ToString().ecToNumber<decimal>();

                    // Only positive amounts with a filled account code and a non-debit ColID are
                    // posted.
                    if (amount > 0.00M && gridSource[rw, columnAccountCodes[x]].ToString().Trim().Length > 0 && !gridSource[rw, columnAccountColIDs[x]].ToString().ecIsDebit())
                    {
                        gridDest.ecUpdateJournalEntryWithSL(amount, gridSource[rw, columnAccountCodes[x]].ToString(),
                                                                    gridSource[rw, columnAccountTitles[x]].ToString(), "B",
                                                                    gridSource[rw, slTypes[x]].ToString(), "", ContractNo,
                                                                    DeptID, EntityCode, false, false);
                    }
                }
            }
        }
    }//end-of-class

}
