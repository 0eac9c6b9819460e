/*
 * Loads a Crystal Reports document for a report request described by DataView rows, fills in its
 * title, data source and field text, then prints it or passes it to a viewer. CrystalReportAdapter
 * keeps the last report path and the loaded ReportDocument between calls, so a later request that
 * resolves to the same path and finds the document loaded skips reopening and only refills it. A
 * template stored as bytes in the request row is first written to a temporary .rpt file, which is
 * deleted once the report has been printed or shown. Title, caption and field expressions are
 * evaluated through the IReportViewer. CrystalHelperException is a serializable exception type
 * that also carries a helper for taking the file name out of a path.
 */
using System;
using System.Data;

namespace GarreNia
{
	[Serializable]
	public class CrystalHelperException : Exception {

		public CrystalHelperException() : base() {
		}

		public CrystalHelperException(string message) : base(message) {
		}

		protected CrystalHelperException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}

		public CrystalHelperException(string message, System.Exception inner) : base(message, inner) {
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Returns the text after the last backslash, so "C:\r\a.rpt" gives "a.rpt". Null, a path
		/// with no backslash, and a path whose only backslash is at index 0 (such as "\a.rpt",
		/// since pos must be above 0) are returned unchanged.
		/// </summary>
		public static string FileName(string fullPath) {
			if (fullPath != null) {
				int pos;
				pos = fullPath.LastIndexOf("\\");
				if (pos > 0) {
					return fullPath.Substring(pos + 1);
				}
			}
			return fullPath;
		}
	}


	/// <summary>
	/// Adapter for Crystal Reports.  We want the reports to be transparent to the system;
	/// therefore adapter allows us to only have one place to implement any modification.
	/// </summary>
	class CrystalReportAdapter
	{
		private IReportViewer reportViewer1;
        /// <summary>
        /// Created on the first load, then reused and replaced by whatever ecOpenReportDocument
        /// returns; null until the first call to LoadReportDocument.
        /// </summary>
        private CrystalDecisions.CrystalReports.Engine.ReportDocument m_ReportDocument;
        /// <summary>
        /// Starts as null, so the first request never matches it and always opens a document.
        /// </summary>
        private string m_ReportPath = null;
        private string m_ReportCaption = string.Empty;

		/// <summary>
		/// The viewer is used both to evaluate expressions and to display the finished report.
		/// </summary>
		public CrystalReportAdapter(IReportViewer reportViewer)
		{
			reportViewer1 = reportViewer;
		}

		#region Public methods

