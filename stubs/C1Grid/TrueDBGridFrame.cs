// Replacement for the data-entry grid library's base grid (C1.Win.C1TrueDBGrid.BaseGrid.Frame) and
// its drop-down grid (C1TrueDBDropdown), built on the Windows Forms DataGridView. The frame binds to a
// DataSet/DataTable/DataView (+ data member) through the control's BindingContext, keeps the column
// model (C1DataColumn / one split of C1DisplayColumn), formats cells (value items, drop-down
// translation, number formats) and draws the caption bar, filter bar and column footers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid.BaseGrid
{
    public class Frame : DataGridView
    {
        internal object m_DataSource;
        internal string m_DataMember = "";
        internal CurrencyManager m_CM;
        private IBindingList m_BoundList;
        private BindingContext m_OwnContext;
        internal readonly C1DataColumnCollection m_Columns;
        internal readonly GridStyleCollection Styles0;
        /// <summary>
        /// The frame keeps a single split, and SplitCollection is built around that one split
        /// alone; the library's grid can hold several splits side by side, each with its own set of
        /// display columns and scrolling.
        /// </summary>
        internal readonly Split m_Split;
        internal readonly SplitCollection m_Splits;
        private string m_Caption = "";
        private int m_CaptionHeight = 20, m_HeaderHeight = 22, m_FooterHeight = 20;
        private bool m_AllowSort = true, m_FilterBar, m_ColumnFooters, m_ColumnHeaders = true;
        private bool m_ExtendRight, m_Extending;

        /// <summary>The last visible column takes up the width left over.</summary>
        internal bool ExtendRight
        {
            get { return m_ExtendRight; }
            set { m_ExtendRight = value; ExtendLastColumn(); }
        }
        private readonly ArrayList m_FilterBoxes = new ArrayList();
        private string m_BaseFilter;
        private bool m_Filtering;

        public Frame()
        {
            AutoGenerateColumns = false;
            EnableHeadersVisualStyles = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            Styles0 = new GridStyleCollection(NewNamedStyle);
            m_Columns = new C1DataColumnCollection(this);
            m_Split = new Split(this);
            m_Splits = new SplitCollection(m_Split);
            UpdateHeaderBand();
            VerticalScrollBar.VisibleChanged += delegate { ExtendLastColumn(); };
        }

        private Style NewNamedStyle(string name)
        {
            Style parent = string.Equals(name, "Normal", StringComparison.OrdinalIgnoreCase) ? null : Styles0["Normal"];
            Style s = new Style(parent, StylesChanged);
            if (parent == null) { s.Font = Font; s.BackColor = SystemColors.Window; s.ForeColor = SystemColors.WindowText; }
            else if (string.Equals(name, "Heading", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Footer", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Caption", StringComparison.OrdinalIgnoreCase))
            { s.BackColor = SystemColors.Control; s.ForeColor = SystemColors.ControlText; }
            return s;
        }

        private bool m_Disposing;

        /// <summary>Dispose may be called again from a Disposed handler; the second call does nothing.</summary>
        protected override void Dispose(bool disposing)
        {
            if (m_Disposing) return;
            m_Disposing = true;
            base.Dispose(disposing);
        }

        // Mono closes a menu after an item's click only while the mouse is still on that item once the ItemClicked handlers
        // have run: a handler that showed a message box (Layout > Save) left the grid menu open. The grid closes it after the
        // click; its handlers are joined when the menu opens, after the program's own.
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            if (ContextMenuStrip == null) return;
            ContextMenuStrip.Opened -= Menu_Opened;
            ContextMenuStrip.Opened += Menu_Opened;
        }

        private void Menu_Opened(object sender, EventArgs e) { JoinClicks((ToolStrip)sender); }

        private void JoinClicks(ToolStrip menu)
        {
            menu.ItemClicked -= Menu_ItemClicked;
            menu.ItemClicked += Menu_ItemClicked;
            foreach (ToolStripItem i in menu.Items)
                if (i is ToolStripDropDownItem && ((ToolStripDropDownItem)i).HasDropDownItems) JoinClicks(((ToolStripDropDownItem)i).DropDown);
        }

        private void Menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripDropDownItem d = e.ClickedItem as ToolStripDropDownItem;
            ContextMenuStrip menu = ContextMenuStrip;
            if ((d != null && d.HasDropDownItems) || menu == null || !menu.IsHandleCreated) return;
            menu.BeginInvoke((MethodInvoker)delegate { if (menu.Visible) menu.Close(); });
        }

        #region Binding
        public new object DataSource
        {
            get { return m_DataSource; }
            set { Bind(value, HasMember(value, m_DataMember) ? m_DataMember : "", false); }
        }

        /// <summary>A new source keeps the data member only when it has that table.</summary>
        private static bool HasMember(object source, string member)
        {
            DataSet ds = source as DataSet;
            return ds == null || member.Length == 0 || ds.Tables.Contains(member.Split('.')[0]);
        }

        public new string DataMember
        {
            get { return m_DataMember; }
            set { Bind(m_DataSource, value, false); }
        }

        internal void Bind(object dataSource, string dataMember, bool holdFields)
        {
            if (IsCurrentCellInEditMode) EndEdit();
            m_DataSource = dataSource;
            m_DataMember = dataMember ?? "";
            m_BaseFilter = null;
            // Mono keeps the add-new row of the grid left unbound (it has columns) as a blank row when the grid is bound again
            bool addRows = AllowUserToAddRows;
            AllowUserToAddRows = false;
            base.DataSource = null;
            ResolveCurrencyManager();
            BuildColumns(holdFields);
            // Mono's DataGridView shows no rows when the member is set before the source
            base.DataSource = dataSource;
            base.DataMember = m_DataMember;
            AllowUserToAddRows = addRows;
            OnBound();
        }

        internal virtual void OnBound() { ExtendLastColumn(); Invalidate(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ExtendLastColumn();
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
            if (m_DataSource != null) ResolveCurrencyManager();
        }

        private void ResolveCurrencyManager()
        {
            if (m_CM != null) m_CM.PositionChanged -= CM_PositionChanged;
            if (m_BoundList != null) m_BoundList.ListChanged -= List_ListChanged;
            m_CM = null;
            m_BoundList = null;
            if (m_DataSource == null) return;
            BindingContext ctx = BindingContext;
            if (ctx == null) ctx = m_OwnContext ?? (m_OwnContext = new BindingContext());
            m_CM = (CurrencyManager)ctx[m_DataSource, m_DataMember];
            FollowMasterGuarded(m_CM);
            m_CM.PositionChanged += CM_PositionChanged;
            m_BoundList = m_CM.List as IBindingList;
            if (m_BoundList != null) m_BoundList.ListChanged += List_ListChanged;
        }

        internal virtual void CM_PositionChanged(object sender, EventArgs e) { }

        // Mono's currency manager of a detail list (a data member through a relation) reads the master's current row
        // whenever the master's position changes, also when the master list is emptied (position -1): it throws there,
        // and the DataView drops the rest of the master's list reset, so no grid hears it. The detail follows the
        // master only while the master has a current row.
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<CurrencyManager, object> s_Guarded =
            new System.Runtime.CompilerServices.ConditionalWeakTable<CurrencyManager, object>();

        private static void FollowMasterGuarded(CurrencyManager cm)
        {
            const System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            System.Reflection.FieldInfo pf = cm.GetType().GetField("parent", flags);
            System.Reflection.MethodInfo follow = cm.GetType().GetMethod("parent_PositionChanged", flags);
            object done;
            if (pf == null || follow == null || s_Guarded.TryGetValue(cm, out done)) return;
            s_Guarded.Add(cm, null);
            BindingManagerBase master = (BindingManagerBase)pf.GetValue(cm);
            EventHandler h = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), cm, follow);
            master.PositionChanged -= h;
            master.PositionChanged += delegate(object s, EventArgs e) { if (master.Position >= 0) h(s, e); };
            // it follows a change of the master's current row too (a key renumbered on Save), which Mono's leaves out
            CurrencyManager mcm = master as CurrencyManager;
            if (mcm != null)
                mcm.ListChanged += delegate(object s, ListChangedEventArgs e)
                {
                    if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex == master.Position && master.Position >= 0) h(s, e);
                };
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                BuildColumns(true);
            OnListChanged(e);
            InvalidateFooter();
        }

        internal virtual void OnListChanged(ListChangedEventArgs e) { }

        /// <summary>One column per bindable property of the list (child lists of relations left out, byte arrays kept); with holdFields the existing columns are kept
        /// and only columns for new fields are added (and those for removed fields dropped).</summary>
        internal void BuildColumns(bool holdFields)
        {
            PropertyDescriptorCollection props = m_CM != null ? m_CM.GetItemProperties() : new PropertyDescriptorCollection(null);
            if (!holdFields) m_Columns.Clear();
            ArrayList names = new ArrayList();
            foreach (PropertyDescriptor pd in props)
            {
                if (typeof(IList).IsAssignableFrom(pd.PropertyType) && !pd.PropertyType.IsArray) continue;
                names.Add(pd.Name);
                C1DataColumn c = null;
                foreach (C1DataColumn x in m_Columns) if (x.DataField == pd.Name) c = x;
                if (c == null) m_Columns.Add(new C1DataColumn(pd.Name, pd.PropertyType));
            }
            if (holdFields && m_CM != null)
                for (int i = m_Columns.Count - 1; i >= 0; i--)
                    if (!m_Columns[i].IsUnbound && !names.Contains(m_Columns[i].DataField)) m_Columns.RemoveAt(i);
        }

        internal void AttachColumn(C1DataColumn c)
        {
            c.m_Owner = this;
            DataGridViewTextBoxColumn gc = new ParsingColumn();
            gc.Name = c.IsUnbound ? "_unbound" + m_Columns.IndexOf(c) + "_" + c.Caption : c.DataField;
            gc.DataPropertyName = c.DataField;
            gc.HeaderText = c.Caption;
            gc.ValueType = c.DataType;
            gc.Tag = c;
            gc.SortMode = m_AllowSort && !c.IsUnbound ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            if (c.IsUnbound) gc.ReadOnly = false;
            if (c.DataWidth > 0) gc.MaxInputLength = c.DataWidth;
            c.m_GridCol = gc;
            c.m_Display = new C1DisplayColumn(this, c, m_Split);
            Columns.Add(gc);
            m_Split.DisplayColumns.AddInternal(c.m_Display);
            ApplyColumnStyle(c.m_Display);
        }

        internal void DetachColumn(C1DataColumn c)
        {
            if (c.m_GridCol != null && c.m_GridCol.DataGridView == this) Columns.Remove(c.m_GridCol);
            if (c.m_GridCol == m_ExtendedCol) m_ExtendedCol = null;
            if (c.m_Display != null) m_Split.DisplayColumns.RemoveInternal(c.m_Display);
            c.m_GridCol = null;
            c.m_Owner = null;
        }

        /// <summary>Puts the DataGridView columns in the order of the split's display columns.</summary>
        internal void SyncDisplayOrder()
        {
            int i = 0;
            foreach (C1DisplayColumn dc in m_Split.DisplayColumns)
            {
                DataGridViewColumn gc = dc.DataColumn.m_GridCol;
                if (gc != null && gc.DataGridView == this) gc.DisplayIndex = Math.Min(i++, Columns.Count - 1);
            }
            foreach (C1DataColumn c in m_Columns)
                if (c.m_GridCol != null && !m_Split.DisplayColumns.InnerListContains(c.m_Display)) c.m_GridCol.Visible = false;
            if (m_Arranged) ArrangeFrozen();
        }

        // Mono's DataGridView scrolls frozen columns away with the others: it shows the columns in display order from
        // its first scrolled column on. While columns are frozen, the columns scrolled past are put before the frozen
        // ones in display order and the frozen ones are shown first, so they stay at the left.
        private static readonly System.Reflection.FieldInfo s_FirstColumn = typeof(DataGridView).GetField("first_col_index",
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        private bool m_Arranged;

        internal void ArrangeFrozen()
        {
            if (s_FirstColumn == null || m_Arranging) return;
            ArrayList order = new ArrayList();
            int frozen = 0;
            foreach (C1DisplayColumn dc in m_Split.DisplayColumns)
            {
                DataGridViewColumn gc = dc.DataColumn.m_GridCol;
                if (gc == null || !Columns.Contains(gc)) continue;
                order.Add(gc);
                if (dc.Frozen) frozen = order.Count;
            }
            if (frozen == 0 && !m_Arranged) return;
            m_Arranged = frozen > 0;
            // the columns scrolled past are counted from the scroll bar's offset (Mono's own first column counts all columns in
            // their first order, and falls out of step with this order on a jump of the thumb)
            int scrolled = 0;
            for (int left = HorizontalScrollingOffset; frozen > 0 && frozen + scrolled < order.Count - 1; scrolled++)
            {
                DataGridViewColumn gc = (DataGridViewColumn)order[frozen + scrolled];
                if (gc.Visible && left < gc.Width) break;
                if (gc.Visible) left -= gc.Width;
            }
            ArrayList target = new ArrayList(order.GetRange(frozen, scrolled));
            target.AddRange(order.GetRange(0, frozen));
            target.AddRange(order.GetRange(frozen + scrolled, order.Count - frozen - scrolled));
            foreach (DataGridViewColumn gc in Columns) if (!order.Contains(gc)) target.Add(gc);
            bool arranged = true;
            for (int i = 0; i < target.Count; i++) arranged &= ((DataGridViewColumn)target[i]).DisplayIndex == i;
            m_Arranging = true;
            try
            {
                // Mono renumbers the display indexes after each change: each column in turn is moved to the end
                if (!arranged) foreach (DataGridViewColumn gc in target) gc.DisplayIndex = Columns.Count;
            }
            finally { m_Arranging = false; }
            if (frozen > 0) s_FirstColumn.SetValue(this, scrolled);
            Invalidate();
        }
        private bool m_Arranging;
        #endregion

        #region Data access
        public new int RowCount { get { return m_CM != null ? m_CM.Count : 0; } }

        /// <summary>Index of the current row in the bound list.</summary>
        internal virtual int CurrentRowIndex { get { return m_CM != null ? m_CM.Position : -1; } }

        internal object ListItem(int row)
        {
            if (m_CM == null || row < 0 || row >= m_CM.Count) return null;
            return m_CM.List[row];
        }

        internal PropertyDescriptor Property(C1DataColumn c)
        {
            if (m_CM == null || c.IsUnbound) return null;
            return m_CM.GetItemProperties().Find(c.DataField, false);
        }

        internal virtual object GetCellValue(int row, C1DataColumn c)
        {
            object item = ListItem(row);
            if (item == null) return DBNull.Value;
            PropertyDescriptor pd = Property(c);
            if (pd == null) return DBNull.Value;
            return pd.GetValue(item) ?? DBNull.Value;
        }

        internal virtual void SetCurrentValue(C1DataColumn c, object value) { SetCellValue(CurrentRowIndex, c, value); }

        internal void SetCellValue(int row, C1DataColumn c, object value)
        {
            object item = ListItem(row);
            PropertyDescriptor pd = Property(c);
            if (item == null || pd == null) return;
            object v;
            if (!c.TryConvert(value, out v)) throw new FormatException("'" + value + "' is not a valid " + c.DataType.Name + " for column " + c.Caption + ".");
            pd.SetValue(item, v);
            if (row != CurrentRowIndex)
            {
                IEditableObject eo = item as IEditableObject;
                if (eo != null) eo.EndEdit();
            }
            if (row >= 0 && row < Rows.Count) InvalidateRow(row);
            InvalidateFooter();
        }
        #endregion

        #region Appearance
        public string Caption
        {
            get { return m_Caption; }
            set { m_Caption = value ?? ""; UpdateHeaderBand(); }
        }

        public int CaptionHeight
        {
            get { return m_CaptionHeight; }
            set { m_CaptionHeight = Math.Max(0, value); UpdateHeaderBand(); }
        }

        public int RowHeight
        {
            get { return RowTemplate.Height; }
            set
            {
                if (value <= 0) return;
                // Mono draws no cell text in a row under 5 pixels taller than the font (e.g. 17 at 8.25pt)
                value = Math.Max(value, Font.Height + 5);
                RowTemplate.Height = value;
                foreach (DataGridViewRow r in Rows) r.Height = value;
            }
        }

        public bool AllowSort
        {
            get { return m_AllowSort; }
            set
            {
                m_AllowSort = value;
                foreach (C1DataColumn c in m_Columns)
                    if (c.m_GridCol != null) c.m_GridCol.SortMode = value && !c.IsUnbound ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        internal int HeaderHeight { get { return m_HeaderHeight; } set { if (value > 0) { m_HeaderHeight = value; UpdateHeaderBand(); } } }
        internal int FooterHeight { get { return m_FooterHeight; } set { if (value > 0) { m_FooterHeight = value; InvalidateFooter(); } } }

        internal bool ShowColumnHeaders { get { return m_ColumnHeaders; } set { m_ColumnHeaders = value; UpdateHeaderBand(); } }

        internal bool ShowFilterBar
        {
            get { return m_FilterBar; }
            set { m_FilterBar = value; UpdateHeaderBand(); }
        }

        internal bool ShowFooters
        {
            get { return m_ColumnFooters; }
            set { m_ColumnFooters = value; Invalidate(); }
        }

        private int CaptionBand { get { return m_Caption.Length > 0 ? m_CaptionHeight : 0; } }
        private int FilterBand { get { return m_FilterBar ? Math.Max(20, Font.Height + 6) : 0; } }

        /// <summary>The header area holds the caption bar, the column headings and the filter bar.</summary>
        internal void UpdateHeaderBand()
        {
            int h = CaptionBand + (m_ColumnHeaders ? m_HeaderHeight : 0) + FilterBand;
            ColumnHeadersVisible = h > 0;
            if (h > 0) ColumnHeadersHeight = Math.Max(4, h);
            LayoutFilterBoxes();
            Invalidate();
        }

        internal void StylesChanged()
        {
            if (m_Columns == null || m_Split == null) return;
            DefaultCellStyle.BackColor = m_Split.Style.BackColor;
            DefaultCellStyle.ForeColor = m_Split.Style.ForeColor;
            DefaultCellStyle.Font = m_Split.Style.Font;
            DefaultCellStyle.WrapMode = m_Split.Style.Wrap == TextWrapping.Wrap || m_Split.Style.Wrap == TextWrapping.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            ColumnHeadersDefaultCellStyle.BackColor = m_Split.HeadingStyle.BackColor;
            ColumnHeadersDefaultCellStyle.ForeColor = m_Split.HeadingStyle.ForeColor;
            ColumnHeadersDefaultCellStyle.Font = m_Split.HeadingStyle.Font;
            ApplyRowStyles();
            foreach (C1DataColumn c in m_Columns) if (c.m_Display != null) ApplyColumnStyle(c.m_Display);
            Invalidate();
        }

        internal virtual void ApplyRowStyles() { }

        internal void ApplyColumnStyle(C1DisplayColumn dc)
        {
            DataGridViewColumn gc = dc.DataColumn.m_GridCol;
            if (gc == null) return;
            Style s = dc.Style;
            bool numeric = C1DataColumn.IsNumeric(dc.DataColumn.DataType);
            gc.DefaultCellStyle.BackColor = s.BackColor;
            gc.DefaultCellStyle.ForeColor = s.ForeColor;
            gc.DefaultCellStyle.Font = s.Font;
            gc.DefaultCellStyle.Alignment = s.Alignment(numeric);
            gc.DefaultCellStyle.WrapMode = s.Wrap == TextWrapping.Wrap || s.Wrap == TextWrapping.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.False;
            gc.HeaderCell.Style.BackColor = dc.HeadingStyle.BackColor;
            gc.HeaderCell.Style.ForeColor = dc.HeadingStyle.ForeColor;
            gc.HeaderCell.Style.Font = dc.HeadingStyle.Font;
            gc.HeaderCell.Style.Alignment = dc.HeadingStyle.Alignment(false);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            C1DataColumn c = Columns[e.ColumnIndex].Tag as C1DataColumn;
            if (c == null || e.RowIndex >= RowCount) return;
            object v = c.IsUnbound ? GetCellValue(e.RowIndex, c) : e.Value;
            e.Value = c.FormatValue(v, e.RowIndex);
            // A merging column shows a run of equal values once, in the run's first row.
            if (c.m_Display.Merge != ColumnMergeEnum.None && e.RowIndex > 0 && v != null && v != DBNull.Value && Equals(GetCellValue(e.RowIndex - 1, c), v))
                e.Value = "";
            e.FormattingApplied = true;
            FormatCellStyle(e.RowIndex, c, e.CellStyle);
            // The bound row's column and row errors show as the cell's and the row's error icons (Mono's DataGridView
            // does not read them from the data row itself).
            DataRowView rv = e.RowIndex < Rows.Count ? Rows[e.RowIndex].DataBoundItem as DataRowView : null;
            if (rv == null) return;
            string err = c.IsUnbound || !rv.Row.Table.Columns.Contains(c.DataField) ? "" : rv.Row.GetColumnError(c.DataField);
            if (Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText != err) Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = err;
            if (Rows[e.RowIndex].ErrorText != rv.Row.RowError) Rows[e.RowIndex].ErrorText = rv.Row.RowError;
        }

        internal virtual void FormatCellStyle(int row, C1DataColumn c, DataGridViewCellStyle cs) { }

        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (!m_Extending && e.Column == m_ExtendedCol) m_NaturalWidth = e.Column.Width;
            ExtendLastColumn();
            LayoutFilterBoxes();
        }

        protected override void OnColumnStateChanged(DataGridViewColumnStateChangedEventArgs e)
        {
            base.OnColumnStateChanged(e);
            if (e.StateChanged == DataGridViewElementStates.Visible) ExtendLastColumn();
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll) ArrangeFrozen();
            LayoutFilterBoxes();
            Invalidate();
        }

        protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e)
        {
            base.OnColumnDisplayIndexChanged(e);
            LayoutFilterBoxes();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ExtendLastColumn();
            LayoutFilterBoxes();
        }

        internal void ExtendLastColumn()
        {
            if (!m_ExtendRight || m_Extending || Columns.Count == 0 || !IsHandleCreated) return;
            m_Extending = true;
            try { ExtendLastColumnCore(); }
            finally { m_Extending = false; }
        }

        private void ExtendLastColumnCore()
        {
            DataGridViewColumn last = null;
            foreach (DataGridViewColumn gc in Columns)
                if (gc.Visible && (last == null || gc.DisplayIndex > last.DisplayIndex)) last = gc;
            if (last == null) return;
            if (last != m_ExtendedCol)
            {
                if (m_ExtendedCol != null) m_ExtendedCol.Width = m_NaturalWidth;
                m_ExtendedCol = last;
                m_NaturalWidth = last.Width;
            }
            int used = RowHeadersVisible ? RowHeadersWidth : 0;
            foreach (DataGridViewColumn gc in Columns) if (gc.Visible && gc != last) used += gc.Width;
            int room = ClientSize.Width - used - (VerticalScrollBar.Visible ? VerticalScrollBar.Width : 0) - 2;
            // it shrinks again with the grid, down to its own width, so that its right-aligned text stays in view
            last.Width = Math.Max(m_NaturalWidth, room);
        }

        // The column ExtendLastColumn widens, and its width without that.
        private DataGridViewColumn m_ExtendedCol;
        private int m_NaturalWidth;

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled && e.RowIndex >= 0 && e.RowIndex < RowCount && e.ColumnIndex >= 0) PaintImageValue(e);
            if (e.Handled || e.RowIndex != -1 || (CaptionBand == 0 && FilterBand == 0)) return;
            // Column heading drawn in its own band of the enlarged header area.
            Rectangle r = e.CellBounds;
            Color back = e.CellStyle.BackColor.IsEmpty ? SystemColors.Control : e.CellStyle.BackColor;
            using (Brush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, r);
            Rectangle head = new Rectangle(r.X, r.Y + CaptionBand, r.Width, m_ColumnHeaders ? m_HeaderHeight : 0);
            if (head.Height > 0 && e.ColumnIndex >= 0)
            {
                TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font ?? Font, head,
                    e.CellStyle.ForeColor.IsEmpty ? SystemColors.ControlText : e.CellStyle.ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
            e.Graphics.DrawRectangle(SystemPens.ControlDark, head.X, head.Y, head.Width - 1, Math.Max(0, head.Height - 1));
            e.Handled = true;
        }

        /// <summary>A value item whose display value is a picture is drawn as that picture.</summary>
        private void PaintImageValue(DataGridViewCellPaintingEventArgs e)
        {
            C1DataColumn c = Columns[e.ColumnIndex].Tag as C1DataColumn;
            if (c == null || !c.ValueItems.Translate) return;
            ValueItem vi = c.ValueItems.FindByValue(GetCellValue(e.RowIndex, c));
            Image img = vi != null ? vi.DisplayValue as Image : null;
            if (img == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Rectangle b = e.CellBounds;
            int h = Math.Min(img.Height, b.Height - 2), w = img.Height > 0 ? img.Width * h / img.Height : 0;
            e.Graphics.DrawImage(img, new Rectangle(b.X + (b.Width - w) / 2, b.Y + 1, w, h));
            e.Handled = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_FilterBar) LayoutFilterBoxes();
            if (CaptionBand > 0 && ColumnHeadersVisible)
            {
                Style cs = Styles0["Caption"];
                Rectangle r = new Rectangle(0, 0, ClientSize.Width, CaptionBand);
                using (Brush b = new SolidBrush(cs.BackColor)) e.Graphics.FillRectangle(b, r);
                Rectangle tr = r;
                if (cs.ForegroundImage != null)
                {
                    int iw = Math.Min(cs.ForegroundImage.Width, r.Height);
                    e.Graphics.DrawImage(cs.ForegroundImage, new Rectangle(r.X + 2, r.Y + (r.Height - iw) / 2, iw, iw));
                    tr.X += iw + 4; tr.Width -= iw + 4;
                }
                TextRenderer.DrawText(e.Graphics, m_Caption, cs.Font, tr, cs.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, r.Bottom - 1, r.Right, r.Bottom - 1);
            }
            if (m_ColumnFooters) PaintFooters(e.Graphics);
        }

        internal Rectangle FooterBounds
        {
            get
            {
                int bottom = ClientSize.Height - (HorizontalScrollBar.Visible ? HorizontalScrollBar.Height : 0);
                return new Rectangle(0, bottom - m_FooterHeight, ClientSize.Width, m_FooterHeight);
            }
        }

        /// <summary>Footer strip along the bottom of the grid, one cell per visible column showing its FooterText.</summary>
        private void PaintFooters(Graphics g)
        {
            Rectangle fb = FooterBounds;
            Style fs = Styles0["Footer"];
            using (Brush b = new SolidBrush(fs.BackColor)) g.FillRectangle(b, fb);
            foreach (C1DataColumn c in m_Columns)
            {
                DataGridViewColumn gc = c.m_GridCol;
                if (gc == null || !gc.Visible || gc.Index < 0) continue;
                Rectangle hr = GetColumnDisplayRectangle(gc.Index, false);
                if (hr.Width <= 0) continue;
                Rectangle cell = new Rectangle(hr.X, fb.Y, hr.Width, fb.Height);
                Style s = c.m_Display.FooterStyle;
                if (s.HasOwnColors) using (Brush b = new SolidBrush(s.BackColor)) g.FillRectangle(b, cell);
                TextRenderer.DrawText(g, c.FooterText, s.Font, cell, s.ForeColor, Flags(s.HorizontalAlignment) | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                g.DrawRectangle(SystemPens.ControlDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            }
        }

        private static TextFormatFlags Flags(AlignHorzEnum h)
        {
            if (h == AlignHorzEnum.Center) return TextFormatFlags.HorizontalCenter;
            if (h == AlignHorzEnum.Far || h == AlignHorzEnum.Right) return TextFormatFlags.Right;
            return TextFormatFlags.Left;
        }

        internal void InvalidateFooter()
        {
            if (m_ColumnFooters && IsHandleCreated) Invalidate(FooterBounds);
        }
        #endregion

        #region Filter bar
        /// <summary>One text box per visible column in the filter band; typing filters the bound view.</summary>
        internal void LayoutFilterBoxes()
        {
            if (m_Columns == null) return;
            if (!m_FilterBar)
            {
                foreach (TextBox t in m_FilterBoxes) { Controls.Remove(t); t.Dispose(); }
                m_FilterBoxes.Clear();
                return;
            }
            // boxes of columns a rebinding dropped go with them
            for (int i = m_FilterBoxes.Count - 1; i >= 0; i--)
            {
                TextBox t = (TextBox)m_FilterBoxes[i];
                if (m_Columns.IndexOf((C1DataColumn)t.Tag) >= 0) continue;
                Controls.Remove(t);
                t.Dispose();
                m_FilterBoxes.RemoveAt(i);
            }
            foreach (C1DataColumn c in m_Columns)
            {
                TextBox box = null;
                foreach (TextBox t in m_FilterBoxes) if (t.Tag == c) box = t;
                if (box == null)
                {
                    box = new TextBox();
                    box.BorderStyle = BorderStyle.FixedSingle;
                    box.Tag = c;
                    box.Text = c.FilterText;
                    box.TextChanged += FilterBox_TextChanged;
                    box.Enter += delegate { FilterBoxFocus(true); };
                    box.Leave += delegate { FilterBoxFocus(false); };
                    m_FilterBoxes.Add(box);
                    Controls.Add(box);
                }
                DataGridViewColumn gc = c.m_GridCol;
                Rectangle hr = gc != null && gc.Visible && gc.Index >= 0 ? GetColumnDisplayRectangle(gc.Index, false) : Rectangle.Empty;
                bool show = hr.Width > 0;
                if (box.Visible != show) box.Visible = show;
                Rectangle want = new Rectangle(hr.X, CaptionBand + (m_ColumnHeaders ? m_HeaderHeight : 0), hr.Width, FilterBand);
                if (show && box.Bounds != want) box.Bounds = want;
            }
        }

        internal virtual void FilterBoxFocus(bool entered) { }

        private void FilterBox_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            ((C1DataColumn)box.Tag).FilterText = box.Text;
        }

        internal void FilterTextChanged(C1DataColumn c)
        {
            foreach (TextBox t in m_FilterBoxes) if (t.Tag == c && t.Text != c.FilterText) t.Text = c.FilterText;
            if (!m_Filtering) ApplyFilter();
        }

        /// <summary>Filters the bound DataView: every column with filter text adds "field starts with text"
        /// (text columns) or "field equals value" (other columns), on top of the view's own RowFilter.</summary>
        internal void ApplyFilter()
        {
            DataView dv = m_CM != null ? m_CM.List as DataView : null;
            if (dv == null) return;
            if (m_BaseFilter == null) m_BaseFilter = dv.RowFilter ?? "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (C1DataColumn c in m_Columns)
            {
                if (c.IsUnbound || c.FilterText.Length == 0 || !dv.Table.Columns.Contains(c.DataField)) continue;
                string field = "[" + c.DataField.Replace("]", "\\]") + "]";
                string text = c.FilterText;
                object stored = c.ValueItems.Translate ? c.ParseText(text) : text;
                string cond;
                if (c.DataType == typeof(string))
                    cond = field + " LIKE '" + EscapeLike(Convert.ToString(stored)) + "*'";
                else
                    cond = "CONVERT(" + field + ", 'System.String') LIKE '" + EscapeLike(Convert.ToString(stored)) + "*'";
                if (sb.Length > 0) sb.Append(" AND ");
                sb.Append(cond);
            }
            string filter = sb.ToString();
            if (m_BaseFilter.Length > 0)
                filter = filter.Length > 0 ? "(" + m_BaseFilter + ") AND (" + filter + ")" : m_BaseFilter;
            m_Filtering = true;
            try { dv.RowFilter = filter; }
            finally { m_Filtering = false; }
            OnFiltered();
        }

        internal virtual void OnFiltered() { }

        private static string EscapeLike(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char ch in s)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'') sb.Append("''");
                else sb.Append(ch);
            }
            return sb.ToString();
        }
        #endregion
    }
}

