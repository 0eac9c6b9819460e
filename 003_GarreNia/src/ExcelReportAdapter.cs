/*
 * Fills an Excel workbook template, given as bytes, with the tables of a DataSet and saves the
 * result, using EPPlus for the workbook and an IReportViewer to evaluate expressions.
 * FillExelTemplate drives the run in a fixed order. It first renames and unhides placeholder
 * columns from mapcolumn schema tables, then fills each matching Excel table and its clones, and
 * then writes shapes and cells. After that it optionally generates mail-merge sheets and saves to
 * the output path. The viewer passed to FillExelTemplate is stored in a field that the shape and
 * cell fillers read, so they depend on that call having set it. Convert2Pdf and
 * OpenAndCloseExcelFile drive an installed Excel through COM, and SaveWorksheetToIndividualFile
 * uses Convert2Pdf to write one PDF per mail-merge row.
 */
using C1.C1Report;
using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using C1.Win.C1InputPanel;
using C1.Win.C1Themes;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using COA;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// The only instance state is the viewer field, which each FillExelTemplate call overwrites.
    /// </summary>
    class ExcelReportAdapter
    {
        /// <summary>
        /// Passed as the options of every MessageBox.Show in this class so that the dialog stays
        /// above other windows.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000; //MB_TOPMOST

        /// <summary>
        /// Set at the start of FillExelTemplate and read by FillExcelShape, GetDataDefinitionValue
        /// and FillExcelCell to evaluate expressions. It stays null until that call has run, so
        /// calling those methods directly first fails as soon as an expression must be evaluated.
        /// </summary>
        private IReportViewer m_IReportViewer;
        /// <summary>
        /// Builds the output workbook in one pass: column mapping, table fill, shapes and cells,
        /// mail merge, cleanup and save. Column mapping runs first because it changes captions on
        /// the DataSet tables that the fill loop then passes on. dtFieldMapping renames shapes
        /// before lookup, dvDataDefinition supplies shape and cell expressions, and dtMacroSchema
        /// returns the T10MacroSchema table read from the finished workbook.
        /// </summary>
        public void FillExelTemplate(
            byte[] xlTemplateFile
            , IReportViewer reportViewerContainer //for the evaluation of expression
            , DataSet ds
            , DataTable dtFieldMapping
            , DataView dvDataDefinition
            , string outputFile
            , out DataTable dtMacroSchema
            , bool generateMailMerge = true
            , bool hide_TempSheet = false)
        {
         
            m_IReportViewer = reportViewerContainer;
            string mailMergeTemplateSheetName = string.Empty;
            // All edits go to this package and reach disk only through SaveAs at the end of the
            // block, so an exception before that point writes no new output file.
            using (OfficeOpenXml.ExcelPackage xlPackage = new OfficeOpenXml.ExcelPackage(xlTemplateFile.ecToStream()))
            {
                // A first sheet named exactly "Delete" is removed before anything else, so no
                // later step fills or counts it.
                if (xlPackage.Workbook.Worksheets[1].Name == "Delete") xlPackage.Workbook.Worksheets.Delete("Delete"); //special handling: whenever we use base template, it is usually deleted.

                int i = 0;//count number of table mapped for the dynamic column 
                foreach (DataTable dt in ds.Tables)
                {
                    // A table named exactly "_MapColumn" or "MapColumn", in any case, is a general
                    // schema. The DataSet overload applies it to every Excel table and pairs each
                    // one with the DataSet table of the same name.
                    if (dt.TableName.ToLower() == "_mapcolumn" || dt.TableName.ToLower() == "mapcolumn")
                    {
                        MapDynamicColumnNamesAndTitles(xlPackage, dt, ds);
                        i++;
                    }
                    else if (dt.TableName.ToLower().IndexOf("mapcolumn") >= 0)
                    {
                        // A table named like "SalesMapColumn" maps table "sales": the name is
                        // lowercased and "mapcolumn", with an underscore next to it if any, is
                        // removed to find the data table it describes.
                        DataTable dtSchema = ds.ecGetTable(dt.TableName.ToLower().Replace("mapcolumn_", "").Replace("_mapcolumn", "").Replace("mapcolumn", "")); //attach main sheet
                        // If ecGetTable returns null, the package overload looks up Excel tables
                        // by clone name only and renames Excel columns directly instead of setting
                        // captions.
                        MapDynamicColumnNamesAndTitles(xlPackage, dt, dtSchema);
                        i++;
                    }

                }
              
                string xlTableName = string.Empty;//obtain table name
                string pk = string.Empty;//primary key
                // Counted before any fill, so zero here means the template had no tables at all;
                // every data table then goes to ecExportToExcel in the else branch below.
                int countTables = xlPackage.ecCountTables();
                //fill excel table with the corresponding name as table
                foreach (DataTable dt in ds.Tables)
                {
                    if (dt.TableName.ToLower().IndexOf("mapcolumn") >= 0) continue; //this is mapcolumn table which has been loaded in previous loop

                    OfficeOpenXml.Table.ExcelTable xlTable = xlPackage.ecGetTable(dt.TableName);
                    // The match by content is allowed only when a single non-mapcolumn table
                    // remains. For example, tables "Sales" and "SalesMapColumn" give 2 - 1 = 1, so
                    // "Sales" may fill a template table named like Table1. With two or more data
                    // tables this fallback is skipped.
                    if (xlTable == null && ds.Tables.Count - i == 1)
                    {
                        xlTable = xlPackage.ecGetMatchingTable(dt); //cater for some with table as Table1
                    }
                    // Tables carrying a _MailMerge or _MailMerge(Y) column are left for mail-merge
                    // generation and fall to the else branch instead of being filled here.
                    if (xlTable != null && (xlTable.ecGetExcelTableColIndex("_MailMerge") == -1 && xlTable.ecGetExcelTableColIndex("_MailMerge(Y)") == -1)) //_MailMerge registers to load different table to different sheet
                    {
                        xlTable.ecMapDynamicColumn(dt); //cater for dynamic column name                         
                        // A key longer than 1001 characters read from the Excel table takes
                        // priority over the DataTable's ExcelTablePrimaryKey property.
                        pk = xlTable.ecGetExcelTablePrimaryKey();
                        if (pk.Length > 1001) xlTable.ecFillTableWithPrimaryKey(xlPackage, dt, xlTable.WorkSheet.Name, dt.TableName, pk); //already exceed the limit of the excel comment string!
                        else if (dt.ExtendedProperties.ContainsKey("ExcelTablePrimaryKey"))
                        {
                            // When the property exists but holds only blanks, neither fill call
                            // runs and this table stays as in the template. The plain ecFillTable
                            // is used only when the property is absent.
                            if (dt.ExtendedProperties["ExcelTablePrimaryKey"].ToString().Trim().Length > 0)
                            { xlTable.ecFillTableWithPrimaryKey(xlPackage, dt, xlTable.WorkSheet.Name, dt.TableName, dt.ExtendedProperties["ExcelTablePrimaryKey"].ToString()); }
                        }
                        else xlTable.ecFillTable(xlPackage, dt, xlTable.WorkSheet.Name, dt.TableName); //xlTable is different addess from xlPackage
                        // Runs after the main fill and copies the same rows into every other table
                        // recognised as a clone of this one.
                        FillCloneTable(xlPackage, dt, xlTable.Name);
                    }
                    else
                    {
                        // Reached when no Excel table matched or the match is a mail-merge table.
                        // A DataRowView stored under ExcelPivotTable turns the data into a new
                        // pivot table and chart, built from its PivotDataFields, PivotColumns,
                        // PivotRows and ChartTypeID fields.
                        if (dt.ExtendedProperties.ContainsKey("ExcelPivotTable"))
                        {
                            DataRowView drv = (DataRowView)dt.ExtendedProperties["ExcelPivotTable"];
                            // A null entry under the key skips the table entirely, even when the
                            // export settings in the next branch would apply.
                            if (drv != null)
                            {
                                xlPackage.ecAddPivotTableWithSourceAndChart(dt
                                    , dt.TableName
                                    , drv["PivotDataFields"].ToString().ecToStringArray(',', true, true) //always valid otherwise will get corrupted file
                                    , drv["PivotColumns"].ToString().ecToStringArray()
                                    , drv["PivotRows"].ToString().ecToStringArray()
                                    , drv["ChartTypeID"].ToString());
                            }
                        }
                        else if (GlobalVariable.AppendTableNotFound || countTables == 0)
                            dt.ecExportToExcel(xlPackage, true);

                    }
                }

                // Called here and again inside the mail-merge block with the same arguments; only
                // the second call is followed by reads of ExcelTableSchema in this method.
                xlPackage.ecSetTableSchema(null, "_MailMergeSchema" //this must be referenced by the report
                , "_MailMergeSchema"); //setup mailmerge schema if any
                xlPackage.ecReplaceGlobalVariable(ds, reportViewerContainer); //keep this to ensure legacy workbook works: some cases can apply mail-merge as per excel design (table.fieldname) which is detected before calling this function.
                // Runs before FillExcelShapeValue, whose placeholder pass then sees the text this
                // step wrote.
                FillExcelShape(xlPackage, ds, dtFieldMapping, dvDataDefinition);
                FillExcelShapeValue(xlPackage, ds, reportViewerContainer); //trick the evaluation of placeholder for mail-merge only

                // Cell rows come only from the data definition, so without one no cells are
                // written.
                if (dvDataDefinition != null) FillExcelCell(xlPackage, dvDataDefinition); //fill data for the sheet
                xlPackage.ecHideTable();//so unused table must be deleted first      
                // -1 means no tab choice; it keeps that value unless the mail-merge block reads
                // ExcelTableSchema.ActiveTab.
                int activeTabIndex = -1;
                // ExcelTableSchema is static, so its mail-merge fields hold whatever the most
                // recent ecSetTableSchema call in the process left there.
                if (generateMailMerge && ExcelTableSchema.MailMergeTemplateSheetName.Length > 0)
                {                   
                    xlPackage.ecSetTableSchema(null //this has been loaded initially in ExcelTable.ecFillTable
                    , "_MailMergeSchema" //this must be referenced by the report
                    , "_MailMergeSchema"); //setup mailmerge table schema if any
                    activeTabIndex = ExcelTableSchema.ActiveTab;
                   
                    mailMergeTemplateSheetName = ExcelTableSchema.MailMergeTemplateSheetName;
                    string sheetName = xlPackage.Workbook.ecGetWorksheetRelativeName(mailMergeTemplateSheetName);
                    // Both the template sheet and the parent DataTable must exist; otherwise the
                    // else branch may report the problem and nothing is generated.
                    if (xlPackage.Workbook.ecGetWorksheetIndex(sheetName) >= 0
                        && ds.Tables.IndexOf(ExcelTableSchema.MailMergeParentTableName) >= 0
                        ) //Check if the template sheet exist
                    {
                        xlPackage.ecGenerateMailMerge(sheetName
                        , ExcelTableSchema.MailMergeNewSheetName , ds, ExcelTableSchema.MailMergeParentTableName
                        , ExcelTableSchema.MailMergePrimaryKey, ExcelTableSchema.MailMergeIntervalCopy, (ExcelTableSchema.ProtectSheet.ecToBool()), ExcelTableSchema.Password
                        , GlobalVariable.MailMergeOffsetN, GlobalVariable.MailMergeFetchN
                        );
                       
                        // Hidden rather than deleted, so the template sheet stays in the saved
                        // file.
                        xlPackage.Workbook.Worksheets[sheetName].Hidden = OfficeOpenXml.eWorkSheetHidden.Hidden;//changed as per users requirements: users want mail merge sheet template can be modified.
                    }
                    else
                    {
                        // With ErrorLevelAlert "High" the message always shows. Otherwise it shows
                        // only when the parent table is missing from the workbook or the DataSet,
                        // so a missing template sheet on its own stays silent.
                        if (GlobalVariable.ErrorLevelAlert == "High" || (xlPackage.ecGetTable(ExcelTableSchema.MailMergeParentTableName) == null || ds.Tables.IndexOf(ExcelTableSchema.MailMergeParentTableName) == -1))
                            ecFunction.MessageBoxOnTop(ExcelTableSchema.MailMergeParentTableName + " as MailMerge table is not found.", "Mail merge simulation");
                    }
                }

               
                xlPackage.ecHideDeleteProtectWorksheet(hide_TempSheet);

                OfficeOpenXml.Table.ExcelTable xlGeneralSchema = xlPackage.ecGetTable("T10GeneralSchema");
                // DeleteMacro in T10GeneralSchema accepts "yes" or "y" in any case; any other
                // value keeps the macros.
                if (xlGeneralSchema != null)
                    if (ExcelExtender.ecGetTableValue(xlGeneralSchema, "DeleteMacro").ToLower() == "yes" || ExcelExtender.ecGetTableValue(xlGeneralSchema, "DeleteMacro").ToLower() == "y")
                        xlPackage.ecDeleteMacro();

                // The out value is assigned only here, after all table and shape edits. An
                // exception earlier in the method leaves the caller without a value.
                dtMacroSchema = xlPackage.ecImportExcelTableToDataTable("T10MacroSchema");

                xlPackage.ecCopyPasteCellRange();
                if (GlobalVariable.WorksheetCleanup) xlPackage.ecCleanUpWorksheet(mailMergeTemplateSheetName);
                // Clamps the tab to the last sheet; for example, ActiveTab 7 with 5 sheets becomes
                // 4. The count is taken after all sheet changes made above.
                if (activeTabIndex >= xlPackage.Workbook.Worksheets.Count()) activeTabIndex = xlPackage.Workbook.Worksheets.Count - 1;
                // An index of 0 or -1 leaves the workbook's saved active tab as it is.
                if (activeTabIndex > 0) xlPackage.Workbook.View.ActiveTab = activeTabIndex;
                xlPackage.SaveAs(new FileInfo(outputFile));
            }
            
        }


        /// <summary>
        /// Runs the placeholder pass over the shapes of each worksheet. Any exception ends the pass
        /// for the remaining sheets and is swallowed, so the fill continues without a message.
        /// </summary>
        public void FillExcelShapeValue(OfficeOpenXml.ExcelPackage xlPackage, DataSet ds, IReportViewer reportviewer = null, bool isMailMerge = false)
        {
            try
            {                
                foreach (OfficeOpenXml.ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
                {
                    ws.ecReplaceExcelPlaceHolderInShape(ds, reportviewer, isMailMerge);
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills the text of ExcelShape drawings on every sheet, choosing the source from the
        /// shape's text and name; other drawing types are left alone. The counter i is shared by
        /// both catch blocks so that only the first error is shown.
        /// </summary>
        public void FillExcelShape(OfficeOpenXml.ExcelPackage xlPackage, DataSet ds, DataTable dtFieldMapping, DataView dvDataDefinition) //apply to completely new sheet
        {
            string shapeName = string.Empty;
            string controlValue;
            string controlType;
            DataRow mapFieldRow;
            int i = 0;

            try
            {
                foreach (OfficeOpenXml.ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
                {
                    foreach (OfficeOpenXml.Drawing.ExcelDrawing shape in ws.Drawings)
                    {
                        try
                        {
                            controlValue = "";
                            controlType = "";
                            shapeName = shape.Name;

                            if (shape is OfficeOpenXml.Drawing.ExcelShape)
                            {
                                OfficeOpenXml.Drawing.ExcelShape textboxShape = (OfficeOpenXml.Drawing.ExcelShape)shape;
                                // A shape whose text mentions mailmerge ends the loop over this
                                // sheet's drawings, so the shapes after it on the same sheet are
                                // not filled by this method.
                                if (textboxShape.Text.ToLower().IndexOf("mailmerge") >= 0)
                                {
                                    break; //don't wish to change the GlobalVariable
                                }
                                else if (shapeName.ecLeft(1) == "@")
                                {
                                    // A name starting with @ goes through global-variable
                                    // replacement. The text is replaced only when the replacement
                                    // changed the name, so an unknown variable keeps the template
                                    // text.
                                    controlValue = shapeName.ecReplaceGlobalVariables();
                                    if (controlValue != shapeName) textboxShape.Text = controlValue;
                                }                               
                                else if (textboxShape.Text.IndexOf("{") >= 0)
                                {
                                    // Text containing a brace is handed whole to the viewer's
                                    // expression evaluator, which needs m_IReportViewer to be set.
                                    textboxShape.Text = m_IReportViewer.EvaluateExpression<string>(textboxShape.Text);
                                }
                                else
                                {
                                    bool foundIt = false;
                                    mapFieldRow = null;

                                    // The first column of dtFieldMapping holds shape names; a
                                    // matching row swaps the lookup name for its
                                    // RelativeFieldName.
                                    if (dtFieldMapping != null && dtFieldMapping.Rows.Count > 0) mapFieldRow = dtFieldMapping.ecFindDataRowMannually(dtFieldMapping.Columns[0].ColumnName, shapeName); //non-df does not have mapping
                                    if (mapFieldRow != null) shapeName = mapFieldRow["RelativeFieldName"].ToString();
                                    // The data definition is tried first and the DataSet second,
                                    // so a definition row wins over a DataSet value of the same
                                    // name.
                                    controlValue = GetDataDefinitionValue(dvDataDefinition, shapeName, out controlType, out foundIt);
                                    if (!foundIt) controlValue = ds.ecGetValue<string>(shapeName, out foundIt);
                                    // Both format flags apply even when nothing was found; the
                                    // text is written only when foundIt is true.
                                    if (GlobalVariable.NegativeNumbersInParenthesis == "Y") controlValue = ecFunction.ConvertNegativeToParenthesis(controlValue);
                                    if (GlobalVariable.AllCAPS == "Y") controlValue = controlValue.ToUpper();

                                    // When nothing is found, shapes named "table." plus more
                                    // characters are blanked; for example, "Table.Total" with no
                                    // value gets empty text. Other shapes that are not found keep
                                    // their template text.
                                    if (foundIt)
                                    {
                                        textboxShape.Text = controlValue;
                                    }
                                    else if(!foundIt && shapeName.Length > 6 && shapeName.Substring(0, 6).ToLower() == "table.") textboxShape.Text = string.Empty;//shape not found, hidden it otherwise will cause excel loading error
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Only the first error across all shapes and sheets is shown; later
                            // errors are counted and skipped, so a bad template raises one dialog
                            // rather than one per shape.
                            if (i == 0) MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                            i++;
                        }
                    }
                }
            }
            catch (Exception e)
            {                
                if(i == 0) MessageBox.Show(e.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);               
                i++;
            }
           
        }

        /// <summary>
        /// Scans every row with no early exit, so when several rows match ObjectName
        /// case-insensitively, each is evaluated and the last one sets the type and value. With a
        /// null view or no match it returns an empty string, "textbox" and foundIt false.
        /// </summary>
        private string GetDataDefinitionValue(DataView dvDataDefinition, string exceShapeName, out string objectType, out bool foundIt)
        {
            string controlValue = string.Empty;
            objectType = "textbox";//default
            foundIt = false;
            for (int i = 0; dvDataDefinition != null && i < dvDataDefinition.Count; i++)
                if (dvDataDefinition[i]["ObjectName"].ToString().ToLower() == exceShapeName.ToLower())
                {
                    foundIt = true;
                    objectType = dvDataDefinition[i]["ObjectType"].ToString();
                    controlValue = m_IReportViewer.EvaluateExpression<string>(dvDataDefinition[i]["TextExp"].ToString());
                }
            return controlValue;
        }

        /// <summary>
        /// Writes each row whose ObjectType is cell, in any case. WorksheetName picks the sheet and
        /// ObjectName is the cell address; for example, a row with Sheet1 and B3 sets that cell to
        /// the evaluated TextExp as a string. The view must not be null, which FillExelTemplate
        /// checks before calling.
        /// </summary>
        private void FillExcelCell(OfficeOpenXml.ExcelPackage xlPackage, DataView dvDataDefinition)
        {
            //fill in text cell
            for (int i = 0; i < dvDataDefinition.Count; i++)
            {
                if (dvDataDefinition[i]["ObjectType"].ToString().ToLower() == "cell") xlPackage.ecGetWorksheet(dvDataDefinition[i]["WorksheetName"].ToString()).Cells[dvDataDefinition[i]["ObjectName"].ToString()].Value = m_IReportViewer.EvaluateExpression<string>(dvDataDefinition[i]["TextExp"].ToString());
                
            }
        }

        /// <summary>
        /// Opens the workbook in a new Excel instance through COM and exports it to pdfPath. It
        /// returns 0 on success and 504, after showing a message, when the workbook did not open or
        /// any exception was caught. CreateObject needs Excel to be installed.
        /// </summary>
        public short Convert2Pdf(string originalXlsPath, string pdfPath)
        {
            short functionReturnValue = -1;
            Microsoft.Office.Interop.Excel.Application oExcel = null;

            Microsoft.Office.Interop.Excel.Workbook originalXlsWorkbook = null;
            object missing = System.Type.Missing;
            try
            {
              
                oExcel = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
                // Screen updates and alerts are turned off before the workbook is opened so that
                // Excel shows no prompts while it runs.
                oExcel.ScreenUpdating = false;
                oExcel.DisplayAlerts = false;

                if (oExcel != null) originalXlsWorkbook = oExcel.Workbooks.Open(originalXlsPath
                , missing, missing, missing, missing, missing, missing, missing
                , missing, missing, missing, missing, missing, missing, missing);

                if (originalXlsWorkbook != null)
                {
                    //Save it in PDF Format
                    originalXlsWorkbook.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF, pdfPath, missing, missing, missing, missing, missing, missing, missing);
                    functionReturnValue = 0;

                }
                else
                {
                    MessageBox.Show("Error occured for conversion of office excel to PDF ", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    functionReturnValue = 504;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);               
                functionReturnValue = 504;
            }
            finally
            {
                //----------------WORKBOOK CLOSE---------------
               if (originalXlsWorkbook != null) originalXlsWorkbook.Close(missing, missing, missing);
                //-------------APPLICATION CLOSE---------------
                if (oExcel != null) oExcel.Quit();
                // The finally block runs on every path, including failures, so each call closes
                // the workbook and quits the Excel instance it started.
                originalXlsWorkbook = null;
                oExcel = null;
            }                        
            return functionReturnValue;
        }

        /// <summary>
        /// Opens the file in a new Excel instance, saves it and closes it. Failures are reported
        /// only by message box, and the caller gets no result to check.
        /// </summary>
        public void OpenAndCloseExcelFile(string originalXlsPath)
        {
            Microsoft.Office.Interop.Excel.Application oExcel = null;

            Microsoft.Office.Interop.Excel.Workbook originalXlsWorkbook = null;
            object missing = System.Type.Missing;
            try
            {

                oExcel = (Microsoft.Office.Interop.Excel.Application)Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application");
                oExcel.ScreenUpdating = false;
                oExcel.DisplayAlerts = false;

                if (oExcel != null) originalXlsWorkbook = oExcel.Workbooks.Open(originalXlsPath
                , missing, missing, missing, missing, missing, missing, missing
                , missing, missing, missing, missing, missing, missing, missing);

                if (originalXlsWorkbook != null)
                {                    
                    // Save writes the workbook back to originalXlsPath in place.
                    originalXlsWorkbook.Save();
                 }
                else
                {
                    MessageBox.Show("Error occured on opening excel file ", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                   
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);              
            }
            finally
            {
                //----------------WORKBOOK CLOSE---------------
                if (originalXlsWorkbook != null) originalXlsWorkbook.Close(missing, missing, missing);
                //-------------APPLICATION CLOSE---------------
                if (oExcel != null) oExcel.Quit();
               
            }
            
        }

        //fill or copy data to cloned table in the sheet
        private void FillCloneTable(OfficeOpenXml.ExcelPackage xlPackage, DataTable dt, string xlTableName)//fill excel table with the corresponding name as table
        {
            // The clone search needs every table name in the package; with none there is nothing
            // to copy into.
            string[] allTableNames = xlPackage.ecGetTableNames();
            if (allTableNames == null || allTableNames.Length == 0) return;
            
            string LHS = string.Empty;
            string LHS2 = string.Empty;
            string xlSecondTableName = string.Empty;
            OfficeOpenXml.Table.ExcelTable xlTable = null;
            for (int i = 0; i < allTableNames.Length; i++)
            {
                // The source table itself is skipped so it is not filled twice.
                if (xlTableName == allTableNames[i]) { continue; }

                //locate table with clone 
                LHS = allTableNames[i].ecLeft(xlTableName.Length) + allTableNames[i].ecSubstring(xlTableName.Length, 0).ecRemoveNumberFromStr();
                xlSecondTableName = xlTableName + "Clone";
                if (xlSecondTableName.ToLower() == allTableNames[i].ecLeft(xlSecondTableName.Length).ToLower() || LHS.ToLower() == xlTableName.ToLower())//second table has Clone at the end
                { //fill in clone table
                    try
                    {
                        xlTable = xlPackage.ecGetTable(allTableNames[i]);
                        if (xlTable.ecGetExcelTableColIndex("_MailMerge") > 0 || xlTable.ecGetExcelTableColIndex("_MailMerge(Y)") > 0) continue;//this cloned table is for separate loading process

                        // Uses the same key rules as FillExelTemplate, except that the clone's own
                        // name is passed as the table name. A failure on one clone is swallowed so
                        // the others are still filled.
                        string pk = xlTable.ecGetExcelTablePrimaryKey();
                        xlTable.ecMapDynamicColumn(dt);//cater for dynamic column name
                        if (pk.Length > 1001) xlTable.ecFillTableWithPrimaryKey(xlPackage, dt, xlTable.WorkSheet.Name, xlTable.Name, pk); //already exceed the limit of the excel comment string!
                        else if (dt.ExtendedProperties.ContainsKey("ExcelTablePrimaryKey"))
                        {
                            if (dt.ExtendedProperties["ExcelTablePrimaryKey"].ToString().Trim().Length > 0) xlTable.ecFillTableWithPrimaryKey(xlPackage, dt, xlTable.WorkSheet.Name, xlTable.Name, dt.ExtendedProperties["ExcelTablePrimaryKey"].ToString());
                        }
                        else
                            xlTable.ecFillTable(xlPackage, dt, xlTable.WorkSheet, xlTable);
                    }
                    catch { }
                }
            }
        }

        // Dynamic Column Handling for Excel
        public void MapDynamicColumnNamesAndTitles(OfficeOpenXml.ExcelPackage xlPackage, DataTable dtSchema, DataTable dtSource)
        {
            // The base name is the schema table name lowercased, with mapcolumn and an adjoining
            // underscore removed; for example, "Sales_MapColumn" gives "sales". A schema named
            // only "MapColumn" leaves an empty name and returns at once.
            string schemaName = string.Empty; //remove "MapColumn" to obtain corresponding table name
            if (dtSchema.TableName.ToLower().IndexOf("mapcolumn") >= 0)
            {
                schemaName = dtSchema.TableName.ToLower().Replace("mapcolumn_", "");
                schemaName = schemaName.Replace("_mapcolumn", "");
                schemaName = schemaName.Replace("mapcolumn", "");
            }

            if (schemaName.Length == 0) return; //invalid mapcolumn name
            // Every Excel table that ecGetCloneTableNames returns for the base name gets the same
            // schema; a null result ends the call.
            string[] cloneTableNames = xlPackage.ecGetCloneTableNames(schemaName);
            if (cloneTableNames == null) return;//no table with such basename available
            // The schema must have ExcelColumnName, ExcelColumnTitle and ExcelColumnGroupTitle
            // columns; if any is missing, the tables are left untouched and no message is shown.
            if (!(dtSchema.ecGetColumnIndex("ExcelColumnName") >= 0 && dtSchema.ecGetColumnIndex("ExcelColumnTitle") >= 0) || dtSchema.ecGetColumnIndex("ExcelColumnGroupTitle") < 0) return; //have additional column name for group title

            for (int i = 0; i < cloneTableNames.Length; i++)
            {
                OfficeOpenXml.Table.ExcelTable curExcelTable = xlPackage.ecGetTable(cloneTableNames[i]);
                // When a listed name has no table, the source table's own name is tried first,
                // then a match by content.
                if (curExcelTable == null && dtSource != null) //clone table name not found
                {
                    curExcelTable = xlPackage.ecGetTable(dtSource.TableName);
                    if (curExcelTable == null) curExcelTable = xlPackage.ecGetMatchingTable(dtSource); //cater for tables - Table1, 2, 3
                }
                MapDynamicColumnNamesAndTitles(curExcelTable, dtSchema, dtSource);
            }
            return;
        }


        /// <summary>
        /// Renames or captions the placeholder columns of one Excel table from the rows of
        /// dtSchema. An ExcelColumnGroupKey column found at an index above 0 sends the work to the
        /// group-key version. Otherwise placeholders are used in table order, each schema row
        /// taking the next column whose name contains mapcolumn.
        /// </summary>
        public void MapDynamicColumnNamesAndTitles(OfficeOpenXml.Table.ExcelTable xlTable, DataTable dtSchema, DataTable dtSource = null)
        {
            if (dtSchema.ecGetColumnIndex("ExcelColumnGroupKey") > 0)
            {
                MapDynamicColumnNamesAndTitlesWithGroupKey(xlTable, dtSchema, dtSource);
            }
            else
            {
                int startRow = 0, endRow = 0;
                xlTable.ecGetExcelTableRange(out startRow, out endRow);

                int startColumn = xlTable.ecGetExcelTableStartingColumn();
                string unmatchColumnName = "";
                int colIndex = 0;
                bool dtUpdated = false;
                if (dtSchema.ecContainsColumnName("ExcelTableColumnName") && dtSource != null)
                {
                    // The flag goes onto the source table so the fill step can tell that
                    // ExcelTableColumnName captions apply. Setting it again is harmless, so one
                    // source table can be mapped more than once in the same run.
                    dtSource.ExtendedProperties["UpdateExcelTableColumnName"] = true;
                    dtUpdated = true;
                }
                // Example: schema rows Jan and Feb against table columns Code, MapColumn1 and
                // MapColumn2. Jan takes MapColumn1 and sets colIndex to 2, then Feb takes
                // MapColumn2. A row whose name is already a table column is skipped and counts
                // neither as mapped nor as unmatched.
                foreach (DataRow row in dtSchema.Rows)
                {
                    bool foundInExcelHeader = false;
                    string columnName = row["ExcelColumnName"].ToString();
                    string tableColumnName = string.Empty;
                    if (dtUpdated) tableColumnName = row["ExcelTableColumnName"].ToString();
                    if (xlTable.ecGetExcelTableColIndex(row["ExcelColumnName"].ToString()) < 0)
                    {
                        for (int i = colIndex; i < xlTable.Columns.Count; i++)
                        {
                            if (xlTable.Columns[i].Name.ToLower().IndexOf("mapcolumn") >= 0)
                            {
                                colIndex = i + 1;

                                // With a source table, the mapping goes through ecSetColumnCaption
                                // on that table and the Excel header keeps its placeholder name;
                                // only without one is the Excel column itself renamed.
                                if (dtSource != null) dtSource.ecSetColumnCaption(columnName, xlTable.Columns[i].Name, tableColumnName); //important: must touch dtSource directly; then changes work
                                else xlTable.Columns[i].Name = columnName;
                                 
                                //unhide excel column
                                int columnDest = xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name);
                                // Placeholder columns are unhidden only when a schema row uses
                                // them, so surplus placeholders stay as the template left them.
                                xlTable.WorkSheet.Column(columnDest).Hidden = false;
                                foundInExcelHeader = true;

                                //Cater for the patch revisions
                                for (int u = 1; u < 5; u++)
                                {
                                    // Up to four following sheet columns are also unhidden while
                                    // their row-1 cell has a comment containing _unhidecolumn; the
                                    // first one without it stops the scan.
                                    if(xlTable.WorkSheet.Cells[1, columnDest + u].Comment != null && xlTable.WorkSheet.Cells[1, columnDest + u].Comment.Text != null && xlTable.WorkSheet.Cells[1, columnDest + u].Comment.Text.ToLower().IndexOf("_unhidecolumn") >= 0)
                                    {
                                        xlTable.WorkSheet.Column(columnDest + u).Hidden = false;
                                    }
                                    else break;
                                }

                                for (int n = 1; n < 5; n++)// cater for special case with two hidden columns for header
                                {
                                    // Likewise, up to four following table columns whose names
                                    // contain showcolumn are unhidden, stopping at the first that
                                    // does not.
                                    if (xlTable.Columns.Count > i + n && xlTable.Columns[i + n].Name.ToLower().IndexOf("showcolumn") >= 0) xlTable.WorkSheet.Column(xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i + n].Name)).Hidden = false;
                                    else break;
                                }
                               
                                //Replace Title and the Description of the column too
                                try
                                {
                                    // Header cells above the table are replaced only when they
                                    // already hold a value without the marker word, so empty cells
                                    // and cells marked columntitle or grouptitle keep their
                                    // content. Rows one and two above get the column title, then
                                    // rows two and three get the group title. With startRow above
                                    // 2, the row two above therefore ends with the group title.
                                    // Any error in these writes is swallowed.
                                    if (startRow > 1 && xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("columntitle") < 0) xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnTitle"].ToString();//in some cases, group title is on previous row
                                    if (startRow > 1 && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("columntitle") < 0) xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnTitle"].ToString();
                                        
                                    if (startRow > 2 && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("grouptitle") < 0) xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnGroupTitle"].ToString();
                                    if (startRow > 2 && xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("grouptitle") < 0) xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnGroupTitle"].ToString(); //the 3rd header may contain the group title
                                }
                                catch
                                {
                                }
                                // Only one placeholder is consumed per schema row.
                                break;
                            }
                        }

                        if (!foundInExcelHeader) //record the unmatch columns
                        {
                            if (unmatchColumnName.Length > 0) unmatchColumnName = unmatchColumnName + ", " + columnName;
                            else unmatchColumnName = columnName;
                        }
                    }
                }

                // All unmatched names go into a single warning, for example "WARNING: Unmatched
                // columns: Mar, Apr".
                if (unmatchColumnName.Length > 0) ecFunction.MessageBoxOnTop("WARNING: Unmatched columns: " + unmatchColumnName, "Unmatched columns");
            }
        }

        /// <summary>
        /// Applies one schema table to every Excel table in the package, each paired with the
        /// DataSet table of the same name. Where no such table exists, the source is null and Excel
        /// column names are changed directly.
        /// </summary>
        public void MapDynamicColumnNamesAndTitles(OfficeOpenXml.ExcelPackage xlPackage, DataTable dtMapColumnSchema, DataSet ds)
        {
            OfficeOpenXml.Table.ExcelTable[] xlTables = xlPackage.ecGetTables();
            if (xlTables == null || xlTables.Length == 0) return;

            for (int j = 0; j < xlTables.Length; j++)
            {
                DataTable dtSource = ds.ecGetTable(xlTables[j].Name);
                MapDynamicColumnNamesAndTitles(xlTables[j], dtMapColumnSchema, dtSource);
            }
           
        }

        /// <summary>
        /// modified version with the group key naming rule
        /// </summary>
        /// <param name="xlTable"></param>
        private void MapDynamicColumnNamesAndTitlesWithGroupKey(OfficeOpenXml.Table.ExcelTable xlTable, DataTable dtSchema, DataTable dtSource = null)
        {
            // Does the same mapping as the plain version, but a placeholder must contain both
            // mapcolumn and the row's lowercased group key, and colIndex restarts at 0 whenever
            // the key changes. Example: rows with keys q1, q1 and q2 take the first two q1
            // placeholders in order, then the q2 row searches again from the first table column.
            int startRow = 0, endRow = 0;
            xlTable.ecGetExcelTableRange(out startRow, out endRow);
            int startColumn = xlTable.ecGetExcelTableStartingColumn();
            string unmatchColumnName = "";
            int colIndex = 0;
            // Starts as "not equal" so that the first keyed row, unless its key is that exact
            // text, counts as a change and resets colIndex.
            string currentGroupKey = "not equal";
            int errorCount = 0;
            bool dtUpdated = false;
            if (dtSchema.ecContainsColumnName("ExcelTableColumnName") && dtSource != null)
            {
                dtSource.ExtendedProperties["UpdateExcelTableColumnName"] = true;
                dtUpdated = true;
            }
           
            foreach (DataRow row in dtSchema.Rows)
            {
                bool foundInExcelHeader = false;
                string columnName = row["ExcelColumnName"].ToString();
                string tableColumnName = string.Empty;
                if (dtUpdated) tableColumnName = row["ExcelTableColumnName"].ToString();
                if (row["ExcelColumnGroupKey"] == null || row["ExcelColumnGroupKey"].ToString().Length == 0)
                {
                    // A row without a group key is reported the first time, or every time under
                    // ErrorLevelAlert High. It still goes on to mapping, using the key already
                    // held in currentGroupKey.
                    if (errorCount == 0 || GlobalVariable.ErrorLevelAlert == "High")
                        ecFunction.MessageBoxOnTop("Column: " + columnName + " under table: " + dtSchema.TableName + " does not have group key.", "Excel Mapping Error");
                    errorCount++;
                }
                else
                {

                    if (currentGroupKey != row["ExcelColumnGroupKey"].ToString().ToLower()) //found next new group column thereby reset the colIndex to 0
                    {
                        currentGroupKey = row["ExcelColumnGroupKey"].ToString().ToLower();
                        colIndex = 0;
                    }
                }

                if (xlTable.ecGetExcelTableColIndex(row["ExcelColumnName"].ToString()) < 0)
                {
                    for (int i = colIndex; i < xlTable.Columns.Count; i++)
                    {
                        if (xlTable.Columns[i].Name.ToLower().IndexOf("mapcolumn") >= 0 && xlTable.Columns[i].Name.ToLower().IndexOf(currentGroupKey) >= 0)
                        {
                            colIndex = i + 1;
                            if (dtSource != null) dtSource.ecSetColumnCaption(columnName, xlTable.Columns[i].Name, tableColumnName); //important: must touch dtSource directly; then changes work               
                            else xlTable.Columns[i].Name = columnName;

                            //unhide excel column
                            xlTable.WorkSheet.Column(xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)).Hidden = false;
                            foundInExcelHeader = true;

                            // This version does no _unhidecolumn comment scan; only showcolumn
                            // neighbours are unhidden.
                            for (int n = 1; n < 5; n++)// cater for special case with two hidden columns for header
                            {
                                if (xlTable.Columns.Count > i + n && xlTable.Columns[i + n].Name.ToLower().IndexOf("showcolumn") >= 0) xlTable.WorkSheet.Column(xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i + n].Name)).Hidden = false;
                                else break;
                            }
                            try
                            {
                                // Follows the same header rules as the plain version: only
                                // non-empty cells without the marker word are replaced, and the
                                // row two above ends with the group title when startRow is above
                                // 2.
                                if (startRow > 1 && xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("columntitle") < 0) 
                                    xlTable.WorkSheet.Cells[startRow - 1, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnTitle"].ToString();
                                if (startRow > 1 && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("columntitle") < 0)
                                    xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnTitle"].ToString();

                                if (startRow > 2 && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("grouptitle") < 0)
                                    xlTable.WorkSheet.Cells[startRow - 2, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnGroupTitle"].ToString();
                                if (startRow > 2 && xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value != null && xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value.ToString().ToLower().IndexOf("grouptitle") < 0)
                                    xlTable.WorkSheet.Cells[startRow - 3, xlTable.ecGetExcelTableColumnIndex(xlTable.Columns[i].Name)].Value = row["ExcelColumnGroupTitle"].ToString(); //the 3rd header may contain the group title
                            }
                            catch { }
                            break;
                        }
                    }

                    if (!foundInExcelHeader) //record the unmatch columns
                    {
                        if (unmatchColumnName.Length > 0) unmatchColumnName = unmatchColumnName + ", " + columnName;
                        else unmatchColumnName = columnName;
                    }
                }
            }

            if (unmatchColumnName.Length > 0) ecFunction.MessageBoxOnTop("WARNING: Unmatched columns: " + unmatchColumnName, "Unmatched columns");
        }

        //Mail-merge generation should only carry out during the creation
        public void SaveWorksheetToIndividualFile(string excelFile, DataTable dt)
        {
            // The file is read into bytes and opened as a package that is never saved back to
            // excelFile.
            byte[] template = excelFile.ecToByte();
            //generate multiple PDF
            string oriFileName = string.Empty;
            string sheetName = string.Empty;
            using (OfficeOpenXml.ExcelPackage xlPackage = new OfficeOpenXml.ExcelPackage(template.ecToStream()))
            {
                // Both the MailMergeSheetName and MailMergeFileName columns are required;
                // otherwise only a message is shown.
                if (dt.ecGetColumnIndex("MailMergeSheetName") >= 0 && dt.ecGetColumnIndex("MailMergeFileName") >= 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // DBNull values pass this null test but become empty strings, so the
                        // length check below skips them.
                        if (row["MailMergeFileName"] != null && row["MailMergeSheetName"] != null)
                        {
                            oriFileName = row["MailMergeFileName"].ToString();
                            sheetName = row["MailMergeSheetName"].ToString();
                            if (sheetName.Length > 0 && oriFileName.Length > 0)
                            {
                                if (xlPackage.Workbook.ecGetWorksheetIndex(sheetName) >= 0)
                                {
                                    // Each qualifying row saves the whole package to a new
                                    // temporary xlsx and converts that file to the row's file
                                    // name. The sheet name only decides whether the row is
                                    // processed.
                                    string tempFile = ecFunction.GetTempFileName("xlsx");
                                    xlPackage.SaveAs(new FileInfo(tempFile));
                                    Convert2Pdf(tempFile, oriFileName);
                                }
                            }
                        }
                    }

                    // Shown after the loop whatever Convert2Pdf returned, even when no row
                    // qualified.
                    ecFunction.MessageBoxOnTop("Generated mail-merge sheets were successfully saved to individual files.", "Mail-merge file saving");
                }
                else
                ecFunction.MessageBoxOnTop("Unable to generate individual files. Mail-merge SheetName or FileName was not found in the datable.", "Mail-merge generator");
            }
        }

    }
}
