/*
 * Writes a DataSet's pending changes back to a database and records what went wrong.
 * SaveAllChangesToDatabase picks a connection from the first table that names a settings key in
 * its DataConnection property, falling back to GlobalVariable.DataConnString. It then sends the
 * set either to the OLE DB path, which builds and runs one statement per changed row, or to the
 * SQL path. The SQL path writes every table inside one transaction, using SqlBulkCopy or
 * SqlDataAdapter.Update for each, then saves audit rows and commits. m_HasErrors, the message
 * field and GlobalVariable.ConcurrencyViolationCounter are reset at the start of each SQL save and
 * read afterwards by the caller.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

namespace GarreNia
{
    class DatasetWriter
    {
        #region DatasetWriter Members

        /// <summary>
        /// True after the last SQL save rolled back or hit an over-long bulk-copy value. The OLE DB
        /// path never changes it.
        /// </summary>
        public bool HasErrorOccurredWhileSaving
        {
            get
            {
                return m_HasErrors;
            }
        }

        public string MessageOnWritingChangesToDatabase
        {
            get
            {
                return m_MessageOnWritingChangesToDatabase;
            }
        }

        /// <summary>
        /// Saves all modified rows in dataset to Database.
        /// Dataset need not be a table. It may contain many tables.
        /// </summary>
        /// <param name="modifiedDataset">Dataset or table containing modified rows to write to database</param>
        public void SaveAllChangesToDatabase(ref DataSet modifiedDataset, DataTable modifiedRowAuditSchema)
        {
            // dataconn holds the settings key taken from a table, while dataConnection holds the
            // connection string that key resolves to.
            string dataconn = string.Empty;
            string dataConnection = string.Empty;

            try
            {
                // Only the first table with a non-empty DataConnection property counts; the break
                // stops the search there. If reading the setting throws, the exception is
                // swallowed and dataConnection stays empty.
                foreach (DataTable tbl in modifiedDataset.Tables)
                {
                    dataconn = tbl.ecGetExtendedProperties<string>("DataConnection");
                    if (dataconn != null && dataconn.Length > 0)
                    {
                        dataConnection = GarreNia.Properties.Settings.Default[dataconn].ToString();
                        break;
                    }
                }
            }
            catch
            {
            	
            }
            if (dataConnection == null || dataConnection.Length == 0)
                dataConnection = GlobalVariable.DataConnString;


            // The OLE DB check looks at the settings key name, not at the resolved connection
            // string.
            if (ecExtender.ecIsOLEDB(dataconn))
            {
                SaveAllChangesUsingOLEDB(ref modifiedDataset, dataConnection);
            }
            else
            {
                // This branch is reached only when GlobalVariable.DataConnString is also empty,
                // because the fallback above has already been applied. The SQL1 setting is used if
                // it is non-empty.
                if (dataConnection == null || dataConnection.Length == 0)
                {
                    if (GarreNia.Properties.Settings.Default["SQL1"].ToString().Length > 0)
                        dataConnection = GarreNia.Properties.Settings.Default["SQL1"].ToString();
                      else
                        dataConnection = GlobalVariable.DataConnString;
                }

                SaveAllChangesToDatabaseUsingSQL(ref modifiedDataset, modifiedRowAuditSchema, dataConnection);
            }
        }

        /// <summary>
        /// Runs for each row only while ContinueUpdateOnError is on, so failed rows are counted
        /// instead of stopping the update. The type test matches exactly DBConcurrencyException,
        /// not subclasses of it.
        /// </summary>
        private void da_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.Status == UpdateStatus.ErrorsOccurred)
            {
                if (e.Errors.GetType() == typeof(DBConcurrencyException))
                {
                    e.Status = UpdateStatus.ErrorsOccurred;
                    GlobalVariable.ConcurrencyViolationCounter++;
                }
            }
        }

        /// <summary>
        /// Writes audit rows for one table of the change copy, as described by one row of the audit
        /// schema. That schema row supplies SourceColumn, DatasetColumn, SelectText,
        /// DatasetTableName and CommandText. da.SelectCommand is the caller's command, which is
        /// enlisted in the save transaction, so the audit writes commit or roll back with the main
        /// save. Any error is shown in a message box and swallowed, so a failed audit does not roll
        /// back the data.
        /// </summary>
        private void SaveAuditTrailForModifiedRow(SqlDataAdapter da, DataTable dtAuditTrail, DataRow drAuditTrailSchema)
        {
            DataSet dsAuditTrail = new DataSet();
            DataTable dtAuditTrailDetails = new DataTable();
            DataTableMapping dtMapping;

            // Source and dataset column lists are paired by position when building the table
            // mapping.
            string[] sourceCols = ecExtender.ecToStringArray(drAuditTrailSchema["SourceColumn"].ToString(), ',', true, true);
            string[] destCols = ecExtender.ecToStringArray(drAuditTrailSchema["DatasetColumn"].ToString(), ',', true, true);

            SqlCommand dbcon = new SqlCommand();

            try
            {
                dbcon.CommandText = drAuditTrailSchema["SelectText"].ToString();

                dtMapping = ecFunction.CreateDataTableMapping(drAuditTrailSchema["DatasetTableName"].ToString(),
                        drAuditTrailSchema["DatasetTableName"].ToString(),
                        sourceCols,
                        destCols);

                da.TableMappings.Add(dtMapping);

                // The WHERE 1=0 suffix returns no rows, so this Fill only brings the audit table's
                // columns into dtAuditTrailDetails.
                da.SelectCommand.CommandText = drAuditTrailSchema["SelectText"].ToString() + " WHERE 1=0 ";


                da.Fill(dtAuditTrailDetails);

                //set modified status is instead of default modified status
                dtAuditTrail.ecAddDataColumn("AuditTrailRowState", "String");
                foreach (DataRow rw in dtAuditTrail.Rows)
                {
                    // A deleted row's current values cannot be read. RejectChanges restores its
                    // original values, so the audit can record what was removed.
                    if (rw.RowState.ToString().Trim().ToLower() == "deleted")
                    {
                        rw.RejectChanges();
                        rw["AuditTrailRowState"] = "Deleted";
                    }
                    else if (rw.RowState.ToString().Trim().ToLower() == "added")
                        rw["AuditTrailRowState"] = "Added";
                    else if (rw.RowState.ToString().Trim().ToLower() == "modified")
                        rw["AuditTrailRowState"] = "Modified";
                }

                // The helper merges the labelled change rows into dtAuditTrailDetails, and the
                // Update below sends whatever those merged rows hold as pending changes.
                dtAuditTrailDetails.ecMergeDataTableRows(dtAuditTrail);


                // The command builder the caller bound to da derives the insert, update and delete
                // commands from this select text.
                da.SelectCommand.CommandText = drAuditTrailSchema["CommandText"].ToString();

                da.Update(dtAuditTrailDetails);
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to save audit trail.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Writes one table on its own connection, outside any transaction. SqlCommandBuilder
        /// generates the insert, update and delete commands from commandText, so that select has to
        /// return a key column for updates and deletes to work. Nothing happens when UpdatedRows is
        /// null, and errors are shown in a message box instead of being thrown.
        /// </summary>
        public static void SaveToDatabase(DataTable UpdatedRows, string commandText)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection dbcon = new SqlConnection(GlobalVariable.DataConnString);

            SqlCommand dbcommandSelect = new SqlCommand(commandText, dbcon);

            da.SelectCommand = dbcommandSelect;

            SqlCommandBuilder sqlcb = new SqlCommandBuilder(da);	// for update delete and insert

            if (UpdatedRows != null)
            {
                try
                {
                    da.Update(UpdatedRows);
                    UpdatedRows.AcceptChanges();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception: " + ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }
        }

        /// <summary>
        /// Writes each changed row with its own statement on one open connection and no
        /// transaction. An exception stops the loop and propagates to the caller, and the using
        /// block closes the connection. For each table, SourceTableName names the target table and
        /// CommandText holds the column list passed to the statement builders. Unchanged rows
        /// produce an empty command and are skipped.
        /// </summary>
        public void SaveAllChangesUsingOLEDB(ref DataSet modifiedDataset, string dataConnection)
        {
            using (OleDbConnection dbcon = new OleDbConnection(dataConnection))
            {
                OleDbDataAdapter da = new OleDbDataAdapter();

                dbcon.Open();

                OleDbCommandBuilder sqlcb = new OleDbCommandBuilder(da);	// for update delete and insert

                foreach (DataTable dtModifiedTable in modifiedDataset.Tables)
                {
                    foreach (DataRow rw in dtModifiedTable.Rows)
                    {
                        string sourceTableName = dtModifiedTable.ecGetExtendedProperties<string>("SourceTableName");
                        string[] sourceCols = dtModifiedTable.ecGetExtendedProperties<string>("CommandText").ecToStringArray();

                        if (sourceTableName.Length > 0)
                        {
                            OleDbCommand dbcom = new OleDbCommand();
                            dbcom.Connection = dbcon;

                            string command = string.Empty;
                            if (rw.RowState == DataRowState.Modified)
                                command = OleDBHelper.GetUpdateStatementInFoxPro(sourceTableName, dtModifiedTable, rw, sourceCols);
                            else if (rw.RowState == DataRowState.Added)
                                command = OleDBHelper.GetInsertStatementInFoxPro(sourceTableName, dtModifiedTable, rw, sourceCols, dbcom);
                            else if (rw.RowState == DataRowState.Deleted)
                                command = OleDBHelper.GetDeleteStatementInFoxPro(sourceTableName, dtModifiedTable, rw, sourceCols);

                            dbcom.CommandText = command;

                            if (command.Length > 0)
                                dbcom.ExecuteNonQuery();

                            // Deleted rows are not accepted one by one, because accepting a
                            // deleted row removes it from the Rows collection being enumerated.
                            // The table-level AcceptChanges after the loop clears them.
                            if (rw.RowState != DataRowState.Deleted)
                                rw.AcceptChanges();
                        }
                    }//foreach row
                    dtModifiedTable.AcceptChanges();
                } //foreach table
            }
        }

        /// <summary>
        /// Writes every changed table in one SQL transaction, then writes the audit rows and
        /// commits. If anything throws, the whole save is rolled back, m_HasErrors is set and the
        /// exception is rethrown to the caller. If the dataset has no changes, nothing is opened
        /// and the error fields keep their previous values.
        /// </summary>
        public void SaveAllChangesToDatabaseUsingSQL(ref DataSet modifiedDataset, DataTable modifiedRowAuditSchema, string dataConnection)
        {
            DataSet dsUpdatedRows = null;
            SqlConnection dbcon = new SqlConnection(string.IsNullOrEmpty(dataConnection) ? GlobalVariable.DataConnString : dataConnection);
            SqlCommand dbcommandSelect = new SqlCommand();
            dbcommandSelect.Connection = dbcon;
            SqlCommandBuilder sqlcb = new SqlCommandBuilder();	// for update delete and insert
            SqlTransaction dbTrans;
            string[] strSourceCol, strDatasetCol;
            ArrayList arrReset = new ArrayList();
            GlobalVariable.ConcurrencyViolationCounter = 0;

            if (modifiedDataset.HasChanges())
            {
                if (modifiedRowAuditSchema != null)
                {
                    // The change copy has to be taken before any update runs, because a successful
                    // Update accepts the rows and their states are lost. The audit trail reads the
                    // row states from this copy.
                    dsUpdatedRows = modifiedDataset.GetChanges();
                    // the copy takes no unchanged parent of a deleted row, which the audit trail puts back
                    dsUpdatedRows.EnforceConstraints = false;
                }

                dbcon.Open();

                //	Start a local transaction 
                dbTrans = dbcon.BeginTransaction();

                //	Enlist the command in the current transaction
                dbcommandSelect.Transaction = dbTrans;

                m_HasErrors = false;
                m_MessageOnWritingChangesToDatabase = "";

                try
                {
                    // Expression columns are removed for the whole save and restored in finally
                    // from entries of table name, column name and expression.
                    arrReset = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref modifiedDataset);

                    DataTable changedRows = null;
                    for (int i = 0; i < modifiedDataset.Tables.Count; i++)
                    {
                        // GetChanges returns null for a table with no pending rows, so that table
                        // is skipped.
                        changedRows = modifiedDataset.Tables[i].GetChanges();
                        if (changedRows != null)
                        {
                            if (changedRows.ExtendedProperties["CommandText"] != null && changedRows.ExtendedProperties["CommandText"].ToString().Trim().Length > 0)
                            {
                                // One command object, enlisted in the transaction, is shared by
                                // every adapter. Only its text changes per table, and sqlcb is
                                // rebound to each new adapter.
                                dbcommandSelect.CommandText = modifiedDataset.Tables[i].ExtendedProperties["CommandText"].ToString();
                                SqlDataAdapter da = new SqlDataAdapter();

                                da.SelectCommand = dbcommandSelect;
                                sqlcb.DataAdapter = da;

                                if (da.SelectCommand.CommandText.Trim().Length > 0)
                                {
                                    // Bulk copy is used only when the BulkCopy setting is "on"
                                    // (case-insensitive) and the table has more than 50 changed
                                    // rows, none of them modified or deleted. For example, 120
                                    // added rows go through bulk copy, but 120 added rows plus 1
                                    // modified row go through the adapter.
                                    if (GlobalVariable.BulkCopy.ToLower() == "on" && changedRows.Rows.Count > 50 &&
                                        changedRows.GetChanges(DataRowState.Modified) == null && changedRows.GetChanges(DataRowState.Deleted) == null)
                                    {
                                        using (SqlBulkCopy bc = new SqlBulkCopy(dbcon, SqlBulkCopyOptions.Default, dbTrans))
                                        {
                                            try
                                            {
                                                // The destination table is the text after the first
                                                // " FROM ". Newlines and tabs are turned into spaces
                                                // only to find that index; each replacement keeps
                                                // the length, so the index still lines up with the
                                                // original text. For example, "SELECT a, b FROM
                                                // dbo.T" gives "dbo.T".
                                                string queryString = dbcommandSelect.CommandText.Substring(dbcommandSelect.CommandText.Replace("\n", " ").Replace("\r", " ").Replace("\t", " ").IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase) + 5).Trim();

                                                // With explicit lists, the k-th SourceColumn entry
                                                // is mapped to the k-th DatasetColumn entry, so
                                                // DatasetColumn needs at least as many entries.
                                                if (modifiedDataset.Tables[i].ExtendedProperties["SourceColumn"] != null && modifiedDataset.Tables[i].ExtendedProperties["SourceColumn"].ToString().Length > 0)
                                                {
                                                    strSourceCol = modifiedDataset.Tables[i].ExtendedProperties["SourceColumn"].ToString().ecToStringArray(',', true, true);
                                                    strDatasetCol = modifiedDataset.Tables[i].ExtendedProperties["DatasetColumn"].ToString().ecToStringArray(',', true, true);

                                                    for (int k = 0; k < strSourceCol.Length; k++)
                                                        bc.ColumnMappings.Add(strSourceCol[k], strDatasetCol[k]);

                                                    da.TableMappings.Add(ecFunction.CreateDataTableMapping(modifiedDataset.Tables[i].TableName,
                                                        modifiedDataset.Tables[i].TableName,
                                                        strSourceCol,
                                                        strDatasetCol));
                                                }
                                                else
                                                {
                                                    //get columnmapping
                                                    string strcomm = dbcommandSelect.CommandText.Replace("\n", " ").Replace("\r", " ").Replace("\t", "").Replace(",", " , ");

                                                    // The schema-only query gives the destination's
                                                    // column names. A changed column is mapped only if
                                                    // its name appears in the command text and also
                                                    // exists in the destination.
                                                    DataTable dt = DataSetFactory.ExecuteQuery<DataTable>("SELECT * FROM " + queryString + " WHERE 1=0", null);

                                                    Int32 colindex = -1;

                                                    foreach (DataColumn dataCol in changedRows.Columns)
                                                    {
                                                        if (strcomm.IndexOf(" " + dataCol.ColumnName + " ") >= 0)
                                                        {
                                                            colindex = dt.ecGetColumnIndex(dataCol.ColumnName);
                                                            if (colindex >= 0)
                                                                bc.ColumnMappings.Add(dataCol.ColumnName, dt.Columns[colindex].ColumnName);
                                                        }
                                                    }
                                                }

                                                // BulkCopyTimeout is in seconds and never goes below
                                                // 600. A larger CommandTimeout is used as it is.
                                                if (GlobalVariable.CommandTimeout < 600)
                                                    bc.BulkCopyTimeout = 600;
                                                else
                                                    bc.BulkCopyTimeout = GlobalVariable.CommandTimeout;

                                                bc.DestinationTableName = queryString;
                                                bc.WriteToServer(changedRows);

                                                // WriteToServer leaves the row states unchanged, so
                                                // the source table's changes are accepted here.
                                                modifiedDataset.Tables[i].AcceptChanges();
                                            }
                                            catch (SqlException ex)
                                            {
                                                // For this server message, the first number in the
                                                // text is taken as the 1-based column id, and idx is
                                                // the 0-based position in the copy's sorted
                                                // mappings. Non-public SqlBulkCopy fields are read
                                                // by reflection to get that column's name and
                                                // maximum length. The error is then rethrown as a
                                                // FormatException with a readable message, and the
                                                // outer catch rolls back the transaction.
                                                if (ex.Message.Contains("Received an invalid column length from the bcp client for colid"))
                                                {
                                                    string pattern = @"\d+";
                                                    System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(ex.Message, pattern);

                                                    var idx = Convert.ToInt32(match.Value) - 1;

                                                    FieldInfo fi = typeof(SqlBulkCopy).GetField("_sortedColumnMappings", BindingFlags.NonPublic | BindingFlags.Instance);
                                                    var sortedColumns = fi.GetValue(bc);
                                                    var items = (Object[])sortedColumns.GetType().GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sortedColumns);

                                                    FieldInfo itemFli = items[idx].GetType().GetField("_metadata", BindingFlags.NonPublic | BindingFlags.Instance);
                                                    var metadata = itemFli.GetValue(items[idx]);

                                                    var column = metadata.GetType().GetField("column", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(metadata);
                                                    var length = metadata.GetType().GetField("length", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(metadata);

                                                    m_HasErrors = true;
                                                    throw new FormatException(String.Format("Column: {0} contains data with a length greater than: {1}", column, length));
                                                }
                                                else throw ex;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The table mapping is added whenever the SourceColumn
                                        // property exists, even if it is empty.
                                        if (modifiedDataset.Tables[i].ExtendedProperties["SourceColumn"] != null)
                                        {
                                            strSourceCol = modifiedDataset.Tables[i].ExtendedProperties["SourceColumn"].ToString().ecToStringArray(',', true, true);
                                            strDatasetCol = modifiedDataset.Tables[i].ExtendedProperties["DatasetColumn"].ToString().ecToStringArray(',', true, true);

                                            da.TableMappings.Add(ecFunction.CreateDataTableMapping(modifiedDataset.Tables[i].TableName,
                                                modifiedDataset.Tables[i].TableName,
                                                strSourceCol,
                                                strDatasetCol));
                                        }

                                        // With ContinueUpdateOnError, failing rows keep their
                                        // errors and the update goes on. Those rows are counted in
                                        // the handler rather than aborting the transaction.
                                        if (GlobalVariable.ContinueUpdateOnError)
                                        {
                                            da.ContinueUpdateOnError = true;
                                            da.RowUpdated += new SqlRowUpdatedEventHandler(da_RowUpdated);
                                        }

                                        // Updating the dataset's own table, not the changedRows
                                        // copy, lets the adapter accept changes on the rows the
                                        // caller holds.
                                        da.Update(modifiedDataset.Tables[i]);

                                        if (GlobalVariable.ContinueUpdateOnError)
                                            da.RowUpdated -= new SqlRowUpdatedEventHandler(da_RowUpdated);
                                    }
                                }
                                else
                                    modifiedDataset.Tables[i].AcceptChanges();
                            }
                            else
                                m_MessageOnWritingChangesToDatabase += (m_MessageOnWritingChangesToDatabase.Length > 0) ? "\r" + "\t" : "";
                        }
                    } // foreach (dataset.table)

                    // Audit rows are written only when an audit schema was given. Each schema row
                    // is matched, case-insensitively, to the table of the same name in the change
                    // copy.
                    if (dsUpdatedRows != null && modifiedRowAuditSchema != null)
                        if (modifiedRowAuditSchema.Rows.Count > 0)
                        {
                            foreach (DataRow rw in modifiedRowAuditSchema.Rows)
                            {
                                for (int ctr = 0; ctr < dsUpdatedRows.Tables.Count; ctr++)
                                    if (rw["DatasetTableName"].ToString().ToLower() ==
                                        dsUpdatedRows.Tables[ctr].TableName.ToLower())
                                    {
                                        SqlDataAdapter da2 = new SqlDataAdapter();

                                        da2.SelectCommand = dbcommandSelect;
                                        sqlcb.DataAdapter = da2;

                                        SaveAuditTrailForModifiedRow(da2,
                                                 dsUpdatedRows.Tables[ctr],
                                                 rw);
                                    }
                            }
                        }

                    // The commit comes only after every table and every audit write, so the data
                    // and its audit are saved together or not at all.
                    dbTrans.Commit();
                }
                catch (Exception ex)
                {
                    m_HasErrors = true;
                    dbTrans.Rollback();
                    throw ex;
                }
                finally
                {
                    // Restores the expression columns and closes the connection whether the save
                    // committed or rolled back.
                    for (int i = 0; i < arrReset.Count; i++)
                        modifiedDataset.Tables[((string[])arrReset[i])[0]].Columns[((string[])arrReset[i])[1]].Expression = ((string[])arrReset[i])[2];

                    dbcon.Close();
                    dbcon = null;
                    dbcommandSelect = null;
                    dbTrans = null;
                    sqlcb = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Reset to false at the start of each SQL save and set to true on rollback or on an
        /// over-long bulk-copy value.
        /// </summary>
        private bool m_HasErrors = false;
        /// <summary>
        /// Reset to empty at the start of each SQL save. The only other write to it adds a
        /// separator and only when the text is already non-empty.
        /// </summary>
        private string m_MessageOnWritingChangesToDatabase = "";
    }
}
