// Stands in for the vendor charts part 003 calls (namespaces C1.Chart and C1.Win.Chart): FlexChart/FlexRadar draw
// each bound series (Series.Binding, one point per row of the DataTable/DataView in DataSource, labelled by BindingX)
// as plain GDI+ columns, or as lines for the line/spline/step/scatter chart types; FlexPie draws Binding per row as
// pie slices named by BindingName. Header, footer, axis titles, legend (click toggles a series when LegendToggle),
// palette and data labels are drawn plainly; other settings the callers make are only kept. SaveImage writes the
// same drawing to a stream. Written from part 003's callers only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace C1.Chart
{
    public enum AnimationDirection { XY }
    public enum AnimationSettings { None }
    public enum AnimationType { All }
    public enum AxisGroupSeparator { None }
    public enum AxisLabelAlignment { Center }
    public enum ChartType { Column, Bar, Scatter, Line, LineSymbols, Area, Bubble, HighLowOpenClose, Candlestick, Spline, SplineSymbols, SplineArea, Step, StepSymbols, StepArea, Histogram, RangedHistogram, Funnel }
    public enum RadarChartType { Polygon }
    [Flags]
    public enum ContentOptions { ValueY = 1 }
    public enum Easing { Ease }
    public enum ElementSizeType { Auto }

    public class ElementSize
    {
        public ElementSizeType SizeType { get; set; }
        public double Value { get; set; }
    }

    public enum LabelOverlapping { Hide }
    [Flags]
    public enum LabelOverlappingOptions { Both = 3 }
    public enum LabelPosition { None, Left, Top, Right, Bottom, Center, Near, Auto }
    public enum PieLabelOverlapping { None }
    public enum PieLabelPosition { None, Auto, Inside, Center, Outside, Circular, Radial }
    public enum LegendScrollBars { Auto }
    public enum Orientation { Auto }
    public enum Palette { Standard, Cocoa, Coral, Dark, HighContrast, Light, Midnight, Modern, Organic, Slate, Zen, Cyborg, Superhero, Flatly, Darkly, Cerulean, Custom }
    public enum Position { None, Left, Top, Right, Bottom, Auto }
    public enum SliceAttribute { Radius }
    public enum Stacking { Stacked, Stacked100pc }
    public enum TextWrapping { NoWrap }
    public enum TickMark { None }
    public enum TimeUnits { Seconds }
}

namespace C1.Win.Chart
{
    public class AnimationOptions
    {
        public C1.Chart.AnimationDirection Direction { get; set; }
        public int Duration { get; set; }
        public C1.Chart.Easing Easing { get; set; }
        public C1.Chart.AnimationType Type { get; set; }
        public C1.Chart.SliceAttribute Attributes { get; set; }
    }

    public class Axis
    {
        public FlexChartBase Chart { get; set; }
        public object DataSource { get; set; }
        public object GroupProvider { get; set; }
        public C1.Chart.AxisGroupSeparator GroupSeparator { get; set; }
        public C1.Chart.AxisLabelAlignment GroupTitleAlignment { get; set; }
        public int GroupVisibilityLevel { get; set; }
        public bool LabelMax { get; set; }
        public bool LabelMin { get; set; }
        public string PlotAreaName { get; set; }
        public C1.Chart.Position Position { get; set; }
        public C1.Chart.TimeUnits TimeUnit { get; set; }
        public bool AxisLine { get; set; }
        public bool MajorGrid { get; set; }
        public C1.Chart.TickMark MajorTickMarks { get; set; }
        public string Title { get; set; }
    }

    public class DataLabel
    {
        public int Angle { get; set; }
        public bool Border { get; set; }
        public bool ConnectingLine { get; set; }
        public string Content { get; set; }
        public C1.Chart.ContentOptions ContentOptions { get; set; }
        public int MaxAutoLabels { get; set; }
        public int MaxLines { get; set; }
        public int MaxWidth { get; set; }
        public int Offset { get; set; }
        public C1.Chart.LabelOverlapping Overlapping { get; set; }
        public C1.Chart.LabelOverlappingOptions OverlappingOptions { get; set; }
        public C1.Chart.LabelPosition Position { get; set; }
    }

