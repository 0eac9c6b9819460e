/*
 * A form that binds a shared DataSet to its TrueDBGrids and FlexGrids and implements the
 * record-viewer actions: refresh, fetch, bind, merge, and launch DTS or explorer actions. Most
 * actions first offer to save any grid in c1Arr whose tag has "hasChanges" set. They then raise an
 * event whose subscriber does the data work, and afterwards put each grid back on a sensible row.
 * The PaginationViewer singleton, keyed by a string, can collect input or confirmation before a
 * refresh or DTS run goes ahead. Closing the form repeats the save prompt and then disposes every
 * grid, panel, dataset and viewer it holds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Framework;
using System.Collections;
using System.Data.OleDb;
using System.Web;

namespace GarreNia
{
    /// <summary>
	/// Summary description for RecordViewer.
	/// </summary>
    public partial class RecordViewer : System.Windows.Forms.Form, IRecordViewer, IReportViewer, IMDIParentButton
	{
        #region Interface IRecordViewer Members
		#region IRecordViewer Public Methods
        /// <summary>
        /// Order matters here. Save prompts come first, then the pagination or instruction gate,
        /// then saving positions, the refresh event and restoring positions. An early return at
        /// either gate leaves the data untouched.
        /// </summary>
        public void RefreshDatasource()
        {
            DialogResult ReturnValue;

            // Each grid with pending changes gets its own prompt. No skips saving that grid and
            // moves on. Cancel abandons the whole refresh before anything is reloaded.
            for (int i = 0; i < c1Arr.Length; i++)
            {
                if (ecExtender.ecGetHashTableValueFromControlTag(c1Arr[i], "hasChanges"))
                {
                    ReturnValue = MessageBox.Show("Do you want to save the changes you made?", "Form Closing Notification", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    if (ReturnValue == DialogResult.Yes)
                        Save();
                    else if (ReturnValue == DialogResult.Cancel)
                        return;
                }
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (c1Arr[0] != null)
                c1Arr[0].Focus();

            // The pagination dialog is used when either a panel guid or a schema is set. An
            // instruction alone only gets a Yes/No/Cancel message box, and any answer but Yes
            // stops the refresh.
            if ((m_PaginationInputPanelGuid != null && m_PaginationInputPanelGuid.Length > 0) || (m_PaginationSchema != null && m_PaginationSchema.Length > 0))
            {
                if (paginationViewer1 == null)
                    paginationViewer1 = PaginationViewer.Instance();

                // The key joins the active system group and the panel guid, so group "7" with guid
                // "abc" gives "7-abc". Setup runs only when the singleton's key differs, so it
                // keeps its earlier setup for the same key.
                if (paginationViewer1.PaginationKey != GlobalVariable.ActiveSystemGroupID + "-" + m_PaginationInputPanelGuid)
                    paginationViewer1.Setup(m_PaginationInputPanelGuid, m_PaginationSchema, m_PaginationInstruction, GlobalVariable.ActiveSystemGroupID + "-" + m_PaginationInputPanelGuid);
                
                paginationViewer1.ShowDialog(this);
                
                // ContinueProcessing false means the pagination dialog was dismissed without going
                // on, so nothing is refreshed.
                if (!paginationViewer1.ContinueProcessing)
                    return;
            }
            else if (m_PaginationInstruction != null && m_PaginationInstruction.Length > 0)
            {
                if (MessageBox.Show(m_PaginationInstruction, "Instructions", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) != DialogResult.Yes)
                    return;
            }

            // Bookmarks and row positions are stored before the reload and restored after it, so
            // each grid returns to the row the user was on.
            for (int i = 0; i < c1Arr.Length; i++)
                c1TrueGridExtender.ecSaveBookMarkAndRowPosition(c1Arr[i]);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The subscriber to RefreshDatasourceClick performs the reload; an empty string is
            // passed as the argument.
            RefreshDatasourceClick(this, string.Empty);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            for (int i = 0; i < c1Arr.Length; i++)
                c1TrueGridExtender.ecRestoreBookMarkAndRowPosition(c1Arr[i]);

            // The success message appears whenever the refresh event returns without an exception.
            MessageBox.Show("Datasource was successfully refreshed.", "Refresh Datasource", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
        }
        /// <summary>
        /// Fetch raises this event directly, so it needs a subscriber before Fetch is called.
        /// </summary>
        public event FetchSelectedTablesHandler FetchDataButtonClick;
        /// <summary>
        /// FetchSelectedTables raises this event, with the same need for a subscriber.
        /// </summary>
        public event FetchSelectedTablesHandler FetchSelectedTablesClick;
        /// <summary>
        /// After offering to save, Fetch raises FetchDataButtonClick. It then walks the topmost
        /// parent grid's rows until the child grid shows data, so the user lands on a parent that
        /// has children.
        /// </summary>
        public void Fetch()
        {
            DialogResult ReturnValue;
            int startRow;
            int endRow;

            for (int i = 0; i < c1Arr.Length; i++)
            {
                if (ecExtender.ecGetHashTableValueFromControlTag(c1Arr[i], "hasChanges"))
                {
                    ReturnValue = MessageBox.Show("Do you want to save the changes you made?", "Form Closing Notification", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    if (ReturnValue == DialogResult.Yes)
                        Save();
                    else if (ReturnValue == DialogResult.Cancel)
                        return;
                }
            }

            FetchDataButtonClick(this, string.Empty);

            // The extender picks the topmost parent grid and the topmost child grid from c1Arr; a
            // negative parent index means there is none.
            startRow = c1TrueGridExtender.ecGetTopMostParentIndex(c1Arr);
            endRow = c1TrueGridExtender.ecGetTopMostChildIndex(c1Arr);

            if (startRow >= 0)
            {
                // Setting Row moves the parent and refreshes the child through the binding. If
                // parent rows 0 and 1 have no children but row 2 does, the loop stops at 2. If no
                // row has children, the parent is left on its last row.
                for (int i = 0; i < c1Arr[startRow].RowCount; i++)
                {
                    c1Arr[startRow].Row = i;
                    if (c1Arr[endRow].RowCount > 0)
                    {
                        break;
                    }
                }
            }

        }
        public event PictureButtonEventHandler PictureButtonClick;
        /// <summary>
        /// Only acts when a grid with the name in currentActiveGridName exists on the form; shows the
        /// pictures named in its focused column of the selected (or current) rows.
        /// </summary>
        public void ShowPicture()
        {
            // The grid is located by the name kept in currentActiveGridName, searching nested
            // containers.
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ecFunction.FindControlRecursively(this, currentActiveGridName);

            if (grid != null)
            {
                // The values come from the column behind the focused display column, read from the
                // selected rows, and are handed to the image explorer.
                ShowImageExplorer(grid.ecGetColumnValuesFromSelectedRows(grid.FocusedSplit.DisplayColumns[grid.Col].Name));
            }
        }
        /// <summary>
        /// Pairs each DataSet table with the control of the same name. A table's
        /// DataMemberBindingName extended property, when non-empty, replaces the table name as the
        /// data member; this is how a grid can be bound to a relation path.
        /// </summary>
        public void SetDataBinding()
        {
            foreach (DataTable table in m_DataSet.Tables)
            {
                Control ctrl = ecFunction.FindControlRecursively(this, table.TableName);
                if (ctrl != null && ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                {
                    // The "_view" prefix check ignores case, and the name must be longer than five
                    // characters. "_viewOrders" binds a new DataView over the table "Orders",
                    // unless DataMemberBindingName names a member that does not itself start with
                    // "_view".
                    if (table.TableName.Length > 5 && table.TableName.Substring(0, 5).ToLower() == "_view")
                    {
                        if (table.ExtendedProperties.Contains("DataMemberBindingName") && table.ExtendedProperties["DataMemberBindingName"].ToString().Length > 0 &&
                            ecExtender.ecLeft(table.ExtendedProperties["DataMemberBindingName"].ToString().ToLower(), 5) != "_view")
                            (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, table.TableName)]).SetDataBinding(m_DataSet, table.ExtendedProperties["DataMemberBindingName"].ToString(), true);
                        else
                            (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, table.TableName)]).SetDataBinding(new DataView(m_DataSet.Tables[m_DataSet.Tables[table.TableName].TableName.Substring(5)]), "", true);
                    }
                    else
                    {
                        // A plain table binds by DataMemberBindingName when that property exists
                        // and is non-empty; otherwise it binds by its own table name.
                        if (table.ExtendedProperties.Contains("DataMemberBindingName"))
                        {
                            if (table.ExtendedProperties["DataMemberBindingName"].ToString().Length > 0)
                                (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, table.TableName)]).SetDataBinding(m_DataSet, table.ExtendedProperties["DataMemberBindingName"].ToString(), true);
                            else
                                (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, table.TableName)]).SetDataBinding(m_DataSet, table.TableName, true);
                        }
                        else
                            (c1Arr[c1TrueGridExtender.ecGetIndex(c1Arr, table.TableName)]).SetDataBinding(m_DataSet, table.TableName, true);
                    }
                }
                else if (ctrl != null && ctrl is C1.Win.C1FlexGrid.C1FlexGrid)
                {
                    // FlexGrids follow the same rules, except that a "_view" table always gets a
                    // DataView over the table without the prefix, and DataMemberBindingName is
                    // ignored.
                    if (table.TableName.Length > 5 && table.TableName.Substring(0, 5).ToLower() == "_view")
                        (c1FlexGridArr[c1FlexGridExtender.ecGetIndex(c1FlexGridArr, table.TableName)]).DataSource = new DataView(m_DataSet.Tables[m_DataSet.Tables[table.TableName].TableName.Substring(5)]);
                    else if (table.ExtendedProperties.Contains("DataMemberBindingName"))
                        if (table.ExtendedProperties["DataMemberBindingName"].ToString().Length > 0)
                            (c1FlexGridArr[c1FlexGridExtender.ecGetIndex(c1FlexGridArr, table.TableName)]).SetDataBinding(m_DataSet, table.ExtendedProperties["DataMemberBindingName"].ToString(), true);
                        else
                            (c1FlexGridArr[c1FlexGridExtender.ecGetIndex(c1FlexGridArr, table.TableName)]).SetDataBinding(m_DataSet, table.TableName, true);
                    else
                        (c1FlexGridArr[c1FlexGridExtender.ecGetIndex(c1FlexGridArr, table.TableName)]).SetDataBinding(m_DataSet, table.TableName, true);
                }
            }

            // Bookmarks are set only after every grid has been bound, so each grid starts from its
            // new data.
            c1TrueGridExtender.ecSetBookMarks(c1Arr, null);
        }
        /// <summary>
        /// Binds grids to tables by position rather than by name: grid i gets table i. Grids named
        /// in the dataset's "Relations" table are then rebound to the data member mapped to their
        /// name.
        /// </summary>
        public void SetDataBindingxxx()
        {
            int arrayLength;
            Hashtable relations = null;

            // Only the shorter of the two counts is bound, so 4 grids and 3 tables bind 3 pairs,
            // and the fourth grid is left as it was.
            if (c1Arr.Length > m_DataSet.Tables.Count)
                arrayLength = m_DataSet.Tables.Count;
            else
                arrayLength = c1Arr.Length;

            int index = 0;
            for (int i = 0; i < arrayLength; i++)
            {
                index = i;
                if (m_DataSet.Tables[index].TableName.Length>5 && m_DataSet.Tables[index].TableName.Substring(0,5).ToLower()=="_view")
                    (c1Arr[i]).DataSource = new DataView(m_DataSet.Tables[m_DataSet.Tables[index].TableName.Substring(5)]);
                else
                    (c1Arr[i]).SetDataBinding(m_DataSet, m_DataSet.Tables[index].TableName, true);

            }

            // "Relations" maps a grid name to a data member string. Rebinding here overrides the
            // positional binding done above for those grids.
            if (m_DataSet.ExtendedProperties.Contains("Relations"))
            {
                relations = (Hashtable)m_DataSet.ExtendedProperties["Relations"];
                
                for (int i = 0; i < arrayLength; i++)
                {
                    if (relations.Contains(c1Arr[i].Name))
                    {
                        (c1Arr[i]).SetDataBinding(m_DataSet, relations[c1Arr[i].Name].ToString(), true);
                    }
                }

            }
            
            
            c1TrueGridExtender.ecSetBookMarks(c1Arr, null);
        }
        #endregion
        #endregion

        #region Event Handler for ComboBoxes Enter Event
        /// <summary>
        /// Points the lookup search at the last active grid. A negative index means no such grid
        /// exists, and then the previous target is kept.
        /// </summary>
        private void comboBox2_Enter(object sender, EventArgs e) 
            { if (GetGridArrayIndex(lastActiveGridName) >= 0) lookupSearchDecorator1.GridToSearch = c1Arr[GetGridArrayIndex(lastActiveGridName)]; }
        private void comboBox1_Enter(object sender, EventArgs e) 
            { if (GetGridArrayIndex(lastActiveGridName) >= 0) lookupSearchDecorator1.GridToSearch = c1Arr[GetGridArrayIndex(lastActiveGridName)]; }
        
        #endregion

        #region Event Handler for Form Events
        /// <summary>
        /// Asks at most once about unsaved changes, then tears down grids, panels, datasets and
        /// viewers. Any exception is caught, so it never reaches the caller. An error while a
        /// changed grid is checked or saved is shown and keeps the form open.
        /// </summary>
        private void RecordViewer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Records whether an exception came from checking or saving changes. Only those errors
            // are shown and keep the form open; errors during teardown are swallowed.
            bool checkingChanges = false;
            try
            {
                DialogResult ReturnValue;

                for (int i = 0; i < c1Arr.Length; i++)
                {
                    if (ecExtender.ecGetHashTableValueFromControlTag(c1Arr[i], "hasChanges"))
                    {
                        checkingChanges = true;
                        // Only a grid whose source table carries a non-empty CommandText extended
                        // property gets a prompt; other changed grids are passed over.
                        if (c1TrueGridExtender.ecGetDatasource<System.Data.DataTable>(c1Arr[i]).ExtendedProperties.Contains("CommandText"))
                            if (c1TrueGridExtender.ecGetDatasource<System.Data.DataTable>(c1Arr[i]).ExtendedProperties["CommandText"].ToString().Length > 0)
                            {
                                ReturnValue = MessageBox.Show("Do you want to save the changes you made in the form named " + this.Text.Trim() + "? ", "Form closing notification", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                                if (ReturnValue == DialogResult.Yes)
                                    Save();
                                else if (ReturnValue == DialogResult.Cancel)
                                    e.Cancel = true;
                                // The loop stops after the first prompt, so one answer covers the
                                // whole close. Cancel sets e.Cancel, which also skips the teardown
                                // below.
                                break;
                            }
                    }
                }

                if (!e.Cancel)
                {
                    // Cleared before teardown starts, so a failure while disposing does not cancel
                    // the close.
                    checkingChanges = false;
                    if (c1Arr != null)
                        for (int i = 0; i < c1Arr.Length; i++)
                            c1Arr[i].ecDispose();

                    if (m_C1InputPanelArray != null)
                        for (int i = 0; i < m_C1InputPanelArray.Length; i++)
                            m_C1InputPanelArray[i].Dispose();

                    if (m_HiddenDataset != null) m_HiddenDataset.Dispose();
                    if (m_DataSet != null) m_DataSet.Dispose();

                    // The references are dropped after disposal, so later handlers find null
                    // rather than disposed objects.
                    if (lookupSearchDecorator1 != null) lookupSearchDecorator1 = null;
                    if (c1Arr != null) c1Arr = null;
                    if (m_C1InputPanelArray != null) m_C1InputPanelArray = null;
                    if (ecParser1 != null) ecParser1 = null;

                    if (globalReportSetting1 != null) globalReportSetting1.Dispose();
                    if (c1ThemeController1 != null) c1ThemeController1.Dispose();
                    if (t10ReportViewer1 != null) { t10ReportViewer1.DisposeAllObjects(); t10ReportViewer1.Dispose(); }

                    // The DTS and print-menu viewers are shared windows, and they are closed along
                    // with this form.
                    DTSViewer.CloseThis();
                    PrintMenuViewer.CloseThis();
                    this.Dispose(true);
                    GC.Collect();
                }

            }
            catch (Exception ex)
            {
                if (checkingChanges)
                {
                    MessageBox.Show(ex.Message, "Form closing notification", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    e.Cancel = true;
                }
            }
        }
        private void checkBoxAllowUpdate_CheckStateChanged(object sender, EventArgs e)
        {
            syncGridAndCheckBoxAllowUpdate();
        }
        /// <summary>
        /// Read-only mode forces the checkbox off and then applies it to every grid, so every grid
        /// is locked. Otherwise only grids whose tag has "AllowUpdate" set follow the checkbox; the
        /// rest keep their current settings.
        /// </summary>
        private void syncGridAndCheckBoxAllowUpdate()
        {
            if (m_ReadOnly)
                checkBoxAllowUpdate.Checked = false;

            for (int i = 0; i < c1Arr.Length; i++)
            {
                if (ecExtender.ecGetHashTableValueFromControlTag(c1Arr[i], "AllowUpdate") || m_ReadOnly)
                {
                    // Editing and adding new rows are switched together from the same checkbox
                    // state.
                    c1Arr[i].AllowUpdate = checkBoxAllowUpdate.Checked;
                    c1Arr[i].AllowAddNew = checkBoxAllowUpdate.Checked;
                }
            }
        }
        #endregion

        #region Class Event Handler for ComboBox and PrintMenu Click Event
        /// <summary>
        /// Wraps the FetchSelectedTablesClick event in a wait cursor and passes the sender and
        /// string through unchanged.
        /// </summary>
        private void FetchSelectedTables(object sender, string e)
        {
            Cursor.Current = Cursors.WaitCursor;
            FetchSelectedTablesClick(sender, e);
            Cursor.Current = Cursors.Default;
        }
        #region DBLink
        public event GenericEventHandler DBLinkButtonClick;
        /// <summary>
        /// Raises DBLinkButtonClick with the combo box as sender and its selected value as a
        /// string; with nothing selected, only a message is shown.
        /// </summary>
        public void ShowDBLinkExplorer()
        {
            if (comboBoxDBLink.SelectedValue != null)
            {
                DBLinkButtonClick(comboBoxDBLink, comboBoxDBLink.SelectedValue.ToString());
            }
            else
                MessageBox.Show("No selected value was found.");
        }
        #endregion

        #region Favourite
        public event GenericEventHandler FavouriteButtonClick;
        /// <summary>
        /// Works like ShowDBLinkExplorer, but for the favourites combo box and
        /// FavouriteButtonClick.
        /// </summary>
        public void ShowFavouriteExplorer()
        {
            if (comboBoxFavourite.SelectedValue != null)
            {
                FavouriteButtonClick(comboBoxFavourite, comboBoxFavourite.SelectedValue.ToString());
            }
            else
                MessageBox.Show("No selected value was found.");
        }
        #endregion

        #region DTS
        public event GenericEventHandler DTSButtonClick;
        /// <summary>
        /// Runs the DTS item selected in comboBoxDTS. Constraints come first, then the pagination
        /// dialog or an instruction prompt, then the DTSButtonClick event, and finally an optional
        /// post message and a focus or refresh step. Every column is read from the selected
        /// DataRowView.
        /// </summary>
        public void ShowDTSExplorer()
        {
            if (comboBoxDTS.SelectedValue != null)
            {
                // The parser is created on first use and kept in the field for later calls.
                if (ecParser1 == null)
                {
                    ecParser1 = new ecParser();
                }

                string selectedValue = comboBoxDTS.SelectedValue.ToString();
                var dr = (System.Data.DataRowView)comboBoxDTS.SelectedItem;
                // Instructions may hold expressions, and the parser evaluates them against this
                // form before they are shown.
                string instruction = ecParser1.EvaluateExpression(this, dr["Instructions"].ToString());
                string constraint = dr["DtsConstraints"].ToString();
                string paginationInputPanelGuid = dr["PaginationInputPanelGuid"].ToString();
                string paginationSchema = dr["PaginationSchema"].ToString();
                // The pagination key here uses the DTS catalog id in place of the system group, so
                // catalog "12" with guid "abc" gives "12-abc".
                string dtsPaginationKey = dr["DtsCatalogID"].ToString() + "-" + paginationInputPanelGuid;
                bool allowDTSBeforeSaving = ecExtender.ecToBool(dr["AllowDTSBeforeSaving"].ToString()); 
                
                // When GlobalVariable.ConstraintOverruled is set, both the unsaved-changes check
                // and the constraint evaluation are skipped.
                if (!GlobalVariable.ConstraintOverruled)
                {
                    // A DTS of type "I" is refused while the DataSet has unsaved changes, unless
                    // its AllowDTSBeforeSaving column is true.
                    if (dr["DtsTypeID"].ToString() == "I" && m_DataSet.HasChanges() && !ecExtender.ecToBool(dr["AllowDTSBeforeSaving"].ToString()))
                    {
                        MessageBox.Show("Save your current changes first and try again.", "Show DTS Explorer", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        return;
                    }

                    // The constraint text is evaluated, and any non-empty result counts as a
                    // reason to stop.
                    constraint = EvaluateExpression(comboBoxDTS, constraint); 
                }
                else
                    constraint = "";

                // A non-empty constraint result stops the DTS. Its text is shown as the message,
                // except "NoAlert", which stops it without a message.
                if (constraint.Trim().Length > 0)
                {
                    if(constraint != "NoAlert")
                        MessageBox.Show(constraint, "Show DTS Explorer", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                }
                else
                { 
                    PaginationViewer paginationViewer1 = PaginationViewer.Instance();

                    if (paginationInputPanelGuid.Length > 0 || paginationSchema.Length > 0)
                    {
                        if (paginationViewer1.PaginationKey != dtsPaginationKey)
                        {
                            paginationViewer1.Setup(paginationInputPanelGuid, paginationSchema, instruction, dtsPaginationKey);
                        }
                        // The dialog is shown with no owner here; ContinueProcessing decides
                        // whether the DTS event fires.
                        paginationViewer1.ShowDialog();
                        if (paginationViewer1.ContinueProcessing)
                            DTSButtonClick(comboBoxDTS, selectedValue);
                        else
                            return;
                    }
                    else
                    {
                        // With no pagination, any instruction text is confirmed with
                        // Yes/No/Cancel, and only Yes runs the DTS. With no instruction, the DTS
                        // runs at once.
                        if (instruction.Length > 0)
                        {
                            if (MessageBox.Show(instruction, "DTS Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost) != DialogResult.Yes)
                                return;

                            DTSButtonClick(comboBoxDTS, selectedValue);
                        }
                        else
                        {
                            DTSButtonClick(comboBoxDTS, selectedValue);
                        }
                    }

                    // DTSCompletedSuccessfully is read after the event returns, and the evaluated
                    // PostMessage appears only when that flag is true and the column has text.
                    if (GlobalVariable.DTSCompletedSuccessfully)
                        if (dr["PostMessage"] != null && dr["PostMessage"].ToString().Length > 0)
                            MessageBox.Show(ecParser1.EvaluateExpression(this, dr["PostMessage"].ToString()), "DTS Completed", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

                    if (dr["SetFocusTo"] != null)
                    {
                        string setFocusTo = dr["SetFocusTo"].ToString();
                        if (setFocusTo.Length > 0)
                        {
                            // SetFocusTo names a control whose parent is shown before it takes
                            // focus. The value "_refresh", in any case, runs RefreshDatasource
                            // instead, with its own save prompt and confirmation.
                            if (setFocusTo.ToLower() != "_refresh")
                            {
                                Control ctrl = ecFunction.FindControlRecursively(this, setFocusTo);
                                if (ctrl != null)
                                {
                                    ctrl.Parent.Show();
                                    ctrl.ecSetFocus();
                                }
                            }
                            else
                                RefreshDatasource();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("No currently selected item in the DTS ComboBox. Please refresh the ComboBox.", "Show DTS Explorer", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }

            // The grids are moved off an end-of-file position at the end of each path that reaches
            // here; the early returns above skip this step.
            c1TrueGridExtender.ecGotoTopIfEOF(c1Arr);
        }
        /// <summary>
        /// Selects every combo row whose trimmed DtsCatalogID equals the argument and runs it; if
        /// several rows match, each one runs in turn. The argument itself is not trimmed.
        /// </summary>
        public void ShowDTSExplorer(string dtsCatalogID)
        {
            if (dtsCatalogID != null && dtsCatalogID.Length > 0)
            {
                foreach (System.Data.DataRowView row in comboBoxDTS.Items)
                {
                    if (row["DtsCatalogID"].ToString().Trim() == dtsCatalogID)
                    {
                        comboBoxDTS.SelectedItem = row;
                        ShowDTSExplorer();
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Merge DataSet
        /// <summary>
        /// mergeModes is indexed by table position, so it needs an entry for each table in ds. The
        /// key and column arrays are shared by all tables. Modes "1"/"g2g" copy rows into the grid,
        /// "3"/"m2g" merge into the grid, "4"/"m2d" merge into the grid's source table, and any
        /// other mode uses DataTable.Merge.
        /// </summary>
        public void MergeDataSet(DataSet ds, string[] mergeModes, string[] primaryKeys, string[] sourceColumns, string[] targetColumns, bool addNotFoundRecord)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ds != null)
            {
                for (int t = 0; t < ds.Tables.Count; t++)
                {
                    // Tables with no rows are skipped. So are tables with no grid of the same
                    // name, checked below.
                    if (ds.Tables[t].Rows.Count > 0)
                    {
                        int index = -1;
                        int rowCount;

                        if (c1TrueGridExtender.ecGetIndex(GetC1TrueDBGridArray(), ds.Tables[t].TableName) >= 0)
                        {
                            index = GetGridArrayIndex(ds.Tables[t].TableName);
                            // The row count before the merge is kept so that rows added by it can
                            // be detected.
                            rowCount = c1Arr[index].RowCount;
                            
                            if (mergeModes[t].ToLower().Trim() == "1" || mergeModes[t].ToLower().Trim() == "g2g")
                            {
                                // The sort is cleared before rows are copied or merged into the
                                // grid.
                                c1Arr[index].ecClearSort();
                                c1Arr[index].ecCopyRowsToGrid(ds.Tables[t], false, 0);
                                c1Arr[index].UpdateData();
                            }
                            else if (mergeModes[t].ToLower().Trim() == "3" || mergeModes[t].ToLower().Trim() == "m2g")
                            {
                                c1Arr[index].ecClearSort();
                                c1Arr[index].ecMergeDataTable(ds.Tables[t], primaryKeys, sourceColumns, targetColumns, addNotFoundRecord);
                                c1Arr[index].UpdateData();
                            }
                            else if (mergeModes[t].ToLower().Trim() == "4" || mergeModes[t].ToLower().Trim() == "m2d")
                            {
                                c1TrueGridExtender.ecGetDatasource<System.Data.DataTable>(c1Arr[index]).ecMergeDataRow(ds.Tables[t], primaryKeys, sourceColumns, targetColumns, addNotFoundRecord);
                                c1Arr[index].UpdateData();
                            }
                            else
                            {
                                // Merge with preserveChanges false lets incoming values replace
                                // current ones, and MissingSchemaAction.Ignore drops columns the
                                // target table lacks.
                                m_DataSet.Tables[ds.Tables[t].TableName].Merge(ds.Tables[t], false, MissingSchemaAction.Ignore);
                                if (c1Arr[index] != null) c1Arr[index].UpdateData();
                            }

                            if (c1Arr[index] != null)
                            {
                                // If the grid grew, for example from 10 to 12 rows, the current
                                // row and bookmark move to row 11, the last one.
                                if (rowCount < c1Arr[index].RowCount)
                                {
                                    c1Arr[index].Row = c1Arr[index].RowCount - 1;
                                    c1Arr[index].Bookmark = c1Arr[index].Row;
                                }
                            }
                        }
                    }
                }
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Takes a single table and a single mode, using the same mode strings and row positioning
        /// as the DataSet overload. The default branch merges through ecMergeDataTableRows rather
        /// than DataTable.Merge.
        /// </summary>
        public void MergeDataSet(DataTable dt, string mergeMode, string[] primaryKeys, string[] sourceColumns, string[] targetColumns, bool addNotFoundRecord)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (dt != null)
                if (dt.Rows.Count > 0)
                {
                    int index = -1;
                    int rowCount;

                    if (c1TrueGridExtender.ecGetIndex(GetC1TrueDBGridArray(), dt.TableName) >= 0)
                    {
                        index = GetGridArrayIndex(dt.TableName);
                        // The row count is read before the merge so that new rows can be found
                        // after it.
                        rowCount = c1Arr[index].RowCount;

                        if (mergeMode.ToLower().Trim() == "1" || mergeMode.ToLower().Trim() == "g2g")
                        {
                            c1Arr[index].ecClearSort();
                            c1Arr[index].ecCopyRowsToGrid(dt, false, 0);
                            c1Arr[index].UpdateData();
                        }
                        else if (mergeMode.ToLower().Trim() == "3" || mergeMode.ToLower().Trim() == "m2g")
                        {
                            c1Arr[index].ecClearSort();
                            c1Arr[index].ecMergeDataTable(dt, primaryKeys, sourceColumns, targetColumns, addNotFoundRecord);
                            c1Arr[index].UpdateData();
                        }
                        else if (mergeMode.ToLower().Trim() == "4" || mergeMode.ToLower().Trim() == "m2d")
                        {
                            c1TrueGridExtender.ecGetDatasource<System.Data.DataTable>(c1Arr[index]).ecMergeDataRow(dt, primaryKeys, sourceColumns, targetColumns, addNotFoundRecord);
                            c1Arr[index].UpdateData();
                        }
                        else
                        {
                            m_DataSet.Tables[dt.TableName].ecMergeDataTableRows(dt);
                            if (c1Arr[index] != null) c1Arr[index].UpdateData();
                        }

                        if (c1Arr[index] != null)
                        {
                            if (rowCount < c1Arr[index].RowCount)
                            {
                                c1Arr[index].Row = c1Arr[index].RowCount - 1;
                                c1Arr[index].Bookmark = c1Arr[index].Row;
                            }
                        }
                    }
                }
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region PrintButton & PrintPreviewClick
        public event PrintPreviewEventHandler PrintButtonClick;
        public event PrintPreviewEventHandler PrintPreviewButtonClick;
        #endregion
    }
}
