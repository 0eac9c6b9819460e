/*
 * Configures the C1FlexGrid controls of a record viewer from grid schema tables and attaches a
 * decorator to each grid. The constructor takes the grids from the viewer and calls Setup. Setup
 * applies the GeneralSettings rows in SetFlexGridProperties only when the dataset has at least one
 * table, but it always builds the event objects and attaches the decorators. SetFlexGridProperties
 * finds each grid by its DatasetTableName, adds formula columns through AddUnboundColumns, and
 * loads caption cells for multi-row headers in SetFlexGridFixedHeader. Grids and table GUIDs are
 * paired by array position.
 */
using System.Data;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using C1.DataEngine;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Command;
using C1.Win.C1InputPanel;
using C1.Win.C1SplitContainer;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System.Drawing;
using System.Drawing.Printing;
using Evaluant.Calculator;

namespace GarreNia
{
    class c1FlexGridAdapter
    {
        #region private variable

        private IRecordViewer                m_RecordViewer;
        /// <summary>
        /// Grids taken from the viewer. Settings find a grid by table name through ecGetIndex,
        /// while AttachFlexGridDecorators pairs the grid at position i with m_TableGUIDs[i].
        /// </summary>
        private C1.Win.C1FlexGrid.C1FlexGrid[]   m_FlexGridList;   
        private String                     m_GroupID;
        private String                     m_TableGUID;
        private String[]                   m_TableGUIDs;
        /// <summary>
        /// Set in Setup to whatever dataset was passed, even a null or empty one, and returned
        /// unchanged by GetDataSet.
        /// </summary>
        private DataSet                    m_Dataset         = null;   
        #endregion

        #region public functions
        public c1FlexGridAdapter(IRecordViewer iRecordViewer1, DataSet ds, DataSet dsGridSchema, String groupID, String tableGUID, String[] tableGUIDs)
        {
            m_RecordViewer = iRecordViewer1;
            m_FlexGridList = iRecordViewer1.GetC1FlexGridArray();

            m_GroupID = groupID;
            m_TableGUID = tableGUID;

            m_TableGUIDs = tableGUIDs;
            // Setup runs last because it reads m_FlexGridList, m_TableGUIDs and m_GroupID, which
            // must be assigned first.
            Setup(ds, dsGridSchema, m_GroupID);
        }

        public DataSet GetDataSet()
        {
            return m_Dataset;
        }

        public String[] GetTableGUIDs()
        {
            return m_TableGUIDs;
        }

        #endregion

        #region private function
        private void Setup(DataSet ds, DataSet dsGridSchema, String groupID)
        {
            m_Dataset = ds;

            // With a null or table-less dataset no schema settings are applied, but the event
            // objects and decorators below are still created.
            if (m_Dataset != null && m_Dataset.Tables.Count > 0)
            {
                SetFlexGridProperties(dsGridSchema);
                SetCaptionForParentChildGrids();
                SetCaptionLocked();
            }

            c1FlexGridEventArgs fgevent1 = new c1FlexGridEventArgs(m_FlexGridList, m_TableGUIDs, dsGridSchema);
            // The viewer is cast to Control here and at the next call, so an IRecordViewer that is
            // not a Control throws InvalidCastException.
            c1FlexGridEventHandler fgeventHandler1 = new c1FlexGridEventHandler((Control)m_RecordViewer, m_RecordViewer.HiddenDataset, m_GroupID);

            AttachFlexGridDecorators((Control)m_RecordViewer);
        }

        private void AddCustomSort(DataTable dt, String customSortColName)
        {
            dt.ecAddDataColumn(customSortColName, "String");
        }

        private void AddCustomLock(DataTable dt, String customLockColName)
        {
        }

        private void SetCaptionForParentChildGrids()
        {           
        }

        //Attach the standard decorators for custom sort and ownerdraw cell.
        public void AttachFlexGridDecorators(Control gridContainer)
        {
            // m_TableGUIDs must have at least as many entries as there are grids, or indexing it
            // throws IndexOutOfRangeException.
            for (int i = 0; i < m_FlexGridList.Length; i++)
            {                
                // The decorator is not kept in a field. It stays reachable because its constructor
                // subscribes its methods to the grid's events. It also stores the user-and-GUID
                // key in the grid's "GridGUID" tag.
                c1FlexGridDecorator c1FlexGridDecorator1 = new c1FlexGridDecorator(gridContainer, m_FlexGridList[i], GlobalVariable.UserId.Trim() + "-" + m_TableGUIDs[i]);
            }
        }

