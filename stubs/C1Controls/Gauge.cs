// Stands in for the vendor gauge control part 003 calls (namespace C1.Win.C1Gauge): C1Gauge draws each radial gauge
// in Gauges as a plain GDI+ arc (StartAngle/SweepAngle) with a needle at Value between Minimum and Maximum and the
// value as text. The shapes, decorators and colour maps the designer code builds are only kept. Written from part
// 003's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace C1.Win.C1Gauge
{
    public class C1Gauge : Control, ISupportInitialize
    {
        public C1Gauge()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public C1GaugeBaseCollection Gauges { get; } = new C1GaugeBaseCollection();
        public long ViewTag { get; set; }

        /// <summary>
        /// Only radial gauges are drawn. Each is a gray arc on a square of the control's smaller
        /// side less 20 pixels (at least 10), with a needle 45% of that side long. The gauge's
        /// Radius and Cap, and the pointer's Length, Width, Offset, Shape and Border, are not read.
        /// The vendor gauge sizes and shapes its pointer and cap from them.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (C1GaugeBase gb in Gauges)
            {
                gb.m_Owner = this;
                C1RadialGauge g = gb as C1RadialGauge;
                if (g == null)
                    continue;
                int d = Math.Max(10, Math.Min(Width, Height) - 20);
                Rectangle r = new Rectangle((Width - d) / 2, (Height - d) / 2, d, d);
                float start = (float)g.StartAngle - 90;
                // A SweepAngle of 0 is drawn as 270 degrees. Angles are shifted by -90, so
                // StartAngle 0 starts the arc straight up. For example, StartAngle 0, SweepAngle
                // 270 and Value 50 on 0 to 100 put the needle at -90 + 135 = 45 degrees, down and
                // to the right.
                float sweep = g.SweepAngle == 0 ? 270 : (float)g.SweepAngle;
                using (Pen p = new Pen(g.Pointer.Filling.Color.IsEmpty ? Color.SteelBlue : g.Pointer.Filling.Color, 3))
                {
                    e.Graphics.DrawArc(Pens.Gray, r, start, sweep);
                    double span = g.Maximum - g.Minimum;
                    double frac = span == 0 ? 0 : Math.Max(0, Math.Min(1, (g.Value - g.Minimum) / span));
                    double a = (start + sweep * frac) * Math.PI / 180;
                    PointF c = new PointF(r.X + d / 2f, r.Y + d / 2f);
                    e.Graphics.DrawLine(p, c, new PointF(c.X + (float)(Math.Cos(a) * d * 0.45), c.Y + (float)(Math.Sin(a) * d * 0.45)));
                    e.Graphics.DrawString(g.Value.ToString("0.##"), Font, Brushes.Black, c.X - 10, c.Y + d / 5f);
                }
            }
        }
    }

    public class C1GaugeBaseCollection : List<C1GaugeBase> { }

    public class C1GaugeBase : Component
    {
        /// <summary>
        /// This is set only while painting. Minimum, Maximum and Value changes made before the
        /// first paint do not invalidate the control, and changes to any other property here never
        /// do. The vendor gauge redraws when its settings change.
        /// </summary>
        internal C1Gauge m_Owner;
        private double m_Minimum;
        private double m_Maximum = 100;

        public string Name { get; set; }
        public long ViewTag { get; set; }
        public object DataSource { get; set; }
        public C1GaugePointer Pointer { get; } = new C1GaugePointer();
        public List<CommonColorMap> ColorMaps { get; } = new List<CommonColorMap>();
        public List<C1GaugeBaseShape> CoverShapes { get; } = new List<C1GaugeBaseShape>();
        public List<C1GaugeBaseShape> FaceShapes { get; } = new List<C1GaugeBaseShape>();
        public List<C1GaugeDecorator> Decorators { get; } = new List<C1GaugeDecorator>();

        public double Minimum
        {
            get { return m_Minimum; }
            set { m_Minimum = value; m_Owner?.Invalidate(); }
        }

        public double Maximum
        {
            get { return m_Maximum; }
            set { m_Maximum = value; m_Owner?.Invalidate(); }
        }

        // The gauge's value is the value of its pointer.
        public double Value
        {
            get { return Pointer.Value; }
            set { Pointer.Value = value; m_Owner?.Invalidate(); }
        }
    }

    public class C1RadialGauge : C1GaugeBase
    {
        public C1GaugeCap Cap { get; } = new C1GaugeCap();
        public double Radius { get; set; }
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; }
    }

    public class C1GaugeBorder
    {
        public Color Color { get; set; }
        public C1GaugeBorderStyle LineStyle { get; set; }
    }

    public class C1GaugeFilling
    {
        public C1GaugeBrushType BrushType { get; set; }
        public Color Color { get; set; }
        public Color Color2 { get; set; }
        public double Opacity { get; set; }
        public double Opacity2 { get; set; }
        public bool SwapColors { get; set; }
        public C1GaugeHatchStyle HatchStyle { get; set; }
    }

    public class C1GaugeGradient
    {
        public C1GaugeGradientDirection Direction { get; set; }
        public C1GaugeGradientFalloff Falloff { get; set; }
        public double Focus { get; set; }
    }

    public class C1GaugeShadow
    {
        public bool Visible { get; set; }
    }

    public class C1GaugeCap
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public double Radius { get; set; }
        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();
    }

    public class C1GaugePointer
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public double Length { get; set; }
        public double Offset { get; set; }
        public C1GaugeShadow Shadow { get; } = new C1GaugeShadow();
        public C1GaugePointerShape Shape { get; set; }
        public double Value { get; set; }
        public double Width { get; set; }
    }

    public class C1GaugeValueColor
    {
        private readonly double m_Value;
        private readonly int m_PointerIndex;
        private readonly Color m_Color;
        private readonly double m_Opacity;
        private readonly long m_ViewTag;

        public C1GaugeValueColor(double value, int pointerIndex, Color color, double opacity, long viewTag)
        {
            m_Value = value;
            m_PointerIndex = pointerIndex;
            m_Color = color;
            m_Opacity = opacity;
            m_ViewTag = viewTag;
        }
    }

    public class CommonColorMap
    {
        public string Name { get; set; }
        public List<C1GaugeValueColor> ValueColors { get; } = new List<C1GaugeValueColor>();
        public long ViewTag { get; set; }
    }

    public abstract class C1GaugeBaseShape
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public C1GaugeGradient Gradient { get; } = new C1GaugeGradient();
        public bool HitTestable { get; set; }
    }

    public class C1GaugeSegment : C1GaugeBaseShape
    {
        public double InnerRadius { get; set; }
        public double SweepAngle { get; set; }
    }

    public class C1GaugeEllipse : C1GaugeBaseShape
    {
        public double Height { get; set; }
        public double Width { get; set; }
    }

    public abstract class C1GaugeDecorator
    {
        public C1GaugeBorder Border { get; } = new C1GaugeBorder();
        public C1GaugeFilling Filling { get; } = new C1GaugeFilling();
        public long ViewTag { get; set; }
        public double Location { get; set; }
        public double Width { get; set; }
        public string ColorMapName { get; set; }
        public C1GaugeAlignment Alignment { get; set; }
    }

    public class C1GaugeLabels : C1GaugeDecorator
    {
        public bool AllowFlip { get; set; }
        public double FontSize { get; set; }
        public double Interval { get; set; }
    }

    public class C1GaugeRange : C1GaugeDecorator { }

    public class C1GaugeMarks : C1GaugeDecorator
    {
        public double Interval { get; set; }
        public double Length { get; set; }
    }

    public class C1GaugeSingleMark : C1GaugeDecorator
    {
        public double Angle { get; set; }
        public double Length { get; set; }
        public int PointerIndex { get; set; }
        public C1GaugeMarkShape Shape { get; set; }
    }

    public enum C1GaugeAlignment { Far }
    public enum C1GaugeBorderStyle { Dot }
    public enum C1GaugeBrushType { LinearGradient }
    public enum C1GaugeGradientDirection { BottomUp, DiagonalRight }
    public enum C1GaugeGradientFalloff { Low }
    public enum C1GaugeHatchStyle { Weave }
    public enum C1GaugeMarkShape { Rectangle }
    public enum C1GaugePointerShape { SwordHead }
}
