using System;
using System.Data;
using System.IO;
using Xunit;

namespace GarreNia.Tests
{
    // Part 003's DatasetQuery.Execute, reached as the program reaches it (DatasetExtender.ecSqlQueryToDataTable),
    // through the text driver stand-in (stubs/odbc-text). Rename to .cs once DatasetQuery.cs, CsvHelper.cs and
    // DatasetExtender.cs are in part 003's build.
    public class DatasetQueryTests
    {
        [Fact]
        public void JoinWithWhereGivesTypedRowsAndRemovesTheFolder()
        {
            var root = Path.Combine(Path.GetTempPath(), "dsq" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            try
            {
                var t = DataSetSqlEngineTests.OrdersAndTotals().ecSqlQueryToDataTable(DataSetSqlEngineTests.JoinSql, root);
                Assert.Equal(new[] { typeof(int), typeof(string), typeof(DateTime), typeof(double) },
                    new[] { t.Columns[0].DataType, t.Columns[1].DataType, t.Columns[2].DataType, t.Columns[3].DataType });
                Assert.Equal(2, t.Rows.Count);
                // CsvHelper doubles quotes (kept as typed) and writes dates as MM/dd/yyyy, without the time
                Assert.Equal(new object[] { 1, "Smith, J", new DateTime(2024, 1, 31), 12.5 }, t.Rows[0].ItemArray);
                Assert.Equal(new object[] { 3, "Lee \"Jr\", K", new DateTime(2024, 12, 5), 99.99 }, t.Rows[1].ItemArray);
                Assert.Empty(Directory.GetFileSystemEntries(root));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