    public class PieDataLabel
    {
        public bool Border { get; set; }
        public bool ConnectingLine { get; set; }
        public string Content { get; set; }
        public int Offset { get; set; }
        public C1.Chart.PieLabelOverlapping Overlapping { get; set; }
        public C1.Chart.PieLabelPosition Position { get; set; }
    }

    public class Legend
    {
        public int ItemMaxWidth { get; set; }
        public C1.Chart.Orientation Orientation { get; set; }
        public C1.Chart.Position Position { get; set; } = C1.Chart.Position.Right;
        public bool Reversed { get; set; }
        public C1.Chart.LegendScrollBars ScrollBars { get; set; }
        public C1.Chart.TextWrapping TextWrapping { get; set; }
        public string Title { get; set; }
    }

    public class ChartTitle
    {
        public string Content { get; set; }
    }

    public class ChartStyle
    {
        public Color StrokeColor { get; set; }
        public float StrokeWidth { get; set; }
    }

    public class ChartOptions
    {
        public C1.Chart.ElementSize ClusterSize { get; set; }
    }

    public class ChartToolTip
    {
        public string Content { get; set; }
    }

    public class Series
    {
        public string Binding { get; set; }
        public DataLabel DataLabel { get; set; }
        public string Name { get; set; }
        public int StackingGroup { get; set; }
        /// <summary>
        /// Style is only kept: series colours always come from PaletteColor here, while the library
        /// strokes a series with its style settings.
        /// </summary>
        public ChartStyle Style { get; } = new ChartStyle();
        internal bool m_Hidden;
    }

    public class RadarSeries : Series
    {
        public C1.Chart.RadarChartType? ChartType { get; set; }
    }

    public class SeriesCollection : Collection<Series>
    {
        internal Action m_Changed;

