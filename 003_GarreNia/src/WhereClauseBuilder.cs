/*
 * A dialog that builds a SQL WHERE text in one of two ways: from rows of a lookup grid bound to a
 * supplied DataTable, or from condition rows (column, operator, value, conjunction) typed on the
 * Advance tab. The branch taken depends on the selected tab's caption, compared case-insensitively
 * with "lookup". The fetch buttons store the text in m_WhereClauseStatement, may set the
 * fetch-requested flag, and close the form through DialogResult; the caller then reads
 * WhereClauseStatement and HasFetchingOfRecordRequested. Refresh can instead re-query the lookup
 * table with the built text and leave the dialog open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GarreNia;
using C1.Win.C1TrueDBGrid;



namespace GarreNia
{
    public class WhereClauseBuilder : Form
    {
        private Button button1;
        private Button button2;
        private Button button3;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView dataGridView1;
        private DataGridViewComboBoxColumn ColumnName;
        private DataGridViewComboBoxColumn Operator;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewComboBoxColumn Conjunction;
        private TabPage tabPage2;
        private ComboBox comboBox1;
        private Button buttonClearQuery;
        private Button buttonApplyQuery;
        private ComboBox comboBox2;
        private Button button6;
        private Label label1;
        private C1TrueDBGrid c1TrueDBGrid1;

        /// <summary>
        /// Result read through WhereClauseStatement; written by FetchSelectedRows, by
        /// button3_Click, and by ApplyNewQuery only when no primary keys were given.
        /// </summary>
        private string m_WhereClauseStatement = string.Empty;
        /// <summary>
        /// Cleared on Enter, on Activated and on Cancel, so a request from an earlier showing of
        /// the same instance is not reported again.
        /// </summary>
        private bool m_HasFetchingRecordRequested = false;
        /// <summary>
        /// Column name to type string, filled from the ColumnName/ColumnType rows and read to get
        /// the type of each Advance-tab condition; Hashtable.Add throws if the source table repeats
        /// a column name.
        /// </summary>
        System.Collections.Hashtable hashtableColumnType = new System.Collections.Hashtable();
        /// <summary>
        /// Last lookup table assigned; buttonApplyQuery_Click reads its row count, so it must be
        /// non-null by then.
        /// </summary>
        private DataTable m_LookupDatasource = null;
        /// <summary>
        /// Key column names passed in when building the IN clause for lookup rows; null disables
        /// button1 and makes Refresh close the dialog with the clause instead of re-querying.
        /// </summary>
        private string[] m_PrimaryKeys = null;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because both setters touch the grids. The
        /// LookupSearchDecorator is not kept, so anything it wires to the grid and the two combo
        /// boxes is set up by its constructor alone. A null first table throws in the setter, which
        /// reads value.Rows unchecked.
        /// </summary>
        public WhereClauseBuilder(DataTable dataTableAsDataSourceForComboBox, DataTable dataTableForTableLookup, string[] primaryKeys)
        {
            InitializeComponent();
            this.SetComboBoxColumnNameDatasource = dataTableAsDataSourceForComboBox; DatasetExtender.ecRemoveConstraints(dataTableForTableLookup);
            this.SetLookupDataSource = dataTableForTableLookup;
            m_PrimaryKeys = primaryKeys;
            if (m_PrimaryKeys == null)
                button1.Enabled = false;
            LookupSearchDecorator build = new LookupSearchDecorator(this.c1TrueDBGrid1, comboBox2, comboBox1);
        }

        /// <summary>
        /// Write-only; a null value clears the field but leaves the grid bound to its previous
        /// source.
        /// </summary>
        public DataTable SetLookupDataSource
        {
            set
            {
                m_LookupDatasource = value;
                if (m_LookupDatasource != null)
                {
                    c1TrueDBGrid1.DataSource = value;                    
                }
            }
        }
        /// <summary>
        /// Items are appended, so assigning a second table with the same names repeats the combo
        /// entries and throws on the repeated hashtable keys.
        /// </summary>
        public DataTable SetComboBoxColumnNameDatasource
        {
            set
            {
                DataGridViewComboBoxColumn combo = (DataGridViewComboBoxColumn)dataGridView1.Columns["ColumnName"];                
                foreach (DataRow row in value.Rows)
                {
                    combo.Items.Add(row["ColumnName"]);
                    hashtableColumnType.Add(row["ColumnName"], row["ColumnType"]);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // true selects every row index in the grid, whatever is highlighted.
            FetchSelectedRows(true);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // false uses only the highlighted rows.
            FetchSelectedRows(false);
        }

        /// <summary>
        /// Stores the clause and closes with OK even when it is empty; the flag is only raised,
        /// never lowered, here.
        /// </summary>
        private void FetchSelectedRows(bool allRows)
        {
            string sql = string.Empty;
            if (tabControl1.SelectedTab.Text.ToLower() == "lookup")
            {

                if (allRows)
                    sql = c1TrueGridExtender.ecGenerateSQLWhereInClause(c1TrueDBGrid1, c1TrueGridExtender.ecGetAllRowIndeces(c1TrueDBGrid1), m_PrimaryKeys);
                else
                    sql = c1TrueGridExtender.ecGenerateSQLWhereInClause(c1TrueDBGrid1, c1TrueGridExtender.ecGetSelectedRowIndeces(c1TrueDBGrid1), m_PrimaryKeys);
            }
            else
            {
                string column = string.Empty;
                string columnType = string.Empty;
                string currOperator = string.Empty;
                string currConjuction = string.Empty;
                string currValue = string.Empty;
                // A row's Conjunction joins the next complete row, not its own; the first complete
                // row gets an empty conjunction. Example: row 1 (Price, >, 10, OR), row 2 (Qty, =,
                // 5, blank): row 2 is added with "OR", and a third row would get " AND ".
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    column = string.Empty;
                    currOperator = string.Empty;
                    currValue = string.Empty;
                    columnType = string.Empty;
                    if (row.Cells["ColumnName"].Value != null)
                        column = row.Cells["ColumnName"].Value.ToString().Trim();

                    if (row.Cells["Operator"].Value != null)
                        currOperator = row.Cells["Operator"].Value.ToString().Trim();

                    if (row.Cells["Value"].Value != null)
                        currValue = row.Cells["Value"].Value.ToString().Trim();

                    // Incomplete rows, including the grid's new-row placeholder, add nothing but
                    // still update the carried conjunction.
                    if (column.Length > 0 && currOperator.Length > 0 && currValue.Length > 0)
                    {
                        columnType = hashtableColumnType[column].ToString();
                        sql = ecExtender.ecAddNewSQLWhereClause(sql, column, columnType, currOperator, currValue, currConjuction);
                    }
                    if (row.Cells["Conjunction"].Value != null)
                        currConjuction = row.Cells["Conjunction"].Value.ToString().Trim();
                    else
                        currConjuction = " AND ";
                }
            }
            m_WhereClauseStatement = sql;
            // Only text longer than five characters counts as a request; an empty clause leaves
            // the flag false after activation.
            if (m_WhereClauseStatement.Length > 5)
                m_HasFetchingRecordRequested = true;
            this.DialogResult = DialogResult.OK;
        }
        public string WhereClauseStatement
        {
            get
            {
                return m_WhereClauseStatement;
            }
        }

        public void Save()
        {
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void WhereClauseBuilder_Enter(object sender, EventArgs e)
        {
            m_HasFetchingRecordRequested = false;
        }

        public bool HasFetchingOfRecordRequested
        {
            get
            {
                return m_HasFetchingRecordRequested;
            }
        }

        private void WhereClauseBuilder_Activated(object sender, EventArgs e)
        {
            m_HasFetchingRecordRequested = false;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            m_HasFetchingRecordRequested = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// "1=1" is true for every row, so the caller gets an unfiltered fetch.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            m_HasFetchingRecordRequested = true;
            m_WhereClauseStatement = "1=1";
            this.DialogResult = DialogResult.OK;
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// On the Lookup tab, the bound table is emptied in place and AllowAddNew is switched on so
        /// filter values can be typed into blank rows; while AllowAddNew is on, double-click and
        /// Enter do not fetch. Refresh is re-enabled either way.
        /// </summary>
        private void ClearGridDatasource()
        {
            if (tabControl1.SelectedTab.Text.ToLower() == "lookup")
            {
                DataTable datasource = c1TrueGridExtender.ecGetDatasource<DataTable>(c1TrueDBGrid1);
                datasource.Clear();
                c1TrueDBGrid1.AllowAddNew = true;
            }
            else
            {
                dataGridView1.Rows.Clear();
            }
            buttonApplyQuery.Enabled = true;
        }

        /// <summary>
        /// Lookup tab: each non-blank cell becomes a "like" condition joined with "or", column by
        /// column and row by row. For example, cells Name "Ab" and City "X" give two like
        /// conditions combined with or. The Advance branch repeats the conjunction logic of
        /// FetchSelectedRows, then switches to tab index 0, the Lookup page.
        /// </summary>
        private void ApplyNewQuery()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            string sql = string.Empty;
            if (tabControl1.SelectedTab.Text.ToLower() == "lookup")
            {
                for (int col = 0; col < c1TrueDBGrid1.Columns.Count; col++)
                {
                    for (int row = 0; row < c1TrueDBGrid1.RowCount; row++)
                    {
                        if (c1TrueDBGrid1[row, col] != null)
                            if (c1TrueDBGrid1[row, col].ToString().Trim().Length > 0)
                                sql = ecExtender.ecAddNewSQLWhereClause(sql, c1TrueDBGrid1.Columns[col].DataField
                                    , c1TrueDBGrid1.Columns[col].DataType.UnderlyingSystemType.Name
                                    , "like", c1TrueDBGrid1[row, col].ToString().Trim(), "or");
                    }
                }
            }
            else
            {
                string column = string.Empty;
                string columnType = string.Empty;
                string currOperator = string.Empty;
                string currConjuction = string.Empty;
                string currValue = string.Empty;
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    column = string.Empty;
                    currOperator = string.Empty;
                    currValue = string.Empty;
                    columnType = string.Empty;
                    if (row.Cells["ColumnName"].Value != null)
                        column = row.Cells["ColumnName"].Value.ToString().Trim();

                    if (row.Cells["Operator"].Value != null)
                        currOperator = row.Cells["Operator"].Value.ToString().Trim();

                    if (row.Cells["Value"].Value != null)
                        currValue = row.Cells["Value"].Value.ToString().Trim();

                    if (column.Length > 0 && currOperator.Length > 0 && currValue.Length > 0)
                    {
                        columnType = hashtableColumnType[column].ToString();
                        sql = ecExtender.ecAddNewSQLWhereClause(sql, column, columnType, currOperator, currValue, currConjuction);
                    }
                    if (row.Cells["Conjunction"].Value != null)
                        currConjuction = row.Cells["Conjunction"].Value.ToString().Trim();
                    else
                        currConjuction = " AND ";
                }
                tabControl1.SelectedIndex = 0;
            }

            // With keys, the grid's current table and the clause go to DatasetRefresher and the
            // result is rebound through the setter, which also updates m_LookupDatasource; without
            // keys the clause is returned like a fetch.
            if (m_PrimaryKeys != null)
            {
                DataTable dt = c1TrueGridExtender.ecGetDatasource<DataTable>(c1TrueDBGrid1);
                this.SetLookupDataSource = DatasetRefresher.RefreshDataTable(dt, sql);
            }
            else
            {
                m_WhereClauseStatement = sql;
                if (m_WhereClauseStatement.Length > 5)
                    m_HasFetchingRecordRequested = true;
                this.DialogResult = DialogResult.OK;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Ignored in filter-entry mode. With no selection, the current row is selected unless Row
        /// equals RowCount, then the same handler as the "Fetch all records in grid" button runs.
        /// </summary>
        private void c1TrueDBGrid1_DoubleClick(object sender, EventArgs e)
        {
            if (!c1TrueDBGrid1.AllowAddNew)
            {
                if (c1TrueDBGrid1.SelectedRows.Count == 0)
                    if (c1TrueDBGrid1.Row != c1TrueDBGrid1.RowCount)
                        c1TrueDBGrid1.SelectedRows.Add(c1TrueDBGrid1.Row);
                button1_Click(sender, e);
            }
        }

        private void c1TrueDBGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter fetches only when the grid is not in filter-entry mode.
            if (e.KeyChar == System.Convert.ToChar(System.Windows.Forms.Keys.Enter))
                if (!c1TrueDBGrid1.AllowAddNew)
                    button1_Click(sender, e);
        }

        private void comboBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search-string box fetches the highlighted rows, under the same
            // AllowAddNew guard as the grid.
            if (e.KeyChar == System.Convert.ToChar(System.Windows.Forms.Keys.Enter))
                if (!c1TrueDBGrid1.AllowAddNew)
                    FetchSelectedRows(false);

        }

        private void buttonApplyQuery_Click(object sender, EventArgs e)
        {
            ApplyNewQuery();
            // Refresh stays enabled only while the lookup table is empty.
            if (m_LookupDatasource.Rows.Count > 0)
                buttonApplyQuery.Enabled = false;
        }

        private void buttonClearQuery_Click(object sender, EventArgs e)
        {
            this.ClearGridDatasource();
        }

        /// <summary>
        /// Releases the designer component container, if any, before the base form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tabPage2 ("Lookup") is added before tabPage1 ("Advance"), so index 0 is the Lookup page
        /// that ApplyNewQuery switches to; the Operator and Conjunction combo lists set here are
        /// the only values those cells offer.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WhereClauseBuilder));
            DataGridViewCellStyle alternatingRowsStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnNameStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle operatorStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle conjunctionStyle = new DataGridViewCellStyle();
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage2 = new TabPage();
            this.c1TrueDBGrid1 = new C1TrueDBGrid();
            this.tabPage1 = new TabPage();
            this.dataGridView1 = new DataGridView();
            this.ColumnName = new DataGridViewComboBoxColumn();
            this.Operator = new DataGridViewComboBoxColumn();
            this.Value = new DataGridViewTextBoxColumn();
            this.Conjunction = new DataGridViewComboBoxColumn();
            this.label1 = new Label();
            this.buttonApplyQuery = new Button();
            this.buttonClearQuery = new Button();
            this.comboBox1 = new ComboBox();
            this.comboBox2 = new ComboBox();
            this.button6 = new Button();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom;
            this.button1.Location = new Point(153, 333);
            this.button1.Name = "button1";
            this.button1.Size = new Size(145, 29);
            this.button1.TabIndex = 1;
            this.button1.Text = "Fetch all records in grid";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom;
            this.button2.Location = new Point(453, 333);
            this.button2.Name = "button2";
            this.button2.Size = new Size(130, 29);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Anchor = AnchorStyles.Bottom;
            this.button3.Location = new Point(6, 333);
            this.button3.Name = "button3";
            this.button3.Size = new Size(141, 29);
            this.button3.TabIndex = 3;
            this.button3.Text = "Fetch all records";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(6, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(590, 269);
            this.tabControl1.TabIndex = 4;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.c1TrueDBGrid1);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(582, 243);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Lookup";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.Dock = DockStyle.Fill;
            this.c1TrueDBGrid1.Images.Add(((Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Location = new Point(3, 3);
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.Size = new Size(576, 237);
            this.c1TrueDBGrid1.TabIndex = 14;
            this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(582, 243);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Advance";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            alternatingRowsStyle.BackColor = SystemColors.Info;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColumnName,
            this.Operator,
            this.Value,
            this.Conjunction});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new Size(576, 237);
            this.dataGridView1.TabIndex = 1;
            // 
            // ColumnName
            // 
            columnNameStyle.BackColor = SystemColors.Info;
            this.ColumnName.DefaultCellStyle = columnNameStyle;
            this.ColumnName.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.ColumnName.HeaderText = "ColumnName";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Resizable = DataGridViewTriState.True;
            this.ColumnName.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Operator
            // 
            operatorStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Operator.DefaultCellStyle = operatorStyle;
            this.Operator.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Operator.HeaderText = "Operator";
            this.Operator.Items.AddRange(new object[] {
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "!=",
            "IN",
            "LIKE"});
            this.Operator.Name = "Operator";
            this.Operator.Resizable = DataGridViewTriState.True;
            this.Operator.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // Value
            // 
            this.Value.HeaderText = "Value";
            this.Value.Name = "Value";
            // 
            // Conjunction
            // 
            conjunctionStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.Conjunction.DefaultCellStyle = conjunctionStyle;
            this.Conjunction.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Conjunction.HeaderText = "Conjunction";
            this.Conjunction.Items.AddRange(new object[] {
            "AND",
            "OR"});
            this.Conjunction.Name = "Conjunction";
            this.Conjunction.Resizable = DataGridViewTriState.True;
            this.Conjunction.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 292);
            this.label1.Name = "label1";
            this.label1.Size = new Size(278, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Enter filter rows above and click <Refresh> when finished";
            // 
            // buttonApplyQuery
            // 
            this.buttonApplyQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonApplyQuery.Location = new Point(291, 288);
            this.buttonApplyQuery.Name = "buttonApplyQuery";
            this.buttonApplyQuery.Size = new Size(61, 21);
            this.buttonApplyQuery.TabIndex = 12;
            this.buttonApplyQuery.Text = "Refresh";
            this.buttonApplyQuery.UseVisualStyleBackColor = true;
            this.buttonApplyQuery.Click += new EventHandler(this.buttonApplyQuery_Click);
            // 
            // buttonClearQuery
            // 
            this.buttonClearQuery.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonClearQuery.Location = new Point(358, 288);
            this.buttonClearQuery.Name = "buttonClearQuery";
            this.buttonClearQuery.Size = new Size(66, 21);
            this.buttonClearQuery.TabIndex = 9;
            this.buttonClearQuery.Text = "Clear";
            this.buttonClearQuery.UseVisualStyleBackColor = true;
            this.buttonClearQuery.Click += new EventHandler(this.buttonClearQuery_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(337, 7);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(115, 21);
            this.comboBox1.TabIndex = 23;
            this.comboBox1.Text = "SearchString";
            this.comboBox1.KeyPress += new KeyPressEventHandler(this.comboBox1_KeyPress);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(217, 7);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(114, 21);
            this.comboBox2.TabIndex = 24;
            this.comboBox2.Text = "SearchColumn";
            // 
            // button6
            // 
            this.button6.Anchor = AnchorStyles.Bottom;
            this.button6.Location = new Point(304, 333);
            this.button6.Name = "button6";
            this.button6.Size = new Size(143, 29);
            this.button6.TabIndex = 25;
            this.button6.Text = "Fetch highlighted records";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // WhereClauseBuilder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(595, 370);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonApplyQuery);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.buttonClearQuery);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.MinimizeBox = false;
            this.Name = "WhereClauseBuilder";
            this.Text = "WhereClauseGenerator";
            this.Activated += new EventHandler(this.WhereClauseBuilder_Activated);
            this.Enter += new EventHandler(this.WhereClauseBuilder_Enter);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
