/*
 * Handler signature: the sender plus the DataSet to save.
 */
using System.Data;

namespace GarreNia
{
    public delegate void SaveButtonEventHandler(object sender, DataSet e);
}