        protected override void InsertItem(int index, Series item) { base.InsertItem(index, item); m_Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); m_Changed?.Invoke(); }
    }

    public class FlexChartBase : Control
    {
        private static readonly Color[] s_Colors =
        {
            Color.FromArgb(66, 133, 244), Color.FromArgb(219, 68, 55), Color.FromArgb(244, 180, 0), Color.FromArgb(15, 157, 88),
            Color.FromArgb(171, 71, 188), Color.FromArgb(0, 172, 193), Color.FromArgb(255, 112, 67), Color.FromArgb(158, 157, 36),
        };

        private object m_DataSource;
        private C1.Chart.Palette m_Palette;
        // Legend entries drawn last time on screen: area -> series (or null for pie slices).
        internal readonly List<KeyValuePair<Rectangle, Series>> m_LegendAreas = new List<KeyValuePair<Rectangle, Series>>();

        public FlexChartBase()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// The animation options are only kept, so this stub never animates loading or updates.
        /// </summary>
        public AnimationOptions AnimationLoad { get; } = new AnimationOptions();
        public AnimationOptions AnimationUpdate { get; } = new AnimationOptions();
        public C1.Chart.AnimationSettings AnimationSettings { get; set; }
        public ChartTitle Header { get; } = new ChartTitle();
        public ChartTitle Footer { get; } = new ChartTitle();
        public Legend Legend { get; } = new Legend();
        public ChartStyle SelectionStyle { get; } = new ChartStyle();
        /// <summary>
        /// The tooltip content is only kept, so nothing shows on hover, unlike the library.
        /// </summary>
        public ChartToolTip ToolTip { get; } = new ChartToolTip();

        public object DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; Invalidate(); }
        }

        public C1.Chart.Palette Palette
        {
            get { return m_Palette; }
            set { m_Palette = value; Invalidate(); }
        }

        public void SaveImage(System.IO.Stream stream, ImageFormat format, int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(BackColor);
                    Draw(g, new Rectangle(0, 0, width, height), null);
                }
                // This stub saves the SVG as a PNG bitmap embedded in one image element, whereas
                // the library writes the chart as vector SVG shapes.
                if (format == ImageFormat.Svg)
                {
                    // An SVG page holding the drawing as a PNG picture.
                    using (System.IO.MemoryStream png = new System.IO.MemoryStream())
                    {
                        bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        byte[] svg = System.Text.Encoding.UTF8.GetBytes(string.Format(
                            "<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" width=\"{0}\" height=\"{1}\"><image width=\"{0}\" height=\"{1}\" xlink:href=\"data:image/png;base64,{2}\"/></svg>",
                            width, height, Convert.ToBase64String(png.ToArray())));
                        stream.Write(svg, 0, svg.Length);
                    }
                }
                else
                    bmp.Save(stream, format == ImageFormat.Jpg ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle, m_LegendAreas);
        }

        internal Color PaletteColor(int i)
        {
            // Each Palette value here only shifts where the same eight colours start, e.g. Cocoa
            // (1) begins with the second colour, whereas the library gives each palette its own
            // colour set.
            return s_Colors[(i + (int)m_Palette) % s_Colors.Length];
        }

        internal DataView Rows
        {
            get
            {
                DataTable t = m_DataSource as DataTable;
                return t != null ? t.DefaultView : m_DataSource as DataView;
            }
        }

        internal static double Number(DataRowView row, string field)
        {
            if (string.IsNullOrEmpty(field) || !row.DataView.Table.Columns.Contains(field) || row[field] == DBNull.Value)
                return 0;
            try { return Convert.ToDouble(row[field]); }
            catch (FormatException) { return 0; }
            catch (InvalidCastException) { return 0; }
        }

        internal static string Label(DataRowView row, string field, int index)
        {
            return !string.IsNullOrEmpty(field) && row.DataView.Table.Columns.Contains(field) ? row[field].ToString() : (index + 1).ToString();
        }

        // Draws titles and the legend, and returns the area left for the plot.
        internal Rectangle DrawFrame(Graphics g, Rectangle r, List<KeyValuePair<string, Series>> legend, List<KeyValuePair<Rectangle, Series>> legendAreas)
        {
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            if (!string.IsNullOrEmpty(Header.Content))
            {
                using (Font f = new Font(Font.FontFamily, Font.Size + 3, FontStyle.Bold))
                    g.DrawString(Header.Content, f, Brushes.Black, new RectangleF(r.X, r.Y, r.Width, 24), center);
                r = new Rectangle(r.X, r.Y + 24, r.Width, r.Height - 24);
            }
            if (!string.IsNullOrEmpty(Footer.Content))
            {
                g.DrawString(Footer.Content, Font, Brushes.Black, new RectangleF(r.X, r.Bottom - 18, r.Width, 18), center);
                r = new Rectangle(r.X, r.Y, r.Width, r.Height - 18);
            }
            legendAreas?.Clear();
            if (Legend.Position != C1.Chart.Position.None && legend.Count > 0)
            {
                int w = 110;
                int x = Legend.Position == C1.Chart.Position.Left ? r.X + 4 : r.Right - w;
                int y = r.Y + 8;
                if (!string.IsNullOrEmpty(Legend.Title))
                {
                    g.DrawString(Legend.Title, Font, Brushes.Black, x, y);
                    y += 18;
                }
                for (int i = 0; i < legend.Count; i++, y += 18)
                {
                    Series s = legend[i].Value;
                    using (SolidBrush b = new SolidBrush(s != null && s.m_Hidden ? Color.LightGray : PaletteColor(i)))
                        g.FillRectangle(b, x, y + 2, 12, 12);
                    g.DrawString(legend[i].Key ?? string.Empty, Font, Brushes.Black, new RectangleF(x + 16, y, w - 18, 16));
                    legendAreas?.Add(new KeyValuePair<Rectangle, Series>(new Rectangle(x, y, w, 16), s));
                }
                r = Legend.Position == C1.Chart.Position.Left ? new Rectangle(r.X + w, r.Y, r.Width - w, r.Height) : new Rectangle(r.X, r.Y, r.Width - w, r.Height);
            }
            return r;
        }

        internal virtual void Draw(Graphics g, Rectangle bounds, List<KeyValuePair<Rectangle, Series>> legendAreas) { }
    }

    public class FlexChart : FlexChartBase, ISupportInitialize
    {
        private string m_BindingX;
        private C1.Chart.ChartType m_ChartType;

        public FlexChart()
        {
            Series = new SeriesCollection { m_Changed = Invalidate };
        }

        /// <summary>
        /// BeginInit and EndInit do nothing here, so every setter still redraws at once instead of
        /// waiting for EndInit as in the library.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public DataLabel DataLabel { get; } = new DataLabel();
        public bool LegendToggle { get; set; }
        public ChartOptions Options { get; } = new ChartOptions();
        public Padding PlotMargin { get; set; }
        public Series SelectedSeries { get; set; }
        public SeriesCollection Series { get; private set; }
        private C1.Chart.Stacking? m_Stacking;

        // Columns stack only once the code sets a stacking.
        public C1.Chart.Stacking Stacking
        {
            // The getter reports Stacked while nothing is set, but Draw reads m_Stacking directly,
            // so columns stay side by side until Stacked is assigned. Stacked100pc is drawn side
            // by side too, whereas the library scales each stack to 100 percent.
            get { return m_Stacking ?? C1.Chart.Stacking.Stacked; }
            set { m_Stacking = value; Invalidate(); }
        }

        public string BindingX
        {
            get { return m_BindingX; }
            set { m_BindingX = value; Invalidate(); }
        }

        public C1.Chart.ChartType ChartType
        {
            get { return m_ChartType; }
            set { m_ChartType = value; Invalidate(); }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!LegendToggle)
                return;
            foreach (KeyValuePair<Rectangle, Series> a in m_LegendAreas)
            {
                if (a.Key.Contains(e.Location) && a.Value != null)
                {
                    a.Value.m_Hidden = !a.Value.m_Hidden;
                    Invalidate();
                }
            }
        }

        internal override void Draw(Graphics g, Rectangle bounds, List<KeyValuePair<Rectangle, Series>> legendAreas)
        {
            List<KeyValuePair<string, Series>> legend = new List<KeyValuePair<string, Series>>();
            foreach (Series s in Series)
                legend.Add(new KeyValuePair<string, Series>(s.Name ?? s.Binding, s));
            Rectangle r = DrawFrame(g, bounds, legend, legendAreas);
            DataView rows = Rows;
            int n = rows == null ? 0 : rows.Count;
            Rectangle plot = new Rectangle(r.X + 55, r.Y + 10, Math.Max(1, r.Width - 70), Math.Max(1, r.Height - 50));
            if (!string.IsNullOrEmpty(AxisX.Title))
                g.DrawString(AxisX.Title, Font, Brushes.Black, new RectangleF(plot.X, plot.Bottom + 20, plot.Width, 18), new StringFormat { Alignment = StringAlignment.Center });
            if (!string.IsNullOrEmpty(AxisY.Title))
                g.DrawString(AxisY.Title, Font, Brushes.Black, new RectangleF(r.X, plot.Y - 10, 55, 18));
            g.DrawLine(Pens.Gray, plot.X, plot.Y, plot.X, plot.Bottom);
            if (n == 0)
                return;

            // Values per visible series and row.
            List<int> shown = new List<int>();
            for (int i = 0; i < Series.Count; i++)
                if (!Series[i].m_Hidden)
                    shown.Add(i);
            double[,] v = new double[Series.Count, n];
            double min = 0, max = 0;
            for (int j = 0; j < n; j++)
            {
                double pos = 0, neg = 0;
                foreach (int i in shown)
                {
                    v[i, j] = Number(rows[j], Series[i].Binding);
                    if (v[i, j] >= 0) pos += v[i, j]; else neg += v[i, j];
                    min = Math.Min(min, v[i, j]);
                    max = Math.Max(max, v[i, j]);
                }
                if (m_Stacking == C1.Chart.Stacking.Stacked && shown.Count > 1)
                {
                    min = Math.Min(min, neg);
                    max = Math.Max(max, pos);
                }
            }
            if (max == min)
                max = min + 1;
            Func<double, float> y = d => (float)(plot.Bottom - (d - min) * plot.Height / (max - min));
            g.DrawLine(Pens.Gray, plot.X, y(0), plot.Right, y(0));
            g.DrawString(max.ToString("0.##"), Font, Brushes.Black, new RectangleF(r.X, plot.Y - 6, 52, 14), new StringFormat { Alignment = StringAlignment.Far });
            g.DrawString(min.ToString("0.##"), Font, Brushes.Black, new RectangleF(r.X, plot.Bottom - 8, 52, 14), new StringFormat { Alignment = StringAlignment.Far });

            // Only line, scatter, spline and step types draw as lines, and all as straight
            // segments between points. Scatter points are joined too, and every other type (area,
            // bubble, candlestick, funnel and the rest) falls back to columns, unlike the library.
            bool lines = m_ChartType == C1.Chart.ChartType.Line || m_ChartType == C1.Chart.ChartType.LineSymbols || m_ChartType == C1.Chart.ChartType.Scatter
                || m_ChartType.ToString().StartsWith("Spline") || m_ChartType.ToString().StartsWith("Step");
            float group = (float)plot.Width / n;
            bool stacked = m_Stacking == C1.Chart.Stacking.Stacked && !lines;
            float barW = group * 0.8f / (stacked ? 1 : Math.Max(1, shown.Count));
            for (int j = 0; j < n; j++)
            {
                float gx = plot.X + j * group;
                g.DrawString(Label(rows[j], m_BindingX, j), Font, Brushes.Black, new RectangleF(gx, plot.Bottom + 2, group, 16), new StringFormat { Alignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter });
                double basePos = 0, baseNeg = 0;
                for (int k = 0; k < shown.Count; k++)
                {
                    int i = shown[k];
                    double d = v[i, j];
                    if (lines)
                    {
                        float cx = gx + group / 2;
                        using (SolidBrush b = new SolidBrush(PaletteColor(i)))
                            g.FillEllipse(b, cx - 3, y(d) - 3, 6, 6);
                        if (j > 0)
                            using (Pen p = new Pen(PaletteColor(i), 2))
                                g.DrawLine(p, cx - group, y(v[i, j - 1]), cx, y(d));
                        DrawLabel(g, rows[j], j, Series[i], d, cx, y(d));
                        continue;
                    }
                    double from = stacked ? (d >= 0 ? basePos : baseNeg) : 0;
                    double to = from + d;
                    if (stacked) { if (d >= 0) basePos = to; else baseNeg = to; }
                    float bx = gx + group * 0.1f + (stacked ? 0 : k * barW);
                    float top = Math.Min(y(from), y(to));
                    using (SolidBrush b = new SolidBrush(PaletteColor(i)))
                        g.FillRectangle(b, bx, top, Math.Max(1, barW - 1), Math.Abs(y(to) - y(from)));
                    DrawLabel(g, rows[j], j, Series[i], d, bx + barW / 2, top);
                }
            }
        }

        // Content tokens {value}/{y} give the value, {x}/{name} the row's label, {seriesName} the series name.
        private void DrawLabel(Graphics g, DataRowView row, int index, Series s, double value, float x, float top)
        {
            DataLabel dl = s.DataLabel ?? DataLabel;
            if (dl.Position == C1.Chart.LabelPosition.None || string.IsNullOrEmpty(dl.Content))
                return;
            string text = dl.Content.Replace("{value}", value.ToString("0.##")).Replace("{y}", value.ToString("0.##"))
                .Replace("{x}", Label(row, m_BindingX, index)).Replace("{name}", Label(row, m_BindingX, index)).Replace("{seriesName}", s.Name);
            SizeF sz = g.MeasureString(text, Font);
            g.DrawString(text, Font, Brushes.Black, x - sz.Width / 2, top - sz.Height);
        }
    }

    /// <summary>
    /// A radar here draws exactly like a FlexChart, as Cartesian columns or lines. ChartType,
    /// Reversed and StartAngle are only kept, whereas the library plots series around a circle.
    /// </summary>
    public class FlexRadar : FlexChart
    {
        public new C1.Chart.RadarChartType ChartType { get; set; }
        public bool Reversed { get; set; }
        public double StartAngle { get; set; }
    }

    public class FlexPie : FlexChartBase
    {
        private string m_Binding;
        private string m_BindingName;

        public PieDataLabel DataLabel { get; } = new PieDataLabel();
        public double InnerRadius { get; set; }
        /// <summary>
        /// Offset is only kept, so slices are never pulled out from the centre as the library does.
        /// </summary>
        public double Offset { get; set; }

        public string Binding
        {
            get { return m_Binding; }
            set { m_Binding = value; Invalidate(); }
        }

        public string BindingName
        {
            get { return m_BindingName; }
            set { m_BindingName = value; Invalidate(); }
        }

        internal override void Draw(Graphics g, Rectangle bounds, List<KeyValuePair<Rectangle, Series>> legendAreas)
        {
            DataView rows = Rows;
            int n = rows == null ? 0 : rows.Count;
            List<KeyValuePair<string, Series>> legend = new List<KeyValuePair<string, Series>>();
            double total = 0;
            for (int j = 0; j < n; j++)
            {
                legend.Add(new KeyValuePair<string, Series>(Label(rows[j], m_BindingName, j), null));
                total += Math.Max(0, Number(rows[j], m_Binding));
            }
            Rectangle r = DrawFrame(g, bounds, legend, legendAreas);
            int d = Math.Max(1, Math.Min(r.Width, r.Height) - 20);
            Rectangle pie = new Rectangle(r.X + (r.Width - d) / 2, r.Y + (r.Height - d) / 2, d, d);
            if (total <= 0)
            {
                g.DrawEllipse(Pens.Gray, pie);
                return;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float start = -90;
            for (int j = 0; j < n; j++)
            {
                float sweep = (float)(Math.Max(0, Number(rows[j], m_Binding)) * 360 / total);
                using (SolidBrush b = new SolidBrush(PaletteColor(j)))
                    g.FillPie(b, pie, start, sweep);
                if (DataLabel.Position != C1.Chart.PieLabelPosition.None && !string.IsNullOrEmpty(DataLabel.Content))
                {
                    double mid = (start + sweep / 2) * Math.PI / 180;
                    string text = DataLabel.Content.Replace("{value}", Number(rows[j], m_Binding).ToString("0.##"))
                        .Replace("{y}", Number(rows[j], m_Binding).ToString("0.##")).Replace("{name}", Label(rows[j], m_BindingName, j));
                    SizeF sz = g.MeasureString(text, Font);
                    g.DrawString(text, Font, Brushes.Black, (float)(pie.X + d / 2 + Math.Cos(mid) * d * 0.35) - sz.Width / 2, (float)(pie.Y + d / 2 + Math.Sin(mid) * d * 0.35) - sz.Height / 2);
                }
                start += sweep;
            }
            if (InnerRadius > 0 && InnerRadius < 1)
            {
                int h = (int)(d * InnerRadius);
                using (SolidBrush b = new SolidBrush(BackColor))
                    g.FillEllipse(b, pie.X + (d - h) / 2, pie.Y + (d - h) / 2, h, h);
            }
        }
    }

    public enum ImageFormat { Png, Jpg, Svg }
}
