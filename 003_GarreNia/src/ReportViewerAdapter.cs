/*
 * Loads the catalog for a report catalog ID and runs it through one of several report engines. The
 * catalog comes from the application database as three tables, ReportDocument, DataSource and
 * DataDefinition, and is cached in one DataSet. The DefaultView row filter on each table selects
 * the current catalog, and most readers take DefaultView[0], so the filter has to be set before
 * any read. LoadReportDocument first refreshes the catalog through RetriveReportCatalog. That step
 * may show a GlobalSetting dialog whose values overwrite the cached row. It then picks the engine
 * from the ReportType of the row named main or mainreport. The Excel, Word, PDF, pivot and
 * FlexReport paths get their data from RetrieveReportDatasource, fill or render a template, and
 * show the result in a viewer or file view while updating the MDI parent's progress bar.
 */
using C1.Win.C1Document;
using C1.Win.C1Report;
using C1.Win.C1TrueDBGrid;
using C1.Win.FlexChart;
using C1.Win.FlexPivot;
using System;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    #region ReportViewerAdapter

    /// <summary>
    /// Holds one catalog cache and lazily created engine adapters per report viewer, so they are
    /// reused across calls to LoadReportDocument on the same instance.
    /// </summary>
    class ReportViewerAdapter
    {
        #region class ReportViewerAdapter : data members
        /// <summary>
        /// Catalog cache with the tables ReportDocument, DataSource and DataDefinition. It is
        /// cleared in RetriveReportCatalog whenever no live settings dialog exists, so it only
        /// persists between loads while that dialog instance is alive.
        /// </summary>
        private DataSet m_ReportCatalog;
        /// <summary>
        /// Viewer given to the constructor. Different paths cast it to Control, Form and
        /// RecordViewer, so the object passed in must be all of these for every engine path to
        /// work.
        /// </summary>
        private IReportViewer m_ReportViewer;

        /// <summary>
        /// Engine adapters are created on first use and then kept, unlike the FlexReportAdapter,
        /// which LoadFlexReport creates on every call.
        /// </summary>
        private CrystalReportAdapter crystalReportAdapter1 = null;
        private RdlcAdapter rdlcAdapter1 = null;
        private ExcelReportAdapter excelReportAdapter1 = null;
        private WordReportAdapter wordReportAdapter1 = null;
        private PdfReportAdapter pdfReportAdapter1 = null; 
        /// <summary>
        /// Settings dialog. It stays null unless GlobalVariable.ShowGlobalSettings is on when a
        /// catalog is loaded, and its ReportCatalogID marks which catalog its values belong to.
        /// Several methods only apply its values when that ID matches.
        /// </summary>
        private GlobalSetting globalSetting1 = null;
        private string fileExtension = string.Empty;
        #endregion

        /// <summary>
        /// Only stores the viewer. The catalog is queried later, on the first LoadReportDocument
        /// call.
        /// </summary>
        public ReportViewerAdapter(IReportViewer reportViewer)
        {
            m_ReportViewer = reportViewer;
        }

        #region Load Report Document
        /// <summary>
        /// Entry point. It refreshes the catalog, honours a cancelled dialog or schema-preview
        /// mode, then picks an engine from the main report row. It shows a message instead when the
        /// catalog has no report document row.
        /// </summary>
        public void LoadReportDocument(string reportCatalogID)
        {
            string reportType = string.Empty;

            // Both branches refresh the catalog. When a cache exists, the filter is pointed at
            // this catalog first, although RetriveReportCatalog sets the same filter again itself.
            if (m_ReportCatalog != null)
            {
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";
                RetriveReportCatalog(reportCatalogID);
            }
            else
                RetriveReportCatalog(reportCatalogID);

            if (globalSetting1 != null)
            {
                // IsCancelled is read from the dialog after RetriveReportCatalog returns. A cancel
                // there only ends that method, so this check is what stops the load for the same
                // catalog.
                if (globalSetting1.ReportCatalogID == reportCatalogID && globalSetting1.IsCancelled) return;

                // In schema-preview mode the data tables are shown in a grid instead of a report,
                // and no engine is run.
                if (reportCatalogID == globalSetting1.ReportCatalogID &&
                                            GlobalVariable.ViewReportDatasourceSchema)
                {
                    ViewReportDatasourceSchema(reportCatalogID);
                    return;
                }
            }

            // The filter is applied again because RetriveReportCatalog may have replaced the
            // DataSet or merged new rows into it, and the row count below must reflect this
            // catalog.
            m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";

            // Zero matching rows means neither the cache nor the re-query found a document for
            // this ID. The check runs on the trimmed ID only for the message text.
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView.Count == 0)
                MessageBox.Show("No report document was found for report catalog id '" + reportCatalogID.Trim() + "'", "Load Report Decoument", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            else
            {
                // The data source and definition views are narrowed to the same catalog because
                // the RDLC adapter receives them as they stand.
                m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";
                m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";


                MDIParent1 mDIParent1 = MDIParent1.Instance();

                mDIParent1.UpdateProgessBar(10, 100, "Setting report catalog");

                // Only the first row whose trimmed, lowercased ReportName is main or mainreport
                // decides the engine. For example, a row named " Main " matches. If no row
                // matches, reportType stays empty, no branch below runs, and only the progress bar
                // moves.
                foreach (DataRowView dr in m_ReportCatalog.Tables["ReportDocument"].DefaultView)
                {
                    if (dr["ReportName"].ToString().Trim().ToLower() == "main" || dr["ReportName"].ToString().Trim().ToLower() == "mainreport")
                    {
                        reportType = dr["ReportType"].ToString().Trim().ToLower();
                        break;
                    }
                }

                // The tests run in order and the first match wins, so a type recognised by more
                // than one test goes to the earliest branch.
                if (ecExtender.ecIsCrystalReports(reportType))
                {
                    LoadCrystalReports(reportCatalogID, "");
                }
                else if (ecExtender.ecIsRdlc(reportType))
                {
                    // The adapter is built once and the drillthrough handler is attached once.
                    // Building it on every load would stack handlers and run each drillthrough
                    // several times.
                    if (rdlcAdapter1 == null)
                    {
                        rdlcAdapter1 = new RdlcAdapter(m_ReportViewer);
                        rdlcAdapter1.DrillthroughCrystalReportsClick += new DrillThroughCrystalReportsEventHandler(rdlcAdapter1_DrillthroughCrystalReportsClick);
                    }
                    // RDLC receives the three filtered views directly and does its own data
                    // retrieval, without RetrieveReportDatasource.
                    rdlcAdapter1.FillReport(m_ReportCatalog.Tables["ReportDocument"].DefaultView, m_ReportCatalog.Tables["DataSource"].DefaultView, m_ReportCatalog.Tables["DataDefinition"].DefaultView);
                }
                else if (ecExtender.ecIsExcelFile(reportType))
                {
                    LoadExcelFile(reportCatalogID, "");
                }
                else if (ecExtender.ecIsWordFile(reportType))
                {
                    LoadWordFile(reportCatalogID, "");
                }
                else if (ecExtender.ecIsPdfFile(reportType))
                {
                    LoadPdfFile(reportCatalogID, "");
                }
                else if (ecExtender.ecIsWordFile(reportType))
                {
                    LoadWordFile(reportCatalogID, "");
                }
                else if (ecExtender.ecIsFlexPivot(reportType))
                {
                    LoadFlexPivot(reportCatalogID, "");
                }
                else if (ecExtender.ecIsFlexReport(reportType))
                {
                    LoadFlexReport(reportCatalogID, "");
                }
                mDIParent1.UpdateProgessBar(95, 100, "Finalizing report");
            }
        }
        #endregion

        #region Excel Report
        /// <summary>
        /// Fills an Excel template with the report data, then shows the result either as an xlsx
        /// file or as a PDF conversion of it.
        /// </summary>
        private void LoadExcelFile(string reportCatalogID, string groupID)
        {
            MDIParent1 mDIParent1 = MDIParent1.Instance();

            mDIParent1.UpdateProgessBar(30, 100, "Retrieving data");

            DataSet ds = null;

            DataTable dtFieldMapping = new DataTable();
            string reportPath = string.Empty;
            string reportTemplatePassword = string.Empty;
            string emptyTables = string.Empty;
            // Besides the data, this call re-points all three filters at the catalog and returns
            // the resolved template path, the password and a comma-separated list of tables with
            // no rows. The password is not used on the Excel path.
            ds = RetrieveReportDatasource(reportCatalogID, groupID, out dtFieldMapping, out reportPath, out reportTemplatePassword, out emptyTables);

            mDIParent1.UpdateProgessBar(50, 100, "Generating report");

            // This passes when either the path exists on disk or the row holds a stored template,
            // so the path may still be missing. That is why the local-file branch below checks
            // File.Exists again.
            if (!IsReportFileExist(reportPath))
            {
                MessageBox.Show("Report template does not exist: " + reportPath);
                mDIParent1.ClearProgessBar();
            }
            else
            {
                if (excelReportAdapter1 == null)
                    excelReportAdapter1 = new ExcelReportAdapter();

                string outputFile = string.Empty;

                // A destination file chosen in the settings dialog wins. Otherwise a temporary
                // file name is built from the row's FileExtension.
                if (globalSetting1 != null && globalSetting1.DestinationFile != null && globalSetting1.DestinationFile.Length > 0)
                    outputFile = globalSetting1.DestinationFile;
                else
                    outputFile = ecFunction.GetTempFileName(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"].ToString().Trim());

                // When the name is not recognised as an Excel file, .xlsx is appended. A
                // destination typed without an extension, such as report, becomes report.xlsx.
                if (!ecExtender.ecIsExcelFile(outputFile))
                    outputFile += ".xlsx";

                // The flag is handed to the fill call. The actual PDF conversion happens further
                // down, driven by the same column.
                bool convertToPdf = false;
                if (ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"].ToString()))
                    convertToPdf = true;

                DataTable dtNoRecordSheet = new DataTable();

                // The stored template bytes are used when UseLocalFile is false and the column has
                // content. A DBNull value prints as an empty string, so the length test is what
                // rules out a missing template.
                if (!ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"].ToString()) &&
                   m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"] != null &&
                   m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"].ToString().Length > 0)
                    excelReportAdapter1.FillExelTemplate((byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"],
                                                                        m_ReportViewer, ds, dtFieldMapping, 
                                                                        m_ReportCatalog.Tables["DataDefinition"].DefaultView, 
                                                                        outputFile, out dtNoRecordSheet, true, convertToPdf);
                else
                {
                    // The local path goes through ecToNewFilePath before use, and it is this
                    // resulting path that is tested and read below.
                    reportPath = ecExtender.ecToNewFilePath(reportPath, reportPath);

                    // Only the local-file fill is guarded. A failure, for example a template
                    // locked by another program, shows the message, clears the progress bar and
                    // returns without showing any output.
                    try
                    {
                        // If the local file is missing, the stored template bytes are the
                        // fallback. If that column is DBNull, the cast throws and ends up in the
                        // catch below.
                        if (System.IO.File.Exists(reportPath))
                            excelReportAdapter1.FillExelTemplate(ecExtender.ecToByte(reportPath), m_ReportViewer, 
                                                                    ds, dtFieldMapping, 
                                                                    m_ReportCatalog.Tables["DataDefinition"].DefaultView, 
                                                                    outputFile, out dtNoRecordSheet, true, convertToPdf);
                        else
                            excelReportAdapter1.FillExelTemplate((byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"],
                                                                    m_ReportViewer, ds, dtFieldMapping, 
                                                                    m_ReportCatalog.Tables["DataDefinition"].DefaultView, 
                                                                     
                                                                    outputFile, out dtNoRecordSheet, true, convertToPdf);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message + "\n\rReport template: " + reportPath + "\n\rIf the above report template is currently used by another application, close it and try again.");
                        mDIParent1.ClearProgessBar();
                        return;
                    }
                }

                // The empty-table warning appears only when ErrorLevelAlert is exactly "High"
                // (case-sensitive here) and at least one table was empty. For example, it reads
                // "No records found on the ff table(s): Lines, Notes", and the report is still
                // shown afterwards.
                if (GlobalVariable.ErrorLevelAlert == "High" && emptyTables.Length > 0)
                {
                    mDIParent1.ClearProgessBar();
                    ecFunction.MessageBoxOnTop("No records found on the ff table(s): " + emptyTables, "Report Datasource");
                }

                mDIParent1.UpdateProgessBar(90, 100, "Generating report");

                string loadFile = outputFile;

                // With PDF conversion on, the workbook is converted to a fresh temporary PDF. A
                // watermark is added only when the viewer's global setting targets this catalog,
                // and that PDF is what gets shown.
                if (ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"].ToString()))
                {
                    string newfile = ecFunction.GetTempFileName("pdf");
                    excelReportAdapter1.Convert2Pdf(outputFile, newfile);
                    outputFile = newfile;
                    if (m_ReportViewer.GlobalReportSetting != null && m_ReportViewer.GlobalReportSetting.ReportCatalogID == reportCatalogID)
                    {
                        outputFile = AddWatermark(outputFile);
                    }

                    ecExtender.ecViewFile(outputFile, (Control)m_ReportViewer, "pdf", null);
                }
                else
                {
                    // The xlsx view also receives dtNoRecordSheet, the table the fill call
                    // returned through its out parameter.
                    ecExtender.ecViewFile(outputFile, (Control)m_ReportViewer, "xlsx", dtNoRecordSheet);
                }

                mDIParent1.UpdateProgessBar(90, 100, "Generating report");
            }

        }
        #endregion

        #region Flex Pivot
        /// <summary>
        /// Shows the data of the first table returned, in a pivot viewer kept per catalog. The
        /// descriptions and the field lists come from the catalog's filtered view, as in the other
        /// engines. Each list is comma-separated; for example "Amount, Qty" gives two data
        /// fields.
        /// </summary>
        private void LoadFlexPivot(string reportCatalogID, string groupID)
        {
            DataSet ds = null;

            DataTable dtFieldMapping = new DataTable();
            string reportPath = string.Empty;
            string reportTemplatePassword = string.Empty;
            string emptyTables = string.Empty;
            // The data is fetched the same way as for the other engines. Only the first table is
            // used below, so a data set with no tables makes ds.Tables[0] throw.
            ds = RetrieveReportDatasource(reportCatalogID, groupID, out dtFieldMapping, out reportPath, out reportTemplatePassword, out emptyTables);


            // The viewer instance is obtained by catalog ID, so reopening the same catalog
            // refreshes the viewer returned for that ID.
            FlexPivotViewer flexPivotViewer = FlexPivotViewer.Instance(reportCatalogID);
            // The description and the three field lists are read from the first row of the
            // DataSource view, which RetrieveReportDatasource has just filtered to this catalog.
            flexPivotViewer.ecSetDataSource(reportCatalogID, m_ReportCatalog.Tables["DataSource"].DefaultView[0]["ReportCatalogDesc"].ToString(),
                                            ds.Tables[0],
                                            ecExtender.ecToStringArray(m_ReportCatalog.Tables["DataSource"].DefaultView[0]["PivotDataFields"].ToString(), ',', true, true),
                                            ecExtender.ecToStringArray(m_ReportCatalog.Tables["DataSource"].DefaultView[0]["PivotRows"].ToString(), ',', true, true),
                                            ecExtender.ecToStringArray(m_ReportCatalog.Tables["DataSource"].DefaultView[0]["PivotColumns"].ToString(), ',', true, true));

            // The viewer is shown with the report viewer as owner only if hidden. A visible one is
            // reused with the new data, and TopMost is cleared so it does not stay above other
            // windows.
            if (!flexPivotViewer.Visible)
                flexPivotViewer.Show((RecordViewer)m_ReportViewer);

            flexPivotViewer.TopMost = false;
            flexPivotViewer.Focus();
        }
        #endregion
        #region Flex Report
        /// <summary>
        /// Loads the catalog through a new FlexReportAdapter. It then either exports a PDF and
        /// shows that, with global settings applied when the dialog targets this catalog, or shows
        /// the rendered document directly.
        /// </summary>
        private void LoadFlexReport(string reportCatalogID, string groupID)
        {
            // The viewer for this catalog is obtained before any data work, so it exists even when
            // the template check below fails.
            FlexReportViewer flexReportViewer = FlexReportViewer.Instance(reportCatalogID);

            DataSet ds = null;

            DataTable dtFieldMapping = new DataTable();
            string reportPath = string.Empty;
            string reportTemplatePassword = string.Empty;
            string emptyTables = string.Empty;
            ds = RetrieveReportDatasource(reportCatalogID, groupID, out dtFieldMapping, out reportPath, out reportTemplatePassword, out emptyTables);


            // When neither the path nor a stored template exists, only a message is shown and the
            // viewer is not displayed.
            if (!IsReportFileExist(reportPath))
                MessageBox.Show("Report file does not exist: " + reportPath);
            else
            {
                // The adapter reads the filtered views as given, so both are pointed at this
                // catalog immediately before the call.
                m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
                m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";

                FlexReportAdapter flexReportAdapter = new FlexReportAdapter(m_ReportViewer);
                flexReportAdapter.LoadReportDocument(m_ReportCatalog.Tables["ReportDocument"].DefaultView, m_ReportCatalog.Tables["DataSource"].DefaultView, m_ReportCatalog.Tables["DataDefinition"].DefaultView);

                // The filters are reset after the adapter call, so DefaultView[0] below refers to
                // this catalog whatever the adapter left in them.
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
                m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
                m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";

                // PDF output: the document is rendered, then exported through a PdfFilter with
                // ShowOptions off, so no options dialog interrupts the export.
                if (ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"].ToString()))
                {
                    string newfile = ecFunction.GetTempFileName("pdf");
                    flexReportAdapter.GetReportDocument().Render();

                    // export directly to a file
                    C1.Win.C1Document.Export.PdfFilter pdfFilter = new C1.Win.C1Document.Export.PdfFilter();
                    pdfFilter.ShowOptions = false;
                    pdfFilter.FileName = newfile;
                    flexReportAdapter.GetReportDocument().RenderToFilter(pdfFilter);

                    // Global settings are applied only when the dialog belongs to this catalog.
                    // Otherwise the second temporary name is dropped and the plain export is
                    // shown.
                    string newFileWithWatermark = ecFunction.GetTempFileName("pdf");
                    if (globalSetting1 != null && globalSetting1.ReportCatalogID == reportCatalogID)
                    {
                        bool IsWatermarkDefined;
                        PdfHelper.AddGlobalSettingToPdfFile(newfile, newFileWithWatermark, globalSetting1, out IsWatermarkDefined);
                    }
                    else
                        newFileWithWatermark = newfile;

                    // ShowPdfInFlexReport decides between the flex viewer and the viewer's
                    // hyperlink explorer. The explorer receives the file as a string array built
                    // by splitting on commas.
                    if (GlobalVariable.ShowPdfInFlexReport)
                    {
                        flexReportViewer.SetPdfDocumentSource = newFileWithWatermark;

                        // Form.Show with an owner throws when the form is already visible, so a
                        // visible viewer is hidden first and then shown again.
                        if (flexReportViewer.Visible) flexReportViewer.Hide();
                        flexReportViewer.Show((RecordViewer)m_ReportViewer);
                        flexReportViewer.TopMost = false;
                        flexReportViewer.Focus();
                    }
                    else
                        m_ReportViewer.ShowHyperlinkExplorer(ecExtender.ecToStringArray(newFileWithWatermark, ',', true, true));
                }
                else
                {
                    // Without PDF conversion, the rendered report document itself becomes the
                    // viewer's source.
                    flexReportViewer.SetDocumentSource = flexReportAdapter.GetReportDocument();

                    if (flexReportViewer.Visible) flexReportViewer.Hide();
                    flexReportViewer.Show((RecordViewer)m_ReportViewer);
                    flexReportViewer.TopMost = false;
                    flexReportViewer.Focus();
                }
            }
        }
        #endregion

        #region Word File
        /// <summary>
        /// Fills a Word template with the report data and shows the result as docx, or as a PDF
        /// conversion of it with an optional watermark. It follows the same template-source rules
        /// as LoadExcelFile.
        /// </summary>
        private void LoadWordFile(string reportCatalogID, string groupID)
        {
            DataSet ds = null;

            DataTable dtFieldMapping = new DataTable();
            string reportPath = string.Empty;
            string reportTemplatePassword = string.Empty;
            string emptyTables = string.Empty;
            ds = RetrieveReportDatasource(reportCatalogID, groupID, out dtFieldMapping, out reportPath, out reportTemplatePassword, out emptyTables);

            if (!IsReportFileExist(reportPath))
                MessageBox.Show("Report file does not exist: " + reportPath);
            else
            {
                if (wordReportAdapter1 == null)
                    wordReportAdapter1 = new WordReportAdapter();

                string outputFile = string.Empty;

                if (globalSetting1 != null && globalSetting1.DestinationFile != null && globalSetting1.DestinationFile.Length > 0)
                    outputFile = globalSetting1.DestinationFile;
                else
                    outputFile = ecFunction.GetTempFileName(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"].ToString().Trim());

                // When the name is not recognised as a Word file, .docx is appended. A destination
                // named letter becomes letter.docx.
                if (!ecExtender.ecIsWordFile(outputFile))
                    outputFile += ".docx";

                // The stored template bytes are used unless UseLocalFile is set or the column is
                // empty. In that case the local file is tried and the stored bytes are the
                // fallback.
                if (!ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"].ToString()) &&
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"] != null && 
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"].ToString().Length > 0)
                    wordReportAdapter1.FillWordTemplate((byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"],
                                                                  ds, dtFieldMapping, 
                                                                  m_ReportCatalog.Tables["DataDefinition"].DefaultView, 
                                                                  outputFile);
                else
                {
                    reportPath = ecExtender.ecToNewFilePath(reportPath, reportPath);

                    if (System.IO.File.Exists(reportPath))
                    {
                        // Only the local-file fill is guarded. On failure a message names the
                        // template and the method returns without showing anything. The
                        // stored-bytes fallback below is not guarded.
                        try
                        {
                            wordReportAdapter1.FillWordTemplate(ecExtender.ecToByte(reportPath), ds, dtFieldMapping,
                                                                m_ReportCatalog.Tables["DataDefinition"].DefaultView,
                                                                outputFile);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Report template: " + reportPath + " was unable to open exclusively. If it's currently used by another application, close it and try again.");
                            return;
                        }
                    }
                    else
                        wordReportAdapter1.FillWordTemplate((byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"],
                                                                ds, dtFieldMapping,
                                                                m_ReportCatalog.Tables["DataDefinition"].DefaultView,
                                                                outputFile);
                }

                // Same conversion rule as the Excel path: a temporary PDF, watermarked only when
                // the viewer's global setting targets this catalog.
                if (ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"].ToString()))
                {
                    string newfile = ecFunction.GetTempFileName("pdf");
                    wordReportAdapter1.Convert2Pdf(outputFile, newfile);
                    outputFile = newfile;
                    if (m_ReportViewer.GlobalReportSetting != null && m_ReportViewer.GlobalReportSetting.ReportCatalogID == reportCatalogID)
                    {
                        outputFile = AddWatermark(outputFile);
                    }

                    ecExtender.ecViewFile(outputFile, (Control)m_ReportViewer, "pdf", null);
                }
                else
                {
                    ecExtender.ecViewFile(outputFile, (Control)m_ReportViewer, "docx", null);
                }
            }
        }
        #endregion

        #region Load PdfFile()
        /// <summary>
        /// Fills a PDF template, passing the catalog ID and the template password, and shows the
        /// output in the flex viewer or the hyperlink explorer. There is no conversion or watermark
        /// step on this path.
        /// </summary>
        private void LoadPdfFile(string reportCatalogID, string groupID)
        {
            // This empty DataSet is replaced by the result of RetrieveReportDatasource on the next
            // line.
            DataSet ds = new DataSet();

            DataTable dtFieldMapping = new DataTable();
            string reportPath = string.Empty;
            string reportTemplatePassword = string.Empty;
            string emptyTables = string.Empty;
            ds = RetrieveReportDatasource(reportCatalogID, groupID, out dtFieldMapping, out reportPath, out reportTemplatePassword, out emptyTables);


            if (!IsReportFileExist(reportPath))
                MessageBox.Show("Report file does not exist: " + reportPath);
            else
            {
                if (pdfReportAdapter1 == null)
                    pdfReportAdapter1 = new PdfReportAdapter();

                string outputFile = string.Empty;

                // A destination from the settings dialog is used when given. Otherwise a temporary
                // PDF name is generated.
                if (globalSetting1 != null && globalSetting1.DestinationFile != null && globalSetting1.DestinationFile.Length > 0)
                    outputFile = globalSetting1.DestinationFile;
                else
                    outputFile = ecFunction.GetTempFileName("pdf");

                // Any name whose extension is not reported as pdf gets .pdf appended. For example,
                // out.txt becomes out.txt.pdf.
                if (ecExtender.ecGetFileExtension(outputFile) != "pdf")
                    outputFile += ".pdf";

                // Template choice as for Excel and Word: stored bytes unless UseLocalFile is set
                // or the column is empty, then the local file, then the stored bytes again.
                if (!ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"].ToString()) &&
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"] != null &&
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"].ToString().Length > 0)
                    pdfReportAdapter1.FillPdfTemplate(reportCatalogID, (byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"], m_ReportViewer, ds, 
                                                                     dtFieldMapping, m_ReportCatalog.Tables["DataDefinition"].DefaultView, outputFile,
                                                                     reportTemplatePassword);
                else
                {
                    reportPath = ecExtender.ecToNewFilePath(reportPath, reportPath);

                    if (System.IO.File.Exists(reportPath))
                        pdfReportAdapter1.FillPdfTemplate(reportCatalogID, ecExtender.ecToByte(reportPath), m_ReportViewer, ds, dtFieldMapping, m_ReportCatalog.Tables["DataDefinition"].DefaultView, outputFile,
                                                          reportTemplatePassword);

                    else
                        pdfReportAdapter1.FillPdfTemplate(reportCatalogID, (byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"], m_ReportViewer, ds, dtFieldMapping, m_ReportCatalog.Tables["DataDefinition"].DefaultView, outputFile,
                                                          reportTemplatePassword);
                }

                // Here the flex viewer is shown without an owner, and the visibility check done on
                // the FlexReport path is not made.
                if (GlobalVariable.ShowPdfInFlexReport)
                {
                    FlexReportViewer flexReportViewer = FlexReportViewer.Instance(reportCatalogID);
                    flexReportViewer.SetPdfDocumentSource = outputFile;
                    flexReportViewer.Show();
                    flexReportViewer.Focus();
                }
                else
                {
                    m_ReportViewer.ShowHyperlinkExplorer(ecExtender.ecToStringArray(outputFile, ',', true, true));
                }
            }
        }
        #endregion

        #region Load Crystal Reports
        /// <summary>
        /// Loads the Crystal document through a single shared adapter. A non-empty groupID limits
        /// ReportDocument to that group's rows, which is how drillthrough targets one report.
        /// </summary>
        private void LoadCrystalReports(string reportCatalogID, string groupID)
        {
            MDIParent1 mDIParent1 = MDIParent1.Instance();
            mDIParent1.UpdateProgessBar(30, 100, "Loading Crystal Report Document");

            if (crystalReportAdapter1 == null)
                crystalReportAdapter1 = new CrystalReportAdapter(m_ReportViewer);

            // Only ReportDocument is narrowed by group. DataSource and DataDefinition always cover
            // the whole catalog.
            if(groupID != null && groupID.Length > 0)
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "' AND GroupID='" + groupID + "'";
            else
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
                
            m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
            m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";

            // The adapter receives the views while the group filter is still active, so it sees
            // only the drillthrough group's documents.
            crystalReportAdapter1.LoadReportDocument(m_ReportCatalog.Tables["ReportDocument"].DefaultView, m_ReportCatalog.Tables["DataSource"].DefaultView, m_ReportCatalog.Tables["DataDefinition"].DefaultView);
            mDIParent1.UpdateProgessBar(80, 100, "Loading Crystal Report Document");

            // All filters are reset to catalog-only afterwards, so later reads of DefaultView[0]
            // are not restricted to the group.
            m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
            m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
            m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
        }

        /// <summary>
        /// Handles a drillthrough raised by the RDLC adapter. The report's GroupID is looked up by
        /// catalog and report name, with an empty string when no row matches, and an empty group
        /// loads the whole catalog.
        /// </summary>
        void rdlcAdapter1_DrillthroughCrystalReportsClick(string reportCatalogID, string reportName)
        {
            string groupID = m_ReportCatalog.Tables["ReportDocument"].ecGetColumnValue<string>("GroupID", "Value", "ReportCatalogID='" + reportCatalogID + "' AND ReportName='" + reportName + "'", "");
            LoadCrystalReports(reportCatalogID, groupID);
        }
        #endregion

        #region Rertieve Report Document
        /// <summary>
        /// Makes sure the cache holds rows for the catalog, optionally shows the settings dialog,
        /// then writes either the dialog's values or fresh database values into the catalog's first
        /// ReportDocument row.
        /// </summary>
        private void RetriveReportCatalog(string reportCatalogID)
        {
            string[] tableName = { "ReportDocument", "DataSource", "DataDefinition" };
            string[] selectTextExp = new string[3];

            // Single quotes in the ID are doubled and a null ID becomes empty. For example, A'1
            // becomes 'A''1'. The same clause, including the not-cancelled status condition, is
            // shared by all three queries.
            string whereClause = " WHERE ReportCatalogID ='" + (reportCatalogID ?? string.Empty).Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled;

            // The document query joins each report document to its file record, which supplies the
            // type, path, template bytes, password, external data source and formats used by the
            // loaders.
            selectTextExp[0] = @"SELECT ReportCatalogID, SeqNo, GroupID, ReportID, ReportName, ReportCaptionExp, FileExtension, ConvertOutputToPDF, 
                                      IsSubReport, IsDrillThroughReport, IsShownSeparately, ReportTitleExp, ReportTemplatePassword,  
                                      ReportType, ReportPath, IsEmbedded, AssemblyName, ReportTemplate, UseLocalFile, ExternalDatasourceFileStream, ExternalDatasource, NumberFormat, DateFormat, FileNameFilter FROM ec_ReportDocument LEFT JOIN (SELECT ReportID2=ReportID, ReportType, FileExtension, ConvertOutputToPDF, ReportDesc, ReportPath, ReportTemplatePassword, IsEmbedded, AssemblyName,  ReportTemplate, UseLocalFile, ExternalDatasource, ExternalDatasourceFileStream, NumberFormat,  DateFormat, FileNameFilter FROM ec_ReportFile) as reportfile ON ReportID2=ReportID " + whereClause;
            // The data source query adds the catalog description and the group's where clause.
            // ISNULL turns a missing group clause into an empty string.
            selectTextExp[1] = @"SELECT ReportCatalogID, SeqNo, ReportCatalogDesc, DataSourceType, SourceTable, DatasetName, TableName, SelectTextExp, WhereClauseExp, GroupWhereClause=ISNULL(GroupWhereClause,''), 
                                      ImageColumns, ImageFilePaths, ExcelTablePrimaryKey, PivotDataFields, PivotColumns, PivotRows, ChartTypeID   
                               FROM ec_ReportDataSource
                               LEFT JOIN (SELECT ReportCatalogID2=ReportCatalogID, GroupID, ReportCatalogDesc, GroupWhereClause FROM ec_ReportCatalog
                                          LEFT JOIN (SELECT GroupID2=GroupID, GroupWhereClause FROM ec_TableGroup) AS g ON GroupID2=GroupID
		                                 ) AS c ON ReportCatalogID2=ReportCatalogID " + whereClause;
            // The definition query adds the object type description, right-trimmed, under the name
            // ObjectType.
            selectTextExp[2] = @"SELECT ReportCatalogID, SeqNo, WorksheetName, ObjectName, ObjectType, TextExp, FieldMappingSelectText 
                               FROM ec_ReportDataDefinition 
                               LEFT JOIN (SELECT ObjectTypeID2=ObjectTypeID, ObjectType=rtrim(ObjectTypeDesc)
                                          FROM ec_ReportObjectType)as objectype 
                                    ON ObjectTypeID2=ObjectTypeID " + whereClause;

            // Without a live settings dialog the cache is dropped, so every load re-queries the
            // database. With one, earlier rows are kept and reused.
            if (globalSetting1 == null || globalSetting1.IsDisposed) if(m_ReportCatalog != null) m_ReportCatalog = null;

            if (m_ReportCatalog == null)
            {
                m_ReportCatalog = DataSetFactory.ExecuteQueryToDataSet(GlobalVariable.AppConnString, tableName, selectTextExp);
            }


            // If the cache has no rows for this catalog, the three queries are run again and
            // merged in. Merge adds the new rows to the existing tables instead of replacing the
            // DataSet.
            m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";

            if(m_ReportCatalog.Tables["ReportDocument"].DefaultView.Count == 0)
            {
                m_ReportCatalog.Merge(DataSetFactory.ExecuteQueryToDataSet(GlobalVariable.AppConnString, tableName, selectTextExp));
            }

            // A catalog with no report document is left to the caller's message.
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView.Count == 0) return;


            // The dialog is shown modally, owned by the viewer. It is filled from the row only
            // when it switches to a new catalog, so changes the user made are kept for repeated
            // loads of the same catalog.
            if (GlobalVariable.ShowGlobalSettings)
            {
                if (globalSetting1 == null || globalSetting1.IsDisposed) globalSetting1 = GlobalSetting.Instance();

                if (globalSetting1.ReportCatalogID != reportCatalogID)
                {
                    globalSetting1.ReportCatalogID = reportCatalogID;
                    SetInitalReportSetup(reportCatalogID);
                }

                globalSetting1.ShowDialog((Form)m_ReportViewer);
                globalSetting1.Activate();

                // A cancel leaves the row untouched. The caller sees IsCancelled and stops.
                if (globalSetting1.IsCancelled) return;
            }

            Cursor.Current = Cursors.WaitCursor;

            // When the dialog belongs to this catalog, its values overwrite the cached row. A
            // chosen file with UseFileTemplate of 1 also replaces path, type, password and
            // extension, and forces UseLocalFile to 1 so the loaders read that file instead of
            // stored bytes.
            if (globalSetting1 != null && reportCatalogID == globalSetting1.ReportCatalogID)
            {
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"] = globalSetting1.ConvertExcelReportToPDF;
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"] = globalSetting1.FileNameDatasource;
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"] = globalSetting1.NumberFormat;

                if (globalSetting1.FileName.Length > 0 && globalSetting1.UseFileTemplate == 1)
                {
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"] = globalSetting1.FileName;
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportType"] = globalSetting1.FileType;
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"] = globalSetting1.FileNamePassword;
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"] = ecExtender.ecGetFileExtension(globalSetting1.FileName);
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"] = 1;
                }
            }
            else
            {
                // Otherwise the document query runs again and the first result row's values are
                // copied back, undoing any dialog values left in the cached row by an earlier
                // load.
                DataTable dt = DataSetFactory.ExecuteQuery<DataTable>(selectTextExp[0].ToString(), null);

                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"] = dt.Rows[0]["ReportPath"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportType"] = dt.Rows[0]["ReportType"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"] = dt.Rows[0]["ReportTemplatePassword"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"] = dt.Rows[0]["FileExtension"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"] = dt.Rows[0]["ExternalDatasource"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"] = dt.Rows[0]["NumberFormat"];
                m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"] = dt.Rows[0]["UseLocalFile"]; 
                
                // An empty FileExtension is derived from ReportPath, since temporary output names
                // are built from this column.
                if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"] == null || m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"].ToString().Length == 0)
                    m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"] = ecExtender.ecGetFileExtension(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"].ToString());

                // When a dialog exists, its external data source and number format follow the row,
                // and so do the matching GlobalVariable values that RetrieveReportDatasource
                // reads.
                if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"] != null && globalSetting1 != null)
                {
                    globalSetting1.FileNameDatasource = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"].ToString();
                    GlobalVariable.FileNameDatasource = globalSetting1.FileNameDatasource;
                }

                if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"] != null && globalSetting1 != null)
                {
                    globalSetting1.NumberFormat = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"].ToString();
                    GlobalVariable.NumberFormat = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"].ToString();
                }

            }        
        }
        #endregion

        #region External Datasource
        /// <summary>
        /// Adds the tables from an external data file to ds and returns the same instance, so
        /// callers may ignore the return value. An empty name leaves ds unchanged, and a null name
        /// would throw at the length test.
        /// </summary>
        private DataSet AddExternalDatasource(DataSet ds, string fileName)
        {
            if (fileName.Length == 0) return ds;

            DataSet dsExternalSource;

            try
            {
                dsExternalSource = (DataSet)ecFunction.GetExternalDatasource(fileName, ds, null);
            }
            catch (Exception ex)
            {
                // A load failure only shows a message. ds is then returned without external tables
                // and the report continues.
                MessageBox.Show(ex.Message + "\n\rCheck if the external datasource file is currently used by another application, close it and try again.","External Datasource Error Alert",MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                dsExternalSource = null;
            }

            if (dsExternalSource != null)
            {
                // A table is copied only when ds has none of that name, so on a clash the table
                // already in ds wins. Copying lets the source set be disposed afterwards.
                for (int i = 0; i < dsExternalSource.Tables.Count; i++)
                    if (ds.ecGetTableIndex(dsExternalSource.Tables[i].TableName) == -1)
                        ds.Tables.Add(dsExternalSource.Tables[i].Copy());

                dsExternalSource.Dispose();
            }

            return ds;
        }

        /// <summary>
        /// Same merge as the file-name overload, but the external data comes as stored bytes. There
        /// is no empty check before the call, so empty input depends on GetExternalDatasource.
        /// </summary>
        private DataSet AddExternalDatasource(DataSet ds, byte[] externalDatasource)
        {
            DataSet dsExternalSource;

            try
            {
                dsExternalSource = (DataSet)ecFunction.GetExternalDatasource(externalDatasource, ds);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to add external datasource. " + ex.Message, "Add External Datasource", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                dsExternalSource = null;
            }

            if (dsExternalSource != null)
            {
                for (int i = 0; i < dsExternalSource.Tables.Count; i++)
                    if (ds.ecGetTableIndex(dsExternalSource.Tables[i].TableName) == -1)
                        ds.Tables.Add(dsExternalSource.Tables[i].Copy());

                dsExternalSource.Dispose();
            }

            return ds;
        }
        #endregion

        #region View Report Datasource Schema
        /// <summary>
        /// Builds the report data like RetrieveReportDatasource, without field mapping, group
        /// filter or table renaming, and shows all tables in a modal grid dialog that is disposed
        /// once closed.
        /// </summary>
        private void ViewReportDatasourceSchema(string reportCatalogID)
        {
            DataTable dtFieldMapping = new DataTable();

            m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
            DataSet ds = DataSetFactory.GetReportDataSource(m_ReportViewer, m_ReportCatalog.Tables["ReportDocument"].DefaultView, m_ReportCatalog.Tables["DataSource"].DefaultView);

            // The dialog's external file is used when the dialog targets this catalog. Otherwise
            // the stored stream is taken from Rows[0] of the whole table, which is not necessarily
            // the filtered row.
            if (globalSetting1 != null && globalSetting1.ReportCatalogID == reportCatalogID && globalSetting1.FileNameDatasource.Length > 0)
                AddExternalDatasource(ds, ecExtender.ecReplaceGlobalVariables(GlobalVariable.FileNameDatasource));
            else if (m_ReportCatalog.Tables["ReportDocument"].Rows[0]["ExternalDatasourceFileStream"] != null && m_ReportCatalog.Tables["ReportDocument"].Rows[0]["ExternalDatasourceFileStream"].ToString().Length > 0)
                AddExternalDatasource(ds, (byte[])m_ReportCatalog.Tables["ReportDocument"].Rows[0]["ExternalDatasourceFileStream"]);

            // The grid is shown only when at least one table came back.
            if (ds != null && ds.Tables.Count > 0)
            {
                DatasetViewerC1 datasouceSchemaViewer = new DatasetViewerC1();
                datasouceSchemaViewer.Setup(ds, true);
                datasouceSchemaViewer.ShowDialog();
                datasouceSchemaViewer.Dispose();
            }
        }
        #endregion

        #region Watermark
        /// <summary>
        /// Returns the path of a watermarked copy of inputFile, or inputFile itself when no image
        /// or text watermark is set or the helper reports none was applied. The caller must make
        /// sure GlobalReportSetting is not null.
        /// </summary>
        private string AddWatermark(string inputFile)
        {
            string newInputFile = ecFunction.GetTempFileName("pdf");
            try
            {
                if (m_ReportViewer.GlobalReportSetting.ImageWatermark.Length > 0 || m_ReportViewer.GlobalReportSetting.TextWatermark.Length > 0)
                {
                    // The helper's out flag decides whether the new temporary file replaces the
                    // input. If it is false, the temporary name is not used.
                    bool IsWatermarkDefined = true;
                    PdfHelper.AddGlobalSettingToPdfFile(inputFile, newInputFile, m_ReportViewer.GlobalReportSetting, out IsWatermarkDefined);
                    if (IsWatermarkDefined)
                        inputFile = newInputFile;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return inputFile;
        }
        #endregion

        #region utils
        /// <summary>
        /// Copies the catalog's first ReportDocument row into the settings dialog when the dialog
        /// switches to a new catalog. This gives the user the stored values as defaults.
        /// </summary>
        private void SetInitalReportSetup(string reportCatalogID)
        {
            //ReportDocument view
            globalSetting1.ReportID = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportID"].ToString();

            // The dialog keeps the PDF flag as 1 or 0. RetriveReportCatalog writes that number
            // back into ConvertOutputToPDF, and ecToBool reads it there.
            if (ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ConvertOutputToPDF"].ToString()))
                globalSetting1.ConvertExcelReportToPDF = 1;
            else
                globalSetting1.ConvertExcelReportToPDF = 0;

            // A file name is offered only when the template is null or UseLocalFile is set. With a
            // stored template the name stays empty.
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"] == null || ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"].ToString()))
            {
                if(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"] != null)
                    globalSetting1.FileName = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"].ToString();    
                else
                    globalSetting1.FileName = string.Empty;
            }
            else
                globalSetting1.FileName = string.Empty;

            if(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportType"] != null)
                globalSetting1.FileType = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportType"].ToString();

            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"] != null)
                globalSetting1.FileNamePassword = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"].ToString();

            // The extension takes the place of the type only when ReportType is null.
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportType"] == null && m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"] != null)
                globalSetting1.FileType = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileExtension"].ToString();

            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"] != null)
                globalSetting1.FileNameDatasource = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasource"].ToString();
            else
                globalSetting1.FileNameDatasource = string.Empty;

            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"] != null)
                globalSetting1.NumberFormat = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["NumberFormat"].ToString();

            // UseFileTemplate is only raised to 1 here and is not set back to 0 in this method.
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"] != null && ecExtender.ecToBool(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["UseLocalFile"].ToString()))
                globalSetting1.UseFileTemplate = 1;

            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["DateFormat"] != null)
                globalSetting1.DateFormat = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["DateFormat"].ToString();

            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileNameFilter"] != null)
                globalSetting1.FileNameFilter = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["FileNameFilter"].ToString();

            // The destination is cleared so that a new catalog writes to a temporary file until
            // the user picks one.
            globalSetting1.DestinationFile = "";
        }

        /// <summary>
        /// The shared data path for the Excel, Word, PDF, pivot and FlexReport loaders. It points
        /// all three filters at the catalog, adding the group when given, loads the report data,
        /// merges external data, normalises table names and collects field mapping and empty
        /// tables.
        /// </summary>
        private DataSet RetrieveReportDatasource(string reportCatalogID, string groupID, out DataTable dtFieldMapping, out string reportPath, out string reportTemplatePassword, out string emptyTables)
        {
            MDIParent1 mDIParent1 = MDIParent1.Instance();
            mDIParent1.UpdateProgessBar(30, 100, "Retrieving data");

            DataSet ds = null;

            dtFieldMapping = new DataTable();
            reportPath = string.Empty;
            reportTemplatePassword = string.Empty;


            if (groupID != null && groupID.Length > 0)
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "' AND GroupID='" + groupID + "'";
            else
                m_ReportCatalog.Tables["ReportDocument"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";

            m_ReportCatalog.Tables["DataSource"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";
            m_ReportCatalog.Tables["DataDefinition"].DefaultView.RowFilter = "ReportCatalogID ='" + reportCatalogID + "'";

            // Global variable placeholders in the stored path are replaced before it is trimmed
            // and returned to the caller.
            reportPath = ecExtender.ecReplaceGlobalVariables(m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportPath"].ToString()).Trim();
            if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"].ToString() != null)
                reportTemplatePassword = m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplatePassword"].ToString();

            // The database data is built from the filtered document and data source views.
            ds = DataSetFactory.GetReportDataSource(m_ReportViewer, m_ReportCatalog.Tables["ReportDocument"].DefaultView, m_ReportCatalog.Tables["DataSource"].DefaultView);

            // An external file set for this catalog takes priority. With
            // UseExternalDatasourceTablesOnly at 1 the database tables are discarded. An xml file
            // adds the dialog's table, and any other file goes through AddExternalDatasource.
            // globalSetting1 must exist on this path.
            if (GlobalVariable.ReportCatalogID == reportCatalogID && GlobalVariable.FileNameDatasource.Length > 0)
            {
                if (GlobalVariable.UseExternalDatasourceTablesOnly == 1) ds = new DataSet();
                if (globalSetting1.GetExternalDatasouceFileExtension().ToLower() == "xml")
                    ds.Tables.Add(globalSetting1.GetEBIRFormsXmlExternalDatasource());
                else
                    AddExternalDatasource(ds, ecExtender.ecReplaceGlobalVariables(GlobalVariable.FileNameDatasource));
            }
            else
            {
                // Without a catalog-specific file, a stored external stream on the document row is
                // merged, with the same rule for discarding database tables.
                if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasourceFileStream"] != null && m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasourceFileStream"].ToString().Length > 0)
                {
                    if (GlobalVariable.UseExternalDatasourceTablesOnly == 1) ds = new DataSet();
                    AddExternalDatasource(ds, (byte[])m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ExternalDatasourceFileStream"]);
                }
            }

            mDIParent1.UpdateProgessBar(50, 100, "Retrieving data");

            try
            {
                // ecRemoveInSetString removes that marker from each table name. A failure, such as
                // a rename that would duplicate another table name, is swallowed, and the
                // remaining tables keep their current names.
                foreach (DataTable dt in ds.Tables)
                    dt.TableName = ecExtender.ecRemoveInSetString(dt.TableName, "_ExportToT10", '_', '_');
            }
            catch
            { }

            // The field mapping is read after the filters above, so it uses this catalog's first
            // definition row.
            dtFieldMapping = RetrieveReportFieldMapping();

            // For example, tables Header (3 rows), Lines (0) and Notes (0) give "Lines, Notes".
            // When no table is empty, the result is an empty string.
            emptyTables = string.Empty;
            for (int i = 0; i < ds.Tables.Count; i++)
                if (ds.Tables[i].Rows.Count == 0)
                    if (emptyTables.Length == 0)
                        emptyTables = ds.Tables[i].TableName;
                    else
                        emptyTables = emptyTables + ", " + ds.Tables[i].TableName;

            return ds;
        }

        /// <summary>
        /// Runs the FieldMappingSelectText of the first DataDefinition row, after replacing global
        /// variables, and keys the result on its first column. With no row or no text, an empty
        /// table is returned.
        /// </summary>
        private DataTable RetrieveReportFieldMapping()
        {
            DataTable dtFieldMapping = new DataTable();

            try
            {
                if (m_ReportCatalog.Tables["DataDefinition"].DefaultView.Count > 0)
                    if (m_ReportCatalog.Tables["DataDefinition"].DefaultView[0]["FieldMappingSelectText"] != null &&
                                               m_ReportCatalog.Tables["DataDefinition"].DefaultView[0]["FieldMappingSelectText"].ToString().Length > 0)
                    {
                            dtFieldMapping = DataSetFactory.ExecuteQuery<DataTable>(ecExtender.ecReplaceGlobalVariables(m_ReportCatalog.Tables["DataDefinition"].DefaultView[0]["FieldMappingSelectText"].ToString()), null);
                            // If setting the key throws, the catch still returns the queried
                            // table, just without a primary key.
                            dtFieldMapping.ecSetPrimaryKey(dtFieldMapping.Columns[0].ColumnName);
                    }
            }
            catch (Exception ex)
            {
                // Failures are reported only when ErrorLevelAlert is "high" in any letter case.
                // Otherwise they are silent, and the loaders continue with whatever mapping table
                // exists at that point.
                if (GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show(ex.Message, "Retrieve Report Field Mapping", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }

            return dtFieldMapping;
        }

        /// <summary>
        /// True when the path exists on disk or the current document row holds a non-empty
        /// template. It relies on the ReportDocument filter already selecting this catalog.
        /// </summary>
        private bool IsReportFileExist(string reportPath)
        {
            if (System.IO.File.Exists(reportPath))
                return true;
            else if (m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"] != null && m_ReportCatalog.Tables["ReportDocument"].DefaultView[0]["ReportTemplate"].ToString().Length > 0)
                return true;
            else
                return false;
        }
        #endregion

    }
    #endregion

}