        private void SetFlexGridProperties(DataSet dsGridSchema)   
        {            
            String fixedRowCountTableGuids = string.Empty;
            String topMostParentTableName = string.Empty;

            //foreach DataRow row of "GeneralSettings" {
            foreach (DataRow row in dsGridSchema.Tables["GeneralSettings"].Rows)
            {
                topMostParentTableName = row["DatasetTableName"].ToString();
                // GeneralSettings rows whose DatasetTableName matches no grid are skipped, so no
                // lookup below can return -1.
                if (m_FlexGridList.ecGetIndex(topMostParentTableName) < 0)
                    continue;

                //    If the TableGUID is topMostParentTable Then set IsTopMostParent to true for grid-level security.
                if (row["TopMostParentTableName"].ToString() == topMostParentTableName)
                {
                    // Grid-level flag for the topmost parent, set only when the row names its own
                    // table as the topmost parent.
                    int gridIndex = m_FlexGridList.ecGetIndex(topMostParentTableName);
                    m_FlexGridList[gridIndex].ecSetHashTableValueToControlTag("TopMostParentTableName", true);
                }

                // Add unbound (formula) columns                
                dsGridSchema.Tables["FormulaColumn"].DefaultView.RowFilter = "TableGUID = '" + row["TableGUID"].ToString().Replace("'", "''") + "'";
                // The FormulaColumn view was just filtered to this row's TableGUID, with single
                // quotes doubled so the filter expression stays valid, so only that table's
                // formula columns reach AddUnboundColumns.
                AddUnboundColumns(m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)], dsGridSchema.Tables["FormulaColumn"].DefaultView);

                // [TD270] Added "!= null" because Index was wrong when using this statement "row["FixedRowCount"].ToString().Length > 0".                
                if (row["FixedRowCount"] != null && row["FixedRowCount"].ToString().ecToNumber<int>() > 1)
                {
                    // Moves the header text down to the last fixed row. With FixedRowCount 3,
                    // Rows.Fixed becomes 3, each column's text moves from row 0 to row 2 and row 0
                    // is cleared, leaving rows 0 and 1 for captions. Column 0 is left as it is.
                    m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Rows.Fixed = row["FixedRowCount"].ToString().ecToNumber<int>();

                    CellRange cr;
                    for (int i = 1; i < m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Cols.Count; i++)
                    {
                        cr = m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].GetCellRange(m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Rows.Fixed - 1, i, m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Rows.Fixed - 1, i);
                        cr.Data = m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Rows[0][i];
                        m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Rows[0][i] = "";
                    }

                    // Builds a quoted, comma-separated list. After tables A and B it reads
                    // 'A','B', so the call below queries A's captions again when B is handled.
                    fixedRowCountTableGuids += fixedRowCountTableGuids.Length > 0 ? (",'" + row["TableGuid"].ToString().Trim().Replace("'", "''") + "'") : ("'" + row["TableGuid"].ToString().Trim().Replace("'", "''") + "'");

                    SetFlexGridFixedHeader(fixedRowCountTableGuids);
                }               

