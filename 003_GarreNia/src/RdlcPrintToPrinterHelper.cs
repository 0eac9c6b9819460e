using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace GarreNia
{
    /// <summary>
    /// Prints a local report without preview: Export renders it as a multi-page TIFF, Print sends
    /// the pages to the printer chosen in GlobalVariable (name, copies, page range).
    /// </summary>
    public class RdlcPrintToPrinterHelper : IDisposable
    {
        private Image m_Pages;
        private int m_CurrentPage;
        private int m_LastPage;

        public RdlcPrintToPrinterHelper()
        {
        }

        public void Export(LocalReport report)
        {
            byte[] tiff = report.Render("Image", "<DeviceInfo><OutputFormat>TIFF</OutputFormat></DeviceInfo>");
            if (m_Pages != null)
                m_Pages.Dispose();
            m_Pages = Image.FromStream(new MemoryStream(tiff));
        }

        public void Print()
        {
            if (m_Pages == null)
                return;
            int pageCount = m_Pages.GetFrameCount(FrameDimension.Page);
            m_CurrentPage = GlobalVariable.PrinterStartingPage > 0 ? GlobalVariable.PrinterStartingPage - 1 : 0;
            m_LastPage = GlobalVariable.PrinterEndingPage > 0 ? Math.Min(GlobalVariable.PrinterEndingPage, pageCount) - 1 : pageCount - 1;

            using (PrintDocument printDoc = new PrintDocument())
            {
                if (GlobalVariable.PrinterName.Length > 0)
                    printDoc.PrinterSettings.PrinterName = GlobalVariable.PrinterName;
                if (!printDoc.PrinterSettings.IsValid)
                    throw new Exception("Cannot find the printer " + printDoc.PrinterSettings.PrinterName + ".");
                printDoc.PrinterSettings.Copies = (short)Math.Max(GlobalVariable.PrinterNumberOfCopies, 1);
                printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
                printDoc.Print();
            }
        }

        void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            m_Pages.SelectActiveFrame(FrameDimension.Page, m_CurrentPage);
            e.Graphics.DrawImage(m_Pages, e.PageBounds);
            m_CurrentPage++;
            e.HasMorePages = m_CurrentPage <= m_LastPage;
        }

        public void Dispose()
        {
            if (m_Pages != null)
                m_Pages.Dispose();
            m_Pages = null;
        }
    }
}
