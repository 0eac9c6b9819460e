/*
 * Shows a PDF in an embedded hyperlink viewer, keeping one window per key. A PDF path goes
 * straight to the viewer; a flex report is first rendered to a PDF file whose name comes from
 * ecFunction.GetTempFileName, and that file is then shown the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.FlexReport;

namespace GarreNia
{
    /// <summary>
    /// Report window, one per report catalog: shows a PDF file, or a flexible report rendered to a
    /// temporary PDF, in the hyperlink viewer.
    /// </summary>
    public partial class FlexReportViewer : Form
    {
        private static Dictionary<string, FlexReportViewer> m_Instances = new Dictionary<string, FlexReportViewer>();
        private HyperlinkViewer m_HyperlinkViewer = new HyperlinkViewer();
        private string m_PdfDocumentSource = string.Empty;
        private C1FlexReport m_DocumentSource = null;

        public FlexReportViewer()
        {
            InitializeComponent();
            // The viewer is a borderless form docked to fill this window, so it appears as part of
            // it.
            m_HyperlinkViewer.FormBorderStyle = FormBorderStyle.None;
            m_HyperlinkViewer.Dock = DockStyle.Fill;
            m_HyperlinkViewer.Visible = true;
            this.Controls.Add(m_HyperlinkViewer);
        }

        public static FlexReportViewer Instance(string key)
        {
            key = key ?? string.Empty;
            if (!m_Instances.ContainsKey(key) || m_Instances[key].IsDisposed)
                m_Instances[key] = new FlexReportViewer();
            return m_Instances[key];
        }

        public string SetPdfDocumentSource
        {
            get { return m_PdfDocumentSource; }
            set
            {
                // Null is stored as the empty string; the window title becomes the file name of
                // the path.
                m_PdfDocumentSource = value ?? string.Empty;
                this.Text = System.IO.Path.GetFileName(m_PdfDocumentSource);
                m_HyperlinkViewer.Urls = new string[] { m_PdfDocumentSource };
                m_HyperlinkViewer.ShowHyperlink(m_PdfDocumentSource);
            }
        }

        public C1FlexReport SetDocumentSource
        {
            get { return m_DocumentSource; }
            set
            {
                m_DocumentSource = value;
                C1.Win.C1Document.Export.PdfFilter pdfFilter = new C1.Win.C1Document.Export.PdfFilter();
                // ShowOptions false renders without an export options dialog, so the report goes
                // straight to the file.
                pdfFilter.ShowOptions = false;
                pdfFilter.FileName = ecFunction.GetTempFileName("pdf");
                value.RenderToFilter(pdfFilter);
                SetPdfDocumentSource = pdfFilter.FileName;
            }
        }
    }
}
