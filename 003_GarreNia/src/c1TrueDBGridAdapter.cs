/*
 * Binds an array of C1TrueDBGrid controls, taken from a record viewer, to the tables of a DataSet
 * and configures each grid from a table of property rows. The constructor runs the whole pipeline
 * through Setup: bind each grid to a table's DefaultView and name it after that table, add formula
 * columns, apply per-table properties, decorate captions for parent/child and read-only grids,
 * then load any saved column layout. Grids are found by table name through
 * c1TrueGridExtender.ecGetIndex. Per-user keys are built by pairing each grid's index with the
 * same index in the table GUID array. Failures in layout loading and decorator creation are
 * swallowed per grid, so the remaining grids are still processed.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    /// <summary>
    /// Wraps one set of grids for the life of a record view; all configuration happens in the
    /// constructor, and afterwards only the DataSet, the GUID array and decorator attachment are
    /// exposed.
    /// </summary>
    internal class c1TrueDBGridAdapter
    {
        #region Declaration
        /// <summary>
        /// The DataSet the grids are bound to; formula and "_CustomSort" columns are added to its
        /// tables in place during setup.
        /// </summary>
        private DataSet m_Dataset = null;
        /// <summary>
        /// Grids supplied by the record viewer; their Name properties are overwritten with table
        /// names during binding, and later steps find them by those names.
        /// </summary>
        private C1TrueDBGrid[] m_TrueDBGridList;
        private string m_GroupID;
        private string m_TableGUID;
        /// <summary>
        /// Table GUIDs matched to m_TrueDBGridList by index; element i forms the per-user key for
        /// grid i in layout loading and decorator creation.
        /// </summary>
        private string[] m_TableGUIDs;
        #endregion

        // In the constructor for the C1TrueDBGrid Adapter we just come in with DataSet information
        // With this you could create any type of result set, not just from SQL.
        #region Constructor
        public c1TrueDBGridAdapter(IRecordViewer iRecordViewer1, DataSet ds, DataTable dtGridProperties, string groupID, string tableGUID, string[] tableGUIDs)
        {                                  
            // The grid array must be obtained before Setup, because every setup step reads or
            // writes these grids.
            m_TrueDBGridList = iRecordViewer1.GetC1TrueDBGridArray();
            m_GroupID = groupID;
            m_TableGUID = tableGUID;
            m_TableGUIDs = tableGUIDs;

            // Setup runs only when the DataSet is non-null and has at least one table; otherwise
            // the grids are left unbound and unconfigured.
            Setup(ds, dtGridProperties, m_GroupID);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the same DataSet instance passed to the constructor, now carrying any columns
        /// added during setup.
        /// </summary>
        public DataSet GetDataSet()
        {
            return m_Dataset;
        }

        public string[] GetTableGUIDs()
        {
            return m_TableGUIDs;
        }

        #region Setup
        private void Setup(DataSet ds, DataTable dtGridProperties, string groupID)
        {
            m_Dataset = ds;

            // Binding must come first, because it sets each grid's Name to its table name, the
            // string SetTrueDBGridProperties later passes to ecGetIndex. Caption locking runs
            // after the property rows have set AllowUpdate and AllowDelete. Layout loading comes
            // last, so a stored layout takes precedence over values applied from the property
            // rows.
            if (m_Dataset != null && m_Dataset.Tables.Count > 0)
            {
                
                SetGridArrayDataSource(dtGridProperties);

                DatasetExtender.ecAddFormulaColumn(m_Dataset, m_TableGUIDs);

                SetTrueDBGridProperties(dtGridProperties);

                SetCaptionForParentChildGrids();
                SetCaptionLocked();      

                LoadLayoutFromDatabase();
            }
        }

        #region Set TrueDBGrid
        private void SetGridArrayDataSource(DataTable dtGridProperties)
        {
            // Binding happens only when the property table is named "Ax"; for any other name the
            // grids keep whatever data source they already had.
            if (dtGridProperties.TableName != "Ax")
                return;

            //Backup dataset relations because may be need top most relation later
            DataRelation[] BackUpRelations = DatasetExtender.ecGetRelations(m_Dataset);

            // Relations are removed while the grids are bound to plain DefaultViews and are put
            // back from the backup at the end of this method.
            m_Dataset.Relations.Clear();

            string containerName = string.Empty;
            int trueDBGridIndex = 0;
            // Property rows are read with the dataset table index i, so dtGridProperties must list
            // its rows in the same order as m_Dataset.Tables, at least as many as there are
            // tables.
            for (int i = 0; i < m_Dataset.Tables.Count; i++)
            {             
                if (DatasetExtender.ecIsGridTypeTrueDBGrid(m_Dataset.Tables[i]))
                {                   
                    // The sort column is added to the table named in the property row, not to
                    // Tables[i], so the row's DatasetTableName must exist in the DataSet.
                    if (ecExtender.ecToBool(dtGridProperties.Rows[i]["AllowSorting"].ToString()))
                        AddCustomSort(m_Dataset.Tables[dtGridProperties.Rows[i]["DatasetTableName"].ToString()], "_CustomSort");
                    
                    // A non-empty ContainerName binds the table to the grid with that name; an
                    // empty or DBNull value converts to an empty string and falls to the
                    // sequential branch below.
                    if (DatasetExtender.ecContainsColumnName(dtGridProperties, "ContainerName") && dtGridProperties.Rows[i]["ContainerName"] != null &&
                        dtGridProperties.Rows[i]["ContainerName"].ToString().Length > 0)
                    {
                        containerName = dtGridProperties.Rows[i]["ContainerName"].ToString();
                        // A row naming a table absent from the DataSet is skipped here, leaving
                        // that container's grid unbound.
                        if (DatasetExtender.ecGetTableIndex(m_Dataset, dtGridProperties.Rows[i]["DatasetTableName"].ToString()) < 0)
                            continue;
                        ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, containerName)]).DataSource = m_Dataset.Tables[dtGridProperties.Rows[i]["DatasetTableName"].ToString()].DefaultView; 
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, containerName)].CellTips = CellTipEnum.Floating;
                        // Renaming the grid from its container name to the table name lets
                        // SetTrueDBGridProperties and the parent caption logic find it by table
                        // name afterwards.
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, containerName)].Name = dtGridProperties.Rows[i]["DatasetTableName"].ToString();
                    }
                    else// For none Ax form
                    {
                        // Without a container name, grids are bound in array order to grid-type
                        // tables only. For example, with tables 0 and 2 of grid type and table 1
                        // not, grid 0 gets table 0 and grid 1 gets table 2.
                        m_TrueDBGridList[trueDBGridIndex].Name = m_Dataset.Tables[i].TableName.ToString().Trim();
                        ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[trueDBGridIndex]).DataSource = m_Dataset.Tables[i].DefaultView;
                        m_TrueDBGridList[trueDBGridIndex].CellTips = CellTipEnum.Floating;
                        trueDBGridIndex++;
                    }
                }
            }

            // The backup is restored only if nothing re-created relations during binding, so a
            // non-empty relation set is never overwritten.
            if (BackUpRelations != null && m_Dataset.Relations.Count == 0)
                DatasetExtender.ecSetRelations(m_Dataset, BackUpRelations); 
        }

        /// <summary>
        /// Adds a String column under the given name through DatasetExtender. Setup uses it to add
        /// a "_CustomSort" column to each table whose property row allows sorting.
        /// </summary>
        private void AddCustomSort(DataTable dt, string customSortColName)
        {
            //take note this is just temperory use not save when saving dataset, please don't use it to programme
            DatasetExtender.ecAddDataColumn(dt, customSortColName, "String");
        }

        /// <summary>
        /// Adds a Boolean column under the given name through DatasetExtender, in the same way as
        /// AddCustomSort.
        /// </summary>
        private void AddCustomLock(DataTable dt, string customLockColName)
        {
            //take note this is just temperory use not save when saving dataset, please don't use it to programme
            DatasetExtender.ecAddDataColumn(dt, customLockColName, "Boolean");
        }

        /// <summary>
        /// Appends " [Parent: X]" to the caption of each grid that has an entry in the DataSet's
        /// "Relations" extended property, where X is the caption of the grid named by the
        /// "&lt;name&gt;ParentTable" entry.
        /// </summary>
        private void SetCaptionForParentChildGrids()
        {
            if (!GlobalVariable.ShowParentChildGridCaption)
                return;

            string strParentTableCaption = string.Empty;

            // The relation map is a Hashtable stored in the DataSet's extended properties; when it
            // is absent, no caption is changed.
            Hashtable htRelation = (Hashtable)m_Dataset.ExtendedProperties["Relations"];
            if (htRelation != null)
            {
                for (int i = 0; i < m_TrueDBGridList.Length; i++)
                {
                    // Reset for every grid so that a grid without a parent entry never reuses the
                    // previous grid's parent caption.
                    strParentTableCaption = "";
                    if (htRelation.Contains(m_TrueDBGridList[i].Name))
                    {
                        //Show Caption for parent child grids
                        if (htRelation.Contains(m_TrueDBGridList[i].Name.Trim() + "ParentTable"))
                            strParentTableCaption = ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, htRelation[m_TrueDBGridList[i].Name.Trim() + "ParentTable"].ToString())]).Caption;
                        // Cuts off a parent's own suffix so that only its base caption is quoted.
                        // For example, "Orders [Parent: Customers]" has '[' at index 7, so
                        // Substring(0, 6) leaves "Orders". A '[' at index 0 is not cut.
                        if (strParentTableCaption.IndexOf('[') > 0)
                            strParentTableCaption = strParentTableCaption.Substring(0, strParentTableCaption.IndexOf('[') - 1);
                        // A grid whose parent caption is empty keeps its caption unchanged.
                        if (strParentTableCaption.Length > 0)
                            ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[i]).Caption = ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[i]).Caption + " [Parent: " + strParentTableCaption.Trim() + "]";
                    }
                }
            }
        }

        /// <summary>
        /// Creates one decorator per grid, keyed by the user id and the grid's table GUID, for
        /// example "u1-" followed by the GUID.
        /// </summary>
        public void AttachTrueDBGridDecorators(Control gridContainer)
        {
            for (int i = 0; i < m_TrueDBGridList.Length; i++)
            {
                // An exception for one grid, including an index past the end of m_TableGUIDs, is
                // ignored so the remaining grids are still decorated.
                try
                {
                    c1TrueGridBasicDecorator gridDec = new c1TrueGridBasicDecorator(gridContainer, m_TrueDBGridList[i], GlobalVariable.UserId.Trim() + "-" + m_TableGUIDs[i]);                    
                }
                catch
                { }
            }
        }
        #endregion

        #region Set TrueDBGrid Properties
        // Set the TrueDBGrid properties
        // Note: look at the TrueDBGrid documenation for a listing of all of the
        // properties he has to offer.  You can set them at design-time or run-time
        private void SetTrueDBGridProperties(DataTable dtGridProperties)
        {
            // Each property row configures the grid named after its DatasetTableName. Rows with no
            // matching grid are skipped, so extra rows are harmless.
            string datasetTableName = string.Empty;
            foreach (DataRow dr in dtGridProperties.Rows)
            {
                datasetTableName = dr["DatasetTableName"].ToString();
                if (c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName) < 0)
                    continue;
                
                // Marks the grid in its Tag hashtable as the top-most parent when the row names
                // itself as its own top-most parent table.
                if (dr["TopMostParentTableName"].ToString() == datasetTableName)
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "TopMostParentTableName", true);

                ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).Caption = dr["TableDesc"].ToString().Trim();
                
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].AllowAddNew =  ecExtender.ecToBool(dr["AllowAddNew"].ToString());

                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].AllowDelete = ecExtender.ecToBool(dr["AllowDelete"].ToString());

                m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].AllowUpdate = ecExtender.ecToBool(dr["AllowUpdate"].ToString());

                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].AlternatingRows = ecExtender.ecToBool(dr["AlternatingRows"].ToString());

                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].EmptyRows = ecExtender.ecToBool(dr["ShowEmptyRows"].ToString());
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].RecordSelectors = ecExtender.ecToBool(dr["ShowRecordSelector"].ToString());

                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FilterBar = ecExtender.ecToBool(dr["ShowFilterBar"].ToString());

                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].ColumnFooters = ecExtender.ecToBool(dr["ShowColumnFooter"].ToString());

                // The export, import and filtering tags are only ever set to false here; when the
                // row allows the feature, the Tag entry is left untouched.
                if (!ecExtender.ecToBool(dr["AllowExporting"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "AllowExporting", false); //set tag with AllowExport value

                if (!ecExtender.ecToBool(dr["AllowImporting"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "AllowImporting", false); //set tag with AllowImport value

                // Sorting is only switched off here, never on, so a grid that allows sorting keeps
                // its existing AllowSort value.
                if (!ecExtender.ecToBool(dr["AllowSorting"].ToString()))
                    ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).AllowSort = false;

                if (!ecExtender.ecToBool(dr["AllowFiltering"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "AllowFiltering", false); //set tag with AllowFiltering value

                if (dr["DataView"].ToString() == "N")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.Normal;
                else if (dr["DataView"].ToString() == "F")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.Form;
                else if (dr["DataView"].ToString() == "G")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.GroupBy;
                else if (dr["DataView"].ToString() == "H")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.Hierarchical;
                else if (dr["DataView"].ToString() == "I")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.Inverted;
                else if (dr["DataView"].ToString() == "M")
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].DataView = DataViewEnum.MultipleLines;

                // FontCaption, FontHeader, FontDetail and FontFooter is loaded by gridLayout
                if (!ecExtender.ecGetHashTableValueFromControlTag<bool>(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "LayoutLoaded"))
                { 
                    // Fonts and colours are applied only when the grid's Tag does not report a
                    // loaded layout, so values restored from a saved layout are not replaced. Each
                    // setting is applied only when its cell is non-empty.
                    if (dr["FontCaptionStyle"] != null && dr["FontCaptionStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontCaptionStyle(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["FontCaptionStyle"].ToString());
                    if (dr["FontHeaderStyle"] != null && dr["FontHeaderStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontHeaderStyle(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["FontHeaderStyle"].ToString());
                    if (dr["FontDetailStyle"] != null && dr["FontDetailStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontDetailStyle(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["FontDetailStyle"].ToString());
                    if (dr["FontFooterStyle"] != null && dr["FontFooterStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontFooterStyle(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["FontFooterStyle"].ToString());

                    if (dr["ForeColor"] != null && dr["ForeColor"].ToString().Length > 0)
                        ((System.Windows.Forms.Control)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).ForeColor = ecExtender.ecToColor(dr["ForeColor"].ToString());
                    if (dr["BackColor"] != null && dr["BackColor"].ToString().Length > 0)
                        ((System.Windows.Forms.Control)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).BackColor = ecExtender.ecToColor(dr["BackColor"].ToString());

                    if (dr["HeaderForeColor"] != null && dr["HeaderForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].HeadingStyle.ForeColor = ecExtender.ecToColor(dr["HeaderForeColor"].ToString());
                    if (dr["HeaderBackColor"] != null && dr["HeaderBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].HeadingStyle.BackColor = ecExtender.ecToColor(dr["HeaderBackColor"].ToString());

                    if (dr["CaptionForeColor"] != null && dr["CaptionForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].CaptionStyle.ForeColor = ecExtender.ecToColor(dr["CaptionForeColor"].ToString());
                    if (dr["CaptionBackColor"] != null && dr["CaptionBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].CaptionStyle.BackColor = ecExtender.ecToColor(dr["CaptionBackColor"].ToString());

                    if (dr["DetailForeColor"] != null && dr["DetailForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.Style.ForeColor = ecExtender.ecToColor(dr["DetailForeColor"].ToString());
                    if (dr["DetailBackColor"] != null && dr["DetailBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.Style.BackColor = ecExtender.ecToColor(dr["DetailBackColor"].ToString());

                    if (dr["EvenRowForeColor"] != null && dr["EvenRowForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.EvenRowStyle.ForeColor = ecExtender.ecToColor(dr["EvenRowForeColor"].ToString());
                    if (dr["EvenRowBackColor"] != null && dr["EvenRowBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.EvenRowStyle.BackColor = ecExtender.ecToColor(dr["EvenRowBackColor"].ToString());

                    if (dr["OddRowForeColor"] != null && dr["OddRowForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].OddRowStyle.ForeColor = ecExtender.ecToColor(dr["OddRowForeColor"].ToString());
                    if (dr["OddRowBackColor"] != null && dr["OddRowBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].OddRowStyle.BackColor = ecExtender.ecToColor(dr["OddRowBackColor"].ToString());

                    if (dr["FooterForeColor"] != null && dr["FooterForeColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FooterStyle.ForeColor = ecExtender.ecToColor(dr["FooterForeColor"].ToString());
                    if (dr["FooterBackColor"] != null && dr["FooterBackColor"].ToString().Length > 0)
                        m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FooterStyle.BackColor = ecExtender.ecToColor(dr["FooterBackColor"].ToString());
                }

                // The freeze position is used as a zero-based display column index. A value of 2
                // marks the third display column as frozen, while 0 or a negative value freezes
                // nothing.
                if ((dr["FreezeColumnPosition"] != null) && (ecExtender.ecToNumber<int>(dr["FreezeColumnPosition"].ToString()) > 0))
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.DisplayColumns[ecExtender.ecToNumber<int>(dr["FreezeColumnPosition"].ToString())].Frozen = true;

                // Zoom values below 50 are ignored; 50 and above are passed to ecZoom unchanged.
                if (!(ecExtender.ecToNumber<int>(dr["Zoom"].ToString()) < 50))
                    c1TrueGridExtender.ecZoom(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], ecExtender.ecToNumber<int>(dr["Zoom"].ToString()));
  
                // Heights share one rule: a value of 8 or more is applied, and values from 0 to 7
                // leave the grid as it is. For this column a negative value hides the column
                // headers, and an applied height is also stored in the Tag.
                if (!(ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString()) < 8))
                {
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.ColumnCaptionHeight = ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString());
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "ColumnCaptionHeight", ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString()));
                }
                else if (ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString()) < 0)
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].ColumnHeaders = false;

                // Row height has no negative case; anything below 8 is ignored.
                if (!(ecExtender.ecToNumber<int>(dr["RowHeight"].ToString()) < 8))
                    ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).RowHeight = ecExtender.ecToNumber<int>(dr["RowHeight"].ToString());

                // Caption height is set on both the grid frame and the focused split so the two
                // agree. A negative value sets both to 0, which hides the caption.
                if (!(ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString()) < 8))
                {
                    ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).CaptionHeight = ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString());
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.CaptionHeight = ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString());
                }
                else if (ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString()) < 0)
                {
                    ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)]).CaptionHeight = 0;
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.CaptionHeight = 0;
                }                 
                // Footer height has no negative case; values below 8 leave the footer height
                // unchanged.
                if (!(ecExtender.ecToNumber<int>(dr["FooterHeight"].ToString()) < 8))
                    m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)].FocusedSplit.ColumnFooterHeight = ecExtender.ecToNumber<int>(dr["FooterHeight"].ToString());

                // No null check is needed here, because a DBNull cell converts to an empty string
                // and is skipped.
                if (dr["VerticalAllignment"].ToString().Length > 0)
                    c1TrueGridExtender.ecSetVerticalAllignment(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["VerticalAllignment"].ToString());

                if (dr["MarqueeStyleEnum"] != null && dr["MarqueeStyleEnum"].ToString().Length > 0)
                    c1TrueGridExtender.ecSetMarqueStyle(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["MarqueeStyleEnum"].ToString());

                if (dr["DirectionAfterEnterEnum"] != null && dr["DirectionAfterEnterEnum"].ToString().Length > 0)
                    c1TrueGridExtender.ecSetDirectionAfterEnter(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)],dr["DirectionAfterEnterEnum"].ToString());

                // ShowRowNo is only recorded when true; a false value leaves any existing Tag
                // entry as it is.
                if (dr["ShowRowNo"]!=null && ecExtender.ecToBool(dr["ShowRowNo"].ToString()))
                    ecExtender.ecSetHashTableValueToControlTag(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], "ShowRowNo", true);

                // Set TrueDBGrid heading cell vertical alignment
                if (dr["ColumnCaptionVertAlignment"] != null && dr["ColumnCaptionVertAlignment"].ToString().Length > 0)
                {
                    // B, C and T set bottom, centre and top alignment of the headings. A non-empty
                    // value other than these sets nothing, while an empty value defaults to centre
                    // in the else branch.
                    if (dr["ColumnCaptionVertAlignment"].ToString() == "B")
                        c1TrueGridExtender.ecSetHeadingVerticalAlignment(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], C1.Win.C1TrueDBGrid.AlignVertEnum.Bottom);
                    if (dr["ColumnCaptionVertAlignment"].ToString() == "C")
                        c1TrueGridExtender.ecSetHeadingVerticalAlignment(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], C1.Win.C1TrueDBGrid.AlignVertEnum.Center);
                    if (dr["ColumnCaptionVertAlignment"].ToString() == "T")
                        c1TrueGridExtender.ecSetHeadingVerticalAlignment(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], C1.Win.C1TrueDBGrid.AlignVertEnum.Top);
                }
                else
                    c1TrueGridExtender.ecSetHeadingVerticalAlignment(m_TrueDBGridList[c1TrueGridExtender.ecGetIndex(m_TrueDBGridList, datasetTableName)], C1.Win.C1TrueDBGrid.AlignVertEnum.Center);
            }
        }
        // End SetTrueDBGridProperties
        #endregion

        private void SetCaptionLocked()
        {
            // Runs after the property rows are applied, so it reads the configured flags. A grid
            // without update rights gets a red caption, and one that also denies delete gets the
            // lock image to the left of the caption text.
            for (int i = 0; i < m_TrueDBGridList.Length; i++)
            {             
                if (!m_TrueDBGridList[i].AllowUpdate)
                {
                    m_TrueDBGridList[i].CaptionStyle.ForeColor = System.Drawing.Color.Red;
                    if (!m_TrueDBGridList[i].AllowDelete)
                    {
                        m_TrueDBGridList[i].CaptionStyle.ForegroundImage = GlobalVariable.KeyLockedImage;
                        m_TrueDBGridList[i].CaptionStyle.ForeGroundPicturePosition = ForeGroundPicturePositionEnum.LeftOfText;
                    }
                }
            }
        }

        private void SetTrueDBGridEventHandler()
        {
        }

        #endregion

        /// <summary>
        /// Drops this adapter's reference to the grid array and forces a collection; the grids
        /// themselves are not disposed here. Methods that loop over the array need it non-null, so
        /// nothing else should be called on the adapter afterwards.
        /// </summary>
        public void Dispose()
        {
            m_TrueDBGridList = null;
            GC.Collect();
        }

        // Here we load the grid position data from database
        // This is so we can store column widths and order between
        // uses

        private void LoadLayoutFromDatabase()
        {
            // Saved layouts are loaded only when the global flag allows it, using the same user-id
            // and table GUID key as the decorators.
            if(GlobalVariable.LoadGridLayout)
            {
                for(int i = 0;i<m_TrueDBGridList.Length;i++)
                {
                    // A failure to load one grid's layout, such as a missing entry or a missing
                    // GUID, is ignored so the remaining grids still load theirs.
                    try
                    {
                        c1TrueGridExtender.ecLoadColumnLayoutFromDatabase(m_TrueDBGridList[i], false, GlobalVariable.UserId.Trim() + "-" + m_TableGUIDs[i]);
                    }
                    catch
                    { }
                }
            }
        }
        #endregion               
    }
}
