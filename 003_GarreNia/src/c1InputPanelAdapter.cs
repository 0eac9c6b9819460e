/*
 * Configures an array of C1InputPanel controls from layout rows held in database tables, and does
 * all of the work inside the constructor. RetrieveInputPanelCatalog builds four SELECT statements,
 * either for one group or for one panel ID, and gets back a DataSet whose tables Setup reads by
 * name. Setup names the panels after the catalog rows, by row position. Then, for each catalog
 * row, it finds the panel by that name, filters the component, lookup and constraint views to the
 * row's InputPanelID, and applies them in a fixed order. Components are handed to the panel first;
 * event handlers, lookup decorators and constraint expressions are then attached by matching
 * component names against the panel's Items.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using C1.Win.C1InputPanel;

using GarreNia;
#endregion

namespace GarreNia {
    // Description:
    //  Adapter class to load configuration to C1InputPanel object
    class c1InputPanelAdapter {
        //Root Level
        private C1InputPanel[] m_c1InputPanelList;

        /// <summary>
        /// Group whose panels are loaded; it takes part in the query only when m_InputPanelGuid is
        /// null or empty.
        /// </summary>
        private string m_GroupID = string.Empty;
        /// <summary>
        /// When non-empty, retrieval is narrowed to the single ec_InputPanel row with this
        /// InputPanelID, and the group is ignored.
        /// </summary>
        private string m_InputPanelGuid = string.Empty;

        /// <summary>
        /// The caller's array reference is kept and its panels are modified in place. Setup runs
        /// before the constructor returns, so the panel names and contents are already set once the
        /// adapter exists. Panels are renamed by position, so the array needs at least as many
        /// entries as there are catalog rows.
        /// </summary>
        public c1InputPanelAdapter(C1InputPanel[] c1InputPanelArray, string groupID, string inputPanelGuid) {
            m_c1InputPanelList = c1InputPanelArray; // Cascade: c1InputPanel object, not only one container
            this.m_GroupID = groupID;
            this.m_InputPanelGuid = inputPanelGuid;
            Setup();
        }
        
        //
        // read and convert DatabaseCatalog to C1InputPanel
        //
        private void Setup() {
            // One call returns the four tables named in RetrieveInputPanelCatalog; the rest of
            // Setup only filters and reads them.
            DataSet dataSet = RetrieveInputPanelCatalog(m_GroupID, m_InputPanelGuid);
            // With no catalog row, the panels keep their names and receive nothing; with catalog
            // rows but no component rows, only the renaming below happens.
            if (dataSet.Tables["InputPanelCatalog"].Rows.Count > 0) {
                // Renaming has to come first, because GetInputPanelIndex finds each panel by the
                // name written here.
                SetInputPanelNames(dataSet.Tables["InputPanelCatalog"]);
                if (dataSet.Tables["InputComponent"].Rows.Count > 0) {                    
                    foreach (DataRowView rv in dataSet.Tables["InputPanelCatalog"].DefaultView) {
                        // The names were just copied from these rows, so the match normally lands
                        // on the panel at the row's own position; with duplicate panel names it
                        // lands on the first of them.
                        int InputPanelIndex = GetInputPanelIndex(rv["InputPanelName"].ToString());
                        // The same DefaultView is reused for every catalog row, so its RowFilter
                        // is replaced on each pass; the ID is trimmed before it is quoted into the
                        // filter.
                        dataSet.Tables["InputComponent"].DefaultView.RowFilter = "InputPanelID = '" + rv["InputPanelID"].ToString().Trim() + "'";
                        if (dataSet.Tables["InputComponent"].DefaultView.Count > 0) {
                            // 1st SetInputComponent
                            SetInputComponent(m_c1InputPanelList[InputPanelIndex], dataSet.Tables["InputComponent"].DefaultView);
                            // Handlers look components up in inputPanel.Items by name, so this
                            // call comes after SetInputComponent has passed every row to
                            // ecAddInputComponent.
                            SetEventHandler(m_c1InputPanelList[InputPanelIndex], dataSet.Tables["InputComponent"].DefaultView);
                            // Lookup rows are filtered to the same InputPanelID; like the
                            // constraints below, they are matched only to items already on the
                            // panel.
                            dataSet.Tables["InputComponentLookupViewer"].DefaultView.RowFilter = "InputPanelID = '" + rv["InputPanelID"].ToString().Trim() + "'";
                            
                            if (InputPanelIndex >= 0) SetInputComponentDecorator(m_c1InputPanelList[InputPanelIndex], dataSet.Tables["InputComponentLookupViewer"].DefaultView);

                            // 2nd SetInputComponent
                            dataSet.Tables["InputComponentConstraints"].DefaultView.RowFilter = "InputPanelID = '" + rv["InputPanelID"].ToString().Trim() + "'";
                            // Constraint expressions are filtered to this panel and stored on the
                            // matching items.
                            if (InputPanelIndex >= 0) SetInputComponentConstraints(m_c1InputPanelList[InputPanelIndex], dataSet.Tables["InputComponentConstraints"].DefaultView);

                            InputPanelIndex++;
                        }
                    }
                }
            }
        }        
        /// <summary>
        /// Searches the panel array by name, ignoring case and surrounding whitespace, and returns
        /// the first matching index, or -1 when no panel has that name. Example: " InputPanel1 "
        /// matches a panel named "inputpanel1".
        /// </summary>
        private int GetInputPanelIndex(string name) {
            for (int i = 0; i < m_c1InputPanelList.Length; i++) {
                if (m_c1InputPanelList[i].Name.ToLower().Trim() == name.ToLower().Trim())
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Builds one SELECT per result table, all filtered by the same criteria, and runs them in
        /// one call. In group mode (empty inputPanelGuid) each component-level query is a UNION ALL
        /// of two sets. The first is the rows owned by the group's panels. The second is the rows
        /// owned by any panel whose ID appears in a group panel's InputPanelGuid, relabelled with
        /// the group panel's own InputPanelID so that Setup applies them to that panel.
        /// </summary>
        private DataSet RetrieveInputPanelCatalog(string groupID, string inputPanelGuid) {
            // tableName and cmdText are paired by index, with constraints at 2 and the lookup
            // viewer at 3; only the indexes matter, not the order of assignment.
            string[] tableName = new string[4];
            tableName[0] = "InputPanelCatalog";
            tableName[1] = "InputComponent";
            tableName[3] = "InputComponentLookupViewer";
            tableName[2] = "InputComponentConstraints";
            String queryCriteria = string.Empty;
            // Both branches double single quotes in the supplied value before quoting it, and a
            // null groupID is treated as an empty string; GlobalVariable.StatusNotCancelled is
            // appended as a further condition.
            if (inputPanelGuid == null || inputPanelGuid.Length == 0)
                queryCriteria = " WHERE groupID ='" + (groupID ?? string.Empty).Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled; 
            else
                queryCriteria = " WHERE InputPanelID ='" + inputPanelGuid.Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled; 
            string[] cmdText = new string[4];

            // Need to load customized layout and standard layout simutanously 
            // 2 : OrdinalNo=ISNULL(OrdinalNo,0)+100 => 因為由0開始的排列會有些問題 所以動態補足=> 2011年3月18日
            if (inputPanelGuid == null || inputPanelGuid.Length == 0) {
                // Group mode: catalog rows for every panel in the group that matches the status
                // condition.
                cmdText[0] = "SELECT InputPanelID, InputPanelName FROM ec_InputPanel " + queryCriteria;
                // Rows of the group's own panels get OrdinalNo plus 100 (NULL counts as 0 and
                // becomes 100), while rows inherited through InputPanelGuid keep their stored
                // value. With ORDER BY OrdinalNo, an inherited row stored as 5 sorts before an own
                // row stored as 0, which is now 100. So inherited rows below 100 come ahead of all
                // own rows.
                cmdText[1] = @"SELECT InputPanelID, SeqNo, OrdinalNo=ISNULL(OrdinalNo,0)+100, InputComponentName, InputComponentType, Label, Text, 
                                      BreakType, Enabled, ErrorExp, Required, Maximum, Minimum, Height,  Width, PasswordChar, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText   
                               FROM ec_InputComponent 
                               LEFT JOIN (SELECT InputComponentTypeID2=InputComponentTypeID, InputComponentType=InputComponentTypeDesc FROM
                                                 ec_InputComponentType) as componenttype 
                                    ON InputComponentTypeID2=InputComponentTypeID
                               WHERE Rtrim(InputPanelID) IN (SELECT Rtrim(InputPanelID) FROM ec_InputPanel " + queryCriteria + ") AND " + GlobalVariable.StatusNotCancelled +
                               " UNION ALL SELECT b.InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentType, Label, Text, BreakType, Enabled, ErrorExp, Required, Maximum, Minimum, Height,  Width, PasswordChar, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText FROM ec_InputComponent AS a LEFT JOIN (SELECT InputComponentTypeID2=InputComponentTypeID, InputComponentType=InputComponentTypeDesc FROM ec_InputComponentType) as componenttype ON InputComponentTypeID2=InputComponentTypeID INNER JOIN (SELECT InputPanelID, InputPanelGuid " +
                               " FROM ec_InputPanel " + queryCriteria + " AND LEN(ISNULL(InputPanelGuid,'')) > 0 ) AS b ON a.InputPanelID=InputPanelGuid WHERE " + GlobalVariable.StatusNotCancelled + " ORDER BY OrdinalNo ";
                // Constraint rows use the same two-part UNION ALL. InputComponentName is joined in
                // from ec_InputComponent by InputPanelID and SeqNo, because
                // SetInputComponentConstraints matches rows to panel items by name.
                cmdText[2] = @"SELECT InputPanelID, SeqNo, InputComponentName, ConstraintsExp FROM ec_InputComponentConstraint 
                               LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent
                               ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo 
                               WHERE Rtrim(InputPanelID) IN (SELECT Rtrim(InputPanelID) FROM ec_InputPanel " + queryCriteria + ") AND " + GlobalVariable.StatusNotCancelled +
                               " UNION ALL SELECT b.InputPanelID, SeqNo, InputComponentName, ConstraintsExp FROM ec_InputComponentConstraint AS a LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo INNER JOIN (SELECT InputPanelID, InputPanelGuid " +
                               " FROM ec_InputPanel " + queryCriteria + " AND LEN(ISNULL(InputPanelGuid,'')) > 0 ) AS b ON a.InputPanelID=InputPanelGuid WHERE " + GlobalVariable.StatusNotCancelled;
                // SelectText takes the LookupSelectText of the linked ec_LookupCollection row when
                // it is non-empty, otherwise the viewer's own SelectText. A missing lookup row
                // gives NULL, LEN of NULL is NULL, and the ELSE branch is used.
                cmdText[3] = @"SELECT InputPanelID, SeqNo, InputComponentName, LookupStyle, 
                                      SelectText=CASE WHEN LEN(LookupSelectText) > 0 THEN LookupSelectText ELSE SelectText END, 
                                      FilterExp, SourceColumns, TargetColumns, RetrieveAllRecords, AllowMultipleSelection 
                               FROM ec_InputComponentLookupViewer 
							   LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText FROM ec_LookupCollection ) AS lk ON LookupID2=LookupID 
                               LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent
                               ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo
                               WHERE Rtrim(InputPanelID) IN (SELECT Rtrim(InputPanelID) FROM ec_InputPanel " + queryCriteria + ") AND " + GlobalVariable.StatusNotCancelled +
                               " UNION ALL SELECT b.InputPanelID, SeqNo, InputComponentName, LookupStyle, SelectText=CASE WHEN LEN(LookupSelectText) > 0 THEN LookupSelectText ELSE SelectText END, FilterExp, SourceColumns, TargetColumns, RetrieveAllRecords, AllowMultipleSelection FROM ec_InputComponentLookupViewer AS a LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText FROM ec_LookupCollection ) AS lk ON LookupID2=LookupID LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo INNER JOIN (SELECT InputPanelID, InputPanelGuid " +
                               " FROM ec_InputPanel " + queryCriteria + " AND LEN(ISNULL(InputPanelGuid,'')) > 0  ) AS b ON a.InputPanelID=InputPanelGuid WHERE " + GlobalVariable.StatusNotCancelled;
            }
            else {
                // Single-panel mode: no UNION and no OrdinalNo offset, so only the panel's own
                // rows are read, in stored OrdinalNo order.
                cmdText[0] = "SELECT InputPanelID, InputPanelName FROM ec_InputPanel WHERE InputPanelID ='" + inputPanelGuid.Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled;
                cmdText[1] = "SELECT InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentType, Label, Text, BreakType, Enabled, ErrorExp, Required, Maximum, Minimum, Height,  Width, PasswordChar, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText FROM ec_InputComponent AS a LEFT JOIN (SELECT InputComponentTypeID2=InputComponentTypeID, InputComponentType=InputComponentTypeDesc FROM ec_InputComponentType) as componenttype ON InputComponentTypeID2=InputComponentTypeID " + queryCriteria + "AND " + GlobalVariable.StatusNotCancelled+" ORDER BY OrdinalNo ";
                cmdText[2] = "SELECT InputPanelID, SeqNo, InputComponentName, ConstraintsExp FROM ec_InputComponentConstraint AS a LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo " + queryCriteria +  "AND " + GlobalVariable.StatusNotCancelled;
                cmdText[3] = "SELECT InputPanelID, SeqNo, InputComponentName, LookupStyle, SelectText=CASE WHEN LEN(LookupSelectText) > 0 THEN LookupSelectText ELSE SelectText END, FilterExp, SourceColumns, TargetColumns, RetrieveAllRecords, AllowMultipleSelection FROM ec_InputComponentLookupViewer AS a LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText FROM ec_LookupCollection ) AS lk ON LookupID2=LookupID LEFT JOIN (SELECT InputPanelID2=InputPanelID, SeqNo3=SeqNo, InputComponentName FROM ec_InputComponent ) as inputcomponent ON InputPanelID2=InputPanelID AND SeqNo3=SeqNo " + queryCriteria + "AND " + GlobalVariable.StatusNotCancelled;
            }

            // The table names passed here are the ones Setup indexes by, so a change to any entry
            // of tableName must be made there too.
            return DataSetFactory.ExecuteQueryToDataSet(GlobalVariable.AppConnString, tableName, cmdText);
        }

        /// <summary>
        /// Renames panels purely by position: catalog row 0 names m_c1InputPanelList[0], row 1
        /// names [1], and so on. Panels beyond the row count keep their names.
        /// </summary>
        private void SetInputPanelNames(DataTable dt) {
            int InputPanelIndex = 0;
            foreach (DataRow rw in dt.Rows) {
                m_c1InputPanelList[InputPanelIndex].Name = rw["InputPanelName"].ToString();
                InputPanelIndex++;
            }
        }

        // Setting with dataset
        private void SetInputComponent(C1InputPanel inputPanel, DataView dvInputComponent) {
            // One parser evaluates the Text of every row for this panel; it is given no active
            // control, data set or row view before use.
            ecParser p = new ecParser();
            foreach (DataRowView rv in dvInputComponent) {

                // Rows with a blank type or a blank name are skipped, so they never reach the
                // panel and cannot later receive handlers, lookups or constraints.
                if (rv["InputComponentType"].ToString().Trim().Length > 0 && rv["InputComponentName"].ToString().Trim().Length > 0) {
                    // Label, Text and ToolTipText have global and special variables substituted.
                    // Text is then also evaluated by the parser, so a default text can be a {…}
                    // expression or arithmetic. Numeric columns go through ecToNumber<int>.
                    inputPanel.ecAddInputComponent
                        (rv["InputComponentName"].ToString(),
                         rv["InputComponentType"].ToString(),
                         rv["Label"].ToString().ecReplaceGlobalVariables().ecReplaceSpecialVariables(),
                         rv["BreakType"].ToString(),
                         rv["Enabled"].ToString(),
                         p.EvaluateExpression(rv["Text"].ToString().ecReplaceGlobalVariables().ecReplaceSpecialVariables()),
                         rv["Maximum"].ToString().ecToNumber<int>(),
                         rv["Minimum"].ToString().ecToNumber<int>(),
                         rv["Height"].ToString().ecToNumber<int>(),
                         rv["Width"].ToString().ecToNumber<int>(),
                         rv["PasswordChar"].ToString(),
                         rv["ToolTipText"].ToString().ecReplaceGlobalVariables().ecReplaceSpecialVariables()
                        );
                }
            }
            p = null;
        }

        /// <summary>
        /// For each lookup row, the first panel item whose trimmed, lower-cased name matches gets a
        /// c1InputPanelDecorator set up as a lookup viewer; rows that name no item are ignored.
        /// </summary>
        private void SetInputComponentDecorator(C1InputPanel inputPanel, DataView dvInputComponentLookupviewer) {
            foreach (DataRowView rv in dvInputComponentLookupviewer) {
                foreach (InputComponent inputComp in inputPanel.Items) {
                    if (inputComp.Name.ToLower().Trim() == rv["InputComponentName"].ToString().ToLower().Trim()) { // for already binded and updatable columns only
                        c1InputPanelDecorator c1InputPanelDecorator = new c1InputPanelDecorator(inputComp, rv["InputComponentName"].ToString());
                        // SourceColumns and TargetColumns are split into arrays, and the two flags
                        // are converted with ecToBool.
                        c1InputPanelDecorator.SetupLookupViewer(GlobalVariable.AppConnString, rv["LookupStyle"].ToString(), rv["SelectText"].ToString(), rv["SourceColumns"].ToString().ecToStringArray(), rv["TargetColumns"].ToString().ecToStringArray(), rv["RetrieveAllRecords"].ToString().ecToBool(), rv["AllowMultipleSelection"].ToString().ecToBool(), rv["FilterExp"].ToString());
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// One c1InputPanelEventHandler serves all components of the panel. Buttons are wired with
        /// their report, DTS and clear-control settings, and HTML labels get a click handler. Any
        /// component with an ErrorExp, or with Required set, is registered for error reporting.
        /// </summary>
        private void SetEventHandler(C1InputPanel inputPanel, DataView dv) {
            c1InputPanelEventHandler c1InputPanelEventHandle = new c1InputPanelEventHandler(inputPanel);
            string name = string.Empty;
            string exp = string.Empty;
            foreach (DataRowView rv in dv) {
                name = rv["InputComponentName"].ToString().Trim();
                // The type of the panel item, not the InputComponentType column, decides which
                // click handler is attached.
                if (inputPanel.Items[rv["InputComponentName"].ToString().Trim()] is InputButton) {
                    c1InputPanelEventHandle.SetButtonClickEventHandler(name, rv["ReportCatalogID"].ToString(), rv["DtsCatalogID"].ToString(), rv["ClearControlName"].ToString());
                }
                else if (inputPanel.Items[rv["InputComponentName"].ToString().Trim()] is InputHtmlLabel) {
                    c1InputPanelEventHandle.SetHtmlLabelClickEventHandler(name);
                }
                exp = rv["ErrorExp"].ToString().Trim();
                // Required alone, with an empty ErrorExp, is enough to register the error
                // provider; a row with neither is skipped.
                if (name.Length > 0 && (exp.Length > 0 || rv["Required"].ToString().ecToBool())) {
                    c1InputPanelEventHandle.SetInputComponentErrorProvider(name, exp, rv["Required"].ToString().ecToBool());
                }
            }
        }

        /// <summary>
        /// Stores each constraint expression in the Tag hash table of the first panel item with the
        /// same trimmed, case-insensitive name, under the key InputComponentConstraints; rows that
        /// name no item are dropped.
        /// </summary>
        private void SetInputComponentConstraints(C1InputPanel inputPanel, DataView dvContraints) {
            foreach (DataRowView rv in dvContraints) {
                foreach (InputComponent inputComp in inputPanel.Items) {
                    if (inputComp.Name.ToLower().Trim() == rv["InputComponentName"].ToString().ToLower().Trim()) { // for already binded and updatable columns only
                        inputComp.ecSetHashTableValueToTagProperty("InputComponentConstraints", rv["ConstraintsExp"].ToString());
                        break;
                    }
                }
            }
        }
    }
}