namespace C1.Win.C1TrueDBGrid
{
    /// <summary>Text column whose cells hand the storing of an edited value to the owning grid, so value items,
    /// drop-down translation, the update events and data-type conversion apply (the same on every runtime).</summary>
    internal class ParsingColumn : DataGridViewTextBoxColumn
    {
        public ParsingColumn() { CellTemplate = new ParsingCell(); }
    }

    internal class ParsingCell : DataGridViewTextBoxCell
    {
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            C1TrueDBGrid g = DataGridView as C1TrueDBGrid;
            if (g != null) return g.ParseCell(RowIndex, ColumnIndex, formattedValue);
            C1.Win.C1FlexGrid.C1FlexGridBase f = DataGridView as C1.Win.C1FlexGrid.C1FlexGridBase;
            if (f != null) return f.ParseCell(RowIndex, ColumnIndex, formattedValue);
            BaseGrid.Frame d = DataGridView as BaseGrid.Frame;
            if (d != null)
            {
                C1DataColumn c = OwningColumn.Tag as C1DataColumn;
                if (c != null) return c.ConvertOrSelf(c.ParseText(Convert.ToString(formattedValue)));
            }
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
    }

    /// <summary>Drop-down list grid attached to a column (C1DataColumn.DropDown): shows its own bound list,
    /// puts the ValueMember of the picked row into the cell and, with ValueTranslate, shows the DisplayMember.</summary>
    public class C1TrueDBDropdown : BaseGrid.Frame
    {
        private C1TrueDBGrid m_Target;
        private C1DataColumn m_TargetCol;

