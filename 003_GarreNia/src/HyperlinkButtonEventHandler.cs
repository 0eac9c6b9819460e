/*
 * Handler signature passing the sender and an array of URL strings.
 */
namespace GarreNia
{
    public delegate void HyperlinkButtonEventHandler(object sender, string[] Urls);
}
