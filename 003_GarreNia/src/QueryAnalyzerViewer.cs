/*
 * Runs SQL text from a multiline box against a database and shows any returned rows in a results
 * grid. Two upper grids feed the box: while the sync box is checked, moving to a row copies that
 * row's SelectCommand cell into the box, and editing an is_disabled cell builds an ENABLE or
 * DISABLE TRIGGER statement and runs it at once. ExecuteQuery is the single execution path and
 * reads the SQL box, the Non-query box and the custom-connection box at call time. Execute is
 * enabled or disabled from the SQL text and the password box, which stays hidden until
 * DisableExecuteButton is called.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GarreNia
{
    public class QueryAnalyzerViewer : Form
    {
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer1;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel1;
        private C1.Win.C1Command.C1CommandDock c1CommandDock1;
        private C1.Win.C1Command.C1DockingTab c1DockingTab1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
        private C1.Win.C1SplitContainer.C1SplitContainer c1SplitContainer2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel4;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel5;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel2;
        private C1.Win.C1SplitContainer.C1SplitterPanel c1SplitterPanel3;
        private C1.Win.C1Command.C1CommandDock c1CommandDock3;
        private C1.Win.C1Command.C1DockingTab c1DockingTab3;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;
        private C1.Win.C1Command.C1DockingTab c1DockingTab2;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;
        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.TextBox textBox1;
        private C1.Win.C1Themes.C1ThemeController c1ThemeController1;
        private System.Windows.Forms.CheckBox checkBox1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid3;
        private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.Button buttonFileOpen;
        private System.Windows.Forms.TextBox textBoxConnStr;
        private System.Windows.Forms.CheckBox checkBoxThisConnStr;
        /// <summary>
        /// Holds the tooltip component so Dispose can release it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared by both RowColChange handlers and ExecuteQuery.
        /// </summary>
        ecParser ecParser1 = new ecParser();

        public QueryAnalyzerViewer()
        {
            InitializeComponent();
            // Setup must follow InitializeComponent, because it sets tags and handlers on controls
            // that the designer code creates.
            Setup();
        }
        
        private void Setup()
        {
            // Only the two source grids are tagged here; the results grid gets its row numbers
            // from AddRowNumber after each query.
            ecExtender.ecSetHashTableValueToControlTag(c1TrueDBGrid1, "ShowRowNo", true);
            ecExtender.ecSetHashTableValueToControlTag(c1TrueDBGrid2, "ShowRowNo", true);
            // Each decorator key joins a slot name with the current user id, e.g. "Query2"
            // followed by the id for the second grid, so keys differ per grid and per user.
            c1TrueGridBasicDecorator c1TrueGridBasicDecorator1 = new c1TrueGridBasicDecorator(this,c1TrueDBGrid1, "Query1" + GlobalVariable.UserId);
            c1TrueGridBasicDecorator c1TrueGridBasicDecorator2 = new c1TrueGridBasicDecorator(this,c1TrueDBGrid2, "Query2" + GlobalVariable.UserId);
            c1TrueGridBasicDecorator c1TrueGridBasicDecorator3 = new c1TrueGridBasicDecorator(this,c1TrueDBGrid3, "Query3" + GlobalVariable.UserId);
            c1ThemeController1.SetTheme(this, GlobalVariable.Theme);
            // The first grid reacts after a cell update is committed, the second after a cell edit
            // ends; both build the same trigger statement.
            c1TrueDBGrid1.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(c1TrueDBGrid1_RowColChange);
            c1TrueDBGrid2.RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(c1TrueDBGrid2_RowColChange);
            c1TrueDBGrid1.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(c1TrueDBGrid1_AfterColUpdate);
            c1TrueDBGrid2.AfterColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(c1TrueDBGrid2_AfterColEdit);
            c1SuperTooltip1.SetToolTip(this.checkBox1, "When checked, the value will be in-sync with the value of grid's column <SelectCommand>.");
        }

        /// <summary>
        /// Acts only when the edited column's DataField is is_disabled, compared
        /// case-insensitively, and the grid also has TriggerName and TableName columns. A false
        /// cell value yields ENABLE and true yields DISABLE. The trigger name is bracketed with any
        /// ] doubled, so trg]x becomes [trg]]x]. The statement then runs at once under the current
        /// Non-query and connection settings.
        /// </summary>
        void c1TrueDBGrid2_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.Column.DataColumn.DataField.ToLower()=="is_disabled")
            {
                if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid2, "TriggerName")>=0 && c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid2, "TableName")>=0)
                {
                    if (ecExtender.ecToBool(c1TrueDBGrid2.Columns["is_disabled"].CellValue(c1TrueDBGrid2.Row).ToString()) == false)
                        textBox1.Text = "ENABLE TRIGGER [" + Convert.ToString(c1TrueDBGrid2.Columns["TriggerName"].CellValue(c1TrueDBGrid2.Row)).Replace("]", "]]") + "] ON " + QuoteObjectName(Convert.ToString(c1TrueDBGrid2.Columns["TableName"].CellValue(c1TrueDBGrid2.Row)));
                    else
                        textBox1.Text = "DISABLE TRIGGER [" + Convert.ToString(c1TrueDBGrid2.Columns["TriggerName"].CellValue(c1TrueDBGrid2.Row)).Replace("]", "]]") + "] ON " + QuoteObjectName(Convert.ToString(c1TrueDBGrid2.Columns["TableName"].CellValue(c1TrueDBGrid2.Row)));
                    if (textBox1.Text.Length>0)
                        ExecuteQuery();
                }
            }
        }

        /// <summary>
        /// Same statement building as the second grid's handler, driven by this grid's committed
        /// cell update.
        /// </summary>
        void c1TrueDBGrid1_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.Column.DataColumn.DataField.ToLower() == "is_disabled")
            {
                if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid1, "TriggerName") >= 0 && c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid1, "TableName") >= 0)
                {
                    if (ecExtender.ecToBool(c1TrueDBGrid1.Columns["is_disabled"].CellValue(c1TrueDBGrid1.Row).ToString()) == false)
                        textBox1.Text = "ENABLE TRIGGER [" + Convert.ToString(c1TrueDBGrid1.Columns["TriggerName"].CellValue(c1TrueDBGrid1.Row)).Replace("]", "]]") + "] ON " + QuoteObjectName(Convert.ToString(c1TrueDBGrid1.Columns["TableName"].CellValue(c1TrueDBGrid1.Row)));
                    else
                        textBox1.Text = "DISABLE TRIGGER [" + Convert.ToString(c1TrueDBGrid1.Columns["TriggerName"].CellValue(c1TrueDBGrid1.Row)).Replace("]", "]]") + "] ON " + QuoteObjectName(Convert.ToString(c1TrueDBGrid1.Columns["TableName"].CellValue(c1TrueDBGrid1.Row)));
                    if (textBox1.Text.Length > 0)
                        ExecuteQuery();
                }
            }
        }

        /// <summary>
        /// Brackets each dot-separated part of a name: parts are trimmed, one enclosing bracket
        /// pair is removed and its ]] unescaped, then each part is rebracketed with ] doubled.
        /// Example: "dbo.[My]]Tab]" gives "[dbo].[My]]Tab]". A null name gives "[]". The split is
        /// on every dot, including dots inside brackets.
        /// </summary>
        private static string QuoteObjectName(string name)
        {
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // The length check keeps a lone "[" from being treated as a bracket pair.
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Runs only while sync is checked and the grid is not at its end position. When a NonQuery
        /// column exists, its cell sets the Non-query box, and non-query text is copied raw while
        /// query text goes through the parser with this grid. Without that column the Non-query box
        /// keeps its state and the text is always parsed. Writing textBox1 fires
        /// textBox1_TextChanged, which re-evaluates the Execute button.
        /// </summary>
        private void c1TrueDBGrid1_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            if (checkBox1.Checked && !c1TrueGridExtender.ecIsEof(c1TrueDBGrid1))
            {
                if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid1, "SelectCommand") >= 0)
                {
                    if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid1, "NonQuery") >= 0)
                    {
                        checkBox2.Checked = ecExtender.ecToBool(c1TrueDBGrid1.Columns["NonQuery"].CellText(c1TrueDBGrid1.Row));
                        if (checkBox2.Checked == true)
                            textBox1.Text = c1TrueDBGrid1.Columns["SelectCommand"].CellText(c1TrueDBGrid1.Row);
                        else
                            textBox1.Text = ecParser1.EvaluateExpression(c1TrueDBGrid1, c1TrueDBGrid1.Columns["SelectCommand"].CellText(c1TrueDBGrid1.Row));

                    }
                    else
                        textBox1.Text = ecParser1.EvaluateExpression(c1TrueDBGrid1, c1TrueDBGrid1.Columns["SelectCommand"].CellText(c1TrueDBGrid1.Row));
                }
            }
        }

        /// <summary>
        /// Mirrors the first grid's handler for the second grid.
        /// </summary>
        private void c1TrueDBGrid2_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
            if (checkBox1.Checked && !c1TrueGridExtender.ecIsEof(c1TrueDBGrid2))
            {
                if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid2, "SelectCommand") >= 0)
                {
                    if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid2, "NonQuery") >= 0)
                    {
                        checkBox2.Checked = ecExtender.ecToBool(c1TrueDBGrid2.Columns["NonQuery"].CellText(c1TrueDBGrid2.Row));
                        if (checkBox2.Checked == true)
                            textBox1.Text = c1TrueDBGrid2.Columns["SelectCommand"].CellText(c1TrueDBGrid2.Row);
                        else
                            textBox1.Text = ecParser1.EvaluateExpression(c1TrueDBGrid2, c1TrueDBGrid2.Columns["SelectCommand"].CellText(c1TrueDBGrid2.Row));
                    }
                    else
                        textBox1.Text = ecParser1.EvaluateExpression(c1TrueDBGrid2, c1TrueDBGrid2.Columns["SelectCommand"].CellText(c1TrueDBGrid2.Row));
                }
            }
        }

        private void c1TrueDBGrid2_Click(object sender, EventArgs e)
        {

        }

        private void c1TrueDBGrid1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the Execute button's Click in InitializeComponent.
        /// </summary>
        private void buttonPwd_Click(object sender, EventArgs e)
        {
            ExecuteQuery();
        }

        /// <summary>
        /// The status label shows the executing text even when the SQL box is empty, in which case
        /// nothing else happens.
        /// </summary>
        private void ExecuteQuery()
        {
            label1.Text = "Executing Query....";
            bool successful=false;
            string strCommand = textBox1.Text;
            // The results grid is cleared before the run, so a failed or non-query run leaves it
            // empty.
            c1TrueDBGrid3.DataSource = null;
            if (strCommand != null && strCommand.Length > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (checkBox2.Checked)
                    {
                        if (checkBoxThisConnStr.Checked)
                        {
                            // With the custom-connection box checked, a connection is built from
                            // the connection-string box; otherwise null is passed.
                            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(textBoxConnStr.Text);
                            DataSetFactory.ExecuteNonQuery(strCommand, conn);
                        }
                        else
                            DataSetFactory.ExecuteNonQuery(strCommand, null);
                        MessageBox.Show("Non-query successfully executed.");
                    }
                    else
                    {
                        ecParser1.EvaluateExpression(strCommand);
                        // Both placeholders become a single space, e.g. "SELECT * FROM T
                        // @WhereClause" becomes "SELECT * FROM T  ". "@GroupWhereClause" does not
                        // contain "@WhereClause", so the first replace leaves it intact.
                        strCommand = strCommand.Replace("@WhereClause", " ");
                        strCommand = strCommand.Replace("@GroupWhereClause", " ");
                        strCommand = ecExtender.ecReplaceGlobalVariables(strCommand);
                        DataTable dt;
                        // The table is named "Table1" and read through either the typed connection
                        // string or the global one.
                        if (checkBoxThisConnStr.Checked)
                            dt = DataSetFactory.ExecuteQuery<System.Data.DataTable>("Table1", strCommand, textBoxConnStr.Text);
                        else
                            dt = DataSetFactory.ExecuteQuery<System.Data.DataTable>("Table1", strCommand, GlobalVariable.DataConnString);
                        c1TrueDBGrid3.DataSource = dt;
                        // A table with no rows only triggers a message; row numbers are added only
                        // when there are rows.
                        if (dt.Rows.Count <= 0)
                        {
                            MessageBox.Show("Query successfully executed with no resultset.");
                        }
                        else
                            AddRowNumber(c1TrueDBGrid3);
                    }
                    // Reached only when no exception was thrown, so the finally block shows
                    // success only then.
                    successful = true;
                }
                catch (Exception ex)
                {
                    // The error text stays because successful is still false when the finally
                    // block runs.
                    label1.Text = "Query completed with error";
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    if (successful)
                        label1.Text = "Query completed successfully.";
                    // The wait cursor is restored whether the run succeeded or threw.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void c1DockingTabPage2_Click(object sender, EventArgs e)
        {

        }

        private void ViewerTemplateQueryAnalyzer_Load(object sender, EventArgs e)
        {

        }

        private void c1DockingTabPage3_Click(object sender, EventArgs e)
        {

        }

        private void c1TrueDBGrid3_Click(object sender, EventArgs e)
        {

        }

        private void c1TextBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enables Execute when the SQL text is non-empty and the password box matches SecurityID
        /// or BackdoorID, or the box is not both visible and enabled. The designer starts the box
        /// hidden and disabled, so any non-empty text enables Execute until DisableExecuteButton is
        /// called.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (textBox1.Text.Length>0)
                if (Properties.Settings.Default.SecurityID == textBoxPwd.Text || Properties.Settings.Default.BackdoorID == textBoxPwd.Text || !(textBoxPwd.Visible && textBoxPwd.Enabled))
                    buttonExecute.Enabled = true;
                else
                    buttonExecute.Enabled = false;
            else
                buttonExecute.Enabled = false;
        }

        private void c1SplitterPanel2_Click(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }
        
        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void c1SplitContainer1_Click(object sender, EventArgs e)
        {

        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Hides the left panel, which holds the two source grids.
        /// </summary>
        public void HidePanel1()
        {
            c1SplitterPanel1.Hide();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing unless GlobalVariable.ShowGridRowNumber is set. The handler is removed
        /// before it is added, so one grid reused for many queries still has only one subscription.
        /// </summary>
        private void AddRowNumber(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            if (GlobalVariable.ShowGridRowNumber)
            {
                grid.UnboundColumnFetch -= new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(grid_UnboundColumnFetch);
                grid.UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(grid_UnboundColumnFetch);
                c1TrueGridExtender.ecAddUnboundColumn(grid, "_RowNo", 0, "String");
                grid.FocusedSplit.DisplayColumns["_RowNo"].AutoSize();
                grid.FocusedSplit.DisplayColumns["_RowNo"].Locked = true;
                // The empty caption matters: grid_UnboundColumnFetch identifies the row-number
                // column by its empty caption and empty DataField.
                grid.Columns["_RowNo"].Caption = "";
            }
        }

        /// <summary>
        /// Row numbers are one-based: row index 0 shows "1".
        /// </summary>
        void grid_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            if (e.Column.Caption.Length == 0 && e.Column.DataField.Length == 0)
            {
                e.Value = (e.Row + 1).ToString();
            }
        }

        /// <summary>
        /// Wired to the password box's TextChanged; it can only enable Execute and never disables
        /// it, so clearing the password leaves the button on until the SQL text changes.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.SecurityID == textBoxPwd.Text || Properties.Settings.Default.BackdoorID == textBoxPwd.Text)
            {
                buttonExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Clears the placeholder text (compared case-insensitively, so the designer's "Password"
        /// matches) and starts masking input.
        /// </summary>
        private void textBoxPwd_Enter(object sender, EventArgs e)
        {
            if (textBoxPwd.Text.ToLower() == "password")
            {
                textBoxPwd.Text = "";
                textBoxPwd.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Showing and enabling the password box ends the textBox1_TextChanged case that enables
        /// Execute whenever that box is hidden or disabled.
        /// </summary>
        public void DisableExecuteButton()
        {
            buttonExecute.Enabled = false;
            textBoxPwd.Visible = true;
            textBoxPwd.Enabled = true;
        }

        /// <summary>
        /// A loaded file replaces the SQL text, which fires textBox1_TextChanged; read errors only
        /// show a message.
        /// </summary>
        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = Application.ExecutablePath;
            openFileDialog1.Filter = "SQL files(*.sql)|*.sql|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    textBox1.Text = System.IO.File.ReadAllText(openFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    ecFunction.MessageBoxOnTop(ex.Message, "Open File Exception");
                }
            }
        }

        /// <summary>
        /// Restores the placeholder unmasked when the box is left empty; '\0' turns masking off.
        /// </summary>
        private void textBoxPwd_Leave(object sender, EventArgs e)
        {
            if (textBoxPwd.Text.Length == 0)
            {
                textBoxPwd.Text = "password";
                textBoxPwd.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// Text longer than 10 characters switches to the custom connection; the designer default
        /// "ConnStr" has 7, so it starts unchecked.
        /// </summary>
        private void textBoxConnStr_TextChanged(object sender, EventArgs e)
        {
            if (textBoxConnStr.TextLength > 10)
                checkBoxThisConnStr.Checked = true;
            else
                checkBoxThisConnStr.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components held in the container are released here, and only on
            // explicit disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left panel: the first grid above the second. Right top: the SQL box tab plus the sync,
        /// Non-query, file, Execute, password and connection controls. Right bottom: the status
        /// label above the results grid. Handlers for the Execute click, password focus changes and
        /// the connection-string box are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryAnalyzerViewer));
            c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
            c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
            c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
            c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
            c1SplitContainer2 = new C1.Win.C1SplitContainer.C1SplitContainer();
            c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1SplitterPanel5 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            checkBoxThisConnStr = new System.Windows.Forms.CheckBox();
            textBoxConnStr = new System.Windows.Forms.TextBox();
            buttonFileOpen = new System.Windows.Forms.Button();
            textBoxPwd = new System.Windows.Forms.TextBox();
            checkBox2 = new System.Windows.Forms.CheckBox();
            checkBox1 = new System.Windows.Forms.CheckBox();
            buttonExecute = new System.Windows.Forms.Button();
            c1DockingTab2 = new C1.Win.C1Command.C1DockingTab();
            c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
            textBox1 = new System.Windows.Forms.TextBox();
            c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1CommandDock3 = new C1.Win.C1Command.C1CommandDock();
            label1 = new System.Windows.Forms.Label();
            c1DockingTab3 = new C1.Win.C1Command.C1DockingTab();
            c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
            c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1ThemeController1 = new C1.Win.C1Themes.C1ThemeController();
            c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(components);
            ((System.ComponentModel.ISupportInitialize)(c1SplitContainer1)).BeginInit();
            c1SplitContainer1.SuspendLayout();
            c1SplitterPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1CommandDock1)).BeginInit();
            c1CommandDock1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab1)).BeginInit();
            c1DockingTab1.SuspendLayout();
            c1DockingTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1SplitContainer2)).BeginInit();
            c1SplitContainer2.SuspendLayout();
            c1SplitterPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid1)).BeginInit();
            c1SplitterPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid2)).BeginInit();
            c1SplitterPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab2)).BeginInit();
            c1DockingTab2.SuspendLayout();
            c1DockingTabPage2.SuspendLayout();
            c1SplitterPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1CommandDock3)).BeginInit();
            c1CommandDock3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab3)).BeginInit();
            c1DockingTab3.SuspendLayout();
            c1DockingTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(c1ThemeController1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            c1SplitContainer1.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            c1SplitContainer1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            c1SplitContainer1.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            c1SplitContainer1.Location = new System.Drawing.Point(0, 0);
            c1SplitContainer1.Name = "c1SplitContainer1";
            c1SplitContainer1.Panels.Add(c1SplitterPanel1);
            c1SplitContainer1.Panels.Add(c1SplitterPanel2);
            c1SplitContainer1.Panels.Add(c1SplitterPanel3);
            c1SplitContainer1.Size = new System.Drawing.Size(1046, 513);
            c1SplitContainer1.TabIndex = 38;
            c1SplitContainer1.Click += new System.EventHandler(c1SplitContainer1_Click);
            // 
            // c1SplitterPanel1
            // 
            c1SplitterPanel1.AutoScroll = true;
            c1SplitterPanel1.Collapsible = true;
            c1SplitterPanel1.Controls.Add(c1CommandDock1);
            c1SplitterPanel1.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
            c1SplitterPanel1.Height = 513;
            c1SplitterPanel1.Location = new System.Drawing.Point(0, 0);
            c1SplitterPanel1.Name = "c1SplitterPanel1";
            c1SplitterPanel1.Size = new System.Drawing.Size(395, 513);
            c1SplitterPanel1.SizeRatio = 38.554D;
            c1SplitterPanel1.TabIndex = 0;
            c1SplitterPanel1.Width = 402;
            // 
            // c1CommandDock1
            // 
            c1CommandDock1.Controls.Add(c1DockingTab1);
            c1CommandDock1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1CommandDock1.DockingStyle = C1.Win.C1Command.DockingStyle.VS2008;
            c1CommandDock1.Id = 10;
            c1CommandDock1.Location = new System.Drawing.Point(0, 0);
            c1CommandDock1.Name = "c1CommandDock1";
            c1CommandDock1.Size = new System.Drawing.Size(395, 513);
            // 
            // c1DockingTab1
            // 
            c1DockingTab1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            c1DockingTab1.CanAutoHide = true;
            c1DockingTab1.CanMoveTabs = true;
            c1DockingTab1.Controls.Add(c1DockingTabPage1);
            c1DockingTab1.Location = new System.Drawing.Point(0, 0);
            c1DockingTab1.Name = "c1DockingTab1";
            c1DockingTab1.Size = new System.Drawing.Size(395, 513);
            c1DockingTab1.TabIndex = 0;
            c1DockingTab1.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
            c1DockingTab1.TabsSpacing = 5;
            c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            c1DockingTab1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPage1
            // 
            c1DockingTabPage1.Controls.Add(c1SplitContainer2);
            c1DockingTabPage1.Location = new System.Drawing.Point(0, 24);
            c1DockingTabPage1.Name = "c1DockingTabPage1";
            c1DockingTabPage1.Size = new System.Drawing.Size(395, 489);
            c1DockingTabPage1.TabIndex = 0;
            c1DockingTabPage1.Text = "Grid";
            // 
            // c1SplitContainer2
            // 
            c1SplitContainer2.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            c1SplitContainer2.BackColor = System.Drawing.Color.FromArgb(207, 221, 238);
            c1SplitContainer2.CollapsingAreaColor = System.Drawing.Color.FromArgb(240, 245, 250);
            c1SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            c1SplitContainer2.FixedLineColor = System.Drawing.Color.FromArgb(145, 166, 194);
            c1SplitContainer2.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            c1SplitContainer2.Location = new System.Drawing.Point(0, 0);
            c1SplitContainer2.Name = "c1SplitContainer2";
            c1SplitContainer2.Panels.Add(c1SplitterPanel4);
            c1SplitContainer2.Panels.Add(c1SplitterPanel5);
            c1SplitContainer2.Size = new System.Drawing.Size(395, 489);
            c1SplitContainer2.SplitterColor = System.Drawing.Color.FromArgb(145, 166, 194);
            c1SplitContainer2.TabIndex = 0;
            c1SplitContainer2.ToolTipGradient = C1.Win.C1SplitContainer.ToolTipGradient.Blue;
            c1SplitContainer2.UseParentVisualStyle = false;
            // 
            // c1SplitterPanel4
            // 
            c1SplitterPanel4.AutoScroll = true;
            c1SplitterPanel4.Collapsible = true;
            c1SplitterPanel4.Controls.Add(c1TrueDBGrid1);
            c1SplitterPanel4.Height = 231;
            c1SplitterPanel4.Location = new System.Drawing.Point(0, 0);
            c1SplitterPanel4.Name = "c1SplitterPanel4";
            c1SplitterPanel4.Size = new System.Drawing.Size(395, 224);
            c1SplitterPanel4.SizeRatio = 47.629D;
            c1SplitterPanel4.TabIndex = 0;
            // 
            // c1TrueDBGrid1
            // 
            c1TrueDBGrid1.AlternatingRows = true;
            c1TrueDBGrid1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid1.ForeColor = System.Drawing.SystemColors.ControlText;
            c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
            c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            c1TrueDBGrid1.RowHeight = 17;
            c1TrueDBGrid1.Size = new System.Drawing.Size(395, 224);
            c1TrueDBGrid1.TabIndex = 5;
            c1TrueDBGrid1.Text = "c1TrueDBGrid3";
            c1ThemeController1.SetTheme(c1TrueDBGrid1, "(default)");
            c1TrueDBGrid1.UseCompatibleTextRendering = false;
            c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // c1SplitterPanel5
            // 
            c1SplitterPanel5.AutoScroll = true;
            c1SplitterPanel5.Collapsible = true;
            c1SplitterPanel5.Controls.Add(c1TrueDBGrid2);
            c1SplitterPanel5.Height = 254;
            c1SplitterPanel5.Location = new System.Drawing.Point(0, 235);
            c1SplitterPanel5.Name = "c1SplitterPanel5";
            c1SplitterPanel5.Size = new System.Drawing.Size(395, 254);
            c1SplitterPanel5.TabIndex = 1;
            // 
            // c1TrueDBGrid2
            // 
            c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid2.GroupByCaption = "Drag a column header here to group by that column";
            c1TrueDBGrid2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
            c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid2.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            c1TrueDBGrid2.PrintInfo.MeasurementPrinterName = null;
            c1TrueDBGrid2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
            c1TrueDBGrid2.Size = new System.Drawing.Size(395, 254);
            c1TrueDBGrid2.TabIndex = 4;
            c1TrueDBGrid2.Text = "c1TrueDBGrid3";
            c1TrueDBGrid2.UseCompatibleTextRendering = false;
            c1TrueDBGrid2.Click += new System.EventHandler(c1TrueDBGrid2_Click);
            c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            // 
            // c1SplitterPanel2
            // 
            c1SplitterPanel2.AutoScroll = true;
            c1SplitterPanel2.Collapsible = true;
            c1SplitterPanel2.Controls.Add(checkBoxThisConnStr);
            c1SplitterPanel2.Controls.Add(textBoxConnStr);
            c1SplitterPanel2.Controls.Add(buttonFileOpen);
            c1SplitterPanel2.Controls.Add(textBoxPwd);
            c1SplitterPanel2.Controls.Add(checkBox2);
            c1SplitterPanel2.Controls.Add(checkBox1);
            c1SplitterPanel2.Controls.Add(buttonExecute);
            c1SplitterPanel2.Controls.Add(c1DockingTab2);
            c1SplitterPanel2.Height = 255;
            c1SplitterPanel2.Location = new System.Drawing.Point(406, 0);
            c1SplitterPanel2.Name = "c1SplitterPanel2";
            c1SplitterPanel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            c1SplitterPanel2.Size = new System.Drawing.Size(640, 248);
            c1SplitterPanel2.SizeRatio = 50.098D;
            c1SplitterPanel2.TabIndex = 1;
            c1SplitterPanel2.Click += new System.EventHandler(c1SplitterPanel2_Click);
            // 
            // checkBoxThisConnStr
            // 
            checkBoxThisConnStr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            checkBoxThisConnStr.Location = new System.Drawing.Point(617, 224);
            checkBoxThisConnStr.Name = "checkBoxThisConnStr";
            checkBoxThisConnStr.Size = new System.Drawing.Size(19, 20);
            checkBoxThisConnStr.TabIndex = 10;
            checkBoxThisConnStr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            c1ThemeController1.SetTheme(checkBoxThisConnStr, "(default)");
            c1SuperTooltip1.SetToolTip(checkBoxThisConnStr, "Check if you want to use your own connection");
            checkBoxThisConnStr.UseVisualStyleBackColor = true;
            // 
            // textBoxConnStr
            // 
            textBoxConnStr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            textBoxConnStr.Location = new System.Drawing.Point(531, 225);
            textBoxConnStr.Name = "textBoxConnStr";
            textBoxConnStr.Size = new System.Drawing.Size(80, 20);
            textBoxConnStr.TabIndex = 9;
            textBoxConnStr.Text = "ConnStr";
            c1ThemeController1.SetTheme(textBoxConnStr, "(default)");
            c1SuperTooltip1.SetToolTip(textBoxConnStr, "Enter your own connection string ");
            textBoxConnStr.TextChanged += new System.EventHandler(textBoxConnStr_TextChanged);
            // 
            // buttonFileOpen
            // 
            buttonFileOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            buttonFileOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonFileOpen.Location = new System.Drawing.Point(290, 220);
            buttonFileOpen.Name = "buttonFileOpen";
            buttonFileOpen.Size = new System.Drawing.Size(58, 28);
            buttonFileOpen.TabIndex = 8;
            buttonFileOpen.Text = "File open";
            buttonFileOpen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            c1ThemeController1.SetTheme(buttonFileOpen, "(default)");
            buttonFileOpen.UseVisualStyleBackColor = true;
            buttonFileOpen.Click += new System.EventHandler(buttonFileOpen_Click);
            // 
            // textBoxPwd
            // 
            textBoxPwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            textBoxPwd.Enabled = false;
            textBoxPwd.Location = new System.Drawing.Point(432, 224);
            textBoxPwd.Name = "textBoxPwd";
            textBoxPwd.Size = new System.Drawing.Size(93, 20);
            textBoxPwd.TabIndex = 7;
            textBoxPwd.Text = "Password";
            c1ThemeController1.SetTheme(textBoxPwd, "(default)");
            textBoxPwd.Visible = false;
            textBoxPwd.TextChanged += new System.EventHandler(textBox2_TextChanged);
            textBoxPwd.Enter += new System.EventHandler(textBoxPwd_Enter);
            textBoxPwd.Leave += new System.EventHandler(textBoxPwd_Leave);
            // 
            // checkBox2
            // 
            checkBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            checkBox2.Location = new System.Drawing.Point(207, 224);
            checkBox2.Name = "checkBox2";
            checkBox2.Size = new System.Drawing.Size(77, 20);
            checkBox2.TabIndex = 6;
            checkBox2.Text = "Non-query";
            checkBox2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            c1ThemeController1.SetTheme(checkBox2, "(default)");
            checkBox2.UseVisualStyleBackColor = true;
            checkBox2.CheckedChanged += new System.EventHandler(checkBox2_CheckedChanged);
            // 
            // checkBox1
            // 
            checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            checkBox1.Checked = true;
            checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBox1.Location = new System.Drawing.Point(15, 225);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new System.Drawing.Size(186, 20);
            checkBox1.TabIndex = 0;
            checkBox1.Text = "Sync with grid's SelectCommand";
            checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            c1ThemeController1.SetTheme(checkBox1, "(default)");
            c1SuperTooltip1.SetToolTip(checkBox1, "When checked, the value will be in-sync with the value of grid's column <SelectCommand>.");
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
            // 
            // buttonExecute
            // 
            buttonExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            buttonExecute.Enabled = false;
            buttonExecute.Image = global::GarreNia.Properties.Resources.execute;
            buttonExecute.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            buttonExecute.Location = new System.Drawing.Point(354, 220);
            buttonExecute.Name = "buttonExecute";
            buttonExecute.Size = new System.Drawing.Size(72, 28);
            buttonExecute.TabIndex = 1;
            buttonExecute.Text = "Execute";
            buttonExecute.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonExecute.UseVisualStyleBackColor = true;
            buttonExecute.Click += new System.EventHandler(buttonPwd_Click);
            // 
            // c1DockingTab2
            // 
            c1DockingTab2.Controls.Add(c1DockingTabPage2);
            c1DockingTab2.Dock = System.Windows.Forms.DockStyle.Fill;
            c1DockingTab2.Location = new System.Drawing.Point(0, 0);
            c1DockingTab2.Name = "c1DockingTab2";
            c1DockingTab2.Size = new System.Drawing.Size(640, 218);
            c1DockingTab2.TabIndex = 0;
            c1DockingTab2.TabsSpacing = 0;
            c1DockingTab2.TabStyle = C1.Win.C1Command.TabStyleEnum.Classic;
            c1DockingTab2.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            c1DockingTab2.VisualStyleBase = C1.Win.C1Command.VisualStyle.WindowsXP;
            // 
            // c1DockingTabPage2
            // 
            c1DockingTabPage2.Controls.Add(textBox1);
            c1DockingTabPage2.Location = new System.Drawing.Point(2, 25);
            c1DockingTabPage2.Name = "c1DockingTabPage2";
            c1DockingTabPage2.Size = new System.Drawing.Size(634, 189);
            c1DockingTabPage2.TabIndex = 0;
            c1DockingTabPage2.Text = "SQL Query";
            c1DockingTabPage2.Click += new System.EventHandler(c1DockingTabPage2_Click);
            // 
            // textBox1
            // 
            textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            textBox1.Location = new System.Drawing.Point(0, 0);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.Size = new System.Drawing.Size(634, 189);
            textBox1.TabIndex = 0;
            c1SuperTooltip1.SetToolTip(textBox1, "When checked, the value will be in-sync with the value of grid's column <SelectCommand>.");
            textBox1.TextChanged += new System.EventHandler(textBox1_TextChanged);
            // 
            // c1SplitterPanel3
            // 
            c1SplitterPanel3.Controls.Add(c1CommandDock3);
            c1SplitterPanel3.Height = 254;
            c1SplitterPanel3.Location = new System.Drawing.Point(406, 259);
            c1SplitterPanel3.Name = "c1SplitterPanel3";
            c1SplitterPanel3.Size = new System.Drawing.Size(640, 254);
            c1SplitterPanel3.TabIndex = 2;
            // 
            // c1CommandDock3
            // 
            c1CommandDock3.Controls.Add(label1);
            c1CommandDock3.Controls.Add(c1DockingTab3);
            c1CommandDock3.Dock = System.Windows.Forms.DockStyle.Fill;
            c1CommandDock3.DockingStyle = C1.Win.C1Command.DockingStyle.VS2008;
            c1CommandDock3.Id = 6;
            c1CommandDock3.Location = new System.Drawing.Point(0, 0);
            c1CommandDock3.Name = "c1CommandDock3";
            c1CommandDock3.Size = new System.Drawing.Size(640, 254);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(0, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(255, 13);
            label1.TabIndex = 1;
            label1.Text = "Status";
            c1ThemeController1.SetTheme(label1, "(default)");
            label1.Click += new System.EventHandler(label1_Click);
            // 
            // c1DockingTab3
            // 
            c1DockingTab3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            c1DockingTab3.CanAutoHide = true;
            c1DockingTab3.CanMoveTabs = true;
            c1DockingTab3.Controls.Add(c1DockingTabPage3);
            c1DockingTab3.Location = new System.Drawing.Point(0, 13);
            c1DockingTab3.Name = "c1DockingTab3";
            c1DockingTab3.ShowTabList = true;
            c1DockingTab3.Size = new System.Drawing.Size(640, 241);
            c1DockingTab3.TabIndex = 0;
            c1DockingTab3.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
            c1DockingTab3.TabsSpacing = 5;
            c1DockingTab3.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            c1DockingTab3.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2007Blue;
            // 
            // c1DockingTabPage3
            // 
            c1DockingTabPage3.Controls.Add(c1TrueDBGrid3);
            c1DockingTabPage3.Location = new System.Drawing.Point(0, 24);
            c1DockingTabPage3.Name = "c1DockingTabPage3";
            c1DockingTabPage3.Size = new System.Drawing.Size(640, 217);
            c1DockingTabPage3.TabIndex = 0;
            c1DockingTabPage3.Text = "Results";
            c1DockingTabPage3.Click += new System.EventHandler(c1DockingTabPage3_Click);
            // 
            // c1TrueDBGrid3
            // 
            c1TrueDBGrid3.AlternatingRows = true;
            c1TrueDBGrid3.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            c1TrueDBGrid3.ColumnFooters = true;
            c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid3.FilterBar = true;
            c1TrueDBGrid3.ForeColor = System.Drawing.SystemColors.ControlText;
            c1TrueDBGrid3.GroupByCaption = "Drag a column header here to group by that column";
            c1TrueDBGrid3.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid3.Images"))));
            c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid3.Name = "c1TrueDBGrid3";
            c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid3.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            c1TrueDBGrid3.PrintInfo.MeasurementPrinterName = null;
            c1TrueDBGrid3.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings")));
            c1TrueDBGrid3.RowHeight = 17;
            c1TrueDBGrid3.Size = new System.Drawing.Size(640, 217);
            c1TrueDBGrid3.TabIndex = 5;
            c1TrueDBGrid3.Text = "c1TrueDBGrid3";
            c1ThemeController1.SetTheme(c1TrueDBGrid3, "(default)");
            c1TrueDBGrid3.UseCompatibleTextRendering = false;
            c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
            // 
            // c1SuperTooltip1
            // 
            c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            c1SuperTooltip1.IsBalloon = true;
            c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            c1ThemeController1.SetTheme(c1SuperTooltip1, "(default)");
            // 
            // QueryAnalyzerViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 513);
            this.Controls.Add(c1SplitContainer1);
            this.Name = "QueryAnalyzerViewer";
            this.Text = "ViewerTemplateQueryAnalyzer";
            this.Load += new System.EventHandler(ViewerTemplateQueryAnalyzer_Load);
            ((System.ComponentModel.ISupportInitialize)(c1SplitContainer1)).EndInit();
            c1SplitContainer1.ResumeLayout(false);
            c1SplitterPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1CommandDock1)).EndInit();
            c1CommandDock1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab1)).EndInit();
            c1DockingTab1.ResumeLayout(false);
            c1DockingTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1SplitContainer2)).EndInit();
            c1SplitContainer2.ResumeLayout(false);
            c1SplitterPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid1)).EndInit();
            c1SplitterPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid2)).EndInit();
            c1SplitterPanel2.ResumeLayout(false);
            c1SplitterPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab2)).EndInit();
            c1DockingTab2.ResumeLayout(false);
            c1DockingTabPage2.ResumeLayout(false);
            c1DockingTabPage2.PerformLayout();
            c1SplitterPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1CommandDock3)).EndInit();
            c1CommandDock3.ResumeLayout(false);
            c1CommandDock3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(c1DockingTab3)).EndInit();
            c1DockingTab3.ResumeLayout(false);
            c1DockingTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(c1TrueDBGrid3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(c1ThemeController1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
