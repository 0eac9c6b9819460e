using System;
using System.Collections.Generic;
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
    // own classes: the central menu query of ecFunction, and RecordViewerAdapter building the demo screens' DataSets.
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
        public void CentralMenuListsTheDemoScreensForTheDemoUser()
        {
            var menu = Query(ecExtender.ecReplaceGlobalVariables(ecFunction.GetSelectTextCentralMenu()));
            var keys = menu.Rows.Cast<DataRow>().Select(r => r["DBLinkKey"].ToString()).OrderBy(k => k).ToArray();
            Assert.Superset(new HashSet<string> { "GBIR1604CF", "GBIR1701", "GCMENU", "GCOA", "GDASH", "GEBIR", "GHTTP", "GJV", "GPAYSLIP", "GPAYTBL", "GQA", "GSETUP" }, new HashSet<string>(keys));
            var coa = menu.Rows.Cast<DataRow>().Single(r => r["DBLinkKey"].ToString() == "GCOA");
            Assert.Equal("Chart of Accounts", coa["Menu"]);
            Assert.Equal("General Ledger", coa["System"]);
            Assert.Equal("VT1G", coa["ViewerTemplateID"]);
        }

        [Fact]
        public void RecordViewerAdapterBuildsTheChartOfAccountsFromItsConfiguration()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VT1G", "COA", true);
                DataTable account = viewer.Datasource.Tables["Account"];
                Assert.Equal(1, viewer.Datasource.Tables.Count);
                Assert.Equal(11, account.Rows.Count);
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
        public void SavingANewAccountNumbersItAndTheGridKeepsItsRows()
        {
            using (var viewer = new RecordViewer())
            {
                NewAdapter(viewer, "VT1G", "COA", true);
                DataTable account = viewer.Datasource.Tables["Account"];
                DataRow row = account.NewRow();
                row["AccountCode"] = "0";
                row["AccountTitle"] = "Petty Cash";
                account.Rows.Add(row);
                SaveSilently(viewer);
                // continuous numbering, 4 digits: the highest code plus one
                Assert.Equal("5201", Query("SELECT AccountCode FROM gl_Account WHERE AccountTitle = 'Petty Cash'").Rows[0][0]);
                Assert.Equal(12, account.DefaultView.Count);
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
            }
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
