/*
 * Builds a viewer window of ten C1TrueDBGrid grids, with no data binding or event handlers. Two
 * collapsible grids are stacked at the top. Beneath them, a three-page docking tab holds more
 * split containers of grids. Each grid's image, print page settings and PropBag are loaded from
 * the form's resources by keys built from the grid's name, so those entries must exist.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using C1.Win.C1SplitContainer;




using DataTable = System.Data.DataTable;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Win32;
using C1.Win.C1TrueDBGrid;
using System.Drawing.Printing;

namespace GarreNia
{
    public class ViewerTemplateBirForm1604CF : Form
    {
        private C1SplitContainer c1SplitContainer1;

        private C1SplitterPanel c1SplitterPanel1;

        private C1SplitterPanel c1SplitterPanel2;

        private C1SplitterPanel c1SplitterPanel3;

        private C1DockingTab c1DockingTab1;

        private C1DockingTabPage c1DockingTabPage1;

        private C1SplitContainer c1SplitContainer2;

        private C1SplitterPanel c1SplitterPanel4;

        private C1SplitterPanel c1SplitterPanel5;

        private C1SplitterPanel c1SplitterPanel6;

        private C1DockingTabPage c1DockingTabPage2;

        private C1SplitContainer c1SplitContainer3;

        private C1SplitterPanel c1SplitterPanel7;

        private C1SplitterPanel c1SplitterPanel8;

        private C1TrueDBGrid c1TrueDBGrid1;

        private C1TrueDBGrid c1TrueDBGrid2;

        private C1TrueDBGrid c1TrueDBGrid3;

        private C1TrueDBGrid c1TrueDBGrid4;

        private C1TrueDBGrid c1TrueDBGrid5;

        /// <summary>
        /// Fourth panel of the first tab's split container. It holds c1TrueDBGrid6.
        /// </summary>
        private C1SplitterPanel c1SplitterPanel11;

        private C1TrueDBGrid c1TrueDBGrid6;

        private C1TrueDBGrid c1TrueDBGrid7;

        private C1TrueDBGrid c1TrueDBGrid8;

        private C1DockingTabPage c1DockingTabPage3;

        private C1SplitContainer c1SplitContainer4;

        private C1SplitterPanel c1SplitterPanel9;

        private C1TrueDBGrid c1TrueDBGrid9;

        private C1SplitterPanel c1SplitterPanel10;

        private C1TrueDBGrid c1TrueDBGrid10;

        private System.ComponentModel.IContainer components = null;

        public ViewerTemplateBirForm1604CF()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is released here; base.Dispose handles the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls and suspends their layout and initialization. It then sets
        /// properties and nesting, and finally ends initialization and resumes layout for each
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerTemplateBirForm1604CF));
            this.c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
            this.c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
            this.c1SplitContainer2 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1SplitterPanel5 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid4 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1SplitterPanel6 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
            this.c1SplitContainer3 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel7 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1SplitterPanel8 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1SplitterPanel11 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid5 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1TrueDBGrid6 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1TrueDBGrid7 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1TrueDBGrid8 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
            this.c1SplitContainer4 = new C1.Win.C1SplitContainer.C1SplitContainer();
            this.c1SplitterPanel9 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1SplitterPanel10 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            this.c1TrueDBGrid9 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1TrueDBGrid10 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).BeginInit();
            this.c1SplitContainer1.SuspendLayout();
            this.c1SplitterPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.c1SplitterPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).BeginInit();
            this.c1SplitterPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab1)).BeginInit();
            this.c1DockingTab1.SuspendLayout();
            this.c1DockingTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer2)).BeginInit();
            this.c1SplitContainer2.SuspendLayout();
            this.c1SplitterPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).BeginInit();
            this.c1SplitterPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid4)).BeginInit();
            this.c1SplitterPanel6.SuspendLayout();
            this.c1DockingTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer3)).BeginInit();
            this.c1SplitContainer3.SuspendLayout();
            this.c1SplitterPanel7.SuspendLayout();
            this.c1SplitterPanel8.SuspendLayout();
            this.c1SplitterPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid8)).BeginInit();
            this.c1DockingTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer4)).BeginInit();
            this.c1SplitContainer4.SuspendLayout();
            this.c1SplitterPanel9.SuspendLayout();
            this.c1SplitterPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid10)).BeginInit();
            this.SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            this.c1SplitContainer1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.c1SplitContainer1.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.c1SplitContainer1.Name = "c1SplitContainer1";
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel1);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel2);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel3);
            this.c1SplitContainer1.Size = new System.Drawing.Size(732, 448);
            this.c1SplitContainer1.TabIndex = 0;
            // 
            // c1SplitterPanel1
            // 
            this.c1SplitterPanel1.Collapsible = true;
            this.c1SplitterPanel1.Controls.Add(this.c1TrueDBGrid1);
            this.c1SplitterPanel1.Height = 74;
            this.c1SplitterPanel1.Location = new System.Drawing.Point(0, 0);
            this.c1SplitterPanel1.Name = "c1SplitterPanel1";
            this.c1SplitterPanel1.Size = new System.Drawing.Size(732, 67);
            this.c1SplitterPanel1.SizeRatio = 16.667D;
            this.c1SplitterPanel1.TabIndex = 0;
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.Size = new System.Drawing.Size(732, 67);
            this.c1TrueDBGrid1.TabIndex = 1;
            this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // c1SplitterPanel2
            // 
            this.c1SplitterPanel2.Collapsible = true;
            this.c1SplitterPanel2.Controls.Add(this.c1TrueDBGrid2);
            this.c1SplitterPanel2.Height = 102;
            this.c1SplitterPanel2.Location = new System.Drawing.Point(0, 78);
            this.c1SplitterPanel2.Name = "c1SplitterPanel2";
            this.c1SplitterPanel2.Size = new System.Drawing.Size(732, 95);
            this.c1SplitterPanel2.SizeRatio = 27.869D;
            this.c1SplitterPanel2.TabIndex = 1;
            // 
            // c1TrueDBGrid2
            // 
            this.c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
            this.c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
            this.c1TrueDBGrid2.Size = new System.Drawing.Size(732, 95);
            this.c1TrueDBGrid2.TabIndex = 1;
            this.c1TrueDBGrid2.Text = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            // 
            // c1SplitterPanel3
            // 
            this.c1SplitterPanel3.Collapsible = true;
            this.c1SplitterPanel3.Controls.Add(this.c1DockingTab1);
            this.c1SplitterPanel3.Height = 100;
            this.c1SplitterPanel3.Location = new System.Drawing.Point(0, 184);
            this.c1SplitterPanel3.Name = "c1SplitterPanel3";
            this.c1SplitterPanel3.Size = new System.Drawing.Size(732, 264);
            this.c1SplitterPanel3.TabIndex = 2;
            // 
            // c1DockingTab1
            // 
            this.c1DockingTab1.Controls.Add(this.c1DockingTabPage1);
            this.c1DockingTab1.Controls.Add(this.c1DockingTabPage2);
            this.c1DockingTab1.Controls.Add(this.c1DockingTabPage3);
            this.c1DockingTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DockingTab1.Location = new System.Drawing.Point(0, 0);
            this.c1DockingTab1.Name = "c1DockingTab1";
            this.c1DockingTab1.SelectedIndex = 2;
            this.c1DockingTab1.Size = new System.Drawing.Size(732, 264);
            this.c1DockingTab1.TabIndex = 0;
            this.c1DockingTab1.TabStyle = C1.Win.C1Command.TabStyleEnum.Rounded;
            this.c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
            this.c1DockingTab1.VisualStyleBase = C1.Win.C1Command.VisualStyle.System;
            // 
            // c1DockingTabPage1
            // 
            this.c1DockingTabPage1.Controls.Add(this.c1SplitContainer2);
            this.c1DockingTabPage1.Location = new System.Drawing.Point(2, 25);
            this.c1DockingTabPage1.Name = "c1DockingTabPage1";
            this.c1DockingTabPage1.Size = new System.Drawing.Size(726, 235);
            this.c1DockingTabPage1.TabIndex = 0;
            this.c1DockingTabPage1.Text = "Schedules 1 - 4";
            // 
            // c1SplitContainer2
            // 
            this.c1SplitContainer2.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.c1SplitContainer2.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SplitContainer2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.c1SplitContainer2.Name = "c1SplitContainer2";
            this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel4);
            this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel5);
            this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel6);
            this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel11);
            this.c1SplitContainer2.Size = new System.Drawing.Size(726, 235);
            this.c1SplitContainer2.TabIndex = 0;
            // 
            // c1SplitterPanel4
            // 
            this.c1SplitterPanel4.Collapsible = true;
            this.c1SplitterPanel4.Controls.Add(this.c1TrueDBGrid3);
            this.c1SplitterPanel4.Height = 77;
            this.c1SplitterPanel4.Location = new System.Drawing.Point(0, 0);
            this.c1SplitterPanel4.Name = "c1SplitterPanel4";
            this.c1SplitterPanel4.Size = new System.Drawing.Size(726, 70);
            this.c1SplitterPanel4.SizeRatio = 33.333D;
            this.c1SplitterPanel4.TabIndex = 0;
            // 
            // c1TrueDBGrid3
            // 
            this.c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid3.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid3.Images"))));
            this.c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid3.Name = "c1TrueDBGrid3";
            this.c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid3.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings")));
            this.c1TrueDBGrid3.Size = new System.Drawing.Size(726, 70);
            this.c1TrueDBGrid3.TabIndex = 1;
            this.c1TrueDBGrid3.Text = "c1TrueDBGrid3";
            this.c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
            // 
            // c1SplitterPanel5
            // 
            this.c1SplitterPanel5.Collapsible = true;
            this.c1SplitterPanel5.Controls.Add(this.c1TrueDBGrid4);
            this.c1SplitterPanel5.Height = 55;
            this.c1SplitterPanel5.Location = new System.Drawing.Point(0, 81);
            this.c1SplitterPanel5.Name = "c1SplitterPanel5";
            this.c1SplitterPanel5.Size = new System.Drawing.Size(726, 48);
            this.c1SplitterPanel5.SizeRatio = 36.667D;
            this.c1SplitterPanel5.TabIndex = 1;
            // 
            // c1TrueDBGrid4
            // 
            this.c1TrueDBGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid4.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid4.Images"))));
            this.c1TrueDBGrid4.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid4.Name = "c1TrueDBGrid4";
            this.c1TrueDBGrid4.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid4.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid4.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid4.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid4.PrintInfo.PageSettings")));
            this.c1TrueDBGrid4.Size = new System.Drawing.Size(726, 48);
            this.c1TrueDBGrid4.TabIndex = 1;
            this.c1TrueDBGrid4.Text = "c1TrueDBGrid4";
            this.c1TrueDBGrid4.PropBag = resources.GetString("c1TrueDBGrid4.PropBag");
            // 
            // c1SplitterPanel6
            // 
            this.c1SplitterPanel6.Collapsible = true;
            this.c1SplitterPanel6.Controls.Add(this.c1TrueDBGrid5);
            this.c1SplitterPanel6.Height = 48;
            this.c1SplitterPanel6.Location = new System.Drawing.Point(0, 140);
            this.c1SplitterPanel6.Name = "c1SplitterPanel6";
            this.c1SplitterPanel6.Size = new System.Drawing.Size(726, 41);
            this.c1SplitterPanel6.SizeRatio = 52.747D;
            this.c1SplitterPanel6.TabIndex = 2;
            // 
            // c1DockingTabPage2
            // 
            this.c1DockingTabPage2.Controls.Add(this.c1SplitContainer3);
            this.c1DockingTabPage2.Location = new System.Drawing.Point(2, 25);
            this.c1DockingTabPage2.Name = "c1DockingTabPage2";
            this.c1DockingTabPage2.Size = new System.Drawing.Size(726, 235);
            this.c1DockingTabPage2.TabIndex = 1;
            this.c1DockingTabPage2.Text = "Schedules 5 - 6";
            // 
            // c1SplitContainer3
            // 
            this.c1SplitContainer3.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.c1SplitContainer3.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SplitContainer3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.c1SplitContainer3.Name = "c1SplitContainer3";
            this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel7);
            this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel8);
            this.c1SplitContainer3.Size = new System.Drawing.Size(726, 235);
            this.c1SplitContainer3.TabIndex = 0;
            // 
            // c1SplitterPanel7
            // 
            this.c1SplitterPanel7.Collapsible = true;
            this.c1SplitterPanel7.Controls.Add(this.c1TrueDBGrid7);
            this.c1SplitterPanel7.Height = 115;
            this.c1SplitterPanel7.Location = new System.Drawing.Point(0, 0);
            this.c1SplitterPanel7.Name = "c1SplitterPanel7";
            this.c1SplitterPanel7.Size = new System.Drawing.Size(726, 108);
            this.c1SplitterPanel7.SizeRatio = 49.784D;
            this.c1SplitterPanel7.TabIndex = 0;
            // 
            // c1SplitterPanel8
            // 
            this.c1SplitterPanel8.Collapsible = true;
            this.c1SplitterPanel8.Controls.Add(this.c1TrueDBGrid8);
            this.c1SplitterPanel8.Height = 57;
            this.c1SplitterPanel8.Location = new System.Drawing.Point(0, 119);
            this.c1SplitterPanel8.Name = "c1SplitterPanel8";
            this.c1SplitterPanel8.Size = new System.Drawing.Size(726, 116);
            this.c1SplitterPanel8.SizeRatio = 33.333D;
            this.c1SplitterPanel8.TabIndex = 1;
            // 
            // c1SplitterPanel11
            // 
            this.c1SplitterPanel11.Collapsible = true;
            this.c1SplitterPanel11.Controls.Add(this.c1TrueDBGrid6);
            this.c1SplitterPanel11.Height = 100;
            this.c1SplitterPanel11.Location = new System.Drawing.Point(0, 192);
            this.c1SplitterPanel11.Name = "c1SplitterPanel11";
            this.c1SplitterPanel11.Size = new System.Drawing.Size(726, 43);
            this.c1SplitterPanel11.TabIndex = 3;
            // 
            // c1TrueDBGrid5
            // 
            this.c1TrueDBGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid5.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid5.Images"))));
            this.c1TrueDBGrid5.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid5.Name = "c1TrueDBGrid5";
            this.c1TrueDBGrid5.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid5.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid5.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid5.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid5.PrintInfo.PageSettings")));
            this.c1TrueDBGrid5.Size = new System.Drawing.Size(726, 41);
            this.c1TrueDBGrid5.TabIndex = 2;
            this.c1TrueDBGrid5.Text = "c1TrueDBGrid5";
            this.c1TrueDBGrid5.PropBag = resources.GetString("c1TrueDBGrid5.PropBag");
            // 
            // c1TrueDBGrid6
            // 
            this.c1TrueDBGrid6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid6.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid6.Images"))));
            this.c1TrueDBGrid6.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid6.Name = "c1TrueDBGrid6";
            this.c1TrueDBGrid6.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid6.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid6.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid6.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid6.PrintInfo.PageSettings")));
            this.c1TrueDBGrid6.Size = new System.Drawing.Size(726, 43);
            this.c1TrueDBGrid6.TabIndex = 2;
            this.c1TrueDBGrid6.Text = "c1TrueDBGrid6";
            this.c1TrueDBGrid6.PropBag = resources.GetString("c1TrueDBGrid6.PropBag");
            // 
            // c1TrueDBGrid7
            // 
            this.c1TrueDBGrid7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid7.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid7.Images"))));
            this.c1TrueDBGrid7.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid7.Name = "c1TrueDBGrid7";
            this.c1TrueDBGrid7.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid7.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid7.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid7.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid7.PrintInfo.PageSettings")));
            this.c1TrueDBGrid7.Size = new System.Drawing.Size(726, 108);
            this.c1TrueDBGrid7.TabIndex = 2;
            this.c1TrueDBGrid7.Text = "c1TrueDBGrid7";
            this.c1TrueDBGrid7.PropBag = resources.GetString("c1TrueDBGrid7.PropBag");
            // 
            // c1TrueDBGrid8
            // 
            this.c1TrueDBGrid8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid8.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid8.Images"))));
            this.c1TrueDBGrid8.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid8.Name = "c1TrueDBGrid8";
            this.c1TrueDBGrid8.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid8.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid8.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid8.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid8.PrintInfo.PageSettings")));
            this.c1TrueDBGrid8.Size = new System.Drawing.Size(726, 116);
            this.c1TrueDBGrid8.TabIndex = 2;
            this.c1TrueDBGrid8.Text = "c1TrueDBGrid8";
            this.c1TrueDBGrid8.PropBag = resources.GetString("c1TrueDBGrid8.PropBag");
            // 
            // c1DockingTabPage3
            // 
            this.c1DockingTabPage3.Controls.Add(this.c1SplitContainer4);
            this.c1DockingTabPage3.Location = new System.Drawing.Point(2, 25);
            this.c1DockingTabPage3.Name = "c1DockingTabPage3";
            this.c1DockingTabPage3.Size = new System.Drawing.Size(726, 235);
            this.c1DockingTabPage3.TabIndex = 2;
            this.c1DockingTabPage3.Text = "Schedule 7.1 - 7.5";
            // 
            // c1SplitContainer4
            // 
            this.c1SplitContainer4.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.c1SplitContainer4.CollapsingCueColor = System.Drawing.Color.FromArgb(133, 133, 150);
            this.c1SplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1SplitContainer4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.c1SplitContainer4.Location = new System.Drawing.Point(0, 0);
            this.c1SplitContainer4.Name = "c1SplitContainer4";
            this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel9);
            this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel10);
            this.c1SplitContainer4.Size = new System.Drawing.Size(726, 235);
            this.c1SplitContainer4.TabIndex = 0;
            // 
            // c1SplitterPanel9
            // 
            this.c1SplitterPanel9.Collapsible = true;
            this.c1SplitterPanel9.Controls.Add(this.c1TrueDBGrid9);
            this.c1SplitterPanel9.Height = 120;
            this.c1SplitterPanel9.Location = new System.Drawing.Point(0, 0);
            this.c1SplitterPanel9.Name = "c1SplitterPanel9";
            this.c1SplitterPanel9.Size = new System.Drawing.Size(726, 113);
            this.c1SplitterPanel9.SizeRatio = 51.948D;
            this.c1SplitterPanel9.TabIndex = 0;
            // 
            // c1SplitterPanel10
            // 
            this.c1SplitterPanel10.Collapsible = true;
            this.c1SplitterPanel10.Controls.Add(this.c1TrueDBGrid10);
            this.c1SplitterPanel10.Height = 100;
            this.c1SplitterPanel10.Location = new System.Drawing.Point(0, 124);
            this.c1SplitterPanel10.Name = "c1SplitterPanel10";
            this.c1SplitterPanel10.Size = new System.Drawing.Size(726, 111);
            this.c1SplitterPanel10.TabIndex = 1;
            // 
            // c1TrueDBGrid9
            // 
            this.c1TrueDBGrid9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid9.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid9.Images"))));
            this.c1TrueDBGrid9.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid9.Name = "c1TrueDBGrid9";
            this.c1TrueDBGrid9.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid9.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid9.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid9.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid9.PrintInfo.PageSettings")));
            this.c1TrueDBGrid9.Size = new System.Drawing.Size(726, 113);
            this.c1TrueDBGrid9.TabIndex = 3;
            this.c1TrueDBGrid9.Text = "c1TrueDBGrid9";
            this.c1TrueDBGrid9.PropBag = resources.GetString("c1TrueDBGrid9.PropBag");
            // 
            // c1TrueDBGrid10
            // 
            this.c1TrueDBGrid10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid10.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid10.Images"))));
            this.c1TrueDBGrid10.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid10.Name = "c1TrueDBGrid10";
            this.c1TrueDBGrid10.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid10.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid10.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid10.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid10.PrintInfo.PageSettings")));
            this.c1TrueDBGrid10.Size = new System.Drawing.Size(726, 111);
            this.c1TrueDBGrid10.TabIndex = 3;
            this.c1TrueDBGrid10.Text = "c1TrueDBGrid10";
            this.c1TrueDBGrid10.PropBag = resources.GetString("c1TrueDBGrid10.PropBag");
            // 
            // ViewerTemplateBirForm1604CF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 448);
            this.Controls.Add(this.c1SplitContainer1);
            this.Name = "ViewerTemplateBirForm1604CF";
            this.Text = "ViwerTemplateBirForm1601CF";
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer1)).EndInit();
            this.c1SplitContainer1.ResumeLayout(false);
            this.c1SplitterPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.c1SplitterPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).EndInit();
            this.c1SplitterPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTab1)).EndInit();
            this.c1DockingTab1.ResumeLayout(false);
            this.c1DockingTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer2)).EndInit();
            this.c1SplitContainer2.ResumeLayout(false);
            this.c1SplitterPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).EndInit();
            this.c1SplitterPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid4)).EndInit();
            this.c1SplitterPanel6.ResumeLayout(false);
            this.c1DockingTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer3)).EndInit();
            this.c1SplitContainer3.ResumeLayout(false);
            this.c1SplitterPanel7.ResumeLayout(false);
            this.c1SplitterPanel8.ResumeLayout(false);
            this.c1SplitterPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid8)).EndInit();
            this.c1DockingTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer4)).EndInit();
            this.c1SplitContainer4.ResumeLayout(false);
            this.c1SplitterPanel9.ResumeLayout(false);
            this.c1SplitterPanel10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid10)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
