/*
 * Handler signature passing a DataSet together with its C1TrueDBGrid array.
 */
using System.Data;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    public delegate void ImportExportEventHandler(DataSet ds,C1TrueDBGrid[] gridArray);
}
