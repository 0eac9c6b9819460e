// Stands in for the vendor report engines part 003 calls: C1.Win.FlexReport.C1FlexReport (reads the named report's
// fields from an XML report definition: every element whose tag ends in "Field" and that carries a Name, as a text,
// image, barcode or subreport field; holds the data source rows, field texts and parameters the code sets, and
// RenderToFilter writes them — title, field texts, parameters, then the bound rows of the report and of each
// subreport as tables — to a PDF file with iTextSharp), C1.Win.C1Document.Export.PdfFilter (the target file), and
// the old C1.C1Report.C1Report (only holds its name and definition). Written from part 003's callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace C1.Win.C1Document.Export
{
    public class PdfFilter
    {
        public string FileName { get; set; }
        /// <summary>
        /// ShowOptions is only stored and no options dialog ever appears, whereas the library's
        /// filter shows its export options before writing when this is true.
        /// </summary>
        public bool ShowOptions { get; set; }
    }
}

namespace C1.C1Report
{
    public class C1Report : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public string ReportName { get; set; }
        public string ReportDefinition { get; set; }
    }
}

namespace C1.Win.FlexReport
{
    public class C1FlexReport : Component
    {
        public DataSource DataSource { get; } = new DataSource();
        public FieldCollection Fields { get; } = new FieldCollection();
        public ReportParameterCollection Parameters { get; } = new ReportParameterCollection();
        public string ReportName { get; private set; } = string.Empty;

        public void Load(string fileName, string reportName)
        {
            using (Stream s = File.OpenRead(fileName))
                Load(s, reportName);
        }

        public void Load(Stream stream, string reportName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            ReportName = reportName ?? string.Empty;
            Fields.m_List.Clear();
            XmlElement report = doc.DocumentElement;
            foreach (XmlElement e in doc.GetElementsByTagName("*"))
            {
                if (string.Equals(NameOf(e), reportName, StringComparison.OrdinalIgnoreCase) && !e.LocalName.EndsWith("Field"))
                {
                    report = e;
                    break;
                }
            }
            foreach (XmlElement e in report.GetElementsByTagName("*"))
            {
                string name = NameOf(e);
                if (!e.LocalName.EndsWith("Field") || string.IsNullOrEmpty(name))
                    continue;
                Field f;
                switch (e.LocalName)
                {
                    case "ImageField": f = new ImageField(); break;
                    case "BarCodeField": f = new BarCodeField { Text = ChildText(e, "Text") }; break;
                    case "SubreportField": f = new SubreportField(); break;
                    default: f = new TextField { Text = ChildText(e, "Text") }; break;
                }
                f.Name = name;
                Fields.m_List.Add(f);
            }
        }

        private static string NameOf(XmlElement e)
        {
            return e.HasAttribute("Name") ? e.GetAttribute("Name") : ChildText(e, "Name");
        }

        private static string ChildText(XmlElement e, string child)
        {
            if (e.HasAttribute(child))
                return e.GetAttribute(child);
            foreach (XmlNode n in e.ChildNodes)
                if (n is XmlElement && n.LocalName == child)
                    return n.InnerText;
            return null;
        }

        private bool m_Rendered;

        /// <summary>
        /// Render only marks the report as rendered and builds no pages, unlike FlexReport, whose
        /// Render lays the report out into pages.
        /// </summary>
        public void Render()
        {
            m_Rendered = true;
        }

        /// <summary>
        /// The PDF written here is a flat listing of title, field texts, images given as file
        /// paths, parameters and then the bound rows as tables, not the laid-out report design that
        /// FlexReport exports through the filter.
        /// </summary>
        public void RenderToFilter(C1.Win.C1Document.Export.PdfFilter filter)
        {
            if (!m_Rendered)
                Render();
            Document doc = new Document(PageSize.A4.Rotate(), 30, 30, 30, 30);
            using (FileStream fs = new FileStream(filter.FileName, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph(ReportName, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 14)));
                WriteTo(doc);
                doc.Close();
            }
        }

        private void WriteTo(Document doc)
        {
            Font small = FontFactory.GetFont(FontFactory.HELVETICA, 8);
            foreach (FieldBase f in Fields)
            {
                string text = f is TextField ? ((TextField)f).Text : f is BarCodeField ? ((BarCodeField)f).Text : null;
                if (!string.IsNullOrEmpty(text))
                    doc.Add(new Paragraph(f.Name + ": " + text, small));
                ImageField img = f as ImageField;
                if (img != null && img.Picture is string && File.Exists((string)img.Picture))
                    doc.Add(iTextSharp.text.Image.GetInstance((string)img.Picture));
            }
            foreach (KeyValuePair<string, ReportParameter> p in Parameters.m_List)
                doc.Add(new Paragraph(p.Key + " = " + p.Value.Value, small));
            DataTable t = DataSource.Recordset as DataTable ?? (DataSource.Recordset as DataView)?.ToTable();
            if (t != null && t.Columns.Count > 0)
            {
                PdfPTable table = new PdfPTable(t.Columns.Count) { WidthPercentage = 100, HeaderRows = 1, SpacingBefore = 8 };
                foreach (DataColumn c in t.Columns)
                    table.AddCell(new Phrase(c.ColumnName, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 8)));
                foreach (DataRow r in t.Rows)
                    foreach (object v in r.ItemArray)
                        table.AddCell(new Phrase(Convert.ToString(v), small));
                doc.Add(table);
            }
            foreach (FieldBase f in Fields)
            {
                SubreportField sub = f as SubreportField;
                if (sub != null)
                {
                    doc.Add(new Paragraph(sub.Name, FontFactory.GetFont(FontFactory.HELVETICA_BOLD, 10)));
                    sub.Subreport.WriteTo(doc);
                }
            }
        }
    }

    public class DataSource
    {
        public object Recordset { get; set; }
    }

    public class FieldBase
    {
        public string Name { get; internal set; }
    }

    public class Field : FieldBase { }

    public class TextField : Field
    {
        public string Text { get; set; }
    }

    public class ImageField : Field
    {
        public object Picture { get; set; }
    }

    public class BarCodeField : Field
    {
        public string Text { get; set; }
    }

    public class SubreportField : Field
    {
        public C1FlexReport Subreport { get; } = new C1FlexReport();
    }

    public class FieldCollection : IEnumerable<FieldBase>
    {
        internal readonly List<FieldBase> m_List = new List<FieldBase>();

        // The field with that name (case ignored), or null.
        public FieldBase this[string name]
        {
            get { return m_List.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public IEnumerator<FieldBase> GetEnumerator() { return m_List.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_List.GetEnumerator(); }
    }

    public class ReportParameter
    {
        public object Value { get; set; }
    }

    // A parameter is made the first time its name is asked for.
    public class ReportParameterCollection
    {
        internal readonly Dictionary<string, ReportParameter> m_List = new Dictionary<string, ReportParameter>(StringComparer.OrdinalIgnoreCase);

        public ReportParameter this[string name]
        {
            get
            {
                ReportParameter p;
                if (!m_List.TryGetValue(name, out p))
                    m_List[name] = p = new ReportParameter();
                return p;
            }
        }
    }
}
