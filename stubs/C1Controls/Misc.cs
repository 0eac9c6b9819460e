// Replaces the small vendor pieces part 003 calls: the grid cell editors (C1.Win.C1Input: C1DateEdit on DateTimePicker,
// C1ComboBox on ComboBox), the theme controller (C1.Win.C1Themes: colours a control, and a grid's cells, headings and
// selection, by theme name; "(default)" or an unknown name puts back the colours it had), the tooltip
// (C1.Win.C1SuperTooltip on ToolTip), C1.Framework's enum and Thickness, and namespaces part 003 only imports. Written
// from part 003's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1DateEdit : DateTimePicker
    {
        private FormatTypeEnum m_FormatType;

        public FormatTypeEnum FormatType
        {
            get { return m_FormatType; }
            set { m_FormatType = value; Format = DateTimePickerFormat.Short; }
        }
    }

    public class C1ComboBox : ComboBox { }

    public enum FormatTypeEnum { ShortDate }
}

namespace C1.Win.C1Themes
{
    public class C1ThemeController : Component, ISupportInitialize
    {
        // Theme name -> back colour, fore colour; on a grid also heading back/fore, cell back/fore, selection back/fore.
        private static readonly Dictionary<string, Color[]> s_Themes = new Dictionary<string, Color[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "Office2010Blue", new[] { Color.FromArgb(213, 228, 242), Color.Black, Color.FromArgb(213, 228, 242), Color.Black, Color.White, Color.Black, Color.FromArgb(153, 194, 236), Color.Black } },
            { "Office2010Silver", new[] { Color.FromArgb(233, 236, 239), Color.Black, Color.FromArgb(233, 236, 239), Color.Black, Color.White, Color.Black, Color.FromArgb(200, 205, 212), Color.Black } },
            { "Office2010Black", new[] { Color.FromArgb(70, 70, 70), Color.White, Color.FromArgb(70, 70, 70), Color.White, Color.FromArgb(45, 45, 45), Color.White, Color.FromArgb(110, 110, 110), Color.White } },
            { "Material", new[] { Color.FromArgb(250, 250, 250), Color.FromArgb(33, 33, 33), Color.FromArgb(33, 150, 243), Color.White, Color.White, Color.FromArgb(33, 33, 33), Color.FromArgb(187, 222, 251), Color.FromArgb(33, 33, 33) } },
        };

        private readonly Dictionary<Control, Color[]> m_Original = new Dictionary<Control, Color[]>();

        public void BeginInit() { }
        public void EndInit() { }

        public static string[] GetThemes()
        {
            return s_Themes.Keys.ToArray();
        }

        /// <summary>
        /// Only four themes exist here, each a fixed set of eight colours for back and fore colour,
        /// grid headings, cells and selection; the library's theme controller offers many more
        /// themes and restyles far more than these colours.
        /// </summary>
        public void SetTheme(Component target, string themeName)
        {
            Control c = target as Control;
            if (c == null)
                return;
            Color[] colors;
            if (themeName != null && s_Themes.TryGetValue(themeName, out colors))
            {
                if (!m_Original.ContainsKey(c))
                    m_Original[c] = Colors(c);
            }
            else if (!m_Original.TryGetValue(c, out colors))
                return;
            else
                m_Original.Remove(c);
            c.BackColor = colors[0];
            c.ForeColor = colors[1];
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = c as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
            if (grid == null)
                return;
            grid.Styles["Heading"].BackColor = colors[2];
            grid.Styles["Heading"].ForeColor = colors[3];
            grid.Styles["Normal"].BackColor = colors[4];
            grid.Styles["Normal"].ForeColor = colors[5];
            grid.DefaultCellStyle.SelectionBackColor = grid.RowHeadersDefaultCellStyle.SelectionBackColor = colors[6];
            grid.DefaultCellStyle.SelectionForeColor = grid.RowHeadersDefaultCellStyle.SelectionForeColor = colors[7];
            grid.RowHeadersDefaultCellStyle.BackColor = colors[2];
        }

        private static Color[] Colors(Control c)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = c as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
            if (grid == null)
                return new[] { c.BackColor, c.ForeColor };
            return new[] { c.BackColor, c.ForeColor, grid.Styles["Heading"].BackColor, grid.Styles["Heading"].ForeColor, grid.Styles["Normal"].BackColor,
                grid.Styles["Normal"].ForeColor, grid.DefaultCellStyle.SelectionBackColor, grid.DefaultCellStyle.SelectionForeColor };
        }
    }
}

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltip : Component
    {
        private readonly ToolTip m_Tip = new ToolTip();

        public C1SuperTooltip(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>
        /// Font and RightToLeft are only stored here; tips are shown through a plain ToolTip that
        /// ignores them, whereas the library's tooltip draws its text in that font and direction.
        /// </summary>
        public Font Font { get; set; }
        public RightToLeft RightToLeft { get; set; }

        public bool IsBalloon
        {
            get { return m_Tip.IsBalloon; }
            set { m_Tip.IsBalloon = value; }
        }

        public void SetToolTip(Control control, string text)
        {
            m_Tip.SetToolTip(control, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Tip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace C1.Framework
{
    public enum AutoSizeElement { Both }

    public struct Thickness
    {
        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        internal int Left { get; }
        internal int Top { get; }
        internal int Right { get; }
        internal int Bottom { get; }
    }
}

// Namespaces part 003 only imports.
namespace C1.DataEngine { public static class NamespaceAnchor { } }
namespace C1.Win.C1Document { public static class NamespaceAnchor { } }
namespace C1.Win.C1Report { public static class NamespaceAnchor { } }
namespace C1.C1Preview { public static class NamespaceAnchor { } }
namespace C1.Win.C1Preview { public static class NamespaceAnchor { } }
namespace C1.Win.FlexReport.Serialization { public static class NamespaceAnchor { } }
namespace C1.Win.FlexViewer { public static class NamespaceAnchor { } }
namespace C1.Win.FlexPivot { public static class NamespaceAnchor { } }
namespace C1.Win.FlexChart { public static class NamespaceAnchor { } }
