/*
 * Write-only setters for handing a DataSet, DataTable or DataView in.
 */
using System.Data;

namespace GarreNia
{
    interface IViewerDataSet
    {
        DataSet GridDataSet { set; }
        DataTable GridDataTable { set; }
        DataView GridDataView { set; }
    }
}
