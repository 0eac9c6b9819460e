using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace GarreNia
{
    /// <summary>
    /// Reads the form fields of a PDF and adds them as a new row of a target table: each column
    /// takes the field of the same name (the last part of a full field name counts, e.g.
    /// "form1[0].Page1[0].TIN[0]" fills TIN). A PDF without form fields gives its text lines
    /// instead, each added as a row with the line in the chosen text column.
    /// </summary>
    public partial class PdfImportUtility : Form
    {
        private static Dictionary<string, PdfImportUtility> m_Instances = new Dictionary<string, PdfImportUtility>();
        private DataSet m_DatasetTarget = null;

        public PdfImportUtility()
        {
            InitializeComponent();
        }

        public static PdfImportUtility Instance(string groupID)
        {
            groupID = groupID ?? string.Empty;
            if (!m_Instances.ContainsKey(groupID) || m_Instances[groupID].IsDisposed)
                m_Instances[groupID] = new PdfImportUtility();
            return m_Instances[groupID];
        }

        public DataSet DatasetTarget
        {
            get { return m_DatasetTarget; }
            set
            {
                m_DatasetTarget = value;
                comboBoxTargetTable.Items.Clear();
                if (value != null)
                    foreach (DataTable dt in value.Tables)
                        comboBoxTargetTable.Items.Add(dt.TableName);
                if (comboBoxTargetTable.Items.Count > 0)
                    comboBoxTargetTable.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The record viewer's grids; the grid of the target table gets the imported row.
        /// </summary>
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid[] C1TrueDBGridArray { get; set; }

        /// <summary>
        /// Field names (last part) and values of the PDF form.
        /// </summary>
        public static DataTable ReadFields(string pdfFile)
        {
            DataTable fields = new DataTable("Fields");
            fields.Columns.Add("FieldName");
            fields.Columns.Add("FieldValue");
            PdfReader reader = new PdfReader(pdfFile);
            try
            {
                foreach (string fullName in reader.AcroFields.Fields.Keys)
                {
                    string name = fullName.Substring(fullName.LastIndexOf('.') + 1);
                    if (name.IndexOf('[') > 0)
                        name = name.Substring(0, name.IndexOf('['));
                    fields.Rows.Add(name, reader.AcroFields.GetField(fullName));
                }
            }
            finally
            {
                reader.Close();
            }
            return fields;
        }

        private void comboBoxTargetTable_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxTextColumn.Items.Clear();
            foreach (DataColumn column in m_DatasetTarget.Tables[comboBoxTargetTable.Text].Columns)
                comboBoxTextColumn.Items.Add(column.ColumnName);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF (*.pdf)|*.pdf";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                textBoxFileName.Text = dialog.FileName;
            }
            try
            {
                DataTable fields = ReadFields(textBoxFileName.Text);
                dataGridViewFields.DataSource = fields.Rows.Count > 0 ? fields : PdfHelper.ConvertPdfTextToDataTable(textBoxFileName.Text);
            }
            catch (Exception ex)
            {
                dataGridViewFields.DataSource = null;
                MessageBox.Show(ex.Message, this.Text);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            DataTable fields = dataGridViewFields.DataSource as DataTable;
            if (fields == null || m_DatasetTarget == null || !m_DatasetTarget.Tables.Contains(comboBoxTargetTable.Text))
                return;
            DataTable target = m_DatasetTarget.Tables[comboBoxTargetTable.Text];
            // Through the target's grid, a line or a form becomes a row as a typed one does
            // (numbering, defaults and audit columns on its update).
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = Array.Find(C1TrueDBGridArray ?? new C1.Win.C1TrueDBGrid.C1TrueDBGrid[0], g => g != null && g.ecGetDatasource<DataTable>() == target);
            if (fields.Columns.Contains("Text"))
            {
                if (!target.Columns.Contains(comboBoxTextColumn.Text))
                    return;
                foreach (DataRow line in fields.Rows)
                {
                    if (grid == null)
                    {
                        target.ecAddDataRow(new[] { comboBoxTextColumn.Text }, line["Text"].ToString());
                        continue;
                    }
                    grid.ecAddNewRow();
                    grid.Columns[comboBoxTextColumn.Text].Value = line["Text"];
                    grid.UpdateData();
                }
                MessageBox.Show(fields.Rows.Count + " line(s) imported into " + target.TableName + "." + comboBoxTextColumn.Text + ".", this.Text);
                return;
            }
            DataRow newRow = grid == null ? target.NewRow() : null;
            int filled = 0;
            if (grid != null)
            {
                grid.ecSetHashTableValueToControlTag("GridError", false);
                grid.ecAddNewRow();
            }
            foreach (DataRow field in fields.Rows)
            {
                string name = field["FieldName"].ToString();
                if (target.Columns.Contains(name) && !target.Columns[name].ReadOnly && field["FieldValue"].ToString().Length > 0)
                {
                    try
                    {
                        if (grid == null)
                            newRow[name] = field["FieldValue"];
                        else
                            grid.Columns[name].Text = field["FieldValue"].ToString();
                        filled++;
                    }
                    catch (Exception)
                    {
                        // A value that does not fit the column's type is left out.
                    }
                }
            }
            if (grid != null)
            {
                grid.UpdateData();
                // A record the table refuses has been reported by the grid's Error handler.
                if (grid.ecGetHashTableValueFromControlTag<bool>("GridError"))
                    return;
            }
            else
            {
                try
                {
                    target.Rows.Add(newRow);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, this.Text);
                    return;
                }
            }
            MessageBox.Show(filled + " field(s) imported into " + target.TableName + ".", this.Text);
        }
    }
}