		/// <summary>
		/// Loads the Crystal Report, fills it with data and prints or shows it.
		/// </summary>
        public void LoadReportDocument(DataView dvReportDocument, DataView dvDataSource, DataView dvDataDefinition)
        {
			// Stays false unless the resolved local file exists and the row's IsEmbedded value is
			// true.
			bool useEmbedded = false;
			string asmName = string.Empty;
			string reportPath = string.Empty;


            // Only row 0 of dvReportDocument is read for path and template settings. While
            // m_ReportPath is null the comparison fails, so the && short-circuits and IsLoaded is
            // never read on a null document.
            if (m_ReportPath == ecExtender.ecReplaceGlobalVariables(dvReportDocument[0]["ReportPath"].ToString()).Trim() && m_ReportDocument.IsLoaded) 
					CreateReportDocument(dvReportDocument, dvDataSource, dvDataDefinition);
			else {
                // The stored template is used when UseLocalFile is false and the ReportTemplate
                // cell is non-empty; otherwise the path in the row is tried first.
                if (!ecExtender.ecToBool(dvReportDocument[0]["UseLocalFile"].ToString()) && dvReportDocument[0]["ReportTemplate"]!=null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
				{
                    if (dvReportDocument[0]["ReportTemplate"] != null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
                    {
                        byte[] template = (byte[])dvReportDocument[0]["ReportTemplate"];
                        reportPath = ecFunction.GetTempFileName("rpt");
                        // The temporary path is written back into the row, replacing the original
                        // ReportPath value.
                        dvReportDocument[0]["ReportPath"] = reportPath;
                        ecExtender.ecSaveToFile(template, reportPath);
                        m_ReportPath = reportPath;
                        useEmbedded = false;
                    }
				}
				else 
				{
                    // Global variables are replaced and the result trimmed before the path is
                    // passed through ecToNewFilePath.
                    m_ReportPath = ecExtender.ecReplaceGlobalVariables(dvReportDocument[0]["ReportPath"].ToString()).Trim();
                    m_ReportPath = ecExtender.ecToNewFilePath(m_ReportPath, m_ReportPath);
					// If the file is missing and there is no template either, m_ReportPath keeps
					// the resolved path and the document is opened from it with useEmbedded false.
					if (System.IO.File.Exists(m_ReportPath))
                        useEmbedded = ecExtender.ecToBool(dvReportDocument[0]["IsEmbedded"].ToString());
                    else if (dvReportDocument[0]["ReportTemplate"] != null && dvReportDocument[0]["ReportTemplate"].ToString().Length > 0)
                    {
						byte[] template = (byte[])dvReportDocument[0]["ReportTemplate"];
                        reportPath = ecFunction.GetTempFileName("rpt");
                        dvReportDocument[0]["ReportPath"] = reportPath;
						ecExtender.ecSaveToFile(template, reportPath);
						m_ReportPath = reportPath;
						useEmbedded = false;
                    }
				}
                // AssemblyName is read only when the report is loaded as embedded.
                if (useEmbedded) asmName = dvReportDocument[0]["AssemblyName"].ToString();
				else asmName = string.Empty;
				if (m_ReportDocument == null) m_ReportDocument = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
				// The existing instance is passed in and the returned document replaces the field.
				m_ReportDocument = CrystalReportsExtender.ecOpenReportDocument(m_ReportDocument, m_ReportPath, useEmbedded, asmName);
				// The data is filled only when the open succeeded; the printing or showing below
				// runs in either case.
				if (m_ReportDocument.IsLoaded) CreateReportDocument(dvReportDocument, dvDataSource, dvDataDefinition);
			}
            // Printer settings come from GlobalVariable; the printer name is changed only when one
            // is set.
            if (GlobalVariable.PrinterName.Length > 0) m_ReportDocument.PrintOptions.PrinterName = GlobalVariable.PrinterName;
            // Arguments are copies, collated (false), first page and last page.
            if (GlobalVariable.PrintToPrinter)
                m_ReportDocument.PrintToPrinter(GlobalVariable.PrinterNumberOfCopies, false, GlobalVariable.PrinterStartingPage, GlobalVariable.PrinterEndingPage);
            else
            {
                // reportPath is still empty here unless a template was written to a temporary file
                // in this call, so only that temporary file is the target of the delete that
                // follows.
                reportViewer1.ShowReportViewerForCrystalReports(m_ReportDocument, GetReportCaption(dvReportDocument));
            }
			//delete temp template
            ecFunction.DeleteFile(reportPath);
        }

        /// <summary>
        /// Fills the title, then the data source, then the field text; each step is skipped when
        /// its view has no rows.
        /// </summary>
        private void CreateReportDocument(DataView dvReportDocument, DataView dvDataSource, DataView dvDataDefinition)
        {
            if (dvReportDocument.Count > 0) SetReportTitle(dvReportDocument);
            if (dvDataSource.Count > 0) SetReportDataSource(dvReportDocument, dvDataSource);
            if (dvDataDefinition.Count > 0) SetReportDataDefinition(dvReportDocument, dvDataDefinition);
        }

        public CrystalDecisions.CrystalReports.Engine.ReportDocument GetReportDocument()
        {
            return m_ReportDocument;
        }

		#endregion

		#region Private methods

		#region Report methods
        #region SetReportTitle
        /// <summary>
        /// Every row with a non-blank ReportTitleExp is applied, each to the report or subreport
        /// named in its ReportName, so several rows can set several titles.
        /// </summary>
        private void SetReportTitle(DataView dvReportDocument)
        {
            string reportTitle = string.Empty;
            foreach (DataRowView rowViewReportDocument in dvReportDocument)
            {
                if (rowViewReportDocument["ReportTitleExp"] != null && rowViewReportDocument["ReportTitleExp"].ToString().Trim().Length > 0)
                {
                    reportTitle = rowViewReportDocument["ReportTitleExp"].ToString().Trim();
                    reportTitle = reportViewer1.EvaluateExpression<string>(reportTitle);
                    CrystalReportsExtender.ecSetReportTitle(m_ReportDocument, rowViewReportDocument["ReportName"].ToString().Trim(), reportTitle);
                }
            }
        }
        #endregion
        #region SetReportDataSource
        /// <summary>
        /// The DataSet built from the request and source rows is bound to the report under the name
        /// "Main".
        /// </summary>
        private void SetReportDataSource(DataView dvReportDocument, DataView dvDataSource)
        {
            System.Data.DataSet dataset = DataSetFactory.GetReportDataSource(reportViewer1, dvReportDocument, dvDataSource);
            CrystalReportsExtender.ecSetDataSource<DataSet>(m_ReportDocument, "Main", dataset);
        }
        #endregion
        #region SetReportDataDefinition
        private void SetReportDataDefinition(DataView dvReportDocument, DataView dvDataDefinition)
        {
			string reportCatalogID=string.Empty;;
			string seqNo=string.Empty ;;
			string reportName=string.Empty ;;
            string[] objectName=null ;;
			string[] objectType=null;
			string[] textExp=null;

            // For each report row, the definition view is filtered to that row's catalog ID and
            // sequence number, and the matching objects are updated.
            foreach (DataRowView rowViewReportDocument in dvReportDocument)
            {
                reportCatalogID=rowViewReportDocument["reportCatalogID"].ToString();
				seqNo=rowViewReportDocument["SeqNo"].ToString().Trim();
				reportName=rowViewReportDocument["ReportName"].ToString().Trim();

                // Single quotes in the ID are doubled for the filter syntax, so O'Neil becomes
                // 'O''Neil'; SeqNo is inserted unquoted. The filter stays on the caller's view
                // after the method returns.
                dvDataDefinition.RowFilter = "ReportCatalogID='" + reportCatalogID.Replace("'", "''") + "' and seqno=" + seqNo;

                objectName = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition,"ObjectName","");
                objectType = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition,"ObjectType","");
				textExp=DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition,"TextExp","");

				if (objectName !=null && textExp !=null)
				{
					// Each text expression is replaced in place by its evaluated string.
					for (int i=0;i<textExp.Length;i++) textExp[i]=reportViewer1.EvaluateExpression<string>(textExp[i]);
					// The names "main" and "mainreport", in any letter case, target the main
					// document; any other name is opened as a subreport of it.
					if (reportName.ToLower()=="main" || reportName.ToLower()=="mainreport") CrystalReportsExtender.ecSetDataDefinition(m_ReportDocument, objectName,objectType,textExp);
					else CrystalReportsExtender.ecSetDataDefinition(CrystalReportsExtender.ecOpenSubReport(m_ReportDocument,reportName),objectName,objectType,textExp);
				}
            }
        }

