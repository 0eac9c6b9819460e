// Replacement for the data-entry grid library's supporting types (namespace C1.Win.C1TrueDBGrid):
// styles, value items, selection collections, print settings, enums, event arguments and delegates.
// Written from the calls part 003 makes; the grid itself is in TrueDBGrid.cs.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>Cell appearance. Unset values are taken from the parent style.</summary>
    public class Style
    {
        internal Style m_Parent;
        internal Action m_Changed;
        private Color m_BackColor = Color.Empty, m_ForeColor = Color.Empty;
        private Font m_Font;
        private AlignHorzEnum? m_HAlign;
        private AlignVertEnum? m_VAlign;
        private TextWrapping? m_Wrap;
        private bool? m_Locked;
        private Image m_Image;
        private ForeGroundPicturePositionEnum m_ImagePos;

        public Style() { }
        internal Style(Style parent, Action changed) { m_Parent = parent; m_Changed = changed; }

        private void Changed() { if (m_Changed != null) m_Changed(); }

        public Color BackColor { get { return !m_BackColor.IsEmpty || m_Parent == null ? m_BackColor : m_Parent.BackColor; } set { m_BackColor = value; Changed(); } }
        public Color ForeColor { get { return !m_ForeColor.IsEmpty || m_Parent == null ? m_ForeColor : m_Parent.ForeColor; } set { m_ForeColor = value; Changed(); } }
        public Font Font { get { return m_Font ?? (m_Parent != null ? m_Parent.Font : System.Windows.Forms.Control.DefaultFont); } set { m_Font = value; Changed(); } }
        public AlignHorzEnum HorizontalAlignment { get { return m_HAlign ?? (m_Parent != null ? m_Parent.HorizontalAlignment : AlignHorzEnum.General); } set { m_HAlign = value; Changed(); } }
        public AlignVertEnum VerticalAlignment { get { return m_VAlign ?? (m_Parent != null ? m_Parent.VerticalAlignment : AlignVertEnum.Center); } set { m_VAlign = value; Changed(); } }
        public TextWrapping Wrap { get { return m_Wrap ?? (m_Parent != null ? m_Parent.Wrap : TextWrapping.NoWrap); } set { m_Wrap = value; Changed(); } }
        public bool Locked { get { return m_Locked ?? (m_Parent != null && m_Parent.Locked); } set { m_Locked = value; Changed(); } }
        public Image ForegroundImage { get { return m_Image ?? (m_Parent != null ? m_Parent.ForegroundImage : null); } set { m_Image = value; Changed(); } }
        public ForeGroundPicturePositionEnum ForeGroundPicturePosition { get { return m_ImagePos; } set { m_ImagePos = value; Changed(); } }

        internal bool HasOwnColors { get { return !m_BackColor.IsEmpty || !m_ForeColor.IsEmpty || m_Font != null; } }
        internal Color OwnBackColor { get { return m_BackColor; } }
        internal Color OwnForeColor { get { return m_ForeColor; } }
        internal Font OwnFont { get { return m_Font; } }

        /// <summary>A detached copy with every value resolved (for per-cell fetch events).</summary>
        internal Style Resolved()
        {
            Style s = new Style();
            s.m_BackColor = BackColor; s.m_ForeColor = ForeColor; s.m_Font = Font;
            s.m_HAlign = HorizontalAlignment; s.m_VAlign = VerticalAlignment; s.m_Wrap = Wrap;
            s.m_Locked = Locked; s.m_Image = ForegroundImage; s.m_ImagePos = ForeGroundPicturePosition;
            return s;
        }

        internal System.Windows.Forms.DataGridViewContentAlignment Alignment(bool numeric)
        {
            AlignHorzEnum h = HorizontalAlignment;
            int col = h == AlignHorzEnum.Center ? 1 : (h == AlignHorzEnum.Far || h == AlignHorzEnum.Right || (h == AlignHorzEnum.General && numeric)) ? 2 : 0;
            int row = VerticalAlignment == AlignVertEnum.Top ? 0 : VerticalAlignment == AlignVertEnum.Bottom ? 2 : 1;
            return (System.Windows.Forms.DataGridViewContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>Named styles of a grid ("Normal", "Heading", "Footer", "Caption", "EvenRow", "OddRow", ...).</summary>
    public class GridStyleCollection : CollectionBase
    {
        private readonly Hashtable m_ByName = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly Func<string, Style> m_Factory;
        internal GridStyleCollection(Func<string, Style> factory) { m_Factory = factory; }

        public Style this[string name]
        {
            get
            {
                Style s = (Style)m_ByName[name];
                if (s == null)
                {
                    s = m_Factory(name);
                    m_ByName[name] = s;
                    InnerList.Add(s);
                }
                return s;
            }
        }
    }

    /// <summary>Translation between stored values and displayed values of a column.</summary>
    public class ValueItems
    {
        private readonly ValueItemCollection m_Values = new ValueItemCollection();
        internal Action m_Changed;
        private bool m_Translate, m_Validate;
        private PresentationEnum m_Presentation;

        public bool Translate { get { return m_Translate; } set { m_Translate = value; if (m_Changed != null) m_Changed(); } }
        public bool Validate { get { return m_Validate; } set { m_Validate = value; } }
        public PresentationEnum Presentation { get { return m_Presentation; } set { m_Presentation = value; if (m_Changed != null) m_Changed(); } }
        public ValueItemCollection Values { get { return m_Values; } }
        public int MaxComboItems { get; set; } = 5;

        /// <summary>The item whose stored value matches the given value, or null.</summary>
        internal ValueItem FindByValue(object value)
        {
            if (value == null || value == DBNull.Value) return null;
            string s = Convert.ToString(value);
            foreach (ValueItem vi in m_Values)
                if (vi.Value == s || (vi.Value != null && value is IConvertible && !(value is string) && SameNumber(vi.Value, value)))
                    return vi;
            return null;
        }

        internal ValueItem FindByDisplay(string text)
        {
            foreach (ValueItem vi in m_Values)
                if (vi.DisplayValue is string && string.Equals((string)vi.DisplayValue, text, StringComparison.CurrentCultureIgnoreCase))
                    return vi;
            return null;
        }

        private static bool SameNumber(string a, object b)
        {
            decimal x, y;
            try { y = Convert.ToDecimal(b); } catch { return false; }
            return decimal.TryParse(a, out x) && x == y;
        }
    }

    public class ValueItem
    {
        public ValueItem() { }
        public ValueItem(string value, object displayValue) { Value = value; DisplayValue = displayValue; }
        public string Value { get; set; }
        public object DisplayValue { get; set; }
    }

    public class ValueItemCollection : CollectionBase
    {
        public ValueItem this[int index] { get { return (ValueItem)InnerList[index]; } }
        public int Add(ValueItem item) { return InnerList.Add(item); }
    }

    /// <summary>Row indexes the user or the code has selected.</summary>
    public class SelectedRowCollection : CollectionBase
    {
        internal Action m_Changed;
        public int Add(int row)
        {
            int i = InnerList.IndexOf(row);
            if (i < 0) i = InnerList.Add(row);
            if (m_Changed != null) m_Changed();
            return i;
        }
        protected override void OnClearComplete() { if (m_Changed != null) m_Changed(); }
        protected override void OnRemoveComplete(int index, object value) { if (m_Changed != null) m_Changed(); }
        internal bool Contains(int row) { return InnerList.Contains(row); }
        internal int[] ToArray() { return (int[])InnerList.ToArray(typeof(int)); }
    }

    /// <summary>Columns (C1DataColumn) selected by clicking their headings.</summary>
    public class SelectedColumnCollection : CollectionBase
    {
        internal void Toggle(C1DataColumn col, bool extend)
        {
            if (!extend) InnerList.Clear();
            if (InnerList.Contains(col)) InnerList.Remove(col); else InnerList.Add(col);
        }
        internal bool Contains(C1DataColumn col) { return InnerList.Contains(col); }
    }

    /// <summary>Per-row display settings of a split (height, visibility).</summary>
    public class ViewRow
    {
        private readonly C1TrueDBGrid m_Grid;
        private readonly int m_Row;
        internal ViewRow(C1TrueDBGrid grid, int row) { m_Grid = grid; m_Row = row; }
        public int Height
        {
            get { return m_Grid.ViewRowHeight(m_Row); }
            set { m_Grid.SetViewRowHeight(m_Row, value); }
        }
        public bool Visible
        {
            get { return m_Grid.ViewRowVisible(m_Row); }
            set { m_Grid.SetViewRowVisible(m_Row, value); }
        }
    }

    public class ViewRowCollection : CollectionBase
    {
        private readonly C1TrueDBGrid m_Grid;
        internal ViewRowCollection(C1TrueDBGrid grid) { m_Grid = grid; }
        public ViewRow this[int index]
        {
            get
            {
                if (index < 0 || index >= m_Grid.RowCount) throw new ArgumentOutOfRangeException("index");
                return new ViewRow(m_Grid, index);
            }
        }
        internal void Sync()
        {
            InnerList.Clear();
            for (int i = 0; i < m_Grid.RowCount; i++) InnerList.Add(i);
        }
    }

    /// <summary>Print settings of a grid; PrintPreview renders the grid's rows into a preview.</summary>
    public class PrintInfo
    {
        private readonly C1TrueDBGrid m_Grid;
        internal PrintInfo(C1TrueDBGrid grid) { m_Grid = grid; }

        public PageSettings PageSettings { get; set; }
        public MeasurementDeviceEnum MeasurementDevice { get; set; }
        public string MeasurementPrinterName { get; set; }
        public PageBreaksEnum PageBreak { get; set; }
        public WrapTextEnum WrapText { get; set; }
        public GridLinesEnum GridLines { get; set; } = GridLinesEnum.Both;
        public bool RepeatColumnHeaders { get; set; } = true;
        public bool RepeatGridHeader { get; set; }
        public bool UseGridColors { get; set; }
        public bool OneFormPerPage { get; set; }
        public bool PrintEmptyGrid { get; set; }

        public void PrintPreview()
        {
            using (PrintDocument doc = GridPrinter.CreateDocument(m_Grid, this))
            using (System.Windows.Forms.PrintPreviewDialog dlg = new System.Windows.Forms.PrintPreviewDialog())
            {
                dlg.Document = doc;
                PrintPreviewWinSettings s = m_Grid.PreviewInfo;
                if (!s.Size.IsEmpty) dlg.Size = s.Size;
                if (s.ZoomFactor > 0) dlg.PrintPreviewControl.Zoom = s.ZoomFactor;
                dlg.ShowDialog(m_Grid.FindForm());
            }
        }

        public enum MeasurementDeviceEnum { Screen, Printer }
        public enum WrapTextEnum { Wrap, NoWrap, LikeColumn }
        public enum PageBreaksEnum { OnSplit, OnColumn, FitIntoArea, ClipInArea }
        public enum GridLinesEnum { None, Both }
    }

    /// <summary>Window settings for the print preview.</summary>
    public class PrintPreviewWinSettings
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public enum VisualStyle { Custom, Office2010Blue, Office2010Black, Office2010Silver }
    public enum AlignHorzEnum { General, Near, Center, Far, Left, Right }
    public enum AlignVertEnum { Top, Center, Bottom }
    // The callers name the "not adding" state three ways; they are one value here.
    public enum AddNewModeEnum { NoAddNew = 0, None = NoAddNew, AddNewOff = NoAddNew, AddNewCurrent, AddNewPending }
    public enum DataViewEnum { Normal, GroupBy, MultipleLines, MultipleLinesFixed, Inverted, Hierarchical, Form }
    public enum RowSizingEnum { None, AllRows, IndividualRows }
    public enum MarqueeEnum { DottedCellBorder, SolidCellBorder, HighlightCell, HighlightRow, HighlightRowRaiseCell, NoMarquee, FloatingEditor, DottedRowBorder }
    public enum ColumnMergeEnum { None, Free, Restricted }
    public enum PresentationEnum { Normal, RadioButton, ComboBox, SortedComboBox, CheckBox }
    public enum ForeGroundPicturePositionEnum { LeftOfText, RightOfText }
    public enum TextWrapping { NoWrap, Wrap, WordWrap, Clip }
    public enum CellTipEnum { NoCellTips, Floating }
    public enum SortDirEnum { None, Ascending, Descending }
    [Flags]
    public enum CellStyleFlag { AllCells = 0xFF }
    public enum StringPartEnum { PieceBegin }
    /// <summary>
    /// Only None and Average are defined in this stub; the library's enum also offers other
    /// aggregates, such as Sum and Count.
    /// </summary>
    public enum AggregateEnum { None, Average }
    public enum DirectionAfterEnterEnum { MoveRight, MoveDown, MoveLeft, MoveUp, MoveNone, None }

    public class ColEventArgs : EventArgs
    {
        public ColEventArgs(int colIndex, C1DisplayColumn column) { ColIndex = colIndex; Column = column; }
        public int ColIndex { get; private set; }
        public C1DisplayColumn Column { get; private set; }
    }
    public delegate void ColEventHandler(object sender, ColEventArgs e);

    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
    public delegate void CancelEventHandler(object sender, CancelEventArgs e);

    public class RowColChangeEventArgs : EventArgs
    {
        public RowColChangeEventArgs(int lastRow, int lastCol) { LastRow = lastRow; LastCol = lastCol; }
        public int LastRow { get; private set; }
        internal int LastCol { get; private set; }
    }
    public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);

    public class UnboundColumnFetchEventArgs : EventArgs
    {
        internal UnboundColumnFetchEventArgs(int row, C1DataColumn col) { Row = row; Column = col; }
        public C1DataColumn Column { get; private set; }
        public int Row { get; private set; }
        public object Value { get; set; }
    }
    public delegate void UnboundColumnFetchEventHandler(object sender, UnboundColumnFetchEventArgs e);

    public class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(Exception ex) { Exception = ex; }
        internal Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

    public class FilterEventArgs : EventArgs { }
    public delegate void FilterEventHandler(object sender, FilterEventArgs e);

    public class FetchCellStyleEventArgs : EventArgs
    {
        internal FetchCellStyleEventArgs(int row, C1DisplayColumn col, Style style) { Row = row; Column = col; CellStyle = style; }
        public Style CellStyle { get; private set; }
        public C1DisplayColumn Column { get; private set; }
        public int Row { get; private set; }
    }
    public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);

    public class BeforeColUpdateEventArgs : EventArgs
    {
        internal BeforeColUpdateEventArgs(int colIndex, C1DisplayColumn col, object oldValue) { ColIndex = colIndex; Column = col; OldValue = oldValue; }
        public bool Cancel { get; set; }
        public int ColIndex { get; private set; }
        public C1DisplayColumn Column { get; private set; }
        public object OldValue { get; set; }
    }
    public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);

    public class BeforeColEditEventArgs : EventArgs
    {
        internal BeforeColEditEventArgs(int colIndex, C1DisplayColumn col) { ColIndex = colIndex; Column = col; }
        public bool Cancel { get; set; }
        public int ColIndex { get; private set; }
        public C1DisplayColumn Column { get; private set; }
    }
    public delegate void BeforeColEditEventHandler(object sender, BeforeColEditEventArgs e);

    public class FormatTextEventArgs : EventArgs
    {
        internal FormatTextEventArgs(string value) { Value = value; }
        public string Value { get; set; }
    }
    public delegate void FormatTextEventHandler(object sender, FormatTextEventArgs e);

    public class FetchRowStyleEventArgs : EventArgs
    {
        internal FetchRowStyleEventArgs(int row, Style style) { Row = row; CellStyle = style; }
        public Style CellStyle { get; private set; }
        public int Row { get; private set; }
    }
    public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

    public class FetchCellTipsEventArgs : EventArgs
    {
        internal FetchCellTipsEventArgs(int row, C1DisplayColumn col, string tip) { Row = row; Column = col; CellTip = tip; }
        public string CellTip { get; set; }
        public C1DisplayColumn Column { get; private set; }
        public int Row { get; private set; }
    }
    public delegate void FetchCellTipsEventHandler(object sender, FetchCellTipsEventArgs e);

    public class ColResizeEventArgs : EventArgs
    {
        internal ColResizeEventArgs(C1DisplayColumn col) { Column = col; }
        public C1DisplayColumn Column { get; private set; }
    }
    public delegate void ColResizeEventHandler(object sender, ColResizeEventArgs e);
}
