/*
 * Loads every column of every table from INFORMATION_SCHEMA.COLUMNS over the data connection when
 * the form loads and binds the result to the grid. Typing then narrows that same DataTable through
 * its DefaultView's RowFilter, with no new query.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Lists the tables and columns of the data database, filtered by the typed text.
    /// </summary>
    public partial class SchemaReportViewer : Form
    {
        private DataTable m_Schema = null;

        public SchemaReportViewer()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_Schema = DataSetFactory.ExecuteQuery<DataTable>("Schema", @"SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE
                                 FROM INFORMATION_SCHEMA.COLUMNS ORDER BY TABLE_NAME, ORDINAL_POSITION", GlobalVariable.DataConnString);
            dataGridViewSchema.DataSource = m_Schema;
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // Text typed before the load has filled m_Schema is ignored.
            if (m_Schema != null)
            {
                // Doubling quotes keeps the text inside the literal, and bracketing [, * and %
                // makes LIKE match them as plain characters: "50%" becomes LIKE '%50[%]%'.
                string text = textBoxFilter.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                m_Schema.DefaultView.RowFilter = text.Length == 0 ? "" : "TABLE_NAME LIKE '%" + text + "%' OR COLUMN_NAME LIKE '%" + text + "%'";
            }
        }
    }
}
