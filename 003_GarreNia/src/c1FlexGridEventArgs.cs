/*
 * Configures a set of C1FlexGrid controls from a DataSet of settings tables, all while the object
 * is being constructed. For each grid, Setup finds the GeneralSettings row whose DatasetTableName
 * equals the grid's Name and takes its TableGUID. It then narrows each settings table's
 * DefaultView to that GUID and passes the filtered view to the matching Set method. Those methods
 * change grid and column properties directly, attach DataMaps, or store values in hashtables held
 * in the grid's and columns' Tags through the ec helper methods. The DataSet's DefaultViews are
 * shared state: their RowFilters are rewritten for each grid and keep the last grid's values
 * afterwards.
 */
using System;
using System.Data;
using System.Collections;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Reflection;

namespace GarreNia
{
    class c1FlexGridEventArgs
    {
        /// <summary>
        /// Raw value cast to MessageBoxOptions and passed as the options argument of both
        /// MessageBox.Show calls in this class.
        /// </summary>
        private const MessageBoxOptions TopMostOption = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Grids to configure; each one is matched to its settings by its Name, not by its position
        /// in the array.
        /// </summary>
        private C1FlexGrid[] m_FlexGridList;
        private string[] m_TableGUIDs;

        /// <summary>
        /// All configuration happens here, because Setup runs before the constructor returns.
        /// dsGridSchema must contain every table that Setup names: Tables[name] returns null for a
        /// missing table, and the following DefaultView access then throws NullReferenceException.
        /// </summary>
        public c1FlexGridEventArgs(C1FlexGrid[] gridArray, string[] tableGUIDs, DataSet dsGridSchema)
        {
            m_FlexGridList = gridArray;
            m_TableGUIDs = tableGUIDs;
            Setup(dsGridSchema);
        }
        
