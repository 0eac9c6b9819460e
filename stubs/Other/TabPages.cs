// Replacement for the "TabPages" tab-strip library (PageCollection, TabPage), of unknown origin and not to be had:
// written on the Windows Forms TabControl with the members the program calls. A page hosts the control it is given
// and keeps its tool tip (the program's key for the page); closing a page (its Close(), the tab's context menu
// "Close", or a middle click on the tab) raises PageClosing, which can cancel it.
using System;
using System.Windows.Forms;

namespace TabPages
{
    public class PageCollection : TabControl
    {
        public delegate void PageClosingEventHandler(TabPage page, ref bool cancel);
        public delegate void CurrentPageChangedEventHandler(TabPage currentPage, TabPage previousPage);

        public event PageClosingEventHandler PageClosing;
        public event CurrentPageChangedEventHandler CurrentPageChanged;

        private TabPage m_Previous, m_MenuPage;

        public PageCollection()
        {
            ShowToolTips = true;
            ContextMenuStrip = new ContextMenuStrip();
            // the menu's Close closes the tab right-clicked (Mono's TabControl does not select it), else the current one
            ContextMenuStrip.Opening += delegate { m_MenuPage = PageAt(PointToClient(MousePosition)) ?? CurrentPage; };
            ContextMenuStrip.Items.Add("Close", null, delegate { if (m_MenuPage != null) m_MenuPage.Close(); });
        }

        public int Count { get { return TabPages.Count; } }
        public TabPage this[int index] { get { return (TabPage)TabPages[index]; } }

        public TabPage CurrentPage
        {
            get { return SelectedTab as TabPage; }
            set { SelectedTab = value; }
        }

        public void Add(TabPage page) { TabPages.Add(page); }
        /// <summary>Inserts the page; the selected page stays selected (Mono's TabControl keeps the index, so a page
        /// inserted there would be the selected one without being shown).</summary>
        public void Insert(int index, TabPage page)
        {
            TabPage current = CurrentPage;
            TabPages.Insert(index, page);
            if (current != null) CurrentPage = current;
        }
        public void Remove(TabPage page) { TabPages.Remove(page); }
        public int IndexOf(TabPage page) { return TabPages.IndexOf(page); }

        /// <summary>Raises PageClosing; removes the page unless a handler cancels, the selected page first handing the
        /// selection to the page after it, else the one before (Mono's TabControl would keep the index without showing
        /// the page moved into it). Returns whether it was removed.</summary>
        internal bool ClosePage(TabPage page)
        {
            bool cancel = false;
            if (PageClosing != null) PageClosing(page, ref cancel);
            if (!cancel && page == CurrentPage && Count > 1) CurrentPage = this[IndexOf(page) == Count - 1 ? Count - 2 : IndexOf(page) + 1];
            if (!cancel) TabPages.Remove(page);
            return !cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabPage previous = m_Previous;
            m_Previous = CurrentPage;
            if (CurrentPageChanged != null && CurrentPage != previous) CurrentPageChanged(CurrentPage, previous);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Middle && PageAt(e.Location) != null) PageAt(e.Location).Close();
        }

        private TabPage PageAt(System.Drawing.Point p)
        {
            for (int i = 0; i < TabCount; i++) if (GetTabRect(i).Contains(p)) return this[i];
            return null;
        }
    }

    public class TabPage : System.Windows.Forms.TabPage
    {
        private Control m_Control;

        public TabPage() { }

        public TabPage(string caption, Control control, string toolTip) : base(caption)
        {
            ToolTip = toolTip;
            Control = control;
        }

        /// <summary>The hosted control, filling the page.</summary>
        public Control Control
        {
            get { return m_Control; }
            set
            {
                if (m_Control != null) Controls.Remove(m_Control);
                m_Control = value;
                if (value == null) return;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                value.Visible = true;
            }
        }

        /// <summary>Mono raises no Enter for a form (its Form.FireEnter does nothing): the form on the page is entered with
        /// the page, as focus reaching it would enter it, while it is on the page (a closed form has left it) and the page
        /// can take focus (one being added or not yet shown cannot).</summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (m_Control is Form && m_Control.Parent == this && CanFocus)
                ((Action<EventArgs>)Delegate.CreateDelegate(typeof(Action<EventArgs>), m_Control, "OnEnter")).Invoke(e);
        }

        public string ToolTip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }

        /// <summary>Closes the page through its collection's PageClosing, which may cancel.</summary>
        public void Close()
        {
            PageCollection owner = Parent as PageCollection;
            if (owner != null) owner.ClosePage(this);
        }
    }
}
