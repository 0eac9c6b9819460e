/*
 * Contract for producing a DataSet, or a DataView over data.
 */
using System.Data;

namespace GarreNia
{
    interface IDataSetFactory
    {
        DataSet DataSet();
        DataView DataView();
    }
}
