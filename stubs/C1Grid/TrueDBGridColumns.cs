// Replacement for the data-entry grid library's column model (namespace C1.Win.C1TrueDBGrid):
// C1DataColumn (data side of a column: field, caption, value of the current row, formats, value items),
// C1DisplayColumn (display side in a split: width, visibility, locking, styles) and their collections,
// Split and SplitCollection. Each column is shown through one DataGridViewColumn of the grid.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid.BaseGrid;

namespace C1.Win.C1TrueDBGrid
{
    public class C1DataColumn
    {
        internal Frame m_Owner;
        internal DataGridViewTextBoxColumn m_GridCol;
        internal C1DisplayColumn m_Display;
        private string m_DataField = "";
        private string m_Caption;
        private Type m_DataType = typeof(string);
        private string m_NumberFormat = "";
        private string m_FooterText = "";
        private string m_FilterText = "";
        private readonly ValueItems m_ValueItems = new ValueItems();
        private int m_DataWidth;
        private object m_DetachedValue = DBNull.Value;

        public C1DataColumn() { m_ValueItems.m_Changed = Invalidate; }

        internal C1DataColumn(string field, Type type) : this()
        {
            m_DataField = field ?? "";
            m_Caption = m_DataField;
            if (type != null) m_DataType = Nullable.GetUnderlyingType(type) ?? type;
        }

        internal bool IsUnbound { get { return m_DataField.Length == 0; } }
        internal C1TrueDBGrid Grid { get { return m_Owner as C1TrueDBGrid; } }
        internal void Invalidate() { if (m_Owner != null) m_Owner.Invalidate(); }

        /// <summary>
        /// DataField has no setter in this stub and is set only through the internal constructor,
        /// whereas the library's C1DataColumn lets it be assigned.
        /// </summary>
        public string DataField { get { return m_DataField; } }

        public string Caption
        {
            get { return m_Caption ?? ""; }
            set
            {
                m_Caption = value;
                if (m_GridCol != null) m_GridCol.HeaderText = value;
            }
        }

        public Type DataType
        {
            get { return m_DataType; }
            set { m_DataType = value ?? typeof(string); }
        }

        public string NumberFormat { get { return m_NumberFormat; } set { m_NumberFormat = value ?? ""; Invalidate(); } }
        public string EditMask { get; set; }
        public string FooterText
        {
            get { return m_FooterText; }
            set { m_FooterText = value ?? ""; if (m_Owner != null) m_Owner.InvalidateFooter(); }
        }
        public ValueItems ValueItems { get { return m_ValueItems; } }
        public object DefaultValue { get; set; }
        public object Tag { get; set; }
        public Control Editor { get; set; }
        public C1TrueDBDropdown DropDown { get; set; }
        public Image ButtonPicture { get; set; }
        public AggregateEnum Aggregate { get; set; }
        public string Expression { get; set; }
        public SortDirEnum SortDirection { get; set; }

        /// <summary>Maximum number of characters the editor takes (0 = no limit).</summary>
        public int DataWidth
        {
            get { return m_DataWidth; }
            set
            {
                m_DataWidth = value;
                if (m_GridCol != null) m_GridCol.MaxInputLength = value > 0 ? value : 32767;
            }
        }

        // Filter bar settings; FilterText filters the bound view (see Frame.ApplyFilter).
        public string FilterText
        {
            get { return m_FilterText; }
            set { m_FilterText = value ?? ""; if (m_Owner != null) m_Owner.FilterTextChanged(this); }
        }
        public string FilterOperator { get; set; }
        public string FilterEscape { get; set; }
        public string FilterWatermark { get; set; }
        public bool FilterDropdown { get; set; }
        public bool FilterMultiSelect { get; set; }

        /// <summary>Value of this column in the grid's current row (or the pending edit value).</summary>
        public object Value
        {
            get
            {
                C1TrueDBGrid g = Grid;
                if (g != null && g.m_EditCol == this) return g.m_EditValue;
                if (m_Owner == null) return m_DetachedValue;
                return m_Owner.GetCellValue(m_Owner.CurrentRowIndex, this);
            }
            set
            {
                C1TrueDBGrid g = Grid;
                if (g != null && g.m_EditCol == this)
                {
                    g.m_EditValue = value;
                    g.m_EditText = FormatValue(value, -1);
                }
                else if (m_Owner == null) m_DetachedValue = value;
                else m_Owner.SetCurrentValue(this, value);
            }
        }

