/*
 * Adds a C1InputPanel to the report viewer contract and re-declares its PrintPreviewButtonClick
 * event.
 */
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace GarreNia
{
    interface IInputPanelViewer : IReportViewer
    {
        C1.Win.C1InputPanel.C1InputPanel InputPanel { get; }
        event PrintPreviewEventHandler PrintPreviewButtonClick;
       
    }
}
