/*
 * Write-only settings: connection string, user ID and table name pushed into implementers.
 */
using System.Windows.Forms;
using System.Xml.Schema;
using C1.Win.C1TrueDBGrid;
using GarreNia;
using System.Data.SqlClient;

namespace GarreNia
{
    interface IMasterFile
    {
        string ConnString { set; }

        string UserId { set; }

        string TableName { set; }

    }
}
