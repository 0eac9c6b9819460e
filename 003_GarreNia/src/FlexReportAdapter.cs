/*
 * Loads a FlexReport definition from stored template bytes, a file on disk or a type in an
 * assembly, then binds data tables, global-variable text and per-field values to it. The public
 * LoadReportDocument drives everything: it picks the source, loads it, then calls
 * CreateReportDocument, which sets the data source, then global values, then data definitions in
 * that order. One C1FlexReport instance is kept and reused across calls, along with the last
 * resolved report path. Errors in each stage are shown in a message box and swallowed rather than
 * rethrown.
 */
using C1.Win.FlexViewer;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.FlexReport;
using C1.Win.C1Document;

namespace GarreNia
{
    internal class FlexReportAdapter
    {
        /// <summary>
        /// Viewer used both to build the report's data set and to evaluate data-definition
        /// expressions.
        /// </summary>
        private IReportViewer reportViewer1;
        private C1FlexReport m_ReportDocument;
        /// <summary>
        /// Last resolved local report path; starts null and is only set on the local-file branch,
        /// so it works as a cache key for skipping a reload.
        /// </summary>
        private string m_ReportPath = null;
        private string m_ReportCaption = string.Empty;

        public FlexReportAdapter(IReportViewer reportViewer)
        {
            reportViewer1 = reportViewer;
        }

