// Replaces the vendor split container (namespace C1.Win.C1SplitContainer) that part 003 calls: a Windows Forms
// control that stacks any number of C1SplitterPanel children (docked Top/Bottom/Left/Right in the order added, the
// last one filling the rest), sized by SizeRatio (percent of the space left less one splitter) or by their own
// Height/Width, with a draggable splitter after each panel; double-clicking the splitter of a Collapsible panel
// collapses/restores it. A panel with Text gets a caption strip (with a close mark when ShowCloseButton).
// Written from part 003's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1SplitContainer
{
    public class C1SplitContainer : Control, ISupportInitialize
    {
        private C1SplitterPanelCollection m_Panels;
        private int m_SplitterWidth = 4;
        private readonly List<KeyValuePair<Rectangle, C1SplitterPanel>> m_Splitters = new List<KeyValuePair<Rectangle, C1SplitterPanel>>();
        private C1SplitterPanel m_Dragging;
        private Rectangle m_DragArea;

        public C1SplitContainer()
        {
            m_Panels = new C1SplitterPanelCollection(this);
            SplitterColor = SystemColors.ControlDark;
            CollapsingCueColor = SystemColors.ControlDarkDark;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        /// <summary>
        /// AutoSizeElement, CollapsingAreaColor, FixedLineColor, ToolTipGradient and
        /// UseParentVisualStyle are only stored; layout and painting here read none of them, while
        /// the library's container acts on them when sizing and drawing.
        /// </summary>
        public C1.Framework.AutoSizeElement AutoSizeElement { get; set; }
        public Color CollapsingAreaColor { get; set; }
        public Color CollapsingCueColor { get; set; }
        public Color FixedLineColor { get; set; }
        public Color SplitterColor { get; set; }
        public ToolTipGradient ToolTipGradient { get; set; }
        public bool UseParentVisualStyle { get; set; }
        public C1SplitterPanelCollection Panels { get { return m_Panels; } }

        public int SplitterWidth
        {
            get { return m_SplitterWidth; }
            set { m_SplitterWidth = Math.Max(0, value); PerformLayout(); }
        }

        private static bool IsHorizontal(C1SplitterPanel p)
        {
            return p.Dock == PanelDockStyle.Left || p.Dock == PanelDockStyle.Right;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            m_Splitters.Clear();
            Rectangle r = DisplayRectangle;
            List<C1SplitterPanel> panels = Controls.OfType<C1SplitterPanel>().Where(p => p.m_Shown).ToList();
            for (int i = 0; i < panels.Count; i++)
            {
                C1SplitterPanel p = panels[i];
                if (((Control)p).Dock != DockStyle.None)
                    ((Control)p).Dock = DockStyle.None;
                if (i == panels.Count - 1)
                {
                    p.SetLaidBounds(r);
                    break;
                }
                bool horiz = IsHorizontal(p);
                int total = horiz ? r.Width : r.Height;
                int size = p.SizeRatio > 0 ? (int)Math.Round((total - m_SplitterWidth) * p.SizeRatio / 100.0) : (horiz ? p.m_WantWidth : p.m_WantHeight);
                size = Math.Max(size, horiz ? p.MinWidth : p.MinHeight);
                if (p.m_Collapsed)
                    size = 0;
                size = Math.Max(0, Math.Min(size, total - m_SplitterWidth));
                int sw = m_SplitterWidth;
                Rectangle splitter;
                switch (p.Dock)
                {
                    case PanelDockStyle.Left:
                        p.SetLaidBounds(new Rectangle(r.X, r.Y, size, r.Height));
                        splitter = new Rectangle(r.X + size, r.Y, sw, r.Height);
                        r = new Rectangle(r.X + size + sw, r.Y, Math.Max(0, r.Width - size - sw), r.Height);
                        break;
                    case PanelDockStyle.Right:
                        p.SetLaidBounds(new Rectangle(r.Right - size, r.Y, size, r.Height));
                        splitter = new Rectangle(r.Right - size - sw, r.Y, sw, r.Height);
                        r = new Rectangle(r.X, r.Y, Math.Max(0, r.Width - size - sw), r.Height);
                        break;
                    case PanelDockStyle.Bottom:
                        p.SetLaidBounds(new Rectangle(r.X, r.Bottom - size, r.Width, size));
                        splitter = new Rectangle(r.X, r.Bottom - size - sw, r.Width, sw);
                        r = new Rectangle(r.X, r.Y, r.Width, Math.Max(0, r.Height - size - sw));
                        break;
                    default:
                        p.SetLaidBounds(new Rectangle(r.X, r.Y, r.Width, size));
                        splitter = new Rectangle(r.X, r.Y + size, r.Width, sw);
                        r = new Rectangle(r.X, r.Y + size + sw, r.Width, Math.Max(0, r.Height - size - sw));
                        break;
                }
                m_Splitters.Add(new KeyValuePair<Rectangle, C1SplitterPanel>(splitter, p));
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Rectangle, C1SplitterPanel> s in m_Splitters)
            {
                using (SolidBrush b = new SolidBrush(SplitterColor))
                    e.Graphics.FillRectangle(b, s.Key);
                if (s.Value.Collapsible && s.Key.Width > 0 && s.Key.Height > 0)
                {
                    Rectangle cue = IsHorizontal(s.Value)
                        ? new Rectangle(s.Key.X, s.Key.Y + s.Key.Height / 2 - 15, s.Key.Width, 30)
                        : new Rectangle(s.Key.X + s.Key.Width / 2 - 15, s.Key.Y, 30, s.Key.Height);
                    using (SolidBrush b = new SolidBrush(CollapsingCueColor))
                        e.Graphics.FillRectangle(b, cue);
                }
            }
        }

        private C1SplitterPanel SplitterAt(Point pt)
        {
            foreach (KeyValuePair<Rectangle, C1SplitterPanel> s in m_Splitters)
            {
                Rectangle hit = s.Key;
                hit.Inflate(IsHorizontal(s.Value) ? 2 : 0, IsHorizontal(s.Value) ? 0 : 2);
                if (hit.Contains(pt))
                    return s.Value;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_Dragging = e.Button == MouseButtons.Left ? SplitterAt(e.Location) : null;
            if (m_Dragging != null)
            {
                // The space the panel shares with what follows it: from its near edge to the container's far edge.
                Rectangle pb = m_Dragging.Bounds;
                Rectangle d = DisplayRectangle;
                switch (m_Dragging.Dock)
                {
                    case PanelDockStyle.Left: m_DragArea = new Rectangle(pb.X, 0, d.Right - pb.X, 0); break;
                    case PanelDockStyle.Right: m_DragArea = new Rectangle(d.X, 0, pb.Right - d.X, 0); break;
                    case PanelDockStyle.Bottom: m_DragArea = new Rectangle(0, d.Y, 0, pb.Bottom - d.Y); break;
                    default: m_DragArea = new Rectangle(0, pb.Y, 0, d.Bottom - pb.Y); break;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            C1SplitterPanel p = m_Dragging ?? SplitterAt(e.Location);
            Cursor = p == null ? Cursors.Default : (IsHorizontal(p) ? Cursors.VSplit : Cursors.HSplit);
            if (m_Dragging == null || e.Button != MouseButtons.Left)
                return;
            int size, total;
            switch (m_Dragging.Dock)
            {
                case PanelDockStyle.Left: size = e.X - m_DragArea.X; total = m_DragArea.Width; break;
                case PanelDockStyle.Right: size = m_DragArea.Right - e.X; total = m_DragArea.Width; break;
                case PanelDockStyle.Bottom: size = m_DragArea.Bottom - e.Y; total = m_DragArea.Height; break;
                default: size = e.Y - m_DragArea.Y; total = m_DragArea.Height; break;
            }
            size = Math.Max(0, Math.Min(size, total - m_SplitterWidth));
            m_Dragging.m_Collapsed = false;
            if (m_Dragging.SizeRatio > 0 && total > m_SplitterWidth)
                m_Dragging.SizeRatio = Math.Max(0.01, size * 100.0 / (total - m_SplitterWidth));
            else if (IsHorizontal(m_Dragging))
                m_Dragging.Width = size;
            else
                m_Dragging.Height = size;
            PerformLayout();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_Dragging = null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            C1SplitterPanel p = SplitterAt(e.Location);
            if (p != null && p.Collapsible)
            {
                p.m_Collapsed = !p.m_Collapsed;
                PerformLayout();
            }
        }
    }

    public class C1SplitterPanel : Panel
    {
        private const int CaptionHeight = 20;
        private PanelDockStyle m_Dock = PanelDockStyle.Top;
        private double m_SizeRatio;
        internal bool m_Collapsed;
        // The size the code or the user gave it (layout does not change it).
        internal int m_WantWidth = 200, m_WantHeight = 100;
        private bool m_Laying;
        // Its own visibility, also while the form is not shown yet.
        internal bool m_Shown = true;

        public bool ShowCloseButton { get; set; }
        public int MinWidth { get; set; }
        public int MinHeight { get; set; }
        /// <summary>
        /// KeepRelativeSize is only stored and layout never reads it, so a resize does not rescale
        /// panels sized by Width or Height, whereas the library keeps such panels in proportion
        /// when this is set.
        /// </summary>
        public bool KeepRelativeSize { get; set; }
        public bool Collapsible { get; set; }

        public double SizeRatio
        {
            get { return m_SizeRatio; }
            set { m_SizeRatio = value; Parent?.PerformLayout(); }
        }

        public new PanelDockStyle Dock
        {
            get { return m_Dock; }
            set { m_Dock = value; Parent?.PerformLayout(); }
        }

        internal void SetLaidBounds(Rectangle r)
        {
            m_Laying = true;
            Bounds = r;
            m_Laying = false;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!m_Laying && (specified & BoundsSpecified.Width) != 0)
                m_WantWidth = width;
            if (!m_Laying && (specified & BoundsSpecified.Height) != 0)
                m_WantHeight = height;
            base.SetBoundsCore(x, y, width, height, specified);
            if (!m_Laying && (specified & BoundsSpecified.Size) != 0)
                Parent?.PerformLayout();
        }

        protected override void SetVisibleCore(bool value)
        {
            m_Shown = value;
            base.SetVisibleCore(value);
            Parent?.PerformLayout();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Padding = new Padding(Padding.Left, string.IsNullOrEmpty(Text) ? 0 : CaptionHeight, Padding.Right, Padding.Bottom);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (string.IsNullOrEmpty(Text))
                return;
            Rectangle cap = new Rectangle(0, 0, Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, cap);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 24, CaptionHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (ShowCloseButton)
                TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(Width - 18, 0, 16, CaptionHeight), ForeColor, TextFormatFlags.VerticalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ShowCloseButton && !string.IsNullOrEmpty(Text) && e.Y < CaptionHeight && e.X >= Width - 18)
                Visible = false;
        }
    }

    public class C1SplitterPanelCollection
    {
        private C1SplitContainer m_Owner;

        internal C1SplitterPanelCollection(C1SplitContainer owner)
        {
            m_Owner = owner;
        }

        public void Add(C1SplitterPanel panel)
        {
            m_Owner.Controls.Add(panel);
        }
    }

    public enum PanelDockStyle { Left, Top, Right, Bottom }

    public enum ToolTipGradient { Yellow, Blue }
}
