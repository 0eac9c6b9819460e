using System;
using System.Web;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using System.Web.UI;
using System.Deployment.Application;
using System.Data;
using CrystalDecisions.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Interface that has to be implement by RecordViewer
    /// </summary>
    public interface IRecordViewer:IReportViewer
    {

        #region Property
        /// <summary>
        /// Hides IReportViewer.Datasource with the same signature; one public property implements
        /// both, but explicit implementations must cover each interface.
        /// </summary>
        DataSet Datasource { get; set; }
        /// <summary>
        /// General setting that applies across entire report
        /// </summary>
        GlobalSetting GlobalReportSetting { get;}
        #endregion

        #region  Method
        /// <summary>
        /// Repeats IReportViewer's generic EvaluateExpression&lt;T&gt;, and
        /// UnderlyingDataSource&lt;T&gt; below does the same, so one public method serves both.
        /// </summary>
        T EvaluateExpression<T>(String formula);
        /// <summary>
        /// Non-generic overload taking a control as well; it returns a string, not T.
        /// </summary>
        string EvaluateExpression(System.Windows.Forms.Control activeControl, String formula);
        T UnderlyingDataSource<T>(String dataGridName, Boolean currentRowsOnly);
        #endregion

        #region These events will be captured by RecordViewerButton 
        event SaveButtonEventHandler SaveButtonClick;
        /// <summary>
        /// These are methods rather than events, so the outcome of a save is reported by calling
        /// one of them.
        /// </summary>
        void SavingDatasetCompleted(DataSet datasetSaved, String anyMessage);
        void SavingDatasetErrorOccured(String errorMessage);
        /// <summary>
        /// Uses FetchSelectedTablesHandler, while IGridViewer.FetchDataButtonClick uses
        /// DatasetAndStringEventHandler, so one class implementing both needs an explicit
        /// implementation for one.
        /// </summary>
        event FetchSelectedTablesHandler FetchDataButtonClick;
        /// <summary>
        /// event that will be captured by RecordViewerButton 
        /// this event must be absorbed and resubmitted by the parent if one is similar to MasterFile,parentrecordviewer
        /// This event will occur either BIChildRecordViewer or the reason it's not refetching. It 
        /// can refetch by its own or absorb the datasource fetched by parent when this event occurred
        /// </summary>
        event FetchSelectedTablesHandler RefreshDatasourceClick;
        /// <summary>
        /// event that will be captured by RecordViewerButton 
        /// this event must be absorbed and resubmitted by the parent if one is similar to MasterFile,parentrecordviewer
        /// Use this only within the report itself
        /// </summary>
        event GenericEventHandler DTSButtonClick;
        /// <summary>
        /// event that will be captured by RecordViewerButton 
        /// this event must be absorbed and resubmitted by the parent if one is similar to MasterFile,parentrecordviewer
        /// Use this only within the report itself
        /// </summary>
        event GenericEventHandler DBLinkButtonClick;
        /// <summary>
        /// event that will be captured by RecordViewerButton 
        /// this event must be absorbed and resubmitted by the parent if one is similar to MasterFile,parentrecordviewer
        /// Use this only within the report itself
        /// </summary>
        event GenericEventHandler FavouriteButtonClick;
        event PictureButtonEventHandler PictureButtonClick;
        #endregion

        /// <summary>
        /// To Merge Derivative Dataset to Underlying Master Dataset
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="mergeModes"></param>
        /// <param name="primaryKeys"></param>
        /// <param name="sourceColumns"></param>
        /// <param name="targetColumns"></param>
        /// <param name="addNotFoundRecord"></param>
        void MergeDataSet(DataSet ds, String[] mergeModes, String[] primaryKeys, String[] sourceColumns, String[] targetColumns, Boolean addNotFoundRecord);
        /// <summary>
        /// To Merge Derivative Datatable to Underlying Master Dataset
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="mergeMode"></param>
        /// <param name="primaryKeys"></param>
        /// <param name="sourceColumns"></param>
        /// <param name="targetColumns"></param>
        /// <param name="addNotFoundRecord"></param>
        void MergeDataSet(DataTable ds, String mergeMode, String[] primaryKeys, String[] sourceColumns, String[] targetColumns, Boolean addNotFoundRecord);

        /// <summary>
        /// Propagate Datasource through ParentDisplayMember-ChildValueMember Recursively
        /// </summary>
        void SetDataBinding();
        /// <summary>
        /// To Retrieve Collection of C1InputPanel
        /// </summary>
        /// <returns></returns>
        C1.Win.C1InputPanel.C1InputPanel[] GetC1InputPanelArray();
        /// <summary>
        /// To Retrieve Collection of C1TrueDBGrid
        /// </summary>
        /// <returns></returns>
        C1.Win.C1TrueDBGrid.C1TrueDBGrid[] GetC1TrueDBGridArray();
        C1.Win.C1TrueDBGrid.C1TrueDBGrid GetC1TrueDBGrid(string gridName);
        /// <summary>
        /// To Retrieve Collection of C1FlexGrid
        /// </summary>
        /// <returns></returns>
        C1.Win.C1FlexGrid.C1FlexGrid[] GetC1FlexGridArray();
        C1.Win.C1FlexGrid.C1FlexGrid GetC1FlexGrid(string gridName);
        /// <summary>
        /// overriding RecordViewer method SetInternalGridEvents;
        /// </summary>
        void SetInternalGridEvents();
        #region This is Run Master
        ///<summary>
        ///Store Hidden Dataset for Reprinting
        ///</summary>
        DataSet HiddenDataset { get; set; }
        void Refresh();
        void RefreshDatasource();
        void Refresh(DataSet ds);
        /// <summary>
        /// TableGUID, GroupID and DBLinkKey are write-only; callers can set them but cannot read
        /// them back through this interface.
        /// </summary>
        String[] TableGUID { set; }
        String GroupID { set; }
        String DBLinkKey { set; }
        /// <summary>
        /// Get-only; callers receive the container but cannot replace it through this interface.
        /// </summary>
        System.Windows.Forms.Control MainContainer { get;}
        System.Windows.Forms.Control HyperlinkContainer { get; }
       
        System.Windows.Forms.ComboBox ReportCatalogContainer { get; }
        System.Windows.Forms.ComboBox DTSContainer { get; }
        System.Windows.Forms.ComboBox DBLinkContainer { get; }
        System.Windows.Forms.ComboBox FavouriteContainer { get; }
        System.Windows.Forms.ComboBox CommandLineContainer { get; }
        
        /// <summary>
        /// overriding method that is use to retrieve control by the name
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="controlName"></param>
        /// <returns></returns>
        T GetControl<T>(string controlName);
        System.Windows.Forms.Control GetActiveControl();
        event GenericEventHandler HelpButtonClick;
        event HyperlinkButtonEventHandler HyperlinkButtonClick;
       
        /// <summary>
        /// Repeats IReportViewer.ShowHyperlinkExplorer; one public method satisfies both
        /// declarations.
        /// </summary>
        void ShowHyperlinkExplorer(String[] urls);
        /// <summary>
        /// Overloads differ only by photoInGrid; callers choose which one to call.
        /// </summary>
        void ShowImageExplorer(String[] photoIDs) ;
        void ShowImageExplorer(String[] photoIDs, Boolean photoInGrid);
        /// <summary>
        /// Hides no base member; PrintPreview(String) below is a separate overload taking a catalog
        /// ID.
        /// </summary>
        void PrintPreview();
        void PrintPreview(String reportCatalogID);
        void ShowDTSExplorer(String dstCatalogID);


        void OnHyperlinkClosing();
        event GenericEventHandler HyperlinkClosed;
        /// <summary>
        /// This is to generate new record viewer template for reporting through RecordViewerButton
        /// </summary>
        event NewRecordViewerEventHanlder NewRecordViewerButtonClick;
        /// <summary>
        /// The optional flags default to false in each caller. Unlike NewRecordViewerEventHanlder,
        /// this method takes no RetrieveAllRecords or viewerInTabControl arguments.
        /// </summary>
        void ShowNewRecordViewer(String tableGUID, String groupID, String viewerTemplate, String viewerTemplateAssemblyName, String viewerTemplateID, String description, Boolean readOnly=false, Boolean showDialog = false, Boolean topMost = false);
        
        /// <summary>
        /// ImportExportEventHandler passes the DataSet and grid array together in one call.
        /// </summary>
        event ImportExportEventHandler ImportExportButtonClick;
        void ShowImportExportExplorer();
        /// <summary>
        /// Runing Command Line
        /// </summary>
        void RunCommandLine(String  fileName);
        void RunBIReSubmission();
        String PaginationInputPanelGuid { get; set; }
        String PaginationSchema { get; set; }
        String PaginationInstruction { get; set; }
        String CurrentActiveGrid { get; set; }
        Boolean ReadOnly { get; set; }

        void AttachDatasetViewer(System.Windows.Forms.Control controlViewer);
        void SetFocus();
        C1.Win.Chart.FlexChart[] GetC1FlexChartArray();
        Boolean HasChartControl();
      



        #endregion
    }
}
