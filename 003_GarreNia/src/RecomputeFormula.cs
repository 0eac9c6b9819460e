using System;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    /// <summary>
    /// Asks which rows of a grid get their column formulas recomputed, then recomputes them.
    /// </summary>
    public partial class RecomputeFormula : Form
    {
        private C1TrueDBGrid m_Grid = null;

        public RecomputeFormula()
        {
            InitializeComponent();
        }

        public C1TrueDBGrid SetGrid
        {
            get { return m_Grid; }
            set { m_Grid = value; }
        }

        /// <summary>
        /// "WithUpdate" preselects the changed rows, "Added" the new rows; anything else all rows.
        /// </summary>
        public string SetScope
        {
            get { return radioButtonWithUpdates.Checked ? "WithUpdate" : radioButtonAdded.Checked ? "Added" : "All"; }
            set
            {
                radioButtonWithUpdates.Checked = value == "WithUpdate";
                radioButtonAdded.Checked = value == "Added";
                radioButtonAll.Checked = !(radioButtonWithUpdates.Checked || radioButtonAdded.Checked);
            }
        }

        private void buttonRecompute_Click(object sender, EventArgs e)
        {
            if (m_Grid != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                m_Grid.ecColumnCustomExpressionEvaluatingAllRows(!radioButtonAll.Checked, "*", radioButtonAdded.Checked);
                Cursor.Current = Cursors.Default;
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
