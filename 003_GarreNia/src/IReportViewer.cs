/*
 * Base viewer contract shared by the grid, input-panel and record viewers. It exposes two print
 * events of the same string-based handler type, a pair of RDLC members and a Crystal Reports entry
 * point. It also carries the common data surface: a DataSet, a read-only global setting, formula
 * evaluation and typed grid data lookup.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Microsoft.Reporting.WinForms;
using CrystalDecisions.CrystalReports.Engine;
using System.Data;

namespace GarreNia
{
    /// <summary>
    /// Interface that has to be implement by IReportViewer
    /// </summary>
    public interface IReportViewer
    {


        event PrintPreviewEventHandler PrintButtonClick;
        event PrintPreviewEventHandler PrintPreviewButtonClick;

        #region Printing RDLC
        /// <summary>
        /// Two-step RDLC flow: get a ReportViewer for a caption, then pass a ReportViewer back to
        /// ShowReport.
        /// </summary>
        ReportViewer GetReportViewerForRdlc(String reportCaption);
        void ShowReport(ReportViewer rdlcReporViewer);

        #endregion

        #region Printing Crystal Reports
        /// <summary>
        /// Unlike RDLC, a single call takes the ReportDocument and caption and returns the
        /// CrystalReportViewer.
        /// </summary>
        CrystalReportViewer ShowReportViewerForCrystalReports(ReportDocument reportDocument, String reportCaption);
        #endregion

        void ShowHyperlinkExplorer(String[] urls);

        #region Property
        DataSet Datasource { get; set; }
        /// <summary>
        /// General setting that applies across entire report
        /// </summary>
        GlobalSetting GlobalReportSetting { get;}
        #endregion

        #region  Method
        T EvaluateExpression<T>(String formula);
        T UnderlyingDataSource<T>(String dataGridName, Boolean currentRowsOnly);
        #endregion
    }
}
