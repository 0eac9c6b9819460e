// Stand-in for the RDLC report viewer (Microsoft.Reporting.WinForms), which has no build for Mono/Linux.
// LocalReport keeps the report definition, sub-report definitions, parameters and data sources the program gives it;
// the parameters a definition declares are read from its XML. There is no renderer: the viewer, Render and the
// sub-report event show/collect the bound tables' rows plainly (see ReportRows.cs).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using StubsReportRows;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter() { Values = new StringCollection(); }
        public ReportParameter(string name, string value) : this() { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public StringCollection Values { get; private set; }
    }

    public class ReportParameterInfo
    {
        public string Name { get; set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : List<ReportDataSource>
    {
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath) { ReportPath = reportPath; DataSources = new ReportDataSourceCollection(); }
        public string ReportPath { get; private set; }
        public ReportDataSourceCollection DataSources { get; private set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class DrillthroughEventArgs : System.ComponentModel.CancelEventArgs
    {
        public DrillthroughEventArgs(string reportPath, LocalReport report) { ReportPath = reportPath; Report = report; }
        public string ReportPath { get; private set; }
        public LocalReport Report { get; private set; }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public class LocalReport
    {
        private XmlDocument m_Definition;
        private readonly Dictionary<string, XmlDocument> m_Subreports = new Dictionary<string, XmlDocument>();
        private readonly List<ReportParameter> m_Parameters = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
            OriginalParametersToDrillthrough = new List<ReportParameter>();
        }

        public bool EnableExternalImages { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }
        public IList<ReportParameter> OriginalParametersToDrillthrough { get; private set; }
        public event SubreportProcessingEventHandler SubreportProcessing;

        public void LoadReportDefinition(Stream report)
        {
            m_Definition = new XmlDocument();
            m_Definition.Load(report);
        }

        public void LoadSubreportDefinition(string reportName, Stream report)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(report);
            m_Subreports[reportName] = doc;
        }

        /// <summary>The parameters the definition declares (its ReportParameter elements).</summary>
        public List<ReportParameterInfo> GetParameters()
        {
            List<ReportParameterInfo> list = new List<ReportParameterInfo>();
            if (m_Definition == null) return list;
            foreach (XmlNode node in m_Definition.GetElementsByTagName("ReportParameter"))
            {
                XmlAttribute name = node.Attributes == null ? null : node.Attributes["Name"];
                if (name != null) list.Add(new ReportParameterInfo { Name = name.Value });
            }
            return list;
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters == null) return;
            foreach (ReportParameter p in parameters)
            {
                if (p == null) continue;
                m_Parameters.RemoveAll(q => q.Name == p.Name);
                m_Parameters.Add(p);
            }
        }

        /// <summary>Parameters as "name=value" pairs.</summary>
        public string Heading
        {
            get
            {
                StringBuilder sb = new StringBuilder("Report");
                foreach (ReportParameter p in m_Parameters)
                {
                    string[] v = new string[p.Values.Count];
                    p.Values.CopyTo(v, 0);
                    sb.Append("  " + p.Name + "=" + string.Join(",", v));
                }
                return sb.ToString();
            }
        }

        /// <summary>The main data sources' tables, then each sub-report's, which SubreportProcessing supplies.</summary>
        public List<DataTable> Tables()
        {
            List<DataTable> tables = new List<DataTable>();
            foreach (ReportDataSource ds in DataSources) tables.AddRange(ReportRows.Tables(ds.Name, ds.Value));
            foreach (string name in m_Subreports.Keys)
            {
                SubreportProcessingEventArgs e = new SubreportProcessingEventArgs(name);
                // Raised once for each loaded sub-report definition, each time Tables is called.
                // The real LocalReport raises it once per sub-report instance in the report.
                if (SubreportProcessing != null) SubreportProcessing(this, e);
                foreach (ReportDataSource ds in e.DataSources) tables.AddRange(ReportRows.Tables(name + "." + ds.Name, ds.Value));
            }
            return tables;
        }

        /// <summary>The report's plain text: as a one-page TIFF picture for "Image", else as UTF-8 text.</summary>
        public byte[] Render(string format, string deviceInfo = null)
        {
            string text = ReportRows.Text(Heading, Tables());
            // Every format other than "Image", such as "PDF", gives UTF-8 plain text, and
            // deviceInfo is ignored. The real LocalReport renders the laid-out report in the
            // format asked for.
            if (format != "Image") return Encoding.UTF8.GetBytes(text);
            return ReportRows.Picture(text);
        }
    }

    /// <summary>Shows the report's parameters and one grid per bound table.</summary>
    public class ReportViewer : UserControl
    {
        public ReportViewer() { LocalReport = new LocalReport(); }
        public LocalReport LocalReport { get; private set; }
        /// <summary>
        /// Never raised in this stub. The real viewer raises it when a drillthrough link in the
        /// report is clicked.
        /// </summary>
        public event DrillthroughEventHandler Drillthrough;

        public void RefreshReport()
        {
            ReportRows.Show(this, LocalReport.Heading, LocalReport.Tables());
        }

    }
}
