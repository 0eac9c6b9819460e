using System;
using System.Windows.Forms;

namespace GarreNia
{
	public partial class ViewerTemplateSetup : Form
	{
		// Pages of this layout that the field list in ViewerTemplateSetup.cs lacks.
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage17;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage23;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage24;
		private C1.Win.C1Command.C1DockingTabPage c1DockingTabPage25;

		// Only what the code and the binding use: the password panel, the query box and the grids,
		// each grid named c1TrueDBGridN so that it binds to table N-1. Each page has its size: Mono
		// sizes a tab's pages only once the tab has a handle, and its DataGridView fails on a bound
		// grid first shown too small for its current row.
		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPwd = new System.Windows.Forms.TextBox();
			this.buttonPwd = new System.Windows.Forms.Button();
			this.c1SplitContainer2 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
			this.splitContainer14 = new System.Windows.Forms.SplitContainer();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1DockingTab2 = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer3 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel5 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel6 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1DockingTab3 = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabPage6 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage7 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer4 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel7 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid4 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel8 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid5 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage8 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer5 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel9 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid6 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel10 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid7 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage9 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer6 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel11 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid8 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel12 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid9 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel13 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid10 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage10 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer7 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel14 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid11 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel15 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid12 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel16 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid15 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage11 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer9 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel20 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid13 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel21 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid14 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage12 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer8 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel17 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid16 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel18 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid17 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel19 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid18 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage14 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid20 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage18 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid30 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage19 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid31 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage13 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid19 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage22 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer12 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel26 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid34 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel27 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid35 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage20 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid36 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage21 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid37 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage4 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid27 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage5 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer17 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel36 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid28 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage17 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid29 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage24 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer11 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel24 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1SplitContainer13 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel28 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid23 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel29 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid24 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel25 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1SplitContainer14 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel30 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid25 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel31 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid26 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage23 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer10 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel22 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid21 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel23 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid22 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage15 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid33 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage25 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid32 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage16 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer16 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel34 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid38 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel35 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid41 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.textBoxPwd);
			this.splitContainer1.Panel1.Controls.Add(this.buttonPwd);
			this.splitContainer1.Panel2.Controls.Add(this.c1SplitContainer2);
			this.splitContainer1.SplitterDistance = 49;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Text = "Password";
			// 
			// textBoxPwd
			// 
			this.textBoxPwd.Location = new System.Drawing.Point(97, 13);
			this.textBoxPwd.PasswordChar = '*';
			this.textBoxPwd.Size = new System.Drawing.Size(160, 20);
			// 
			// buttonPwd
			// 
			this.buttonPwd.AutoSize = true;
			this.buttonPwd.Location = new System.Drawing.Point(303, 11);
			this.buttonPwd.Text = "Go";
			this.buttonPwd.Click += new System.EventHandler(this.buttonPwd_Click);
			// 
			// c1SplitContainer2
			// 
			this.c1SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel3);
			this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel4);
			// 
			// c1SplitterPanel3
			// 
			this.c1SplitterPanel3.Controls.Add(this.c1DockingTab1);
			this.c1SplitterPanel3.SizeRatio = 31.873D;
			// 
			// c1DockingTab1
			// 
			this.c1DockingTab1.Controls.Add(this.c1DockingTabPage1);
			this.c1DockingTab1.Controls.Add(this.c1DockingTabPage2);
			this.c1DockingTab1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// c1DockingTabPage1
			// 
			this.c1DockingTabPage1.Controls.Add(this.c1TrueDBGrid1);
			this.c1DockingTabPage1.Size = new System.Drawing.Size(979, 129);
			this.c1DockingTabPage1.Text = "Main";
			// 
			// c1TrueDBGrid1
			// 
			this.c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
			// 
			// c1DockingTabPage2
			// 
			this.c1DockingTabPage2.Controls.Add(this.splitContainer14);
			this.c1DockingTabPage2.Size = new System.Drawing.Size(979, 129);
			this.c1DockingTabPage2.Text = "Query";
			// 
			// splitContainer14
			// 
			this.splitContainer14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer14.Panel1.Controls.Add(this.textBox1);
			this.splitContainer14.Panel2.Controls.Add(this.button1);
			this.splitContainer14.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer14.SplitterDistance = 323;
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Multiline = true;
			this.textBox1.Text = "SELECT STATEMENT";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(0, 1);
			this.button1.Size = new System.Drawing.Size(31, 21);
			this.button1.Text = "Go";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// c1SplitterPanel4
			// 
			this.c1SplitterPanel4.Controls.Add(this.c1DockingTab2);
			// 
			// c1DockingTab2
			// 
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage3);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage4);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage5);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage17);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage24);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage23);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage15);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage25);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage16);
			this.c1DockingTab2.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// c1DockingTabPage3
			// 
			this.c1DockingTabPage3.Controls.Add(this.c1SplitContainer3);
			this.c1DockingTabPage3.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage3.Text = "Grid Tables";
			// 
			// c1SplitContainer3
			// 
			this.c1SplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel5);
			this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel6);
			// 
			// c1SplitterPanel5
			// 
			this.c1SplitterPanel5.Controls.Add(this.c1TrueDBGrid2);
			this.c1SplitterPanel5.SizeRatio = 41.139D;
			// 
			// c1TrueDBGrid2
			// 
			this.c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
			// 
			// c1SplitterPanel6
			// 
			this.c1SplitterPanel6.Controls.Add(this.c1DockingTab3);
			// 
			// c1DockingTab3
			// 
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage6);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage7);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage8);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage9);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage10);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage11);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage12);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage14);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage18);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage19);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage13);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage22);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage20);
			this.c1DockingTab3.Controls.Add(this.c1DockingTabPage21);
			this.c1DockingTab3.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// c1DockingTabPage6
			// 
			this.c1DockingTabPage6.Controls.Add(this.c1TrueDBGrid3);
			this.c1DockingTabPage6.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage6.Text = "Relations";
			// 
			// c1TrueDBGrid3
			// 
			this.c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid3.Name = "c1TrueDBGrid3";
			// 
			// c1DockingTabPage7
			// 
			this.c1DockingTabPage7.Controls.Add(this.c1SplitContainer4);
			this.c1DockingTabPage7.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage7.Text = "Constraints";
			// 
			// c1SplitContainer4
			// 
			this.c1SplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel7);
			this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel8);
			// 
			// c1SplitterPanel7
			// 
			this.c1SplitterPanel7.Controls.Add(this.c1TrueDBGrid4);
			this.c1SplitterPanel7.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel7.SizeRatio = 50D;
			// 
			// c1TrueDBGrid4
			// 
			this.c1TrueDBGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid4.Name = "c1TrueDBGrid4";
			// 
			// c1SplitterPanel8
			// 
			this.c1SplitterPanel8.Controls.Add(this.c1TrueDBGrid5);
			// 
			// c1TrueDBGrid5
			// 
			this.c1TrueDBGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid5.Name = "c1TrueDBGrid5";
			// 
			// c1DockingTabPage8
			// 
			this.c1DockingTabPage8.Controls.Add(this.c1SplitContainer5);
			this.c1DockingTabPage8.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage8.Text = "Error Provider";
			// 
			// c1SplitContainer5
			// 
			this.c1SplitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer5.Panels.Add(this.c1SplitterPanel9);
			this.c1SplitContainer5.Panels.Add(this.c1SplitterPanel10);
			// 
			// c1SplitterPanel9
			// 
			this.c1SplitterPanel9.Controls.Add(this.c1TrueDBGrid6);
			this.c1SplitterPanel9.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel9.SizeRatio = 50D;
			// 
			// c1TrueDBGrid6
			// 
			this.c1TrueDBGrid6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid6.Name = "c1TrueDBGrid6";
			// 
			// c1SplitterPanel10
			// 
			this.c1SplitterPanel10.Controls.Add(this.c1TrueDBGrid7);
			// 
			// c1TrueDBGrid7
			// 
			this.c1TrueDBGrid7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid7.Name = "c1TrueDBGrid7";
			// 
			// c1DockingTabPage9
			// 
			this.c1DockingTabPage9.Controls.Add(this.c1SplitContainer6);
			this.c1DockingTabPage9.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage9.Text = "Lookup Table";
			// 
			// c1SplitContainer6
			// 
			this.c1SplitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel11);
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel12);
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel13);
			// 
			// c1SplitterPanel11
			// 
			this.c1SplitterPanel11.Controls.Add(this.c1TrueDBGrid8);
			this.c1SplitterPanel11.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel11.SizeRatio = 33.471D;
			// 
			// c1TrueDBGrid8
			// 
			this.c1TrueDBGrid8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid8.Name = "c1TrueDBGrid8";
			// 
			// c1SplitterPanel12
			// 
			this.c1SplitterPanel12.Controls.Add(this.c1TrueDBGrid9);
			this.c1SplitterPanel12.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel12.SizeRatio = 51.254D;
			// 
			// c1TrueDBGrid9
			// 
			this.c1TrueDBGrid9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid9.Name = "c1TrueDBGrid9";
			// 
			// c1SplitterPanel13
			// 
			this.c1SplitterPanel13.Controls.Add(this.c1TrueDBGrid10);
			// 
			// c1TrueDBGrid10
			// 
			this.c1TrueDBGrid10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid10.Name = "c1TrueDBGrid10";
			// 
			// c1DockingTabPage10
			// 
			this.c1DockingTabPage10.Controls.Add(this.c1SplitContainer7);
			this.c1DockingTabPage10.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage10.Text = "Column Format";
			// 
			// c1SplitContainer7
			// 
			this.c1SplitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel14);
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel15);
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel16);
			// 
			// c1SplitterPanel14
			// 
			this.c1SplitterPanel14.Controls.Add(this.c1TrueDBGrid11);
			this.c1SplitterPanel14.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel14.SizeRatio = 33.471D;
			// 
			// c1TrueDBGrid11
			// 
			this.c1TrueDBGrid11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid11.Name = "c1TrueDBGrid11";
			// 
			// c1SplitterPanel15
			// 
			this.c1SplitterPanel15.Controls.Add(this.c1TrueDBGrid12);
			this.c1SplitterPanel15.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel15.SizeRatio = 51.254D;
			// 
			// c1TrueDBGrid12
			// 
			this.c1TrueDBGrid12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid12.Name = "c1TrueDBGrid12";
			// 
			// c1SplitterPanel16
			// 
			this.c1SplitterPanel16.Controls.Add(this.c1TrueDBGrid15);
			// 
			// c1TrueDBGrid15
			// 
			this.c1TrueDBGrid15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid15.Name = "c1TrueDBGrid15";
			// 
			// c1DockingTabPage11
			// 
			this.c1DockingTabPage11.Controls.Add(this.c1SplitContainer9);
			this.c1DockingTabPage11.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage11.Text = "Column Expression";
			// 
			// c1SplitContainer9
			// 
			this.c1SplitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer9.Panels.Add(this.c1SplitterPanel20);
			this.c1SplitContainer9.Panels.Add(this.c1SplitterPanel21);
			// 
			// c1SplitterPanel20
			// 
			this.c1SplitterPanel20.Controls.Add(this.c1TrueDBGrid13);
			this.c1SplitterPanel20.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel20.SizeRatio = 50D;
			// 
			// c1TrueDBGrid13
			// 
			this.c1TrueDBGrid13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid13.Name = "c1TrueDBGrid13";
			// 
			// c1SplitterPanel21
			// 
			this.c1SplitterPanel21.Controls.Add(this.c1TrueDBGrid14);
			// 
			// c1TrueDBGrid14
			// 
			this.c1TrueDBGrid14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid14.Name = "c1TrueDBGrid14";
			// 
			// c1DockingTabPage12
			// 
			this.c1DockingTabPage12.Controls.Add(this.c1SplitContainer8);
			this.c1DockingTabPage12.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage12.Text = "Custom Column Exp";
			// 
			// c1SplitContainer8
			// 
			this.c1SplitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel17);
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel18);
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel19);
			// 
			// c1SplitterPanel17
			// 
			this.c1SplitterPanel17.Controls.Add(this.c1TrueDBGrid16);
			this.c1SplitterPanel17.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel17.SizeRatio = 33.471D;
			// 
			// c1TrueDBGrid16
			// 
			this.c1TrueDBGrid16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid16.Name = "c1TrueDBGrid16";
			// 
			// c1SplitterPanel18
			// 
			this.c1SplitterPanel18.Controls.Add(this.c1TrueDBGrid17);
			this.c1SplitterPanel18.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel18.SizeRatio = 51.254D;
			// 
			// c1TrueDBGrid17
			// 
			this.c1TrueDBGrid17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid17.Name = "c1TrueDBGrid17";
			// 
			// c1SplitterPanel19
			// 
			this.c1SplitterPanel19.Controls.Add(this.c1TrueDBGrid18);
			// 
			// c1TrueDBGrid18
			// 
			this.c1TrueDBGrid18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid18.Name = "c1TrueDBGrid18";
			// 
			// c1DockingTabPage14
			// 
			this.c1DockingTabPage14.Controls.Add(this.c1TrueDBGrid20);
			this.c1DockingTabPage14.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage14.Text = "Table Row Filter";
			// 
			// c1TrueDBGrid20
			// 
			this.c1TrueDBGrid20.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid20.Name = "c1TrueDBGrid20";
			// 
			// c1DockingTabPage18
			// 
			this.c1DockingTabPage18.Controls.Add(this.c1TrueDBGrid30);
			this.c1DockingTabPage18.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage18.Text = "Grid Style";
			// 
			// c1TrueDBGrid30
			// 
			this.c1TrueDBGrid30.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid30.Name = "c1TrueDBGrid30";
			// 
			// c1DockingTabPage19
			// 
			this.c1DockingTabPage19.Controls.Add(this.c1TrueDBGrid31);
			this.c1DockingTabPage19.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage19.Text = "Fixed Header";
			// 
			// c1TrueDBGrid31
			// 
			this.c1TrueDBGrid31.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid31.Name = "c1TrueDBGrid31";
			// 
			// c1DockingTabPage13
			// 
			this.c1DockingTabPage13.Controls.Add(this.c1TrueDBGrid19);
			this.c1DockingTabPage13.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage13.Text = "Audit Trail";
			// 
			// c1TrueDBGrid19
			// 
			this.c1TrueDBGrid19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid19.Name = "c1TrueDBGrid19";
			// 
			// c1DockingTabPage22
			// 
			this.c1DockingTabPage22.Controls.Add(this.c1SplitContainer12);
			this.c1DockingTabPage22.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage22.Text = "Data Definition";
			// 
			// c1SplitContainer12
			// 
			this.c1SplitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer12.Panels.Add(this.c1SplitterPanel26);
			this.c1SplitContainer12.Panels.Add(this.c1SplitterPanel27);
			// 
			// c1SplitterPanel26
			// 
			this.c1SplitterPanel26.Controls.Add(this.c1TrueDBGrid34);
			this.c1SplitterPanel26.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel26.SizeRatio = 50.051D;
			// 
			// c1TrueDBGrid34
			// 
			this.c1TrueDBGrid34.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid34.Name = "c1TrueDBGrid34";
			// 
			// c1SplitterPanel27
			// 
			this.c1SplitterPanel27.Controls.Add(this.c1TrueDBGrid35);
			// 
			// c1TrueDBGrid35
			// 
			this.c1TrueDBGrid35.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid35.Name = "c1TrueDBGrid35";
			// 
			// c1DockingTabPage20
			// 
			this.c1DockingTabPage20.Controls.Add(this.c1TrueDBGrid36);
			this.c1DockingTabPage20.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage20.Text = "Table 36";
			// 
			// c1TrueDBGrid36
			// 
			this.c1TrueDBGrid36.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid36.Name = "c1TrueDBGrid36";
			// 
			// c1DockingTabPage21
			// 
			this.c1DockingTabPage21.Controls.Add(this.c1TrueDBGrid37);
			this.c1DockingTabPage21.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage21.Text = "Table 37";
			// 
			// c1TrueDBGrid37
			// 
			this.c1TrueDBGrid37.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid37.Name = "c1TrueDBGrid37";
			// 
			// c1DockingTabPage4
			// 
			this.c1DockingTabPage4.Controls.Add(this.c1TrueDBGrid27);
			this.c1DockingTabPage4.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage4.Text = "Hidden Tables";
			// 
			// c1TrueDBGrid27
			// 
			this.c1TrueDBGrid27.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid27.Name = "c1TrueDBGrid27";
			// 
			// c1DockingTabPage5
			// 
			this.c1DockingTabPage5.Controls.Add(this.c1SplitContainer17);
			this.c1DockingTabPage5.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage5.Text = "Input Panels";
			// 
			// c1SplitContainer17
			// 
			this.c1SplitContainer17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer17.Panels.Add(this.c1SplitterPanel36);
			// 
			// c1SplitterPanel36
			// 
			this.c1SplitterPanel36.Controls.Add(this.c1TrueDBGrid28);
			this.c1SplitterPanel36.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			// 
			// c1TrueDBGrid28
			// 
			this.c1TrueDBGrid28.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid28.Name = "c1TrueDBGrid28";
			// 
			// c1DockingTabPage17
			// 
			this.c1DockingTabPage17.Controls.Add(this.c1TrueDBGrid29);
			this.c1DockingTabPage17.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage17.Text = "Captions";
			// 
			// c1TrueDBGrid29
			// 
			this.c1TrueDBGrid29.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid29.Name = "c1TrueDBGrid29";
			// 
			// c1DockingTabPage24
			// 
			this.c1DockingTabPage24.Controls.Add(this.c1SplitContainer11);
			this.c1DockingTabPage24.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage24.Text = "Reports";
			// 
			// c1SplitContainer11
			// 
			this.c1SplitContainer11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer11.Panels.Add(this.c1SplitterPanel24);
			this.c1SplitContainer11.Panels.Add(this.c1SplitterPanel25);
			// 
			// c1SplitterPanel24
			// 
			this.c1SplitterPanel24.Controls.Add(this.c1SplitContainer13);
			this.c1SplitterPanel24.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel24.SizeRatio = 50D;
			// 
			// c1SplitContainer13
			// 
			this.c1SplitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer13.Panels.Add(this.c1SplitterPanel28);
			this.c1SplitContainer13.Panels.Add(this.c1SplitterPanel29);
			// 
			// c1SplitterPanel28
			// 
			this.c1SplitterPanel28.Controls.Add(this.c1TrueDBGrid23);
			this.c1SplitterPanel28.Height = 133;
			// 
			// c1TrueDBGrid23
			// 
			this.c1TrueDBGrid23.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid23.Name = "c1TrueDBGrid23";
			// 
			// c1SplitterPanel29
			// 
			this.c1SplitterPanel29.Controls.Add(this.c1TrueDBGrid24);
			// 
			// c1TrueDBGrid24
			// 
			this.c1TrueDBGrid24.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid24.Name = "c1TrueDBGrid24";
			// 
			// c1SplitterPanel25
			// 
			this.c1SplitterPanel25.Controls.Add(this.c1SplitContainer14);
			// 
			// c1SplitContainer14
			// 
			this.c1SplitContainer14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer14.Panels.Add(this.c1SplitterPanel30);
			this.c1SplitContainer14.Panels.Add(this.c1SplitterPanel31);
			// 
			// c1SplitterPanel30
			// 
			this.c1SplitterPanel30.Controls.Add(this.c1TrueDBGrid25);
			this.c1SplitterPanel30.Height = 133;
			// 
			// c1TrueDBGrid25
			// 
			this.c1TrueDBGrid25.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid25.Name = "c1TrueDBGrid25";
			// 
			// c1SplitterPanel31
			// 
			this.c1SplitterPanel31.Controls.Add(this.c1TrueDBGrid26);
			// 
			// c1TrueDBGrid26
			// 
			this.c1TrueDBGrid26.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid26.Name = "c1TrueDBGrid26";
			// 
			// c1DockingTabPage23
			// 
			this.c1DockingTabPage23.Controls.Add(this.c1SplitContainer10);
			this.c1DockingTabPage23.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage23.Text = "DTS";
			// 
			// c1SplitContainer10
			// 
			this.c1SplitContainer10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer10.Panels.Add(this.c1SplitterPanel22);
			this.c1SplitContainer10.Panels.Add(this.c1SplitterPanel23);
			// 
			// c1SplitterPanel22
			// 
			this.c1SplitterPanel22.Controls.Add(this.c1TrueDBGrid21);
			this.c1SplitterPanel22.Height = 133;
			// 
			// c1TrueDBGrid21
			// 
			this.c1TrueDBGrid21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid21.Name = "c1TrueDBGrid21";
			// 
			// c1SplitterPanel23
			// 
			this.c1SplitterPanel23.Controls.Add(this.c1TrueDBGrid22);
			// 
			// c1TrueDBGrid22
			// 
			this.c1TrueDBGrid22.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid22.Name = "c1TrueDBGrid22";
			// 
			// c1DockingTabPage15
			// 
			this.c1DockingTabPage15.Controls.Add(this.c1TrueDBGrid33);
			this.c1DockingTabPage15.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage15.Text = "Dashboard";
			// 
			// c1TrueDBGrid33
			// 
			this.c1TrueDBGrid33.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid33.Name = "c1TrueDBGrid33";
			// 
			// c1DockingTabPage25
			// 
			this.c1DockingTabPage25.Controls.Add(this.c1TrueDBGrid32);
			this.c1DockingTabPage25.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage25.Text = "Systems";
			// 
			// c1TrueDBGrid32
			// 
			this.c1TrueDBGrid32.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid32.Name = "c1TrueDBGrid32";
			// 
			// c1DockingTabPage16
			// 
			this.c1DockingTabPage16.Controls.Add(this.c1SplitContainer16);
			this.c1DockingTabPage16.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage16.Text = "Tables 38/41";
			// 
			// c1SplitContainer16
			// 
			this.c1SplitContainer16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer16.Panels.Add(this.c1SplitterPanel34);
			this.c1SplitContainer16.Panels.Add(this.c1SplitterPanel35);
			// 
			// c1SplitterPanel34
			// 
			this.c1SplitterPanel34.Controls.Add(this.c1TrueDBGrid38);
			// 
			// c1TrueDBGrid38
			// 
			this.c1TrueDBGrid38.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid38.Name = "c1TrueDBGrid38";
			// 
			// c1SplitterPanel35
			// 
			this.c1SplitterPanel35.Controls.Add(this.c1TrueDBGrid41);
			// 
			// c1TrueDBGrid41
			// 
			this.c1TrueDBGrid41.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid41.Name = "c1TrueDBGrid41";
			// 
			// ViewerTemplateSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(979, 559);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ViewerTemplateSetup";
			this.Text = "General Setup";
			this.ResumeLayout(false);
		}
	}
}
