/*
 * Shows one record screen as a form split horizontally: a grid on top and, below it, a docking tab
 * of twenty pages that each hold one more grid. Every grid takes its images, print page settings
 * and column layout from the form's resources, and no data source is set here, so rows must be
 * supplied from elsewhere after construction.
 */
using System.Windows.Forms;

namespace GarreNia
{
	public class ViewerTemplate201File : Form
	{
		/// <summary>
		/// Horizontal split: the top panel is 116 of the 359 client pixels and holds the first
		/// grid, and the bottom panel holds the docking tab.
		/// </summary>
		private SplitContainer splitContainer1;

		/// <summary>
		/// Pages appear in the order they are added to Controls, not by suffix or TabIndex, so
		/// SelectedIndex 19 opens on the last one added, "Exit Interview"; users may close, move
		/// and auto-hide tabs.
		/// </summary>
		private C1.Win.C1Command.C1DockingTab c1DockingTab1;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage1;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage2;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage3;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage4;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage5;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage6;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage7;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage8;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage9;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage11;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage13;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage14;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage15;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage16;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage17;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage18;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage20;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage21;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid3;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid4;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid5;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid6;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid7;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid8;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid9;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid10;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid11;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid12;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid13;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid14;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid15;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid16;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage10;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid17;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid18;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid19;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid20;

		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage12;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid21;

		private System.ComponentModel.IContainer components = null;

