using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace GarreNia.Tests
{
    // 003_GarreNia/sql/schema.sql and demo.sql loaded into the SQL Server stand-in, read back through part 003's
    // own classes: RecordViewerAdapter building the demo screens' DataSets and RecordViewer saving them.
    // StartStandIn is the one place that knows the stand-in's command line (StartTests uses it too).
    public class SchemaTests : IDisposable
    {
        const string Login = "demo", Password = "demo123", Database = "GarreNiaDemo";
        static readonly string Root = FindRoot();
        readonly Process m_Server;
        readonly string m_DbFile = Path.Combine(Path.GetTempPath(), "schematests" + Guid.NewGuid().ToString("N") + ".db");

        public SchemaTests()
        {
            int port = FreePort();
            m_Server = StartStandIn(port, m_DbFile);
            GlobalVariable.DataConnString = "Data Source=127.0.0.1," + port + ";Initial Catalog=" + Database + ";";
            GlobalVariable.AppConnString = "";
            GlobalVariable.LoginId = Login;
            GlobalVariable.LoginPassword = Password;
            GlobalVariable.UserId = "DEMO";
            GlobalVariable.CoID = "DEMO";
        }

        public void Dispose()
        {
            try { if (!m_Server.HasExited) m_Server.Kill(); } catch { }
            m_Server.Dispose();
            File.Delete(m_DbFile);
        }

        [Fact]
        public void RecordViewerAdapterBuildsTheChartOfAccountsFromItsConfiguration()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VT1G", "COA", true);
                DataTable account = viewer.Datasource.Tables["Account"];
                Assert.Equal(1, viewer.Datasource.Tables.Count);
                Assert.Equal(12, account.Rows.Count);
                Assert.Equal(new[] { "AccountCode", "AccountTitle", "AccountType", "AccountGroupID", "ParentCode", "Status" },
                    account.Columns.Cast<DataColumn>().Take(6).Select(c => c.ColumnName).ToArray());
                // sorting allowed: the adapter's sort column; ec_ColumnFormula: the formula column
                Assert.True(account.Columns.Contains("_CustomSort"));
                Assert.Equal("1000 - Cash on Hand", account.Rows[0]["AccountLabel"]);
                Assert.Equal("AccountCode", account.ExtendedProperties["PrimaryKeys"]);
                // VT1G's one grid, c1TrueDBGrid1, is bound to table 0 and renamed after it
                Assert.Equal("Account", viewer.GetC1TrueDBGridArray().Single().Name);
            }
        }

        [Fact]
        public void RecordViewerAdapterRelatesTheVoucherLinesToTheirHeader()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VTJV", "JV", true);
                DataSet ds = viewer.Datasource;
                Assert.Equal(new[] { "JVHeader", "JVDetail" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray());
                DataRelation rel = ds.Relations["JVHeader_JVDetail"];
                Assert.Same(ds.Tables["JVHeader"].Columns["JVNo"], rel.ParentColumns.Single());
                Assert.Same(ds.Tables["JVDetail"].Columns["JVNo"], rel.ChildColumns.Single());
                Assert.Equal("JVHeader.JVHeader_JVDetail", ds.Tables["JVDetail"].ExtendedProperties["DataMemberBindingName"]);
                DataRow first = ds.Tables["JVHeader"].Select("JVNo = 'JV000001'").Single();
                Assert.Equal(2, first.GetChildRows(rel).Length);
                Assert.Equal(100000m, Convert.ToDecimal(first["TotalDebit"]));
            }
        }

        [Fact]
        public void SavingAChangedVoucherLineWritesItsAuditTrail()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VTJV", "JV", true);
                viewer.Datasource.Tables["JVDetail"].Select("JVNo = 'JV000002' AND LineNum = 1").Single()["Remarks"] = "Rent for January";
                SaveSilently(viewer);
                Assert.Equal("Rent for January", Query("SELECT Remarks FROM gl_JVDetail WHERE JVNo = 'JV000002' AND LineNum = 1").Rows[0][0]);
                DataRow audit = Query("SELECT JVNo, LineNum, AuditTrailRowState FROM gl_JVDetailAudit").Rows.Cast<DataRow>().Single();
                Assert.Equal("JV000002/1/Modified", audit[0] + "/" + audit[1] + "/" + audit[2]);
            }
        }

        [Fact]
        public void DeletingAVoucherLineWritesItsAuditTrail()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VTJV", "JV", true);
                // the header stays unchanged: the saved changes hold the line without it
                viewer.Datasource.Tables["JVDetail"].Select("JVNo = 'JV000002' AND LineNum = 2").Single().Delete();
                SaveSilently(viewer);
                Assert.Equal(0L, Convert.ToInt64(Query("SELECT COUNT(*) FROM gl_JVDetail WHERE JVNo = 'JV000002' AND LineNum = 2").Rows[0][0]));
                DataRow audit = Query("SELECT JVNo, LineNum, AuditTrailRowState FROM gl_JVDetailAudit").Rows.Cast<DataRow>().Single();
                Assert.Equal("JV000002/2/Deleted", audit[0] + "/" + audit[1] + "/" + audit[2]);
            }
        }

        [Fact]
        public void TypingATimeOutComputesTheManHoursOfTheTimeRecord()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VT1G", "TIME", true);
                var grid = viewer.GetC1TrueDBGridArray().Single();
                // EMP001 on 2026-01-05: scheduled 08:00-12:00 and 13:00-17:00 (8 h), 5 minutes' grace, automatic overtime;
                // in late at 08:30 (lates are reckoned from the time-typed columns only)
                grid.Row = 0;
                grid.Columns["TimeIn"].Value = "08:30";
                grid.Columns["TimeOut"].Value = "19:20";
                // what editing the cell runs: its trigger's formula @ComputePayrollManHourDetail
                grid.ecColumnCustomExpressionEvaluating("TimeOut");
                DataRow r = viewer.Datasource.Tables["TimeRecord"].Rows[0];
                // 8 regular hours (counted from the schedule) and 2.33 overtime, rounded down to the half hour by
                // CustomRoundingOff; half an hour late in the morning; the day's summary
                Assert.Equal("8 2 0 0 0.5 | 8 2 1 1 1", string.Join(" ", new[] { "RT", "OT", "ND", "OTND", "LatesAM", "|", "RT_RegDay", "OT_RegDay", "DaysWorked", "RegularDaysWorked", "DaysOT" }
                    .Select(c => c == "|" ? c : Convert.ToDecimal(r[c]).ToString("0.##"))));
                // The next day, lates offset against OT: in at 11:00 (3 h late), out 17:00, overtime 20:00 to 01:00.
                // Before midnight RT 8, OT 2 (20-22), OTND 2; after it OTND 1. The 3 h of lates use up all 2 h of OT,
                // so the lead-day OT (gross 2 less net 0) is 2, not 0; the final offset leaves OT 0 and OTND 3 - 1 = 2
                grid.Row = 1;
                grid.Columns["OffsetLatesToOT"].Value = true;
                grid.Columns["TimeIn"].Value = "11:00";
                grid.Columns["TimeOutPM"].Value = "17:00";
                grid.Columns["TimeInOT"].Value = "20:00";
                grid.Columns["TimeOut"].Value = "01:00";
                grid.ecColumnCustomExpressionEvaluating("TimeOut");
                r = viewer.Datasource.Tables["TimeRecord"].Rows[1];
                Assert.Equal("8 0 2 0 2 1", string.Join(" ", new[] { "RT", "OT", "OTND", "LatesAM", "L_OT", "L_OTND" }
                    .Select(c => Convert.ToDecimal(r[c]).ToString("0.##"))));
            }
        }

        // The payroll functions a caller may use (ecFunction), over the demo contribution tables and tax function. By hand, a
        // private employee with 30,000 gross: SSS 1,000 + 250 MPF (employer 2,000 + 500, EC 30), PhilHealth 2.5% = 750
        // each, Pag-IBIG 200 each; taxable (30,000 - 1,250 - 750 - 200) x 12 = 333,600, tax 15% over 250,000 = 12,540 a
        // year, 1,045 a month; net 30,000 - 1,045 - 1,250 - 750 - 200 = 26,755. In that bracket net = 0.82875 gross +
        // 1,892.5, so the gross found for 26,755 (net rounded to the peso, gross stepped by 1) is within a peso below
        // 30,000.60. A government employee: GSIS 9% of 30,000 = 2,700, EC 1% = 300 capped at 100.
        [Fact]
        public void PayrollFunctionsGiveTheContributionsTaxAndPayOfTheDemoTables()
        {
            double tax, sssEE, phicEE, pagibigEE, sssER, phicER, pagibigER, ec;
            Assert.Equal(26755, ecFunction.GetNetPay<double>(30000, 30000, 30000, 30000, 0, 0, 0, out tax, out sssEE, out phicEE, out pagibigEE,
                out sssER, out phicER, out pagibigER, out ec, 90000, false, 0, 0, 0), 6);
            Assert.Equal(new double[] { 1045, 1250, 750, 200, 2500, 750, 200, 30 }, new[] { tax, sssEE, phicEE, pagibigEE, sssER, phicER, pagibigER, ec });
            Assert.InRange(ecFunction.GetGrossPay<double>(26755, 0, 0, 0, out tax, out sssEE, out phicEE, out pagibigEE, out sssER, out phicER,
                out pagibigER, out ec, 90000, false, false, false, false, false, false, false), 29999.6, 30000.61);
            Assert.Equal(2700, ecFunction.GetSSSContributionEE<double>(30000, 0.09), 6);
            Assert.Equal(100, ecFunction.GetECContributionER<double>(30000, 0.01), 6);
        }

        // RecordViewer.Save as the toolbar runs it, without its message boxes (errors are thrown).
        static void SaveSilently(RecordViewer viewer)
        {
            typeof(RecordViewer).GetField("m_SaveSilently", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewer, true);
            viewer.Save();
        }

        // RecordViewerAdapter does all its work in its constructor; the class is internal to part 003.
        static void NewAdapter(RecordViewer viewer, string viewerTemplateID, string groupID, bool retrieveAll)
        {
            Type t = typeof(GlobalVariable).Assembly.GetType("GarreNia.RecordViewerAdapter", true);
            try { Activator.CreateInstance(t, viewer, viewerTemplateID, groupID, "", retrieveAll); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static DataTable Query(string sql)
        {
            MethodInfo m = typeof(GlobalVariable).Assembly.GetType("GarreNia.DataSetFactory", true)
                .GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Single(x => x.Name == "ExecuteQuery" && x.IsGenericMethodDefinition && x.GetParameters().Length == 2)
                .MakeGenericMethod(typeof(DataTable));
            return (DataTable)m.Invoke(null, new object[] { sql, null });
        }

        internal static Process StartStandIn(int port, string dbFile)
        {
            string sql = Path.Combine(Root, "003_GarreNia", "sql");
            return StartStandIn(port, Login, Password, dbFile, Path.Combine(sql, "schema.sql"), Path.Combine(sql, "demo.sql"));
        }

        internal static Process StartStandIn(int port, string login, string password, string dbFile, params string[] scripts)
        {
            string exe = Directory.GetFiles(Path.Combine(Root, "stubs", "SqlServerStandIn", "bin"), "SqlServerStandIn.exe", SearchOption.AllDirectories).First();
            var p = Process.Start(new ProcessStartInfo("mono", string.Join(" ", "\"" + exe + "\"", port, login, password, "\"" + dbFile + "\"",
                string.Join(" ", scripts.Select(f => "\"" + f + "\""))))
            { UseShellExecute = false });
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            p.Kill();
            throw new Exception("stand-in did not start on port " + port);
        }

        internal static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static string FindRoot()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "GarreNia.sln"))) d = d.Parent;
            return d.FullName;
        }
    }
}
