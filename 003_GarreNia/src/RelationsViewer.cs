using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Shows and edits the table relations of a group (ec_TableRelation rows); Apply hands the
    /// edited rows back to the record viewer through GetRelationsSchema.
    /// </summary>
    public partial class RelationsViewer : Form
    {
        private static RelationsViewer m_Instance = null;
        private DataTable m_RelationsSchema = null;

        public RelationsViewer()
        {
            InitializeComponent();
        }

        public static RelationsViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new RelationsViewer();
            return m_Instance;
        }

        public string GroupID { get; set; }
        public bool ApplyRelation { get; set; }

        /// <summary>
        /// The dataset the relations are applied to; its table names are listed.
        /// </summary>
        public DataSet SetTargetDataset
        {
            set
            {
                listBoxTables.Items.Clear();
                if (value != null)
                    foreach (DataTable dt in value.Tables)
                        listBoxTables.Items.Add(dt.TableName);
            }
        }

        public void SetDatasource(string groupID)
        {
            GroupID = groupID;
            m_RelationsSchema = DataSetFactory.ExecuteQuery<DataTable>("Table1", SelectCommand.ec_TableCollection.TableRelationsSelectText(groupID), GlobalVariable.AppConnString);
            dataGridViewRelations.DataSource = m_RelationsSchema;
        }

        public DataTable GetRelationsSchema()
        {
            dataGridViewRelations.UpdateData();
            return m_RelationsSchema.DefaultView.ToTable();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            ApplyRelation = true;
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
