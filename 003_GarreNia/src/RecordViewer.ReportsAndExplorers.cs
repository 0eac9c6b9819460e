/*
 * Runs the record viewer's print-preview flow, hosts the report viewers it produces, looks up its
 * grids and input panels, and feeds the side panel with hyperlinks, help and images.
 * PrintPreview() takes the selected report catalog row from comboBoxPrintObject, applies the save
 * and constraint rules, and may show a pagination dialog or an instructions prompt. It then
 * filters the global report files table and hands off to PrintPreviewButtonClick, after which it
 * writes a printing mark into a grid and may save silently. The overloads taking a catalog ID or a
 * row reuse this flow. Report and hyperlink viewers go to a full-screen singleton, the hyperlink
 * tab control in splitContainer1.Panel2, or the main tab control, chosen by checkboxes. The grid
 * arrays c1Arr and c1FlexGridArr are built on demand, ordered by the number in each grid's name,
 * and then kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GarreNia
{
    public partial class RecordViewer : Form, IRecordViewer, IReportViewer, IMDIParentButton
    {
        /// <summary>
        /// Every message box in this file passes this value as its options argument.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Previews the report chosen in comboBoxPrintObject. Items in that combo are report
        /// catalog rows, and their columns (AllowPrintingBeforeSaving, ConstraintsExp,
        /// Instructions, pagination fields, ShowGlobalSetting, ReportID, PrintingMark*) drive each
        /// step below.
        /// </summary>
        public void PrintPreview()
        {
            if (comboBoxPrintObject.SelectedItem != null)
            {
                DataRowView drv = (DataRowView)comboBoxPrintObject.SelectedItem;
                
                // Added on 19/10/2010: Must saved first before allow proceed with printing
                if (!ecExtender.ecToBool(drv["AllowPrintingBeforeSaving"].ToString()))
                {
                    // A null m_DataSet counts as having nothing unsaved, so the preview is allowed
                    // to go ahead.
                    if (m_DataSet != null && m_DataSet.HasChanges())
                    {
                        MessageBox.Show("Please SAVE first before printing. This module does not allow printing of unsaved record(s).", "Print Preview",
                            MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        return;
                    }
                }

                string strConstraints = drv["ConstraintsExp"].ToString();
                // The constraints expression is evaluated against the combo before
                // hasFormFilledUpProperly checks it together with the instructions, so
                // placeholders are resolved first.
                strConstraints = EvaluateExpression(comboBoxPrintObject, strConstraints);

                // Check whether there is any constraints not satisfied
                if (ecFunction.hasFormFilledUpProperly(drv["Instructions"].ToString(), strConstraints))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    string reportCatalogID = drv["ReportCatalogID"].ToString().Trim();
                    string instructions = drv["Instructions"].ToString();
                    string paginationInputPanelGuid = drv["PaginationInputPanelGuid"].ToString();
                    string paginationSchema = drv["PaginationSchema"].ToString();
                    // Example: catalog "R01" with panel guid "G7" gives key "R01-G7". The
                    // singleton pagination viewer is set up again only when this key differs from
                    // the one it last held, so choosing the same report twice keeps the earlier
                    // setup.
                    string paginationKey = reportCatalogID + "-" + paginationInputPanelGuid;

                    // A non-empty guid or schema selects the pagination dialog. Otherwise a
                    // non-empty Instructions text is shown as an OK/Cancel prompt, and Cancel
                    // stops the preview.
                    if ((paginationInputPanelGuid.Length > 0) || (paginationSchema.Length > 0))
                    {
                        PaginationViewer paginationViewer = PaginationViewer.Instance();
                        if (paginationViewer.PaginationKey != paginationKey)
                        {
                            paginationViewer.Setup(paginationInputPanelGuid, paginationSchema, instructions, paginationKey);
                        }
                        paginationViewer.ShowDialog();
                        // The dialog reports through ContinueProcessing; when it is false, nothing
                        // is previewed.
                        if (!paginationViewer.ContinueProcessing) return;
                    }
                    else
                        // Ask for user's confirmation
                        if (instructions.Length > 0)
                        {
                            if (MessageBox.Show(instructions, "Instructions", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, 
                                MessageBoxTopMost) == DialogResult.Cancel)
                                return;
                        }

                    // The global flag is set on each preview, either true or false, so one
                    // report's ShowGlobalSetting never carries over to the next.
                    if (ecExtender.ecToBool(drv["ShowGlobalSetting"].ToString())) GlobalVariable.ShowGlobalSettings = true; else GlobalVariable.ShowGlobalSettings = false;
                    
                    // Synchronize the ReportID
                    if ((drv["ReportID"] != null) && (drv["ReportID"].ToString().Length > 0))
                        GlobalVariable.ReportFilesDataTable.DefaultView.RowFilter = "ReportID='" + drv["ReportID"].ToString().Trim() + "'";

                    // Before this hand-off, the ReportFilesDataTable view is narrowed to the
                    // trimmed ReportID, e.g. " INV1 " gives the filter ReportID='INV1'. With an
                    // empty ReportID, the previous filter stays.
                    PrintPreviewButtonClick(comboBoxPrintObject, reportCatalogID);
                    
                    //Determine whether need to save the changes
                    bool saveChanges = false;
                    // The save decision is taken before the mark is written, because writing it
                    // changes the row state checked here. It becomes true only when the mark grid
                    // exists and either the dataset has no changes or that grid's row is
                    // Unchanged.
                    if (m_DataSet != null)
                    {
                        if (c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString()) >= 0)
                            if (!m_DataSet.HasChanges() || c1TrueGridExtender.ecGetRowState(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())]) == "Unchanged")
                                saveChanges = true;
                    }

                    // Marked the record as being Printed=True (or OK)
                    if (drv["PrintingMarkTableName"] != null && drv["PrintingMarkTableName"].ToString().Trim().Length > 0 &&
                        c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString()) >= 0)
                    {
                        // The mark is written only if the named column exists in that grid.
                        // String, Boolean and date types are handled, and a column of any other
                        // type is left as it is.
                        if (c1TrueGridExtender.ecGetColumnIndex(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())],
                                                        drv["PrintingMarkColumnName"].ToString()) >= 0)
                        {
                            if (c1TrueGridExtender.ecGetColumnDataType(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())], 
                                drv["PrintingMarkColumnName"].ToString()) == "String")
                            {
                                // A string mark is written unless the cell already holds "P". For
                                // example, "" or "X" is replaced by PrintingMarkColumnValue, while
                                // "P" is kept. UpdateData then commits the cell edit to the grid's
                                // data source.
                                if (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()] == null ||
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()].Value.ToString().Length == 0 ||
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()].Value.ToString() != "P")
                                {
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()].Value = drv["PrintingMarkColumnValue"].ToString();
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].UpdateData();
                                }
                            }
                            else if (c1TrueGridExtender.ecGetColumnDataType(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())],
                                    drv["PrintingMarkColumnName"].ToString()) == "Boolean")
                            { 
                                // A boolean mark is set to 1 only when the current value does not
                                // already convert to true.
                                if (!ecExtender.ecToBool(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()].Value.ToString()))
                                {
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()].Value = 1;
                                    c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].UpdateData();
                                }
                            }
                            else if (ecExtender.ecIsDataTypeDateType(c1TrueGridExtender.ecGetColumnDataType(c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())],
                                                drv["PrintingMarkColumnName"].ToString())))
                            { 
                                // A date mark gets today's date with the time removed, formatted
                                // as a short date string in the current culture.
                                C1.Win.C1TrueDBGrid.C1DataColumn dtColumn = c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].Columns[drv["PrintingMarkColumnName"].ToString()];
                                DateTime date = DateTime.Now;
                                date = date.Date;
                                dtColumn.Value = date.ToShortDateString();
                                c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, drv["PrintingMarkTableName"].ToString())].UpdateData();
                            }
                        }
                    
                        // Call SAVE Silently
                        if (saveChanges && m_DataSet.HasChanges())
                        {
                            // The caller's m_SaveSilently value is kept and restored in finally,
                            // so the flag is reset even when Save throws. Errors from Save are
                            // swallowed, so the preview that already ran is not reported as
                            // failed.
                            bool saveSilently = m_SaveSilently;
                            m_SaveSilently = true;
                            try
                            {
                                Save();
                            }
                            catch { } // just ignore any error raised here
                            finally
                            {
                                m_SaveSilently = saveSilently;
                            }
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show("No currently selected item in the Print Preview ComboBox. Please refresh and re-select the item.", "Print Preview",
                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                comboBoxPrintObject.SelectedText = comboBoxPrintObject.SelectedText;
            }
        }

        /// <summary>
        /// Previews a given catalog-shaped row with the same pagination, instructions,
        /// global-setting and ReportID steps as the parameterless overload. It skips the
        /// save-first, constraint and printing-mark steps. The ReportID filter is set even when
        /// ReportID is empty. Any exception is shown in a message box, and finally resets the
        /// cursor, including after an early return.
        /// </summary>
        public void PrintPreview(DataRowView drv)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string reportCatalogID = drv["ReportCatalogID"].ToString().Trim();
                string instructions = drv["Instructions"].ToString();
                string paginationInputPanelGuid = drv["PaginationInputPanelGuid"].ToString();
                string paginationSchema = drv["PaginationSchema"].ToString();
                string paginationKey = reportCatalogID + "-" + paginationInputPanelGuid;

                if ((paginationInputPanelGuid.Length > 0) || (paginationSchema.Length > 0))
                {
                    PaginationViewer paginationViewer = PaginationViewer.Instance();
                    if (paginationViewer.PaginationKey != paginationKey)
                    {
                        paginationViewer.Setup(paginationInputPanelGuid, paginationSchema, instructions, paginationKey);
                    }
                    paginationViewer.ShowDialog();
                    if (!paginationViewer.ContinueProcessing) return;
                }
                else
                    // Ask for user's confirmation
                    if (instructions.Length > 0)
                    {
                        if (MessageBox.Show(instructions, "Instructions", MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                            MessageBoxTopMost) == DialogResult.Cancel)
                            return;
                    }

                if (ecExtender.ecToBool(drv["ShowGlobalSetting"].ToString())) GlobalVariable.ShowGlobalSettings = true; else GlobalVariable.ShowGlobalSettings = false;

                // Synchronize the ReportID
                GlobalVariable.ReportFilesDataTable.DefaultView.RowFilter = "ReportID='" + drv["ReportID"].ToString().Trim() + "'";

                PrintPreviewButtonClick(comboBoxPrintObject, reportCatalogID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Print Preview", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                    MessageBoxTopMost);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A null or empty ID does nothing. Every combo item whose trimmed ReportCatalogID equals
        /// the ID is selected and previewed in turn, since the loop does not stop at the first
        /// match. When no item matches, the active grid's current underlying row is passed to the
        /// row overload. That row must therefore carry the catalog columns the overload reads. If
        /// there is no active grid, nothing happens.
        /// </summary>
        public void PrintPreview(string reportCatalogID)
        {
            if (reportCatalogID != null && reportCatalogID.Length > 0)
            {
                bool blnFound = false; 
                foreach (DataRowView drv in comboBoxPrintObject.Items)
                {
                    if (drv["ReportCatalogID"].ToString().Trim() == reportCatalogID)
                    {
                        comboBoxPrintObject.SelectedItem = drv;
                        blnFound = true;
                        PrintPreview();
                    }
                }
                if (!blnFound)
                {
                    int index = c1TrueGridExtender.ecGetIndex(c1Arr, currentActiveGridName);
                    if (index >= 0)
                    {
                        DataRowView underlyingDataRow = c1TrueGridExtender.ecGetUderlyingDataRow<DataRowView>(c1Arr[index], c1Arr[index].Row);
                        PrintPreview(underlyingDataRow);
                    }
                }
            }
        }

        public void SetReportDocument(string ReportDocument)
        {
            return;
        }
        
        // All the T10 specific controls action performed here
        private void buttonReportSchema_Click(object sender, EventArgs e)
        {
            // Opens a schema report viewer as a child of the same MDI parent as this form.
            SchemaReportViewer schemaReportViewer = new SchemaReportViewer();
            schemaReportViewer.MdiParent = MdiParent;
            schemaReportViewer.Activate();
            schemaReportViewer.Show();
        }

        /// <summary>
        /// Discards pending edits while keeping each grid's position. Bookmarks are saved first.
        /// Changes are rejected only for tables that have a control of the same name and whose
        /// control tag lacks AcceptChangesAtOnce, so any other table keeps its edits. Rebinding and
        /// restoring bookmarks happen in finally, so the grids are rebound even after an error.
        /// </summary>
        private void CancelUpdates()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Constraints are off while tables are rejected one by one, so a parent and child
            // restored in table order do not violate a relation partway through the loop. The
            // original setting is put back in finally.
            bool enforceConstraints = m_DataSet.EnforceConstraints;
            m_DataSet.EnforceConstraints = false;
            try
            {
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].ecSaveBookMarkAndRowPosition();

                if (c1TrueGridExtender.ecGetIndex(c1Arr, currentActiveGridName) >= 0) ((Control)c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, currentActiveGridName)]).Update();

                // First reject all the changes
                for (int i = 0; i < m_DataSet.Tables.Count; i++)
                {
                    Control tableControl = ecFunction.FindControlRecursively(this, m_DataSet.Tables[i].TableName);
                    if (tableControl != null)
                    {
                        if (!ecExtender.ecHasControlTagHashTableContains(tableControl, "AcceptChangesAtOnce"))
                        {
                            m_DataSet.Tables[i].RejectChanges();
                            // Rejected rows also lose any row error text, so no error marks stay
                            // on rows that now hold their original values.
                            foreach (DataRow dr in m_DataSet.Tables[i].GetErrors()) dr.ClearErrors();
                        }
                    }
                }
            }
            catch
            {
                // Ignore any error due to potential re-entrant (The driving forces is the ecAddHeader + UpdateData())
            }
            finally
            {
                m_DataSet.EnforceConstraints = enforceConstraints;
                // The grids are rebound before their bookmarks are restored, so the saved
                // positions are applied to the newly bound data.
                SetDataBinding();
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].ecRestoreBookMarkAndRowPosition();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the RDLC viewer that the caller should fill. Full-screen takes precedence over
        /// in-panel, and the main tab control is the fallback. In full-screen mode the viewer
        /// created above is replaced by the singleton's own viewer, and t10ReportViewer1 is set for
        /// ShowReport to use later.
        /// </summary>
        public Microsoft.Reporting.WinForms.ReportViewer GetReportViewerForRdlc(string reportCaption)
        {
            Microsoft.Reporting.WinForms.ReportViewer rptViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            if (checkBoxFullScreenPreview.Checked)
            {
                t10ReportViewer1 = T10ReportViewer.Instance();
                rptViewer = t10ReportViewer1.RdlcReportViewer;
                t10ReportViewer1.TabControlViewer.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, rptViewer);
            }
            else
            {
                if (checkBoxPrintPreviewInPanel.Checked)
                {
                    tabControlHyperlink.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, rptViewer);
                    splitContainer1.Panel2Collapsed = false;
                    // The side panel is given at least half the width. For example, with width
                    // 1000 the limit is 500, so a distance of 700 becomes 500 and a distance of
                    // 300 stays.
                    if (splitContainer1.SplitterDistance > ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>()) splitContainer1.SplitterDistance = ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>();
                }
                else
                    tabControlMain.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, rptViewer);
            }
            return rptViewer;
        }

        /// <summary>
        /// Acts only in full-screen mode, and it relies on t10ReportViewer1 having been set by
        /// GetReportViewerForRdlc. In the other modes the viewer already sits in a tab page and is
        /// shown there.
        /// </summary>
        public void ShowReport(Microsoft.Reporting.WinForms.ReportViewer rdlcReportViewer)
        {
            if (checkBoxFullScreenPreview.Checked)
            {
                t10ReportViewer1.RdlcReportViewer = rdlcReportViewer;
                t10ReportViewer1.ShowReport();
            }
        }

        /// <summary>
        /// Binds the Crystal report document to a viewer placed by the same checkbox precedence as
        /// GetReportViewerForRdlc. Unlike the RDLC path, full-screen mode shows the report
        /// immediately, and the in-panel mode also widens the side panel to at least half.
        /// </summary>
        public CrystalDecisions.Windows.Forms.CrystalReportViewer ShowReportViewerForCrystalReports(CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument, string reportCaption)
        {
            CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;

            if (checkBoxFullScreenPreview.Checked)
            {
                t10ReportViewer1 = T10ReportViewer.Instance();
                reportViewer = t10ReportViewer1.CrReportViewer;
                
                reportViewer.ReportSource = reportDocument;
                t10ReportViewer1.TabControlViewer.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, reportViewer);
                
                // Show even when user click cancel when choosing the printer
                t10ReportViewer1.ShowReport();

                // Set the focus back to this form so that user still can use Ctrl-Q for printing
                this.Focus();
            }
            else
            {
                if (checkBoxPrintPreviewInPanel.Checked)
                {
                    reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
                    tabControlHyperlink.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, reportViewer);
                    reportViewer.ReportSource = reportDocument;
                    splitContainer1.Panel2Collapsed = false;
                    if (splitContainer1.SplitterDistance > ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>()) splitContainer1.SplitterDistance = ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>();
                }
                else
                {
                    reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
                    tabControlMain.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", reportCaption, reportViewer);
                    reportViewer.ReportSource = reportDocument;
                }
            }
            return reportViewer;
        }

        private void RecordViewer_ControlRemoved(object sender, ControlEventArgs e)
        {
            // When the removed control is the hyperlink tab control, the selected page is dropped
            // if it has no children left.
            if (e.Control.Name == "tabControlHyperlink")
                if (tabControlHyperlink.SelectedTab.Controls.Count == 0) tabControlHyperlink.TabPages.RemoveAt(tabControlHyperlink.SelectedIndex);
        }

        private void tabControlHyperlink_ControlRemoved(object sender, ControlEventArgs e)
        {
            // When the selected hyperlink page is left empty, the page is removed. Once no pages
            // remain, the tab control is hidden.
            if (tabControlHyperlink.SelectedTab.Controls.Count == 0)
            {
                tabControlHyperlink.TabPages.RemoveAt(tabControlHyperlink.SelectedIndex);
                if (tabControlHyperlink.TabPages.Count == 0) tabControlHyperlink.Visible = false;
            }
        }

        /// <summary>
        /// Builds c1Arr when it is null or empty by collecting every C1TrueDBGrid under panel1. For
        /// each number j from 1 to 99, the first grid whose name yields j is appended. For example,
        /// grids named c1TrueDBGrid2 and c1TrueDBGrid1 give [grid1, grid2]. A grid whose number
        /// repeats or falls outside 1–99 is never placed, and in that case the loop runs through
        /// all 99 numbers.
        /// </summary>
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid[] GetC1TrueDBGridArray()
        {
            if (c1Arr == null || c1Arr.Length == 0)
            {
                List<C1.Win.C1TrueDBGrid.C1TrueDBGrid> c1TrueDBGridCollection = ecFunction.GetAllControls<C1.Win.C1TrueDBGrid.C1TrueDBGrid>(panel1.Controls);
                if (c1TrueDBGridCollection != null && c1TrueDBGridCollection.Count > 0)
                {
                    int n = 0;
                    int m = 0;
                    c1Arr = new C1.Win.C1TrueDBGrid.C1TrueDBGrid[0];
                    for (int j = 1; j < 100; j++)
                    {
                        for (int i = 0; i < c1TrueDBGridCollection.Count; i++)
                            if (c1TrueDBGridCollection[i].Name.ecGetNumberFromStr(true, true) == j)
                            {
                                c1Arr = c1Arr.ecAppendNewTrueGrid(new[] { c1TrueDBGridCollection[i] });
                                n++;
                                m++;
                                break;
                            }
                        if (m == c1TrueDBGridCollection.Count())
                        {
                            // Ensure all the grids are loaded sequentially
                            break;
                        }
                    }
                }
            }
            return c1Arr;
        }

        public C1.Win.C1FlexGrid.C1FlexGrid GetC1FlexGrid(string gridName)
        {
            // ecGetIndex is treated elsewhere as not-found when it returns a negative value.
            // Indexing the array with such a value throws, so the name must be present.
            return c1FlexGridArr[c1FlexGridExtender.ecGetIndex(c1FlexGridArr, gridName)];
        }

        /// <summary>
        /// Uses the same name-number ordering as GetC1TrueDBGridArray, but the array is pre-sized
        /// to the grid count. A grid that is not placed leaves a null slot at the end, e.g. numbers
        /// 1, 3, 3 give [g1, g3, null]. The array is rebuilt only when it is null, not when it is
        /// empty.
        /// </summary>
        public C1.Win.C1FlexGrid.C1FlexGrid[] GetC1FlexGridArray()
        {
            if (c1FlexGridArr == null)
            {
                List<C1.Win.C1FlexGrid.C1FlexGrid> c1FlexGridCollection = ecFunction.GetAllControls<C1.Win.C1FlexGrid.C1FlexGrid>(panel1.Controls);
                if (c1FlexGridCollection != null && c1FlexGridCollection.Count > 0)
                {
                    int n = 0;
                    int m = 0;
                    c1FlexGridArr = new C1.Win.C1FlexGrid.C1FlexGrid[c1FlexGridCollection.Count];
                    for (int j = 1; j < 100; j++)
                    {
                        for (int i = 0; i < c1FlexGridCollection.Count; i++)
                            if (c1FlexGridCollection[i].Name.ecGetNumberFromStr(true, true) == j)
                            {
                                c1FlexGridArr[n] = c1FlexGridCollection[i];
                                n++;
                                m++;
                                break;
                            }
                        if (m == c1FlexGridCollection.Count())
                        {
                            // Ensure all the grids are loaded sequentially
                            break;
                        }
                    }
                }
            }
            return c1FlexGridArr;
        }

        public C1.Win.C1TrueDBGrid.C1TrueDBGrid GetC1TrueDBGrid(string gridName)
        {
            // Like GetC1FlexGrid, this needs a name that is present in c1Arr.
            return	c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, gridName)];
        }

        /// <summary>
        /// Counts panels named c1InputPanel1, c1InputPanel2 and so on, up to 40, stopping at the
        /// first missing number, and then fetches them in that order. For example, panels 1, 2 and
        /// 4 give an array of two. With no panels the field stays null, so the search runs again on
        /// each call.
        /// </summary>
        public C1.Win.C1InputPanel.C1InputPanel[] GetC1InputPanelArray()
        {
            if (m_C1InputPanelArray == null)
            {
                int cnt = 0;
                for (int i = 0; i < 40; i++)
                    if (ecFunction.FindControlRecursively(this, "c1InputPanel" + (i + 1).ToString().Trim()) != null) cnt = cnt + 1;
                    else break;
                if (cnt > 0)
                {
                    m_C1InputPanelArray = new C1.Win.C1InputPanel.C1InputPanel[cnt];
                    for (int i = 0; i < m_C1InputPanelArray.Length; i++)
                        m_C1InputPanelArray[i] = (C1.Win.C1InputPanel.C1InputPanel)ecFunction.FindControlRecursively(this, "c1InputPanel" + (i + 1).ToString().Trim());
                }
            }
            return m_C1InputPanelArray;
        }

        public ComboBox ReportCatalogContainer
        {
            get
            {
                // The items of this combo are the report catalog rows that the PrintPreview
                // methods cast to DataRowView.
                return comboBoxPrintObject;
            }
        }
        public ComboBox DTSContainer
        {
            get
            {
                return comboBoxDTS;
            }
        }

        public ComboBox DBLinkContainer
        {
            get
            {
                return comboBoxDBLink;
            }
        }
        
        public ComboBox FavouriteContainer
        {
            get
            {
                return comboBoxFavourite;
            }
        }

       public ComboBox CommandLineContainer
        {
            get
            {
                return comboBoxCommandLine;
            }
        }
        
        public T GetControl<T>(string controlName)
        {
            // Convert.ChangeType returns a control only when T is its exact runtime type, because
            // controls are not IConvertible. A base type such as Control throws
            // InvalidCastException. A name that is not found yields null for a reference type T.
            return (T)Convert.ChangeType(ecFunction.FindControlRecursively(this, controlName), typeof(T));
        }

        /// <summary>
        /// Exact-name linear search over c1Arr. It returns -1 when the name is absent or c1Arr is
        /// null. The image methods index c1Arr with the result directly, so they need the active
        /// grid to be found.
        /// </summary>
        private int GetGridArrayIndex(string gridName)
        {
            if (c1Arr != null)
            {
                for (int i = 0; i < c1Arr.Length; i++)
                {
                    if (gridName == c1Arr[i].Name)
                        return i;
                }
            }
            return -1;
        }

        public Control GetActiveControl()
        {
            return this.ActiveControl;
        }

        public Control MainContainer
        {
            get
            {
                // Panel1 holds the record grids, and Panel2 is the side panel that the hyperlink,
                // image and in-panel report paths expand and collapse.
                return splitContainer1.Panel1;
            }
        }
        public Control HyperlinkContainer
        {
            get
            {
                return splitContainer1.Panel2;
            }
        }
        public void OnHyperlinkClosing()
        {
            // Check whether the Panel2 still hold any component
            if (splitContainer1.Panel2.Controls.Count == 0 || tabControlHyperlink.TabCount == 0) splitContainer1.Panel2Collapsed = true;
        }

        // Event definition
        public event GenericEventHandler HelpButtonClick;

        public void ShowHelpExplorer()
        {
            // Subscribers to HelpButtonClick take precedence: they receive Panel2, it is expanded,
            // and the built-in help file is not opened.
            if (HelpButtonClick != null)
            {
                // Invoke the Help Button Click event, which shows the screen's own help file
                HelpButtonClick(splitContainer1.Panel2, null);
                splitContainer1.Panel2Collapsed = false;
                return;
            }
            string helpFile = @"C:\TMP\C1Sample.chm";
            if (helpFile != null)
            {
                // The fixed help path goes through global-variable replacement. A helpIndex of 0
                // opens the glossary topic. Any other value opens the runtime-support topic once
                // and then resets helpIndex to 0, so the next call shows the glossary again.
                helpFile = helpFile.ecReplaceGlobalVariables();
                if (helpIndex == 0)
                    Help.ShowHelp(this, helpFile, HelpNavigator.Topic, "WordDocuments/glossaryofterms.htm");
                else
                {
                    helpIndex = 1;
                    Help.ShowHelp(this, helpFile, HelpNavigator.Topic, "WordDocuments/runtimesupport.htm");
                    helpIndex = 0;
                }
            }
        }

        public event HyperlinkButtonEventHandler HyperlinkButtonClick;

        // Invoking any object subscribing the HyperlinkButtonClick event
        public void ShowHyperlinkExplorer(string[] urls)
        {
            // Only urls[0] is displayed directly; the whole array is stored on the viewer's Urls
            // or passed to subscribers. In full-screen mode the singleton's HyperlinkViewer is
            // attached under the combo's current text and shown at once.
            if (urls == null || urls[0].ToString().Trim().Length == 0) return;
            if (checkBoxFullScreenPreview.Checked)
            {
                // The singleton reference is replaced when it was never set or its form has been
                // disposed, so a closed full-screen viewer is not reused.
                if (t10ReportViewer1 == null || t10ReportViewer1.IsDisposed)  t10ReportViewer1 = T10ReportViewer.Instance();
                
                HyperlinkViewer hyperlinkViewer = t10ReportViewer1.HyperlinkViewer;
                hyperlinkViewer.Urls = urls;
                
                t10ReportViewer1.TabControlViewer.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", comboBoxPrintObject.Text, hyperlinkViewer);
                hyperlinkViewer.ShowHyperlink(urls[0].ToString());

                hyperlinkViewer.WindowState = FormWindowState.Maximized;
                t10ReportViewer1.ShowReport();

                // Set the focus back to this form so that user still can use Ctrl-Q for printing
                this.Focus();
            }
            else
            {
                if (checkBoxHyperlinkInPanel.Checked)
                {
                    // Invoke the Hyperlink Button Click event
                    HyperlinkButtonClick(splitContainer1.Panel2, urls);
                    // ASMX Web Service cannot be viewed in HyperlinkViewer, therefore need to check whether this HyperLinkViewer can display the url given
                    if (ecFunction.IsUrlWebBrowserCompatible(urls[0]))
                    {
                        // In-panel mode raises HyperlinkButtonClick with Panel2 and all URLs. The
                        // panel is then opened, and widened to at least half, only if the first
                        // URL can be shown by a web browser control; otherwise it stays collapsed.
                        splitContainer1.Panel2Collapsed = false;
                        if (splitContainer1.SplitterDistance > ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>()) splitContainer1.SplitterDistance = ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>();
                    }
                    else
                        splitContainer1.Panel2Collapsed = true;

                }
                else
                {
                    // As in full-screen mode, a disposed instance is replaced here.
                    if (t10ReportViewer1 == null || t10ReportViewer1.IsDisposed) t10ReportViewer1 = T10ReportViewer.Instance();

                    HyperlinkViewer hyperlinkViewer = t10ReportViewer1.HyperlinkViewer;
                    hyperlinkViewer.Urls = urls;

                    // Neither full-screen nor in-panel mode is chosen here, so the singleton's
                    // hyperlink viewer is placed as a page of the main tab control instead.
                    tabControlMain.ecAttachReportViewer("PrintPreview", "PrintPreviewCollection", comboBoxPrintObject.Text, hyperlinkViewer);
                    hyperlinkViewer.WindowState = FormWindowState.Maximized;
                    hyperlinkViewer.ShowHyperlink(urls[0].ToString());
                }
            }
        }

        public void ShowImageExplorer(string[] PhotoIDs, bool photoInGrid)
        {
            // Synchronize the corresponding menu

            bool blnPicture = checkBoxPictureInGrid.Checked;
            // A true photoInGrid forces grid display for this one call, and the checkbox's
            // previous state is put back afterwards. A false value leaves the current checkbox
            // state in charge.
            if (photoInGrid) checkBoxPictureInGrid.Checked = true;
            ShowImageExplorer(PhotoIDs);
            checkBoxPictureInGrid.Checked = blnPicture;
        }

        // Invoking any object subscribing the PictureButtonClick event
        public void ShowImageExplorer(string[] photoIDs)
        {
            // Nothing is raised when no image rows were found. In grid mode, PictureButtonClick
            // receives the active grid as sender. Otherwise it receives Panel2, which is then
            // expanded and widened to at least half.
            DataTable dt = RetrieveImages(photoIDs);
            if (dt.Rows.Count > 0)
            {
                if (checkBoxPictureInGrid.Checked)
                {
                    // Invoke the Picture Button Click event
                    PictureButtonClick(c1Arr[GetGridArrayIndex(currentActiveGridName)], photoIDs, dt);
                }
                else
                {
                    PictureButtonClick(splitContainer1.Panel2, photoIDs, dt);
                    splitContainer1.Panel2Collapsed = false;
                    if (splitContainer1.SplitterDistance > ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>()) splitContainer1.SplitterDistance = ((splitContainer1.Width * 0.5).ToString()).ecToNumber<int>();
                }
            }
        }
        /// <summary>
        /// Gathers images for the given IDs from up to three sources in order: the active grid's
        /// file-stream column, the mf_Photo table, and files on disk named by the IDs. Each later
        /// source is tried only while fewer rows than IDs have been collected.
        /// </summary>
        private DataTable RetrieveImages(string[] photoIDs)
        {
            DataTable dtImage = new DataTable();
            // Get filestreamcolumnname to be used as conditional if blank then get PhotoPath instead
            // Check whether there is any records being selected

            int[] intSelectedRows = c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetSelectedRowIndeces();
            // The grid's current column is used as the source only when its column tag maps it to
            // a FileStreamColumnName. Any other column yields an empty name, which turns off the
            // grid source.
            string fileStreamColumnName = c1Arr[GetGridArrayIndex(currentActiveGridName)].FocusedSplit.DisplayColumns[c1Arr[GetGridArrayIndex(currentActiveGridName)].Col].Name;

            if (((Control)c1Arr[GetGridArrayIndex(currentActiveGridName)]).ecHasControlColumnTagHashTableContains(fileStreamColumnName, "FileStreamColumnName"))
                fileStreamColumnName = c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetHashTableObjectValueFromColumnTag<string>(fileStreamColumnName, "FileStreamColumnName");
            else
                fileStreamColumnName = string.Empty;

            if (photoIDs != null && photoIDs.Length > 0)
            {
                //This is to protect the grid that the photoFile column resides

                if ((fileStreamColumnName.Length > 0) && (c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetUderlyingDataRow<DataRow>()[fileStreamColumnName] != null && c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetUderlyingDataRow<DataRow>()[fileStreamColumnName].ToString().Length > 0))
                {
                    // These column names match those of the mf_Photo query, so the later Merge
                    // lines up with PhotoID, Photo and PhotoDesc.
                    dtImage.ecAddDataColumn("PhotoID,Photo,PhotoDesc", "String,Byte[],String");
                    for (int i = 0; i < photoIDs.Length; i++)
                    {
                        // Using the latest filstreamcolumn data from the datagrid
                        DataRow drNew = dtImage.NewRow();
                        drNew["PhotoID"] = photoIDs[i].ToString();
                        // With a single ID, the grid's current row is used. With several IDs, ID i
                        // is paired with selected row i, so the IDs must follow the selection's
                        // order and count. Rows whose photo is empty are not added.
                        if (photoIDs.Length == 1) //Only one record is selected
                            drNew["Photo"] = c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetUderlyingDataRow<DataRow>()[fileStreamColumnName];
                        else
                            drNew["Photo"] = c1Arr[GetGridArrayIndex(currentActiveGridName)].ecGetUderlyingDataRow<DataRow>(intSelectedRows[i])[fileStreamColumnName];
                        drNew["PhotoDesc"] = photoIDs[i].ToString();

                        if (drNew["Photo"].ToString().Length > 0) dtImage.Rows.Add(drNew);
                    }
                }
                // The query asks for all the IDs, not only those still missing. PhotoDesc is built
                // as the trimmed ID, a dash, then the trimmed description, e.g. "P1-Front".
                // Merging adds the query's extra PhotoPath column to dtImage.
                if (dtImage.Rows.Count < photoIDs.Length)
                {
                    string query = "SELECT Photo, PhotoID, PhotoDesc=rtrim(PhotoID) + '-' + rtrim(PhotoDesc), PhotoPath FROM " +
                        "mf_Photo WHERE " + ecFunction.GenerateSQLWhereInClause("PhotoID".ecToStringArray(',', true, true), "string".ecToStringArray(',', true, true), photoIDs);
                    DataTable dtImageFiles = DataSetFactory.ExecuteQueryWithImageField<DataTable>("Table1", query, "", "Photo", "PhotoPath");

                    if (dtImageFiles.Rows.Count > 0) dtImage.Merge(dtImageFiles);
                    // Possible image retrieved is in the filename, go direct to retrieve the photo
                    if (dtImage.Rows.Count < photoIDs.Length)
                    {
                        foreach (var photoID in photoIDs)
                        {
                            // Each ID is also tried as a file path after global-variable
                            // replacement and removal of single quotes, e.g. 'a.jpg' becomes
                            // a.jpg. Every ID is tried, not only the missing ones. Existing files
                            // are read into bytes and added to dtImageFiles before it is merged
                            // again.
                            string sFilename = photoID.ecReplaceGlobalVariables().Replace("'","");
                            if (sFilename != null && File.Exists(sFilename))
                            {
                                DataRow drNew = dtImageFiles.NewRow();
                                drNew["PhotoID"] = sFilename;
                                drNew["Photo"] = sFilename.ecToByte();
                                drNew["PhotoDesc"] = sFilename;
                                dtImageFiles.Rows.Add(drNew);
                            }
                        }
                        dtImage.Merge(dtImageFiles);
                    }
                }
            }

            // The shortfall is reported only at the high alert level. For example, with 3 IDs and
            // 2 rows the message reads "only 2 out of 3".
            if (dtImage.Rows.Count < photoIDs.Length && GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                MessageBox.Show("Not all images are retrieved, only " + dtImage.Rows.Count.ToString().Trim() + " out of " + photoIDs.Length.ToString().Trim() + " were loaded.", "Retrieve Images", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            return dtImage;
        }

        private void comboBoxDTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every key press as handled blocks typed text, so the DTS combo can only be
            // changed by choosing an item.
            e.Handled = true;
        }

        private void comboBoxPrintObject_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same key blocking keeps the print combo's text equal to a catalog item, which
            // PrintPreview relies on through SelectedItem.
            e.Handled = true;
        }

        public event GenericEventHandler HyperlinkClosed;

        private void linkLabelMinimize_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Sets a fixed splitter distance in pixels. The maximize and minimize buttons below
            // use 0 and 15000 in the same way.
            this.splitContainer1.SplitterDistance = 2500;
        }

        /// <summary>
        /// HyperlinkClosed subscribers receive Panel2 before anything is removed. Then every tab
        /// page is disposed and cleared, and the side panel collapses.
        /// </summary>
        private void buttonCloseAllHyperlink_Click(object sender, EventArgs e)
        {
            // Reset all the GridDataset
            HyperlinkClosed(splitContainer1.Panel2, null);
            foreach (TabPage tab in tabControlHyperlink.Controls) tab.Dispose();
            tabControlHyperlink.TabPages.Clear();
            splitContainer1.Panel2Collapsed = true;
            GC.Collect();
        }

        private void buttonMaximizeHyperlink_Click(object sender, EventArgs e)
        {
            this.splitContainer1.SplitterDistance = 0;
        }

        private void buttonMinimizeHyperlink_Click(object sender, EventArgs e)
        {
            this.splitContainer1.SplitterDistance = 15000;
        }

        private void checkBoxModifiedRecords_CheckStateChanged(object sender, EventArgs e)
        {
            // Checked shows only added and modified rows of the first table. Unchecked shows all
            // current rows. Deleted rows are left out in both cases.
            if (checkBoxModifiedRecords.CheckState == CheckState.Checked)
                m_DataSet.Tables[0].DefaultView.RowStateFilter = DataViewRowState.Added | DataViewRowState.ModifiedCurrent;
            else
                m_DataSet.Tables[0].DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
        }

        private void checkBoxPanelCollapsed_CheckedChanged(object sender, EventArgs e)
        {
            TogglePanelOrientation();
        }
    }
 }
