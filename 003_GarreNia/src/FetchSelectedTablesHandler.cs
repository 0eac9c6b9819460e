/*
 * Handler signature: the sender plus a string payload instead of EventArgs.
 */
namespace GarreNia
{
    public delegate void FetchSelectedTablesHandler(object sender, string e);
   
}
