/*
 * Builds a fixed viewer window of data grids: one grid across the top and, below it, a docking tab
 * control with thirteen pages, each holding one to five grids laid out by nested split containers.
 * The code sets layout only. Each grid's column and style setup comes from a PropBag string stored
 * in the form's resources under that grid's name. The constructor runs InitializeComponent once,
 * and Dispose releases the components container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    public class ViewerTemplateBIRForm1701 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Root layout, split top/bottom. Its 417-pixel height minus the 107-pixel SplitterDistance
        /// and the 4-pixel splitter leaves 306 pixels, which is exactly the tab control's height.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        /// <summary>
        /// Pages are added in the order they appear as tabs. The tab captions (Page1…Page12,
        /// Others) do not follow the field numbers; for example, c1DockingTabPage2 shows "Page1".
        /// </summary>
        private C1.Win.C1Command.C1DockingTab c1DockingTab1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;
        /// <summary>
        /// Tab "Page1": c1TrueDBGrid2 sits above splitContainer6, which splits the remaining area
        /// into two side-by-side grids.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer5;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;
        private System.Windows.Forms.SplitContainer splitContainer6;
        /// <summary>
        /// This grid and c1TrueDBGrid4 are the only grids set to the GroupBy data view.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid3;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid4;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage4;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage6;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage5;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage8;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage10;
        private System.Windows.Forms.SplitContainer splitContainer21;
        private System.Windows.Forms.SplitContainer splitContainer22;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.SplitContainer splitContainer7;
        private System.Windows.Forms.SplitContainer splitContainer8;
        private System.Windows.Forms.SplitContainer splitContainer9;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid5;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid6;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid7;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid8;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid9;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid10;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid11;
        /// <summary>
        /// Tab "Page6": a horizontal split whose halves are each split again vertically, giving a
        /// 2×2 arrangement of grids 15–18.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer11;
        private System.Windows.Forms.SplitContainer splitContainer12;
        private System.Windows.Forms.SplitContainer splitContainer13;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage7;
        /// <summary>
        /// Tab "Page8": c1TrueDBGrid20 on top, then two columns, each stacking two grids (21 over
        /// 23, 22 over 24).
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer14;
        private System.Windows.Forms.SplitContainer splitContainer15;
        private System.Windows.Forms.SplitContainer splitContainer16;
        private System.Windows.Forms.SplitContainer splitContainer17;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage9;
        private System.Windows.Forms.SplitContainer splitContainer18;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage14;
        private System.Windows.Forms.SplitContainer splitContainer19;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage11;
        private System.Windows.Forms.SplitContainer splitContainer20;
        private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage12;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid12;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid13;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid14;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid15;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid16;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid17;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid18;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid19;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid20;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid21;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid23;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid22;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid24;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid25;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid26;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid27;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid28;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid29;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid30;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid31;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid32;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid33;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid34;

        public ViewerTemplateBIRForm1701()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribed only to splitContainer12.Panel1.Paint in InitializeComponent and does no
        /// drawing. Deleting it requires deleting that subscription too, or the form no longer
        /// compiles.
        /// </summary>
        private void splitContainer10_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        #region "Windows Form Designer generated code"

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then always lets
        /// the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every control gets BeginInit/SuspendLayout before any property is set and
        /// EndInit/ResumeLayout only after all of them are set, so docking and grid setup apply
        /// once to the finished tree. Images, print settings and PropBag are read by control-name
        /// keys, so a renamed control needs its resource keys renamed too.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerTemplateBIRForm1701));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
            c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer5 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            splitContainer6 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid4 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
            c1TrueDBGrid5 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid6 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid7 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1DockingTabPage4 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            splitContainer4 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid8 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid9 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            splitContainer7 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid10 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid11 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1DockingTabPage6 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer8 = new System.Windows.Forms.SplitContainer();
            splitContainer9 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage5 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer11 = new System.Windows.Forms.SplitContainer();
            splitContainer12 = new System.Windows.Forms.SplitContainer();
            splitContainer13 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage8 = new C1.Win.C1Command.C1DockingTabPage();
            c1DockingTabPage7 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer14 = new System.Windows.Forms.SplitContainer();
            splitContainer15 = new System.Windows.Forms.SplitContainer();
            splitContainer16 = new System.Windows.Forms.SplitContainer();
            splitContainer17 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage9 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer18 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage14 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer19 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage11 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer20 = new System.Windows.Forms.SplitContainer();
            c1DockingTabPage12 = new C1.Win.C1Command.C1DockingTabPage();
            c1DockingTabPage10 = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer21 = new System.Windows.Forms.SplitContainer();
            splitContainer22 = new System.Windows.Forms.SplitContainer();
            c1TrueDBGrid12 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid13 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid14 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid15 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid16 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid17 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid18 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid19 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid20 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid21 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid22 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid23 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid24 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid25 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid26 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid27 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid28 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid29 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid30 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid31 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid32 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid33 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            c1TrueDBGrid34 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1DockingTab1).BeginInit();
            c1DockingTab1.SuspendLayout();
            c1DockingTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer5).BeginInit();
            splitContainer5.Panel1.SuspendLayout();
            splitContainer5.Panel2.SuspendLayout();
            splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer6).BeginInit();
            splitContainer6.Panel1.SuspendLayout();
            splitContainer6.Panel2.SuspendLayout();
            splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid4).BeginInit();
            c1DockingTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid5).BeginInit();
            c1DockingTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid7).BeginInit();
            c1DockingTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer3).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer4).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer7).BeginInit();
            splitContainer7.Panel1.SuspendLayout();
            splitContainer7.Panel2.SuspendLayout();
            splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid10).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid11).BeginInit();
            c1DockingTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer8).BeginInit();
            splitContainer8.Panel1.SuspendLayout();
            splitContainer8.Panel2.SuspendLayout();
            splitContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer9).BeginInit();
            splitContainer9.Panel1.SuspendLayout();
            splitContainer9.Panel2.SuspendLayout();
            splitContainer9.SuspendLayout();
            c1DockingTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer11).BeginInit();
            splitContainer11.Panel1.SuspendLayout();
            splitContainer11.Panel2.SuspendLayout();
            splitContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer12).BeginInit();
            splitContainer12.Panel1.SuspendLayout();
            splitContainer12.Panel2.SuspendLayout();
            splitContainer12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer13).BeginInit();
            splitContainer13.Panel1.SuspendLayout();
            splitContainer13.Panel2.SuspendLayout();
            splitContainer13.SuspendLayout();
            c1DockingTabPage8.SuspendLayout();
            c1DockingTabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer14).BeginInit();
            splitContainer14.Panel1.SuspendLayout();
            splitContainer14.Panel2.SuspendLayout();
            splitContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer15).BeginInit();
            splitContainer15.Panel1.SuspendLayout();
            splitContainer15.Panel2.SuspendLayout();
            splitContainer15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer16).BeginInit();
            splitContainer16.Panel1.SuspendLayout();
            splitContainer16.Panel2.SuspendLayout();
            splitContainer16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer17).BeginInit();
            splitContainer17.Panel1.SuspendLayout();
            splitContainer17.Panel2.SuspendLayout();
            splitContainer17.SuspendLayout();
            c1DockingTabPage9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer18).BeginInit();
            splitContainer18.Panel1.SuspendLayout();
            splitContainer18.Panel2.SuspendLayout();
            splitContainer18.SuspendLayout();
            c1DockingTabPage14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer19).BeginInit();
            splitContainer19.Panel1.SuspendLayout();
            splitContainer19.Panel2.SuspendLayout();
            splitContainer19.SuspendLayout();
            c1DockingTabPage11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer20).BeginInit();
            splitContainer20.Panel1.SuspendLayout();
            splitContainer20.Panel2.SuspendLayout();
            splitContainer20.SuspendLayout();
            c1DockingTabPage12.SuspendLayout();
            c1DockingTabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer21).BeginInit();
            splitContainer21.Panel1.SuspendLayout();
            splitContainer21.Panel2.SuspendLayout();
            splitContainer21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer22).BeginInit();
            splitContainer22.Panel1.SuspendLayout();
            splitContainer22.Panel2.SuspendLayout();
            splitContainer22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid12).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid13).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid14).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid15).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid16).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid17).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid18).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid19).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid20).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid22).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid23).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid24).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid25).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid26).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid27).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid28).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid29).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid30).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid31).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid32).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid33).BeginInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid34).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(c1TrueDBGrid1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(c1DockingTab1);
            splitContainer1.Size = new System.Drawing.Size(732, 417);
            splitContainer1.SplitterDistance = 107;
            splitContainer1.TabIndex = 4;
            // 
            // c1TrueDBGrid1
            // 
            c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid1.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid1.Images"));
            c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid1.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings");
            c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            c1TrueDBGrid1.Size = new System.Drawing.Size(732, 107);
            c1TrueDBGrid1.TabIndex = 0;
            c1TrueDBGrid1.Text = "c1TrueDBGrid1";
            // 
            // c1DockingTab1
            // 
            c1DockingTab1.AllowDrop = true;
            c1DockingTab1.AutoHiding = true;
            c1DockingTab1.CanAutoHide = true;
            c1DockingTab1.CanMoveTabs = true;
            c1DockingTab1.CloseBox = C1.Win.C1Command.CloseBoxPositionEnum.Active;
            c1DockingTab1.Controls.Add(c1DockingTabPage2);
            c1DockingTab1.Controls.Add(c1DockingTabPage1);
            c1DockingTab1.Controls.Add(c1DockingTabPage3);
            c1DockingTab1.Controls.Add(c1DockingTabPage4);
            c1DockingTab1.Controls.Add(c1DockingTabPage6);
            c1DockingTab1.Controls.Add(c1DockingTabPage5);
            c1DockingTab1.Controls.Add(c1DockingTabPage8);
            c1DockingTab1.Controls.Add(c1DockingTabPage7);
            c1DockingTab1.Controls.Add(c1DockingTabPage9);
            c1DockingTab1.Controls.Add(c1DockingTabPage14);
            c1DockingTab1.Controls.Add(c1DockingTabPage11);
            c1DockingTab1.Controls.Add(c1DockingTabPage12);
            c1DockingTab1.Controls.Add(c1DockingTabPage10);
            c1DockingTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1DockingTab1.Location = new System.Drawing.Point(0, 0);
            c1DockingTab1.MultiLine = true;
            c1DockingTab1.Name = "c1DockingTab1";
            c1DockingTab1.SelectedIndex = 13;
            c1DockingTab1.SelectedTabBold = true;
            c1DockingTab1.Size = new System.Drawing.Size(732, 306);
            c1DockingTab1.TabIndex = 0;
            c1DockingTab1.TabStyle = C1.Win.C1Command.TabStyleEnum.Standard;
            c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            c1DockingTab1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1DockingTabPage2
            // 
            c1DockingTabPage2.Controls.Add(splitContainer5);
            c1DockingTabPage2.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage2.Name = "c1DockingTabPage2";
            c1DockingTabPage2.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage2.TabIndex = 0;
            c1DockingTabPage2.Text = "Page1";
            // 
            // splitContainer5
            // 
            splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer5.Location = new System.Drawing.Point(0, 0);
            splitContainer5.Name = "splitContainer5";
            splitContainer5.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer5.Panel1
            // 
            splitContainer5.Panel1.Controls.Add(c1TrueDBGrid2);
            // 
            // splitContainer5.Panel2
            // 
            splitContainer5.Panel2.Controls.Add(splitContainer6);
            splitContainer5.Size = new System.Drawing.Size(730, 260);
            splitContainer5.SplitterDistance = 81;
            splitContainer5.TabIndex = 0;
            // 
            // c1TrueDBGrid2
            // 
            c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid2.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid2.Images"));
            c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid2.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings");
            c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            c1TrueDBGrid2.Size = new System.Drawing.Size(730, 81);
            c1TrueDBGrid2.TabIndex = 2;
            c1TrueDBGrid2.Text = "c1TrueDBGrid2";
            // 
            // splitContainer6
            // 
            splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer6.Location = new System.Drawing.Point(0, 0);
            splitContainer6.Name = "splitContainer6";
            // 
            // splitContainer6.Panel1
            // 
            splitContainer6.Panel1.Controls.Add(c1TrueDBGrid3);
            // 
            // splitContainer6.Panel2
            // 
            splitContainer6.Panel2.Controls.Add(c1TrueDBGrid4);
            splitContainer6.Size = new System.Drawing.Size(730, 175);
            splitContainer6.SplitterDistance = 339;
            splitContainer6.TabIndex = 0;
            // 
            // c1TrueDBGrid3
            // 
            c1TrueDBGrid3.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy;
            c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid3.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid3.Images"));
            c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid3.Name = "c1TrueDBGrid3";
            c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid3.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings");
            c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
            c1TrueDBGrid3.Size = new System.Drawing.Size(339, 175);
            c1TrueDBGrid3.TabIndex = 3;
            c1TrueDBGrid3.Text = "c1TrueDBGrid3";
            // 
            // c1TrueDBGrid4
            // 
            c1TrueDBGrid4.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GroupBy;
            c1TrueDBGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid4.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid4.Images"));
            c1TrueDBGrid4.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid4.Name = "c1TrueDBGrid4";
            c1TrueDBGrid4.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid4.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid4.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid4.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid4.PrintInfo.PageSettings");
            c1TrueDBGrid4.PropBag = resources.GetString("c1TrueDBGrid4.PropBag");
            c1TrueDBGrid4.Size = new System.Drawing.Size(387, 175);
            c1TrueDBGrid4.TabIndex = 4;
            c1TrueDBGrid4.Text = "c1TrueDBGrid4";
            // 
            // c1DockingTabPage1
            // 
            c1DockingTabPage1.Controls.Add(c1TrueDBGrid5);
            c1DockingTabPage1.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage1.Name = "c1DockingTabPage1";
            c1DockingTabPage1.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage1.TabIndex = 0;
            c1DockingTabPage1.Text = "Page2";
            // 
            // c1TrueDBGrid5
            // 
            c1TrueDBGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid5.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid5.Images"));
            c1TrueDBGrid5.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid5.Name = "c1TrueDBGrid5";
            c1TrueDBGrid5.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid5.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid5.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid5.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid5.PrintInfo.PageSettings");
            c1TrueDBGrid5.PropBag = resources.GetString("c1TrueDBGrid5.PropBag");
            c1TrueDBGrid5.Size = new System.Drawing.Size(730, 260);
            c1TrueDBGrid5.TabIndex = 5;
            c1TrueDBGrid5.Text = "c1TrueDBGrid5";
            // 
            // c1DockingTabPage3
            // 
            c1DockingTabPage3.Controls.Add(splitContainer2);
            c1DockingTabPage3.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage3.Name = "c1DockingTabPage3";
            c1DockingTabPage3.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage3.TabIndex = 2;
            c1DockingTabPage3.Text = "Page3";
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer2.Location = new System.Drawing.Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(c1TrueDBGrid6);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(c1TrueDBGrid7);
            splitContainer2.Size = new System.Drawing.Size(730, 260);
            splitContainer2.SplitterDistance = 347;
            splitContainer2.TabIndex = 0;
            // 
            // c1TrueDBGrid6
            // 
            c1TrueDBGrid6.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid6.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid6.Images"));
            c1TrueDBGrid6.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid6.Name = "c1TrueDBGrid6";
            c1TrueDBGrid6.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid6.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid6.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid6.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid6.PrintInfo.PageSettings");
            c1TrueDBGrid6.PropBag = resources.GetString("c1TrueDBGrid6.PropBag");
            c1TrueDBGrid6.Size = new System.Drawing.Size(347, 260);
            c1TrueDBGrid6.TabIndex = 5;
            c1TrueDBGrid6.Text = "c1TrueDBGrid6";
            // 
            // c1TrueDBGrid7
            // 
            c1TrueDBGrid7.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid7.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid7.Images"));
            c1TrueDBGrid7.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid7.Name = "c1TrueDBGrid7";
            c1TrueDBGrid7.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid7.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid7.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid7.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid7.PrintInfo.PageSettings");
            c1TrueDBGrid7.PropBag = resources.GetString("c1TrueDBGrid7.PropBag");
            c1TrueDBGrid7.Size = new System.Drawing.Size(379, 260);
            c1TrueDBGrid7.TabIndex = 5;
            c1TrueDBGrid7.Text = "c1TrueDBGrid7";
            // 
            // c1DockingTabPage4
            // 
            c1DockingTabPage4.Controls.Add(splitContainer3);
            c1DockingTabPage4.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage4.Name = "c1DockingTabPage4";
            c1DockingTabPage4.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage4.TabIndex = 3;
            c1DockingTabPage4.Text = "Page4";
            // 
            // splitContainer3
            // 
            splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer3.Location = new System.Drawing.Point(0, 0);
            splitContainer3.Name = "splitContainer3";
            splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            splitContainer3.Panel1.Controls.Add(splitContainer4);
            // 
            // splitContainer3.Panel2
            // 
            splitContainer3.Panel2.Controls.Add(splitContainer7);
            splitContainer3.Size = new System.Drawing.Size(730, 260);
            splitContainer3.SplitterDistance = 149;
            splitContainer3.TabIndex = 0;
            // 
            // splitContainer4
            // 
            splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer4.Location = new System.Drawing.Point(0, 0);
            splitContainer4.Name = "splitContainer4";
            splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            splitContainer4.Panel1.Controls.Add(c1TrueDBGrid8);
            // 
            // splitContainer4.Panel2
            // 
            splitContainer4.Panel2.Controls.Add(c1TrueDBGrid9);
            splitContainer4.Size = new System.Drawing.Size(730, 149);
            splitContainer4.SplitterDistance = 73;
            splitContainer4.TabIndex = 0;
            // 
            // c1TrueDBGrid8
            // 
            c1TrueDBGrid8.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid8.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid8.Images"));
            c1TrueDBGrid8.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid8.Name = "c1TrueDBGrid8";
            c1TrueDBGrid8.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid8.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid8.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid8.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid8.PrintInfo.PageSettings");
            c1TrueDBGrid8.PropBag = resources.GetString("c1TrueDBGrid8.PropBag");
            c1TrueDBGrid8.Size = new System.Drawing.Size(730, 73);
            c1TrueDBGrid8.TabIndex = 6;
            c1TrueDBGrid8.Text = "c1TrueDBGrid8";
            // 
            // c1TrueDBGrid9
            // 
            c1TrueDBGrid9.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid9.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid9.Images"));
            c1TrueDBGrid9.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid9.Name = "c1TrueDBGrid9";
            c1TrueDBGrid9.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid9.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid9.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid9.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid9.PrintInfo.PageSettings");
            c1TrueDBGrid9.PropBag = resources.GetString("c1TrueDBGrid9.PropBag");
            c1TrueDBGrid9.Size = new System.Drawing.Size(730, 72);
            c1TrueDBGrid9.TabIndex = 6;
            c1TrueDBGrid9.Text = "c1TrueDBGrid9";
            // 
            // splitContainer7
            // 
            splitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer7.Location = new System.Drawing.Point(0, 0);
            splitContainer7.Name = "splitContainer7";
            // 
            // splitContainer7.Panel1
            // 
            splitContainer7.Panel1.Controls.Add(c1TrueDBGrid10);
            // 
            // splitContainer7.Panel2
            // 
            splitContainer7.Panel2.Controls.Add(c1TrueDBGrid11);
            splitContainer7.Size = new System.Drawing.Size(730, 107);
            splitContainer7.SplitterDistance = 363;
            splitContainer7.TabIndex = 0;
            // 
            // c1TrueDBGrid10
            // 
            c1TrueDBGrid10.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid10.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid10.Images"));
            c1TrueDBGrid10.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid10.Name = "c1TrueDBGrid10";
            c1TrueDBGrid10.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid10.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid10.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid10.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid10.PrintInfo.PageSettings");
            c1TrueDBGrid10.PropBag = resources.GetString("c1TrueDBGrid10.PropBag");
            c1TrueDBGrid10.Size = new System.Drawing.Size(363, 107);
            c1TrueDBGrid10.TabIndex = 6;
            c1TrueDBGrid10.Text = "c1TrueDBGrid10";
            // 
            // c1TrueDBGrid11
            // 
            c1TrueDBGrid11.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid11.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid11.Images"));
            c1TrueDBGrid11.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid11.Name = "c1TrueDBGrid11";
            c1TrueDBGrid11.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid11.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid11.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid11.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid11.PrintInfo.PageSettings");
            c1TrueDBGrid11.PropBag = resources.GetString("c1TrueDBGrid11.PropBag");
            c1TrueDBGrid11.Size = new System.Drawing.Size(363, 107);
            c1TrueDBGrid11.TabIndex = 6;
            c1TrueDBGrid11.Text = "c1TrueDBGrid11";
            // 
            // c1DockingTabPage6
            // 
            c1DockingTabPage6.Controls.Add(splitContainer8);
            c1DockingTabPage6.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage6.Name = "c1DockingTabPage6";
            c1DockingTabPage6.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage6.TabIndex = 5;
            c1DockingTabPage6.Text = "Page5";
            // 
            // splitContainer8
            // 
            splitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer8.Location = new System.Drawing.Point(0, 0);
            splitContainer8.Name = "splitContainer8";
            splitContainer8.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer8.Panel1
            // 
            splitContainer8.Panel1.Controls.Add(c1TrueDBGrid12);
            // 
            // splitContainer8.Panel2
            // 
            splitContainer8.Panel2.Controls.Add(splitContainer9);
            splitContainer8.Size = new System.Drawing.Size(730, 260);
            splitContainer8.SplitterDistance = 113;
            splitContainer8.TabIndex = 0;
            // 
            // splitContainer9
            // 
            splitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer9.Location = new System.Drawing.Point(0, 0);
            splitContainer9.Name = "splitContainer9";
            // 
            // splitContainer9.Panel1
            // 
            splitContainer9.Panel1.Controls.Add(c1TrueDBGrid13);
            // 
            // splitContainer9.Panel2
            // 
            splitContainer9.Panel2.Controls.Add(c1TrueDBGrid14);
            splitContainer9.Size = new System.Drawing.Size(730, 143);
            splitContainer9.SplitterDistance = 362;
            splitContainer9.TabIndex = 0;
            // 
            // c1DockingTabPage5
            // 
            c1DockingTabPage5.Controls.Add(splitContainer11);
            c1DockingTabPage5.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage5.Name = "c1DockingTabPage5";
            c1DockingTabPage5.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage5.TabIndex = 4;
            c1DockingTabPage5.Text = "Page6";
            // 
            // splitContainer11
            // 
            splitContainer11.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer11.Location = new System.Drawing.Point(0, 0);
            splitContainer11.Name = "splitContainer11";
            splitContainer11.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer11.Panel1
            // 
            splitContainer11.Panel1.Controls.Add(splitContainer12);
            // 
            // splitContainer11.Panel2
            // 
            splitContainer11.Panel2.Controls.Add(splitContainer13);
            splitContainer11.Size = new System.Drawing.Size(730, 260);
            splitContainer11.SplitterDistance = 111;
            splitContainer11.TabIndex = 1;
            // 
            // splitContainer12
            // 
            splitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer12.Location = new System.Drawing.Point(0, 0);
            splitContainer12.Name = "splitContainer12";
            // 
            // splitContainer12.Panel1
            // 
            splitContainer12.Panel1.Controls.Add(c1TrueDBGrid15);
            splitContainer12.Panel1.Paint += splitContainer10_Panel1_Paint;
            // 
            // splitContainer12.Panel2
            // 
            splitContainer12.Panel2.Controls.Add(c1TrueDBGrid16);
            splitContainer12.Size = new System.Drawing.Size(730, 111);
            splitContainer12.SplitterDistance = 362;
            splitContainer12.TabIndex = 0;
            // 
            // splitContainer13
            // 
            splitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer13.Location = new System.Drawing.Point(0, 0);
            splitContainer13.Name = "splitContainer13";
            // 
            // splitContainer13.Panel1
            // 
            splitContainer13.Panel1.Controls.Add(c1TrueDBGrid17);
            // 
            // splitContainer13.Panel2
            // 
            splitContainer13.Panel2.Controls.Add(c1TrueDBGrid18);
            splitContainer13.Size = new System.Drawing.Size(730, 145);
            splitContainer13.SplitterDistance = 362;
            splitContainer13.TabIndex = 0;
            // 
            // c1DockingTabPage8
            // 
            c1DockingTabPage8.Controls.Add(c1TrueDBGrid19);
            c1DockingTabPage8.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage8.Name = "c1DockingTabPage8";
            c1DockingTabPage8.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage8.TabIndex = 7;
            c1DockingTabPage8.Text = "Page7";
            // 
            // c1DockingTabPage7
            // 
            c1DockingTabPage7.Controls.Add(splitContainer14);
            c1DockingTabPage7.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage7.Name = "c1DockingTabPage7";
            c1DockingTabPage7.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage7.TabIndex = 10;
            c1DockingTabPage7.Text = "Page8";
            // 
            // splitContainer14
            // 
            splitContainer14.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer14.Location = new System.Drawing.Point(0, 0);
            splitContainer14.Name = "splitContainer14";
            splitContainer14.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer14.Panel1
            // 
            splitContainer14.Panel1.Controls.Add(c1TrueDBGrid20);
            // 
            // splitContainer14.Panel2
            // 
            splitContainer14.Panel2.Controls.Add(splitContainer15);
            splitContainer14.Size = new System.Drawing.Size(730, 260);
            splitContainer14.SplitterDistance = 93;
            splitContainer14.TabIndex = 0;
            // 
            // splitContainer15
            // 
            splitContainer15.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer15.Location = new System.Drawing.Point(0, 0);
            splitContainer15.Name = "splitContainer15";
            // 
            // splitContainer15.Panel1
            // 
            splitContainer15.Panel1.Controls.Add(splitContainer16);
            // 
            // splitContainer15.Panel2
            // 
            splitContainer15.Panel2.Controls.Add(splitContainer17);
            splitContainer15.Size = new System.Drawing.Size(730, 163);
            splitContainer15.SplitterDistance = 363;
            splitContainer15.TabIndex = 0;
            // 
            // splitContainer16
            // 
            splitContainer16.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer16.Location = new System.Drawing.Point(0, 0);
            splitContainer16.Name = "splitContainer16";
            splitContainer16.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer16.Panel1
            // 
            splitContainer16.Panel1.Controls.Add(c1TrueDBGrid21);
            // 
            // splitContainer16.Panel2
            // 
            splitContainer16.Panel2.Controls.Add(c1TrueDBGrid23);
            splitContainer16.Size = new System.Drawing.Size(363, 163);
            splitContainer16.SplitterDistance = 76;
            splitContainer16.TabIndex = 0;
            // 
            // splitContainer17
            // 
            splitContainer17.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer17.Location = new System.Drawing.Point(0, 0);
            splitContainer17.Name = "splitContainer17";
            splitContainer17.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer17.Panel1
            // 
            splitContainer17.Panel1.Controls.Add(c1TrueDBGrid22);
            // 
            // splitContainer17.Panel2
            // 
            splitContainer17.Panel2.Controls.Add(c1TrueDBGrid24);
            splitContainer17.Size = new System.Drawing.Size(363, 163);
            splitContainer17.SplitterDistance = 76;
            splitContainer17.TabIndex = 0;
            // 
            // c1DockingTabPage9
            // 
            c1DockingTabPage9.Controls.Add(splitContainer18);
            c1DockingTabPage9.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage9.Name = "c1DockingTabPage9";
            c1DockingTabPage9.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage9.TabIndex = 11;
            c1DockingTabPage9.Text = "Page9";
            // 
            // splitContainer18
            // 
            splitContainer18.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer18.Location = new System.Drawing.Point(0, 0);
            splitContainer18.Name = "splitContainer18";
            // 
            // splitContainer18.Panel1
            // 
            splitContainer18.Panel1.Controls.Add(c1TrueDBGrid25);
            // 
            // splitContainer18.Panel2
            // 
            splitContainer18.Panel2.Controls.Add(c1TrueDBGrid26);
            splitContainer18.Size = new System.Drawing.Size(730, 260);
            splitContainer18.SplitterDistance = 362;
            splitContainer18.TabIndex = 0;
            // 
            // c1DockingTabPage14
            // 
            c1DockingTabPage14.Controls.Add(splitContainer19);
            c1DockingTabPage14.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage14.Name = "c1DockingTabPage14";
            c1DockingTabPage14.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage14.TabIndex = 15;
            c1DockingTabPage14.Text = "Page10";
            // 
            // splitContainer19
            // 
            splitContainer19.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer19.Location = new System.Drawing.Point(0, 0);
            splitContainer19.Name = "splitContainer19";
            // 
            // splitContainer19.Panel1
            // 
            splitContainer19.Panel1.Controls.Add(c1TrueDBGrid27);
            // 
            // splitContainer19.Panel2
            // 
            splitContainer19.Panel2.Controls.Add(c1TrueDBGrid28);
            splitContainer19.Size = new System.Drawing.Size(730, 260);
            splitContainer19.SplitterDistance = 362;
            splitContainer19.TabIndex = 1;
            // 
            // c1DockingTabPage11
            // 
            c1DockingTabPage11.Controls.Add(splitContainer20);
            c1DockingTabPage11.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage11.Name = "c1DockingTabPage11";
            c1DockingTabPage11.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage11.TabIndex = 12;
            c1DockingTabPage11.Text = "Page11";
            // 
            // splitContainer20
            // 
            splitContainer20.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer20.Location = new System.Drawing.Point(0, 0);
            splitContainer20.Name = "splitContainer20";
            // 
            // splitContainer20.Panel1
            // 
            splitContainer20.Panel1.Controls.Add(c1TrueDBGrid29);
            // 
            // splitContainer20.Panel2
            // 
            splitContainer20.Panel2.Controls.Add(c1TrueDBGrid30);
            splitContainer20.Size = new System.Drawing.Size(730, 260);
            splitContainer20.SplitterDistance = 362;
            splitContainer20.TabIndex = 1;
            // 
            // c1DockingTabPage12
            // 
            c1DockingTabPage12.Controls.Add(c1TrueDBGrid31);
            c1DockingTabPage12.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage12.Name = "c1DockingTabPage12";
            c1DockingTabPage12.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage12.TabIndex = 13;
            c1DockingTabPage12.Text = "Page12";
            // 
            // c1DockingTabPage10
            // 
            c1DockingTabPage10.Controls.Add(splitContainer21);
            c1DockingTabPage10.Location = new System.Drawing.Point(1, 45);
            c1DockingTabPage10.Name = "c1DockingTabPage10";
            c1DockingTabPage10.Size = new System.Drawing.Size(730, 260);
            c1DockingTabPage10.TabIndex = 9;
            c1DockingTabPage10.Text = "Others";
            // 
            // splitContainer21
            // 
            splitContainer21.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer21.Location = new System.Drawing.Point(0, 0);
            splitContainer21.Name = "splitContainer21";
            splitContainer21.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer21.Panel1
            // 
            splitContainer21.Panel1.Controls.Add(c1TrueDBGrid32);
            // 
            // splitContainer21.Panel2
            // 
            splitContainer21.Panel2.Controls.Add(splitContainer22);
            splitContainer21.Size = new System.Drawing.Size(730, 260);
            splitContainer21.SplitterDistance = 111;
            splitContainer21.TabIndex = 2;
            // 
            // splitContainer22
            // 
            splitContainer22.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer22.Location = new System.Drawing.Point(0, 0);
            splitContainer22.Name = "splitContainer22";
            // 
            // splitContainer22.Panel1
            // 
            splitContainer22.Panel1.Controls.Add(c1TrueDBGrid33);
            // 
            // splitContainer22.Panel2
            // 
            splitContainer22.Panel2.Controls.Add(c1TrueDBGrid34);
            splitContainer22.Size = new System.Drawing.Size(730, 145);
            splitContainer22.SplitterDistance = 360;
            splitContainer22.TabIndex = 0;
            // 
            // c1TrueDBGrid12
            // 
            c1TrueDBGrid12.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid12.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid12.Images"));
            c1TrueDBGrid12.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid12.Name = "c1TrueDBGrid12";
            c1TrueDBGrid12.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid12.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid12.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid12.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid12.PrintInfo.PageSettings");
            c1TrueDBGrid12.PropBag = resources.GetString("c1TrueDBGrid12.PropBag");
            c1TrueDBGrid12.Size = new System.Drawing.Size(730, 113);
            c1TrueDBGrid12.TabIndex = 7;
            c1TrueDBGrid12.Text = "c1TrueDBGrid12";
            // 
            // c1TrueDBGrid13
            // 
            c1TrueDBGrid13.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid13.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid13.Images"));
            c1TrueDBGrid13.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid13.Name = "c1TrueDBGrid13";
            c1TrueDBGrid13.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid13.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid13.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid13.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid13.PrintInfo.PageSettings");
            c1TrueDBGrid13.PropBag = resources.GetString("c1TrueDBGrid13.PropBag");
            c1TrueDBGrid13.Size = new System.Drawing.Size(362, 143);
            c1TrueDBGrid13.TabIndex = 8;
            c1TrueDBGrid13.Text = "c1TrueDBGrid13";
            // 
            // c1TrueDBGrid14
            // 
            c1TrueDBGrid14.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid14.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid14.Images"));
            c1TrueDBGrid14.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid14.Name = "c1TrueDBGrid14";
            c1TrueDBGrid14.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid14.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid14.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid14.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid14.PrintInfo.PageSettings");
            c1TrueDBGrid14.PropBag = resources.GetString("c1TrueDBGrid14.PropBag");
            c1TrueDBGrid14.Size = new System.Drawing.Size(364, 143);
            c1TrueDBGrid14.TabIndex = 8;
            c1TrueDBGrid14.Text = "c1TrueDBGrid14";
            // 
            // c1TrueDBGrid15
            // 
            c1TrueDBGrid15.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid15.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid15.Images"));
            c1TrueDBGrid15.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid15.Name = "c1TrueDBGrid15";
            c1TrueDBGrid15.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid15.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid15.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid15.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid15.PrintInfo.PageSettings");
            c1TrueDBGrid15.PropBag = resources.GetString("c1TrueDBGrid15.PropBag");
            c1TrueDBGrid15.Size = new System.Drawing.Size(362, 111);
            c1TrueDBGrid15.TabIndex = 8;
            c1TrueDBGrid15.Text = "c1TrueDBGrid15";
            // 
            // c1TrueDBGrid16
            // 
            c1TrueDBGrid16.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid16.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid16.Images"));
            c1TrueDBGrid16.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid16.Name = "c1TrueDBGrid16";
            c1TrueDBGrid16.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid16.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid16.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid16.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid16.PrintInfo.PageSettings");
            c1TrueDBGrid16.PropBag = resources.GetString("c1TrueDBGrid16.PropBag");
            c1TrueDBGrid16.Size = new System.Drawing.Size(364, 111);
            c1TrueDBGrid16.TabIndex = 8;
            c1TrueDBGrid16.Text = "c1TrueDBGrid16";
            // 
            // c1TrueDBGrid17
            // 
            c1TrueDBGrid17.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid17.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid17.Images"));
            c1TrueDBGrid17.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid17.Name = "c1TrueDBGrid17";
            c1TrueDBGrid17.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid17.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid17.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid17.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid17.PrintInfo.PageSettings");
            c1TrueDBGrid17.PropBag = resources.GetString("c1TrueDBGrid17.PropBag");
            c1TrueDBGrid17.Size = new System.Drawing.Size(362, 145);
            c1TrueDBGrid17.TabIndex = 8;
            c1TrueDBGrid17.Text = "c1TrueDBGrid17";
            // 
            // c1TrueDBGrid18
            // 
            c1TrueDBGrid18.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid18.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid18.Images"));
            c1TrueDBGrid18.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid18.Name = "c1TrueDBGrid18";
            c1TrueDBGrid18.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid18.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid18.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid18.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid18.PrintInfo.PageSettings");
            c1TrueDBGrid18.PropBag = resources.GetString("c1TrueDBGrid18.PropBag");
            c1TrueDBGrid18.Size = new System.Drawing.Size(364, 145);
            c1TrueDBGrid18.TabIndex = 8;
            c1TrueDBGrid18.Text = "c1TrueDBGrid18";
            // 
            // c1TrueDBGrid19
            // 
            c1TrueDBGrid19.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid19.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid19.Images"));
            c1TrueDBGrid19.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid19.Name = "c1TrueDBGrid19";
            c1TrueDBGrid19.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid19.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid19.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid19.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid19.PrintInfo.PageSettings");
            c1TrueDBGrid19.PropBag = resources.GetString("c1TrueDBGrid19.PropBag");
            c1TrueDBGrid19.Size = new System.Drawing.Size(730, 260);
            c1TrueDBGrid19.TabIndex = 8;
            c1TrueDBGrid19.Text = "c1TrueDBGrid19";
            // 
            // c1TrueDBGrid20
            // 
            c1TrueDBGrid20.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid20.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid20.Images"));
            c1TrueDBGrid20.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid20.Name = "c1TrueDBGrid20";
            c1TrueDBGrid20.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid20.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid20.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid20.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid20.PrintInfo.PageSettings");
            c1TrueDBGrid20.PropBag = resources.GetString("c1TrueDBGrid20.PropBag");
            c1TrueDBGrid20.Size = new System.Drawing.Size(730, 93);
            c1TrueDBGrid20.TabIndex = 8;
            c1TrueDBGrid20.Text = "c1TrueDBGrid20";
            // 
            // c1TrueDBGrid21
            // 
            c1TrueDBGrid21.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid21.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid21.Images"));
            c1TrueDBGrid21.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid21.Name = "c1TrueDBGrid21";
            c1TrueDBGrid21.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid21.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid21.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid21.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid21.PrintInfo.PageSettings");
            c1TrueDBGrid21.PropBag = resources.GetString("c1TrueDBGrid21.PropBag");
            c1TrueDBGrid21.Size = new System.Drawing.Size(363, 76);
            c1TrueDBGrid21.TabIndex = 8;
            c1TrueDBGrid21.Text = "c1TrueDBGrid21";
            // 
            // c1TrueDBGrid22
            // 
            c1TrueDBGrid22.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid22.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid22.Images"));
            c1TrueDBGrid22.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid22.Name = "c1TrueDBGrid22";
            c1TrueDBGrid22.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid22.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid22.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid22.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid22.PrintInfo.PageSettings");
            c1TrueDBGrid22.PropBag = resources.GetString("c1TrueDBGrid22.PropBag");
            c1TrueDBGrid22.Size = new System.Drawing.Size(363, 76);
            c1TrueDBGrid22.TabIndex = 8;
            c1TrueDBGrid22.Text = "c1TrueDBGrid22";
            // 
            // c1TrueDBGrid23
            // 
            c1TrueDBGrid23.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid23.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid23.Images"));
            c1TrueDBGrid23.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid23.Name = "c1TrueDBGrid23";
            c1TrueDBGrid23.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid23.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid23.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid23.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid23.PrintInfo.PageSettings");
            c1TrueDBGrid23.PropBag = resources.GetString("c1TrueDBGrid23.PropBag");
            c1TrueDBGrid23.Size = new System.Drawing.Size(363, 83);
            c1TrueDBGrid23.TabIndex = 8;
            c1TrueDBGrid23.Text = "c1TrueDBGrid23";
            // 
            // c1TrueDBGrid24
            // 
            c1TrueDBGrid24.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid24.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid24.Images"));
            c1TrueDBGrid24.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid24.Name = "c1TrueDBGrid24";
            c1TrueDBGrid24.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid24.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid24.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid24.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid24.PrintInfo.PageSettings");
            c1TrueDBGrid24.PropBag = resources.GetString("c1TrueDBGrid24.PropBag");
            c1TrueDBGrid24.Size = new System.Drawing.Size(363, 83);
            c1TrueDBGrid24.TabIndex = 8;
            c1TrueDBGrid24.Text = "c1TrueDBGrid24";
            // 
            // c1TrueDBGrid25
            // 
            c1TrueDBGrid25.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid25.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid25.Images"));
            c1TrueDBGrid25.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid25.Name = "c1TrueDBGrid25";
            c1TrueDBGrid25.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid25.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid25.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid25.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid25.PrintInfo.PageSettings");
            c1TrueDBGrid25.PropBag = resources.GetString("c1TrueDBGrid25.PropBag");
            c1TrueDBGrid25.Size = new System.Drawing.Size(362, 260);
            c1TrueDBGrid25.TabIndex = 8;
            c1TrueDBGrid25.Text = "c1TrueDBGrid25";
            // 
            // c1TrueDBGrid26
            // 
            c1TrueDBGrid26.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid26.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid26.Images"));
            c1TrueDBGrid26.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid26.Name = "c1TrueDBGrid26";
            c1TrueDBGrid26.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid26.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid26.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid26.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid26.PrintInfo.PageSettings");
            c1TrueDBGrid26.PropBag = resources.GetString("c1TrueDBGrid26.PropBag");
            c1TrueDBGrid26.Size = new System.Drawing.Size(364, 260);
            c1TrueDBGrid26.TabIndex = 8;
            c1TrueDBGrid26.Text = "c1TrueDBGrid26";
            // 
            // c1TrueDBGrid27
            // 
            c1TrueDBGrid27.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid27.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid27.Images"));
            c1TrueDBGrid27.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid27.Name = "c1TrueDBGrid27";
            c1TrueDBGrid27.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid27.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid27.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid27.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid27.PrintInfo.PageSettings");
            c1TrueDBGrid27.PropBag = resources.GetString("c1TrueDBGrid27.PropBag");
            c1TrueDBGrid27.Size = new System.Drawing.Size(362, 260);
            c1TrueDBGrid27.TabIndex = 8;
            c1TrueDBGrid27.Text = "c1TrueDBGrid27";
            // 
            // c1TrueDBGrid28
            // 
            c1TrueDBGrid28.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid28.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid28.Images"));
            c1TrueDBGrid28.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid28.Name = "c1TrueDBGrid28";
            c1TrueDBGrid28.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid28.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid28.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid28.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid28.PrintInfo.PageSettings");
            c1TrueDBGrid28.PropBag = resources.GetString("c1TrueDBGrid28.PropBag");
            c1TrueDBGrid28.Size = new System.Drawing.Size(364, 260);
            c1TrueDBGrid28.TabIndex = 8;
            c1TrueDBGrid28.Text = "c1TrueDBGrid28";
            // 
            // c1TrueDBGrid29
            // 
            c1TrueDBGrid29.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid29.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid29.Images"));
            c1TrueDBGrid29.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid29.Name = "c1TrueDBGrid29";
            c1TrueDBGrid29.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid29.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid29.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid29.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid29.PrintInfo.PageSettings");
            c1TrueDBGrid29.PropBag = resources.GetString("c1TrueDBGrid29.PropBag");
            c1TrueDBGrid29.Size = new System.Drawing.Size(362, 260);
            c1TrueDBGrid29.TabIndex = 8;
            c1TrueDBGrid29.Text = "c1TrueDBGrid29";
            // 
            // c1TrueDBGrid30
            // 
            c1TrueDBGrid30.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid30.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid30.Images"));
            c1TrueDBGrid30.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid30.Name = "c1TrueDBGrid30";
            c1TrueDBGrid30.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid30.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid30.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid30.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid30.PrintInfo.PageSettings");
            c1TrueDBGrid30.PropBag = resources.GetString("c1TrueDBGrid30.PropBag");
            c1TrueDBGrid30.Size = new System.Drawing.Size(364, 260);
            c1TrueDBGrid30.TabIndex = 8;
            c1TrueDBGrid30.Text = "c1TrueDBGrid30";
            // 
            // c1TrueDBGrid31
            // 
            c1TrueDBGrid31.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid31.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid31.Images"));
            c1TrueDBGrid31.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid31.Name = "c1TrueDBGrid31";
            c1TrueDBGrid31.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid31.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid31.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid31.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid31.PrintInfo.PageSettings");
            c1TrueDBGrid31.PropBag = resources.GetString("c1TrueDBGrid31.PropBag");
            c1TrueDBGrid31.Size = new System.Drawing.Size(730, 260);
            c1TrueDBGrid31.TabIndex = 8;
            c1TrueDBGrid31.Text = "c1TrueDBGrid31";
            // 
            // c1TrueDBGrid32
            // 
            c1TrueDBGrid32.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid32.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid32.Images"));
            c1TrueDBGrid32.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid32.Name = "c1TrueDBGrid32";
            c1TrueDBGrid32.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid32.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid32.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid32.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid32.PrintInfo.PageSettings");
            c1TrueDBGrid32.PropBag = resources.GetString("c1TrueDBGrid32.PropBag");
            c1TrueDBGrid32.Size = new System.Drawing.Size(730, 111);
            c1TrueDBGrid32.TabIndex = 8;
            c1TrueDBGrid32.Text = "c1TrueDBGrid32";
            // 
            // c1TrueDBGrid33
            // 
            c1TrueDBGrid33.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid33.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid33.Images"));
            c1TrueDBGrid33.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid33.Name = "c1TrueDBGrid33";
            c1TrueDBGrid33.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid33.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid33.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid33.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid33.PrintInfo.PageSettings");
            c1TrueDBGrid33.PropBag = resources.GetString("c1TrueDBGrid33.PropBag");
            c1TrueDBGrid33.Size = new System.Drawing.Size(360, 145);
            c1TrueDBGrid33.TabIndex = 8;
            c1TrueDBGrid33.Text = "c1TrueDBGrid33";
            // 
            // c1TrueDBGrid34
            // 
            c1TrueDBGrid34.Dock = System.Windows.Forms.DockStyle.Fill;
            c1TrueDBGrid34.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid34.Images"));
            c1TrueDBGrid34.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid34.Name = "c1TrueDBGrid34";
            c1TrueDBGrid34.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            c1TrueDBGrid34.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            c1TrueDBGrid34.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid34.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid34.PrintInfo.PageSettings");
            c1TrueDBGrid34.PropBag = resources.GetString("c1TrueDBGrid34.PropBag");
            c1TrueDBGrid34.Size = new System.Drawing.Size(366, 145);
            c1TrueDBGrid34.TabIndex = 8;
            c1TrueDBGrid34.Text = "c1TrueDBGrid34";
            // 
            // ViewerTemplateBIRForm1701
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(732, 417);
            Controls.Add(splitContainer1);
            Name = "ViewerTemplateBIRForm1701";
            Text = "Form1";
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid1).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1DockingTab1).EndInit();
            c1DockingTab1.ResumeLayout(false);
            c1DockingTabPage2.ResumeLayout(false);
            splitContainer5.Panel1.ResumeLayout(false);
            splitContainer5.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer5).EndInit();
            splitContainer5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid2).EndInit();
            splitContainer6.Panel1.ResumeLayout(false);
            splitContainer6.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer6).EndInit();
            splitContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid3).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid4).EndInit();
            c1DockingTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid5).EndInit();
            c1DockingTabPage3.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid6).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid7).EndInit();
            c1DockingTabPage4.ResumeLayout(false);
            splitContainer3.Panel1.ResumeLayout(false);
            splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer3).EndInit();
            splitContainer3.ResumeLayout(false);
            splitContainer4.Panel1.ResumeLayout(false);
            splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer4).EndInit();
            splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid8).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid9).EndInit();
            splitContainer7.Panel1.ResumeLayout(false);
            splitContainer7.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer7).EndInit();
            splitContainer7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid10).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid11).EndInit();
            c1DockingTabPage6.ResumeLayout(false);
            splitContainer8.Panel1.ResumeLayout(false);
            splitContainer8.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer8).EndInit();
            splitContainer8.ResumeLayout(false);
            splitContainer9.Panel1.ResumeLayout(false);
            splitContainer9.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer9).EndInit();
            splitContainer9.ResumeLayout(false);
            c1DockingTabPage5.ResumeLayout(false);
            splitContainer11.Panel1.ResumeLayout(false);
            splitContainer11.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer11).EndInit();
            splitContainer11.ResumeLayout(false);
            splitContainer12.Panel1.ResumeLayout(false);
            splitContainer12.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer12).EndInit();
            splitContainer12.ResumeLayout(false);
            splitContainer13.Panel1.ResumeLayout(false);
            splitContainer13.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer13).EndInit();
            splitContainer13.ResumeLayout(false);
            c1DockingTabPage8.ResumeLayout(false);
            c1DockingTabPage7.ResumeLayout(false);
            splitContainer14.Panel1.ResumeLayout(false);
            splitContainer14.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer14).EndInit();
            splitContainer14.ResumeLayout(false);
            splitContainer15.Panel1.ResumeLayout(false);
            splitContainer15.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer15).EndInit();
            splitContainer15.ResumeLayout(false);
            splitContainer16.Panel1.ResumeLayout(false);
            splitContainer16.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer16).EndInit();
            splitContainer16.ResumeLayout(false);
            splitContainer17.Panel1.ResumeLayout(false);
            splitContainer17.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer17).EndInit();
            splitContainer17.ResumeLayout(false);
            c1DockingTabPage9.ResumeLayout(false);
            splitContainer18.Panel1.ResumeLayout(false);
            splitContainer18.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer18).EndInit();
            splitContainer18.ResumeLayout(false);
            c1DockingTabPage14.ResumeLayout(false);
            splitContainer19.Panel1.ResumeLayout(false);
            splitContainer19.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer19).EndInit();
            splitContainer19.ResumeLayout(false);
            c1DockingTabPage11.ResumeLayout(false);
            splitContainer20.Panel1.ResumeLayout(false);
            splitContainer20.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer20).EndInit();
            splitContainer20.ResumeLayout(false);
            c1DockingTabPage12.ResumeLayout(false);
            c1DockingTabPage10.ResumeLayout(false);
            splitContainer21.Panel1.ResumeLayout(false);
            splitContainer21.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer21).EndInit();
            splitContainer21.ResumeLayout(false);
            splitContainer22.Panel1.ResumeLayout(false);
            splitContainer22.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer22).EndInit();
            splitContainer22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid12).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid13).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid14).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid15).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid16).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid17).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid18).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid19).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid20).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid21).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid22).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid23).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid24).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid25).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid26).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid27).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid28).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid29).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid30).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid31).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid32).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid33).EndInit();
            ((System.ComponentModel.ISupportInitialize)c1TrueDBGrid34).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
