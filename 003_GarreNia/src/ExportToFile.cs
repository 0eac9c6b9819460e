/*
 * Lets the user pick tables from a dataset and write copies of them to one Excel or XML file, or
 * to one delimited text file per table. Setting Datasource fills the checked list, Browse sets the
 * file name, and the Export button checks its inputs, runs Export and reports either success or
 * the exception message. Export picks the format by the format combo's index, so the item order
 * set in the constructor drives the output.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Exports the chosen tables of a dataset to Excel, XML, CSV or tab-delimited text; text
    /// formats write one file per table. Tables marked AllowExporting false are not offered.
    /// </summary>
    public partial class ExportToFile : Form
    {
        private DataSet m_Datasource = null;

        /// <summary>
        /// Without an argument the encoding choice is hidden and the combo stays on its first item,
        /// UTF-8.
        /// </summary>
        public ExportToFile()
            : this(false)
        {
        }

        /// <summary>
        /// showEncodingOption lets the user pick the text encoding.
        /// </summary>
        public ExportToFile(bool showEncodingOption)
        {
            InitializeComponent();
            // Export reads SelectedIndex 0 as Excel, 1 as XML, 2 as CSV and anything else as
            // tab-delimited text, so this item order must stay in step with it.
            comboBoxFormat.Items.AddRange(new object[] { "Excel (*.xlsx)", "XML (*.xml)", "CSV (*.csv)", "Text, tab delimited (*.txt)" });
            comboBoxFormat.SelectedIndex = 0;
            comboBoxEncoding.Items.AddRange(new object[] { "UTF-8", "ANSI", "Unicode" });
            comboBoxEncoding.SelectedIndex = 0;
            labelEncoding.Visible = comboBoxEncoding.Visible = showEncodingOption;
        }

        public DataSet Datasource
        {
            get { return m_Datasource; }
            set
            {
                m_Datasource = value;
                checkedListBoxTables.Items.Clear();
                // A table with no AllowExporting property is offered; every offered table starts
                // checked.
                if (value != null)
                    foreach (DataTable dt in value.Tables)
                        if (!dt.ExtendedProperties.Contains("AllowExporting") || ecExtender.ecToBool(dt.ExtendedProperties["AllowExporting"].ToString()))
                            checkedListBoxTables.Items.Add(dt.TableName, true);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // The extension runs from the dot after "*" to the closing parenthesis: "CSV
                // (*.csv)" gives ".csv", so the filter becomes "CSV (*.csv)|*.csv".
                string extension = comboBoxFormat.Text.Substring(comboBoxFormat.Text.IndexOf("*.") + 1).TrimEnd(')');
                dialog.Filter = comboBoxFormat.Text + "|*" + extension;
                dialog.FileName = textBoxFileName.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxFileName.Text = dialog.FileName;
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            // With no dataset, no checked table or a blank file name the click does nothing and
            // shows no message.
            if (m_Datasource == null || checkedListBoxTables.CheckedItems.Count == 0 || textBoxFileName.Text.Trim().Length == 0)
                return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Export(textBoxFileName.Text.Trim());
                MessageBox.Show("Export completed.", this.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Export(string fileName)
        {
            // Checked names are looked up in the source by table name and copied, so clearing
            // properties below leaves the source tables untouched.
            DataSet ds = new DataSet(m_Datasource.DataSetName);
            foreach (string tableName in checkedListBoxTables.CheckedItems)
                ds.Tables.Add(m_Datasource.Tables[tableName].Copy());
            // The copies leave out the screen's table settings, which hold the connection string and its password.
            foreach (DataTable dt in ds.Tables)
                dt.ExtendedProperties.Clear();

            if (comboBoxFormat.SelectedIndex == 0)
                ds.ecExportToExcel(fileName);
            else if (comboBoxFormat.SelectedIndex == 1)
                ds.WriteXml(fileName, XmlWriteMode.WriteSchema);
            else
            {
                // Any encoding text other than ANSI or Unicode falls back to UTF-8.
                Encoding encoding = comboBoxEncoding.Text == "ANSI" ? Encoding.Default : comboBoxEncoding.Text == "Unicode" ? Encoding.Unicode : Encoding.UTF8;
                char delimiter = comboBoxFormat.SelectedIndex == 2 ? ',' : '\t';
                // With tables A and B and the file "out.csv", the files written are "out_A.csv"
                // and "out_B.csv" in the same folder; a single table keeps the chosen name.
                foreach (DataTable dt in ds.Tables)
                {
                    // With several tables each goes to its own file named after the table.
                    string tableFile = ds.Tables.Count == 1 ? fileName :
                        Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName) + "_" + dt.TableName + Path.GetExtension(fileName));
                    // An existing file is overwritten, not appended to.
                    using (StreamWriter writer = new StreamWriter(tableFile, false, encoding))
                        CsvHelper.WriteToStream(writer, dt, checkBoxHeader.Checked, false, delimiter);
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The import/export dialog takes this form's controls (ImportExportViewer.Setup), so
            // the form the button stands on is closed.
            buttonClose.FindForm().Close();
        }
    }
}
