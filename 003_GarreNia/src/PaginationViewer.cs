using System;
using System.Windows.Forms;
using C1.Win.C1InputPanel;

namespace GarreNia
{
    /// <summary>
    /// Criteria dialog shown before a refresh or a report: the configured input panel, plus the
    /// paging fields the pagination schema names (FetchN, OffsetN, OrderBy, DateFr, DateTo), whose
    /// values go to GlobalVariable for @Pagination, @FetchN, @DateFr and the like.
    /// </summary>
    public partial class PaginationViewer : Form
    {
        private static PaginationViewer m_Instance = null;
        private bool m_ContinueProcessing = false;

        public PaginationViewer()
        {
            InitializeComponent();
            PaginationKey = string.Empty;
        }

        public static PaginationViewer Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new PaginationViewer();
            return m_Instance;
        }

        /// <summary>
        /// Group and panel the dialog was last set up for.
        /// </summary>
        public string PaginationKey { get; set; }

        public bool ContinueProcessing
        {
            get { return m_ContinueProcessing; }
            set { m_ContinueProcessing = value; }
        }

        public C1InputPanel c1InputPanel
        {
            get { return c1InputPanel1; }
            set { c1InputPanel1 = value; }
        }

        /// <summary>
        /// The OFFSET ... FETCH NEXT clause for the entered page, or empty when no fetch count is set.
        /// </summary>
        public string PaginationClause
        {
            get { return GlobalVariable.FetchN.ecToNumber<int>() > 0 ? "@Pagination".ecReplaceReportPagingClause() : string.Empty; }
        }

        /// <summary>
        /// Loads the input panel of the given guid and shows the paging fields named in the schema
        /// (comma-separated).
        /// </summary>
        public void Setup(string inputPanelGuid, string paginationSchema, string instruction, string paginationKey)
        {
            PaginationKey = paginationKey;
            labelInstruction.Text = instruction ?? string.Empty;

            C1InputPanel newPanel = new C1InputPanel();
            newPanel.Dock = DockStyle.Fill;
            this.Controls.Remove(c1InputPanel1);
            c1InputPanel1.Dispose();
            c1InputPanel1 = newPanel;
            this.Controls.Add(c1InputPanel1);
            c1InputPanel1.BringToFront();
            if (inputPanelGuid != null && inputPanelGuid.Length > 0)
                new c1InputPanelAdapter(new C1InputPanel[] { c1InputPanel1 }, string.Empty, inputPanelGuid);
            c1InputPanel1.Visible = c1InputPanel1.Items != null && c1InputPanel1.Items.Count > 0;

            string[] fields = (paginationSchema ?? string.Empty).ecToStringArray(',', false, true);
            foreach (Control ctrl in tableLayoutPaging.Controls)
                ctrl.Visible = Array.FindIndex(fields, f => string.Compare(f, ctrl.Name.Replace("label", "").Replace("textBox", "").Replace("dateTimePicker", ""), true) == 0) >= 0;
            tableLayoutPaging.Visible = fields.Length > 0;

            textBoxFetchN.Text = GlobalVariable.FetchN;
            textBoxOffsetN.Text = GlobalVariable.OffsetN;
            textBoxOrderBy.Text = GlobalVariable.OrderBy;
        }

        public int GetInputComponentIndex(string inputComponentName)
        {
            for (int i = 0; c1InputPanel1.Items != null && i < c1InputPanel1.Items.Count; i++)
                if (c1InputPanel1.Items[i].Name != null && string.Compare(c1InputPanel1.Items[i].Name.Trim(), inputComponentName.Trim(), true) == 0)
                    return i;
            return -1;
        }

        public string GetInputComponentValue(string inputComponentName)
        {
            int index = GetInputComponentIndex(inputComponentName);
            return index < 0 ? string.Empty : c1InputPanel1.Items[index].Text ?? string.Empty;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_ContinueProcessing = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (tableLayoutPaging.Visible)
            {
                if (textBoxFetchN.Visible) GlobalVariable.FetchN = textBoxFetchN.Text.Trim();
                if (textBoxOffsetN.Visible) GlobalVariable.OffsetN = textBoxOffsetN.Text.Trim();
                if (textBoxOrderBy.Visible) GlobalVariable.OrderBy = textBoxOrderBy.Text.Trim();
                if (dateTimePickerDateFr.Visible) GlobalVariable.DateFr = dateTimePickerDateFr.Value.ToString("yyyy-MM-dd");
                if (dateTimePickerDateTo.Visible) GlobalVariable.DateTo = dateTimePickerDateTo.Value.ToString("yyyy-MM-dd");
            }
            // Dates entered in the input panel are taken as the report period too.
            if (GetInputComponentIndex("DateFr") >= 0) GlobalVariable.DateFr = GetInputComponentValue("DateFr");
            if (GetInputComponentIndex("DateTo") >= 0) GlobalVariable.DateTo = GetInputComponentValue("DateTo");

            m_ContinueProcessing = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_ContinueProcessing = false;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
