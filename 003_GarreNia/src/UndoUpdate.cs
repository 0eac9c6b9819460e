/*
 * Shows a single shared dialog that undoes edits in one of several C1TrueDBGrid grids, for the
 * current cell, the current row or all changes. The caller passes in the grids through SetC1Array,
 * which hooks each grid's Enter event, so the most recently entered grid becomes the active one.
 * Entering a grid saves its MarqueeStyle in the grid's tag table under "CellMarquee" and switches
 * it to HighlightCell. RestoreGridMarquee puts the saved styles back on auto-close or when the
 * form closes. Apply Undo first checks that the form's DBLinkKey still matches the global one,
 * then acts on the selected scope; Ignore/Next only moves to the next modified row or column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Xml.XPath;
using C1.Win.C1Themes;
using System.Security.Policy;
using System.Xml.Schema;

namespace GarreNia
{
    public class UndoUpdate : Form
    {
        /// <summary>
        /// Grids the dialog can act on; RestoreGridMarquee walks this array, so a grid entered
        /// through SetActiveGrid but missing here keeps HighlightCell.
        /// </summary>
        private C1TrueDBGrid[] m_c1Arr;
        /// <summary>
        /// Stays null until a grid raises Enter or SetActiveGrid is assigned.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid m_ActiveGrid;
        private IRecordViewer m_IRecordViewer;
        private Label label1;
        private RadioButton radioButtonCell;
        private RadioButton radioButtonRow;
        private RadioButton radioButtonAll;
        private Button button1;
        private Button button2;
        private CheckBox checkBoxAutoClose;
        private CheckBox checkBoxGotoNextRow;
        private C1ThemeController c1ThemeController1;
        private GroupBox groupBox1;
        /// <summary>
        /// Shared instance handed out by Instance; a new one is built only when none exists or the
        /// last one was disposed.
        /// </summary>
        private static UndoUpdate aForm = null;
        private bool m_undoAllChanges = false;
        /// <summary>
        /// Compared with GlobalVariable.DBLinkKey by ValidateActiveGrid; stays empty until
        /// DBLinkKey is set.
        /// </summary>
        private string m_DBLinkKey = "";
        private IContainer components = null;
        public UndoUpdate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returns the same form on each call and un-minimizes it, so a caller that shows it again
        /// gets a visible window.
        /// </summary>
        public static UndoUpdate Instance()
        {
            if (aForm == null || aForm.IsDisposed)
            {
                aForm = new UndoUpdate();
                aForm.StartPosition = FormStartPosition.CenterScreen;
            }
            if (aForm.WindowState == FormWindowState.Minimized)
                aForm.WindowState = FormWindowState.Normal;
            return aForm;
        }
        public IRecordViewer SetIRecoverViewer
        {
            set { m_IRecordViewer = value; }
        }
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid[] SetC1Array
        {
            // A null array throws on Length before any handler is attached.
            set { m_c1Arr = value; for (int i = 0; i < m_c1Arr.Length; i++) m_c1Arr[i].Enter += new EventHandler(grid_Enter); }
        }
        void grid_Enter(object sender, EventArgs e)
        {
            SetCurrentActiveGrid((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender);
        }
        /// <summary>
        /// The original style is saved only if no entry exists yet, so re-entering a grid cannot
        /// overwrite the real original with HighlightCell.
        /// </summary>
        void SetCurrentActiveGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            m_ActiveGrid = grid;
            label1.Text = "Current grid: " + m_ActiveGrid.Name;
            // Store grid.MarqueeStyle to Storage Area
            if (!ecExtender.ecHasControlTagHashTableContains(m_ActiveGrid, "CellMarquee"))
                ecExtender.ecSetHashTableValueToControlTag(m_ActiveGrid, "CellMarquee", m_ActiveGrid.MarqueeStyle);
            m_ActiveGrid.MarqueeStyle = MarqueeEnum.HighlightCell;
        }
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid SetActiveGrid
        {
            set { SetCurrentActiveGrid(value); }
        }
        public string DBLinkKey
        {
            get { return m_DBLinkKey; }
            // Also puts the key in the window title, so the user can see which link the dialog
            // belongs to.
            set { this.Text = "Undo Updates - " + value; m_DBLinkKey = value; }
        }
        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Apply Undo handler; every scope does nothing when the grid has no rows, but the
        /// auto-close and refocus steps still run.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (!ValidateActiveGrid()) return;
            // The bound field of the current column; an empty name (e.g. an unbound column) makes
            // the cell scope skip its undo.
            string dataField = m_ActiveGrid != null ? m_ActiveGrid.FocusedSplit.DisplayColumns[m_ActiveGrid.Col].DataColumn.DataField : "";
            if (m_ActiveGrid != null && m_ActiveGrid.RowCount > 0)
            {
                if (radioButtonCell.Checked)
                {
                    if (dataField.Length > 0)
                    {
                        c1TrueGridExtender.ecUndoCellChanges(m_ActiveGrid);
                    }
                }
                else if (radioButtonRow.Checked)
                {
                    c1TrueGridExtender.ecUndoRowChanges(m_ActiveGrid);
                    ValidateRowChanges();
                    // Automatically go to next modified record/column after undo changes
                    
                }
                else if (radioButtonAll.Checked)
                {
                    // The cast throws InvalidCastException unless the viewer passed to
                    // SetIRecoverViewer also implements IMDIParentButton.
                    IMDIParentButton IParent = (IMDIParentButton)m_IRecordViewer;
                    IParent.CancelUpdate("All");

                    // Hidden rather than closed, so Instance hands back the same form with its
                    // settings.
                    this.Visible = false;

                }
            }
            if (checkBoxAutoClose.Checked)
            {
                // Hiding does not raise FormClosing, so the marquees are restored here explicitly.
                RestoreGridMarquee();
                this.Visible = false;
            }
            ecExtender.ecSetFocus(m_ActiveGrid);
        }
        /// <summary>
        /// Re-runs the custom expression for the current column, then row validation across all
        /// grids, before optionally moving on.
        /// </summary>
        void ValidateRowChanges()
        {
            c1TrueGridExtender.ecColumnCustomExpressionEvaluating(m_ActiveGrid, m_ActiveGrid.FocusedSplit.DisplayColumns[m_ActiveGrid.Col].DataColumn.DataField);
            c1TrueGridExtender.ecRowErrorValidating(m_ActiveGrid, m_IRecordViewer, m_c1Arr);
            // Goto next record/column
            if (!checkBoxAutoClose.Checked && checkBoxGotoNextRow.Checked)
            {
                if (checkBoxGotoNextRow.Checked)
                {
                    if (radioButtonRow.Checked)
                    {
                        c1TrueGridExtender.ecGotoNextModifiedRow(m_ActiveGrid);
                    }
                    else if (radioButtonCell.Checked)
                        GotoNextModifiedColumn(c1TrueGridExtender.ecGetCurrentColumnIndex(m_ActiveGrid));
                }
            }
        }
        /// <summary>
        /// Searches the current row from startColIndex; a negative result means no modified column
        /// is left, so it moves to the next modified row and searches again from column 0. Example:
        /// at column 5 with no later change, the row moves, and the recursion restarts at 0; it
        /// stops once a column is found or the row step returns 0 or less.
        /// </summary>
        void GotoNextModifiedColumn(int startColIndex = 0)
        {
            if (c1TrueGridExtender.ecGotoNextModifiedColumn(m_ActiveGrid, startColIndex) < 0)
            {
                if (c1TrueGridExtender.ecGotoNextModifiedRow(m_ActiveGrid) > 0)
                {
                    GotoNextModifiedColumn();
                }
                else return;
            }
        }
        public bool UndoAllChanges
        {
            get { return m_undoAllChanges; }
        }
        /// <summary>
        /// Ignore/Next moves on without undoing anything and skips the DBLinkKey check.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (radioButtonRow.Checked)
                c1TrueGridExtender.ecGotoNextModifiedRow(m_ActiveGrid);
            else if (radioButtonCell.Checked)
                GotoNextModifiedColumn(c1TrueGridExtender.ecGetCurrentColumnIndex(m_ActiveGrid));
            ecExtender.ecSetFocus(m_ActiveGrid);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void UndoChange_Load(object sender, EventArgs e)
        {
            this.Visible = true;
            ecFunction.ApplyTheme(this, c1ThemeController1);
        }

        private void UndoUpdate_Activated(object sender, EventArgs e)
        {

        }

        private void radioButtonRow_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Restores grid marquees whenever the dialog actually closes.
        /// </summary>
        private void UndoUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            RestoreGridMarquee();
        }
        void RestoreGridMarquee()
        {
            // Only grids with a saved entry are restored; the entry stays in the tag table, so the
            // next Enter keeps the first saved style.
            if (m_c1Arr != null)
            {
                for (int i = 0; i < m_c1Arr.Length; i++)
                    if (ecExtender.ecHasControlTagHashTableContains(m_c1Arr[i], "CellMarquee"))
                        m_c1Arr[i].MarqueeStyle = ecExtender.ecGetHashTableValueFromControlTag<MarqueeEnum>(m_c1Arr[i], "CellMarquee");
            }
        }

        private void UndoUpdate_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns false with a message once the active global link has changed since this dialog
        /// was bound.
        /// </summary>
        bool ValidateActiveGrid()
        {
            if (m_DBLinkKey != GlobalVariable.DBLinkKey)
            {
                MessageBox.Show("This form is associated to " + m_DBLinkKey + " and is not currently active. Click Undo Update icon to re-open.");
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.radioButtonCell = new RadioButton();
            this.radioButtonRow = new RadioButton();
            this.radioButtonAll = new RadioButton();
            this.button1 = new Button();
            this.button2 = new Button();
            this.checkBoxAutoClose = new CheckBox();
            this.checkBoxGotoNextRow = new CheckBox();
            this.c1ThemeController1 = new C1ThemeController();
            this.groupBox1 = new GroupBox();
            ((ISupportInitialize)(this.c1ThemeController1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(64, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current grid:";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // radioButtonCell
            // 
            this.radioButtonCell.AutoSize = true;
            this.radioButtonCell.Checked = true;
            this.radioButtonCell.Location = new Point(6, 32);
            this.radioButtonCell.Name = "radioButtonCell";
            this.radioButtonCell.Size = new Size(221, 17);
            this.radioButtonCell.TabIndex = 1;
            this.radioButtonCell.TabStop = true;
            this.radioButtonCell.Text = "Undo changes on current/selected cell(s)";
            this.radioButtonCell.UseVisualStyleBackColor = true;
            this.radioButtonCell.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButtonRow
            // 
            this.radioButtonRow.AutoSize = true;
            this.radioButtonRow.Location = new Point(6, 55);
            this.radioButtonRow.Name = "radioButtonRow";
            this.radioButtonRow.Size = new Size(179, 17);
            this.radioButtonRow.TabIndex = 2;
            this.radioButtonRow.TabStop = true;
            this.radioButtonRow.Text = "Undo all changes on current row";
            this.radioButtonRow.UseVisualStyleBackColor = true;
            this.radioButtonRow.CheckedChanged += new EventHandler(this.radioButtonRow_CheckedChanged);
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new Point(6, 78);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new Size(108, 17);
            this.radioButtonAll.TabIndex = 3;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "Undo all changes";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            this.radioButtonAll.CheckedChanged += new EventHandler(this.radioButton3_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new Point(22, 101);
            this.button1.Name = "button1";
            this.button1.Size = new Size(83, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Ignore/Next";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(129, 101);
            this.button2.Name = "button2";
            this.button2.Size = new Size(87, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Apply Undo";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // checkBoxAutoClose
            // 
            this.checkBoxAutoClose.AutoSize = true;
            this.checkBoxAutoClose.Location = new Point(8, 178);
            this.checkBoxAutoClose.Name = "checkBoxAutoClose";
            this.checkBoxAutoClose.RightToLeft = RightToLeft.No;
            this.checkBoxAutoClose.Size = new Size(105, 17);
            this.checkBoxAutoClose.TabIndex = 6;
            this.checkBoxAutoClose.Text = "Close after Apply";
            this.checkBoxAutoClose.UseVisualStyleBackColor = true;
            this.checkBoxAutoClose.Visible = false;
            this.checkBoxAutoClose.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBoxGotoNextRow
            // 
            this.checkBoxGotoNextRow.AutoSize = true;
            this.checkBoxGotoNextRow.Location = new Point(8, 155);
            this.checkBoxGotoNextRow.Name = "checkBoxGotoNextRow";
            this.checkBoxGotoNextRow.RightToLeft = RightToLeft.No;
            this.checkBoxGotoNextRow.Size = new Size(210, 17);
            this.checkBoxGotoNextRow.TabIndex = 7;
            this.checkBoxGotoNextRow.Text = "Automotically goto next modified record";
            this.checkBoxGotoNextRow.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.radioButtonCell);
            this.groupBox1.Controls.Add(this.radioButtonRow);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.radioButtonAll);
            this.groupBox1.Location = new Point(2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(246, 135);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.c1ThemeController1.SetTheme(this.groupBox1, "(default)");
            // 
            // UndoUpdate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(240, 197);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxGotoNextRow);
            this.Controls.Add(this.checkBoxAutoClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UndoUpdate";
            this.Text = "Undo Changes";
            this.Activated += new EventHandler(this.UndoUpdate_Activated);
            this.FormClosing += new FormClosingEventHandler(this.UndoUpdate_FormClosing);
            this.Load += new EventHandler(this.UndoChange_Load);
            this.Enter += new EventHandler(this.UndoUpdate_Enter);
            ((ISupportInitialize)(this.c1ThemeController1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
