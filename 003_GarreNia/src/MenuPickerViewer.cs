/*
 * Shows a searchable list of a DataTable's rows and returns the one the user confirms.
 * SetDatasource binds the list box to a separate DataView, the search box narrows that view with a
 * LIKE filter on the display column, and OK or a double-click maps the highlighted row back to the
 * table's default view as SelectedItem. SelectedItem is reset each time the form is shown, so a
 * dialog closed without OK yields null. The three subclasses fix the display column and caption,
 * and each keeps one shared instance that is rebuilt after it has been disposed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Picker over the rows of a record viewer's menu combo (reports, data transfers, command
    /// lines): the list can be searched, and the picked row is SelectedItem (null when cancelled).
    /// </summary>
    public partial class MenuPickerViewer : Form
    {
        private DataTable m_Datasource = null;
        /// <summary>
        /// Kept apart from the table's DefaultView so the search filter never changes what other
        /// users of DefaultView see.
        /// </summary>
        private DataView m_ListView = null;
        private object m_SelectedItem = null;
        /// <summary>
        /// Column shown in the list; empty for the base form, which then falls back to the table's
        /// first column.
        /// </summary>
        private readonly string m_DisplayMember;

        public MenuPickerViewer()
            : this("", "Menu")
        {
        }

        protected MenuPickerViewer(string displayMember, string caption)
        {
            InitializeComponent();
            m_DisplayMember = displayMember;
            this.Text = caption;
        }

        /// <summary>
        /// The system group the list was filled for.
        /// </summary>
        public string GroupID { get; set; }

        public DataTable SetDatasource
        {
            get { return m_Datasource; }
            set
            {
                m_Datasource = value;
                m_ListView = new DataView(value);
                // When the configured column is not in the table, the first column is displayed
                // instead.
                listBoxMenu.DisplayMember = value.Columns.Contains(m_DisplayMember) ? m_DisplayMember : value.Columns[0].ColumnName;
                listBoxMenu.DataSource = m_ListView;
            }
        }

        /// <summary>
        /// The picked row as an item of the table's default view, or null.
        /// </summary>
        public object SelectedItem
        {
            get { return m_SelectedItem; }
        }

        /// <summary>
        /// The highlighted row as an item of the table's default view.
        /// </summary>
        public DataRowView CurrentDataRowView
        {
            get { return ToDefaultViewItem(listBoxMenu.SelectedItem as DataRowView); }
        }

        /// <summary>
        /// Finds, by linear scan, the DefaultView item wrapping the same DataRow; returns null for
        /// no selection or when DefaultView does not contain that row.
        /// </summary>
        private DataRowView ToDefaultViewItem(DataRowView item)
        {
            if (item != null)
                foreach (DataRowView rowView in m_Datasource.DefaultView)
                    if (rowView.Row == item.Row)
                        return rowView;
            return null;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_SelectedItem = null;
            SelectFirstItem();
            textBoxSearch.Focus();
        }

        private void SelectFirstItem()
        {
            // The first row is selected only when nothing is selected, so an existing choice is
            // kept.
            if (listBoxMenu.Items.Count > 0 && listBoxMenu.SelectedIndex < 0)
                listBoxMenu.SelectedIndex = 0;
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // An empty or blank search clears the filter. Otherwise quotes are doubled and [, *
            // and % are wrapped in brackets so they match literally, and the column is converted
            // to text so numeric columns can be searched, e.g. typing 50% gives LIKE '%50[%]%'.
            if (m_ListView != null)
                m_ListView.RowFilter = textBoxSearch.Text.Trim().Length == 0 ? "" :
                    "CONVERT([" + listBoxMenu.DisplayMember + "], 'System.String') LIKE '%" + textBoxSearch.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "%'";
            // The filter may drop the selected row, so the first remaining row is selected again.
            SelectFirstItem();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing highlighted the dialog stays open, so OK never closes it with a null
            // result.
            m_SelectedItem = CurrentDataRowView;
            if (m_SelectedItem != null)
                this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_SelectedItem = null;
            this.Close();
        }
    }

    public class PrintMenuViewer : MenuPickerViewer
    {
        private static PrintMenuViewer m_Instance = null;

        public PrintMenuViewer()
            : base("ReportCatalogDesc", "Reports")
        {
        }

        public static PrintMenuViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new PrintMenuViewer();
            return m_Instance;
        }

        /// <summary>
        /// Disposes the shared instance; the next Instance() call builds a new one.
        /// </summary>
        public static void CloseThis()
        {
            if (m_Instance != null && !m_Instance.IsDisposed)
                m_Instance.Dispose();
        }
    }

    public class DTSViewer : MenuPickerViewer
    {
        private static DTSViewer m_Instance = null;

        public DTSViewer()
            : base("DTSKey", "Data Transfers")
        {
        }

        public static DTSViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new DTSViewer();
            return m_Instance;
        }

        public static void CloseThis()
        {
            if (m_Instance != null && !m_Instance.IsDisposed)
                m_Instance.Dispose();
        }
    }

    public class CommandLineViewer : MenuPickerViewer
    {
        private static CommandLineViewer m_Instance = null;

        public CommandLineViewer()
            : base("KeyName", "Command Lines")
        {
        }

        public static CommandLineViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new CommandLineViewer();
            return m_Instance;
        }

        /// <summary>
        /// The record viewer the command lines run for.
        /// </summary>
        public RecordViewer RecordViewer { get; set; }
    }
}
