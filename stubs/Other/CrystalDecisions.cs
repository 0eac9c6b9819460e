// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine, .Shared, .Windows.Forms), which has no build
// for Mono/Linux. Holds the report path, the data sources and the parameter/formula values the program gives it;
// it cannot read .rpt layouts (a missing file loads too), so a loaded report has no sections, objects, parameter or
// formula fields of its own.
// Viewing, exporting and printing show the bound tables' rows plainly (see ReportRows.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using StubsReportRows;

namespace CrystalDecisions.Shared
{
    public enum ReportObjectKind { FieldObject, TextObject, SubreportObject, FieldHeadingObject }

    public class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
        public override string ToString() { return Convert.ToString(Value); }
    }

    public class ParameterValues : List<ParameterValue>
    {
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private readonly List<DataTable> m_Tables = new List<DataTable>();

        public ReportDocument()
        {
            Name = string.Empty;
            PrintOptions = new PrintOptions();
            ReportDefinition = new ReportDefinition();
            DataDefinition = new DataDefinition();
            SummaryInfo = new SummaryInfo();
            Database = new Database();
            Subreports = new List<ReportDocument>();
        }

        public string FileName { get; private set; }
        public bool IsLoaded { get; private set; }
        public string Name { get; set; }
        public PrintOptions PrintOptions { get; private set; }
        public ReportDefinition ReportDefinition { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public SummaryInfo SummaryInfo { get; private set; }
        public Database Database { get; private set; }
        public List<ReportDocument> Subreports { get; private set; }

        /// <summary>The tables last bound by SetDataSource.</summary>
        public IList<DataTable> DataTables { get { return m_Tables; } }

        /// <summary>
        /// The real ReportDocument.Load reads the .rpt layout and fills sections, objects,
        /// parameter and formula fields from it; this stub only stores a path, so after Load these
        /// collections stay empty.
        /// </summary>
        public void Load(string filename)
        {
            // The layout is never read here, so a missing .rpt (none can be made without the designer) still loads.
            FileName = File.Exists(filename) ? filename : filename + " (no such file; layout not read)";
            IsLoaded = true;
        }

        public void SetDataSource(object dataSource)
        {
            m_Tables.Clear();
            m_Tables.AddRange(ReportRows.Tables(null, dataSource));
        }

        public void Close()
        {
            IsLoaded = false;
        }

        /// <summary>Report path, title and parameter/formula values, as the viewer, export and print show them.</summary>
        public string Heading
        {
            get
            {
                string s = "Report: " + FileName + (string.IsNullOrEmpty(SummaryInfo.ReportTitle) ? "" : "  Title: " + SummaryInfo.ReportTitle);
                foreach (ParameterFieldDefinition p in DataDefinition.ParameterFields)
                    s += "  " + p.Name + "=" + string.Join(",", p.CurrentValues.ConvertAll(v => v.ToString()).ToArray());
                foreach (FormulaFieldDefinition f in DataDefinition.FormulaFields)
                    s += "  " + f.Name + "=" + f.Text;
                return s;
            }
        }

        /// <summary>
        /// The real PrintToPrinter prints only pages startPageN to endPageN and honours collated;
        /// this stub ignores both and always sends every bound row with the heading.
        /// </summary>
        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            ReportRows.Print(Heading, m_Tables, PrintOptions.PrinterName, nCopies);
        }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class SummaryInfo
    {
        public string ReportTitle { get; set; }
    }

    public class ReportDefinition
    {
        public ReportDefinition()
        {
            Sections = new List<Section>();
            ReportObjects = new ReportObjects();
        }

        public List<Section> Sections { get; private set; }
        public ReportObjects ReportObjects { get; private set; }
    }

    public class Section
    {
        public Section() { ReportObjects = new ReportObjects(); }
        public ReportObjects ReportObjects { get; private set; }
    }

    public class ReportObjects : List<ReportObject>
    {
        public ReportObject this[string name]
        {
            get { return Find(o => string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class ObjectFormat
    {
        public bool EnableSuppress { get; set; }
        public bool EnableCanGrow { get; set; }
    }

    public class ReportObject
    {
        public ReportObject() { ObjectFormat = new ObjectFormat(); }
        public virtual ReportObjectKind Kind { get { return ReportObjectKind.FieldObject; } }
        public string Name { get; set; }
        public ObjectFormat ObjectFormat { get; private set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class TextObject : ReportObject
    {
        public override ReportObjectKind Kind { get { return ReportObjectKind.TextObject; } }
        public string Text { get; set; }
    }

    public class FieldHeadingObject : TextObject
    {
        public override ReportObjectKind Kind { get { return ReportObjectKind.FieldHeadingObject; } }
    }

    public class FieldDefinition
    {
        public string Name { get; set; }
        public string FormulaName { get; set; }
    }

    public class FieldObject : ReportObject
    {
        public FieldObject() { DataSource = new FieldDefinition(); }
        public FieldDefinition DataSource { get; private set; }
    }

    public class SubreportObject : ReportObject
    {
        private ReportDocument m_Subreport;
        public override ReportObjectKind Kind { get { return ReportObjectKind.SubreportObject; } }
        public string SubreportName { get; set; }

        /// <summary>
        /// The real OpenSubreport returns the named subreport from the loaded layout; this stub
        /// creates one empty ReportDocument on the first call and returns that same object for any
        /// later name.
        /// </summary>
        public ReportDocument OpenSubreport(string subreportName)
        {
            if (m_Subreport == null) { m_Subreport = new ReportDocument(); m_Subreport.Name = subreportName; }
            return m_Subreport;
        }
    }

    public class ParameterFieldDefinition
    {
        public ParameterFieldDefinition() { CurrentValues = new ParameterValues(); }
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; private set; }

        public void ApplyCurrentValues(ParameterValues currentValues)
        {
            if (!ReferenceEquals(currentValues, CurrentValues)) { CurrentValues.Clear(); CurrentValues.AddRange(currentValues); }
        }
    }

    public class FormulaFieldDefinition
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class ParameterFieldDefinitions : List<ParameterFieldDefinition>
    {
    }

    public class FormulaFieldDefinitions : List<FormulaFieldDefinition>
    {
        public FormulaFieldDefinition this[string name]
        {
            get { return Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class DataDefinition
    {
        public DataDefinition()
        {
            ParameterFields = new ParameterFieldDefinitions();
            FormulaFields = new FormulaFieldDefinitions();
        }

        public ParameterFieldDefinitions ParameterFields { get; private set; }
        public FormulaFieldDefinitions FormulaFields { get; private set; }
    }

    public class Database
    {
        public Database() { Tables = new List<Table>(); }
        public List<Table> Tables { get; private set; }
    }

    public class Table
    {
        public Table() { Fields = new List<FieldDefinition>(); }
        public string Name { get; set; }
        public List<FieldDefinition> Fields { get; private set; }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>Shows the report's path, title and values, and one grid per bound table.</summary>
    public class CrystalReportViewer : UserControl
    {
        private object m_ReportSource;

        public object ReportSource
        {
            get { return m_ReportSource; }
            // The real viewer also accepts a report file path and loads and renders that report;
            // here anything other than a ReportDocument is shown only as its text, with no tables.
            set
            {
                m_ReportSource = value;
                CrystalDecisions.CrystalReports.Engine.ReportDocument doc = value as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                if (doc != null) ReportRows.Show(this, doc.Heading, doc.DataTables);
                else ReportRows.Show(this, Convert.ToString(value), new DataTable[0]);
            }
        }
    }
}
