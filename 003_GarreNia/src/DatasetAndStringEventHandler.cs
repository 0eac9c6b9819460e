/*
 * Handler signature that receives a DataSet together with one string.
 */
using System.Data;

namespace GarreNia
{
    public delegate void DatasetAndStringEventHandler(DataSet pDataset, string pString);

}
