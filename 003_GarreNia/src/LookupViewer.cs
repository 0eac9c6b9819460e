/*
 * Lookup dialog that lets the user pick rows from a table and hands them back to the caller. The
 * caller creates it with a layout key, pairs source and target columns with MapColumns, assigns
 * DataSource and optionally FilterExpression or WhereClauseExpression, then shows it. Typing in
 * the search box narrows the table's DataView through ApplyFilter. OK or a double-click runs
 * SelectAndClose, which gathers the picked rows and closes with OK only when there is at least
 * one. The caller then reads them through GetItemValue, DataTableMultipleSelection or a
 * CopyItemSelected overload; SearchRow makes the same kind of selection without showing the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using C1.Win.C1InputPanel;

namespace GarreNia
{
    /// <summary>
    /// Lookup dialog: shows a DataTable, lets the user search and pick one row (or several when
    /// AllowMultipleSelection is set), and copies the picked row's source columns into the target
    /// columns of the calling grid or input panel.
    /// </summary>
    public partial class LookupViewer : Form
    {
        /// <summary>
        /// Names the saved grid layout; the constructor also stores it in the grid's tag under
        /// GridGUID.
        /// </summary>
        private readonly string m_LookupKey;
        private DataTable m_DataSource;
        private string m_FilterExpression = string.Empty;
        private string m_WhereClauseExpression = string.Empty;
        /// <summary>
        /// Parallel to m_TargetColumns: entry i here feeds target entry i, and every loop stops at
        /// the shorter array.
        /// </summary>
        private string[] m_SourceColumns = new string[0];
        private string[] m_TargetColumns = new string[0];
        /// <summary>
        /// The first row is the one copied into the current row and read by GetItemValue.
        /// </summary>
        private List<DataRow> m_SelectedRows = new List<DataRow>();
        /// <summary>
        /// Cleared on each showing and on Cancel; set by SelectAndClose and SearchRow.
        /// </summary>
        private bool m_IsItemSelected = false;

        /// <summary>
        /// The key (user-table-column) names the saved layout of this lookup.
        /// </summary>
        public LookupViewer(string lookupKey)
        {
            InitializeComponent();
            m_LookupKey = lookupKey;
            c1TrueDBGrid1.ecSetHashTableValueToControlTag("GridGUID", lookupKey);
        }

        #region Properties
        public DataTable DataSource
        {
            get { return m_DataSource; }
            set
            {
                m_DataSource = value;
                // The filter runs before binding, so the grid opens on a view already narrowed by
                // the current search text.
                ApplyFilter();
                c1TrueDBGrid1.SetDataBinding(m_DataSource == null ? null : m_DataSource.DefaultView, "", false);
            }
        }

        /// <summary>
        /// Row filter on the loaded rows.
        /// </summary>
        public string FilterExpression
        {
            get { return m_FilterExpression; }
            set
            {
                // Null is stored as empty so ApplyFilter can trim it.
                m_FilterExpression = value ?? string.Empty;
                ApplyFilter();
            }
        }

        /// <summary>
        /// A SQL where clause ("WHERE ..."): the rows are fetched again with the lookup's select text.
        /// </summary>
        public string WhereClauseExpression
        {
            get { return m_WhereClauseExpression; }
            set
            {
                m_WhereClauseExpression = value ?? string.Empty;
                // Only a table carrying a SelectText extended property can be fetched again;
                // otherwise the clause is just stored.
                if (m_DataSource != null && m_DataSource.ExtendedProperties["SelectText"] != null)
                {
                    string where = m_WhereClauseExpression.Trim();
                    // Drops the leading keyword, ignoring case: "WHERE CoID = 1" becomes " CoID =
                    // 1".
                    if (where.ToLower().StartsWith("where"))
                        where = where.Substring(5);
                    DataTable dt = DataSetFactory.ExecuteQueryToDataTable(null, m_DataSource.TableName, m_DataSource.ExtendedProperties["SelectText"].ToString(), "",
                        where, (m_DataSource.ExtendedProperties["GroupWhereClause"] ?? "").ToString());
                    // A null result keeps the current rows; a new table goes through DataSource,
                    // so it is filtered and bound again.
                    if (dt != null)
                        DataSource = dt;
                }
            }
        }

        public bool AllowMultipleSelection { get; set; }
        public string DBLinkKey { get; set; }
        public string LookupID { get; set; }
        public IRecordViewer ParentRecordViewer { get; set; }

        public C1TrueDBGrid[] LookupGridArray
        {
            get { return new C1TrueDBGrid[] { c1TrueDBGrid1 }; }
        }

        public bool IsItemSelected
        {
            get { return m_IsItemSelected; }
        }

        public bool IsMultipleSelectionMade
        {
            // True only when multiple selection is allowed, a pick was made and it holds two or
            // more rows.
            get { return AllowMultipleSelection && m_IsItemSelected && m_SelectedRows.Count > 1; }
        }

        public string[] GetTargetGridColumns
        {
            get { return m_TargetColumns; }
        }
        #endregion

        #region Mapping and copying
        /// <summary>
        /// Source column i of the lookup goes to target column i; without targets the names are
        /// the same.
        /// </summary>
        public void MapColumns(string[] sourceColumns, string[] targetColumns)
        {
            m_SourceColumns = sourceColumns ?? new string[0];
            // With no targets the same array serves both sides, so each name maps to itself.
            m_TargetColumns = targetColumns ?? m_SourceColumns;
        }

        /// <summary>
        /// Finds the first row whose column mapped to the given target column equals the value
        /// (trimmed, ignoring case) and makes it the selected item.
        /// </summary>
        public bool SearchRow(string targetColumn, string value)
        {
            if (m_DataSource == null)
                return false;
            // A target name not in the map is used as the source column name itself.
            string sourceColumn = GetSourceColumn(targetColumn);
            if (!m_DataSource.Columns.Contains(sourceColumn))
                return false;
            foreach (DataRow row in m_DataSource.Rows)
            {
                // Deleted rows are skipped; both sides are trimmed and case is ignored, so " ab "
                // matches "AB", and a null value compares as empty.
                if (row.RowState != DataRowState.Deleted && string.Compare(row[sourceColumn].ToString().Trim(), (value ?? "").Trim(), true) == 0)
                {
                    // Replaces any earlier selection with this single row.
                    m_SelectedRows = new List<DataRow>() { row };
                    m_IsItemSelected = true;
                    return true;
                }
            }
            return false;
        }

        public T GetItemValue<T>(string columnName)
        {
            // With no selection or a DBNull value, a string request gets an empty string and any
            // other type gets default(T), such as 0 or false.
            if (m_SelectedRows.Count == 0 || m_SelectedRows[0][columnName] == DBNull.Value)
                return typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);
            object value = m_SelectedRows[0][columnName];
            // A string asked for as bool is converted by ecToBool rather than Convert.ChangeType.
            if (typeof(T) == typeof(bool) && value is string)
                return (T)(object)ecExtender.ecToBool((string)value);
            // Convert.ChangeType throws when the value cannot become T.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The selected rows in a table with the lookup's columns.
        /// </summary>
        public T DataTableMultipleSelection<T>()
        {
            // Needs DataSource set. Clone copies the columns without rows, and ImportRow then adds
            // each picked row with its values.
            DataTable dt = m_DataSource.Clone();
            foreach (DataRow row in m_SelectedRows)
                dt.ImportRow(row);
            // T must be DataTable or a type it casts to; otherwise the cast throws.
            return (T)(object)dt;
        }

        /// <summary>
        /// Copies the selected row into the grid's current row; further rows of a multiple
        /// selection are added as new rows of the grid's table.
        /// </summary>
        public void CopyItemSelected(C1TrueDBGrid grid)
        {
            if (m_SelectedRows.Count == 0)
                return;
            // A pair is written only when its target is a grid column and its source is in the
            // picked row's table.
            for (int i = 0; i < m_SourceColumns.Length && i < m_TargetColumns.Length; i++)
                if (grid.ecGetColumnIndex(m_TargetColumns[i]) >= 0 && m_SelectedRows[0].Table.Columns.Contains(m_SourceColumns[i]))
                    grid.Columns[m_TargetColumns[i]].Value = m_SelectedRows[0][m_SourceColumns[i]];

            if (m_SelectedRows.Count > 1)
            {
                // Rows from index 1 on are added to the grid's bound table; the loop runs only
                // while that table is not null.
                grid.UpdateData();
                DataTable target = grid.ecGetDatasource<DataTable>();
                for (int r = 1; r < m_SelectedRows.Count && target != null; r++)
                {
                    // Each new row gets only the mapped columns; its other columns keep their
                    // defaults.
                    DataRow newRow = target.NewRow();
                    for (int i = 0; i < m_SourceColumns.Length && i < m_TargetColumns.Length; i++)
                        if (target.Columns.Contains(m_TargetColumns[i]) && m_SelectedRows[r].Table.Columns.Contains(m_SourceColumns[i]))
                            newRow[m_TargetColumns[i]] = m_SelectedRows[r][m_SourceColumns[i]];
                    target.Rows.Add(newRow);
                }
            }
        }

        public void CopyItemSelected(C1FlexGrid grid)
        {
            // Nothing is done without a current row; only the first picked row is copied.
            if (m_SelectedRows.Count == 0 || grid.Row < 0)
                return;
            for (int i = 0; i < m_SourceColumns.Length && i < m_TargetColumns.Length; i++)
                if (grid.ecGetColumnIndex(m_TargetColumns[i]) >= 0 && m_SelectedRows[0].Table.Columns.Contains(m_SourceColumns[i]))
                    grid[grid.Row, m_TargetColumns[i]] = m_SelectedRows[0][m_SourceColumns[i]];
        }

        /// <summary>
        /// Fills the panel's inputs named as the target columns; with itemSelected false they are
        /// cleared.
        /// </summary>
        public void CopyItemSelected(C1InputPanel inputPanel, bool itemSelected)
        {
            // Targets are matched to inputs by name, trimmed and ignoring case; every input with
            // that name is set.
            for (int i = 0; i < m_SourceColumns.Length && i < m_TargetColumns.Length; i++)
                foreach (InputComponent comp in inputPanel.Items)
                    if (comp.Name != null && string.Compare(comp.Name.Trim(), m_TargetColumns[i].Trim(), true) == 0)
                    {
                        // With itemSelected false the inputs are cleared even if rows are
                        // selected.
                        if (!itemSelected)
                            comp.Text = string.Empty;
                        else if (m_SelectedRows.Count > 0 && m_SelectedRows[0].Table.Columns.Contains(m_SourceColumns[i]))
                            comp.Text = m_SelectedRows[0][m_SourceColumns[i]].ToString();
                    }
        }

        private string GetSourceColumn(string targetColumn)
        {
            for (int i = 0; i < m_TargetColumns.Length && i < m_SourceColumns.Length; i++)
                if (string.Compare(m_TargetColumns[i].Trim(), targetColumn.Trim(), true) == 0)
                    return m_SourceColumns[i];
            // Fallback when the target is not mapped: the name is used as the source column
            // itself.
            return targetColumn;
        }
        #endregion

        #region Layout and disposal
        public void LoadUserLayout()
        {
            // Uses the key given to the constructor.
            c1TrueDBGrid1.ecLoadLayoutFromDatabase(false, m_LookupKey);
        }

        public void DisposeViewer()
        {
            // A second call does nothing once IsDisposed is true.
            if (!this.IsDisposed)
                this.Dispose();
        }
        #endregion

        #region Events
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Each showing starts unselected, so a viewer shown again reports no pick until a
                // new one is made.
                m_IsItemSelected = false;
                // Open appears only with a non-empty DBLinkKey and a ParentRecordViewer.
                buttonOpenDBLink.Visible = DBLinkKey != null && DBLinkKey.Length > 0 && ParentRecordViewer != null;
                textBoxSearch.Focus();
            }
        }

        /// <summary>
        /// Every column of the loaded rows is searched for the typed text, within FilterExpression.
        /// </summary>
        private void ApplyFilter()
        {
            if (m_DataSource == null)
                return;
            // Example: FilterExpression "CoID = 1", search "a'b", columns Code and Name give
            // "(CoID = 1) AND (CONVERT([Code], 'System.String') LIKE '%a''b%' OR CONVERT([Name],
            // 'System.String') LIKE '%a''b%')".
            string filter = m_FilterExpression.Trim();
            string text = textBoxSearch.Text.Trim();
            if (text.Length > 0)
            {
                // Quotes are doubled, and [, * and % are bracketed so DataView's LIKE reads them
                // as literal characters, not wildcards.
                string like = text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                List<string> parts = new List<string>();
                foreach (DataColumn col in m_DataSource.Columns)
                    parts.Add("CONVERT([" + col.ColumnName + "], 'System.String') LIKE '%" + like + "%'");
                filter = (filter.Length > 0 ? "(" + filter + ") AND " : "") + "(" + string.Join(" OR ", parts.ToArray()) + ")";
            }
            // With no search text the filter is just FilterExpression; an empty filter shows every
            // row.
            m_DataSource.DefaultView.RowFilter = filter;
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            ApplyFilter();
        }

        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow moves focus from the search box into the grid.
            if (e.KeyCode == Keys.Down)
                c1TrueDBGrid1.Focus();
        }

        private void c1TrueDBGrid1_DoubleClick(object sender, EventArgs e)
        {
            SelectAndClose();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SelectAndClose();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel clears any pick, so IsItemSelected reads false afterwards.
            m_IsItemSelected = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonSaveLayout_Click(object sender, EventArgs e)
        {
            c1TrueDBGrid1.ecSaveLayoutToDatabase();
        }

        private void buttonOpenDBLink_Click(object sender, EventArgs e)
        {
            ecFunction.OpenDBLink(ParentRecordViewer, DBLinkKey);
        }

        private void SelectAndClose()
        {
            m_SelectedRows = new List<DataRow>();
            // On an empty view nothing is picked and the dialog stays open.
            if (m_DataSource != null && m_DataSource.DefaultView.Count > 0)
            {
                // With multiple selection the highlighted rows are taken first; when there are
                // none, the current row is used.
                if (AllowMultipleSelection)
                    foreach (int rowIndex in c1TrueDBGrid1.SelectedRows)
                        m_SelectedRows.Add(c1TrueDBGrid1.ecGetUderlyingDataRow<DataRow>(rowIndex));
                // The current row is checked against the filtered view's count before it is read.
                if (m_SelectedRows.Count == 0 && c1TrueDBGrid1.Row >= 0 && c1TrueDBGrid1.Row < m_DataSource.DefaultView.Count)
                    m_SelectedRows.Add(c1TrueDBGrid1.ecGetUderlyingDataRow<DataRow>(c1TrueDBGrid1.Row));
                // Rows that could not be resolved come back as null and are dropped.
                m_SelectedRows.RemoveAll(r => r == null);
            }
            m_IsItemSelected = m_SelectedRows.Count > 0;
            // With nothing picked the dialog stays open and DialogResult is left unchanged.
            if (!m_IsItemSelected)
                return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
    }
}
