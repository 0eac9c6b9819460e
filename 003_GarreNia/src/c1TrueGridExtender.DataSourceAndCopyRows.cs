/*
 * Extension methods for a C1TrueDBGrid that keep settings in Hashtables stored in the grid's and
 * its columns' Tag properties, read the bound data through the grid's own currency manager, and
 * copy rows into a grid. Reading a row other than the current one works by moving the grid's Row
 * and Bookmark so that the currency manager's Current becomes that row. ecGetDatasource and
 * ecGetDatasourceCurrent turn the DataSource into a DataView, DataTable, DataSet or row form,
 * picked by the type name of T. The copy methods fill the destination's add-new row column by
 * column through Column.Value and rely on UpdateData to commit it.
 */
using System;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// A null column Tag is treated as an empty table, so a missing key gives default(T). A
        /// non-null Tag must be a Hashtable, and the stored value must cast exactly to T (a boxed
        /// int will not unbox to long).
        /// </summary>
        public static T ecGetHashTableObjectValueFromColumnTag<T>(this C1TrueDBGrid grid, string columnName, string hashKey)
        {
            Hashtable hashTable = new Hashtable();
            if (grid.Columns[columnName].Tag != null)
                hashTable = (Hashtable)grid.Columns[columnName].Tag;
            if (hashTable.Contains(hashKey))
                return (T)hashTable[hashKey];
            else
                return default(T);
        }

        public static void ecSetHashTableValueToControlColumnTag(this C1TrueDBGrid sender, string columnName, string hashKey, Object hashValue)
        {
            Hashtable hashtable = new Hashtable();
            // The Tag must be null or a Hashtable; any other object makes this cast throw.
            hashtable = (Hashtable)sender.Columns[columnName].Tag;

            if (hashtable == null)
                hashtable = new Hashtable();
            // Adding a new key and overwriting an existing one give the same final state, so
            // calling this again with the same key replaces the value.
            if (!hashtable.Contains(hashKey))
                hashtable.Add(hashKey, hashValue);
            else
                hashtable[hashKey] = hashValue;

            // Writing the table back matters only when a new Hashtable was made for a null Tag; an
            // existing table is changed in place.
            sender.Columns[columnName].Tag = hashtable;
        }

        /// <summary>
        /// Keeps a grid-level map under the key "ColumnTrigger", from participatingColumn to
        /// columnExpression; a second call for the same column replaces its expression.
        /// </summary>
        public static void ecAddHashTableObjectValueToGridTagHashTable(this C1TrueDBGrid grid, string hashKey, string participatingColumn, string columnExpression)
        {
            Hashtable hashtable;
            // The grid Tag, like the column Tag, must be null or a Hashtable.
            if (grid.Tag == null)
                hashtable = new Hashtable();
            else
                hashtable = (Hashtable)grid.Tag;
            if (!hashtable.Contains("ColumnTrigger"))
                hashtable.Add("ColumnTrigger", new Hashtable());

            Hashtable columnTriggerHash = (Hashtable)hashtable["ColumnTrigger"];
            if (columnTriggerHash == null)
                columnTriggerHash = new Hashtable();

            if (!columnTriggerHash.Contains(participatingColumn))
                columnTriggerHash.Add(participatingColumn, columnExpression);
            else
                columnTriggerHash[participatingColumn] = columnExpression;
            hashtable["ColumnTrigger"] = columnTriggerHash;

            // Assigning back is what attaches a newly made table when the Tag was null.
            grid.Tag = hashtable;
        }

        public static DataRowView ecGetUderlyingDataRowViewFromDataset(this C1TrueDBGrid grid)
        {
            // BindingContext hands back the same BindingManagerBase the grid is bound through, so
            // Current is the row the grid treats as current.
            System.Windows.Forms.BindingManagerBase _currencyManager = grid.BindingContext[grid.DataSource, grid.DataMember];

            // Current is cast to DataRowView, which holds for sources bound through a DataView,
            // DataTable or DataSet.
            return (DataRowView)_currencyManager.Current;
        }

        public static DataView ecGetUderlyingDataView(this C1TrueDBGrid grid)
        {
            // The view is reached through the current row, so the grid must have at least one row
            // for this to succeed.
            System.Windows.Forms.BindingManagerBase _currencyManager = grid.BindingContext[grid.DataSource, grid.DataMember];

            DataRowView _dataRowView = (DataRowView)_currencyManager.Current;

            return _dataRowView.DataView;
        }

        public static DataRow ecGetUderlyingDataRowFromDataset(this C1TrueDBGrid grid)
        {
            DataRowView _dataRowView;

            System.Windows.Forms.BindingManagerBase _currencyManager = grid.BindingContext[grid.DataSource, grid.DataMember];

            // With no rows Current would throw, so an empty source returns null here.
            if (_currencyManager != null && _currencyManager.Count > 0)
            {
                _dataRowView = (DataRowView)_currencyManager.Current;
                return _dataRowView.Row;
            }
            else
                return null;
        }
        public static T ecGetUderlyingDataRow<T>(this C1TrueDBGrid grid)
        {
            return ecGetUderlyingDataRow<T>(grid, grid.Row);
        }
        /// <summary>
        /// Moves the grid to rowIndex so Current becomes that row, reads it, then moves Row and
        /// Bookmark back. For example, with the grid on row 3 and rowIndex 7, it reads row 7 and
        /// returns to row 3. A negative rowIndex means the current row.
        /// </summary>
        public static T ecGetUderlyingDataRow<T>(this C1TrueDBGrid grid, int rowIndex)
        {
            DataRowView _dataRowView;
            System.Windows.Forms.BindingManagerBase _currencyManager;

            // Row and Bookmark are saved before any move so they can be restored after reading.
            int currentRow = grid.Row;
            int currentBookmark = grid.Bookmark;

            try
            {
                if (rowIndex < 0)
                    rowIndex = grid.Row;

                // When the grid sits on RowCount, the position past the last data row, no move is
                // made and Current is read as it stands.
                if (currentRow != grid.RowCount)
                    if (grid.Row != rowIndex)
                    {
                        grid.Row = rowIndex;
                        grid.Bookmark = (int)rowIndex;
                    }

                _currencyManager = grid.BindingContext[grid.DataSource, grid.DataMember];
                if (_currencyManager.Count > 0)
                {
                    _dataRowView = (DataRowView)_currencyManager.Current;
                    // The position is restored before T is checked, so the grid is back in place
                    // whichever type is returned.
                    if (grid.Row != currentRow)
                    {
                        grid.Row = currentRow;
                        grid.Bookmark = currentBookmark;
                    }

                    // T is matched by type name, so only DataRowView, DataRow and DataTable are
                    // served. Any other T, and any exception swallowed by the catch below, gives
                    // default(T).
                    if (typeof(T).UnderlyingSystemType.Name == "DataRowView")
                    {
                        return (T)Convert.ChangeType(_dataRowView, typeof(T));
                    }
                    else if (typeof(T).UnderlyingSystemType.Name == "DataRow")
                    {
                        return (T)Convert.ChangeType(_dataRowView.Row, typeof(T));
                    }
                    else if (typeof(T).UnderlyingSystemType.Name == "DataTable")
                    {
                        // The DataTable form is a one-row table: ecCloneTable of the source table,
                        // with the current row imported into it.
                        DataTable dataTable = _dataRowView.Row.Table.ecCloneTable();
                        dataTable.ImportRow(_dataRowView.Row);
                        return (T)Convert.ChangeType(dataTable, typeof(T));
                    }
                }
            }
            catch { }
            return default(T);
        }
        /// <summary>
        /// Same lookup without saving or restoring the position, so the grid is left on rowIndex
        /// afterwards. Only DataRowView and DataRow are served.
        /// </summary>
        public static T ecGetUderlyingDataRowFaster<T>(this C1TrueDBGrid grid, int rowIndex)
        {
            DataRowView _dataRowView;
            System.Windows.Forms.BindingManagerBase _currencyManager;

            try
            {
                grid.Row = rowIndex;
                grid.Bookmark = (int)rowIndex;

                _currencyManager = grid.BindingContext[grid.DataSource, grid.DataMember];
                if (_currencyManager.Count > 0)
                {
                    _dataRowView = (DataRowView)_currencyManager.Current;

                    if (typeof(T).UnderlyingSystemType.Name == "DataRowView")
                    {
                        return (T)Convert.ChangeType(_dataRowView, typeof(T));
                    }
                    else if (typeof(T).UnderlyingSystemType.Name == "DataRow")
                    {
                        return (T)Convert.ChangeType(_dataRowView.Row, typeof(T));
                    }
                }
            }
            catch { }
            return default(T);
        }
        /// <summary>
        /// Briefly sets rowFilter on the grid's own bound view and takes the first matching row, or
        /// null when nothing matches.
        /// </summary>
        public static DataRow ecGetUderlyingDataRow(this C1TrueDBGrid grid, string rowFilter)
        {
            DataView dataView = ecGetUderlyingDataView(grid);
            DataRow dataRow = null;

            if (dataView != null)
            {
                // The earlier filter is saved so it can be put back. While the temporary filter is
                // in place, the grid shows only the matching rows.
                string preRowFilter = dataView.RowFilter;
                dataView.RowFilter = rowFilter;
                if (dataView.Count > 0)
                    dataRow = dataView[0].Row;
                dataView.RowFilter = preRowFilter;
            }

            return dataRow;
        }

        /// <summary>
        /// Turns the filter bar on and gives each column's filter box its caption as watermark
        /// text.
        /// </summary>
        public static void ecShowFilterBarWithWatermark(this C1TrueDBGrid grid)
        {
            grid.FilterBar = true;
            int columnCount = grid.Columns.Count;
            for (int i = 0; i < columnCount; i++)
                grid.Columns[i].FilterWatermark = grid.Columns[i].Caption;
        }
        /// <summary>
        /// Builds a table of the rows the grid currently shows, including an add-new row still
        /// being edited. It then returns that table as T, chosen by type name.
        /// </summary>
        public static T ecGetDatasourceCurrent<T>(this C1TrueDBGrid grid)
        {
            DataTable dataTable = null;
            try
            {
                // LastIndexOf is -1 for an empty DataMember and 0 for a leading dot, so both count
                // as a plain member and take the whole bound table.
                if (grid.DataMember.LastIndexOf('.') <= 0)
                    dataTable = ecGetDatasource<DataTable>(grid);
                else
                {
                    DataRow pRow = grid.ecGetUderlyingDataRowFromDataset();
                    if (pRow != null)
                    {
                        // For a dotted DataMember such as "A.B", the text after the last dot ("B")
                        // is used as a relation name. The current row's parent is found through
                        // that relation, and its child rows are the rows shown.
                        DataRow parentRow = pRow.GetParentRow(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1));
                        DataRow[] drChildRows = parentRow.GetChildRows(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1));
                        // With no child rows, a schema-only Clone is returned so the result still
                        // has columns.
                        if (drChildRows.Length == 0)
                            dataTable = pRow.Table.Clone();
                        else
                            dataTable = drChildRows.CopyToDataTable();
                    }
                }
            }
            catch (Exception ex)
            {
                // An error is reported only when ErrorLevelAlert is "High". Otherwise it is
                // swallowed, and the fallback below applies.
                if (GlobalVariable.ErrorLevelAlert == "High")
                    ecFunction.MessageBoxOnTop(ex.Message, "Get current datasource - " + grid.Name);
            }

            if (dataTable == null)
            {
                // The fallback is an empty clone of the bound table, so callers get the right
                // columns even on failure.
                dataTable = ecGetDatasource<DataTable>(grid).Clone();
            }

            // A pending add-new row shows in RowCount but not yet in the table. For example, with
            // 10 table rows and RowCount 11, one row built from the grid's column values is
            // appended.
            if (grid.AddNewMode == AddNewModeEnum.AddNewPending && grid.RowCount > dataTable.Rows.Count)
            {
                // The row goes into a copy, so the bound table gets no extra row. The copy takes
                // values only: an expression column may name a relation of the table's DataSet.
                if (ReferenceEquals(dataTable, ecGetDatasource<DataTable>(grid)))
                {
                    DataTable valuesOnly = dataTable.ecCloneTable();
                    foreach (DataRow row in dataTable.Rows) valuesOnly.ImportRow(row);
                    dataTable = valuesOnly;
                }
                DataRow newDataRow = dataTable.NewRow();
                try
                {
                    // Only columns with a DataField are copied. If any assignment throws, the
                    // catch skips Rows.Add, so the pending row is left out.
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        if (grid.Columns[i].DataField.Length > 0)
                            newDataRow[grid.Columns[i].DataField] = grid.Columns[i].Value;
                    }
                    dataTable.Rows.Add(newDataRow);
                }
                catch { }
            }

            if (dataTable != null)
            {
                try
                {
                    // This renames whatever table is returned, including the bound table itself
                    // when it is returned directly. A name clash inside the same DataSet throws
                    // DuplicateNameException, which the catch ignores.
                    dataTable.TableName = grid.Name;
                }
                catch { }
                if (typeof(T).UnderlyingSystemType.Name == "DataView")
                {
                    return (T)Convert.ChangeType(dataTable.DefaultView, typeof(T));
                }
                else if (typeof(T).UnderlyingSystemType.Name == "DataTable")
                {
                    return (T)Convert.ChangeType(dataTable, typeof(T));
                }
                else if (typeof(T).UnderlyingSystemType.Name == "DataSet")
                {
                    // A table made by Clone or CopyToDataTable belongs to no DataSet, so asking
                    // for DataSet then yields null.
                    return (T)Convert.ChangeType(dataTable.DataSet, typeof(T));
                }
                else if (typeof(T).UnderlyingSystemType.Name == "DataRowCollection")
                    return (T)Convert.ChangeType(dataTable.Rows, typeof(T));
            }
            return default(T);
        }
        /// <summary>
        /// T is matched by its type name and the grid's DataSource by its type, so a typed DataSet
        /// or DataTable counts as one. A DataSource of any other type, or an unknown T, gives default(T).
        /// </summary>
        public static T ecGetDatasource<T>(this C1TrueDBGrid grid)
        {
            // A null DataSource gives default(T) before the type name is checked.
            if (grid.DataSource == null)
                return default(T);

            DataView dataView = null;
            DataTable dataTable = null;
            DataSet dataset = null;

            switch (typeof(T).UnderlyingSystemType.Name)
            {
                // The single-row forms delegate to ecGetUderlyingDataRow with the grid's current
                // Row, which leaves the grid position unchanged.
                case "DataRowView":
                    DataRowView dataRowView = grid.ecGetUderlyingDataRow<DataRowView>(grid.Row);
                    return (T)Convert.ChangeType(dataRowView, typeof(T));
                case "DataRowView[]":
                    DataRowView[] dataRowViewArray = null;

                    if (grid.DataMember.LastIndexOf('.') <= 0)
                    {
                        // For a plain DataMember, the rows come from the bound table's
                        // DefaultView, in that view's current sort and filter order.
                        DataView sourceView = ecGetDatasource<DataTable>(grid).DefaultView;
                        // The array is sized to the view's Count, so a filtered view yields only
                        // its visible rows.
                        dataRowViewArray = new DataRowView[sourceView.Count];
                        ((ICollection)sourceView).CopyTo(dataRowViewArray, 0);
                    }
                    else
                    {
                        DataRow _pRow = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
                        DataRow parentRow = _pRow.GetParentRow(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1));
                        dataRowViewArray = (DataRowView[])Convert.ChangeType(parentRow.GetChildRows(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1)).CopyToDataTable().DefaultView, typeof(T));

                    }
                    return (T)Convert.ChangeType(dataRowViewArray, typeof(T));
                case "DataRow":

                    DataRow dataRow = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
                    return (T)Convert.ChangeType(dataRow, typeof(T));
                case "DataRow[]":
                    DataRow[] dataRowArray = null;

                    if (grid.DataMember.LastIndexOf('.') <= 0)
                    {
                        // Rows holds every row of the table in insertion order, regardless of any
                        // view's sort or filter, and still includes rows marked Deleted.
                        DataRowCollection sourceRows = ecGetDatasource<DataTable>(grid).Rows;
                        dataRowArray = new DataRow[sourceRows.Count];
                        sourceRows.CopyTo(dataRowArray, 0);
                    }
                    else
                    {
                        DataRow _pRow = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
                        DataRow parentRow = _pRow.GetParentRow(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1));
                        // For a dotted DataMember, the result is every child of the current row's
                        // parent through the named relation: the current row and its siblings.
                        dataRowArray = parentRow.GetChildRows(grid.DataMember.Substring(grid.DataMember.LastIndexOf('.') + 1));
                    }
                    return (T)Convert.ChangeType(dataRowArray, typeof(T));
                case "DataView":
                    // A DataView source is returned as is. A DataTable source gives its
                    // DefaultView, and a DataSet source gives the DefaultView of the table named
                    // like the grid.
                    if (grid.DataSource is DataView)
                    {
                        return (T)grid.DataSource;
                    }
                    else if (grid.DataSource is DataTable)
                    {
                        dataTable = (DataTable)grid.DataSource;
                        return (T)(object)dataTable.DefaultView;
                    }
                    else if (grid.DataSource is DataSet)
                    {
                        dataset = (DataSet)grid.DataSource;
                        // Tables[grid.Name] expects a table named exactly like the grid in the
                        // DataSet.
                        return (T)(object)dataset.Tables[grid.Name].DefaultView;
                    }
                    break;
                case "DataTable":
                    if (grid.DataSource is DataView)
                    {
                        dataView = (DataView)grid.DataSource;
                        return (T)(object)dataView.Table;
                    }
                    else if (grid.DataSource is DataTable)
                    {
                        dataTable = (DataTable)grid.DataSource;
                        return (T)(object)dataTable;
                    }
                    else if (grid.DataSource is DataSet)
                    {
                        dataset = (DataSet)grid.DataSource;

                        // A one-table DataSet returns that table whatever its name. With more
                        // tables, the table must be named like the grid.
                        if (dataset.Tables.Count == 1)
                            return (T)(object)dataset.Tables[0];
                        else
                            return (T)(object)dataset.Tables[grid.Name];
                    }
                    // A DataSource that is not a DataView, DataTable or DataSet falls out of the
                    // switch to default(T).
                    break;
                case "DataSet":
                    if (grid.DataSource is DataView)
                    {
                        dataView = (DataView)grid.DataSource;
                        return (T)(object)dataView.Table.DataSet;
                    }
                    else if (grid.DataSource is DataTable)
                    {
                        dataTable = (DataTable)grid.DataSource;
                        return (T)(object)dataTable.DataSet;
                    }
                    else if (grid.DataSource is DataSet)
                    {
                        dataset = (DataSet)grid.DataSource;
                        return (T)(object)dataset;
                    }
                    break;
            }
            return default(T);
        }
        /// <summary>
        /// Sets the filter on the view found by ecGetDatasource and binds the grid to that view. A
        /// grid bound to a DataTable ends up bound to its DefaultView, so later ecGetDatasource
        /// calls see a DataView source.
        /// </summary>
        public static void ecSetRowFilter(this C1TrueDBGrid grid, string filterExpression)
        {
            DataView dataView = grid.ecGetDatasource<DataView>();
            dataView.RowFilter = filterExpression;
            grid.DataSource = dataView;
        }

        /// <summary>
        /// Moves the selected rows: copies them into gridDestination, removes them from gridSource,
        /// clears both selections, and commits the destination's last row with UpdateData.
        /// </summary>
        public static void ecTransferSelectedRowsToGrid(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDestination)
        {
            // The selected indexes are copied into an array first, so the same fixed list drives
            // both the copy and the delete.
            int[] selectedRows = new int[gridSource.SelectedRows.Count];
            int rowCount = 0;
            foreach (int selectedRowIndex in gridSource.SelectedRows)
            {
                selectedRows[rowCount] = selectedRowIndex;
                rowCount++;
            }

            // The copy must run before the delete, because deleting rows shifts the source indexes
            // the copy reads by.
            ecCopyRowsToGrid(gridSource, gridDestination, selectedRows);
            ecDeleteRowsFromGrid(gridSource, false, selectedRows);
            gridSource.SelectedRows.Clear();
            gridDestination.SelectedRows.Clear();
            gridDestination.UpdateData();
        }
        /// <summary>
        /// Same as the transfer above, but the source rows and the selection stay as they were.
        /// </summary>
        public static void ecCopySelectedRowsToGrid(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDestination)
        {
            int[] selectedRows = new int[gridSource.SelectedRows.Count];
            int rowCount = 0;
            foreach (int selectedRowIndex in gridSource.SelectedRows)
            {
                selectedRows[rowCount] = selectedRowIndex;
                rowCount++;
            }

            ecCopyRowsToGrid(gridSource, gridDestination, selectedRows);
            gridDestination.UpdateData();
        }
        /// <summary>
        /// Appends each listed source row to gridDestination, matching columns by caption without
        /// regard to case; the first destination column with an equal caption wins. Source columns
        /// whose DataField is among the destination's relation columns are skipped. Indexes at or
        /// past the source RowCount are ignored. The method does not call UpdateData itself.
        /// </summary>
        public static void ecCopyRowsToGrid(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDestination, params int[] rowIndeces)
        {
            ArrayList relatedColumnNames = ecGetRelationColumns(gridDestination);
            // The destination's filter is switched off so that RowCount and MoveLast cover all its
            // rows.
            gridDestination.FilterActive = false;

            try
            {
                for (int rowCount = 0; rowCount < rowIndeces.Length; rowCount++)
                {
                    if (gridSource.RowCount > rowIndeces[rowCount])
                    {
                        // Row and Bookmark set to RowCount put the destination on its add-new row,
                        // so the Value assignments below fill a new row.
                        gridDestination.MoveLast();
                        gridDestination.Row = gridDestination.RowCount;
                        gridDestination.Bookmark = gridDestination.RowCount;
                        gridDestination.Select();
                        for (int target = 0; target < gridSource.Columns.Count; target++)
                        {
                            if (!relatedColumnNames.ecSearchString(gridSource.Columns[target].DataField))
                            {
                                for (int source = 0; source < gridDestination.Columns.Count; source++)
                                {
                                    // Captions are compared in lower case, so "Name" and "NAME"
                                    // match.
                                    if (gridDestination.Columns[source].Caption.ToLower() == gridSource.Columns[target].Caption.ToLower())
                                    {
                                        gridDestination.Columns[source].Value = gridSource[rowIndeces[rowCount], target];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the whole copy and is shown in a message box titled with the
                // current method's name.
                MessageBox.Show(ex.Message
                            , MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// Copies values by column-name pairs: sourceColumns[i] goes into targetColumns[i] on a new
        /// destination row.
        /// </summary>
        public static void ecCopyRowsToGrid(this C1TrueDBGrid gridSource, C1TrueDBGrid gridDestination, string[] sourceColumns, string[] targetColumns, bool updateData = true, params int[] rowIndeces)
        {
            try
            {
                for (int rowCount = 0; rowCount < rowIndeces.Length; rowCount++)
                {
                    if (gridSource.RowCount > rowIndeces[rowCount])
                    {
                        gridDestination.MoveLast();
                        gridDestination.Row = gridDestination.RowCount;
                        gridDestination.Bookmark = gridDestination.RowCount;
                        gridDestination.Select();

                        // Only as many pairs as the shorter array holds are used. For example,
                        // three source names and two target names copy two columns.
                        int minColumns = sourceColumns.Length;
                        if (minColumns > targetColumns.Length)
                            minColumns = targetColumns.Length;
                        for (int target = 0; target < minColumns; target++)
                        {
                            try
                            {
                                // A target name the destination lacks is skipped, and a failure on
                                // one column is swallowed, so the other columns of the row are
                                // still copied.
                                if (gridDestination.ecGetColumnIndex(targetColumns[target]) >= 0)
                                    gridDestination.Columns[targetColumns[target]].Value = gridSource[rowIndeces[rowCount], sourceColumns[target]];

                            }
                            catch { }
                        }
                        // With updateData true, each row is committed right after it is filled,
                        // before the next row starts.
                        if (updateData)
                            gridDestination.UpdateData();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message
                            , MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Writes each row of dt into the grid through its column Values. With overwrite false,
        /// every row is appended; with overwrite true, rows are written over the grid starting at
        /// the current row. It fills auto-numbered, auto-incremented, auto-decremented, fixed and
        /// default columns, reports progress through the MDIParent1 instance, and stops early when
        /// the grid Tag's "GridError" flag becomes true.
        /// </summary>
        public static void ecCopyRowsToGrid(this C1TrueDBGrid grid, DataTable dt, bool overwrite, int alreadyCopiedRows = 0)
        {
            MDIParent1 appValidation = MDIParent1.Instance();
            // alreadyCopiedRows offsets the progress so that several calls read as one run. For
            // example, 200 already copied and 50 in dt show 210/250 after the tenth row.
            appValidation.UpdateProgessBar(1, 100, "Copying data rows: ");
            bool allowAddNew = grid.AllowAddNew;
            // AllowAddNew is forced on so rows can be appended, and the saved setting is restored
            // in the finally block.
            grid.AllowAddNew = true;

            grid.FilterActive = false;
            // The error flag is cleared first so that an earlier failure does not stop this copy
            // at its first row.
            grid.ecSetHashTableValueToControlTag("GridError", false);

            try
            {
                // UpdatingViaCode stays true for the whole copy and is reset in the finally block,
                // even after an exception or the early return.
                GlobalVariable.UpdatingViaCode = true;
                // preRows is the row count before copying. It decides whether old values are held
                // and whether an append actually added a row.
                int preRows = grid.RowCount;
                string holdValue = string.Empty;
                int i = 0;
                int totalRowsCount = dt.Rows.Count;
                int k = 0;
                ArrayList fixedColumnValueList = null;
                if (grid.ecHasControlTagHashTableContains("ColumnFixedValue"))
                    fixedColumnValueList = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnFixedValue");
                ArrayList defaultColumnValueList = null;
                if (grid.ecHasControlTagHashTableContains("ColumnDefaultValue"))
                    defaultColumnValueList = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnDefaultValue");

                string[] autoIncrementColumnArray = null;
                int[] autoIncrementColumnValueArray = null;
                if (grid.ecHasControlTagHashTableContains("AutoIncrementedColumn"))
                {
                    string primaryKeyInitialValue = grid.ecGetHashTableValueFromControlTag<string>("PrimaryKeyInitialValue");
                    string primaryKeyColumn = grid.ecGetHashTableValueFromControlTag<string>("PrimaryKey");
                    autoIncrementColumnArray = grid.ecGetHashTableValueFromControlTag<string[]>("AutoIncrementedColumn");
                    autoIncrementColumnValueArray = new int[autoIncrementColumnArray.Length];
                    for (int i1 = 0; i1 < autoIncrementColumnValueArray.Length; i1++)
                    {
                        // Each auto-increment counter starts from the highest value in the data
                        // source, unless that column is the primary key and PrimaryKeyInitialValue
                        // exceeds 1.
                        if (primaryKeyColumn == null || primaryKeyInitialValue == null || primaryKeyInitialValue.Length == 0)
                            autoIncrementColumnValueArray[i1] = grid.ecGetHighestColumnValueFromUnderlyingDatasource(autoIncrementColumnArray[i1].ToString(), true);
                        else if (autoIncrementColumnArray[i1].ToLower() == primaryKeyColumn.ToLower())
                        {
                            // The start is set one below the initial value because each row adds 1
                            // before writing. With "1000", the first row gets 1000 and the next
                            // 1001.
                            if (primaryKeyInitialValue.ecToNumber<int>() > 1)
                                autoIncrementColumnValueArray[i1] = primaryKeyInitialValue.ecToNumber<int>() - 1;
                            else
                                autoIncrementColumnValueArray[i1] = grid.ecGetHighestColumnValueFromUnderlyingDatasource(autoIncrementColumnArray[i1].ToString(), true);
                        }
                        else
                            autoIncrementColumnValueArray[i1] = grid.ecGetHighestColumnValueFromUnderlyingDatasource(autoIncrementColumnArray[i1].ToString(), true);
                    }
                }

                string autoNumber_FieldName = null;
                if (grid.ecHasControlTagHashTableContains("AutoNumberedColumn"))
                {
                    autoNumber_FieldName = grid.ecGetHashTableValueFromControlTag<string>("AutoNumberedColumn");
                }

                int currentRowCount = grid.RowCount;
                int transferCounter = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    if (overwrite)
                    {
                        // k is 0 for the first row and 1 afterwards, so the first source row
                        // overwrites the current row and each later one moves down one row.
                        grid.Row = grid.Row + k;
                        // Row is clamped at RowCount, the add-new position just past the last data
                        // row.
                        if (grid.Row > grid.RowCount)
                            grid.Row = grid.RowCount;
                        grid.Bookmark = grid.Row;

                        // When Bookmark ends up below Row, the code takes the data rows as used up
                        // and starts a new row after the last one.
                        if (grid.Bookmark < grid.Row)
                        {
                            grid.MoveLast();
                            grid.ecTestInsertionOfNewRow(dr);
                        }
                    }
                    else
                    {
                        grid.MoveLast();
                        grid.Row = grid.RowCount;
                        grid.Bookmark = grid.Row;
                        // A grid with no rows and Bookmark -1 is committed once before the first
                        // insertion.
                        if (grid.Bookmark == -1 && grid.RowCount == 0)
                            grid.UpdateData();
                        grid.ecTestInsertionOfNewRow(dr);
                        transferCounter++;
                    }
                    k = 1;

                    grid.Select();

                    if (grid.ecHasControlTagHashTableContains("AutoDecrementedColumn"))
                    {
                        string autoDeCrement_FieldName = grid.ecGetHashTableValueFromControlTag<string>("AutoDecrementedColumn");
                        // The stored counter is lowered by 1 for each row and saved back, so a
                        // stored 0 gives rows -1, -2, -3.
                        grid.Columns[autoDeCrement_FieldName].Value = grid.ecGetHashTableValueFromControlTag<int>("AutoDecrementedColumnValue") - 1;
                        grid.ecSetHashTableValueToControlTag("AutoDecrementedColumnValue", grid.Columns[autoDeCrement_FieldName].Value);
                    }

                    if (autoNumber_FieldName != null && autoNumber_FieldName.Length > 0)
                    {
                        // The auto-number is re-read from the data source for every row and
                        // written as the highest value plus 1.
                        int currentValue = grid.ecGetHighestColumnValueFromUnderlyingDatasource(autoNumber_FieldName, false);
                        grid.Columns[autoNumber_FieldName].Value = currentValue + 1;
                        grid.ecSetHashTableValueToControlTag("AutoNumberedColumnValue", currentValue + 1);
                    }

                    if (autoIncrementColumnArray != null)
                    {
                        for (int w = 0; w < autoIncrementColumnArray.Length; w++)
                        {
                            // Counters are advanced only for columns the grid actually has, and
                            // they live in the local array for the length of this call.
                            if (grid.ecGetColumnIndex(autoIncrementColumnArray[w]) >= 0)
                            {
                                grid.Columns[autoIncrementColumnArray[w].ToString()].Value = autoIncrementColumnValueArray[w] + 1;
                                autoIncrementColumnValueArray[w] = autoIncrementColumnValueArray[w] + 1;
                            }
                        }
                    }

                    // Fixed values are applied first and default values second. Both come before
                    // dt's own values, so a non-empty source value for the same column overwrites
                    // them.
                    if (fixedColumnValueList != null)
                        SetColumnDefaultValues(grid, true, fixedColumnValueList);
                    if (defaultColumnValueList != null)
                        SetColumnDefaultValues(grid, false, defaultColumnValueList);

                    for (int column = 0; column < dt.Columns.Count; column++)
                    {
                        for (int j = 0; j < grid.Columns.Count; j++)
                        {
                            // dt's column names are matched to grid DataFields after trimming and
                            // lower-casing. Only the first matching grid column takes each value.
                            if (grid.Columns[j].DataField.Trim().ToLower() == dt.Columns[column].ColumnName.Trim().ToLower())
                            {
                                // When the grid already had rows, the column's value before the
                                // write is held so the append check below can put it back.
                                if (preRows > 0)
                                {
                                    if (grid.Columns[j].Value != null)
                                        holdValue = grid.Columns[j].Value.ToString();
                                    else
                                        holdValue = null;
                                }
                                // Empty text, which includes DBNull, leaves the column as it is.
                                // Fixed and default values therefore survive blank source cells.
                                if (dr[column].ToString().Length > 0)
                                    if (grid.Columns[j].DataField.ToLower() != "createdby" && grid.Columns[j].DataField.ToLower() != "modifiedby")
                                    {
                                        // createdby and modifiedby are never copied from the
                                        // source. String values pass through ecLeft with the
                                        // column's DataWidth, and each value is then rounded by
                                        // ecRoundOffValue.
                                        if (dr[column] != null && grid.Columns[j].DataType.UnderlyingSystemType.Name == "String")
                                            grid.Columns[j].Value = dr[column].ToString().ecLeft(grid.Columns[j].DataWidth);
                                        else
                                            grid.Columns[j].Value = dr[column];
                                        grid.ecRoundOffValue(grid.Columns[j].DataField);
                                    }
                                //if there are no data past, then assign the past values,but only if we are inserting
                                if (grid.RowCount == preRows && !overwrite)
                                {
                                    // If appending added no row, the held value is written back
                                    // when the grid is past its first row.
                                    if (grid.Row > 0)
                                        grid.Columns[j].Value = holdValue;
                                    // This return leaves the method altogether, not just the loop,
                                    // so the remaining source rows are not copied. The finally
                                    // block still runs.
                                    return;
                                }
                                break;
                            }
                        }
                    }
                    // Audit-trail values are set after the data columns, which is why createdby
                    // and modifiedby were skipped above.
                    grid.ecSetAuditTrailColumnValues(grid.Row);

                    // Every time RowCount reaches a multiple of 500, including 0, the grid
                    // commits, rebinds, repaints and refetches its current row.
                    if (grid.RowCount % 500 == 0)
                    {
                        grid.UpdateData();
                        grid.Rebind(true);
                        grid.Refresh();
                        grid.RefetchRow();
                    }

                    i++;
                    appValidation.UpdateProgessBar(i + alreadyCopiedRows, totalRowsCount + alreadyCopiedRows, "Copying " + grid.Name + " data: " + (i + alreadyCopiedRows).ToString().Trim() + "/" + (totalRowsCount + alreadyCopiedRows).ToString().Trim());

                    // Code reacting to the edits can set "GridError" in the grid Tag. The loop
                    // then stops after the current row.
                    if (grid.ecGetHashTableValueFromControlTag<bool>("GridError"))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the copy with a message box, and the finally block still
                // restores state.
                MessageBox.Show(ex.Message
                        , MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
                GlobalVariable.UpdatingViaCode = false;
                grid.AllowAddNew = allowAddNew;
                appValidation.ClearProgessBar();
                // The final UpdateData commits the last row written, which nothing else inside the
                // loop commits.
                grid.UpdateData();
            }
        }
    }
}
