using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace GarreNia.Tests
{
    // Part 003's own data classes against the SQL Server stand-in (StandInServer.cs).
    public class StandInDataClassTests : IClassFixture<StandInServer>
    {
        readonly StandInServer m_Server;

        public StandInDataClassTests(StandInServer server)
        {
            m_Server = server;
            GlobalVariable.DataConnString = "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=" + StandInServer.Database + ";";
            GlobalVariable.LoginId = StandInServer.Login;
            GlobalVariable.LoginPassword = StandInServer.Password;
            GlobalVariable.BulkCopy = "On";
        }

        DataTable Read(string sql)
        {
            var t = new DataTable();
            // Reads through the server's own connection string, bypassing the data classes under
            // test.
            new SqlDataAdapter(sql, m_Server.ConnString()).Fill(t);
            return t;
        }

        // A screen's table as the program keeps it: filled by its select, saved through CommandText (SELECT * FROM table).
        static DataSet Editable(string table, string where)
        {
            var ds = new DataSet();
            var t = DataSetFactory.ExecuteQuery<DataTable>(table, "SELECT * FROM " + table + " " + where, null);
            ds.Tables.Add(t);
            // Set after the fill, so the filtered select that loaded the rows is not the text the
            // writer is given.
            t.ExtendedProperties["CommandText"] = "SELECT * FROM " + table;
            return ds;
        }

        [Fact]
        public void DatasetWriterSavesInsertedChangedAndDeletedRowsAndAFailingRowRollsBackAll()
        {
            var ds = Editable("t_Line", "WHERE DocNo = 'D1' ORDER BY LineNum");
            var lines = ds.Tables[0];
            lines.Rows[0]["Qty"] = 50;
            lines.Rows[1].Delete();
            lines.Rows.Add("D1", 3, "Stapler", 1);
            new DatasetWriter().SaveAllChangesToDatabase(ref ds, null);
            var back = Read("SELECT LineNum, Item, Qty FROM t_Line WHERE DocNo = 'D1' ORDER BY LineNum");
            Assert.Equal(new[] { "1:Paper:50", "3:Stapler:1" }, back.Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1] + ":" + r[2]).ToArray());

            ds = Editable("t_Line", "WHERE DocNo = 'D1' ORDER BY LineNum");
            ds.Tables[0].Rows[0]["Qty"] = 7;
            ds.Tables[0].Rows.Add("D1", 3, "Duplicate key", 1);
            var writer = new DatasetWriter();
            Assert.Throws<SqlException>(() => writer.SaveAllChangesToDatabase(ref ds, null));
            Assert.True(writer.HasErrorOccurredWhileSaving);
            Assert.Equal(50, Convert.ToInt32(Read("SELECT Qty FROM t_Line WHERE DocNo = 'D1' AND LineNum = 1").Rows[0][0]));
        }

        [Fact]
        public void DatasetWriterSavesMoreThanFiftyInsertsThroughBulkCopy()
        {
            var ds = Editable("t_Head", "WHERE 1=0");
            // Sixty inserts, more than the fifty the test name sets for bulk copy; amount i + 0.25
            // keeps a fraction on every row.
            for (int i = 0; i < 60; i++) ds.Tables[0].Rows.Add("B" + i.ToString("00"), new DateTime(2026, 2, 1).AddDays(i), i + 0.25m, "A");
            new DatasetWriter().SaveAllChangesToDatabase(ref ds, null);
            var back = Read("SELECT COUNT(*), MAX(DocDate), SUM(Amount) FROM t_Head WHERE DocNo LIKE 'B[0-9][0-9]'");
            Assert.Equal(60, Convert.ToInt32(back.Rows[0][0]));
            // Day offsets run from 0 to 59, so the latest date is 59 days after the first.
            Assert.Equal(new DateTime(2026, 4, 1), Convert.ToDateTime(back.Rows[0][1]));
            // The sum of 0 to 59 is 1770; adding 60 quarters (15) gives 1785.
            Assert.Equal(1785m, Convert.ToDecimal(back.Rows[0][2]));

            // A screen's select may be written in lower case.
            ds = Editable("t_Head", "WHERE 1=0");
            ds.Tables[0].ExtendedProperties["CommandText"] = "select * from t_Head";
            // Both properties get the same list of the table's four columns, in table order.
            ds.Tables[0].ExtendedProperties["SourceColumn"] = ds.Tables[0].ExtendedProperties["DatasetColumn"] = "DocNo,DocDate,Amount,Status";
            for (int i = 0; i < 60; i++) ds.Tables[0].Rows.Add("L" + i.ToString("00"), new DateTime(2026, 2, 1), 1m, "A");
            new DatasetWriter().SaveAllChangesToDatabase(ref ds, null);
            Assert.Equal(60, Convert.ToInt32(Read("SELECT COUNT(*) FROM t_Head WHERE DocNo LIKE 'L[0-9][0-9]'").Rows[0][0]));
        }

        // A screen's tables, one select each: a conditional select that gives no text is skipped, and the next table still
        // gets its own name and settings.
        [Fact]
        public void ScreenSelectsSkipAnEmptyConditionalSelect()
        {
            var ds = DataSetFactory.ExecuteQueryToDataSetUsingSQL(null, m_Server.ConnString(), new[] { "t_Head", "t_Line" }, new[] { "Head", "Line" },
                new[] { "if(1 > 2, 'SELECT * FROM t_Head', '')", "SELECT * FROM t_Line" }, null, new[] { "", "" }, new[] { "", "" }, null, "", null);
            // Only the second select gives a table.
            Assert.Equal(new[] { "Line" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray());
            // The surviving table keeps the source name from its own slot, t_Line, not the first
            // slot's.
            Assert.Equal("t_Line", ds.Tables["Line"].ExtendedProperties["SourceTableName"]);
        }

        [Fact]
        public void ExecuteStoredProcedureRunsTheProcedureWithItsParameters()
        {
            // Names and values pair up by position (DocNo D2, Status C), and the returned table
            // holds the updated row.
            var t = DataSetFactory.ExecuteStoredProcedure<DataTable>("sp_SetStatus", new[] { "DocNo", "Status" }, new[] { "D2", "C" });
            Assert.Equal("C", t.Rows[0]["Status"]);
            Assert.Equal("C", Read("SELECT Status FROM t_Head WHERE DocNo = 'D2'").Rows[0][0]);
            // For an unknown document the procedure's error surfaces as a SqlException carrying
            // its message.
            var ex = Assert.Throws<SqlException>(() => DataSetFactory.ExecuteStoredProcedure<DataTable>("sp_SetStatus", new[] { "DocNo", "Status" }, new[] { "D9", "C" }));
            Assert.Contains("No such document", ex.Message);

            // A transfer or report step of source type S: its select text lists the values, its where clause the names.
            t = DataSetFactory.ExecuteQuery<DataTable>(null, "S", "sp_SetStatus", "Status", "D1,X", "DocNo,Status", "", null, null);
            // DocNo,Status and D1,X pair up by position, so document D1 gets status X.
            Assert.Equal("X", t.Rows[0]["Status"]);
        }
    }
}