        /// <summary>
        /// Uses the same row filtering as SetReportDataDefinition, but applies suppress, can-grow,
        /// position and size values per object instead of text.
        /// </summary>
        private void SetReportDefinition(DataView dvReportDocument, DataView dvReportDefinition)
        {
            string reportCatalogID=string.Empty;;
            string seqNo=string.Empty ;;
            string reportName=string.Empty ;;
            foreach (DataRowView rowViewReportDocument in dvReportDocument)
            {
                reportCatalogID=rowViewReportDocument["reportCatalogID"].ToString();
                seqNo=rowViewReportDocument["SeqNo"].ToString().Trim();
                reportName=rowViewReportDocument["ReportName"].ToString().Trim();
                dvReportDefinition.RowFilter = "ReportCatalogID='" + reportCatalogID.Replace("'", "''") + "' and seqno=" + seqNo;
                string[] objectName=DatasetExtender.ecGetColumnValuesToStringArray(dvReportDefinition,"ObjectName","");
                bool[] isSuppress=DatasetExtender.ecGetColumnValuesToBoolArray(dvReportDefinition,"Suppress","");
                bool[] canGrow=DatasetExtender.ecGetColumnValuesToBoolArray(dvReportDefinition,"CanGrow","");
                int[] xPosition=DatasetExtender.ecGetColumnValuesToIntArray(dvReportDefinition,"xPosition","");
                int[] yPosition=DatasetExtender.ecGetColumnValuesToIntArray(dvReportDefinition,"yPosition","");
                int[] width=DatasetExtender.ecGetColumnValuesToIntArray(dvReportDefinition,"width","");
                int[] height=DatasetExtender.ecGetColumnValuesToIntArray(dvReportDefinition,"height","");
                if (objectName !=null)
                {
                    if (reportName.Trim().ToLower()=="main" || reportName.Trim().ToLower()=="mainreport") CrystalReportsExtender.ecSetReportDefinition(m_ReportDocument, objectName,isSuppress,canGrow,xPosition,yPosition,width,height);
                    else CrystalReportsExtender.ecSetReportDefinition(CrystalReportsExtender.ecOpenSubReport(m_ReportDocument,reportName),objectName,isSuppress,canGrow,xPosition,yPosition,width,height);
                }
            }
        }

        #endregion

        #region GetReportCaption
        /// <summary>
        /// Returns the first caption from a row whose ReportCaptionExp is non-empty and evaluates
        /// without throwing. A row that throws is skipped and the next row is tried; if no row
        /// succeeds, an empty string is returned. Unlike the title, the emptiness check here is
        /// made before trimming.
        /// </summary>
        private string GetReportCaption(DataView dvReportDocument)
        {
            string caption = string.Empty;
            foreach (DataRowView rowViewReportDocument in dvReportDocument)
            {
                if (rowViewReportDocument["ReportCaptionExp"] != null && rowViewReportDocument["ReportCaptionExp"].ToString().Length > 0)
                {
                    try
                    {
                        caption = ecExtender.ecReplaceGlobalVariables(rowViewReportDocument["ReportCaptionExp"].ToString().Trim());
                        caption=reportViewer1.EvaluateExpression<string>(caption);
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            return caption;
        }
        #endregion

		#endregion

		#endregion
	}
}
