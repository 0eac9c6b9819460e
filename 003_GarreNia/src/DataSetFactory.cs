/*
 * Loads SQL Server query results, and in some paths OLE DB, DBF file or EBIRForms folder data,
 * into DataSet tables. Each table is tagged with extended properties such as SelectText,
 * CommandText and GroupWhereClause, and those tags are later read back to refill the tables or to
 * write edits to the database. An instance keeps one DataSet in m_DataSet: the constructors,
 * BuildDataSet and the AddDataTable overloads fill it, the accessor and filter methods read it,
 * and SaveChanges or WriteAllChangesToDatabase push its changes through SqlCommandBuilder and then
 * accept them locally. The static methods build a fresh table or set on each call, and
 * RetrieveDataset picks a loader from the connection name. Many failures are shown in a message
 * box and swallowed, while the stored-procedure and EBIRForms helpers throw instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Microsoft.VisualBasic;
using System.Web.UI;
using GarreNia.Properties;
using System.Collections;
using System.Reflection;
using System.Windows.Forms.VisualStyles;
using System.Data.OleDb;

namespace GarreNia
{
    class DataSetFactory
    {
        /// <summary>
        /// Passed as the options argument of the MessageBox.Show calls in this class that take
        /// options. The value is not one of the named MessageBoxOptions members, so it is cast from
        /// an integer.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Collects one note per changed table that WriteAllChangesToDatabase could not write. It
        /// is reset to empty at the start of each save that has changes, is read through
        /// MessageOnWritingChangesToDatabase, and stays null until the first such save.
        /// </summary>
        string m_MessageOnWritingChangesToDatabase;
        /// <summary>
        /// The set every instance method works on. It stays null after the parameterless
        /// constructor, or after the deferred constructor with false, until BuildDataSet or an
        /// AddDataTable overload creates it. RefreshTable, RefreshTable2 and
        /// WriteAllChangesToDatabase replace it with a new object, so a reference obtained earlier
        /// through the DataSet property keeps pointing at the old set.
        /// </summary>
        DataSet m_DataSet;
        /// <summary>
        /// First table and a view over it, assigned only in BuildDataSet. The other loading and
        /// refresh methods leave them on whatever BuildDataSet last filled, or null if it never
        /// ran.
        /// </summary>
        DataTable m_DataTable;
        DataView m_DataView;
        /// <summary>
        /// Query text run by BuildDataSet. It is empty until a constructor or the SelectStatement
        /// setter supplies it.
        /// </summary>
        private string m_Select = "";
        /// <summary>
        /// Cleared at the start of a save that has rows to write and set when that save fails, in
        /// both WriteChangesToDatabase and WriteAllChangesToDatabase. HasErrorsOccurredWhileSaving
        /// therefore reflects only the latest such save.
        /// </summary>
        private bool m_HasErrors = false;
        private string m_DatasetTableName = string.Empty;
        private string m_DateGLColumn = string.Empty;

        /// <summary>
        /// Leaves m_DataSet null. Call an AddDataTable overload, set SelectStatement or call
        /// BuildDataSet before using any accessor, or the accessor throws NullReferenceException.
        /// </summary>
        public DataSetFactory()            {        }
        /// <summary>
        /// Runs the query at once, so a bad statement or an unreachable server throws from the
        /// constructor.
        /// </summary>
        public DataSetFactory(string SelectStatement)
        {
            m_Select = SelectStatement;
            BuildDataSet();
        }

        /// <summary>
        /// Write-only property. Every assignment reruns BuildDataSet, which discards the current
        /// m_DataSet together with any unsaved edits in it.
        /// </summary>
        public string SelectStatement
        {
            set
            {
                m_Select = value;
                BuildDataSet();
            }
        }

        /// <summary>
        /// With BuildDataSetNow false only the statement is stored, and the caller can run
        /// BuildDataSet later.
        /// </summary>
        public DataSetFactory(string SelectStatement, bool BuildDataSetNow)
        {
            m_Select = SelectStatement;
            if (BuildDataSetNow)
                BuildDataSet();
        }

        /// <summary>
        /// Fills a fresh DataSet from m_Select over GlobalVariable.DataConnString; the adapter
        /// opens and closes the connection by itself. A batch of several statements yields tables
        /// named Table, Table1 and so on, and m_DataTable and m_DataView take the first of them. A
        /// statement that returns no result set leaves Tables empty, so Tables[0] throws. Tables
        /// built here carry none of the extended properties that RefreshTable2 reads.
        /// </summary>
        public void BuildDataSet()
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter(m_Select, GlobalVariable.DataConnString);
            m_DataSet = new DataSet();
            dataAdapter.Fill(m_DataSet);
            m_DataTable = m_DataSet.Tables[0];
            m_DataView = new DataView(m_DataSet.Tables[0]);
        }

        /// <summary>
        /// Returns the live set, not a copy. Edits made through it are what SaveChanges,
        /// HasUnsavedData and WriteAllChangesToDatabase see.
        /// </summary>
        public DataSet DataSet { get { return m_DataSet; } }

        public DataTable DataTable()
        {
            return m_DataTable;
        }

        public DataTable DataTable(int TableIndex)
        {
            return m_DataSet.Tables[TableIndex];
        }

        /// <summary>
        /// Tables[name] returns null for an unknown name, while the index overload above throws for
        /// an index out of range.
        /// </summary>
        public DataTable DataTable(string TableName)
        {
            return m_DataSet.Tables[TableName];
        }

        #region Adding DataTable to Current Dataset

        /// <summary>
        /// Convenience form that passes holdFields false, so an existing table of that name is
        /// cleared before it is refilled.
        /// </summary>
        public void AddDataTable(string selectStatement, string tableName, string connStr)
        {
            AddDataTable(selectStatement, tableName, false, connStr);
        }

        /// <summary>
        /// Adds a new Datatable to the Current Dataset
        /// </summary>
        public void AddDataTable(string tableName, string selectText, string commandText, string whereClause, string groupWhereClause)
        {
            // Splits each of the three semicolon-separated lists with the same ecToStringArray
            // options, so their entries line up by position. The i-th name, select and command
            // text then describe the i-th result set of the combined batch.
            AddDataTable(tableName.ecToStringArray(';', true, true), selectText.ecToStringArray(';', true, true),
                commandText.ecToStringArray(';', true, true), whereClause, groupWhereClause);
        }

        /// <summary>
        /// Joins all the selects into one batch, runs it in a single Fill, then names and tags the
        /// resulting tables by position. tableName, selectText and commandText must have the same
        /// length, and each select must return exactly one result set, for the names and tags to
        /// land on the matching tables.
        /// </summary>
        public void AddDataTable(string[] tableName, string[] selectText, string[] commandText, string whereClause, string groupWhereClause)
        {
            string select = string.Empty;
            for (int i = 0; i < selectText.Length; i++)
            {
                // Example: for pieces "select a" and "select b", the first is appended with a
                // space because select is still blank, giving " select a". The second has no
                // semicolon of its own, so it is joined with "; ", giving " select a; select b".
                if (selectText[i].IndexOf(';') > 0 || select.Trim().Length == 0)
                    select = select + " " + selectText[i];
                else
                    select = select + "; " + selectText[i];

                // ecAddWhereClause runs on the whole accumulated text after each piece, not on
                // each piece alone. With three selects it is applied three times to a growing
                // batch.
                select = select.ecAddWhereClause(whereClause, groupWhereClause);
            }
            SqlDataAdapter dataAdapter = new SqlDataAdapter(select, GlobalVariable.DataConnString);

            // Creates the set on first use, which lets this overload follow the parameterless
            // constructor.
            if (m_DataSet == null)
                m_DataSet = new DataSet();

            // Existing tables with the requested names are dropped first. Otherwise renaming the
            // new tables below would collide with them and throw DuplicateNameException.
            for (int i = 0; i < tableName.Length; i++)
            {
                if (m_DataSet.Tables[tableName[i]] != null)
                    m_DataSet.Tables.Remove(tableName[i]);
            }

            // The table count before filling marks where the new tables start. Earlier tables keep
            // their positions, and only the new ones are renamed and tagged.
            int tableIndex = m_DataSet.Tables.Count;
            // Fill with the source name Table101 names the result sets Table101, Table1011,
            // Table1012 and so on. The loop below replaces those placeholder names by position.
            dataAdapter.Fill(m_DataSet, "Table101"); 
            for (int index = 0; index < tableName.Length; index++)
            {
                m_DataSet.Tables[tableIndex + index].TableName = tableName[index];
                // OutExtendedProperties reads these keys back for RefreshTable2.
                // WriteAllChangesToDatabase uses CommandText from the same tables to build the
                // update commands.
                m_DataSet.Tables[tableIndex + index].ExtendedProperties.Add("TableName", tableName[index]);
                m_DataSet.Tables[tableIndex + index].ExtendedProperties.Add("SelectText", selectText[index]);
                m_DataSet.Tables[tableIndex + index].ExtendedProperties.Add("CommandText", commandText[index]);
                m_DataSet.Tables[tableIndex + index].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);
            }
        }

        /// <summary>
        /// Adds a new Datatable to the Current Dataset
        /// </summary>
        public void AddDataTable(string selectStatement, string tableName, bool holdFields, string connStr)
        {
            // The text is split into per-table SelectText values before ecAddWhereClause with
            // empty clauses rewrites it. The rewritten whole batch is what actually runs.
            string[] arrSelectText = selectStatement.ecToStringArray(';', true, true);

            selectStatement = selectStatement.ecAddWhereClause("", "");
            SqlDataAdapter dataAdapter = new SqlDataAdapter(selectStatement, connStr);

            if (m_DataSet == null)
                m_DataSet = new DataSet();

            // If the table already exists and holdFields is false, its rows are cleared so the
            // fill reloads it. With holdFields true the existing rows stay, and Fill adds to them,
            // merging by primary key when the table has one.
            if (m_DataSet.Tables[tableName] != null)
                if (!holdFields)
                    m_DataSet.Tables[tableName].Clear();

            // Only tables created by this fill get a SelectText. Example: on an empty set, the
            // select "A;B" with the name X creates X and X1, tagged "A" and "B". If X already
            // existed and the batch returns one result set, Fill reuses X, no table is added and
            // the loop does not run.
            int tableIndex = m_DataSet.Tables.Count;
            dataAdapter.Fill(m_DataSet, tableName);

            for (int index = tableIndex; index < m_DataSet.Tables.Count; index++)
            {
                m_DataSet.Tables[index].ExtendedProperties.Add("SelectText", arrSelectText[index - tableIndex]);
            }
        }
        #endregion


       #region Table Accessor Methods
        /// <summary>
        /// Reloads every table from its saved SelectText, narrowed by whereClause through
        /// ecAddWhereClause. Clone keeps the schema but drops all rows, so the fills below start
        /// from empty tables instead of merging into old data. Errors are shown in a message box,
        /// and the set may then be only partly filled.
        /// </summary>
        public void RefreshTable(string whereClause)
        {
            string select;
            ArrayList arrColumns = new ArrayList();
            try
            {
                m_DataSet = m_DataSet.Clone();
                // Expression columns are taken off before filling and recorded as string arrays of
                // table name, column name and expression. The finally block puts every expression
                // back, even when a fill fails.
                arrColumns = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref m_DataSet);
               
                for (int index = 0; index < m_DataSet.Tables.Count; index++)
                {
                    // Reads SelectText from the cloned table, so the reload depends on the clone
                    // carrying the table's extended properties.
                    select = (string)m_DataSet.Tables[index].ExtendedProperties["SelectText"];
                    select = select.ecAddWhereClause(whereClause, "");

                    SqlDataAdapter queryDataAdapter = new SqlDataAdapter(select, GlobalVariable.DataConnString);
                    // Fills the table by its existing name, so the rows land in the cloned schema
                    // instead of in a new table.
                    queryDataAdapter.Fill(m_DataSet, m_DataSet.Tables[index].TableName);
                }
            }
            catch (Exception ex)
            {
                // The reflected method name becomes the caption of the message box.
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            finally
            {
                for (int index=0; index< arrColumns.Count; index++)
                    m_DataSet.Tables[((string[])arrColumns[index])[0]].Columns[((string[])arrColumns[index])[1]].Expression = ((string[])arrColumns[index])[2];
            }
        }

       /// <summary>
       /// Reloads the tables from their saved extended properties and restores the saved schema
       /// </summary>
        public void RefreshTable2(string whereClause)
        {
            // Keeps the full schema in memory, rebuilds the set from each table's TableName,
            // SelectText and CommandText properties, and then reads the schema back. Every table
            // must carry all three properties, as tables from the array AddDataTable overload do;
            // otherwise OutExtendedProperties throws. Unsaved edits are lost, and GroupWhereClause
            // is passed as empty for the reload, whatever the tables held before.
            MemoryStream ms = new MemoryStream();

            m_DataSet.WriteXmlSchema(ms);// not to miss any properties
            // These arrays are replaced by the ones OutExtendedProperties returns.
            string[] arrTableName = new string[m_DataSet.Tables.Count];
            string[] arrSelectText = new string[m_DataSet.Tables.Count];
            string[] arrCommandText = new string[m_DataSet.Tables.Count];
            OutExtendedProperties(out arrTableName, out arrSelectText, out arrCommandText);

            m_DataSet = null;
            m_DataSet = new DataSet();
            AddDataTable(arrTableName, arrSelectText, arrCommandText, whereClause,"");
            // WriteXmlSchema left the stream position at the end, so it is rewound before
            // ReadXmlSchema reads from it.
            ms.Seek(0, SeekOrigin.Begin);
            // Runs after AddDataTable, so the saved schema is applied to the tables the reload has
            // just created and named.
            m_DataSet.ReadXmlSchema(ms);
        }
        /// <summary>
        /// Returns the view made by BuildDataSet, or null if BuildDataSet never ran.
        /// </summary>
        public DataView DataView()
        {
            return m_DataView;
        }

        /// <summary>
        /// Unlike DataView(), this and the next overload build a new view on every call, so a
        /// RowFilter set on one returned view does not affect the next. Filter changes DefaultView
        /// instead.
        /// </summary>
        public DataView DataView(int TableIndex)
        {
            return new DataView(m_DataSet.Tables[TableIndex]);
        }

        public DataView DataView(string TableName)
        {
            return new DataView(m_DataSet.Tables[TableName]);
        }

        /// <summary>
        /// An unknown name makes Tables return null, and reading Rows then throws
        /// NullReferenceException.
        /// </summary>
        public int RowCount(string TableName)
        {
            return m_DataSet.Tables[TableName].Rows.Count;
        }
        #endregion

        #region RowValue Methods
        /// <summary>
        /// Both of these overloads read only the first table and unbox the cell directly. T must
        /// match the stored type exactly; for example, an Int32 cell read as long throws. A DBNull
        /// cell throws InvalidCastException unless T is object or DBNull.
        /// </summary>
        public T RowValue<T>(int RowIndex, int ColumnIndex)
        {
            return (T)m_DataSet.Tables[0].Rows[RowIndex][ColumnIndex];
        }

        public T RowValue<T>(int RowIndex, string ColumnName)
        {
            return (T)m_DataSet.Tables[0].Rows[RowIndex][ColumnName];
        }

        /// <summary>
        /// Named-table form that returns default(T) instead of throwing when the cast fails. For
        /// example, a DBNull cell read as int yields 0, and one read as string yields null. A bad
        /// table name, row index or column name still throws before the try block.
        /// </summary>
        public T RowValue<T>(string TableName, int RowIndex, string ColumnName)
        {
            if (m_DataSet.Tables[TableName].Rows[RowIndex][ColumnName] != null)
            {
                try
                {
                    return (T)m_DataSet.Tables[TableName].Rows[RowIndex][ColumnName];
                }
                catch
                {
                    return default(T);
                }
            }
            else
                return default(T);
            
        }

        public Type ColumnType(string TableName, string ColumnName)
        {
            return m_DataSet.Tables[TableName].Columns[ColumnName].DataType;
        }
        #endregion

        #region Writing Changes
        /// <summary>
        /// Save Changes made to the dataset back to the underlying database using the command text passed
        /// </summary>
        public void SaveChanges(string CommandText, int TableIndex)
        {
            // GetChanges copies only the added, modified and deleted rows, or returns null when
            // there are none. In that case WriteChangesToDatabase does nothing.
            DataTable modifiedRows = m_DataSet.Tables[TableIndex].GetChanges();
            WriteChangesToDatabase(CommandText, TableIndex, modifiedRows);
        }

        /// <summary>
        /// Save Changes made to the dataset back to the underlying database using the command text passed
        /// </summary>
        public void SaveChanges(string CommandText, string TableName)
        {
            // TableIndex matches names without regard to case and returns -1 for an unknown name,
            // which makes Tables[-1] throw.
            SaveChanges(CommandText, TableIndex(TableName));
        }

        public void SaveChangesUsingStoredProcedure(string CommandText, string TableName)
        {

        }

        /// <summary>
        /// Save Changes made to the dataset back to the underlying database using the command text passed
        /// </summary>
        private void WriteChangesToDatabase(string CommandText, string TableName, DataTable UpdatedRows)
        {
            WriteChangesToDatabase(CommandText, TableIndex(TableName), UpdatedRows);
        }

        /// <summary>
        /// Uses CommandText as the adapter's select, and SqlCommandBuilder derives the insert,
        /// update and delete commands from it. CommandText must therefore be a single-table select
        /// that returns a primary key or unique column. The rows sent are the copy from GetChanges,
        /// so the original table is accepted afterwards; without that step it would still report
        /// the same rows as changed. A failure shows a message, sets m_HasErrors and leaves the
        /// original table's changes pending.
        /// </summary>
        private void WriteChangesToDatabase(string CommandText, int TableIndex, DataTable UpdatedRows)
        {
            SqlDataAdapter dataAdapter2 = new SqlDataAdapter();
            SqlConnection conn = new SqlConnection(GlobalVariable.DataConnString);
            SqlCommand command = new SqlCommand(CommandText, conn);
            dataAdapter2.SelectCommand = command;
            SqlCommandBuilder sqlCommandBuilder = new SqlCommandBuilder(dataAdapter2);

            if (UpdatedRows != null)
            {
                try
                {
                    m_HasErrors = false;

                    dataAdapter2.Update(UpdatedRows);
                    m_DataSet.Tables[TableIndex].AcceptChanges();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    m_HasErrors = true;
                }
            }
        }

        /// <summary>
        /// Writes every changed table of modifiedDataset inside one transaction, then merges the
        /// changes into m_DataSet and accepts them. The gate is m_DataSet.HasChanges(), so nothing
        /// is written when m_DataSet has no pending edits, whatever modifiedDataset holds. Tables
        /// are paired by position: the CommandText test reads the changed copy, but the text used
        /// comes from m_DataSet.Tables at the same index.
        /// </summary>
        public void WriteAllChangesToDatabase(DataSet modifiedDataset)
        {
            SqlConnection conn = new SqlConnection(GlobalVariable.DataConnString);
            SqlCommand command = new SqlCommand
            {
                Connection = conn
            };
            // One command builder serves all tables. Assigning its DataAdapter rebinds it to each
            // table's adapter in turn.
            SqlCommandBuilder sqlCommandBuilder = new SqlCommandBuilder();
            SqlTransaction transaction;
            ArrayList arrFormulaColumns = new ArrayList();

            if (m_DataSet.HasChanges())
            {
                conn.Open();
                transaction = conn.BeginTransaction();
                command.Transaction = transaction;
                m_HasErrors = false;
                m_MessageOnWritingChangesToDatabase = "";
                try
                {
                    // Expression columns are removed from modifiedDataset before writing. The
                    // finally block restores them by table and column name on m_DataSet, which by
                    // then is the merged set.
                    arrFormulaColumns = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref modifiedDataset);

                    DataTable changedRows = null;
                    for (int index = 0; index < modifiedDataset.Tables.Count; index++)
                    {
                        changedRows = null;
                        // The CommandText test below reads the changed copy's extended properties,
                        // which GetChanges takes over from the table.
                        changedRows = modifiedDataset.Tables[index].GetChanges(); 
                        if(changedRows != null)
                        {
                            // Two cases add a note: the table has no CommandText property, or its
                            // CommandText is blank. Notes after the first are prefixed with a line
                            // break and a tab. For example, tables A and B both without
                            // CommandText give "No CommandText was found for table 'A' ", then the
                            // separator, then the same note for 'B'.
                            if (changedRows.ExtendedProperties["CommandText"] != null)
                            {
                                // All tables share this one command, and with it the open
                                // connection and the transaction; only its text changes from table
                                // to table.
                                command.CommandText = m_DataSet.Tables[index].ExtendedProperties["CommandText"].ToString();

                                if (command.CommandText.Trim().Length > 0)
                                {
                                    var dataAdapter = new SqlDataAdapter();
                                    dataAdapter.SelectCommand = command; 
                                    sqlCommandBuilder.DataAdapter = dataAdapter;
                                    if (dataAdapter.SelectCommand.CommandText.Trim().Length > 0)
                                       dataAdapter.Update(changedRows);
                                }
                                else
                                    m_MessageOnWritingChangesToDatabase = m_MessageOnWritingChangesToDatabase +
                                                                          (m_MessageOnWritingChangesToDatabase.Length > 0 ? "\r\t " : "") +
                                                                          "No CommandText was found for table '" + m_DataSet.Tables[index].TableName + "' ";
                            }
                            else
                                m_MessageOnWritingChangesToDatabase = m_MessageOnWritingChangesToDatabase + 
                                                                      (m_MessageOnWritingChangesToDatabase.Length > 0 ? "\r\t" : "") +
                                                                      "No CommandText was found for table '" + m_DataSet.Tables[index].TableName + "' ";
                        }
                    }
                    // The commit comes only after every table has been written. The merge and
                    // AcceptChanges follow it, so local rows are marked unchanged only once the
                    // database has taken all the tables.
                    transaction.Commit();

                    // Merge replaces m_DataSet with a merged copy, so references taken before this
                    // call point at the old set.
                    Merge(ref m_DataSet, modifiedDataset);

                    for (int index = 0; index < m_DataSet.Tables.Count; index++)
                        m_DataSet.Tables[index].AcceptChanges();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    m_HasErrors = true;
                    // The rollback also undoes the writes already made for earlier tables in this
                    // loop. No merge happens, so the local pending changes remain for another
                    // attempt.
                    transaction.Rollback();
                }
                finally
                {
                    for (int index = 0; index < arrFormulaColumns.Count; index++)
                        m_DataSet.Tables[((string[])arrFormulaColumns[index])[0]].Columns[((string[])arrFormulaColumns[index])[1]].Expression = ((string[])arrFormulaColumns[index])[2];

                    // The connection is closed whether the commit succeeded or not.
                    conn.Close();
                    conn = null;
                    command = null;
                    transaction = null;
                    sqlCommandBuilder = null;
                }
            }
        }

        /// <summary>
        /// Executes the scalar query passed in the form of a string and returns the first row/column
        /// converted to the requested type.
        /// </summary>
        /// <param name="ScalarQuery">String representing an SQL query</param>
        /// <returns>The first row/column as T</returns>
        public static T ExecuteScalar<T>(string ScalarQuery, string connStr = null)
        {
            // Text flagged by IsSqlQueryWithInjection returns default(T) without contacting the
            // database.
            T retVal = default(T);

            if (ecFunction.IsSqlQueryWithInjection(ScalarQuery))
                return default(T); 

            // A null connStr falls back to GlobalVariable.DataConnString.
            if (connStr == null)
                connStr = GlobalVariable.DataConnString;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand command = new SqlCommand(ScalarQuery, conn);

            try
            {
                conn.Open();
                // ExecuteScalar returns null when there are no rows and DBNull for a null cell.
                // When T is a value type, Convert.ChangeType throws on either, the catch swallows
                // it and retVal stays default(T). So a count of 0 and an empty result both come
                // back as 0 for int.
                retVal = (T)Convert.ChangeType(command.ExecuteScalar(), typeof(T));
                conn.Close();
            }
            catch (Exception ex)
            {
                conn.Close();
                // The message appears only when ErrorLevelAlert is exactly "High". Otherwise a
                // failure returns default(T) silently.
                if (GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }

            // retVal already holds a T value or null here. For a null reference, ChangeType
            // returns null, so the result passes through unchanged.
            return (T)Convert.ChangeType(retVal, typeof(T));
        }

        /// <summary>
        /// Executes the non-query command passed in the form of a string.
        /// </summary>
        /// <param name="CommandText">String representing an SQL command</param>
        /// <returns>The number of rows affected</returns>
        public static int ExecuteNonQuery(string CommandText, SqlConnection conn = null)
        {
            // Flagged text returns 0 without running, the same value a failed call returns.
            if (ecFunction.IsSqlQueryWithInjection(CommandText))
                return 0;

            // A connection passed in is opened only if it is closed, and it is closed again before
            // returning on both the success and the failure path.
            if (conn == null)
                conn = new SqlConnection(GlobalVariable.DataConnString);

            SqlCommand command = new SqlCommand(CommandText, conn);
            int retVal = 0;

            try
            {
                if(conn.State == System.Data.ConnectionState.Closed)
                    conn.Open();

                // ExecuteNonQuery returns -1 for statements such as SELECT, which report no
                // affected row count.
                retVal = command.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                conn.Close();
                MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            return retVal;
        }
        #endregion

        #region Table Relationships

        /// <summary>
        /// Relations.Add with columns creates a unique constraint on the parent column and a
        /// foreign key on the child column by default. Duplicate parent values or orphan child
        /// values then throw while constraints are enforced.
        /// </summary>
        public void AddRelations(string RelationName, string ParentTableName, string ParentColumnName, string ChildTableName, string ChildColumnName)
        {
            m_DataSet.Relations.Add(RelationName, m_DataSet.Tables[ParentTableName].Columns[ParentColumnName], m_DataSet.Tables[ChildTableName].Columns[ChildColumnName]);

        }

        #endregion

        #region Filter and sort using data view
        /// <summary>
        /// These filters act on the table's DefaultView, which is shared by everything bound to
        /// that table, unlike the views returned by DataView(int) and DataView(string).
        /// </summary>
        public void Filter(string TableName, string FilterClause)
        {
            m_DataSet.Tables[TableName].DefaultView.RowFilter = FilterClause;
        }

        public void Filter(string TableName, DataViewRowState rowState)
        {
            m_DataSet.Tables[TableName].DefaultView.RowStateFilter = rowState;
        }

        /// <summary>
        /// Combines up to three states with bitwise OR. Passing four or more states leaves
        /// RowStateFilter unchanged, and a call with a single state resolves to the non-params
        /// overload above.
        /// </summary>
        public void Filter(string TableName, params DataViewRowState[] rowState)
        {
            if (rowState.Length == 1)
                m_DataSet.Tables[TableName].DefaultView.RowStateFilter = rowState[0];
            if (rowState.Length == 2)
                m_DataSet.Tables[TableName].DefaultView.RowStateFilter = rowState[0] | rowState[1];
            if (rowState.Length == 3)
                m_DataSet.Tables[TableName].DefaultView.RowStateFilter = rowState[0] | rowState[1] | rowState[2];
        } 
        #endregion

        /// <summary>
        /// GetChanges returns null exactly when the table has no added, modified or deleted rows.
        /// </summary>
        public bool HasUnsavedData(string TableName)
        {
            DataTable dt;

            dt = m_DataSet.Tables[TableName].GetChanges();
            if (dt != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns each named table to its last accepted state. An unknown name throws
        /// NullReferenceException.
        /// </summary>
        public void RejectChanges(params string[] TableName)
        {
            for (int index = 0; index < TableName.Length; index++)
                m_DataSet.Tables[TableName[index]].RejectChanges();
        }

        public void RenameTableName(int TableIndex, string NewTableName)
        {
            m_DataSet.Tables[TableIndex].TableName = NewTableName;
        }

        #region Information on Loaded Tables
        public int TableCount()
        {
            return m_DataSet.Tables.Count;
        }

        /// <summary>
        /// Compares lower-cased names and keeps scanning after a match, so if two tables differ
        /// only by case, the later one wins. -1 means no match.
        /// </summary>
        public int TableIndex(string TableName)
        {
            int index = -1;
            for (int i = 0; i < m_DataSet.Tables.Count; i++)
            {
                if (m_DataSet.Tables[i].TableName.ToLower() == TableName.ToLower())
                {
                    index = i;
                }
            }
            return index;
        }
        #endregion

        public bool HasErrorsOccurredWhileSaving
        {
            get { return m_HasErrors; }
        }

        public string MessageOnWritingChangesToDatabase
        {
            get { return m_MessageOnWritingChangesToDatabase; }
        }

        /// <summary>
        /// Reads TableName, SelectText and CommandText from every table into parallel arrays. A
        /// table missing any of the three throws NullReferenceException on ToString, and
        /// RefreshTable2 does not catch it.
        /// </summary>
        private void OutExtendedProperties(out string[] tableName, out string[] selectText, out string[] commandText)
        {
            string[] arrTableName = new string[m_DataSet.Tables.Count];
            string[] arrSelectText = new string[m_DataSet.Tables.Count];
            string[] arrCommandText = new string[m_DataSet.Tables.Count];

            for (int i = 0; i < m_DataSet.Tables.Count; i++)
            {
                arrTableName[i] = m_DataSet.Tables[i].ExtendedProperties["TableName"].ToString();
                arrSelectText[i] = m_DataSet.Tables[i].ExtendedProperties["SelectText"].ToString();
                arrCommandText[i] = m_DataSet.Tables[i].ExtendedProperties["CommandText"].ToString();
            }
            tableName = arrTableName;
            selectText = arrSelectText;
            commandText = arrCommandText;
        }
        #region Static Methods

        //for sending one query only
        public static DataTable ExecuteQueryToDataTable(string selectText)
        {
            return ExecuteQueryToDataTable(GlobalVariable.DataConnString, selectText);
        }

        /// <summary>
        /// Returns null both for blank text and for a failed query, the latter after showing the
        /// error. Fill into a DataTable keeps only the first result set of a batch.
        /// </summary>
        public static DataTable ExecuteQueryToDataTable(string connectionString, string selectText)
        {
            var dsqd = new DataTable();
            var dataAdapter = new SqlDataAdapter(selectText, connectionString);

            if (selectText.Trim().Length > 0)
            {
                try
                {
                    dataAdapter.Fill(dsqd);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    return null;
                }
                return dsqd;
            }
            else
                return null;
        }


        /// <summary>
        /// Adds whereClause and groupWhereClause through ecAddWhereClause, runs the result, and
        /// tags the table with the original selectText and the other values. Blank text yields an
        /// empty, untagged table rather than null, and fill errors propagate instead of being
        /// shown. A null connStr falls back to GlobalVariable.DataConnString.
        /// </summary>
        public static DataTable ExecuteQueryToDataTable(string connStr, string tableName, string selectText, string commandText, string whereClause, string groupWhereClause)
        {
            var dsqd = new DataTable();
            string selectClause = string.Empty;
            selectClause = selectText.ecAddWhereClause(whereClause, groupWhereClause);

            if (selectClause.Trim().Length > 0)
            {
                SqlDataAdapter queryDataAdapter;
                if(connStr == null)
                    queryDataAdapter = new SqlDataAdapter(selectClause, GlobalVariable.DataConnString);
                else
                    queryDataAdapter = new SqlDataAdapter(selectClause, connStr);
                queryDataAdapter.Fill(dsqd);

                dsqd.TableName = tableName;
                dsqd.ExtendedProperties.Add("TableName", tableName);
                dsqd.ExtendedProperties.Add("SelectText", selectText);
                dsqd.ExtendedProperties.Add("CommandText", commandText);
                dsqd.ExtendedProperties.Add("GroupWhereClause", groupWhereClause);

            }
            return dsqd;
        }


        /// <summary>
        /// Passes an array of nulls as commandText, so each table still gets a CommandText key,
        /// with a null value.
        /// </summary>
        public static DataSet ExecuteQueryToDataSet(string connStr, string[] tableName, string[] selectTexts)
        {
            if (connStr == null)
                connStr = GlobalVariable.DataConnString;

            return ExecuteQueryToDataSet(connStr, tableName, selectTexts, new string[tableName.Length], "", ""); 
        }

        /// <summary>
        /// Uses the same batching and naming as the array AddDataTable overload, but into a new
        /// set. The selects are joined into one batch, filled under Table101 and renamed by
        /// position, so each select must yield exactly one result set. Blank combined text returns
        /// an empty set.
        /// </summary>
        public static DataSet ExecuteQueryToDataSet(string connStr, string[] tableName, string[] selectText, string[] commandText, string whereClause, string groupWhereClause)
        {
            DataSet dsqd = new DataSet();
            SqlDataAdapter queryDataAdapter;
            string select = string.Empty;

            for (int index = 0; index < selectText.Length; index++)
            {
                if (selectText[index].IndexOf(';') > 0 || select.Trim().Length == 0)
                    select = select + " " + selectText[index];
                else
                    select = select + "; " + selectText[index];

                select = select.ecAddWhereClause(whereClause, groupWhereClause);
            }

            if (select.Trim().Length > 0)
            {
                if(connStr == null)
                    queryDataAdapter = new SqlDataAdapter(select, GlobalVariable.DataConnString);
                else
                    queryDataAdapter = new SqlDataAdapter(select, connStr);

                // Unlike the instance AddDataTable, this applies GlobalVariable.CommandTimeout to
                // the batch.
                queryDataAdapter.SelectCommand.CommandTimeout = GlobalVariable.CommandTimeout;
                queryDataAdapter.Fill(dsqd, "Table101");

                for (int index = 0; index < tableName.Length; index++)
                {
                    dsqd.Tables[index].TableName = tableName[index];
                    dsqd.Tables[index].ExtendedProperties.Add("TableName", tableName[index]);
                    dsqd.Tables[index].ExtendedProperties.Add("SelectText", selectText[index]);
                    if (commandText != null && commandText.Length > index)
                        dsqd.Tables[index].ExtendedProperties.Add("CommandText", commandText[index]);
                    dsqd.Tables[index].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);
                }
            }
            return dsqd;
        }


        /// <summary>
        /// Runs each select separately over one SQL connection, opened here and closed at the end,
        /// and evaluates the text through an ecParser bound to paginationViewer. Entries whose
        /// connection name contains OLEDB go through GetDataUsingOLEDB instead. All the parallel
        /// arrays are indexed together, and the tagging below expects each non-empty select to add
        /// exactly one table, at position index.
        /// </summary>
        public static DataSet ExecuteQueryToDataSet(PaginationViewer paginationViewer, string[] dataConnStr, string[] sourceTableNames, string[] tableName, string[] selectText, string[] commandText, string[] sourceColumns, string[] datasetColumns, string whereClause, string groupWhereClause, string[] primaryKeys)
        {
            DataSet dsqd = new DataSet();
            SqlDataAdapter queryDataAdapter = new SqlDataAdapter();
            var conn = new SqlConnection(GlobalVariable.DataConnString);
            conn.Open();

            SqlCommand command;
            string select =string.Empty;

            ecParser parser = new ecParser();
            parser.ActiveControl = paginationViewer;

            for (int index = 0; index < selectText.Length; index++)
            {
                // The evaluated value replaces groupWhereClause, so from the second select on, the
                // parser receives the already evaluated text again.
                if (groupWhereClause!= null && groupWhereClause.Length > 0)
                    groupWhereClause = parser.EvaluateExpression(groupWhereClause);
                else
                    groupWhereClause = "";

                // Text starting with "if(" goes to the parser unchanged; any other text gets "@"
                // in front first. Substring(0, 3) throws for a select shorter than three
                // characters.
                if (selectText[index].Substring(0,3).ToLower() == "if(")
                    select = parser.EvaluateExpression(selectText[index]).ecAddWhereClause(whereClause, groupWhereClause);
                else
                    select = parser.EvaluateExpression("@" + selectText[index]).ecAddWhereClause(whereClause, groupWhereClause);


                if (select.Trim().Length > 0)
                {
                    // IndexOf is case-sensitive here, so only an upper-case OLEDB in the name
                    // selects the OLE DB loader.
                    if (dataConnStr[index] != null && dataConnStr[index].IndexOf("OLEDB") >= 0)
                        GetDataUsingOLEDB(dsqd, dataConnStr[index], select, sourceTableNames[index]);
                    else
                    {
                        command = new SqlCommand(select, conn);
                        command.CommandTimeout = GlobalVariable.CommandTimeout;
                        queryDataAdapter.SelectCommand = command;

                        // A blank sourceColumns entry keeps the source column names. Otherwise the
                        // two comma lists map source columns to dataset columns for this table.
                        if (sourceColumns[index].Trim().Length > 0)
                            queryDataAdapter.TableMappings.Add(ecFunction.CreateDataTableMapping(tableName[index],
                            tableName[index], sourceColumns[index].ecToStringArray(',', true, true), datasetColumns[index].ecToStringArray(',', true, true)));

                        queryDataAdapter.Fill(dsqd, tableName[index]);
                    }

                    dsqd.Tables[index].TableName = tableName[index];
                    // These keys record each table's connection, source, select and column mapping
                    // next to its data.
                    dsqd.Tables[index].ExtendedProperties.Add("DataConnection", dataConnStr[index]);
                    dsqd.Tables[index].ExtendedProperties.Add("SourceTableName", sourceTableNames[index]);
                    dsqd.Tables[index].ExtendedProperties.Add("TableName", tableName[index]);
                    dsqd.Tables[index].ExtendedProperties.Add("SelectText", selectText[index]);
                    if (commandText != null && commandText.Length > index)
                        dsqd.Tables[index].ExtendedProperties.Add("CommandText", commandText[index]);
                    if (sourceColumns != null && sourceColumns.Length > index)
                        dsqd.Tables[index].ExtendedProperties.Add("SourceColumn", sourceColumns[index]);
                    if (datasetColumns != null && datasetColumns.Length > index)
                        dsqd.Tables[index].ExtendedProperties.Add("DatasetColumn", datasetColumns[index]);
                    if (primaryKeys != null && primaryKeys.Length > index)
                        dsqd.Tables[index].ExtendedProperties.Add("PrimaryKeys", primaryKeys[index]);

                    dsqd.Tables[index].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);
                }
            }
            conn.Close();
            return dsqd;
        }


        #region Merge
        /// <summary>
        /// Rebuilds source from a copy. For each member table, the rows that are added, modified or
        /// deleted in the copy are removed, then changes is merged in, so the versions in changes
        /// replace the local pending ones. Example: rows A unchanged, B modified and C added leave
        /// only A before the merge. With no member names given, every table in changes is
        /// processed, and each must exist in source or destParent is null.
        /// </summary>
        public DataSet Merge(ref DataSet source, DataSet changes, params string[] member)
        {
            DataTable destParent;
            DataRow[] rows;
            // Working on a copy leaves the caller's set untouched until the final assignment to
            // source.
            DataSet workingDS = source.Copy();
            bool @enforce = workingDS.EnforceConstraints;

            // Constraints stay off, and formula columns and relations stay stripped, while rows
            // are removed and merged. All three are restored at the end.
            workingDS.EnforceConstraints = false;

            ArrayList arrColumnExpression = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref workingDS);

            DataRelation[] relations = ecFunction.SaveAndRemoveDatasetRelations(ref workingDS);

            if (member == null || member.Length == 0)
            {
                member = new string[changes.Tables.Count];
                for (int i = 0; i < changes.Tables.Count; i++)
                    member[i] = changes.Tables[i].TableName;
            }

            for (int index = 0; index < member.Length; index++)
            {
                destParent = workingDS.Tables[member[index]];

                // Select returns an array, so rows can be removed while looping over it. Removing
                // inside a loop over Rows itself would break the enumeration.
                rows = destParent.Select("", "", DataViewRowState.Added);
                foreach (DataRow dr in rows)
                    destParent.Rows.Remove(dr);

                rows = destParent.Select("", "", DataViewRowState.ModifiedCurrent);
                foreach (DataRow dr in rows)
                    destParent.Rows.Remove(dr);

                rows = destParent.Select("", "", DataViewRowState.Deleted);
                foreach (DataRow dr in rows)
                    destParent.Rows.Remove(dr);
            }
            workingDS.Merge(changes);

            // Restores the caller's EnforceConstraints setting. Turning it back on throws
            // ConstraintException if the merged rows break a constraint.
            workingDS.EnforceConstraints = enforce;
            // The relations are cleared before the saved ones are set again.
            workingDS.Relations.Clear();
            DatasetExtender.ecSetRelations(workingDS, relations);
            DatasetExtender.ecSetColumnFormula(workingDS, arrColumnExpression);
            source = workingDS;

            return workingDS;
        }

        #endregion

        #region Retrieve Data - Static Methods
        /// <summary>
        /// Runs the query, then for each row and each index pair writes ecToByte of the path held
        /// in column imageFilePaths[index] into column imageColumnNames[index]. This happens only
        /// when the path is non-empty and File.Exists finds it; other rows keep their original
        /// value. A failed query makes ExecuteQuery return null, and reading dt.Rows then throws.
        /// </summary>
        public static T ExecuteQueryWithImageField<T>(string tableName, string selectText, string connectionString, string[] imageColumnNames, string[] imageFilePaths)
        {
            // Both null and empty connection strings fall back to GlobalVariable.DataConnString.
            if(connectionString == null)
                connectionString = GlobalVariable.DataConnString;

            if(connectionString.Length == 0)
                connectionString = GlobalVariable.DataConnString;

            DataTable dt = ExecuteQuery<DataTable>(tableName, selectText, connectionString);
            foreach (DataRow dr in dt.Rows)
            {
                for(int index = 0; index<imageColumnNames.Length; index++)
                    if (dr[imageColumnNames[index]] != null && dr[imageFilePaths[index]].ToString().Length > 0)
                        if (dr[imageColumnNames[index]] != null && System.IO.File.Exists(dr[imageFilePaths[index]].ToString()))
                            dr[imageColumnNames[index]] = dr[imageFilePaths[index]].ToString().ecToByte();
            }
            return dt.DefaultView.ecToTypeOfT<T>();

        }

        public static T ExecuteQueryWithImageField<T>(string tableName, string selectText, string connectionString, string imageColumnName, string imageFilePath)
        {
            // Single-column form; each name is turned into an array by ecToStringArray.
            return ExecuteQueryWithImageField<T>(tableName, selectText, connectionString, imageColumnName.ecToStringArray(), imageFilePath.ecToStringArray());
        }

        /// <summary>
        /// Runs one query into a DataTable and converts it to T. When T is string, the first cell
        /// of the first row is returned as text, or null when there are no rows. Any other T goes
        /// through ecToTypeOfT on the default view. Text flagged by IsSqlQueryWithInjection returns
        /// default(T) without running.
        /// </summary>
        public static T ExecuteQuery<T>(string tableName, string selectText, string connectionString)
        {
            if (ecFunction.IsSqlQueryWithInjection(selectText))
                return default(T);

            var dsqd = new DataTable();
            // Text containing OLEDB after its first character switches to a fixed OLE DB
            // connection string and an OleDbDataAdapter, replacing any connectionString passed in.
            // Otherwise a null connectionString falls back to the global SQL string.
            if (selectText.IndexOf("OLEDB") > 0)
                connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\\BIRALPHA70\\DATA;Extended Properties=dBASE IV;";
            else if(connectionString == null)
                connectionString = GlobalVariable.DataConnString;

            System.Data.Common.DbDataAdapter queryDataAdapter = selectText.IndexOf("OLEDB") > 0 ? (System.Data.Common.DbDataAdapter)new OleDbDataAdapter(selectText, connectionString) : new SqlDataAdapter(selectText, connectionString);

            // Blank text skips the fill. T string then returns null, and other types receive the
            // view of an empty table.
            if (selectText.Trim().Length > 0)
            {
                try
                {
                    ((IDbDataAdapter)queryDataAdapter).SelectCommand.CommandTimeout = GlobalVariable.CommandTimeout;
                    queryDataAdapter.Fill(dsqd);

                    if (tableName != null && tableName.Length > 0)
                        dsqd.TableName = tableName;
                }
                catch (Exception ex)
                {
                    // The error box is suppressed when the global connection string contains the
                    // literal tested here at a position past 0. In every case the failure returns
                    // default(T).
                    if (GlobalVariable.DataConnString.ToLower().IndexOf("sampledb_owner") <= 0)
                    {
                        MessageBox.Show("Caught exception: " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    }
                    return default(T);
                }
            }

            // Compares the type name, so only System.String takes this branch.
            if (typeof(T).UnderlyingSystemType.Name == "String")
            {
                if (dsqd.Rows.Count == 0)
                    return default(T);
                else
                    return (T)Convert.ChangeType(dsqd.Rows[0][0].ToString(), typeof(T));
            }
            else
                return dsqd.DefaultView.ecToTypeOfT<T>();
        }

        //added this so you wont need to pass the conn string when using the global conn string
        public static T ExecuteQuery<T>(string selectText, string connStr = null)
        {
            // Global variables in the text are replaced first, and the table gets no name. A null
            // connStr becomes GlobalVariable.DataConnString inside the three-argument overload.
            if (connStr == null)
                return ExecuteQuery<T>(null, selectText.ecReplaceGlobalVariables(), null);
            else
                return ExecuteQuery<T>(null, selectText.ecReplaceGlobalVariables(), connStr);
        }
                         
        /// <summary>
        /// Dispatches on dataSourceTypeID. D queries the viewer's Datasource or copies a table's
        /// default view, T queries or copies one table or merges several, G reads a grid's current
        /// data, R a grid's underlying rows, S calls a stored procedure, N loads nothing, and any
        /// other code queries SQL Server. whereClause and tableName must not be null, since their
        /// Length is read. Afterwards the table is renamed, image files are loaded and the result
        /// is converted to T.
        /// </summary>
        public static T ExecuteQuery<T>(IRecordViewer IRecordViewer1, string dataSourceTypeID, string sourceTable, string tableName, string selectText, string whereClause, string groupWhereClause, string[] imageColumns, string[] imageFilePathColumns, bool filtered = false)
        {
            var dsqd = new DataTable();

            // For every type except S, non-empty select text gets the where and group clauses
            // through ecAddWhereClause. For S, selectText holds the parameter values and
            // whereClause the parameter names.
            if (selectText.Length > 0 && dataSourceTypeID != "S")
            {
                selectText = selectText.ecAddWhereClause(whereClause, groupWhereClause);
            }

            switch (dataSourceTypeID)
            {
                case "D":
                    if (selectText.Length > 0)
                        dsqd = IRecordViewer1.Datasource.ecSqlQueryToDataTable(selectText);
                    else dsqd = IRecordViewer1.Datasource.Tables[sourceTable].DefaultView.ToTable();
                    if (dsqd != null)
                        dsqd.ecRemoveSpecialColumns();

                    // For D and G, whereClause is also applied afterwards as a RowFilter, and
                    // ToTable copies only the rows that pass it. For T this happens only when no
                    // select text was given.
                    if (whereClause.Length > 0)
                    {
                        dsqd.DefaultView.RowFilter = whereClause;
                        dsqd = dsqd.DefaultView.ToTable();
                    }
                    break;
                case "T":
                    if (selectText.Length > 0)
                        dsqd = IRecordViewer1.Datasource.Tables[sourceTable].ecSqlQueryToDataTable(selectText);
                    else
                    {
                        // A comma in sourceTable has ecMergeTable combine the listed tables.
                        // Otherwise a copy is taken, so filtering does not touch the viewer's own
                        // table.
                        if (sourceTable.IndexOf(',') > 0)
                            dsqd = IRecordViewer1.Datasource.ecMergeTable(sourceTable, true);
                        else
                            dsqd = IRecordViewer1.Datasource.Tables[sourceTable].Copy();

                        if (whereClause.Length > 0)
                        {
                            dsqd.DefaultView.RowFilter = whereClause;
                            dsqd = dsqd.DefaultView.ToTable();
                        }
                    }
                    break;

                case "G":
                    var c1Grid = IRecordViewer1.GetC1TrueDBGridArray();
                    if (selectText.Length > 0)
                        dsqd = c1Grid[c1Grid.ecGetIndex(sourceTable)].ecGetDatasourceCurrent<DataTable>().ecSqlQueryToDataTable(selectText);
                    else
                    {
                        // filtered true takes ecExportRowsToDataTable of the grid; false copies
                        // the default view of the grid's current datasource.
                        if(filtered)
                            dsqd = c1Grid[c1Grid.ecGetIndex(sourceTable)].ecExportRowsToDataTable();
                        else
                            dsqd = c1Grid[c1Grid.ecGetIndex(sourceTable)].ecGetDatasourceCurrent<DataTable>().DefaultView.ToTable();
                    }

                    if (dsqd != null)
                       dsqd.ecRemoveSpecialColumns();

                    if (whereClause.Length > 0)
                    {
                        dsqd.DefaultView.RowFilter = whereClause;
                        dsqd = dsqd.DefaultView.ToTable();
                    }
                    break;
                    
                case "R":
                    c1Grid = IRecordViewer1.GetC1TrueDBGridArray();
                    // R takes what ecGetUderlyingDataRow returns for the named grid, with no
                    // select or row filter applied.
                    dsqd = c1Grid[c1Grid.ecGetIndex(sourceTable)].ecGetUderlyingDataRow<DataTable>();
                    if (dsqd != null)
                        dsqd.ecRemoveSpecialColumns();

                    break;
                
                case "S":
                    // selectText is split into values and whereClause into names, which
                    // ExecuteStoredProcedure pairs by position. A comma in tableName means several
                    // result sets: the procedure fills a DataSet, its tables are renamed in order,
                    // and the set is returned at once, skipping the rename and image steps below.
                    string[] arrParameterValues = selectText.ecToStringArray();
                    string[] arrParameterNames = whereClause.ecToStringArray(',', true, true);
                    if (tableName.IndexOf(",") > 0)
                    {
                        string[] arrTableName = tableName.ecToStringArray();
                        DataSet dst = ExecuteStoredProcedure<DataSet>(sourceTable, arrParameterNames, arrParameterValues);
                        for (int index = 0; index < arrTableName.Length; index++)
                            dst.Tables[index].TableName = arrTableName[index];

                        return dst.ecToTypeOfT<T>();
                    }
                    else
                        dsqd = ExecuteStoredProcedure<DataTable>(sourceTable, arrParameterNames, arrParameterValues);
                    break;

                // N leaves the empty table, which is still renamed and converted below.
                case "N":
                    break;
                
                default:
                    // Any other code runs selectText against the global SQL connection under the
                    // table name Table1.
                    dsqd = ExecuteQuery<DataTable>("Table1", selectText, GlobalVariable.DataConnString);
                    break;
            }
            if (dsqd != null)
            {
                if (tableName.Length > 0)
                    dsqd.TableName = tableName;

                if (imageColumns != null && imageColumns.Length != 0)
                    dsqd.ecRetrieveImageFiles(imageColumns, imageFilePathColumns);

                return dsqd.ecToTypeOfT<T>();
            }
            else
                return default(T);
        }
        #endregion

        #region Execute Store Procedure
        /// <summary>
        /// Excutes the Stored Procedure specified with the list of parameter values and returns a datatable
        /// </summary>
        public static T ExecuteStoredProcedure<T>(string storedProcedure, string[] parameterNames, string[] parameterValues, string connStr = null)
        {
            // Runs the procedure with every parameter as VarChar, pairing names and values up to
            // the shorter array. A value that is exactly two single quotes is not sent, so the
            // procedure uses its own default for that parameter or fails if it has none. A T whose
            // type name is DataSet, in any case, receives every result set; any other T receives
            // the first result set as a table. Errors are rethrown after the connection is closed.
            DataTable targetTable = new DataTable();
            DataSet targetDS = new DataSet();

            if (connStr == null)
                connStr = GlobalVariable.DataConnString;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand command = new SqlCommand(storedProcedure, conn);
            command.CommandType = CommandType.StoredProcedure;
            command.CommandTimeout = GlobalVariable.CommandTimeout;

            for (int index = 0; index < parameterNames.Length && index < parameterValues.Length; index++)
            {
                if (parameterValues[index] != "''") command.Parameters.Add(parameterNames[index], SqlDbType.VarChar).Value = parameterValues[index];
            }

            try
            {
                conn.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);

                if (typeof(T).UnderlyingSystemType.Name.ToLower() != "dataset")
                    dataAdapter.Fill(targetTable);
                else
                    dataAdapter.Fill(targetDS);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }

            if (typeof(T).UnderlyingSystemType.Name.ToLower() == "dataset")
                return targetDS.ecToTypeOfT<T>();
            else
                return targetTable.ecToTypeOfT<T>();
        }

        /// <summary>
        /// Excutes the Stored Procedure specified with the list of parameter values and returns its output value
        /// </summary>
        public static string ExecuteStoredProcedure(string storedProcedure, string[] parameterNames, string[] parameterValues)
        {
            // Runs the procedure for its side effects and returns the output parameter ReturnValue
            // as text, up to 1024 characters. Names and values are paired by index, so
            // parameterValues must be at least as long as parameterNames. If the procedure never
            // sets the output, its DBNull value becomes an empty string.
            SqlConnection conn = new SqlConnection(GlobalVariable.DataConnString);
            var command = new SqlCommand(storedProcedure, conn);
            command.CommandType = CommandType.StoredProcedure;
            command.CommandTimeout = GlobalVariable.CommandTimeout;


            for (int index = 0; index < parameterNames.Length; index++)
                command.Parameters.Add(parameterNames[index], SqlDbType.VarChar).Value = parameterValues[index];

            var returnParam = new SqlParameter("ReturnValue", SqlDbType.VarChar, 1024);
            returnParam.Direction = ParameterDirection.Output;
            command.Parameters.Add(returnParam);

            try
            {
                conn.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }

            return returnParam.Value.ToString();
        }
        #endregion

        /// <summary>
        /// Builds a report's data set. For each document row, dvDataSource is filtered to that
        /// row's ReportCatalogID and SeqNo, and each matching data source row loads one table. Its
        /// select and where text is expanded with global variables and the paging clause and then
        /// evaluated by the viewer. Type D with no sourceTable replaces the whole result with a
        /// copy or filtered copy of the viewer's Datasource, discarding the tables added so far.
        /// Other types except N go through the dispatching ExecuteQuery with filtered true.
        /// </summary>
        public static DataSet GetReportDataSource(IReportViewer reportViewer1, DataView dvReportDocument, DataView dvDataSource)
        {
            string reportCatalogID = string.Empty;
            string seqNo = string.Empty;
            string reportName = string.Empty;
            string srcType = string.Empty;
            string sourceTable = string.Empty;
            string datasetName = string.Empty;
            string tableName = string.Empty;
            string selectText = string.Empty;
            string whereClause = string.Empty;
            string groupWhereClause = string.Empty;
            DataTable dtsrc = null; 
            DataSet ds = new DataSet();

            foreach (DataRowView dvDocumentRow in dvReportDocument)
            {
                reportCatalogID = dvDocumentRow["reportCatalogID"].ToString();
                seqNo = dvDocumentRow["SeqNo"].ToString().Trim();
                reportName = dvDocumentRow["ReportName"].ToString().Trim();

                // ReportCatalogID is quoted and SeqNo is not, so SeqNo must be numeric text. An
                // empty SeqNo gives an invalid filter, and that exception is thrown outside the
                // try block.
                dvDataSource.RowFilter = "ReportCatalogID='" + reportCatalogID + "' and seqno=" + seqNo;
                foreach (DataRowView dr in dvDataSource)
                {
                    // Any exception while loading one data source row is swallowed, and that row
                    // contributes no table.
                    try
                    {
                        srcType = dr["DataSourceType"].ToString().Trim();
                        sourceTable = dr["sourceTable"].ToString().Trim();
                        tableName = dr["TableName"].ToString().Trim();
                        selectText = dr["SelectTextExp"].ToString().Trim();
    
                        selectText = selectText.ecReplaceGlobalVariables();
                        selectText = selectText.ecReplaceReportPagingClause();
                        whereClause = dr["WhereClauseExp"].ToString().Trim();

                        groupWhereClause = dr["GroupWhereClause"].ToString().Trim();

                        selectText = reportViewer1.EvaluateExpression<string>(selectText);
                        whereClause = reportViewer1.EvaluateExpression<string>(whereClause);

                       string[] arrImageColumns = null;
                       string[] arrImageFilePaths = null;
                       // Both lists are split on commas. A blank value leaves the array null,
                       // which ExecuteQuery treats as no images.
                       if(dr["ImageColumns"] != null && dr["ImageColumns"].ToString().Length> 0 )
                            arrImageColumns = dr["ImageColumns"].ToString().ecToStringArray(',', true, true);
                        else arrImageColumns = null;

                        if(dr["ImageFilePaths"] != null && dr["ImageFilePaths"].ToString().Length> 0 )
                            arrImageFilePaths = dr["ImageFilePaths"].ToString().ecToStringArray(',', true, true);
                        else arrImageFilePaths = null;

                        if (srcType == "D" && sourceTable.Length == 0)
                        {
                            if (selectText.Length == 0 && whereClause.Length == 0)
                                ds = reportViewer1.Datasource.Copy();
                            else
                                ds = reportViewer1.Datasource.ecFilterTablesToNewDS(selectText, whereClause, tableName.ecToStringArray());
                        }
                        else if (srcType != "N")
                        {
                            dtsrc = ExecuteQuery<DataTable>((IRecordViewer)reportViewer1, srcType, sourceTable, tableName, selectText, whereClause, groupWhereClause, arrImageColumns, arrImageFilePaths, true);
                            if (dtsrc != null)
                            {
                                // These properties travel with the table into ds. The whole
                                // DataRowView is stored under ExcelPivotTable when PivotDataFields
                                // is set, and the key text is stored under ExcelTablePrimaryKey.
                                dtsrc.ExtendedProperties.Add("ReportName", reportName);
                                if(dr["PivotDataFields"] != null && dr["PivotDataFields"].ToString().Trim().Length>0)
                                {
                                   dtsrc.ExtendedProperties.Add("ExcelPivotTable", dr); 
                               }
                                  
                                if(dr["ExcelTablePrimaryKey"] != null && dr["ExcelTablePrimaryKey"].ToString().Trim().Length>0)
                                {
                                   dtsrc.ExtendedProperties.Add("ExcelTablePrimaryKey", dr["ExcelTablePrimaryKey"].ToString()); 
                               }
                                  
                                // Only the first non-empty DatasetName is kept; later ones are
                                // ignored.
                                if (dr["DatasetName"] != null && dr["DatasetName"].ToString().Length > 0)
                                    if (datasetName.Length == 0)
                                        datasetName = dr["DatasetName"].ToString().Trim();

                                // Adding a table whose name is already in ds throws
                                // DuplicateNameException, which the empty catch swallows, so a
                                // second source with the same TableName is dropped.
                                ds.Tables.Add(dtsrc);
                            }
                        }
                    }
                    catch { }
                }
            }

            if(datasetName.Length > 0)
                ds.DataSetName = datasetName;
            return ds;
        }

        /// <summary>
        /// Looks up the named connection in Settings, offers the setup dialog when it is empty,
        /// cuts each line at "--" through ecRemoveStringToTheEndOfTheLine, and fills ds. Fill(ds)
        /// puts the rows in a table named Table, which the callers rename right afterwards. A
        /// second query that returns no rows records the source table's column names and types on
        /// the last table, and a failure there is ignored. Other errors are shown, not rethrown.
        /// </summary>
        private static void GetDataUsingOLEDB(DataSet ds, string dataConn, string selectStatement, string tableName)
        {
            DataTable dt = new DataTable();
            try
            {
                var connStr = Settings.Default[dataConn].ToString();
                if (connStr.Length == 0)
                {
                    if (MessageBox.Show("Data connection " + dataConn + " is empty. Set it up now for the current app.", "Data Connection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.Yes)
                    {
                        SetDataConnection(dataConn, ref connStr);
                    }
                }

                using (var conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    selectStatement = selectStatement.ecRemoveStringToTheEndOfTheLine("--");
                    OleDbDataAdapter dataAdapter = new OleDbDataAdapter(selectStatement, conn);
                    dataAdapter.Fill(ds);
                  
                    //add extended properties for column names
                    try
                    {
                        // WHERE 1=0 returns no rows but the full column schema of tableName.
                        string selectSchemaStatement = "SELECT * FROM " + tableName + " WHERE 1=0 ";
                        dataAdapter = new OleDbDataAdapter(selectSchemaStatement, conn);
                        dataAdapter.Fill(dt);
                        ds.Tables[ds.Tables.Count - 1].ExtendedProperties.Add("ColumnNames", dt.ecGetColumnNames(true));
                        ds.Tables[ds.Tables.Count - 1].ExtendedProperties.Add("ColumnTypes", dt.ecGetColumnDataTypes());
                    }
                    catch { }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        /// <summary>
        /// Shows the ConnString dialog for dataConn on every call, then reads the setting again.
        /// Only if the setting is null does it fall back to ConnStrDBASE or EBIRFormsConnection,
        /// chosen by a case-insensitive match on the name. connStr is both updated by ref and
        /// returned; when no branch applies, it keeps the value passed in.
        /// </summary>
        static string SetDataConnection(string dataConn, ref string connStr)
        {
            var f1 = new ConnString();
            f1.SetTargetPage(dataConn);
            f1.ShowDialog();            
            
            if (Settings.Default[dataConn] != null)
                connStr = Settings.Default[dataConn].ToString();
            else if (dataConn.ToLower().IndexOf("dbase") >= 0)
                connStr = GlobalVariable.ConnStrDBASE;
            else if (dataConn.ToLower().IndexOf("ebirforms") >= 0)
                connStr = GlobalVariable.EBIRFormsConnection;

            return connStr;
        }

        /// <summary>
        /// Single-table wrapper over RetrieveDataset. With no tableName, the text that
        /// GetStringAfter finds after " from " in selectText becomes both the table name and the
        /// source name. Every string becomes an array through ecToStringArray, and the first table
        /// of the result is returned, so an empty result throws.
        /// </summary>
        public static DataTable RetrieveDataTable(PaginationViewer paginationViewer, string dataConnStr, string sourceTableName, string tableName, string selectText, string commandText = "", string sourceColumns = "", string datasetColumns = "", string whereClause = "", string groupWhereClause = "", string primaryKeys = "")
        {
            if (tableName == null || tableName.Length == 0)
            {
                tableName = ecFunction.GetStringAfter(selectText, " from ");
                sourceTableName = tableName;
            }

            var ds = RetrieveDataset(paginationViewer, dataConnStr.ecToStringArray(), sourceTableName.ecToStringArray(), tableName.ecToStringArray(), selectText.ecToStringArray(), commandText.ecToStringArray(), sourceColumns.ecToStringArray(), datasetColumns.ecToStringArray(), whereClause.ecToStringArray(), groupWhereClause, primaryKeys.ecToStringArray());
            return ds.Tables[0];
        }


        /// <summary>
        /// Picks a connection from the first non-empty entry of dataConnStr. "main" maps to
        /// DataConnString; "appconnstr", or a select reading from ec_ or vwec_ objects, maps to
        /// AppConnString; any other name is read from Settings. Lookup errors are swallowed, and an
        /// empty result falls back to the SQL1 setting and then to DataConnString. The same name
        /// then chooses the loader: OLE DB, DBASE, ebirforms or SQL Server.
        /// </summary>
        public static DataSet RetrieveDataset(PaginationViewer paginationViewer, string[] dataConnStr, string[] sourceTableNames, string[] tableName, string[] selectText, string[] commandText, string[] sourceColumns, string[] datasetColumns, string[] whereClauses, string groupWhereClause, string[] primaryKeys, bool useAppConnStr = false) 
        {
            DataSet ds = new DataSet();
            string dataConn = string.Empty;
            string connStr = string.Empty;
            try
            {
                for (int index = 0; index < dataConnStr.Length; index++)
                {
                    dataConn = dataConnStr[index];
                    if (dataConnStr[index] != null && dataConnStr[index].Length > 0)
                    {
                        // The ec_ and vwec_ tests use IndexOf greater than 0 on lower-cased text,
                        // so they match anywhere after the first character, as in "select * from
                        // ec_users".
                        if (dataConnStr[index].ToLower() == "main")
                            connStr = GlobalVariable.DataConnString;
                        else if (dataConnStr[index].ToLower() == "appconnstr" || selectText[index].ToLower().IndexOf("from ec_") > 0 || selectText[index].ToLower().IndexOf("from vwec_") > 0)
                            connStr = GlobalVariable.AppConnString;
                        else
                            connStr = Settings.Default[dataConnStr[index]].ToString();

                        
                        break;
                    }
                }
            }
            catch { }

            if (connStr == null || connStr.Length == 0)
            {
                if (Settings.Default["SQL1"].ToString().Length > 0)
                    connStr = Settings.Default["SQL1"].ToString();
                else
                {
                    connStr = GlobalVariable.DataConnString;
                }
            }

            // dataConn is the entry the loop stopped on, the last entry when all were empty, or
            // empty when the array was empty. The DBASE test is case-sensitive and requires the
            // name to start with it, while ebirforms is matched without regard to case at the
            // start.
            if (dataConn.ecIsOLEDB())
                ds = ExecuteQueryToDataSetUsingOLEDB(paginationViewer, dataConnStr, sourceTableNames, tableName, selectText, commandText, sourceColumns, datasetColumns, whereClauses, groupWhereClause, primaryKeys);
            else if (dataConn.IndexOf("DBASE") == 0)
                ds = ExecuteQueryToDataSetUsingParseDBF(paginationViewer, dataConnStr, sourceTableNames, tableName, selectText, commandText, sourceColumns, datasetColumns, whereClauses, groupWhereClause, primaryKeys);
            else if (dataConn.ToLower().IndexOf("ebirforms") == 0)
                ds = ExecuteQueryToDataSetUsingEBIRForms(paginationViewer, dataConnStr, sourceTableNames, tableName, selectText, commandText, sourceColumns, datasetColumns, whereClauses, groupWhereClause, primaryKeys);
            else
            {
                // useAppConnStr overrides the resolved string only for the SQL Server loader.
                if (useAppConnStr)
                    ds = ExecuteQueryToDataSetUsingSQL(paginationViewer, GlobalVariable.AppConnString, sourceTableNames, tableName, selectText, commandText, sourceColumns, datasetColumns, whereClauses, groupWhereClause, primaryKeys);
                else
                    ds = ExecuteQueryToDataSetUsingSQL(paginationViewer, connStr, sourceTableNames, tableName, selectText, commandText, sourceColumns, datasetColumns, whereClauses, groupWhereClause, primaryKeys);
            }
            // Fill leaves the loaded rows in the Added state. Accepting them here means HasChanges
            // and GetChanges later report only the user's edits.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// Runs each select on one connection, opened here and closed at the end. Each select's
        /// where clause and text are evaluated through an ecParser bound to paginationViewer, and
        /// the table each select fills is named and tagged. whereClauses may be null or empty, but
        /// sourceColumns and datasetColumns need an entry for every select.
        /// </summary>
        public static DataSet ExecuteQueryToDataSetUsingSQL(PaginationViewer paginationViewer, string connStr, string[] sourceTableNames, string[] tableName, string[] selectText, string[] commandText, string[] sourceColumns, string[] datasetColumns, string[] whereClauses, string groupWhereClause, string[] primaryKeys)
        {
            DataSet ds = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            var conn = new SqlConnection(connStr);
            conn.Open();

            SqlCommand command;
            string select = string.Empty;

            ecParser parser = new ecParser();
            parser.ActiveControl = paginationViewer;

            MDIParent1 mdiParent = MDIParent1.Instance();
            // Progress starts at 0 of 100, then each select reports index + 1 of twice the count.
            // Four selects move the bar to 1, 2, 3 and 4 of 8, so it ends half full.
            mdiParent.UpdateProgessBar(0, 100, "Retrieving data: 1/" + selectText.Length.ToString().Trim());
            for (int index = 0; index < selectText.Length; index++)
            {
                if (groupWhereClause != null && groupWhereClause.Length > 0)
                    groupWhereClause = parser.EvaluateExpression(groupWhereClause);
                else
                    groupWhereClause = "";

                string whereClause = "";
                // Each select gets its own evaluated where clause; a missing or blank entry gives
                // an empty one.
                if (whereClauses != null && whereClauses.Length > 0)
                    if (whereClauses[index] != null && whereClauses[index].Length > 0)
                        whereClause = parser.EvaluateExpression(whereClauses[index]);

                if (selectText[index].Substring(0, 3).ToLower() == "if(")
                    select = parser.EvaluateExpression(selectText[index]).ecAddWhereClause(whereClause, groupWhereClause);
                else
                    select = parser.EvaluateExpression("@" + selectText[index]).ecAddWhereClause(whereClause, groupWhereClause);

                if (select.Trim().Length > 0)
                {
                    // The first table this select fills; skipped selects and extra result sets
                    // keep it apart from index.
                    int tableIndex = ds.Tables.Count;
                    command = new SqlCommand(select, conn);
                    command.CommandTimeout = GlobalVariable.CommandTimeout;
                    dataAdapter.SelectCommand = command;

                    // A non-blank sourceColumns entry adds a column mapping for this table name to
                    // the shared adapter; a blank one keeps the source column names.
                    if (sourceColumns[index].Trim().Length > 0)
                        dataAdapter.TableMappings.Add(ecFunction.CreateDataTableMapping(tableName[index],
                        tableName[index], sourceColumns[index].ecToStringArray(',', true, true), datasetColumns[index].ecToStringArray(',', true, true)));

                    dataAdapter.Fill(ds, tableName[index]);

                    ds.Tables[tableIndex].TableName = tableName[index];
                    // Unlike the OLE DB loader, DataConnection here stores the resolved connection
                    // string rather than the setting name.
                    ds.Tables[tableIndex].ExtendedProperties.Add("DataConnection", connStr);
                    ds.Tables[tableIndex].ExtendedProperties.Add("SourceTableName", sourceTableNames[index]);
                    ds.Tables[tableIndex].ExtendedProperties.Add("TableName", tableName[index]);
                    ds.Tables[tableIndex].ExtendedProperties.Add("SelectText", selectText[index]);
                    if (commandText != null && commandText.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("CommandText", commandText[index]);
                    if (sourceColumns != null && sourceColumns.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("SourceColumn", sourceColumns[index]);
                    if (datasetColumns != null && datasetColumns.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("DatasetColumn", datasetColumns[index]);
                    if (primaryKeys != null && primaryKeys.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("PrimaryKeys", primaryKeys[index]);

                    ds.Tables[tableIndex].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);
                }

                mdiParent.UpdateProgessBar(index + 1, selectText.Length * 2, "Retrieving data: " + (index + 1).ToString().Trim() + "/" + selectText.Length.ToString().Trim());
            }
            conn.Close();
            return ds;
        }

        /// <summary>
        /// Runs the selects like the SQL Server loader, but first resolves the connection of the
        /// first name through Settings and the setup dialog, throwing NullReferenceException when
        /// it stays empty. Entries whose name contains OLEDB go to GetDataUsingOLEDB, which reads
        /// the setting again by itself; the rest run on an SQL connection over
        /// GlobalVariable.DataConnString. whereClauses entries are used as given, without
        /// evaluation.
        /// </summary>
        public static DataSet ExecuteQueryToDataSetUsingOLEDB(PaginationViewer paginationViewer, string[] dataConnStr, string[] sourceTableNames, string[] tableName, string[] selectText, string[] commandText, string[] sourceColumns, string[] datasetColumns, string[] whereClauses, string groupWhereClause, string[] primaryKeys)
        {
            DataSet ds = new DataSet();
            SqlDataAdapter dataAdapter = new SqlDataAdapter();
            var conn = new SqlConnection(GlobalVariable.DataConnString);
            conn.Open();

            SqlCommand command;
            string select = string.Empty;

            ecParser parser = new ecParser();
            parser.ActiveControl = paginationViewer;


            var connStr = Settings.Default[dataConnStr[0]].ToString();
            // SetDataConnection shows its dialog on every call, so loading through this path
            // always opens it once before any query.
            SetDataConnection(dataConnStr[0], ref connStr);
            if (connStr == null || connStr.Length == 0)
            {
                throw new NullReferenceException("Connection String is not set.");
            }
            

            MDIParent1 mdiParent = MDIParent1.Instance();
            mdiParent.UpdateProgessBar(0, 100, "Retrieving data: 1/" + sourceTableNames.Length.ToString().Trim());

            for (int index = 0; index < selectText.Length; index++)
            {
                if (groupWhereClause != null && groupWhereClause.Length > 0)
                    groupWhereClause = parser.EvaluateExpression(groupWhereClause);
                else
                    groupWhereClause = "";

                if (selectText[index].Substring(0, 3).ToLower() == "if(")
                    select = parser.EvaluateExpression(selectText[index]).ecAddWhereClause(whereClauses[index], groupWhereClause);
                else
                    select = parser.EvaluateExpression("@" + selectText[index]).ecAddWhereClause(whereClauses[index], groupWhereClause);

                if (select.Trim().Length > 0)
                {
                    // The first table this select fills; skipped selects and extra result sets
                    // keep it apart from index.
                    int tableIndex = ds.Tables.Count;
                    if (dataConnStr[index] != null && dataConnStr[index].IndexOf("OLEDB") >= 0)
                        GetDataUsingOLEDB(ds, dataConnStr[index], select, sourceTableNames[index]);
                    else
                    {
                        command = new SqlCommand(select, conn);
                        command.CommandTimeout = GlobalVariable.CommandTimeout;
                        dataAdapter.SelectCommand = command;

                        if (sourceColumns[index].Trim().Length > 0)
                            dataAdapter.TableMappings.Add(ecFunction.CreateDataTableMapping(tableName[index],
                            tableName[index], sourceColumns[index].ecToStringArray(',', true, true), datasetColumns[index].ecToStringArray(',', true, true)));

                        dataAdapter.Fill(ds, tableName[index]);
                    }

                    ds.Tables[tableIndex].TableName = tableName[index];
                    ds.Tables[tableIndex].ExtendedProperties.Add("DataConnection", dataConnStr[index]);
                    ds.Tables[tableIndex].ExtendedProperties.Add("SourceTableName", sourceTableNames[index]);
                    ds.Tables[tableIndex].ExtendedProperties.Add("TableName", tableName[index]);
                    ds.Tables[tableIndex].ExtendedProperties.Add("SelectText", selectText[index]);
                    if (commandText != null && commandText.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("CommandText", commandText[index]);
                    if (sourceColumns != null && sourceColumns.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("SourceColumn", sourceColumns[index]);
                    if (datasetColumns != null && datasetColumns.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("DatasetColumn", datasetColumns[index]);
                    if (primaryKeys != null && primaryKeys.Length > index)
                        ds.Tables[tableIndex].ExtendedProperties.Add("PrimaryKeys", primaryKeys[index]);

                    ds.Tables[tableIndex].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);

                    // Progress is counted against sourceTableNames, and only for selects that
                    // produced text.
                    mdiParent.UpdateProgessBar(index + 1, sourceTableNames.Length * 2, "Retrieving data: " + (index + 1).ToString().Trim() + "/" + sourceTableNames.Length.ToString().Trim());
                }
            }
            
            conn.Close();
            return ds;
        }

        /// <summary>
        /// Reads DBF files instead of running SQL. For each source name, ecFunction.SearchFile
        /// resolves a path from the connection string, and ParseDBF.ReadDBF reads it, using the
        /// select text as the column list and the evaluated where clause as the row filter. Select
        /// texts and command texts are stored as SelectText and CommandText. The first failure is
        /// shown and the loop moves on; the second returns the tables read so far.
        /// </summary>
        public static DataSet ExecuteQueryToDataSetUsingParseDBF(PaginationViewer paginationViewer, string[] dataConnStr, string[] sourceTableNames, string[] tableName, string[] selectTextsGridColumns, string[] commandTextRowFilters, string[] sourceColumns, string[] datasetColumns, string[] whereClauses, string groupWhereClause, string[] primaryKeys)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataSet ds = new DataSet();


            // The string comes from the setting named by the first entry, is offered for editing
            // in the dialog, and must be non-empty, or NullReferenceException is thrown before any
            // file is read.
            var connStr = Settings.Default[dataConnStr[0]].ToString();
            SetDataConnection(dataConnStr[0], ref connStr);
            if (connStr == null || connStr.Length == 0)
            {
                throw new NullReferenceException("Connection String is not set.");
            }
            


            ecParser parser = new ecParser();
            parser.ActiveControl = paginationViewer;

            MDIParent1 mdiParent = MDIParent1.Instance();
            mdiParent.UpdateProgessBar(0, 100, "Retrieving data: 1/" + sourceTableNames.Length.ToString().Trim());

            // Counts the caught failures; index keeps advancing after each one.
            int errorCount = 0;
            for (int index = 0; index < sourceTableNames.Length; index++)
            {
                try
                {
                    if (connStr.Length == 0)
                    {
                        if (MessageBox.Show("Data connection " + dataConnStr[index] + " is empty. Set it up now for the current app.", "Data Connection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.Yes)
                        {
                            SetDataConnection(dataConnStr[index], ref connStr);
                            if (connStr == null || connStr.Length == 0)
                            {
                                throw new NullReferenceException("Connection String is not set.");
                            }
                        }
                    }


                    // Each table's file is looked up from the same connection string, using that
                    // table's source name.
                    string fullPath = ecFunction.SearchFile(connStr, sourceTableNames[index]);

                    string whereClause = "";
                    if (whereClauses != null && whereClauses.Length > 0)
                        if (whereClauses[index] != null && whereClauses[index].Length > 0)
                            whereClause = parser.EvaluateExpression(whereClauses[index]);

                    var dt = ParseDBF.ReadDBF(fullPath, selectTextsGridColumns[index].ecToStringArray(), whereClause, sourceColumns[index].ecToStringArray(), datasetColumns[index].ecToStringArray());
                    dt.TableName = tableName[index];
                    ds.Tables.Add(dt);
                    ds.Tables[index].ExtendedProperties.Add("DataConnection", dataConnStr[index]);
                    ds.Tables[index].ExtendedProperties.Add("SourceTableName", sourceTableNames[index]);
                    ds.Tables[index].ExtendedProperties.Add("TableName", tableName[index]);
                    ds.Tables[index].ExtendedProperties.Add("SelectText", selectTextsGridColumns[index]);
                    if (commandTextRowFilters != null && commandTextRowFilters.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("CommandText", commandTextRowFilters[index]);
                    if (sourceColumns != null && sourceColumns.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("SourceColumn", sourceColumns[index]);
                    if (datasetColumns != null && datasetColumns.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("DatasetColumn", datasetColumns[index]);
                    if (primaryKeys != null && primaryKeys.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("PrimaryKeys", primaryKeys[index]);

                    ds.Tables[index].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);

                    mdiParent.UpdateProgessBar(index + 1, sourceTableNames.Length * 2, "Retrieving data: " + (index + 1).ToString().Trim() + "/" + sourceTableNames.Length.ToString().Trim());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    errorCount = errorCount + 1;
                    if (errorCount == 2)
                        return ds;
                }
                finally
                {
                    // Keeps the wait cursor after each table, including failed ones.
                    Cursor.Current = Cursors.WaitCursor;
                }
            }
            return ds;
        }

        /// <summary>
        /// Single-file form of the DBF loader. connStr is passed by ref, so the string resolved
        /// through the dialog or Settings reaches the caller. commandTextRowFilters is the row
        /// filter given to ReadDBF. Errors are shown, and an empty or partly tagged table is
        /// returned. Tag keys are added only for non-empty values.
        /// </summary>
        public static DataTable ExecuteQueryToDataTableUsingParseDBF(PaginationViewer paginationViewer, string dataConnStr, string sourceTableName, string tableName, string selectTextsGridColumns, string commandTextRowFilters, string sourceColumns, string datasetColumns, string whereClause, string groupWhereClause, string primaryKeys, ref string connStr)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = new DataTable();

            SetDataConnection(dataConnStr, ref connStr);
            // If the dialog left connStr empty, the stored setting is tried before the prompt
            // below.
            if (connStr.Length == 0)
                connStr = Settings.Default[dataConnStr].ToString();

            try
            {
                if (connStr.Length == 0)
                {
                    if (MessageBox.Show("Data connection " + dataConnStr + " is empty. Set it up now for the current app.", "Data Connection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.Yes)
                    {
                        SetDataConnection(dataConnStr, ref connStr);
                        if (connStr == null || connStr.Length == 0)
                        {
                            MessageBox.Show("No connection string was set for: " + dataConnStr);
                            throw new NullReferenceException("DBASE Connection is null.");
                        }
                    }
                }

                string fullPath = ecFunction.SearchFile(connStr, sourceTableName);
                dt = ParseDBF.ReadDBF(fullPath, selectTextsGridColumns.ecToStringArray(), commandTextRowFilters, sourceColumns.ecToStringArray(), datasetColumns.ecToStringArray());
                dt.TableName = tableName;
                dt.ExtendedProperties.Add("DataConnection", dataConnStr);
                dt.ExtendedProperties.Add("SourceTableName", sourceTableName);
                dt.ExtendedProperties.Add("TableName", tableName);
                dt.ExtendedProperties.Add("SelectText", selectTextsGridColumns);
                if (commandTextRowFilters != null && commandTextRowFilters.Length > 0)
                    dt.ExtendedProperties.Add("CommandText", commandTextRowFilters);
                if (sourceColumns != null && sourceColumns.Length > 0)
                    dt.ExtendedProperties.Add("SourceColumn", sourceColumns);
                if (datasetColumns != null && datasetColumns.Length > 0)
                    dt.ExtendedProperties.Add("DatasetColumn", datasetColumns);
                if (primaryKeys != null && primaryKeys.Length > 0)
                    dt.ExtendedProperties.Add("PrimaryKeys", primaryKeys);

                dt.ExtendedProperties.Add("GroupWhereClause", groupWhereClause);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The cursor goes back to Default whether the read succeeded or not.
                Cursor.Current = Cursors.Default;
            }
            return dt;
        }

        /// <summary>
        /// Loads EBIRForms folder data: one table per source name from GetDataUsingEBIRForms, named
        /// and tagged like the other loaders. Connection handling and the stop after a second
        /// failure match the DBF loader, but here the cursor goes back to Default after each table.
        /// </summary>
        public static DataSet ExecuteQueryToDataSetUsingEBIRForms(PaginationViewer paginationViewer, string[] dataConnStr, string[] sourceTableNames, string[] tableName, string[] selectTexts, string[] commandTexts, string[] sourceColumns, string[] datasetColumns, string[] whereClauses, string groupWhereClause, string[] primaryKeys)
        {
            Cursor.Current = Cursors.WaitCursor;
            DataSet ds = new DataSet();


            var connStr = Settings.Default[dataConnStr[0]].ToString();
            SetDataConnection(dataConnStr[0], ref connStr);
            if (connStr == null || connStr.Length == 0)
            {
                throw new NullReferenceException("Connection String is not set.");
            }
            
            MDIParent1 mdiParent = MDIParent1.Instance();
            mdiParent.UpdateProgessBar(0, 100, "Retrieving data: 1/" + sourceTableNames.Length.ToString().Trim());

            int errorCount = 0;
            for (int index = 0; index < sourceTableNames.Length; index++)
            {
                try
                {
                    if (connStr.Length == 0)
                    {
                        if (MessageBox.Show("Data connection " + dataConnStr[index] + " is empty. Set it up now for the current app.", "Data Connection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.Yes)
                        {
                            SetDataConnection(dataConnStr[index], ref connStr);
                            if (connStr == null || connStr.Length == 0)
                            {
                                MessageBox.Show("No connection string was set for: " + dataConnStr[index]);
                                throw new NullReferenceException("DBASE Connection is null.");
                            }
                        }
                    }

                    DataTable dataTable = new DataTable();
                    // The returned table replaces the empty one created on the line above.
                    dataTable = GetDataUsingEBIRForms(dataConnStr[index], sourceTableNames[index], selectTexts[index]);
                    
                    dataTable.TableName = tableName[index];
                    ds.Tables.Add(dataTable);
                    ds.Tables[index].ExtendedProperties.Add("DataConnection", dataConnStr[index]);
                    ds.Tables[index].ExtendedProperties.Add("SourceTableName", sourceTableNames[index]);
                    ds.Tables[index].ExtendedProperties.Add("TableName", tableName[index]);
                    ds.Tables[index].ExtendedProperties.Add("SelectText", selectTexts[index]);
                    if (commandTexts != null && commandTexts.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("CommandText", commandTexts[index]);
                    if (sourceColumns != null && sourceColumns.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("SourceColumn", sourceColumns[index]);
                    if (datasetColumns != null && datasetColumns.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("DatasetColumn", datasetColumns[index]);
                    if (primaryKeys != null && primaryKeys.Length > index)
                        ds.Tables[index].ExtendedProperties.Add("PrimaryKeys", primaryKeys[index]);

                    ds.Tables[index].ExtendedProperties.Add("GroupWhereClause", groupWhereClause);

                    mdiParent.UpdateProgessBar(index + 1, sourceTableNames.Length * 2, "Retrieving data: " + (index + 1).ToString().Trim() + "/" + sourceTableNames.Length.ToString().Trim());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    errorCount = errorCount + 1;
                    if (errorCount == 2)
                        return ds;
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ds;
        }

        /// <summary>
        /// Treats the connection setting as a root folder and tableNameFolder as a subfolder,
        /// joined with a backslash. A name containing profile, in any case, reads every file
        /// matching fileFilter there and converts the texts with ConvertEBIRFormsXmlToDataTable. A
        /// name containing savefile builds a table through ConvertEBIRFormsFileInfoToDataTable. Any
        /// other name returns an empty table.
        /// </summary>
        private static DataTable GetDataUsingEBIRForms(string dataConn, string tableNameFolder, string fileFilter)
        {
            DataTable dt = new DataTable();
            try
            {
                var connStr = Settings.Default[dataConn].ToString();
                if (connStr.Length == 0)
                {
                    if (MessageBox.Show("Data connection " + dataConn + " is empty. Set it up now for the current app.", "Data Connection", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) == DialogResult.Yes)
                    {
                        SetDataConnection(dataConn, ref connStr);
                    }
                }

                if (tableNameFolder.ToLower().IndexOf("profile") >= 0)
                {
                    string[] arrXmlText = ecFunction.GetAllFiles(connStr + "\\" + tableNameFolder, fileFilter);
                    dt = ecFunction.ConvertEBIRFormsXmlToDataTable(arrXmlText, null);
                }
                else if (tableNameFolder.ToLower().IndexOf("savefile") >= 0)
                {
                    dt = ecFunction.ConvertEBIRFormsFileInfoToDataTable(connStr + "\\" + tableNameFolder, fileFilter);
                }
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as NullReferenceException with the same message, which
                // the caller's catch shows.
                throw new NullReferenceException(ex.Message);
            }
            return dt;
        }
        #endregion
    }    
}
