/*
 * Keeps a single report window that is rebuilt once disposed. Each read of a viewer property
 * creates a new viewer and records it in m_Viewers. This class does not place viewers in the tab
 * control; it only tracks them so that DisposeAllObjects can free them all when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Full-screen report window: each report, Crystal report or hyperlink viewer handed out is
    /// shown as a page in TabControlViewer.
    /// </summary>
    public partial class T10ReportViewer : Form
    {
        private static T10ReportViewer m_Instance = null;
        private Microsoft.Reporting.WinForms.ReportViewer m_RdlcReportViewer = null;
        private List<Control> m_Viewers = new List<Control>();

        public T10ReportViewer()
        {
            InitializeComponent();
        }

        public static T10ReportViewer Instance()
        {
            // A closed form is disposed, so the next call builds a fresh window rather than
            // handing back a dead one.
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new T10ReportViewer();
            return m_Instance;
        }

        public TabControl TabControlViewer
        {
            get { return tabControlViewer; }
        }

        /// <summary>
        /// Get gives a new report viewer for the next page; set keeps the one shown.
        /// </summary>
        public Microsoft.Reporting.WinForms.ReportViewer RdlcReportViewer
        {
            // Every read creates and records another viewer, so two reads give two viewers. The
            // setter only stores a reference and does not add it to m_Viewers.
            get { return AddViewer(new Microsoft.Reporting.WinForms.ReportViewer()); }
            set { m_RdlcReportViewer = value; }
        }

        public CrystalDecisions.Windows.Forms.CrystalReportViewer CrReportViewer
        {
            get { return AddViewer(new CrystalDecisions.Windows.Forms.CrystalReportViewer()); }
        }

        public HyperlinkViewer HyperlinkViewer
        {
            get
            {
                HyperlinkViewer viewer = new HyperlinkViewer();
                // A Form must have TopLevel false before WinForms lets it be hosted inside another
                // control.
                viewer.TopLevel = false;
                viewer.FormBorderStyle = FormBorderStyle.None;
                viewer.Visible = true;
                return AddViewer(viewer);
            }
        }

        private T AddViewer<T>(T viewer) where T : Control
        {
            m_Viewers.Add(viewer);
            return viewer;
        }

        public void ShowReport()
        {
            if (!this.Visible)
                this.Show();
            this.WindowState = FormWindowState.Maximized;
            this.Activate();
        }

        public void DisposeAllObjects()
        {
            // The IsDisposed check skips viewers that were already disposed elsewhere, such as
            // with their parent page.
            foreach (Control viewer in m_Viewers)
                if (!viewer.IsDisposed)
                    viewer.Dispose();
            m_Viewers.Clear();
            m_RdlcReportViewer = null;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs before the base raises FormClosing, so the viewers are disposed even if a
            // handler then cancels the close.
            DisposeAllObjects();
            base.OnFormClosing(e);
        }
    }
}
