/*
 * Extension methods over ADO.NET DataSet, DataTable, DataView and DataRow. They add formula
 * columns and relations read from the ec_TableCollection, ec_ColumnFormula and ec_TableRelation
 * data, merge imported rows while filling generated keys and audit columns, and read single values
 * or totals through a dotted path syntax. They also reshape tables by grouping, transposing and
 * building schema tables, and write tables to Excel workbooks or HTML. State shared between
 * methods lives in each table's DefaultView, whose RowFilter and Sort several readers change and
 * then restore, and in ExtendedProperties keys such as "Relations", "CommandText",
 * "ParentTableName" and "CreateConstraints". The ecGetValue family parses a dotted name and hands
 * off to the ecGetColumnValue overloads, which use ecGetColumnTotal for sums; the import merges
 * run ecSetPrimaryKeyAndAuditTrailValues on every row they build before merging.
 */
using OfficeOpenXml;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Static holder with no fields of its own. All state these methods touch belongs to the
    /// objects passed in or to GlobalVariable, so calls on different tables don't affect each
    /// other.
    /// </summary>
    public static class DatasetExtender
    {
        /// <summary>
        /// Fetches the formula column definitions for the group and table GUID into a
        /// DataSetFactory table named "Table1". For each row with a non-blank FormulaColumnName and
        /// Expression whose DatasetTableName names a table in ds, it hands the definition to
        /// ecFunction.AddDataColumn. Unlike ecAddFormulaColumn, it does not first look for an
        /// existing column of that name.
        /// </summary>
        public static void ecAddDataColumn(this DataSet ds, string grouptId, string tableGUId)
        {
            DataSetFactory dT = new DataSetFactory();
            dT.AddDataTable(SelectCommand.ec_TableCollection.FormulaColumnSelectText(new string[] { grouptId, tableGUId }), "Table1", GlobalVariable.AppConnString);
            // An empty result adds nothing; the foreach alone would behave the same way.
            if (dT.DataTable("Table1").Rows.Count > 0)
            {
                foreach (DataRow dr in dT.DataTable("Table1").Rows)
                {
                    if (dr["FormulaColumnName"].ToString().Trim().Length > 0 && dr["Expression"].ToString().Trim().Length > 0)
                    {
                        // The DataTableCollection string indexer returns null for an unknown name,
                        // so a definition naming a table that is not in ds is skipped without
                        // error. The table name is trimmed, but the column name, type and
                        // expression are passed as read.
                        if (ds.Tables[dr["DatasetTableName"].ToString().Trim()] != null)
                            ecFunction.AddDataColumn(ds, dr["DatasetTableName"].ToString().Trim(), dr["FormulaColumnName"].ToString(), dr["ColumnType"].ToString(), dr["Expression"].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Builds DataRelations between tables of the dataset from relation definitions. The
        /// definitions come from dt, or are queried from ec_TableRelation for groupID in OrdinalNo
        /// order when dt is null. It also records master/detail binding keys in the dataset's
        /// "Relations" Hashtable. Any exception shows its message and returns false; relations
        /// added before the failing row stay in place, and later rows are not processed.
        /// </summary>
        public static bool ecSetRelations(this DataSet dataSetObject, string groupID, DataTable dt = null)
        {
            try
            {
                string[] parentCol;
                string[] childCol;
                string parentTable, childTable, masterKey;
                string relName;
                bool cCreateConstraint;
                Hashtable htMasterDetailKeys;
                int arraySize;

                if (dt == null)
                {
                    // Single quotes in groupID are doubled, so the value stays inside its SQL
                    // literal. GlobalVariable.StatusNotCancelled is appended as raw SQL text.
                    string sqlstr = "SELECT groupID, DataMemberBindingName, RelationName, \r\n" +
                                         "                                         ParentTagName, ParentDataColumnName,\r\n" +
                                         "                                         ChildTagName, ChildDataColumnName, CreateConstraints \r\n" +
                                         "                                  FROM ec_TableRelation WHERE groupID='" + groupID.Trim().Replace("'", "''") + "' and " + GlobalVariable.StatusNotCancelled + " order by OrdinalNo ";

                    dt = DataSetFactory.ExecuteQuery<DataTable>("Table1", sqlstr, GlobalVariable.AppConnString);
                }

                // The existing Hashtable is reused, so repeated calls for different groups add to
                // one shared map instead of replacing it.
                if (dataSetObject.ExtendedProperties.Contains("Relations"))
                    htMasterDetailKeys = (Hashtable)dataSetObject.ExtendedProperties["Relations"];
                else
                    htMasterDetailKeys = new Hashtable();

                arraySize = dt.Rows.Count;

                for (int cnt = 0; cnt < arraySize; cnt++)
                {
                    relName = dt.Rows[cnt]["RelationName"].ToString().Trim();
                    parentTable = dt.Rows[cnt]["ParentTagName"].ToString().Trim();
                    childTable = dt.Rows[cnt]["ChildTagName"].ToString().Trim();
                    // The comma-separated parent column list becomes an array. Its entries are
                    // matched position by position with the child list.
                    parentCol = ecExtender.ecToStringArray(dt.Rows[cnt]["ParentDataColumnName"].ToString().Trim(), ',', true, true);
                    // A blank child list falls back to the parent names, so keys with the same
                    // name on both sides need to be listed only once. For example,
                    // ParentDataColumnName "CoID,DocNo" with a blank child list relates CoID to
                    // CoID and DocNo to DocNo.
                    if (dt.Rows[cnt]["ChildDataColumnName"] == null || dt.Rows[cnt]["ChildDataColumnName"].ToString().Trim().Length == 0)
                        childCol = ecExtender.ecToStringArray(dt.Rows[cnt]["ParentDataColumnName"].ToString().Trim(), ',', true, true);
                    else
                        childCol = ecExtender.ecToStringArray(dt.Rows[cnt]["ChildDataColumnName"].ToString().Trim(), ',', true, true);
                    masterKey = dt.Rows[cnt]["DataMemberBindingName"].ToString().Trim();
                    // A DBNull CreateConstraints value can't be unboxed to bool. The resulting
                    // InvalidCastException lands in the catch, so the call returns false.
                    cCreateConstraint = (bool)dt.Rows[cnt]["CreateConstraints"];

                    // Rows lacking either the binding name or the parent table are ignored
                    // completely: no relation is made and no key is recorded.
                    if (masterKey.Length > 0 && parentTable.Length > 0)
                    {
                        // A relation name plus a child table means a real parent/child link.
                        // Without them, the row only records the parent's binding name, in the
                        // else branch.
                        if (relName.Length > 0 && childTable.Length > 0)
                        {
                            // When the column counts differ, no relation is built, but the child's
                            // entries are still written to the Hashtable below.
                            if (parentCol.Length == childCol.Length)
                            {
                                DataColumn[] dc = new DataColumn[parentCol.Length];
                                DataColumn[] dd = new DataColumn[childCol.Length];

                                for (int cnt2 = 0; cnt2 < parentCol.Length; cnt2++)
                                {
                                    // A missing column yields null here and makes Relations.Add
                                    // throw. A missing table throws NullReferenceException at
                                    // once. Both end in the catch.
                                    dc[cnt2] = dataSetObject.Tables[parentTable].Columns[parentCol[cnt2]];
                                    dd[cnt2] = dataSetObject.Tables[childTable].Columns[childCol[cnt2]];
                                }
                                // A relation name that already exists in the dataset throws, so
                                // calling this twice for the same group stops at its first
                                // relation.
                                dataSetObject.Relations.Add(relName, dc, dd, cCreateConstraint);
                                // The flag is kept on the relation so that the params overload of
                                // ecSetRelations can rebuild it in another dataset with the same
                                // constraint choice.
                                dataSetObject.Relations[relName].ExtendedProperties.Add("CreateConstraints", cCreateConstraint);
                                // PropertyCollection.Add throws on an existing key, so the old
                                // parent name is removed first. The most recent relation for a
                                // child decides ParentTableName, while DataMemberBindingName keeps
                                // its first value.
                                if (dataSetObject.Tables[childTable].ExtendedProperties.Contains("ParentTableName")) dataSetObject.Tables[childTable].ExtendedProperties.Remove("ParentTableName");
                                dataSetObject.Tables[childTable].ExtendedProperties.Add("ParentTableName", parentTable);
                                if (!dataSetObject.Tables[childTable].ExtendedProperties.Contains("DataMemberBindingName"))
                                    dataSetObject.Tables[childTable].ExtendedProperties.Add("DataMemberBindingName", masterKey);
                            }

                            // Two keys are kept per child. For child "Detail" with parent "Header"
                            // and binding "Hdr", the map gets "Detail" → "Hdr" and
                            // "DetailParentTable" → "Header"; a later row for the same child
                            // overwrites both.
                            if (htMasterDetailKeys.Contains(childTable))
                            {
                                htMasterDetailKeys[childTable] = masterKey;
                                htMasterDetailKeys[childTable + "ParentTable"] = parentTable;
                            }
                            else
                            {
                                htMasterDetailKeys.Add(childTable, masterKey);
                                htMasterDetailKeys[childTable + "ParentTable"] = parentTable;
                            }
                        }
                        else
                        {
                            // Parent-only rows map the parent table name to its binding name. A
                            // later row for the same table overwrites it.
                            if (htMasterDetailKeys.Contains(parentTable))
                                htMasterDetailKeys[parentTable] = masterKey;
                            else htMasterDetailKeys.Add(parentTable, masterKey);
                        }
                    }
                }
                // The assignment is needed when the Hashtable was newly created; for a reused one
                // it stores the same object again.
                dataSetObject.ExtendedProperties["Relations"] = htMasterDetailKeys;
            }
            catch (Exception ex)
            {
                // The caller sees only false; the exception text goes to a message box.
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each ArrayList item must be a string[] of table name, column name and expression, in
        /// that order. The expression replaces the column's Expression, so the column then becomes
        /// computed and read-only. An item of another type throws InvalidCastException, and an
        /// unknown table throws NullReferenceException.
        /// </summary>
        public static void ecSetColumnFormula(this DataSet datasetObject, ArrayList arrayFormula)
        {
            for (int cnt = 0; cnt < arrayFormula.Count; cnt++)
                datasetObject.Tables[((string[])arrayFormula[cnt])[0]].Columns[((string[])arrayFormula[cnt])[1]].Expression = ((string[])arrayFormula[cnt])[2];
        }
        /// <summary>
        /// Re-creates the given relations in this dataset by looking up tables and columns by name.
        /// Relations taken with ecGetRelations from another copy of the dataset can therefore be
        /// rebuilt against this copy's own objects. A relation without a "CreateConstraints"
        /// property is added with constraints.
        /// </summary>
        public static void ecSetRelations(this DataSet datasetObject, params DataRelation[] relCollections)
        {
            DataColumn[] parentCol, childCol;

            for (int cnt = 0; cnt < relCollections.Length; cnt++)
            {
                parentCol = new DataColumn[relCollections[cnt].ParentColumns.Length];
                childCol = new DataColumn[relCollections[cnt].ChildColumns.Length];
                // The loop is bounded by the parent column count and indexes the child columns
                // with the same position, as DataRelation itself requires equal counts.
                for (int cnt2 = 0; cnt2 < parentCol.Length; cnt2++)
                {
                    parentCol[cnt2] = datasetObject.Tables[relCollections[cnt].ParentTable.TableName].Columns[relCollections[cnt].ParentColumns[cnt2].ColumnName];
                    childCol[cnt2] = datasetObject.Tables[relCollections[cnt].ChildTable.TableName].Columns[relCollections[cnt].ChildColumns[cnt2].ColumnName];
                }

                if (relCollections[cnt].ExtendedProperties.Contains("CreateConstraints"))
                {
                    bool cCreateConstraint = (bool)relCollections[cnt].ExtendedProperties["CreateConstraints"];
                    // The flag is copied onto the new relation so a further copy made through this
                    // method keeps it.
                    datasetObject.Relations.Add(relCollections[cnt].RelationName, parentCol, childCol, cCreateConstraint);
                    datasetObject.Relations[relCollections[cnt].RelationName].ExtendedProperties.Add("CreateConstraints", cCreateConstraint);
                }
                else
                    datasetObject.Relations.Add(relCollections[cnt].RelationName, parentCol, childCol, true);
            }
        }
        /// <summary>
        /// Copies each given row into the table by column name: the target's column list drives the
        /// copy, and each value is read from the source row under the same name. A source row
        /// lacking a target column throws ArgumentException after the blank row has been added.
        /// </summary>
        public static void ecAddDataRow(this DataTable dataObject, params DataRow[] dataRows)
        {
            foreach (DataRow dr in dataRows)
            {
                // The row is added before it is filled, so the table must accept a row holding
                // only default values, for example no non-null column without a default.
                dataObject.Rows.Add(dataObject.NewRow());
                for (int cnt = 0; cnt < dataObject.Columns.Count; cnt++)
                    dataObject.Rows[dataObject.Rows.Count - 1][cnt] = dr[dataObject.Columns[cnt].ColumnName];
            }
        }
        /// <summary>
        /// Pairs names and values by position. Extra names keep their defaults and extra values are
        /// ignored: names {A, B, C} with values {"1", "2"} set A to 1 and B to 2 and leave C at its
        /// default. If either array is empty, no row is added.
        /// </summary>
        public static void ecAddDataRow(this DataTable dataObject, string[] columnNames, params string[] columnValues)
        {
            if (columnNames.Length == 0 || columnValues.Length == 0) return;
            DataRow newRow = dataObject.NewRow();
            for (int cnt = 0; cnt < columnNames.Length; cnt++)
            {
                if (columnValues.Length > cnt)
                    newRow[columnNames[cnt]] = columnValues[cnt];
            }
            dataObject.Rows.Add(newRow);
        }
        public static DataTable ecCopyDataRow(this DataTable dataSource, string filterExp, string sortExp, DataViewRowState rowState = DataViewRowState.CurrentRows)
        {
            DataTable newTable;
            // The view applies the filter, sort and row-state filter, and ToTable copies the
            // visible rows into a new table in sorted order. The source table and its DefaultView
            // are left as they were. The default CurrentRows state leaves out deleted rows.
            DataView dv = new DataView(dataSource, filterExp, sortExp, rowState);
            newTable = dv.ToTable();
            return newTable;
        }
        /// <summary>
        /// Appends every row of dataToMerge. sourceColumns names target columns, matched
        /// case-insensitively, and dataSetColumns at the same position names the column read from
        /// the merged row. For example, sourceColumns {"Code"} with dataSetColumns {"ItemCode"}
        /// fills target Code from ItemCode. Target columns not listed keep their defaults.
        /// </summary>
        public static void ecMergeDataRow(this DataTable dataTarget, DataTable dataToMerge, string[] sourceColumns, string[] dataSetColumns)
        {
            DataRow rowToAdd;

            foreach (DataRow dr in dataToMerge.Rows)
            {
                rowToAdd = dataTarget.NewRow();
                for (int cnt1 = 0; cnt1 < dataTarget.Columns.Count; cnt1++)
                {
                    for (int cnt2 = 0; cnt2 < sourceColumns.Length; cnt2++)
                    {
                        // The first matching entry wins because of the break, so a column listed
                        // twice takes its value from the earlier pair.
                        if (dataTarget.Columns[cnt1].ColumnName.ToLower() == sourceColumns[cnt2].ToLower())
                        {
                            rowToAdd[cnt1] = dr[dataSetColumns[cnt2]];
                            break;
                        }
                    }
                }
                dataTarget.Rows.Add(rowToAdd);
            }
        }

        /// <summary>
        /// Upserts by key: each merged row becomes a key filter, and ecSetRowColumnValuesManually
        /// updates the first target row matching it, or adds a row when addNotFoundRecord is true.
        /// The target's DefaultView.RowFilter is left at the last row's filter.
        /// </summary>
        public static void ecMergeDataRow(this DataTable dataTarget, DataTable dataToMerge, string[] primaryKeys, string[] sourceColumns, string[] targetColumns, bool addNotFoundRecord)
        {
            if (primaryKeys.Length == 0) return;

            string[] priKeyVals = new string[primaryKeys.Length];
            string[] sourceColVals;
            string filterCondition = string.Empty;

            // With no column lists given, every merged column whose name or caption exists in the
            // target is used under the same name on both sides.
            if (sourceColumns == null || sourceColumns.Length == 0)
            {
                sourceColumns = new string[0];
                targetColumns = new string[0];
                for (int icnt = 0; icnt < dataToMerge.Columns.Count; icnt++)
                {
                    if (ecGetColumnIndex(dataTarget, dataToMerge.Columns[icnt].ColumnName) >= 0)
                    {
                        sourceColumns = ecExtender.ecAppendStringArray(sourceColumns, new string[] { dataToMerge.Columns[icnt].ColumnName });
                        targetColumns = ecExtender.ecAppendStringArray(targetColumns, new string[] { dataToMerge.Columns[icnt].ColumnName });
                    }
                }
            }
            // The values array follows targetColumns, so caller-supplied lists must be the same
            // length, with sourceColumns at least as long.
            sourceColVals = new string[targetColumns.Length];

            filterCondition = string.Empty;
            foreach (DataRow dr in dataToMerge.Rows)
            {
                filterCondition = string.Empty;
                for (int cnt = 0; cnt < priKeyVals.Length; cnt++)
                {
                    // The key values are quoted as strings and joined with "and". For keys
                    // {"CoID", "DocNo"} and a row holding 01 and 5, the filter is "CoID = '01' and
                    // DocNo = '5'".
                    if (filterCondition.Length > 0)
                        filterCondition = filterCondition + " and " + primaryKeys[cnt] + " = '" + dr[primaryKeys[cnt]].ToString() + "'";
                    else
                        filterCondition = filterCondition + primaryKeys[cnt] + " = '" + dr[primaryKeys[cnt]].ToString() + "'";
                }
                for (int cnt = 0; cnt < sourceColVals.Length; cnt++)
                    sourceColVals[cnt] = dr[sourceColumns[cnt]].ToString();

                // Passing true makes numeric target columns take the incoming value instead of
                // adding to it.
                dataTarget.ecSetRowColumnValuesManually(filterCondition, targetColumns, sourceColVals, true, addNotFoundRecord);
            }
        }

        /// <summary>
        /// Builds a copy of the incoming rows shaped like the target and counts how many of their
        /// keys already exist in the target. It fills blank key and audit columns, then merges the
        /// copy. The user is asked whether to override only when at least one key already exists.
        /// </summary>
        public static void ecMergeDataRowxxxxx(this DataTable dataTarget, DataTable dataToMerge)
        {
            int cntExisting = 0;
            DataRow rowToAdd = null;
            DataTable dtNew = ecCloneTable(dataTarget);
            DataTable dtExisting = ecCloneTable(dataTarget);
            string[] priKeys = new string[dataTarget.PrimaryKey.Length];
            object[] keys;

            for (int cnt = 0; cnt < priKeys.Length; cnt++)
            {
                priKeys[cnt] = dataTarget.PrimaryKey[cnt].ColumnName;
            }

            // DataView.Find works only on a sorted view and takes key values in sort order, so the
            // sort lists the key columns in PrimaryKey order, the same order used to fill keys.
            dataTarget.DefaultView.Sort = ecExtender.ecToString(priKeys, ",");

            keys = new object[dataTarget.PrimaryKey.Length];

            foreach (DataRow dr in dataToMerge.Rows)
            {
                int sortedRow;

                for (int cnt1 = 0; cnt1 < keys.Length; cnt1++)
                    keys[cnt1] = dr[priKeys[cnt1]];

                // Find returns the view index of the matching row, or -1 when the key is absent.
                sortedRow = dataTarget.DefaultView.Find(keys);
                if (sortedRow >= 0)
                    cntExisting++;
                // Matched and unmatched rows both go into dtNew; the match only raises
                // cntExisting. Columns are matched by exact, case-sensitive name.
                rowToAdd = dtNew.NewRow();
                for (int cnt1 = 0; cnt1 < dataTarget.Columns.Count; cnt1++)
                {
                    for (int cnt2 = 0; cnt2 < dataToMerge.Columns.Count; cnt2++)
                    {
                        if (dataTarget.Columns[cnt1].ColumnName == dataToMerge.Columns[cnt2].ColumnName)
                        {
                            if (sortedRow >= 0)
                            {
                                rowToAdd[cnt1] = dr[cnt2];
                            }
                            else
                            {
                                rowToAdd[cnt1] = dr[cnt2];
                            }
                            break;
                        }
                    }
                }
                // Only the last key column is generated when blank, through
                // ecSetPrimaryKeyAndAuditTrailValues. The other key columns must come filled from
                // the source.
                if (dataTarget.PrimaryKey != null) ecSetPrimaryKeyAndAuditTrailValues(rowToAdd, dataTarget.PrimaryKey[dataTarget.PrimaryKey.Length - 1].ColumnName);
                else ecSetPrimaryKeyAndAuditTrailValues(rowToAdd, null);

                dtNew.Rows.Add(rowToAdd);
            }

            // Yes merges with preserveChanges true, No merges with false, and Cancel merges
            // nothing.
            if (cntExisting > 0)
            {
                DialogResult result = MessageBox.Show("Overide existing records?", "Import",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                if (result == DialogResult.Yes)
                    dataTarget.Merge(dtNew, true, System.Data.MissingSchemaAction.Ignore);
                else if (result == DialogResult.No)
                    dataTarget.Merge(dtNew, false, System.Data.MissingSchemaAction.Ignore);
                // The count message follows Yes and also Cancel; after Cancel it reports rows that
                // were not merged.
                if (result != DialogResult.No)
                    MessageBox.Show("Total records affected: " + dtNew.Rows.Count, "Import",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            else
            {
                // With no existing keys, the rows are merged without asking.
                dataTarget.Merge(dtNew, true, System.Data.MissingSchemaAction.Ignore);
                MessageBox.Show("Total records affected: " + dtNew.Rows.Count, "Import",
                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Splits incoming rows into dtExisting, whose keys match a row deleted in the target, and
        /// dtNew, all others, including keys that match a live row. The user is asked once whether
        /// to override when some incoming key matches a live row. Then both tables are merged with
        /// the matching preserveChanges setting.
        /// </summary>
        public static void ecMergeDataTableRows(this DataTable dataTarget, DataTable dataToMerge)
        {
            DataRow rowToAdd = null;
            DataRow rowToUpdate = null;
            DataTable dtNew = ecCloneTable(dataTarget);
            DataTable dtExisting = ecCloneTable(dataTarget);
            int cntExisting = 0;

            // DefaultView is a single object, so dvCur is that same view. It is pointed at deleted
            // rows only long enough to take the snapshot below, then set back to current rows.
            dataTarget.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
            DataView dvCur = dataTarget.DefaultView;
            dataTarget.DefaultView.RowStateFilter = DataViewRowState.Deleted;

            // ToTable copies the rows visible while the filter is Deleted into a separate table.
            // The snapshot must be taken before the filter is restored, or it would hold live rows
            // instead.
            DataView dvOriginal = dataTarget.DefaultView.ToTable().DefaultView;

            // From here on dvCur again shows live rows and is used to detect overrides.
            dataTarget.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

            string[] priKeys = new string[dataTarget.PrimaryKey.Length];

            for (int cnt = 0; cnt < priKeys.Length; cnt++)
            {
                priKeys[cnt] = dataTarget.PrimaryKey[cnt].ColumnName;
            }
            // Both views are sorted on the key columns so Find can take key values in priKeys
            // order.
            dvOriginal.Sort = ecExtender.ecToString(priKeys, ",");
            dvCur.Sort = ecExtender.ecToString(priKeys, ",");

            // For a keyless target this array is empty, which the Find calls below rely on to skip
            // searching.
            object[] keys = new object[dataTarget.PrimaryKey.Length];

            foreach (DataRow dr in dataToMerge.Rows)
            {
                int sortedRow;

                for (int cnt1 = 0; cnt1 < keys.Length; cnt1++)
                    keys[cnt1] = dr[priKeys[cnt1]];

                // sortedRow points into the deleted-row snapshot, not into dataTarget. Rows
                // matching it go to dtExisting; every other row, including those that match a live
                // row, goes to dtNew.
                // A target without a primary key (an audit table) takes every row as new.
                sortedRow = keys.Length == 0 ? -1 : dvOriginal.Find(keys);
                // cntExisting works as a flag: it stops at 1, because only one question is asked
                // however many keys match.
                if (cntExisting == 0 && keys.Length > 0 && dvCur.Find(keys) >= 0) cntExisting++;

                if (sortedRow >= 0)
                {
                    rowToUpdate = dtExisting.NewRow();
                    // RejectChanges runs on the snapshot's row, which belongs to the ToTable copy;
                    // the deleted row in dataTarget is left untouched at this point.
                    dvOriginal[sortedRow].Row.RejectChanges();
                }
                else
                    rowToAdd = dtNew.NewRow();

                // Columns are copied by exact name. Target columns absent from the incoming table
                // stay DBNull, because ecCloneTable copies no default values.
                for (int cnt1 = 0; cnt1 < dataTarget.Columns.Count; cnt1++)
                {
                    for (int cnt2 = 0; cnt2 < dataToMerge.Columns.Count; cnt2++)
                    {
                        if (dataTarget.Columns[cnt1].ColumnName == dataToMerge.Columns[cnt2].ColumnName)
                        {
                            if (sortedRow >= 0)
                                rowToUpdate[cnt1] = dr[cnt2];
                            else
                                rowToAdd[cnt1] = dr[cnt2];
                            break;
                        }
                    }
                }
                if (sortedRow >= 0)
                {
                    // The key's last column gets a generated value when blank, and audit columns
                    // are filled. A keyless target passes null, so only the audit columns are
                    // touched.
                    if (dataTarget.PrimaryKey.Length > 0) ecSetPrimaryKeyAndAuditTrailValues(rowToUpdate, dataTarget.PrimaryKey[dataTarget.PrimaryKey.Length - 1].ColumnName);
                    else ecSetPrimaryKeyAndAuditTrailValues(rowToUpdate, null);
                    dtExisting.Rows.Add(rowToUpdate);
                }
                else
                {
                    if (dataTarget.PrimaryKey.Length > 0) ecSetPrimaryKeyAndAuditTrailValues(rowToAdd, dataTarget.PrimaryKey[dataTarget.PrimaryKey.Length - 1].ColumnName);
                    else ecSetPrimaryKeyAndAuditTrailValues(rowToAdd, null);
                    dtNew.Rows.Add(rowToAdd);
                }
            }

            // Yes is the default, so when no live key matched, both tables are merged with
            // preserveChanges false and no question is asked.
            DialogResult result = DialogResult.Yes;
            if (cntExisting > 0)
                result = MessageBox.Show("Overide existing records?", "Import",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);

            if (dtNew != null && dtNew.Rows.Count > 0)
            {
                // Yes merges with preserveChanges false, so incoming values replace the current
                // values of rows with the same key. No merges with true, so the target's current
                // values are kept. Cancel merges nothing.
                if (result == DialogResult.Yes)
                    dataTarget.Merge(dtNew, false, System.Data.MissingSchemaAction.Ignore);
                else if (result == DialogResult.No)
                    dataTarget.Merge(dtNew, true, System.Data.MissingSchemaAction.Ignore);
            }
            // Rows matching deleted keys follow the same answer. With Cancel they are not merged
            // either.
            if (result == DialogResult.Yes)
                dataTarget.Merge(dtExisting, false, System.Data.MissingSchemaAction.Ignore);
            else if (result == DialogResult.No)
                dataTarget.Merge(dtExisting, true, System.Data.MissingSchemaAction.Ignore);
        }

        /// <summary>
        /// Fills blank identity and audit columns of a row: the given key column, DocGuid,
        /// Createdby and DateCreated. DBNull converts to an empty string, so DBNull counts as
        /// blank, and any value already present is kept.
        /// </summary>
        public static void ecSetPrimaryKeyAndAuditTrailValues(this DataRow newRow, string primaryKeyCol)
        {
            // A null or empty key name skips key generation, which is how keyless tables are
            // handled.
            if (primaryKeyCol != null && primaryKeyCol.Length > 0 && (newRow[primaryKeyCol] == null || newRow[primaryKeyCol].ToString().Length == 0))
                newRow[primaryKeyCol] = GuidGenerator.GetGuidSeq_NumOnly();
            // DocGuid is filled only when the table has a column by that name or caption.
            if (ecGetColumnIndex(newRow.Table, "DocGuid") >= 0)
                if (newRow["DocGuid"] == null || newRow["DocGuid"].ToString().Length == 0) newRow["DocGuid"] = GuidGenerator.GetGuidSeq_NumOnly();
            // Createdby takes the signed-in user id from GlobalVariable, and DateCreated takes the
            // local time of the call.
            if (ecGetColumnIndex(newRow.Table, "Createdby") >= 0 && newRow["Createdby"].ToString().Length == 0)
                newRow["Createdby"] = GlobalVariable.UserId;
            if (ecGetColumnIndex(newRow.Table, "DateCreated") >= 0 && newRow["DateCreated"].ToString().Length == 0)
                newRow["DateCreated"] = DateTime.Now;
        }
        /// <summary>
        /// Adds every incoming row straight into the target, with no override question and no key
        /// lookup. Columns are copied by exact name, and blank last-key, Createdby and DateCreated
        /// values are filled. DocGuid is not filled here, unlike in
        /// ecSetPrimaryKeyAndAuditTrailValues.
        /// </summary>
        public static void ecMergeDataRowxxx(this DataTable dataTarget, DataTable dataToMerge)
        {
            DataRow rowToAdd;

            foreach (DataRow dr in dataToMerge.Rows)
            {
                rowToAdd = dataTarget.NewRow();
                for (int cnt1 = 0; cnt1 < dataTarget.Columns.Count; cnt1++)
                {
                    for (int cnt2 = 0; cnt2 < dataToMerge.Columns.Count; cnt2++)
                    {
                        if (dataTarget.Columns[cnt1].ColumnName == dataToMerge.Columns[cnt2].ColumnName)
                        {
                            rowToAdd[cnt1] = dr[cnt2];
                            break;
                        }
                    }
                }
                // The last key column gets a generated value when blank.
                if (dataTarget.PrimaryKey != null && dataTarget.PrimaryKey.Length > 0 && rowToAdd[dataTarget.PrimaryKey[dataTarget.PrimaryKey.Length - 1].ColumnName].ToString().Length == 0)
                    rowToAdd[dataTarget.PrimaryKey[dataTarget.PrimaryKey.Length - 1].ColumnName] = GuidGenerator.GetGuidSeq_NumOnly();
                if (ecGetColumnIndex(dataTarget, "Createdby") >= 0 && rowToAdd["Createdby"].ToString().Length == 0)
                    rowToAdd["Createdby"] = GlobalVariable.UserId;
                if (ecGetColumnIndex(dataTarget, "DateCreated") >= 0 && rowToAdd["DateCreated"].ToString().Length == 0)
                    rowToAdd["DateCreated"] = DateTime.Now;

                // A key that already exists makes Rows.Add throw ConstraintException, leaving the
                // rows added before it in place.
                dataTarget.Rows.Add(rowToAdd);
            }
        }
        /// <summary>
        /// Brings a dataset back in line with a saved copy. Pending deletes are dropped and locally
        /// added rows removed. If any were added, tables that have a CommandText then take their
        /// saved table's rows by merge; otherwise all changes are simply accepted.
        /// </summary>
        public static void ecSyncDatasetWithSavedDatasetxxx(this DataSet originalDS, DataSet savedDS)
        {
            for (int cntTable = 0; cntTable < originalDS.Tables.Count; cntTable++)
            {
                // Accepting changes here turns this table's Added rows into Unchanged ones, so the
                // removal of added rows that follows leaves them alone.
                if (originalDS.Tables[cntTable].ExtendedProperties["CommandText"] == null || originalDS.Tables[cntTable].ExtendedProperties["CommandText"].ToString().Trim().Length == 0 || originalDS.Tables[cntTable].PrimaryKey == null || originalDS.Tables[cntTable].PrimaryKey.ToString().Trim().Length == 0)
                    originalDS.Tables[cntTable].AcceptChanges();
            }
            // Accepting a deleted row detaches it, so it leaves the table without a pending
            // delete.
            originalDS.ecRemoveDeletedRows();
            // The count of removed rows decides whether the saved copy is merged at all.
            int cntAdded = originalDS.ecRemoveRows(DataViewRowState.Added);

            if (cntAdded > 0)
            {
                // For keyless tables Merge can only append, so modified rows are removed first to
                // keep the saved versions from appearing beside them.
                for (int cntTable = 0; cntTable < originalDS.Tables.Count; cntTable++)
                    if (originalDS.Tables[cntTable].GetChanges() != null)
                        if (originalDS.Tables[cntTable].PrimaryKey.Length == 0)
                            originalDS.Tables[cntTable].ecRemoveRows(DataViewRowState.ModifiedCurrent);

                // After this, every remaining row is Unchanged, so the merge below marks only real
                // differences from the saved data.
                originalDS.AcceptChanges();

                for (int cntTable = 0; cntTable < originalDS.Tables.Count; cntTable++)
                {
                    // savedDS must hold a table with the same name; otherwise the indexer returns
                    // null and Merge throws.
                    if (originalDS.Tables[cntTable].ExtendedProperties["CommandText"] != null && originalDS.Tables[cntTable].ExtendedProperties["CommandText"].ToString().Trim().Length > 0)
                        originalDS.Tables[cntTable].Merge(savedDS.Tables[originalDS.Tables[cntTable].TableName], false, MissingSchemaAction.Ignore);
                }


            }
            else
                originalDS.AcceptChanges();
        }

        /// <summary>
        /// Same idea as ecSyncDatasetWithSavedDatasetxxx but unconditional: local deletes and
        /// additions are dropped, keyless tables lose modified rows, changes are accepted, and the
        /// whole saved dataset is merged. MissingSchemaAction.Ignore drops saved tables and columns
        /// that the original lacks.
        /// </summary>
        public static void ecSyncDatasetWithSavedDataset(this DataSet originalDS, DataSet savedDS)
        {
            // The removals must run before AcceptChanges: afterwards every row would be Unchanged,
            // and the Added and ModifiedCurrent filters would find nothing.
            originalDS.ecRemoveDeletedRows();
            originalDS.ecRemoveRows(DataViewRowState.Added);

            // Keyless tables can't match saved rows on merge, so their modified rows are removed
            // to avoid duplicates once savedDS is merged.
            for (int cntTable = 0; cntTable < originalDS.Tables.Count; cntTable++)
                if (originalDS.Tables[cntTable].GetChanges() != null)
                    if (originalDS.Tables[cntTable].PrimaryKey.Length == 0)
                        originalDS.Tables[cntTable].ecRemoveRows(DataViewRowState.ModifiedCurrent);

            originalDS.AcceptChanges();
            // preserveChanges false lets the saved values replace the current ones for rows
            // matched by key.
            originalDS.Merge(savedDS, false, MissingSchemaAction.Ignore);
        }

        /// <summary>
        /// Forces a row state on every row. SetModified and SetAdded are allowed by ADO.NET only on
        /// Unchanged rows and throw InvalidOperationException otherwise. Any rowState other than
        /// the three handled values does nothing.
        /// </summary>
        public static void ecSetRowStateManually(this DataTable dataSource, DataViewRowState rowState)
        {
            if (rowState == DataViewRowState.ModifiedCurrent)
            {
                foreach (DataRow dr in dataSource.Rows)
                    dr.SetModified();
            }
            else if (rowState == DataViewRowState.Added)
            {
                foreach (DataRow dr in dataSource.Rows)
                    dr.SetAdded();
            }
            else if (rowState == DataViewRowState.Unchanged)
            {
                // Per-row AcceptChanges makes Added and Modified rows Unchanged.
                foreach (DataRow dr in dataSource.Rows)
                    dr.AcceptChanges();
            }
        }
        /// <summary>
        /// Touches only rows whose state equals rowStateFilter exactly. Blank or null names are
        /// skipped, and columnValue is read at the same position, so it must be at least as long as
        /// columnName.
        /// </summary>
        public static void ecSetRowColumnValueManually(this DataTable dataTable, DataRowState rowStateFilter, string[] columnName, string[] columnValue)
        {
            foreach (DataRow dr in dataTable.Rows)
                if (dr.RowState == rowStateFilter)
                {
                    for (int cnt = 0; cnt < columnName.Length; cnt++)
                        if (columnName[cnt] != null && columnName[cnt].Trim().Length > 0)
                            dr[columnName[cnt]] = columnValue[cnt];
                }
        }
        /// <summary>
        /// Values are paired with names by position; blank names are skipped but still use up their
        /// value slot.
        /// </summary>
        public static void ecSetRowColumnValueManually(this DataRow dr, string[] columnName, string[] columnValue)
        {
            for (int cnt = 0; cnt < columnName.Length; cnt++)
                if (columnName[cnt] != null && columnName[cnt].Trim().Length > 0)
                    dr[columnName[cnt]] = columnValue[cnt];
        }
        public static void ecSetRowColumnValueManually(this DataRow dr, string columnName, string columnValue)
        {
            dr[columnName] = columnValue;
        }
        /// <summary>
        /// Applies filterRow to the given view, sets the values on every row it shows, and puts the
        /// previous filter back.
        /// </summary>
        public static void ecSetRowColumnValueManually(this DataView dataView, string filterRow, string[] columnName, string[] columnValue)
        {
            string oldFilter = dataView.RowFilter;
            dataView.RowFilter = filterRow;
            foreach (DataRowView drv in dataView)
            {
                for (int cnt = 0; cnt < columnName.Length; cnt++)
                    if (columnName[cnt] != null && columnName[cnt].Trim().Length > 0)
                        drv.Row[columnName[cnt]] = columnValue[cnt];
            }
            dataView.RowFilter = oldFilter;
        }
        /// <summary>
        /// Every row gets the same values; the blank-name rule matches the other
        /// ecSetRowColumnValueManually overloads.
        /// </summary>
        public static void ecSetDataRowsColumnValue(this DataRow[] dataRows, string[] columnName, string[] columnValue)
        {
            for (int cnt = 0; cnt < dataRows.Length; cnt++)
            {
                for (int cnt2 = 0; cnt2 < columnName.Length; cnt2++)
                    if (columnName[cnt2] != null && columnName[cnt2].Trim().Length > 0)
                        dataRows[cnt][columnName[cnt2]] = columnValue[cnt2];
            }
        }
        /// <summary>
        /// The returned collection belongs to a new table built by ToTable, so changing its rows
        /// does not change dataSource. The DefaultView filter is restored before returning.
        /// </summary>
        public static DataRowCollection ecGetDataRowCollection(this DataTable dataSource, string rowFilter)
        {
            DataRowCollection newRowCol = null;
            string oldFilter = dataSource.DefaultView.RowFilter;
            dataSource.DefaultView.RowFilter = rowFilter;
            newRowCol = dataSource.DefaultView.ToTable().Rows;
            dataSource.DefaultView.RowFilter = oldFilter;
            return newRowCol;
        }
        /// <summary>
        /// Older variant of ecGetColumnValue: filtering builds a separate table, a numeric
        /// rowFilter selects a row index in the unfiltered table, and the DefaultView filter is not
        /// restored afterwards.
        /// </summary>
        public static T ecGetColumnValuexxx<T>(this DataTable dt, string columnName, string procName, string rowFilter)
        {
            DataView dv;
            DataTable dt2;
            string retVal = string.Empty;
            double dTotal = 0;
            int ir = 0;

            dv = dt.DefaultView;
            if (rowFilter != null && rowFilter.Trim().Length > 0)
            {
                // A purely numeric filter is read as a row index. For example, "2" reads row 2 and
                // applies no filter.
                if (ecExtender.ecIsNumber(rowFilter))
                {
                    ir = ecExtender.ecToNumber<int>(rowFilter);
                    dt2 = dt;
                }
                else
                {
                    dv.RowFilter = rowFilter;
                    dt2 = dv.ToTable();
                }
            }
            else
                dt2 = dt;
            if (dt2.Rows.Count > 0)
            {
                if (procName.Trim().ToLower() == "length")
                    retVal = dt2.Columns[columnName].ToString().Trim().Length.ToString();
                else if (procName.Trim().ToLower() == "count")
                    retVal = dt2.Rows.Count.ToString();
                else if (procName.ToLower() == "sum")
                {
                    foreach (DataRow dr in dt2.Rows)
                        dTotal += ecExtender.ecToNumber<double>(dr[columnName].ToString());
                    retVal = ecExtender.ecToStrNoFormat(dTotal);
                }
                else
                {
                    retVal = dt2.Rows[ir][columnName].ToString().Trim();
                }
                // "datevalue" first reads the cell text through the final else branch, then turns
                // it into an OLE Automation date number, which counts days from 1899-12-30;
                // 1900-01-01 becomes 2.
                if (procName.ToLower() == "datevalue")
                {
                    retVal = ecExtender.ecToStrNoFormat(ecExtender.ecToDate<DateTime>(retVal, "{0:g}").ToOADate());
                }
                // The result is text converted to T, so T must be a type the text can convert to.
                return (T)Convert.ChangeType(retVal, typeof(T));
            }
            else
                return default(T);
        }

        /// <summary>
        /// Main single-value reader. procName "count" gives the number of visible rows and "sum"
        /// the column total. "length" gives the trimmed text length of the chosen row's value. Any
        /// other name gives the trimmed value, and "datevalue" additionally converts it to an OLE
        /// date number. A numeric rowFilter picks a row index, and "nofilter" or blank keeps the
        /// current view. An empty view returns default(T). The DefaultView filter is restored on
        /// both paths.
        /// </summary>
        public static T ecGetColumnValue<T>(this DataTable dt, string columnName, string procName, string rowFilter, string formatEnum = "")
        {
            DataView dv;
            string retVal = string.Empty;
            double dTotal = 0;
            int ir = 0;
            string origFilter = dt.DefaultView.RowFilter;

            dv = dt.DefaultView;
            // "nofilter", in any letter case, works like a blank filter.
            if (rowFilter != null && rowFilter.Trim().Length > 0 && rowFilter.ToLower() != "nofilter")
            {
                // The index applies to the DefaultView as it currently stands, so any filter or
                // sort that another caller left on it decides which row is meant.
                if (ecExtender.ecIsNumber(rowFilter))
                {
                    ir = ecExtender.ecToNumber<int>(rowFilter);
                }
                else
                {
                    dv.RowFilter = rowFilter;
                }
            }
            // An empty view returns default(T): null for string, 0 for numbers.
            if (dv.Count > 0)
            {
                // For a cell holding "  ABC ", length returns "3".
                if (procName.Trim().ToLower() == "length")
                    retVal = dv[ir][columnName].ToString().Trim().Length.ToString();
                else if (procName.Trim().ToLower() == "count")
                    retVal = dv.Count.ToString();
                else if (procName.ToLower() == "sum")
                {
                    // The total is taken over the already filtered view; no filter is passed, so
                    // ecGetColumnTotal leaves the view unchanged.
                    dTotal = ecGetColumnTotal<double>(dv, columnName);
                    retVal = ecExtender.ecToStrNoFormat(dTotal);
                }
                else
                {
                    retVal = dv[ir][columnName].ToString().Trim();
                }
                if (procName.ToLower() == "datevalue")
                {
                    retVal = ecExtender.ecToStrNoFormat(ecExtender.ecToDate<DateTime>(retVal, "{0:g}").ToOADate());
                }
                // Formatting runs after the date conversion, so formatEnum is applied to the date
                // number when both are used.
                if (formatEnum.Length > 0) retVal = ecFunction.FormatText(retVal, formatEnum);
                dt.DefaultView.RowFilter = origFilter;
                // The text must parse as T; a fractional total requested as an integer type throws
                // FormatException.
                return (T)Convert.ChangeType(retVal, typeof(T));
            }
            else
            {
                dt.DefaultView.RowFilter = origFilter;
                return default(T);
            }
        }
        /// <summary>
        /// Same as ecGetColumnValue, except that "nofilter" gets no special handling (it is used as
        /// a literal filter) and byte[] cells are returned unconverted.
        /// </summary>
        public static T ecGetColumnValueV2<T>(this DataTable dt, string columnName, string procName, string rowFilter, string formatEnum = "")
        {
            DataView dv;
            string retVal = string.Empty;
            double dTotal = 0;
            int ir = 0;
            string origFilter = dt.DefaultView.RowFilter;

            dv = dt.DefaultView;
            if (rowFilter != null && rowFilter.Trim().Length > 0)
            {
                if (ecExtender.ecIsNumber(rowFilter))
                {
                    ir = ecExtender.ecToNumber<int>(rowFilter);
                }
                else
                {
                    dv.RowFilter = rowFilter;
                }
            }
            if (dv.Count > 0)
            {
                if (procName.Trim().ToLower() == "length")
                    retVal = dv[ir][columnName].ToString().Trim().Length.ToString();
                else if (procName.Trim().ToLower() == "count")
                    retVal = dv.Count.ToString();
                else if (procName.ToLower() == "sum")
                {
                    dTotal = ecGetColumnTotal<double>(dv, columnName);
                    retVal = ecExtender.ecToStrNoFormat(dTotal);
                }
                else
                {
                    retVal = dv[ir][columnName].ToString().Trim();
                    // A byte[] value's ToString is "System.Byte[]", which marks a binary cell; its
                    // raw object is returned instead of the text.
                    if (retVal == "System.Byte[]")
                    {
                        dt.DefaultView.RowFilter = origFilter;
                        // Convert.ChangeType returns the object as it is when T is its own type,
                        // so this path needs T to be byte[].
                        return (T)Convert.ChangeType(dv[ir][columnName], typeof(T));
                    }
                }
                if (procName.ToLower() == "datevalue")
                {
                    retVal = ecExtender.ecToStrNoFormat(ecExtender.ecToDate<DateTime>(retVal, "{0:g}").ToOADate());
                }
                if (formatEnum.Length > 0) retVal = ecFunction.FormatText(retVal, formatEnum);
                dt.DefaultView.RowFilter = origFilter;
                return (T)Convert.ChangeType(retVal, typeof(T));
            }
            else
            {
                dt.DefaultView.RowFilter = origFilter;
                return default(T);
            }
        }

        /// <summary>
        /// Sums a view column by turning each value's text into a double, then returns the total as
        /// text converted to T. A given filter is applied only for the duration of the call; a
        /// blank filter leaves the view as the caller set it.
        /// </summary>
        public static T ecGetColumnTotal<T>(this DataView dv, string columnName, string rowFilter = "")
        {
            string retVal = string.Empty;
            double dTotal = 0;
            string origFilter = dv.RowFilter;

            // The filter is set and later restored under the same condition, so the view's
            // original filter is kept exactly.
            if (rowFilter != null && rowFilter.Trim().Length > 0)
                dv.RowFilter = rowFilter;
            if (dv.Count > 0)
            {
                foreach (DataRowView dr in dv)
                    dTotal += ecExtender.ecToNumber<double>(dr[columnName].ToString());
            }
            if (rowFilter != null && rowFilter.Trim().Length > 0)
                 dv.RowFilter = origFilter;
            retVal = ecExtender.ecToStrNoFormat(dTotal);
            return (T)Convert.ChangeType(retVal, typeof(T));
        }
        /// <summary>
        /// Accepting a Deleted row detaches it from its table, so afterwards no delete is pending
        /// for any table and a later save issues none.
        /// </summary>
        public static void ecRemoveDeletedRows(this DataSet ds)
        {
            DataRow[] deletedRows;
            for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
            {
                // Select with the Deleted row state returns a separate array, so detaching rows in
                // the loop does not disturb it.
                deletedRows = ds.Tables[cnt].Select("", "", DataViewRowState.Deleted);
                for (int cnt2 = 0; cnt2 < deletedRows.Length; cnt2++)
                    deletedRows[cnt2].AcceptChanges();
            }
        }
        /// <summary>
        /// Rows.Remove detaches rows without leaving a pending delete. The array from Select is
        /// fixed first, so removing rows does not shift the loop.
        /// </summary>
        public static void ecRemoveRows(this DataTable dt, DataViewRowState rowStateFilter)
        {
            DataRow[] dr = dt.Select("", "", rowStateFilter);
            for (int cnt = 0; cnt < dr.Length; cnt++)
            {
                dt.Rows.Remove(dr[cnt]);
            }
        }
        /// <summary>
        /// Same removal across every table. The returned count is what
        /// ecSyncDatasetWithSavedDatasetxxx uses to decide whether to merge.
        /// </summary>
        public static int ecRemoveRows(this DataSet ds, DataViewRowState rowStateFilter)
        {
            DataRow[] dr;
            int ret = 0;
            for (int cnt1 = 0; cnt1 < ds.Tables.Count; cnt1++)
            {
                dr = ds.Tables[cnt1].Select("", "", rowStateFilter);
                for (int cnt = 0; cnt < dr.Length; cnt++)
                {
                    ds.Tables[cnt1].Rows.Remove(dr[cnt]);
                    ret++;
                }
            }
            return ret;
        }

        /// <summary>
        /// Not an extension method. It removes the constraint only when the table holds one of that
        /// name and ADO.NET allows the removal; for example, a unique constraint that a relation
        /// depends on stays.
        /// </summary>
        public static void ecRemoveConstraint(DataTable table, Constraint constraint)
        {
            if (table.Constraints.Contains(constraint.ConstraintName))
                if (table.Constraints.CanRemove(constraint))
                    table.Constraints.Remove(constraint);

        }
        /// <summary>
        /// Clears every constraint in every table, without touching the dataset's relations.
        /// </summary>
        public static void ecClearConstraint(DataSet ds)
        {
            for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                ds.Tables[cnt].Constraints.Clear();
        }
        /// <summary>
        /// Returns null, not an empty array, when there are no relations, so callers must test for
        /// null before handing the result to the params ecSetRelations overload.
        /// </summary>
        public static DataRelation[] ecGetRelations(this DataSet ds)
        {
            DataRelation[] relCollections = null;
            if (ds.Relations.Count > 0)
            {
                relCollections = new DataRelation[ds.Relations.Count];
                for (int cnt = 0; cnt < ds.Relations.Count; cnt++)
                {
                    relCollections[cnt] = ds.Relations[cnt];
                }
            }
            return relCollections;
        }
        /// <summary>
        /// Stacks the schema rows of every table into one table, in table order. Merge appends here
        /// because the schema table has no primary key.
        /// </summary>
        public static DataTable ecGetTablesSchema(this DataSet ds)
        {
            DataTable dtRet = ecFunction.CreateDataTable(new string[] { "TableName", "ColumnName", "ColumnType", "ColumnSize", "ExcelPrimaryKey" });

            foreach (DataTable dt in ds.Tables)
                dtRet.Merge(ecGetSchema(dt));
            return dtRet;
        }
        /// <summary>
        /// One row per column with table name, column name, short type name and MaxLength, which
        /// ADO.NET reports as -1 when no limit is set. The table's "ExcelTablePrimaryKey" property,
        /// when present, is repeated on every row.
        /// </summary>
        public static DataTable ecGetSchema(this DataTable dt)
        {
            DataTable dtRet = ecFunction.CreateDataTable(new string[] { "TableName", "ColumnName", "ColumnType", "ColumnSize", "ExcelPrimaryKey" });
            DataRow dr;

            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {

                dr = dtRet.NewRow();
                dr["TableName"] = dt.TableName;
                dr["ColumnName"] = dt.Columns[cnt].ColumnName.ToString();
                dr["ColumnType"] = dt.Columns[cnt].DataType.UnderlyingSystemType.Name.ToString();
                dr["ColumnSize"] = dt.Columns[cnt].MaxLength.ToString();
                if (dt.ExtendedProperties.Contains("ExcelTablePrimaryKey"))
                    dr["ExcelPrimaryKey"] = dt.ExtendedProperties["ExcelTablePrimaryKey"].ToString();
                dtRet.Rows.Add(dr);
            }
            return dtRet;
        }
        /// <summary>
        /// With includeAll true, it returns every column name. Otherwise it builds a comma list
        /// that skips blank names and "_customsort" in any case, and rebuilds the array from that
        /// list on every pass. For columns A, _CustomSort, B the result is {"A", "B"}.
        /// </summary>
        public static string[] ecGetColumnNames(this DataTable dt, bool includeAll = true)
        {
            string[] strColnames = new string[dt.Columns.Count];
            string customCol = string.Empty;

            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (includeAll)
                    strColnames[cnt] = dt.Columns[cnt].ColumnName;
                else
                {
                    if (dt.Columns[cnt].ColumnName != null && dt.Columns[cnt].ColumnName.Length > 0 &&
                        dt.Columns[cnt].ColumnName.ToLower() != "_customsort")
                    {
                        if (customCol == string.Empty)
                            customCol = dt.Columns[cnt].ColumnName;
                        else
                            customCol = customCol + "," + dt.Columns[cnt].ColumnName;
                    }
                    strColnames = ecExtender.ecToStringArray(customCol);
                }
            }
            return strColnames;
        }
        /// <summary>
        /// Short type names such as "String" or "Int32", in column order.
        /// </summary>
        public static string[] ecGetColumnDataTypes(this DataTable dt)
        {
            string[] strColDataTypes = new string[dt.Columns.Count];
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                strColDataTypes[cnt] = dt.Columns[cnt].DataType.UnderlyingSystemType.Name;
            }
            return strColDataTypes;
        }
        /// <summary>
        /// Each distinct type name is written twice in a row, leaving the tail of the array null.
        /// Columns typed String, Int32, String give {"String", "String", "Int32", "Int32", null,
        /// null}.
        /// </summary>
        public static string[] ecGetColumnDataTypesDouble(this DataTable dt)
        {
            string[] strColDataTypes = new string[dt.Columns.Count * 2];
            int j = 0;
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (ecExtender.ecSearchString(strColDataTypes, dt.Columns[cnt].DataType.UnderlyingSystemType.Name) < 0)
                {
                    strColDataTypes[j + j] = dt.Columns[cnt].DataType.UnderlyingSystemType.Name;
                    strColDataTypes[j + j + 1] = dt.Columns[cnt].DataType.UnderlyingSystemType.Name;
                    j++;
                }
            }
            return strColDataTypes;
        }
        /// <summary>
        /// Returns the column schema of the table's CommandText query: the query runs with
        /// CommandBehavior.SchemaOnly and a false WHERE condition, so no data rows are read. A text
        /// of one character or less returns an empty table.
        /// </summary>
        public static DataTable ecGetSchemaTable(this DataTable dt)
        {
            DataTable dtRet = new DataTable();
            // A missing CommandText throws here before the length test. The appended WHERE assumes
            // the text has no WHERE clause of its own.
            string srcStr = dt.ExtendedProperties["CommandText"].ToString();
            if (srcStr != null && srcStr.Length > 1)
            {
                srcStr += " WHERE 1=0";
                if (srcStr.Length > 0)
                {
                    // This opens GlobalVariable.DataConnString, not AppConnString; the using
                    // blocks close the connection and reader even when the query throws.
                    using (SqlConnection conn = new SqlConnection(GlobalVariable.DataConnString))
                    using (SqlCommand cmd = new SqlCommand(srcStr, conn))
                    {
                        conn.Open();
                        // GetSchemaTable returns one row per result column, with name, type and
                        // size fields.
                        using (SqlDataReader dr = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
                            dtRet = dr.GetSchemaTable();
                    }

                }
            }
            return dtRet;
        }
        /// <summary>
        /// Strips a table down to plain columns: relations, constraints and key are cleared, and
        /// every column becomes nullable, default-free and not auto-incrementing.
        /// </summary>
        public static void ecRemoveConstraints(this DataTable dt)
        {
            // Child relations are cleared before the constraints, because a unique constraint that
            // a relation relies on can't be cleared while that relation exists.
            dt.ChildRelations.Clear();
            dt.Constraints.Clear();
            dt.PrimaryKey = null;
            dt.ParentRelations.Clear();
            foreach (DataColumn dc in dt.Columns)
            {
                // Nullability and empty defaults let any later merge or row add succeed without
                // supplying every value.
                dc.AllowDBNull = true;
                dc.DefaultValue = null;
                dc.AutoIncrement = false;
            }
        }
        /// <summary>
        /// Like ecRemoveConstraints, but column defaults and auto-increment are kept; only
        /// nullability is relaxed.
        /// </summary>
        public static void ecRemoveRelationsAndContraints(this DataTable dt)
        {
            dt.ParentRelations.Clear();
            dt.ChildRelations.Clear();
            dt.Constraints.Clear();
            dt.PrimaryKey = null;
            foreach (DataColumn dc in dt.Columns)
            {
                dc.AllowDBNull = true;
            }
        }
        /// <summary>
        /// Passes the cell's trimmed text and its runtime type name; an empty cell holds DBNull, so
        /// its type name is "DBNull".
        /// </summary>
        public static string ecToSqlWhereClauseFormat(this DataRowView drv, string columnName)
        {
            string retVal = string.Empty;
            retVal = ecExtender.ecToSqlWhereClauseFormat(drv[columnName].ToString().Trim(), drv[columnName].GetType().UnderlyingSystemType.Name);
            return retVal;
        }
        /// <summary>
        /// Same as ecToSqlWhereClauseFormat, followed by ecConvertSqlWhereInToParserFormat on the
        /// result.
        /// </summary>
        public static string ecToSqlWhereClauseParserFormat(this DataRowView drv, string columnName)
        {
            string retVal = string.Empty;
            retVal = ecExtender.ecToSqlWhereClauseFormat(drv[columnName].ToString().Trim(), drv[columnName].GetType().UnderlyingSystemType.Name);
            retVal = ecExtender.ecConvertSqlWhereInToParserFormat(retVal);
            return retVal;
        }
        /// <summary>
        /// Loads formula column definitions for the given table GUIDs. For each one whose target
        /// table exists in ds, it replaces the Expression of a column with the same name (trimmed,
        /// case-insensitive) or adds the column through ecFunction.AddDataColumn. Running it twice
        /// therefore updates instead of duplicating.
        /// </summary>
        public static void ecAddFormulaColumn(this DataSet ds, params string[] tableGUID)
        {
            string strSql =
            "SELECT DatasetTableName, FormulaColumnName, ColumnType, Expression FROM ec_ColumnFormula \r\n" +
            "                                  LEFT JOIN (SELECT TableGUID2=TableGUID, DatasetTableName FROM ec_TableCollection) AS TableCollections\r\n" +
            "                                  ON TableGUID2=TableGUID WHERE TableGUID IN " + ecExtender.ecToStringSqlWhereInClauseFormat(tableGUID) + " and " + GlobalVariable.StatusNotCancelled;

            DataTable dt = DataSetFactory.ExecuteQuery<DataTable>("Table1", strSql, GlobalVariable.AppConnString);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["FormulaColumnName"].ToString().Trim().Length > 0 && dr["Expression"].ToString().Trim().Length > 0)
                {
                    // A definition naming a table that is not in ds is skipped.
                    if (ds.Tables[dr["DatasetTableName"].ToString().Trim()] != null)
                    {
                        bool isFound = false;
                        for (int i = 0; i < ds.Tables[dr["DatasetTableName"].ToString().Trim()].Columns.Count; i++)
                        {
                            if (ds.Tables[dr["DatasetTableName"].ToString().Trim()].Columns[i].ColumnName.ToString().ToLower().Trim() == dr["FormulaColumnName"].ToString().ToLower().Trim())
                            {
                                ds.Tables[dr["DatasetTableName"].ToString().Trim()].Columns[i].Expression = dr["Expression"].ToString();
                                isFound = true;
                                break;
                            }
                        }
                        // Only a name with no match in the loop above creates a column.
                        if (!isFound) ecFunction.AddDataColumn(ds, dr["DatasetTableName"].ToString().Trim(), dr["FormulaColumnName"].ToString(), dr["ColumnType"].ToString(), dr["Expression"].ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Returns the trimmed text of one column for every visible row, or null when none are
        /// visible. A filter is applied only if it has '=' after its first character, so "Status"
        /// alone is ignored while "Status='A'" is used.
        /// </summary>
        public static string[] ecGetColumnValuesToStringArray(this DataView dv, string columnName, string rowFilter = null)
        {
            string[] arrValue = null;
            string origFilter = dv.RowFilter;

            if (rowFilter != null && rowFilter.Trim().Length > 0 && rowFilter.IndexOf('=') > 0)
                dv.RowFilter = rowFilter;
            if (dv.Count > 0)
            {
                arrValue = new string[dv.Count];
                for (int cnt = 0; cnt < arrValue.Length; cnt++)
                    arrValue[cnt] = dv[cnt][columnName].ToString().Trim();
            }
            // Resetting to the saved filter when no filter was applied sets the same value again,
            // so the view ends as it began.
            if (rowFilter != null && rowFilter.Trim().Length > 0)
                dv.RowFilter = origFilter;
            return arrValue;
        }
        /// <summary>
        /// Joins the non-blank trimmed values of the visible rows with commas. Values "A", "", "B"
        /// give "A,B", and a view with no non-blank values gives null.
        /// </summary>
        public static string ecGetColumnValuesToStringCommaDelimited(this DataView dv, string columnName, string rowFilter)
        {
            string sValue = null;
            string origFilter = dv.RowFilter;

            if (rowFilter != null && rowFilter.Trim().Length > 0)
                dv.RowFilter = rowFilter;
            if (dv.Count > 0)
            {
                // Appending to a null string yields the value alone, so the first item needs no
                // leading comma.
                for (int cnt = 0; cnt < dv.Count; cnt++)
                    if (dv[cnt][columnName].ToString().Trim().Length > 0)
                        if (sValue == null)
                            sValue += dv[cnt][columnName].ToString().Trim();
                        else
                            sValue = sValue + "," + dv[cnt][columnName].ToString().Trim();
            }
            if (rowFilter != null && rowFilter.Trim().Length > 0)
                dv.RowFilter = origFilter;
            return sValue;
        }
        /// <summary>
        /// Reads the column as text through ecGetColumnValuesToStringArray, then converts each
        /// entry with ecToBool.
        /// </summary>
        public static bool[] ecGetColumnValuesToBoolArray(this DataView dv, string columnName, string rowFilter)
        {
            string[] arrValue = ecGetColumnValuesToStringArray(dv, columnName, rowFilter);
            // A null array from an empty view gives an empty result.
            bool[] arrValueB = new bool[arrValue == null ? 0 : arrValue.Length];
            for (int cnt = 0; cnt < arrValueB.Length; cnt++)
                arrValueB[cnt] = ecExtender.ecToBool(arrValue[cnt]);
            return arrValueB;
        }
        /// <summary>
        /// Same as the bool version, with each entry converted by ecToNumber&lt;int&gt;.
        /// </summary>
        public static int[] ecGetColumnValuesToIntArray(this DataView dv, string columnName, string rowFilter)
        {
            string[] arrValue = ecGetColumnValuesToStringArray(dv, columnName, rowFilter);
            int[] arrValueI = new int[arrValue == null ? 0 : arrValue.Length];
            for (int cnt = 0; cnt < arrValueI.Length; cnt++)
                arrValueI[cnt] = ecExtender.ecToNumber<int>(arrValue[cnt]);
            return arrValueI;
        }
        /// <summary>
        /// Both comma lists become arrays and are paired by position; a type list shorter than the
        /// name list throws IndexOutOfRangeException.
        /// </summary>
        public static void ecAddDataColumn(this DataTable dataTable, string columnNames, string columnTypes)
        {
            ecAddDataColumn(dataTable, ecExtender.ecToStringArray(columnNames, ',', true, true), ecExtender.ecToStringArray(columnTypes, ',', true, true), null);
        }
        /// <summary>
        /// Each name goes through the string overload with type "String", one column per call.
        /// </summary>
        public static void ecAddDataColumn(this DataTable dataTable, string[] columnNames)
        {
            for (int cnt = 0; cnt < columnNames.Length; cnt++)
                dataTable.ecAddDataColumn(columnNames[cnt], "String");
        }

        /// <summary>
        /// Adds each named column that is missing, with a type resolved from its name, plus
        /// optional default value and extended properties. Existing columns are left as they are,
        /// so repeat calls are harmless.
        /// </summary>
        public static void ecAddDataColumn(this DataTable dataTable, string[] columnNames, string[] columnTypes, string[] defaultValue = null, string[] fixedValue = null, bool[] autoIncrement = null, int[] padLeft = null)
        {
            DataColumn dc;
            string prefix = string.Empty;

            for (int cnt = 0; cnt < columnNames.Length; cnt++)
            {
                if (dataTable.Columns[columnNames[cnt]] == null)
                {
                    dc = new DataColumn();
                    // "int" and "system.int" are rewritten to Int32 in the caller's own array,
                    // because Type.GetType knows no "System.int".
                    if (columnTypes[cnt].ToLower() == "int" || columnTypes[cnt].ToLower() == "system.int")
                        columnTypes[cnt] = "Int32";
                    // Type names without a "System" start get the prefix: "Decimal" becomes
                    // "System.Decimal" and "Int32" becomes "System.Int32". "System.String" is used
                    // as given.
                    if (columnTypes[cnt].Trim().Length < 6 || columnTypes[cnt].Substring(0, 6).ToLower() != "system")
                        prefix = "System."; else prefix = "";
                    // Type.GetType returns null for a name it can't resolve, and assigning a null
                    // DataType throws.
                    dc.DataType = Type.GetType(prefix + columnTypes[cnt]);
                    dc.ColumnName = columnNames[cnt];
                    // A default is used only when a non-empty string exists at this position. The
                    // string is assigned to DefaultValue, which ADO.NET converts to the column
                    // type.
                    if (defaultValue != null && defaultValue.Length > cnt && defaultValue[cnt] != null && defaultValue[cnt].Length > 0)
                        dc.DefaultValue = defaultValue[cnt];
                    // FixedValue, AutoIncrement and PadLeft are stored as extended properties for
                    // other code to read. DataColumn.AutoIncrement itself is not set.
                    if (fixedValue != null && fixedValue.Length > cnt && fixedValue[cnt] != null && fixedValue[cnt].Length > 0)
                        dc.ExtendedProperties.Add("FixedValue", fixedValue[cnt]);
                    if (autoIncrement != null && autoIncrement.Length > cnt && autoIncrement[cnt])
                        dc.ExtendedProperties.Add("AutoIncrement", autoIncrement[cnt]);
                    if (padLeft != null && padLeft.Length > cnt && padLeft[cnt] > 0)
                        dc.ExtendedProperties.Add("PadLeft", padLeft[cnt]);
                    // A "__seqno__" column, in any case, defaults to 0.
                    if (dc.ColumnName.ToLower() == "__seqno__")
                        dc.DefaultValue = 0;
                    dataTable.Columns.Add(dc);
                }
            }
        }

        /// <summary>
        /// Builds an SQL IN clause over the table's rows for the given key columns, or for all
        /// columns when none are given. The column type names and one text per row are passed to
        /// ecFunction.GenerateSQLWhereInClause.
        /// </summary>
        public static string ecGetSqlWhereInClause(this DataTable dt, params string[] primaryKeys)
        {
            string retVal = string.Empty;
            string[] colNames = null;
            string[] dataTypes = null;
            string[] keyCols = new string[primaryKeys.Length];

            for (int i = 0; i < primaryKeys.Length; i++)
                keyCols[i] = primaryKeys[i];
            // An empty primaryKeys array means every column serves as a key.
            if (keyCols.Length == 0)
            {
                keyCols = new string[dt.Columns.Count];
                for (int i = 0; i < keyCols.Length; i++)
                    keyCols[i] = dt.Columns[i].ColumnName;
            }

            // colNames holds each key column's short type name, in key order.
            colNames = new string[keyCols.Length];
            for (int i = 0; i < colNames.Length; i++)
                colNames[i] = dt.Columns[keyCols[i]].DataType.UnderlyingSystemType.Name;

            // dataTypes holds, for each row, its trimmed key values joined with no separator. Keys
            // CoID and DocNo with values "01" and "5" give "015".
            dataTypes = new string[dt.Rows.Count];
            for (int cnt = 0; cnt < dataTypes.Length; cnt++)
            {
                for (int cnt2 = 0; cnt2 < keyCols.Length; cnt2++)
                    dataTypes[cnt] = dataTypes[cnt] + dt.Rows[cnt][keyCols[cnt2]].ToString().Trim();
            }
            retVal = ecFunction.GenerateSQLWhereInClause(keyCols, colNames, dataTypes);
            return retVal;
        }
        /// <summary>
        /// Posts each source row's net amount to the Debit of the matching target row, matched by
        /// account, company, document type and number. Through the four-argument
        /// ecSetRowColumnValuesManually, numeric columns are added to when a row matches, and a new
        /// row is created otherwise. It always returns null.
        /// </summary>
        public static string ecCreateJournalEntry(this DataTable sourceTable, DataTable targetTable)
        {
            foreach (DataRow dr in sourceTable.Rows)
            {
                // For an Amount of 1000 with a VATAmount of 120, a VATAccountID set and a
                // VATAccountColID of "+", and no other deductions, 880 is added to Debit.
                double dAmount = ecExtender.ecToNumber<double>(dr["Amount"].ToString());
                string drAccountID = dr["DrAccountID"].ToString().Trim();
                // Values are placed inside single quotes without doubling embedded quotes, so the
                // IDs must not contain a quote.
                string filterExp = "AccountID = '" + drAccountID + "' and CoID = '" + dr["CoID"].ToString().Trim() + "' and DocType = '" + dr["DocType"].ToString() + "' and DocNo = '" + dr["DocNo"].ToString().Trim() + "'";
                string[] colName = new string[5];
                string[] colValue = new string[5];

                colName[0] = "AccountID";
                colName[1] = "Debit";
                colName[2] = "CoID";
                colName[3] = "DocType";
                colName[4] = "DocNo";

                colValue[0] = drAccountID;
                colValue[2] = dr["CoID"].ToString();
                colValue[3] = dr["DocType"].ToString();
                colValue[4] = dr["DocNo"].ToString();

                // Each amount is subtracted only when it is positive, its account is set, and its
                // column flag is "+".
                if (ecExtender.ecToNumber<double>(dr["VATAmount"].ToString()) > 0 && dr["VATAccountID"].ToString().Trim().Length > 0 && dr["VATAccountColID"].ToString().Trim() == "+")
                    dAmount = dAmount - ecExtender.ecToNumber<double>(dr["VATAmount"].ToString());
                if (ecExtender.ecToNumber<double>(dr["WTaxAmount"].ToString()) > 0 && dr["WtaxAccountID"].ToString().Trim().Length > 0 && dr["WTaxAccountColID"].ToString().Trim() == "+")
                    dAmount = dAmount - ecExtender.ecToNumber<double>(dr["WTaxAmount"].ToString());
                if (ecExtender.ecToNumber<double>(dr["OtherAmount"].ToString()) > 0 && dr["OtherAccountID"].ToString().Trim().Length > 0 && dr["OtherAccountColID"].ToString().Trim() == "+")
                    dAmount = dAmount - ecExtender.ecToNumber<double>(dr["OtherAmount"].ToString());

                // Debit is passed as text; the receiving method turns it back into a number when
                // the target cell is numeric.
                colValue[1] = ecExtender.ecToStrNoFormat(dAmount);
                // This leaves targetTable.DefaultView filtered on the last row's filterExp.
                targetTable.ecSetRowColumnValuesManually(filterExp, colName, colValue);
            }
            return null;
        }

        /// <summary>
        /// Updates the first row matching rowFilter or, when none matches, adds a row with the
        /// given values. Cells whose current value has a numeric type get the new value added to
        /// them; others are overwritten. The DefaultView keeps rowFilter afterwards.
        /// </summary>
        public static void ecSetRowColumnValuesManually(this DataTable dataSource, string rowFilter, string[] columnName, string[] columnValue)
        {
            DataView drView = dataSource.DefaultView;
            drView.RowFilter = rowFilter;
            if (drView.Count > 0)
            {
                for (int cnt = 0; cnt < columnName.Length; cnt++)
                {
                    // The numeric test uses the type of the value in the cell, not the column's
                    // declared type. A current Debit of 500 plus "880" stores 1380.
                    if (ecExtender.ecIsDataTypeNumeric(drView[0][columnName[cnt]].GetType().FullName))
                        drView[0].Row[columnName[cnt]] = ecExtender.ecToNumber<double>(drView[0][columnName[cnt]].ToString()) + ecExtender.ecToNumber<double>(columnValue[cnt].ToString());
                    else
                        drView[0].Row[columnName[cnt]] = columnValue[cnt];
                }
            }
            else
            {
                // Only the listed columns are set on the new row; the rest keep their defaults.
                DataRow dr = dataSource.NewRow();
                for (int cnt = 0; cnt < columnName.Length; cnt++)
                    dr[columnName[cnt]] = columnValue[cnt];
                dataSource.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Like the four-argument overload, with two switches. overideNumericField true replaces
        /// numeric values instead of adding to them. addNotFoundRecord false drops values whose
        /// filter matches no row.
        /// </summary>
        public static void ecSetRowColumnValuesManually(this DataTable dataSource, string rowFilter, string[] columnNames, string[] columnValues, bool overideNumericField, bool addNotFoundRecord)
        {
            DataView drView = dataSource.DefaultView;
            drView.RowFilter = rowFilter;
            if (drView.Count > 0)
            {
                for (int cnt = 0; cnt < columnNames.Length; cnt++)
                {
                    // Only the first matching row, drView[0], is changed, even if the filter
                    // matches several.
                    if (ecExtender.ecIsDataTypeNumeric(drView[0][columnNames[cnt]].GetType().FullName))
                        if (overideNumericField)
                            drView[0].Row[columnNames[cnt]] = ecExtender.ecToNumber<double>(columnValues[cnt].ToString());
                        else
                            drView[0].Row[columnNames[cnt]] = ecExtender.ecToNumber<double>(drView[0][columnNames[cnt]].ToString()) + ecExtender.ecToNumber<double>(columnValues[cnt].ToString());
                    else
                        drView[0].Row[columnNames[cnt]] = columnValues[cnt];
                }
            }
            else if (addNotFoundRecord)
            {
                // Reached only when no row matched and adding is allowed.
                DataRow dr = dataSource.NewRow();
                for (int cnt = 0; cnt < columnNames.Length; cnt++)
                    dr[columnNames[cnt]] = columnValues[cnt];
                dataSource.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Returns the largest value in the column, starting from 0, so an empty table or
        /// all-negative values give 0; values -5 and -2 give 0.
        /// </summary>
        public static T ecGetHighestValue<T>(this DataTable dataTable, string columnName)
        {
            double highest = 0;

            foreach (DataRow dr in dataTable.Rows)
                if (ecExtender.ecToNumber<double>(dr[columnName].ToString()) > highest)
                    highest = ecExtender.ecToNumber<double>(dr[columnName].ToString());
            return (T)Convert.ChangeType(highest, typeof(T));
        }
        /// <summary>
        /// The prefix is removed everywhere in the text before converting, so "INV0012" with prefix
        /// "INV" gives "0012", counted as 12.
        /// </summary>
        public static T ecGetHighestValue<T>(this DataTable dataTable, string columnName, string preFix)
        {
            double highest = 0;

            foreach (DataRow dr in dataTable.Rows)
                if (ecExtender.ecToNumber<double>(dr[columnName].ToString().Replace(preFix, "")) > highest)
                    highest = ecExtender.ecToNumber<double>(dr[columnName].ToString().Replace(preFix, ""));
            return (T)Convert.ChangeType(highest, typeof(T));
        }
        /// <summary>
        /// Collects the key column values of rows with errors through ecExtender.ecAppendDataRow,
        /// stopping after the first row when asked. Exceptions are swallowed, so a bad key name
        /// yields whatever had been gathered before it.
        /// </summary>
        public static ArrayList ecGetErrorDetailsInArrayListFormat(this DataTable dataTable, string[] columnKeys, bool onlyFirstRowWithError)
        {
            DataRow[] errosRows;
            ArrayList arrError = new ArrayList();
            if (dataTable.HasErrors)
            {
                try
                {
                    errosRows = dataTable.GetErrors();
                    foreach (DataRow dr in errosRows)
                    {
                        ecExtender.ecAppendDataRow(arrError, dr, columnKeys);
                        if (onlyFirstRowWithError)
                        {
                            break;
                        }
                    }
                }
                catch
                { }
            }
            return arrError;
        }
        /// <summary>
        /// Reads only the first error row and returns one entry per key column, taken from entry 0
        /// of the list.
        /// </summary>
        public static string[] ecGetErrorDetailsInStringArrayFormat(this DataTable dataTable, string[] columnKeys)
        {
            ArrayList arrError = ecGetErrorDetailsInArrayListFormat(dataTable, columnKeys, true);
            string[] arrErrors = new string[columnKeys.Length];
            for (int cnt = 0; cnt < columnKeys.Length; cnt++)
                arrErrors[cnt] = ecExtender.ecGetArrayListValue(arrError, 0, cnt);
            return arrErrors;
        }
        /// <summary>
        /// Joins the key values of error rows into one text: values within a row are joined by "-"
        /// and rows by "; ". Keys CoID and DocNo on rows (01, 5) and (01, 6) give "01-5; 01-6".
        /// </summary>
        public static string ecGetErrorDetailsInStringFormat(this DataTable dataTable, string[] columnKeys)
        {
            string retVal = "";
            string sep = "";
            if (dataTable.HasErrors)
            {
                try
                {
                    DataRow[] errosRows = dataTable.GetErrors();
                    int cntRow = 0;
                    foreach (DataRow dr in errosRows)
                    {
                        for (int cnt1 = 0; cnt1 < columnKeys.Length; cnt1++)
                        {
                            // sep is "" before the first value, "-" between values of a row, and
                            // "; " before the first value of a later row.
                            retVal = retVal + sep + dr[columnKeys[cnt1]].ToString().Trim();
                            if (cnt1 < columnKeys.Length - 1)
                                sep = "-";
                        }
                        sep = "; ";
                        cntRow++;
                        // After the tenth row, "..." is appended and reading stops, even when
                        // exactly ten rows have errors.
                        if (cntRow >= 10)
                        {
                            retVal += "...";
                            break;
                        }
                    }
                }
                catch
                { }
            }
            return retVal;
        }
        /// <summary>
        /// Adds the four report schema String columns when missing; existing ones are left as they
        /// are.
        /// </summary>
        public static void ecAddDataColumnReportSchema(this DataTable dt)
        {
            string[] strColName = new string[] { "ReportName", "ObjectName", "ObjectType", "Text" };
            string[] strColType = new string[] { "System.String", "System.String", "System.String", "System.String" };
            ecAddDataColumn(dt, strColName, strColType);
        }

        /// <summary>
        /// Returns the view or an object reached from it, chosen by the name of T.
        /// Convert.ChangeType returns an object unchanged when it already is a T, which is what
        /// makes these casts work. An unmatched name, or an empty view for the DataRow cases, gives
        /// default(T).
        /// </summary>
        public static T ecToTypeOfT<T>(this DataView dataView)
        {
            switch (typeof(T).UnderlyingSystemType.Name)
            {
                case "DataView":
                    return (T)Convert.ChangeType(dataView, typeof(T));
                // The whole underlying table is returned, not only the rows the view shows.
                case "DataTable":
                    return (T)Convert.ChangeType(dataView.Table, typeof(T));
                case "DataSet":
                    DataSet ds = new DataSet();
                    // DataTableCollection.Add throws when the table already belongs to a DataSet,
                    // so this case works only for a table with no dataset.
                    ds.Tables.Add(dataView.Table);
                    return (T)Convert.ChangeType(ds, typeof(T));
                case "DataRowView":
                    return (T)Convert.ChangeType(dataView[0], typeof(T));
                case "DataRowView[]":
                    return (T)Convert.ChangeType(dataView, typeof(T));
                case "DataRow":
                    if (dataView.Count > 0)
                        return (T)Convert.ChangeType(dataView[0].Row, typeof(T));
                    break;
                case "DataRow[]":
                    if (dataView.Count > 0)
                        return (T)Convert.ChangeType(dataView, typeof(T));
                    break;
            }
            return default(T);
        }
        /// <summary>
        /// Same name-based dispatch for a table. The DataRow and DataRowView cases read row 0 and
        /// throw on an empty table.
        /// </summary>
        public static T ecToTypeOfT<T>(this DataTable dt)
        {
            switch (typeof(T).UnderlyingSystemType.Name)
            {
                case "DataView":
                    return (T)Convert.ChangeType(dt.DefaultView, typeof(T));
                case "DataTable":
                    return (T)Convert.ChangeType(dt, typeof(T));
                case "DataSet":
                    // The table's owning DataSet is returned, which is null when it has none.
                    return (T)Convert.ChangeType(dt.DataSet, typeof(T));
                case "DataRowView":
                    return (T)Convert.ChangeType(dt.DefaultView[0], typeof(T));
                case "DataRowView[]":
                    return (T)Convert.ChangeType(dt.DefaultView, typeof(T));
                case "DataRow":
                    return (T)Convert.ChangeType(dt.Rows[0], typeof(T));
                case "DataRow[]":
                    return (T)Convert.ChangeType(dt.Rows, typeof(T));
                default:
                    return default(T);
            }
        }
        /// <summary>
        /// Every case works on the first table of the dataset; a dataset with no tables throws.
        /// </summary>
        public static T ecToTypeOfT<T>(this DataSet ds)
        {
            switch (typeof(T).UnderlyingSystemType.Name)
            {
                case "DataView":
                    return (T)Convert.ChangeType(ds.Tables[0].DefaultView, typeof(T));
                case "DataTable":
                    return (T)Convert.ChangeType(ds.Tables[0], typeof(T));
                case "DataSet":
                    return (T)Convert.ChangeType(ds, typeof(T));
                case "DataRowView":
                    return (T)Convert.ChangeType(ds.Tables[0].DefaultView[0], typeof(T));
                case "DataRowView[]":
                    return (T)Convert.ChangeType(ds.Tables[0].DefaultView, typeof(T));
                case "DataRow":
                    return (T)Convert.ChangeType(ds.Tables[0].Rows[0], typeof(T));
                case "DataRow[]":
                    return (T)Convert.ChangeType(ds.Tables[0].Rows, typeof(T));
                default:
                    return default(T);
            }
        }
        /// <summary>
        /// Short type name such as "Decimal"; an unknown column throws NullReferenceException.
        /// </summary>
        public static string ecGetColumnDataType(this DataTable dt, string columnName)
        {
            return dt.Columns[columnName].DataType.UnderlyingSystemType.Name;
        }
        /// <summary>
        /// Runs the SQL text over the dataset's tables through DataSetSQLEngine and returns a copy
        /// of the first result table. tmpFolderRoot is passed through unchanged.
        /// </summary>
        public static DataTable ecSqlQueryToDataTable(this DataSet ds, string sqlQuery, string tmpFolderRoot = null)
        {
            return DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(ds, sqlQuery, tmpFolderRoot).Tables[0].Copy();
        }
        /// <summary>
        /// The query runs on a copy placed in a new DataSet, because a table can belong to only one
        /// DataSet; dt itself is left unchanged.
        /// </summary>
        public static DataTable ecSqlQueryToDataTable(this DataTable dt, string sqlQuery, string tmpFolderRoot = null)
        {
            DataSet ds = new DataSet();
            // The copy keeps dt's table name, which the SQL text uses to refer to it.
            ds.Tables.Add(dt.Copy());
            ds.Tables[0].TableName = dt.TableName;
            return DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(ds, sqlQuery, tmpFolderRoot).Tables[0].Copy();
        }
        /// <summary>
        /// For each row and each pair of image column and path column, taken by position, it
        /// resolves the stored path with ecReplaceGlobalVariables. When the file exists, it loads
        /// the file as bytes or as an Image, depending on the image column's type. The path column
        /// then receives the resolved path.
        /// </summary>
        public static void ecRetrieveImageFiles(this DataTable dt, string[] imageColumns, string[] imageFilePathColumns)
        {
            if (imageColumns == null || imageColumns.Length == 0 || imageFilePathColumns == null || imageFilePathColumns.Length == 0) return;
            foreach (DataRow dr in dt.Rows)
            {
                for (int cnt = 0; cnt < imageColumns.Length; cnt++)
                {
                    if (dr[imageColumns[cnt]] != null && dr[imageFilePathColumns[cnt]].ToString().Length > 0)
                    {
                        string imageFilePath;

                        // The path column must be at least as long as the image column list; pairs
                        // are matched by index.
                        imageFilePath = ecExtender.ecReplaceGlobalVariables(dr[imageFilePathColumns[cnt]].ToString());
                        // A missing file leaves the image column as it was.
                        if (File.Exists(imageFilePath))
                            if (dt.ecIsDataTypeByte(imageColumns[cnt]))
                                dr[imageColumns[cnt]] = ecExtender.ecToByte(imageFilePath);
                            else
                                dr[imageColumns[cnt]] = ecExtender.ecToImage(imageFilePath);
                        // When the image column is still empty, it gets the path text as stored
                        // before resolving.
                        if (dr[imageColumns[cnt]] == null || dr[imageColumns[cnt]].ToString().Length == 0)
                        {
                            dr[imageColumns[cnt]] = dr[imageFilePathColumns[cnt]].ToString();
                        }
                        // The resolved path is written back, so a second call resolves an already
                        // resolved path.
                        dr[imageFilePathColumns[cnt]] = imageFilePath;
                    }
                }
            }
        }
        /// <summary>
        /// Renames columns pair by pair, up to the shorter list; equal names are skipped, and an
        /// unknown old name throws NullReferenceException.
        /// </summary>
        public static void ecRenameColumns(this DataTable dt, string[] oldColumns, string[] newColumns)
        {
            int colNo = oldColumns.Length;
            if (newColumns.Length < oldColumns.Length)
                colNo = newColumns.Length;
            for (int cnt = 0; cnt < colNo; cnt++)
            {
                if (oldColumns[cnt] != newColumns[cnt])
                    dt.Columns[oldColumns[cnt]].ColumnName = newColumns[cnt];
            }
        }
        /// <summary>
        /// Comma lists are split and handed to the array overload, so both lists must list their
        /// entries in the same order.
        /// </summary>
        public static void ecRetrieveImageFiles(this DataTable dt, string imageColumn, string imageFilePath)
        {
            ecRetrieveImageFiles(dt, ecExtender.ecToStringArray(imageColumn, ',', true, true), ecExtender.ecToStringArray(imageFilePath, ',', true, true));
        }
        /// <summary>
        /// Writes each table to its own worksheet named after the table. Data starts at A1 with a
        /// header row and the Medium6 table style, then ExcelExtender.ecFormatColumn formats the
        /// columns, and the package is saved to the file.
        /// </summary>
        public static void ecExportToExcel(this DataSet ds, string outputFileName)
        {
            // EPPlus opens the file when it already exists, so a table whose name matches an
            // existing sheet makes Worksheets.Add throw.
            ExcelPackage xlPackage = new ExcelPackage(new FileInfo(outputFileName));

            foreach (DataTable dt in ds.Tables)
            {
                var worksheet = xlPackage.Workbook.Worksheets.Add(dt.TableName);
                worksheet.Cells["A1"].LoadFromDataTable(dt, true, OfficeOpenXml.Table.TableStyles.Medium6);
                ExcelExtender.ecFormatColumn(worksheet, dt, true);
            }
            xlPackage.Save();
        }
        /// <summary>
        /// Exports one table, first deleting any sheet of the same name so a repeat export replaces
        /// it. tableType chooses a styled Excel table over a plain range.
        /// </summary>
        public static void ecExportToExcel(this DataTable dt, string outputFileName, bool tableType)
        {
            ExcelPackage xlPackage = new ExcelPackage(new FileInfo(outputFileName));

            ExcelWorksheet worksheet = null;

            // The lookup guards the delete, because EPPlus throws when deleting a sheet that
            // doesn't exist.
            if (ExcelExtender.ecGetWorksheetIndex(xlPackage.Workbook, dt.TableName) >= 0)
                xlPackage.Workbook.Worksheets.Delete(dt.TableName);

            worksheet = xlPackage.Workbook.Worksheets.Add(dt.TableName);

            // True writes a Medium6 table; false writes header and data without a table style.
            if (tableType)
                worksheet.Cells["A1"].LoadFromDataTable(dt, true, OfficeOpenXml.Table.TableStyles.Medium6);
            else
                worksheet.Cells["A1"].LoadFromDataTable(dt, true);

            ExcelExtender.ecFormatColumn(worksheet, dt, true);
            xlPackage.Save();
        }
        /// <summary>
        /// Adds the sheet to a package the caller owns; saving is left to the caller, and a
        /// duplicate sheet name throws.
        /// </summary>
        public static void ecExportToExcel(this DataTable dt, ExcelPackage xlPackage, bool tableType)
        {
            var worksheet = xlPackage.Workbook.Worksheets.Add(dt.TableName);

            if (tableType)
                worksheet.Cells["A1"].LoadFromDataTable(dt, true, OfficeOpenXml.Table.TableStyles.Medium6);
            else
                worksheet.Cells["A1"].LoadFromDataTable(dt, true);

            ExcelExtender.ecFormatColumn(worksheet, dt, true);

        }
        /// <summary>
        /// Hands the table to ExcelExtender.ecAddPivotTableWithSourceAndChart with no field or
        /// chart settings, then saves to the same file.
        /// </summary>
        public static void ecExportToExcelWithPivotTable(this DataTable dt, string outputFileName)
        {
            ExcelPackage xlPackage = new ExcelPackage(new FileInfo(outputFileName));
            ExcelExtender.ecAddPivotTableWithSourceAndChart(xlPackage, dt, dt.TableName, null, null, null, null);
            xlPackage.SaveAs(new FileInfo(outputFileName));
        }

        /// <summary>
        /// ToTable copies only the rows the view shows, in view order, under the table's name, so
        /// the view's filter and sort shape the exported source data.
        /// </summary>
        public static void ecExportToExcelWithPivotTable(this DataView dv, string outputFileName)
        {
            ExcelPackage xlPackage = new ExcelPackage(new FileInfo(outputFileName));
            ExcelExtender.ecAddPivotTableWithSourceAndChart(xlPackage, dv.ToTable(dv.Table.TableName), dv.Table.TableName, null, null, null, null);
            xlPackage.Save();
        }

        /// <summary>
        /// Compares names ignoring case and trims only the search text; captions are not consulted,
        /// unlike ecGetColumnIndex.
        /// </summary>
        public static bool ecContainsColumnName(this DataTable dt, string columnName)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.ToLower() == columnName.Trim().ToLower()) return true;
            }
            return false;
        }
        /// <summary>
        /// Strips each table through ecRemoveConstraints, then clears the dataset's own relation
        /// list.
        /// </summary>
        public static void ecRemoveConstaintsAndRelations(this DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                dt.ecRemoveConstraints();
            }
            ds.Relations.Clear();
        }
        /// <summary>
        /// Also clears each column's Expression and makes it nullable and writable through
        /// ecAllowNullAndRead, so any data can be loaded afterwards. Tables are visited last to
        /// first.
        /// </summary>
        public static void ecRemoveRelationsAndConstaintsAndAllowDBNull(this DataSet ds)
        {
            ds.Relations.Clear();
            for (int cnt = ds.Tables.Count - 1; cnt >= 0; cnt--)
            {
                ds.Tables[cnt].ChildRelations.Clear();
                ds.Tables[cnt].Constraints.Clear();
                ds.Tables[cnt].PrimaryKey = null;
                ds.Tables[cnt].ParentRelations.Clear();
                ds.Tables[cnt].ecAllowNullAndRead();
            }
        }
        /// <summary>
        /// Finds a column by name first, then by caption, ignoring case. Column names are trimmed
        /// but the search text is not, so " DocNo" never matches.
        /// </summary>
        public static int ecGetColumnIndex(this DataTable dt, string columnName)
        {
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].ColumnName.Trim().ToLower() == columnName.ToLower())
                {
                    return cnt;
                }
            }
            // A caption defaults to the column name, so this second pass finds anything extra only
            // for captions set explicitly, for example "Document No".
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].Caption.Trim().ToLower() == columnName.ToLower())
                {
                    return cnt;
                }
            }
            return -1;
        }
        /// <summary>
        /// Sets the caption of the first column whose trimmed name matches ignoring case. A
        /// non-empty Excel column name is stored as "ExcelTableColumnName"; no match does nothing.
        /// </summary>
        public static void ecSetColumnCaption(this DataTable dt, string columnName, string captionName, string xlTableColumnName = "")
        {
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].ColumnName.Trim().ToLower() == columnName.ToLower())
                {
                    dt.Columns[cnt].Caption = captionName;
                    if (xlTableColumnName.Length > 0) dt.Columns[cnt].ExtendedProperties["ExcelTableColumnName"] = xlTableColumnName;
                    return;
                }
            }
        }
        /// <summary>
        /// Renames only the first case-insensitive match; a name already used by another column
        /// makes the rename throw.
        /// </summary>
        public static void ecSetColumnName(this DataTable dt, string columnName, string newColumnName)
        {
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].ColumnName.Trim().ToLower() == columnName.ToLower())
                {
                    dt.Columns[cnt].ColumnName = newColumnName;
                    return;
                }
            }
        }
        /// <summary>
        /// Any failure, such as DBNull, a non-byte[] value or bytes that are not an image, returns
        /// null.
        /// </summary>
        public static Image ecGetColumnValueToImage(this DataTable dt, int rowNumber, string columnName)
        {
            Image newImage = null;
            try
            {
                newImage = Image.FromStream(new MemoryStream((byte[])dt.Rows[rowNumber][columnName]));
            }
            catch
            { }
            return newImage;
        }
        /// <summary>
        /// Reads one cell as T. The methods "sum" and "count" both return the column total over the
        /// whole DefaultView, so rowNumber plays no part in them; any other method returns the
        /// cell's text. Errors inside the try leave an empty string.
        /// </summary>
        public static T ecGetColumnValue<T>(this DataTable dt, int rowNumber, string columnName, string methodName)
        {
            string value = string.Empty;
            try
            {
                if (dt.Rows[rowNumber][columnName] == null)
                {
                    // An empty string converted to a numeric T throws FormatException in the
                    // conversion at the end, which is outside the try.
                    if (methodName.ToLower() == "sum" || methodName.ToLower() == "count")
                        value = "0";
                    else
                        value = string.Empty;
                }
                else if (methodName.ToLower() == "sum" || methodName.ToLower() == "count")
                    value = ecGetColumnTotal<string>(dt.DefaultView, columnName);
                else
                    value = dt.Rows[rowNumber][columnName].ToString();
            }
            catch { }
            return (T)Convert.ChangeType(value, typeof(T));
        }
        /// <summary>
        /// Same as the row-number ecGetColumnValue, except that when T is byte[] the raw cell value
        /// is returned instead of its text.
        /// </summary>
        public static T ecGetColumnValueV2<T>(this DataTable dt, int rowNumber, string columnName, string methodName)
        {
            string value = string.Empty;
            try
            {
                if (dt.Rows[rowNumber][columnName] == null)
                {
                    if (methodName.ToLower() == "sum" || methodName.ToLower() == "count")
                        value = "0";
                    else
                        value = string.Empty;
                }
                else
                {
                    if (methodName.ToLower() == "sum" || methodName.ToLower() == "count")
                        value = ecGetColumnTotal<string>(dt.DefaultView, columnName);
                    else
                    {
                        value = dt.Rows[rowNumber][columnName].ToString();
                        if (typeof(T).UnderlyingSystemType.Name == "Byte[]")
                        {
                            return (T)Convert.ChangeType(dt.Rows[rowNumber][columnName], typeof(T));
                        }
                    }
                }
            }
            catch { }
            return (T)Convert.ChangeType(value, typeof(T));
        }
        /// <summary>
        /// Looks for the first table, in collection order, with a column of that name or caption.
        /// It reads the value from the first row of that table's DefaultView as it currently
        /// stands. foundIt turns true once a table has the column, even if the value is blank.
        /// </summary>
        public static T ecGetColumnValue<T>(this DataSet ds, string fieldName, out bool foundIt)
        {
            foundIt = false;
            string value = string.Empty;
            try
            {
                int ic;
                foreach (DataTable dt in ds.Tables)
                {
                    ic = ecGetColumnIndex(dt, fieldName);
                    if (ic >= 0)
                    {
                        // The "Value" method with no filter returns the trimmed value of view row
                        // 0.
                        value = ecGetColumnValue<string>(dt, fieldName, "Value", "");
                        foundIt = true;
                        break;
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
        /// <summary>
        /// Same search as ecGetColumnValue on the dataset, adding a raw byte[] path.
        /// </summary>
        public static T ecGetColumnValueV2<T>(this DataSet ds, string fieldName, out bool foundIt)
        {
            foundIt = false;
            string value = string.Empty;
            try
            {
                int ic;
                foreach (DataTable dt in ds.Tables)
                {
                    ic = ecGetColumnIndex(dt, fieldName);
                    if (ic >= 0)
                    {
                        foundIt = true;
                        if (typeof(T).UnderlyingSystemType.Name == "Byte[]")
                        {
                            // Byte arrays come from the first row; any other T gets the column
                            // value converted to T.
                            return (T)Convert.ChangeType(dt.Rows[0][fieldName], typeof(T));
                        }
                        value = ecGetColumnValue<string>(dt, fieldName, "Value", "");
                        break;
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }
        /// <summary>
        /// Name of the first table that has the field, by name or caption; "" when none does.
        /// </summary>
        public static string ecGetTableNameContainer(this DataSet ds, string fieldName)
        {
            string value = string.Empty;
            try
            {
                int ic;
                foreach (DataTable dt in ds.Tables)
                {
                    ic = ecGetColumnIndex(dt, fieldName);
                    if (ic >= 0)
                    {
                        value = dt.TableName;
                        break;
                    }
                }
            }
            catch
            {
                value = string.Empty;
            }
            return value;
        }
        /// <summary>
        /// Reads a value through a dotted path, after dropping a leading "table." in any case. One
        /// part searches every table. Table.Column reads the first row. Table.Column.N or
        /// Table.N.Column reads row N. Table.Column.Proc applies a method such as sum, and a third
        /// part containing '=' is a filter instead. Four parts add a filter after the method, and
        /// five add a format.
        /// </summary>
        public static T ecGetValue<T>(this DataSet ds, string relativeName, out bool foundIt)
        {
            string value = string.Empty;
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);
            // The split is on every '.', so a filter or value containing a dot, such as
            // "Price=1.5", breaks the path into more parts.
            string[] astrValName = ecExtender.ecToStringArray(relativeName, '.', true, true);
            // foundIt starts true; only the one-part search or an exception turns it false. A path
            // of six or more parts matches no branch and returns an empty value with foundIt still
            // true.
            foundIt = true;
            try
            {
                if (astrValName.Length == 1)
                {
                    value = ecGetColumnValue<string>(ds, astrValName[0].ToString(), out foundIt);
                }
                else if (astrValName.Length == 2)
                {
                    // With two parts, "Orders.Amount" reads the trimmed Amount of the first
                    // visible row in Orders.
                    value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "Value", "", "");
                }
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[2].ToString()))
                    value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[2]), astrValName[1].ToString(), "Value");
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[1].ToString()))
                    value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[1]), astrValName[2].ToString(), "Value");
                else if (astrValName.Length == 3)
                    if (astrValName[2].ToString().IndexOf("=") < 0)
                        value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), "", "");
                    else
                        value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "value", astrValName[2].ToString(), "");
                else if (astrValName.Length == 4)
                    value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), "");
                else if (astrValName.Length == 5)
                    value = ecGetColumnValue<string>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), astrValName[4].ToString());
            }
            catch
            {
                // An unknown table name gives a null table, whose use throws inside the callee, so
                // the result is empty with foundIt false.
                foundIt = false;
            }
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Same path grammar as ecGetValue, but dispatched to the V2 readers so byte[] values come
        /// back unconverted. In the five-part form the fifth part is not passed on.
        /// </summary>
        public static T ecGetValueV2<T>(this DataSet ds, string relativeName, out bool foundIt)
        {
            object value = null;
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);
            string[] astrValName = ecExtender.ecToStringArray(relativeName, '.', true, true);
            foundIt = true;
            try
            {
                if (astrValName.Length == 1)
                {
                    value = ecGetColumnValueV2<T>(ds, astrValName[0].ToString(), out foundIt);
                }
                else if (astrValName.Length == 2)
                {
                    value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "Value", "", "");
                }
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[2].ToString()))
                    value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[2]), astrValName[1].ToString(), "Value");
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[1].ToString()))
                    value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[1]), astrValName[2].ToString(), "Value");
                else if (astrValName.Length == 3)
                    if (astrValName[2].ToString().IndexOf("=") < 0)
                        value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), "", "");
                    else
                        value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "value", astrValName[2].ToString(), "");
                else if (astrValName.Length == 4)
                    value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), "");
                else if (astrValName.Length == 5)
                    value = ecGetColumnValueV2<T>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), "");
            }
            catch
            {
                foundIt = false;
            }
            // A path matching no branch leaves value null; converting null to a value-type T
            // throws.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// Same path grammar, returning byte[]. On any exception it returns null with foundIt
        /// false.
        /// </summary>
        public static byte[] ecGetValueXXX(this DataSet ds, string relativeName, out bool foundIt)
        {
            byte[] value = null;
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);
            string[] astrValName = ecExtender.ecToStringArray(relativeName, '.', true, true);
            foundIt = true;
            try
            {
                if (astrValName.Length == 1)
                {
                    value = ecGetColumnValue<byte[]>(ds, astrValName[0].ToString(), out foundIt);
                }
                else if (astrValName.Length == 2)
                {
                    value = ecGetColumnValue<byte[]>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "Value", "", "");
                }
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[2].ToString()))
                    value = ecGetColumnValue<byte[]>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[2]), astrValName[1].ToString(), "Value");
                else if (astrValName.Length == 3 && ecExtender.ecIsConvertibleToNumericType(astrValName[1].ToString()))
                    value = ecGetColumnValueV2<byte[]>(ds.Tables[astrValName[0].ToString()], ecExtender.ecToNumber<int>(astrValName[1]), astrValName[2].ToString(), "Value");
                else if (astrValName.Length == 3)
                    if (astrValName[2].ToString().IndexOf("=") < 0)
                        value = ecGetColumnValueV2<byte[]>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), "", "");
                    else
                        value = ecGetColumnValueV2<byte[]>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), "value", astrValName[2].ToString(), "");
                else if (astrValName.Length == 4)
                    value = ecGetColumnValueV2<byte[]>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), "");
                else if (astrValName.Length == 5)
                    value = ecGetColumnValueV2<byte[]>(ds.Tables[astrValName[0].ToString()], astrValName[1].ToString(), astrValName[2].ToString(), astrValName[3].ToString(), "");
            }
            catch
            {
                foundIt = false;
            }
            return value;
        }

        /// <summary>
        /// Makes one column the table's key and sorts the DefaultView by it, which also changes the
        /// row order seen by index-based readers such as ecGetColumnValue. Duplicate or null values
        /// in the column make the key assignment throw.
        /// </summary>
        public static void ecSetPrimaryKey(this DataTable dt, string columnName)
        {
            try
            {
                DataColumn[] dCol = new DataColumn[1];
                dCol[0] = dt.Columns[columnName];
                dt.PrimaryKey = dCol;
                dt.DefaultView.Sort = columnName;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }
        /// <summary>
        /// Returns the first row whose trimmed text in the column equals the trimmed search value,
        /// with a case-sensitive comparison, or null.
        /// </summary>
        public static DataRow ecFindDataRowMannually(this DataTable dt, string columnName, string searchValue)
        {
            DataRow retVal = null;
            if (dt == null) return null;
            else
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr[columnName] != null)
                        if (dr[columnName].ToString().Trim() == searchValue.Trim())
                        {
                            retVal = dr;
                            break;
                        }
                }
                return retVal;
            }
        }
        /// <summary>
        /// Table position by name ignoring case, or -1 when ds is null or has no such table.
        /// </summary>
        public static int ecGetTableIndex(this DataSet ds, string tableName)
        {
            if (ds != null)
            {
                for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                    if (ds.Tables[cnt].TableName.ToLower() == tableName.ToLower())
                        return cnt;
            }
            return -1;
        }
        /// <summary>
        /// Same lookup as ecGetTableIndex, returning the table itself or null.
        /// </summary>
        public static DataTable ecGetTable(this DataSet ds, string tableName)
        {
            if (ds != null)
            {
                for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                    if (ds.Tables[cnt].TableName.ToLower() == tableName.ToLower())
                        return ds.Tables[cnt];
            }
            return null;
        }

        /// <summary>
        /// These helpers pass the column's short type name to the ecExtender type tests.
        /// </summary>
        public static bool ecIsDataTypeByte(this DataTable dt, string colName)
        {
            return ecExtender.ecIsDataTypeByte(dt.Columns[colName].DataType.UnderlyingSystemType.Name);
        }
        public static bool ecIsDataTypeImage(this DataTable dt, string colName)
        {
            return ecExtender.ecIsDataTypeImage(dt.Columns[colName].DataType.UnderlyingSystemType.Name);
        }
        public static bool ecIsDataTypeByte(this DataTable dt, int colIndex)
        {
            return ecExtender.ecIsDataTypeByte(dt.Columns[colIndex].DataType.UnderlyingSystemType.Name);
        }
        /// <summary>
        /// True when any table holds the key with a value that ecToBool reads as true.
        /// </summary>
        public static bool ecIsTableExtendedPropertiesContains(this DataSet ds, string key)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.ExtendedProperties.Contains(key) && ecExtender.ecToBool(dt.ExtendedProperties[key].ToString()))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Removes, in place, columns starting with "_", audit-trail columns when
        /// GlobalVariable.IncludeAuditTrailedColumns is false, and columns hidden in the grid's
        /// focused split.
        /// </summary>
        public static void ecRemoveCustomColumns(this DataTable dt, C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = null)
        {
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (ecExtender.ecLeft(dt.Columns[cnt].ColumnName, 1) == "_")
                {
                    // Removing shifts later columns left, so cnt is stepped back to check the
                    // column that moved into this slot. With A, _x, B, removing _x moves B to
                    // index 1, which is checked next.
                    dt.Columns.RemoveAt(cnt);
                    cnt--;
                }
                else if (!GlobalVariable.IncludeAuditTrailedColumns && ecExtender.ecIsUserTrailColumn(dt.Columns[cnt].ColumnName))
                {
                    dt.Columns.RemoveAt(cnt);
                    cnt--;
                }
                else if (grid != null)
                    if (c1TrueGridExtender.ecGetColumnIndex(grid, dt.Columns[cnt].ColumnName) >= 0)
                    {
                        // Only columns the grid knows are tested for visibility; columns absent
                        // from the grid are kept.
                        if (!grid.FocusedSplit.DisplayColumns[dt.Columns[cnt].ColumnName].Visible)
                        {
                            dt.Columns.RemoveAt(cnt);
                            cnt--;
                        }
                    }

            }
        }
        /// <summary>
        /// Collects the key's value from every table that has it, in table order, or null when none
        /// do.
        /// </summary>
        public static string[] ecGetTablesExtendedProperties(this DataSet ds, string tableHashKey, string tableHashValue)
        {
            string[] retVal = null;
            for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                if (ds.Tables[cnt].ExtendedProperties.Contains(tableHashKey))
                    retVal = ecExtender.ecAppendStringArray(retVal, new string[] { ds.Tables[cnt].ExtendedProperties[tableHashKey].ToString() });
            return retVal;
        }
        public static string ecGetTableExtendedProperty(this DataTable dt, string tableHashKey)
        {
            string retVal = null;
            if (dt.ExtendedProperties.Contains(tableHashKey))
                retVal = dt.ExtendedProperties[tableHashKey].ToString();
            return retVal;
        }
        /// <summary>
        /// Checks every table without stopping early; the match ignores case.
        /// </summary>
        public static bool ecIsDatasetTablesContain(this DataSet ds, string tableHashKey, string tableHashValue)
        {
            bool ret = false;
            for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
            {
                if (ds.Tables[cnt].ExtendedProperties.Contains(tableHashKey))
                    if (ds.Tables[cnt].ExtendedProperties[tableHashKey].ToString().ToLower() == tableHashValue.ToLower()) ret = true;
            }
            return ret;
        }
        public static bool ecIsGridTypeTrueDBGrid(this DataTable dt)
        {
            bool retVal = false;
            string grid = "";
            if (dt.ExtendedProperties.Contains("GridType"))
                grid = dt.ExtendedProperties["GridType"].ToString();
            // A missing "GridType" leaves grid empty, so the result is false. "c1truedbgrid" is
            // compared case-sensitively, unlike the other two spellings.
            if (grid.ToLower() == "t" || grid.ToLower() == "truedbgrid" || grid == "c1truedbgrid")
                retVal = true;
            return retVal;
        }
        public static bool ecIsGridTypeFlexGrid(this DataTable dt)
        {
            bool retVal = false;
            string grid = "";
            if (dt.ExtendedProperties.Contains("GridType"))
                grid = dt.ExtendedProperties["GridType"].ToString();
            // A missing "GridType" leaves grid empty, so the result is false. "c1flexgrid" is
            // compared case-sensitively, unlike "f" and "flexgrid".
            if (grid.ToLower() == "f" || grid.ToLower() == "flexgrid" || grid == "c1flexgrid")
                retVal = true;
            return retVal;
        }
        /// <summary>
        /// Maps column 1 to column 0 for each row. A repeated value in column 1 makes Hashtable.Add
        /// throw, and a table with fewer than two columns throws as well.
        /// </summary>
        public static Hashtable ecToHashTable(this DataTable dt)
        {
            Hashtable retVal = new Hashtable();
            foreach (DataRow dr in dt.Rows)
                retVal.Add(dr.ItemArray[1], dr.ItemArray[0]);
            return retVal;
        }
        /// <summary>
        /// Builds an HTML page with one table: a header row of column names, then one row per data
        /// row. A row for which rowHilightRule returns true gets class "highlightedRow".
        /// </summary>
        public static string ecToHTML(this DataTable dt, Func<DataRow, bool> rowHilightRule)
        {
            if (dt == null) throw new ArgumentNullException("dt");
            string tabAlign = "\t";

            var sb = new System.Text.StringBuilder();
            sb.AppendLine("<html>");
            sb.AppendLine(tabAlign + "<body>");
            sb.AppendLine(tabAlign + tabAlign + "<table>");
            sb.Append(tabAlign + tabAlign + tabAlign + "<thead><tr>");

            foreach (DataColumn dc in dt.Columns)
            {
                sb.AppendFormat("<td>{0}</td>", dc.ColumnName);
            }
            sb.AppendLine("</thead></tr>");

            foreach (DataRow dr in dt.Rows)
            {
                if (rowHilightRule != null)
                {
                    if (rowHilightRule(dr))
                    {
                        sb.Append(tabAlign + tabAlign + tabAlign + "<tr class=\"highlightedRow\">");
                    }
                    else
                    {
                        sb.Append(tabAlign + tabAlign + tabAlign + "<tr>");
                    }
                }
                else
                {
                    sb.Append(tabAlign + tabAlign + tabAlign + "<tr>");
                }

                foreach (DataColumn dc in dt.Columns)
                {
                    // DataRow values are never null; DBNull prints as an empty string.
                    string cellText = dr[dc] != null ? dr[dc].ToString() : "";
                    sb.AppendFormat("<td>{0}</td>", cellText);
                }

                sb.AppendLine("</tr>");
            }

            sb.AppendLine(tabAlign + tabAlign + "</table>");
            sb.AppendLine(tabAlign + "</body>");
            sb.AppendLine("</html>");

            return sb.ToString();
        }

        /// <summary>
        /// One HTML table line per row, with cells taken from each value's ToString, so DBNull
        /// gives an empty cell. A table with no rows still emits one empty &lt;tr&gt;&lt;/tr&gt;.
        /// </summary>
        public static string ecToHTMLTableInOneLine(this DataTable dt)
        {
            string table = "<table>\n" +
                "<tr>" + String.Join("", dt.Columns.Cast<DataColumn>().Select(dc => "<td>" + dc.ColumnName + "</td>")) + "</tr>\n" +
                "<tr>" + String.Join("</tr>\n<tr>", dt.AsEnumerable().Select(row => "<td>" + String.Join("</td><td>", row.ItemArray) + "</td>").ToArray()) + "</tr>\n" +
              "</table>";
            return table;
        }
        /// <summary>
        /// Removes columns in place, walking backwards so removals don't shift columns not yet
        /// visited. It drops "_" columns always, audit-trail columns when they are excluded
        /// globally, and listed hidden columns unless GlobalVariable.IncludeHiddenColumns is true.
        /// The same table object is returned.
        /// </summary>
        public static DataTable ecRemoveSpecialColumns(this DataTable dt, params string[] hiddenColumns)
        {
            for (int cnt = dt.Columns.Count - 1; cnt >= 0; cnt--)
            {
                if (ecExtender.ecLeft(dt.Columns[cnt].ColumnName, 1) == "_")
                {
                    dt.Columns.Remove(dt.Columns[cnt]);
                    continue;
                }

                if (!GlobalVariable.IncludeAuditTrailedColumns && ecExtender.ecIsUserTrailColumn(dt.Columns[cnt].ColumnName))
                {
                    dt.Columns.Remove(dt.Columns[cnt]);
                    continue;
                }

                if (!GlobalVariable.IncludeHiddenColumns && ecExtender.ecSearchString(hiddenColumns, dt.Columns[cnt].ColumnName) >= 0)
                {
                    dt.Columns.Remove(dt.Columns[cnt]);
                    continue;
                }
            }
            return dt;
        }
        /// <summary>
        /// Replaces each {Column} placeholder with the row's trimmed value. With DocNo "5" and CoID
        /// "01", "{DocNo}-{CoID}" becomes "5-01". Text without '{' is returned as it is.
        /// </summary>
        public static string ecGetConvertedValue(this DataRow dr, string stExp)
        {
            if (stExp == null) return stExp;
            else if (stExp != null && stExp.IndexOf("{") < 0) return stExp;
            else
            {
                int i1 = -1;
                int i2 = -1;
                string drValue = "";
                string retVal = "";

                try
                {
                    while (!(stExp.IndexOf("{") < 0))
                    {
                        drValue = ecExtender.ecSubstringInset(stExp, '{', '}', out i1, out i2);
                        // The name is looked up by column name or caption before the value is
                        // read.
                        if (dr.Table.ecGetColumnIndex(drValue) >= 0)
                            retVal = dr[drValue].ToString();
                        // i1 and i2 mark the opening and closing brace, so the removed length
                        // includes both braces.
                        stExp = stExp.Remove(i1, i2 - i1 + 1);
                        stExp = stExp.Insert(i1, retVal.Trim());
                    }
                }
                catch (Exception xe)
                {
                    // The error appears only when GlobalVariable.ErrorLevelAlert is "High"; either
                    // way the text is returned with the placeholders replaced so far.
                    if (GlobalVariable.ErrorLevelAlert == "High") ecFunction.MessageBoxOnTop(xe.Message, "Get DataRow Evaluated Value");
                }
                return stExp;
            }
        }
        /// <summary>
        /// Names of numeric columns, tested on the full type name such as "System.Int32", leaving
        /// out any listed in excludedColumns.
        /// </summary>
        public static string[] ecGetNumericColumnNames(this DataTable dt, string[] excludedColumns = null)
        {
            string[] retVal = new string[0];
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (ecExtender.ecIsDataTypeNumeric(dt.Columns[cnt].DataType.UnderlyingSystemType.ToString()))
                    if (excludedColumns == null || ecExtender.ecSearchString(excludedColumns, dt.Columns[cnt].ColumnName) < 0)
                        retVal = ecExtender.ecAppendStringArray(retVal, new string[] { dt.Columns[cnt].ColumnName });
            }
            return retVal;
        }

        /// <summary>
        /// Marks every row deleted. Deleting an Added row removes it from Rows, so the same index
        /// then holds the next row; other rows stay in place as Deleted, and the index moves past
        /// them. For rows [Added, Unchanged], the first is removed, the second is marked Deleted,
        /// and the loop ends.
        /// </summary>
        public static void ecDeleteAllRows(this DataTable dt, bool acceptChanges = true)
        {
            int idx = 0;
            while (idx < dt.Rows.Count)
            {
                DataRow dr = dt.Rows[idx];
                if (dr.RowState != DataRowState.Deleted)
                {
                    dr.Delete();
                }
                else
                {
                    idx++;
                }
            }
            // Accepting physically removes the Deleted rows; passing false keeps them as pending
            // deletes for a later save.
            if (acceptChanges) dt.AcceptChanges();
        }
        /// <summary>
        /// Dataset-level property as text, or null when the key is absent.
        /// </summary>
        public static string ecGetExtendedProperties(this DataSet ds, string hashKey)
        {
            string retVal = null;
            if (ds.ExtendedProperties.Contains(hashKey)) retVal = ds.ExtendedProperties[hashKey].ToString();
            return retVal;
        }
        // This method will accept a datatable to group by and a params array of fieldnames
        //This method returns a grouped DataTable.
        // This method only supports the Sum aggregate function
        public static DataTable ecGroupBy(this DataTable dt, string[] fieldNames)
        {
            // Clone the columns in the table
            DataTable groupedTable = dt.Clone();

            // Make all columns nullable so our total fields can contain
            // null if there is no data
            for (int i = 0; i < groupedTable.Columns.Count; i++)
            {
                groupedTable.Columns[i].AllowDBNull = true;
                // ecAddDataRow writes into the row after adding it, which a read-only column would
                // refuse, so every copied column is made writable.
                groupedTable.Columns[i].ReadOnly = false;
            }

            // Rows are read in group-field order, so equal keys sit next to each other and one
            // pass forms the groups. For Region East 10, East 5, West 3, the result is East 15 and
            // West 3.
            try
            {
                // Create a DataView using the DefaultView of the DataTable
                DataView dataView = dt.DefaultView;
                // Sort the data in the DataView using the FieldNames passed to the method
                dataView.Sort = ecExtender.ecToString(fieldNames, ",");

                // Create an array for the previous values of the field names so we can
                // determine when the value changes.
                string[] previousFieldValues = new string[fieldNames.Length];
                // Totals cover numeric columns other than the group fields. Other non-numeric
                // columns keep the value from each group's first row.
                string[] sumList = ecGetNumericColumnNames(dt, fieldNames);
                // dataRow comes from dt.NewRow through ecCopyRow and is never added to dt. It
                // collects the running totals and is copied into groupedTable when its group ends.
                DataRow dataRow = null;

                // False means the next row opens a new group, so the first row always does.
                bool isFirstRow = false;
                // Loop through each row in the DataView
                foreach (DataRowView dataRowView in dataView)
                {
                    // Get a DataRow instead of a DataRowView
                    DataRow currentRow = dataRowView.Row;

                    // Loop through the fieldNames to see if the groupByField changed    
                    for (int i = 0; i < fieldNames.Length; i++)
                    {
                        // The fields are compared as text against the previous group's values; any
                        // difference ends the current group.
                        if (currentRow[fieldNames[i]] != null)
                            if (previousFieldValues[i] != currentRow[fieldNames[i]].ToString())
                            {
                                isFirstRow = false;
                                break;
                            }
                    }
                    // If this is the first row in the data view or
                    // if a GroupByField was different than before, then we need to create
                    // a new row in the new DataTable

                    if (!isFirstRow)
                    {
                        // Store the new row
                        if (dataRow != null)
                        {
                            groupedTable.ecAddDataRow(dataRow);
                        }

                        // The new group starts with a full copy of its first row, totals included.
                        dataRow = currentRow.ecCopyRow();
                        // Loop through each of the fieldNames and update the value
                        // in our array so we can tell when it changes
                        for (int i = 0; i < fieldNames.Length; i++)
                            if (currentRow[fieldNames[i]] != null)
                                previousFieldValues[i] = currentRow[fieldNames[i]].ToString();

                        isFirstRow = true;
                    }
                    else
                    {
                        // Since the row wasn't one the first row, we just need
                        // to add the value from the parameter to our existing value
                        for (int i = 0; i < sumList.Length; i++)
                        {
                            // Each numeric value is read through ecToNumber<double> and added to
                            // the running total.
                            if (currentRow[sumList[i]] != null)
                                dataRow[sumList[i]] = ecExtender.ecToNumber<double>(dataRow[sumList[i]].ToString()) + ecExtender.ecToNumber<double>(currentRow[sumList[i]].ToString());
                        }
                    }
                }
                // Add the last row to our new DataTable
                if (dataRow != null)
                {
                    // The last group has no following row to close it, so it is added after the
                    // loop.
                    groupedTable.ecAddDataRow(dataRow);
                }
            }
            catch (Exception ex)
            {
                ecFunction.MessageBoxOnTop(ex.Message, "DataTable Groupby Services");
                // On error, dt itself is returned, still sorted by the group fields because of the
                // DefaultView sort set above.
                return dt;
            }
            // Return our new DataTable Grouped
            return groupedTable;
        }

        // This method takes a DataRow to copy, creates a new row from its parent table,
        // assigns the values to the new row, then returns the new DataRow.
        public static DataRow ecCopyRow(this DataRow dr)
        {
            // The new row belongs to the same table but is not added to it. Cloning the ItemArray
            // copies references, so a byte[] value is shared with the original row.
            DataRow newRow = dr.Table.NewRow();
            // Since DataRow doesn't provide a Clone, we have to use the DataRow.ItemArray Property
            // to copy the values from the original row
            DataRow dataRow = dr;
            newRow.ItemArray = dataRow.ItemArray.Clone() as object[];
            return newRow;
        }
        /// <summary>
        /// Column name for the first caption that matches ignoring case, or "" when none does.
        /// </summary>
        public static string ecGetColumnFieldName(this DataTable dt, string captionName)
        {
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].Caption.Trim().ToLower() == captionName.ToLower())
                {
                    return dt.Columns[cnt].ColumnName;
                }
            }
            return "";
        }

        /// <summary>
        /// "ExcelTableColumnName" of the first column whose caption matches ignoring case; "" when
        /// nothing matches or the property is absent.
        /// </summary>
        public static string ecGetExcelTableColumnName(this DataTable dt, string xlCaptionName)
        {
            string retVal = string.Empty;
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
            {
                if (dt.Columns[cnt].Caption.Trim().ToLower() == xlCaptionName.ToLower())
                {
                    if (dt.Columns[cnt].ExtendedProperties.Contains("ExcelTableColumnName"))
                        retVal = dt.Columns[cnt].ExtendedProperties["ExcelTableColumnName"].ToString();
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Name of the first table whose name starts with "_exportto" in any case, or "".
        /// </summary>
        public static string ecGetTableForExport(this DataSet ds)
        {
            string retVal = string.Empty;
            for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                if (ecExtender.ecLeft(ds.Tables[cnt].TableName.ToLower(), 9) == "_exportto")
                {
                    retVal = ds.Tables[cnt].TableName;
                    break;
                }
            return retVal;
        }
        /// <summary>
        /// Replaces each non-blank value in "_" columns with ecParser1.EvaluateExpression of its
        /// text; the column type must accept the result. A table with no "_" columns is left as it
        /// is.
        /// </summary>
        public static void ecParseDataTableValue(this DataSet dsSource, DataTable dt, ecParser ecParser1)
        {
            string[] arrCols = new string[] { };
            for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
                if (ecExtender.ecLeft(dt.Columns[cnt].ColumnName, 1) == "_")
                    arrCols = ecExtender.ecAppendStringArray(arrCols, new string[] { dt.Columns[cnt].ColumnName });

            if (arrCols.Length == 0) return;
            foreach (DataRow dr in dt.Rows)
            {
                for (int cnt = 0; cnt < arrCols.Length; cnt++)
                    if (dr[arrCols[cnt]] != null && dr[arrCols[cnt]].ToString().Length > 0)
                        dr[arrCols[cnt]] = ecParser1.EvaluateExpression(dr[arrCols[cnt]].ToString());
            }
        }
        /// <summary>
        /// Groups with DataTable.Compute. Distinct group values form the result rows, and each
        /// aggregate column is filled by evaluating its function over the rows matching that group.
        /// The three aggregate arrays are matched by position.
        /// </summary>
        public static DataTable ecGroupBy(this DataTable table, string[] aggregate_columns, string[] aggregate_functions, Type[] column_types, string[] group_by_columns)
        {
            // First use a dataview to get distinct values of the group-by columns
            DataView view = new DataView(table);

            // Create a new table to store the results, with one column for each
            // group-by column and one column for each aggregate column.
            DataTable results = view.ToTable(true, group_by_columns);

            for (int icnt = 0; icnt < aggregate_columns.Length; icnt++)
            {
                results.Columns.Add(aggregate_columns[icnt], column_types[icnt]);
            }


            // Loop through each row of the group-by table and get the results of
            // each aggregate
            foreach (DataRow dr in results.Rows)
            {
                List<string> criteria = new List<string>();
                for (int cnt = 0; cnt < group_by_columns.Length; cnt++)
                {
                    criteria.Add(
                        string.Format("[{0}] = '{1}'",
                        group_by_columns[cnt],
                        dr[group_by_columns[cnt]].ToString().Replace("'", "''")));
                }
                // For group columns Region and Year, the criteria read "[Region] = 'East' AND
                // [Year] = '2'"; quotes in values are doubled.
                string strCriteria = string.Join(" AND ", criteria.ToArray());

                for (int cnt = 0; cnt < aggregate_columns.Length; cnt++)
                {
                    // An aggregate function is text such as "SUM(Amount)", evaluated only over the
                    // rows matching the criteria.
                    dr[aggregate_columns[cnt]] = table.Compute(aggregate_functions[cnt], strCriteria);
                }
            }
            return results;
        }

        /// <summary>
        /// Widens a copy of the table: each distinct transpose value becomes a column of the pivot
        /// column's type, and every row copies its pivot value into the column named by its own
        /// transpose value. Rows Jan 5 and Feb 7 gain columns Jan and Feb, with Jan 5 on row 1 and
        /// Feb 7 on row 2, the other cells left null.
        /// </summary>
        public static DataTable ecTransposeBy(this DataTable dt, string transposeFieldName, string pivotFieldName, string sortFieldName = "", OfficeOpenXml.Table.ExcelTable xlTable = null, string xlColumnTitle = "", string xlColumnGroupTitle = "", string xlColumnGroupKey = "")
        {
            if (dt == null || dt.Rows.Count == 0) return dt;
            DataTable retVal = dt.Copy();
            DataTable dtCols = new DataTable();
            string[] cols = new string[1];
            cols[0] = transposeFieldName;
            if (xlColumnTitle != null && xlColumnTitle.Length > 0) cols = ecExtender.ecAppendStringArray(cols, new string[] { xlColumnTitle });
            if (xlColumnGroupTitle != null && xlColumnGroupTitle.Length > 0) cols = ecExtender.ecAppendStringArray(cols, new string[] { xlColumnGroupTitle });
            if (xlColumnGroupKey != null && xlColumnGroupKey.Length > 0) cols = ecExtender.ecAppendStringArray(cols, new string[] { xlColumnGroupKey });
            // Distinct combinations include the title and group columns, so one transpose value
            // paired with two titles would add the same column name twice and throw
            // DuplicateNameException.
            dtCols = dt.DefaultView.ToTable(true, cols);

            if (sortFieldName.Length > 0)
            {
                dtCols.DefaultView.Sort = sortFieldName;
                DataView dv = dtCols.DefaultView;
                dtCols = dv.ToTable();
            }
            Type dType = dt.Columns[pivotFieldName].DataType;

            foreach (DataRow dr in dtCols.Rows)
            {
                // A blank transpose value goes into a column named "_xxx"; a value equal to an
                // existing column name makes Columns.Add throw.
                if (dr[transposeFieldName] == null || dr[transposeFieldName].ToString().Length == 0)
                    retVal.Columns.Add("_xxx", dType);
                else
                    retVal.Columns.Add(dr[transposeFieldName].ToString(), dType);
            }

            foreach (DataRow dr in retVal.Rows)
            {
                if (dr[transposeFieldName] == null || dr[transposeFieldName].ToString().Length == 0)
                    dr["_xxx"] = dr[pivotFieldName];
                else
                    dr[dr[transposeFieldName].ToString()] = dr[pivotFieldName];
            }
            // The distinct list is renamed to the ExcelColumnName, ExcelColumnTitle,
            // ExcelColumnGroupTitle and ExcelColumnGroupKey names that
            // ExcelReportAdapter.MapDynamicColumnNamesAndTitles reads.
            if (xlTable != null || xlColumnTitle.Length > 0)
            {
                dtCols.Columns[transposeFieldName].ColumnName = "ExcelColumnName";
                if (xlColumnTitle.Length > 0 && ecGetColumnIndex(dtCols, xlColumnTitle) >= 0) dtCols.Columns[xlColumnTitle].ColumnName = "ExcelColumnTitle";
                if (xlColumnGroupTitle.Length > 0 && ecGetColumnIndex(dtCols, xlColumnGroupTitle) >= 0) dtCols.Columns[xlColumnGroupTitle].ColumnName = "ExcelColumnGroupTitle";
                if (xlColumnGroupKey.Length > 0 && ecGetColumnIndex(dtCols, xlColumnGroupKey) >= 0) dtCols.Columns[xlColumnGroupKey].ColumnName = "ExcelColumnGroupKey";
                ExcelReportAdapter xlAdapter = new ExcelReportAdapter();
                xlAdapter.MapDynamicColumnNamesAndTitles(xlTable, dtCols, null);
            }
            return retVal;
        }
        /// <summary>
        /// Copies every table into a new dataset. Tables that have the key field, and are listed or
        /// no list is given, are filtered to the key value first. The filters stay on the source
        /// DefaultViews, and the other tables are copied through whatever filter their DefaultView
        /// already has.
        /// </summary>
        public static DataSet ecFilterTablesToNewDS(this DataSet sourceDS, string primaryKeyField, string primaryKeyValue, string[] tablesForFilter)
        {
            DataSet retVal = new DataSet();
            for (int cnt = 0; cnt < sourceDS.Tables.Count; cnt++)
            {
                if (ecGetColumnIndex(sourceDS.Tables[cnt], primaryKeyField) >= 0)
                {
                    if (tablesForFilter == null || tablesForFilter.Length == 0 || ecExtender.ecSearchString(tablesForFilter, sourceDS.Tables[cnt].TableName) >= 0)
                    {
                        // Numeric keys are compared unquoted, others quoted: key DocNo with value
                        // 5 gives "DocNo=5" or "DocNo='5'".
                        if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(sourceDS.Tables[cnt], primaryKeyField)))
                            sourceDS.Tables[cnt].DefaultView.RowFilter = primaryKeyField + "=" + primaryKeyValue;
                        else
                            sourceDS.Tables[cnt].DefaultView.RowFilter = primaryKeyField + "='" + primaryKeyValue + "'";
                    }
                }
                retVal.Tables.Add(sourceDS.Tables[cnt].DefaultView.ToTable());
            }

            return retVal;
        }
        /// <summary>
        /// True when a Select on the column and value finds a row; a bad filter, unknown column or
        /// type mismatch returns false.
        /// </summary>
        public static bool ecFindDataRow(this DataTable dt, string columnName, string searchValue)
        {
            bool retVal;
            string strFilter;
            try
            {
                if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(dt, columnName)))
                    strFilter = columnName + "=" + searchValue;
                else
                    strFilter = columnName + "='" + searchValue + "'";

                DataRow[] rows = dt.Select(strFilter);
                if (rows.Length > 0)
                    retVal = true;
                else
                    retVal = false;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Stacks the named comma-separated tables into one table, working on a dataset copy so the
        /// originals keep their constraints. The first table's schema is the base, and
        /// MissingSchemaAction.Add lets later tables bring extra columns.
        /// </summary>
        public static DataTable ecMergeTable(this DataSet ds, string tableNames, bool preserveChanges = true, MissingSchemaAction missingSchemaAction = MissingSchemaAction.Add, bool removeConstraints = true)
        {
            DataSet ds2 = ds.Copy();
            string[] tableNamesColl = ecExtender.ecToStringArray(tableNames, ',', true, true);
            DataTable retVal = new DataTable();
            retVal = ds2.Tables[tableNamesColl[0]].Clone();
            if (removeConstraints)
            {
                retVal.ecRemoveConstraints();
                retVal.ecAllowNullAndRead();
            }

            for (int cnt = 0; cnt < tableNamesColl.Length; cnt++)
            {
                // Each source table loses its constraints before merging so differing keys don't
                // reject rows.
                if (removeConstraints) ds2.Tables[tableNamesColl[cnt]].ecRemoveConstraints();
                retVal.Merge(ds2.Tables[tableNamesColl[cnt]], preserveChanges, missingSchemaAction);
            }

            return retVal;
        }
        public static void ecAllowNullAndRead(this DataTable dt)
        {
            for (int cntCol = 0; cntCol < dt.Columns.Count; cntCol++)
            {
                // Expression is cleared first because ADO.NET refuses to set ReadOnly false on a
                // column that still has an expression.
                dt.Columns[cntCol].Expression = "";
                dt.Columns[cntCol].AllowDBNull = true;
                dt.Columns[cntCol].ReadOnly = false;
            }
        }
        /// <summary>
        /// Copies only each column's name and type and the table name: no key, constraints,
        /// defaults, captions, expressions or extended properties. Column errors are swallowed,
        /// returning the columns added so far.
        /// </summary>
        public static DataTable ecCloneTable(this DataTable dt)
        {
            DataTable clone = new DataTable();
            try
            {
                for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
                {
                    clone.Columns.Add(dt.Columns[cnt].ColumnName, dt.Columns[cnt].DataType);
                }
            }
            catch (Exception)
            {
            }
            clone.TableName = dt.TableName;
            return clone;
        }
        /// <summary>
        /// Tries a full schema Clone and, if that throws, falls back to name-and-type columns.
        /// </summary>
        public static DataTable ecCloneTablexx(this DataTable dt)
        {
            DataTable clone = new DataTable();
            try
            {
                clone = dt.Clone();
            }
            catch
            {
                for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
                {
                    clone.Columns.Add(dt.Columns[cnt].ColumnName, dt.Columns[cnt].DataType);
                }
            }
            clone.TableName = dt.TableName;
            return clone;
        }
        /// <summary>
        /// Turns name/value rows into one row: each distinct colName value becomes a column, typed
        /// from colType or String, holding its colValue. Rows (Rate, 5, Decimal) and (Code, A,
        /// String) give one row with Rate 5 and Code "A".
        /// </summary>
        public static DataTable ecTransposeBy2(this DataTable dt, string colName, string colValue, string colType)
        {
            if (dt == null || dt.Rows.Count == 0) return dt;
            DataTable retVal = new DataTable();
            DataTable dtCols = new DataTable();
            string strCol = string.Empty;
            string strColType = string.Empty;

            try
            {
                dtCols = dt.DefaultView.ToTable(true, colName);

                foreach (DataRow dr in dtCols.Rows)
                {
                    if (colType == null) strColType = "String";
                    else
                        strColType = ecGetColumnValue<string>(dt, colType, "Value", colName + "='" + dr[0].ToString() + "'");
                    strCol = dr[0].ToString();
                    ecAddDataColumn(retVal, strCol, strColType);
                }

                DataRow drNew = retVal.NewRow();
                foreach (DataRow dr in dtCols.Rows)
                {
                    string colVal = ecGetColumnValue<string>(dt, colValue, "Value", colName + "='" + dr[0].ToString() + "'");
                    if (colVal != null && colVal.Length >= 0)
                        drNew[dr[0].ToString()] = colVal;
                }
                retVal.Rows.Add(drNew);
                retVal.TableName = dt.TableName;
            }
            catch (Exception xe)
            {
                // On error the message shows the column being built, and the partly built table is
                // still returned.
                MessageBox.Show(xe.Message + "\n\r Check your external datasource file with the following schema: \n\r Table Name: " + dt.TableName +
                                "\n\r Column Name: " + strCol + "\n\r Column Type: " + strColType, "Data Transposed Error Alert");
            }
            return retVal;
        }
        /// <summary>
        /// Inverse of ecTransposeBy2: one row per column holding its name, the first row's value as
        /// text, and its short type name. With no rows, Value stays DBNull.
        /// </summary>
        public static DataTable ecTransposeBack(this DataTable dt)
        {
            if (dt == null) return dt;
            DataTable retVal = new DataTable();
            ecAddDataColumn(retVal, new string[] { "ColumnName", "Value", "Type" }, new string[] { "String", "String", "String" }, null);
            try
            {
                for (int cnt = 0; cnt < dt.Columns.Count; cnt++)
                {
                    DataRow dr = retVal.NewRow();
                    dr[0] = dt.Columns[cnt].ColumnName;
                    dr[2] = dt.Columns[cnt].DataType.UnderlyingSystemType.Name;
                    if (dt.Rows.Count > 0 && dt.Rows[0][cnt] != null)
                        dr[1] = dt.Rows[0][cnt].ToString();
                    retVal.Rows.Add(dr);
                }
                retVal.TableName = dt.TableName;
            }
            catch (Exception xe)
            {
                MessageBox.Show(xe.Message + "\n\r Transaposed back error on the table: " + dt.TableName +
                                "\n\r Column Name: ", "Data Transposed Back Error Alert");
            }
            return retVal;
        }
        /// <summary>
        /// Counts columns whose names start with the prefix, "_" by default.
        /// </summary>
        public static int ecCountSpecialColumns(this DataTable dt, string preFixName = "_")
        {
            int cnt = 0;
            for (int cnt2 = dt.Columns.Count - 1; cnt2 >= 0; cnt2--)
            {
                if (ecExtender.ecLeft(dt.Columns[cnt2].ColumnName, preFixName.Length) == preFixName)
                {
                    cnt++;
                }
            }
            return cnt;
        }

        public static T ecGetColumnTotal<T>(this DataTable dt, string columnName, string filterCondition = "")
        {
            string value = string.Empty;
            double dTotal = 0;
            if (filterCondition.Length == 0)
                dTotal = Convert.ToDouble(dt.Compute("SUM(" + columnName + ")", string.Empty));
            else
                dTotal = Convert.ToDouble(dt.Compute("SUM(" + columnName + ")", filterCondition));
            value = ecExtender.ecToStrNoFormat(dTotal);
            return (T)Convert.ChangeType(value, typeof(T));
        }
        public static T ecGetExtendedProperties<T>(this DataTable dt, string tableHashKey)
        {
            string value = string.Empty;
            if (dt.ExtendedProperties.Contains(tableHashKey))
            {
                value = dt.ExtendedProperties[tableHashKey].ToString();
                // For string[] the stored object is returned as it is; other types go through its
                // text.
                if (typeof(T).UnderlyingSystemType.Name == "String[]")
                    return (T)Convert.ChangeType(dt.ExtendedProperties[tableHashKey], typeof(T));
                else
                    return (T)Convert.ChangeType(value, typeof(T));
            }
            else
                return default(T);
        }
        /// <summary>
        /// True when any table's "DataConnection" property is accepted by ecExtender.ecIsOLEDB.
        /// </summary>
        public static bool ecIsDataConnectionOLEDB(this DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                string dataConn = ecGetExtendedProperties<string>(dt, "DataConnection");
                if (dataConn != null && dataConn.Length > 0 && ecExtender.ecIsOLEDB(dataConn)) return true;
            }
            return false;
        }
        /// <summary>
        /// True when any table carries a non-blank "CommandText".
        /// </summary>
        public static bool ecHasCommandText(this DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.ExtendedProperties["CommandText"] != null && dt.ExtendedProperties["CommandText"].ToString().Trim().Length > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Column-level version; an unknown column throws NullReferenceException.
        /// </summary>
        public static T ecGetExtendedProperties<T>(this DataTable dt, string columnName, string tableHashKey)
        {
            string value = string.Empty;
            if (dt.Columns[columnName].ExtendedProperties.Contains(tableHashKey))
            {
                value = dt.Columns[columnName].ExtendedProperties[tableHashKey].ToString();
                return (T)Convert.ChangeType(value, typeof(T));
            }
            else
                return default(T);
        }
        public static void ecAddDataRow(this DataTable dt, List<string[]> items)
        {
            for (int cnt = 0; cnt < items.Count; cnt++)
            {
                // Each array goes through the string[] overload with excess columns allowed, so
                // the widest item decides the final column count.
                dt.ecAddDataRow(items[cnt], true);

            }
        }
        /// <summary>
        /// Adds one row from text items, widening the table first when allowed. Double quotes are
        /// stripped, so "\"A\"" is stored as A, and extra items beyond the column count are
        /// dropped.
        /// </summary>
        public static void ecAddDataRow(this DataTable dt, List<string> items, bool addExcessColumns = true)
        {
            if (addExcessColumns)
                if (dt.Columns.Count < items.Count)
                    dt.ecAddDataColumn(items.Count - dt.Columns.Count);
            dt.Rows.Add(dt.NewRow());

            int colNum = dt.Columns.Count;
            if (items.Count < colNum) colNum = items.Count;

            for (int i = 0; i < colNum; i++)
                dt.Rows[dt.Rows.Count - 1][i] = items[i].Replace("\"", "");
        }
        public static void ecAddDataRow(this DataTable dt, string[] items, bool addExcessColumns = true)
        {
            // Here the row is added before any widening, so the new columns also appear on every
            // existing row as empty values.
            dt.Rows.Add(dt.NewRow());
            if (addExcessColumns)
                if (dt.Columns.Count < items.Length)
                    dt.ecAddDataColumn(items.Length - dt.Columns.Count);
            int colNum = dt.Columns.Count;
            if (items.Length < colNum) colNum = items.Length;

            for (int i = 0; i < colNum; i++)
                dt.Rows[dt.Rows.Count - 1][i] = items[i].Replace("\"", "");
        }

        /// <summary>
        /// The loop runs newNumberOfColumnsToAdd + 1 times: with two existing columns and an
        /// argument of 1, it adds Column3 and Column4. An existing column with the same generated
        /// name makes Add throw.
        /// </summary>
        public static void ecAddDataColumn(this DataTable dataTable, int newNumberOfColumnsToAdd)
        {
            int columnNumber = dataTable.Columns.Count;

            for (int i = 0; i <= newNumberOfColumnsToAdd; i++)
            {
                columnNumber++;
                dataTable.Columns.Add("Column" + columnNumber, typeof(string));
            }
        }

        /// <summary>
        /// Returns ds2 itself when ds is null or empty, so callers must use the return value.
        /// Otherwise tables in ds that ds2 also has, matched ignoring case, are removed, and ds2 is
        /// merged in with preserveChanges true.
        /// </summary>
        public static DataSet ecMergeDataset(this DataSet ds, DataSet ds2)
        {
            if (ds == null || ds.Tables.Count == 0)
                ds = ds2;
            else
            {
                for (int cnt = 0; cnt < ds.Tables.Count; cnt++)
                    if (ds2.ecGetTableIndex(ds.Tables[cnt].TableName) >= 0)
                    {
                        // Stepping cnt back revisits the slot that the next table moved into.
                        ds.Tables.Remove(ds.Tables[cnt].TableName);
                        cnt--;
                    }
                ds.Merge(ds2, true);
            }
            return ds;
        }

        /// <summary>
        /// Returns the first row whose value equals the search text, ignoring case and surrounding
        /// spaces, or null.
        /// </summary>
        public static DataRow ecFindStringMannually(this DataTable dt, string columnName, string searchValue, int startRow, int endRow, int numberOfCols, bool findNext)
        {
            DataRow retVal = null;
            string firstFound = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[columnName] != null)
                    if (dr[columnName].ToString().Trim().ToLower() == searchValue.Trim().ToLower())
                    {
                        firstFound = dr[columnName].ToString();
                        retVal = dr;
                        break;
                    }

            }
            return retVal;
        }
        /// <summary>
        /// Index of the first row whose cell in colIndex contains keyString under comp, or -1.
        /// Top-down searches startRow to endRow inclusive, where 0 or an out-of-range endRow means
        /// the last row; bottom-up scans from the last row to row 0. Key "total" with
        /// OrdinalIgnoreCase matches "Grand Total".
        /// </summary>
        public static int ecGetRowIndexOfKeyString(this DataTable dt, int colIndex, string keyString, int startRow = 0, int endRow = 0, StringComparison comp = StringComparison.OrdinalIgnoreCase, bool bottomUp = false)
        {
            int retVal = -1;
            if (dt == null || dt.Rows.Count == 0) return -1;
            if (endRow == 0 || endRow >= dt.Rows.Count) endRow = dt.Rows.Count - 1;
            if (bottomUp == false)
            {
                for (int i = startRow; i <= endRow; i++)
                {
                    string stVal = "";
                    if (dt.Rows[i][colIndex] != null) stVal = dt.Rows[i][colIndex].ToString();
                    if (stVal != null && stVal.Length > 0)
                    {
                        if (stVal.IndexOf(keyString, comp) >= 0)
                        {
                            return i;
                        }
                    }
                }
            }
            else
            {
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    string stVal = "";
                    if (dt.Rows[i][colIndex] != null) stVal = dt.Rows[i][colIndex].ToString();
                    if (stVal != null && stVal.Length > 0)
                    {
                        if (stVal.IndexOf(keyString, comp) >= 0)
                        {
                            return i;
                        }
                    }
                }
            }
            return retVal;
        }
    }
}
