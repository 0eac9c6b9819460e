/*
 * Reloads DataTables and DataSets from SQL Server, building each query from stored select text
 * plus where clauses. Each table carries its own query in the ExtendedProperties entries
 * SelectText and GroupWhereClause. ecExtender.ecAddWhereClause merges these with the caller's
 * where clause, and a SqlDataAdapter then fills the table. The array overload instead takes the
 * queries as arguments and runs them as one batch. Every method catches its own exceptions, shows
 * the message in a message box and still returns the table or set.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    class DatasetRefresher
    {
        /// <summary>
        /// Empties dt before querying, so if the query fails the caller gets the same table back
        /// with no rows. The connection string and timeout come from GlobalVariable.
        /// </summary>
        public static DataTable RefreshDataTable(DataTable dt, string whereClause)
        {
            try
            {
                dt.Clear();

                string sqlSelectText = (string)dt.ExtendedProperties["SelectText"];
                string groupWhereClause = (string)dt.ExtendedProperties["GroupWhereClause"];

                sqlSelectText = ecExtender.ecAddWhereClause(sqlSelectText, whereClause, groupWhereClause);

                SqlDataAdapter da = new SqlDataAdapter(sqlSelectText, GlobalVariable.DataConnString);
				da.SelectCommand.CommandTimeout = GlobalVariable.CommandTimeout;
                da.Fill(dt);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return dt;
        }

        public static DataSet RefreshDataSet(IRecordViewer IRecordViewer1, string whereClause)
        {
            // Clone copies the viewer's schema but no rows, so the viewer's own data is left as it
            // is and a separately filled set is returned. The loop below reads each table's
            // SelectText and GroupWhereClause from this copy.
            DataSet ds = IRecordViewer1.Datasource.Clone();
            SqlDataAdapter da;

            string sqlSelectText;
            string groupWhereClause;
            ArrayList arrReset = new ArrayList();
            ecParser parser = new ecParser();
            // The parser evaluates expressions inside SelectText and GroupWhereClause against the
            // PaginationViewer instance before the where clauses are merged.
            parser.ActiveControl = PaginationViewer.Instance();

            try
            {
                // Expression columns are taken out before filling and put back in finally, whether
                // or not the fill fails. Each saved entry is a string array holding the table
                // name, column name and expression, in that order.
                arrReset = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref ds);

                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    groupWhereClause = (string)ds.Tables[i].ExtendedProperties["GroupWhereClause"];
                    groupWhereClause = parser.EvaluateExpression(groupWhereClause);

                    sqlSelectText = (string)ds.Tables[i].ExtendedProperties["SelectText"];
                    sqlSelectText = parser.EvaluateExpression(sqlSelectText);

                    sqlSelectText = ecExtender.ecAddWhereClause(sqlSelectText, whereClause, groupWhereClause);

                    da = new SqlDataAdapter(sqlSelectText, GlobalVariable.DataConnString);

                    da.SelectCommand.CommandTimeout = GlobalVariable.CommandTimeout;
                    // Fills by table name so the rows land in the matching cloned table.
                    da.Fill(ds, ds.Tables[i].TableName);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
                for (int i = 0; i < arrReset.Count; i++)
                    ds.Tables[((string[])arrReset[i])[0]].Columns[((string[])arrReset[i])[1]].Expression = ((string[])arrReset[i])[2];
            }

            return ds;
        }

        public static DataSet RefreshDataSet(string[] tableNames, string[] selectTexts, string[] whereClauses)
        {
            DataSet ds = new DataSet();

            string sqlSelectText = null;

            try
            {
                // The where clause for entry i is applied to the whole batch built so far, not
                // only to selectTexts[i], so whereClauses needs at least as many entries as
                // selectTexts. For selectTexts {"SELECT * FROM A", "SELECT * FROM B"} the batch
                // ends as "SELECT * FROM A; SELECT * FROM B".
                for (int i = 0; i < selectTexts.Length; i++)
                {
                    if (sqlSelectText == null)
                        sqlSelectText = selectTexts[i];
                    else
                        sqlSelectText = sqlSelectText + "; " + selectTexts[i];

                    sqlSelectText = ecExtender.ecAddWhereClause(sqlSelectText, whereClauses[i], "");
                }

                ds = DataSetFactory.ExecuteQuery<DataSet>(sqlSelectText, null);

                // Result tables are renamed by position. If tableNames has more entries than there
                // are result sets, the exception is caught after the earlier tables have already
                // been renamed.
                for (int i = 0; i < tableNames.Length; i++)
                    ds.Tables[i].TableName = tableNames[i];
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return ds;
        }
    }
}