        private void Setup(DataSet ds)
        {
            DataView recordView = new DataView();

            string tableGUID = string.Empty;
            // The loop bound is captured once in i, and j walks the grids in array order.
            for (int i = m_FlexGridList.Length, j = 0; j < i; j++)
            {
                // Only the first matching GeneralSettings row supplies the TableGUID. A grid whose
                // Name has no matching row gets no settings at all.
                ds.Tables["GeneralSettings"].DefaultView.RowFilter = "DatasetTableName = '" + m_FlexGridList[j].Name.Trim() + "'";
                if(ds.Tables["GeneralSettings"].DefaultView.Count > 0)
                {
                    tableGUID = ds.Tables["GeneralSettings"].DefaultView[0]["TableGUID"].ToString().Trim();

                    // Each pair of lines narrows one settings table to this grid's GUID and then
                    // applies it. The filter must be set first, because each Set method enumerates
                    // whatever its view currently shows.
                    ds.Tables["ColumnHyperlink"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnHyperlink(m_FlexGridList[j], ds.Tables["ColumnHyperlink"].DefaultView);
                    
                    // This view is still filtered by grid Name, not by GUID. If several rows share
                    // the name, each one is applied in turn, and later rows overwrite earlier
                    // values.
                    SetGeneralSettings(m_FlexGridList[j], ds.Tables["GeneralSettings"].DefaultView);
                    
                    ds.Tables["TableConstraints"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetTableConstraints(m_FlexGridList[j], ds.Tables["TableConstraints"].DefaultView);
                    
                    ds.Tables["ColumnConstraints"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnConstraints(m_FlexGridList[j], ds.Tables["ColumnConstraints"].DefaultView);
                    
                    ds.Tables["RowErrorProvider"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetRowErrorProvider(m_FlexGridList[j], ds.Tables["RowErrorProvider"].DefaultView);
                    
                    ds.Tables["ColumnErrorProvider"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnErrorProvider(m_FlexGridList[j], ds.Tables["ColumnErrorProvider"].DefaultView);

                    ds.Tables["TableRowFilter"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetTableRowFilter(m_FlexGridList[j], ds.Tables["TableRowFilter"].DefaultView);

                    ds.Tables["ColumnPad"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnPad(m_FlexGridList[j], ds.Tables["ColumnPad"].DefaultView);

                    ds.Tables["ColumnDefaultValue"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnDefaultValue(m_FlexGridList[j], ds.Tables["ColumnDefaultValue"].DefaultView);

                    ds.Tables["ColumnCustomFormula"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetColumnCustomFormula(m_FlexGridList[j], ds.Tables["ColumnCustomFormula"].DefaultView);

                    ds.Tables["ValueItem"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetValueItem(m_FlexGridList[j], ds.Tables["ValueItem"].DefaultView);

                    ds.Tables["DropDown"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetDropDown(m_FlexGridList[j], ds.Tables["DropDown"].DefaultView);
                    
                    ds.Tables["LookupViewer"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetLookupViewer(m_FlexGridList[j], ds.Tables["LookupViewer"].DefaultView);

                    ds.Tables["FormulaColumn"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    
                    ds.Tables["ColumnFormat"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    // Runs after SetGeneralSettings. When any AutoIncrement column is found, the
                    // AutoIncrementedColumn value stored here is written after the one that came
                    // from AutoIncrementColumnName.
                    SetColumnFormat(m_FlexGridList[j], ds.Tables["ColumnFormat"].DefaultView);

                    ds.Tables["GridStyle"].DefaultView.RowFilter = "TableGUID = '" + tableGUID + "'";
                    SetGridStyle(m_FlexGridList[j], ds.Tables["GridStyle"].DefaultView);
                }
            }
        }

        /// <summary>
        /// Turns each settings row into grid permissions and key metadata. The order matters:
        /// AllowAddNew is settled before the key-locking checks below read it. AllowEditing is only
        /// ever switched on here, so those checks otherwise see whatever the grid already had.
        /// </summary>
        private void SetGeneralSettings(C1FlexGrid grid, DataView dv)
        {
            string primaryKey = string.Empty;
            string[] additionalKey = null;
            foreach (DataRowView row in dv)
            {
                if (ecExtender.ecToBool(row["AcceptChangesAtOnce"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AcceptChangesAtOnce", true);
                        
                // A missing AllowAddNew value counts as allowed. Only a value that ecToBool reads
                // as false turns adding off, and that refusal is also recorded in the Tag.
                if (row["AllowAddNew"] == null || row["AllowAddNew"] == DBNull.Value || ecExtender.ecToBool(row["AllowAddNew"].ToString()))
                    grid.AllowAddNew = true;
                else
                {
                    grid.AllowAddNew = false;
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AllowAddNew", false);
                }
                if (ecExtender.ecToBool(row["AllowUpdate"].ToString()))
                {
                    grid.AllowEditing = true;
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AllowUpdate", true);
                }
                if (ecExtender.ecToBool(row["AllowOldRowDelete"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AllowOldRowDelete", true);
                if(row["PrimaryKey"].ToString().Trim().Length > 0)
                {
                    primaryKey = row["PrimaryKey"].ToString().Trim();
                    ecExtender.ecSetHashTableValueToControlTag(grid, "PrimaryKey", primaryKey);

                    // For any DocModeID other than N or V, the primary key is recorded as the
                    // column to auto-decrement. If the grid also allows both adding and editing,
                    // that column is made read-only. For example, DocModeID E with add and edit
                    // allowed locks the key column.
                    if (row["DocModeID"].ToString() != "N" && row["DocModeID"].ToString() != "V")
                    {
                        ecExtender.ecSetHashTableValueToControlTag(grid, "AutoDecrementedColumn", row["PrimaryKey"].ToString().Trim());
                        if (grid.AllowAddNew && grid.AllowEditing)
                            grid.Cols[primaryKey].AllowEditing = false;
                    }
                }
                if (row["AdditionalKey"].ToString().Trim().Length > 0)
                {
                    // The comma list is split into separate column names, e.g. "Code,Branch" into
                    // two names, and stored. All of them are locked together when the grid allows
                    // adding and editing, DocModeID is not N, and AlloweditingPrimaryKey is false.
                    additionalKey = ecExtender.ecToStringArray(row["AdditionalKey"].ToString().Trim(), ',', true, true);
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AdditionalKeys", additionalKey);

                    if (grid.AllowAddNew && grid.AllowEditing)
                        if (row["DocModeID"].ToString() != "N")
                            if (!ecExtender.ecToBool(row["AlloweditingPrimaryKey"].ToString()))
                                grid.ecLockColumn(additionalKey);
                }
                // Stored for every row, even when the value is false, under the key name
                // AlloweditingPrimaryKeys.
                ecExtender.ecSetHashTableValueToControlTag(grid, "AlloweditingPrimaryKeys", ecExtender.ecToBool(row["AlloweditingPrimaryKey"].ToString()));

                if (row["AutoIncrementColumnName"].ToString().Trim().Length > 0)
                {
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AutoIncrementedColumn",
                                                              ecExtender.ecToStringArray(row["AutoIncrementColumnName"].ToString()));
                }

                // Written after the primary-key case above under the same Tag key, so an explicit
                // AutoDecrementColumnName is the last value written.
                if (row["AutoDecrementColumnName"].ToString().Trim().Length > 0)
                    ecExtender.ecSetHashTableValueToControlTag(grid, "AutoDecrementedColumn", row["AutoDecrementColumnName"].ToString().Trim());
                
                // The cast requires the column to hold a bool; any other non-null value type
                // throws InvalidCastException.
                if (row["WithRelations"] != null && row["WithRelations"] != DBNull.Value)
                    ecExtender.ecSetHashTableValueToControlTag(grid, "WithRelations", (bool)row["WithRelations"]);
            }
        }
        
        private void SetTableConstraints(C1FlexGrid grid, DataView dv)
        {
        }

        private void SetColumnConstraints(C1FlexGrid grid, DataView dv)
        {
        }

        private void SetRowErrorProvider(C1FlexGrid grid, DataView dv)
        {
        }

        private void SetColumnErrorProvider(C1FlexGrid grid, DataView dv)
        {
        }
        
        private void SetTableRowFilter(C1FlexGrid grid, DataView dv)
        {

        }

        /// <summary>
        /// Collects padding and affix rules for each column. Each pad rule is appended as a pair of
        /// pad character and DefinedLength, so a column can gather several rules across rows. For
        /// example, PrePadChr 0 with DefinedLength 6 stores {"0","6"}.
        /// </summary>
        private void SetColumnPad(C1FlexGrid grid, DataView dv)
        {
            string columnName = string.Empty;
            string definedLen = string.Empty;

            foreach (DataRowView row in dv)
            {
                if(row["ColumnName"] != null && row["ColumnName"].ToString().Trim().Length > 0)
                {
                    columnName = row["ColumnName"].ToString();
                    definedLen = row["DefinedLength"].ToString();
                    if (row["PrePadChr"] != null && row["PrePadChr"].ToString().Trim().Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(columnName, "PrePadChr", new string[] { row["PrePadChr"].ToString().Trim(), definedLen });
                    if (row["PostPadChr"] != null && row["PostPadChr"].ToString().Trim().Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(columnName, "PostPadChr", new string[] { row["PostPadChr"].ToString().Trim(), definedLen });
                    if (row["Prefix"] != null && row["Prefix"].ToString().Trim().Length > 0)
                        grid.ecAddHashTableObjectValueToColumnTag(columnName, "Prefix", row["Prefix"].ToString().Trim());
                    if (row["Suffix"] != null && row["Suffix"].ToString().Trim().Length > 0)
                        grid.ecAddHashTableObjectValueToColumnTag(columnName, "Suffix", row["Suffix"].ToString().Trim());
                }
            }
        }

        private void SetColumnDefaultValue(C1FlexGrid grid, DataView dv)
        {
            string colName, defVal, defValExp, fixedValExp;
            foreach (DataRowView row in dv)
            {
                // Reset for every row so that a blank field never inherits the previous row's
                // value.
                colName = string.Empty;
                defVal = string.Empty;
                defValExp = string.Empty;
                fixedValExp = string.Empty;

                if (row["ColumnName"] != null)
                    colName = row["ColumnName"].ToString().Trim();
                if (row["DefaultValue"] != null)
                    defVal = row["DefaultValue"].ToString().Trim();
                if (row["DefaultValueExp"] != null)
                    defValExp = row["DefaultValueExp"].ToString().Trim();
                if (row["FixedValueExp"] != null)
                    fixedValExp = row["FixedValueExp"].ToString().Trim();

                if (colName != null && colName.Length > 0)
                {
                    // Fixed-value and default expressions go to separate grid-level lists of
                    // {column, expression} pairs. The two checks are independent, so one row may
                    // add to both lists.
                    if (fixedValExp != null && fixedValExp.Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ColumnFixedValue",
                                                                              new string[] { colName, fixedValExp });
                    if (defValExp != null && defValExp.Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ColumnDefaultValue", 
                                                                              new string[] { colName, defValExp });
                    else
                    {
                        // With no expression, the literal DefaultValue, after global variables are
                        // replaced, becomes the DataColumn default in the bound table, even when
                        // it is empty. Any failure, such as an unknown column or a value that does
                        // not convert to the column's type, is ignored, and the loop continues.
                        try
                        {
                            grid.ecGetDatasource<DataTable>().Columns[colName].DefaultValue =
                            ecExtender.ecReplaceGlobalVariables(defVal);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void SetColumnCustomFormula(C1FlexGrid grid, DataView dv)
        {
        }

        /// <summary>
        /// Builds a fixed value-to-text map for each column from comma lists in the settings row.
        /// When DisplayValues is blank, each actual value is displayed as itself.
        /// </summary>
        private void SetValueItem(C1FlexGrid grid, DataView dv)
        {
            string columnName;

            foreach (DataRowView row in dv)
            {
                columnName = row["ColumnName"].ToString().Trim();
                        
                if (columnName.Trim().Length > 0)
                {
                    // The comma lists are split with the same options as other lists here. Display
                    // and actual values pair up by position, e.g. "Yes,No" over "1,0" shows 1
                    // as "Yes".
                    string[] actualValues = null, displayValues = null;
                    if (row["ActualValues"] != null)
                        actualValues = ecExtender.ecToStringArray(row["ActualValues"].ToString(), ',', true, true);
                    if (row["DisplayValues"] != null && row["DisplayValues"].ToString().Trim().Length > 0)
                        displayValues = ecExtender.ecToStringArray(row["DisplayValues"].ToString(), ',', true, true);
                    else
                        displayValues = actualValues;

                    Hashtable hTable = new Hashtable();
                    // Both lists must be the same length, and actual values must be unique.
                    // Hashtable.Add throws on a duplicate key, and a shorter display list throws
                    // IndexOutOfRange.
                    for (int i = 0; i < actualValues.Length; i++)
                        hTable.Add(actualValues[i], displayValues[i]);
                        
                    // Assigning the hashtable as DataMap makes the grid show the mapped text in
                    // place of each stored value.
                    grid.Cols[columnName].DataMap = hTable;
                }
            }
        }

        /// <summary>
        /// Runs each row's SelectText as a query and converts the result into the column's DataMap.
        /// Rows lacking ColumnName or SelectText are skipped. Errors are reported per row in a
        /// message box captioned with this method's name, and the loop moves on to the next row.
        /// </summary>
        private void SetDropDown(C1FlexGrid grid, DataView dv)
        {
            DataTable tbl;
            string columnName;
            foreach (DataRowView row in dv)
            {
                try
                {
                    columnName = string.Empty;

                    if (row["ColumnName"].ToString().Trim().Length > 0 && row["SelectText"].ToString().Trim().Length > 0)
                    {
                        columnName = row["ColumnName"].ToString().Trim();
                        tbl = DataSetFactory.ExecuteQuery<DataTable>(row["SelectText"].ToString(), null);
                        grid.Cols[columnName].DataMap = DatasetExtender.ecToHashTable(tbl);
                    }

                }
                catch (Exception ex) { MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                                                        MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption);
                }
            }
        }

        /// <summary>
        /// Attaches a lookup viewer to each configured column. Nothing here is caught, so a failing
        /// query, or a DBNull in RetrieveAllRecords or AllowMultipleSelection when cast to bool,
        /// propagates out of Setup and leaves the remaining grids unconfigured.
        /// </summary>
        private void SetLookupViewer(C1FlexGrid grid, DataView dv)
        {
            string tblName, columnName, selectQuery, groupWhereClause;
            string filterExpr;

            foreach (DataRowView row in dv)
            {
                if (row["ColumnName"].ToString().Trim().Length > 0 && row["SelectText"].ToString().Trim().Length > 0)
                {
                    columnName = row["ColumnName"].ToString().Trim();
                    tblName = row["DatasetTableName"].ToString().Trim();
                    selectQuery = row["SelectText"].ToString().Trim();
                    // Global variables are replaced in the query text before it is run.
                    selectQuery = ecExtender.ecReplaceGlobalVariables(selectQuery);
                    groupWhereClause = row["GroupWhereClause"].ToString().Trim();

                    // The viewer is identified by user, table GUID and column; for example, user
                    // u1, GUID g7 and column Code give "u1-g7-Code".
                    LookupViewer lViewer = new LookupViewer(GlobalVariable.UserId.Trim() + "-" + row["TableGUID"].ToString().Trim() + "-" + columnName.Trim());
                    
                    // The two calls differ only in the condition passed: 1=1 is true for every row
                    // and 1=0 is true for none.
                    if ((bool)row["RetrieveAllRecords"])
                        lViewer.DataSource = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, columnName, selectQuery,
                                                                                "", "1=1", groupWhereClause);
                    else
                        lViewer.DataSource = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, columnName, selectQuery,
                                                                                "", "1=0", groupWhereClause);
                    string[] sourceColumns = null, targetColumns = null;

                    // Without configured SourceColumns, every column of the loaded table is
                    // mapped. TargetColumns stays null when blank and is passed to MapColumns as
                    // null.
                    if (row["SourceColumns"] != null && row["SourceColumns"].ToString().Length > 0)
                        sourceColumns = ecExtender.ecToStringArray(row["SourceColumns"].ToString().Trim(), ',', true, true);
                    else
                        sourceColumns = lViewer.DataSource.ecGetColumnNames(true);
                    if (row["TargetColumns"] != null && row["TargetColumns"].ToString().Trim().Length > 0)
                        targetColumns = ecExtender.ecToStringArray(row["TargetColumns"].ToString().Trim(), ',', true, true);

                    lViewer.MapColumns(sourceColumns, targetColumns);
                    lViewer.AllowMultipleSelection = (bool)row["AllowMultipleSelection"];

                    // The column becomes a button column. The optional filter expression, the
                    // viewer itself and the ValidateEntry flag are then stored in the column's
                    // Tag.
                    grid.ecButtonColumn(columnName);

                        filterExpr = row["FilterExpression"].ToString();
                        if (filterExpr.Trim().Length > 0)
                            grid.ecAddHashTableObjectValueToColumnTag(columnName, "LookupFilter", filterExpr);

                    grid.ecAddHashTableObjectValueToColumnTag(columnName, "LookupViewer", lViewer);
                    grid.ecAddHashTableObjectValueToColumnTag(columnName, "LookupViewerValidateEntry", 
                                                              ecExtender.ecToBool(row["ValidateEntry"].ToString()));
                }
            }
        }

        /// <summary>
        /// Applies per-column display and behavior settings. Each row has its own try, so a failing
        /// row is reported and skipped without stopping the rest.
        /// </summary>
        private void SetColumnFormat(C1FlexGrid grid, DataView dv)
        {
            string[] autoIncrementColumns = null;
            string colName = null;
            int failureCount = 0;

            foreach (DataRowView row in dv)
            {
                try
                {
                    colName = row["ColumnName"].ToString().Trim();

                    if (row["CellMergeEnum"] != null && row["CellMergeEnum"].ToString().Length > 0)
                    {
                        // The one-letter codes F and R must match exactly, while the full words
                        // match in any case. The merge mode is grid-wide, so the last merging row
                        // decides it, while each such column is marked mergeable.
                        if (row["CellMergeEnum"].ToString() == "F" || row["CellMergeEnum"].ToString().ToLower() == "free")
                        {
                            grid.AllowMerging = AllowMergingEnum.Free;
                            grid.Cols[colName].AllowMerging = true;
                        }
                        else if (row["CellMergeEnum"].ToString() == "R" || row["CellMergeEnum"].ToString().ToLower() == "restricted")
                        {
                            grid.AllowMerging = AllowMergingEnum.RestrictAll;
                            grid.Cols[colName].AllowMerging = true;
                        }
                    }

                    if (ecExtender.ecToBool(row["Lock"].ToString()))
                        grid.ecLockColumn(colName);

                    grid.ecLockColumn("audittrailcolumns");

                    if (ecExtender.ecToBool(row["Hide"].ToString()))
                        grid.ecHideColumn(colName);

                    if (ecExtender.ecToBool(row["Required"].ToString()))
                        grid.ecSetHashTableValueToControlColumnTag(colName, "Required", true);
                    
                    if (ecExtender.ecToBool(row["Encrypted"].ToString()))
                        grid.ecSetHashTableValueToControlColumnTag(colName, "Encrypted", true);

                    if (row["RoundOff"] != null && row["RoundOff"].ToString().Trim().Length > 0)
                        grid.ecSetHashTableValueToControlColumnTag(colName, "RoundOff", row["RoundOff"].ToString());
                    if (row["RemoveSpecialChar"] != null && row["RemoveSpecialChar"].ToString().Trim().Length > 0)
                        grid.ecSetHashTableValueToControlColumnTag(colName, "RemoveSpecialChar", row["RemoveSpecialChar"].ToString());

                    // NumberFormatEnum is applied as a number format here. For Edit Mask rows it
                    // is also reused below as the mask text.
                    if (row["NumberFormatEnum"] != null && row["NumberFormatEnum"].ToString().Trim().Length > 0)
                        grid.ecNumberColumnFormat(colName, row["NumberFormatEnum"].ToString().Trim());

                    // ColumnFormatEnum values that match none of these cases add no special
                    // format.
                    switch (row["ColumnFormatEnum"].ToString().Trim())
                    {
                        case "OpenFileDialog":
                            grid.ecFileDialogColumnFormat(colName);
                            break;
                        case "FontDialog":
                            grid.ecFontDialogColumnFormat(colName);
                            break;
                        case "ColorDialog":
                            grid.ecColorDialogColumnFormat(colName);
                            break;
                        case "Edit Mask":
                            grid.Cols[colName].EditMask = row["NumberFormatEnum"].ToString().Trim();
                            break;
                        case "AutoIncrement":
                            // AutoIncrement columns are only collected here; they are stored in a
                            // single write after the loop.
                            autoIncrementColumns = ecExtender.ecAppendStringArray(autoIncrementColumns, new string[] { colName });
                            break;
                        case "PasswordChr":
                            grid.ecAddHashTableObjectValueToColumnTag(colName, "PasswordChr", "*");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The count is checked before it grows, so only the first two failures show a
                    // message. With three bad rows, rows one and two are reported and the third
                    // stays silent. colName names the failing row's column unless reading
                    // ColumnName itself threw.
                    if (failureCount <= 1)
                        MessageBox.Show(colName + " " + ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                                                           MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption);
                    failureCount++;
                }
            }
            // Skipped when no row asked for auto-increment, which leaves any value from
            // SetGeneralSettings in place.
            if (autoIncrementColumns != null && autoIncrementColumns.Length > 0)
            {
                ecExtender.ecSetHashTableValueToControlTag(grid, "AutoIncrementedColumn", autoIncrementColumns);
            }
        }
        
        private void AddUnboundColumns(C1FlexGrid grid, DataView dv)
        {
            string colName = null;
            foreach (DataRowView row in dv)
            {
                colName = string.Empty;
                if (row["FormulaColumnName"] != null && row["FormulaColumnName"].ToString().Trim().Length > 0)
                {
                    colName = row["FormulaColumnName"].ToString().Trim();
                    if (grid.ecGetColumnIndex(colName) < 0)
                        grid.ecAddUnboundColumn(colName, ecExtender.ecToNumber<int>(row["UnboundColumnIndex"].ToString()));
                }
            }
        }

        private void SetColumnHyperlink(C1FlexGrid grid, DataView dv)
        {
        }

        private void SetGridStyle(C1FlexGrid grid, DataView dv)
        {
        }
    }
}
