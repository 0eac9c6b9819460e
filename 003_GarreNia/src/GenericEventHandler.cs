/*
 * Handler signature: a sender and a bare string in place of EventArgs.
 */
namespace GarreNia
{
    public delegate void GenericEventHandler(object sender, string e);
    
    
}
