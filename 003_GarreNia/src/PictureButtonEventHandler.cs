/*
 * Handler signature passing photo IDs and a DataTable of photos.
 */
using System;
using System.Data;

namespace GarreNia
{
    public delegate void PictureButtonEventHandler(object sender, String[] photoID,DataTable dtPhoto);
}