        public C1TrueDBDropdown()
        {
            Visible = false;
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            Caption = "";
        }

        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool ValueTranslate { get; set; }
        /// <summary>
        /// EmptyRows is only stored in this stub and nothing in the class reads it, so setting it
        /// changes nothing on screen; in the library it fills the space below the last data row
        /// with blank rows.
        /// </summary>
        public bool EmptyRows { get; set; }
        public bool ExtendRightColumn { get { return ExtendRight; } set { ExtendRight = value; } }
        public RowSizingEnum AllowRowSizing
        {
            // Only two states exist here because the value maps onto DataGridView's single
            // AllowUserToResizeRows switch. Any value other than None, including the library's
            // IndividualRows, turns row resizing on and reads back as AllRows. The library keeps
            // IndividualRows as its own mode, in which each row is sized separately.
            get { return AllowUserToResizeRows ? RowSizingEnum.AllRows : RowSizingEnum.None; }
            set { AllowUserToResizeRows = value != RowSizingEnum.None; }
        }
        public C1DisplayColumnCollection DisplayColumns { get { return m_Split.DisplayColumns; } }
        public event EventHandler DropDownClose;

        private object Field(int row, string member)
        {
            C1DataColumn c = member != null ? m_Columns.Find(member) : null;
            return c == null ? null : GetCellValue(row, c);
        }

