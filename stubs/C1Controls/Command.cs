// Replaces the docking-tab controls of the vendor command library (namespace C1.Win.C1Command) that part 003 calls:
// C1DockingTab is a Windows Forms TabControl whose pages are C1DockingTabPage (a TabPage): only the selected page
// shows, ShowTabs=false hides the captions, CanCloseTabs lets a middle click (or the close mark on top/bottom
// captions) remove a page. C1CommandDock is a host panel whose docking tabs fill it. Written from part 003's callers
// only; style settings the callers set are kept but not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public class C1DockingTab : TabControl, ISupportInitialize
    {
        private C1DockingTabPages m_Pages;
        private bool m_CanCloseTabs;
        private bool m_ShowTabs = true;
        private TabSizeModeEnum m_TabSizeMode;
        private int m_PressedClose;

        public C1DockingTab()
        {
            m_Pages = new C1DockingTabPages(this);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public new C1DockingTabPages TabPages { get { return m_Pages; } }

        public new C1DockingTabPage SelectedTab
        {
            get { return base.SelectedTab as C1DockingTabPage; }
            set { base.SelectedTab = value; }
        }

        // An index past the last page (a designer may keep one after a page was deleted) leaves the selection as it is.
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (value < TabCount)
                    base.SelectedIndex = value;
            }
        }

        public StringAlignment AlignTabs { get; set; }
        public bool AutoHiding { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanMoveTabs { get; set; }
        public CloseBoxPositionEnum CloseBox { get; set; }
        public bool SelectedTabBold { get; set; }
        public bool ShowTabList { get; set; }
        public ButtonLayoutEnum TabLayout { get; set; }
        public TabStyleEnum TabStyle { get; set; }
        public int TabsSpacing { get; set; }
        public TabTextDirectionEnum TextDirection { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }

        public bool MultiLine
        {
            get { return Multiline; }
            set { Multiline = value; }
        }

        private bool Vertical { get { return Alignment == TabAlignment.Left || Alignment == TabAlignment.Right; } }

        public new TabAlignment Alignment
        {
            get { return base.Alignment; }
            set { base.Alignment = value; CanCloseTabs = m_CanCloseTabs; }
        }

        // Closable tabs: a middle click on a caption removes its page; captions along the top or bottom also show a
        // close mark at their right that removes the page.
        public bool CanCloseTabs
        {
            get { return m_CanCloseTabs; }
            set
            {
                m_CanCloseTabs = value;
                DrawMode = value && !Vertical ? TabDrawMode.OwnerDrawFixed : TabDrawMode.Normal;
                Padding = value && !Vertical ? new Point(14, 3) : new Point(6, 3);
                Invalidate();
            }
        }

        // Hidden tabs: the caption strip shrinks to one pixel, as part 003 itself does for a TabControl.
        public bool ShowTabs
        {
            get { return m_ShowTabs; }
            set
            {
                m_ShowTabs = value;
                Appearance = value ? TabAppearance.Normal : TabAppearance.FlatButtons;
                SizeMode = value ? (m_TabSizeMode == TabSizeModeEnum.Fill || m_TabSizeMode == TabSizeModeEnum.FillToEnd ? System.Windows.Forms.TabSizeMode.FillToRight : System.Windows.Forms.TabSizeMode.Normal) : System.Windows.Forms.TabSizeMode.Fixed;
                if (!value)
                    ItemSize = new Size(0, 1);
            }
        }

        public TabSizeModeEnum TabSizeMode
        {
            get { return m_TabSizeMode; }
            set
            {
                m_TabSizeMode = value;
                ShowTabs = m_ShowTabs;
            }
        }

        public void ScrollToSelectedTab()
        {
            if (SelectedIndex >= 0)
                base.SelectedTab.Show();
        }

        // Only the selected page shows (set through Control: the runtime's TabPage.Visible may ignore it).
        private void ShowSelectedOnly()
        {
            foreach (TabPage page in base.TabPages)
                ((Control)page).Visible = page == base.SelectedTab;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowSelectedOnly();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            ShowSelectedOnly();
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            C1DockingTabPage page = e.Control as C1DockingTabPage;
            if (page != null && page.Image != null)
            {
                if (ImageList == null)
                    ImageList = new ImageList();
                ImageList.Images.Add(page.Image);
                page.ImageIndex = ImageList.Images.Count - 1;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, new Rectangle(r.X + 2, r.Y, r.Width - 16, r.Height), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(r.Right - 14, r.Y, 12, r.Height), ForeColor, TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }

        // The tab whose close mark (or, for a middle click, whose caption) lies under the mouse, else -1.
        private int CloseMarkAt(MouseEventArgs e)
        {
            if (m_CanCloseTabs)
                for (int i = 0; i < TabCount; i++)
                {
                    Rectangle r = GetTabRect(i);
                    if (r.Contains(e.Location) && ((!Vertical && e.X >= r.Right - 16) || e.Button == MouseButtons.Middle))
                        return i;
                }
            return -1;
        }

        // The runtime's TabControl selects the pressed tab and moves its row next to the page: a press that closes a tab
        // is kept from it, so the selection and the rows stay as the user saw them.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_PressedClose = CloseMarkAt(e);
            if (m_PressedClose < 0)
                base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int i = CloseMarkAt(e);
            if (i < 0 || i != m_PressedClose)
                return;
            // The runtime's TabControl keeps a removed selected page's index without showing the page moved into it:
            // the tab after it (else the one before) is selected first.
            if (i == SelectedIndex && TabCount > 1)
                SelectedIndex = i == TabCount - 1 ? i - 1 : i + 1;
            base.TabPages.RemoveAt(i);
        }
    }

    public class C1DockingTabPage : TabPage
    {
        public string CaptionText { get { return Text; } }
        public Image Image { get; set; }

        // Only the selected page of a tab shows, whatever the code sets.
        protected override void SetVisibleCore(bool value)
        {
            TabControl tab = Parent as TabControl;
            base.SetVisibleCore(value && (tab == null || tab.SelectedTab == this));
        }
    }

    public class C1DockingTabPages
    {
        private C1DockingTab m_Owner;

        internal C1DockingTabPages(C1DockingTab owner)
        {
            m_Owner = owner;
        }

        private TabControl.TabPageCollection Pages { get { return ((TabControl)m_Owner).TabPages; } }

        public C1DockingTabPage this[int index] { get { return (C1DockingTabPage)Pages[index]; } }

        public void Add(C1DockingTabPage page)
        {
            Pages.Add(page);
        }

        // A page already in the tab is moved to the index.
        public void Insert(int index, C1DockingTabPage page)
        {
            int old = Pages.IndexOf(page);
            if (old == index)
                return;
            if (old >= 0)
                Pages.Remove(page);
            Pages.Insert(Math.Min(index, Pages.Count), page);
        }
    }

    public class C1CommandDock : Panel, ISupportInitialize
    {
        private DockingStyle m_DockingStyle;

        public void BeginInit() { }
        public void EndInit() { }

        public bool AllowFloat { get; set; }
        public int Id { get; set; }

        public DockingStyle DockingStyle
        {
            get { return m_DockingStyle; }
            set
            {
                m_DockingStyle = value;
                if (value == DockingStyle.Top)
                    Dock = DockStyle.Top;
                else if (value == DockingStyle.Fill)
                    Dock = DockStyle.Fill;
            }
        }

        // Its docking tabs take the dock's width and the height below their top, whatever size they were laid out with.
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            foreach (Control c in Controls)
                if (c is C1DockingTab && c.Dock == DockStyle.None)
                    c.Bounds = new Rectangle(0, c.Top, ClientSize.Width, Math.Max(0, ClientSize.Height - c.Top));
        }
    }

    public enum VisualStyle { Custom, System, Office2007Blue, Office2010Blue, Office2010Black, Office2010Silver, WindowsXP, Classic }

    public enum DockingStyle { Top, Fill, VS2008, Document }

    public enum TabSizeModeEnum { Normal, Fit, Fill, FillToEnd, SizeToFit, User }

    public enum TabTextDirectionEnum { Horizontal, VerticalLeft, VerticalRight }

    public enum TabStyleEnum { Standard, Rounded, Office2007, Classic }

    public enum CloseBoxPositionEnum { Active, ActivePage }

    public enum ButtonLayoutEnum { TextOnRight, TextOnLeft, TextBelow, TextAbove }
}