                // These four permissions are set on every matching grid, so a false value turns
                // the feature off as well.
                m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].AllowAddNew = row["AllowAddNew"].ToString().ecToBool();
                m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].AllowEditing = row["AllowUpdate"].ToString().ecToBool();
                m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].AllowDelete = row["AllowDelete"].ToString().ecToBool();
                m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].AllowFiltering = row["AllowFiltering"].ToString().ecToBool();

                //[GENERAL SECURITY] Exporting, Importing, Printing are not null
                if (!row["AllowExporting"].ToString().ecToBool())
                    m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetHashTableValueToControlTag("AllowExporting", false);

                // Exporting and importing tags are written only to deny, and sorting is only
                // switched off; a true setting leaves the grid's existing value alone.
                if (!row["AllowImporting"].ToString().ecToBool())
                    m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetHashTableValueToControlTag("AllowImporting", false);

                if (!row["AllowSorting"].ToString().ecToBool())                
                    m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].AllowSorting = AllowSortingEnum.None;

                // Fonts and colours are applied only when the grid's "LayoutLoaded" tag is not
                // true, so an already loaded layout keeps its own styling.
                if (!m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecGetHashTableValueFromControlTag<bool>("LayoutLoaded"))
                {
                    if (row["FontCaptionStyle"] != null && row["FontCaptionStyle"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetFontCaptionStyle(row["FontCaptionStyle"].ToString());
                    if (row["FontHeaderStyle"] != null && row["FontHeaderStyle"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetFontHeaderStyle(row["FontHeaderStyle"].ToString());
                    if (row["FontDetailStyle"] != null && row["FontDetailStyle"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetFontDetailStyle(row["FontDetailStyle"].ToString());
                    if (row["FontFooterStyle"] != null && row["FontFooterStyle"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetFontFooterStyle(row["FontFooterStyle"].ToString());
                    // Each style value is applied only when non-empty; colours are converted from
                    // text by ecToColor.
                    if (row["ForeColor"] != null && row["ForeColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ForeColor = row["ForeColor"].ToString().ecToColor();
                    if (row["BackColor"] != null && row["BackColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].BackColor = row["BackColor"].ToString().ecToColor();
                    if (row["HeaderForeColor"] != null && row["HeaderForeColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetForeColorHeaderStyle(row["HeaderForeColor"].ToString());
                    if (row["HeaderBackColor"] != null && row["HeaderBackColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetBackColorHeaderStyle(row["HeaderBackColor"].ToString());
                    if (row["CaptionForeColor"] != null && row["CaptionForeColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetForeColorCaptionStyle(row["CaptionForeColor"].ToString());
                    if (row["CaptionBackColor"] != null && row["CaptionBackColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].ecSetBackColorCaptionStyle(row["CaptionBackColor"].ToString());
                    if (row["DetailForeColor"] != null && row["DetailForeColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Styles.Normal.ForeColor = row["DetailForeColor"].ToString().ecToColor();
                    if (row["DetailBackColor"] != null && row["DetailBackColor"].ToString().Length > 0) m_FlexGridList[m_FlexGridList.ecGetIndex(topMostParentTableName)].Styles.Normal.BackColor = row["DetailBackColor"].ToString().ecToColor();
                }                
            }
        }

        private void SetCaptionLocked()
        {
        }

        private void SetFlexGridEventHandler()
        {
        }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            // Only drops this adapter's reference to the grids. The grids, and the decorators
            // subscribed to their events, remain.
            m_FlexGridList = null;
            GC.Collect();
        }
        #endregion

        #region gridSettings
        private void SetFlexGridFixedHeader(String tableGuids)
        {
            // tableGuids is spliced into the IN list as is, so callers must pass quoted values
            // with quotes already doubled. An empty list would yield "in ()", which SQL Server
            // rejects, but the only caller always passes at least one entry. The LEFT JOIN adds
            // DatasetTableName, which is used to find the target grid.
            String query = "SELECT TableGUId, DatasetTableName, SeqNo, Caption, TopRow, LeftCol, BottomRow, RightCol, TextAlign, \r\n" +
                           "                                         FontStyle, ForeColor, BackColor, Height, Width, \r\n" +
                           "                                         Status, Createdby, DateCreated, Modifiedby, DateModified\r\n" +
                           "                                  FROM ec_ColumnHeader \r\n" +
                           "                                  LEFT JOIN (SELECT TableGuid2=TableGuid, DatasetTableName FROM ec_TableCollection \r\n" +
                           "                                            ) AS B on TableGuid2=TableGuid \r\n" +
                           "                                  WHERE rtrim(TableGUID) in (" + tableGuids + ") AND " + GlobalVariable.StatusNotCancelled;
            // Each result row describes one caption cell: a cell range from TopRow/LeftCol to
            // BottomRow/RightCol plus text, alignment, font, colours and size.
            DataTable resultDt = DataSetFactory.ExecuteQuery<DataTable>("Table1", query, GlobalVariable.AppConnString);

            foreach (DataRow row in resultDt.Rows)
            {
                try
                {
                    // A DatasetTableName not among the grids gives index -1 and an exception; any
                    // exception for a row is swallowed so the remaining captions are still added.
                    m_FlexGridList[m_FlexGridList.ecGetIndex(row["DatasetTableName"].ToString())].
                        ecAddCaption(row["Caption"].ToString(), row["TopRow"].ToString().ecToNumber<int>(), row["LeftCol"].ToString().ecToNumber<int>(), row["BottomRow"].ToString().ecToNumber<int>(), row["RightCol"].ToString().ecToNumber<int>(), row["TextAlign"].ToString(), row["FontStyle"].ToString(), row["ForeColor"].ToString(), row["BackColor"].ToString(), row["Height"].ToString().ecToNumber<int>(), row["Width"].ToString().ecToNumber<int>());
                }
                catch
                {
                    continue;
                }
            }
        }

        #endregion

        #region Functions applied to all groups
        private void AddUnboundColumns(C1.Win.C1FlexGrid.C1FlexGrid grid, DataView dv)
        {
            String formulaColumnName = null;
            // Tracks whether this call added at least one column, so the unbound-column handler is
            // created only when something was added.
            bool isExpressionChange = false;
            foreach (DataRowView row in dv)
            {
                formulaColumnName = String.Empty;
                if (row["FormulaColumnName"] != null && row["FormulaColumnName"].ToString().Trim().Length > 0)
                {
                    formulaColumnName = row["FormulaColumnName"].ToString().Trim();
                    // Names already present in the grid are skipped, so repeated calls do not
                    // create duplicate columns. Rows with a blank FormulaColumnName are ignored.
                    if (grid.ecGetColumnIndex(formulaColumnName) < 0)
                    {
                        // UnboundColumnIndex is read as text and converted with ecToNumber<int> to
                        // give the new column's position.
                        grid.ecAddUnboundColumn(formulaColumnName, row["UnboundColumnIndex"].ToString().ecToNumber<int>());
                        isExpressionChange = true;
                    }
                }               
            }

            if (isExpressionChange)
            {
                // Built once per grid per call, after all of that grid's columns have been added,
                // rather than once per column.
                c1FlexGridUnboundColumnEventHandler unboundColumnHandler = new c1FlexGridUnboundColumnEventHandler(grid);
            }

        }

        #endregion
    }
}