        /// <summary>
        /// Only the first row of dvReportDocument is read here, though SetReportDataDefinition
        /// later walks every row of it.
        /// </summary>
        public void LoadReportDocument(DataView dvReportDocument, DataView dvDataSource, DataView dvDataDefinition)
        {
            bool bIsEmbedded = false;
            string sAssemblyName = string.Empty;

            // The same report object is reused between calls, so a failed load leaves the previous
            // definition in place.
            if (m_ReportDocument == null)
                m_ReportDocument = new C1FlexReport();

            // When the resolved path matches the cached one, the definition is not reloaded and
            // only the data and values are rebound; on the first call the cache is null and never
            // equal to a trimmed string.
            if (m_ReportPath == ecExtender.ecReplaceGlobalVariables(dvReportDocument[0]["ReportPath"].ToString()).Trim())
                CreateReportDocument(m_ReportDocument, dvReportDocument, dvDataSource, dvDataDefinition);
            else
            {
                // Stored template bytes win unless UseLocalFile is true or no template is stored.
                if (!ecExtender.ecToBool(dvReportDocument[0]["UseLocalFile"].ToString()) && dvReportDocument[0]["ReportTemplate"] != null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
                {
                    if (dvReportDocument[0]["ReportTemplate"] != null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
                    {
                        System.IO.Stream oRpt = new System.IO.MemoryStream((Byte[])dvReportDocument[0]["ReportTemplate"]);
                        m_ReportDocument.Load(oRpt, dvReportDocument[0]["ReportName"].ToString());
                        bIsEmbedded = false;
                    }
                }
                else
                {
                    // The cached path is updated before the existence check, so a later call with
                    // the same path takes the rebind-only branch even if nothing was loaded from
                    // it.
                    m_ReportPath = ecExtender.ecReplaceGlobalVariables(dvReportDocument[0]["ReportPath"].ToString()).Trim();
                    m_ReportPath = ecExtender.ecToNewFilePath(m_ReportPath, m_ReportPath);
                    if (File.Exists(m_ReportPath))
                    {
                        // Embedded means the report is created as a type from an assembly rather
                        // than loaded from the file; the assembly name is only read in that case.
                        bIsEmbedded = ecExtender.ecToBool(dvReportDocument[0]["IsEmbedded"].ToString());
                        if (bIsEmbedded)
                            sAssemblyName = dvReportDocument[0]["AssemblyName"].ToString();
                        else
                            sAssemblyName = string.Empty;

                        LoadReportDocument(m_ReportDocument, m_ReportPath, bIsEmbedded, sAssemblyName, dvReportDocument[0]["ReportName"].ToString());
                    }
                    else if (dvReportDocument[0]["ReportTemplate"] != null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
                    {
                        System.IO.Stream oRpt = new System.IO.MemoryStream((Byte[])dvReportDocument[0]["ReportTemplate"]);
                        m_ReportDocument.Load(oRpt, dvReportDocument[0]["ReportName"].ToString());
                        bIsEmbedded = false;
                    }
                }
                // Passes the field rather than a local so that an instance created from an
                // assembly in the private overload is the one that receives the data.
                CreateReportDocument(m_ReportDocument, dvReportDocument, dvDataSource, dvDataDefinition);
            }
        }

        /// <summary>
        /// The path is resolved again here, so a path already resolved by the caller goes through
        /// the same replacement twice.
        /// </summary>
        private void LoadReportDocument(C1FlexReport flexReport, string reportFileName, bool isEmbedded, string assemblyName, string reportName)
        {
            reportFileName = ecExtender.ecToNewFilePath(ecExtender.ecReplaceGlobalVariables(reportFileName), reportFileName);
            try
            {
                if (isEmbedded)
                {
                    var reportAssembly = ecFunction.GetAssembly(assemblyName);
                    // The instance created from the assembly replaces the stored report object.
                    flexReport = (C1FlexReport)reportAssembly.CreateInstance(reportName);
                    m_ReportDocument = flexReport;
                }
                else
                {
                    // Loads the named report definition from the file into the existing instance.
                    flexReport.Load(reportFileName, reportName);
                }
            }
            catch (Exception ex)
            {
                // Load errors are reported and swallowed, so the caller continues with whatever
                // report object it already had.
                MessageBox.Show(ex.Message, MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Order matters: values set by SetReportDataDefinition come after SetGlobalValues and
        /// overwrite text it set on the same fields. An empty data source view skips binding
        /// entirely.
        /// </summary>
        private void CreateReportDocument(C1FlexReport flexReport, DataView dvReportDocument, DataView dvDataSource, DataView dvDataDefinition)
        {
            if (dvDataSource.Count > 0)
                SetReportDataSource(flexReport,dvReportDocument, dvDataSource);

            SetGlobalValues(flexReport);

            if (dvDataDefinition.Count > 0)
                SetReportDataDefinition(flexReport,dvReportDocument, dvDataDefinition);
        }

        /// <summary>
        /// Returns null until LoadReportDocument has run once.
        /// </summary>
        public C1FlexReport GetReportDocument()
        {
            return m_ReportDocument;
        }

        /// <summary>
        /// The main report gets the table named like the report (ignoring case), the only table if
        /// there is one, or else table 0. Zero tables makes the index throw, which lands in the
        /// catch below.
        /// </summary>
        private void SetReportDataSource(C1FlexReport flexReport, DataView dvReportDocument, DataView dvDataSource)
        {
            var rptSource = DataSetFactory.GetReportDataSource(reportViewer1, dvReportDocument, dvDataSource);

            try
            {
                bool bIsFound = false;
                foreach (DataTable dt in rptSource.Tables)
                {
                    string sTableName = dt.TableName;
                    if (rptSource.Tables.Count == 1 ||
                        flexReport.ReportName.ToLower() == sTableName.ToLower() ||
                        flexReport.ReportName.ToLower() == dt.TableName.ToLower()
                        )
                    {
                        flexReport.DataSource.Recordset = dt;
                        bIsFound = true;
                        break;
                    }
                }
                if (bIsFound == false)
                    flexReport.DataSource.Recordset = rptSource.Tables[0];

                int sno = 0;
                // sno counts subreport fields in the order the collection yields them and picks a
                // fallback table for subreports whose name matches no table.
                foreach (var field in flexReport.Fields)
                {
                    // Subreports are recognised by type name, compared in lower case.
                    if (field.GetType().UnderlyingSystemType.Name.ToLower() == "subreportfield")
                    {
                        sno = sno + 1;
                        bool bIsFoundSR = false;
                        var sfReport = (SubreportField)flexReport.Fields[field.Name];
                        foreach (DataTable dt in rptSource.Tables)
                        {
                            string sTableName = dt.TableName;
                            if (rptSource.Tables.Count == 1 ||
                                field.Name.ToLower() == sTableName.ToLower() ||
                                field.Name.ToLower() == dt.TableName.ToLower()
                                )
                            {
                                sfReport.Subreport.DataSource.Recordset = dt;
                                bIsFoundSR = true;
                                break;
                            }
                        }
                        // Example with three tables and three unmatched subreports: sno 1 takes
                        // Tables[1], sno 2 takes Tables[2], sno 3 is out of range and takes the
                        // last table, Tables[2].
                        if (bIsFoundSR == false)
                            if (sno < rptSource.Tables.Count)
                                sfReport.Subreport.DataSource.Recordset = rptSource.Tables[sno];
                            else
                                sfReport.Subreport.DataSource.Recordset = rptSource.Tables[rptSource.Tables.Count - 1];
                    }
                }


            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Datasource was not set property. \r " + ex.Message, MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Every report document row has its definitions filtered and evaluated, but values are
        /// written only for rows named main or mainreport; the filter is left set on
        /// dvDataDefinition afterwards.
        /// </summary>
        private void SetReportDataDefinition(C1FlexReport flexReport, DataView dvReportDocument, DataView dvDataDefinition)
        {
            string sReportCatalogID = string.Empty;
            string sSeqNo = string.Empty;
            string rptCaption = string.Empty;

            string[] sObjectName = null;
            string[] sObjectType = null;
            string[] sTextExp = null;

            foreach (System.Data.DataRowView dr in dvReportDocument)
            {
                sReportCatalogID = dr["reportCatalogID"].ToString();
                sSeqNo = dr["SeqNo"].ToString().Trim();
                rptCaption = dr["ReportName"].ToString().Trim();

                // Single quotes in the catalog ID are doubled for the filter expression; the
                // sequence number is inserted unquoted as a number.
                dvDataDefinition.RowFilter = "ReportCatalogID='" + sReportCatalogID.Replace("'", "''") + "' and seqno=" + sSeqNo;
                sObjectName = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectName", "");
                sObjectType = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectType", "");
                sTextExp = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "TextExp", "");
                // The three arrays are treated as parallel by index.
                if (((sObjectName != null) && (sTextExp != null)))
                {
                    // Each stored expression is replaced in place by its evaluated string before
                    // being applied.
                    for (int i = 0; i < sTextExp.Length; i++)
                        sTextExp[i] = reportViewer1.EvaluateExpression<string>(sTextExp[i]);

                    if (rptCaption.ToLower() == "main" || rptCaption.ToLower() == "mainreport")
                        SetDataDefinitionValues(flexReport, sObjectName, sObjectType, sTextExp);
                }

            }
        }

        /// <summary>
        /// Each type code is accepted as an uppercase letter or a full name in any case; F and T
        /// both set TextField text, and unknown codes are ignored. The first failing entry stops
        /// the remaining ones.
        /// </summary>
        private void SetDataDefinitionValues(C1FlexReport flexReport, string[] objectNames, string[] objectTypes, string[] values)
        {
            try
            {
                for (int i = 0; i < objectNames.Length; i++)
                {
                    if (objectTypes[i] == "F" || objectTypes[i].ToLower() == "formulafield")
                    {
                        TextField txtField = (TextField)flexReport.Fields[objectNames[i]];
                        txtField.Text = values[i];
                    }
                    else if (objectTypes[i] == "P" || objectTypes[i].ToLower() == "parameterfield")
                    {
                        ReportParameter param = flexReport.Parameters[objectNames[i]];
                        param.Value = values[i];
                    }
                    else if (objectTypes[i] == "T" || objectTypes[i].ToLower() == "textbox")
                    {
                        TextField txtField = (TextField)flexReport.Fields[objectNames[i]];
                        txtField.Text = values[i];
                    }
                    else if (objectTypes[i] == "I" || objectTypes[i].ToLower() == "imagefield")
                    {
                        ImageField imgField = (ImageField)flexReport.Fields[objectNames[i]];
                        imgField.Picture = values[i];
                    }
                    else if (objectTypes[i] == "B" || objectTypes[i].ToLower() == "barcodefield")
                    {
                        BarCodeField barField = (BarCodeField)flexReport.Fields[objectNames[i]];
                        barField.Text = values[i];
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are shown only when the alert level is high; otherwise they are silent.
                if (GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show(ex.Message, MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Only text fields whose name starts with @ are touched; the text is set to the name with
        /// global variables replaced, and only when that replacement changed the name.
        /// </summary>
        private void SetGlobalValues(C1FlexReport flexReport)
        {
            try
            {
                foreach (var field in flexReport.Fields)
                {
                    TextField txtField = field as TextField;
                    if (txtField != null && ecExtender.ecLeft(txtField.Name, 1) == "@")
                    {
                        string fldName = ecExtender.ecReplaceGlobalVariables(txtField.Name);
                        if (txtField.Name != fldName)
                            txtField.Text = ecExtender.ecReplaceGlobalVariables(txtField.Name);
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show(ex.Message, MethodInfo.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
    }
}
