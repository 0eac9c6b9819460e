// コードの説明：レコードビューワー処理
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.Chart;
using C1.Win.C1TrueDBGrid;
using Microsoft.SqlServer.Management.Smo;
using C1.Win.C1Themes;
using System.Linq;

namespace GarreNia
{
	public partial class RecordViewer : System.Windows.Forms.Form, IRecordViewer, IReportViewer, IMDIParentButton
	{
        //ボタンを押す時の処理
        private void LockCurrentGridColumn()
		{
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);

            if (ctrl == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                {
                    int currentGridIndex = c1TrueGridExtender.ecGetIndex(c1Arr, currentActiveGridName);
                    string columnName;
                    // The column is found by display index (the grid's Col) and then reduced to
                    // its DataField name, and every later lookup and lock call uses that name.
                    // Locking therefore follows the bound field, not the visible position.
                    columnName = c1Arr[currentGridIndex].FocusedSplit.DisplayColumns[c1Arr[currentGridIndex].Col].DataColumn.DataField;

                    //Optional Locking/unlocking can be set on the GridColumn, 1. If ConstraintOverrule set true then column will be locked/unlocked
                    if (GlobalVariable.ConstraintOverruled)
                    {
                        // With the global override on, the column flips state with no further
                        // check: an unlocked column becomes locked and a locked one becomes
                        // unlocked.
                        if (!c1Arr[currentGridIndex].FocusedSplit.DisplayColumns[columnName].Locked)
                        {
                            c1TrueGridExtender.ecLockColumn(c1Arr[currentGridIndex], columnName);
                        }
                        else
                        {
                            c1TrueGridExtender.ecUnlockColumn(c1Arr[currentGridIndex], columnName);
                        }
                    }
                    else
                    {//2. If ConstraintOverrule false then display form to show password requirement
                        //first instance of the hastable have no data
                        //so in order for HashTableContains property to work, there must exist a value
                        if (!c1Arr[currentGridIndex].FocusedSplit.DisplayColumns[columnName].Locked)
                            if (!ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[currentGridIndex], columnName, "CanUnlock"))
                                c1TrueGridExtender.ecSetHashTableValueToControlColumnTag(c1Arr[currentGridIndex], columnName, "CanUnlock", true);

                        // The step above seeds CanUnlock = true only on unlocked columns that lack
                        // the key. For example, an unlocked column without a tag gets CanUnlock =
                        // true and is then locked here, and a later press unlocks it again through
                        // the same branch. A column whose CanUnlock is false stays as it is and
                        // falls through to the override form.
                        if (c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<bool>(c1Arr[currentGridIndex], columnName, "CanUnlock"))
                        {
                            if (!c1Arr[currentGridIndex].FocusedSplit.DisplayColumns[columnName].Locked)
                            {
                                c1TrueGridExtender.ecLockColumn(c1Arr[currentGridIndex], columnName);
                            }
                            else
                            {
                                c1TrueGridExtender.ecUnlockColumn(c1Arr[currentGridIndex], columnName);
                            }
                        }
                        else
                        {
                            // The override form is a shared instance and is shown modelessly with
                            // Show, so this method returns at once and the column is left
                            // unchanged. It gets the whole grid array and the current grid name so
                            // it knows which grid the request is about.
                            ConstraintOverruled frmConstraintOverrule = ConstraintOverruled.Instance();
                            frmConstraintOverrule.GridArray = c1Arr;
                            frmConstraintOverrule.SetCurrentGridName = currentActiveGridName;
                            frmConstraintOverrule.Show();
                        }
                    }
                }
            }
		}
		/// <summary>
		/// The global DBLinkKey is set to this viewer's key before the menu opens. It is then saved
		/// and written back after OpenDBLink, so the global ends up holding this viewer's key even
		/// if opening the link changes it. Nothing opens when the CommandLineMenu setting is null.
		/// </summary>
		private void buttonOpenCommandLine_Click(object sender, System.EventArgs e)
		{
            GlobalVariable.DBLinkKey = this.m_DBLinkKey; //Get the DBLINKKEY value from the current RecordViewer
            if (GarreNia.Properties.Settings.Default.CommandLineMenu != null)
            {
                string savedDBLinkKey = GlobalVariable.DBLinkKey;
                ecFunction.OpenDBLink(this, GarreNia.Properties.Settings.Default.CommandLineMenu, true, false);
                GlobalVariable.DBLinkKey = savedDBLinkKey;
            }
		}
		/// <summary>
		/// Uses the same key handling as the command-line button: the global is pointed at this
		/// viewer's key first, and OpenFavMenuBookmarking then saves it and restores it around the
		/// link call.
		/// </summary>
		private void buttonFavMenu_Click(object sender, System.EventArgs e)
		{
            GlobalVariable.DBLinkKey = this.m_DBLinkKey; //Get the DBLINKKEY value from the current RecordViewer
            OpenFavMenuBookmarking();
		}
        private void OpenFavMenuBookmarking()
        {

            // When the FavouriteMenu setting is null the method does nothing, and the global
            // DBLinkKey keeps the value the caller assigned.
            if (GarreNia.Properties.Settings.Default.FavouriteMenu != null) {
                string savedDBLinkKey = GlobalVariable.DBLinkKey;
                ecFunction.OpenDBLink(this, GarreNia.Properties.Settings.Default.FavouriteMenu, true, false);
                GlobalVariable.DBLinkKey = savedDBLinkKey;
            }

        }

        /// <summary>
        /// Unlike the command-line and favourites buttons, this handler does not first copy
        /// m_DBLinkKey into the global. It only saves whatever the global held and restores that
        /// value after the DBLink menu opens.
        /// </summary>
        private void buttonOpenDBLink_Click(object sender, System.EventArgs e)
		{
            string savedDBLinkKey = GlobalVariable.DBLinkKey;
            ecFunction.OpenDBLink(this, GarreNia.Properties.Settings.Default.DBLinkMenu, true, false);
            GlobalVariable.DBLinkKey = savedDBLinkKey;

		}
        /// <summary>
        /// Both this handler and buttonLocalSave_Click_1 call the same Save, so either button
        /// wiring leads to the same result.
        /// </summary>
        private void buttonLocalSave_Click(object sender, System.EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Hides the top panel and shows the command-button panel instead. Setting Collapsible to
        /// false matters because ExpandSplitterPanel only shows or hides panels that are
        /// Collapsible, so later expand and collapse toggles leave the top panel hidden. Hiding it
        /// also raises c1SplitterPanel1_VisibleChanged, which can persist the hidden state.
        /// </summary>
        public void showCommandButton() {
            c1SplitterPanel3.Visible = true;
            c1SplitterPanel1.Visible = false;
            c1SplitterPanel1.Collapsible = false;
            groupBoxCommandButton.Visible = true;
        }

        private void c1SplitterPanel3_Click(object sender, EventArgs e)
        {

        }
        private void buttonLocalRefresh_Click(object sender, System.EventArgs e)
        {
            // The wait cursor is shown only for the length of the synchronous RefreshDatasource
            // call and is then set back to the default.
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            RefreshDatasource();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
		private void buttonLocalCancelUpdate_Click(object sender, System.EventArgs e)
		{
            CancelUpdate("Cell");
		}
		private void buttonLocalClose_Click(object sender, System.EventArgs e)
		{
            Close();
		}
		private void buttonLocalSave_Click_1(object sender, System.EventArgs e)
		{
             Save();
		}
		private void RecordViewer_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Sends one grid clipboard action, chosen by the exact string funcName, to the active
		/// C1TrueDBGrid. Any other string performs no action, but it still restores the row and
		/// bookmark and refocuses the grid.
		/// </summary>
		private void CopyPaste(string funcName)
		{
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
            int pasteRowCount = 0;
            if (ctrl == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid tgrid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                // The current row is captured before the clipboard call, because copy, paste and
                // cut can move the grid's position. It is put back at the end of the method.
                int tgridRow = tgrid.Row; //defensive

                if (funcName == "Copy")
                    c1TrueGridExtender.ecCopy(tgrid, false, false);
                else if (funcName == "CopyWithHeader")
                    c1TrueGridExtender.ecCopy(tgrid, true, false);
                else if (funcName == "Paste")
                {
                    // Pasting runs only when no cell editor is open. When one is open,
                    // pasteRowCount stays 0, so the formula step below takes the lighter per-row
                    // path.
                    if (!tgrid.EditActive)
                        c1TrueGridExtender.ecPaste(tgrid, out pasteRowCount);
                    else
                        MessageBox.Show("Please use Rigth-click Copy/Paste when grid's EditActive is true");

                    //after this function, the row that has been pasted might contain different values from the record source
                    if (c1TrueGridExtender.ecHasColumnCustomFormula(tgrid))//decide if must recompute the whole grid or just the current data row
                    {
                        // Chooses how to recompute formula columns from the number of pasted rows.
                        // For example, 250 rows exceed 100 and trigger one recomputation of the
                        // whole grid, while 20 rows are evaluated with
                        // ecColumnCustomExpressionEvaluatingAllRows on the "*" columns.
                        if (pasteRowCount > 100)
                        {
                            RecomputeCurrentGridFormula(false, false); //this is to prevent the lengthy process of preparing expression for this grid for every move in each row
                        }
                        else
                        {
                            c1TrueGridExtender.ecColumnCustomExpressionEvaluatingAllRows(tgrid, true, "*", false);
                        }
                    }

                    // If the active grid has a parent grid in c1Arr, that parent's running balance
                    // is recomputed, because the pasted child values can change it.
                    if (c1TrueGridExtender.ecGetParentGrid(c1Arr, currentActiveGridName) != null)
                        c1TrueGridExtender.ecRunningBalanceRecomputed(c1TrueGridExtender.ecGetParentGrid(c1Arr, currentActiveGridName), null);

                    // Row validation and the footer totals are refreshed after every paste
                    // attempt, including one refused because an editor was open.
                    c1TrueGridExtender.ecRowErrorValidating(tgrid, this, c1Arr);
                    c1TrueGridExtender.ecSumColumnValueToFooter(tgrid, null);
                }
                else if (funcName == "Cut")
                    c1TrueGridExtender.ecCut(tgrid);

                // Row and Bookmark are both set to the saved row index so that the grid returns to
                // where it was before the clipboard action. The grid is then refocused.
                tgrid.Row = tgridRow; //defensive
                tgrid.Bookmark = tgridRow; //defensive
                ctrl.Focus(); //defensive
            }
            
		}
		/// <summary>
		/// Applies the global GlobalVariable.DirectionAfterEnum setting to the active grid,
		/// resolved through its index in c1Arr. The funcName argument does not affect what is
		/// applied.
		/// </summary>
		private void DirectionAfterEnter(string funcName)
		{
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (ctrl == null || currentActiveGridName.Length == 0)
               MessageBox.Show("No currently selected grid.");
             else
            {
                if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                    c1TrueGridExtender.ecSetDirectionAfterEnter(c1Arr[c1TrueGridExtender.ecGetIndex(this.c1Arr,currentActiveGridName)], GlobalVariable.DirectionAfterEnum);
            }
		}
        /// <summary>
        /// Only brings the form back from minimized to normal. It does not activate the form or
        /// move focus.
        /// </summary>
        public void SetFocus()
        {
            if (this.WindowState == FormWindowState.Minimized)
                this.WindowState = FormWindowState.Normal;
        }

		/// <summary>
		/// Exports the active grid to a new temporary PDF file, then passes that file to
		/// ecExtender.ecViewFile with the grid's top-level control as the owner. The grid is looked
		/// up in c1Arr by name each time it is needed.
		/// </summary>
		private void Print()
		{
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (ctrl == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                {
                    string tFile = ecFunction.GetTempFileName("pdf");
                    c1Arr[c1TrueGridExtender.ecGetIndex(this.c1Arr,currentActiveGridName)].ExportToPDF(tFile);
                   ecExtender.ecViewFile(tFile, c1Arr[c1TrueGridExtender.ecGetIndex(this.c1Arr, currentActiveGridName)].TopLevelControl, "Unknown", null);
                }
            }
		}
        /// <summary>
        /// Opens the shared password-override form for this viewer's grids. If c1Arr is null or
        /// empty, nothing is shown.
        /// </summary>
        private void ShowConstraintOveride()
        {
            //Load Requred Password Constraint Form
            if (c1Arr != null && c1Arr.Length > 0)
            {
                ConstraintOverruled frmConstraintOverrule = ConstraintOverruled.Instance();
                frmConstraintOverrule.GridArray = c1Arr;

                // When no grid has been active yet, the form is pointed at the first grid in
                // c1Arr, so it always receives a valid grid name.
                if (currentActiveGridName == null || currentActiveGridName.Length == 0)
                    frmConstraintOverrule.SetCurrentGridName = c1Arr[0].Name; //just set to the first grid if previous active grid unknown
                else
                    frmConstraintOverrule.SetCurrentGridName = currentActiveGridName;

                frmConstraintOverrule.Show();
            }
        }

        private void ShowUserGuide()
        {
            // Opens the help menu link with the third argument false, while the other menu buttons
            // in this class pass true.
            ecFunction.OpenDBLink(this, GarreNia.Properties.Settings.Default.HelpMenu, false, false);
        }

        private void AddNewRowToTheGrid()
        {
            // Adds a new row to the active grid. Focus is moved to the grid before ecAddNewRow is
            // called.
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (ctrl == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                
                ctrl.Focus();
                c1TrueGridExtender.ecAddNewRow(grid);
            }
        }

        //This method expands / collapses the split panels by code
        private void ExpandOrMinimizeSplitterPanel()
        {
            // Passes the current flag and then inverts it, so successive calls alternate. For
            // example, if expandAllPanels is false, only the panel that holds the active grid
            // stays visible; the next call passes true and shows every collapsible panel.
            ExpandSplitterPanel(expandAllPanels);

            expandAllPanels = !expandAllPanels; 
        }

        /// <summary>
        /// Walks every C1SplitterPanel under the form. Panels that are not Collapsible are never
        /// touched. With expandAll each collapsible panel is shown; otherwise only the panels that
        /// contain the active grid stay visible. Any exception is caught and discarded, so the
        /// caller gets no error.
        /// </summary>
        public void ExpandSplitterPanel(bool expandAll = false)
        {
            try
            {
                Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
                if (ctrl == null || currentActiveGridName.Length == 0)
                    MessageBox.Show("No currently selected grid.");
                else if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                {
                    C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                    IList panels;
                    panels = ecFunction.GetAllControls<C1.Win.C1SplitContainer.C1SplitterPanel>(this.Controls);

                    if (panels != null)
                    {
                        for (int i = 0; i < panels.Count; i++)
                        {
                            C1.Win.C1SplitContainer.C1SplitterPanel pan = (C1.Win.C1SplitContainer.C1SplitterPanel)panels[i];
                            
                            if (pan.Collapsible)
                            {
                                if (expandAll)
                                {
                                    pan.Visible = true;
                                }
                                else
                                    //only run on grid
                                    if (ecFunction.FindControlRecursively(pan, currentActiveGridName)!=null)
                                        pan.Visible = true; //we need to show this pannel if the grid's on it
                                    else
                                        pan.Visible = false;
                            }
                        }

                        //set the grid row to last row and restore previous row and bookmark position
                        //this is to recompute every hidden col after each indicator change properties
                        if (expandAll)
                        {
                            // Row and Bookmark are read before MoveLast so that the user's
                            // position can be restored right after the grid has been moved through
                            // to its last row.
                            int curRow = grid.Row;
                            int curBm = grid.Bookmark;
                            grid.MoveLast();
                            grid.Row = curRow;
                            grid.Bookmark = curBm;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            
        }

        private void button1_Click_3(object sender, EventArgs e)
        {

        }
        private void label2_Click(object sender, EventArgs e)
        {

        }
        //To set as Default the selected Datasource Transfer Specification
        private void SetDTSDefaultValue()
        {
            // Only a Yes answer saves. No and Cancel both leave the default unchanged. The
            // parameter names and arrValues are matched by position: UserID, then GroupID, then
            // DTSCatalogID.
            if(MessageBox.Show("Set this DTS as the default value: " + DTSContainer.SelectedText.Trim(), "Set AS Default Value", MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string[] arrValues = new string[3];
                    // The @UserID token is resolved through the global-variable replacement, so
                    // the stored default belongs to the current user together with this viewer's
                    // group.
                    arrValues[0] = ecExtender.ecReplaceGlobalVariables("@UserID");
                    arrValues[1] = m_GroupID;
                    arrValues[2] = DTSContainer.SelectedValue.ToString();
                    DataSetFactory.ExecuteStoredProcedure<string>("sp_UpdateEC_DTSDefault",
                        ecExtender.ecToStringArray("UserID, GroupID, DTSCatalogID"),
                        arrValues, null);

                    // The success message appears only if the stored procedure did not throw. Any
                    // exception is shown as its message instead, and the finally block resets the
                    // cursor in both cases.
                    MessageBox.Show("Curent DTS value was successfully set as the default value.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    
                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
              
            }
        }
        private void label2_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the label sets the default only when the DTS combo has a non-empty
            // selected value. This guard keeps SetDTSDefaultValue from calling ToString on a null
            // SelectedValue.
            if (DTSContainer.SelectedValue != null && DTSContainer.SelectedValue.ToString().Length > 0)
                SetDTSDefaultValue();
        }


        //To set as Default the selected Report Catalog
        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
            // Same guard as the DTS label: the report catalog default is offered only when a
            // non-empty value is selected.
            if (ReportCatalogContainer.SelectedValue != null && ReportCatalogContainer.SelectedValue.ToString().Length > 0)
                SetReportCatalogDefaultValue();
        }

        private void SetReportCatalogDefaultValue()
        {
            
            // Uses the same confirm, save and report pattern as the DTS default, but calls a
            // different stored procedure and sends ReportCatalogID as the third positional value.
            if (MessageBox.Show("Set this Report Catalog as the default value: " + ReportCatalogContainer.SelectedText.Trim(), "Set as Default Value?", MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string[] arrValues = new string[3];
                    arrValues[0] = ecExtender.ecReplaceGlobalVariables("@UserID");
                    arrValues[1] = m_GroupID;
                    arrValues[2] = ReportCatalogContainer.SelectedValue.ToString();
                    DataSetFactory.ExecuteStoredProcedure<string>("sp_UpdateEC_ReportCatalogDefault",
                        ecExtender.ecToStringArray("UserID, GroupID, ReportCatalogID"),
                        arrValues, null);

                    MessageBox.Show("Curent Report Catalog value was successfully set as the default value.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

            }
        }

        private void SetCommandLineIntefaceDefaultValue()
        {
            
            // Uses the same confirm, save and report pattern, storing the selected command-line
            // entry's value under the FilePath parameter for this user and group.
            if (MessageBox.Show("Set this file path as the default value: " + CommandLineContainer.SelectedText.Trim(), "Set as Default Value?", MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    string[] arrValues = new string[3];
                    arrValues[0] = ecExtender.ecReplaceGlobalVariables("@UserID");
                    arrValues[1] = m_GroupID;
                    arrValues[2] = CommandLineContainer.SelectedValue.ToString();
                    DataSetFactory.ExecuteStoredProcedure<string>("sp_UpdateEC_CommandLineInterfaceDefault",
                        ecExtender.ecToStringArray("UserID, GroupID, FilePath"),
                        arrValues, null);

                    MessageBox.Show("Curent Command Line Interface value was successfully set as the default value.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                finally
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

            }
        }
        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void label7_DoubleClick(object sender, EventArgs e)
        {
            // Offers the command-line default only when the combo's selected value is non-null and
            // non-empty.
            if (CommandLineContainer.SelectedValue != null && CommandLineContainer.SelectedValue.ToString().Length > 0)
                SetCommandLineIntefaceDefaultValue();
        }
        //-------------------------------
        //Auto generate chart report
        //-------------------------------
        public C1.Win.Chart.FlexChart[] GetC1FlexChartArray()
        {
            // The chart array is built on the first call and cached in c1FlexChartArr. If panel1
            // holds no FlexChart, the field stays null and the search runs again on the next call.
            if (c1FlexChartArr == null)
            {
                var charts = ecFunction.GetAllControls<C1.Win.Chart.FlexChart>(panel1.Controls);
                if (charts != null && charts.Count > 0)
                {
                    int idx = 0;
                    int totalCounter = 0;
                    c1FlexChartArr = new C1.Win.Chart.FlexChart[charts.Count];
                    // Orders the charts by the number that ecGetNumberFromStr returns for their
                    // names, checking the values 1 to 99. For example, charts whose names yield 2
                    // and 1 are stored as [the one with 1, the one with 2]. If two charts yield
                    // the same number, only the first is taken. A chart whose number falls outside
                    // 1 to 99 is never placed, which leaves null slots at the end of the array.
                    for (int i = 1; i < 100; i++)
                    {
                        for (int j = 0; j < charts.Count; j++)
                        {
                            if (ecExtender.ecGetNumberFromStr(charts[j].Name, true, true) == i)
                            {
                                c1FlexChartArr[idx] = charts[j];
                                idx++;
                                totalCounter++;
                                // The break stops the search at the first chart that matches this
                                // number. The check after the inner loop ends the outer loop as
                                // soon as every chart has been placed.
                                break;
                            }
                        }
                        //exit for loop - prevents unneccessary looping 
                        if (totalCounter == charts.Count()) { break; }
                    }

                }
            }

            return c1FlexChartArr;

        }

        public bool HasChartControl()
        {
            // Looks for either a FlexChart or a FlexPie in panel1 and runs the search fresh on
            // each call. GetC1FlexChartArray collects only FlexChart controls, so a panel that
            // holds only pies returns true here while that array stays null.
            var charts = ecFunction.GetAllControls<C1.Win.Chart.FlexChart>(panel1.Controls);
            if (charts != null && charts.Count > 0)
                return true;
            else {
                var charts2 = ecFunction.GetAllControls<C1.Win.Chart.FlexPie>(panel1.Controls);
                if (charts2 != null && charts2.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        public void ShowPrintMenuExplorer()
        {

            // The menu opens only when the print combo is bound. The shared viewer reloads its
            // data only when its GroupID differs from the active system group, so a second open
            // for the same group reuses the table it already has.
            if (comboBoxPrintObject.DataSource != null)
            {
                PrintMenuViewer frmPrintMenu = PrintMenuViewer.Instance();

                if (frmPrintMenu.GroupID != GlobalVariable.ActiveSystemGroupID)
                {
                    frmPrintMenu.SetDatasource = (DataTable)comboBoxPrintObject.DataSource;
                    frmPrintMenu.GroupID = GlobalVariable.ActiveSystemGroupID;
                }

                // The viewer is modal, so the code below runs only after it closes.
                frmPrintMenu.ShowDialog();

                // When an item is chosen, it is copied into the combo, pending grid edits are
                // committed with ecUpdateData, and the preview runs. Without a choice, the combo
                // is reset to the viewer's CurrentDataRowView.
                if (frmPrintMenu.SelectedItem != null)
                {
                    comboBoxPrintObject.SelectedItem = frmPrintMenu.SelectedItem;
                    c1TrueGridExtender.ecUpdateData(c1Arr);
                    PrintPreview();
                }
                else
                    comboBoxPrintObject.SelectedItem = frmPrintMenu.CurrentDataRowView;
            }
        }

        //To set as default value the selected Datasource Transfer Specification
        public void ShowDTSMenuExplorer()
        {

            // Works like the print menu: the shared DTS viewer reloads only for a new active
            // group. A chosen item commits grid edits and opens the DTS explorer; otherwise the
            // combo is reset to the viewer's current row.
            if (comboBoxDTS.DataSource != null)
            {
                DTSViewer frmDTSMenu = DTSViewer.Instance();

                if (frmDTSMenu.GroupID != GlobalVariable.ActiveSystemGroupID)
                {
                    frmDTSMenu.SetDatasource = (DataTable)comboBoxDTS.DataSource;
                    frmDTSMenu.GroupID = GlobalVariable.ActiveSystemGroupID;
                }

                frmDTSMenu.ShowDialog();

                if (frmDTSMenu.SelectedItem != null)
                {
                    comboBoxDTS.SelectedItem = frmDTSMenu.SelectedItem;
                    c1TrueGridExtender.ecUpdateData(c1Arr);
                    ShowDTSExplorer();
                }
                else
                    comboBoxDTS.SelectedItem = frmDTSMenu.CurrentDataRowView;
            }
        }

        //To set the Selected and Default Command Line Interface
        public void ShowCommandLineMenuExplorer()
        {

            // Only when the shared viewer's group changes does it receive a new table and a new
            // RecordViewer reference. Later opens for the same group keep the viewer that first
            // set them, even when the call comes from another RecordViewer.
            if (comboBoxCommandLine.DataSource != null)
            {
                CommandLineViewer frmCommandLineMenu = CommandLineViewer.Instance();

                //store the group ID of the CommandLine at the time
                //  the CommandLine form was shown, this is to prevent from launching form the current form's Group ID
                //  this will cause Command line launching in the SETTINGS window if the user has clicked
                //  on the Settings Window before clicking the Command Line Form
                if (frmCommandLineMenu.GroupID != GlobalVariable.ActiveSystemGroupID)
                {
                    frmCommandLineMenu.SetDatasource = (DataTable)comboBoxCommandLine.DataSource;
                    frmCommandLineMenu.GroupID = GlobalVariable.ActiveSystemGroupID;
                    //in order for CommandLine to create the toolbar, 
                    // the CommandLine must know the present form
                    frmCommandLineMenu.RecordViewer = this;
                }
                // The dialog is shown modally and owned by this form. If nothing is chosen, the
                // combo is left as it is, unlike the print and DTS menus.
                frmCommandLineMenu.ShowDialog(this);

                if (frmCommandLineMenu.SelectedItem != null)
                {
                    comboBoxCommandLine.SelectedItem = frmCommandLineMenu.SelectedItem;
                    runCommandLineInterface();
                }
                
            }
        }

        //To save Settings.Default.TopPanelVisible setting
        private void c1SplitterPanel1_VisibleChanged(object sender, EventArgs e)
        {
            // Each visibility change is written to the user settings and saved at once, but only
            // while isTopPanelVisiblePropertySet is true. Changes made while the flag is false are
            // not persisted.
            if (isTopPanelVisiblePropertySet)
            {
                GarreNia.Properties.Settings.Default.TopPanelVisible = c1SplitterPanel1.Visible;
                GarreNia.Properties.Settings.Default.Save();
            }
        }
        //to execute circular pasting on the currently selected grid
        //  , this method will select cells up to first col/last col/last row/first row depending on 
        //  the given parameter value
        public void SelectGridCells(string directionEnum)
        {
            // Extends the selection of the active grid toward one edge, or selects all cells,
            // depending on the exact direction string. Any other string does nothing. Any
            // exception from the grid lookup or the selection is caught and discarded.
            try
            {
                int currentGridIndex = c1TrueGridExtender.ecGetIndex(this.c1Arr, currentActiveGridName);
                if (directionEnum == "Left")
                    c1TrueGridExtender.ecSelectCellsToTheFirstCol(c1Arr[currentGridIndex]);
                else if (directionEnum == "Right")
                    c1TrueGridExtender.ecSelectCellsToTheLastCol(c1Arr[currentGridIndex]);
                else if (directionEnum == "Down")
                    c1TrueGridExtender.ecSelectCellsToTheLastRow(c1Arr[currentGridIndex]);
                else if (directionEnum == "Top")
                    c1TrueGridExtender.ecSelectCellsToTheFirstRow(c1Arr[currentGridIndex]);
                else if (directionEnum == "All")
                    c1TrueGridExtender.ecSelectCellsAll(c1Arr[currentGridIndex]);
            }
            catch { }
        }

        /// <summary>
        /// Scans the grids in c1Arr order and returns the first non-empty key found in a column
        /// named dblinkkey. If none is found, it returns an empty string. The out flags then hold
        /// the values from the last grid that had the column, or false if no grid had it.
        /// </summary>
        private string GetDBLinkKey(out bool showDialog, out bool topMost)
        {
            string returnedString = string.Empty;
            showDialog = false;
            topMost = false;

            for (int idx = 0; idx < this.c1Arr.Length; idx++)
            {
                if (c1TrueGridExtender.ecGetColumnIndex(c1Arr[idx], "dblinkkey") >= 0)
                {
                    returnedString = c1TrueGridExtender.ecGetDBLinkKey(c1Arr[idx], "dblinkkey", out showDialog, out topMost);
                    if (returnedString.Length > 0)
                        return returnedString;
                }
            }
            return returnedString;
        }

        private void ShowExcelReportAdapter()
        {
            // The setting value is prefixed with "G" before it is passed as the DBLink to open.
            ecFunction.OpenDBLink(this, "G" + GarreNia.Properties.Settings.Default.ExcelReportAdapter, false, false);
        }
        
        private void grid_FilterChange(object sender, EventArgs e)
        {

        }

        private void RecordViewer_AfterFilter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            
        }

        public void ShowRelationsExplorer()
        {
            // The wait cursor covers only the loading of the shared viewer and is reset before the
            // modal dialog opens. The viewer reloads its schema source and target dataset only
            // when its GroupID differs from this viewer's m_GroupID.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            RelationsViewer frmRelations = RelationsViewer.Instance();
            if (frmRelations.GroupID != m_GroupID)
            {
                frmRelations.SetDatasource(m_GroupID);
                frmRelations.SetTargetDataset = m_DataSet;
            }
            // ApplyRelation is cleared before the dialog opens, so a true value left over from an
            // earlier use cannot trigger a rebuild when the user closes the dialog without
            // applying.
            frmRelations.ApplyRelation = false;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            frmRelations.ShowDialog();

            if (frmRelations.ApplyRelation)
            {
                try
                {
                    // Old relations are removed first, and so are the DataMemberBindingName
                    // markers on each table. This way the new schema does not clash with stale
                    // relations or bindings.
                    // Formula columns stay bound to the relation objects they name, so their
                    // expressions are taken off here and set again over the new relations.
                    ArrayList formulas = ecFunction.SaveAndRemoveDatasetFormulaColumnToArrayList(ref m_DataSet);
                    m_DataSet.Relations.Clear(); //clear all existing relationship first

                    foreach (DataTable dt in m_DataSet.Tables)
                    {
                        if (dt.ExtendedProperties.Contains("DataMemberBindingName"))
                            dt.ExtendedProperties.Remove("DataMemberBindingName");
                    }
                    // The new schema is applied only after the old relations and binding markers
                    // are cleared. The saved formulas are then put back onto the rebuilt
                    // relations. SetDataBinding runs whether or not ecSetRelations reports
                    // success, but the confirmation message appears only on success.
                    bool isApplied = DatasetExtender.ecSetRelations(m_DataSet, m_GroupID, frmRelations.GetRelationsSchema());
                    m_DataSet.ecSetColumnFormula(formulas);

                    //re-setdatabinding
                    SetDataBinding();

                    //alert user if relations applied
                    if (isApplied)
                        MessageBox.Show("New relationship was successfully applied.", "Dataset Relations", MessageBoxButtons.OK);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void DownloadFileFromGoogleDrive()
        {
            Control ctrl = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (ctrl == null)
                MessageBox.Show("No currently selected grid.");
            else if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                
            }
        }

        private void ShowPdfImportUtility()
        {
            // Gets the import form for this group and hands it this viewer's dataset and grid
            // array, so imported data lands in the same objects the grids display. The form is
            // shown modelessly and then focused.
            PdfImportUtility frmPDFImport = PdfImportUtility.Instance(m_GroupID);
            //Assign the Target DataSet
            frmPDFImport.DatasetTarget = m_DataSet;
            frmPDFImport.C1TrueDBGridArray = c1Arr;
            frmPDFImport.Show();
            frmPDFImport.Focus();
           
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only for an explicit dispose, not during
            // finalization, and then lets the base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