        /// <summary>Displayed text of this column in the current row; setting it parses the text.</summary>
        public string Text
        {
            get
            {
                C1TrueDBGrid g = Grid;
                if (g != null && g.m_EditCol == this) return g.m_EditText ?? "";
                if (g != null && g.IsCurrentCellInEditMode && g.CurrentCell != null && g.CurrentCell.OwningColumn == m_GridCol && g.EditingControl != null)
                    return g.EditingControl.Text;
                if (m_Owner == null) return Convert.ToString(m_DetachedValue);
                return CellText(m_Owner.CurrentRowIndex);
            }
            set
            {
                object v = ParseText(value);
                Value = v;
                C1TrueDBGrid g = Grid;
                if (g != null && g.m_EditCol == this) g.m_EditText = value;
            }
        }

        public object CellValue(int row)
        {
            if (m_Owner == null) return m_DetachedValue;
            return m_Owner.GetCellValue(row, this);
        }

        public string CellText(int row)
        {
            if (m_Owner == null) return Convert.ToString(m_DetachedValue);
            return FormatValue(m_Owner.GetCellValue(row, this), row);
        }

        /// <summary>Display text for a stored value: value items, drop-down translation, then the number format.</summary>
        internal string FormatValue(object v, int row)
        {
            if (v == null || v == DBNull.Value) return "";
            if (m_ValueItems.Translate)
            {
                ValueItem vi = m_ValueItems.FindByValue(v);
                if (vi != null) return vi.DisplayValue is string ? (string)vi.DisplayValue : vi.DisplayValue is Image ? "" : Convert.ToString(vi.DisplayValue);
            }
            if (DropDown != null && DropDown.ValueTranslate)
            {
                object d = DropDown.Translate(v);
                if (d != null) return Convert.ToString(d);
            }
            string fmt = m_NumberFormat;
            if (fmt.Length == 0) return Convert.ToString(v, CultureInfo.CurrentCulture);
            if (fmt == "FormatText Event")
            {
                C1TrueDBGrid g = Grid;
                return g != null ? g.RaiseFormatText(Convert.ToString(v)) : Convert.ToString(v);
            }
            if (fmt == "Edit Mask")
            {
                if (string.IsNullOrEmpty(EditMask)) return Convert.ToString(v);
                System.ComponentModel.MaskedTextProvider p = new System.ComponentModel.MaskedTextProvider(EditMask);
                p.Set(Convert.ToString(v));
                return p.ToDisplayString();
            }
            return FormatNamed(v, fmt);
        }

        internal static string FormatNamed(object v, string fmt)
        {
            string net = null;
            switch (fmt.ToLowerInvariant())
            {
                case "standard": net = "N2"; break;
                case "currency": net = "C"; break;
                case "percent": net = "P2"; break;
                case "fixed": net = "F2"; break;
                case "general number": net = "G"; break;
                case "scientific": net = "0.00E+00"; break;
                case "short date": net = "d"; break;
                case "long date": net = "D"; break;
                case "medium date": net = "dd-MMM-yy"; break;
                case "general date": net = "G"; break;
                case "short time": net = "HH:mm"; break;
                case "medium time": net = "hh:mm tt"; break;
                case "long time": net = "T"; break;
                case "yes/no": return ToBool(v) ? "Yes" : "No";
                case "true/false": return ToBool(v) ? "True" : "False";
                case "on/off": return ToBool(v) ? "On" : "Off";
            }
            IFormattable f = v as IFormattable;
            if (f == null) return Convert.ToString(v);
            try { return f.ToString(net ?? fmt, CultureInfo.CurrentCulture); }
            catch (FormatException) { return Convert.ToString(v); }
        }

        private static bool ToBool(object v)
        {
            try { return Convert.ToBoolean(v); } catch { return false; }
        }

        /// <summary>Stored value for an entered text: value items (display to value), drop-down, then the data type.
        /// Text that does not convert to the data type is returned as it is.</summary>
        internal object ParseText(string text)
        {
            if (text == null) return DBNull.Value;
            if (m_ValueItems.Translate)
            {
                ValueItem vi = m_ValueItems.FindByDisplay(text);
                if (vi != null) return ConvertOrSelf(vi.Value);
            }
            if (DropDown != null && DropDown.ValueTranslate)
            {
                object v = DropDown.Untranslate(text);
                if (v != null) return v;
            }
            if (text.Length == 0) return m_DataType == typeof(string) ? (object)"" : DBNull.Value;
            return ConvertOrSelf(text);
        }

