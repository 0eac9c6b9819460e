/*
 * Writes one value into a chosen column of a C1 grid, for every row or only the selected rows,
 * after a password that must match the SecurityID setting. The caller supplies the grid through
 * SetGrid and can set the row scope through SetRowAffected. The Load handler then lists the grid's
 * data fields and preselects the current column. Apply runs SetColumnValues, which refuses locked
 * or constrained columns and writes each cell that differs. After each write it re-evaluates
 * custom expressions and audit columns, and it stops on the first error the grid raises through
 * its Error event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace GarreNia
{
    public class ContextMenuSetColumnValue : Form
    {
        #region ********** Private Members **********
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private Button buttonCancel;
        private Button buttonApply;
        private Label label1;
        private ComboBox comboBoxColumnValue;
        private RadioButton radioButtonSelectedRows;
        private RadioButton radioButtonAllRows;
        private Label labelWorkingOn;
        private Label labelColumnName;
        private Label labelRowsAffected;
        private ComboBox comboBoxColumnNames;
        private Label label2;
        private ComboBox comboBoxGridName;
        private TextBox textBoxPwd;
        private Label label3;

        /// <summary>
        /// Set by grid_Error while values are written, and reset at the start of each
        /// SetColumnValues run so that an error from an earlier run does not stop the next one.
        /// </summary>
        private bool gridError = false;
        private IContainer components = null;
        #endregion

        public ContextMenuSetColumnValue()
        {
            InitializeComponent();
        }
        #region ********** Properties **********
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads the grid's columns;
        /// the grid's name becomes the only item in comboBoxGridName.
        /// </summary>
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid SetGrid { set { this.grid = value;
                this.grid.Error += new C1.Win.C1TrueDBGrid.ErrorEventHandler(this.grid_Error);
                ecExtender.ecAddItems(this.comboBoxGridName, new string[] { this.grid.Name });
                this.comboBoxGridName.SelectedIndex = 0;
            }
        }

        #endregion

        #region ********** Event **********
        private void grid_Error(object sender, C1.Win.C1TrueDBGrid.ErrorEventArgs e)
        {
            this.gridError = true;
        }

        public void SetRowAffected(string rowsAffected)
        {
            // The match ignores case, so "All Rows" checks All rows; any other text, including an
            // empty string, selects Selected rows. The argument must not be null.
            if (rowsAffected.ToLower() == "all rows") this.radioButtonAllRows.Checked = true;
            else this.radioButtonSelectedRows.Checked = true;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Proceeds only when the password is non-empty and equals the SecurityID setting;
                // exceptions raised by the update are shown in a message box.
                if(this.textBoxPwd.Text.Length > 0 && Properties.Settings.Default.SecurityID == this.textBoxPwd.Text)
                    this.SetColumnValues();
                else
                {
                    MessageBox.Show("Invalid password");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SetColumnValues()
        {
            this.gridError = false;
            // The column is resolved from the name typed or picked in comboBoxColumnNames, and
            // that one index is used against both the focused split and the grid's columns.
            int columnIndex = c1TrueGridExtender.ecGetColumnIndex(this.grid, this.comboBoxColumnNames.Text);
            // exit message for locked column
            if (this.grid.FocusedSplit.DisplayColumns[columnIndex].Locked)
            {
                MessageBox.Show( "This column=" + this.comboBoxColumnNames.Text.Trim() + " is locked.", MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                return;
            }
            // exit message for constraint
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnIndex, "ColumnConstraints"))
            {
                MessageBox.Show("Detected constraints on column=" + this.comboBoxColumnNames.Text.Trim() + "; edit the record one by one instead.", MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            int aRowCounter = 0;
            // Passed as null to every expression evaluation call, so no error text is collected
            // here.
            string[] errorMsg = null;
            try
            {
                if (this.grid != null && this.radioButtonAllRows.Checked)
                {
                    // The row count is read once, before the loop starts.
                    int aRowCount = this.grid.RowCount;
                    for (int i = 0; i < aRowCount; i += 1)
                    {
                        // Row and Bookmark are moved to this row before the helpers below run,
                        // because those helpers receive the grid rather than a row index.
                        this.grid.Row = i;
                        this.grid.Bookmark = i;
                        // Boolean columns compare both sides after ecToBool conversion; other
                        // columns compare text exactly, so "1" and "1.0" count as different and
                        // the cell is rewritten.
                        if (c1TrueGridExtender.ecGetColumnDataType(this.grid) == "Boolean")
                        {
                            if (ecExtender.ecToBool(this.grid[i, columnIndex].ToString()) != ecExtender.ecToBool(this.comboBoxColumnValue.Text))
                            {
                                this.grid[i, columnIndex] = ecExtender.ecToBool(this.comboBoxColumnValue.Text);
                                // After each write, the column's custom expressions are
                                // re-evaluated and the row's audit trail columns are set; only
                                // rows that actually changed are counted.
                                c1TrueGridExtender.ecColumnCustomExpressionEvaluating(this.grid, this.grid.Columns[columnIndex].DataField, errorMsg);
                                c1TrueGridExtender.ecSetAuditTrailColumnValues(this.grid, i);
                                aRowCounter += 1;
                            }
                        }
                        else if (this.grid[i, columnIndex].ToString() != this.comboBoxColumnValue.Text)
                        {
                            this.grid[i, columnIndex] = this.comboBoxColumnValue.Text;
                            c1TrueGridExtender.ecColumnCustomExpressionEvaluating(this.grid, this.grid.Columns[columnIndex].DataField, errorMsg);
                            c1TrueGridExtender.ecSetAuditTrailColumnValues(this.grid, i);
                            aRowCounter += 1;
                        }
                        // A grid error during this row stops the loop and takes one off the count.
                        // Example: rows 0–4, with rows 1, 2 and 4 differing and an error on row 4,
                        // count 3 and then drop to 2 rows updated.
                        if (this.gridError)
                        {
                            aRowCounter -= 1;
                            break;
                        }
                        // The progress labels are refreshed on each row so that they repaint while
                        // the loop holds the UI thread.
                        this.labelWorkingOn.Text = "Working on record no: " + (i+1).ToString().Trim();
                        this.labelRowsAffected.Text = "Number of rows affected: " + aRowCounter.ToString().Trim();
                        this.labelWorkingOn.Refresh();
                        this.labelRowsAffected.Refresh();
                    }
                }
                else if (this.grid != null && this.radioButtonSelectedRows.Checked)
                {
                    // A null result leaves nothing to update; in this branch the progress label
                    // counts positions within the selection, not grid row numbers.
                    int[] aC1AffectedRows = c1TrueGridExtender.ecGetSelectedRowIndeces(this.grid);
                    if (aC1AffectedRows != null)
                    {
                        for (int i = 0; i < aC1AffectedRows.Length; i += 1)
                        {
                            this.grid.Row = aC1AffectedRows[i];
                            this.grid.Bookmark = aC1AffectedRows[i];
                            if (c1TrueGridExtender.ecGetColumnDataType(this.grid) == "Boolean")
                            {
                                if (ecExtender.ecToBool(this.grid[aC1AffectedRows[i], columnIndex].ToString()) != ecExtender.ecToBool(this.comboBoxColumnValue.Text))
                                {
                                    this.grid[aC1AffectedRows[i], columnIndex] = ecExtender.ecToBool(this.comboBoxColumnValue.Text);
                                    c1TrueGridExtender.ecColumnCustomExpressionEvaluating(this.grid, this.grid.Columns[columnIndex].DataField, errorMsg);
                                    c1TrueGridExtender.ecSetAuditTrailColumnValues(this.grid, aC1AffectedRows[i]);
                                    aRowCounter += 1;
                                }
                            }
                            else if (this.grid[aC1AffectedRows[i], columnIndex].ToString() != this.comboBoxColumnValue.Text)
                            {
                                this.grid[aC1AffectedRows[i], columnIndex] = this.comboBoxColumnValue.Text;
                                c1TrueGridExtender.ecColumnCustomExpressionEvaluating(this.grid, this.grid.Columns[columnIndex].DataField, errorMsg);
                                c1TrueGridExtender.ecSetAuditTrailColumnValues(this.grid, aC1AffectedRows[i]);
                                aRowCounter += 1;
                            }
                            if (this.gridError)
                            {
                                aRowCounter -= 1;
                                break;
                            }
                            this.labelWorkingOn.Text = "Working on record no: " + (i+1).ToString().Trim();
                            this.labelRowsAffected.Text = "Number of rows affected: " + aRowCounter.ToString().Trim();
                            this.labelWorkingOn.Refresh();
                            this.labelRowsAffected.Refresh();
                        }
                    }
                }
                // When neither scope is checked or no cell differed, the count stays zero and no
                // completion message appears.
                if (aRowCounter > 0)
                {
                    MessageBox.Show("Completed. Number of rows updated = " + aRowCounter.ToString().Trim(), MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }
            catch (Exception aException)
            {
                MessageBox.Show(aException.Message, MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
                // Runs even after an exception, so rows written before it still mark the grid as
                // having changes.
                if(aRowCounter > 0) ecExtender.ecSetHashTableValueToControlTag(this.grid, "hasChanges", true);
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ContextMenuSetColumnValue_Load(object sender, EventArgs e)
        {
            // Fills the column list from the grid's data field names and preselects the field of
            // the grid's current column.
            ecExtender.ecAddItems(this.comboBoxColumnNames, c1TrueGridExtender.ecGetColumnDataFieldName(this.grid));
            this.comboBoxColumnNames.Text = this.grid.Columns[this.grid.Col].DataField; ;
        }

        private void comboBoxColumnValue_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        #endregion

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Neither radio button starts checked, so Apply changes nothing until SetRowAffected is
        /// called or the user picks a scope.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new Button();
            this.buttonApply = new Button();
            this.label1 = new Label();
            this.comboBoxColumnValue = new ComboBox();
            this.radioButtonSelectedRows = new RadioButton();
            this.radioButtonAllRows = new RadioButton();
            this.labelWorkingOn = new Label();
            this.labelColumnName = new Label();
            this.labelRowsAffected = new Label();
            this.comboBoxColumnNames = new ComboBox();
            this.label2 = new Label();
            this.comboBoxGridName = new ComboBox();
            this.textBoxPwd = new TextBox();
            this.label3 = new Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(284, 136);
            this.buttonCancel.Margin = new Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(50, 20);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new Point(217, 136);
            this.buttonApply.Margin = new Padding(2);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new Size(50, 20);
            this.buttonApply.TabIndex = 10;
            this.buttonApply.Text = "Apply";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new EventHandler(this.buttonApply_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 106);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Column value:";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // comboBoxColumnValue
            // 
            this.comboBoxColumnValue.FormattingEnabled = true;
            this.comboBoxColumnValue.Location = new Point(96, 106);
            this.comboBoxColumnValue.Margin = new Padding(2);
            this.comboBoxColumnValue.Name = "comboBoxColumnValue";
            this.comboBoxColumnValue.Size = new Size(238, 21);
            this.comboBoxColumnValue.TabIndex = 8;
            this.comboBoxColumnValue.SelectedIndexChanged += new EventHandler(this.comboBoxColumnValue_SelectedIndexChanged);
            // 
            // radioButtonSelectedRows
            // 
            this.radioButtonSelectedRows.AutoSize = true;
            this.radioButtonSelectedRows.Location = new Point(96, 34);
            this.radioButtonSelectedRows.Margin = new Padding(2);
            this.radioButtonSelectedRows.Name = "radioButtonSelectedRows";
            this.radioButtonSelectedRows.Size = new Size(114, 17);
            this.radioButtonSelectedRows.TabIndex = 7;
            this.radioButtonSelectedRows.TabStop = true;
            this.radioButtonSelectedRows.Text = "Selected rows only";
            this.radioButtonSelectedRows.UseVisualStyleBackColor = true;
            // 
            // radioButtonAllRows
            // 
            this.radioButtonAllRows.AutoSize = true;
            this.radioButtonAllRows.Location = new Point(96, 15);
            this.radioButtonAllRows.Margin = new Padding(2);
            this.radioButtonAllRows.Name = "radioButtonAllRows";
            this.radioButtonAllRows.Size = new Size(61, 17);
            this.radioButtonAllRows.TabIndex = 6;
            this.radioButtonAllRows.TabStop = true;
            this.radioButtonAllRows.Text = "All rows";
            this.radioButtonAllRows.UseVisualStyleBackColor = true;
            // 
            // labelWorkingOn
            // 
            this.labelWorkingOn.AutoSize = true;
            this.labelWorkingOn.Location = new Point(24, 154);
            this.labelWorkingOn.Margin = new Padding(2, 0, 2, 0);
            this.labelWorkingOn.Name = "labelWorkingOn";
            this.labelWorkingOn.Size = new Size(113, 13);
            this.labelWorkingOn.TabIndex = 12;
            this.labelWorkingOn.Text = "Working on record no:";
            // 
            // labelColumnName
            // 
            this.labelColumnName.AutoSize = true;
            this.labelColumnName.Location = new Point(11, 82);
            this.labelColumnName.Margin = new Padding(2, 0, 2, 0);
            this.labelColumnName.Name = "labelColumnName";
            this.labelColumnName.Size = new Size(76, 13);
            this.labelColumnName.TabIndex = 13;
            this.labelColumnName.Text = "Column Name:";
            // 
            // labelRowsAffected
            // 
            this.labelRowsAffected.AutoSize = true;
            this.labelRowsAffected.Location = new Point(11, 167);
            this.labelRowsAffected.Margin = new Padding(2, 0, 2, 0);
            this.labelRowsAffected.Name = "labelRowsAffected";
            this.labelRowsAffected.Size = new Size(126, 13);
            this.labelRowsAffected.TabIndex = 14;
            this.labelRowsAffected.Text = "Number of rows affected:";
            // 
            // comboBoxColumnNames
            // 
            this.comboBoxColumnNames.FormattingEnabled = true;
            this.comboBoxColumnNames.Location = new Point(96, 82);
            this.comboBoxColumnNames.Margin = new Padding(2);
            this.comboBoxColumnNames.Name = "comboBoxColumnNames";
            this.comboBoxColumnNames.Size = new Size(238, 21);
            this.comboBoxColumnNames.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(11, 58);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Grid Name:";
            this.label2.Click += new EventHandler(this.label2_Click);
            // 
            // comboBoxGridName
            // 
            this.comboBoxGridName.FormattingEnabled = true;
            this.comboBoxGridName.Location = new Point(96, 55);
            this.comboBoxGridName.Margin = new Padding(2);
            this.comboBoxGridName.Name = "comboBoxGridName";
            this.comboBoxGridName.Size = new Size(238, 21);
            this.comboBoxGridName.TabIndex = 17;
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new Point(96, 133);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new Size(116, 20);
            this.textBoxPwd.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(11, 136);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Password";
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // ContextMenuSetColumnValue
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(381, 189);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.comboBoxGridName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxColumnNames);
            this.Controls.Add(this.labelRowsAffected);
            this.Controls.Add(this.labelColumnName);
            this.Controls.Add(this.labelWorkingOn);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxColumnValue);
            this.Controls.Add(this.radioButtonSelectedRows);
            this.Controls.Add(this.radioButtonAllRows);
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContextMenuSetColumnValue";
            this.Text = "ContextMenuColumnValue";
            this.TopMost = true;
            this.Load += new EventHandler(this.ContextMenuSetColumnValue_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
