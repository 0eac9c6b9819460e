using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    /// <summary>
    /// The viewer's state and the members its interfaces and callers need: the bound dataset, the
    /// grid, flex grid, input panel and chart arrays built from the template, the save round trip
    /// (Save raises SaveButtonClick; RecordViewerEventHandler writes the dataset and answers with
    /// SavingDatasetCompleted or SavingDatasetErrorOccured) and the refresh of the dataset.
    /// </summary>
    public partial class RecordViewer
    {
        #region Fields
        private DataSet m_DataSet = null;
        private DataSet m_HiddenDataset = null;
        private string[] m_TableGUIDs = null;
        private string m_GroupID = string.Empty;
        private string m_DBLinkKey = string.Empty;
        private bool m_ReadOnly = false;
        private bool m_SaveSilently = false;
        private Form m_Template = null;

        private string m_PaginationInputPanelGuid = string.Empty;
        private string m_PaginationKey = string.Empty;
        private string m_PaginationSchema = string.Empty;
        private string m_PaginationInstruction = string.Empty;

        private C1TrueDBGrid[] c1Arr = null;
        private C1.Win.C1FlexGrid.C1FlexGrid[] c1FlexGridArr = null;
        private C1.Win.C1InputPanel.C1InputPanel[] m_C1InputPanelArray = null;
        private C1.Win.Chart.FlexChart[] c1FlexChartArr = null;

        private string currentActiveGridName = string.Empty;
        private string lastActiveGridName = string.Empty;
        private Control lastControlEntered = null;
        private ArrayList arrayTableRowFilter = null;

        private ecParser ecParser1 = null;
        private LookupSearchDecorator lookupSearchDecorator1 = null;
        private PaginationViewer paginationViewer1 = null;
        private GlobalSetting globalReportSetting1 = null;
        private T10ReportViewer t10ReportViewer1 = null;
        private C1.Win.C1Command.C1DockingTab c1DockingTab1 = null;

        private bool tabPageAdded = false;
        private int indexDockingTab = 0;
        private int helpIndex = 0;
        private bool expandAllPanels = false;
        private bool isTopPanelVisiblePropertySet = false;
        private DateTime LastClick = DateTime.MinValue;
        private string dtsSelectText = string.Empty;
        private string printPreviewSelectText = string.Empty;
        #endregion

        /// <summary>
        /// Nested names that RecordViewer.GridButtons.cs imports with using static; nothing is taken from
        /// them.
        /// </summary>
        public class RecordViewerInputPanel { }
        public class GridToolStrip { }

        public RecordViewer()
        {
            InitializeComponent();
            // the hyperlink panel opens with its first page (RecordViewer.ReportsAndExplorers.cs); until then the screen has the width
            OnHyperlinkClosing();
        }

        public event SaveButtonEventHandler SaveButtonClick;
        public event FetchSelectedTablesHandler RefreshDatasourceClick;

        #region Properties
        public DataSet Datasource
        {
            get { return m_DataSet; }
            set { m_DataSet = value; }
        }

        public DataSet HiddenDataset
        {
            get { return m_HiddenDataset; }
            set { m_HiddenDataset = value; }
        }

        public string[] TableGUID
        {
            set { m_TableGUIDs = value; }
        }

        public string GroupID
        {
            set { m_GroupID = value; }
        }

        public string DBLinkKey
        {
            set { m_DBLinkKey = value; }
        }

        /// <summary>
        /// The viewer template form named by the screen's configuration. Its controls become the
        /// content of the main container, where the adapter and the grid arrays look for them.
        /// A template type that could not be created (null) leaves the container as it is.
        /// </summary>
        public Form Template
        {
            get { return m_Template; }
            set
            {
                m_Template = value;
                if (m_Template == null)
                    return;
                m_Template.TopLevel = false;
                m_Template.FormBorderStyle = FormBorderStyle.None;
                m_Template.Dock = DockStyle.Fill;
                MainContainer.Controls.Add(m_Template);
                m_Template.Show();
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Commits the pending grid edits and hands the dataset to the save handler. Nothing is
        /// raised for a read-only viewer or a dataset without changes. m_SaveSilently suppresses
        /// the messages (and lets a failure reach the caller).
        /// </summary>
        public void Save()
        {
            if (m_DataSet == null)
                return;

            if (m_ReadOnly)
            {
                if (!m_SaveSilently)
                    MessageBox.Show("This screen is read-only.", "Save", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                return;
            }

            if (c1Arr != null)
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].UpdateData();

            if (!m_DataSet.HasChanges())
            {
                if (!m_SaveSilently)
                    MessageBox.Show("There are no changes to save.", "Save", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                return;
            }

            if (SaveButtonClick == null)
                return;

            try
            {
                SaveButtonClick(this, m_DataSet);
            }
            catch (Exception ex)
            {
                if (m_SaveSilently)
                    throw;
                MessageBox.Show(ex.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        /// <summary>
        /// The handler passes the saved dataset back only when saving may have changed values (key
        /// numbering, audit rules, OLE DB); a copy other than the bound one is merged in.
        /// </summary>
        public void SavingDatasetCompleted(DataSet datasetSaved, string anyMessage)
        {
            if (datasetSaved != null && m_DataSet != null && !object.ReferenceEquals(datasetSaved, m_DataSet))
            {
                m_DataSet.Merge(datasetSaved);
                m_DataSet.AcceptChanges();
            }

            if (c1Arr != null)
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].ecSetHashTableValueToControlTag("hasChanges", false);

            if (!m_SaveSilently)
                MessageBox.Show("The changes were saved." + (anyMessage != null && anyMessage.Length > 0 ? "\r\n" + anyMessage : ""), "Save", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
        }

        public void SavingDatasetErrorOccured(string errorMessage)
        {
            if (m_SaveSilently)
                throw new InvalidOperationException("The changes were not saved. " + errorMessage);
            MessageBox.Show("The changes were not saved." + (errorMessage != null && errorMessage.Length > 0 ? "\r\n" + errorMessage : ""), "Save", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
        }
        #endregion

        /// <summary>
        /// Replaces the rows of the bound dataset with those of ds (a clone filled again from the
        /// source), keeping the bound tables so the grids stay bound. Tables are matched by name.
        /// </summary>
        public void Refresh(DataSet ds)
        {
            if (ds == null || m_DataSet == null)
                return;

            bool enforceConstraints = m_DataSet.EnforceConstraints;
            m_DataSet.EnforceConstraints = false;
            for (int i = m_DataSet.Tables.Count - 1; i >= 0; i--)
                if (ds.Tables.Contains(m_DataSet.Tables[i].TableName))
                    m_DataSet.Tables[i].Clear();
            m_DataSet.Merge(ds);
            m_DataSet.AcceptChanges();
            m_DataSet.EnforceConstraints = enforceConstraints;

            if (c1Arr != null)
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].ecSetHashTableValueToControlTag("hasChanges", false);
        }

        #region Expressions and data sources
        public string EvaluateExpression(Control activeControl, string formula)
        {
            if (ecParser1 == null)
                ecParser1 = new ecParser();
            return ecParser1.EvaluateExpression(activeControl, formula);
        }

        public T EvaluateExpression<T>(string formula)
        {
            Control activeControl = this.ActiveControl;
            if (activeControl == null)
                activeControl = this;
            return (T)Convert.ChangeType(EvaluateExpression(activeControl, formula), typeof(T));
        }

        /// <summary>
        /// The data behind a grid: all its rows, or with currentRowsOnly the rows it shows under
        /// the current parent row. An unknown grid name gives default(T).
        /// </summary>
        public T UnderlyingDataSource<T>(string dataGridName, bool currentRowsOnly)
        {
            int index = GetGridArrayIndex(dataGridName);
            if (index < 0)
                return default(T);
            if (currentRowsOnly)
                return c1Arr[index].ecGetDatasourceCurrent<T>();
            return c1Arr[index].ecGetDatasource<T>();
        }

        /// <summary>
        /// Applies each {target grid, expression} row filter, evaluated against the active grid.
        /// An expression whose value after "=" is empty clears the target's filter.
        /// </summary>
        private void SetRowFilter(ArrayList rowFilters)
        {
            int activeIndex = GetGridArrayIndex(currentActiveGridName);
            for (int i = 0; i < rowFilters.Count; i++)
            {
                string[] rowFilter = (string[])rowFilters[i];
                int targetIndex = GetGridArrayIndex(rowFilter[0]);
                if (targetIndex < 0 || rowFilter[1].Trim().Length == 0)
                    continue;

                string expression = EvaluateExpression(activeIndex >= 0 ? (Control)c1Arr[activeIndex] : this, rowFilter[1]);
                int pos = expression.IndexOf("=");
                if (pos > 0 && (expression.Substring(pos).Trim() == "=''" || expression.Substring(pos).Trim() == "="))
                    expression = "";
                c1Arr[targetIndex].ecGetDatasource<DataView>().RowFilter = expression;
                c1Arr[targetIndex].ecSumColumnValueToFooter();
            }
        }
        #endregion

        #region Grid events and zoom
        /// <summary>
        /// Called by the adapter once the grids are bound: the viewer tracks the grid last entered
        /// and left, and the search boxes start on the first grid.
        /// </summary>
        public void SetInternalGridEvents()
        {
            GetC1TrueDBGridArray();
            if (c1Arr == null)
                return;

            for (int i = 0; i < c1Arr.Length; i++)
            {
                c1Arr[i].Enter += new EventHandler(InternalGrid_Enter);
                c1Arr[i].Leave += new EventHandler(InternalGrid_Leave);
            }

            if (c1Arr.Length > 0 && lookupSearchDecorator1 == null)
                lookupSearchDecorator1 = new LookupSearchDecorator(c1Arr[0], comboBox1, comboBox2);
        }

        private void InternalGrid_Enter(object sender, EventArgs e)
        {
            currentActiveGridName = ((Control)sender).Name;
        }

        private void InternalGrid_Leave(object sender, EventArgs e)
        {
            lastActiveGridName = ((Control)sender).Name;
        }

        /// <summary>
        /// Remembers the last child control that lost focus (GetLastActiveControl). Handlers are
        /// removed before they are added, because this runs on every Enter of the viewer.
        /// </summary>
        private void TrapLostFocusOnChildControls(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                control.LostFocus -= new EventHandler(ChildControl_LostFocus);
                control.LostFocus += new EventHandler(ChildControl_LostFocus);
                TrapLostFocusOnChildControls(control.Controls);
            }
        }

        private void ChildControl_LostFocus(object sender, EventArgs e)
        {
            lastControlEntered = (Control)sender;
        }

        /// <summary>
        /// Stores each grid's base sizes, which ecZoomAbsolute scales, and a zoom of 100 percent.
        /// </summary>
        private void ZoomProperties()
        {
            if (c1Arr == null)
                return;
            for (int i = 0; i < c1Arr.Length; i++)
            {
                c1Arr[i].ecSetHashTableValueToControlTag("RowHeight", (float)c1Arr[i].RowHeight);
                c1Arr[i].ecSetHashTableValueToControlTag("RecordSelectorWidth", (float)c1Arr[i].RecordSelectorWidth);
                c1Arr[i].ecSetHashTableValueToControlTag("FontSize", c1Arr[i].Styles["Normal"].Font.Size);
                c1Arr[i].ecSetHashTableValueToControlTag("ZoomPercent", 100f);
            }
        }

        /// <summary>
        /// "In" and "Out" step the active grid's zoom by 10 percent, within 50 to 300 percent.
        /// </summary>
        public void ZoomGrid(string zoomType)
        {
            int index = GetGridArrayIndex(CurrentActiveGrid);
            if (index < 0)
                return;
            float percent = c1Arr[index].ecGetHashTableValueFromControlTag<float>("ZoomPercent");
            if (percent == 0)
            {
                ZoomProperties();
                percent = 100;
            }
            percent += (zoomType.ToLower() == "in") ? 10 : -10;
            if (percent < 50 || percent > 300)
                return;
            c1Arr[index].ecSetHashTableValueToControlTag("ZoomPercent", percent);
            c1Arr[index].ecZoomAbsolute(percent);
        }
        #endregion
    }
}