        internal object ConvertOrSelf(object v)
        {
            object r;
            return TryConvert(v, out r) ? r : v;
        }

        /// <summary>Converts a value to the column's data type; "" and null become DBNull for non-text columns.</summary>
        internal bool TryConvert(object v, out object result)
        {
            result = v;
            if (v == null || v == DBNull.Value) { result = DBNull.Value; return true; }
            Type t = m_DataType;
            if (t == typeof(object) || t.IsInstanceOfType(v)) return true;
            string s = v as string;
            if (s != null && s.Length == 0) { result = t == typeof(string) ? (object)"" : DBNull.Value; return true; }
            try
            {
                if (s != null && IsNumeric(t))
                {
                    NumberStyles ns = NumberStyles.Any;
                    decimal d;
                    if (!decimal.TryParse(s, ns, CultureInfo.CurrentCulture, out d)) return false;
                    if (s.TrimEnd().EndsWith("%")) d = d / 100;
                    result = Convert.ChangeType(d, t, CultureInfo.CurrentCulture);
                    return true;
                }
                if (t == typeof(TimeSpan)) { result = TimeSpan.Parse(Convert.ToString(v)); return true; }
                if (t == typeof(Guid)) { result = new Guid(Convert.ToString(v)); return true; }
                result = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception) { result = v; return false; }
        }

