using System;
using System.Data;
using System.IO;
using Xunit;

namespace GarreNia.Tests
{
    // Part 003's SQL over a DataTable (DatasetExtender.ecSqlQueryToDataTable, as DataSetFactory runs it for a DTS
    // source), handed on to part 002's engine through the text driver stand-in (stubs/odbc-text).
    public class DatasetQueryTests
    {
        [Fact]
        public void QueryOverOneTableOfADataSetLeavesTheSourceInPlace()
        {
            var root = Path.Combine(Path.GetTempPath(), "dsq" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            try
            {
                DataSet ds = DataSetSqlEngineTests.OrdersAndTotals();
                var t = ds.Tables["Orders"].ecSqlQueryToDataTable("SELECT Name, Placed FROM [Orders.csv] WHERE Id = 3", root);
                Assert.Equal(new object[] { "Lee 'Jr', K", new DateTime(2024, 12, 5, 8, 0, 30) }, t.Rows[0].ItemArray);
                Assert.Same(ds, ds.Tables["Orders"].DataSet);
                // a DTS step adds the result to its own DataSet
                new DataSet().Tables.Add(t);
                // the Windows driver's unbracketed names
                Assert.Equal(2, ds.Tables["Orders"].ecSqlQueryToDataTable("SELECT Id FROM Orders.csv WHERE Id IN (SELECT Id FROM Orders#csv WHERE Id > 1)", root).Rows.Count);
                Assert.Empty(Directory.GetFileSystemEntries(root));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
