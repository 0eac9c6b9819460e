/*
 * Extension methods on C1TrueDBGrid that write values into grid cells, merge an external DataTable
 * into a grid, and evaluate per-column formula lists stored in column tags. A write picks its row
 * with one selector string: the current row, a numeric row index, or a "Column=Value" lookup that
 * resolves to a DataRow. The merge finds each incoming record by its key columns, writes the
 * mapped columns, then re-runs that column's formulas through ecColumnCustomExpressionEvaluating.
 * Every formula path ends in the private overload at the bottom. That overload parses each entry's
 * target modifiers, evaluates the formula through the hosting form's IRecordViewer, and writes the
 * result to a cell, a footer or a form control. Shared GlobalVariable flags steer it:
 * RecomputeFormula gates all evaluation and ErrorLevelAlert controls error pop-ups.
 */
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Command;
using Evaluant.Calculator;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        #region pritaTra-Custom Extension Method

        /// <summary>
        /// Every branch nested under the row-state test returns true. So the result is true exactly
        /// when ecGetRowState, lowercased, equals "unchanged", and false for any other state;
        /// whichever DateCreated checks pass or fail, the value returned for an unchanged row is
        /// true.
        /// </summary>
        public static Boolean  ecCustomLockValidating(this C1TrueDBGrid grid, int colIndex)
        {
            if (grid.ecGetRowState().ToLower() == "unchanged")
                if (grid.ecGetColumnIndex("DateCreated") >= 0)
                    if (grid[grid.Row, "DateCreated"] != null)
                        if (grid[grid.Row, "DateCreated"].ToString().Trim().Length > 0)
                            if (grid[grid.Row, "DateCreated"].ToString().ecToDate<DateTime>("{0:MM/dd/yyyy}").Date < DateTime.Now.Date)
                                return true;
                            else
                                return true;
                        else
                            return true;                    
                    else
                        return true;
                else
                    return true;
            else
                return false;
        }

        /// <summary>
        /// Sets the process-wide GlobalVariable.CustomLock flag. The grid argument does not scope
        /// it, so a lock set from one grid is seen by every reader of that flag; ecUnLockRow clears
        /// the same flag.
        /// </summary>
        public static void ecLockRow(this C1TrueDBGrid grid)
        {
            GlobalVariable.CustomLock = true; 
        }

        public static void ecUnLockRow(this C1TrueDBGrid grid)
        {
            GlobalVariable.CustomLock = false; 
        }

        /// <summary>
        /// A column counts as custom when its DataField begins with an underscore, e.g. "_Fx" is
        /// custom and "Amount" is not.
        /// </summary>
        public static Boolean ecIsCustomColumn(this C1TrueDBGrid grid, int colIndex)
        {
            if (grid.Columns[colIndex].DataField.ecLeft(1) == "_")            
                return true;            
            else            
                return false;            
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream and hands them to SoundPlayer, which expects WAV data.
        /// </summary>
        public static void ecPlayAudio(this C1TrueDBGrid grid, byte[] soundByte)
        {
            using (var ms = new MemoryStream(soundByte))
            {
                System.Media.SoundPlayer audio = new System.Media.SoundPlayer(ms);
                audio.Play();
            }
        }

        /// <summary>
        /// Row selector rules: null, empty, "CurrentRow" in any case, or a negative number targets
        /// the grid's current row. A string with "=" after its first character is resolved to an
        /// underlying DataRow, and any other non-negative number is a grid row index. Each path
        /// compares the current text first and writes only when it differs, so an identical value
        /// is not written again.
        /// </summary>
        public static void ecSetColumnValue(this C1TrueDBGrid grid, String targetRow, String targetColumn, String columnValue)
        {
            if ((targetRow == null || targetRow.Length==0 || targetRow.ToLower() == "currentrow") || targetRow.ecToNumber<int>() < 0)
            {
                if (grid.Columns[targetColumn].Value.ToString() != columnValue)
                    grid.Columns[targetColumn].Value = columnValue;
            }
            else
            { 
                // For the "=" selector, targetColumn and columnValue are each split on commas and
                // passed as parallel column and value lists to the row write.
                if(targetRow.IndexOf("=")>0)
                {
                    var dr = grid.ecGetUderlyingDataRow(targetRow);
                    if (dr != null)
                        if (dr[targetColumn].ToString() != columnValue)
                            dr.ecSetRowColumnValueManually(targetColumn.ecToStringArray(','), columnValue.ecToStringArray(','));
                }
                else if (targetRow.ecToNumber<int>()>=0)
                {
                    // Example: targetRow "3" writes through the grid indexer to row 3, column
                    // targetColumn.
                    if (grid[targetRow.ecToNumber<int>(), targetColumn].ToString() != columnValue)
                        grid[targetRow.ecToNumber<int>(), targetColumn] = columnValue;
                }
            }
        }
    
        /// <summary>
        /// Each schema entry is "Column" or "Column.Row", split on '.'; without a row part the
        /// entry targets CurrentRow. For example {"Amount", "Total.2"} with "5" writes 5 to Amount
        /// on the current row and to Total on grid row 2. The same value goes to every listed
        /// target.
        /// </summary>
        public static void ecSetColumnValue(this C1TrueDBGrid grid, string[] targetColumnSchema, String columnValue)
        {
            for (int i = 0; i < targetColumnSchema.Length; i++)
            {
                String[] columnSchema = targetColumnSchema[i].ecToStringArray('.');
                String targetRow = "CurrentRow", targetColumn = columnSchema[0];
                if (columnSchema.Length > 1)
                    if( columnSchema[1] != null)
                        targetRow = columnSchema[1];

                // Same row-selector rules as the single-target overload, except that the "=" path
                // below assigns the one named column directly instead of splitting on commas.
                if ((targetRow == null || targetRow.Length == 0 || targetRow.ToLower() == "currentrow") || targetRow.ecToNumber<int>() < 0)
                {
                    if (grid.Columns[targetColumn].Value.ToString() != columnValue)
                        grid.Columns[targetColumn].Value = columnValue;
                }
                else
                {
                    if (targetRow.IndexOf("=") > 0)
                    {
                        DataRow dr = grid.ecGetUderlyingDataRow(targetRow);
                        if (dr != null)
                            if (dr[targetColumn].ToString() != columnValue)
                                dr[targetColumn] = columnValue;
                    }
                    else if (targetRow.ecToNumber<int>() >= 0)
                    {
                        if (grid[targetRow.ecToNumber<int>(), targetColumn].ToString() != columnValue)
                            grid[targetRow.ecToNumber<int>(), targetColumn] = columnValue;
                    }
                }
            }
        }
        #endregion
        #region Import Data Into Grid
        /// <summary>
        /// Merge flow: for each DataTable row, read its key values and find the grid row whose
        /// primaryKeys columns match exactly. Then copy each source column into its target column
        /// and re-run that target column's formulas. With no keys nothing happens. Unmatched rows
        /// are skipped unless addNotFoundRecordKey is set, in which case a new grid row is first
        /// created from the key columns. sourceColumns and targetColumns are parallel: entry k of
        /// one maps to entry k of the other.
        /// </summary>
        public static void ecMergeDataTable(this C1TrueDBGrid grid, DataTable dt, string[] primaryKeys, string[] sourceColumns, string[] targetColumns, Boolean addNotFoundRecordKey)
        {          
            if (primaryKeys.Length == 0)
                return;

            MDIParent1 mdiParent1 = MDIParent1.Instance();
            try
            {
                // Reused for every table row; it holds that row's key values in primaryKeys order,
                // e.g. keys {"EmpNo","Code"} fill record[0] and record[1] from those two columns.
                string[] record = new string[primaryKeys.Length];
                
                // Without an explicit mapping, every DataTable column whose name is also a grid
                // column is mapped to itself. For example, table columns Id, Name, Extra against
                // grid columns Id, Name give Id to Id and Name to Name, and Extra is ignored.
                if(sourceColumns==null || sourceColumns.Length==0)
                {
                    sourceColumns = new string[0];
                    targetColumns = new string[0];
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        if (grid.ecGetColumnIndex(dt.Columns[c].ColumnName) >= 0)
                        {
                            sourceColumns = sourceColumns.ecAppendStringArray(new string[] { dt.Columns[c].ColumnName });
                            targetColumns = targetColumns.ecAppendStringArray(new string[] { dt.Columns[c].ColumnName });
                        }
                    }
                }

                // The progress bar is sized to the table's row count and advanced after each row,
                // matched or not.
                int rowNumber = dt.Rows.Count;
                mdiParent1.UpdateProgessBar(1, rowNumber, "Merging data: 0/" + rowNumber.ToString().Trim());
                 
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Stays null and is passed as null to each formula evaluation, so a target
                    // column's RoundOff tag is applied again for every merged row.
                    String[] roundedColumns= null;

                    for (int j = 0; j < record.Length; j++)
                        record[j] = dt.Rows[i][primaryKeys[j]].ToString();

                    // A negative result means no grid row carries this exact key combination.
                    int foundRow = grid.ecSearchRowForExactMatch(primaryKeys, record);

                    if (foundRow >= 0)
                    {
                        for (int k = 0; k < sourceColumns.Length; k++)
                        {
                            // The row index is passed as text so ecSetColumnValue takes its
                            // numeric-row path, and the target column's formulas run immediately
                            // after each write.
                            grid.ecSetColumnValue(foundRow.ToString(), targetColumns[k].ToString(), dt.Rows[i][sourceColumns[k]].ToString());
                            grid.ecColumnCustomExpressionEvaluating(targetColumns[k].ToString(), roundedColumns);
                        }
                        // Commits the row's pending edits before the next record is processed.
                        grid.UpdateData();
                    }
                    else
                    { 
                        if(addNotFoundRecordKey)
                        {
                            // The row count is recorded before the copy because
                            // ecCopyDataRowToGrid can return without adding a row; only a larger
                            // count proves a new row exists to fill.
                            int rowCountBefore = grid.RowCount;
                            // Only the key columns are copied here, so the new row gets its
                            // identifying values before the other mapped columns are written.
                            grid.ecCopyDataRowToGrid(dt.Rows[i], primaryKeys);
                            grid.UpdateData();
                            if (grid.RowCount > rowCountBefore)
                            {
                            // The new row is the last one, so Row and Bookmark move there and the
                            // mapped columns are written to it by index, as for a matched row.
                            grid.Row = grid.RowCount - 1;
                            grid.Bookmark = grid.Row;

                            for (int k = 0; k < sourceColumns.Length; k++)
                            {
                                grid.ecSetColumnValue(grid.Row.ToString(), targetColumns[k].ToString(), dt.Rows[i][sourceColumns[k]].ToString());
                                grid.ecColumnCustomExpressionEvaluating(targetColumns[k].ToString(), roundedColumns);
                            }
                            grid.UpdateData();
                            }
                        }
                    }
                    mdiParent1.UpdateProgessBar(i + 1, rowNumber, "Merging data: " + (i + 1).ToString().Trim() + "/" + rowNumber.ToString().Trim()); 
                }
            }
            catch (Exception err)
            {
                // Any exception stops the merge at the current record and is reported in a single
                // message box.
                MessageBox.Show(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1, TopMostOption);
            }
            finally
            {
                // The progress bar is cleared on success and on failure.
                mdiParent1.ClearProgessBar();
            }
        }

        /// <summary>
        /// Appends one grid row from a DataRow. It moves past the last row onto the add-new
        /// position and applies fixed and default column values. Then it copies each DataRow column
        /// whose name matches a grid DataField (trimmed, case-insensitive) and is listed in
        /// columnNames; a null or empty columnNames copies every matching column.
        /// </summary>
        public static void ecCopyDataRowToGrid(this C1TrueDBGrid grid, DataRow dr, String[] columnNames, int totalRowsToCopy = 0)
        {
            // AllowAddNew is forced on here and restored in finally whatever happens; the filter
            // is switched off before moving to the end of the rows.
            bool lastStateOfAllowAddNew = grid.AllowAddNew;
            grid.AllowAddNew = true;
            grid.FilterActive = false;
            // Clone copies only the schema of the bound DataTable; it is used to read each
            // column's ReadOnly flag and is disposed in finally.
            DataTable gridDatasource = grid.ecGetDatasource<DataTable>().Clone();
            try
            {
                int gridRowCount = grid.RowCount;
                string recentValue = string.Empty;
                // Moving one past the last row puts the grid on its add-new row, where the first
                // write creates the new record.
                grid.MoveLast();
                grid.Row += 1;
                grid.Select();
                // When both tags exist, fixed values are applied before default values.
                if (grid.ecHasControlTagHashTableContains("ColumnFixedValue"))
                    grid.ecSetColumnDefaultValues(true);
                if (grid.ecHasControlTagHashTableContains("ColumnDefaultValue"))
                    grid.ecSetColumnDefaultValues(false);
                for (int j = 0; j < dr.Table.Columns.Count; ++j)
                {
                    for (int i = 0; i < grid.Columns.Count; ++i)
                    {
                        // The break below stops at the first grid column bound to this field, so
                        // each DataRow column is written at most once.
                        if (grid.Columns[i].DataField.Trim().ToLower() == dr.Table.Columns[j].ColumnName.Trim().ToLower() && (columnNames == null || columnNames.Length == 0 || !(columnNames.ecSearchString(dr.Table.Columns[j].ColumnName) < 0)))
                        {
                            // The current cell text is saved before writing so it can be put back
                            // if the write does not create a row.
                            if (gridRowCount > 0)
                            {
                                recentValue = grid.Columns[i].Value.ToString();
                            }
                            // This check reads data-source column i using the grid column index i,
                            // so it relies on grid columns being in the same order as the
                            // data-source columns. A read-only column is not written but still
                            // goes through the row-creation test below.
                            if (!gridDatasource.Columns[i].ReadOnly)
                            {
                                grid.Columns[i].Value = dr[j];
                                grid.ecRoundOffValue(grid.Columns[i].DataField);
                            }
                            // An unchanged row count after a matched column means no new row was
                            // added. The saved text is restored when the grid is past row 0, and
                            // the method returns without UpdateData; the finally block still
                            // restores AllowAddNew and disposes the clone.
                            if (grid.RowCount == gridRowCount)
                            {
                                if (grid.Row > 0)
                                    grid.Columns[i].Value = recentValue;
                                return;
                            }
                            break;
                        }
                    }
                }
                // Commits the new row once all matching columns have been written.
                grid.UpdateData();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1, TopMostOption);
            }
            finally
            {
                grid.AllowAddNew = lastStateOfAllowAddNew;
                if (gridDatasource != null)
                    gridDatasource.Dispose();
            }
        }

        #endregion 
        #region Column Expression Evaluating

        /// <summary>
        /// Re-evaluates formulas row by row over the whole grid. withUpdatesOnly limits it to rows
        /// whose state is not "unchanged", and addedOnly limits it to rows in state "added".
        /// colName "*" evaluates every column carrying a ColumnCustomFormula tag, and a specific
        /// name evaluates only that column.
        /// </summary>
        public static void ecColumnCustomExpressionEvaluatingAllRows(this C1TrueDBGrid grid, Boolean withUpdatesOnly, string colName = "*",Boolean addedOnly=false)
        {
            
            // GlobalVariable.RecomputeFormula switches every formula path in this file off at
            // once.
            if (GlobalVariable.RecomputeFormula == false)
                return;

            // When the grid has an "_Fx" column, the wildcard names are redirected to it, so its
            // single formula list is evaluated instead of scanning every column.
            if (colName == "*" || colName == "WildCard" || colName=="AllRows")
                if (grid.ecGetColumnIndex("_Fx") >= 0)
                    colName = "_Fx";

            MDIParent1 mdiParent1= MDIParent1.Instance();
            try
            {                
                ArrayList cachedExpressionList = null;
                // The hosting form must implement IRecordViewer. It supplies the expression
                // evaluator and the array of sibling grids that formula entries may target by
                // name; a failed cast lands in the catch below.
                IRecordViewer iRecordViewer1 = (IRecordViewer)grid.FindForm();
                C1TrueDBGrid[] c1ArrTabs = iRecordViewer1.GetC1TrueDBGridArray();
                grid.MoveFirst();
                int gridRowCount = grid.RowCount;
                mdiParent1.UpdateProgessBar(0, 100, "Evaluating column formula: 1/" + gridRowCount.ToString().Trim());
                string[] roundedColumns = null;
                string[] roundedKeys = null;

                // For "_Fx" the formula list and the RoundOff column and key lists are read once
                // before the loop and reused on every row; other column names re-read their list
                // inside the loop.
                if (colName.ToLower() == "_fx")
                {
                    cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(colName, "ColumnCustomFormula");
                    grid.ecGetRoundOffColumns(out roundedColumns, out roundedKeys);
                }

                // GlobalVariable.RowCount holds this grid's row count only while the loop runs and
                // is reset to 0 in finally.
                GlobalVariable.RowCount=gridRowCount;
                for (int i = 0; i < gridRowCount; i++)
                {
                    // Row and Bookmark are both set to i so the formulas read and write row i.
                    grid.Row = i;
                    grid.Bookmark = i;                   

                    // Example: with withUpdatesOnly and addedOnly both true, a row whose state
                    // text is "added" is evaluated. A row with any other non-"unchanged" state
                    // passes the first test but is skipped by the second.
                    if (withUpdatesOnly == false || grid.ecGetRowState().ToLower() != "unchanged")
                    { if (addedOnly==false || grid.ecGetRowState().ToLower()=="added")
                        if (colName == "*")
                        {
                            // Each column's formula list is re-read on every row; roundedColumns
                            // and roundedKeys stay null here because they are only loaded for
                            // "_Fx".
                            for (int j = 0; j < grid.Columns.Count; j++)
                            {
                                if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[j].DataField, "ColumnCustomFormula"))
                                {
                                    cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(grid.Columns[j].DataField, "ColumnCustomFormula");
                                    grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns, roundedKeys, i);
                                }
                            }
                        }
                        else
                        {
                            if (grid.ecHasControlColumnTagHashTableContains(colName, "ColumnCustomFormula"))
                            {
                                if (colName.ToLower() == "_fx")
                                {
                                    // rowNo gets the row index i, so the core evaluator shows its
                                    // pop-ups only for row 0 and one failing formula does not
                                    // raise a box for every row.
                                    grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns, roundedKeys, i);
                                }
                                else
                                {
                                    cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(colName, "ColumnCustomFormula");
                                    // The column's own name is passed as the rounded list, so an
                                    // entry that targets this same column skips its RoundOff step
                                    // in the core evaluator.
                                    grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, colName.ecToStringArray(), null, i);
                                }
                            }
                        }
                    }
                    // Progress shows i+1 of the row count after each row, whether or not that row
                    // was evaluated.
                    mdiParent1.UpdateProgessBar( i + 1, gridRowCount, "Evaluating column formula: " + (i + 1).ToString().Trim() + "/" + gridRowCount.ToString().Trim());
                    grid.MoveNext();
                }
                // UpdateData commits the last edited row, and RefreshRow redraws the current row
                // with the computed values.
                grid.UpdateData();
                grid.Update();
                grid.RefreshRow();
            }
            catch(Exception err)
            {
                // An exception raised outside a single formula entry stops the remaining rows;
                // errors inside an entry are handled by the core evaluator.
                MessageBox.Show("Exception caught on column " + colName + " upon evaluating custom column expression. \n" + err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1, TopMostOption);
            } 
            finally
            {
                GlobalVariable.RowCount = 0;
                mdiParent1.ClearProgessBar();
            }
        }

        /// <summary>
        /// Works like the all-rows method, but only for the grid row indexes in selectedRows. It
        /// applies no row-state filtering and does not set GlobalVariable.RowCount.
        /// </summary>
        public static void ecColumnCustomExpressionEvaluatingSelectedRows(this C1TrueDBGrid grid, int[] selectedRows, string colName = "*")
        {
            
            if (GlobalVariable.RecomputeFormula == false)
                return;

            if (colName == "*" || colName == "WildCard" || colName == "AllRows")
                if (grid.ecGetColumnIndex("_Fx") >= 0)
                    colName = "_Fx";

            MDIParent1 mdiParent1 = MDIParent1.Instance();
            try
            {                
                ArrayList cachedExpressionList = null;
                IRecordViewer iRecordViewer1 = (IRecordViewer)grid.FindForm();
                C1TrueDBGrid[] c1ArrTabs = iRecordViewer1.GetC1TrueDBGridArray();
                // Count() is the LINQ extension on the array and gives the same value as Length.
                int selectedRowsCount = selectedRows.Count();
                mdiParent1.UpdateProgessBar(0, 100, "Evaluating column formula: 1/" + selectedRowsCount.ToString().Trim());
                string[] roundedColumns = null;
                string[] roundedKeys = null;

                if (colName.ToLower() == "_fx")
                {
                    cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(colName, "ColumnCustomFormula");
                    grid.ecGetRoundOffColumns(out roundedColumns, out roundedKeys);
                }

                // Each selected index is also passed as rowNo, so pop-ups from the core evaluator
                // appear only when row 0 is among the selection.
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int gridRow = selectedRows[i];
                    grid.Row = gridRow;
                    grid.Bookmark = gridRow;

                    if (colName == "*")
                    {
                        for (int j = 0; j < grid.Columns.Count; j++)
                        {
                            if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[j].DataField, "ColumnCustomFormula"))
                            {
                                cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(grid.Columns[j].DataField, "ColumnCustomFormula");
                                grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns, roundedKeys, gridRow);
                            }
                        }
                    }
                    else
                    {
                        if (grid.ecHasControlColumnTagHashTableContains(colName, "ColumnCustomFormula"))
                        {
                            if (colName.ToLower() == "_fx")
                            {
                                grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns, roundedKeys, gridRow);
                            }
                            else
                            {
                                cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(colName, "ColumnCustomFormula");
                                grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, colName.ecToStringArray(), null, gridRow);
                            }
                        }
                    }                    
                    mdiParent1.UpdateProgessBar( gridRow, selectedRowsCount, "Evaluating column formula: " + (gridRow + 1).ToString().Trim() + "/" + selectedRowsCount.ToString().Trim());                    
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Exception caught on column " + colName + " upon evaluating custom column expression. \n" + err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1, TopMostOption);
            }
            finally
            {
                mdiParent1.ClearProgessBar();
            }
        }

        /// <summary>
        /// Evaluates formulas on the grid's current row only, with rowNo left at 0 so the core
        /// evaluator may show pop-ups. A wildcard name evaluates every column with a
        /// ColumnCustomFormula tag, unless an "_Fx" column takes over.
        /// </summary>
        public static void ecColumnCustomExpressionEvaluating(this C1TrueDBGrid grid, String columnName, string[] roundedColumns = null)
        {
            
            if (GlobalVariable.RecomputeFormula == false)
                return;

            ArrayList cachedExpressionList=null;
            IRecordViewer iRecordViewer1 = (IRecordViewer)grid.FindForm();
            // Looked up on every call, unlike the row loops, which look them up once before
            // iterating.
            C1TrueDBGrid[] c1ArrTabs = iRecordViewer1.GetC1TrueDBGridArray();

            if (columnName == "*" || columnName == "WildCard" || columnName == "AllRows")
                if (grid.ecGetColumnIndex("_Fx") >= 0)
                    columnName = "_Fx";

            // The extra column lookup lets a real column literally named "*" or "WildCard" be
            // handled as an ordinary name. "AllRows" with no "_Fx" column reaches the else branch
            // and is looked up as a column name.
            if ((columnName == "*" || columnName == "WildCard") && grid.ecGetColumnIndex(columnName) < 0)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[i].DataField, "ColumnCustomFormula"))
                    {
                        cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(grid.Columns[i].DataField, "ColumnCustomFormula");
                        grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns);
                    }
                }
            }
            else
            {                
                 // The core evaluator does nothing when the list it receives is null.
                 cachedExpressionList = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "ColumnCustomFormula");
                 grid.ecColumnCustomExpressionEvaluating(cachedExpressionList, iRecordViewer1, c1ArrTabs, roundedColumns);
            }
        }

        /// <summary>
        /// Runs one formula list. Each entry is a string array: [0] table name, [1] target row
        /// selector, [2] target column plus modifiers, [3] formula text. A null list does nothing.
        /// rowNo only decides whether message boxes may appear (row 0); it does not choose the row
        /// that is written.
        /// </summary>
        private static void ecColumnCustomExpressionEvaluating(this C1TrueDBGrid grid, ArrayList aList, IRecordViewer iRecordViewer1, C1TrueDBGrid[] c1Arr, string[] roundedColumns, string[] roundedKeys = null,int rowNo=0)
        {
            if (aList != null)
            {                
                // These flags and texts are declared once, before the loop over formula entries.
                // They are cleared at the start of each entry, so a modifier applies only to the
                // entry that raised it.
                String tableName;
                int tableIndex = -1;
                String targetRow;
                String targetColumn, columnFormula, columnValue= String.Empty;                
                Boolean isToFooter = false;
                Boolean isToNumber = false;
                String alignment = String.Empty;
                String textSuffix = string.Empty;
                String textPrefix = string.Empty;
                
                for (int i = 0; i < aList.Count; i++)
                {
                    try
                    {
                        tableIndex = -1;
                        isToFooter = false;
                        isToNumber = false;
                        alignment = String.Empty;
                        textSuffix = string.Empty;
                        textPrefix = string.Empty;
                        tableName = ((string[])aList[i])[0];
                        // An empty table name or "this" targets the grid being evaluated. Any
                        // other name selects a sibling grid from c1Arr, so one formula can write
                        // into another grid on the same form.
                        if (tableName != null && tableName.Trim().Length > 0 && tableName.Trim().ToLower() != "this")
                            tableIndex = c1Arr.ecGetIndex(tableName);
                        else
                            tableIndex = c1Arr.ecGetIndex(grid.Name);

                        targetRow = ((string[])aList[i])[1];
                        // A null row selector becomes "-1", which the negative-number rule below
                        // treats as the current row.
                        if (targetRow == null)
                            targetRow = "-1";

                        targetColumn = ((string[])aList[i])[2];
                        columnFormula = ((string[])aList[i])[3];

                        // These three target names trigger payroll routines instead of a formula
                        // write, and for them the formula text is not evaluated.
                        if (targetColumn.ToLower() == "@computepayrollmanhourdetail")
                        {
                            Payroll.ComputeManHour(null, grid,  iRecordViewer1.HiddenDataset, false);
                        }
                        else if (targetColumn.ToLower() == "@computepayrollmanhoursummary")
                        {
                            Payroll.ComputeHoursWorkedSummary(grid);
                        }
                        else if (targetColumn.ToLower() == "@computepayrollmanhour")
                        {
                            // For this target the formula field names a grid. If it is found at an
                            // index above 0 in the form's grid array, this grid is passed with
                            // that grid. Otherwise the grid of this grid's parent control is
                            // passed first and this grid second.
                            if (iRecordViewer1.GetC1TrueDBGridArray().ecGetIndex(columnFormula) > 0)
                                Payroll.ComputeManHour(grid, iRecordViewer1.GetC1TrueDBGrid(columnFormula),  iRecordViewer1.HiddenDataset, false);
                            else
                                Payroll.ComputeManHour(iRecordViewer1.GetC1TrueDBGrid(grid.ecGetParentControlName()),grid, iRecordViewer1.HiddenDataset, false);
                        }
                        else if (targetColumn.Trim().Length > 0 && targetColumn.ecLeft(1) != "{")
                        {
                            // Modifiers are suffixes on the target name and are stripped one by
                            // one in this order. For example, "Total.ToFooter.ToRight" leaves
                            // target "Total" with right-aligned footer output. When several
                            // alignments appear, the last one checked wins: ToRight over ToCenter
                            // over ToLeft.
                            if (targetColumn.IndexOf(".ToFooter") > 0)
                            {
                                isToFooter = true;
                                targetColumn = targetColumn.Replace(".ToFooter", "");
                            }

                            if (targetColumn.IndexOf(".ToLeft") > 0)
                            {
                                alignment = "ToLeft";
                                targetColumn = targetColumn.Replace(".ToLeft", "");
                            }

                            if (targetColumn.IndexOf(".ToCenter") > 0)
                            {
                                alignment = "ToCenter";
                                targetColumn = targetColumn.Replace(".ToCenter", "");
                            }

                            if (targetColumn.IndexOf(".ToRight") > 0)
                            {
                                alignment = "ToRight";
                                targetColumn = targetColumn.Replace(".ToRight", "");
                            }

                            // ".ToNumberFormat" must be stripped before ".ToNumber"; otherwise
                            // removing ".ToNumber" from "Qty.ToNumberFormat" would leave
                            // "QtyFormat".
                            if (targetColumn.IndexOf(".ToNumberFormat") > 0)
                            {
                                isToNumber = true;
                                targetColumn = targetColumn.Replace(".ToNumberFormat", "");
                            }

                            if (targetColumn.IndexOf(".ToNumber") > 0)
                            {
                                isToNumber = true;
                                targetColumn = targetColumn.Replace(".ToNumber", "");
                            }

                            // The prefix text runs from just after ".Prefix." (8 characters) to
                            // the end of the name, e.g. "Total.Prefix.Sum " gives prefix "Sum "
                            // and target "Total". A ".Suffix." written after ".Prefix." becomes
                            // part of the prefix, so ".Suffix.x" must come before ".Prefix.y" for
                            // both to be read.
                            if (targetColumn.IndexOf(".Prefix") > 0)
                            {
                                textPrefix = targetColumn.Substring(targetColumn.IndexOf(".Prefix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Prefix.") - 8);
                                targetColumn = targetColumn.Replace(".Prefix." + textPrefix,"");
                            }

                            // Parsed the same way as the prefix, e.g. "Total.Suffix. pcs" gives
                            // suffix " pcs" and target "Total".
                            if (targetColumn.IndexOf(".Suffix") > 0)
                            {
                                textSuffix = targetColumn.Substring(targetColumn.IndexOf(".Suffix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Suffix.") - 8);
                                targetColumn = targetColumn.Replace(".Suffix." + textSuffix,"");
                            }

                            columnFormula = ((string[])aList[i])[3];

                            // The hosting form evaluates the formula in the context of this grid
                            // and returns text; every write below uses that text.
                            columnValue = iRecordViewer1.EvaluateExpression(grid,columnFormula);

                            // ToNumber and ToNumberFormat both reformat the result through
                            // ecToNumberFormat.
                            if (isToNumber==true)
                                columnValue =columnValue.ecToNumberFormat();

                            // If the chosen grid has no column of that name, the value goes to a
                            // form control of that name instead.
                            if (c1Arr[tableIndex].ecGetColumnIndex(targetColumn) >= 0)
                            {
                                if (isToFooter == false)
                                {
                                    // A RoundOff tag rounds the value through CustomRoundOff with
                                    // the tag's setting, unless the column is already listed in
                                    // roundedColumns. The column is then appended to the local
                                    // list, so within this call a later entry targeting the same
                                    // column is not rounded again.
                                    if (c1Arr[tableIndex].ecHasControlColumnTagHashTableContains(targetColumn, "RoundOff"))
                                        if (roundedColumns == null || roundedColumns.ecSearchString(targetColumn) < 0)
                                        {
                                            roundedColumns = roundedColumns.ecAppendStringArray(new string[] { targetColumn });
                                            columnValue = ecFunction.CustomRoundOff(iRecordViewer1.HiddenDataset, columnValue.ecToNumber<decimal>(), c1Arr[tableIndex].ecGetHashTableObjectValueFromColumnTag<String>(targetColumn, "RoundOff")).ecToStrNoFormat();
                                        }

                                    // The RemoveSpecialChar tag's text is the set of characters
                                    // stripped from the value.
                                    if (c1Arr[tableIndex].ecHasControlColumnTagHashTableContains(targetColumn, "RemoveSpecialChar"))
                                            columnValue = columnValue.ecRemoveSpecialChar(c1Arr[tableIndex].ecGetHashTableObjectValueFromColumnTag<String>(targetColumn, "RemoveSpecialChar").ToCharArray());
                                        
                                    // Same selector rules as ecSetColumnValue, except that the
                                    // numeric path also requires the index to be below the target
                                    // grid's RowCount; an out-of-range row is not written.
                                    if (targetRow.ToLower() == "currentrow" || targetRow.ecToNumber<int>() < 0)
                                    {
                                        if (c1Arr[tableIndex].Columns[targetColumn].Value.ToString() != columnValue)
                                            c1Arr[tableIndex].Columns[targetColumn].Value = columnValue;
                                    }
                                    else
                                    {                                        
                                        if (targetRow.IndexOf("=") > 0)
                                        {
                                            DataRow dr = c1Arr[tableIndex].ecGetUderlyingDataRow(targetRow);
                                            if (dr != null)
                                                if (dr[targetColumn].ToString() != columnValue)
                                                    dr.ecSetRowColumnValueManually(targetColumn.ecToStringArray(','), columnValue.ecToStringArray(','));
                                        }
                                        else if (targetRow.ecToNumber<int>() >= 0 && c1Arr[tableIndex].RowCount > targetRow.ecToNumber<int>())
                                        {
                                            if (c1Arr[tableIndex][targetRow.ecToNumber<int>(), targetColumn].ToString() != columnValue)
                                                c1Arr[tableIndex][targetRow.ecToNumber<int>(), targetColumn] = columnValue;
                                        }
                                    }
                                }
                                else
                                {
                                    // Footer mode writes prefix + value + suffix into the column
                                    // footer instead of a cell, and sets the alignment modifier on
                                    // the footer style of the focused split only.
                                    c1Arr[tableIndex].Columns[targetColumn].FooterText = textPrefix + columnValue + textSuffix;
                                    if (alignment == "ToLeft")
                                        c1Arr[tableIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Left;
                                    if (alignment == "ToCenter")
                                        c1Arr[tableIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Center;
                                    if (alignment == "ToRight")
                                        c1Arr[tableIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Right;
                                }
                            }
                            else
                            {
                                // The control is searched by name under the form's active control,
                                // e.g. a TextBox named like the target receives the value as its
                                // Text.
                                Control ctlTextBox = ecFunction.FindControlRecursively(iRecordViewer1.GetActiveControl(), targetColumn);
                                if(ctlTextBox!=null)
                                ctlTextBox.Text = columnValue;
                                else
                                {
                                    // A missing target is reported only when rowNo is 0, so row
                                    // loops report it once instead of once per row.
                                    if (rowNo == 0)
                                    {
                                        MessageBox.Show("TargetColumn '" + targetColumn.Trim() + "' for custom formula expression was not found", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                                                MessageBoxDefaultButton.Button1, TopMostOption);
                                    }
                                }
                                    
                            }
                        }                        
                    }
                    catch (Exception err)
                    {
                        // Each entry has its own try, so a failing formula skips only that entry.
                        // Its message appears only when ErrorLevelAlert is "High" and rowNo is 0.
                        if (GlobalVariable.ErrorLevelAlert == "High")
                            if (rowNo == 0)
                            {
                                MessageBox.Show(err.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None,
                                MessageBoxDefaultButton.Button1, TopMostOption);
                            }
                    }
                }                
            }
        }

        #endregion
    }
}
