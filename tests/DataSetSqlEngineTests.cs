/*
 * Tests executeSQLDataset, which runs SQL against the tables of a DataSet inside a working folder
 * and returns the results as a DataSet. Each test creates its own folder with NewRoot and builds a
 * new OrdersAndTotals fixture. It then checks column types, values or the thrown exception, and
 * deletes the folder in finally even when an assertion fails. Tests also assert that the folder is
 * empty afterwards, both after a successful query and after a failed one.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using Xunit;

namespace GarreNia.Tests
{
    // Runs part 002's SQL over a DataSet through the text driver stand-in (stubs/odbc-text).
    public class DataSetSqlEngineTests
    {
        /// <summary>
        /// Names hold commas and double quotes, and times carry seconds. With Totals of 12.5, 7 and
        /// 99.99, the filter Total &gt; 10 keeps Ids 1 and 3.
        /// </summary>
        internal static DataSet OrdersAndTotals()
        {
            var ds = new DataSet();
            var orders = ds.Tables.Add("Orders");
            orders.Columns.Add("Id", typeof(int));
            orders.Columns.Add("Name", typeof(string));
            orders.Columns.Add("Placed", typeof(DateTime));
            orders.Rows.Add(1, "Smith, J", new DateTime(2024, 1, 31, 13, 45, 0));
            // This row's total is 7, so JoinSql filters it out and its quotes never reach the
            // result.
            orders.Rows.Add(2, "Say \"hi\"", new DateTime(2024, 2, 1));
            orders.Rows.Add(3, "Lee \"Jr\", K", new DateTime(2024, 12, 5, 8, 0, 30));
            var totals = ds.Tables.Add("Totals");
            totals.Columns.Add("Id", typeof(int));
            totals.Columns.Add("Total", typeof(decimal));
            totals.Rows.Add(1, 12.5m);
            totals.Rows.Add(2, 7m);
            totals.Rows.Add(3, 99.99m);
            return ds;
        }

        /// <summary>
        /// Tables are referenced as [Orders.csv] and [Totals.csv]. ORDER BY a.Id fixes the row
        /// order that the index-based assertions rely on.
        /// </summary>
        internal const string JoinSql = "SELECT a.Id, a.Name, a.Placed, b.Total FROM [Orders.csv] a INNER JOIN [Totals.csv] b ON a.Id = b.Id WHERE b.Total > 10 ORDER BY a.Id";

        static string NewRoot()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each test gets a separate
            // folder.
            var root = Path.Combine(Path.GetTempPath(), "dsq" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            return root;
        }

        [Fact]
        public void JoinWithWhereGivesTypedRowsAndRemovesTheFolder()
        {
            var root = NewRoot();
            try
            {
                var t = DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(OrdersAndTotals(), JoinSql, root).Tables[0];
                // The decimal Total column comes back typed as double, not decimal.
                Assert.Equal(new[] { typeof(int), typeof(string), typeof(DateTime), typeof(double) },
                    new[] { t.Columns[0].DataType, t.Columns[1].DataType, t.Columns[2].DataType, t.Columns[3].DataType });
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(new object[] { 1, "Smith, J", new DateTime(2024, 1, 31, 13, 45, 0), 12.5 }, t.Rows[0].ItemArray);
                // double quotes in text are written as single quotes
                Assert.Equal(new object[] { 3, "Lee 'Jr', K", new DateTime(2024, 12, 5, 8, 0, 30), 99.99 }, t.Rows[1].ItemArray);
                // The engine must remove whatever it wrote; the root folder itself is removed in
                // finally.
                Assert.Empty(Directory.GetFileSystemEntries(root));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void DecimalsKeepTheirFractionUnderACommaCulture()
        {
            var root = NewRoot();
            // The saved culture is restored in finally so later code on this thread is unaffected.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE writes 12.5 as "12,5". The test checks that the value still reads back as
                // 12.5 rather than losing its fraction.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var t = DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(OrdersAndTotals(), JoinSql, root).Tables[0];
                Assert.Equal(new object[] { 12.5, 99.99 }, new[] { t.Rows[0]["Total"], t.Rows[1]["Total"] });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void BadSqlIsWrappedWithTheDriverMessage()
        {
            var root = NewRoot();
            try
            {
                // Assert.Throws matches the exact type Exception, so a subclass would fail this
                // test.
                var ex = Assert.Throws<Exception>(() => DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(OrdersAndTotals(), "SELEC Id FROM [Orders.csv]", root));
                Assert.Equal("Error attempting to execute SQL", ex.Message);
                // The driver's OdbcException is kept as the inner exception.
                Assert.Contains("syntax error", Assert.IsType<OdbcException>(ex.InnerException).Message);
                Assert.Empty(Directory.GetFileSystemEntries(root));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ByteArrayColumnThrowsBeforeAnySqlRuns()
        {
            var root = NewRoot();
            try
            {
                var ds = OrdersAndTotals();
                ds.Tables["Totals"].Columns.Add("Blob", typeof(byte[]));
                var ex = Assert.Throws<Exception>(() => DataSetSQLEngine.DataSetSQLEngine.executeSQLDataset(ds, JoinSql, root));
                Assert.Equal("Unable to create ODBC data type for reference typed column", ex.Message);
                // A null inner exception shows the engine raised this error itself rather than
                // wrapping a driver error.
                Assert.Null(ex.InnerException);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
