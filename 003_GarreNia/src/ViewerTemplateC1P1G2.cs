/*
 * Lays out a window as three collapsible split panels stacked top to bottom: a "Parameters" input
 * panel, then two document-style tabbed docks that each hold one grid. The constructor builds all
 * controls through InitializeComponent.
 */
using C1.Win.C1Command;
using C1.Win.C1InputPanel;
using C1.Win.C1SplitContainer;
using C1.Win.C1TrueDBGrid;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarreNia
{
    public class ViewerTemplateC1P1G2 : Form
    {
        private C1SplitContainer c1SplitContainer1;
        private C1SplitterPanel c1SplitterPanel1;
        private C1SplitterPanel c1SplitterPanel2;
        private C1SplitterPanel c1SplitterPanel3;
        private C1InputPanel c1InputPanel1;
        private C1CommandDock c1CommandDock1;
        private C1DockingTab c1DockingTab1;
        private C1DockingTabPage c1DockingTabPage1;
        private C1TrueDBGrid c1TrueDBGrid1;
        private C1CommandDock c1CommandDock2;
        private C1DockingTab c1DockingTab2;
        private C1DockingTabPage c1DockingTabPage2;
        private C1TrueDBGrid c1TrueDBGrid2;
        private IContainer components = null;

        public ViewerTemplateC1P1G2()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit or SuspendLayout is matched by an EndInit or ResumeLayout at the end, so
        /// the properties apply as one batch. Each grid's images, print page settings and PropBag
        /// layout are loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewerTemplateC1P1G2));
            c1SplitContainer1 = new C1SplitContainer();
            c1SplitterPanel1 = new C1SplitterPanel();
            c1InputPanel1 = new C1InputPanel();
            c1SplitterPanel2 = new C1SplitterPanel();
            c1CommandDock1 = new C1CommandDock();
            c1DockingTab1 = new C1DockingTab();
            c1DockingTabPage1 = new C1DockingTabPage();
            c1TrueDBGrid1 = new C1TrueDBGrid();
            c1SplitterPanel3 = new C1SplitterPanel();
            c1CommandDock2 = new C1CommandDock();
            c1DockingTab2 = new C1DockingTab();
            c1DockingTabPage2 = new C1DockingTabPage();
            c1TrueDBGrid2 = new C1TrueDBGrid();
            ((ISupportInitialize)c1SplitContainer1).BeginInit();
            c1SplitContainer1.SuspendLayout();
            c1SplitterPanel1.SuspendLayout();
            ((ISupportInitialize)c1InputPanel1).BeginInit();
            c1SplitterPanel2.SuspendLayout();
            ((ISupportInitialize)c1CommandDock1).BeginInit();
            c1CommandDock1.SuspendLayout();
            ((ISupportInitialize)c1DockingTab1).BeginInit();
            c1DockingTab1.SuspendLayout();
            c1DockingTabPage1.SuspendLayout();
            ((ISupportInitialize)c1TrueDBGrid1).BeginInit();
            c1SplitterPanel3.SuspendLayout();
            ((ISupportInitialize)c1CommandDock2).BeginInit();
            c1CommandDock2.SuspendLayout();
            ((ISupportInitialize)c1DockingTab2).BeginInit();
            c1DockingTab2.SuspendLayout();
            c1DockingTabPage2.SuspendLayout();
            ((ISupportInitialize)c1TrueDBGrid2).BeginInit();
            SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            c1SplitContainer1.BackColor = Color.FromArgb(240, 240, 240);
            c1SplitContainer1.CollapsingCueColor = Color.FromArgb(133, 133, 150);
            c1SplitContainer1.Dock = DockStyle.Fill;
            c1SplitContainer1.ForeColor = Color.FromArgb(0, 0, 0);
            c1SplitContainer1.Location = new Point(0, 0);
            c1SplitContainer1.Name = "c1SplitContainer1";
            c1SplitContainer1.Panels.Add(c1SplitterPanel1);
            c1SplitContainer1.Panels.Add(c1SplitterPanel2);
            c1SplitContainer1.Panels.Add(c1SplitterPanel3);
            c1SplitContainer1.Size = new Size(732, 359);
            c1SplitContainer1.TabIndex = 0;
            c1SplitContainer1.UseParentVisualStyle = false;
            // 
            // c1SplitterPanel1
            // 
            c1SplitterPanel1.Collapsible = true;
            c1SplitterPanel1.Controls.Add(c1InputPanel1);
            c1SplitterPanel1.Height = 78;
            c1SplitterPanel1.Location = new Point(0, 21);
            c1SplitterPanel1.Name = "c1SplitterPanel1";
            c1SplitterPanel1.Size = new Size(732, 50);
            c1SplitterPanel1.SizeRatio = 21.972D;
            c1SplitterPanel1.TabIndex = 0;
            c1SplitterPanel1.Text = "Parameters";
            // 
            // c1InputPanel1
            // 
            c1InputPanel1.Dock = DockStyle.Fill;
            c1InputPanel1.Font = new Font("Segoe UI", 9F);
            c1InputPanel1.Location = new Point(0, 0);
            c1InputPanel1.Name = "c1InputPanel1";
            c1InputPanel1.Size = new Size(732, 50);
            c1InputPanel1.TabIndex = 0;
            // 
            // c1SplitterPanel2
            // 
            c1SplitterPanel2.Collapsible = true;
            c1SplitterPanel2.Controls.Add(c1CommandDock1);
            c1SplitterPanel2.Height = 156;
            c1SplitterPanel2.Location = new Point(0, 82);
            c1SplitterPanel2.Name = "c1SplitterPanel2";
            c1SplitterPanel2.Size = new Size(732, 149);
            c1SplitterPanel2.SizeRatio = 57.143D;
            c1SplitterPanel2.TabIndex = 1;
            // 
            // c1CommandDock1
            // 
            c1CommandDock1.Controls.Add(c1DockingTab1);
            c1CommandDock1.Dock = DockStyle.Fill;
            c1CommandDock1.DockingStyle = C1.Win.C1Command.DockingStyle.Document;
            c1CommandDock1.Id = 24;
            c1CommandDock1.Location = new Point(0, 0);
            c1CommandDock1.Name = "c1CommandDock1";
            c1CommandDock1.Size = new Size(732, 149);
            // 
            // c1DockingTab1
            // 
            c1DockingTab1.Alignment = TabAlignment.Right;
            c1DockingTab1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            c1DockingTab1.CanAutoHide = true;
            c1DockingTab1.CanMoveTabs = true;
            c1DockingTab1.Controls.Add(c1DockingTabPage1);
            c1DockingTab1.Location = new Point(0, 0);
            c1DockingTab1.Name = "c1DockingTab1";
            c1DockingTab1.ShowTabList = true;
            c1DockingTab1.Size = new Size(732, 149);
            c1DockingTab1.TabIndex = 0;
            c1DockingTab1.TabSizeMode = TabSizeModeEnum.Fill;
            c1DockingTab1.TabsSpacing = 5;
            c1DockingTab1.TabStyle = TabStyleEnum.Classic;
            c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            c1DockingTab1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1DockingTabPage1
            // 
            c1DockingTabPage1.Controls.Add(c1TrueDBGrid1);
            c1DockingTabPage1.Location = new Point(0, 0);
            c1DockingTabPage1.Name = "c1DockingTabPage1";
            c1DockingTabPage1.Size = new Size(708, 149);
            c1DockingTabPage1.TabIndex = 0;
            c1DockingTabPage1.Text = "dockingtabpage";
            // 
            // c1TrueDBGrid1
            // 
            c1TrueDBGrid1.BorderColor = SystemColors.WindowFrame;
            c1TrueDBGrid1.Dock = DockStyle.Fill;
            c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            c1TrueDBGrid1.Images.Add((Image)resources.GetObject("c1TrueDBGrid1.Images"));
            c1TrueDBGrid1.Location = new Point(0, 0);
            c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            c1TrueDBGrid1.PreviewInfo.Location = new Point(0, 0);
            c1TrueDBGrid1.PreviewInfo.Size = new Size(0, 0);
            c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid1.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings");
            c1TrueDBGrid1.Size = new Size(708, 149);
            c1TrueDBGrid1.TabIndex = 3;
            c1TrueDBGrid1.Text = "c1TrueDBGrid3";
            c1TrueDBGrid1.UseCompatibleTextRendering = true;
            c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // c1SplitterPanel3
            // 
            c1SplitterPanel3.Collapsible = true;
            c1SplitterPanel3.Controls.Add(c1CommandDock2);
            c1SplitterPanel3.Height = 117;
            c1SplitterPanel3.Location = new Point(0, 242);
            c1SplitterPanel3.Name = "c1SplitterPanel3";
            c1SplitterPanel3.Size = new Size(732, 117);
            c1SplitterPanel3.TabIndex = 2;
            // 
            // c1CommandDock2
            // 
            c1CommandDock2.Controls.Add(c1DockingTab2);
            c1CommandDock2.Dock = DockStyle.Fill;
            c1CommandDock2.DockingStyle = C1.Win.C1Command.DockingStyle.Document;
            c1CommandDock2.Id = 24;
            c1CommandDock2.Location = new Point(0, 0);
            c1CommandDock2.Name = "c1CommandDock2";
            c1CommandDock2.Size = new Size(732, 117);
            // 
            // c1DockingTab2
            // 
            c1DockingTab2.Alignment = TabAlignment.Right;
            c1DockingTab2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            c1DockingTab2.CanAutoHide = true;
            c1DockingTab2.CanMoveTabs = true;
            c1DockingTab2.Controls.Add(c1DockingTabPage2);
            c1DockingTab2.Location = new Point(0, 0);
            c1DockingTab2.Name = "c1DockingTab2";
            c1DockingTab2.ShowTabList = true;
            c1DockingTab2.Size = new Size(732, 117);
            c1DockingTab2.TabIndex = 0;
            c1DockingTab2.TabSizeMode = TabSizeModeEnum.Fill;
            c1DockingTab2.TabsSpacing = 5;
            c1DockingTab2.TabStyle = TabStyleEnum.Classic;
            c1DockingTab2.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            c1DockingTab2.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // c1DockingTabPage2
            // 
            c1DockingTabPage2.Controls.Add(c1TrueDBGrid2);
            c1DockingTabPage2.Location = new Point(0, 0);
            c1DockingTabPage2.Name = "c1DockingTabPage2";
            c1DockingTabPage2.Size = new Size(708, 117);
            c1DockingTabPage2.TabIndex = 0;
            c1DockingTabPage2.Text = "dockingtabpage";
            // 
            // c1TrueDBGrid2
            // 
            c1TrueDBGrid2.BorderColor = SystemColors.WindowFrame;
            c1TrueDBGrid2.Dock = DockStyle.Fill;
            c1TrueDBGrid2.GroupByCaption = "Drag a column header here to group by that column";
            c1TrueDBGrid2.Images.Add((Image)resources.GetObject("c1TrueDBGrid2.Images"));
            c1TrueDBGrid2.Location = new Point(0, 0);
            c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            c1TrueDBGrid2.PreviewInfo.Location = new Point(0, 0);
            c1TrueDBGrid2.PreviewInfo.Size = new Size(0, 0);
            c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            c1TrueDBGrid2.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings");
            c1TrueDBGrid2.Size = new Size(708, 117);
            c1TrueDBGrid2.TabIndex = 3;
            c1TrueDBGrid2.Text = "c1TrueDBGrid1";
            c1TrueDBGrid2.UseCompatibleTextRendering = true;
            c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            // 
            // ViewerTemplateC1P1G2
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(732, 359);
            Controls.Add(c1SplitContainer1);
            Name = "ViewerTemplateC1P1G2";
            Text = "ViewerTemplateC1P1G2";
            ((ISupportInitialize)c1SplitContainer1).EndInit();
            c1SplitContainer1.ResumeLayout(false);
            c1SplitterPanel1.ResumeLayout(false);
            ((ISupportInitialize)c1InputPanel1).EndInit();
            c1SplitterPanel2.ResumeLayout(false);
            ((ISupportInitialize)c1CommandDock1).EndInit();
            c1CommandDock1.ResumeLayout(false);
            ((ISupportInitialize)c1DockingTab1).EndInit();
            c1DockingTab1.ResumeLayout(false);
            c1DockingTabPage1.ResumeLayout(false);
            ((ISupportInitialize)c1TrueDBGrid1).EndInit();
            c1SplitterPanel3.ResumeLayout(false);
            ((ISupportInitialize)c1CommandDock2).EndInit();
            c1CommandDock2.ResumeLayout(false);
            ((ISupportInitialize)c1DockingTab2).EndInit();
            c1DockingTab2.ResumeLayout(false);
            c1DockingTabPage2.ResumeLayout(false);
            ((ISupportInitialize)c1TrueDBGrid2).EndInit();
            ResumeLayout(false);
        }
    }
}
