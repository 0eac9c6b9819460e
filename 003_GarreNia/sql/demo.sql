-- Demo data for part 003: one company, one user, four systems, a central menu and the screens
-- that let each job of shared/survey/jobs-and-data.md section 1 be run with a few rows each.
-- Loaded after schema.sql. The SQL login of the connection is demo (password in the README);
-- the program's user row is mf_User.UserID = 'DEMO' (LoginID 'demo') of company 'DEMO'.
-- Screen select texts carry @WhereClause, where the program puts its filter ("1=0" for an
-- empty open, the Fetch keys, or nothing for "Retrieve all records").

-- Company, user, systems and rights

INSERT INTO mf_Company (CoID, CoName, CoAlias, CoAddress, CoTIN, CoVatable, CoVatRate, CoPhoneNo, CoEmailAdd, CoWebsiteAdd, CoSystemPath, CoLogoID, CoDomainName, Status)
VALUES ('DEMO', 'Demo Trading Corporation', 'DEMO', '1 Ayala Avenue, Makati City 1200', '123456789000', 'Y', 12, '(02) 8123 4567', 'demo@example.com', 'www.example.com', '', 'LOGO', 'example.com', 'A');
GO

INSERT INTO mf_User (UserID, LoginID, UserName, CoID, Status) VALUES ('DEMO', 'demo', 'Demo User', 'DEMO', 'A');
GO

INSERT INTO ec_System (SystemID, SystemDesc, OrdinalNo, Status) VALUES ('GL', 'General Ledger', 1, 'A');
INSERT INTO ec_System (SystemID, SystemDesc, OrdinalNo, Status) VALUES ('PAY', 'Payroll', 2, 'A');
INSERT INTO ec_System (SystemID, SystemDesc, OrdinalNo, Status) VALUES ('BIR', 'Tax Forms', 3, 'A');
INSERT INTO ec_System (SystemID, SystemDesc, OrdinalNo, Status) VALUES ('SYS', 'System Tools', 4, 'A');
GO

INSERT INTO mf_CompanyToEC_SystemLink (CoID, SystemID, Status) VALUES ('DEMO', 'GL', 'A');
INSERT INTO mf_CompanyToEC_SystemLink (CoID, SystemID, Status) VALUES ('DEMO', 'PAY', 'A');
INSERT INTO mf_CompanyToEC_SystemLink (CoID, SystemID, Status) VALUES ('DEMO', 'BIR', 'A');
INSERT INTO mf_CompanyToEC_SystemLink (CoID, SystemID, Status) VALUES ('DEMO', 'SYS', 'A');
GO

-- Screens (menu rows come from vwEC_DBLink: key 'G' + GroupID)

INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('COA', 'Chart of Accounts', 'GL', 'Account', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('JV', 'Journal Voucher', 'GL', 'JVHeader', NULL, NULL, 'VTJV', '@AppPath\HelpFiles\JournalVoucher.html', 'SELECT JVNo, JVDate, Particulars FROM gl_JVHeader @WhereClause ORDER BY JVNo', 'JVNo', 1, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('DASH', 'GL Dashboard', 'GL', 'BookJE', NULL, NULL, 'VTDASH', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('PAYTBL', 'Contribution Tables', 'PAY', 'SSS', NULL, NULL, 'VTPAY', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('PAYSLIP', 'Payslip', 'PAY', 'Payslip', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('BIR1604CF', 'BIR Form 1604-CF', 'BIR', 'TaxableYear', 'ViewerTemplateBirForm1604CF', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('BIR1701', 'BIR Form 1701', 'BIR', 'TaxableYear', 'ViewerTemplateBIRForm1701', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('QA', 'Query Analyzer', 'SYS', 'SavedQuery', 'QueryAnalyzerViewer', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('SETUP', 'Screen Setup', 'SYS', 'TableGroup', 'ViewerTemplateSetupV3', 'this', NULL, NULL, NULL, NULL, 0, 'A');
GO

INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'COA', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'JV', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'DASH', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'PAYTBL', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'PAYSLIP', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'BIR1604CF', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'BIR1701', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'QA', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'SETUP', 0);
GO

INSERT INTO ec_FavMenu (UserID, DBLinkKey) VALUES ('DEMO', 'GCOA');
INSERT INTO ec_FavMenu (UserID, DBLinkKey) VALUES ('DEMO', 'GJV');
GO

-- DB links shown in a screen's "DB Link" list
INSERT INTO ec_DBLink (GroupDBLinkKey, DBLinkKey, Status) VALUES ('GJV', 'GCOA', 'A');
INSERT INTO ec_DBLink (GroupDBLinkKey, DBLinkKey, Status) VALUES ('GCOA', 'GJV', 'A');
INSERT INTO ec_DBLink (GroupDBLinkKey, DBLinkKey, Status) VALUES ('GJV', 'GDASH', 'A');
GO

-- Control layouts built by RecordViewerAdapter.SetViewerTemplate

INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('GRID', 'c1truedbgrid');
INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('INPUT', 'c1inputpanel');
INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('TAB', 'c1dockingtab');
INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('PAGE', 'c1dockingtabpage');
INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('CHART', 'flexchart');
INSERT INTO ec_ControlType (ControlTypeID, ControlTypeOf) VALUES ('PIE', 'flexpie');
GO

-- VT1G: one grid filling the screen
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VT1G', 1, 'main', '', 'c1TrueDBGrid1', 'GRID', 'F', 0, 0, 'N', 'A');
-- VTJV: input panel and header grid on top, detail grid filling the rest (fill docks first)
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTJV', 1, 'main', '', 'c1TrueDBGrid2', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTJV', 2, 'main', '', 'c1TrueDBGrid1', 'GRID', 'T', 160, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTJV', 3, 'main', '', 'c1InputPanel1', 'INPUT', 'T', 70, 0, 'N', 'A');
-- VTDASH: grid, pie on the right, chart on top
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTDASH', 1, 'main', '', 'c1TrueDBGrid1', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTDASH', 2, 'main', '', 'flexPie1', 'PIE', 'R', 0, 320, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTDASH', 3, 'main', '', 'flexChart1', 'CHART', 'T', 260, 0, 'N', 'A');
-- VTPAY: one tab page per contribution table
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 1, 'main', '', 'PayTabs', 'TAB', 'F', 0, 0, 'T', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 2, 'PayTabs', '', 'SSS', 'PAGE', 'F', 0, 0, 'T', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 3, 'SSS', '', 'c1TrueDBGrid1', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 4, 'PayTabs', '', 'PhilHealth', 'PAGE', 'F', 0, 0, 'T', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 5, 'PhilHealth', '', 'c1TrueDBGrid2', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 6, 'PayTabs', '', 'PagIBIG', 'PAGE', 'F', 0, 0, 'T', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 7, 'PagIBIG', '', 'c1TrueDBGrid3', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 8, 'PayTabs', '', 'GSIS', 'PAGE', 'F', 0, 0, 'T', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTPAY', 9, 'GSIS', '', 'c1TrueDBGrid4', 'GRID', 'F', 0, 0, 'N', 'A');
GO

-- Tables of each screen. Grid N binds table N-1 (OrdinalNo order).

-- Master file: chart of accounts (numbered continuously, 4 digits)
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, DocDefinedLength, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, AutoIncrementColumnName, Status)
VALUES ('COA-01', 'COA', 1, 'Account', 'gl_Account', 'Chart of Accounts', 'main',
        'SELECT AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated, Modifiedby, DateModified FROM gl_Account @WhereClause ORDER BY AccountCode',
        'SELECT * FROM gl_Account', 'AccountCode', 'C', 4, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 'N', 'AccountCode', 'A');

-- Document: journal voucher header and lines (numbered JV + 6 digits)
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, DocDefinedLength, DateGLColumn, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, AutoIncrementColumnName, Status)
VALUES ('JV-01', 'JV', 1, 'JVHeader', 'gl_JVHeader', 'Journal Voucher', 'main',
        'SELECT JVNo, JVDate, Particulars, ReferenceUrl, PhotoID, Status, Createdby, DateCreated, Modifiedby, DateModified FROM gl_JVHeader @WhereClause ORDER BY JVNo',
        'SELECT * FROM gl_JVHeader', 'JVNo', 'C', 6, 'JVDate', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'JVNo', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, DocDefinedLength, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, DataMemberBindingName, AutoIncrementColumnName, Status)
VALUES ('JV-02', 'JV', 2, 'JVDetail', 'gl_JVDetail', 'Journal Lines', 'main',
        'SELECT JVNo, LineNum, AccountCode, Debit, Credit, Remarks FROM gl_JVDetail @WhereClause ORDER BY JVNo, LineNum',
        'SELECT * FROM gl_JVDetail', 'LineNum', 'JVNo', 'N', 0, 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 'N', 'JVHeader.JVHeader_JVDetail', 'LineNum', 'A');

-- Dashboard: account totals for the chart and the pie
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('DASH-01', 'DASH', 1, 'BookJE', '', 'Account Totals', 'main',
        'SELECT AccountCode, AccountTitle, Amount = SUM(debit) FROM vwgl_BookJE @WhereClause GROUP BY AccountCode, AccountTitle',
        '', '', 'N', 0, 0, 0, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');

-- Payroll: contribution tables and payslips
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('PAY-01', 'PAYTBL', 1, 'SSS', 'pay_SSSTable', 'SSS Table', 'main', 'SELECT * FROM pay_SSSTable @WhereClause ORDER BY CompensationFr', 'SELECT * FROM pay_SSSTable', 'CompensationFr', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('PAY-02', 'PAYTBL', 2, 'PhilHealth', 'pay_PhicTable', 'PhilHealth Table', 'main', 'SELECT * FROM pay_PhicTable @WhereClause ORDER BY CompensationFr', 'SELECT * FROM pay_PhicTable', 'CompensationFr', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('PAY-03', 'PAYTBL', 3, 'PagIBIG', 'pay_PagibigTable', 'Pag-IBIG Table', 'main', 'SELECT * FROM pay_PagibigTable @WhereClause ORDER BY CompensationFr', 'SELECT * FROM pay_PagibigTable', 'CompensationFr', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('PAY-04', 'PAYTBL', 4, 'GSIS', 'pay_GSISTable', 'GSIS Rates', 'main', 'SELECT * FROM pay_GSISTable @WhereClause ORDER BY SeqNo', 'SELECT * FROM pay_GSISTable', 'SeqNo', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('PAYSLIP-01', 'PAYSLIP', 1, 'Payslip', 'pay_Payslip', 'Payslips', 'main', 'SELECT EmpID, PayPeriod, EmpName, BasicPay, PhilHealthEE, PhilHealthER, TaxableIncome, TaxDue FROM pay_Payslip @WhereClause ORDER BY PayPeriod, EmpID', 'SELECT * FROM pay_Payslip', 'PayPeriod', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 'N', 'A');

-- Tax forms: company, taxable year and alphalist (company rows are read only)
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('B1604-01', 'BIR1604CF', 1, 'Company', 'mf_Company', 'Withholding Agent', 'main', 'SELECT CoID, TIN = CoTIN, CoName, RegisteredAddress = CoAddress, Email1 = CoEmailAdd, EmailSubject = ''BIR 1604-CF'', EmailTo = ''esubmission@bir.example'', EmailPassword = CoEmailPassword, EmailServer = CoEmailServer, EmailPort = CoEmailPort FROM mf_Company WHERE CoID = ''@CoID''', '', 'CoID', 'N', 0, 0, 0, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('B1604-02', 'BIR1604CF', 2, 'TaxableYear', 'bir_TaxableYear', 'Taxable Year', 'main', 'SELECT TaxableYear, FilingReferenceNo, Status FROM bir_TaxableYear @WhereClause ORDER BY TaxableYear', 'SELECT * FROM bir_TaxableYear', 'TaxableYear', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, DataMemberBindingName, Status)
VALUES ('B1604-03', 'BIR1604CF', 3, 'Alphalist', 'bir_Alphalist', 'Alphalist of Employees', 'main', 'SELECT TaxableYear, SeqNo, TIN, EmpName, GrossCompensation, TaxWithheld FROM bir_Alphalist @WhereClause ORDER BY TaxableYear, SeqNo', 'SELECT * FROM bir_Alphalist', 'SeqNo', 'TaxableYear', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 'N', 'TaxableYear.TaxableYear_Alphalist', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('B1701-01', 'BIR1701', 1, 'Company', 'mf_Company', 'Taxpayer', 'main', 'SELECT CoID, TIN = CoTIN, CoName, RegisteredAddress = CoAddress, Email1 = CoEmailAdd, EmailSubject = ''BIR 1701'', EmailTo = ''esubmission@bir.example'', EmailPassword = CoEmailPassword, EmailServer = CoEmailServer, EmailPort = CoEmailPort FROM mf_Company WHERE CoID = ''@CoID''', '', 'CoID', 'N', 0, 0, 0, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('B1701-02', 'BIR1701', 2, 'TaxableYear', 'bir_TaxableYear', 'Taxable Year', 'main', 'SELECT TaxableYear, FilingReferenceNo, Status FROM bir_TaxableYear @WhereClause ORDER BY TaxableYear', 'SELECT * FROM bir_TaxableYear', 'TaxableYear', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');

-- Query analyzer: saved statements (grid 1) and the database's triggers (grid 2)
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('QA-01', 'QA', 1, 'SavedQuery', 'mf_SavedQuery', 'Saved Queries', 'main', 'SELECT QueryID, QueryDesc, SelectCommand, NonQuery FROM mf_SavedQuery @WhereClause ORDER BY QueryID', 'SELECT * FROM mf_SavedQuery', 'QueryID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('QA-02', 'QA', 2, 'Triggers', '', 'Triggers', 'main', 'SELECT TriggerName = name, TableName = OBJECT_NAME(parent_id), is_disabled FROM sys.triggers @WhereClause', '', '', 'N', 0, 1, 0, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
GO

-- Screen setup (ViewerTemplateSetupV3): grid N shows configuration table N-1
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-01', 'SETUP', 1, 'TableGroup', 'ec_TableGroup', 'Groups', 'appconnstr', 'SELECT * FROM ec_TableGroup @WhereClause', 'SELECT * FROM ec_TableGroup', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-02', 'SETUP', 2, 'TableCollection', 'ec_TableCollection', 'Grid Tables', 'appconnstr', 'SELECT * FROM ec_TableCollection @WhereClause', 'SELECT * FROM ec_TableCollection', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-03', 'SETUP', 3, 'TableRelation', 'ec_TableRelation', 'Relations', 'appconnstr', 'SELECT * FROM ec_TableRelation @WhereClause', 'SELECT * FROM ec_TableRelation', 'OrdinalNo', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-04', 'SETUP', 4, 'TableConstraint', 'ec_TableConstraint', 'Table Constraints', 'appconnstr', 'SELECT * FROM ec_TableConstraint @WhereClause', 'SELECT * FROM ec_TableConstraint', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-05', 'SETUP', 5, 'ColumnConstraint', 'ec_ColumnConstraint', 'Column Constraints', 'appconnstr', 'SELECT * FROM ec_ColumnConstraint @WhereClause', 'SELECT * FROM ec_ColumnConstraint', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-06', 'SETUP', 6, 'TableErrorProvider', 'ec_TableErrorProvider', 'Row Error Provider', 'appconnstr', 'SELECT * FROM ec_TableErrorProvider @WhereClause', 'SELECT * FROM ec_TableErrorProvider', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-07', 'SETUP', 7, 'ColumnErrorProvider', 'ec_ColumnErrorProvider', 'Column Error Provider', 'appconnstr', 'SELECT * FROM ec_ColumnErrorProvider @WhereClause', 'SELECT * FROM ec_ColumnErrorProvider', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-08', 'SETUP', 8, 'LookupCollection', 'ec_LookupCollection', 'Lookups', 'appconnstr', 'SELECT * FROM ec_LookupCollection @WhereClause', 'SELECT * FROM ec_LookupCollection', 'LookupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-09', 'SETUP', 9, 'ColumnLookupViewer', 'ec_ColumnLookupViewer', 'Lookup Columns', 'appconnstr', 'SELECT * FROM ec_ColumnLookupViewer @WhereClause', 'SELECT * FROM ec_ColumnLookupViewer', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-10', 'SETUP', 10, 'ColumnDropDown', 'ec_ColumnDropDown', 'Drop-downs', 'appconnstr', 'SELECT * FROM ec_ColumnDropDown @WhereClause', 'SELECT * FROM ec_ColumnDropDown', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-11', 'SETUP', 11, 'ColumnFormat', 'ec_ColumnFormat', 'Column Format', 'appconnstr', 'SELECT * FROM ec_ColumnFormat @WhereClause', 'SELECT * FROM ec_ColumnFormat', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-12', 'SETUP', 12, 'ColumnValueItem', 'ec_ColumnValueItem', 'Value Items', 'appconnstr', 'SELECT * FROM ec_ColumnValueItem @WhereClause', 'SELECT * FROM ec_ColumnValueItem', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-13', 'SETUP', 13, 'ColumnFormula', 'ec_ColumnFormula', 'Formula Columns', 'appconnstr', 'SELECT * FROM ec_ColumnFormula @WhereClause', 'SELECT * FROM ec_ColumnFormula', 'FormulaColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-14', 'SETUP', 14, 'ColumnDefaultValue', 'ec_ColumnDefaultValue', 'Default Values', 'appconnstr', 'SELECT * FROM ec_ColumnDefaultValue @WhereClause', 'SELECT * FROM ec_ColumnDefaultValue', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-15', 'SETUP', 15, 'ColumnPad', 'ec_ColumnPad', 'Column Padding', 'appconnstr', 'SELECT * FROM ec_ColumnPad @WhereClause', 'SELECT * FROM ec_ColumnPad', 'ColumnName', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-16', 'SETUP', 16, 'ColumnCustomFormula', 'ec_ColumnCustomFormula', 'Custom Formulas', 'appconnstr', 'SELECT * FROM ec_ColumnCustomFormula @WhereClause', 'SELECT * FROM ec_ColumnCustomFormula', 'CustomFormulaSeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-17', 'SETUP', 17, 'ColumnTrigger', 'ec_lnkColumnTriggerToCustomFormula', 'Formula Triggers', 'appconnstr', 'SELECT * FROM ec_lnkColumnTriggerToCustomFormula @WhereClause', 'SELECT * FROM ec_lnkColumnTriggerToCustomFormula', 'OrderNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-18', 'SETUP', 18, 'ColumnHyperlink', 'ec_ColumnHyperlink', 'Hyperlinks', 'appconnstr', 'SELECT * FROM ec_ColumnHyperlink @WhereClause', 'SELECT * FROM ec_ColumnHyperlink', 'HyperlinkColumnKey', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-19', 'SETUP', 19, 'TableModifiedRow', 'ec_TableModifiedRow', 'Audit Trail', 'appconnstr', 'SELECT * FROM ec_TableModifiedRow @WhereClause', 'SELECT * FROM ec_TableModifiedRow', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-20', 'SETUP', 20, 'TableRowFilter', 'ec_TableRowFilter', 'Table Row Filter', 'appconnstr', 'SELECT * FROM ec_TableRowFilter @WhereClause', 'SELECT * FROM ec_TableRowFilter', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
-- grids 21-35: the tabs DTS, Reports, Hidden Tables, Input Panels, Captions, Grid Style, Fixed Header, Systems,
-- Dashboard and Data Definition
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-21', 'SETUP', 21, 'DTS', 'ec_DTS', 'Data Transfers', 'appconnstr', 'SELECT * FROM ec_DTS @WhereClause', 'SELECT * FROM ec_DTS', 'DtsCatalogID', '', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-22', 'SETUP', 22, 'DTSList', 'ec_DTSList', 'Data Transfer Steps', 'appconnstr', 'SELECT * FROM ec_DTSList @WhereClause', 'SELECT * FROM ec_DTSList', 'OrdinalNo', 'DtsCatalogID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-23', 'SETUP', 23, 'ReportCatalog', 'ec_ReportCatalog', 'Report Catalog', 'appconnstr', 'SELECT * FROM ec_ReportCatalog @WhereClause', 'SELECT * FROM ec_ReportCatalog', 'ReportCatalogID', '', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-24', 'SETUP', 24, 'ReportDocument', 'ec_ReportDocument', 'Report Documents', 'appconnstr', 'SELECT * FROM ec_ReportDocument @WhereClause', 'SELECT * FROM ec_ReportDocument', 'SeqNo', 'ReportCatalogID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-25', 'SETUP', 25, 'ReportDataSource', 'ec_ReportDataSource', 'Report Data Sources', 'appconnstr', 'SELECT * FROM ec_ReportDataSource @WhereClause', 'SELECT * FROM ec_ReportDataSource', 'SeqNo', 'ReportCatalogID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-26', 'SETUP', 26, 'ReportFile', 'ec_ReportFile', 'Report Files', 'appconnstr', 'SELECT * FROM ec_ReportFile @WhereClause', 'SELECT * FROM ec_ReportFile', 'ReportID', '', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-27', 'SETUP', 27, 'TableGroupDataset', 'ec_TableGroupDataset', 'Hidden Tables', 'appconnstr', 'SELECT * FROM ec_TableGroupDataset @WhereClause', 'SELECT * FROM ec_TableGroupDataset', 'DatasetTableName', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-28', 'SETUP', 28, 'InputComponent', 'ec_InputComponent', 'Input Panel Items', 'appconnstr', 'SELECT * FROM ec_InputComponent @WhereClause', 'SELECT * FROM ec_InputComponent', 'SeqNo', 'InputPanelID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-29', 'SETUP', 29, 'ControlCollection', 'ec_ControlCollection', 'Captions', 'appconnstr', 'SELECT * FROM ec_ControlCollection @WhereClause', 'SELECT * FROM ec_ControlCollection', 'ControlName', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-30', 'SETUP', 30, 'TableGridStyle', 'ec_TableGridStyle', 'Grid Style', 'appconnstr', 'SELECT * FROM ec_TableGridStyle @WhereClause', 'SELECT * FROM ec_TableGridStyle', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-31', 'SETUP', 31, 'ColumnHeader', 'ec_ColumnHeader', 'Fixed Header', 'appconnstr', 'SELECT * FROM ec_ColumnHeader @WhereClause', 'SELECT * FROM ec_ColumnHeader', 'SeqNo', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-32', 'SETUP', 32, 'System', 'ec_System', 'Systems', 'appconnstr', 'SELECT * FROM ec_System @WhereClause', 'SELECT * FROM ec_System', 'SystemID', '', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-33', 'SETUP', 33, 'Chart', 'ec_Chart', 'Dashboard Charts', 'appconnstr', 'SELECT * FROM ec_Chart @WhereClause', 'SELECT * FROM ec_Chart', 'ChartControlName', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-34', 'SETUP', 34, 'ReportDataDefinition', 'ec_ReportDataDefinition', 'Data Definition', 'appconnstr', 'SELECT * FROM ec_ReportDataDefinition @WhereClause', 'SELECT * FROM ec_ReportDataDefinition', 'SeqNo', 'ReportCatalogID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SET-35', 'SETUP', 35, 'ReportObjectType', 'ec_ReportObjectType', 'Report Object Types', 'appconnstr', 'SELECT * FROM ec_ReportObjectType @WhereClause', 'SELECT * FROM ec_ReportObjectType', 'ObjectTypeID', '', 'N', 1, 1, 'N', 'A');
GO

-- Relations (the voucher's makes constraints: a voucher renumbered at save takes its lines along)

INSERT INTO ec_TableRelation (GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, ChildTagName, ChildDataColumnName, CreateConstraints, Status)
VALUES ('JV', 1, 'JVHeader.JVHeader_JVDetail', 'JVHeader_JVDetail', 'JVHeader', 'JVNo', 'JVDetail', 'JVNo', 1, 'A');
INSERT INTO ec_TableRelation (GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, ChildTagName, ChildDataColumnName, CreateConstraints, Status)
VALUES ('BIR1604CF', 1, 'TaxableYear.TaxableYear_Alphalist', 'TaxableYear_Alphalist', 'TaxableYear', 'TaxableYear', 'Alphalist', 'TaxableYear', 0, 'A');
GO

-- Chart of accounts: value item, drop-down, lookup, formula column, defaults, padding, format

INSERT INTO ec_ColumnValueItem (TableGUID, ColumnName, PresentationEnum, ActualValues, DisplayValues, ValidateEntry, Status)
VALUES ('COA-01', 'AccountType', 'ComboBox', 'A,L,Q,R,E', 'Asset,Liability,Equity,Revenue,Expense', 1, 'A');
INSERT INTO ec_ColumnValueItem (TableGUID, ColumnName, PresentationEnum, ActualValues, DisplayValues, ValidateEntry, Status)
VALUES ('COA-01', 'Status', 'ComboBox', 'A,I', 'Active,Inactive', 1, 'A');

INSERT INTO ec_LookupCollection (LookupID, LookupSelectText, DBLinkKey, DataConnection, Status)
VALUES ('LKACCT', 'SELECT AccountCode, AccountTitle, AccountType FROM gl_Account WHERE ISNULL(Status,''A'') = ''A'' AND @WhereClause ORDER BY AccountCode', 'GCOA', NULL, 'A');
-- The group drop-down stores its source's second column (the code): the first is stored only when it is named as the
-- grid column (c1TrueGridExtender.ecAddDropDown)
INSERT INTO ec_LookupCollection (LookupID, LookupSelectText, DBLinkKey, DataConnection, Status)
VALUES ('LKGROUP', 'SELECT AccountGroupDesc, AccountGroupID FROM gl_AccountGroup ORDER BY AccountGroupID', NULL, NULL, 'A');

INSERT INTO ec_LookupFormat (LookupID, ColumnName, ColumnCaption, Width, Status) VALUES ('LKACCT', 'AccountCode', 'Code', 80, 'A');
INSERT INTO ec_LookupFormat (LookupID, ColumnName, ColumnCaption, Width, Status) VALUES ('LKACCT', 'AccountTitle', 'Account Title', 220, 'A');

INSERT INTO ec_ColumnDropDown (TableGUID, ColumnName, PresentationEnum, SelectText, ValidateEntry, LookupID, Status)
VALUES ('COA-01', 'AccountGroupID', 'ComboBox', '', 1, 'LKGROUP', 'A');

INSERT INTO ec_ColumnLookupViewer (TableGUID, ColumnName, SelectText, FilterExpression, SourceColumns, TargetColumns, ValidateEntry, RetrieveAllRecords, AllowMultipleSelection, LookupID, Status)
VALUES ('COA-01', 'ParentCode', '', '', 'AccountCode', 'ParentCode', 1, 1, 0, 'LKACCT', 'A');

INSERT INTO ec_ColumnFormula (TableGUID, FormulaColumnName, ColumnType, Expression, Status)
VALUES ('COA-01', 'AccountLabel', 'System.String', 'AccountCode + '' - '' + AccountTitle', 'A');

INSERT INTO ec_ColumnDefaultValue (TableGUID, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp, Status)
VALUES ('COA-01', 'AccountType', 'A', '', '', 'A');
INSERT INTO ec_ColumnDefaultValue (TableGUID, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp, Status)
VALUES ('COA-01', 'Status', 'A', '', '', 'A');

INSERT INTO ec_ColumnPad (TableGUID, ColumnName, DefinedLength, PrePadChr, PostPadChr, Prefix, Suffix, Status)
VALUES ('COA-01', 'AccountCode', 4, '0', '', '', '', 'A');

INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, Required, Status) VALUES ('COA-01', 'AccountCode', 'Code', 1, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, Required, Status) VALUES ('COA-01', 'AccountTitle', 'Account Title', 1, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, Required, Status) VALUES ('COA-01', 'AccountType', 'Type', 0, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, Required, Status) VALUES ('COA-01', 'AccountGroupID', 'Group', 0, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, Required, Status) VALUES ('COA-01', 'ParentCode', 'Parent', 0, 'A');
GO

-- Journal voucher: lookup, footer totals, header total, numbering, audit trail, hyperlinks,
-- hidden account list, input panel, DTS, reports, help, command line

INSERT INTO ec_ColumnLookupViewer (TableGUID, ColumnName, SelectText, FilterExpression, SourceColumns, TargetColumns, ValidateEntry, RetrieveAllRecords, AllowMultipleSelection, LookupID, Status)
VALUES ('JV-02', 'AccountCode', '', '', 'AccountCode', 'AccountCode', 1, 1, 0, 'LKACCT', 'A');

INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('JV-02', 1, 'this', '-1', 'Debit.ToFooter.ToNumberFormat', '{this.Debit.Sum}', 'A');
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('JV-02', 2, 'this', '-1', 'Credit.ToFooter.ToNumberFormat', '{this.Credit.Sum}', 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('JV-02', 1, 'Debit', 1, 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('JV-02', 2, 'Credit', 2, 'A');

INSERT INTO ec_ColumnFormula (TableGUID, FormulaColumnName, ColumnType, Expression, Status)
VALUES ('JV-01', 'TotalDebit', 'System.Decimal', 'Sum(Child(JVHeader_JVDetail).Debit)', 'A');

INSERT INTO ec_ColumnPad (TableGUID, ColumnName, DefinedLength, PrePadChr, PostPadChr, Prefix, Suffix, Status)
VALUES ('JV-01', 'JVNo', 6, '0', '', 'JV', '', 'A');

INSERT INTO ec_ColumnDefaultValue (TableGUID, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp, Status)
VALUES ('JV-02', 'Debit', '0', '', '', 'A');
INSERT INTO ec_ColumnDefaultValue (TableGUID, ColumnName, DefaultValue, DefaultValueExp, FixedValueExp, Status)
VALUES ('JV-02', 'Credit', '0', '', '', 'A');

INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, NumberFormatEnum, ColumnFormatEnum, Width, Status) VALUES ('JV-02', 'Debit', 'Debit', 'Standard', 'AutoSumToColumnFooter', 100, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, NumberFormatEnum, ColumnFormatEnum, Width, Status) VALUES ('JV-02', 'Credit', 'Credit', 'Standard', 'AutoSumToColumnFooter', 100, 'A');
-- Years show without the grid's default "#,###" for integer columns
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, NumberFormatEnum, Status) VALUES ('B1604-02', 'TaxableYear', 'General Number', 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, NumberFormatEnum, Status) VALUES ('B1604-03', 'TaxableYear', 'General Number', 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, NumberFormatEnum, Status) VALUES ('B1701-02', 'TaxableYear', 'General Number', 'A');

INSERT INTO ec_TableModifiedRow (TableGUID, SeqNo, SelectText, CommandText, RowFilterExpression, RowStateFilter, RowStateChangeTo, SourceColumn, DatasetColumn, SetColumnName, SetColumnValue, Status)
VALUES ('JV-02', 1, 'SELECT JVNo, LineNum, AccountCode, Debit, Credit, AuditTrailRowState, Modifiedby, DateModified FROM gl_JVDetailAudit', 'SELECT * FROM gl_JVDetailAudit', '', '', '', 'JVNo,LineNum,AccountCode,Debit,Credit', 'JVNo,LineNum,AccountCode,Debit,Credit', '', '', 'A');

INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JV-01', 'PhotoID', 'PhotoID', 0, 'I', '', 0, '', 'A');
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JV-01', 'JVNo', 'JVNo', 0, 'R', '', 0, 'JV-XL', 'A');
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JV-02', 'Remarks', 'Remarks', 0, 'G', '', 0, 'JV-DTS1', 'A');

INSERT INTO ec_TableGroupDataset (GroupID, DatasetTableName, SelectText, Visible, AllowUpdate, ShowFilterBar, Status)
VALUES ('JV', 'AccountList', 'SELECT AccountCode, AccountTitle, AccountType FROM gl_Account @WhereClause ORDER BY AccountCode', 1, 0, 1, 'A');

INSERT INTO ec_ControlCollection (GroupID, ControlName, ControlText, Status) VALUES ('JV', 'c1TrueDBGrid1', 'Voucher', 'A');

INSERT INTO ec_InputComponentType (InputComponentTypeID, InputComponentTypeDesc) VALUES ('LBL', 'InputLabel');
INSERT INTO ec_InputComponentType (InputComponentTypeID, InputComponentTypeDesc) VALUES ('TXT', 'InputTextBox');
INSERT INTO ec_InputComponentType (InputComponentTypeID, InputComponentTypeDesc) VALUES ('DATE', 'InputDatePicker');
INSERT INTO ec_InputComponentType (InputComponentTypeID, InputComponentTypeDesc) VALUES ('BTN', 'InputButton');

INSERT INTO ec_InputPanel (InputPanelID, InputPanelName, InputPanelGuid, GroupID, Status) VALUES ('IP-JV', 'c1InputPanel1', '', 'JV', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-JV', 1, 1, 'labelCompany', 'LBL', '', '@CoName', 'None', 'Y', 0, 0, 0, 0, 250, '', '', '', 'Company', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-JV', 2, 2, 'DateTo', 'DATE', 'As of', '', 'None', 'Y', 0, 0, 0, 0, 120, '', '', '', 'Report date', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-JV', 3, 3, 'buttonPreview', 'BTN', '', 'Preview', 'None', 'Y', 0, 0, 0, 0, 80, '', 'JV-XL', '', 'Preview the voucher report', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-JV', 4, 4, 'buttonDts', 'BTN', '', 'Add expense lines', 'None', 'Y', 0, 0, 0, 0, 120, 'JV-DTS1', '', '', 'Run the data transfer', 'A');
GO

-- DTS: copy the expense accounts into the journal lines of the current voucher
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('JV-DTS1', 'JV', 1, 'Add expense account lines', 'Adds one line per expense account to the current voucher.', '', 'Expense lines added.', 'JVDetail', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('JV-DTS1', 1, 'Q', '', 'JVDetail', 'N', 'gl_Account', 'SELECT AccountCode, Remarks = AccountTitle FROM gl_Account WHERE AccountType = ''E'' ORDER BY AccountCode', '', 'g2g', 'Added', 'AccountCode,Remarks', 'AccountCode,Remarks', '', 1, 'LineNum', 'A');
-- SQL over the grid's rows (through the text driver): a reversing line for each line of the current voucher
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('JV-DTS2', 'JV', 2, 'Add reversing lines', 'Adds a reversing line for each line of the current voucher.', '', 'Reversing lines added.', 'JVDetail', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('JV-DTS2', 1, 'G', '', 'JVDetail', 'N', 'JVDetail', 'SELECT AccountCode, Credit AS Debit, Debit AS Credit, ''Reversal'' AS Remarks FROM [JVDetail.csv]', '', 'g2g', 'Added', '', '', '', 1, 'LineNum', 'A');
GO

-- Reports: one catalog entry per report engine the code has
INSERT INTO ec_ReportObjectType (ObjectTypeID, ObjectTypeDesc) VALUES ('C', 'Cell');

INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-CR', 'CR', 'rpt', 'Journal voucher (Crystal)', '@AppPath\Reports\JournalVoucher.rpt', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-RS', 'RS', 'rdlc', 'Journal voucher (RDLC)', '@AppPath\Reports\JournalVoucher.rdlc', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-XL', 'XL', 'xlsx', 'Journal voucher (Excel)', '@AppPath\Reports\JournalVoucher.xlsx', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-XLPDF', 'XL', 'xlsx', 'Journal voucher (Excel to PDF)', '@AppPath\Reports\JournalVoucher.xlsx', 0, 1, 1, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-DOC', 'WORD', 'docx', 'Journal voucher (Word)', '@AppPath\Reports\JournalVoucher.docx', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-PDF', 'PDF', 'pdf', 'Journal voucher (PDF form)', '@AppPath\Reports\JournalVoucher.pdf', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-FR', 'FR', 'flxr', 'Journal voucher (FlexReport)', '@AppPath\Reports\JournalVoucher.flxr', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');
INSERT INTO ec_ReportFile (ReportID, ReportType, FileExtension, ReportDesc, ReportPath, IsEmbedded, UseLocalFile, ConvertOutputToPDF, NumberFormat, DateFormat, Status) VALUES ('RF-FP', 'FP', 'olapx', 'Journal lines (FlexPivot)', '', 0, 1, 0, '{0:#,##0.00}', '{0:yyyy-MM-dd}', 'A');

INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-CR', 'JV', 1, 'Voucher - Crystal Reports', 0, 1, 'RF-CR', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-RS', 'JV', 2, 'Voucher - RDLC', 0, 1, 'RF-RS', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, PrintingMarkTableName, PrintingMarkColumnName, PrintingMarkColumnValue, Status) VALUES ('JV-XL', 'JV', 3, 'Voucher - Excel template', 0, 1, 'RF-XL', 'JVHeader', 'Printed', '1', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-DOC', 'JV', 4, 'Voucher - Word template', 1, 1, 'RF-DOC', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-PDF', 'JV', 5, 'Voucher - PDF form', 0, 1, 'RF-PDF', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-FR', 'JV', 6, 'Voucher - FlexReport', 0, 1, 'RF-FR', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-FP', 'JV', 7, 'Journal lines - FlexPivot', 0, 1, 'RF-FP', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, Status) VALUES ('JV-XLPDF', 'JV', 8, 'Voucher - Excel template to PDF', 0, 1, 'RF-XLPDF', 'A');

INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-CR', 1, 'JV', 'RF-CR', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-RS', 1, 'JV', 'RF-RS', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-XL', 1, 'JV', 'RF-XL', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-DOC', 1, 'JV', 'RF-DOC', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-PDF', 1, 'JV', 'RF-PDF', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-FR', 1, 'JV', 'RF-FR', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-FP', 1, 'JV', 'RF-FP', 'Main', 'Journal Lines', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('JV-XLPDF', 1, 'JV', 'RF-XLPDF', 'Main', 'Journal Voucher', 0, 0, 0, '@CoName', 'A');

INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, Status) VALUES ('JV-CR', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, Status) VALUES ('JV-RS', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, ExcelTablePrimaryKey, Status) VALUES ('JV-XL', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, Status) VALUES ('JV-DOC', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, Status) VALUES ('JV-PDF', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, Status) VALUES ('JV-FR', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, PivotDataFields, PivotColumns, PivotRows, Status) VALUES ('JV-FP', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, Amount FROM vwgl_BookJE @WhereClause', '', 'Amount', 'JVNo', 'AccountTitle', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, ExcelTablePrimaryKey, Status) VALUES ('JV-XLPDF', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', '', 'A');

INSERT INTO ec_ReportDataDefinition (ReportCatalogID, SeqNo, WorksheetName, ObjectName, ObjectTypeID, TextExp, FieldMappingSelectText, Status) VALUES ('JV-XL', 1, 'Sheet1', 'A1', 'C', '@CoName', '', 'A');
INSERT INTO ec_ReportDataDefinition (ReportCatalogID, SeqNo, WorksheetName, ObjectName, ObjectTypeID, TextExp, FieldMappingSelectText, Status) VALUES ('JV-XLPDF', 1, 'Sheet1', 'A1', 'C', '@CoName', '', 'A');
GO

-- Help for the voucher screen, a command-line entry and a constraint authorizer
INSERT INTO ec_HelpSource (HelpSourceID, HelpSource, HelpTopicXml, DefaultHelpSource) VALUES ('HS-JV', '@AppPath\HelpFiles\JournalVoucher.html', '', 'L');
INSERT INTO ec_HelpSourceLink (DBLinkKey, HelpSourceID, HelpNavigatorEnum, HelpParameter, LocalHelpSourceID, LocalHelpNavigatorEnum, LocalHelpParameter, Status)
VALUES ('GJV', 'HS-JV', 'T', '', 'HS-JV', 'T', '', 'A');

INSERT INTO ec_CommandLineInterface (KeyName, FilePath, Zorder, Status) VALUES ('Open the help page', '@AppPath\HelpFiles\JournalVoucher.html', 1, 'A');
INSERT INTO ec_CommandLineInterface (KeyName, FilePath, Zorder, Status) VALUES ('BIR e-submission', 'eSubmission', 2, 'A');

-- Supervisor password 'super', stored as ecFunction.PasswordEncryption("super") gives it
INSERT INTO ec_ConstraintAuthorizer (AuthorizerID, Password, DBLinkKey) VALUES ('SUPERVISOR', 'A2E1', '');
GO

-- Dashboard charts (bound to the BookJE table of the DASH screen)
INSERT INTO ec_Chart (GroupID, ChartControlName, DatasourceName, ChartType, Caption, Header, Footer, AxisXTitle, AxisYTitle, Series, Legend, LegendPosition, Binding, BindingName, BindingX, Palette, Status)
VALUES ('DASH', 'flexChart1', 'BookJE', 'Column', 'Debits by account', 'Debits by account', '', 'Account', 'Amount', 'Amount', 'Accounts', 'Bottom', 'Amount', 'Debits', 'AccountCode', 'Standard', 'A');
INSERT INTO ec_Chart (GroupID, ChartControlName, DatasourceName, ChartType, Caption, Header, Footer, AxisXTitle, AxisYTitle, Series, Legend, LegendPosition, Binding, BindingName, BindingX, Palette, PieOffset, PieInnerRadius, Status)
VALUES ('DASH', 'flexPie1', 'BookJE', 'Pie', 'Share of debits', 'Share of debits', '', '', '', '', 'Accounts', 'Right', 'Amount', 'AccountTitle', '', 'Standard', 0, 0, 'A');
GO

-- Payslip: PhilHealth shares and tax due from the scalar functions as the amounts are typed
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('PAYSLIP-01', 1, 'this', '-1', 'PhilHealthEE', '@svfPAY_PhilHealthContributionEE({this.BasicPay.Value})', 'A');
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('PAYSLIP-01', 2, 'this', '-1', 'PhilHealthER', '@svfPAY_PhilHealthContributionER({this.BasicPay.Value})', 'A');
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('PAYSLIP-01', 3, 'this', '-1', 'TaxDue', '@svfPAY_TaxDue({this.TaxableIncome.Value})', 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('PAYSLIP-01', 1, 'BasicPay', 1, 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('PAYSLIP-01', 2, 'BasicPay', 2, 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('PAYSLIP-01', 3, 'TaxableIncome', 3, 'A');
GO

-- Import mapping (ImportFromFile's presets): 003_GarreNia/sql/demo-accounts.csv into the Account grid
INSERT INTO ec_ImportColumnMapping (SeqNo, ImportDesc, DestinationTable, Separator, HasColumnHeader, HasColumnFooter, WorksheetName, ExcelTableName, MappedColumnName, RowFilter, PrimaryKey, AddNotFoundRecord, ExactMatch, Status)
VALUES (1, 'Chart of accounts from CSV', 'Account', ',', 1, 0, '', '', 'AccountCode,AccountTitle,AccountType,AccountGroupID', '', 'AccountCode', 1, 1, 'A');
GO

-- Format lists
INSERT INTO ec_ColumnNumberFormatEnum (NumberFormatEnum, SeqNo, Status) VALUES ('Standard', 1, 'A');
INSERT INTO ec_ColumnNumberFormatEnum (NumberFormatEnum, SeqNo, Status) VALUES ('Currency', 2, 'A');
INSERT INTO ec_ColumnNumberFormatEnum (NumberFormatEnum, SeqNo, Status) VALUES ('Percent', 3, 'A');
INSERT INTO ec_formatenum (FormatEnum, FormatGroup, Status) VALUES ('Standard', 'Number', 'A');
INSERT INTO ec_formatenum (FormatEnum, FormatGroup, Status) VALUES ('Short Date', 'Date', 'A');
GO

-- Master files the code reads: transaction date and a (blank) picture
INSERT INTO mf_TransactionDate (SeqNo, TransactionDate, Status) VALUES (1, '2026-01-31', 'A');
INSERT INTO mf_Photo (PhotoID, Photo, PhotoDesc, PhotoPath)
VALUES ('PH-001', 0x89504E470D0A1A0A0000000D4948445200000001000000010802000000907753DE0000000C49444154789C63F8FFFF3F0005FE02FE0DEF46B80000000049454E44AE426082, 'Receipt scan (blank placeholder)', '');
GO

-- Business data

INSERT INTO gl_AccountGroup (AccountGroupID, AccountGroupDesc) VALUES ('CA', 'Current Assets');
INSERT INTO gl_AccountGroup (AccountGroupID, AccountGroupDesc) VALUES ('CL', 'Current Liabilities');
INSERT INTO gl_AccountGroup (AccountGroupID, AccountGroupDesc) VALUES ('EQ', 'Equity');
INSERT INTO gl_AccountGroup (AccountGroupID, AccountGroupDesc) VALUES ('RV', 'Revenue');
INSERT INTO gl_AccountGroup (AccountGroupID, AccountGroupDesc) VALUES ('EX', 'Expenses');
GO

INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('1000', 'Cash on Hand', 'A', 'CA', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('1100', 'Accounts Receivable', 'A', 'CA', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('2000', 'Accounts Payable', 'L', 'CL', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('3000', 'Capital', 'Q', 'EQ', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('4000', 'Sales', 'R', 'RV', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('5000', 'Salaries Expense', 'E', 'EX', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('5100', 'Rent Expense', 'E', 'EX', '5000', 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('5200', 'Office Supplies', 'E', 'EX', '5000', 'A', 'DEMO', '2026-01-01');
GO

INSERT INTO gl_JVHeader (JVNo, JVDate, Particulars, ReferenceUrl, PhotoID, Status, Createdby, DateCreated) VALUES ('JV000001', '2026-01-02', 'Initial capital contribution', '', 'PH-001', 'A', 'DEMO', '2026-01-02');
INSERT INTO gl_JVHeader (JVNo, JVDate, Particulars, ReferenceUrl, PhotoID, Status, Createdby, DateCreated) VALUES ('JV000002', '2026-01-15', 'Office rent for January', '', 'PH-001', 'A', 'DEMO', '2026-01-15');
INSERT INTO gl_JVHeader (JVNo, JVDate, Particulars, ReferenceUrl, PhotoID, Status, Createdby, DateCreated) VALUES ('JV000003', '2026-01-31', 'Salaries for January', '', NULL, 'A', 'DEMO', '2026-01-31');
INSERT INTO gl_JVHeader (JVNo, JVDate, Particulars, ReferenceUrl, PhotoID, Status, Createdby, DateCreated) VALUES ('JV000004', '2026-01-31', 'Office supplies', '', NULL, 'A', 'DEMO', '2026-01-31');
GO

INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000001', 1, '1000', 100000, 0, 'Cash received');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000001', 2, '3000', 0, 100000, 'Owner capital');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000002', 1, '5100', 15000, 0, 'January rent');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000002', 2, '1000', 0, 15000, 'Paid in cash');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000003', 1, '5000', 25000, 0, 'January salaries');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000003', 2, '1000', 0, 25000, 'Paid in cash');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000004', 1, '5200', 850, 0, 'Bond paper and ink');
INSERT INTO gl_JVDetail (JVNo, LineNum, AccountCode, Debit, Credit, Remarks) VALUES ('JV000004', 2, '1000', 0, 850, 'Paid in cash');
GO

INSERT INTO pay_SSSTable (CompensationFr, CompensationTo, ContributionER, ContributionEE, MPFER, MPFEE, EC) VALUES (0, 5249.99, 500, 250, 0, 0, 10);
INSERT INTO pay_SSSTable (CompensationFr, CompensationTo, ContributionER, ContributionEE, MPFER, MPFEE, EC) VALUES (5250, 19999.99, 1000, 500, 0, 0, 10);
INSERT INTO pay_SSSTable (CompensationFr, CompensationTo, ContributionER, ContributionEE, MPFER, MPFEE, EC) VALUES (20000, 34999.99, 2000, 1000, 500, 250, 30);
INSERT INTO pay_SSSTable (CompensationFr, CompensationTo, ContributionER, ContributionEE, MPFER, MPFEE, EC) VALUES (35000, 999999999, 2000, 1000, 1500, 750, 30);
INSERT INTO pay_PhicTable (CompensationFr, CompensationTo, ContributionER, ContributionEE) VALUES (0, 9999.99, 250, 250);
INSERT INTO pay_PhicTable (CompensationFr, CompensationTo, ContributionER, ContributionEE) VALUES (10000, 99999.99, 1250, 1250);
INSERT INTO pay_PhicTable (CompensationFr, CompensationTo, ContributionER, ContributionEE) VALUES (100000, 999999999, 2500, 2500);
INSERT INTO pay_PagibigTable (CompensationFr, CompensationTo, ContributionER, ContributionEE) VALUES (0, 1500, 30, 15);
INSERT INTO pay_PagibigTable (CompensationFr, CompensationTo, ContributionER, ContributionEE) VALUES (1500.01, 999999999, 200, 200);
INSERT INTO pay_GSISTable (SeqNo, EmployeeShare, EmployerShare, ECIP, MaxECIP, Status) VALUES (1, 0.09, 0.12, 0.01, 100, 'A');
GO

INSERT INTO pay_Payslip (EmpID, PayPeriod, EmpName, BasicPay, PhilHealthEE, PhilHealthER, TaxableIncome, TaxDue) VALUES ('EMP001', '2026-01', 'Juan Dela Cruz', 30000, 750, 750, 360000, 16500);
INSERT INTO pay_Payslip (EmpID, PayPeriod, EmpName, BasicPay, PhilHealthEE, PhilHealthER, TaxableIncome, TaxDue) VALUES ('EMP002', '2026-01', 'Maria Santos', 8000, 250, 250, 96000, 0);
GO

INSERT INTO bir_TaxableYear (TaxableYear, FilingReferenceNo, Status) VALUES (2025, '', 'A');
INSERT INTO bir_Alphalist (TaxableYear, SeqNo, TIN, EmpName, GrossCompensation, TaxWithheld) VALUES (2025, 1, '111222333000', 'Juan Dela Cruz', 390000, 21000);
INSERT INTO bir_Alphalist (TaxableYear, SeqNo, TIN, EmpName, GrossCompensation, TaxWithheld) VALUES (2025, 2, '444555666000', 'Maria Santos', 104000, 0);
GO

INSERT INTO mf_SavedQuery (QueryID, QueryDesc, SelectCommand, NonQuery) VALUES ('Q1', 'Trial balance', 'SELECT AccountCode, AccountTitle, Debit = SUM(debit), Credit = SUM(credit) FROM vwgl_BookJE GROUP BY AccountCode, AccountTitle ORDER BY AccountCode', 0);
INSERT INTO mf_SavedQuery (QueryID, QueryDesc, SelectCommand, NonQuery) VALUES ('Q2', 'Close the transaction date', 'UPDATE mf_TransactionDate SET TransactionDate = GETDATE() WHERE SeqNo = 1', 1);
GO

-- Central menu: the screen MDIParent1 opens at start (its ViewerTemplate names it). Its grid lists the
-- menu rows of the user (the central-menu query); a double-click on a row's DBLinkKey opens that screen.
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('CMENU', 'Central Menu', 'SYS', 'Menu', 'ViewerTemplateCentralMenu', 'this', 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'CMENU', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('CMENU-01', 'CMENU', 1, 'Menu', 'vwEC_DBLink', 'Central Menu', 'appconnstr',
        'SELECT Menu, System, DBLinkKey, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, GroupID, TableGUID, _ReadOnly, UserID=''@UserID'' FROM vwEC_DBLink INNER JOIN (SELECT GroupID2=GroupID, _ReadOnly FROM ec_TableGroupToMf_UserLink WHERE UserID=''@UserID'') AS B ON GroupID2=GroupID INNER JOIN (SELECT SystemID6=SystemID FROM mf_CompanyToEC_SystemLink WHERE CoID=''@CoID'') AS s ON SystemID6=SystemID WHERE Status NOT IN (''C'',''I'') AND @WhereClause ORDER BY System, Menu',
        '', 'DBLinkKey', 'N', 0, 0, 0, 1, 1, 1, 0, 1, 1, 0, 'N', 'A');
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('CMENU-01', 'DBLinkKey', 'DBLinkKey', 0, 'D', '', 0, '', 'A');
GO

-- Query analyzer: a trigger its Triggers grid lists and switches off and on
CREATE TRIGGER trgJVDetailModified ON gl_JVDetail AFTER UPDATE AS SET NOCOUNT ON
GO

-- Rows are picked by their record selectors (row deletion wants a selected row); saved accounts and
-- journal lines may be deleted.
UPDATE ec_TableCollection SET ShowRecordSelector = 1 WHERE GroupID IN ('COA', 'JV');
UPDATE ec_TableCollection SET AllowOldRowDelete = 1 WHERE TableGUID IN ('COA-01', 'JV-02');
GO

-- Web downloads (ViewerTemplateHttpService): the files to fetch come from the screen's SELECT. To try it,
-- serve this folder on the local machine: python3 -m http.server 8000 --bind 127.0.0.1
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('HTTP', 'Web Downloads', 'SYS', 'WebFile', 'ViewerTemplateHttpService', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'HTTP', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('HTTP-01', 'HTTP', 1, 'WebFile', '', 'Files to download', 'main',
        'SELECT Download = CAST(1 AS bit), SourceFile = ''http://127.0.0.1:8000/demo-accounts.csv'', DestinationFile = ''@AppPath\Downloads\demo-accounts.csv'', Remarks = CAST('''' AS nvarchar(200)) @WhereClause',
        '', '', 'N', 1, 1, 1, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
GO

-- eBIRForms reader: one row per taxpayer profile file in <folder>\profile. Opening the screen asks for the folder
-- (data connection eBIRForms1); give the full path of this folder's eBIRForms subfolder.
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('EBIR', 'eBIRForms Profiles', 'BIR', 'Profile', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'EBIR', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('EBIR-01', 'EBIR', 1, 'Profile', 'profile', 'Taxpayer profiles', 'eBIRForms1', '*.xml', '', '', 'N', 0, 0, 0, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
GO

-- Checks while typing (job 7). Chart of accounts: an inactive account can't be edited (table constraint, switched off by
-- Actions > ConstraintOveride, SUPERVISOR / super), an expense account wants group EX (row error provider on the Group
-- cell). Journal lines: a line takes a debit or a credit (column constraints), no negative debit (column error provider).
-- The template preview below has the row filter.
INSERT INTO ec_TableConstraint (TableGUID, SeqNo, ConstraintExpression, Status)
VALUES ('COA-01', 1, 'if(''{this.Status.Value}'' = ''I'', ''Account {this.AccountCode.Value} is inactive: a supervisor may overrule (Actions, ConstraintOveride).'', '''')', 'A');
INSERT INTO ec_TableErrorProvider (TableGUID, SeqNo, DatasetTableName, ColumnName, ErrorExp, Status)
VALUES ('COA-01', 1, 'this', 'AccountGroupID', 'if(''{this.AccountType.Value}'' = ''E'' and ''{this.AccountGroupID.Value}'' <> ''EX'', ''An expense account belongs to group EX (Expenses).'', '''')', 'A');
INSERT INTO ec_ColumnConstraint (TableGUID, SeqNo, ColumnName, ConstraintExpression, Status)
VALUES ('JV-02', 1, 'Credit', 'if({this.Debit.Value} <> 0, ''This line has a debit: enter the credit on a line of its own.'', '''')', 'A');
INSERT INTO ec_ColumnConstraint (TableGUID, SeqNo, ColumnName, ConstraintExpression, Status)
VALUES ('JV-02', 2, 'Debit', 'if({this.Credit.Value} <> 0, ''This line has a credit: enter the debit on a line of its own.'', '''')', 'A');
INSERT INTO ec_ColumnErrorProvider (TableGUID, SeqNo, ColumnName, ColumnErrorExpression, Status)
VALUES ('JV-02', 1, 'Debit', 'if({this.Debit.Value} < 0, ''Amounts are entered as positive numbers.'', '''')', 'A');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('1900', 'Petty Cash (closed)', 'A', 'CA', NULL, 'I', 'DEMO', '2026-01-01');
GO

-- Template screens reached only through a menu row: the older setup screen (password and query box), the template
-- preview (View Template builds the chosen template's controls), the employee 201 file, the user preferences
-- (ViewerTemplateC1P1G2: an input panel and two grids) and the dashboard form (its chart over vwgl_BookJE).
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('SETUP1', 'Screen Setup (classic)', 'SYS', 'TableGroup', 'ViewerTemplateSetup', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('TPLVIEW', 'Template Preview', 'SYS', 'Template', 'ViewerTemplate', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('EMP201', 'Employee 201 File', 'PAY', 'Employee', 'ViewerTemplate201File', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('PREFS', 'User Preferences', 'SYS', 'User', 'ViewerTemplateC1P1G2', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('DASHV', 'Dashboard Viewer', 'GL', 'BookJE', 'DashboardViewer', 'this', NULL, NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'SETUP1', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'TPLVIEW', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'EMP201', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'PREFS', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'DASHV', 0);

INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SETO-01', 'SETUP1', 1, 'TableGroup', 'ec_TableGroup', 'Groups', 'appconnstr', 'SELECT * FROM ec_TableGroup @WhereClause', 'SELECT * FROM ec_TableGroup', 'GroupID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SETO-02', 'SETUP1', 2, 'TableCollection', 'ec_TableCollection', 'Grid Tables', 'appconnstr', 'SELECT * FROM ec_TableCollection @WhereClause', 'SELECT * FROM ec_TableCollection', 'TableGUID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('SETO-03', 'SETUP1', 3, 'TableRelation', 'ec_TableRelation', 'Relations', 'appconnstr', 'SELECT * FROM ec_TableRelation @WhereClause', 'SELECT * FROM ec_TableRelation', 'OrdinalNo', 'GroupID', 'N', 1, 1, 'N', 'A');

INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('TPL-01', 'TPLVIEW', 1, 'Template', '', 'Templates', 'appconnstr', 'SELECT ViewerTemplateID, Controls = COUNT(*) FROM ec_ViewerTemplateControl @WhereClause GROUP BY ViewerTemplateID', '', '', 'N', 0, 0, 0, 1, 1, 'N', 'A');
-- grid 2 binds a view of TemplateControl (a "_view" table: its own select loads nothing), which the row filter keeps to
-- the template of grid 1 when grid 1 is left; TemplateControl itself has no grid
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('TPL-02', 'TPLVIEW', 2, '_viewTemplateControl', 'ec_ViewerTemplateControl', 'Template Controls', 'appconnstr', 'SELECT * FROM ec_ViewerTemplateControl WHERE 1 = 0', '', 'OrdinalNo', 'ViewerTemplateID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('TPL-03', 'TPLVIEW', 3, 'TemplateControl', 'ec_ViewerTemplateControl', 'Template Controls', 'appconnstr', 'SELECT * FROM ec_ViewerTemplateControl @WhereClause ORDER BY ViewerTemplateID, OrdinalNo', 'SELECT * FROM ec_ViewerTemplateControl', 'OrdinalNo', 'ViewerTemplateID', 'N', 1, 1, 'N', 'A');
INSERT INTO ec_TableRowFilter (TableGUID, SeqNo, TargetTable, RowFilterExpression, Status)
VALUES ('TPL-01', 1, '_viewTemplateControl', 'ViewerTemplateID = ''{this.ViewerTemplateID.Value}''', 'A');

-- Employee 201 file: the employees (top grid), their promotions and awards (tabs Promotions and Awards)
CREATE TABLE hr_Employee (
    EmpID nvarchar(20) NOT NULL PRIMARY KEY,
    EmpName nvarchar(100) NULL,
    Position nvarchar(50) NULL,
    DateHired datetime NULL,
    Status nvarchar(1) NULL DEFAULT 'A'
);
GO
CREATE TABLE hr_Promotion (
    EmpID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    EffectiveDate datetime NULL,
    Position nvarchar(50) NULL,
    Remarks nvarchar(200) NULL,
    PRIMARY KEY (EmpID, SeqNo)
);
GO
CREATE TABLE hr_Award (
    EmpID nvarchar(20) NOT NULL,
    SeqNo int NOT NULL,
    AwardDate datetime NULL,
    Award nvarchar(100) NULL,
    PRIMARY KEY (EmpID, SeqNo)
);
GO
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('EMP-01', 'EMP201', 1, 'Employee', 'hr_Employee', 'Employees', 'main', 'SELECT EmpID, EmpName, Position, DateHired, Status FROM hr_Employee @WhereClause ORDER BY EmpID', 'SELECT * FROM hr_Employee', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, DataMemberBindingName, AutoIncrementColumnName, Status)
VALUES ('EMP-02', 'EMP201', 2, 'Promotion', 'hr_Promotion', 'Promotions', 'main', 'SELECT EmpID, SeqNo, EffectiveDate, Position, Remarks FROM hr_Promotion @WhereClause ORDER BY EmpID, SeqNo', 'SELECT * FROM hr_Promotion', 'SeqNo', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'Employee.Employee_Promotion', 'SeqNo', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, DataMemberBindingName, AutoIncrementColumnName, Status)
VALUES ('EMP-03', 'EMP201', 3, 'Award', 'hr_Award', 'Awards', 'main', 'SELECT EmpID, SeqNo, AwardDate, Award FROM hr_Award @WhereClause ORDER BY EmpID, SeqNo', 'SELECT * FROM hr_Award', 'SeqNo', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'Employee.Employee_Award', 'SeqNo', 'A');
INSERT INTO ec_TableRelation (GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, ChildTagName, ChildDataColumnName, CreateConstraints, Status)
VALUES ('EMP201', 1, 'Employee.Employee_Promotion', 'Employee_Promotion', 'Employee', 'EmpID', 'Promotion', 'EmpID', 0, 'A');
INSERT INTO ec_TableRelation (GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, ChildTagName, ChildDataColumnName, CreateConstraints, Status)
VALUES ('EMP201', 2, 'Employee.Employee_Award', 'Employee_Award', 'Employee', 'EmpID', 'Award', 'EmpID', 0, 'A');
INSERT INTO hr_Employee (EmpID, EmpName, Position, DateHired, Status) VALUES ('EMP001', 'Juan Dela Cruz', 'Accountant', '2020-03-02', 'A');
INSERT INTO hr_Employee (EmpID, EmpName, Position, DateHired, Status) VALUES ('EMP002', 'Maria Santos', 'Clerk', '2023-07-17', 'A');
INSERT INTO hr_Promotion (EmpID, SeqNo, EffectiveDate, Position, Remarks) VALUES ('EMP001', 1, '2023-01-01', 'Accountant', 'From junior accountant');
INSERT INTO hr_Award (EmpID, SeqNo, AwardDate, Award) VALUES ('EMP001', 1, '2024-12-15', 'Employee of the year');
INSERT INTO hr_Award (EmpID, SeqNo, AwardDate, Award) VALUES ('EMP002', 1, '2025-06-30', 'Perfect attendance');
GO

-- User preferences: the user and their favourite menu rows, and an input panel whose buttons make a Guid, save the long
-- Guid and save every item named as a property setting (the user guide and Excel report screens among them)
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('PREFS-01', 'PREFS', 1, 'User', 'mf_User', 'User', 'appconnstr', 'SELECT UserID, LoginID, UserName, CoID FROM mf_User WHERE UserID = ''@UserID'' AND @WhereClause', '', 'UserID', 'N', 0, 0, 0, 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowSorting, AllowFiltering, DataView, DataMemberBindingName, Status)
VALUES ('PREFS-02', 'PREFS', 2, 'Favourite', 'ec_FavMenu', 'Favourite Menus', 'appconnstr', 'SELECT UserID, DBLinkKey FROM ec_FavMenu WHERE UserID = ''@UserID'' AND @WhereClause', 'SELECT * FROM ec_FavMenu', 'DBLinkKey', 'UserID', 'N', 1, 1, 'N', 'User.User_Favourite', 'A');
INSERT INTO ec_TableRelation (GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, ChildTagName, ChildDataColumnName, CreateConstraints, Status)
VALUES ('PREFS', 1, 'User.User_Favourite', 'User_Favourite', 'User', 'UserID', 'Favourite', 'UserID', 0, 'A');
INSERT INTO ec_InputPanel (InputPanelID, InputPanelName, InputPanelGuid, GroupID, Status) VALUES ('IP-PREFS', 'c1InputPanel1', '', 'PREFS', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 1, 1, 'Guid', 'TXT', 'Guid', '{PropertySettings.Guid}', 'None', 'Y', 0, 0, 0, 0, 120, '', '', '', 'A numeric Guid', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 2, 2, 'getguid', 'BTN', '', 'New Guid', 'Row', 'Y', 0, 0, 0, 0, 90, '', '', '', 'Make a new Guid', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 3, 3, 'LongGuid', 'TXT', 'Long Guid', '{PropertySettings.LongGuid}', 'None', 'Y', 0, 0, 0, 0, 260, '', '', '', 'The long Guid to save', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 4, 4, 'savelongguid', 'BTN', '', 'Save long Guid', 'Row', 'Y', 0, 0, 0, 0, 110, '', '', '', 'Save the long Guid (an empty box clears it)', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 5, 5, 'HelpMenu', 'TXT', 'User guide link', '{PropertySettings.HelpMenu}', 'None', 'Y', 0, 0, 0, 0, 120, '', '', '', 'DB link opened by Actions > UserGuide', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 6, 6, 'ExcelReportAdapter', 'TXT', 'Excel reports screen', '{PropertySettings.ExcelReportAdapter}', 'None', 'Y', 0, 0, 0, 0, 120, '', '', '', 'Group opened by Actions > ExcelReportAdapter', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PREFS', 7, 7, 'savepropertysettings', 'BTN', '', 'Save settings', 'None', 'Y', 0, 0, 0, 0, 100, '', '', '', 'Save the items named as property settings', 'A');

-- Dashboard form: the flex grid shows the screen's table, the same rows the form charts
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('DASHV-01', 'DASHV', 1, 'BookJE', '', 'Account Amounts', 'main', 'SELECT TOP 5 AccountCode, AccountTitle, Amount, debit, credit = debit - 200 FROM vwgl_BookJE WHERE Amount > 500 AND Amount < 1000', '', '', 'N', 0, 0, 0, 1, 1, 'N', 'A');
GO

-- Pagination (job 5): Refresh on this screen shows the pagination dialog; its period (input panel IP-PAGE, items DateFr
-- and DateTo: @DateFr, @DateTo) and page (FetchN rows after OffsetN in the order OrderBy, which is blank or a whole
-- ORDER BY clause: @Pagination) filter the journal lines
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, PaginationSchema, PaginationInputPanelGuid, PaginationInstruction, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('JVPAGE', 'Journal Lines by Period', 'GL', 'BookJE', NULL, NULL, 'VT1G', NULL, 'FetchN,OffsetN,OrderBy', 'IP-PAGE', 'Period of the lines; a page: rows to show, rows to skip, order (blank, or e.g. ORDER BY AccountCode).', NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'JVPAGE', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('JVPAGE-01', 'JVPAGE', 1, 'BookJE', '', 'Journal Lines', 'main', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE WHERE JVDate >= ''@DateFr'' AND JVDate <= ''@DateTo'' AND @WhereClause ORDER BY JVNo, AccountCode @Pagination', '', '', 'N', 0, 0, 0, 1, 1, 'N', 'A');
INSERT INTO ec_InputPanel (InputPanelID, InputPanelName, InputPanelGuid, GroupID, Status) VALUES ('IP-PAGE', 'c1InputPanel1', '', NULL, 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PAGE', 1, 1, 'DateFr', 'DATE', 'From', '2026-01-01', 'None', 'Y', 0, 0, 0, 0, 110, '', '', '', 'First voucher date', 'A');
INSERT INTO ec_InputComponent (InputPanelID, SeqNo, OrdinalNo, InputComponentName, InputComponentTypeID, Label, Text, BreakType, Enabled, Required, Maximum, Minimum, Height, Width, DtsCatalogID, ReportCatalogID, ClearControlName, ToolTipText, Status)
VALUES ('IP-PAGE', 2, 2, 'DateTo', 'DATE', 'To', '2026-01-31', 'None', 'Y', 0, 0, 0, 0, 110, '', '', '', 'Last voucher date', 'A');
GO

-- Help: the chart of accounts' help page, and the user guide screen (setting HelpMenu, Actions > UserGuide): one row per
-- help source; moving to a row opens that help. Excel reports (setting ExcelReportAdapter, Actions > ExcelReportAdapter):
-- the journal lines with the voucher's Excel template in the Preview list.
UPDATE ec_TableGroup SET HelpFile = '@AppPath\HelpFiles\ChartOfAccounts.html' WHERE GroupID = 'COA';
INSERT INTO ec_HelpSource (HelpSourceID, HelpSource, HelpTopicXml, DefaultHelpSource) VALUES ('HS-COA', '@AppPath\HelpFiles\ChartOfAccounts.html', '', '');
INSERT INTO ec_HelpSource (HelpSourceID, HelpSource, HelpTopicXml, DefaultHelpSource) VALUES ('HS-GUIDE', '@AppPath\HelpFiles\UserGuide.html', '', 'G');
INSERT INTO ec_HelpSourceLink (DBLinkKey, HelpSourceID, HelpNavigatorEnum, HelpParameter, LocalHelpSourceID, LocalHelpNavigatorEnum, LocalHelpParameter, Status)
VALUES ('GCOA', 'HS-COA', 'T', '', 'HS-COA', 'T', '', 'A');
INSERT INTO ec_HelpSourceLink (DBLinkKey, HelpSourceID, HelpNavigatorEnum, HelpParameter, LocalHelpSourceID, LocalHelpNavigatorEnum, LocalHelpParameter, Status)
VALUES ('GGUIDE', 'HS-GUIDE', 'T', '', 'HS-GUIDE', 'T', '', 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('GUIDE', 'User Guide', 'SYS', 'HelpTopic', NULL, NULL, 'VT1G', '@AppPath\HelpFiles\UserGuide.html', NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('XLRPT', 'Excel Reports', 'GL', 'JVLines', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'GUIDE', 0);
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'XLRPT', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('GUIDE-01', 'GUIDE', 1, 'HelpTopic', '', 'Help Topics', 'appconnstr', 'SELECT HelpSourceID, HelpSource, HelpNavigatorEnum = ''T'', HelpParameter = '''' FROM ec_HelpSource @WhereClause ORDER BY HelpSourceID', '', 'HelpSourceID', 'N', 0, 0, 0, 1, 1, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, DataView, Status)
VALUES ('XLRPT-01', 'XLRPT', 1, 'JVLines', '', 'Journal Lines', 'main', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', '', 'N', 0, 0, 0, 1, 1, 'N', 'A');
INSERT INTO ec_ReportCatalog (ReportCatalogID, GroupID, SeqNo, ReportCatalogDesc, ShowGlobalSetting, AllowPrintingBeforeSaving, ReportID, PrintingMarkTableName, PrintingMarkColumnName, PrintingMarkColumnValue, Status) VALUES ('XLRPT-XL', 'XLRPT', 1, 'Journal lines - Excel template', 0, 1, 'RF-XL', '', '', '', 'A');
INSERT INTO ec_ReportDocument (ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, Status) VALUES ('XLRPT-XL', 1, 'XLRPT', 'RF-XL', 'Main', 'Journal Lines', 0, 0, 0, '@CoName', 'A');
INSERT INTO ec_ReportDataSource (ReportCatalogID, SeqNo, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, ExcelTablePrimaryKey, Status) VALUES ('XLRPT-XL', 1, 'Q', 'vwgl_BookJE', 'Main', 'JVLines', 'SELECT JVNo, JVDate, AccountCode, AccountTitle, debit, credit FROM vwgl_BookJE @WhereClause ORDER BY JVNo', '', '', 'A');
INSERT INTO ec_ReportDataDefinition (ReportCatalogID, SeqNo, WorksheetName, ObjectName, ObjectTypeID, TextExp, FieldMappingSelectText, Status) VALUES ('XLRPT-XL', 1, 'Sheet1', 'A1', 'C', '@CoName', '', 'A');
GO

-- Attendance (job 37): typing a punch runs @ComputePayrollManHourDetail (Payroll.ComputeManHour) on the row, which
-- fills RT/OT/ND/OTND, lates, undertime and the day's summary columns. Its hidden tables: the time-shift tables
-- (empty: every row is computed by code) and the rounding table (OT, OTND, ND fractions to the half hour).
-- Times are time columns (lates are reckoned only from time-typed columns); a day without punches has NULL times.
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('TIME', 'Time Records', 'PAY', 'TimeRecord', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'TIME', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('TIME-01', 'TIME', 1, 'TimeRecord', 'pay_TimeRecord', 'Time Records', 'main', 'SELECT * FROM pay_TimeRecord @WhereClause ORDER BY EmpID, WorkDate', 'SELECT * FROM pay_TimeRecord', 'WorkDate', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableGroupDataset (GroupID, DatasetTableName, SelectText, Visible, AllowUpdate, ShowFilterBar, Status)
VALUES ('TIME', 'HoursWorkedComputation', 'SELECT TimeShiftID = CAST('''' AS nvarchar(20)), TimeOutFr = 0.0, TimeOutTo = 0.0, UndertimeAM = 0.0, UndertimePM = 0.0, UndertimePM_NB = 0.0, Absences = 0.0, ExcessToUndertimeAM = CAST(0 AS bit), ExcessToUndertimePM = CAST(0 AS bit), ExcessToUndertimePM_NB = CAST(0 AS bit) WHERE 1 = 0', 0, 0, 0, 'A');
INSERT INTO ec_TableGroupDataset (GroupID, DatasetTableName, SelectText, Visible, AllowUpdate, ShowFilterBar, Status)
VALUES ('TIME', 'LateComputation', 'SELECT TimeShiftID = CAST('''' AS nvarchar(20)), TimeInFr = 0.0, TimeInTo = 0.0, LateAM = 0.0, LateAMND = 0.0, LatePM = 0.0, LatePMND = 0.0, L_LatePM = 0.0, Absences = 0.0, ExcessToLate = CAST(0 AS bit) WHERE 1 = 0', 0, 0, 0, 'A');
INSERT INTO ec_TableGroupDataset (GroupID, DatasetTableName, SelectText, Visible, AllowUpdate, ShowFilterBar, Status)
VALUES ('TIME', 'CustomRoundingOff', 'SELECT RoundOffKey = ''OT'', GreaterThanEqualTo = 0.0, LessThanEqualTo = 0.49, RoundOffValue = 0.0 UNION ALL SELECT ''OT'', 0.5, 0.99, 0.5 UNION ALL SELECT ''OTND'', 0.0, 0.49, 0.0 UNION ALL SELECT ''OTND'', 0.5, 0.99, 0.5 UNION ALL SELECT ''ND'', 0.0, 0.49, 0.0 UNION ALL SELECT ''ND'', 0.5, 0.99, 0.5', 0, 0, 0, 'A');
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('TIME-01', 1, 'this', '-1', '@ComputePayrollManHourDetail', 'this', 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status)
VALUES ('TIME-01', 1, 'TimeIn,TimeOutAM,TimeInPM,TimeOutPM,TimeInOT,TimeOut', 1, 'A');
INSERT INTO pay_TimeRecord (EmpID, WorkDate, TimeShiftID, Computation, PayClassID, IsHoliday, IsRestDay, IsSpecialDay, SchTimeIn, SchTimeOutAM, SchTimeInPM, SchTimeOutPM, SchRT, TimeIn, TimeOut, AutoOT, ApprovedOT, GracePeriod)
VALUES ('EMP001', '2026-01-05', 'DAY', 'C', 'M', 0, 0, 0, '08:00', '12:00', '13:00', '17:00', 8, '08:00', '17:00', 1, 0, 5);
INSERT INTO pay_TimeRecord (EmpID, WorkDate, TimeShiftID, Computation, PayClassID, IsHoliday, IsRestDay, IsSpecialDay, SchTimeIn, SchTimeOutAM, SchTimeInPM, SchTimeOutPM, SchRT, TimeIn, TimeOut, AutoOT, ApprovedOT, GracePeriod)
VALUES ('EMP001', '2026-01-06', 'DAY', 'C', 'M', 0, 0, 0, '08:00', '12:00', '13:00', '17:00', 8, NULL, NULL, 1, 0, 5);
INSERT INTO pay_TimeRecord (EmpID, WorkDate, TimeShiftID, Computation, PayClassID, IsHoliday, IsRestDay, IsSpecialDay, SchTimeIn, SchTimeOutAM, SchTimeInPM, SchTimeOutPM, SchRT, TimeIn, TimeOut, AutoOT, ApprovedOT, GracePeriod)
VALUES ('EMP002', '2026-01-05', 'DAY', 'C', 'D', 0, 0, 0, '08:00', '12:00', '13:00', '17:00', 8, '08:00', '17:00', 0, 0, 5);
INSERT INTO pay_TimeRecord (EmpID, WorkDate, TimeShiftID, Computation, PayClassID, IsHoliday, IsRestDay, IsSpecialDay, SchTimeIn, SchTimeOutAM, SchTimeInPM, SchTimeOutPM, SchRT, TimeIn, TimeOut, AutoOT, ApprovedOT, GracePeriod)
VALUES ('EMP002', '2026-01-06', 'DAY', 'C', 'D', 0, 0, 0, '08:00', '12:00', '13:00', '17:00', 8, NULL, NULL, 0, 0, 5);
GO

-- Transfers, journal entries, attachments, hyperlinks, loans and e-submission

-- Data transfers of the other kinds: on the voucher a non-query (N, on the saved voucher) and a scalar into a
-- column (M); on the chart of accounts rows written to a file (E, and X which also asks for the encoding)
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('JV-DTS3', 'JV', 3, 'Copy the particulars to the line remarks', 'Writes the saved particulars of the current voucher into the remarks of its saved lines.', '', '', '', 'I', 0, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('JV-DTS3', 1, 'N', '', '', 'N', 'gl_JVDetail', 'UPDATE gl_JVDetail SET Remarks = (SELECT Particulars FROM gl_JVHeader WHERE gl_JVHeader.JVNo = gl_JVDetail.JVNo) WHERE JVNo = ''{JVHeader.JVNo.Value}''', '', '', '', '', '', '', 0, '', 'A');
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('JV-DTS4', 'JV', 4, 'Date the voucher with the transaction date', '', '', '', '', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('JV-DTS4', 1, 'M', '', 'JVHeader', 'N', 'mf_TransactionDate', 'SELECT TransactionDate FROM mf_TransactionDate WHERE SeqNo = 1', '', '', '', 'JVDate', '', '', 0, '', 'A');
-- a file import (C): the voucher's lines from a CSV file, 003_GarreNia/sql/demo-jvlines.csv
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('JV-DTS5', 'JV', 5, 'Import lines from a CSV file', 'Adds the lines of a CSV file (AccountCode, Remarks, Debit) to the current voucher.', '', '', 'JVDetail', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('JV-DTS5', 1, 'C', '', 'JVDetail', 'N', '', '', '', 'g2g', 'Added', 'AccountCode,Remarks,Debit', 'AccountCode,Remarks,Debit', '', 1, 'LineNum', 'A');
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('COA-DTS1', 'COA', 1, 'Export the chart of accounts', '', '', '', '', 'E', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('COA-DTS1', 1, 'Q', '', 'Accounts', 'N', 'gl_Account', 'SELECT AccountCode, AccountTitle, AccountType, AccountGroupID FROM gl_Account ORDER BY AccountCode', '', '', '', '', '', '', 0, '', 'A');
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('COA-DTS2', 'COA', 2, 'Export the accounts with their groups (choose the encoding)', '', '', '', '', 'X', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('COA-DTS2', 1, 'Q', '', 'AccountGroups', 'N', 'gl_Account', 'SELECT a.AccountCode, a.AccountTitle, g.AccountGroupDesc FROM gl_Account a LEFT JOIN gl_AccountGroup g ON g.AccountGroupID = a.AccountGroupID ORDER BY a.AccountCode', '', '', '', 'GroupName', 'AccountGroupDesc', '', 0, '', 'A');
GO

-- Sales invoices (a subsidiary ledger) and the journal entry the DTS types J (simple) and K (compound) build from them
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('1200', 'Creditable Withholding Tax', 'A', 'CA', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('2100', 'Output VAT', 'L', 'CL', NULL, 'A', 'DEMO', '2026-01-01');
INSERT INTO gl_Account (AccountCode, AccountTitle, AccountType, AccountGroupID, ParentCode, Status, Createdby, DateCreated) VALUES ('4100', 'Sales Discounts', 'R', 'RV', '4000', 'A', 'DEMO', '2026-01-01');
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('SINV', 'Sales Invoices', 'GL', 'SalesInvoice', NULL, NULL, 'VTSINV', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'SINV', 0);
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTSINV', 1, 'main', '', 'c1TrueDBGrid2', 'GRID', 'F', 0, 0, 'N', 'A');
INSERT INTO ec_ViewerTemplateControl (ViewerTemplateID, OrdinalNo, ContainerName, ContainerPanelID, ControlName, ControlTypeID, DockStyle, Height, Width, TabAlignment, Status)
VALUES ('VTSINV', 2, 'main', '', 'c1TrueDBGrid1', 'GRID', 'T', 200, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('SINV-01', 'SINV', 1, 'SalesInvoice', 'ar_SalesInvoice', 'Sales Invoices', 'main', 'SELECT * FROM ar_SalesInvoice @WhereClause ORDER BY InvoiceNo', 'SELECT * FROM ar_SalesInvoice', 'InvoiceNo', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, AutoIncrementColumnName, Status)
VALUES ('SINV-02', 'SINV', 2, 'SalesJournal', 'gl_SalesJournal', 'Sales Journal Entry', 'main', 'SELECT LineNum, AccountCode, AccountTitle, Debit, Credit, DocGuidLink FROM gl_SalesJournal @WhereClause ORDER BY LineNum', 'SELECT * FROM gl_SalesJournal', 'LineNum', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 1, 'N', 'LineNum', 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, NumberFormatEnum, ColumnFormatEnum, Width, Status) VALUES ('SINV-02', 'Debit', 'Debit', 'Standard', 'AutoSumToColumnFooter', 100, 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, ColumnCaption, NumberFormatEnum, ColumnFormatEnum, Width, Status) VALUES ('SINV-02', 'Credit', 'Credit', 'Standard', 'AutoSumToColumnFooter', 100, 'A');
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('SINV-DTS1', 'SINV', 1, 'Journal entry of the invoices (simple)', '', '', '', 'SalesJournal', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('SINV-DTS1', 1, 'J', '', 'SalesJournal', 'N', 'SalesInvoice', '', '', '', '', '', '', '', 0, 'LineNum', 'A');
INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status)
VALUES ('SINV-DTS2', 'SINV', 2, 'Journal entry of the invoices (compound)', '', '', '', 'SalesJournal', 'I', 1, 'A');
INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, DataSourceType, FileNameExp, TargetTable, EmptyTargetTable, SourceTable, SelectTextExp, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status)
VALUES ('SINV-DTS2', 1, 'K', '', 'SalesJournal', 'N', 'SalesInvoice', '', '', '', '', '', '', '', 0, 'LineNum', 'A');
INSERT INTO ar_SalesInvoice (InvoiceNo, InvoiceDate, CustomerName, Amount, DrAccountCode, DrAccountTitle, CrAccountCode, CrAccountTitle, Discount, VATAmount, VatAccountCode, VatAccountTitle, VatAccountColID, WTaxAmount, WTaxAccountCode, WTaxAccountTitle, WTaxAccountColID)
VALUES ('SI-0001', '2026-01-20', 'Metro Office Rentals', 11200, '1100', 'Accounts Receivable', '4000', 'Sales', 0, 1200, '2100', 'Output VAT', 'B', 200, '1200', 'Creditable Withholding Tax', 'A');
INSERT INTO ar_SalesInvoice (InvoiceNo, InvoiceDate, CustomerName, Amount, DrAccountCode, DrAccountTitle, CrAccountCode, CrAccountTitle, Discount, DiscountAccountCode, DiscountAccountTitle, DiscountAccountColID, VATAmount, VatAccountCode, VatAccountTitle, VatAccountColID, WTaxAmount)
VALUES ('SI-0002', '2026-01-28', 'Juan Dela Cruz', 5600, '1100', 'Accounts Receivable', '4000', 'Sales', 100, '4100', 'Sales Discounts', 'A', 600, '2100', 'Output VAT', 'B', 0);
GO

-- Voucher attachments: the document path opens the file, or its stream (DocumentFile) when the file is not on disk;
-- the picture path shows the picture, and View file on canvas draws the CanvasItemXmlFile items over it. The sample
-- files are in this folder's Attachments subfolder, copied next to the program; the paths are relative to the
-- program's folder, where start.sh starts it.
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('JVATT', 'Voucher Attachments', 'GL', 'Attachment', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'JVATT', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('JVATT-01', 'JVATT', 1, 'Attachment', 'gl_JVAttachment', 'Voucher Attachments', 'main', 'SELECT JVNo, SeqNo, Description, DocumentPath, DocumentFile, PicturePath, CanvasItemXmlFile FROM gl_JVAttachment @WhereClause ORDER BY JVNo, SeqNo', 'SELECT * FROM gl_JVAttachment', 'SeqNo', 'JVNo', 'N', 1, 1, 1, 1, 1, 1, 0, 1, 0, 0, 'N', 'A');
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JVATT-01', 'DocumentPath', 'DocumentPath', 0, 'F', 'DocumentFile', 0, '', 'A');
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JVATT-01', 'PicturePath', 'PicturePath', 0, 'I', '', 0, '', 'A');
INSERT INTO ec_ColumnFormat (TableGUID, ColumnName, Hide, Status) VALUES ('JVATT-01', 'DocumentFile', 1, 'A');
INSERT INTO gl_JVAttachment (JVNo, SeqNo, Description, DocumentPath, DocumentFile, PicturePath, CanvasItemXmlFile)
VALUES ('JV000002', 1, 'Official receipt for the January rent', 'Attachments/OR-1001.txt', NULL, 'Attachments/site-photo.png', 'Attachments/site-photo.xml');
INSERT INTO gl_JVAttachment (JVNo, SeqNo, Description, DocumentPath, DocumentFile, PicturePath, CanvasItemXmlFile)
VALUES ('JV000004', 1, 'Official receipt for the office supplies (kept in the database only)', 'Attachments/OR-1002.txt', 0x44656d6f2054726164696e6720436f72706f726174696f6e0a4f6666696369616c2052656365697074204e6f2e20313030320a446174653a20323032362d30312d33310a52656365697665642066726f6d204a75616e2044656c61204372757a207468652073756d206f6620504850203835302e30300a666f72206f666669636520737570706c6965732e0a, NULL, NULL);
GO

-- The voucher shows its print mark (set by the Excel template report and saved silently)
UPDATE ec_TableCollection SET SelectText = REPLACE(SelectText, 'PhotoID, Status,', 'PhotoID, Printed, Status,') WHERE TableGUID = 'JV-01';
GO

-- Hyperlink to a web page: the voucher's reference address opens in the desktop's browser
INSERT INTO ec_ColumnHyperlink (TableGUID, HyperlinkColumnKey, HyperlinkColumnName, Zorder, HyperlinkTypeID, FileStreamColumnName, FileStreamAutoShowCounter, CatalogIdExp, Status)
VALUES ('JV-01', 'ReferenceUrl', 'ReferenceUrl', 0, 'C', '', 0, '', 'A');
UPDATE gl_JVHeader SET ReferenceUrl = 'http://127.0.0.1:8000/HelpFiles/JournalVoucher.html' WHERE JVNo = 'JV000002';
GO

-- Employee loans: typing the amount, rate or terms computes the monthly amortization through GetAmortization
INSERT INTO ec_TableGroup (GroupID, GroupDesc, SystemID, TopMostParentTableName, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, HelpFile, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords, Status)
VALUES ('LOAN', 'Employee Loans', 'PAY', 'Loan', NULL, NULL, 'VT1G', NULL, NULL, NULL, 0, 'A');
INSERT INTO ec_TableGroupToMf_UserLink (UserID, GroupID, _ReadOnly) VALUES ('DEMO', 'LOAN', 0);
INSERT INTO ec_TableCollection (TableGUID, GroupID, OrdinalNo, DatasetTableName, SourceTableName, TableDesc, DataConnection, SelectText, CommandText, PrimaryKey, AdditionalKey, DocModeId, AllowAddNew, AllowUpdate, AllowDelete, AllowSorting, AllowFiltering, AllowExporting, AllowImporting, AlternatingRows, ShowFilterBar, ShowColumnFooter, DataView, Status)
VALUES ('LOAN-01', 'LOAN', 1, 'Loan', 'pay_EmployeeLoan', 'Employee Loans', 'main', 'SELECT EmpID, LoanID, LoanType, LoanDate, LoanAmount, InterestRate, Terms, Amortization FROM pay_EmployeeLoan @WhereClause ORDER BY EmpID, LoanID', 'SELECT * FROM pay_EmployeeLoan', 'LoanID', 'EmpID', 'N', 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 'N', 'A');
INSERT INTO ec_ColumnCustomFormula (TableGUID, CustomFormulaSeqNo, TargetTable, TargetRow, TargetColumn, ColumnExpression, Status)
VALUES ('LOAN-01', 1, 'this', '-1', 'Amortization', 'GetAmortization({this.InterestRate.Value}, {this.Terms.Value}, {this.LoanAmount.Value})', 'A');
INSERT INTO ec_lnkColumnTriggerToCustomFormula (TableGUID, OrderNo, ColumnTrigger, CustomFormulaSeqNo, Status) VALUES ('LOAN-01', 1, 'LoanAmount,InterestRate,Terms', 1, 'A');
INSERT INTO pay_EmployeeLoan (EmpID, LoanID, LoanType, LoanDate, LoanAmount, InterestRate, Terms, Amortization) VALUES ('EMP001', 'L-0001', 'Salary loan', '2026-01-05', 50000, 0.06, 24, 2216.03);
INSERT INTO pay_EmployeeLoan (EmpID, LoanID, LoanType, LoanDate, LoanAmount, InterestRate, Terms, Amortization) VALUES ('EMP002', 'L-0002', 'Emergency loan', '2026-01-10', 10000, 0.05, 12, 856.07);
GO

-- BIR e-submission mails through the company's account: password 'smtp-demo-2026' as EncryptionHelper.Encrypt
-- stores it, and a mail server on this machine (port 2525) for a try
UPDATE mf_Company SET CoEmailPassword = 'vqOon4ghTeREy491Co7OQA==', CoEmailServer = '127.0.0.1', CoEmailPort = 2525 WHERE CoID = 'DEMO';
GO
