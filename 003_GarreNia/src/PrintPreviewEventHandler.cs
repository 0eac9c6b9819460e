/*
 * Handler signature: the sender plus a string payload for print actions.
 */
using System;

namespace GarreNia
{
    public delegate void PrintPreviewEventHandler(object sender, String e);
}
