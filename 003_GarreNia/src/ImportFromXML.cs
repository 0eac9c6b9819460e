using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Adds the rows of an XML data file to the tables of the target dataset with the same names;
    /// tables and columns the target does not have are left out.
    /// </summary>
    public partial class ImportFromXML : Form
    {
        private DataSet m_DatasetTarget = null;

        public ImportFromXML()
        {
            InitializeComponent();
        }

        public DataSet DatasetTarget
        {
            get { return m_DatasetTarget; }
            set { m_DatasetTarget = value; }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "XML (*.xml)|*.xml|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxFileName.Text = dialog.FileName;
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (m_DatasetTarget == null || textBoxFileName.Text.Trim().Length == 0)
                return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DataSet source = new DataSet();
                source.ReadXml(textBoxFileName.Text.Trim());
                int rowCount = 0;
                foreach (DataTable dt in source.Tables)
                    if (m_DatasetTarget.Tables.Contains(dt.TableName))
                        rowCount += dt.Rows.Count;
                // The read rows are new (Added), so saving the target inserts them.
                m_DatasetTarget.Merge(source, false, MissingSchemaAction.Ignore);
                MessageBox.Show(rowCount + " row(s) imported.", this.Text);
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
    }
}
