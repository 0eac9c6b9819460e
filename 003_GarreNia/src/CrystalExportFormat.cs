/*
 * Lists four export targets: Word, Excel, rich text and PDF.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace GarreNia
{
    public enum CrystalExportFormat
    {
        Word,
        Excel,
        RichText,
        PortableDocFormat
    }
}