		public ViewerTemplate201File()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose; the child grids and pages
		/// are released by the base form through its Controls collection.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each grid and page is wrapped in BeginInit/SuspendLayout before its properties are set
		/// and EndInit/ResumeLayout afterwards, so the PropBag layouts and sizes apply in one pass.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerTemplate201File));
			splitContainer1 = new System.Windows.Forms.SplitContainer();
			c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
			c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage20 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid4 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid5 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage21 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid6 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage7 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid7 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage4 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid8 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage6 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid9 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage12 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid21 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage5 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid10 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage18 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid11 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage17 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid12 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage8 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid13 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage15 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid14 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage16 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid15 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage11 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid16 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage10 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid17 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage13 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid18 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage9 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid19 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			c1DockingTabPage14 = new C1.Win.C1Command.C1DockingTabPage();
			c1TrueDBGrid20 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid1).BeginInit();
			((System.ComponentModel.ISupportInitialize)c1DockingTab1).BeginInit();
			c1DockingTab1.SuspendLayout();
			c1DockingTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid2).BeginInit();
			c1DockingTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid3).BeginInit();
			c1DockingTabPage20.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid4).BeginInit();
			c1DockingTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid5).BeginInit();
			c1DockingTabPage21.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid6).BeginInit();
			c1DockingTabPage7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid7).BeginInit();
			c1DockingTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid8).BeginInit();
			c1DockingTabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid9).BeginInit();
			c1DockingTabPage12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid21).BeginInit();
			c1DockingTabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid10).BeginInit();
			c1DockingTabPage18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid11).BeginInit();
			c1DockingTabPage17.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid12).BeginInit();
			c1DockingTabPage8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid13).BeginInit();
			c1DockingTabPage15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid14).BeginInit();
			c1DockingTabPage16.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid15).BeginInit();
			c1DockingTabPage11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid16).BeginInit();
			c1DockingTabPage10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid17).BeginInit();
			c1DockingTabPage13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid18).BeginInit();
			c1DockingTabPage9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid19).BeginInit();
			c1DockingTabPage14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid20).BeginInit();
			SuspendLayout();
			splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			splitContainer1.Location = new System.Drawing.Point(0, 0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			splitContainer1.Panel1.Controls.Add(c1TrueDBGrid1);
			splitContainer1.Panel2.Controls.Add(c1DockingTab1);
			splitContainer1.Size = new System.Drawing.Size(732, 359);
			splitContainer1.SplitterDistance = 116;
			splitContainer1.TabIndex = 1;
			c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid1.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid1.Images"));
			c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid1.Name = "c1TrueDBGrid1";
			c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid1.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings");
			c1TrueDBGrid1.Size = new System.Drawing.Size(732, 116);
			c1TrueDBGrid1.TabIndex = 0;
			c1TrueDBGrid1.Text = "c1TrueDBGrid1";
			c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
			c1DockingTab1.AllowDrop = true;
			c1DockingTab1.AutoHiding = true;
			c1DockingTab1.CanAutoHide = true;
			c1DockingTab1.CanCloseTabs = true;
			c1DockingTab1.CanMoveTabs = true;
			c1DockingTab1.CloseBox = C1.Win.C1Command.CloseBoxPositionEnum.ActivePage;
			c1DockingTab1.Controls.Add(c1DockingTabPage1);
			c1DockingTab1.Controls.Add(c1DockingTabPage2);
			c1DockingTab1.Controls.Add(c1DockingTabPage20);
			c1DockingTab1.Controls.Add(c1DockingTabPage3);
			c1DockingTab1.Controls.Add(c1DockingTabPage21);
			c1DockingTab1.Controls.Add(c1DockingTabPage7);
			c1DockingTab1.Controls.Add(c1DockingTabPage4);
			c1DockingTab1.Controls.Add(c1DockingTabPage6);
			c1DockingTab1.Controls.Add(c1DockingTabPage12);
			c1DockingTab1.Controls.Add(c1DockingTabPage5);
			c1DockingTab1.Controls.Add(c1DockingTabPage18);
			c1DockingTab1.Controls.Add(c1DockingTabPage17);
			c1DockingTab1.Controls.Add(c1DockingTabPage8);
			c1DockingTab1.Controls.Add(c1DockingTabPage15);
			c1DockingTab1.Controls.Add(c1DockingTabPage16);
			c1DockingTab1.Controls.Add(c1DockingTabPage11);
			c1DockingTab1.Controls.Add(c1DockingTabPage10);
			c1DockingTab1.Controls.Add(c1DockingTabPage13);
			c1DockingTab1.Controls.Add(c1DockingTabPage9);
			c1DockingTab1.Controls.Add(c1DockingTabPage14);
			c1DockingTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			c1DockingTab1.Location = new System.Drawing.Point(0, 0);
			c1DockingTab1.MultiLine = true;
			c1DockingTab1.Name = "c1DockingTab1";
			c1DockingTab1.SelectedIndex = 19;
			c1DockingTab1.SelectedTabBold = true;
			c1DockingTab1.Size = new System.Drawing.Size(732, 239);
			c1DockingTab1.TabIndex = 0;
			c1DockingTab1.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2007;
			c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
			c1DockingTab1.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
			c1DockingTabPage1.Controls.Add(c1TrueDBGrid2);
			c1DockingTabPage1.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage1.Name = "c1DockingTabPage1";
			c1DockingTabPage1.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage1.TabIndex = 0;
			c1DockingTabPage1.Text = "Promotions";
			c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid2.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid2.Images"));
			c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid2.Name = "c1TrueDBGrid2";
			c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid2.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings");
			c1TrueDBGrid2.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid2.TabIndex = 1;
			c1TrueDBGrid2.Text = "c1TrueDBGrid2";
			c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
			c1DockingTabPage2.Controls.Add(c1TrueDBGrid3);
			c1DockingTabPage2.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage2.Name = "c1DockingTabPage2";
			c1DockingTabPage2.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage2.TabIndex = 1;
			c1DockingTabPage2.Text = "Awards";
			c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid3.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid3.Images"));
			c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid3.Name = "c1TrueDBGrid3";
			c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid3.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings");
			c1TrueDBGrid3.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid3.TabIndex = 1;
			c1TrueDBGrid3.Text = "c1TrueDBGrid3";
			c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
			c1DockingTabPage20.Controls.Add(c1TrueDBGrid4);
			c1DockingTabPage20.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage20.Name = "c1DockingTabPage20";
			c1DockingTabPage20.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage20.TabIndex = 19;
			c1DockingTabPage20.Text = "Transfer";
			c1TrueDBGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid4.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid4.Images"));
			c1TrueDBGrid4.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid4.Name = "c1TrueDBGrid4";
			c1TrueDBGrid4.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid4.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid4.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid4.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid4.PrintInfo.PageSettings");
			c1TrueDBGrid4.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid4.TabIndex = 1;
			c1TrueDBGrid4.Text = "c1TrueDBGrid4";
			c1TrueDBGrid4.PropBag = resources.GetString("c1TrueDBGrid4.PropBag");
			c1DockingTabPage3.Controls.Add(c1TrueDBGrid5);
			c1DockingTabPage3.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage3.Name = "c1DockingTabPage3";
			c1DockingTabPage3.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage3.TabIndex = 2;
			c1DockingTabPage3.Text = "Trainings";
			c1TrueDBGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid5.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid5.Images"));
			c1TrueDBGrid5.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid5.Name = "c1TrueDBGrid5";
			c1TrueDBGrid5.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid5.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid5.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid5.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid5.PrintInfo.PageSettings");
			c1TrueDBGrid5.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid5.TabIndex = 1;
			c1TrueDBGrid5.Text = "c1TrueDBGrid5";
			c1TrueDBGrid5.PropBag = resources.GetString("c1TrueDBGrid5.PropBag");
			c1DockingTabPage21.Controls.Add(c1TrueDBGrid6);
			c1DockingTabPage21.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage21.Name = "c1DockingTabPage21";
			c1DockingTabPage21.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage21.TabIndex = 20;
			c1DockingTabPage21.Text = "Seminars";
			c1TrueDBGrid6.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid6.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid6.Images"));
			c1TrueDBGrid6.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid6.Name = "c1TrueDBGrid6";
			c1TrueDBGrid6.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid6.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid6.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid6.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid6.PrintInfo.PageSettings");
			c1TrueDBGrid6.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid6.TabIndex = 1;
			c1TrueDBGrid6.Text = "c1TrueDBGrid6";
			c1TrueDBGrid6.PropBag = resources.GetString("c1TrueDBGrid6.PropBag");
			c1DockingTabPage7.Controls.Add(c1TrueDBGrid7);
			c1DockingTabPage7.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage7.Name = "c1DockingTabPage7";
			c1DockingTabPage7.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage7.TabIndex = 6;
			c1DockingTabPage7.Text = "Peformance Grade";
			c1TrueDBGrid7.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid7.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid7.Images"));
			c1TrueDBGrid7.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid7.Name = "c1TrueDBGrid7";
			c1TrueDBGrid7.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid7.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid7.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid7.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid7.PrintInfo.PageSettings");
			c1TrueDBGrid7.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid7.TabIndex = 1;
			c1TrueDBGrid7.Text = "c1TrueDBGrid7";
			c1TrueDBGrid7.PropBag = resources.GetString("c1TrueDBGrid7.PropBag");
			c1DockingTabPage4.Controls.Add(c1TrueDBGrid8);
			c1DockingTabPage4.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage4.Name = "c1DockingTabPage4";
			c1DockingTabPage4.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage4.TabIndex = 3;
			c1DockingTabPage4.Text = "Work Experiences";
			c1TrueDBGrid8.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid8.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid8.Images"));
			c1TrueDBGrid8.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid8.Name = "c1TrueDBGrid8";
			c1TrueDBGrid8.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid8.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid8.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid8.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid8.PrintInfo.PageSettings");
			c1TrueDBGrid8.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid8.TabIndex = 1;
			c1TrueDBGrid8.Text = "c1TrueDBGrid8";
			c1TrueDBGrid8.PropBag = resources.GetString("c1TrueDBGrid8.PropBag");
			c1DockingTabPage6.Controls.Add(c1TrueDBGrid9);
			c1DockingTabPage6.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage6.Name = "c1DockingTabPage6";
			c1DockingTabPage6.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage6.TabIndex = 5;
			c1DockingTabPage6.Text = "Slkills";
			c1TrueDBGrid9.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid9.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid9.Images"));
			c1TrueDBGrid9.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid9.Name = "c1TrueDBGrid9";
			c1TrueDBGrid9.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid9.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid9.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid9.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid9.PrintInfo.PageSettings");
			c1TrueDBGrid9.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid9.TabIndex = 1;
			c1TrueDBGrid9.Text = "c1TrueDBGrid9";
			c1TrueDBGrid9.PropBag = resources.GetString("c1TrueDBGrid9.PropBag");
			c1DockingTabPage12.Controls.Add(c1TrueDBGrid21);
			c1DockingTabPage12.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage12.Name = "c1DockingTabPage12";
			c1DockingTabPage12.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage12.TabIndex = 22;
			c1DockingTabPage12.Text = "Job Postion";
			c1TrueDBGrid21.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid21.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid21.Images"));
			c1TrueDBGrid21.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid21.Name = "c1TrueDBGrid21";
			c1TrueDBGrid21.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid21.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid21.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid21.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid21.PrintInfo.PageSettings");
			c1TrueDBGrid21.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid21.TabIndex = 4;
			c1TrueDBGrid21.Text = "c1TrueDBGrid21";
			c1TrueDBGrid21.PropBag = resources.GetString("c1TrueDBGrid21.PropBag");
			c1DockingTabPage5.Controls.Add(c1TrueDBGrid10);
			c1DockingTabPage5.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage5.Name = "c1DockingTabPage5";
			c1DockingTabPage5.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage5.TabIndex = 4;
			c1DockingTabPage5.Text = "Education";
			c1TrueDBGrid10.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid10.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid10.Images"));
			c1TrueDBGrid10.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid10.Name = "c1TrueDBGrid10";
			c1TrueDBGrid10.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid10.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid10.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid10.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid10.PrintInfo.PageSettings");
			c1TrueDBGrid10.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid10.TabIndex = 1;
			c1TrueDBGrid10.Text = "c1TrueDBGrid10";
			c1TrueDBGrid10.PropBag = resources.GetString("c1TrueDBGrid10.PropBag");
			c1DockingTabPage18.Controls.Add(c1TrueDBGrid11);
			c1DockingTabPage18.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage18.Name = "c1DockingTabPage18";
			c1DockingTabPage18.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage18.TabIndex = 17;
			c1DockingTabPage18.Text = "License";
			c1TrueDBGrid11.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid11.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid11.Images"));
			c1TrueDBGrid11.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid11.Name = "c1TrueDBGrid11";
			c1TrueDBGrid11.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid11.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid11.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid11.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid11.PrintInfo.PageSettings");
			c1TrueDBGrid11.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid11.TabIndex = 1;
			c1TrueDBGrid11.Text = "c1TrueDBGrid11";
			c1TrueDBGrid11.PropBag = resources.GetString("c1TrueDBGrid11.PropBag");
			c1DockingTabPage17.Controls.Add(c1TrueDBGrid12);
			c1DockingTabPage17.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage17.Name = "c1DockingTabPage17";
			c1DockingTabPage17.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage17.TabIndex = 16;
			c1DockingTabPage17.Text = "Medical Exam";
			c1TrueDBGrid12.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid12.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid12.Images"));
			c1TrueDBGrid12.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid12.Name = "c1TrueDBGrid12";
			c1TrueDBGrid12.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid12.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid12.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid12.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid12.PrintInfo.PageSettings");
			c1TrueDBGrid12.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid12.TabIndex = 1;
			c1TrueDBGrid12.Text = "c1TrueDBGrid12";
			c1TrueDBGrid12.PropBag = resources.GetString("c1TrueDBGrid12.PropBag");
			c1DockingTabPage8.Controls.Add(c1TrueDBGrid13);
			c1DockingTabPage8.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage8.Name = "c1DockingTabPage8";
			c1DockingTabPage8.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage8.TabIndex = 7;
			c1DockingTabPage8.Text = "Dependents";
			c1TrueDBGrid13.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid13.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid13.Images"));
			c1TrueDBGrid13.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid13.Name = "c1TrueDBGrid13";
			c1TrueDBGrid13.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid13.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid13.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid13.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid13.PrintInfo.PageSettings");
			c1TrueDBGrid13.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid13.TabIndex = 1;
			c1TrueDBGrid13.Text = "c1TrueDBGrid13";
			c1TrueDBGrid13.PropBag = resources.GetString("c1TrueDBGrid13.PropBag");
			c1DockingTabPage15.Controls.Add(c1TrueDBGrid14);
			c1DockingTabPage15.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage15.Name = "c1DockingTabPage15";
			c1DockingTabPage15.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage15.TabIndex = 14;
			c1DockingTabPage15.Text = "Character References";
			c1TrueDBGrid14.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid14.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid14.Images"));
			c1TrueDBGrid14.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid14.Name = "c1TrueDBGrid14";
			c1TrueDBGrid14.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid14.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid14.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid14.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid14.PrintInfo.PageSettings");
			c1TrueDBGrid14.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid14.TabIndex = 1;
			c1TrueDBGrid14.Text = "c1TrueDBGrid14";
			c1TrueDBGrid14.PropBag = resources.GetString("c1TrueDBGrid14.PropBag");
			c1DockingTabPage16.Controls.Add(c1TrueDBGrid15);
			c1DockingTabPage16.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage16.Name = "c1DockingTabPage16";
			c1DockingTabPage16.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage16.TabIndex = 15;
			c1DockingTabPage16.Text = "Benefits";
			c1TrueDBGrid15.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid15.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid15.Images"));
			c1TrueDBGrid15.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid15.Name = "c1TrueDBGrid15";
			c1TrueDBGrid15.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid15.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid15.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid15.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid15.PrintInfo.PageSettings");
			c1TrueDBGrid15.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid15.TabIndex = 1;
			c1TrueDBGrid15.Text = "c1TrueDBGrid15";
			c1TrueDBGrid15.PropBag = resources.GetString("c1TrueDBGrid15.PropBag");
			c1DockingTabPage11.Controls.Add(c1TrueDBGrid16);
			c1DockingTabPage11.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage11.Name = "c1DockingTabPage11";
			c1DockingTabPage11.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage11.TabIndex = 10;
			c1DockingTabPage11.Text = "SL/VL";
			c1TrueDBGrid16.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid16.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid16.Images"));
			c1TrueDBGrid16.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid16.Name = "c1TrueDBGrid16";
			c1TrueDBGrid16.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid16.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid16.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid16.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid16.PrintInfo.PageSettings");
			c1TrueDBGrid16.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid16.TabIndex = 2;
			c1TrueDBGrid16.Text = "c1TrueDBGrid16";
			c1TrueDBGrid16.PropBag = resources.GetString("c1TrueDBGrid16.PropBag");
			c1DockingTabPage10.Controls.Add(c1TrueDBGrid17);
			c1DockingTabPage10.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage10.Name = "c1DockingTabPage10";
			c1DockingTabPage10.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage10.TabIndex = 21;
			c1DockingTabPage10.Text = "Lates and Absences";
			c1TrueDBGrid17.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid17.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid17.Images"));
			c1TrueDBGrid17.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid17.Name = "c1TrueDBGrid17";
			c1TrueDBGrid17.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid17.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid17.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid17.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid17.PrintInfo.PageSettings");
			c1TrueDBGrid17.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid17.TabIndex = 3;
			c1TrueDBGrid17.Text = "c1TrueDBGrid17";
			c1TrueDBGrid17.PropBag = resources.GetString("c1TrueDBGrid17.PropBag");
			c1DockingTabPage13.Controls.Add(c1TrueDBGrid18);
			c1DockingTabPage13.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage13.Name = "c1DockingTabPage13";
			c1DockingTabPage13.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage13.TabIndex = 12;
			c1DockingTabPage13.Text = "Accountabilities";
			c1TrueDBGrid18.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid18.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid18.Images"));
			c1TrueDBGrid18.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid18.Name = "c1TrueDBGrid18";
			c1TrueDBGrid18.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid18.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid18.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid18.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid18.PrintInfo.PageSettings");
			c1TrueDBGrid18.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid18.TabIndex = 3;
			c1TrueDBGrid18.Text = "c1TrueDBGrid18";
			c1TrueDBGrid18.PropBag = resources.GetString("c1TrueDBGrid18.PropBag");
			c1DockingTabPage9.Controls.Add(c1TrueDBGrid19);
			c1DockingTabPage9.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage9.Name = "c1DockingTabPage9";
			c1DockingTabPage9.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage9.TabIndex = 8;
			c1DockingTabPage9.Text = "Sanctions";
			c1TrueDBGrid19.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid19.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid19.Images"));
			c1TrueDBGrid19.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid19.Name = "c1TrueDBGrid19";
			c1TrueDBGrid19.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid19.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid19.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid19.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid19.PrintInfo.PageSettings");
			c1TrueDBGrid19.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid19.TabIndex = 3;
			c1TrueDBGrid19.Text = "c1TrueDBGrid19";
			c1TrueDBGrid19.PropBag = resources.GetString("c1TrueDBGrid19.PropBag");
			c1DockingTabPage14.Controls.Add(c1TrueDBGrid20);
			c1DockingTabPage14.Location = new System.Drawing.Point(1, 66);
			c1DockingTabPage14.Name = "c1DockingTabPage14";
			c1DockingTabPage14.Size = new System.Drawing.Size(730, 172);
			c1DockingTabPage14.TabIndex = 13;
			c1DockingTabPage14.Text = "Exit Interview";
			c1TrueDBGrid20.Dock = System.Windows.Forms.DockStyle.Fill;
			c1TrueDBGrid20.Images.Add((System.Drawing.Image)resources.GetObject("c1TrueDBGrid20.Images"));
			c1TrueDBGrid20.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid20.Name = "c1TrueDBGrid20";
			c1TrueDBGrid20.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			c1TrueDBGrid20.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			c1TrueDBGrid20.PreviewInfo.ZoomFactor = 75.0;
			c1TrueDBGrid20.PrintInfo.PageSettings = (System.Drawing.Printing.PageSettings)resources.GetObject("c1TrueDBGrid20.PrintInfo.PageSettings");
			c1TrueDBGrid20.Size = new System.Drawing.Size(730, 172);
			c1TrueDBGrid20.TabIndex = 3;
			c1TrueDBGrid20.Text = "c1TrueDBGrid20";
			c1TrueDBGrid20.PropBag = resources.GetString("c1TrueDBGrid20.PropBag");
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(732, 359);
			Controls.Add(splitContainer1);
			Name = "ViewerTemplate201File";
			Text = "201 File";
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid1).EndInit();
			((System.ComponentModel.ISupportInitialize)c1DockingTab1).EndInit();
			c1DockingTab1.ResumeLayout(false);
			c1DockingTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid2).EndInit();
			c1DockingTabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid3).EndInit();
			c1DockingTabPage20.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid4).EndInit();
			c1DockingTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid5).EndInit();
			c1DockingTabPage21.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid6).EndInit();
			c1DockingTabPage7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid7).EndInit();
			c1DockingTabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid8).EndInit();
			c1DockingTabPage6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid9).EndInit();
			c1DockingTabPage12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid21).EndInit();
			c1DockingTabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid10).EndInit();
			c1DockingTabPage18.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid11).EndInit();
			c1DockingTabPage17.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid12).EndInit();
			c1DockingTabPage8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid13).EndInit();
			c1DockingTabPage15.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid14).EndInit();
			c1DockingTabPage16.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid15).EndInit();
			c1DockingTabPage11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid16).EndInit();
			c1DockingTabPage10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid17).EndInit();
			c1DockingTabPage13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid18).EndInit();
			c1DockingTabPage9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid19).EndInit();
			c1DockingTabPage14.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)c1TrueDBGrid20).EndInit();
			ResumeLayout(false);
		}
	}
}
