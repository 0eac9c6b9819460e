/*
 * Builds a dashboard from a single query result. The constructor loads a small table into the
 * shared dt field and binds the grid, chart, pie and radial gauge to it. The Load handler then
 * rebuilds the chart's series against columns of that same table.
 */
using System;
using System.Windows.Forms;

namespace GarreNia
{
    public partial class DashboardViewer : Form
    {
        public DashboardViewer()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it sets properties on controls that method
            // creates; dt is filled here, before the Load handler reads it.
            Setup();
        }

        /// <summary>
        /// Loads at most five rows whose Amount is strictly between 500 and 1000, with credit
        /// computed as debit minus 200.
        /// </summary>
        private void Setup()
        {
            // Load data and set up controls
            dt = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, "SELECT TOP 5 AccountCode, AccountTitle, Amount, debit, credit=debit  -200 FROM vwgl_BookJE\tWHERE AMOUNT > 500 AND AMOUNT < 1000");

            c1FlexGrid1.DataSource = dt;
            flexChart1.DataSource = dt;
            flexPie1.DataSource = dt;
            flexPie1.BindingName = "AccountTitle";
            flexPie1.Binding = "Amount";
            flexChart1.BindingX = "AccountCode";
            c1RadialGauge1.DataSource = dt;
            c1RadialGauge1.Minimum = 1;
            c1RadialGauge1.Maximum = 100;
            c1RadialGauge1.Value = 50;
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {
        }

        private void DashboardViewer_Load(object sender, EventArgs e)
        {
            c1DashboardLayout1.SetCaption(flexChart1, "Chart1");

            // Drops the designer's placeholder series so that only the two series added below are
            // drawn.
            flexChart1.Series.Clear();
            flexChart1.ChartType = C1.Chart.ChartType.Column;

            C1.Win.Chart.Series s1 = new C1.Win.Chart.Series();
            s1.Binding = "Amount";
            s1.Name = "Amount";
            flexChart1.Series.Add(s1);

            C1.Win.Chart.Series s2 = new C1.Win.Chart.Series();
            s2.Binding = "Credit";
            s2.Name = "Credit";
            flexChart1.Series.Add(s2);

            flexChart1.LegendToggle = true;
            flexChart1.BindingX = "AccountCode";

            C1.Win.Chart.FlexChart newChart;
            newChart = new C1.Win.Chart.FlexChart();
            newChart.Visible = true;
            newChart.Dock = System.Windows.Forms.DockStyle.Fill;
            newChart.DataSource = dt;
        }

        private void c1DashboardLayout1_FlowLayoutControl_Paint(object sender, PaintEventArgs e)
        {

        }

        private void c1FlexGrid1_Click(object sender, EventArgs e)
        {

        }
    }
}
