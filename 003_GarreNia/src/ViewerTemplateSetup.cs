/*
 * A password-gated form for trying out query text against the data connection. The constructor
 * hides the second panel of splitContainer1. buttonPwd_Click compares textBoxPwd with the
 * SecurityID application setting and, on a match, shows that panel and hides the password panel.
 * In the revealed area, button1_Click runs ExecuteQuery. ExecuteQuery strips the placeholders from
 * the SQL in textBox1, limits it to one row and binds the result to dataGridView1, so the user
 * sees the columns the query returns. Setup must run after InitializeComponent, because it touches
 * splitContainer1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Win.C1TrueDBGrid;
using Microsoft.VisualBasic;
using GarreNia;
using DataTable = System.Data.DataTable;
#pragma warning disable 4014, 1701, 1702

namespace GarreNia
{
	public partial class ViewerTemplateSetup : Form
	{
		/// <summary>
		/// Of all these controls, the methods below read or change only splitContainer1,
		/// textBoxPwd, textBox1 and dataGridView1. The rest matter only for layout.
		/// </summary>
		private SplitContainer splitContainer1;
		private SplitContainer splitContainer2;
		private Button buttonPwd;
		private TextBox textBoxPwd;
		private Label label1;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer2;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel3;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel4;
		private C1.Win.C1Command.C1DockingTab c1DockingTab2;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer3;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel5;
		private C1TrueDBGrid c1TrueDBGrid2;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel6;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage4;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage5;
		private SplitContainer splitContainer5;
		private SplitContainer splitContainer11;
		private SplitContainer splitContainer13;
		private SplitContainer splitContainer12;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer15;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel32;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel33;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer16;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel34;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel35;
		private C1TrueDBGrid c1TrueDBGrid27;
		private C1TrueDBGrid c1TrueDBGrid41;
		private C1TrueDBGrid c1TrueDBGrid28;
		private C1TrueDBGrid c1TrueDBGrid29;
		private C1TrueDBGrid c1TrueDBGrid30;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer17;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel36;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel37;
		private C1TrueDBGrid c1TrueDBGrid31;
		private C1TrueDBGrid c1TrueDBGrid32;
		private C1.Win.C1Command.C1CommandDock c1CommandDock3;
		private C1.Win.C1Command.C1DockingTab c1DockingTab1;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
		private C1TrueDBGrid c1TrueDBGrid1;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;
		private SplitContainer splitContainer14;
        private TextBox textBox1;
		private Button button1;
		private DataGridView dataGridView1;
		private TabControl tabControl3;
		private TabPage tabPage15;
		private TabPage tabPage16;
		private C1.Win.C1Command.C1CommandDock c1CommandDock4;
		private C1.Win.C1Command.C1DockingTab c1DockingTab3;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage6;
		private C1TrueDBGrid c1TrueDBGrid3;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage7;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer4;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel7;
		private C1TrueDBGrid c1TrueDBGrid4;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel8;
		private C1TrueDBGrid c1TrueDBGrid5;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage8;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer5;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel9;
		private C1TrueDBGrid c1TrueDBGrid6;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel10;
		private C1TrueDBGrid c1TrueDBGrid7;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage9;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer6;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel11;
		private C1TrueDBGrid c1TrueDBGrid8;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel12;
		private C1TrueDBGrid c1TrueDBGrid9;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel13;
		private C1TrueDBGrid c1TrueDBGrid10;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage10;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer7;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel14;
		private C1TrueDBGrid c1TrueDBGrid11;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel15;
		private C1TrueDBGrid c1TrueDBGrid12;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel16;
		private C1TrueDBGrid c1TrueDBGrid15;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage11;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer9;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel20;
		private C1TrueDBGrid c1TrueDBGrid13;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel21;
		private C1TrueDBGrid c1TrueDBGrid14;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage12;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer8;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel17;
		private C1TrueDBGrid c1TrueDBGrid16;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel18;
		private C1TrueDBGrid c1TrueDBGrid17;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel19;
		private C1TrueDBGrid c1TrueDBGrid18;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage13;
		private C1TrueDBGrid c1TrueDBGrid19;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage14;
		private C1TrueDBGrid c1TrueDBGrid20;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage15;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer10;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel22;
		private C1TrueDBGrid c1TrueDBGrid21;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel23;
		private C1TrueDBGrid c1TrueDBGrid22;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage16;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer11;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel24;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer13;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel28;
		private C1TrueDBGrid c1TrueDBGrid23;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel29;
		private C1TrueDBGrid c1TrueDBGrid24;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel25;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer14;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel30;
		private C1TrueDBGrid c1TrueDBGrid25;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel31;
		private C1TrueDBGrid c1TrueDBGrid26;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage18;
		private C1TrueDBGrid c1TrueDBGrid33;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage19;
		private C1TrueDBGrid c1TrueDBGrid34;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage20;
		private C1TrueDBGrid c1TrueDBGrid35;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage21;
		private C1TrueDBGrid c1TrueDBGrid36;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage22;
		private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer12;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel26;
		private C1TrueDBGrid c1TrueDBGrid37;
		private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel27;
		private C1TrueDBGrid c1TrueDBGrid38;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ViewerTemplateSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs last, so splitContainer1 already exists when Setup collapses its second panel.
			Setup();
		}
		private void Setup()
		{
			// Hides everything except the password area until buttonPwd_Click accepts the
			// password.
			splitContainer1.Panel2Collapsed = true;
		}
		private void splitContainer21_Panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}

		/// <summary>
		/// Rewrites the SQL text in textBox1 into a one-row test query and binds the result to
		/// dataGridView1. Errors are reported in a message box rather than thrown, so a failed
		/// query leaves the grid empty.
		/// </summary>
		private void ExecuteQuery()
		{
			string strParam = this.textBox1.Text;
			// The grid is cleared before anything else. Empty text or a failed query therefore
			// never leaves an earlier result on screen.
			this.dataGridView1.DataSource = null;

			// With no text, nothing runs and the grid stays cleared.
			if (strParam != null && strParam.Length > 0)
			{
				// Each placeholder becomes a single space, so the query runs with no filter. The
				// order of these two replacements does not matter, because "@GroupWhereClause"
				// does not contain "@WhereClause". For example, "SELECT a FROM t @WhereClause"
				// becomes "SELECT Top 1 a FROM t  ".
				strParam = strParam.Replace("@WhereClause", " ");
				strParam = strParam.Replace("@GroupWhereClause", " ");
				// Replace is case-sensitive and hits every occurrence. A lowercase "select " is
				// left as it is, and each uppercase "SELECT " in the text, including any inside a
				// subquery, gains "Top 1". The trailing space in the pattern keeps words that
				// merely start with SELECT from matching.
				strParam = strParam.Replace("SELECT ", "SELECT Top 1 ");

				try
				{
					// The query runs on the connection string from GlobalVariable.DataConnString,
					// and the result is typed as a DataTable named Table1.
					System.Data.DataTable tbl = DataSetFactory.ExecuteQuery<System.Data.DataTable>("Table1", strParam, GlobalVariable.DataConnString);
					// A query that returns no rows still gets one blank row, so the grid shows the
					// column headers and an empty line instead of nothing.
					if (tbl.Rows.Count == 0) tbl.Rows.Add(tbl.NewRow());

					dataGridView1.DataSource = tbl;


				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}

			}
		}

		/// <summary>
		/// Unlocks the form when the typed text equals the SecurityID setting. The comparison is an
		/// exact, case-sensitive string match, so "Abc" does not match "abc".
		/// </summary>
		private void buttonPwd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (GarreNia.Properties.Settings.Default.SecurityID == textBoxPwd.Text)
				{
					// Panel2, which Setup collapsed, is shown again, and collapsing Panel1 hides the
					// password area.
					splitContainer1.Panel2Collapsed = false;
					splitContainer1.Panel1Collapsed = true;
				}
				else
				{
					// On a mismatch the panels stay as they are, so the user can try again.
					MessageBox.Show("Invalid password.");
				}

			}
			catch (Exception ex)
			{
				// Any exception thrown during the check is shown after the same "Invalid
				// password." text, and the form stays locked.
				MessageBox.Show("Invalid password." + ex.Message);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// The query button only delegates. All clearing, rewriting and error reporting happen
			// inside ExecuteQuery.
			ExecuteQuery();
		}

		private void textBoxPwd_TextChanged(object sender, EventArgs e)
		{

		}

		private void splitContainer21_Panel1_Paint_1(object sender, PaintEventArgs e)
		{

		}

        private void c1DockingTabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here. The base Form disposes the controls
			// it holds.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
