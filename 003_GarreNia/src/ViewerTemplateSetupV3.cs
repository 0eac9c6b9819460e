/*
 * Shows a form whose setup area is hidden behind a password check and which can preview the result
 * of a query typed into a text box. At construction the designer builds the controls, then Setup
 * collapses the second panel of splitContainer1 so only the first panel, holding the password
 * controls, is visible. A correct password swaps the panels. In the revealed area, button1 runs
 * the query text through ExecuteQuery, which fills placeholders, limits each SELECT to one row and
 * binds the result to dataGridView1. Two picture boxes toggle whether the password text box masks
 * its input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    public partial class ViewerTemplateSetupV3 : Form
    {
        /// <summary>
        /// Outer splitter: Panel1 holds the password entry, and Panel2 holds the setup content that
        /// stays collapsed until buttonPwd_Click accepts the password.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button buttonPwd;
        private System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.Label label1;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel3;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel4;
        private C1.Win.C1Command.C1DockingTab c1DockingTab2;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer3;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel5;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel6;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage4;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage5;
        private System.Windows.Forms.SplitContainer splitContainer5;
        private System.Windows.Forms.SplitContainer splitContainer11;
        private System.Windows.Forms.SplitContainer splitContainer13;
        private System.Windows.Forms.SplitContainer splitContainer12;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer17;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel36;
        private C1.Win.C1Command.C1CommandDock c1CommandDock3;
        private C1.Win.C1Command.C1DockingTab c1DockingTab1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;
        private System.Windows.Forms.SplitContainer splitContainer14;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Shows the one-row preview produced by ExecuteQuery, or nothing after a failed or empty
        /// query.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage tabPage15;
        private System.Windows.Forms.TabPage tabPage16;
        private C1.Win.C1Command.C1CommandDock c1CommandDock4;
        private C1.Win.C1Command.C1DockingTab c1DockingTab3;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage6;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid3;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage7;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer4;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel7;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid4;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel8;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid5;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage8;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer5;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel9;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid6;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel10;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid7;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage9;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer6;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel11;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid8;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel12;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid9;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel13;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid10;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage10;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer7;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel14;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid11;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel15;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid12;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel16;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid15;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage11;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer9;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel20;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid13;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel21;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid14;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage12;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer8;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel17;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid16;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel18;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid17;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel19;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid18;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage13;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid19;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage14;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid20;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage18;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid30;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage19;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid31;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage22;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer12;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel26;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid34;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel27;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid35;
        private C1.Win.C1Command.C1CommandDock c1CommandDock1;
        private C1.Win.C1Command.C1CommandDock c1CommandDock2;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid27;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid28;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage17;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid29;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage23;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage24;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage25;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer10;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel22;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid21;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel23;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid22;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer11;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel24;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer13;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel28;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid23;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel29;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid24;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel25;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer14;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel30;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid25;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel31;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid26;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid32;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage15;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid33;
        /// <summary>
        /// pictureBox2 and pictureBox1 act as a pair: clicking either hides it and shows the other,
        /// switching textBoxPwd between plain and masked text.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Designer component container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ViewerTemplateSetupV3()
        {
            // Setup must run after InitializeComponent, because splitContainer1 does not exist
            // until the designer code has created it.
            InitializeComponent();
            Setup();
        }
        private void Setup()
        {
            // Starts with only the password panel visible; buttonPwd_Click reverses this.
            splitContainer1.Panel2Collapsed = true;
        }

        private void splitContainer21_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// Runs the text in textBox1 as a query and binds the result to dataGridView1 as a preview
        /// of its columns. It requests at most one row and shows an empty row when nothing matches.
        /// An empty query leaves the grid cleared and runs nothing, and a failing query shows its
        /// error message and also leaves the grid cleared.
        /// </summary>
        private void ExecuteQuery()
        {
            string Query = textBox1.Text;
            // Clearing the binding first means an empty or failing query leaves no stale rows from
            // an earlier run.
            dataGridView1.DataSource = null;
            if (Query != null && Query.Length > 0)
            {
                // Both placeholders become a single space so the statement can run without
                // filters; for example "SELECT a FROM t @WhereClause" becomes "SELECT a FROM t  "
                // before the next step.
                Query = Query.Replace("@WhereClause", " ");
                Query = Query.Replace("@GroupWhereClause", " ");
                // Replace is ordinal and case-sensitive and affects every occurrence. "SELECT a
                // FROM t" becomes "SELECT Top 1 a FROM t", and a nested "SELECT " in a subquery is
                // limited too. A lowercase "select" or a SELECT followed by a line break instead
                // of a space is left as it is.
                Query = Query.Replace("SELECT ", "SELECT Top 1 ");
                try
                {
                    // The result is a DataTable named "Table1", built from the query and the
                    // connection string held in GlobalVariable.DataConnString.
                    DataTable dt = DataSetFactory.ExecuteQuery<DataTable>("Table1", Query, GlobalVariable.DataConnString);
                    // With zero rows a blank row is added, so the grid still displays the column
                    // headers and one empty line for the preview.
                    if (dt.Rows.Count == 0) dt.Rows.Add(dt.NewRow());
                    dataGridView1.DataSource = dt;
                }
                catch (Exception ex)
                {
                    // Any error from building or running the query is shown as its message.
                    // Because the DataSource was already cleared, the grid stays empty.
                    MessageBox.Show(ex.Message);
                };
            }
        }

        /// <summary>
        /// Compares the typed text with the stored SecurityID setting using exact, case-sensitive
        /// string equality. On a match it reveals Panel2 and hides Panel1, leaving only the setup
        /// content on screen.
        /// </summary>
        private void buttonPwd_Click(object sender, EventArgs e)
        {
            try
            {
                if (Properties.Settings.Default.SecurityID == textBoxPwd.Text)
                {
                    // Panel2 is expanded first and Panel1 collapsed second, so the form ends with
                    // the setup content showing and the password entry hidden.
                    splitContainer1.Panel2Collapsed = false;
                    splitContainer1.Panel1Collapsed = true;
                }
                else
                {
                    MessageBox.Show("Invalid password.");
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the setting or changing the panels is reported with the
                // same "Invalid password." text, followed by the exception message.
                MessageBox.Show("Invalid password." + ex.Message);
            }

        }

        /// <summary>
        /// Runs the preview on demand; the query is never run automatically while typing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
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

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // new char() is '\0', and a PasswordChar of '\0' turns masking off, so the password
            // becomes readable.
            textBoxPwd.PasswordChar = new char();
            pictureBox2.Visible = false;
            pictureBox1.Visible = true;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Restores masking with '*'; the visibility swap below keeps only the opposite toggle
            // clickable.
            textBoxPwd.PasswordChar = '*';
            pictureBox1.Visible = false;
            pictureBox2.Visible = true;
        }

        /// <summary>
        /// Standard designer disposal: components are released only on an explicit dispose, not
        /// during finalization, and the base Form then releases its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
