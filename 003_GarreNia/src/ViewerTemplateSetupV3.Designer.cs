using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace GarreNia
{
	public partial class ViewerTemplateSetupV3 : Form
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewerTemplateSetupV3));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxPwd = new System.Windows.Forms.TextBox();
			this.buttonPwd = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.c1SplitContainer2 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1CommandDock3 = new C1.Win.C1Command.C1CommandDock();
			this.c1DockingTab1 = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabPage1 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1DockingTabPage2 = new C1.Win.C1Command.C1DockingTabPage();
			this.splitContainer14 = new System.Windows.Forms.SplitContainer();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.tabPage15 = new System.Windows.Forms.TabPage();
			this.tabPage16 = new System.Windows.Forms.TabPage();
			this.c1SplitterPanel4 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1CommandDock1 = new C1.Win.C1Command.C1CommandDock();
			this.c1CommandDock2 = new C1.Win.C1Command.C1CommandDock();
			this.c1DockingTab2 = new C1.Win.C1Command.C1DockingTab();
			this.c1DockingTabPage3 = new C1.Win.C1Command.C1DockingTabPage();
			this.c1SplitContainer3 = new C1.Win.C1SplitContainer.C1SplitContainer();
			this.c1SplitterPanel5 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1SplitterPanel6 = new C1.Win.C1SplitContainer.C1SplitterPanel();
			this.c1CommandDock4 = new C1.Win.C1Command.C1CommandDock();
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
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.splitContainer11 = new System.Windows.Forms.SplitContainer();
			this.splitContainer13 = new System.Windows.Forms.SplitContainer();
			this.splitContainer12 = new System.Windows.Forms.SplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer2)).BeginInit();
			this.c1SplitContainer2.SuspendLayout();
			this.c1SplitterPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock3)).BeginInit();
			this.c1CommandDock3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab1)).BeginInit();
			this.c1DockingTab1.SuspendLayout();
			this.c1DockingTabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
			this.c1DockingTabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer14)).BeginInit();
			this.splitContainer14.Panel1.SuspendLayout();
			this.splitContainer14.Panel2.SuspendLayout();
			this.splitContainer14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.tabControl3.SuspendLayout();
			this.c1SplitterPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).BeginInit();
			this.c1CommandDock1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab2)).BeginInit();
			this.c1DockingTab2.SuspendLayout();
			this.c1DockingTabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer3)).BeginInit();
			this.c1SplitContainer3.SuspendLayout();
			this.c1SplitterPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).BeginInit();
			this.c1SplitterPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock4)).BeginInit();
			this.c1CommandDock4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab3)).BeginInit();
			this.c1DockingTab3.SuspendLayout();
			this.c1DockingTabPage6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).BeginInit();
			this.c1DockingTabPage7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer4)).BeginInit();
			this.c1SplitContainer4.SuspendLayout();
			this.c1SplitterPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid4)).BeginInit();
			this.c1SplitterPanel8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid5)).BeginInit();
			this.c1DockingTabPage8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer5)).BeginInit();
			this.c1SplitContainer5.SuspendLayout();
			this.c1SplitterPanel9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid6)).BeginInit();
			this.c1SplitterPanel10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid7)).BeginInit();
			this.c1DockingTabPage9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer6)).BeginInit();
			this.c1SplitContainer6.SuspendLayout();
			this.c1SplitterPanel11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid8)).BeginInit();
			this.c1SplitterPanel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid9)).BeginInit();
			this.c1SplitterPanel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid10)).BeginInit();
			this.c1DockingTabPage10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer7)).BeginInit();
			this.c1SplitContainer7.SuspendLayout();
			this.c1SplitterPanel14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid11)).BeginInit();
			this.c1SplitterPanel15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid12)).BeginInit();
			this.c1SplitterPanel16.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid15)).BeginInit();
			this.c1DockingTabPage11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer9)).BeginInit();
			this.c1SplitContainer9.SuspendLayout();
			this.c1SplitterPanel20.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid13)).BeginInit();
			this.c1SplitterPanel21.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid14)).BeginInit();
			this.c1DockingTabPage12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer8)).BeginInit();
			this.c1SplitContainer8.SuspendLayout();
			this.c1SplitterPanel17.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid16)).BeginInit();
			this.c1SplitterPanel18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid17)).BeginInit();
			this.c1SplitterPanel19.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid18)).BeginInit();
			this.c1DockingTabPage14.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid20)).BeginInit();
			this.c1DockingTabPage18.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid30)).BeginInit();
			this.c1DockingTabPage19.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid31)).BeginInit();
			this.c1DockingTabPage13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid19)).BeginInit();
			this.c1DockingTabPage22.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer12)).BeginInit();
			this.c1SplitContainer12.SuspendLayout();
			this.c1SplitterPanel26.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid34)).BeginInit();
			this.c1SplitterPanel27.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid35)).BeginInit();
			this.c1DockingTabPage4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid27)).BeginInit();
			this.c1DockingTabPage5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer17)).BeginInit();
			this.c1SplitContainer17.SuspendLayout();
			this.c1SplitterPanel36.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid28)).BeginInit();
			this.c1DockingTabPage17.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid29)).BeginInit();
			this.c1DockingTabPage24.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer11)).BeginInit();
			this.c1SplitContainer11.SuspendLayout();
			this.c1SplitterPanel24.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer13)).BeginInit();
			this.c1SplitContainer13.SuspendLayout();
			this.c1SplitterPanel28.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid23)).BeginInit();
			this.c1SplitterPanel29.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid24)).BeginInit();
			this.c1SplitterPanel25.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer14)).BeginInit();
			this.c1SplitContainer14.SuspendLayout();
			this.c1SplitterPanel30.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid25)).BeginInit();
			this.c1SplitterPanel31.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid26)).BeginInit();
			this.c1DockingTabPage23.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer10)).BeginInit();
			this.c1SplitContainer10.SuspendLayout();
			this.c1SplitterPanel22.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid21)).BeginInit();
			this.c1SplitterPanel23.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid22)).BeginInit();
			this.c1DockingTabPage15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid33)).BeginInit();
			this.c1DockingTabPage25.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid32)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer11)).BeginInit();
			this.splitContainer11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer13)).BeginInit();
			this.splitContainer13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer12)).BeginInit();
			this.splitContainer12.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.pictureBox2);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1.Controls.Add(this.textBoxPwd);
			this.splitContainer1.Panel1.Controls.Add(this.buttonPwd);
			this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
			this.splitContainer1.Size = new System.Drawing.Size(979, 559);
			this.splitContainer1.SplitterDistance = 49;
			this.splitContainer1.TabIndex = 0;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(260, 16);
			this.pictureBox2.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 17);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox2.TabIndex = 39;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Password";
			// 
			// textBoxPwd
			// 
			this.textBoxPwd.Location = new System.Drawing.Point(97, 13);
			this.textBoxPwd.Name = "textBoxPwd";
			this.textBoxPwd.PasswordChar = '*';
			this.textBoxPwd.Size = new System.Drawing.Size(160, 20);
			this.textBoxPwd.TabIndex = 1;
			this.textBoxPwd.TextChanged += new System.EventHandler(this.textBoxPwd_TextChanged);
			// 
			// buttonPwd
			// 
			this.buttonPwd.AutoSize = true;
			this.buttonPwd.Location = new System.Drawing.Point(303, 11);
			this.buttonPwd.Name = "buttonPwd";
			this.buttonPwd.Size = new System.Drawing.Size(55, 23);
			this.buttonPwd.TabIndex = 0;
			this.buttonPwd.Text = "Go";
			this.buttonPwd.UseVisualStyleBackColor = true;
			this.buttonPwd.Click += new System.EventHandler(this.buttonPwd_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(260, 16);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 17);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 40;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.c1SplitContainer2);
			this.splitContainer2.Panel2Collapsed = true;
			this.splitContainer2.Size = new System.Drawing.Size(979, 506);
			this.splitContainer2.SplitterDistance = 481;
			this.splitContainer2.TabIndex = 4;
			// 
			// c1SplitContainer2
			// 
			this.c1SplitContainer2.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer2.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer2.Name = "c1SplitContainer2";
			this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel3);
			this.c1SplitContainer2.Panels.Add(this.c1SplitterPanel4);
			this.c1SplitContainer2.Size = new System.Drawing.Size(979, 506);
			this.c1SplitContainer2.TabIndex = 0;
			// 
			// c1SplitterPanel3
			// 
			this.c1SplitterPanel3.Collapsible = true;
			this.c1SplitterPanel3.Controls.Add(this.c1CommandDock3);
			this.c1SplitterPanel3.Height = 160;
			this.c1SplitterPanel3.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel3.Name = "c1SplitterPanel3";
			this.c1SplitterPanel3.Size = new System.Drawing.Size(979, 153);
			this.c1SplitterPanel3.SizeRatio = 31.873D;
			this.c1SplitterPanel3.TabIndex = 0;
			// 
			// c1CommandDock3
			// 
			this.c1CommandDock3.AllowDrop = true;
			this.c1CommandDock3.Controls.Add(this.c1DockingTab1);
			this.c1CommandDock3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1CommandDock3.DockingStyle = C1.Win.C1Command.DockingStyle.Top;
			this.c1CommandDock3.Id = 3;
			this.c1CommandDock3.Location = new System.Drawing.Point(0, 0);
			this.c1CommandDock3.Name = "c1CommandDock3";
			this.c1CommandDock3.Size = new System.Drawing.Size(979, 153);
			// 
			// c1DockingTab1
			// 
			this.c1DockingTab1.AllowDrop = true;
			this.c1DockingTab1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c1DockingTab1.CanCloseTabs = true;
			this.c1DockingTab1.CanMoveTabs = true;
			this.c1DockingTab1.Controls.Add(this.c1DockingTabPage1);
			this.c1DockingTab1.Controls.Add(this.c1DockingTabPage2);
			this.c1DockingTab1.Location = new System.Drawing.Point(0, 0);
			this.c1DockingTab1.Name = "c1DockingTab1";
			this.c1DockingTab1.SelectedIndex = 2;
			this.c1DockingTab1.Size = new System.Drawing.Size(979, 153);
			this.c1DockingTab1.TabIndex = 1;
			this.c1DockingTab1.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.SizeToFit;
			this.c1DockingTab1.TabsSpacing = 5;
			this.c1DockingTab1.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			// 
			// c1DockingTabPage1
			// 
			this.c1DockingTabPage1.Controls.Add(this.c1TrueDBGrid1);
			this.c1DockingTabPage1.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage1.Name = "c1DockingTabPage1";
			this.c1DockingTabPage1.Size = new System.Drawing.Size(979, 129);
			this.c1DockingTabPage1.TabIndex = 0;
			this.c1DockingTabPage1.Text = "Main";
			// 
			// c1TrueDBGrid1
			// 
			this.c1TrueDBGrid1.CaptionHeight = 17;
			this.c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
			this.c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
			this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
			this.c1TrueDBGrid1.RowHeight = 15;
			this.c1TrueDBGrid1.Size = new System.Drawing.Size(979, 129);
			this.c1TrueDBGrid1.TabIndex = 12;
			this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
			this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
			// 
			// c1DockingTabPage2
			// 
			this.c1DockingTabPage2.Controls.Add(this.splitContainer14);
			this.c1DockingTabPage2.Controls.Add(this.tabControl3);
			this.c1DockingTabPage2.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage2.Name = "c1DockingTabPage2";
			this.c1DockingTabPage2.Size = new System.Drawing.Size(979, 129);
			this.c1DockingTabPage2.TabIndex = 1;
			this.c1DockingTabPage2.Text = "Query";
			// 
			// splitContainer14
			// 
			this.splitContainer14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer14.Location = new System.Drawing.Point(0, 0);
			this.splitContainer14.Name = "splitContainer14";
			// 
			// splitContainer14.Panel1
			// 
			this.splitContainer14.Panel1.Controls.Add(this.textBox1);
			// 
			// splitContainer14.Panel2
			// 
			this.splitContainer14.Panel2.Controls.Add(this.button1);
			this.splitContainer14.Panel2.Controls.Add(this.dataGridView1);
			this.splitContainer14.Size = new System.Drawing.Size(979, 129);
			this.splitContainer14.SplitterDistance = 323;
			this.splitContainer14.TabIndex = 12;
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(323, 129);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "SELECT STATEMENT";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(0, 1);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(31, 21);
			this.button1.TabIndex = 1;
			this.button1.Text = "Go";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView1.Location = new System.Drawing.Point(0, 0);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(652, 129);
			this.dataGridView1.TabIndex = 0;
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tabPage15);
			this.tabControl3.Controls.Add(this.tabPage16);
			this.tabControl3.Location = new System.Drawing.Point(437, 0);
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(401, 177);
			this.tabControl3.TabIndex = 9;
			// 
			// tabPage15
			// 
			this.tabPage15.Location = new System.Drawing.Point(4, 22);
			this.tabPage15.Name = "tabPage15";
			this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage15.Size = new System.Drawing.Size(393, 151);
			this.tabPage15.TabIndex = 0;
			this.tabPage15.Text = "Main";
			this.tabPage15.UseVisualStyleBackColor = true;
			// 
			// tabPage16
			// 
			this.tabPage16.Location = new System.Drawing.Point(4, 22);
			this.tabPage16.Name = "tabPage16";
			this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage16.Size = new System.Drawing.Size(393, 151);
			this.tabPage16.TabIndex = 1;
			this.tabPage16.Text = "Query";
			this.tabPage16.UseVisualStyleBackColor = true;
			// 
			// c1SplitterPanel4
			// 
			this.c1SplitterPanel4.Collapsible = true;
			this.c1SplitterPanel4.Controls.Add(this.c1CommandDock1);
			this.c1SplitterPanel4.Height = 342;
			this.c1SplitterPanel4.Location = new System.Drawing.Point(0, 164);
			this.c1SplitterPanel4.Name = "c1SplitterPanel4";
			this.c1SplitterPanel4.Size = new System.Drawing.Size(979, 342);
			this.c1SplitterPanel4.TabIndex = 1;
			// 
			// c1CommandDock1
			// 
			this.c1CommandDock1.Controls.Add(this.c1CommandDock2);
			this.c1CommandDock1.Controls.Add(this.c1DockingTab2);
			this.c1CommandDock1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1CommandDock1.DockingStyle = C1.Win.C1Command.DockingStyle.Top;
			this.c1CommandDock1.Id = 5;
			this.c1CommandDock1.Location = new System.Drawing.Point(0, 0);
			this.c1CommandDock1.Name = "c1CommandDock1";
			this.c1CommandDock1.Size = new System.Drawing.Size(979, 342);
			// 
			// c1CommandDock2
			// 
			this.c1CommandDock2.Id = 7;
			this.c1CommandDock2.Location = new System.Drawing.Point(326, 0);
			this.c1CommandDock2.Name = "c1CommandDock2";
			this.c1CommandDock2.Size = new System.Drawing.Size(32, 32);
			// 
			// c1DockingTab2
			// 
			this.c1DockingTab2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c1DockingTab2.CanAutoHide = true;
			this.c1DockingTab2.CanCloseTabs = true;
			this.c1DockingTab2.CanMoveTabs = true;
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage3);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage4);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage5);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage17);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage24);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage23);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage15);
			this.c1DockingTab2.Controls.Add(this.c1DockingTabPage25);
			this.c1DockingTab2.Location = new System.Drawing.Point(0, 32);
			this.c1DockingTab2.Name = "c1DockingTab2";
			this.c1DockingTab2.SelectedIndex = 7;
			this.c1DockingTab2.ShowTabList = true;
			this.c1DockingTab2.Size = new System.Drawing.Size(979, 310);
			this.c1DockingTab2.TabIndex = 0;
			this.c1DockingTab2.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.SizeToFit;
			this.c1DockingTab2.TabsSpacing = 5;
			this.c1DockingTab2.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			// 
			// c1DockingTabPage3
			// 
			this.c1DockingTabPage3.Controls.Add(this.c1SplitContainer3);
			this.c1DockingTabPage3.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage3.Name = "c1DockingTabPage3";
			this.c1DockingTabPage3.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage3.TabIndex = 0;
			this.c1DockingTabPage3.Text = "Grid Tables";
			// 
			// c1SplitContainer3
			// 
			this.c1SplitContainer3.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer3.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer3.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer3.Name = "c1SplitContainer3";
			this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel5);
			this.c1SplitContainer3.Panels.Add(this.c1SplitterPanel6);
			this.c1SplitContainer3.Size = new System.Drawing.Size(979, 286);
			this.c1SplitContainer3.TabIndex = 0;
			// 
			// c1SplitterPanel5
			// 
			this.c1SplitterPanel5.Collapsible = true;
			this.c1SplitterPanel5.Controls.Add(this.c1TrueDBGrid2);
			this.c1SplitterPanel5.Height = 108;
			this.c1SplitterPanel5.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel5.Name = "c1SplitterPanel5";
			this.c1SplitterPanel5.Size = new System.Drawing.Size(979, 108);
			this.c1SplitterPanel5.SizeRatio = 41.139D;
			this.c1SplitterPanel5.TabIndex = 0;
			// 
			// c1TrueDBGrid2
			// 
			this.c1TrueDBGrid2.CaptionHeight = 17;
			this.c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid2.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
			this.c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
			this.c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid2.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid2.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
			this.c1TrueDBGrid2.RowHeight = 15;
			this.c1TrueDBGrid2.Size = new System.Drawing.Size(979, 108);
			this.c1TrueDBGrid2.TabIndex = 11;
			this.c1TrueDBGrid2.Text = "c1TrueDBGrid2";
			this.c1TrueDBGrid2.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid2.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
			// 
			// c1SplitterPanel6
			// 
			this.c1SplitterPanel6.Collapsible = true;
			this.c1SplitterPanel6.Controls.Add(this.c1CommandDock4);
			this.c1SplitterPanel6.Height = 164;
			this.c1SplitterPanel6.Location = new System.Drawing.Point(0, 119);
			this.c1SplitterPanel6.Name = "c1SplitterPanel6";
			this.c1SplitterPanel6.Size = new System.Drawing.Size(979, 164);
			this.c1SplitterPanel6.TabIndex = 1;
			// 
			// c1CommandDock4
			// 
			this.c1CommandDock4.AllowDrop = true;
			this.c1CommandDock4.Controls.Add(this.c1DockingTab3);
			this.c1CommandDock4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1CommandDock4.DockingStyle = C1.Win.C1Command.DockingStyle.Top;
			this.c1CommandDock4.Id = 4;
			this.c1CommandDock4.Location = new System.Drawing.Point(0, 0);
			this.c1CommandDock4.Name = "c1CommandDock4";
			this.c1CommandDock4.Size = new System.Drawing.Size(979, 164);
			// 
			// c1DockingTab3
			// 
			this.c1DockingTab3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.c1DockingTab3.CanMoveTabs = true;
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
			this.c1DockingTab3.Location = new System.Drawing.Point(0, 0);
			this.c1DockingTab3.Name = "c1DockingTab3";
			this.c1DockingTab3.SelectedIndex = 15;
			this.c1DockingTab3.Size = new System.Drawing.Size(979, 164);
			this.c1DockingTab3.TabIndex = 1;
			this.c1DockingTab3.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.SizeToFit;
			this.c1DockingTab3.TabsSpacing = 5;
			this.c1DockingTab3.VisualStyle = C1.Win.C1Command.VisualStyle.Custom;
			// 
			// c1DockingTabPage6
			// 
			this.c1DockingTabPage6.Controls.Add(this.c1TrueDBGrid3);
			this.c1DockingTabPage6.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage6.Name = "c1DockingTabPage6";
			this.c1DockingTabPage6.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage6.TabIndex = 0;
			this.c1DockingTabPage6.Text = "Relations";
			// 
			// c1TrueDBGrid3
			// 
			this.c1TrueDBGrid3.CaptionHeight = 17;
			this.c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid3.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid3.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid3.Images"))));
			this.c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid3.Name = "c1TrueDBGrid3";
			this.c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid3.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid3.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid3.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings")));
			this.c1TrueDBGrid3.RowHeight = 15;
			this.c1TrueDBGrid3.Size = new System.Drawing.Size(979, 140);
			this.c1TrueDBGrid3.TabIndex = 11;
			this.c1TrueDBGrid3.Text = "c1TrueDBGrid3";
			this.c1TrueDBGrid3.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid3.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
			// 
			// c1DockingTabPage7
			// 
			this.c1DockingTabPage7.Controls.Add(this.c1SplitContainer4);
			this.c1DockingTabPage7.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage7.Name = "c1DockingTabPage7";
			this.c1DockingTabPage7.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage7.TabIndex = 1;
			this.c1DockingTabPage7.Text = "Constraints";
			// 
			// c1SplitContainer4
			// 
			this.c1SplitContainer4.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer4.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer4.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer4.Name = "c1SplitContainer4";
			this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel7);
			this.c1SplitContainer4.Panels.Add(this.c1SplitterPanel8);
			this.c1SplitContainer4.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer4.TabIndex = 0;
			// 
			// c1SplitterPanel7
			// 
			this.c1SplitterPanel7.Collapsible = true;
			this.c1SplitterPanel7.Controls.Add(this.c1TrueDBGrid4);
			this.c1SplitterPanel7.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel7.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel7.Name = "c1SplitterPanel7";
			this.c1SplitterPanel7.Size = new System.Drawing.Size(481, 142);
			this.c1SplitterPanel7.TabIndex = 0;
			this.c1SplitterPanel7.Width = 481;
			// 
			// c1TrueDBGrid4
			// 
			this.c1TrueDBGrid4.CaptionHeight = 17;
			this.c1TrueDBGrid4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid4.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid4.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid4.Images"))));
			this.c1TrueDBGrid4.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid4.Name = "c1TrueDBGrid4";
			this.c1TrueDBGrid4.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid4.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid4.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid4.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid4.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid4.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid4.PrintInfo.PageSettings")));
			this.c1TrueDBGrid4.RowHeight = 15;
			this.c1TrueDBGrid4.Size = new System.Drawing.Size(481, 142);
			this.c1TrueDBGrid4.TabIndex = 11;
			this.c1TrueDBGrid4.Text = "c1TrueDBGrid4";
			this.c1TrueDBGrid4.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid4.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid4.PropBag = resources.GetString("c1TrueDBGrid4.PropBag");
			// 
			// c1SplitterPanel8
			// 
			this.c1SplitterPanel8.Collapsible = true;
			this.c1SplitterPanel8.Controls.Add(this.c1TrueDBGrid5);
			this.c1SplitterPanel8.Height = 142;
			this.c1SplitterPanel8.Location = new System.Drawing.Point(492, 0);
			this.c1SplitterPanel8.Name = "c1SplitterPanel8";
			this.c1SplitterPanel8.Size = new System.Drawing.Size(487, 142);
			this.c1SplitterPanel8.TabIndex = 1;
			// 
			// c1TrueDBGrid5
			// 
			this.c1TrueDBGrid5.CaptionHeight = 17;
			this.c1TrueDBGrid5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid5.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid5.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid5.Images"))));
			this.c1TrueDBGrid5.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid5.Name = "c1TrueDBGrid5";
			this.c1TrueDBGrid5.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid5.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid5.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid5.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid5.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid5.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid5.PrintInfo.PageSettings")));
			this.c1TrueDBGrid5.RowHeight = 15;
			this.c1TrueDBGrid5.Size = new System.Drawing.Size(487, 142);
			this.c1TrueDBGrid5.TabIndex = 11;
			this.c1TrueDBGrid5.Text = "c1TrueDBGrid5";
			this.c1TrueDBGrid5.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid5.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid5.PropBag = resources.GetString("c1TrueDBGrid5.PropBag");
			// 
			// c1DockingTabPage8
			// 
			this.c1DockingTabPage8.Controls.Add(this.c1SplitContainer5);
			this.c1DockingTabPage8.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage8.Name = "c1DockingTabPage8";
			this.c1DockingTabPage8.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage8.TabIndex = 2;
			this.c1DockingTabPage8.Text = "Error Provider";
			// 
			// c1SplitContainer5
			// 
			this.c1SplitContainer5.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer5.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer5.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer5.Name = "c1SplitContainer5";
			this.c1SplitContainer5.Panels.Add(this.c1SplitterPanel9);
			this.c1SplitContainer5.Panels.Add(this.c1SplitterPanel10);
			this.c1SplitContainer5.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer5.TabIndex = 1;
			// 
			// c1SplitterPanel9
			// 
			this.c1SplitterPanel9.Collapsible = true;
			this.c1SplitterPanel9.Controls.Add(this.c1TrueDBGrid6);
			this.c1SplitterPanel9.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel9.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel9.Name = "c1SplitterPanel9";
			this.c1SplitterPanel9.Size = new System.Drawing.Size(481, 142);
			this.c1SplitterPanel9.TabIndex = 0;
			this.c1SplitterPanel9.Width = 481;
			// 
			// c1TrueDBGrid6
			// 
			this.c1TrueDBGrid6.CaptionHeight = 17;
			this.c1TrueDBGrid6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid6.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid6.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid6.Images"))));
			this.c1TrueDBGrid6.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid6.Name = "c1TrueDBGrid6";
			this.c1TrueDBGrid6.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid6.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid6.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid6.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid6.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid6.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid6.PrintInfo.PageSettings")));
			this.c1TrueDBGrid6.RowHeight = 15;
			this.c1TrueDBGrid6.Size = new System.Drawing.Size(481, 142);
			this.c1TrueDBGrid6.TabIndex = 5;
			this.c1TrueDBGrid6.Text = "c1TrueDBGrid5";
			this.c1TrueDBGrid6.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid6.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid6.PropBag = resources.GetString("c1TrueDBGrid6.PropBag");
			// 
			// c1SplitterPanel10
			// 
			this.c1SplitterPanel10.Collapsible = true;
			this.c1SplitterPanel10.Controls.Add(this.c1TrueDBGrid7);
			this.c1SplitterPanel10.Height = 142;
			this.c1SplitterPanel10.Location = new System.Drawing.Point(492, 0);
			this.c1SplitterPanel10.Name = "c1SplitterPanel10";
			this.c1SplitterPanel10.Size = new System.Drawing.Size(487, 142);
			this.c1SplitterPanel10.TabIndex = 1;
			// 
			// c1TrueDBGrid7
			// 
			this.c1TrueDBGrid7.CaptionHeight = 17;
			this.c1TrueDBGrid7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid7.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid7.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid7.Images"))));
			this.c1TrueDBGrid7.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid7.Name = "c1TrueDBGrid7";
			this.c1TrueDBGrid7.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid7.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid7.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid7.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid7.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid7.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid7.PrintInfo.PageSettings")));
			this.c1TrueDBGrid7.RowHeight = 15;
			this.c1TrueDBGrid7.Size = new System.Drawing.Size(487, 142);
			this.c1TrueDBGrid7.TabIndex = 5;
			this.c1TrueDBGrid7.Text = "c1TrueDBGrid5";
			this.c1TrueDBGrid7.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid7.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid7.PropBag = resources.GetString("c1TrueDBGrid7.PropBag");
			// 
			// c1DockingTabPage9
			// 
			this.c1DockingTabPage9.Controls.Add(this.c1SplitContainer6);
			this.c1DockingTabPage9.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage9.Name = "c1DockingTabPage9";
			this.c1DockingTabPage9.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage9.TabIndex = 3;
			this.c1DockingTabPage9.Text = "Lookup Table";
			// 
			// c1SplitContainer6
			// 
			this.c1SplitContainer6.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer6.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer6.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer6.Name = "c1SplitContainer6";
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel11);
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel12);
			this.c1SplitContainer6.Panels.Add(this.c1SplitterPanel13);
			this.c1SplitContainer6.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer6.TabIndex = 0;
			// 
			// c1SplitterPanel11
			// 
			this.c1SplitterPanel11.Collapsible = true;
			this.c1SplitterPanel11.Controls.Add(this.c1TrueDBGrid8);
			this.c1SplitterPanel11.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel11.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel11.Name = "c1SplitterPanel11";
			this.c1SplitterPanel11.Size = new System.Drawing.Size(319, 142);
			this.c1SplitterPanel11.SizeRatio = 33.471D;
			this.c1SplitterPanel11.TabIndex = 0;
			this.c1SplitterPanel11.Width = 319;
			// 
			// c1TrueDBGrid8
			// 
			this.c1TrueDBGrid8.CaptionHeight = 17;
			this.c1TrueDBGrid8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid8.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid8.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid8.Images"))));
			this.c1TrueDBGrid8.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid8.Name = "c1TrueDBGrid8";
			this.c1TrueDBGrid8.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid8.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid8.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid8.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid8.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid8.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid8.PrintInfo.PageSettings")));
			this.c1TrueDBGrid8.RowHeight = 15;
			this.c1TrueDBGrid8.Size = new System.Drawing.Size(319, 142);
			this.c1TrueDBGrid8.TabIndex = 2;
			this.c1TrueDBGrid8.Text = "c1TrueDBGrid6";
			this.c1TrueDBGrid8.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid8.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid8.PropBag = resources.GetString("c1TrueDBGrid8.PropBag");
			// 
			// c1SplitterPanel12
			// 
			this.c1SplitterPanel12.Collapsible = true;
			this.c1SplitterPanel12.Controls.Add(this.c1TrueDBGrid9);
			this.c1SplitterPanel12.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel12.Location = new System.Drawing.Point(330, 0);
			this.c1SplitterPanel12.Name = "c1SplitterPanel12";
			this.c1SplitterPanel12.Size = new System.Drawing.Size(324, 142);
			this.c1SplitterPanel12.SizeRatio = 51.254D;
			this.c1SplitterPanel12.TabIndex = 1;
			this.c1SplitterPanel12.Width = 324;
			// 
			// c1TrueDBGrid9
			// 
			this.c1TrueDBGrid9.CaptionHeight = 17;
			this.c1TrueDBGrid9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid9.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid9.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid9.Images"))));
			this.c1TrueDBGrid9.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid9.Name = "c1TrueDBGrid9";
			this.c1TrueDBGrid9.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid9.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid9.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid9.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid9.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid9.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid9.PrintInfo.PageSettings")));
			this.c1TrueDBGrid9.RowHeight = 15;
			this.c1TrueDBGrid9.Size = new System.Drawing.Size(324, 142);
			this.c1TrueDBGrid9.TabIndex = 2;
			this.c1TrueDBGrid9.Text = "c1TrueDBGrid7";
			this.c1TrueDBGrid9.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid9.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid9.PropBag = resources.GetString("c1TrueDBGrid9.PropBag");
			// 
			// c1SplitterPanel13
			// 
			this.c1SplitterPanel13.Collapsible = true;
			this.c1SplitterPanel13.Controls.Add(this.c1TrueDBGrid10);
			this.c1SplitterPanel13.Height = 142;
			this.c1SplitterPanel13.Location = new System.Drawing.Point(665, 0);
			this.c1SplitterPanel13.Name = "c1SplitterPanel13";
			this.c1SplitterPanel13.Size = new System.Drawing.Size(314, 142);
			this.c1SplitterPanel13.TabIndex = 2;
			// 
			// c1TrueDBGrid10
			// 
			this.c1TrueDBGrid10.CaptionHeight = 17;
			this.c1TrueDBGrid10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid10.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid10.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid10.Images"))));
			this.c1TrueDBGrid10.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid10.Name = "c1TrueDBGrid10";
			this.c1TrueDBGrid10.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid10.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid10.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid10.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid10.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid10.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid10.PrintInfo.PageSettings")));
			this.c1TrueDBGrid10.RowHeight = 15;
			this.c1TrueDBGrid10.Size = new System.Drawing.Size(314, 142);
			this.c1TrueDBGrid10.TabIndex = 4;
			this.c1TrueDBGrid10.Text = "c1TrueDBGrid8";
			this.c1TrueDBGrid10.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid10.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid10.PropBag = resources.GetString("c1TrueDBGrid10.PropBag");
			// 
			// c1DockingTabPage10
			// 
			this.c1DockingTabPage10.Controls.Add(this.c1SplitContainer7);
			this.c1DockingTabPage10.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage10.Name = "c1DockingTabPage10";
			this.c1DockingTabPage10.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage10.TabIndex = 4;
			this.c1DockingTabPage10.Text = "Column Format";
			// 
			// c1SplitContainer7
			// 
			this.c1SplitContainer7.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer7.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer7.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer7.Name = "c1SplitContainer7";
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel14);
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel15);
			this.c1SplitContainer7.Panels.Add(this.c1SplitterPanel16);
			this.c1SplitContainer7.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer7.TabIndex = 1;
			// 
			// c1SplitterPanel14
			// 
			this.c1SplitterPanel14.Collapsible = true;
			this.c1SplitterPanel14.Controls.Add(this.c1TrueDBGrid11);
			this.c1SplitterPanel14.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel14.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel14.Name = "c1SplitterPanel14";
			this.c1SplitterPanel14.Size = new System.Drawing.Size(319, 142);
			this.c1SplitterPanel14.SizeRatio = 33.471D;
			this.c1SplitterPanel14.TabIndex = 0;
			this.c1SplitterPanel14.Width = 319;
			// 
			// c1TrueDBGrid11
			// 
			this.c1TrueDBGrid11.CaptionHeight = 17;
			this.c1TrueDBGrid11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid11.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid11.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid11.Images"))));
			this.c1TrueDBGrid11.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid11.Name = "c1TrueDBGrid11";
			this.c1TrueDBGrid11.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid11.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid11.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid11.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid11.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid11.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid11.PrintInfo.PageSettings")));
			this.c1TrueDBGrid11.RowHeight = 15;
			this.c1TrueDBGrid11.Size = new System.Drawing.Size(319, 142);
			this.c1TrueDBGrid11.TabIndex = 6;
			this.c1TrueDBGrid11.Text = "c1TrueDBGrid6";
			this.c1TrueDBGrid11.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid11.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid11.PropBag = resources.GetString("c1TrueDBGrid11.PropBag");
			// 
			// c1SplitterPanel15
			// 
			this.c1SplitterPanel15.Collapsible = true;
			this.c1SplitterPanel15.Controls.Add(this.c1TrueDBGrid12);
			this.c1SplitterPanel15.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel15.Location = new System.Drawing.Point(330, 0);
			this.c1SplitterPanel15.Name = "c1SplitterPanel15";
			this.c1SplitterPanel15.Size = new System.Drawing.Size(324, 142);
			this.c1SplitterPanel15.SizeRatio = 51.254D;
			this.c1SplitterPanel15.TabIndex = 1;
			this.c1SplitterPanel15.Width = 324;
			// 
			// c1TrueDBGrid12
			// 
			this.c1TrueDBGrid12.CaptionHeight = 17;
			this.c1TrueDBGrid12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid12.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid12.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid12.Images"))));
			this.c1TrueDBGrid12.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid12.Name = "c1TrueDBGrid12";
			this.c1TrueDBGrid12.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid12.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid12.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid12.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid12.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid12.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid12.PrintInfo.PageSettings")));
			this.c1TrueDBGrid12.RowHeight = 15;
			this.c1TrueDBGrid12.Size = new System.Drawing.Size(324, 142);
			this.c1TrueDBGrid12.TabIndex = 12;
			this.c1TrueDBGrid12.Text = "c1TrueDBGrid10";
			this.c1TrueDBGrid12.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid12.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid12.PropBag = resources.GetString("c1TrueDBGrid12.PropBag");
			// 
			// c1SplitterPanel16
			// 
			this.c1SplitterPanel16.Collapsible = true;
			this.c1SplitterPanel16.Controls.Add(this.c1TrueDBGrid15);
			this.c1SplitterPanel16.Height = 142;
			this.c1SplitterPanel16.Location = new System.Drawing.Point(665, 0);
			this.c1SplitterPanel16.Name = "c1SplitterPanel16";
			this.c1SplitterPanel16.Size = new System.Drawing.Size(314, 142);
			this.c1SplitterPanel16.TabIndex = 2;
			// 
			// c1TrueDBGrid15
			// 
			this.c1TrueDBGrid15.CaptionHeight = 17;
			this.c1TrueDBGrid15.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid15.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid15.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid15.Images"))));
			this.c1TrueDBGrid15.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid15.Name = "c1TrueDBGrid15";
			this.c1TrueDBGrid15.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid15.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid15.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid15.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid15.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid15.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid15.PrintInfo.PageSettings")));
			this.c1TrueDBGrid15.RowHeight = 15;
			this.c1TrueDBGrid15.Size = new System.Drawing.Size(314, 142);
			this.c1TrueDBGrid15.TabIndex = 12;
			this.c1TrueDBGrid15.Text = "c1TrueDBGrid10";
			this.c1TrueDBGrid15.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid15.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid15.PropBag = resources.GetString("c1TrueDBGrid15.PropBag");
			// 
			// c1DockingTabPage11
			// 
			this.c1DockingTabPage11.Controls.Add(this.c1SplitContainer9);
			this.c1DockingTabPage11.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage11.Name = "c1DockingTabPage11";
			this.c1DockingTabPage11.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage11.TabIndex = 5;
			this.c1DockingTabPage11.Text = "Column Expression";
			// 
			// c1SplitContainer9
			// 
			this.c1SplitContainer9.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer9.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer9.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer9.Name = "c1SplitContainer9";
			this.c1SplitContainer9.Panels.Add(this.c1SplitterPanel20);
			this.c1SplitContainer9.Panels.Add(this.c1SplitterPanel21);
			this.c1SplitContainer9.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer9.TabIndex = 2;
			// 
			// c1SplitterPanel20
			// 
			this.c1SplitterPanel20.Collapsible = true;
			this.c1SplitterPanel20.Controls.Add(this.c1TrueDBGrid13);
			this.c1SplitterPanel20.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel20.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel20.Name = "c1SplitterPanel20";
			this.c1SplitterPanel20.Size = new System.Drawing.Size(481, 142);
			this.c1SplitterPanel20.TabIndex = 0;
			this.c1SplitterPanel20.Width = 481;
			// 
			// c1TrueDBGrid13
			// 
			this.c1TrueDBGrid13.CaptionHeight = 17;
			this.c1TrueDBGrid13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid13.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid13.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid13.Images"))));
			this.c1TrueDBGrid13.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid13.Name = "c1TrueDBGrid13";
			this.c1TrueDBGrid13.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid13.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid13.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid13.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid13.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid13.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid13.PrintInfo.PageSettings")));
			this.c1TrueDBGrid13.RowHeight = 15;
			this.c1TrueDBGrid13.Size = new System.Drawing.Size(481, 142);
			this.c1TrueDBGrid13.TabIndex = 5;
			this.c1TrueDBGrid13.Text = "c1TrueDBGrid6";
			this.c1TrueDBGrid13.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid13.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid13.PropBag = resources.GetString("c1TrueDBGrid13.PropBag");
			// 
			// c1SplitterPanel21
			// 
			this.c1SplitterPanel21.Collapsible = true;
			this.c1SplitterPanel21.Controls.Add(this.c1TrueDBGrid14);
			this.c1SplitterPanel21.Height = 142;
			this.c1SplitterPanel21.Location = new System.Drawing.Point(492, 0);
			this.c1SplitterPanel21.Name = "c1SplitterPanel21";
			this.c1SplitterPanel21.Size = new System.Drawing.Size(487, 142);
			this.c1SplitterPanel21.TabIndex = 1;
			// 
			// c1TrueDBGrid14
			// 
			this.c1TrueDBGrid14.CaptionHeight = 17;
			this.c1TrueDBGrid14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid14.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid14.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid14.Images"))));
			this.c1TrueDBGrid14.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid14.Name = "c1TrueDBGrid14";
			this.c1TrueDBGrid14.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid14.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid14.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid14.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid14.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid14.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid14.PrintInfo.PageSettings")));
			this.c1TrueDBGrid14.RowHeight = 15;
			this.c1TrueDBGrid14.Size = new System.Drawing.Size(487, 142);
			this.c1TrueDBGrid14.TabIndex = 5;
			this.c1TrueDBGrid14.Text = "c1TrueDBGrid6";
			this.c1TrueDBGrid14.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid14.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid14.PropBag = resources.GetString("c1TrueDBGrid14.PropBag");
			// 
			// c1DockingTabPage12
			// 
			this.c1DockingTabPage12.Controls.Add(this.c1SplitContainer8);
			this.c1DockingTabPage12.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage12.Name = "c1DockingTabPage12";
			this.c1DockingTabPage12.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage12.TabIndex = 6;
			this.c1DockingTabPage12.Text = "Custom Column Exp";
			// 
			// c1SplitContainer8
			// 
			this.c1SplitContainer8.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer8.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer8.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer8.Name = "c1SplitContainer8";
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel17);
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel18);
			this.c1SplitContainer8.Panels.Add(this.c1SplitterPanel19);
			this.c1SplitContainer8.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer8.TabIndex = 1;
			// 
			// c1SplitterPanel17
			// 
			this.c1SplitterPanel17.Collapsible = true;
			this.c1SplitterPanel17.Controls.Add(this.c1TrueDBGrid16);
			this.c1SplitterPanel17.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel17.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel17.Name = "c1SplitterPanel17";
			this.c1SplitterPanel17.Size = new System.Drawing.Size(319, 142);
			this.c1SplitterPanel17.SizeRatio = 33.471D;
			this.c1SplitterPanel17.TabIndex = 0;
			this.c1SplitterPanel17.Width = 319;
			// 
			// c1TrueDBGrid16
			// 
			this.c1TrueDBGrid16.CaptionHeight = 17;
			this.c1TrueDBGrid16.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid16.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid16.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid16.Images"))));
			this.c1TrueDBGrid16.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid16.Name = "c1TrueDBGrid16";
			this.c1TrueDBGrid16.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid16.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid16.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid16.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid16.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid16.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid16.PrintInfo.PageSettings")));
			this.c1TrueDBGrid16.RowHeight = 15;
			this.c1TrueDBGrid16.Size = new System.Drawing.Size(319, 142);
			this.c1TrueDBGrid16.TabIndex = 6;
			this.c1TrueDBGrid16.Text = "c1TrueDBGrid10";
			this.c1TrueDBGrid16.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid16.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid16.PropBag = resources.GetString("c1TrueDBGrid16.PropBag");
			// 
			// c1SplitterPanel18
			// 
			this.c1SplitterPanel18.Collapsible = true;
			this.c1SplitterPanel18.Controls.Add(this.c1TrueDBGrid17);
			this.c1SplitterPanel18.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel18.Location = new System.Drawing.Point(330, 0);
			this.c1SplitterPanel18.Name = "c1SplitterPanel18";
			this.c1SplitterPanel18.Size = new System.Drawing.Size(324, 142);
			this.c1SplitterPanel18.SizeRatio = 51.254D;
			this.c1SplitterPanel18.TabIndex = 1;
			this.c1SplitterPanel18.Width = 324;
			// 
			// c1TrueDBGrid17
			// 
			this.c1TrueDBGrid17.CaptionHeight = 17;
			this.c1TrueDBGrid17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid17.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid17.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid17.Images"))));
			this.c1TrueDBGrid17.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid17.Name = "c1TrueDBGrid17";
			this.c1TrueDBGrid17.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid17.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid17.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid17.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid17.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid17.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid17.PrintInfo.PageSettings")));
			this.c1TrueDBGrid17.RowHeight = 15;
			this.c1TrueDBGrid17.Size = new System.Drawing.Size(324, 142);
			this.c1TrueDBGrid17.TabIndex = 5;
			this.c1TrueDBGrid17.Text = "c1TrueDBGrid10";
			this.c1TrueDBGrid17.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid17.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid17.PropBag = resources.GetString("c1TrueDBGrid17.PropBag");
			// 
			// c1SplitterPanel19
			// 
			this.c1SplitterPanel19.Collapsible = true;
			this.c1SplitterPanel19.Controls.Add(this.c1TrueDBGrid18);
			this.c1SplitterPanel19.Height = 142;
			this.c1SplitterPanel19.Location = new System.Drawing.Point(665, 0);
			this.c1SplitterPanel19.Name = "c1SplitterPanel19";
			this.c1SplitterPanel19.Size = new System.Drawing.Size(314, 142);
			this.c1SplitterPanel19.TabIndex = 2;
			// 
			// c1TrueDBGrid18
			// 
			this.c1TrueDBGrid18.CaptionHeight = 17;
			this.c1TrueDBGrid18.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid18.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid18.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid18.Images"))));
			this.c1TrueDBGrid18.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid18.Name = "c1TrueDBGrid18";
			this.c1TrueDBGrid18.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid18.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid18.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid18.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid18.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid18.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid18.PrintInfo.PageSettings")));
			this.c1TrueDBGrid18.RowHeight = 15;
			this.c1TrueDBGrid18.Size = new System.Drawing.Size(314, 142);
			this.c1TrueDBGrid18.TabIndex = 8;
			this.c1TrueDBGrid18.Text = "c1TrueDBGrid10";
			this.c1TrueDBGrid18.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid18.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid18.PropBag = resources.GetString("c1TrueDBGrid18.PropBag");
			// 
			// c1DockingTabPage14
			// 
			this.c1DockingTabPage14.Controls.Add(this.c1TrueDBGrid20);
			this.c1DockingTabPage14.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage14.Name = "c1DockingTabPage14";
			this.c1DockingTabPage14.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage14.TabIndex = 8;
			this.c1DockingTabPage14.Text = "Table Row Filter";
			// 
			// c1TrueDBGrid20
			// 
			this.c1TrueDBGrid20.CaptionHeight = 17;
			this.c1TrueDBGrid20.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid20.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid20.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid20.Images"))));
			this.c1TrueDBGrid20.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid20.Name = "c1TrueDBGrid20";
			this.c1TrueDBGrid20.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid20.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid20.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid20.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid20.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid20.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid20.PrintInfo.PageSettings")));
			this.c1TrueDBGrid20.RowHeight = 15;
			this.c1TrueDBGrid20.Size = new System.Drawing.Size(979, 140);
			this.c1TrueDBGrid20.TabIndex = 9;
			this.c1TrueDBGrid20.Text = "c1TrueDBGrid19";
			this.c1TrueDBGrid20.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid20.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid20.PropBag = resources.GetString("c1TrueDBGrid20.PropBag");
			// 
			// c1DockingTabPage18
			// 
			this.c1DockingTabPage18.Controls.Add(this.c1TrueDBGrid30);
			this.c1DockingTabPage18.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage18.Name = "c1DockingTabPage18";
			this.c1DockingTabPage18.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage18.TabIndex = 11;
			this.c1DockingTabPage18.Text = "Grid Style";
			// 
			// c1TrueDBGrid30
			// 
			this.c1TrueDBGrid30.CaptionHeight = 17;
			this.c1TrueDBGrid30.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid30.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid30.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid30.Images"))));
			this.c1TrueDBGrid30.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid30.Name = "c1TrueDBGrid30";
			this.c1TrueDBGrid30.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid30.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid30.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid30.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid30.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid30.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid30.PrintInfo.PageSettings")));
			this.c1TrueDBGrid30.RowHeight = 15;
			this.c1TrueDBGrid30.Size = new System.Drawing.Size(979, 140);
			this.c1TrueDBGrid30.TabIndex = 15;
			this.c1TrueDBGrid30.Text = "c1TrueDBGrid32";
			this.c1TrueDBGrid30.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid30.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid30.PropBag = resources.GetString("c1TrueDBGrid30.PropBag");
			// 
			// c1DockingTabPage19
			// 
			this.c1DockingTabPage19.Controls.Add(this.c1TrueDBGrid31);
			this.c1DockingTabPage19.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage19.Name = "c1DockingTabPage19";
			this.c1DockingTabPage19.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage19.TabIndex = 12;
			this.c1DockingTabPage19.Text = "Fixed Header";
			// 
			// c1TrueDBGrid31
			// 
			this.c1TrueDBGrid31.CaptionHeight = 17;
			this.c1TrueDBGrid31.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid31.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid31.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid31.Images"))));
			this.c1TrueDBGrid31.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid31.Name = "c1TrueDBGrid31";
			this.c1TrueDBGrid31.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid31.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid31.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid31.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid31.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid31.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid31.PrintInfo.PageSettings")));
			this.c1TrueDBGrid31.RowHeight = 15;
			this.c1TrueDBGrid31.Size = new System.Drawing.Size(979, 140);
			this.c1TrueDBGrid31.TabIndex = 16;
			this.c1TrueDBGrid31.Text = "c1TrueDBGrid32";
			this.c1TrueDBGrid31.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid31.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid31.PropBag = resources.GetString("c1TrueDBGrid31.PropBag");
			// 
			// c1DockingTabPage13
			// 
			this.c1DockingTabPage13.Controls.Add(this.c1TrueDBGrid19);
			this.c1DockingTabPage13.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage13.Name = "c1DockingTabPage13";
			this.c1DockingTabPage13.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage13.TabIndex = 7;
			this.c1DockingTabPage13.Text = "Audit Trail";
			// 
			// c1TrueDBGrid19
			// 
			this.c1TrueDBGrid19.CaptionHeight = 17;
			this.c1TrueDBGrid19.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid19.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid19.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid19.Images"))));
			this.c1TrueDBGrid19.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid19.Name = "c1TrueDBGrid19";
			this.c1TrueDBGrid19.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid19.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid19.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid19.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid19.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid19.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid19.PrintInfo.PageSettings")));
			this.c1TrueDBGrid19.RowHeight = 15;
			this.c1TrueDBGrid19.Size = new System.Drawing.Size(979, 140);
			this.c1TrueDBGrid19.TabIndex = 7;
			this.c1TrueDBGrid19.Text = "c1TrueDBGrid17";
			this.c1TrueDBGrid19.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid19.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid19.PropBag = resources.GetString("c1TrueDBGrid19.PropBag");
			// 
			// c1DockingTabPage22
			// 
			this.c1DockingTabPage22.Controls.Add(this.c1SplitContainer12);
			this.c1DockingTabPage22.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage22.Name = "c1DockingTabPage22";
			this.c1DockingTabPage22.Size = new System.Drawing.Size(979, 140);
			this.c1DockingTabPage22.TabIndex = 15;
			this.c1DockingTabPage22.Text = "Data Definition";
			// 
			// c1SplitContainer12
			// 
			this.c1SplitContainer12.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer12.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer12.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer12.Name = "c1SplitContainer12";
			this.c1SplitContainer12.Panels.Add(this.c1SplitterPanel26);
			this.c1SplitContainer12.Panels.Add(this.c1SplitterPanel27);
			this.c1SplitContainer12.Size = new System.Drawing.Size(979, 140);
			this.c1SplitContainer12.TabIndex = 14;
			// 
			// c1SplitterPanel26
			// 
			this.c1SplitterPanel26.Collapsible = true;
			this.c1SplitterPanel26.Controls.Add(this.c1TrueDBGrid34);
			this.c1SplitterPanel26.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel26.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel26.Name = "c1SplitterPanel26";
			this.c1SplitterPanel26.Size = new System.Drawing.Size(481, 140);
			this.c1SplitterPanel26.SizeRatio = 50.051D;
			this.c1SplitterPanel26.TabIndex = 0;
			this.c1SplitterPanel26.Width = 481;
			// 
			// c1TrueDBGrid34
			// 
			this.c1TrueDBGrid34.CaptionHeight = 17;
			this.c1TrueDBGrid34.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid34.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid34.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid34.Images"))));
			this.c1TrueDBGrid34.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid34.Name = "c1TrueDBGrid34";
			this.c1TrueDBGrid34.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid34.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid34.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid34.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid34.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid34.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid34.PrintInfo.PageSettings")));
			this.c1TrueDBGrid34.RowHeight = 15;
			this.c1TrueDBGrid34.Size = new System.Drawing.Size(481, 140);
			this.c1TrueDBGrid34.TabIndex = 14;
			this.c1TrueDBGrid34.Text = "c1TrueDBGrid37";
			this.c1TrueDBGrid34.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid34.PropBag = resources.GetString("c1TrueDBGrid34.PropBag");
			// 
			// c1SplitterPanel27
			// 
			this.c1SplitterPanel27.Collapsible = true;
			this.c1SplitterPanel27.Controls.Add(this.c1TrueDBGrid35);
			this.c1SplitterPanel27.Height = 140;
			this.c1SplitterPanel27.Location = new System.Drawing.Point(492, 0);
			this.c1SplitterPanel27.Name = "c1SplitterPanel27";
			this.c1SplitterPanel27.Size = new System.Drawing.Size(487, 140);
			this.c1SplitterPanel27.TabIndex = 1;
			// 
			// c1TrueDBGrid35
			// 
			this.c1TrueDBGrid35.CaptionHeight = 17;
			this.c1TrueDBGrid35.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid35.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid35.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid35.Images"))));
			this.c1TrueDBGrid35.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid35.Name = "c1TrueDBGrid35";
			this.c1TrueDBGrid35.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid35.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid35.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid35.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid35.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid35.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid35.PrintInfo.PageSettings")));
			this.c1TrueDBGrid35.RowHeight = 15;
			this.c1TrueDBGrid35.Size = new System.Drawing.Size(487, 140);
			this.c1TrueDBGrid35.TabIndex = 14;
			this.c1TrueDBGrid35.Text = "c1TrueDBGrid38";
			this.c1TrueDBGrid35.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid35.PropBag = resources.GetString("c1TrueDBGrid35.PropBag");
			// 
			// c1DockingTabPage4
			// 
			this.c1DockingTabPage4.Controls.Add(this.c1TrueDBGrid27);
			this.c1DockingTabPage4.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage4.Name = "c1DockingTabPage4";
			this.c1DockingTabPage4.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage4.TabIndex = 1;
			this.c1DockingTabPage4.Text = "Hidden Tables";
			// 
			// c1TrueDBGrid27
			// 
			this.c1TrueDBGrid27.CaptionHeight = 17;
			this.c1TrueDBGrid27.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid27.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid27.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid27.Images"))));
			this.c1TrueDBGrid27.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid27.Name = "c1TrueDBGrid27";
			this.c1TrueDBGrid27.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid27.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid27.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid27.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid27.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid27.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid27.PrintInfo.PageSettings")));
			this.c1TrueDBGrid27.RowHeight = 15;
			this.c1TrueDBGrid27.Size = new System.Drawing.Size(979, 286);
			this.c1TrueDBGrid27.TabIndex = 13;
			this.c1TrueDBGrid27.Text = "c1TrueDBGrid27";
			this.c1TrueDBGrid27.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid27.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid27.PropBag = resources.GetString("c1TrueDBGrid27.PropBag");
			// 
			// c1DockingTabPage5
			// 
			this.c1DockingTabPage5.Controls.Add(this.c1SplitContainer17);
			this.c1DockingTabPage5.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage5.Name = "c1DockingTabPage5";
			this.c1DockingTabPage5.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage5.TabIndex = 2;
			this.c1DockingTabPage5.Text = "Input Panels";
			// 
			// c1SplitContainer17
			// 
			this.c1SplitContainer17.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer17.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer17.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer17.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer17.Name = "c1SplitContainer17";
			this.c1SplitContainer17.Panels.Add(this.c1SplitterPanel36);
			this.c1SplitContainer17.Size = new System.Drawing.Size(979, 286);
			this.c1SplitContainer17.TabIndex = 3;
			// 
			// c1SplitterPanel36
			// 
			this.c1SplitterPanel36.Collapsible = true;
			this.c1SplitterPanel36.Controls.Add(this.c1TrueDBGrid28);
			this.c1SplitterPanel36.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel36.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel36.Name = "c1SplitterPanel36";
			this.c1SplitterPanel36.Size = new System.Drawing.Size(979, 283);
			this.c1SplitterPanel36.TabIndex = 0;
			this.c1SplitterPanel36.Width = 979;
			// 
			// c1TrueDBGrid28
			// 
			this.c1TrueDBGrid28.CaptionHeight = 17;
			this.c1TrueDBGrid28.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid28.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid28.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid28.Images"))));
			this.c1TrueDBGrid28.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid28.Name = "c1TrueDBGrid28";
			this.c1TrueDBGrid28.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid28.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid28.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid28.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid28.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid28.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid28.PrintInfo.PageSettings")));
			this.c1TrueDBGrid28.RowHeight = 15;
			this.c1TrueDBGrid28.Size = new System.Drawing.Size(979, 283);
			this.c1TrueDBGrid28.TabIndex = 14;
			this.c1TrueDBGrid28.Text = "c1TrueDBGrid28";
			this.c1TrueDBGrid28.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid28.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid28.PropBag = resources.GetString("c1TrueDBGrid28.PropBag");
			// 
			// c1DockingTabPage17
			// 
			this.c1DockingTabPage17.Controls.Add(this.c1TrueDBGrid29);
			this.c1DockingTabPage17.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage17.Name = "c1DockingTabPage17";
			this.c1DockingTabPage17.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage17.TabIndex = 3;
			this.c1DockingTabPage17.Text = "Captions";
			// 
			// c1TrueDBGrid29
			// 
			this.c1TrueDBGrid29.CaptionHeight = 17;
			this.c1TrueDBGrid29.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid29.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid29.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid29.Images"))));
			this.c1TrueDBGrid29.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid29.Name = "c1TrueDBGrid29";
			this.c1TrueDBGrid29.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid29.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid29.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid29.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid29.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid29.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid29.PrintInfo.PageSettings")));
			this.c1TrueDBGrid29.RowHeight = 15;
			this.c1TrueDBGrid29.Size = new System.Drawing.Size(979, 286);
			this.c1TrueDBGrid29.TabIndex = 14;
			this.c1TrueDBGrid29.Text = "c1TrueDBGrid29";
			this.c1TrueDBGrid29.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid29.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid29.PropBag = resources.GetString("c1TrueDBGrid29.PropBag");
			// 
			// c1DockingTabPage24
			// 
			this.c1DockingTabPage24.Controls.Add(this.c1SplitContainer11);
			this.c1DockingTabPage24.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage24.Name = "c1DockingTabPage24";
			this.c1DockingTabPage24.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage24.TabIndex = 5;
			this.c1DockingTabPage24.Text = "Reports";
			// 
			// c1SplitContainer11
			// 
			this.c1SplitContainer11.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer11.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer11.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer11.Name = "c1SplitContainer11";
			this.c1SplitContainer11.Panels.Add(this.c1SplitterPanel24);
			this.c1SplitContainer11.Panels.Add(this.c1SplitterPanel25);
			this.c1SplitContainer11.Size = new System.Drawing.Size(979, 286);
			this.c1SplitContainer11.TabIndex = 3;
			// 
			// c1SplitterPanel24
			// 
			this.c1SplitterPanel24.Collapsible = true;
			this.c1SplitterPanel24.Controls.Add(this.c1SplitContainer13);
			this.c1SplitterPanel24.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
			this.c1SplitterPanel24.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel24.Name = "c1SplitterPanel24";
			this.c1SplitterPanel24.Size = new System.Drawing.Size(481, 283);
			this.c1SplitterPanel24.TabIndex = 0;
			this.c1SplitterPanel24.Width = 481;
			// 
			// c1SplitContainer13
			// 
			this.c1SplitContainer13.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer13.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer13.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer13.Name = "c1SplitContainer13";
			this.c1SplitContainer13.Panels.Add(this.c1SplitterPanel28);
			this.c1SplitContainer13.Panels.Add(this.c1SplitterPanel29);
			this.c1SplitContainer13.Size = new System.Drawing.Size(481, 283);
			this.c1SplitContainer13.TabIndex = 6;
			// 
			// c1SplitterPanel28
			// 
			this.c1SplitterPanel28.Collapsible = true;
			this.c1SplitterPanel28.Controls.Add(this.c1TrueDBGrid23);
			this.c1SplitterPanel28.Height = 133;
			this.c1SplitterPanel28.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel28.Name = "c1SplitterPanel28";
			this.c1SplitterPanel28.Size = new System.Drawing.Size(481, 133);
			this.c1SplitterPanel28.TabIndex = 0;
			// 
			// c1TrueDBGrid23
			// 
			this.c1TrueDBGrid23.CaptionHeight = 17;
			this.c1TrueDBGrid23.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid23.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid23.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid23.Images"))));
			this.c1TrueDBGrid23.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid23.Name = "c1TrueDBGrid23";
			this.c1TrueDBGrid23.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid23.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid23.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid23.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid23.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid23.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid23.PrintInfo.PageSettings")));
			this.c1TrueDBGrid23.RowHeight = 15;
			this.c1TrueDBGrid23.Size = new System.Drawing.Size(481, 133);
			this.c1TrueDBGrid23.TabIndex = 14;
			this.c1TrueDBGrid23.Text = "c1TrueDBGrid22";
			this.c1TrueDBGrid23.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid23.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid23.PropBag = resources.GetString("c1TrueDBGrid23.PropBag");
			// 
			// c1SplitterPanel29
			// 
			this.c1SplitterPanel29.Collapsible = true;
			this.c1SplitterPanel29.Controls.Add(this.c1TrueDBGrid24);
			this.c1SplitterPanel29.Height = 139;
			this.c1SplitterPanel29.Location = new System.Drawing.Point(0, 144);
			this.c1SplitterPanel29.Name = "c1SplitterPanel29";
			this.c1SplitterPanel29.Size = new System.Drawing.Size(481, 139);
			this.c1SplitterPanel29.TabIndex = 1;
			// 
			// c1TrueDBGrid24
			// 
			this.c1TrueDBGrid24.CaptionHeight = 17;
			this.c1TrueDBGrid24.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid24.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid24.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid24.Images"))));
			this.c1TrueDBGrid24.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid24.Name = "c1TrueDBGrid24";
			this.c1TrueDBGrid24.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid24.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid24.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid24.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid24.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid24.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid24.PrintInfo.PageSettings")));
			this.c1TrueDBGrid24.RowHeight = 15;
			this.c1TrueDBGrid24.Size = new System.Drawing.Size(481, 139);
			this.c1TrueDBGrid24.TabIndex = 14;
			this.c1TrueDBGrid24.Text = "c1TrueDBGrid23";
			this.c1TrueDBGrid24.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid24.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid24.PropBag = resources.GetString("c1TrueDBGrid24.PropBag");
			// 
			// c1SplitterPanel25
			// 
			this.c1SplitterPanel25.Collapsible = true;
			this.c1SplitterPanel25.Controls.Add(this.c1SplitContainer14);
			this.c1SplitterPanel25.Height = 283;
			this.c1SplitterPanel25.Location = new System.Drawing.Point(492, 0);
			this.c1SplitterPanel25.Name = "c1SplitterPanel25";
			this.c1SplitterPanel25.Size = new System.Drawing.Size(487, 283);
			this.c1SplitterPanel25.TabIndex = 1;
			// 
			// c1SplitContainer14
			// 
			this.c1SplitContainer14.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer14.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer14.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer14.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer14.Name = "c1SplitContainer14";
			this.c1SplitContainer14.Panels.Add(this.c1SplitterPanel30);
			this.c1SplitContainer14.Panels.Add(this.c1SplitterPanel31);
			this.c1SplitContainer14.Size = new System.Drawing.Size(487, 283);
			this.c1SplitContainer14.TabIndex = 7;
			// 
			// c1SplitterPanel30
			// 
			this.c1SplitterPanel30.Collapsible = true;
			this.c1SplitterPanel30.Controls.Add(this.c1TrueDBGrid25);
			this.c1SplitterPanel30.Height = 133;
			this.c1SplitterPanel30.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel30.Name = "c1SplitterPanel30";
			this.c1SplitterPanel30.Size = new System.Drawing.Size(487, 133);
			this.c1SplitterPanel30.TabIndex = 0;
			// 
			// c1TrueDBGrid25
			// 
			this.c1TrueDBGrid25.CaptionHeight = 17;
			this.c1TrueDBGrid25.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid25.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid25.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid25.Images"))));
			this.c1TrueDBGrid25.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid25.Name = "c1TrueDBGrid25";
			this.c1TrueDBGrid25.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid25.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid25.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid25.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid25.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid25.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid25.PrintInfo.PageSettings")));
			this.c1TrueDBGrid25.RowHeight = 15;
			this.c1TrueDBGrid25.Size = new System.Drawing.Size(487, 133);
			this.c1TrueDBGrid25.TabIndex = 14;
			this.c1TrueDBGrid25.Text = "c1TrueDBGrid24";
			this.c1TrueDBGrid25.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid25.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid25.PropBag = resources.GetString("c1TrueDBGrid25.PropBag");
			// 
			// c1SplitterPanel31
			// 
			this.c1SplitterPanel31.Collapsible = true;
			this.c1SplitterPanel31.Controls.Add(this.c1TrueDBGrid26);
			this.c1SplitterPanel31.Height = 139;
			this.c1SplitterPanel31.Location = new System.Drawing.Point(0, 144);
			this.c1SplitterPanel31.Name = "c1SplitterPanel31";
			this.c1SplitterPanel31.Size = new System.Drawing.Size(487, 139);
			this.c1SplitterPanel31.TabIndex = 1;
			// 
			// c1TrueDBGrid26
			// 
			this.c1TrueDBGrid26.CaptionHeight = 17;
			this.c1TrueDBGrid26.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid26.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid26.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid26.Images"))));
			this.c1TrueDBGrid26.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid26.Name = "c1TrueDBGrid26";
			this.c1TrueDBGrid26.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid26.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid26.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid26.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid26.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid26.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid26.PrintInfo.PageSettings")));
			this.c1TrueDBGrid26.RowHeight = 15;
			this.c1TrueDBGrid26.Size = new System.Drawing.Size(487, 139);
			this.c1TrueDBGrid26.TabIndex = 14;
			this.c1TrueDBGrid26.Text = "c1TrueDBGrid32";
			this.c1TrueDBGrid26.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid26.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid26.PropBag = resources.GetString("c1TrueDBGrid26.PropBag");
			// 
			// c1DockingTabPage23
			// 
			this.c1DockingTabPage23.Controls.Add(this.c1SplitContainer10);
			this.c1DockingTabPage23.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage23.Name = "c1DockingTabPage23";
			this.c1DockingTabPage23.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage23.TabIndex = 4;
			this.c1DockingTabPage23.Text = "DTS";
			// 
			// c1SplitContainer10
			// 
			this.c1SplitContainer10.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
			this.c1SplitContainer10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
			this.c1SplitContainer10.CollapsingCueColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(150)))));
			this.c1SplitContainer10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1SplitContainer10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.c1SplitContainer10.Location = new System.Drawing.Point(0, 0);
			this.c1SplitContainer10.Name = "c1SplitContainer10";
			this.c1SplitContainer10.Panels.Add(this.c1SplitterPanel22);
			this.c1SplitContainer10.Panels.Add(this.c1SplitterPanel23);
			this.c1SplitContainer10.Size = new System.Drawing.Size(979, 286);
			this.c1SplitContainer10.TabIndex = 3;
			// 
			// c1SplitterPanel22
			// 
			this.c1SplitterPanel22.Collapsible = true;
			this.c1SplitterPanel22.Controls.Add(this.c1TrueDBGrid21);
			this.c1SplitterPanel22.Height = 133;
			this.c1SplitterPanel22.Location = new System.Drawing.Point(0, 0);
			this.c1SplitterPanel22.Name = "c1SplitterPanel22";
			this.c1SplitterPanel22.Size = new System.Drawing.Size(979, 133);
			this.c1SplitterPanel22.TabIndex = 0;
			this.c1SplitterPanel22.Width = 979;
			// 
			// c1TrueDBGrid21
			// 
			this.c1TrueDBGrid21.CaptionHeight = 17;
			this.c1TrueDBGrid21.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid21.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid21.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid21.Images"))));
			this.c1TrueDBGrid21.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid21.Name = "c1TrueDBGrid21";
			this.c1TrueDBGrid21.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid21.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid21.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid21.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid21.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid21.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid21.PrintInfo.PageSettings")));
			this.c1TrueDBGrid21.RowHeight = 15;
			this.c1TrueDBGrid21.Size = new System.Drawing.Size(979, 133);
			this.c1TrueDBGrid21.TabIndex = 10;
			this.c1TrueDBGrid21.Text = "c1TrueDBGrid21";
			this.c1TrueDBGrid21.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid21.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid21.PropBag = resources.GetString("c1TrueDBGrid21.PropBag");
			// 
			// c1SplitterPanel23
			// 
			this.c1SplitterPanel23.Collapsible = true;
			this.c1SplitterPanel23.Controls.Add(this.c1TrueDBGrid22);
			this.c1SplitterPanel23.Height = 139;
			this.c1SplitterPanel23.Location = new System.Drawing.Point(0, 144);
			this.c1SplitterPanel23.Name = "c1SplitterPanel23";
			this.c1SplitterPanel23.Size = new System.Drawing.Size(979, 139);
			this.c1SplitterPanel23.TabIndex = 1;
			// 
			// c1TrueDBGrid22
			// 
			this.c1TrueDBGrid22.CaptionHeight = 17;
			this.c1TrueDBGrid22.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid22.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid22.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid22.Images"))));
			this.c1TrueDBGrid22.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid22.Name = "c1TrueDBGrid22";
			this.c1TrueDBGrid22.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid22.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid22.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid22.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid22.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid22.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid22.PrintInfo.PageSettings")));
			this.c1TrueDBGrid22.RowHeight = 15;
			this.c1TrueDBGrid22.Size = new System.Drawing.Size(979, 139);
			this.c1TrueDBGrid22.TabIndex = 10;
			this.c1TrueDBGrid22.Text = "c1TrueDBGrid21";
			this.c1TrueDBGrid22.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid22.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid22.PropBag = resources.GetString("c1TrueDBGrid22.PropBag");
			// 
			// c1DockingTabPage15
			// 
			this.c1DockingTabPage15.Controls.Add(this.c1TrueDBGrid33);
			this.c1DockingTabPage15.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage15.Name = "c1DockingTabPage15";
			this.c1DockingTabPage15.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage15.TabIndex = 7;
			this.c1DockingTabPage15.Text = "Dashboard";
			// 
			// c1TrueDBGrid33
			// 
			this.c1TrueDBGrid33.CaptionHeight = 17;
			this.c1TrueDBGrid33.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid33.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid33.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid33.Images"))));
			this.c1TrueDBGrid33.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid33.Name = "c1TrueDBGrid33";
			this.c1TrueDBGrid33.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid33.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid33.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid33.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid33.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid33.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid33.PrintInfo.PageSettings")));
			this.c1TrueDBGrid33.RowHeight = 15;
			this.c1TrueDBGrid33.Size = new System.Drawing.Size(979, 286);
			this.c1TrueDBGrid33.TabIndex = 14;
			this.c1TrueDBGrid33.Text = "c1TrueDBGrid36";
			this.c1TrueDBGrid33.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid33.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid33.PropBag = resources.GetString("c1TrueDBGrid33.PropBag");
			// 
			// c1DockingTabPage25
			// 
			this.c1DockingTabPage25.Controls.Add(this.c1TrueDBGrid32);
			this.c1DockingTabPage25.Location = new System.Drawing.Point(0, 24);
			this.c1DockingTabPage25.Name = "c1DockingTabPage25";
			this.c1DockingTabPage25.Size = new System.Drawing.Size(979, 286);
			this.c1DockingTabPage25.TabIndex = 6;
			this.c1DockingTabPage25.Text = "Systems";
			// 
			// c1TrueDBGrid32
			// 
			this.c1TrueDBGrid32.CaptionHeight = 17;
			this.c1TrueDBGrid32.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c1TrueDBGrid32.GroupByCaption = "Drag a column header here to group by that column";
			this.c1TrueDBGrid32.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid32.Images"))));
			this.c1TrueDBGrid32.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid32.Name = "c1TrueDBGrid32";
			this.c1TrueDBGrid32.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid32.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid32.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid32.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1TrueDBGrid32.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid32.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid32.PrintInfo.PageSettings")));
			this.c1TrueDBGrid32.RowHeight = 15;
			this.c1TrueDBGrid32.Size = new System.Drawing.Size(979, 286);
			this.c1TrueDBGrid32.TabIndex = 13;
			this.c1TrueDBGrid32.Text = "c1TrueDBGrid35";
			this.c1TrueDBGrid32.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid32.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Custom;
			this.c1TrueDBGrid32.PropBag = resources.GetString("c1TrueDBGrid32.PropBag");
			// 
			// splitContainer5
			// 
			this.splitContainer5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer5.Location = new System.Drawing.Point(0, 0);
			this.splitContainer5.Name = "splitContainer5";
			this.splitContainer5.Size = new System.Drawing.Size(760, 138);
			this.splitContainer5.SplitterDistance = 374;
			this.splitContainer5.TabIndex = 0;
			// 
			// splitContainer11
			// 
			this.splitContainer11.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer11.Location = new System.Drawing.Point(3, 3);
			this.splitContainer11.Name = "splitContainer11";
			this.splitContainer11.Size = new System.Drawing.Size(754, 132);
			this.splitContainer11.SplitterDistance = 278;
			this.splitContainer11.TabIndex = 0;
			// 
			// splitContainer13
			// 
			this.splitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer13.Location = new System.Drawing.Point(0, 0);
			this.splitContainer13.Name = "splitContainer13";
			this.splitContainer13.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer13.Size = new System.Drawing.Size(472, 132);
			this.splitContainer13.SplitterDistance = 55;
			this.splitContainer13.TabIndex = 0;
			// 
			// splitContainer12
			// 
			this.splitContainer12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer12.Location = new System.Drawing.Point(0, 0);
			this.splitContainer12.Name = "splitContainer12";
			this.splitContainer12.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer12.Size = new System.Drawing.Size(278, 132);
			this.splitContainer12.SplitterDistance = 55;
			this.splitContainer12.TabIndex = 0;
			// 
			// ViewerTemplateSetupV3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(979, 559);
			this.Controls.Add(this.splitContainer1);
			this.Name = "ViewerTemplateSetupV3";
			this.Text = "General Setup";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.splitContainer2.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer2)).EndInit();
			this.c1SplitContainer2.ResumeLayout(false);
			this.c1SplitterPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock3)).EndInit();
			this.c1CommandDock3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab1)).EndInit();
			this.c1DockingTab1.ResumeLayout(false);
			this.c1DockingTabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
			this.c1DockingTabPage2.ResumeLayout(false);
			this.splitContainer14.Panel1.ResumeLayout(false);
			this.splitContainer14.Panel1.PerformLayout();
			this.splitContainer14.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer14)).EndInit();
			this.splitContainer14.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.tabControl3.ResumeLayout(false);
			this.c1SplitterPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock1)).EndInit();
			this.c1CommandDock1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab2)).EndInit();
			this.c1DockingTab2.ResumeLayout(false);
			this.c1DockingTabPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer3)).EndInit();
			this.c1SplitContainer3.ResumeLayout(false);
			this.c1SplitterPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).EndInit();
			this.c1SplitterPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1CommandDock4)).EndInit();
			this.c1CommandDock4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1DockingTab3)).EndInit();
			this.c1DockingTab3.ResumeLayout(false);
			this.c1DockingTabPage6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).EndInit();
			this.c1DockingTabPage7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer4)).EndInit();
			this.c1SplitContainer4.ResumeLayout(false);
			this.c1SplitterPanel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid4)).EndInit();
			this.c1SplitterPanel8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid5)).EndInit();
			this.c1DockingTabPage8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer5)).EndInit();
			this.c1SplitContainer5.ResumeLayout(false);
			this.c1SplitterPanel9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid6)).EndInit();
			this.c1SplitterPanel10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid7)).EndInit();
			this.c1DockingTabPage9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer6)).EndInit();
			this.c1SplitContainer6.ResumeLayout(false);
			this.c1SplitterPanel11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid8)).EndInit();
			this.c1SplitterPanel12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid9)).EndInit();
			this.c1SplitterPanel13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid10)).EndInit();
			this.c1DockingTabPage10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer7)).EndInit();
			this.c1SplitContainer7.ResumeLayout(false);
			this.c1SplitterPanel14.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid11)).EndInit();
			this.c1SplitterPanel15.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid12)).EndInit();
			this.c1SplitterPanel16.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid15)).EndInit();
			this.c1DockingTabPage11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer9)).EndInit();
			this.c1SplitContainer9.ResumeLayout(false);
			this.c1SplitterPanel20.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid13)).EndInit();
			this.c1SplitterPanel21.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid14)).EndInit();
			this.c1DockingTabPage12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer8)).EndInit();
			this.c1SplitContainer8.ResumeLayout(false);
			this.c1SplitterPanel17.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid16)).EndInit();
			this.c1SplitterPanel18.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid17)).EndInit();
			this.c1SplitterPanel19.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid18)).EndInit();
			this.c1DockingTabPage14.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid20)).EndInit();
			this.c1DockingTabPage18.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid30)).EndInit();
			this.c1DockingTabPage19.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid31)).EndInit();
			this.c1DockingTabPage13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid19)).EndInit();
			this.c1DockingTabPage22.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer12)).EndInit();
			this.c1SplitContainer12.ResumeLayout(false);
			this.c1SplitterPanel26.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid34)).EndInit();
			this.c1SplitterPanel27.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid35)).EndInit();
			this.c1DockingTabPage4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid27)).EndInit();
			this.c1DockingTabPage5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer17)).EndInit();
			this.c1SplitContainer17.ResumeLayout(false);
			this.c1SplitterPanel36.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid28)).EndInit();
			this.c1DockingTabPage17.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid29)).EndInit();
			this.c1DockingTabPage24.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer11)).EndInit();
			this.c1SplitContainer11.ResumeLayout(false);
			this.c1SplitterPanel24.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer13)).EndInit();
			this.c1SplitContainer13.ResumeLayout(false);
			this.c1SplitterPanel28.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid23)).EndInit();
			this.c1SplitterPanel29.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid24)).EndInit();
			this.c1SplitterPanel25.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer14)).EndInit();
			this.c1SplitContainer14.ResumeLayout(false);
			this.c1SplitterPanel30.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid25)).EndInit();
			this.c1SplitterPanel31.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid26)).EndInit();
			this.c1DockingTabPage23.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1SplitContainer10)).EndInit();
			this.c1SplitContainer10.ResumeLayout(false);
			this.c1SplitterPanel22.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid21)).EndInit();
			this.c1SplitterPanel23.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid22)).EndInit();
			this.c1DockingTabPage15.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid33)).EndInit();
			this.c1DockingTabPage25.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid32)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer11)).EndInit();
			this.splitContainer11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer13)).EndInit();
			this.splitContainer13.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer12)).EndInit();
			this.splitContainer12.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
