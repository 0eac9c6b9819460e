/*
 * Configures a set of C1TrueDBGrid controls from a metadata DataSet whose named tables hold each
 * grid's settings, constraints, padding, default values, formulas, drop-downs, lookups,
 * hyperlinks, formats and styles. The constructor stores the grids and table GUIDs and runs Setup
 * at once. For each grid, Setup finds its GeneralSettings row by grid name, filters every other
 * metadata table's shared DefaultView to that row's TableGUID, and hands the filtered view to the
 * matching Set method. Those methods write string-keyed values onto the grid and its columns
 * through ec-prefixed extension calls, set grid properties directly, add unbound columns and build
 * lookup viewers. The call order in Setup matters because later steps read what earlier ones
 * stored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using System.Text.RegularExpressions; //ecToNumber
using System.Reflection; //getproperty (DataRowView)
using System.Diagnostics; //Process

namespace GarreNia
{
    /// <summary>
    /// Keeps no state beyond the two arrays given to the constructor. All the configuration work
    /// happens during construction, so creating an instance is what applies the metadata to the
    /// grids.
    /// </summary>
    class c1TrueDBGridEventArgs
    {
        /// <summary>
        /// The value is cast into MessageBoxOptions and passed as the options argument of the error
        /// dialogs in SetValueItem, SetColumnDropDown, SetColumnLookupViewer and SetColumnFormat,
        /// so those dialogs carry this flag instead of no options.
        /// </summary>
        private const MessageBoxOptions TopMostMessageBox = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Grids to configure. Setup walks them in array order and matches each one to its metadata
        /// by comparing the grid's trimmed Name with DatasetTableName.
        /// </summary>
        C1TrueDBGrid[] m_TrueDBGridList;
        /// <summary>
        /// GUIDs used only to build the IN list of RetrieveGridSchema's WHERE clause. Setup does
        /// not read this array; it takes each grid's GUID from the GeneralSettings row it finds.
        /// </summary>
        string[] m_TableGUIDs;

        /// <summary>
        /// Keeps both arrays by reference and configures every grid before returning. dsGridSchema
        /// must contain every table that Setup indexes by name. The DataSet indexer returns null
        /// for a missing name, so a missing table fails on its first DefaultView access.
        /// </summary>
        public c1TrueDBGridEventArgs(C1TrueDBGrid[] gridArray, string[] tableGUIDs, DataSet dsGridSchema)
        {
            m_TrueDBGridList = gridArray;
            m_TableGUIDs = tableGUIDs;
            Setup(dsGridSchema); 
        }

        /// <summary>
        /// Applies the metadata to each grid in turn. Each DataTable has one DefaultView, and its
        /// RowFilter stays set after use, so every Set call below is preceded by a fresh filter for
        /// the current grid's GUID. Without that fresh filter, a Set call would see the previous
        /// grid's rows.
        /// </summary>
        private void Setup(DataSet ds)
        {
            DataView dv = new DataView();
            string tableGUId = string.Empty; 
            int gridLength = m_TrueDBGridList.Length;

            // Switches to the wait cursor for the length of the grid set-up.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
         
            MDIParent1 thisForm = MDIParent1.Instance();
            // The progress total is 100 plus the grid count, and the bar starts at 71. For
            // example, with 3 grids the total is 103, the first update shows 71, and each finished
            // grid reports 70 + its 1-based number: 71, 72, 73.
            thisForm.UpdateProgessBar(71, 100 + gridLength, "Setting data grid: 1/" + gridLength.ToString().Trim());
            
            // The loop runs once per grid, whether or not metadata is found for it, so the
            // progress bar always advances by one per grid.
            for (int i = 0; i < gridLength ; i++)
            {
                // Narrows GeneralSettings to the row whose DatasetTableName equals the grid's
                // trimmed Name. This view stays filtered while the steps below run, and
                // SetGeneralSettings and SetPrimaryKeyInitialValue both read it in that state.
                ds.Tables["GeneralSettings"].DefaultView.RowFilter = "DatasetTableName = '" + m_TrueDBGridList[i].Name.Trim() + "'";
         
                // A grid with no GeneralSettings row gets no configuration at all and keeps its
                // designer state; only the progress step runs for it.
                if (ds.Tables["GeneralSettings"].DefaultView.Count > 0)
                {
                    // Only the first matching row supplies the GUID. Every per-GUID table below is
                    // filtered by this value, not by grid name.
                    tableGUId = ds.Tables["GeneralSettings"].DefaultView[0]["TableGUID"].ToString().Trim();                  
                    
                    ds.Tables["ColumnHyperlink"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // Hyperlink set-up runs first because it may add unbound display columns next
                    // to their key columns. SetColumnFormat, later in this sequence, can then
                    // format those columns by name.
                    this.SetColumnHyperlink(m_TrueDBGridList[i], ds.Tables["ColumnHyperlink"].DefaultView);

                    ds.Tables["ColumnPad"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // Padding is recorded before SetGeneralSettings runs. SetGeneralSettings adds
                    // a zero pre-pad to the primary key only when the key column has no PrePadChr
                    // yet, so an explicit ColumnPad row takes precedence.
                    this.SetColumnPad(m_TrueDBGridList[i], ds.Tables["ColumnPad"].DefaultView);

                    // This view is still the GeneralSettings view filtered by grid name from the
                    // top of the loop; it is not filtered by GUID.
                    this.SetGeneralSettings(m_TrueDBGridList[i], ds.Tables["GeneralSettings"].DefaultView);                        

                    ds.Tables["TableConstraints"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetTableConstraints(m_TrueDBGridList[i], ds.Tables["TableConstraints"].DefaultView);

                    ds.Tables["ColumnConstraints"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // ColumnConstraints also applies column maximum lengths from the grid's
                    // DataTable schema, so the grid must already be bound to a DataTable by this
                    // point.
                    this.SetColumnConstraints(m_TrueDBGridList[i], ds.Tables["ColumnConstraints"].DefaultView);

                    ds.Tables["RowErrorProvider"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetRowErrorProvider(m_TrueDBGridList[i], ds.Tables["RowErrorProvider"].DefaultView);
                    
                    ds.Tables["ColumnErrorProvider"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetColumnErrorProvider(m_TrueDBGridList[i], ds.Tables["ColumnErrorProvider"].DefaultView);

                    ds.Tables["TableRowFilter"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetTableRowFilter(m_TrueDBGridList[i], ds.Tables["TableRowFilter"].DefaultView);

                    ds.Tables["ColumnDefaultValue"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // Literal defaults are written onto the DataTable columns here.
                    // SetPrimaryKeyInitialValue, the last step, reads those DefaultValue settings
                    // for the additional key columns.
                    this.SetColumnDefaultValue(m_TrueDBGridList[i], ds.Tables["ColumnDefaultValue"].DefaultView);

                    ds.Tables["ColumnCustomFormula"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetColumnCustomFormula(m_TrueDBGridList[i], ds.Tables["ColumnCustomFormula"].DefaultView);

                    ds.Tables["ValueItem"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetValueItem(m_TrueDBGridList[i], ds.Tables["ValueItem"].DefaultView);

                    ds.Tables["DropDown"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetColumnDropDown(m_TrueDBGridList[i], ds.Tables["DropDown"].DefaultView);

                    ds.Tables["LookupViewer"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    this.SetColumnLookupViewer(m_TrueDBGridList[i], ds.Tables["LookupViewer"].DefaultView);

                    ds.Tables["FormulaColumn"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // Formula and running-balance columns are added as unbound columns before
                    // SetColumnFormat runs, so format rows can target them by name.
                    this.SetRunningBalanceColumns(m_TrueDBGridList[i], ds.Tables["FormulaColumn"].DefaultView);
                   
                    ds.Tables["ColumnFormat"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // ColumnFormat can raise the grid flag SetPrimaryKeyInitialValue that the last
                    // step checks. It can also replace the AutoIncrementedColumn value that
                    // SetGeneralSettings stored earlier.
                    this.SetColumnFormat(m_TrueDBGridList[i], ds.Tables["ColumnFormat"].DefaultView);

                    ds.Tables["GridStyle"].DefaultView.RowFilter = "TableGUID = '" + tableGUId + "'";
                    // GridStyle runs after SetGeneralSettings, and it replaces Caption whenever
                    // its row has a non-empty TableDesc. That replacement removes any
                    // [Drag]/[Drop] suffix added earlier.
                    this.SetGridStyle(m_TrueDBGridList[i], ds.Tables["GridStyle"].DefaultView);  

                    // Runs last because it depends on the SetPrimaryKeyInitialValue flag set by
                    // SetColumnFormat and on the column defaults set by SetColumnDefaultValue.
                    SetPrimaryKeyInitialValue(m_TrueDBGridList[i], ds.Tables["GeneralSettings"].DefaultView);                       
                }
                // Reports this grid as finished. The bar reaches 70 plus the grid count at the end
                // of the loop.
                thisForm.UpdateProgessBar(70 + i + 1, 100 + gridLength, "Setting data grid: " + (i + 1).ToString().Trim() + "/" + gridLength.ToString().Trim());                
            }
           
        }

        /// <summary>
        /// Builds one SELECT per metadata table and runs them together. The result is a DataSet
        /// whose table names are the ones Setup indexes.
        /// </summary>
        private DataSet RetrieveGridSchema()
        {
            // Parallel to query: tableName[i] names the result of query[i]. For example, index 6
            // pairs "ColumnPad" with ec_ColumnPad and index 14 pairs "FormulaColumn" with
            // ec_ColumnFormula. Both arrays must stay the same length and order.
            string[] tableName = new string[] {"GeneralSettings", "TableConstraints", "ColumnConstraints", "RowErrorProvider",
                                           "ColumnErrorProvider", "TableRowFilter", "ColumnPad", "ColumnDefaultValue",
                                           "ColumnCustomFormula", "ValueItem", "DropDown", "LookupViewer", "ColumnHyperlink", "ColumnFormat",
                                           "FormulaColumn", "GridStyle"};
            string[] query = new string[16];

            // The same clause text is appended to all sixteen queries. It limits every result to
            // the given GUIDs and to rows that pass GlobalVariable.StatusNotCancelled.
            string whereClause = " WHERE TableGUID IN " + m_TableGUIDs.ecToStringSqlWhereInClauseFormat() + " AND " + GlobalVariable.StatusNotCancelled;

            // The isnull wrappers give AllowAddNew, AllowUpdate, AllowSorting and AllowFiltering a
            // default of 1 and AllowOldRowDelete a default of 0 when the stored value is NULL.
            // DatasetTableName is right-trimmed so that it matches the grid-name filter in Setup.
            query[0] =  @"SELECT TableGUId, DatasetTableName=Rtrim(DatasetTableName), SourceTableName, TableDesc, DocModeId, DocDefinedLength, WithRelations,
                                     PrimaryKey, AdditionalKey, AcceptChangesAtOnce, AlloweditingPrimaryKey, AllowAddNew = isnull(AllowAddNew, 1),  
                                     AllowUpdate = isnull(AllowUpdate, 1), AllowDelete, AllowOldRowDelete = isnull(AllowOldRowDelete, 0), 
                                     AllowSorting = isnull(AllowSorting, 1), AllowFiltering = isnull(AllowFiltering, 1), 
                                     AlternatingRows, ShowEmptyRows, AllowDrag, AllowDrop, DeleteAfterDragAndDrop, DragAndDropControlName,
                                     ShowFilterBar, ShowColumnFooter, ShowRecordSelector, 
                                     AutoIncrementColumnName, AutoDecrementColumnName, AutoNumberedColumnName, 
                                     MarqueeStyleEnum, DirectionAfterEnterEnum, ShowRowNo, ColumnCaptionVertAlignment, Status
                              FROM ec_TableCollection " + whereClause;

            query[1] =  @"SELECT TableGUID, constraintExpression   
                               FROM ec_TableConstraint " + whereClause;

            query[2] =  @"SELECT TableGUID, seqNo, ColumnName, constraintExpression
                                   FROM ec_ColumnConstraint " + whereClause;

            // Row error rules come back ordered by DatasetTableName, so each grid's error list is
            // appended in that order.
            query[3] =  @"SELECT TableGUID, DatasetTableName, ColumnName, ErrorExp 
                               FROM ec_TableErrorProvider " + whereClause + " ORDER BY DatasetTableName ";
            
            query[4] =  @"SELECT TableGUID, seqNo,  ColumnName, ColumnErrorExpression
                               FROM ec_ColumnErrorProvider " + whereClause;
                
            query[5] =  @"SELECT TableGUID, seqNo, TargetTable, RowFilterExpression
                                FROM ec_TableRowFilter " + whereClause;

                query[6] =  @"SELECT TableGUID, ColumnName, DefinedLength, PrePadChr, PostPadChr, Prefix, Suffix
                                FROM  ec_ColumnPad " + whereClause;

            // The first half of the UNION reads database-level column defaults from the SQL Server
            // catalog for user tables ('U') listed as a SourceTableName. It strips parentheses and
            // single quotes from the default text, so a stored "((0))" becomes 0 and "('N')"
            // becomes N. Its expression columns are empty literals, so SetColumnDefaultValue
            // always treats these rows as plain literal defaults.
            query[7] =  @"SELECT TableGUID, SC.NAME AS 'ColumnName', replace(replace(replace(SM.TEXT,'(',''),')',''),'''','') AS 'DefaultValue',
                                      '' as 'DefaultValueExp', '' as 'FixedValueExp' 
                               FROM dbo.sysobjects SO INNER JOIN dbo.syscolumns SC ON SO.id = SC.id 
                               LEFT JOIN dbo.syscomments SM ON SC.cdefault = SM.id
                               LEFT JOIN (SELECT TableName2=rtrim(SourceTableName), TableGUID FROM ec_TableCollection " + whereClause + @") AS tc ON TableName2=so.Name 
                                WHERE SO.xtype = 'U' and isnull(SM.TEXT,'A') <> 'A' and so.name IN (SELECT rtrim(SourceTableName) FROM ec_TableCollection "+ whereClause + @")
                                UNION ALL

                                SELECT TableGUId, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp
                                FROM ec_ColumnDefaultValue " + whereClause;

            // Joins each trigger column to its formula details. Sorting by ColumnTrigger then
            // OrderNo means that formulas for one trigger column are appended to the grid in
            // OrderNo order.
            query[8] =  @"SELECT TableGUID,OrderNo, ColumnTrigger, TargetTable, TargetRow, TargetColumn, ColumnExpression
                              FROM ec_lnkColumnTriggerToCustomFormula 
                              LEFT JOIN (SELECT  CustomFormulaSeqNo as tblCustomFormulaSeqNo, TableGUID as CustomFormulaTableGUID, TargetTable, TargetRow, TargetColumn, ColumnExpression
                                         FROM ec_ColumnCustomFormula) as CustomFormula 
                              ON TableGUID=CustomFormulaTableGUID and CustomFormulaSeqno=tblCustomFormulaSeqNo " + whereClause + @" order by ColumnTrigger, OrderNo ";

            query[9] =  @"SELECT TableGUId, ColumnName, PresentationEnum, ActualValues, DisplayValues, ValidateEntry FROM ec_ColumnValueItem " + whereClause;

            // The CASE uses the shared lookup's LookupSelectText when it is non-empty, and
            // otherwise uses the column's own SelectText. Rows come back sorted by column name.
            query[10] =  @"SELECT TableGUId, ColumnName, PresentationEnum, 
                                       SelectText=CASE WHEN ISNULL(LookupSelectText,'')='' THEN SelectText ELSE LookupSelectText END, 
                                       ValidateEntry, LookupID, DataConnection   
                                       FROM ec_ColumnDropDown 
                                       LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText, DataConnection 
                                                  FROM ec_LookupCollection 
                                                  ) AS lk ON LookupID2=LookupID  " + whereClause + @" order by columnName ";
                                                          
            // Uses the same SelectText override as the drop-down query. The table collection join
            // adds the grid's DatasetTableName and the GroupWhereClause of its table group.
            query[11] = @"SELECT TableGUId, DatasetTableName, ColumnName, SelectText=CASE WHEN ISNULL(LookupSelectText,'')='' THEN SelectText ELSE LookupSelectText END,
                                                 GroupWhereClause, FilterExpression, 
                                                 SourceColumns, TargetColumns, ValidateEntry, RetrieveAllRecords, AllowMultipleSelection, LookupID
            		                      FROM ec_ColumnLookupViewer 
                                          LEFT JOIN (SELECT LookupID2=LookupID, LookupSelectText FROM ec_LookupCollection 
                                                  ) AS lk ON LookupID2=LookupID 
                                          LEFT JOIN (SELECT id=TableGUID, DatasetTableName, GroupWhereClause  FROM ec_TableCollection
                                                     LEFT JOIN (SELECT GroupID2=GroupID, GroupWhereClause FROM ec_TableGroup
                                                               ) AS g ON  GroupID2=GroupID
                                                     ) tc ON tableGUID=id " + whereClause + @" order by columnName ";

            // Zorder is an offset from the key column's display position; SetColumnHyperlink uses
            // it to place the added column.
            query[12] = @"SELECT TableGUId, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp   
                                            FROM ec_ColumnHyperlink " + whereClause;                                          

            // Each ColumnName may hold a comma-separated list. SetColumnFormat applies every
            // setting in the row to each listed column.
            query[13] = @"SELECT TableGUId, ColumnName, ColumnCaption, ColumnHeadingAlignment, HorizontalAlignment, VerticalAlignment, ColumnFormatEnum, NumberFormatEnum, 
                                       Lock, Hide, Required, Encrypted, Height, Width, RoundOff, RemoveSpecialChar, ColumnFooterText, ColumnIndex, 
									   FetchForeColor, FetchBackColor, RegexString, FetchCellStyleColumnName, FetchFontStyle, FetchCellStyleLocked, CellMergeEnum, CellTipHeaderText, CellTipColumnName, MinValue, MaxValue   
                                       FROM ec_ColumnFormat " + whereClause;
            
            query[14] = @"SELECT TableGuid, FormulaColumnName, ColumnType, Expression, RunningBalanceAddColumnNames, RunningBalanceDeductColumnNames, UnboundColumnIndex  
                                FROM ec_ColumnFormula " + whereClause;

            // TOP 1 with ORDER BY SeqNo DESC returns a single row across all requested GUIDs: the
            // matching style row with the highest SeqNo.
            query[15] = @"SELECT Top 1 TableGUID, SeqNo, TableDesc, AlternatingRows, ShowEmptyRows, ShowFilterBar, ShowColumnFooter, ShowRecordSelector, 
	                            FreezeColumnPosition, Zoom, FontCaptionStyle, FontHeaderStyle, FontDetailStyle, FontFooterStyle, CaptionHeight, ColumnCaptionHeight, RowHeight, FooterHeight, DataView, 
                                ForeColor, BackColor, CaptionForeColor, CaptionBackColor, HeaderForeColor, HeaderBackColor, DetailForeColor, DetailBackColor, 
                                EvenRowForeColor, EvenRowBackColor, OddRowForeColor, OddRowBackColor, FooterForeColor, FooterBackColor, VerticalAllignment, MarqueeStyleEnum, DirectionAfterEnterEnum, ShowRowNo, ColumnCaptionVertAlignment  
	                            FROM ec_TableGridStyle  " + whereClause + " ORDER BY SeqNo DESC";


            // Executes the queries against GlobalVariable.AppConnString and names each result
            // table from tableName.
            return DataSetFactory.ExecuteQueryToDataSet(GlobalVariable.AppConnString, tableName, query);                                      
        }

        /// <summary>
        /// Copies table-level switches, keys, auto-number columns, drag-and-drop settings and the
        /// source table name onto the grid. dbPrimaryKey and dbAdditionalKeys are declared outside
        /// the loop, so if the view has more than one row their values carry over from one row to
        /// the next.
        /// </summary>
        private void SetGeneralSettings(C1TrueDBGrid grid, DataView dv)
        {
            string dbPrimaryKey = string.Empty; 
            string[] dbAdditionalKeys = null;

            foreach (DataRowView r in dv)
            {               
                // Only a value that converts to true is recorded; otherwise the tag entry is left
                // as it was.
                if (r["AcceptChangesAtOnce"].ToString().ecToBool() == true)
                    grid.ecSetHashTableValueToControlTag("AcceptChangesAtOnce", true); 
                    
                // AllowAddNew is true unless the value converts to false. In that case the grid
                // property is cleared and the false setting is also written to the control tag.
                if (r["AllowAddNew"] == null || r["AllowAddNew"].ToString().ecToBool() == true)
                    grid.AllowAddNew = true;
                else 
                {
                    grid.AllowAddNew = false;
                    grid.ecSetHashTableValueToControlTag("AllowAddNew", false); 
                }

                if (r["AllowUpdate"].ToString().ecToBool() == true)
                    grid.ecSetHashTableValueToControlTag("AllowUpdate", true);
                   
                if (r["AllowOldRowDelete"].ToString().ecToBool() == true)
                    grid.ecSetHashTableValueToControlTag("AllowOldRowDelete", true);

                //PrimaryKey 
                if (r["PrimaryKey"].ToString().Trim().Length > 0)
                {
                    dbPrimaryKey = r["PrimaryKey"].ToString().Trim();
                    grid.ecSetHashTableValueToControlTag("PrimaryKey", dbPrimaryKey);
                    
                    // The primary key column is locked in every mode except "N" and "V", as long
                    // as the grid allows both add and update. Unlike the additional keys below,
                    // AlloweditingPrimaryKey is not consulted here.
                    if ((r["DocModeID"].ToString() != "N") && (r["DocModeID"].ToString() != "V")) //should not be new or view mode
                    {
                        if (grid.AllowAddNew && grid.AllowUpdate)
                            grid.ecLockColumn(new string[] { dbPrimaryKey });                     
                    }
              
                    //if we set a DocDefinedLength, prepad the trimmed PrimaryKey with the defined length (ie. 00001, 00010)                    
                    if (r["DocModeID"].ToString() == "C") //should be create mode
                    {
                        string padCounter = string.Empty; 
                        // Skipped when a PrePadChr already exists for the key column; SetColumnPad
                        // runs earlier in Setup and can supply one.
                        if (!grid.ecHasControlColumnTagHashTableContains(dbPrimaryKey,"PrePadChr"))
                        {
                            if (r["DocDefinedLength"] != null)
                                padCounter = r["DocDefinedLength"].ToString(); 

                            if (padCounter.Length > 0)
                            {
                                try
                                {
                                    // The pad entry is {"0", DocDefinedLength}. A DocDefinedLength
                                    // of 5 therefore gives a zero pre-pad to a length of 5.
                                    grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(dbPrimaryKey, "PrePadChr", new string[] { "0", padCounter });
                                }                              
                                catch (Exception ex)
                                {
                                    // Any failure is rethrown as a new exception whose message
                                    // names the key and includes the original message. This ends
                                    // Setup for the remaining grids.
                                    throw (new Exception("Unable to set primary key: " + dbPrimaryKey + "\n" + ex.Message));
                                }
                            }                         
                        }                       
                    }
                }

                if (r["AdditionalKey"].ToString().Trim().Length > 0)
                {                 
                    // AdditionalKey is a comma-separated list, such as "Branch, Year", split into
                    // the individual key column names.
                    dbAdditionalKeys = r["AdditionalKey"].ToString().Trim().ecToStringArray(',', true, true);
                    grid.ecSetHashTableValueToControlTag("AdditionalKeys", dbAdditionalKeys);

                    // Additional keys are locked only when add and update are both allowed, the
                    // mode is not "N", and AlloweditingPrimaryKey converts to false.
                    if (grid.AllowAddNew && grid.AllowUpdate)
                        if (r["DocModeID"].ToString() != "N") //should not be new mode
                            if (r["AlloweditingPrimaryKey"].ToString().ecToBool()==false)
                                grid.ecLockColumn(dbAdditionalKeys);
                }

                //CompositePrimaryKey
                if (dbPrimaryKey.Trim().Length > 0) 
                { 
                    // The data source keys are the additional keys followed by the primary key.
                    // The append is called on dbAdditionalKeys even when no additional keys were
                    // read, the same null-start pattern SetColumnFormat uses for its lists.
                    grid.ecSetDatasourcePrimaryKeys(dbAdditionalKeys.ecAppendStringArray(new string[]{dbPrimaryKey})); 
                } 

                // Stored on every row, as true or false, whatever the key columns hold.
                grid.ecSetHashTableValueToControlTag("AlloweditingPrimaryKeys", r["AlloweditingPrimaryKey"].ToString().ecToBool());

                if (r["AutoIncrementColumnName"].ToString().Trim().Length > 0)
                {
                    grid.ecSetHashTableValueToControlTag("AutoIncrementedColumn", r["AutoIncrementColumnName"].ToString().ecToStringArray());
                }

                if (r["AutoNumberedColumnName"].ToString().Trim().Length > 0)
                    grid.ecSetHashTableValueToControlTag("AutoNumberedColumn", r["AutoNumberedColumnName"].ToString().Trim()); 

                if (r["AutoDecrementColumnName"].ToString().Trim().Length > 0)
                    grid.ecSetHashTableValueToControlTag("AutoDecrementedColumn", r["AutoDecrementColumnName"].ToString().Trim()); 

                // WithRelations, AllowDrag and AllowDrop are cast straight to bool. The DBNull
                // checks are what keep a NULL from reaching those casts.
                if (r["WithRelations"] != DBNull.Value)
                    grid.ecSetHashTableValueToControlTag("WithRelations", (bool)r["WithRelations"]);

                if (r["AllowDrag"] == DBNull.Value)
                    grid.AllowDrag = false;
                else
                {
                    grid.AllowDrag = (bool)r["AllowDrag"];
                    if (grid.AllowDrag)
                    {
                        // Drag and drop share one DragAndDropControlName entry. When both are
                        // enabled, the same trimmed value is written twice.
                        grid.ecSetHashTableValueToControlTag("DragAndDropControlName", r["DragAndDropControlName"].ToString().Trim());
                    }
                }

                if (r["AllowDrop"] == DBNull.Value)
                    grid.AllowDrop = false;
                else
                {
                    grid.AllowDrop = (bool)r["AllowDrop"];
                    if (grid.AllowDrop)
                        grid.ecSetHashTableValueToControlTag("DragAndDropControlName", r["DragAndDropControlName"].ToString().Trim()); 
                }
          
                // The caption gets one suffix: " [DragAndDrop]" when both are enabled, otherwise "
                // [Drag]" or " [Drop]". Each call appends to the current trimmed caption, so
                // running this on a grid that already has a suffix adds a second one.
                if (grid.AllowDrag && grid.AllowDrop)
                    grid.Caption = grid.Caption.Trim() + " [DragAndDrop]";
                else
                {
                    if (grid.AllowDrag)
                        grid.Caption = grid.Caption.Trim() + " [Drag]";
                    else if (grid.AllowDrop)
                        grid.Caption = grid.Caption.Trim() + " [Drop]"; 
                }

                if (grid.AllowDrag)
                {
                    // The non-null branch stores the trimmed text of DeleteAfterDragAndDrop, not a
                    // bool, so readers of this tag entry get a string there.
                    if (r["DeleteAfterDragAndDrop"] == null)
                        grid.ecSetHashTableValueToControlTag("DeleteAfterDragAndDrop", false);
                    else
                        grid.ecSetHashTableValueToControlTag("DeleteAfterDragAndDrop", r["DeleteAfterDragAndDrop"].ToString().Trim()); 
                }

                if (r["SourceTableName"] != null)
                    grid.ecSetHashTableValueToControlTag("SourceTableName", r["SourceTableName"].ToString()); 
            }
                     

        }
        /// <summary>
        /// Adds each non-empty, trimmed ConstraintExpression to the grid-level TableConstraints
        /// list, in view order. Rows with blank expressions are ignored.
        /// </summary>
        private void SetTableConstraints(C1TrueDBGrid grid, DataView dv)
        {
            string constraintExp;

            foreach (DataRowView r in dv)
            {
                constraintExp = string.Empty;
                if (r["ConstraintExpression"] != null)
                    constraintExp = r["ConstraintExpression"].ToString().Trim();

                if (constraintExp.Length > 0)
                    grid.ecAppendStringValueToArrayListOfGridHashTable("TableConstraints", constraintExp);
            }
        }

        /// <summary>
        /// Attaches each constraint expression to every column named in the row's comma list. For
        /// example, ColumnName "Qty, Price" with "Qty &gt; 0" appends that expression to both
        /// columns' ColumnConstraints lists.
        /// </summary>
        private void SetColumnConstraints(C1TrueDBGrid grid, DataView dv)
        {
            try
            {
                string[] columnName;
                string columnNameStr, constraintExp;

                foreach (DataRowView r in dv)
                {
                    columnName = new string[0];
                    if (r["ColumnName"] != null) columnName = r["ColumnName"].ToString().Trim().ecToStringArray(',', true, true);

                    for (int i = 0; i < columnName.Length; i++)
                    {
                        columnNameStr = columnName[i];
                        constraintExp = string.Empty;

                        if (r["ConstraintExpression"] != null)
                            constraintExp = r["ConstraintExpression"].ToString();

                        // Both the column name and the expression must be non-blank. The
                        // expression is stored untrimmed.
                        if (columnNameStr.Trim().Length > 0 && constraintExp.Trim().Length > 0)
                            grid.ecAppendStringValueToArrayListOfColumnTagHashTable(columnNameStr, "ColumnConstraints", constraintExp);
                    }
                }
                // After all rows, column maximum lengths are applied from the schema of the grid's
                // DataTable source.
                grid.ecSetColumnMaxLenght(grid.ecGetDatasource<DataTable>().ecGetSchemaTable());
            }
            catch { }
        }

        /// <summary>
        /// Collects grid-level error rules as {DatasetTableName, ColumnName, ErrorExp} triples in
        /// view order. Only the expression has to be non-empty; the table and column parts may be
        /// empty strings.
        /// </summary>
        private void SetRowErrorProvider(C1TrueDBGrid grid, DataView dv)
        {
            string tableName;
            string columnName;
            string errorExp;
          
            foreach (DataRowView r in dv)
            {
                tableName = string.Empty;
                columnName = string.Empty;
                errorExp = string.Empty;

                if (r["DatasetTableName"] != null)
                    tableName = r["DatasetTableName"].ToString().Trim();

                if (r["ColumnName"] != null)
                    columnName = r["ColumnName"].ToString().Trim();

                // The query returns ErrorExp. DataColumnCollection falls back to a
                // case-insensitive name lookup, so "errorExp" finds that column.
                if (r["errorExp"] != null)
                    errorExp = r["errorExp"].ToString().Trim();

                if (errorExp.Length > 0)
                    grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ErrorProvider", new string[] {tableName, columnName, errorExp});
            }
        }

        /// <summary>
        /// Appends each trimmed ColumnErrorExpression to the ColumnErrorProvider list of every
        /// column in the row's comma list. Blank names or expressions are skipped.
        /// </summary>
        private void SetColumnErrorProvider(C1TrueDBGrid grid, DataView dv)
        {
            string[] columnName;
            string errorExpression;

            foreach (DataRowView r in dv)
            {
                columnName = new string[0];
                if (r["ColumnName"] != null)
                    columnName = r["ColumnName"].ToString().Trim().ecToStringArray(',', false, true);

                for (int i = 0; i < columnName.Length; i++)
                {
                    string columnNameStr = columnName[i];
                    errorExpression = string.Empty;

                    if (r["ColumnErrorExpression"] != null)
                        errorExpression = r["ColumnErrorExpression"].ToString().Trim();

                    if (columnNameStr.Length > 0 && errorExpression.Length > 0)
                        grid.ecAppendStringValueToArrayListOfColumnTagHashTable(columnNameStr, "ColumnErrorProvider", errorExpression);
                }
            }
        }

        /// <summary>
        /// Collects {TargetTable, RowFilterExpression} pairs on the grid. Both values must be
        /// non-blank after trimming, but they are stored untrimmed.
        /// </summary>
        private void SetTableRowFilter(C1TrueDBGrid grid, DataView dv)
        {
            string rowFilterTargetTable;
            string rowFilterExpression;

            foreach (DataRowView r in dv)
            {
                rowFilterTargetTable = string.Empty;
                rowFilterExpression = string.Empty;

                if (r["TargetTable"] != null)
                    rowFilterTargetTable = r["TargetTable"].ToString();

                if (r["RowFilterExpression"] != null)
                    rowFilterExpression = r["RowFilterExpression"].ToString();

                if (rowFilterTargetTable.Trim().Length > 0 && rowFilterExpression.Trim().Length > 0)
                    grid.ecAppendStringArrayValueToArrayListOnGridHashTable("TableRowFilter", new string[] { rowFilterTargetTable, rowFilterExpression });
            }
        }

        /// <summary>
        /// Records padding and affixes for each named column. PrePadChr and PostPadChr are each
        /// stored as {trimmed pad character, DefinedLength text}, and Prefix and Suffix as trimmed
        /// strings. DefinedLength is passed through as text and may be empty.
        /// </summary>
        private void SetColumnPad(C1TrueDBGrid grid, DataView dv)
        {
            string columnNameStr = string.Empty;
            string padCounter = string.Empty; 

            foreach (DataRowView r in dv)
            {
                if (r["ColumnName"] != null && r["ColumnName"].ToString().Trim().Length > 0)
                {
                    // The column name is checked in trimmed form but stored untrimmed, so the
                    // column tag keys keep any surrounding spaces.
                    columnNameStr = r["ColumnName"].ToString();
                    padCounter = r["DefinedLength"].ToString(); 

                    if (r["PrePadChr"] != null && r["PrePadChr"].ToString().Trim().Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(columnNameStr, "PrePadChr", new string[] { r["PrePadChr"].ToString().Trim(), padCounter });


                    if (r["PostPadChr"] != null && r["PostPadChr"].ToString().Trim().Length > 0)
                        grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(columnNameStr, "PostPadChr", new string[] { r["PostPadChr"].ToString().Trim(), padCounter });

                    if (r["Prefix"] != null && r["Prefix"].ToString().Trim().Length > 0)
                        grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "Prefix", r["Prefix"].ToString().Trim());
                    
                    if (r["Suffix"] != null && r["Suffix"].ToString().Trim().Length > 0)
                        grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "Suffix", r["Suffix"].ToString().Trim());                    
                }
            }
        }

        /// <summary>
        /// Sorts each default into one of three outcomes for every listed column. A FixedValueExp
        /// goes to the grid's ColumnFixedValue list, and a DefaultValueExp goes to its
        /// ColumnDefaultValue list. When there is no DefaultValueExp, the literal DefaultValue is
        /// written directly onto the DataTable column.
        /// </summary>
        private void SetColumnDefaultValue(C1TrueDBGrid grid, DataView dv)
        {
            string[] columnName;
            string columnNameStr;
            string defaultValue;
            string defaultValueExp;
            string fixedValueExp;

            foreach (DataRowView r in dv)
            {
                if (r["ColumnName"] != null)
                    columnName = r["ColumnName"].ToString().Trim().ecToStringArray();
                else
                    columnName = new string[0]; 

                    for (int i = 0; i < columnName.Length; i++)
                    {
                        columnNameStr = string.Empty;
                        defaultValue = string.Empty;
                        defaultValueExp = string.Empty;
                        fixedValueExp = string.Empty;

                        columnNameStr = columnName[i];

                        if (r["DefaultValue"] != null)
                            defaultValue = r["DefaultValue"].ToString().Trim();

                        if (r["DefaultValueExp"] != null)
                            defaultValueExp = r["DefaultValueExp"].ToString().Trim();

                        if (r["FixedValueExp"] != null && r["FixedValueExp"].ToString().Length > 0)
                            fixedValueExp = r["FixedValueExp"].ToString().Trim();

                        if (columnNameStr != null && columnNameStr.Length > 0)
                        {
                            // A fixed-value expression is recorded independently, so one column
                            // can have both a fixed value and a default.
                            if (fixedValueExp != null && fixedValueExp.Length > 0)
                                grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ColumnFixedValue", new string[] { columnNameStr, fixedValueExp });

                            if (defaultValueExp != null && defaultValueExp.Length > 0)
                                grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ColumnDefaultValue", new string[] { columnNameStr, defaultValueExp });
                            else if (defaultValue != null)
                            {
                                try 
                                {
                                    // Global-variable tokens in the text are replaced before the
                                    // value is assigned. For example, the catalog default "((0))",
                                    // already stripped to "0", becomes the column's DefaultValue.
                                    // If the column is missing or rejects the value, the error is
                                    // swallowed and the column keeps its previous default.
                                    grid.ecGetDatasource<DataTable>().Columns[columnNameStr].DefaultValue = defaultValue.ecReplaceGlobalVariables();
                                }
                                catch { }
                            }                           
                        }
                    }
            }
        }

        /// <summary>
        /// Registers formulas that run when a trigger column changes. Each entry is a four-part
        /// array: {target table, target row, target column, expression}. Failures are gathered into
        /// one message that is shown only when ErrorLevelAlert is "High".
        /// </summary>
        private void SetColumnCustomFormula(C1TrueDBGrid grid, DataView dv)
        {
            // These names are declared outside the loops so that the catch block can still name
            // the column that failed.
            string ColumnNameToExecuteCustomFormula = string.Empty;
            string tableNameToCustomFormula = string.Empty;
            string rowToCustomFormula;
            string columnNameToCustomFormula = string.Empty;
            string customFormulaExp;
            string stackCollection = "";

            foreach (DataRowView r in dv)
            {
                string[] columnNameArray = new string[0];

                if (r["ColumnTrigger"] != null)
                    columnNameArray = r["ColumnTrigger"].ToString().Trim().ecToStringArray();

                for (int i = 0; i < columnNameArray.Length; i++)
                {
                    try
                    {
                        ColumnNameToExecuteCustomFormula = columnNameArray[i];
                        columnNameToCustomFormula = string.Empty;
                        customFormulaExp = string.Empty;

                        // A blank TargetTable becomes "this".
                        if (r["TargetTable"] != null && r["TargetTable"].ToString().Trim().Length > 0)
                            tableNameToCustomFormula = r["TargetTable"].ToString().Trim();
                        else
                            tableNameToCustomFormula = "this";

                        if (r["TargetRow"] != null)
                            rowToCustomFormula = r["TargetRow"].ToString();
                        else
                            rowToCustomFormula = "-1";

                        if (r["TargetColumn"] != null)
                            columnNameToCustomFormula = r["TargetColumn"].ToString().Trim();

                        if (r["ColumnExpression"] != null)
                            customFormulaExp = r["ColumnExpression"].ToString().Trim();


                        // An entry is stored only when the trigger, target column and expression
                        // are all non-empty after trimming.
                        if ((ColumnNameToExecuteCustomFormula.Length > 0) && (columnNameToCustomFormula.Length > 0) && (customFormulaExp.Length > 0))
                        {
                            // "*" or "AllColumns" is treated as a wildcard only when the grid has
                            // no real column by that name. Wildcard formulas go to the grid-level
                            // list; every other trigger is attached to the named column's own
                            // list.
                            if ((ColumnNameToExecuteCustomFormula == "*" && grid.ecGetColumnIndex("*") < 0) ||
                                (ColumnNameToExecuteCustomFormula == "AllColumns" && grid.ecGetColumnIndex("AllColumns") < 0))
                                grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ColumnCustomFormula", new string[] { tableNameToCustomFormula, rowToCustomFormula, columnNameToCustomFormula, customFormulaExp });
                            else
                                grid.ecAppendStringArrayValueToArrayListOnGridColumnHashTable(ColumnNameToExecuteCustomFormula, "ColumnCustomFormula", new string[] { tableNameToCustomFormula, rowToCustomFormula, columnNameToCustomFormula, customFormulaExp });
                        }
                    }
                    catch (Exception)
                    {
                        // Builds a single comma-separated list of the failed trigger columns, for
                        // example "Unable to set custom formula for the ff columns: Qty, Price".
                        if (stackCollection.Length > 0)
                            stackCollection = stackCollection + ", " + ColumnNameToExecuteCustomFormula;
                        else
                            stackCollection = "Unable to set custom formula for the ff columns: " + ColumnNameToExecuteCustomFormula;
                    }
                }
            }

            if (GlobalVariable.ErrorLevelAlert == "High" && stackCollection.Length > 0)
                MessageBox.Show(stackCollection); 
        }

        /// <summary>
        /// Sets up fixed value lists from comma-separated ActualValues and DisplayValues.
        /// PresentationEnum selects CheckBox, ComboBox, RadioButton or SortedComboBox; any other
        /// text selects Normal. An error on one row shows a dialog and the loop moves on to the
        /// next row.
        /// </summary>
        private void SetValueItem(C1TrueDBGrid grid, DataView dv)
        {
            string columnNameStr = string.Empty;
            bool validateEntry = false;

            foreach (DataRowView r in dv)
            {
                try
                {
                    columnNameStr = r["ColumnName"].ToString().Trim();

                    if (columnNameStr.Trim().Length > 0)
                    {
                        string[] actualValArray = null;
                        string[] displayValArray = null;


                        if (r["ActualValues"] != null)
                            actualValArray = r["ActualValues"].ToString().ecToStringArray(',', true, true);

                        // When DisplayValues is blank, the display list is the same array as the
                        // actual values. For example, ActualValues "Y,N" with no DisplayValues
                        // shows Y and N.
                        if (r["DisplayValues"] != null && r["DisplayValues"].ToString().Trim().Length > 0)
                            displayValArray = r["DisplayValues"].ToString().ecToStringArray(',', true, true);
                        else
                            displayValArray = actualValArray;

                        validateEntry = r["ValidateEntry"].ToString().ecToBool();

                        switch (r["PresentationEnum"].ToString().Trim())
                        {
                            case "CheckBox":
                                grid.ecAddValueItem(columnNameStr, PresentationEnum.CheckBox, actualValArray, displayValArray, validateEntry);
                                break;
                            case "ComboBox":
                                grid.ecAddValueItem(columnNameStr, PresentationEnum.ComboBox, actualValArray, displayValArray, validateEntry);
                                break;

                            case "RadioButton":
                                grid.ecAddValueItem(columnNameStr, PresentationEnum.RadioButton, actualValArray, displayValArray, validateEntry);
                                break;

                            case "SortedComboBox":
                                grid.ecAddValueItem(columnNameStr, PresentationEnum.SortedComboBox, actualValArray, displayValArray, validateEntry);
                                break;

                            default:
                                grid.ecAddValueItem(columnNameStr, PresentationEnum.Normal, actualValArray, displayValArray, validateEntry);
                                break;
                        }
                    }
                }

                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception on set value item for column: " + columnNameStr + ".  " + ex.Message, "Set Dropdown",
                                System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, TopMostMessageBox);
                }
            }
        }

        /// <summary>
        /// Builds drop-downs whose items come from running the row's SelectText. SelectText,
        /// PresentationEnum and ValidateEntry are first stored as strings in the column tag. The
        /// data is then fetched and attached according to PresentationEnum.
        /// </summary>
        private void SetColumnDropDown(C1TrueDBGrid grid, DataView dv)
        {
            DataTable dt;
            string columnNameStr = string.Empty;

            foreach (DataRowView r in dv)
            {
                try
                {
                    columnNameStr = string.Empty;

                    // Rows with a blank ColumnName or SelectText are skipped without a message.
                    if (r["ColumnName"].ToString().Trim().Length > 0 && r["SelectText"].ToString().Trim().Length > 0)
                    {
                        columnNameStr = r["ColumnName"].ToString().Trim();

                        grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "DropDownSelectText", r["SelectText"].ToString());
                        grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "DropDownPresentationEnum", r["PresentationEnum"].ToString());
                        grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "DropDownValidateEntry", r["ValidateEntry"].ToString());
               
                        #region DataConnString
                        string dataConnStr = string.Empty;
                        // A non-empty DataConnection runs the SELECT through RetrieveDataTable on
                        // that connection. Otherwise ExecuteQuery<DataTable> runs it without an
                        // explicit connection string.
                        if (r["DataConnection"] != null && r["DataConnection"].ToString().Length > 0)
                        {
                            dataConnStr = r["DataConnection"].ToString();
                            dt = DataSetFactory.RetrieveDataTable(null, dataConnStr, "", "", r["SelectText"].ToString(), "", "", "", "", "", "");
                        }
                        else dt = DataSetFactory.ExecuteQuery<DataTable>(r["SelectText"].ToString());
                        #endregion

                        switch (r["PresentationEnum"].ToString().Trim())
                        { 
                            case "CheckBox":
                                grid.ecAddDropDown(columnNameStr, PresentationEnum.CheckBox, dt);
                                break;

                            case "ComboBox":
                                grid.ecAddDropDown(columnNameStr, PresentationEnum.ComboBox, dt);
                                break;

                            case "RadioButton":
                                grid.ecAddDropDown(columnNameStr, PresentationEnum.RadioButton, dt);
                                break;

                            case "SortedComboBox":
                                grid.ecAddDropDown(columnNameStr, PresentationEnum.SortedComboBox, dt);
                                break;

                            // "ValueItem" turns the query result into a fixed combo list instead
                            // of a drop-down, which requires at least two result columns. The
                            // column whose name matches the grid column supplies the actual
                            // values, and the other column supplies the display text.
                            case "ValueItem":
                                int colIndex = dt.ecGetColumnIndex(columnNameStr);

                                // For example, "SELECT Code, Name" for grid column Code finds it
                                // at index 0, so Code is stored and Name is shown. For "SELECT
                                // Name, Code", any index other than 0 (including not found) uses
                                // column 1 as actual values and column 0 as display text.
                                if (colIndex == 0)
                                    grid.ecAddValueItem(columnNameStr, PresentationEnum.ComboBox, dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[0].Caption), dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[1].Caption), r["ValidateEntry"].ToString().ecToBool() ); 
                                else
                                    grid.ecAddValueItem(columnNameStr, PresentationEnum.ComboBox, dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[1].Caption), dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[0].Caption), r["ValidateEntry"].ToString().ecToBool());
                          
                              break;

                            default:
                                grid.ecAddDropDown(columnNameStr, PresentationEnum.Normal, dt);
                                break;
                        }                      
                        if (r["DBLinkKey"] != null && r["DBLinkKey"].ToString().Length > 0)
                            grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "DropDownDBLinkKey", r["DBLinkKey"].ToString());
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show("Caught exception on set dropdown for column: " + columnNameStr + ".  " + ex.Message, "Set Dropdown",
                                 System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, TopMostMessageBox);
                }
            }
        }

        /// <summary>
        /// Builds a LookupViewer popup for each configured column and attaches it to the column tag
        /// together with its filter and validation flags. A row whose ColumnName is "_draganddrop"
        /// (in any case) is handed to ecSetDragAndDropColumnMapping instead. Each row's errors are
        /// shown in a dialog, and the loop continues.
        /// </summary>
        private void SetColumnLookupViewer(C1TrueDBGrid grid, DataView dv)
        {
            string tableNameStr;
            string columnNameStr = string.Empty;
            string lookupSelectStatement;
            string lookupGroupWhereClause;
            string dataConnStr = string.Empty; 

            foreach (DataRowView r in dv)
            {
                try
                {
                    if (r["ColumnName"] != null && r["ColumnName"].ToString().Trim().ToLower() == "_draganddrop")
                    {
                        grid.ecSetDragAndDropColumnMapping(r);
                    }
                    else
                    {
                        string filterLevel = "";
                        if (r["ColumnName"] != null && r["ColumnName"].ToString().Trim().Length > 0 && r["SelectText"].ToString().Trim().Length > 0)
                        {
                            columnNameStr = r["ColumnName"].ToString().Trim();
                            // The key joins user, table GUID and column with dashes, for example
                            // "7-<TableGUID>-Code". Each user's lookup state is therefore kept
                            // separate per grid column.
                            filterLevel = GlobalVariable.UserId.Trim() + "-" + r["TableGUID"].ToString().Trim() + "-" + columnNameStr.Trim();
                            tableNameStr = r["DatasetTableName"].ToString().Trim();
                            lookupSelectStatement = r["SelectText"].ToString().Trim();
                            // Global-variable tokens in the lookup SELECT are replaced before the
                            // query is run.
                            lookupSelectStatement = lookupSelectStatement.ecReplaceGlobalVariables(); //ReplaceGlobalVariable 03/15/2010
                            lookupGroupWhereClause = r["GroupWhereClause"].ToString().Trim();
                            if (r["DataConnection"] != null)
                                dataConnStr = r["DataConnection"].ToString().Trim();
                            else dataConnStr = string.Empty;

                            LookupViewer lkvwr = new LookupViewer(filterLevel);
                            #region DataConnString

                            if (dataConnStr.Length > 0)
                            {
                                lkvwr.DataSource = DataSetFactory.RetrieveDataTable(null, dataConnStr, "", "", lookupSelectStatement, "", "", "", "1=1", "", "");
                            }
                            else
                            {
                                // RetrieveAllRecords chooses the extra condition: always-true
                                // "1=1" or always-false "1=0". The group WHERE clause from the
                                // table group is passed along in both cases.
                                if ((bool)r["RetrieveAllRecords"])
                                    lkvwr.DataSource = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, columnNameStr, lookupSelectStatement, "", "1=1", lookupGroupWhereClause);
                                else
                                    lkvwr.DataSource = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, columnNameStr, lookupSelectStatement, "", "1=0", lookupGroupWhereClause);

                            }
                            #endregion 
                            if (r["DBLinkKey"] != null && r["DBLinkKey"].ToString().Length > 0)
                            {
                                grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "DBLinkKey", r["DBLinkKey"].ToString());
                                lkvwr.DBLinkKey = r["DBLinkKey"].ToString();
                            }

                            string[] sourceCols = null;
                            string[] targetCols = null;
                            
                            // Without SourceColumns, every column of the lookup's data source is
                            // mapped. TargetColumns may stay null, and the null is passed on to
                            // MapColumns as is.
                            if(r["SourceColumns"] != null && r["SourceColumns"].ToString().Length!=0)
                                sourceCols = r["SourceColumns"].ToString().Trim().ecToStringArray(',', true, true);
                            else sourceCols = lkvwr.DataSource.ecGetColumnNames(true);

                            if (r["TargetColumns"] != null  && r["TargetColumns"].ToString().Trim().Length > 0)
                                targetCols = r["TargetColumns"].ToString().Trim().ecToStringArray(',', true, true);                         

                            lkvwr.MapColumns(sourceCols, targetCols);
                            lkvwr.AllowMultipleSelection = (bool)r["AllowMultipleSelection"];

                            // Turns the grid column into a button column, and MaxComboItems is set
                            // to 0 below.
                            grid.ecButtonColumn(columnNameStr);
                            
                            string filterExpression = r["FilterExpression"].ToString();
                            if (filterExpression.Trim().Length > 0)
                                grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "LookupFilter", filterExpression);

                            grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "LookupViewer", lkvwr);
                            grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "LookupViewerValidateEntry", r["ValidateEntry"].ToString().ecToBool());                            
                                                        
                            grid.Columns[columnNameStr].ValueItems.MaxComboItems = 0;

                            if (r["LookupID"] != null)
                            {
                                lkvwr.LookupID = r["LookupID"].ToString();
                                // Lookup column formats come from ec_LookupFormat, which has the
                                // same column set as ColumnFormat, so SetColumnFormat can be
                                // reused on the lookup's grids. Single quotes in the ID are
                                // doubled so the literal stays intact.
                                string queryLookupDataTableSchema = @"SELECT LookupID, ColumnName, ColumnCaption, ColumnHeadingAlignment, HorizontalAlignment, VerticalAlignment, ColumnFormatEnum, NumberFormatEnum, 
                                       Lock, Hide, Required, Encrypted, Height, Width, RoundOff, RemoveSpecialChar, ColumnFooterText, ColumnIndex, 
									   FetchForeColor, FetchBackColor, RegexString, FetchCellStyleColumnName, FetchFontStyle, FetchCellStyleLocked, CellMergeEnum, CellTipHeaderText, CellTipColumnName, MinValue, MaxValue   
                                       FROM ec_LookupFormat WHERE LookupID='" + r["LookupID"].ToString().Trim().Replace("'", "''") + "'";

                                DataTable dtLookupSchema = DataSetFactory.ExecuteQuery<DataTable>(queryLookupDataTableSchema);

                                if (dtLookupSchema != null && dtLookupSchema.Rows.Count > 0)
                                {
                                    // Formats only the lookup grids that already have columns;
                                    // grids without columns are left unformatted.
                                    for (int i = 0; i < lkvwr.LookupGridArray.Length; i++)
                                        if (lkvwr.LookupGridArray[i].Columns.Count > 0)
                                            this.SetColumnFormat(lkvwr.LookupGridArray[i], dtLookupSchema.DefaultView);

                                    // The schema table is disposed only on the non-empty path.
                                    dtLookupSchema.Dispose();
                                }

                            }

                            // The user's saved layout is loaded after data, mapping and column
                            // formats have been applied.
                            lkvwr.LoadUserLayout(); 
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Caught exception on set lookup viewer for column: " + columnNameStr + ".  " + ex.Message, "Set Dropdown",
                                System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, TopMostMessageBox);
                }
            }
        }

        /// <summary>
        /// Applies per-column display rules from format rows and collects list-style results (sum
        /// columns, auto-increment columns, display order). Those lists are written out after all
        /// rows. Each listed column is handled in its own try, so one bad column does not stop the
        /// others. Setup calls this for the main grid, and SetColumnLookupViewer calls it again for
        /// lookup grids.
        /// </summary>
        private void SetColumnFormat(C1TrueDBGrid grid, DataView dv)
        {
            string[] sunColumnsArray = null;
            string[] requiredColumnsArray = null;
            string columnNameStr = null;
            string[] zOrderArray = null;
            string[] columnIndexArray = null;
            int stackCounter = 0; 

            foreach (DataRowView r in dv)
            {
                // ColumnName may list several columns, and each receives every setting in the row.
                string[] columnNameArray = r["ColumnName"].ToString().Trim().ecToStringArray(',', false, true);

                for (int i = 0; i < columnNameArray.Length; i++)
                {
                    try
                    {
                        columnNameStr = columnNameArray[i];

                        if (r["CellTipHeaderText"] != null && r["CellTipHeaderText"].ToString().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "CellTipHeaderText", r["CellTipHeaderText"].ToString());

                        if (r["CellTipColumnName"] != null && r["CellTipColumnName"].ToString().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "CellTipColumnName", r["CellTipColumnName"].ToString());
                        
                        if (r["ColumnCaption"] != null && r["ColumnCaption"].ToString().Length > 0)
                        { 
                            // The caption may contain the four literal characters \n\r as a
                            // line-break marker. For example, "Unit\n\rPrice" becomes "Unit", a
                            // real newline and carriage return, then "Price", and the heading is
                            // centred. A marker at position 0 fails the > 0 test, so that caption
                            // is used as written.
                            if (r["ColumnCaption"].ToString().IndexOf(@"\n\r") > 0)
                            {
                                grid.Columns[columnNameStr].Caption = r["ColumnCaption"].ToString().Remove(r["ColumnCaption"].ToString().IndexOf(@"\n\r")) + "\n\r" +
                                r["ColumnCaption"].ToString().Substring(r["ColumnCaption"].ToString().IndexOf(@"\n\r") + 4);

                                grid.FocusedSplit.DisplayColumns[columnNameStr].HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                            }
                            else
                                grid.Columns[columnNameStr].Caption = r["ColumnCaption"].ToString();
                        }

                        if (r["ColumnFooterText"] != null && r["ColumnFooterText"].ToString().Length > 0)
                        {
                            grid.Columns[columnNameStr].FooterText = r["ColumnFooterText"].ToString();
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "WithFooterText", true);
                        }

                        if (r["ColumnHeadingAlignment"] != null && r["ColumnHeadingAlignment"].ToString().Length > 0)
                        {
                            // Single-letter codes must be uppercase, while full words match in any
                            // case. Left maps to Near and right maps to Far. Unrecognised values
                            // leave the alignment unchanged.
                            if (r["ColumnHeadingAlignment"].ToString() == "C" || r["ColumnHeadingAlignment"].ToString().ToLower() == "center")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                            else if (r["ColumnHeadingAlignment"].ToString() == "L" || r["ColumnHeadingAlignment"].ToString().ToLower() == "left")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                            else if (r["ColumnHeadingAlignment"].ToString() == "R" || r["ColumnHeadingAlignment"].ToString().ToLower() == "right")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Far;
                        }

                        if (r["HorizontalAlignment"] != null && r["HorizontalAlignment"].ToString().Length > 0)
                        {
                            if (r["HorizontalAlignment"].ToString() == "C" || r["HorizontalAlignment"].ToString().ToLower() == "center")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                            else if (r["HorizontalAlignment"].ToString() == "L" || r["HorizontalAlignment"].ToString().ToLower() == "left")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                            else if (r["HorizontalAlignment"].ToString() == "R" || r["HorizontalAlignment"].ToString().ToLower() == "right")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Far;
                        }

                        if (r["VerticalAlignment"] != null && r["VerticalAlignment"].ToString().Length > 0)
                        {
                            if (r["VerticalAlignment"].ToString() == "C" || r["VerticalAlignment"].ToString().ToLower() == "center")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.VerticalAlignment = C1.Win.C1TrueDBGrid.AlignVertEnum.Center;
                            else if (r["VerticalAlignment"].ToString() == "T" || r["VerticalAlignment"].ToString().ToLower() == "top")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.VerticalAlignment = C1.Win.C1TrueDBGrid.AlignVertEnum.Top;
                            else if (r["VerticalAlignment"].ToString() == "B" || r["VerticalAlignment"].ToString().ToLower() == "bottom")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Style.VerticalAlignment = C1.Win.C1TrueDBGrid.AlignVertEnum.Bottom;
                        }

                        if (r["CellMergeEnum"] != null && r["CellMergeEnum"].ToString().Length > 0)
                        {
                            // F or "free" gives Free merging and R or "restricted" gives
                            // Restricted; any other value leaves Merge unchanged.
                            if (r["CellMergeEnum"].ToString() == "F" || r["CellMergeEnum"].ToString().ToLower() == "free")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Merge = C1.Win.C1TrueDBGrid.ColumnMergeEnum.Free;
                            else if (r["CellMergeEnum"].ToString() == "R" || r["CellMergeEnum"].ToString().ToLower() == "restricted")
                                grid.FocusedSplit.DisplayColumns[columnNameStr].Merge = C1.Win.C1TrueDBGrid.ColumnMergeEnum.Restricted;
                        }

                        if (r["Lock"].ToString().ecToBool())
                            grid.ecLockColumn(new string[] { columnNameStr });

                        if (r["Hide"].ToString().ecToBool())
                            grid.ecHideColumn(new string[] { columnNameStr });

                        if (r["Required"].ToString().ecToBool())
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "Required", true);
                     
                        if (r["Encrypted"].ToString().ecToBool())
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "Encrypted", true);

                        // RoundOff, MinValue, MaxValue and RemoveSpecialChar are stored as raw
                        // text on the column tag.
                        if (r["RoundOff"] != null && r["RoundOff"].ToString().Trim().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "RoundOff", r["RoundOff"].ToString());

                        if (r["MinValue"] != null && r["MinValue"].ToString().Trim().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "MinValue", r["MinValue"].ToString());

                        if (r["MaxValue"] != null && r["MaxValue"].ToString().Trim().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "MaxValue", r["MaxValue"].ToString());

                        if (r["RemoveSpecialChar"] != null && r["RemoveSpecialChar"].ToString().Trim().Length > 0)
                            grid.ecSetHashTableValueToControlColumnTag(columnNameStr, "RemoveSpecialChar", r["RemoveSpecialChar"].ToString());

                        // NumberFormatEnum is applied here for every row that has one. For "Edit
                        // Mask" rows, the case below then reuses the same text as the mask and
                        // overrides NumberFormat.
                        if (r["NumberFormatEnum"] != null && r["NumberFormatEnum"].ToString().Trim().Length > 0)
                            grid.ecNumberColumnFormat(columnNameStr, r["NumberFormatEnum"].ToString().Trim());

                        switch (r["ColumnFormatEnum"].ToString().Trim()) 
                        {
                            case "OpenFileDialog":
                                grid.ecFileDialogColumnFormat(new string[] { columnNameStr });
                                break;

                            case "FolderBrowserDialog":
                                grid.ecFolderBrowserDialogColumnFormat(new string[] { columnNameStr });
                                break;

                            case "FontDialog":
                                grid.ecFontDialogColumnFormat(new string[] { columnNameStr });
                                break;

                            case "ColorDialog":
                                grid.ecColorDialogColumnFormat(new string[] { columnNameStr });
                                break;

                            case "Edit Mask":
                                grid.Columns[columnNameStr].EditMask = r["NumberFormatEnum"].ToString().Trim();
                                grid.Columns[columnNameStr].NumberFormat = "Edit Mask";
                                break;    
                            
                            case "AutoSumToColumnFooter":
                                // These columns are collected and written to AutoSumColumns once,
                                // after all rows.
                                sunColumnsArray = sunColumnsArray.ecAppendStringArray(new string[] { columnNameStr });
                                break;    
    
                            case "AutoIncrement":
                                // These columns are collected and written to AutoIncrementedColumn
                                // at the end. That replaces the list SetGeneralSettings stored
                                // under the same key earlier in Setup.
                                requiredColumnsArray = requiredColumnsArray.ecAppendStringArray(new string[] { columnNameStr });
                                break;

                            case "SetPrimaryKeyInitialValue":
                                // Raises the grid-level flag that SetPrimaryKeyInitialValue checks
                                // before requesting a key.
                                grid.ecSetHashTableValueToControlTag("SetPrimaryKeyInitialValue", true);
                                break;

                            case "PasswordChr":
                                // The "FormatText Event" number format makes the grid raise
                                // FormatText for this column so that grid_FormatText can mask it.
                                // The handler is attached once per such column, and each run
                                // produces the same mask.
                                grid.Columns[columnNameStr].NumberFormat = "FormatText Event";
                                grid.FormatText += new FormatTextEventHandler(grid_FormatText);
                                break;

                            case "FetchColumnStyle":
                            case "ColumnStyle":
                                if(r["FetchForeColor"].ToString().Length > 0)
                                    grid.FocusedSplit.DisplayColumns[columnNameStr].Style.ForeColor = r["FetchForeColor"].ToString().ecToColor();

                                if(r["FetchBackColor"].ToString().Length > 0)
                                    grid.FocusedSplit.DisplayColumns[columnNameStr].Style.BackColor = r["FetchBackColor"].ToString().ecToColor();
   
                                if (r["FetchFontStyle"].ToString().Length > 0)
                                    grid.ecSetFontColumnStyle(columnNameStr, r["FetchFontStyle"].ToString()); 
                                break;

                            case "FooterStyle":
                            case "FetchFooterStyle":
                                if (r["FetchForeColor"].ToString().Length > 0)
                                    grid.FocusedSplit.DisplayColumns[columnNameStr].FooterStyle.ForeColor = r["FetchForeColor"].ToString().ecToColor();
                                
                                if (r["FetchBackColor"].ToString().Length > 0)
                                    grid.FocusedSplit.DisplayColumns[columnNameStr].FooterStyle.BackColor = r["FetchBackColor"].ToString().ecToColor();

                                if (r["FetchFontStyle"].ToString().Length > 0)
                                    grid.ecSetFontFooterStyle(columnNameStr, r["FetchFontStyle"].ToString());
                                break;

                            case "ColumnHeaderStyle":
                            case "RegexCellStyle":
                            case "FetchRegexCellStyle":
                                // The column header style case is handled together with the two
                                // regex style cases.
                                grid.ecAddRegexCellStyle(columnNameStr, r["FetchForeColor"].ToString(), r["FetchBackColor"].ToString(), r["RegexString"].ToString());
                                break;

                            case "FetchCellStyle":
                                // Layout shared by the three Fetch*Style arrays: [0] is the column
                                // whose value is tested (default this column), [1] the regex
                                // (default "Y"), [2] the fore colour, [3] the back colour, [4] the
                                // locked flag, [5] the font style.
                                string[] FetchCellStylePropertyArray = new string[6];

                                if (r["FetchCellStyleColumnName"] != null && r["FetchCellStyleColumnName"].ToString().Length > 0)
                                    FetchCellStylePropertyArray[0] = r["FetchCellStyleColumnName"].ToString();
                                else FetchCellStylePropertyArray[0] = columnNameStr;

                                if (r["RegexString"] == null || r["RegexString"].ToString().Length == 0)
                                    FetchCellStylePropertyArray[1] = "Y";
                                else FetchCellStylePropertyArray[1] = r["RegexString"].ToString();

                                FetchCellStylePropertyArray[2] = r["FetchForeColor"].ToString();
                                FetchCellStylePropertyArray[3] = r["FetchBackColor"].ToString();
                                FetchCellStylePropertyArray[4] = r["FetchCellStyleLocked"].ToString();
                                FetchCellStylePropertyArray[5] = r["FetchFontStyle"].ToString();

                                grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "FetchCellStyle", FetchCellStylePropertyArray);                            
                                break;

                            case "FetchRowStyle":
                                string[] FetchRowStylePropertyArray = new string[6];

                                if (r["FetchCellStyleColumnName"] != null && r["FetchCellStyleColumnName"].ToString().Length > 0)
                                    FetchRowStylePropertyArray[0] = r["FetchCellStyleColumnName"].ToString();
                                else FetchRowStylePropertyArray[0] = columnNameStr;

                                if (r["RegexString"] == null || r["RegexString"].ToString().Length == 0)
                                    FetchRowStylePropertyArray[1] = "Y";
                                else FetchRowStylePropertyArray[1] = r["RegexString"].ToString();

                                FetchRowStylePropertyArray[2] = r["FetchForeColor"].ToString();
                                FetchRowStylePropertyArray[3] = r["FetchBackColor"].ToString();
                                FetchRowStylePropertyArray[4] = r["FetchCellStyleLocked"].ToString();
                                FetchRowStylePropertyArray[5] = r["FetchFontStyle"].ToString();

                                // Row style is stored on the grid, not the column. A later
                                // FetchRowStyle row replaces an earlier one, so one set is kept
                                // per grid.
                                grid.ecSetHashTableValueToControlTag("FetchRowStyle", FetchRowStylePropertyArray);                             
                                break;

                            case "FetchControlStyle":
                                string[] FetchControlStylePropertyArray = new string[6];

                                if (r["FetchCellStyleColumnName"] != null && r["FetchCellStyleColumnName"].ToString().Length > 0)
                                    FetchControlStylePropertyArray[0] = r["FetchCellStyleColumnName"].ToString();
                                else FetchControlStylePropertyArray[0] = columnNameStr;

                                if (r["RegexString"] == null || r["RegexString"].ToString().Length == 0)
                                    FetchControlStylePropertyArray[1] = "Y";
                                else FetchControlStylePropertyArray[1] = r["RegexString"].ToString();

                                FetchControlStylePropertyArray[2] = r["FetchForeColor"].ToString();
                                FetchControlStylePropertyArray[3] = r["FetchBackColor"].ToString();
                                FetchControlStylePropertyArray[4] = r["FetchCellStyleLocked"].ToString();
                                FetchControlStylePropertyArray[5] = r["FetchFontStyle"].ToString();

                                grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "FetchControlStyle", FetchControlStylePropertyArray);
                                break;

                            case "ButtonText":
                                // These two settings go to the first split, while the rest of this
                                // method uses FocusedSplit.
                                grid.Splits[0].DisplayColumns[columnNameStr].ButtonText = true;
                                break;

                            case "ButtonAlways":
                                grid.Splits[0].DisplayColumns[columnNameStr].ButtonAlways = true;
                                break;

                            case "CheckBoxColumnHeader":
                                grid.ecSetCheckBoxColumnHeader(new string[] { columnNameStr });
                                grid.ecAddHashTableObjectValueToColumnTag(columnNameStr, "CheckBoxColumnHeader", true);
                                break; 
                        }

                        // Height and Width are percentages of the current size, truncated to int.
                        // For example, a width of 120 with Width 80 gives (int)(120 × 0.8) = 96.
                        // Zero or empty leaves the size unchanged.
                        if (r["Height"] != null && r["Height"].ToString().ecToNumber<int>() > 0)
                            grid.FocusedSplit.DisplayColumns[columnNameStr].Height = (int)(grid.FocusedSplit.DisplayColumns[columnNameStr].Height * (r["Height"].ToString().ecToNumber<double>() / 100));

                        if (r["Width"] != null && r["Width"].ToString().ecToNumber<int>() > 0)
                            grid.FocusedSplit.DisplayColumns[columnNameStr].Width = (int)(grid.FocusedSplit.DisplayColumns[columnNameStr].Width * (r["Width"].ToString().ecToNumber<double>() / 100));

                        // A negative Width hides the column and stops the user from resizing it.
                        if (r["Width"] != null && r["Width"].ToString().ecToNumber<int>() < 0)
                        {
                            grid.FocusedSplit.DisplayColumns[columnNameStr].Visible = false; 
                            grid.FocusedSplit.DisplayColumns[columnNameStr].AllowSizing = false;
                        
                        }
                        // Display positions are gathered in two parallel arrays and applied after
                        // all rows. A repeated column updates its entry in place. For example,
                        // rows A→3, B→1, A→2 give [A, B] with ["2", "1"]. Only positive indexes
                        // count.
                        if (r["ColumnIndex"] != null && r["ColumnIndex"].ToString().ecToNumber<int>() > 0)
                        {
                            if (zOrderArray == null)
                            {
                                zOrderArray = zOrderArray.ecAppendStringArray(new string[] { columnNameStr });
                                columnIndexArray = columnIndexArray.ecAppendStringArray(new string[] { r["ColumnIndex"].ToString().ecToNumber<string>() });
                            }
                            else
                            {
                                int zOrderIndex = zOrderArray.ecSearchString(columnNameStr);

                                if (zOrderIndex >= 0)
                                {
                                    columnIndexArray[zOrderIndex] = r["ColumnIndex"].ToString().ecToNumber<string>();
                                }
                                else
                                { 
                                    zOrderArray = zOrderArray.ecAppendStringArray(new string[] { columnNameStr });
                                    columnIndexArray = columnIndexArray.ecAppendStringArray(new string[] { r["ColumnIndex"].ToString().ecToNumber<string>() });
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the first two failures (counter 0 and 1) show a dialog, or the
                        // first four when ErrorLevelAlert is "High". The counter keeps rising, so
                        // every later failure in this call is silent.
                        if (stackCounter <= 1 || (stackCounter <= 3 && GlobalVariable.ErrorLevelAlert == "High"))
                            MessageBox.Show("Caught exception on set format for column:" + columnNameStr + ". " + ex.Message, "Set Column Format", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1, TopMostMessageBox);
                        stackCounter++; 
                    }
                }
            }
            if (zOrderArray != null && columnIndexArray != null)
            {
                // Positions are applied in the order the columns first appeared, so each move can
                // shift columns that were already placed.
                for (int i = 0; i < zOrderArray.Length; i++)
                    grid.ecSetDisplayColumnIndex(zOrderArray[i], columnIndexArray[i].ecToNumber<int>());                
            }

            if (requiredColumnsArray != null && requiredColumnsArray.Length > 0)
            {
                grid.ecSetHashTableValueToControlTag("AutoIncrementedColumn", requiredColumnsArray); 
            }
            if (sunColumnsArray != null && sunColumnsArray.Length > 0)
                grid.ecSetHashTableValueToControlTag("AutoSumColumns", sunColumnsArray);

            // Runs on every call, so any column named "AuditTrailColumns" ends up locked.
            grid.ecLockColumn(new string[] { "AuditTrailColumns" });
        }

        /// <summary>
        /// Creates formula columns and records their running-balance inputs. Each row adds an
        /// unbound column once, at UnboundColumnIndex and of the row's ColumnType, and sets its
        /// Expression when one is given. The column is locked even if it already existed. The add
        /// and deduct lists are stored as a two-item ArrayList.
        /// </summary>
        private void SetRunningBalanceColumns(C1TrueDBGrid grid, DataView dv)
        {
            string[] runningBalanceAddColumnsArray;
            string[] runningBalanceDeductColumnsArray;
            string unboundcolumnNameStr = null;

            foreach (DataRowView r in dv)
            {
                ArrayList runningBalanceProperty = new ArrayList(2);
                runningBalanceAddColumnsArray = null;
                runningBalanceDeductColumnsArray = null;
                unboundcolumnNameStr = string.Empty; 
          
                if (r["FormulaColumnName"] != null && r["FormulaColumnName"].ToString().Trim().Length > 0)
                {
                    unboundcolumnNameStr = r["FormulaColumnName"].ToString().Trim();
              
                    // An existing column with this name is reused as is: no new column is added
                    // and no Expression is set.
                    if (grid.ecGetColumnIndex(unboundcolumnNameStr) < 0)
                    {
                        grid.ecAddUnboundColumn(unboundcolumnNameStr, r["UnboundColumnIndex"].ToString().ecToNumber<int>(), r["ColumnType"].ToString());

                        if (r["Expression"] != null && r["Expression"].ToString().Length > 0)
                        {
                            grid.Columns[unboundcolumnNameStr].Expression = r["Expression"].ToString();
                            // FetchStyle is switched off on expression columns.
                            grid.FocusedSplit.DisplayColumns[unboundcolumnNameStr].FetchStyle = false;
                        }
                    }

                    if (r["runningBalanceAddColumnNames"] != null && r["runningBalanceAddColumnNames"].ToString().Trim().Length > 0)
                        runningBalanceAddColumnsArray = r["runningBalanceAddColumnNames"].ToString().ecToStringArray(',', true, true); 

                    if (r["runningBalanceDeductColumnNames"] != null && r["runningBalanceDeductColumnNames"].ToString().Trim().Length > 0)
                        runningBalanceDeductColumnsArray = r["runningBalanceDeductColumnNames"].ToString().ecToStringArray(',', true, true);              

                    grid.ecLockColumn(new string[] { unboundcolumnNameStr });
                }

                // RunningBalance is stored only when at least one list exists. The entry is [add
                // columns, deduct columns], and either item may be null.
                if (unboundcolumnNameStr.Length > 0 && (runningBalanceAddColumnsArray != null || runningBalanceDeductColumnsArray != null))
                {
                    runningBalanceProperty.Clear();
                    runningBalanceProperty.Add(runningBalanceAddColumnsArray); 
                    runningBalanceProperty.Add(runningBalanceDeductColumnsArray); 
                    grid.ecAddHashTableObjectValueToColumnTag(unboundcolumnNameStr, "RunningBalance", runningBalanceProperty); 
                }
            }
        }
        /// <summary>
        /// Masks the displayed text with one asterisk per character, so "abc" is shown as "***".
        /// Only the formatted text changes, not the stored value.
        /// </summary>
        private void grid_FormatText(object sender, FormatTextEventArgs e)
        {
            int strLenght;
            string new_Value="";

            strLenght = e.Value.Length;
            for (int x = 0; x < strLenght; x++)
                new_Value = new_Value + "*";

            e.Value = new_Value;     
        }

        /// <summary>
        /// Sets up link columns. When HyperlinkColumnName differs from the key (ignoring case), a
        /// locked string column is added beside the key column and the link tags go on it.
        /// Otherwise the tags go on the key column itself. HyperlinkTypeID then decides which tag
        /// entries are written.
        /// </summary>
        private void SetColumnHyperlink(C1TrueDBGrid grid, DataView dv)
        {
            foreach (DataRowView r in dv)
            {
                if (r["HyperlinkColumnKey"] != null && r["HyperlinkColumnKey"].ToString().Trim().Length > 0)
                {
                    string hyperlinkColumnKey = r["HyperlinkColumnKey"].ToString().Trim();
                    string unboundColumnName = hyperlinkColumnKey;

                    if (r["HyperlinkColumnName"] != null && r["HyperlinkColumnName"].ToString().Trim().Length > 0)
                        unboundColumnName = r["HyperlinkColumnName"].ToString().Trim();

                    string hyperlinkColumnTagFromControl = r["FileStreamColumnName"].ToString().Trim();
                    // The display position of the key column in the focused split; the new column
                    // is placed relative to it.
                    int iDisplayIdx = grid.FocusedSplit.DisplayColumns.IndexOf(grid.FocusedSplit.DisplayColumns[hyperlinkColumnKey]);

                    if (unboundColumnName != null && unboundColumnName.Length > 0 && hyperlinkColumnKey.ToLower().Trim() != unboundColumnName.ToLower().Trim())
                    {
                        // Zorder is an offset from the key's display position. A key at display
                        // index 4 with Zorder 1 puts the added column at index 5.
                        grid.ecAddUnboundColumn(unboundColumnName, (iDisplayIdx + r["Zorder"].ToString().ecToNumber<int>()), "String");
                        grid.FocusedSplit.DisplayColumns[unboundColumnName].FetchStyle = true;
                        grid.FocusedSplit.DisplayColumns[unboundColumnName].AutoSize();
                        grid.FocusedSplit.DisplayColumns[unboundColumnName].Locked = true;

                        if (hyperlinkColumnTagFromControl != null && hyperlinkColumnTagFromControl.Length > 0)
                            grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "FileStreamColumnName", hyperlinkColumnTagFromControl);
                    }

                    // Type codes: I/image, F/filestream, R/report, G/dts/grid, D/dataset,
                    // C/commandline. Letters must be uppercase; words match in any case. Every
                    // recognised type stores "Hyperlink" plus a type-specific entry, all holding
                    // the key column name. Any other code adds no tags.
                    if (r["HyperlinkTypeID"].ToString().Trim() == "I" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "image")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkImage", hyperlinkColumnKey);
                    }
                    else if (r["HyperlinkTypeID"].ToString().Trim() == "F" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "filestream")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "FileStreamColumnKey", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "FileStreamColumnName", hyperlinkColumnTagFromControl);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkFileStream", hyperlinkColumnTagFromControl);

                        // The auto-show counter is stored only when it is above zero.
                        if(r["FileStreamAutoShowCounter"].ToString().ecToNumber<int>()> 0)
                            grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "FileStreamAutoShowCounter", r["FileStreamAutoShowCounter"].ToString().ecToNumber<int>());
                    }
                    else if (r["HyperlinkTypeID"].ToString().Trim() == "R" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "report")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkReport", hyperlinkColumnKey);

                        // The catalog ID expression is stored trimmed, under ReportCatalogID for
                        // reports and DtsCatalogID for grid links.
                        if (r["CatalogIdExp"] != null && r["CatalogIdExp"].ToString().Length > 0)
                            grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "ReportCatalogID", r["CatalogIdExp"].ToString().Trim());
                    }
                    else if (r["HyperlinkTypeID"].ToString().Trim() == "G" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "dts" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "grid")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkGrid", hyperlinkColumnKey);

                        if (r["CatalogIdExp"] != null && r["CatalogIdExp"].ToString().Length > 0)
                            grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "DtsCatalogID", r["CatalogIdExp"].ToString().Trim());
                    }
                    else if (r["HyperlinkTypeID"].ToString().Trim() == "D" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "dataset")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkDataset", hyperlinkColumnKey);
                    }
                    else if (r["HyperlinkTypeID"].ToString().Trim() == "C" || r["HyperlinkTypeID"].ToString().Trim().ToLower() == "commandline")
                    {
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "Hyperlink", hyperlinkColumnKey);
                        grid.ecAddHashTableObjectValueToColumnTag(unboundColumnName, "HyperlinkCommandLine", hyperlinkColumnKey);
                    }
                }
            }
        }

        /// <summary>
        /// Applies grid-wide appearance. When the grid's LayoutLoaded flag is true, fonts and
        /// colours are skipped. Caption, DataView, frozen column, zoom, heights and vertical
        /// alignment are applied either way. The GridStyle query returns at most one row.
        /// </summary>
        private void SetGridStyle(C1TrueDBGrid grid, DataView dv)
        {
            foreach (DataRowView r in dv)
            {
                // This check keeps a loaded layout's fonts and colours from being overwritten.
                if (!grid.ecGetHashTableValueFromControlTag<bool>("LayoutLoaded"))
                {
                    //CaptionStyle
                    if (r["FontCaptionStyle"] != null && r["FontCaptionStyle"].ToString().Length > 0)
                        grid.ecSetFontCaptionStyle(r["FontCaptionStyle"].ToString());

                    //HeadingStyle
                    if (r["FontHeaderStyle"] != null && r["FontHeaderStyle"].ToString().Length > 0)
                        grid.ecSetFontHeaderStyle(r["FontHeaderStyle"].ToString());

                    //Style
                    if (r["FontDetailStyle"] != null && r["FontDetailStyle"].ToString().Length > 0)
                        grid.ecSetFontDetailStyle(r["FontDetailStyle"].ToString());

                    //FooterStyle
                    if (r["FontFooterStyle"] != null && r["FontFooterStyle"].ToString().Length > 0)
                        grid.ecSetFontFooterStyle(r["FontFooterStyle"].ToString());

                    //ForeColor
                    if (r["ForeColor"] != null && r["ForeColor"].ToString().Length > 0)
                        grid.ForeColor = r["ForeColor"].ToString().ecToColor();

                    //BackColor
                    if (r["BackColor"] != null && r["BackColor"].ToString().Length > 0)
                        grid.BackColor = r["BackColor"].ToString().ecToColor();

                    //HeaderForeColor
                    if (r["HeaderForeColor"] != null && r["HeaderForeColor"].ToString().Length > 0)
                        grid.HeadingStyle.ForeColor = r["HeaderForeColor"].ToString().ecToColor();

                    //HeaderBackColor
                    if (r["HeaderBackColor"] != null && r["HeaderBackColor"].ToString().Length > 0)
                        grid.HeadingStyle.BackColor = r["HeaderBackColor"].ToString().ecToColor();

                    //CaptionForeColor
                    if (r["CaptionForeColor"] != null && r["CaptionForeColor"].ToString().Length > 0)
                        grid.CaptionStyle.ForeColor = r["CaptionForeColor"].ToString().ecToColor();

                    //CaptionBackColor
                    if (r["CaptionBackColor"] != null && r["CaptionBackColor"].ToString().Length > 0)
                        grid.CaptionStyle.BackColor = r["CaptionBackColor"].ToString().ecToColor();

                    //DetailForeColor
                    if (r["DetailForeColor"] != null && r["DetailForeColor"].ToString().Length > 0)
                        grid.FocusedSplit.Style.ForeColor = r["DetailForeColor"].ToString().ecToColor();

                    //DetailBackColor
                    if (r["DetailBackColor"] != null && r["DetailBackColor"].ToString().Length > 0)
                        grid.FocusedSplit.Style.BackColor = r["DetailBackColor"].ToString().ecToColor();

                    //EvenRowForeColor
                    if (r["EvenRowForeColor"] != null && r["EvenRowForeColor"].ToString().Length > 0)
                        grid.FocusedSplit.EvenRowStyle.ForeColor = r["EvenRowForeColor"].ToString().ecToColor();

                    //EvenRowBackColor
                    if (r["EvenRowBackColor"] != null && r["EvenRowBackColor"].ToString().Length > 0)
                        grid.FocusedSplit.EvenRowStyle.BackColor = r["EvenRowBackColor"].ToString().ecToColor();

                    //OddRowForeColor
                    if (r["OddRowForeColor"] != null && r["OddRowForeColor"].ToString().Length > 0)
                        grid.OddRowStyle.ForeColor = r["OddRowForeColor"].ToString().ecToColor();

                    //OddRowBackColor
                    if (r["OddRowBackColor"] != null && r["OddRowBackColor"].ToString().Length > 0)
                        grid.OddRowStyle.BackColor = r["OddRowBackColor"].ToString().ecToColor();

                    //FooterForeColor
                    if (r["FooterForeColor"] != null && r["FooterForeColor"].ToString().Length > 0)
                        grid.FooterStyle.ForeColor = r["FooterForeColor"].ToString().ecToColor();

                    //FooterBackColor
                    if (r["FooterBackColor"] != null && r["FooterBackColor"].ToString().Length > 0)
                        grid.FooterStyle.BackColor = r["FooterBackColor"].ToString().ecToColor();
                }

                //Caption
                if (r["TableDesc"].ToString().Length > 0)
                    grid.Caption = r["TableDesc"].ToString();

                //DataView
                if (r["DataView"].ToString() == "N")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Normal; //0
                else if (r["DataView"].ToString() == "F")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Form; //2
                else if (r["DataView"].ToString() == "G")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy; //3
                else if (r["DataView"].ToString() == "H")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Hierarchical; //5
                else if (r["DataView"].ToString() == "I")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Inverted; //1
                else if (r["DataView"].ToString() == "M")
                    grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.MultipleLines; //4

                //FreezeColumnPosition
                if (r["FreezeColumnPosition"] != null && r["FreezeColumnPosition"].ToString().ecToNumber<int>() > 0)                  
                    grid.FocusedSplit.DisplayColumns[r["FreezeColumnPosition"].ToString().ecToNumber<int>()].Frozen = true;

                //Zoom
                if (r["Zoom"].ToString().ecToNumber<int>() >= 50)
                    grid.ecZoom(r["Zoom"].ToString().ecToNumber<int>());

                //ColumnCaptionHeight
                if (r["ColumnCaptionHeight"].ToString().ecToNumber<int>() >= 8)
                    grid.FocusedSplit.ColumnCaptionHeight = r["ColumnCaptionHeight"].ToString().ecToNumber<int>();

                //RowHeight
                if (r["RowHeight"].ToString().ecToNumber<int>() >= 8)
                    grid.RowHeight = r["RowHeight"].ToString().ecToNumber<int>(); 

                //CaptionHeight
                if (r["CaptionHeight"].ToString().ecToNumber<int>() >= 8)
                {
                    // CaptionHeight is applied to both the grid and its focused split.
                    grid.CaptionHeight = r["CaptionHeight"].ToString().ecToNumber<int>();
                    grid.FocusedSplit.CaptionHeight = r["CaptionHeight"].ToString().ecToNumber<int>();
                }

                //FooterHeight
                if (r["FooterHeight"].ToString().ecToNumber<int>() >= 8)
                    grid.FocusedSplit.ColumnFooterHeight = r["FooterHeight"].ToString().ecToNumber<int>();

                //VerticalAllignment
                if (r["VerticalAllignment"].ToString().Length > 0)
                    grid.ecSetVerticalAllignment(r["VerticalAllignment"].ToString());
            }
        }

        /// <summary>
        /// Asks DocumentNumberingSystem for the next primary key when SetColumnFormat has raised
        /// the grid's SetPrimaryKeyInitialValue flag. Only the first row of the name-filtered
        /// GeneralSettings view is used. A result other than "1" is stored as
        /// PrimaryKeyInitialValue.
        /// </summary>
        private void SetPrimaryKeyInitialValue(C1TrueDBGrid grid, DataView dv)
        {
            string tableName = grid.Name; 
            string primaryKey;
            string docModeId;
            string padCounter = string.Empty;
            string primaryKeyInitialValue;
            string[] dbAdditionalKeys = null; 
            string[] dbAdditionalKeysValue = null;
           
            /* AutoIncrement */
            string autoIncrementFilter = null;
            string autoNumberFilter = null;
            DateTime autoNumberDateStamp = DateTime.Now;
            int definedLength = 0; 

            if (grid.ecGetHashTableValueFromControlTag<bool>("SetPrimaryKeyInitialValue") && dv != null && dv.Count > 0)
            {
                primaryKey = dv[0]["PrimaryKey"].ToString().Trim();
                docModeId = dv[0]["DocModeID"].ToString();
                // The grid name is only a fallback; when the flag is set, the source table name
                // from settings replaces it.
                tableName = dv[0]["SourceTableName"].ToString();

                if(dv[0]["DocDefinedLength"] != null)
                    definedLength = dv[0]["DocDefinedLength"].ToString().ecToNumber<int>(); 
                
                if (dv[0]["AdditionalKey"] != null && dv[0]["AdditionalKey"].ToString().Length > 0)
                {
                    dbAdditionalKeys = dv[0]["AdditionalKey"].ToString().ecToStringArray(); 
                    dbAdditionalKeysValue = new string[dbAdditionalKeys.Length]; 
                    // Each additional key's value is the DefaultValue of that DataTable column,
                    // which SetColumnDefaultValue may have set earlier in Setup. The order follows
                    // AdditionalKey, so keys and values stay aligned.
                    for (int i = 0; i < dbAdditionalKeysValue.Length; i++)
                        dbAdditionalKeysValue[i] = grid.ecGetDatasource<DataTable>().Columns[dbAdditionalKeys[i]].DefaultValue.ToString(); 
                }                

                // Both filters are passed as null and the date stamp is the current time.
                primaryKeyInitialValue = DocumentNumberingSystem.GetNextPrimaryKey(tableName,  docModeId, primaryKey,
                                                 dbAdditionalKeys, dbAdditionalKeysValue,
                                                 autoIncrementFilter, autoNumberFilter, autoNumberDateStamp, definedLength); 

                // A result of "1" leaves PrimaryKeyInitialValue unset.
                if (primaryKeyInitialValue != "1")
                    grid.ecSetHashTableValueToControlTag("PrimaryKeyInitialValue", primaryKeyInitialValue); 
            }
        }
    }
}
