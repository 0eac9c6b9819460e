/*
 * Builds RDLC reports from three DataViews, all filtered by ReportCatalogID: report documents,
 * per-report data definitions and data sources. For each report row, it loads the report XML,
 * patches values from the definition rows into it, and gives the main report its parameters and
 * data. The result either goes to a viewer obtained from IReportViewer or is exported and printed.
 * FillReport has to run SetupReportNames and SetupXMLDocument before rendering, because both
 * arrays are indexed by row position. The three views' RowFilter is shared state: it is narrowed
 * repeatedly during a run and reset to the whole catalog afterwards. Drillthrough renders the
 * target report through RefreshReport, or raises an event for Crystal Reports targets.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;

using Microsoft.Reporting.WinForms;

using ecCommon;
using ecTools;

namespace GarreNia
{
	/// <summary>
	/// Summary description for RdlcAdapter.
	/// </summary>
	class RdlcAdapter
	{
		
		/// <summary>
		/// Supplies and shows viewers and evaluates expressions; GetDataSource also casts it to
		/// IRecordViewer to run queries.
		/// </summary>
		private IReportViewer m_IReportViewer;
		/// <summary>
		/// Set by SetupXMLDocument from the first report document row. Every RowFilter uses it, and
		/// it decides whether the cached XML documents are rebuilt.
		/// </summary>
		private string m_ReportCatalogID;
		private T10ReportViewer t10ReportViewer; 
		/// <summary>
		/// One slot per report document row in setup order; slots for rows that are not RDLC stay
		/// null.
		/// </summary>
		private XmlDocument[] m_XmlDocuments;
		/// <summary>
		/// Same positions as m_XmlDocuments; only RDLC rows receive a trimmed name, so other slots
		/// stay null.
		/// </summary>
		private string[] m_ReportNames;
		private string[] m_ReportCaptions;

		#region Data references
		/// <summary>
		/// Kept so the drillthrough and subreport handlers, which run after FillReport returns, can
		/// re-filter the same views.
		/// </summary>
		private DataView m_ReportDocument;
		private DataView m_DataSource;
		private DataView m_DataDefinition;
		#endregion Data references

		#region Event references
		/// <summary>
		/// Raised with the catalog ID and the target report name when a drillthrough points at a
		/// Crystal Reports row.
		/// </summary>
		public event DrillThroughCrystalReportsEventHandler DrillthroughCrystalReportsClick;
        #endregion Event references

		/// <summary>
		/// Constructs an adapter with typed argument(s)
		/// </summary>
		/// <param name="winformReportViewer"></param>
		public RdlcAdapter(IReportViewer winformReportViewer)
		{
			// Every viewer, every expression evaluation and every query goes through this
			// reference.
			m_IReportViewer = winformReportViewer;
		}

		/// <summary>
		/// The views are stored first, because GetGroupID and the later handlers read the stored
		/// references rather than the arguments.
		/// </summary>
		public void FillReport(DataView dvReportDocument, DataView dvDataSource, DataView dvDataDefinition)
		{
			m_ReportDocument = dvReportDocument;
			m_DataSource = dvDataSource;
			m_DataDefinition = dvDataDefinition;

			// Names must be set up before the XML, since both are read by GetReportIndex through
			// the same row positions.
			SetupReportNames(dvReportDocument);
			// This also sets m_ReportCatalogID, which every filter built afterwards depends on.
			SetupXMLDocument(dvReportDocument, dvDataDefinition);

            // The global flag chooses between printing straight away and showing a viewer. In both
            // cases "MainReport" selects the row named main or mainreport.
            if (!GlobalVariable.PrintToPrinter)
            {
                RefreshReport(null, "MainReport",
                    dvReportDocument, dvDataSource, dvDataDefinition, null);
            }
            else
                PrintToPrinter(null, "MainReport",
                   dvReportDocument, dvDataSource, dvDataDefinition, null);
		}
        /// <summary>
        /// Runs the same per-row loop as RefreshReport, but into a new LocalReport that is exported
        /// and printed instead of shown.
        /// </summary>
        private void PrintToPrinter(ReportViewer mm_RdlcViewer, 
            string reportName, 
            DataView dvReportDocument, 
            DataView dvDataSource, 
            DataView dvDataDefinition, 
            IList<ReportParameter> reportParameterList)
        {
            //LocalReport
            LocalReport localReport =  new LocalReport();
            // Lets report images that point at external paths or URLs load.
            localReport.EnableExternalImages = true;

            // Narrows the rows to the named report's group, so only that report and its subreports
            // are loaded. For example, if the main row has GroupID G1, the filter is
            // ReportCatalogID='<catalog>' AND GroupID='G1'.
            dvReportDocument.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND GroupID='" + GetGroupID(m_ReportCatalogID, reportName, m_ReportDocument) + "'";
            RdlcPrintToPrinterHelper rdlcHelper;
            foreach (DataRowView drv in dvReportDocument)
            {
                // Narrows the definition rows to this report's SeqNo, so only its own values are
                // patched into its XML.
                if(dvDataDefinition != null) dvDataDefinition.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND Seqno=" + drv["SeqNo"].ToString();
                // The XML is patched before it is turned into a stream on the next lines, so the
                // loaded definition already contains the substituted values.
                SetReportDataDefinition(m_XmlDocuments[this.GetReportIndex(drv["ReportName"].ToString())], dvDataDefinition, reportParameterList);
                //RdlcViewer Report
                if (ecExtender.ecToBool(drv["IsSubReport"].ToString()))
                    localReport.LoadSubreportDefinition(drv["ReportName"].ToString(), XMLExtender.ecToMemoryStream(m_XmlDocuments[this.GetReportIndex(drv["ReportName"].ToString())]));
                else
                    localReport.LoadReportDefinition(XMLExtender.ecToMemoryStream(m_XmlDocuments[GetReportIndex(drv["ReportName"].ToString())]));
                //NOTE: Main report should not necessary be the first report defined in the Report document.
                //The report has to be determined by checking for the MainReport name
                if (drv["ReportName"].ToString().ToLower() == reportName.Trim().ToLower() || drv["ReportName"].ToString().ToLower() == "main")
                {
                    // The parameter filter is appended to the SeqNo filter, so only
                    // ReportParameter rows of this report become parameters. This narrowing lasts
                    // until ReportCatalogFilter resets the view.
                    if (localReport.GetParameters().Count > 0)
                    {
                        dvDataDefinition.RowFilter = dvDataDefinition.RowFilter + " AND ObjectType='ReportParameter'";
                        localReport.SetParameters(GetReportParameters(dvDataDefinition, reportParameterList));
                    }

                    // Each matching data source row becomes one ReportDataSource on the main
                    // report.
                    if (dvDataSource != null) dvDataSource.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND Seqno=" + drv["SeqNo"].ToString();
                    SetReportDataSource(localReport, dvDataSource, reportParameterList);
                }
            }
            // Attached after all definitions are loaded; the handler supplies data when rendering
            // reaches a subreport.
            localReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

            // The helper exports the report, prints it and is then disposed, in that order.
            rdlcHelper = new RdlcPrintToPrinterHelper();
            rdlcHelper.Export(localReport);
            rdlcHelper.Print();
            rdlcHelper.Dispose();

            // Widens all three views back to the whole catalog for later drillthrough and
            // subreport lookups.
            ReportCatalogFilter(m_ReportCatalogID);

        }
		/// <summary>
		/// A null viewer means a first render, so a new one is requested, titled with the report's
		/// evaluated caption. Drillthrough passes in the viewer it has already created.
		/// </summary>
		private void RefreshReport(ReportViewer mm_RdlcViewer, string reportName, 
            DataView dvReportDocument, DataView dvDataSource, 
            DataView dvDataDefinition, IList<ReportParameter> reportParameterList)
		{
            if (mm_RdlcViewer == null)
                mm_RdlcViewer = m_IReportViewer.GetReportViewerForRdlc(GetReportCaption(m_ReportCatalogID, reportName, m_ReportDocument, reportParameterList));

			// Lets report images that point at external paths or URLs load.
			mm_RdlcViewer.LocalReport.EnableExternalImages = true;

			// Same group narrowing as in PrintToPrinter: only rows sharing the named report's
			// GroupID are loaded.
			dvReportDocument.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND GroupID='" + GetGroupID(m_ReportCatalogID, reportName, m_ReportDocument) + "'";

			foreach (DataRowView drv in dvReportDocument)
			{
                // Narrows the definition rows to this report's SeqNo before its XML is patched.
                if(dvDataDefinition != null) dvDataDefinition.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND Seqno=" + drv["SeqNo"].ToString();
				// The XML is patched before it is turned into a stream, so the loaded definition
				// carries the substituted values.
				SetReportDataDefinition(m_XmlDocuments[GetReportIndex(drv["ReportName"].ToString())], dvDataDefinition, reportParameterList);
                //RdlcViewer Report
                if (ecExtender.ecToBool(drv["IsSubReport"].ToString()))
                    mm_RdlcViewer.LocalReport.LoadSubreportDefinition(drv["ReportName"].ToString(), XMLExtender.ecToMemoryStream(m_XmlDocuments[GetReportIndex(drv["ReportName"].ToString())]));
                else
                    mm_RdlcViewer.LocalReport.LoadReportDefinition(XMLExtender.ecToMemoryStream(m_XmlDocuments[GetReportIndex(drv["ReportName"].ToString())]));
                //NOTE: Main report should not necessary be the first report defined in the Report document.
                //The report has to be determined by checking for the MainReport name
                if (drv["ReportName"].ToString().ToLower() == reportName.Trim().ToLower() || drv["ReportName"].ToString().ToLower() == "main")
                {
                    // The appended filter keeps only ReportParameter rows of this SeqNo and stays
                    // in place until ReportCatalogFilter runs.
                    if (mm_RdlcViewer.LocalReport.GetParameters().Count > 0)
                    {
                        dvDataDefinition.RowFilter = dvDataDefinition.RowFilter + " AND ObjectType='ReportParameter'";
                        mm_RdlcViewer.LocalReport.SetParameters(GetReportParameters(dvDataDefinition, reportParameterList));
                    }

                    // Each matching data source row becomes one ReportDataSource on the main
                    // report.
                    if (dvDataSource != null) dvDataSource.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND Seqno=" + drv["SeqNo"].ToString();
                    SetReportDataSource(mm_RdlcViewer.LocalReport, dvDataSource, reportParameterList);
                }
            }
            // Handlers are attached to this viewer only. A drillthrough gets a new viewer from
            // RefreshReport, which attaches its own handlers.
            mm_RdlcViewer.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
            mm_RdlcViewer.Drillthrough += new DrillthroughEventHandler(m_RdlcViewer_Drillthrough);

            //Must call RefreshReport before displaying the report
            mm_RdlcViewer.RefreshReport();
            // The viewer is handed over only after RefreshReport has processed the report.
            m_IReportViewer.ShowReport(mm_RdlcViewer);

			// Widens all three views back to the whole catalog once rendering is set up.
			this.ReportCatalogFilter(m_ReportCatalogID);
        }

		/// <summary>
		/// e.ReportPath is used as the target report's name. The built-in drillthrough is always
		/// cancelled; the target is either announced through the event or rendered in a new viewer
		/// with the parameters passed from the clicked report.
		/// </summary>
		private void m_RdlcViewer_Drillthrough(object sender, DrillthroughEventArgs e)
		{
            // Finds the target row so that its ReportType can be checked; row 0 of this filtered
            // view is taken as the target.
            m_ReportDocument.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "' AND ReportName='" + e.ReportPath + "'";
            string reportPath = e.ReportPath;
			if (ecExtender.ecIsCrystalReports(m_ReportDocument[0]["ReportType"].ToString()))
			{
				// Cancelled so the viewer does not try to load the Crystal Reports target as a
				// local report.
				e.Cancel = true;
                DrillthroughCrystalReportsClick(m_ReportCatalogID, reportPath);
			}
			else
			{
				// The source report is read for OriginalParametersToDrillthrough, which the
				// target's caption, XML values and parameters are evaluated with.
				LocalReport localReport = (LocalReport) e.Report;
				e.Cancel = true;
                //NOTE: We have to reset the data because the new report catalog ID
				//has been reassigned.
				m_ReportDocument.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "'";
				// All three views must cover the whole catalog again, or GetGroupID, SeqNo
				// filtering and GetReportCaption would search only the single target row.
				m_DataSource.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "'";
				m_DataDefinition.RowFilter = "ReportCatalogID='" + m_ReportCatalogID + "'";


                // Titles the new viewer with the target's caption after drillthrough parameter
                // substitution.
                ReportViewer rdlcViewer = m_IReportViewer.GetReportViewerForRdlc(GetReportCaption(m_ReportCatalogID, reportPath, m_ReportDocument, localReport.OriginalParametersToDrillthrough));
                // Passing the viewer skips the request at the top of RefreshReport, and the
                // parameter list enables {ReportParameter...} tokens in the target's expressions.
                RefreshReport(rdlcViewer, e.ReportPath.Trim(), m_ReportDocument, m_DataSource, m_DataDefinition, localReport.OriginalParametersToDrillthrough);
			}

            // Widens all three views back to the whole catalog after either branch.
            this.ReportCatalogFilter(m_ReportCatalogID);
		}
		/// <summary>
		/// Sets the same catalog-only filter on all three views; it is the reset state that other
		/// methods assume between runs.
		/// </summary>
		private void ReportCatalogFilter(string reportCatalogID)
		{
			m_ReportDocument.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";
            m_DataSource.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";
            m_DataDefinition.RowFilter = "ReportCatalogID='" + reportCatalogID + "'";

		}

		
		
		#region Local Methods
		/// <summary>
		/// Filters data sources by the catalog of the report document row named e.ReportPath, then
		/// adds every row that remains. If no row matches, GetRowFilter returns an empty filter and
		/// every data source row in the view is added.
		/// </summary>
		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
            m_DataSource.RowFilter = this.GetRowFilter(m_ReportCatalogID, e.ReportPath, m_ReportDocument);
			foreach(DataRowView drv in m_DataSource)
				e.DataSources.Add(new ReportDataSource(drv["TableName"].ToString().Trim(), GetDataSource(drv, null)));
		}
		/// <summary>
		/// Finds the first row whose name matches, reads ReportCaptionExp, and evaluates it with
		/// the parameters. The names main and mainreport stand for each other: asking for
		/// MainReport matches a row named main.
		/// </summary>
		private string GetReportCaption(string reportCatalogID, string reportName, DataView dvReportDocument, IList<ReportParameter> reportParameterList)
		{
			string strCaption = string.Empty;

			// The caller's filter is saved and restored, so looking up a caption never changes
			// what the view shows.
			string saveRowFilter = dvReportDocument.RowFilter;

            reportName = reportName.Trim();
			// A view filtered down to nothing is opened up completely, so the search can still
			// find the row.
			if (dvReportDocument.Count == 0)
				dvReportDocument.RowFilter = "";

			foreach(DataRowView drv in dvReportDocument)
			{
                //NOTE: generalized main report reading using the following naming convention:
                //ReportName = main for a main report without and ReportName = mainreport for a main report with subreport(s).
                if (reportName.ToLower() == "main" || reportName.ToLower() == "mainreport")
                {
                    if (drv["ReportName"].ToString().ToLower() == "main" || drv["ReportName"].ToString().ToLower() == "mainreport")
                    {
                        if (strCaption != null) strCaption = drv["ReportCaptionExp"].ToString().Trim();
                        break;
                    }
                }
                else
                {
				    if (drv["ReportName"].ToString().ToLower() == reportName.ToLower()) 
				    {
					    if (strCaption != null) strCaption = drv["ReportCaptionExp"].ToString().Trim();
					    break;
				    }
                }

			}

			dvReportDocument.RowFilter = saveRowFilter;

			// An empty caption is returned as it is, without evaluation.
			if(strCaption != null && strCaption.Length > 0)
				strCaption = this.ParseStringExpression(strCaption, reportParameterList);
			return strCaption;
		}
		
		/// <summary>
		/// Returns the trimmed GroupID of the first row with a matching name, or an empty string if
		/// none matches. The search runs over the unfiltered view, and main or mainreport stand for
		/// each other.
		/// </summary>
		private string GetGroupID(string reportCatalogID, string reportName, DataView dvReportDocument)
		{
			string groupID = string.Empty;

			string saveRowFilter = dvReportDocument.RowFilter;

			// Clearing the filter lets the search see rows excluded by the current filter. The
			// saved filter is put back below.
			dvReportDocument.RowFilter = "";

			foreach(DataRowView drv in dvReportDocument)
			{
                //NOTE: generalized main report reading using the following naming convention:
                //ReportName = main for a main report without and ReportName = mainreport for a main report with subreport(s).
                if (reportName.ToLower() == "main" || reportName.ToLower() == "mainreport")
                {
                    if (drv["ReportName"].ToString().ToLower() == "main" || drv["ReportName"].ToString().ToLower() == "mainreport")
                    {
                        if (drv["GroupID"] != null) groupID = drv["GroupID"].ToString().Trim();
                        break;
                    }
                }
                else
                {
				    if (drv["ReportName"].ToString().ToLower() == reportName.ToLower())
				    {
					    if (drv["GroupID"] != null) groupID = drv["GroupID"].ToString().Trim();
					    break;
				    }
                }
			}
			
			// The caller's filter is restored before returning, so the group lookup leaves the
			// view as it found it.
			dvReportDocument.RowFilter = saveRowFilter;

			return groupID;
		}
		/// <summary>
		/// Matches trimmed names case-sensitively and returns a filter on that row's
		/// ReportCatalogID, or an empty string when no row matches.
		/// </summary>
		private string GetRowFilter(string reportCatalogID, string reportName, DataView dvReportDocument)
		{
			string strRowFilter = string.Empty;

			string saveRowFilter = dvReportDocument.RowFilter;

			dvReportDocument.RowFilter = "";

			foreach(DataRowView drv in dvReportDocument)
			{
				
				if(drv["ReportName"].ToString().Trim() == reportName.Trim())
				{
					strRowFilter = "ReportCatalogID='" + drv["ReportCatalogID"] + "'";
					break;
				}
			}

			dvReportDocument.RowFilter = saveRowFilter;

			return strRowFilter;
		}
		#endregion Local Methods
		
		/// <summary>
		/// Returns the array position of the report, or -1. A request for main accepts the first
		/// slot named main or mainreport; any other name must equal a slot exactly after trimming,
		/// including case.
		/// </summary>
		private int GetReportIndex(string reportName)
		{
			for(int i=0; i < m_ReportNames.Length; i++)
			{
                //Allow for main and mainreport names as main report.
                if (reportName.ToLower().Trim() == "main")
                {
                    if (m_ReportNames[i].Trim().ToLower() == "main" || m_ReportNames[i].Trim().ToLower() == "mainreport") return i;
                }
                else
                {
				    if(m_ReportNames[i].Trim() == reportName.Trim()) return i;
			    }
			}
			return -1;
		}
		/// <summary>
		/// The arrays are sized to the view's row count, and positions follow row order. A row that
		/// is not RDLC still uses up a position, but its name slot stays null.
		/// </summary>
		public void SetupReportNames(DataView dvReportDocument)
		{
			int i = 0;
			m_ReportCaptions = new string[dvReportDocument.Count];
			m_ReportNames = new string[dvReportDocument.Count];
			foreach(DataRowView drv in dvReportDocument)
			{
				if(ecExtender.ecIsRdlc(drv["ReportType"].ToString()))
				{
					m_ReportNames[i] = drv["ReportName"].ToString().Trim();
				}
				i++;
			}
		}
		/// <summary>
		/// XML documents are rebuilt only when the first row's catalog ID differs from the cached
		/// one, or when none are loaded yet, so refilling the same catalog reuses the documents.
		/// The view must have at least one row.
		/// </summary>
		public void SetupXMLDocument(DataView dvReportDocument, DataView dvDataDefinition)
		{
			string reportPath = string.Empty;
			bool isEmbedded = false;
			string assemblyName = string.Empty;

			if(m_ReportCatalogID != dvReportDocument[0]["ReportCatalogID"].ToString().Trim() || m_XmlDocuments == null)
			{
				m_XmlDocuments = new XmlDocument[dvReportDocument.Count];
				m_ReportCatalogID = dvReportDocument[0]["ReportCatalogID"].ToString().Trim();
				
				int i = 0;
				foreach(DataRowView drv in dvReportDocument)
				{
					// Global variables in the stored path are substituted before the path is used.
					reportPath = ecExtender.ecReplaceGlobalVariables(drv["ReportPath"].ToString());

					// AssemblyName is read only for embedded rows; other rows pass an empty name.
					isEmbedded = ecExtender.ecToBool(drv["IsEmbedded"].ToString());
					if (isEmbedded) assemblyName = drv["AssemblyName"].ToString();
					else assemblyName = string.Empty;

					if (ecExtender.ecIsRdlc(drv["ReportType"].ToString()))
					{
						m_XmlDocuments[i] = new XmlDocument();
						// Both flags are read from the current row. A stored template blob is
						// used unless UseLocalFile is set; otherwise the path, after
						// global-variable substitution, or the embedded resource in AssemblyName
						// is loaded.
						if(!ecExtender.ecToBool(drv["UseLocalFile"].ToString()) && 
							drv["ReportTemplate"] != null && drv["ReportTemplate"].ToString().Length>0)
						{
							// The stored template is read as raw bytes and parsed from a stream.
							byte[] imageData = (byte[])drv["ReportTemplate"];
							m_XmlDocuments[i].Load(ecExtender.ecToStream(imageData));
						}
						else
							XMLExtender.ecLoad(m_XmlDocuments[i], reportPath, isEmbedded, assemblyName);
					}
					// The counter advances for every row, so slots stay aligned with m_ReportNames
					// even where the row is not RDLC.
					i++;
				}
			}
		}
		/// <summary>
		/// Does nothing when the view is null or empty. Otherwise it reads ObjectName, ObjectType
		/// and TextExp into arrays taken from the same rows, evaluates every TextExp, and writes
		/// each non-parameter value into the XML by type and name.
		/// </summary>
		private void SetReportDataDefinition(XmlDocument xmlDoc, DataView dvDataDefinition, IList<ReportParameter> reportParameterList)
		{
			if(dvDataDefinition != null && dvDataDefinition.Count > 0)
			{
				string strCaption = string.Empty;
				string strCatalogID = string.Empty;
				
				string[] objectNameArray = null;
				string[] objectTypeArray = null;
				string[] textExpArray = null;

				objectNameArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectName", "");
				objectTypeArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectType", "");
				textExpArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "TextExp", "");

				// Every expression is evaluated here, including ones for ReportParameter rows that
				// the next loop skips.
				for (int i = 0; i < textExpArray.Length; i++) textExpArray[i] = ParseStringExpression(textExpArray[i], reportParameterList);

				for(int i = 0 ; i < objectNameArray.Length ;i++)
				{
					//Report Parameter are handled separately.
					if(objectTypeArray[i].Trim().ToLower() != "reportparameter") XMLExtender.ecFindAndReplace(xmlDoc, objectTypeArray[i].Trim(), objectNameArray[i].Trim(), "Value", textExpArray[i]);
				}
			}

		}
		/// <summary>
		/// Returns null for an empty view; otherwise it makes one parameter per row, named by
		/// ObjectName, with the evaluated TextExp as its value. Callers filter the view down to
		/// ReportParameter rows first.
		/// </summary>
		private ReportParameter[] GetReportParameters(DataView dvDataDefinition, IList<ReportParameter> reportParameterList)
		{
            ReportParameter[] reportParameterArray = null;
            string strCaption = string.Empty;
            string strCatalogID = string.Empty;

            string[] objectNameArray = null;
            string[] objectTypeArray = null;
            string[] textExpArray = null;

            if (dvDataDefinition.Count > 0)
            {
                objectNameArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectName", "");
                objectTypeArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "ObjectType", "");
                textExpArray = DatasetExtender.ecGetColumnValuesToStringArray(dvDataDefinition, "TextExp", "");

                for (int i = 0; i < textExpArray.Length; i++) textExpArray[i] = ParseStringExpression(textExpArray[i], reportParameterList);

                // Sized to the row count, and filled from arrays read from those same rows.
                reportParameterArray = new ReportParameter[dvDataDefinition.Count];

                for (int i = 0; i < objectNameArray.Length; i++)
                {
                    reportParameterArray[i] = new ReportParameter(objectNameArray[i], textExpArray[i]);
                }
            }
            return reportParameterArray;
		}
		/// <summary>
		/// Adds one data source per row, named by the untrimmed TableName; the subreport handler
		/// trims the name instead.
		/// </summary>
		private void SetReportDataSource(LocalReport localReport, DataView dvDataSource, IList<ReportParameter> reportParameterList)
		{
			foreach(DataRowView drv in dvDataSource)
			{
                localReport.DataSources.Add(new ReportDataSource(drv["TableName"].ToString(), GetDataSource(drv, reportParameterList)));
			}
		}

		/// <summary>
		/// Reads the query parts from one data source row, evaluates the select and where
		/// expressions through the viewer, splits the image column and path lists on commas, and
		/// runs the query through DataSetFactory. GroupWhereClause is passed on as it was read.
		/// </summary>
		private DataView GetDataSource(DataRowView drv, IList<ReportParameter> reportParameterList)
		{
			DataView dvDataSource = null;
			string strCatalogID = string.Empty;
			string strSelectTextExp = string.Empty;
			string strWhereClauseExp = string.Empty;

			strCatalogID = drv["TableName"].ToString();
			strSelectTextExp = ecExtender.ecReplaceGlobalVariables(drv["SelectTextExp"].ToString());
			strWhereClauseExp =  drv["WhereClauseExp"].ToString();

            string[] imageColumns, imagePaths;

            string strGroupWhereClause = drv["GroupWhereClause"].ToString();

            // Global variables have already been replaced in the select text before this
            // evaluation.
            strSelectTextExp = this.m_IReportViewer.EvaluateExpression<string>(strSelectTextExp);
            strWhereClauseExp = this.m_IReportViewer.EvaluateExpression<string>(strWhereClauseExp);

            // An absent or empty column list is passed on as null.
            if (drv["ImageColumns"] != null && drv["ImageColumns"].ToString().Length > 0) imageColumns = ecExtender.ecToStringArray(drv["ImageColumns"].ToString(), ',', true, true);
            else imageColumns = null;

            if (drv["ImageFilePaths"] != null && drv["ImageFilePaths"].ToString().Length > 0) imagePaths = ecExtender.ecToStringArray(drv["ImageFilePaths"].ToString(), ',', true, true);
            else imagePaths = null;
            
            //Inject the dependencies
            dvDataSource = DataSetFactory.ExecuteQuery<DataView>((IRecordViewer)m_IReportViewer,
                drv["DataSourceType"].ToString(),
				drv["sourceTable"].ToString(),
                strCatalogID, strSelectTextExp, strWhereClauseExp, strGroupWhereClause, imageColumns, imagePaths, false);

			return dvDataSource;
		}

        /// <summary>
        /// Parameter tokens are replaced before the viewer evaluates the text, so the evaluator
        /// sees literal values. Without a parameter list, only the evaluation step runs.
        /// </summary>
        private string ParseStringExpression(string strExp, IList<ReportParameter> reportParameterList)
        {
            string resultExpression = string.Empty;
            //Report parameters are only injected when the report is called
            //by a parameterized report.
            if (reportParameterList != null && reportParameterList.Count > 0)
                strExp = ParseReportParameter(strExp, reportParameterList);
            strExp = m_IReportViewer.EvaluateExpression<string>(strExp);
            return strExp;
        }
        private string ParseReportParameter(string strExp, IList<ReportParameter> reportParameterList)
        {
            string strParameter = string.Empty;
            string strValues = string.Empty;
            string[] objectParts;
            int startPos = 0;
            int offset = 0;

            // Accepted tokens are {ReportParameter.x}, {ReportParameter.x.Values},
            // {ReportParameter.x.SQLValues} and {ReportParameter.x.SQLValues.Format}. For example,
            // {ReportParameter.Region.Values} splits into "{ReportParameter", "Region" and
            // "Values}". The closing brace is stripped before names are compared
            // case-insensitively. Substitution stops at the first token whose name is not
            // among the passed parameters.
            while (strExp.IndexOf("{ReportParameter") >= 0)
            {
                // The extracted token includes its braces, so replacing it removes the whole token
                // text from the expression.
                strParameter = ecExtender.ecSubstringInset(strExp, "{ReportParameter", "}", out startPos, out offset);
                objectParts = strParameter.Split(new char[] { '.' });
                bool replaced = false;

                foreach (ReportParameter rpt in reportParameterList)
                {
                    if (rpt.Name.ToLower() == objectParts[1].Replace("}", "").ToLower())
                    {
                        // The runtime type name of the first value is passed on, so that the
                        // formatting helper can choose how to render the values.
                        string typeName = rpt.Values[0].GetType().UnderlyingSystemType.Name;
                        string customFormat=null;
                        if (objectParts.Length > 2)
                        {
                            //Assumption: Count = 0 for '{ReportParameter.x}' strExp and Count = 1 for '{ReportParameter.x.SQLValues}' strExp
                            if (objectParts[2].Replace("}", "").ToLower() == "values" || objectParts[2].Replace("}", "").ToLower() == "sqlvalues")
                            {
                                //Custom format using {ReportParameter.x.SQLValues.Format}
                                if (objectParts.Length > 3) customFormat = objectParts[3];
                                strValues = ecExtender.ecToStringSqlWhereInClauseFormat(ecExtender.ecGetReportParameterValues(rpt), typeName, customFormat);
                                // SQLValues output is converted once more after the IN-list
                                // formatting; plain Values output is kept in the IN-list form.
                                if (objectParts[2].Replace("}", "").ToLower() == "sqlvalues") strValues = ecExtender.ecConvertSqlWhereInToParserFormat(strValues);
                            }
                            else strValues = rpt.Values[0];
                        }
                        else strValues = rpt.Values[0];

                        // string.Replace substitutes every occurrence of this exact token at once.
                        // For example, {ReportParameter.Region} with Values[0] North becomes North
                        // everywhere.
                        strExp = strExp.Replace(strParameter, strValues);
                        replaced = true;
                        break;
                    }
                }
                // Without this stop, a token naming no passed parameter would be found again on
                // every pass and never leave the loop.
                if (!replaced) break;
            }
            return strExp;
        }

        /// <summary>
		/// Get a specific value from the original report document
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		private string GetReportDocumentDataRowviewValue(string columnName, string reportCatalogID, string reportName)
		{
			// Returns the trimmed value of columnName from the first row with a matching name,
			// where main and mainreport stand for each other; if none matches, it returns an empty
			// string.
			string strValue = string.Empty;

			string saveRowFilter = m_ReportDocument.RowFilter;

            //NOTE: generalized main report reading using the following naming convention:
            //ReportName = main for a main report without and ReportName = mainreport for a main report with subreport(s).
            reportName = reportName.Trim();

			// The view is searched unfiltered and its saved filter is put back afterwards.
			m_ReportDocument.RowFilter = "";
			foreach(DataRowView drv in m_ReportDocument)
			{
                if (reportName.ToLower() == "main" || reportName.ToLower() == "mainreport")
                {
                    if (drv["ReportName"].ToString().ToLower() == "main" || drv["ReportName"].ToString().ToLower() == "mainreport")
                    {
                        if (strValue != null) strValue = drv[columnName].ToString().Trim();
                        break;
                    }
                }
                else
                {
                    if (drv["ReportName"].ToString().ToLower() == reportName.ToLower())
                    {
                        if (strValue != null) strValue = drv[columnName].ToString().Trim();
                        break;
                    }
                }
			}
			m_ReportDocument.RowFilter = saveRowFilter;

			return strValue;
		}
	}
}
