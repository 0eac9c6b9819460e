/*
 * Runs the application's single main window: Instance() builds it on first use and again after it
 * has been disposed, and the same instance is returned otherwise. On load it puts the company name
 * and user id in the title, shows the T10MainContainer instance as its MDI child, and then opens
 * the central menu in that container. Toolbar clicks are routed by the clicked item's Name to the
 * container's methods, and the status strip's progress bar and label can be updated or cleared by
 * other code.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// The main window: the MDI parent that hosts T10MainContainer, forwards its toolbar to the
    /// active screen and shows the progress that the rest of the program reports.
    /// </summary>
    public partial class MDIParent1 : Form
    {
        /// <summary>
        /// The one shared window; it is replaced when found disposed, so callers never get a closed
        /// form back.
        /// </summary>
        private static MDIParent1 aForm = null;

        public static MDIParent1 Instance()
        {
            if (aForm == null || aForm.IsDisposed)
            {
                aForm = new MDIParent1();
            }
            return aForm;
        }

        private MDIParent1()
        {
            InitializeComponent();
        }

        public void UpdateProgessBar(int value, int maximum, string text)
        {
            // Maximum is kept at 1 or more, and Value is clamped into 0..Maximum so an
            // out-of-range report is absorbed instead of rejected by the progress bar, e.g. value
            // 150 with maximum 100 shows 100, and maximum 0 becomes 1.
            toolStripProgressBar1.Maximum = Math.Max(maximum, 1);
            toolStripProgressBar1.Value = Math.Max(0, Math.Min(value, toolStripProgressBar1.Maximum));
            toolStripStatusLabel1.Text = text;
            // Refresh repaints the strip at once, so the new value shows even while the caller
            // keeps the UI thread busy.
            statusStrip1.Refresh();
        }

        /// <summary>
        /// Maximum is left as set by the last update; only the bar position and the text are reset.
        /// </summary>
        public void ClearProgessBar()
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = string.Empty;
        }

        private void MDIParent1_Load(object sender, EventArgs e)
        {
            this.Text = "GarreNia - " + GlobalVariable.CoName + " [" + GlobalVariable.UserId + "]";
            // The container is made an MDI child and shown before the central menu is opened in
            // it.
            T10MainContainer mainContainer = T10MainContainer.Instance();
            mainContainer.MdiParent = this;
            mainContainer.Show();
            this.OpenCentralMenu();
        }

        /// <summary>
        /// Loads the menu rows the user may open, then opens the row whose template is the central
        /// menu; the other rows open from it through their DBLinkKey.
        /// </summary>
        public void OpenCentralMenu()
        {
            // The menu rows are kept in GlobalVariable for other screens; when the query returns
            // null nothing is opened.
            GlobalVariable.CentralMenuDataTable = DataSetFactory.ExecuteQuery<DataTable>(ecFunction.GetSelectTextCentralMenu(), GlobalVariable.AppConnString);
            if (GlobalVariable.CentralMenuDataTable == null)
                return;

            // Only the first row with the central-menu template is opened (the loop breaks after
            // it); if there is no such row, nothing opens.
            foreach (DataRow dr in GlobalVariable.CentralMenuDataTable.Select("ViewerTemplate = 'ViewerTemplateCentralMenu'"))
            {
                T10MainContainer.Instance().AddNewRecordViewer(dr["TableGUID"].ToString(), dr["GroupID"].ToString(), dr["ViewerTemplate"].ToString(),
                    dr["ViewerTemplateAssemblyName"].ToString(), dr["ViewerTemplateID"].ToString(), dr["Menu"].ToString(),
                    true, true, dr["_ReadOnly"].ToString().ecToBool(), false, false, true);
                break;
            }
        }

        /// <summary>
        /// Shared click handler for the toolbar buttons: the item's Name selects the container
        /// method, and zoom and select buttons pass a direction word.
        /// </summary>
        private void toolStripButton_Click(object sender, EventArgs e)
        {
            IMDIParentButton mainContainer = T10MainContainer.Instance();
            try
            {
                switch (((ToolStripItem)sender).Name)
                {
                    case "Save": mainContainer.Save(); break;
                    case "Fetch": mainContainer.Fetch(); break;
                    case "RefreshDatasource": mainContainer.RefreshDatasource(); break;
                    case "PrintPreview": mainContainer.PrintPreview(); break;
                    case "ShowPrintMenuExplorer": mainContainer.ShowPrintMenuExplorer(); break;
                    case "ShowDTSExplorer": mainContainer.ShowDTSExplorer(); break;
                    case "ShowDTSMenuExplorer": mainContainer.ShowDTSMenuExplorer(); break;
                    case "ShowCommandLineMenuExplorer": mainContainer.ShowCommandLineMenuExplorer(); break;
                    case "ShowHelpExplorer": mainContainer.ShowHelpExplorer(); break;
                    case "ShowImportExportExplorer": mainContainer.ShowImportExportExplorer(); break;
                    case "ShowPicture": mainContainer.ShowPicture(); break;
                    case "ExportGridsToExcel": mainContainer.ExportGridsToExcel(); break;
                    case "CancelUpdate": mainContainer.CancelUpdate(); break;
                    case "CancelSort": mainContainer.CancelSort(); break;
                    case "CancelFilter": mainContainer.CancelFilter(); break;
                    case "ZoomIn": mainContainer.ZoomGrid("In"); break;
                    case "ZoomOut": mainContainer.ZoomGrid("Out"); break;
                    case "SelectRight": mainContainer.SelectGridCells("Right"); break;
                    case "SelectDown": mainContainer.SelectGridCells("Down"); break;
                    case "RunBIReSubmission": mainContainer.RunBIReSubmission(); break;
                    case "ShowRelationsExplorer": mainContainer.ShowRelationsExplorer(); break;
                    case "ResetCurrentPageRecordViewer": T10MainContainer.Instance().ResetCurrentPageRecordViewer(); break;
                    // Names without a case of their own are handed on unchanged to
                    // ToolStripParentButtonClick.
                    default: mainContainer.ToolStripParentButtonClick(((ToolStripItem)sender).Name); break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in the called method is shown to the user with the button's Text as
                // caption and is not rethrown.
                MessageBox.Show(ex.Message, ((ToolStripItem)sender).Text);
            }
        }

        /// <summary>
        /// Action items skip the switch, so every name goes straight to ToolStripParentButtonClick.
        /// </summary>
        private void toolStripAction_Click(object sender, EventArgs e)
        {
            try
            {
                T10MainContainer.Instance().ToolStripParentButtonClick(((ToolStripItem)sender).Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ((ToolStripItem)sender).Text);
            }
        }
    }
}
