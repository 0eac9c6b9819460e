-- Schema of part 003's database: the ec_* screen configuration tables, the mf_*/pay_* tables
-- the code names, the demo business tables (gl_*, pay_Payslip, mf_SavedQuery), the views
-- vwEC_DBLink and vwgl_BookJE, the default-setting procedures and the payroll scalar functions.
-- Plain T-SQL, batches separated by GO. Columns are those the code reads or writes
-- (shared/survey/jobs-and-data.md 2.2); flags the code casts with (bool) are bit NOT NULL,
-- other flags are bit read through ecToBool. Status is 'A' active, 'C' cancelled, 'I' inactive.

-- Company, user and systems (read by the program's start; the menu joins them)

CREATE TABLE mf_Company (
    CoID nvarchar(20) NOT NULL PRIMARY KEY,
    CoName nvarchar(100) NULL,
    CoAlias nvarchar(50) NULL,
    CoAddress nvarchar(200) NULL,
    CoTIN nvarchar(20) NULL,
    CoVatable nvarchar(1) NULL,
    CoVatRate decimal(18,2) NULL,
    CoPhoneNo nvarchar(50) NULL,
    CoEmailAdd nvarchar(100) NULL,
    CoWebsiteAdd nvarchar(100) NULL,
    CoSystemPath nvarchar(200) NULL,
    CoLogoID nvarchar(20) NULL,
    CoDomainName nvarchar(100) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE mf_User (
    UserID nvarchar(20) NOT NULL PRIMARY KEY,
    LoginID nvarchar(50) NOT NULL,
    UserName nvarchar(100) NULL,
    CoID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_System (
    SystemID nvarchar(20) NOT NULL PRIMARY KEY,
    SystemDesc nvarchar(100) NULL,
    OrdinalNo int NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE mf_CompanyToEC_SystemLink (
    CoID nvarchar(20) NOT NULL,
    SystemID nvarchar(20) NOT NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (CoID, SystemID)
);
GO

CREATE TABLE ec_TableGroupToMf_UserLink (
    UserID nvarchar(20) NOT NULL,
    GroupID nvarchar(20) NOT NULL,
    _ReadOnly bit NULL DEFAULT 0,
    PRIMARY KEY (UserID, GroupID)
);
GO

CREATE TABLE ec_FavMenu (
    UserID nvarchar(20) NOT NULL,
    DBLinkKey nvarchar(50) NOT NULL,
    PRIMARY KEY (UserID, DBLinkKey)
);
GO

CREATE TABLE ec_DBLink (
    GroupDBLinkKey nvarchar(50) NOT NULL,
    DBLinkKey nvarchar(50) NOT NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (GroupDBLinkKey, DBLinkKey)
);
GO

-- Screens: groups, their tables and relations

CREATE TABLE ec_TableGroup (
    GroupID nvarchar(20) NOT NULL PRIMARY KEY,
    GroupDesc nvarchar(100) NULL,
    SystemID nvarchar(20) NULL,
    GroupWhereClause nvarchar(max) NULL,
    TopMostParentTableName nvarchar(50) NULL,
    ViewerTemplate nvarchar(100) NULL,
    ViewerTemplateAssemblyName nvarchar(200) NULL,
    ViewerTemplateID nvarchar(20) NULL,
    HelpFile nvarchar(200) NULL,
    PaginationSchema nvarchar(max) NULL,
    PaginationInputPanelGuid nvarchar(50) NULL,
    PaginationInstruction nvarchar(max) NULL,
    DocModeExp nvarchar(max) NULL,
    DocDefinedLengthExp nvarchar(max) NULL,
    LookupSelectText nvarchar(max) NULL,
    LookupPrimaryKeys nvarchar(200) NULL,
    LookupRetrieveAllRecords bit NOT NULL DEFAULT 0,
    SaveDisabledMessage nvarchar(400) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_TableCollection (
    TableGUID nvarchar(50) NOT NULL PRIMARY KEY,
    GroupID nvarchar(20) NOT NULL,
    OrdinalNo int NULL,
    ContainerName nvarchar(50) NULL,
    DatasetTableName nvarchar(50) NOT NULL,
    SourceTableName nvarchar(100) NULL,
    TableDesc nvarchar(100) NULL,
    DocModeId nvarchar(1) NULL DEFAULT 'N',
    DocModeID2 nvarchar(50) NULL,
    DocDefinedLength int NULL,
    WithRelations bit NOT NULL DEFAULT 0,
    PrimaryKey nvarchar(200) NULL,
    AdditionalKey nvarchar(200) NULL DEFAULT '',
    DateGLColumn nvarchar(50) NULL,
    AcceptChangesAtOnce bit NULL,
    AllowEditingPrimaryKey bit NULL,
    AllowAddNew bit NULL,
    AllowUpdate bit NULL,
    AllowDelete bit NULL,
    AllowOldRowDelete bit NULL,
    AllowSorting bit NULL,
    AllowFiltering bit NULL,
    AllowExporting bit NULL,
    AllowImporting bit NULL,
    AllowDrag bit NOT NULL DEFAULT 0,
    AllowDrop bit NOT NULL DEFAULT 0,
    DeleteAfterDragAndDrop bit NULL,
    DragAndDropControlName nvarchar(50) NULL,
    AutoIncrementColumnName nvarchar(50) NULL,
    AutoDecrementColumnName nvarchar(50) NULL,
    AutoNumberedColumnName nvarchar(50) NULL,
    AlternatingRows bit NULL,
    ShowEmptyRows bit NULL,
    ShowFilterBar bit NULL,
    ShowColumnFooter bit NULL,
    ShowRecordSelector bit NULL,
    FreezeColumnPosition int NULL,
    Zoom int NULL,
    FontCaptionStyle nvarchar(100) NULL,
    FontHeaderStyle nvarchar(100) NULL,
    FontDetailStyle nvarchar(100) NULL,
    FontFooterStyle nvarchar(100) NULL,
    CaptionHeight int NULL,
    ColumnCaptionHeight int NULL,
    RowHeight int NULL,
    FooterHeight int NULL,
    DataConnection nvarchar(50) NULL,
    SelectText nvarchar(max) NULL,
    WhereClause nvarchar(max) NULL,
    CommandText nvarchar(max) NULL,
    SourceColumns nvarchar(max) NULL,
    DatasetColumns nvarchar(max) NULL,
    DataView nvarchar(1) NULL,
    ForeColor nvarchar(30) NULL,
    BackColor nvarchar(30) NULL,
    CaptionForeColor nvarchar(30) NULL,
    CaptionBackColor nvarchar(30) NULL,
    HeaderForeColor nvarchar(30) NULL,
    HeaderBackColor nvarchar(30) NULL,
    DetailForeColor nvarchar(30) NULL,
    DetailBackColor nvarchar(30) NULL,
    EvenRowForeColor nvarchar(30) NULL,
    EvenRowBackColor nvarchar(30) NULL,
    OddRowForeColor nvarchar(30) NULL,
    OddRowBackColor nvarchar(30) NULL,
    FooterForeColor nvarchar(30) NULL,
    FooterBackColor nvarchar(30) NULL,
    VerticalAllignment nvarchar(1) NULL,
    GridType nvarchar(1) NULL,
    DataMemberBindingName nvarchar(100) NULL,
    FixedRowCount int NULL,
    MarqueeStyleEnum nvarchar(1) NULL,
    DirectionAfterEnterEnum nvarchar(1) NULL,
    ShowRowNo bit NULL,
    ColumnCaptionVertAlignment nvarchar(1) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_TableRelation (
    GroupID nvarchar(20) NOT NULL,
    OrdinalNo int NOT NULL,
    DataMemberBindingName nvarchar(100) NULL,
    RelationName nvarchar(100) NULL,
    ParentTagName nvarchar(50) NULL,
    ParentDataColumnName nvarchar(200) NULL,
    ChildTagName nvarchar(50) NULL,
    ChildDataColumnName nvarchar(200) NULL,
    CreateConstraints bit NOT NULL DEFAULT 0,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (GroupID, OrdinalNo)
);
GO

CREATE TABLE ec_TableGroupDataset (
    GroupID nvarchar(20) NOT NULL,
    DatasetTableName nvarchar(50) NOT NULL,
    SelectText nvarchar(max) NULL,
    Visible bit NULL,
    AllowUpdate bit NULL,
    ShowFilterBar bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (GroupID, DatasetTableName)
);
GO

CREATE TABLE ec_ControlType (
    ControlTypeID nvarchar(20) NOT NULL PRIMARY KEY,
    ControlTypeOf nvarchar(50) NULL
);
GO

CREATE TABLE ec_ViewerTemplateControl (
    ViewerTemplateID nvarchar(20) NOT NULL,
    OrdinalNo int NOT NULL,
    ContainerName nvarchar(50) NULL,
    ContainerPanelID nvarchar(20) NULL,
    ControlName nvarchar(50) NULL,
    ControlTypeID nvarchar(20) NULL,
    Orientation nvarchar(20) NULL,
    DockStyle nvarchar(20) NULL,
    SplitterDistance decimal(18,2) NULL,
    Height int NULL,
    Width int NULL,
    TabAlignment nvarchar(20) NULL,
    TabTextOrientation nvarchar(20) NULL,
    TabStringAlignment nvarchar(20) NULL,
    TabSizeMode nvarchar(20) NULL,
    CanMoveTab bit NULL,
    CanCloseTab bit NULL,
    MultiLine bit NULL,
    AutoHiding bit NULL,
    VisualStyle nvarchar(30) NULL,
    TabLayout nvarchar(20) NULL,
    TabImage nvarchar(200) NULL,
    TabImageFileStream varbinary(max) NULL,
    NoOfGrid int NULL,
    GridName nvarchar(200) NULL,
    GridSplitOrientation nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (ViewerTemplateID, OrdinalNo)
);
GO

CREATE TABLE ec_ControlCollection (
    GroupID nvarchar(20) NOT NULL,
    ControlName nvarchar(50) NOT NULL,
    ControlText nvarchar(200) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (GroupID, ControlName)
);
GO

-- Grid schema tables (RecordViewerAdapter.RetrieveGridSchema)

CREATE TABLE ec_TableConstraint (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    ConstraintExpression nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_ColumnConstraint (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    ColumnName nvarchar(50) NULL,
    ConstraintExpression nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_TableErrorProvider (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    DatasetTableName nvarchar(50) NULL,
    ColumnName nvarchar(50) NULL,
    ErrorExp nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_ColumnErrorProvider (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    ColumnName nvarchar(50) NULL,
    ColumnErrorExpression nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_TableRowFilter (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    TargetTable nvarchar(50) NULL,
    RowFilterExpression nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_ColumnPad (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(50) NOT NULL,
    DefinedLength int NULL,
    PrePadChr nvarchar(1) NULL,
    PostPadChr nvarchar(1) NULL,
    Prefix nvarchar(20) NULL,
    Suffix nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_ColumnDefaultValue (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(50) NOT NULL,
    DefaultValue nvarchar(200) NULL,
    DefaultValueExp nvarchar(max) NULL,
    FixedValueExp nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_ColumnCustomFormula (
    TableGUID nvarchar(50) NOT NULL,
    CustomFormulaSeqNo int NOT NULL,
    TargetTable nvarchar(50) NULL,
    TargetRow nvarchar(50) NULL,
    TargetColumn nvarchar(100) NULL,
    ColumnExpression nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, CustomFormulaSeqNo)
);
GO

CREATE TABLE ec_lnkColumnTriggerToCustomFormula (
    TableGUID nvarchar(50) NOT NULL,
    OrderNo int NOT NULL,
    ColumnTrigger nvarchar(200) NULL,
    CustomFormulaSeqNo int NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, OrderNo)
);
GO

CREATE TABLE ec_ColumnValueItem (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(50) NOT NULL,
    PresentationEnum nvarchar(20) NULL,
    ActualValues nvarchar(max) NULL,
    DisplayValues nvarchar(max) NULL,
    ValidateEntry bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_LookupCollection (
    LookupID nvarchar(20) NOT NULL PRIMARY KEY,
    LookupSelectText nvarchar(max) NULL,
    DBLinkKey nvarchar(50) NULL,
    DataConnection nvarchar(50) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_ColumnDropDown (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(50) NOT NULL,
    PresentationEnum nvarchar(20) NULL,
    SelectText nvarchar(max) NULL,
    ValidateEntry bit NULL,
    LookupID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_ColumnLookupViewer (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(50) NOT NULL,
    SelectText nvarchar(max) NULL,
    FilterExpression nvarchar(max) NULL,
    SourceColumns nvarchar(400) NULL,
    TargetColumns nvarchar(400) NULL,
    ValidateEntry bit NULL,
    RetrieveAllRecords bit NOT NULL DEFAULT 0,
    AllowMultipleSelection bit NOT NULL DEFAULT 0,
    LookupID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_ColumnHyperlink (
    TableGUID nvarchar(50) NOT NULL,
    HyperlinkColumnKey nvarchar(50) NOT NULL,
    HyperlinkColumnName nvarchar(50) NULL,
    Zorder int NULL,
    HyperlinkTypeID nvarchar(20) NULL,
    FileStreamColumnName nvarchar(50) NULL,
    FileStreamAutoShowCounter int NULL,
    CatalogIdExp nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, HyperlinkColumnKey)
);
GO

CREATE TABLE ec_ColumnFormat (
    TableGUID nvarchar(50) NOT NULL,
    ColumnName nvarchar(200) NOT NULL,
    ColumnCaption nvarchar(100) NULL,
    ColumnHeadingAlignment nvarchar(10) NULL,
    HorizontalAlignment nvarchar(10) NULL,
    VerticalAlignment nvarchar(10) NULL,
    ColumnFormatEnum nvarchar(50) NULL,
    NumberFormatEnum nvarchar(50) NULL,
    Lock bit NULL,
    Hide bit NULL,
    Required bit NULL,
    Encrypted bit NULL,
    Height int NULL,
    Width int NULL,
    RoundOff nvarchar(20) NULL,
    RemoveSpecialChar nvarchar(50) NULL,
    ColumnFooterText nvarchar(100) NULL,
    ColumnIndex int NULL,
    FetchForeColor nvarchar(30) NULL,
    FetchBackColor nvarchar(30) NULL,
    RegexString nvarchar(200) NULL,
    FetchCellStyleColumnName nvarchar(50) NULL,
    FetchFontStyle nvarchar(100) NULL,
    FetchCellStyleLocked bit NULL,
    CellMergeEnum nvarchar(10) NULL,
    CellTipHeaderText nvarchar(100) NULL,
    CellTipColumnName nvarchar(50) NULL,
    MinValue nvarchar(50) NULL,
    MaxValue nvarchar(50) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, ColumnName)
);
GO

CREATE TABLE ec_LookupFormat (
    LookupID nvarchar(20) NOT NULL,
    ColumnName nvarchar(200) NOT NULL,
    ColumnCaption nvarchar(100) NULL,
    ColumnHeadingAlignment nvarchar(10) NULL,
    HorizontalAlignment nvarchar(10) NULL,
    VerticalAlignment nvarchar(10) NULL,
    ColumnFormatEnum nvarchar(50) NULL,
    NumberFormatEnum nvarchar(50) NULL,
    Lock bit NULL,
    Hide bit NULL,
    Required bit NULL,
    Encrypted bit NULL,
    Height int NULL,
    Width int NULL,
    RoundOff nvarchar(20) NULL,
    RemoveSpecialChar nvarchar(50) NULL,
    ColumnFooterText nvarchar(100) NULL,
    ColumnIndex int NULL,
    FetchForeColor nvarchar(30) NULL,
    FetchBackColor nvarchar(30) NULL,
    RegexString nvarchar(200) NULL,
    FetchCellStyleColumnName nvarchar(50) NULL,
    FetchFontStyle nvarchar(100) NULL,
    FetchCellStyleLocked bit NULL,
    CellMergeEnum nvarchar(10) NULL,
    CellTipHeaderText nvarchar(100) NULL,
    CellTipColumnName nvarchar(50) NULL,
    MinValue nvarchar(50) NULL,
    MaxValue nvarchar(50) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (LookupID, ColumnName)
);
GO

CREATE TABLE ec_ColumnFormula (
    TableGUID nvarchar(50) NOT NULL,
    FormulaColumnName nvarchar(50) NOT NULL,
    ColumnType nvarchar(50) NULL,
    Expression nvarchar(max) NULL,
    RunningBalanceAddColumnNames nvarchar(200) NULL,
    RunningBalanceDeductColumnNames nvarchar(200) NULL,
    UnboundColumnIndex int NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, FormulaColumnName)
);
GO

CREATE TABLE ec_TableGridStyle (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    TableDesc nvarchar(100) NULL,
    AlternatingRows bit NULL,
    ShowEmptyRows bit NULL,
    ShowFilterBar bit NULL,
    ShowColumnFooter bit NULL,
    ShowRecordSelector bit NULL,
    FreezeColumnPosition int NULL,
    Zoom int NULL,
    FontCaptionStyle nvarchar(100) NULL,
    FontHeaderStyle nvarchar(100) NULL,
    FontDetailStyle nvarchar(100) NULL,
    FontFooterStyle nvarchar(100) NULL,
    CaptionHeight int NULL,
    ColumnCaptionHeight int NULL,
    RowHeight int NULL,
    FooterHeight int NULL,
    DataView nvarchar(1) NULL,
    ForeColor nvarchar(30) NULL,
    BackColor nvarchar(30) NULL,
    CaptionForeColor nvarchar(30) NULL,
    CaptionBackColor nvarchar(30) NULL,
    HeaderForeColor nvarchar(30) NULL,
    HeaderBackColor nvarchar(30) NULL,
    DetailForeColor nvarchar(30) NULL,
    DetailBackColor nvarchar(30) NULL,
    EvenRowForeColor nvarchar(30) NULL,
    EvenRowBackColor nvarchar(30) NULL,
    OddRowForeColor nvarchar(30) NULL,
    OddRowBackColor nvarchar(30) NULL,
    FooterForeColor nvarchar(30) NULL,
    FooterBackColor nvarchar(30) NULL,
    VerticalAllignment nvarchar(1) NULL,
    MarqueeStyleEnum nvarchar(1) NULL,
    DirectionAfterEnterEnum nvarchar(1) NULL,
    ShowRowNo bit NULL,
    ColumnCaptionVertAlignment nvarchar(1) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_ColumnHeader (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    Caption nvarchar(100) NULL,
    TopRow int NULL,
    LeftCol int NULL,
    BottomRow int NULL,
    RightCol int NULL,
    TextAlign nvarchar(20) NULL,
    FontStyle nvarchar(100) NULL,
    ForeColor nvarchar(30) NULL,
    BackColor nvarchar(30) NULL,
    Height int NULL,
    Width int NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    Createdby nvarchar(20) NULL,
    DateCreated datetime NULL,
    Modifiedby nvarchar(20) NULL,
    DateModified datetime NULL,
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

CREATE TABLE ec_TableGridLayout (
    GridGUID nvarchar(200) NOT NULL PRIMARY KEY,
    LayoutStream nvarchar(max) NULL,
    ColName nvarchar(max) NULL,
    ColWidth nvarchar(max) NULL,
    ColIndex nvarchar(max) NULL,
    ColVisible nvarchar(max) NULL,
    DateCreated datetime NULL,
    AutoLoad bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

-- Audit trail rules: their SelectText/CommandText name the audit table

CREATE TABLE ec_TableModifiedRow (
    TableGUID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    SelectText nvarchar(max) NULL,
    CommandText nvarchar(max) NULL,
    RowFilterExpression nvarchar(max) NULL,
    RowStateFilter nvarchar(50) NULL,
    RowStateChangeTo nvarchar(50) NULL,
    SourceColumn nvarchar(max) NULL,
    DatasetColumn nvarchar(max) NULL,
    SetColumnName nvarchar(200) NULL,
    SetColumnValue nvarchar(200) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (TableGUID, SeqNo)
);
GO

-- Data transfers (DTS)

CREATE TABLE ec_DTS (
    DtsCatalogID nvarchar(20) NOT NULL PRIMARY KEY,
    GroupID nvarchar(20) NOT NULL,
    OrdinalNo int NULL,
    DTSKey nvarchar(100) NULL,
    Instructions nvarchar(max) NULL,
    DtsConstraints nvarchar(max) NULL,
    PaginationInputPanelGuid nvarchar(50) NULL,
    PaginationSchema nvarchar(max) NULL,
    PostMessage nvarchar(400) NULL,
    SetFocusTo nvarchar(50) NULL,
    DTSTypeID nvarchar(1) NULL,
    AllowDTSBeforeSaving bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_DTSList (
    DtsCatalogID nvarchar(20) NOT NULL,
    OrdinalNo int NOT NULL,
    DataSourceType nvarchar(1) NULL,
    FileNameExp nvarchar(max) NULL,
    TargetTable nvarchar(50) NULL,
    EmptyTargetTable nvarchar(1) NULL,
    SourceTable nvarchar(100) NULL,
    SelectTextExp nvarchar(max) NULL,
    WhereClauseExp nvarchar(max) NULL,
    TransferMode nvarchar(1) NULL,
    RowState nvarchar(20) NULL,
    TargetColumns nvarchar(max) NULL,
    SourceColumns nvarchar(max) NULL,
    PrimaryKeys nvarchar(400) NULL,
    AddNotFoundRecord bit NULL,
    ColumnTypes nvarchar(max) NULL,
    QuoteColumns nvarchar(max) NULL,
    UnquoteColumnsWhenBlank nvarchar(max) NULL,
    RenumberColumnName nvarchar(50) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (DtsCatalogID, OrdinalNo)
);
GO

CREATE TABLE ec_DTSDefault (
    UserID nvarchar(20) NOT NULL,
    GroupID nvarchar(20) NOT NULL,
    DtsCatalogID nvarchar(20) NULL,
    PRIMARY KEY (UserID, GroupID)
);
GO

-- Reports

CREATE TABLE ec_ReportFile (
    ReportID nvarchar(20) NOT NULL PRIMARY KEY,
    ReportType nvarchar(30) NULL,
    FileExtension nvarchar(10) NULL,
    ConvertOutputToPDF bit NULL,
    ReportDesc nvarchar(100) NULL,
    ReportPath nvarchar(400) NULL,
    ReportTemplatePassword nvarchar(50) NULL,
    IsEmbedded bit NULL,
    AssemblyName nvarchar(200) NULL,
    ReportTemplate varbinary(max) NULL,
    UseLocalFile bit NULL,
    ExternalDatasource nvarchar(400) NULL,
    ExternalDatasourceFileStream varbinary(max) NULL,
    NumberFormat nvarchar(50) NULL,
    DateFormat nvarchar(50) NULL,
    FileNameFilter nvarchar(200) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_ReportFileGroup (
    ReportID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    ReportPath nvarchar(400) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (ReportID, SeqNo)
);
GO

CREATE TABLE ec_ReportCatalog (
    ReportCatalogID nvarchar(20) NOT NULL PRIMARY KEY,
    GroupID nvarchar(20) NOT NULL,
    SeqNo int NULL,
    ReportCatalogDesc nvarchar(100) NULL,
    Instructions nvarchar(max) NULL,
    ConstraintsExp nvarchar(max) NULL,
    ShowGlobalSetting bit NULL,
    PaginationInputPanelGuid nvarchar(50) NULL,
    PaginationSchema nvarchar(max) NULL,
    AllowPrintingBeforeSaving bit NULL,
    PrintingMarkTableName nvarchar(50) NULL,
    PrintingMarkColumnName nvarchar(50) NULL,
    PrintingMarkColumnValue nvarchar(50) NULL,
    ReportID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_ReportCatalogDefault (
    UserID nvarchar(20) NOT NULL,
    GroupID nvarchar(20) NOT NULL,
    ReportCatalogID nvarchar(20) NULL,
    PRIMARY KEY (UserID, GroupID)
);
GO

CREATE TABLE ec_ReportDocument (
    ReportCatalogID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    GroupID nvarchar(20) NULL,
    ReportID nvarchar(20) NULL,
    ReportName nvarchar(100) NULL,
    ReportCaptionExp nvarchar(max) NULL,
    IsSubReport bit NULL,
    IsDrillThroughReport bit NULL,
    IsShownSeparately bit NULL,
    ReportTitleExp nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (ReportCatalogID, SeqNo)
);
GO

CREATE TABLE ec_ReportDataSource (
    ReportCatalogID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    DataSourceType nvarchar(1) NULL,
    SourceTable nvarchar(100) NULL,
    DatasetName nvarchar(50) NULL,
    TableName nvarchar(50) NULL,
    SelectTextExp nvarchar(max) NULL,
    WhereClauseExp nvarchar(max) NULL,
    ImageColumns nvarchar(200) NULL,
    ImageFilePaths nvarchar(400) NULL,
    ExcelTablePrimaryKey nvarchar(200) NULL,
    PivotDataFields nvarchar(200) NULL,
    PivotColumns nvarchar(200) NULL,
    PivotRows nvarchar(200) NULL,
    ChartTypeID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (ReportCatalogID, SeqNo)
);
GO

CREATE TABLE ec_ReportObjectType (
    ObjectTypeID nvarchar(20) NOT NULL PRIMARY KEY,
    ObjectTypeDesc nvarchar(50) NULL
);
GO

CREATE TABLE ec_ReportDataDefinition (
    ReportCatalogID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    WorksheetName nvarchar(50) NULL,
    ObjectName nvarchar(100) NULL,
    ObjectTypeID nvarchar(20) NULL,
    TextExp nvarchar(max) NULL,
    FieldMappingSelectText nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (ReportCatalogID, SeqNo)
);
GO

CREATE TABLE ec_ColumnNumberFormatEnum (
    NumberFormatEnum nvarchar(50) NOT NULL PRIMARY KEY,
    SeqNo int NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_formatenum (
    FormatEnum nvarchar(50) NOT NULL,
    FormatGroup nvarchar(20) NOT NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (FormatEnum, FormatGroup)
);
GO

-- Command line, help, input panels, charts, overrule, import mapping

CREATE TABLE ec_CommandLineInterface (
    KeyName nvarchar(100) NOT NULL PRIMARY KEY,
    FilePath nvarchar(400) NULL,
    Zorder int NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_CommandLineInterfaceDefault (
    UserID nvarchar(20) NOT NULL,
    GroupID nvarchar(20) NOT NULL,
    FilePath nvarchar(400) NULL,
    PRIMARY KEY (UserID, GroupID)
);
GO

CREATE TABLE ec_HelpSource (
    HelpSourceID nvarchar(20) NOT NULL PRIMARY KEY,
    HelpSource nvarchar(400) NULL,
    HelpSourceFileStream varbinary(max) NULL,
    HelpTopicXml nvarchar(max) NULL,
    HelpTopXmlFileStream varbinary(max) NULL,
    DefaultHelpSource nvarchar(20) NULL
);
GO

CREATE TABLE ec_HelpSourceLink (
    DBLinkKey nvarchar(50) NOT NULL PRIMARY KEY,
    HelpSourceID nvarchar(20) NULL,
    HelpNavigatorEnum nvarchar(20) NULL,
    HelpParameter nvarchar(200) NULL,
    LocalHelpSourceID nvarchar(20) NULL,
    LocalHelpNavigatorEnum nvarchar(20) NULL,
    LocalHelpParameter nvarchar(200) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_InputPanel (
    InputPanelID nvarchar(50) NOT NULL PRIMARY KEY,
    InputPanelName nvarchar(50) NULL,
    InputPanelGuid nvarchar(50) NULL,
    GroupID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE ec_InputComponentType (
    InputComponentTypeID nvarchar(20) NOT NULL PRIMARY KEY,
    InputComponentTypeDesc nvarchar(50) NULL
);
GO

CREATE TABLE ec_InputComponent (
    InputPanelID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    OrdinalNo int NULL,
    InputComponentName nvarchar(50) NULL,
    InputComponentTypeID nvarchar(20) NULL,
    Label nvarchar(100) NULL,
    Text nvarchar(max) NULL,
    BreakType nvarchar(20) NULL,
    Enabled nvarchar(1) NULL,
    ErrorExp nvarchar(max) NULL,
    Required bit NULL,
    Maximum int NULL,
    Minimum int NULL,
    Height int NULL,
    Width int NULL,
    PasswordChar nvarchar(1) NULL,
    DtsCatalogID nvarchar(20) NULL,
    ReportCatalogID nvarchar(20) NULL,
    ClearControlName nvarchar(200) NULL,
    ToolTipText nvarchar(200) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (InputPanelID, SeqNo)
);
GO

CREATE TABLE ec_InputComponentConstraint (
    InputPanelID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    ConstraintsExp nvarchar(max) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (InputPanelID, SeqNo)
);
GO

CREATE TABLE ec_InputComponentLookupViewer (
    InputPanelID nvarchar(50) NOT NULL,
    SeqNo int NOT NULL,
    LookupStyle nvarchar(20) NULL,
    SelectText nvarchar(max) NULL,
    LookupID nvarchar(20) NULL,
    FilterExp nvarchar(max) NULL,
    SourceColumns nvarchar(400) NULL,
    TargetColumns nvarchar(400) NULL,
    RetrieveAllRecords bit NULL,
    AllowMultipleSelection bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (InputPanelID, SeqNo)
);
GO

CREATE TABLE ec_Chart (
    GroupID nvarchar(20) NOT NULL,
    ChartControlName nvarchar(50) NOT NULL,
    DatasourceName nvarchar(50) NULL,
    ChartType nvarchar(30) NULL,
    Caption nvarchar(100) NULL,
    Header nvarchar(100) NULL,
    Footer nvarchar(100) NULL,
    AxisXTitle nvarchar(100) NULL,
    AxisYTitle nvarchar(100) NULL,
    Series nvarchar(200) NULL,
    Legend nvarchar(100) NULL,
    LegendPosition nvarchar(20) NULL,
    Binding nvarchar(200) NULL,
    BindingName nvarchar(100) NULL,
    BindingX nvarchar(100) NULL,
    LegendToggle bit NULL,
    Palette nvarchar(30) NULL,
    Stacking nvarchar(30) NULL,
    PieOffset decimal(18,2) NULL,
    PieInnerRadius decimal(18,2) NULL,
    GaugeMin decimal(18,2) NULL,
    GaugeMax decimal(18,2) NULL,
    DataLabelContent nvarchar(100) NULL,
    DataLabelPosition nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    PRIMARY KEY (GroupID, ChartControlName)
);
GO

CREATE TABLE ec_ConstraintAuthorizer (
    AuthorizerID nvarchar(20) NOT NULL PRIMARY KEY,
    Password nvarchar(100) NULL,
    DBLinkKey nvarchar(50) NULL
);
GO

CREATE TABLE ec_ConstraintOverruledLog (
    AuthorizerID nvarchar(20) NULL,
    UserID nvarchar(20) NULL,
    DBLinkKey nvarchar(50) NULL,
    DateOverruled datetime NULL
);
GO

CREATE TABLE ec_ImportColumnMapping (
    SeqNo int NOT NULL PRIMARY KEY,
    ImportDesc nvarchar(100) NULL,
    DestinationTable nvarchar(100) NULL,
    Separator nvarchar(5) NULL,
    HasColumnHeader bit NULL,
    HasColumnFooter bit NULL,
    WorksheetName nvarchar(50) NULL,
    ExcelTableName nvarchar(50) NULL,
    MappedColumnName nvarchar(max) NULL,
    RowFilter nvarchar(max) NULL,
    PrimaryKey nvarchar(200) NULL,
    AddNotFoundRecord bit NULL,
    ExactMatch bit NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

-- Master files the code names

CREATE TABLE mf_Photo (
    PhotoID nvarchar(20) NOT NULL PRIMARY KEY,
    Photo varbinary(max) NULL,
    PhotoDesc nvarchar(100) NULL,
    PhotoPath nvarchar(400) NULL
);
GO

CREATE TABLE mf_TransactionDate (
    SeqNo int NOT NULL PRIMARY KEY,
    TransactionDate datetime NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

-- Payroll contribution tables (float: ecFunction casts their values to double)

CREATE TABLE pay_SSSTable (
    CompensationFr float NOT NULL PRIMARY KEY,
    CompensationTo float NULL,
    ContributionER float NULL,
    ContributionEE float NULL,
    MPFER float NULL,
    MPFEE float NULL,
    EC float NULL
);
GO

CREATE TABLE pay_PhicTable (
    CompensationFr float NOT NULL PRIMARY KEY,
    CompensationTo float NULL,
    ContributionER float NULL,
    ContributionEE float NULL
);
GO

CREATE TABLE pay_PagibigTable (
    CompensationFr float NOT NULL PRIMARY KEY,
    CompensationTo float NULL,
    ContributionER float NULL,
    ContributionEE float NULL
);
GO

CREATE TABLE pay_GSISTable (
    SeqNo int NOT NULL PRIMARY KEY,
    EmployeeShare float NULL,
    EmployerShare float NULL,
    ECIP float NULL,
    MaxECIP float NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

-- Demo business tables that the demo screens name in their SelectText/CommandText

CREATE TABLE gl_AccountGroup (
    AccountGroupID nvarchar(10) NOT NULL PRIMARY KEY,
    AccountGroupDesc nvarchar(100) NULL
);
GO

CREATE TABLE gl_Account (
    AccountCode nvarchar(20) NOT NULL PRIMARY KEY,
    AccountTitle nvarchar(100) NULL,
    AccountType nvarchar(1) NULL,
    AccountGroupID nvarchar(10) NULL,
    ParentCode nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    Createdby nvarchar(20) NULL,
    DateCreated datetime NULL,
    Modifiedby nvarchar(20) NULL,
    DateModified datetime NULL
);
GO

CREATE TABLE gl_JVHeader (
    JVNo nvarchar(20) NOT NULL PRIMARY KEY,
    JVDate datetime NULL,
    Particulars nvarchar(200) NULL,
    ReferenceUrl nvarchar(400) NULL,
    PhotoID nvarchar(20) NULL,
    Status nvarchar(1) NULL DEFAULT 'A',
    Createdby nvarchar(20) NULL,
    DateCreated datetime NULL,
    Modifiedby nvarchar(20) NULL,
    DateModified datetime NULL
);
GO

CREATE TABLE gl_JVDetail (
    JVNo nvarchar(20) NOT NULL,
    LineNum int NOT NULL,
    AccountCode nvarchar(20) NULL,
    Debit decimal(18,2) NULL DEFAULT 0,
    Credit decimal(18,2) NULL DEFAULT 0,
    Remarks nvarchar(200) NULL,
    PRIMARY KEY (JVNo, LineNum)
);
GO

-- Audit table of the JV detail (only inserted into, so it needs no key)
CREATE TABLE gl_JVDetailAudit (
    JVNo nvarchar(20) NULL,
    LineNum int NULL,
    AccountCode nvarchar(20) NULL,
    Debit decimal(18,2) NULL,
    Credit decimal(18,2) NULL,
    AuditTrailRowState nvarchar(20) NULL,
    Modifiedby nvarchar(20) NULL,
    DateModified datetime NULL
);
GO

CREATE TABLE pay_Payslip (
    EmpID nvarchar(20) NOT NULL,
    PayPeriod nvarchar(10) NOT NULL,
    EmpName nvarchar(100) NULL,
    BasicPay decimal(18,2) NULL,
    PhilHealthEE decimal(18,2) NULL,
    PhilHealthER decimal(18,2) NULL,
    TaxableIncome decimal(18,2) NULL,
    TaxDue decimal(18,2) NULL,
    PRIMARY KEY (EmpID, PayPeriod)
);
GO

-- Attendance (job 37, Payroll.ComputeManHour): the day's schedule and punches (time), the
-- rules read per row, and the hours, lates, undertime and day counts the computation writes.
CREATE TABLE pay_TimeRecord (
    EmpID nvarchar(20) NOT NULL,
    WorkDate date NOT NULL,
    TimeShiftID nvarchar(20) NULL,
    Computation nvarchar(1) NULL,
    PayClassID nvarchar(1) NULL,
    IsHoliday bit NULL,
    IsRestDay bit NULL,
    IsSpecialDay bit NULL,
    SchTimeIn time(0) NULL,
    SchTimeOutAM time(0) NULL,
    SchTimeInPM time(0) NULL,
    SchTimeOutPM time(0) NULL,
    SchTimeInOT time(0) NULL,
    SchRT float NULL,
    TimeIn time(0) NULL,
    TimeOutAM time(0) NULL,
    TimeInPM time(0) NULL,
    TimeOutPM time(0) NULL,
    TimeInOT time(0) NULL,
    TimeOut time(0) NULL,
    NoBreak bit NULL,
    LeadDay bit NULL,
    FT bit NULL,
    AutoOT bit NULL,
    ApprovedOT bit NULL,
    MaxOTApproved decimal(9,2) NULL,
    GracePeriod decimal(9,2) NULL,
    ExtraND decimal(9,2) NULL,
    OffsetLatesToRT bit NULL,
    OffsetLatesToOT bit NULL,
    OffsetLatesToXOT bit NULL,
    OffsetUndertimeToRT bit NULL,
    OffsetUndertimeToOT bit NULL,
    OffsetUndertimeToXOT bit NULL,
    OffsetUndertimeToXTI bit NULL,
    NetRT bit NULL,
    NetOT bit NULL,
    LatesRoundOffKey nvarchar(20) NULL,
    OTRoundOffKey nvarchar(20) NULL,
    LeaveWithPay decimal(9,2) NULL,
    LeaveWithoutPay decimal(9,2) NULL,
    OOT bit NULL,
    RT decimal(9,2) NULL,
    OT decimal(9,2) NULL,
    ND decimal(9,2) NULL,
    OTND decimal(9,2) NULL,
    XOT decimal(9,2) NULL,
    XTI decimal(9,2) NULL,
    L_RT decimal(9,2) NULL,
    L_OT decimal(9,2) NULL,
    L_ND decimal(9,2) NULL,
    L_OTND decimal(9,2) NULL,
    LatesAM decimal(9,2) NULL,
    LatesPM decimal(9,2) NULL,
    LatesAMND decimal(9,2) NULL,
    LatesPMND decimal(9,2) NULL,
    UndertimeAM decimal(9,2) NULL,
    UndertimePM decimal(9,2) NULL,
    UndertimeAMND decimal(9,2) NULL,
    UndertimePMND decimal(9,2) NULL,
    L_LatesAM decimal(9,2) NULL,
    L_LatesPM decimal(9,2) NULL,
    L_LatesAMND decimal(9,2) NULL,
    L_LatesPMND decimal(9,2) NULL,
    L_UndertimeAM decimal(9,2) NULL,
    L_UndertimePM decimal(9,2) NULL,
    L_UndertimeAMND decimal(9,2) NULL,
    L_UndertimePMND decimal(9,2) NULL,
    NoIN decimal(9,2) NULL,
    NoOut decimal(9,2) NULL,
    HolidayPay decimal(9,2) NULL,
    Absences decimal(9,2) NULL,
    RT_RegDay decimal(9,2) NULL,
    OT_RegDay decimal(9,2) NULL,
    ND_RegDay decimal(9,2) NULL,
    OTND_RegDay decimal(9,2) NULL,
    RT_RestDay decimal(9,2) NULL,
    OT_RestDay decimal(9,2) NULL,
    ND_RestDay decimal(9,2) NULL,
    OTND_RestDay decimal(9,2) NULL,
    RT_Holiday decimal(9,2) NULL,
    OT_Holiday decimal(9,2) NULL,
    ND_Holiday decimal(9,2) NULL,
    OTND_Holiday decimal(9,2) NULL,
    RT_HolidayRestDay decimal(9,2) NULL,
    OT_HolidayRestDay decimal(9,2) NULL,
    ND_HolidayRestDay decimal(9,2) NULL,
    OTND_HolidayRestDay decimal(9,2) NULL,
    RT_SpecialDay decimal(9,2) NULL,
    OT_SpecialDay decimal(9,2) NULL,
    ND_SpecialDay decimal(9,2) NULL,
    OTND_SpecialDay decimal(9,2) NULL,
    RT_SpecialDayRestDay decimal(9,2) NULL,
    OT_SpecialDayRestDay decimal(9,2) NULL,
    ND_SpecialDayRestDay decimal(9,2) NULL,
    OTND_SpecialDayRestDay decimal(9,2) NULL,
    DaysWorked decimal(9,2) NULL,
    RegularDaysWorked decimal(9,2) NULL,
    DaysOT decimal(9,2) NULL,
    DaysOOT decimal(9,2) NULL,
    PRIMARY KEY (EmpID, WorkDate)
);
GO

CREATE TABLE mf_SavedQuery (
    QueryID nvarchar(20) NOT NULL PRIMARY KEY,
    QueryDesc nvarchar(100) NULL,
    SelectCommand nvarchar(max) NULL,
    NonQuery bit NULL
);
GO

CREATE TABLE bir_TaxableYear (
    TaxableYear int NOT NULL PRIMARY KEY,
    FilingReferenceNo nvarchar(50) NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO

CREATE TABLE bir_Alphalist (
    TaxableYear int NOT NULL,
    SeqNo int NOT NULL,
    TIN nvarchar(20) NULL,
    EmpName nvarchar(100) NULL,
    GrossCompensation decimal(18,2) NULL,
    TaxWithheld decimal(18,2) NULL,
    PRIMARY KEY (TaxableYear, SeqNo)
);
GO

-- Views

-- Every screen (table group) that a menu row or a link can open: key 'G' + GroupID.
CREATE VIEW vwEC_DBLink AS
SELECT DBLinkKey = 'G' + g.GroupID, Menu = g.GroupDesc, System = s.SystemDesc, SystemID = g.SystemID,
       ViewerTemplate = g.ViewerTemplate, ViewerTemplateAssemblyName = g.ViewerTemplateAssemblyName,
       ViewerTemplateID = g.ViewerTemplateID, GroupID = g.GroupID, TableGUID = '', Status = ISNULL(g.Status, 'A')
FROM ec_TableGroup AS g
LEFT JOIN ec_System AS s ON s.SystemID = g.SystemID;
GO

-- Journal lines with their account titles: one row per debit or credit line.
CREATE VIEW vwgl_BookJE AS
SELECT d.JVNo, h.JVDate, d.AccountCode, a.AccountTitle, Amount = d.Debit + d.Credit, debit = d.Debit, credit = d.Credit
FROM gl_JVDetail AS d
INNER JOIN gl_JVHeader AS h ON h.JVNo = d.JVNo
LEFT JOIN gl_Account AS a ON a.AccountCode = d.AccountCode
WHERE ISNULL(h.Status, 'A') = 'A';
GO

-- Procedures: a user's default DTS / report / command line for a screen, and the overrule log

CREATE PROCEDURE sp_UpdateEC_DTSDefault @UserID varchar(20), @GroupID varchar(20), @DTSCatalogID varchar(20)
AS
BEGIN
    DELETE FROM ec_DTSDefault WHERE UserID = @UserID AND GroupID = @GroupID;
    INSERT INTO ec_DTSDefault (UserID, GroupID, DtsCatalogID) VALUES (@UserID, @GroupID, @DTSCatalogID);
END;
GO

CREATE PROCEDURE sp_UpdateEC_ReportCatalogDefault @UserID varchar(20), @GroupID varchar(20), @ReportCatalogID varchar(20)
AS
BEGIN
    DELETE FROM ec_ReportCatalogDefault WHERE UserID = @UserID AND GroupID = @GroupID;
    INSERT INTO ec_ReportCatalogDefault (UserID, GroupID, ReportCatalogID) VALUES (@UserID, @GroupID, @ReportCatalogID);
END;
GO

CREATE PROCEDURE sp_UpdateEC_CommandLineInterfaceDefault @UserID varchar(20), @GroupID varchar(20), @FilePath varchar(400)
AS
BEGIN
    DELETE FROM ec_CommandLineInterfaceDefault WHERE UserID = @UserID AND GroupID = @GroupID;
    INSERT INTO ec_CommandLineInterfaceDefault (UserID, GroupID, FilePath) VALUES (@UserID, @GroupID, @FilePath);
END;
GO

CREATE PROCEDURE sp_ConstraintOverruled @AuthorizerID varchar(20), @UserID varchar(20), @DBLinkKey varchar(50)
AS
BEGIN
    INSERT INTO ec_ConstraintOverruledLog (AuthorizerID, UserID, DBLinkKey, DateOverruled)
    VALUES (@AuthorizerID, @UserID, @DBLinkKey, GETDATE());
END;
GO

-- Scalar functions: annual income tax due (graduated table of 2023 onwards; each bracket that
-- the amount passes replaces the result) and the PhilHealth premium (5% of the monthly basic
-- salary, taken between 10,000 and 100,000, shared equally by employer and employee).

CREATE FUNCTION dbo.svfPAY_TaxDue (@TaxableAmount float)
RETURNS float
AS
BEGIN
    DECLARE @Tax float;
    SET @Tax = 0;
    IF @TaxableAmount > 250000 SET @Tax = (@TaxableAmount - 250000) * 0.15;
    IF @TaxableAmount > 400000 SET @Tax = 22500 + (@TaxableAmount - 400000) * 0.20;
    IF @TaxableAmount > 800000 SET @Tax = 102500 + (@TaxableAmount - 800000) * 0.25;
    IF @TaxableAmount > 2000000 SET @Tax = 402500 + (@TaxableAmount - 2000000) * 0.30;
    IF @TaxableAmount > 8000000 SET @Tax = 2202500 + (@TaxableAmount - 8000000) * 0.35;
    RETURN @Tax;
END;
GO

CREATE FUNCTION dbo.svfPAY_PhilHealthContributionER (@GrossPay float)
RETURNS float
AS
BEGIN
    DECLARE @Base float;
    SET @Base = @GrossPay;
    IF @Base < 10000 SET @Base = 10000;
    IF @Base > 100000 SET @Base = 100000;
    RETURN @Base * 0.025;
END;
GO

CREATE FUNCTION dbo.svfPAY_PhilHealthContributionEE (@GrossPay float)
RETURNS float
AS
BEGIN
    DECLARE @Base float;
    SET @Base = @GrossPay;
    IF @Base < 10000 SET @Base = 10000;
    IF @Base > 100000 SET @Base = 100000;
    RETURN @Base * 0.025;
END;
GO

-- Sales invoices (subsidiary ledger) and the journal entry generated from them (DTS types J and K).
-- Each invoice carries the accounts its amounts post to; the *ColID columns give the side (A debit,
-- B credit) and the CE_* columns the corollary entry of each amount.
CREATE TABLE ar_SalesInvoice (
    InvoiceNo nvarchar(20) NOT NULL PRIMARY KEY,
    InvoiceDate datetime NULL,
    CustomerName nvarchar(100) NULL,
    Amount decimal(18,2) NULL DEFAULT 0,
    DrAccountCode nvarchar(20) NULL, DrAccountTitle nvarchar(100) NULL, DrSLType nvarchar(1) NULL,
    CrAccountCode nvarchar(20) NULL, CrAccountTitle nvarchar(100) NULL, CrSLType nvarchar(1) NULL,
    Discount decimal(18,2) NULL DEFAULT 0,
    DiscountAccountCode nvarchar(20) NULL, DiscountAccountTitle nvarchar(100) NULL, DiscountAccountColID nvarchar(1) NULL, DiscountSLType nvarchar(1) NULL,
    VATAmount decimal(18,2) NULL DEFAULT 0,
    VatAccountCode nvarchar(20) NULL, VatAccountTitle nvarchar(100) NULL, VatAccountColID nvarchar(1) NULL, VatSLType nvarchar(1) NULL,
    WTaxAmount decimal(18,2) NULL DEFAULT 0,
    WTaxAccountCode nvarchar(20) NULL, WTaxAccountTitle nvarchar(100) NULL, WTaxAccountColID nvarchar(1) NULL, WTaxSLType nvarchar(1) NULL,
    DownpaymentAmount decimal(18,2) NULL DEFAULT 0,
    DownpaymentAccountCode nvarchar(20) NULL, DownPaymentAccountTitle nvarchar(100) NULL, DownPaymentAccountColID nvarchar(1) NULL, DownPaymentSLType nvarchar(1) NULL,
    RetentionAmount decimal(18,2) NULL DEFAULT 0,
    RetentionAccountCode nvarchar(20) NULL, RetentionAccountTitle nvarchar(100) NULL, RetentionAccountColID nvarchar(1) NULL, RetentionSLType nvarchar(1) NULL,
    OtherAmount decimal(18,2) NULL DEFAULT 0,
    OtherAccountCode nvarchar(20) NULL, OtherAccountTitle nvarchar(100) NULL, OtherAccountColID nvarchar(1) NULL, OtherSLType nvarchar(1) NULL,
    CE_DrAccountCode nvarchar(20) NULL, CE_DrAccountTitle nvarchar(100) NULL,
    CE_CrAccountCode nvarchar(20) NULL, CE_CrAccountTitle nvarchar(100) NULL, CE_CrSLType nvarchar(1) NULL,
    CE_DrDiscountAccountCode nvarchar(20) NULL, CE_DrDiscountAccountTitle nvarchar(100) NULL, CE_DrDiscountSLType nvarchar(1) NULL,
    CE_DrVatAccountCode nvarchar(20) NULL, CE_DrVatAccountTitle nvarchar(100) NULL, CE_DrVatSLType nvarchar(1) NULL,
    CE_DrWTaxAccountCode nvarchar(20) NULL, CE_DrWTaxAccountTitle nvarchar(100) NULL, CE_DrWTaxSLType nvarchar(1) NULL,
    CE_DrDownpaymentAccountCode nvarchar(20) NULL, CE_DrDownPaymentAccountTitle nvarchar(100) NULL, CE_DrDownPaymentSLType nvarchar(1) NULL,
    CE_DrRetentionAccountCode nvarchar(20) NULL, CE_DrRetentionAccountTitle nvarchar(100) NULL, CE_DrRetentionSLType nvarchar(1) NULL,
    CE_DrOtherAccountCode nvarchar(20) NULL, CE_DrOtherAccountTitle nvarchar(100) NULL, CE_DrOtherSLType nvarchar(1) NULL,
    CE_CrDiscountAccountCode nvarchar(20) NULL, CE_CrDiscountAccountTitle nvarchar(100) NULL, CE_CrDiscountSLType nvarchar(1) NULL,
    CE_CrVatAccountCode nvarchar(20) NULL, CE_CrVatAccountTitle nvarchar(100) NULL, CE_CrVatSLType nvarchar(1) NULL,
    CE_CrWTaxAccountCode nvarchar(20) NULL, CE_CrWTaxAccountTitle nvarchar(100) NULL, CE_CrWTaxSLType nvarchar(1) NULL,
    CE_CrDownpaymentAccountCode nvarchar(20) NULL, CE_CrDownPaymentAccountTitle nvarchar(100) NULL, CE_CrDownPaymentSLType nvarchar(1) NULL,
    CE_CrRetentionAccountCode nvarchar(20) NULL, CE_CrRetentionAccountTitle nvarchar(100) NULL, CE_CrRetentionSLType nvarchar(1) NULL,
    CE_CrOtherAccountCode nvarchar(20) NULL, CE_CrOtherAccountTitle nvarchar(100) NULL, CE_CrOtherSLType nvarchar(1) NULL
);
GO

CREATE TABLE gl_SalesJournal (
    LineNum int NOT NULL PRIMARY KEY,
    AccountCode nvarchar(20) NULL,
    AccountTitle nvarchar(100) NULL,
    Debit decimal(18,2) NULL DEFAULT 0,
    Credit decimal(18,2) NULL DEFAULT 0,
    DocGuidLink nvarchar(50) NULL
);
GO

-- Voucher attachments: a document path with its file stream, a picture path and the canvas items drawn over it
CREATE TABLE gl_JVAttachment (
    JVNo nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    Description nvarchar(100) NULL,
    DocumentPath nvarchar(400) NULL,
    DocumentFile varbinary(max) NULL,
    PicturePath nvarchar(400) NULL,
    CanvasItemXmlFile nvarchar(400) NULL,
    PRIMARY KEY (JVNo, SeqNo)
);
GO

-- Employee loans: the monthly amortization is computed by GetAmortization
CREATE TABLE pay_EmployeeLoan (
    EmpID nvarchar(20) NOT NULL,
    LoanID nvarchar(20) NOT NULL,
    LoanType nvarchar(50) NULL,
    LoanDate datetime NULL,
    LoanAmount decimal(18,2) NULL,
    InterestRate decimal(9,4) NULL,
    Terms int NULL,
    Amortization decimal(18,2) NULL,
    PRIMARY KEY (EmpID, LoanID)
);
GO

-- Print mark of a voucher (the report catalog's PrintingMarkColumnName)
ALTER TABLE gl_JVHeader ADD Printed bit NULL;
GO

-- Company mail account for BIR e-submission (the password as EncryptionHelper.Encrypt gives it)
ALTER TABLE mf_Company ADD CoEmailPassword nvarchar(200) NULL;
ALTER TABLE mf_Company ADD CoEmailServer nvarchar(100) NULL;
ALTER TABLE mf_Company ADD CoEmailPort int NULL;
GO
