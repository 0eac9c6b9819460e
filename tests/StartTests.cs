using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarreNia.Tests
{
    // The program's start as Program.Main runs it after the login dialog: LoginForm.SignIn with the demo login
    // against the stand-in (SchemaTests.StartStandIn), then MDIParent1 shown, which opens the central menu.
    public class StartTests : IDisposable
    {
        readonly Process m_Server;
        readonly string m_DbFile = Path.Combine(Path.GetTempPath(), "starttests" + Guid.NewGuid().ToString("N") + ".db");
        readonly string m_DataSource = Properties.Settings.Default.DataSource;

        public StartTests()
        {
            int port = SchemaTests.FreePort();
            m_Server = SchemaTests.StartStandIn(port, m_DbFile);
            Properties.Settings.Default.DataSource = "127.0.0.1," + port;
            GlobalVariable.AppConnString = "";
        }

        public void Dispose()
        {
            // the program saves its settings (closing a screen does): the stand-in's port must not stay in user.config
            Properties.Settings.Default.DataSource = m_DataSource;
            Properties.Settings.Default.Save();
            try { if (!m_Server.HasExited) m_Server.Kill(); } catch { }
            m_Server.Dispose();
            File.Delete(m_DbFile);
        }

        [Fact]
        public void TheDemoLoginOpensTheMainWindowWithTheCentralMenu()
        {
            Assert.Null(LoginForm.SignIn("demo", "demo123"));
            Assert.Equal("DEMO", GlobalVariable.UserId);
            Assert.Equal("Demo Trading Corporation", GlobalVariable.CoName);
            MDIParent1 main = MDIParent1.Instance();
            try
            {
                main.Show();
                Application.DoEvents();
                T10MainContainer container = T10MainContainer.Instance();
                Assert.Contains(container, main.MdiChildren);
                string[] keys = GlobalVariable.CentralMenuDataTable.Rows.Cast<DataRow>().Select(r => r["DBLinkKey"].ToString()).OrderBy(k => k).ToArray();
                Assert.Superset(new HashSet<string> { "GBIR1604CF", "GBIR1701", "GCMENU", "GCOA", "GDASH", "GEBIR", "GHTTP", "GJV", "GPAYSLIP", "GPAYTBL", "GQA", "GSETUP" }, new HashSet<string>(keys));
                // the central menu's own screen, opened in a tab, lists the same rows in its grid
                RecordViewer menu = container.GetActiveRecordViewer();
                Assert.Equal("Central Menu", menu.Text);
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = menu.GetC1TrueDBGridArray().Single();
                Assert.Equal(keys, Enumerable.Range(0, grid.RowCount).Select(i => grid.Columns["DBLinkKey"].CellText(i)).OrderBy(k => k).ToArray());
            }
            finally
            {
                T10MainContainer.Instance().Hide();
                Application.DoEvents();
                main.Close();
                Application.DoEvents();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithTheServersLoginMessage()
        {
            Assert.StartsWith("Login failed for user 'demo'.", LoginForm.SignIn("demo", "wrong"));
        }
    }
}
