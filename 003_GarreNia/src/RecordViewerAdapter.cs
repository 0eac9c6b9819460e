/*
 * Builds and fills a record viewer from configuration tables. The constructor runs Setup, which
 * makes the group the active one, may show the shared pagination dialog, loads hidden lookup
 * tables and lays out controls from a viewer template. It then loads the table collection into a
 * DataSet along with the schema for each table. The loaded tables get sort columns, relations and
 * extended properties, are bound to TrueDBGrid and FlexGrid controls by the number in each grid's
 * name, and go to grid, input panel, event, caption, formula and chart helpers. The fields carry
 * state between steps: the group and table GUID given at construction drive every query,
 * m_TableGUIDs (filled while loading the collection) limits the schema queries, and m_Continue
 * lets a cancelled pagination dialog stop Setup early.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using C1.Win.C1InputPanel;
using C1.Win.C1InputPanel.Util;
using C1.Win.C1Report;

namespace GarreNia
{
    /// <summary>
    /// Holds the viewer and the keys it was opened with. All the work happens in Setup, which the
    /// constructor calls, so building an instance runs every query and binding step before the
    /// caller gets the object back.
    /// </summary>
    class RecordViewerAdapter
    {
        /// <summary>
        /// The viewer being configured. Every step reads its control arrays or writes its
        /// properties, and several calls cast it to Control, so it has to be a Control as well as
        /// an IRecordViewer.
        /// </summary>
        private IRecordViewer IRecordViewer1;
        /// <summary>
        /// Single table GUID to load. When it is blank, every table of the group is loaded and
        /// DBLinkKey uses the group ID instead.
        /// </summary>
        private string m_TableGUId = "";
        /// <summary>
        /// Group whose configuration drives the viewer. When it is blank, Setup skips the
        /// group-only steps: setting the active group, DBLinkKey, the pagination dialog and the
        /// hidden dataset.
        /// </summary>
        private string m_GroupId = "";
        /// <summary>
        /// GUIDs of the tables actually loaded, in OrdinalNo order, filled by
        /// RetrieveTableCollections. The schema queries and the relation, binding and formula steps
        /// depend on it. It stays null when no collection row has a select text.
        /// </summary>
        private string[] m_TableGUIDs = null;
        /// <summary>
        /// Trimmed in the constructor. An empty ID skips SetViewerTemplate, so the viewer keeps
        /// whatever controls it already has.
        /// </summary>
        private string m_ViewerTemplateID = string.Empty;
        /// <summary>
        /// When false, the table queries run with a 1=0 filter, so the tables load with their
        /// columns but no rows.
        /// </summary>
        private bool m_ShallRetreiveAllRecords = false;
        /// <summary>
        /// Starts true and is changed only by SetPaginationViewer, which copies the dialog's
        /// ContinueProcessing into it. A false value makes Setup return before any data is loaded.
        /// </summary>
        private bool m_Continue = true;

        /// <summary>
        /// viewerTemplateID must not be null because it is trimmed here; the other keys may be null
        /// or blank. Setup runs before the constructor returns, so afterwards the viewer is either
        /// fully built or Setup stopped after the pagination dialog, which ContinueProcessing
        /// reports.
        /// </summary>
        public RecordViewerAdapter(IRecordViewer gridViewer, string viewerTemplateID, string groupId, string tableGUId, bool RetrieveAllRecords)
        {
            IRecordViewer1 = gridViewer;
            m_TableGUId = tableGUId;
            m_GroupId = groupId;
            m_ViewerTemplateID = viewerTemplateID.Trim();
            m_ShallRetreiveAllRecords = RetrieveAllRecords;
            Setup();
        }

        /// <summary>
        /// Read after construction to learn whether Setup ran to its end. False means the
        /// pagination dialog stopped it before any data loading or binding.
        /// </summary>
        public bool ContinueProcessing
        {
            get { return m_Continue; }
        }

        /// <summary>
        /// Public, but the constructor already calls it. A second call would run every query,
        /// template step and binding again on the same viewer.
        /// </summary>
        public void Setup()
        {
            // Group-only steps. ActiveSystemGroupID has to be set before SetPaginationViewer,
            // because the pagination key is built from the active group.
            if (m_GroupId != null && m_GroupId.Trim().Length > 0)
            {
                GlobalVariable.ActiveSystemGroupID = m_GroupId;
                IRecordViewer1.GroupID = m_GroupId;
                
                //DBLinkKey is either TGroupID or TableGUID
                if (m_TableGUId != null && m_TableGUId.Trim().Length > 0)
                    IRecordViewer1.DBLinkKey = "T" + m_TableGUId.Trim(); //For TableGUID linkage
                else
                    IRecordViewer1.DBLinkKey = "G" + m_GroupId.Trim(); //For GroupID linkage

                // The pagination dialog is modal. If the user's choice leaves m_Continue false,
                // Setup returns here, before the wait cursor is set and before anything is loaded
                // or bound.
                this.SetPaginationViewer();
                if (m_Continue == false) return;
                Cursor.Current = Cursors.WaitCursor;
                // Loads the hidden lookup tables before the grids are set up, so the TrueDBGrid
                // event handler and the control-text step can use IRecordViewer1.HiddenDataset.
                this.SetHiddenDataSet();
            }

            // The template creates the grid, panel and split controls. It has to run before
            // RetrieveTableCollections and the binding steps read the viewer's control arrays.
            if (m_ViewerTemplateID.Length > 0)
                SetViewerTemplate();

            DataTable dtGridProperties = null;
            // Because m_TableGUIDs is passed as the out argument, the field itself is written.
            // From here on it holds the loaded GUIDs that RetrieveGridSchema filters on, so this
            // call must come first.
            DataSet ds = this.RetrieveTableCollections(m_GroupId, m_TableGUId, m_ShallRetreiveAllRecords, out dtGridProperties, out m_TableGUIDs);
            DataSet dsGridSchema = this.RetrieveGridSchema();

            // Tables that allow sorting get a string _CustomSort column if they don't already have
            // one, and SetGridArrayDataSource later hides it on flex grids. With no property rows
            // this loop does nothing, and that matters because ds is null in that case.
            for (int x = 0; x < dtGridProperties.Rows.Count; x++)
            {
                if (ecExtender.ecToBool(dtGridProperties.Rows[x]["AllowSorting"].ToString()))
                {
                    if (DatasetExtender.ecGetColumnIndex(ds.Tables[dtGridProperties.Rows[x]["DatasetTableName"].ToString()], "_CustomSort") == -1)
                    {
                        DatasetExtender.ecAddDataColumn(ds.Tables[dtGridProperties.Rows[x]["DatasetTableName"].ToString()], "_CustomSort", "String");
                    }
                }
            }

            // Relations are set up only when more than one table was loaded; a single-table viewer
            // has nothing to relate.
            if (m_TableGUIDs != null && m_TableGUIDs.Length > 1)
                DatasetExtender.ecSetRelations(ds, m_GroupId, (DataTable)null);

            
            // The viewer receives the DataSet even when it is null. Binding to individual grids
            // happens only for a non-null set.
            IRecordViewer1.Datasource = ds;
            if (ds != null) this.SetGridArrayDataSource(ref ds, dtGridProperties);

            // TrueDBGrid setup runs first. The progress bar then moves to 81 of 100, through the
            // MDI parent singleton, before the flex grids are set up.
            this.SetRecorViewerTrueDBGrid(ds, dsGridSchema, m_GroupId, m_TableGUId, m_TableGUIDs);

            MDIParent1 MDIP = MDIParent1.Instance();
            MDIP.UpdateProgessBar(81, 100, "Setting event handler...");
            this.SetRecorViewerFlexGrid(ds, dsGridSchema, m_GroupId, m_TableGUId, m_TableGUIDs);

            // Internal grid events are wired only after both kinds of grid are bound and
            // configured.
            IRecordViewer1.SetInternalGridEvents();                                                    

            // Input panels are configured after the grids, and then take their values from the
            // pagination dialog's own input panel.
            this.SetRecordViewerInputPanel();
            
            // Data binding across tables, like the relations earlier, is done only when more than
            // one table was loaded.
            if (m_TableGUIDs != null && m_TableGUIDs.Length > 1)
                IRecordViewer1.SetDataBinding();
            
            RecordViewerEventHandler rvEventHandler = new RecordViewerEventHandler(IRecordViewer1, m_GroupId, m_TableGUIDs);
            // Control captions are applied after the grids are built, and the hidden dataset is
            // passed along with them.
            this.SetRecordViewerControlText();
            
            // Formula columns are added after binding, once the GUID list is final.
            DatasetExtender.ecAddFormulaColumn(ds, m_TableGUIDs);

            // Charts come last. Any failure there is caught inside SetDashboardViewer and does not
            // undo the earlier setup.
            this.SetDashboardViewer(ds, dsGridSchema, m_GroupId);
        }

        /// <summary>
        /// Creates the viewer's layout controls from ec_ViewerTemplateControl rows in OrdinalNo
        /// order. Each row names a container and adds one control to it. The row can then nest a
        /// single grid, or a split container holding several grids, inside that control. Grid
        /// controls get a caption and three placeholder unbound columns so they show a body before
        /// any data source is set.
        /// </summary>
        void SetViewerTemplate()
        {
            //12/11/2012 - Introduced GridName(Part of an existing viewer) and GridSplitOrientation(Horizontal/Vertical)
            // Used to split (splitter pane) a tabpage into NoOfGrid e.g. two hrizontal panes for an invoice grid.
            string sqlCmd = @"SELECT ContainerName, ContainerPanelID,  
                                         ControlName, ControlTypeOf, Orientation, DockStyle, SplitterDistance, Height, Width, 
                                         TabAlignment, TabTextOrientation, TabStringAlignment, TabSizeMode, 
	                                     CanMoveTab, CanCloseTab, MultiLine, AutoHiding, VisualStyle, 
	                                     TabLayout, TabImage, TabImageFileStream, NoOfGrid, GridName, GridSplitOrientation  
                                  FROM ec_ViewerTemplateControl
                                  LEFT JOIN (SELECT ControlTypeID2=ControlTypeID, ControlTypeOf FROM ec_ControlType)AS ControlType
                                  ON ControlTypeID2=ControlTypeID WHERE ViewerTemplateID = '" + m_ViewerTemplateID.Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled + " Order by OrdinalNo ";

            string cname = string.Empty;
            // gridcount is incremented before it is used. The first grid row without a
            // c1TrueDBGrid-prefixed name becomes c1TrueDBGrid3, the next c1TrueDBGrid4; rows that
            // keep their own name advance the count too.
            int gridcount = 2;
            DataTable dtViewerTemplateControl = DataSetFactory.ExecuteQuery<DataTable>(sqlCmd, GlobalVariable.AppConnString);
            // ctrl is reassigned at the start of every row, so this first Control is only a
            // placeholder.
            Control ctrl = new Control();
            foreach (DataRow row in dtViewerTemplateControl.Rows)
            {
                // Container names are compared trimmed and lower-cased, so MAIN and MainContainer
                // both select MainContainer. Any other name is searched for recursively under
                // MainContainer.
                if (row["ContainerName"].ToString().ToLower().Trim() == "main" || row["ContainerName"].ToString().ToLower().Trim() == "maincontainer")
                    ctrl = IRecordViewer1.MainContainer;
                else
                    ctrl = ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, row["ContainerName"].ToString().Trim());

                if (ecExtender.ecIsTypeOfGrid(row["ControlTypeOf"].ToString()))
                {
                    gridcount++;
                    // A grid keeps its configured name only when it starts with c1truedbgrid in
                    // any case. A DBNull name turns into an empty string through ToString and
                    // fails the length test, so it gets a generated name.
                    if (row["ControlName"] != null && row["ControlName"].ToString().Length >= 12 && row["ControlName"].ToString().ToLower().Substring(0, 12) == "c1truedbgrid")
                        cname = row["ControlName"].ToString();
                    else
                        cname = "c1TrueDBGrid" + gridcount.ToString().Trim();
                }
                else
                    cname = row["ControlName"].ToString();
                
                // Adds the row's control to the container with all its layout and tab settings.
                // Numeric and boolean columns are converted from their text form first.
                ecExtender.ecAddControl(ctrl, row["ContainerPanelID"].ToString(),
                                    cname,
                                    row["ControlTypeOf"].ToString(),
                                    row["Orientation"].ToString(),
                                    row["DockStyle"].ToString(),
                                    ecExtender.ecToNumber<double>(row["SplitterDistance"].ToString()),
                                    ecExtender.ecToNumber<int>(row["Height"].ToString()),
                                    ecExtender.ecToNumber<int>(row["Width"].ToString()),
                                    row["TabAlignment"].ToString(),
                                    row["TabTextOrientation"].ToString(),
                                    row["TabStringAlignment"].ToString(),
                                    row["TabSizeMode"].ToString(),
                                    ecExtender.ecToBool(row["CanMoveTab"].ToString()),
                                    ecExtender.ecToBool(row["CanCloseTab"].ToString()),
                                    ecExtender.ecToBool(row["MultiLine"].ToString()),
                                    ecExtender.ecToBool(row["AutoHiding"].ToString()),
                                    row["VisualStyle"].ToString(),
                                    row["TabLayout"].ToString(),
                                    row["TabImageFileStream"]);

                //12/11/2012 - Introduced GridName(Part of an existing viewer) and GridSplitOrientation(Horizontal/Vertical)
                // Used to split (splitter pane) a tabpage into NoOfGrid e.g. two hrizontal panes for an invoice grid.
                
                if (row["NoOfGrid"] != null && ecExtender.ecToNumber<int>(row["NoOfGrid"].ToString()) == 1)
                {
                    //Required because the new control is added to the same container cname and hence causing incorrect naming
                    ctrl = ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                    // GridName names the inner control, and its type is inferred from that name:
                    // one containing inputpanel becomes an input panel, one containing c1flexgrid
                    // becomes a flex grid, and anything else a TrueDBGrid. The inferred type is
                    // written back into the row, so the grid check after the branches sees the
                    // inner control's type rather than the outer one's.
                    cname = row["GridName"].ToString();
                    if (cname.ToLower().IndexOf("inputpanel") >= 0)
                        row["ControlTypeOf"] = "c1inputpanel";
                    else if (cname.ToLower().IndexOf("c1flexgrid") >= 0)
                        row["ControlTypeOf"] = "c1flexgrid";
                    else
                        row["ControlTypeOf"] = "c1truedbgrid";

                    // The inner control is docked with F inside the control just created for this
                    // row.
                    ecExtender.ecAddControl(ctrl, row["ContainerPanelID"].ToString(),
                                        cname,
                                        row["ControlTypeOf"].ToString(),
                                        row["Orientation"].ToString(), "F",
                                        ecExtender.ecToNumber<double>(row["SplitterDistance"].ToString()),
                                        ecExtender.ecToNumber<int>(row["Height"].ToString()),
                                        ecExtender.ecToNumber<int>(row["Width"].ToString()),
                                        row["TabAlignment"].ToString(),
                                        row["TabTextOrientation"].ToString(),
                                        row["TabStringAlignment"].ToString(),
                                        row["TabSizeMode"].ToString(),
                                        ecExtender.ecToBool(row["CanMoveTab"].ToString()),
                                        ecExtender.ecToBool(row["CanCloseTab"].ToString()),
                                        ecExtender.ecToBool(row["MultiLine"].ToString()),
                                        ecExtender.ecToBool(row["AutoHiding"].ToString()),
                                        row["VisualStyle"].ToString(),
                                        row["TabLayout"].ToString(),
                                        row["TabImageFileStream"]);
                }
                else if (row["NoOfGrid"] != null && ecExtender.ecToNumber<int>(row["NoOfGrid"].ToString()) > 1)
                {
                    //Inner Loop
                    int noOfGrids = ecExtender.ecToNumber<int>(row["NoOfGrid"].ToString());
                    // GridName holds a comma-separated list with one name per pane. The split
                    // container is named after the first, e.g. Orders,Lines gives splitOrders.
                    string[] gridName = ecExtender.ecToStringArray(row["GridName"].ToString(), ',', true, true);
                    string splitName = "split" + gridName[0];
                    //Required because the new control is added to the same container cname and hence causing incorrect naming
                    ctrl = ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                    cname = splitName;
                    // The split container gets GridSplitOrientation as its orientation and is
                    // docked with F inside the row's control.
                    ecExtender.ecAddControl(ctrl, row["ContainerPanelID"].ToString(),
                                    cname,
                                    "c1splitcontainer",
                                    row["GridSplitOrientation"].ToString(), "F",
                                    ecExtender.ecToNumber<double>(row["SplitterDistance"].ToString()),
                                    ecExtender.ecToNumber<int>(row["Height"].ToString()),
                                    ecExtender.ecToNumber<int>(row["Width"].ToString()),
                                    row["TabAlignment"].ToString(),
                                    row["TabTextOrientation"].ToString(),
                                    row["TabStringAlignment"].ToString(),
                                    row["TabSizeMode"].ToString(),
                                    ecExtender.ecToBool(row["CanMoveTab"].ToString()),
                                    ecExtender.ecToBool(row["CanCloseTab"].ToString()),
                                    ecExtender.ecToBool(row["MultiLine"].ToString()),
                                    ecExtender.ecToBool(row["AutoHiding"].ToString()),
                                    row["VisualStyle"].ToString(),
                                    row["TabLayout"].ToString(),
                                    row["TabImageFileStream"]);

                    //Required because the new control is added to the same container cname and hence causing incorrect naming
                    for (int g = 0; g < noOfGrids; g++)
                    {
                        // Each pass starts from the split container, whose name cname holds at
                        // this point, and adds one splitter panel to it.
                        ctrl = ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                        // Panel names join the pass index, a literal 1 and the grid name, e.g.
                        // pass 0 for Orders gives panel01Orders. The distance argument is 50
                        // divided by the grid count in integer arithmetic, so 2 grids give 25 and
                        // 3 give 16. GridSplitOrientation goes in the dock-style position here.
                        cname = "panel" + g + "1" + gridName[g];
                        ecExtender.ecAddControl(ctrl, row["ContainerPanelID"].ToString(),
                                    cname,
                                    "c1splitterpanel",
                                    row["Orientation"].ToString(),
                                    row["GridSplitOrientation"].ToString(),
                                    50 / noOfGrids,
                                    ecExtender.ecToNumber<int>(row["Height"].ToString()),
                                    ecExtender.ecToNumber<int>(row["Width"].ToString()),
                                    row["TabAlignment"].ToString(),
                                    row["TabTextOrientation"].ToString(),
                                    row["TabStringAlignment"].ToString(),
                                    row["TabSizeMode"].ToString(),
                                    ecExtender.ecToBool(row["CanMoveTab"].ToString()),
                                    ecExtender.ecToBool(row["CanCloseTab"].ToString()),
                                    ecExtender.ecToBool(row["MultiLine"].ToString()),
                                    ecExtender.ecToBool(row["AutoHiding"].ToString()),
                                    row["VisualStyle"].ToString(),
                                    row["TabLayout"].ToString(),
                                    row["TabImageFileStream"]);

                        //Required because the new control is added to the same container cname and hence causing incorrect naming
                        ctrl = ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                        // The grid inside each panel gets its type from its name, as in the
                        // single-grid case. Here the type is kept in a local and the row is left
                        // unchanged.
                        cname = gridName[g];
                        string ControlTypeOf = string.Empty;
                        if (cname.ToLower().IndexOf("inputpanel") >= 0)
                            ControlTypeOf = "c1inputpanel";
                        else if (cname.ToLower().IndexOf("c1flexgrid") >= 0)
                            ControlTypeOf = "c1flexgrid";
                        else
                            ControlTypeOf = "c1truedbgrid";

                        ecExtender.ecAddControl(ctrl, row["ContainerPanelID"].ToString(),
                                        cname,
                                        ControlTypeOf,
                                        row["Orientation"].ToString(), "F",
                                        ecExtender.ecToNumber<double>(row["SplitterDistance"].ToString()),
                                        ecExtender.ecToNumber<int>(row["Height"].ToString()),
                                        ecExtender.ecToNumber<int>(row["Width"].ToString()),
                                        row["TabAlignment"].ToString(),
                                        row["TabTextOrientation"].ToString(),
                                        row["TabStringAlignment"].ToString(),
                                        row["TabSizeMode"].ToString(),
                                        ecExtender.ecToBool(row["CanMoveTab"].ToString()),
                                        ecExtender.ecToBool(row["CanCloseTab"].ToString()),
                                        ecExtender.ecToBool(row["MultiLine"].ToString()),
                                        ecExtender.ecToBool(row["AutoHiding"].ToString()),
                                        row["VisualStyle"].ToString(),
                                        row["TabLayout"].ToString(),
                                        row["TabImageFileStream"]);
                        //Make it a TrueDBGrid with a dummy column data
                        if (ecExtender.ecIsTypeOfGrid(ControlTypeOf))
                        {
                            // The cast relies on ecAddControl having created a C1TrueDBGrid under
                            // that name. The unbound string columns and EmptyRows let the grid
                            // show columns and blank rows before it has any data source.
                            C1TrueDBGrid rs_ctrl = (C1TrueDBGrid)ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                            rs_ctrl.Caption = cname;
                            rs_ctrl.AlternatingRows = true;
                            rs_ctrl.ExtendRightColumn = true;
                            c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column1", 0, "String");
                            c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column2", 1, "String");
                            c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column3", 1, "String");
                            rs_ctrl.EmptyRows = true;
                        }
                        else if (ecExtender.ecIsTypeOfInputPanel(ControlTypeOf))
                        {
                            // An input panel gets a border of thickness 1 and a single label
                            // component named after the panel instead.
                            C1InputPanel rs_ctrl = (C1InputPanel)ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                            rs_ctrl.BorderThickness = 1;
                            c1InputPanelExtender.ecAddInputComponent(rs_ctrl, "Label1", "InputLabel", cname, "none", "Y", cname, 0, 0, 0, 0, "", "");
                        }
                        //Required because the new control is added to the same container cname and hence causing incorrect naming
                        cname = "split" + gridName[0];
                    }
                }

                // This final check uses the row's ControlTypeOf, which the single-grid branch may
                // have overwritten, and formats whatever control cname names at this point.
                if (ecExtender.ecIsTypeOfGrid(row["ControlTypeOf"].ToString()))
                {
                    C1TrueDBGrid rs_ctrl = (C1TrueDBGrid)ecFunction.FindControlRecursively(IRecordViewer1.MainContainer, cname);
                    rs_ctrl.Caption = cname;
                    rs_ctrl.AlternatingRows = true;
                    rs_ctrl.ExtendRightColumn = true;
                    c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column1", 0, "String");
                    c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column2", 1, "String");
                    c1TrueGridExtender.ecAddUnboundColumn(rs_ctrl, "Column3", 1, "String");
                    rs_ctrl.EmptyRows = true;
                }
            }
        }

        /// <summary>
        /// Loads the group's hidden tables from ec_TableGroupDataset. Each row that has both a
        /// select text and a table name adds one entry to six parallel arrays, so index x refers to
        /// the same row in all of them; rows missing either are skipped. The select text and the
        /// group where clause are both run through ecParser.EvaluateExpression against the viewer
        /// before they are used.
        /// </summary>
        void SetHiddenDataSet()
        {
            //Set hidden dataset
            string sqlCmd = @"SELECT DatasetTableName, SelectText, GroupWhereClause, Visible, AllowUpdate, ShowFilterBar FROM ec_TableGroupDataset 
                                  LEFT JOIN (SELECT GroupID2=GroupID, GroupWhereClause FROM ec_TableGroup) AS b ON GroupID2=GroupID  
                                  WHERE GroupId='" + m_GroupId.Trim().Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled;
            DataTable dtHiddenDataset = DataSetFactory.ExecuteQuery<DataTable>(sqlCmd, GlobalVariable.AppConnString);

            string[] TableNames = null;
            string[] SelectTexts = null;
            string[] WhereClauses = null;
            string[] Visibles = null;
            string[] AllowUpdates = null;
            string[] ShowFilterBars = null;
            ecParser parser = new ecParser();
            foreach (DataRow row in dtHiddenDataset.Rows)
            {
                if (row["SelectText"] != null && row["SelectText"].ToString().Length > 0 && row["DatasetTableName"] != null && row["DatasetTableName"].ToString().Length > 0)
                {
                    TableNames = ecExtender.ecAppendStringArray(TableNames, new string[] { row["DatasetTableName"].ToString() });
                    // The evaluated select text reuses sqlCmd; the lookup query above has already
                    // run by this point.
                    sqlCmd = parser.EvaluateExpression((Control)IRecordViewer1, row["SelectText"].ToString());
                    SelectTexts = ecExtender.ecAppendStringArray(SelectTexts, new string[] { sqlCmd });
                    WhereClauses = ecExtender.ecAppendStringArray(WhereClauses, new string[] { parser.EvaluateExpression((Control)IRecordViewer1, row["GroupWhereClause"].ToString()) });
                    Visibles = ecExtender.ecAppendStringArray(Visibles, new string[] { row["Visible"].ToString() });
                    AllowUpdates = ecExtender.ecAppendStringArray(AllowUpdates, new string[] { row["AllowUpdate"].ToString() });
                    ShowFilterBars = ecExtender.ecAppendStringArray(ShowFilterBars, new string[] { row["ShowFilterBar"].ToString() });
                }
            }

            // Stays false when no table was loaded or when none is marked Visible.
            System.Boolean AtLeastOneTable2BeVisible = false;
            if (TableNames != null && TableNames.Length > 0)
            {
                // A new DataSet replaces the viewer's hidden dataset only when at least one table
                // qualified. Otherwise whatever it held before is kept.
                IRecordViewer1.HiddenDataset = new DataSet();
                for (int x = 0; x < TableNames.Length; x++)
                {
                    // Tables are added to a fresh DataSet in array order, so Tables[x] is the
                    // table just added and takes the name TableNames[x]. Visible, AllowUpdate and
                    // ShowFilterBar are stored as boolean extended properties on each table.
                    IRecordViewer1.HiddenDataset.Tables.Add(DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.AppConnString, ecExtender.ecAddWhereClause(SelectTexts[x], "", WhereClauses[x].ToString())));
                    IRecordViewer1.HiddenDataset.Tables[x].TableName = TableNames[x];
                    IRecordViewer1.HiddenDataset.Tables[x].ExtendedProperties.Add("Visible", ecExtender.ecToBool(Visibles[x]));
                    IRecordViewer1.HiddenDataset.Tables[x].ExtendedProperties.Add("AllowUpdate", ecExtender.ecToBool(AllowUpdates[x]));
                    IRecordViewer1.HiddenDataset.Tables[x].ExtendedProperties.Add("ShowFilterBar", ecExtender.ecToBool(ShowFilterBars[x]));
                    if (ecExtender.ecToBool(Visibles[x]) == true) AtLeastOneTable2BeVisible = true;
                }
            }

            // When any table is visible, the hidden dataset is shown in an embedded
            // DatasetViewerC1 form that is not top-level, fills its host and is attached to the
            // viewer.
            if (AtLeastOneTable2BeVisible)
            {
                DatasetViewerC1 dsViewer = new DatasetViewerC1();
                dsViewer.Setup(IRecordViewer1.HiddenDataset, false, false);
                dsViewer.TopLevel = false;
                dsViewer.Visible = true;
                dsViewer.Dock = DockStyle.Fill;
                IRecordViewer1.AttachDatasetViewer(dsViewer);
            }
            parser = null;
        }

        #region "Table Collection"

        /// <summary>
        /// Reads the ec_TableCollection rows for the group and/or table GUID and loads their data
        /// through DataSetFactory.RetrieveDataset, using the shared PaginationViewer. It returns
        /// null, with tableGUIDs null, when no row matches, while dtGridProperties is always
        /// assigned the query result. Each returned table gets DataMemberBindingName and GridType
        /// extended properties, looked up from its properties row.
        /// </summary>
        private DataSet RetrieveTableCollections(string groupID, string tableGUID, bool retrieveAllRecords, out DataTable dtGridProperties, out string[] tableGUIDs)
        {
            DataSet ds = null;
            tableGUIDs = null;

            string sqlCmd = string.Empty;

            // PrimaryKeys joins additionalKey and primaryKey with a comma when additionalKey is
            // not blank, e.g. BranchID and DocNo give BranchID,DocNo. DataMemberBindingName takes
            // the collection's own value first, then the first matching relation's, then
            // DatasetTableName. OUTER APPLY with TOP 1 keeps one output row per collection row.
            sqlCmd = @"SELECT OrdinalNo, TableGUId, ContainerName, 
                                  DatasetTableName=Rtrim(DatasetTableName), SourceTableName=Rtrim(ISNULL(SourceTableName,'')), TableDesc, 
                                  AllowAddNew = isnull(AllowAddNew, 1),  AllowUpdate = isnull(AllowUpdate, 1), AllowDelete,  AlternatingRows, 
                                  ShowEmptyRows, ShowFilterBar, ShowColumnFooter, ShowRecordSelector, FreezeColumnPosition, Zoom, 
                                  FontCaptionStyle, FontHeaderStyle, FontDetailStyle, FontHeaderStyle, FontFooterStyle, CaptionHeight, ColumnCaptionHeight, RowHeight, FooterHeight,    
                                  DataConnection, 
                                  SelectText, WhereClause, CommandText, SourceColumns, DatasetColumns, GroupWhereClause,
                                  PrimaryKeys = rtrim(additionalKey) + case when len(rtrim(ltrim(isnull(additionalKey,'')))) > 0 then ',' else '' end + rtrim(primaryKey),
                                  AllowExporting, AllowImporting, AllowSorting, AllowFiltering, DataView, 
                                  ForeColor, BackColor, CaptionForeColor, CaptionBackColor, HeaderForeColor, HeaderBackColor, DetailForeColor, DetailBackColor, 
                                  EvenRowForeColor, EvenRowBackColor, OddRowForeColor, OddRowBackColor, FooterForeColor, FooterBackcolor,  VerticalAllignment, TopMostParentTableName, 
                                  GridType, 
                                  DataMemberBindingName=CASE WHEN ISNULL(DataMemberBindingName,'') <>'' THEN DataMemberBindingName ELSE CASE WHEN ISNULL(DataMemberBindingName3,'') <> '' THEN DataMemberBindingName3 ELSE DatasetTableName END END, 
                                  FixedRowCount, MarqueeStyleEnum, DirectionAfterEnterEnum, ShowRowNo 
                           FROM ec_TableCollection AS a
                           LEFT JOIN (SELECT GroupID2=groupID, GroupWhereClause, TopMostParentTableName 
                                      FROM ec_TableGroup
                                     ) as tg ON GroupID2=groupId 
						   OUTER APPLY (SELECT TOP 1 GroupID3=groupID, DataMemberBindingName3=DataMemberBindingName, ChildTagName  
									    FROM ec_TableRelation as g
                                        WHERE g.GroupID=a.groupID  AND g.ChildTagName=a.DatasetTableName
                                       ) AS g  
                           WHERE " + GlobalVariable.StatusNotCancelled;

            // The filters read the fields rather than the groupID and tableGUID parameters; Setup
            // passes the same values, so the two agree there. With both blank, the query covers
            // every row that meets the status condition.
            if (m_GroupId != null && m_GroupId.Trim().Length > 0)
                sqlCmd += " AND GroupId='" + m_GroupId.Trim().Replace("'", "''") + "' ";

            if (m_TableGUId != null && m_TableGUId.Trim().Length > 0)
                sqlCmd += " AND TableGUId='" + m_TableGUId.Trim().Replace("'", "''") + "' ";

            sqlCmd += " ORDER BY OrdinalNo ";
            // The result table is named Table1.
            dtGridProperties = DataSetFactory.ExecuteQuery<DataTable>("Table1", sqlCmd, GlobalVariable.AppConnString);

            if (dtGridProperties.Rows.Count > 0)
            {
                string[] Cmds = new string[0];
                string[] CommandTexts = new string[0];
                string[] WhereClauses = new string[0];
                string[] Tables = new string[0];
                string[] SourceTables = new string[0];
                string[] SourceColumns = new string[0];
                string[] DatasetColumns = new string[0];
                string[] PrimaryKeys = new string[0];
                string[] DataConnections = new string[0];
                string globalWhereClause = string.Empty;

                // Only rows with a non-blank select text are loaded. Each such row adds exactly
                // one entry to every parallel array and to tableGUIDs, so the indexes line up for
                // RetrieveDataset.
                foreach (DataRow row in dtGridProperties.Rows)
                {
                    if ((row["SelectText"] != null && row["SelectText"].ToString().Trim().Length > 0))
                    {

                        if (row["SelectText"] != null)
                        {
                            Cmds = ecExtender.ecAppendStringArray(Cmds, new string[] { row["SelectText"].ToString() });

                            // The null branches add an empty string so all the arrays keep the
                            // same length; a DBNull value also becomes an empty string through
                            // ToString.
                            if (row["DataConnection"] != null)
                                DataConnections = ecExtender.ecAppendStringArray(DataConnections, new string[] { row["DataConnection"].ToString()});
                            else
                                DataConnections = ecExtender.ecAppendStringArray(DataConnections, new string[] { "" });
    
                            if (row["CommandText"] != null)
                                CommandTexts = ecExtender.ecAppendStringArray(CommandTexts, new string[] { row["CommandText"].ToString() });
                            else
                                CommandTexts = ecExtender.ecAppendStringArray(CommandTexts, new string[] { "" });
                            if (row["WhereClause"] != null)
                                WhereClauses = ecExtender.ecAppendStringArray(WhereClauses, new string[] { row["WhereClause"].ToString() });
                            else
                                WhereClauses = ecExtender.ecAppendStringArray(WhereClauses, new string[] { "" });
                            Tables = ecExtender.ecAppendStringArray(Tables, new string[] { row["DatasetTableName"].ToString().Trim() });
                            if (row["SourceTableName"] != null)
                                SourceTables = ecExtender.ecAppendStringArray(SourceTables, new string[] { row["SourceTableName"].ToString().Trim() });
                            else
                                SourceTables = ecExtender.ecAppendStringArray(SourceTables, new string[] { "" });
                            tableGUIDs = ecExtender.ecAppendStringArray(tableGUIDs, new string[] { row["TableGuid"].ToString() });

                            // DataRow name lookups fall back to a case-insensitive match, so
                            // sourceColumns, datasetColumns, primaryKeys and TableGuid find the
                            // columns selected above.
                            if (row["sourceColumns"] == null)
                            {
                                SourceColumns = ecExtender.ecAppendStringArray(SourceColumns, new string[] { "" });
                                DatasetColumns = ecExtender.ecAppendStringArray(DatasetColumns, new string[] { "" });
                            }
                            else
                            {
                                SourceColumns = ecExtender.ecAppendStringArray(SourceColumns, new string[] { row["sourceColumns"].ToString().Trim() });
                                DatasetColumns = ecExtender.ecAppendStringArray(DatasetColumns, new string[] { row["datasetColumns"].ToString().Trim() });
                            }

                            if (row["primaryKeys"] == null)
                                PrimaryKeys = ecExtender.ecAppendStringArray(PrimaryKeys, new string[] { "" });
                            else
                                PrimaryKeys = ecExtender.ecAppendStringArray(PrimaryKeys, new string[] { row["primaryKeys"].ToString().Trim() });
                        }
                    }
                }
                // The group where clause comes from the first row. With a group filter every row
                // joins the same ec_TableGroup row, so any row would give the same text.
                if (dtGridProperties.Rows[0]["GroupWhereClause"] != null)
                {
                    globalWhereClause = dtGridProperties.Rows[0]["GroupWhereClause"].ToString();
                }
                else
                    globalWhereClause = "";

                // When all records are wanted, each table's own WhereClause is used.
                if (retrieveAllRecords == true)
                    ds = DataSetFactory.RetrieveDataset(PaginationViewer.Instance(), DataConnections, SourceTables, Tables,
                                            Cmds, CommandTexts, SourceColumns, DatasetColumns, WhereClauses, globalWhereClause, PrimaryKeys, false);
                else
                {
                    // Otherwise every table's where clause is replaced by 1=0, which no row
                    // satisfies, so the tables come back with their columns and no data.
                    WhereClauses = new string[Cmds.Length];
                    for (int x = 0; x < Cmds.Length; x++) WhereClauses[x] = "1=0";
                    ds = DataSetFactory.RetrieveDataset(PaginationViewer.Instance(), DataConnections, SourceTables, Tables,
                                           Cmds, CommandTexts, SourceColumns, DatasetColumns, WhereClauses, globalWhereClause, PrimaryKeys, false);
                }

                //Assign Extended Property for DataMemberBinding and GridType
                for (int x = 0; x < ds.Tables.Count; x++)
                {
                    // Each loaded table is matched back to its properties row by DatasetTableName.
                    DataRow gridPropertiesRow = DatasetExtender.ecFindDataRowMannually(dtGridProperties, "DatasetTableName", ds.Tables[x].TableName);
                    if (gridPropertiesRow != null && gridPropertiesRow["DataMemberBindingName"] != null && gridPropertiesRow["DataMemberBindingName"].ToString().Length > 0)
                        ds.Tables[x].ExtendedProperties.Add("DataMemberBindingName", gridPropertiesRow["DataMemberBindingName"].ToString());
                    else
                        ds.Tables[x].ExtendedProperties.Add("DataMemberBindingName", gridPropertiesRow["DatasetTableName"].ToString());

                    // GridType F marks a flex grid; any other non-empty value, or an empty one,
                    // gives TrueDBGrid.
                    if (gridPropertiesRow != null && gridPropertiesRow["GridType"] != null && gridPropertiesRow["GridType"].ToString().Length > 0)
                        if (gridPropertiesRow["GridType"].ToString() == "F")
                            ds.Tables[x].ExtendedProperties.Add("GridType", "FlexGrid");
                        else
                            ds.Tables[x].ExtendedProperties.Add("GridType", "TrueDBGrid");
                    else
                        ds.Tables[x].ExtendedProperties.Add("GridType", "TrueDBGrid");
                }
            }
            // The field is assigned again here. When the method is called from Setup, the field is
            // the same variable as the out argument.
            m_TableGUIDs = tableGUIDs;
            return ds;
        }

        #endregion

        #region "Grid Schema"

        /// <summary>
        /// Loads the display and rule schema for the tables in m_TableGUIDs as one DataSet of 16
        /// named tables. tableNames[i] names the result of sqlCmd[i], so the two arrays must keep
        /// the same order and length. Callers find tables by these names, e.g. GeneralSettings for
        /// the TrueDBGrid adapter. This must run after RetrieveTableCollections has filled
        /// m_TableGUIDs.
        /// </summary>
        private DataSet RetrieveGridSchema()
        {
            string[] tableNames = { "GeneralSettings", "TableConstraints", "ColumnConstraints", "RowErrorProvider",
                                    "ColumnErrorProvider", "TableRowFilter", "ColumnPad", "ColumnDefaultValue", "ColumnCustomFormula", 
                                    "ValueItem", "DropDown", "LookupViewer", "ColumnHyperlink", "ColumnFormat", "FormulaColumn", "GridStyle"};

            string[] sqlCmd = new string[16];
            // Every query shares this filter on the loaded table GUIDs plus the status condition.
            string WhereClause = " WHERE TableGUID IN " + ecExtender.ecToStringSqlWhereInClauseFormat(m_TableGUIDs) + " AND " + GlobalVariable.StatusNotCancelled;
            sqlCmd[0] = @"SELECT OrdinalNo, TableGUId, ContainerName, DatasetTableName=Rtrim(DatasetTableName), SourceTableName, TableDesc, 
                                  DocModeId, DocDefinedLength, WithRelations, PrimaryKey, AdditionalKey, AcceptChangesAtOnce, AllowEditingPrimaryKey,
                                  AllowAddNew = isnull(AllowAddNew, 1),  AllowUpdate = isnull(AllowUpdate, 1), AllowDelete,  AllowOldRowDelete = isnull(AllowOldRowDelete, 0), 
								  AlternatingRows, AllowDrag, AllowDrop, DeleteAfterDragAndDrop, DragAndDropControlName, 
								  AutoIncrementColumnName, AutoDecrementColumnName, AutoNumberedColumnName, 
                                  ShowEmptyRows, ShowFilterBar, ShowColumnFooter, ShowRecordSelector, FreezeColumnPosition, Zoom, 
                                  FontCaptionStyle, FontHeaderStyle, FontDetailStyle, FontHeaderStyle, FontFooterStyle, CaptionHeight, ColumnCaptionHeight, RowHeight, FooterHeight,    
                                  AllowExporting, AllowImporting, AllowSorting, AllowFiltering, DataView, 
                                  ForeColor, BackColor, CaptionForeColor, CaptionBackColor, HeaderForeColor, HeaderBackColor, DetailForeColor, DetailBackColor, 
                                  EvenRowForeColor, EvenRowBackColor, OddRowForeColor, OddRowBackColor, FooterForeColor, FooterBackcolor,  VerticalAllignment, TopMostParentTableName, 
                                  GridType, 
                                  DataMemberBindingName=CASE WHEN ISNULL(DataMemberBindingName,'') <>'' THEN DataMemberBindingName ELSE CASE WHEN ISNULL(DataMemberBindingName3,'') <> '' THEN DataMemberBindingName3 ELSE DatasetTableName END END, 
                                  FixedRowCount, MarqueeStyleEnum, DirectionAfterEnterEnum, ShowRowNo, ColumnCaptionVertAlignment     
                           FROM ec_TableCollection 
                           LEFT JOIN (SELECT GroupID2=groupID, GroupWhereClause, TopMostParentTableName FROM ec_TableGroup) as tg 
						   ON GroupID2=groupId 
						   LEFT JOIN (SELECT GroupID3=groupID, DataMemberBindingName3=DataMemberBindingName, ChildTagName  
									  FROM ec_TableRelation) AS r ON GroupID3=groupID  AND ChildTagName=DatasetTableName " + WhereClause;

            sqlCmd[1] = @"SELECT TableGUID, constraintExpression   
                               FROM ec_TableConstraint " + WhereClause;

            sqlCmd[2] = @"SELECT TableGUID, seqNo, ColumnName, constraintExpression
                                   FROM ec_ColumnConstraint " + WhereClause;

            sqlCmd[3] = @"SELECT TableGUID, DatasetTableName, ColumnName, ErrorExp 
                               FROM ec_TableErrorProvider " + WhereClause + " ORDER BY DatasetTableName ";

            sqlCmd[4] = @"SELECT TableGUID, seqNo,  ColumnName, ColumnErrorExpression
                               FROM ec_ColumnErrorProvider " + WhereClause;

            sqlCmd[5] = @"SELECT TableGUID, seqNo, TargetTable, RowFilterExpression
                                FROM ec_TableRowFilter " + WhereClause;

            sqlCmd[6] = @"SELECT TableGUID, ColumnName, DefinedLength, PrePadChr, PostPadChr, Prefix, Suffix
                                FROM  ec_ColumnPad " + WhereClause;

            // Combines SQL Server column defaults, read from sysobjects, syscolumns and
            // syscomments for the source tables, with the configured defaults. Parentheses and
            // single quotes are stripped from the catalog text, so ('N') becomes N and ((0))
            // becomes 0. Columns with no default text are excluded, and catalog rows carry empty
            // DefaultValueExp and FixedValueExp.
            sqlCmd[7] = @"SELECT TableGUID, SC.NAME AS 'ColumnName', replace(replace(replace(SM.TEXT,'(',''),')',''),'''','') AS 'DefaultValue',
                                      '' as 'DefaultValueExp', '' as 'FixedValueExp' 
                               FROM dbo.sysobjects SO INNER JOIN dbo.syscolumns SC ON SO.id = SC.id 
                               LEFT JOIN dbo.syscomments SM ON SC.cdefault = SM.id
                               LEFT JOIN (SELECT TableName2=rtrim(SourceTableName), TableGUID FROM ec_TableCollection " + WhereClause + ") AS tc ON TableName2=so.Name WHERE SO.xtype = 'U' and isnull(SM.TEXT,'A') <> 'A' and so.name IN (SELECT rtrim(SourceTableName) FROM ec_TableCollection " + WhereClause + ") UNION ALL SELECT TableGUId, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp FROM ec_ColumnDefaultValue " + WhereClause;

            // Custom formulas are ordered by trigger column and then OrderNo, which sets the order
            // in which each trigger's formulas are listed.
            sqlCmd[8] = @"SELECT TableGUID,OrderNo, ColumnTrigger, TargetTable, TargetRow, TargetColumn, ColumnExpression
                              FROM ec_lnkColumnTriggerToCustomFormula 
                              LEFT JOIN (SELECT  CustomFormulaSeqNo as tblCustomFormulaSeqNo, TableGUID as CustomFormulaTableGUID, TargetTable, TargetRow, TargetColumn, ColumnExpression
                                         FROM ec_ColumnCustomFormula) as CustomFormula 
                              ON TableGUID=CustomFormulaTableGUID and CustomFormulaSeqno=tblCustomFormulaSeqNo " + WhereClause + " order by ColumnTrigger, OrderNo ";
                              
            sqlCmd[9] = @"SELECT TableGUId, ColumnName, PresentationEnum, ActualValues, DisplayValues, ValidateEntry FROM ec_ColumnValueItem " + WhereClause;

            // Drop-downs, like lookup viewers below, use the lookup collection's select text when
            // it is not empty and their own otherwise. Both are ordered by column name.
            sqlCmd[10] = @"SELECT TableGUId, ColumnName, PresentationEnum, 
                                       SelectText=CASE WHEN ISNULL(LookupSelectText,'')='' THEN SelectText ELSE LookupSelectText END, 
                                       ValidateEntry, DBLinkKey, LookupID, DataConnection  
                                       FROM ec_ColumnDropDown 
                                       LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText, DBLinkKey, DataConnection  
                                                    FROM ec_LookupCollection 
                                                  ) AS lk ON LookupID2=LookupID  " + WhereClause + " order by columnName ";

            sqlCmd[11] = @"SELECT TableGUId, DatasetTableName, ColumnName, SelectText=CASE WHEN ISNULL(LookupSelectText,'')='' THEN SelectText ELSE LookupSelectText END,
                                                 GroupWhereClause, FilterExpression, 
                                                 SourceColumns, TargetColumns, ValidateEntry, RetrieveAllRecords, AllowMultipleSelection, 
                                                 DBLinkKey, LookupID, DataConnection   
            		                      FROM ec_ColumnLookupViewer 
                                          LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText, DBLinkKey, DataConnection  
                                                     FROM ec_LookupCollection 
                                                    ) AS lk ON LookupID2=LookupID  
                                          LEFT JOIN (SELECT id=TableGUID, DatasetTableName, GroupWhereClause  FROM ec_TableCollection
                                                     LEFT JOIN (SELECT GroupID2=GroupID, GroupWhereClause FROM ec_TableGroup
                                                               ) AS g ON  GroupID2=GroupID
                                                     ) tc ON tableGUID=id " + WhereClause + " order by columnName ";

            sqlCmd[12] = @"SELECT TableGUId, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp   
                                            FROM ec_ColumnHyperlink " + WhereClause;

            sqlCmd[13] = @"SELECT TableGUId, ColumnName, ColumnCaption, ColumnHeadingAlignment, HorizontalAlignment, VerticalAlignment, ColumnFormatEnum, NumberFormatEnum, 
                                       Lock, Hide, Required, Encrypted, Height, Width, RoundOff, RemoveSpecialChar, ColumnFooterText, ColumnIndex, 
									   FetchForeColor, FetchBackColor, RegexString, FetchCellStyleColumnName, FetchFontStyle, FetchCellStyleLocked, CellMergeEnum, CellTipHeaderText, CellTipColumnName, MinValue, MaxValue   
                                       FROM ec_ColumnFormat " + WhereClause;

            sqlCmd[14] = @"SELECT TableGuid,FormulaColumnName, ColumnType, Expression, RunningBalanceAddColumnNames, RunningBalanceDeductColumnNames, UnboundColumnIndex  
                                FROM ec_ColumnFormula " + WhereClause;

            // Only the style row with the highest SeqNo among the loaded tables is returned.
            sqlCmd[15] = @"SELECT Top 1 TableGUID, SeqNo, TableDesc, AlternatingRows, ShowEmptyRows, ShowFilterBar, ShowColumnFooter, ShowRecordSelector, 
	                            FreezeColumnPosition, Zoom, FontCaptionStyle, FontHeaderStyle, FontDetailStyle, FontFooterStyle, CaptionHeight, ColumnCaptionHeight, RowHeight, FooterHeight, DataView, 
                                ForeColor, BackColor, CaptionForeColor, CaptionBackColor, HeaderForeColor, HeaderBackColor, DetailForeColor, DetailBackColor, 
                                EvenRowForeColor, EvenRowBackColor, OddRowForeColor, OddRowBackColor, FooterForeColor, FooterBackColor, VerticalAllignment,  
	                            MarqueeStyleEnum,  DirectionAfterEnterEnum, ShowRowNo, ColumnCaptionVertAlignment 
                                FROM ec_TableGridStyle  " + WhereClause + " ORDER BY SeqNo DESC";

            return DataSetFactory.ExecuteQueryToDataSet(GlobalVariable.AppConnString, tableNames, sqlCmd);
        }


        #endregion

        #region "Set up NormalGrid - FlexGrid"
        /// <summary>
        /// Runs only when the viewer has a flex grid array. The c1FlexGridAdapter constructor
        /// receives the data and the full schema, and the reference is not kept.
        /// </summary>
        private void SetRecorViewerFlexGrid(DataSet ds, DataSet dsGridSchema, string groupId, string tableGUId, string[] tableGUIDs)
        {
            if (IRecordViewer1.GetC1FlexGridArray() != null)
            {
                c1FlexGridAdapter c1FGridAdapter = new c1FlexGridAdapter(IRecordViewer1, ds, dsGridSchema, groupId, tableGUId, tableGUIDs);
            }
        }
        #endregion

        #region "Set up TrueDBGrid"

        /// <summary>
        /// Runs only for a non-empty TrueDBGrid array. The adapter gets the GeneralSettings schema
        /// table, and its GUID list goes into the event arguments with the whole schema. An event
        /// handler is built over the hidden dataset loaded earlier, and decorators are attached
        /// last.
        /// </summary>
        private void SetRecorViewerTrueDBGrid(DataSet ds, DataSet dsGridSchema, string groupId, string tableGUId, string[] tableGUIDs)
        {
            if (IRecordViewer1.GetC1TrueDBGridArray() != null && IRecordViewer1.GetC1TrueDBGridArray().Length > 0)
            {
                //Set up TrueDBGrid GridSetting
                c1TrueDBGridAdapter c1TrueGridAdapter;
                c1TrueGridAdapter = new c1TrueDBGridAdapter(IRecordViewer1, ds, dsGridSchema.Tables["GeneralSettings"], groupId, tableGUId, tableGUIDs);
                c1TrueDBGridEventArgs c1TrueDBGridEventArg = new c1TrueDBGridEventArgs(IRecordViewer1.GetC1TrueDBGridArray(), c1TrueGridAdapter.GetTableGUIDs(), dsGridSchema);
                c1TrueDBGridEventHandler c1TrueDBGridEventHdler = new c1TrueDBGridEventHandler((Control)IRecordViewer1, IRecordViewer1.HiddenDataset, m_GroupId);
                c1TrueGridAdapter.AttachTrueDBGridDecorators((Control)IRecordViewer1);
            }
        }
        #endregion

        #region "Set up InputPanel"
        /// <summary>
        /// Configures the input panels, then copies values from the shared pagination dialog's
        /// input panel into the viewer's first input panel, matching components by name.
        /// </summary>
        private void SetRecordViewerInputPanel()
        {
            if (IRecordViewer1.GetC1InputPanelArray() != null)
            {
                c1InputPanelAdapter c1InputPanel = new c1InputPanelAdapter(IRecordViewer1.GetC1InputPanelArray(), m_GroupId, string.Empty);
                PaginationViewer _PaginationViewer = PaginationViewer.Instance();

                // Copying needs components on both sides.
                if (_PaginationViewer.c1InputPanel != null && _PaginationViewer.c1InputPanel.Items.Count > 0
                    && IRecordViewer1.GetC1InputPanelArray() != null && IRecordViewer1.GetC1InputPanelArray()[0].Items.Count > 0 )
                {
                    // Only text boxes, combo boxes and date pickers are copied. The dialog has to
                    // report an index above zero for the name and a non-empty value, or the
                    // viewer's value stays as it is. An exception on one component is swallowed,
                    // so the rest are still processed.
                    foreach (InputComponent inp in IRecordViewer1.GetC1InputPanelArray()[0].Items)
                    {
                        try
                        {
                            if (inp is InputTextBox || inp is InputComboBox || inp is InputDatePicker)
                                
                                if (_PaginationViewer.GetInputComponentIndex(inp.Name) > 0)
                                    if (_PaginationViewer.GetInputComponentValue(inp.Name) != "")
                                    inp.Text = _PaginationViewer.GetInputComponentValue(inp.Name);
                        }
                        catch{}
                    }
                }
            }
        }
        #endregion

        #region "Set controls text"
        /// <summary>
        /// Applies captions from ec_ControlCollection for the group; a null group is queried as an
        /// empty ID. Nothing is applied when no row matches.
        /// </summary>
        void SetRecordViewerControlText()
        {
            string sqlCmd = @"SELECT ControlName, ControlText                                           
                                  FROM ec_ControlCollection 
                                  WHERE GroupID = '" + (m_GroupId ?? "").Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled;

            DataTable dt_ctrlCol = DataSetFactory.ExecuteQuery<DataTable>(sqlCmd, GlobalVariable.AppConnString);
            if (dt_ctrlCol.Rows.Count > 0) ecFunction.SetControlText((Control)IRecordViewer1, dt_ctrlCol, IRecordViewer1.HiddenDataset);
        }

        #endregion "Set controls text"

        #region "Set Pagination Viewer"

        /// <summary>
        /// Reads the group's pagination settings. When any of the three is non-empty, it shows the
        /// shared PaginationViewer modally and stores its ContinueProcessing in m_Continue. With no
        /// row, or all three empty, no dialog appears and m_Continue keeps its value.
        /// </summary>
        void SetPaginationViewer()
        {
            //m_GroupId is required to get the pagination Guid

            string sqlCmd = @"SELECT PaginationSchema, PaginationInputPanelGuid, PaginationInstruction  
                                  FROM ec_TableGroup 
                                  WHERE GroupID = '" + (m_GroupId ?? "").Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled;

            DataTable currentDataTable = DataSetFactory.ExecuteQuery<DataTable>(sqlCmd, GlobalVariable.AppConnString);
            if (currentDataTable != null && currentDataTable.Rows.Count > 0)
            {
                string paginationGuId = currentDataTable.Rows[0]["PaginationInputPanelGuid"].ToString();
                string paginationSchema = currentDataTable.Rows[0]["PaginationSchema"].ToString();
                string paginationInstruction = currentDataTable.Rows[0]["PaginationInstruction"].ToString();

                // The key joins the active group and the panel GUID with a hyphen, e.g. group G1
                // and GUID P7 give G1-P7. The singleton is set up again only when this key differs
                // from its current one, so reopening the same group keeps the dialog's current
                // state.
                string paginationKey = GlobalVariable.ActiveSystemGroupID + "-" + paginationGuId;
                
                if (paginationGuId.Length > 0 || paginationSchema.Length > 0 || paginationInstruction.ToString().Length > 0)
                {
                    PaginationViewer _PaginationViewer = PaginationViewer.Instance();
                    if (_PaginationViewer.PaginationKey != paginationKey) _PaginationViewer.Setup(paginationGuId, paginationSchema, paginationInstruction, paginationKey);
                    IRecordViewer1.PaginationInputPanelGuid = paginationGuId;
                    IRecordViewer1.PaginationSchema = paginationSchema;
                    IRecordViewer1.PaginationInstruction = paginationInstruction;

                    // ShowDialog blocks until the dialog closes; its ContinueProcessing then
                    // decides whether Setup goes on.
                    _PaginationViewer.ShowDialog();
                    m_Continue = _PaginationViewer.ContinueProcessing;
                }
                if (currentDataTable != null)
                    currentDataTable.Dispose();
            }

        }
        #endregion

        #region "Set Grid ArrayDataSource"

        /// <summary>
        /// Binds each TrueDBGrid and FlexGrid to the table chosen by the number in its name, minus
        /// one, e.g. a name whose number is 2 binds ds.Tables[1]. A bound grid is renamed to its
        /// table's name and bound to that table's DefaultView. Grids whose index falls outside the
        /// tables are left untouched. ds is passed by reference but never replaced.
        /// </summary>
        void SetGridArrayDataSource(ref DataSet ds, DataTable dtGridProperties)
        {
            C1TrueDBGrid[] gridArry = IRecordViewer1.GetC1TrueDBGridArray();
            C1FlexGrid[] flexGridArry = IRecordViewer1.GetC1FlexGridArray();
            string DatasetTableName = string.Empty;
            int indexer = 0;
            int id = 0;

            if (gridArry != null && gridArry.Length > 0) 
            {
                // Relations are saved and cleared before the TrueDBGrids are bound, then restored
                // only if none were created in the meantime.
                DataRelation[] dsrels = DatasetExtender.ecGetRelations(ds);
                ds.Relations.Clear();
                for (int x = 0; x < gridArry.Length; x++)
                {
                    // Uses the same ecGetNumberFromStr arguments as the flex grid loop, so both
                    // kinds of grid map names to tables the same way.
                    id = ecExtender.ecGetNumberFromStr(gridArry[x].Name, true, true) - 1;
                    if (ds.Tables.Count > id && id >= 0)
                    {
                        // Each bound TrueDBGrid also gets floating cell tips.
                        gridArry[x].Name = ds.Tables[id].TableName;
                        gridArry[x].DataSource = ds.Tables[id].DefaultView;
                        //Enable Cell Tips
                        gridArry[x].CellTips = CellTipEnum.Floating;
                    }
                }
                if (dsrels != null && ds.Relations.Count == 0) DatasetExtender.ecSetRelations(ds, dsrels);
            }

            if (flexGridArry != null && flexGridArry.Length > 0) 
            {
                for (int x = 0; x < flexGridArry.Length; x++)
                {
                    id = ecExtender.ecGetNumberFromStr(flexGridArry[x].Name, true, true) - 1;
                    // A flex grid name without a number must not give index -1, hence the id >= 0
                    // check. A bound table's "_CustomSort" column, added only where sorting is
                    // allowed, is hidden.
                    if (ds.Tables.Count > id && id >= 0)
                    {
                        flexGridArry[x].Name = ds.Tables[id].TableName;
                        flexGridArry[x].DataSource = ds.Tables[id].DefaultView;
                        if (ds.Tables[id].Columns.Contains("_CustomSort"))
                            flexGridArry[x].Cols["_CustomSort"].Visible = false;
                    }
                }
            }
        }
        #endregion

        #region "Set Chart Viewer"

        /// <summary>
        /// Only a viewer with a chart control gets a dashboard. Any exception is caught; its
        /// message is shown on top only when GlobalVariable.ErrorLevelAlert is High, and otherwise
        /// it is dropped silently.
        /// </summary>
        void SetDashboardViewer(DataSet ds, DataSet dsGridSchema, string groupId)
        {
            if (IRecordViewer1.HasChartControl())
            {
                try
                {
                    DashboardAdapter dboardAdaptor = new DashboardAdapter();
                    dboardAdaptor.SetDashboardChart(IRecordViewer1, ds, groupId);
                }
                catch (Exception ex)
                {
                    if (GlobalVariable.ErrorLevelAlert == "High") ecFunction.MessageBoxOnTop(ex.Message, "Dashboard Setup Exception");
                }
            }
        }

        #endregion

    }

}
