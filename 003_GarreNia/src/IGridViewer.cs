/*
 * Defines a grid-based viewer on top of IReportViewer, built around C1TrueDBGrid controls bound to
 * a DataSet. It repeats Datasource, EvaluateExpression and UnderlyingDataSource from the base
 * interface, so one public member in an implementer satisfies both. Toolbar actions go out as
 * events, and for saving and pictures a matching method lets the handler pass its result back.
 * Lookup and parent-table settings are write-only, so callers can push them in but never read them
 * back.
 */
using System.Data;
using System;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Web.UI;
using C1.Win.C1TrueDBGrid;
using System.Deployment.Application;



namespace GarreNia
{
    /// <summary>
    /// Interface that has to be implement by RecordViewer
    /// </summary>
    interface IGridViewer : IReportViewer
    {

        #region Property
        DataSet Datasource { get; set; }

        #endregion

        #region  Method
        T EvaluateExpression<T>(String formula);

        T UnderlyingDataSource<T>(String dataGridName, Boolean currentRowsOnly);
        #endregion

        #region events that will be captured by RecordViewerButton 

        /// <summary>
        /// The save request goes out as an event carrying a DataSet; the two methods that follow
        /// are the return path, one taking the saved DataSet and a message, the other only an error
        /// text.
        /// </summary>
        event SaveButtonEventHandler SaveButtonClick;
        void SavingDatasetCompleted(DataSet datasetSaved, String anyMessage);
        void SavingDatasetErrorOccured(String errorMessage);
        event DatasetAndStringEventHandler FetchDataButtonClick;
        event FetchSelectedTablesHandler FetchSelectedTablesClick;

        /// <summary>
        /// Shares FetchSelectedTablesHandler with FetchSelectedTablesClick, so both carry only a
        /// sender and a string.
        /// </summary>
        event FetchSelectedTablesHandler RefreshDatasourceClick;
        event PictureButtonEventHandler PictureButtonClick;
        /// <summary>
        /// Return path for PictureButtonClick: it takes the photo table, a column value and its
        /// display value, and a photo count.
        /// </summary>
        void PictureRetrievalCompleted(DataTable dataTablePhoto, String columnValue, String columnDisplayValue, int photoCount);
        #endregion


        /// <summary>
        /// To Merge Dataset
        /// </summary>
        /// <param name="ds"></param>
        void MergeDataSet(DataSet ds);



        void ActivateDragAndDropEvents();
        void SetDataBinding();
        void SetGridParentChildCaption();
        /// <summary>
        /// Read-only array; single grids can also be looked up by name through GetC1TrueDBGrid.
        /// </summary>
        C1.Win.C1TrueDBGrid.C1TrueDBGrid[] TrueGridArray { get; }
        C1.Win.C1TrueDBGrid.C1TrueDBGrid GetC1TrueDBGrid(string gridName);

        /// <summary>
        /// Unlike Datasource, this DataSet is both readable and writable, so callers can store and
        /// later fetch a second copy.
        /// </summary>
        DataSet HiddenDataset { get;set;}
        String TopMostParentTableName { set; }
        DataTable TopMostLookupDatasource { set; }
        String[] TopMostLookupPrimaryKeys { set; }

        void Refresh();
        void RefreshDatasource();
        /// <summary>
        /// Three refresh overloads: the parameterless one and RefreshDatasource take no data, while
        /// this one takes a DataSet to refresh from.
        /// </summary>
        void Refresh(DataSet ds);
        /// <summary>
        /// to be invoke at MDIRecordViewer level...
        /// </summary>
        /// <param name="dt"></param>
        void SetDTS(DataTable dt);
        String[]  TableGUID { set; }
        void ImportExport(DataSet ds, C1TrueDBGrid[] gridArray);
       

    }
}