        internal static bool IsNumeric(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
            }
            return false;
        }
    }

    public class C1DataColumnCollection : CollectionBase
    {
        private readonly Frame m_Owner;
        internal C1DataColumnCollection(Frame owner) { m_Owner = owner; }

        public C1DataColumn this[int index] { get { return (C1DataColumn)InnerList[index]; } }

        /// <summary>Finds a column by data field, then by caption (case-insensitive as a last resort).
        /// An unknown name throws, as an index out of range does.</summary>
        public C1DataColumn this[string name]
        {
            get
            {
                C1DataColumn c = Find(name);
                if (c == null) throw new ArgumentException("Column not found: " + name);
                return c;
            }
        }

        internal C1DataColumn Find(string name)
        {
            if (name == null) return null;
            foreach (C1DataColumn c in InnerList) if (c.DataField == name) return c;
            foreach (C1DataColumn c in InnerList) if (c.Caption == name) return c;
            foreach (C1DataColumn c in InnerList) if (string.Equals(c.DataField, name, StringComparison.OrdinalIgnoreCase)) return c;
            foreach (C1DataColumn c in InnerList) if (string.Equals(c.Caption, name, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        internal int IndexOf(C1DataColumn c) { return InnerList.IndexOf(c); }

        public int Add(C1DataColumn column)
        {
            int i = InnerList.Add(column);
            m_Owner.AttachColumn(column);
            return i;
        }

        protected override void OnRemoveComplete(int index, object value) { m_Owner.DetachColumn((C1DataColumn)value); }
        protected override void OnClear()
        {
            foreach (C1DataColumn c in new ArrayList(InnerList)) m_Owner.DetachColumn(c);
        }
    }

    public class C1DisplayColumn
    {
        internal readonly Frame m_Owner;
        private readonly C1DataColumn m_Column;
        private readonly Style m_Style, m_HeadingStyle, m_FooterStyle;
        private bool m_Locked;

        internal C1DisplayColumn(Frame owner, C1DataColumn column, Split split)
        {
            m_Owner = owner;
            m_Column = column;
            m_Style = new Style(split.Style, owner.StylesChanged);
            m_HeadingStyle = new Style(split.HeadingStyle, owner.StylesChanged);
            m_FooterStyle = new Style(split.FooterStyle, owner.StylesChanged);
        }

        public C1DataColumn DataColumn { get { return m_Column; } }
        /// <summary>The column's data field, which stays while captions change (saved layouts are looked up by it);
        /// empty for an unbound column.</summary>
        public string Name { get { return m_Column.DataField; } }
        public Style Style { get { return m_Style; } }
        public Style HeadingStyle { get { return m_HeadingStyle; } }
        public Style FooterStyle { get { return m_FooterStyle; } }

        public bool Visible
        {
            get { return m_Column.m_GridCol != null && m_Column.m_GridCol.Visible; }
            set { if (m_Column.m_GridCol != null) m_Column.m_GridCol.Visible = value; m_Owner.InvalidateFooter(); }
        }

        /// <summary>A locked column refuses edits (checked when an edit starts).</summary>
        public bool Locked { get { return m_Locked; } set { m_Locked = value; } }

        public int Width
        {
            get { return m_Column.m_GridCol != null ? m_Column.m_GridCol.Width : 0; }
            set { if (m_Column.m_GridCol != null) m_Column.m_GridCol.Width = Math.Max(value, 2); }
        }

        /// <summary>This column and the display columns before it stay in place when the grid scrolls sideways.</summary>
        public bool Frozen
        {
            get { return m_Frozen; }
            set { m_Frozen = value; m_Owner.ArrangeFrozen(); }
        }
        private bool m_Frozen;

        /// <summary>Header height request; the grid uses the largest one.</summary>
        public int Height
        {
            get { return m_Owner.ColumnHeadersHeight; }
            set { if (value > 0) m_Owner.ColumnHeadersHeight = value; }
        }

        public ColumnMergeEnum Merge { get; set; }
        public bool FetchStyle { get; set; }
        public bool AllowSizing
        {
            get { return m_Column.m_GridCol == null || m_Column.m_GridCol.Resizable != DataGridViewTriState.False; }
            set { if (m_Column.m_GridCol != null) m_Column.m_GridCol.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False; }
        }
        public bool Button { get; set; }
        public bool ButtonAlways { get; set; }
        public bool ButtonText { get; set; }
        public bool ButtonHeader { get; set; }
        public bool DropDownList { get; set; }
        public bool AutoDropDown { get; set; }
        public bool AutoComplete { get; set; }

        internal readonly ArrayList m_RegexStyles = new ArrayList();

        /// <summary>Cells whose text matches the pattern are drawn with the given style.</summary>
        public void AddRegexCellStyle(CellStyleFlag condition, Style style, string regex)
        {
            // The condition argument is ignored here, so the style applies to every cell whose
            // text matches. In the library, the CellStyleFlag limits the style to cells in the
            // given state, such as the current cell or a selected row.
            m_RegexStyles.Add(new object[] { new System.Text.RegularExpressions.Regex(regex), style });
            m_Owner.Invalidate();
        }

        /// <summary>Sizes the column to its widest caption or cell text.</summary>
        public void AutoSize()
        {
            if (m_Column.m_GridCol == null) return;
            Font f = m_Style.Font;
            int w = TextRenderer.MeasureText(m_Column.Caption, m_HeadingStyle.Font).Width + 12;
            int n = Math.Min(m_Owner.RowCount, 500);
            for (int r = 0; r < n; r++)
                w = Math.Max(w, TextRenderer.MeasureText(m_Column.CellText(r), f).Width + 8);
            Width = w;
        }
    }

    /// <summary>Display columns of a split in display order; removing one hides it, inserting shows it again.</summary>
    public class C1DisplayColumnCollection : CollectionBase
    {
        private readonly Frame m_Owner;
        internal C1DisplayColumnCollection(Frame owner) { m_Owner = owner; }

        public C1DisplayColumn this[int index] { get { return (C1DisplayColumn)InnerList[index]; } }

        public C1DisplayColumn this[string name]
        {
            get
            {
                C1DataColumn c = m_Owner.m_Columns.Find(name);
                if (c == null || !InnerList.Contains(c.m_Display)) throw new ArgumentException("Column not found: " + name);
                return c.m_Display;
            }
        }

        public int IndexOf(C1DisplayColumn column) { return InnerList.IndexOf(column); }

        public void Insert(int index, C1DisplayColumn column)
        {
            InnerList.Insert(Math.Max(0, Math.Min(index, InnerList.Count)), column);
            m_Owner.SyncDisplayOrder();
        }

        internal void AddInternal(C1DisplayColumn column) { InnerList.Add(column); m_Owner.SyncDisplayOrder(); }
        internal void RemoveInternal(C1DisplayColumn column) { InnerList.Remove(column); }
        internal bool InnerListContains(C1DisplayColumn column) { return InnerList.Contains(column); }

        protected override void OnRemoveComplete(int index, object value)
        {
            C1DisplayColumn dc = (C1DisplayColumn)value;
            if (dc.DataColumn.m_GridCol != null) dc.DataColumn.m_GridCol.Visible = false;
            m_Owner.SyncDisplayOrder();
        }
    }

    public class Split
    {
        private readonly Frame m_Owner;
        private readonly C1DisplayColumnCollection m_DisplayColumns;
        private readonly Style m_Style, m_HeadingStyle, m_FooterStyle, m_EvenRowStyle, m_OddRowStyle;
        private ViewRowCollection m_Rows;

        internal Split(Frame owner)
        {
            m_Owner = owner;
            m_DisplayColumns = new C1DisplayColumnCollection(owner);
            m_Style = new Style(owner.Styles0["Normal"], owner.StylesChanged);
            m_HeadingStyle = new Style(owner.Styles0["Heading"], owner.StylesChanged);
            m_FooterStyle = new Style(owner.Styles0["Footer"], owner.StylesChanged);
            m_EvenRowStyle = new Style(owner.Styles0["EvenRow"], owner.StylesChanged);
            m_OddRowStyle = new Style(owner.Styles0["OddRow"], owner.StylesChanged);
        }

        public C1DisplayColumnCollection DisplayColumns { get { return m_DisplayColumns; } }
        public Style Style { get { return m_Style; } }
        public Style HeadingStyle { get { return m_HeadingStyle; } }
        internal Style FooterStyle { get { return m_FooterStyle; } }
        public Style EvenRowStyle { get { return m_EvenRowStyle; } }
        public Style OddRowStyle { get { return m_OddRowStyle; } }

        public ViewRowCollection Rows { get { return ViewRows(); } }
        public ViewRowCollection DisplayRows { get { return ViewRows(); } }

        private ViewRowCollection ViewRows()
        {
            C1TrueDBGrid g = m_Owner as C1TrueDBGrid;
            if (g == null) return null;
            if (m_Rows == null) m_Rows = new ViewRowCollection(g);
            m_Rows.Sync();
            return m_Rows;
        }

        public int CaptionHeight { get; set; }
        public int ColumnCaptionHeight
        {
            get { return m_Owner.HeaderHeight; }
            set { m_Owner.HeaderHeight = value; }
        }
        public int ColumnFooterHeight
        {
            get { return m_Owner.FooterHeight; }
            set { m_Owner.FooterHeight = value; }
        }
        public bool ExtendRightColumn
        {
            get { return m_Owner.ExtendRight; }
            set { m_Owner.ExtendRight = value; }
        }
        public bool FetchRowStyles { get; set; }
        public int HorizontalScrollGroup { get; set; } = 1;
        public int VerticalScrollGroup { get; set; } = 1;

        /// <summary>Position of the current column among the display columns.</summary>
        public int FocusedPosition
        {
            get
            {
                C1TrueDBGrid g = m_Owner as C1TrueDBGrid;
                return g != null ? g.Col : 0;
            }
        }

        public Rectangle GetCellBounds(int row, int col)
        {
            if (col < 0 || col >= m_DisplayColumns.Count) return Rectangle.Empty;
            DataGridViewColumn gc = m_DisplayColumns[col].DataColumn.m_GridCol;
            if (gc == null || gc.Index < 0 || row < 0 || row >= m_Owner.Rows.Count) return Rectangle.Empty;
            return m_Owner.GetCellDisplayRectangle(gc.Index, row, false);
        }

        /// <summary>First row at or after startRow whose cell text in the column begins with the text; -1 if none.</summary>
        public int FindString(int startRow, string text, C1DisplayColumn column, StringPartEnum part)
        {
            int n = m_Owner.RowCount;
            for (int r = Math.Max(0, startRow); r < n; r++)
                if (column.DataColumn.CellText(r).StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase))
                    return r;
            return -1;
        }
    }

    public class SplitCollection : CollectionBase
    {
        /// <summary>
        /// This collection only ever holds the one split passed to this constructor, and RowCount
        /// is fixed at 1. The library's grid can hold several splits arranged in rows and columns,
        /// and reports their actual counts.
        /// </summary>
        internal SplitCollection(Split first) { InnerList.Add(first); }
        public Split this[int index] { get { return (Split)InnerList[index]; } }
        public int ColCount { get { return InnerList.Count; } }
        public int RowCount { get { return 1; } }
    }
}
