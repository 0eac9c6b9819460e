// Replaces the vendor dashboard layout part 003 calls (namespace C1.Win.Layout): a control holding a FlowLayoutPanel,
// a TableLayoutPanel and a C1SplitContainer, of which the one named by LayoutType is shown; Styles.Common.Padding
// pads the shown one. Captions and ids set for child controls are kept. Written from part 003's callers only.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.Layout
{
    public class C1DashboardLayout : Control, ISupportInitialize
    {
        private LayoutType m_LayoutType;
        private readonly Dictionary<Control, string> m_Captions = new Dictionary<Control, string>();
        private readonly Dictionary<Control, string> m_Ids = new Dictionary<Control, string>();

        public C1DashboardLayout()
        {
            Controls.Add(FlowLayoutControl);
            Controls.Add(GridLayoutControl);
            Controls.Add(SplitLayoutControl);
            LayoutType = LayoutType.Flow;
        }

        public void BeginInit() { }

        public void EndInit()
        {
            C1.Framework.Thickness p = Styles.Common.Padding;
            Padding = new Padding(p.Left, p.Top, p.Right, p.Bottom);
        }

        public FlowLayoutPanel FlowLayoutControl { get; } = new FlowLayoutPanel { Dock = DockStyle.Fill };
        public TableLayoutPanel GridLayoutControl { get; } = new TableLayoutPanel { Dock = DockStyle.Fill };
        public C1.Win.C1SplitContainer.C1SplitContainer SplitLayoutControl { get; } = new C1.Win.C1SplitContainer.C1SplitContainer { Dock = DockStyle.Fill };
        public DashboardStyles Styles { get; } = new DashboardStyles();

        public LayoutType LayoutType
        {
            get { return m_LayoutType; }
            set
            {
                m_LayoutType = value;
                FlowLayoutControl.Visible = value == LayoutType.Flow;
                GridLayoutControl.Visible = false;
                SplitLayoutControl.Visible = false;
            }
        }

        public void SetCaption(Control c, string caption) { m_Captions[c] = caption; }

        public void SetId(Control c, string id) { m_Ids[c] = id; }
    }

    public class DashboardStyles
    {
        public DashboardStyle Common { get; } = new DashboardStyle();
    }

    public class DashboardStyle
    {
        public C1.Framework.Thickness Margins { get; set; }
        public C1.Framework.Thickness Padding { get; set; }
    }

    public enum LayoutType { Flow }
}
