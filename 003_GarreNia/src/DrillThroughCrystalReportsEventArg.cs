/*
 * Handler signature carrying a report catalog ID and a report name.
 */
using System;

namespace GarreNia
{
    public delegate void DrillThroughCrystalReportsEventHandler(String reportCatalogID,string reportName);
}