        internal object Translate(object value)
        {
            for (int r = 0; r < RowCount; r++)
                if (Equals(Convert.ToString(Field(r, ValueMember)), Convert.ToString(value))) return Field(r, DisplayMember);
            return null;
        }

        internal object Untranslate(string text)
        {
            for (int r = 0; r < RowCount; r++)
                if (string.Equals(Convert.ToString(Field(r, DisplayMember)), text, StringComparison.CurrentCultureIgnoreCase)) return Field(r, ValueMember);
            return null;
        }

        /// <summary>Opens under the given cell of the target grid.</summary>
        internal void Open(C1TrueDBGrid grid, C1DataColumn col, Rectangle cell)
        {
            m_Target = grid;
            m_TargetCol = col;
            if (Parent != grid) grid.Controls.Add(this);
            Width = Math.Max(cell.Width, 200);
            Location = new Point(Math.Max(0, Math.Min(cell.X, grid.ClientSize.Width - Width)), cell.Bottom);
            Visible = true;
            BringToFront();
            Focus();
        }

        private void Pick()
        {
            if (m_Target != null && CurrentRowIndex >= 0)
            {
                object v = Field(CurrentRowIndex, ValueMember);
                m_TargetCol.Value = v;
            }
            Close();
        }

        private void Close()
        {
            Visible = false;
            if (m_Target != null) m_Target.Focus();
            m_Target = null;
            if (DropDownClose != null) DropDownClose(this, EventArgs.Empty);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            base.OnCellDoubleClick(e);
            if (e.RowIndex >= 0) Pick();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter) { Pick(); return true; }
            if (keyData == Keys.Escape) { Close(); return true; }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (Visible) Close();
        }
    }
}
