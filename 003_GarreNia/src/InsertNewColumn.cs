/*
 * Dialog that adds an unbound column to the grid given through SetGrid. The column goes just right
 * of the grid's current column and gets the name typed in and the type picked in the combo box.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    /// <summary>
    /// Adds an unbound column with the given name and type after the grid's current column.
    /// </summary>
    public partial class InsertNewColumn : Form
    {
        /// <summary>
        /// Must be set through SetGrid before Insert is pressed; while it is null, Insert does
        /// nothing.
        /// </summary>
        private C1TrueDBGrid m_Grid = null;

        public InsertNewColumn()
        {
            InitializeComponent();
            // The chosen type name is passed as text to ecAddUnboundColumn; index 0 makes String
            // the default.
            comboBoxColumnType.Items.AddRange(new object[] { "String", "Int32", "Decimal", "Double", "DateTime" });
            comboBoxColumnType.SelectedIndex = 0;
        }

        public C1TrueDBGrid SetGrid
        {
            get { return m_Grid; }
            set { m_Grid = value; }
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            string columnName = textBoxColumnName.Text.Trim();
            // A blank name or a missing grid leaves the dialog open with no message.
            if (columnName.Length == 0 || m_Grid == null)
                return;
            // A non-negative index is taken to mean the name is already in use, so duplicates are
            // refused.
            if (m_Grid.ecGetColumnIndex(columnName) >= 0)
            {
                MessageBox.Show("Column " + columnName + " already exists.", this.Text);
                return;
            }
            // Col + 1 places the new column after the current one: with current column 2, it goes
            // at index 3.
            m_Grid.ecAddUnboundColumn(columnName, m_Grid.Col + 1, comboBoxColumnType.Text);
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
