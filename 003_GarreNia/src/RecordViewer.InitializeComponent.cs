/*
 * Builds the record viewer form as a three-panel splitter: a top strip of option, search, print,
 * theme and command controls, a bottom-tabbed grid area, and a hidden save/refresh/cancel/close
 * bar, each wired to its event handler.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.VisualBasic;
using C1.C1Report;
using System.Xml.XPath;
using CrystalDecisions.Shared;
using C1.Win.FlexReport;
#endregion

namespace GarreNia
{
    public partial class RecordViewer : Form, IRecordViewer, IReportViewer, IMDIParentButton
    {
        #region Designer generated code
        /// <summary>
        /// Layout is suspended on containers before their properties are set and resumed only at
        /// the end, so intermediate size and position changes do not trigger repeated relayouts.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (RecordViewer));
            tabControlMain = new System.Windows.Forms.TabControl();
            tabGridView = new System.Windows.Forms.TabPage();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            buttonMinimizeHyperlink = new System.Windows.Forms.Button();
            buttonCloseAllHyperlink = new System.Windows.Forms.Button();
            buttonMaximizeHyperlink = new System.Windows.Forms.Button();
            tabControlHyperlink = new System.Windows.Forms.TabControl();
            groupBox6 = new System.Windows.Forms.GroupBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            comboBoxDTS = new System.Windows.Forms.ComboBox();
            comboBoxPrintObject = new System.Windows.Forms.ComboBox();
            checkBoxHyperlinkInPanel = new System.Windows.Forms.CheckBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            comboBox2 = new System.Windows.Forms.ComboBox();
            comboBox1 = new System.Windows.Forms.ComboBox();
            checkBoxPictureInGrid = new System.Windows.Forms.CheckBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            checkAutoSave = new System.Windows.Forms.CheckBox();
            checkBoxModifiedRecords = new System.Windows.Forms.CheckBox();
            checkBoxAllowUpdate = new System.Windows.Forms.CheckBox();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            checkBoxPrintPreviewInPanel = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            checkBoxPanelCollapsed = new System.Windows.Forms.CheckBox();
            panel1 = new System.Windows.Forms.Panel();
            c1SplitContainer1 = new C1.Win.C1SplitContainer.C1SplitContainer();
            c1SplitterPanel1 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            groupBox9 = new System.Windows.Forms.GroupBox();
            checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            groupBox12 = new System.Windows.Forms.GroupBox();
            groupBox4 = new System.Windows.Forms.GroupBox();
            checkBoxRetrieveAllRecords = new System.Windows.Forms.CheckBox();
            checkBoxViewerInTabControl = new System.Windows.Forms.CheckBox();
            groupBox8 = new System.Windows.Forms.GroupBox();
            linkLabel3 = new System.Windows.Forms.LinkLabel();
            linkLabel2 = new System.Windows.Forms.LinkLabel();
            groupBox7 = new System.Windows.Forms.GroupBox();
            label6 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            checkBoxFullScreenPreview = new System.Windows.Forms.CheckBox();
            groupBox10 = new System.Windows.Forms.GroupBox();
            buttonFavMenu = new System.Windows.Forms.Button();
            buttonOpenDBLink = new System.Windows.Forms.Button();
            label9 = new System.Windows.Forms.Label();
            comboBoxFavourite = new System.Windows.Forms.ComboBox();
            label10 = new System.Windows.Forms.Label();
            comboBoxDBLink = new System.Windows.Forms.ComboBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            buttonOpenCommandLine = new System.Windows.Forms.Button();
            comboBoxTheme = new System.Windows.Forms.ComboBox();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            comboBoxCommandLine = new System.Windows.Forms.ComboBox();
            c1SplitterPanel2 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            c1SplitterPanel3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
            buttonLocalClose = new System.Windows.Forms.Button();
            buttonLocalCancelUpdate = new System.Windows.Forms.Button();
            groupBoxCommandButton = new System.Windows.Forms.GroupBox();
            buttonLocalRefresh = new System.Windows.Forms.Button();
            buttonLocalSave = new System.Windows.Forms.Button();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            c1ThemeController1 = new C1.Win.C1Themes.C1ThemeController();
            c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(components);
            tabControlMain.SuspendLayout();
            tabGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) splitContainer1).BeginInit();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) c1SplitContainer1).BeginInit();
            c1SplitContainer1.SuspendLayout();
            c1SplitterPanel1.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox12.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox3.SuspendLayout();
            c1SplitterPanel2.SuspendLayout();
            c1SplitterPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize) c1ThemeController1).BeginInit();
            SuspendLayout();
            // 
            // tabControlMain
            // 
            tabControlMain.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            tabControlMain.Controls.Add(tabGridView);
            tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlMain.Location = new System.Drawing.Point(0, 0);
            tabControlMain.Name = "tabControlMain";
            tabControlMain.SelectedIndex = 0;
            tabControlMain.Size = new System.Drawing.Size(1236, 402);
            tabControlMain.TabIndex = 44;
            tabControlMain.MouseDoubleClick += tabControlMain_MouseDoubleClick;
            // 
            // tabGridView
            // 
            tabGridView.Controls.Add(splitContainer1);
            tabGridView.Location = new System.Drawing.Point(4, 4);
            tabGridView.Name = "tabGridView";
            tabGridView.Padding = new System.Windows.Forms.Padding(3);
            tabGridView.Size = new System.Drawing.Size(1228, 376);
            tabGridView.TabIndex = 0;
            tabGridView.Text = "Main";
            tabGridView.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.Location = new System.Drawing.Point(3, 3);
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(buttonMinimizeHyperlink);
            splitContainer1.Panel2.Controls.Add(buttonCloseAllHyperlink);
            splitContainer1.Panel2.Controls.Add(buttonMaximizeHyperlink);
            splitContainer1.Panel2.Controls.Add(tabControlHyperlink);
            splitContainer1.Panel2MinSize = 60;
            splitContainer1.Size = new System.Drawing.Size(1222, 370);
            splitContainer1.SplitterDistance = 598;
            splitContainer1.TabIndex = 0;
            // 
            // buttonMinimizeHyperlink
            // 
            buttonMinimizeHyperlink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonMinimizeHyperlink.BackColor = System.Drawing.Color.Transparent;
            buttonMinimizeHyperlink.Image = (System.Drawing.Image) resources.GetObject("buttonMinimizeHyperlink.Image");
            buttonMinimizeHyperlink.Location = new System.Drawing.Point(1228, 0);
            buttonMinimizeHyperlink.Name = "buttonMinimizeHyperlink";
            buttonMinimizeHyperlink.Size = new System.Drawing.Size(25, 20);
            buttonMinimizeHyperlink.TabIndex = 49;
            buttonMinimizeHyperlink.UseVisualStyleBackColor = false;
            buttonMinimizeHyperlink.Click += buttonMinimizeHyperlink_Click;
            // 
            // buttonCloseAllHyperlink
            // 
            buttonCloseAllHyperlink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonCloseAllHyperlink.BackColor = System.Drawing.Color.Transparent;
            buttonCloseAllHyperlink.Image = (System.Drawing.Image) resources.GetObject("buttonCloseAllHyperlink.Image");
            buttonCloseAllHyperlink.Location = new System.Drawing.Point(1284, 0);
            buttonCloseAllHyperlink.Name = "buttonCloseAllHyperlink";
            buttonCloseAllHyperlink.Size = new System.Drawing.Size(25, 20);
            buttonCloseAllHyperlink.TabIndex = 48;
            buttonCloseAllHyperlink.UseVisualStyleBackColor = false;
            buttonCloseAllHyperlink.Click += buttonCloseAllHyperlink_Click;
            // 
            // buttonMaximizeHyperlink
            // 
            buttonMaximizeHyperlink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonMaximizeHyperlink.BackColor = System.Drawing.Color.Transparent;
            buttonMaximizeHyperlink.Image = (System.Drawing.Image) resources.GetObject("buttonMaximizeHyperlink.Image");
            buttonMaximizeHyperlink.Location = new System.Drawing.Point(1256, 0);
            buttonMaximizeHyperlink.Name = "buttonMaximizeHyperlink";
            buttonMaximizeHyperlink.Size = new System.Drawing.Size(25, 20);
            buttonMaximizeHyperlink.TabIndex = 47;
            buttonMaximizeHyperlink.UseVisualStyleBackColor = false;
            buttonMaximizeHyperlink.Click += buttonMaximizeHyperlink_Click;
            // 
            // tabControlHyperlink
            // 
            tabControlHyperlink.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControlHyperlink.Location = new System.Drawing.Point(0, 0);
            tabControlHyperlink.Name = "tabControlHyperlink";
            tabControlHyperlink.SelectedIndex = 0;
            tabControlHyperlink.Size = new System.Drawing.Size(620, 370);
            tabControlHyperlink.TabIndex = 0;
            tabControlHyperlink.SelectedIndexChanged += tabControlHyperlink_SelectedIndexChanged;
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(label2);
            groupBox6.Controls.Add(label1);
            groupBox6.Controls.Add(comboBoxDTS);
            groupBox6.Controls.Add(comboBoxPrintObject);
            groupBox6.Location = new System.Drawing.Point(302, 1);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(299, 60);
            groupBox6.TabIndex = 43;
            groupBox6.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(22, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 13);
            label2.TabIndex = 53;
            label2.Text = "DTS";
            c1SuperTooltip1.SetToolTip(label2, "Double-click here to set current DTS as the default value");
            label2.Click += label2_Click;
            label2.DoubleClick += label2_DoubleClick;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 12);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 13);
            label1.TabIndex = 52;
            label1.Text = "Preview";
            c1SuperTooltip1.SetToolTip(label1, "Double-click here to set current Report Catalog as the default value");
            label1.Click += label1_Click;
            label1.DoubleClick += label1_DoubleClick;
            // 
            // comboBoxDTS
            // 
            comboBoxDTS.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxDTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxDTS.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxDTS.FormattingEnabled = true;
            comboBoxDTS.Location = new System.Drawing.Point(65, 34);
            comboBoxDTS.Name = "comboBoxDTS";
            comboBoxDTS.Size = new System.Drawing.Size(228, 21);
            comboBoxDTS.TabIndex = 50;
            comboBoxDTS.SelectedIndexChanged += comboBoxDTS_SelectedIndexChanged;
            comboBoxDTS.KeyPress += comboBoxDTS_KeyPress;
            comboBoxDTS.MouseDoubleClick += comboBoxDTS_MouseDoubleClick;
            comboBoxDTS.MouseDown += comboBox_MouseDown;
            // 
            // comboBoxPrintObject
            // 
            comboBoxPrintObject.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxPrintObject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxPrintObject.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxPrintObject.FormattingEnabled = true;
            comboBoxPrintObject.Location = new System.Drawing.Point(65, 10);
            comboBoxPrintObject.Name = "comboBoxPrintObject";
            comboBoxPrintObject.Size = new System.Drawing.Size(228, 21);
            comboBoxPrintObject.TabIndex = 51;
            comboBoxPrintObject.SelectedIndexChanged += comboBoxPrintObject_SelectedIndexChanged;
            comboBoxPrintObject.KeyPress += comboBoxPrintObject_KeyPress;
            comboBoxPrintObject.MouseDoubleClick += comboBoxPrintObject_MouseDoubleClick;
            comboBoxPrintObject.MouseDown += comboBox_MouseDown;
            // 
            // checkBoxHyperlinkInPanel
            // 
            checkBoxHyperlinkInPanel.AutoSize = true;
            checkBoxHyperlinkInPanel.Checked = true;
            checkBoxHyperlinkInPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxHyperlinkInPanel.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxHyperlinkInPanel.Location = new System.Drawing.Point(6, 26);
            checkBoxHyperlinkInPanel.Name = "checkBoxHyperlinkInPanel";
            checkBoxHyperlinkInPanel.Size = new System.Drawing.Size(110, 17);
            checkBoxHyperlinkInPanel.TabIndex = 49;
            checkBoxHyperlinkInPanel.Text = "Hyperlink in panel";
            checkBoxHyperlinkInPanel.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(comboBox2);
            groupBox5.Controls.Add(comboBox1);
            groupBox5.Location = new System.Drawing.Point(156, 1);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(138, 60);
            groupBox5.TabIndex = 42;
            groupBox5.TabStop = false;
            // 
            // comboBox2
            // 
            comboBox2.FormattingEnabled = true;
            comboBox2.Location = new System.Drawing.Point(6, 34);
            comboBox2.Name = "comboBox2";
            comboBox2.Size = new System.Drawing.Size(126, 21);
            comboBox2.TabIndex = 25;
            comboBox2.Text = "SearchString";
            c1SuperTooltip1.SetToolTip(comboBox2, "Enter string to search");
            comboBox2.SelectedIndexChanged += comboBox2_SelectedIndexChanged;
            comboBox2.Enter += comboBox2_Enter;
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new System.Drawing.Point(6, 13);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(126, 21);
            comboBox1.TabIndex = 22;
            comboBox1.Text = "ColumnToSearch";
            c1SuperTooltip1.SetToolTip(comboBox1, "Enter column name to be searched");
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            comboBox1.Enter += comboBox1_Enter;
            // 
            // checkBoxPictureInGrid
            // 
            checkBoxPictureInGrid.AutoSize = true;
            checkBoxPictureInGrid.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxPictureInGrid.Location = new System.Drawing.Point(6, 10);
            checkBoxPictureInGrid.Name = "checkBoxPictureInGrid";
            checkBoxPictureInGrid.Size = new System.Drawing.Size(90, 17);
            checkBoxPictureInGrid.TabIndex = 48;
            checkBoxPictureInGrid.Text = "Picture in grid";
            checkBoxPictureInGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkAutoSave);
            groupBox1.Controls.Add(checkBoxModifiedRecords);
            groupBox1.Controls.Add(checkBoxAllowUpdate);
            groupBox1.Location = new System.Drawing.Point(37, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(29, 14);
            groupBox1.TabIndex = 40;
            groupBox1.TabStop = false;
            groupBox1.Visible = false;
            // 
            // checkAutoSave
            // 
            checkAutoSave.AutoSize = true;
            checkAutoSave.ForeColor = System.Drawing.SystemColors.Highlight;
            checkAutoSave.Location = new System.Drawing.Point(6, 7);
            checkAutoSave.Name = "checkAutoSave";
            checkAutoSave.Size = new System.Drawing.Size(74, 17);
            checkAutoSave.TabIndex = 18;
            checkAutoSave.Text = "Auto-save";
            checkAutoSave.UseVisualStyleBackColor = true;
            // 
            // checkBoxModifiedRecords
            // 
            checkBoxModifiedRecords.AutoSize = true;
            checkBoxModifiedRecords.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxModifiedRecords.Location = new System.Drawing.Point(5, 40);
            checkBoxModifiedRecords.Name = "checkBoxModifiedRecords";
            checkBoxModifiedRecords.Size = new System.Drawing.Size(109, 17);
            checkBoxModifiedRecords.TabIndex = 19;
            checkBoxModifiedRecords.Text = "Records Modified";
            checkBoxModifiedRecords.UseVisualStyleBackColor = true;
            checkBoxModifiedRecords.CheckedChanged += checkBoxModifiedRecords_CheckedChanged;
            checkBoxModifiedRecords.CheckStateChanged += checkBoxModifiedRecords_CheckStateChanged;
            // 
            // checkBoxAllowUpdate
            // 
            checkBoxAllowUpdate.AutoSize = true;
            checkBoxAllowUpdate.Checked = true;
            checkBoxAllowUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxAllowUpdate.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxAllowUpdate.Location = new System.Drawing.Point(6, 23);
            checkBoxAllowUpdate.Name = "checkBoxAllowUpdate";
            checkBoxAllowUpdate.Size = new System.Drawing.Size(87, 17);
            checkBoxAllowUpdate.TabIndex = 20;
            checkBoxAllowUpdate.Text = "Allow update";
            checkBoxAllowUpdate.UseVisualStyleBackColor = true;
            checkBoxAllowUpdate.CheckedChanged += checkBoxAllowUpdate_CheckedChanged;
            checkBoxAllowUpdate.CheckStateChanged += checkBoxAllowUpdate_CheckStateChanged;
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = "openFileDialog1";
            openFileDialog1.FileOk += openFileDialog1_FileOk;
            // 
            // checkBoxPrintPreviewInPanel
            // 
            checkBoxPrintPreviewInPanel.AutoSize = true;
            checkBoxPrintPreviewInPanel.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxPrintPreviewInPanel.Location = new System.Drawing.Point(6, 41);
            checkBoxPrintPreviewInPanel.Name = "checkBoxPrintPreviewInPanel";
            checkBoxPrintPreviewInPanel.Size = new System.Drawing.Size(125, 17);
            checkBoxPrintPreviewInPanel.TabIndex = 50;
            checkBoxPrintPreviewInPanel.Text = "PrintPreview in panel";
            checkBoxPrintPreviewInPanel.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBoxPictureInGrid);
            groupBox2.Controls.Add(checkBoxHyperlinkInPanel);
            groupBox2.Controls.Add(checkBoxPrintPreviewInPanel);
            groupBox2.Location = new System.Drawing.Point(114, 20);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(32, 60);
            groupBox2.TabIndex = 51;
            groupBox2.TabStop = false;
            groupBox2.Visible = false;
            // 
            // checkBoxPanelCollapsed
            // 
            checkBoxPanelCollapsed.AutoSize = true;
            checkBoxPanelCollapsed.Checked = true;
            checkBoxPanelCollapsed.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxPanelCollapsed.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxPanelCollapsed.Location = new System.Drawing.Point(6, 24);
            checkBoxPanelCollapsed.Name = "checkBoxPanelCollapsed";
            checkBoxPanelCollapsed.Size = new System.Drawing.Size(140, 17);
            checkBoxPanelCollapsed.TabIndex = 52;
            checkBoxPanelCollapsed.Text = "Toggle panel orientation";
            checkBoxPanelCollapsed.UseVisualStyleBackColor = true;
            checkBoxPanelCollapsed.CheckedChanged += checkBoxPanelCollapsed_CheckedChanged;
            // 
            // panel1
            // 
            panel1.Controls.Add(c1SplitContainer1);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1236, 513);
            panel1.TabIndex = 53;
            // 
            // c1SplitContainer1
            // 
            c1SplitContainer1.AutoSizeElement = C1.Framework.AutoSizeElement.Both;
            c1SplitContainer1.BackColor = System.Drawing.Color.FromArgb((int) (((byte) (207))), (int) (((byte) (221))), (int) (((byte) (238))));
            c1SplitContainer1.CollapsingAreaColor = System.Drawing.Color.FromArgb((int) (((byte) (240))), (int) (((byte) (245))), (int) (((byte) (250))));
            c1SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            c1SplitContainer1.FixedLineColor = System.Drawing.Color.FromArgb((int) (((byte) (145))), (int) (((byte) (166))), (int) (((byte) (194))));
            c1SplitContainer1.ForeColor = System.Drawing.Color.FromArgb((int) (((byte) (30))), (int) (((byte) (57))), (int) (((byte) (91))));
            c1SplitContainer1.Location = new System.Drawing.Point(0, 0);
            c1SplitContainer1.Name = "c1SplitContainer1";
            c1SplitContainer1.Panels.Add(c1SplitterPanel1);
            c1SplitContainer1.Panels.Add(c1SplitterPanel2);
            c1SplitContainer1.Panels.Add(c1SplitterPanel3);
            c1SplitContainer1.Size = new System.Drawing.Size(1236, 513);
            c1SplitContainer1.SplitterColor = System.Drawing.Color.FromArgb((int) (((byte) (145))), (int) (((byte) (166))), (int) (((byte) (194))));
            c1SplitContainer1.TabIndex = 75;
            c1ThemeController1.SetTheme(c1SplitContainer1, "(default)");
            c1SplitContainer1.ToolTipGradient = C1.Win.C1SplitContainer.ToolTipGradient.Yellow;
            c1SplitContainer1.UseParentVisualStyle = false;
            // 
            // c1SplitterPanel1
            // 
            c1SplitterPanel1.AutoScroll = true;
            c1SplitterPanel1.Collapsible = true;
            c1SplitterPanel1.Controls.Add(groupBox9);
            c1SplitterPanel1.Controls.Add(groupBox5);
            c1SplitterPanel1.Controls.Add(groupBox6);
            c1SplitterPanel1.Controls.Add(groupBox10);
            c1SplitterPanel1.Controls.Add(groupBox3);
            c1SplitterPanel1.Height = 73;
            c1SplitterPanel1.KeepRelativeSize = false;
            c1SplitterPanel1.Location = new System.Drawing.Point(0, 0);
            c1SplitterPanel1.MinHeight = 0;
            c1SplitterPanel1.Name = "c1SplitterPanel1";
            c1SplitterPanel1.ShowCloseButton = true;
            c1SplitterPanel1.Size = new System.Drawing.Size(1236, 66);
            c1SplitterPanel1.SizeRatio = 14.342D;
            c1SplitterPanel1.TabIndex = 0;
            c1SplitterPanel1.VisibleChanged += c1SplitterPanel1_VisibleChanged;
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(checkedListBox1);
            groupBox9.Controls.Add(groupBox12);
            groupBox9.Location = new System.Drawing.Point(7, 3);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(143, 58);
            groupBox9.TabIndex = 0;
            groupBox9.TabStop = false;
            c1ThemeController1.SetTheme(groupBox9, "(default)");
            // 
            // checkedListBox1
            // 
            checkedListBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            checkedListBox1.FormattingEnabled = true;
            checkedListBox1.Items.AddRange(new object[] {"Allow update", "Full screen preview", "Hyperlink in panel", "Picture in grid", "PrintPreview in panel", "Records modified", "Retrieve all records", "Toggle panel orientation", "Viewer in tab control"});
            checkedListBox1.Location = new System.Drawing.Point(3, 16);
            checkedListBox1.Name = "checkedListBox1";
            checkedListBox1.Size = new System.Drawing.Size(137, 39);
            checkedListBox1.TabIndex = 64;
            checkedListBox1.ItemCheck += checkedListBox1_ItemCheck;
            checkedListBox1.SelectedIndexChanged += checkedListBox1_SelectedIndexChanged;
            checkedListBox1.SelectedValueChanged += checkedListBox1_SelectedValueChanged;
            // 
            // groupBox12
            // 
            groupBox12.Controls.Add(groupBox1);
            groupBox12.Controls.Add(groupBox4);
            groupBox12.Controls.Add(groupBox8);
            groupBox12.Controls.Add(groupBox2);
            groupBox12.Controls.Add(checkBoxFullScreenPreview);
            groupBox12.Location = new System.Drawing.Point(93, 23);
            groupBox12.Name = "groupBox12";
            groupBox12.Size = new System.Drawing.Size(50, 26);
            groupBox12.TabIndex = 74;
            groupBox12.TabStop = false;
            groupBox12.Text = "groupBox12";
            c1ThemeController1.SetTheme(groupBox12, "(default)");
            groupBox12.Visible = false;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(checkBoxRetrieveAllRecords);
            groupBox4.Controls.Add(checkBoxViewerInTabControl);
            groupBox4.Controls.Add(checkBoxPanelCollapsed);
            groupBox4.Location = new System.Drawing.Point(58, 20);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(37, 60);
            groupBox4.TabIndex = 55;
            groupBox4.TabStop = false;
            groupBox4.Visible = false;
            // 
            // checkBoxRetrieveAllRecords
            // 
            checkBoxRetrieveAllRecords.AutoSize = true;
            checkBoxRetrieveAllRecords.Checked = true;
            checkBoxRetrieveAllRecords.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxRetrieveAllRecords.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxRetrieveAllRecords.Location = new System.Drawing.Point(6, 8);
            checkBoxRetrieveAllRecords.Name = "checkBoxRetrieveAllRecords";
            checkBoxRetrieveAllRecords.Size = new System.Drawing.Size(117, 17);
            checkBoxRetrieveAllRecords.TabIndex = 53;
            checkBoxRetrieveAllRecords.Text = "Retrieve all records";
            checkBoxRetrieveAllRecords.UseVisualStyleBackColor = true;
            // 
            // checkBoxViewerInTabControl
            // 
            checkBoxViewerInTabControl.AutoSize = true;
            checkBoxViewerInTabControl.Checked = true;
            checkBoxViewerInTabControl.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxViewerInTabControl.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxViewerInTabControl.Location = new System.Drawing.Point(6, 39);
            checkBoxViewerInTabControl.Name = "checkBoxViewerInTabControl";
            checkBoxViewerInTabControl.Size = new System.Drawing.Size(122, 17);
            checkBoxViewerInTabControl.TabIndex = 54;
            checkBoxViewerInTabControl.Text = "Viewer in tab control";
            checkBoxViewerInTabControl.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            groupBox8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            groupBox8.Controls.Add(linkLabel3);
            groupBox8.Controls.Add(linkLabel2);
            groupBox8.Controls.Add(groupBox7);
            groupBox8.Controls.Add(linkLabel1);
            groupBox8.Location = new System.Drawing.Point(-23, 17);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(67, 22);
            groupBox8.TabIndex = 57;
            groupBox8.TabStop = false;
            groupBox8.Text = "Cancell";
            groupBox8.Visible = false;
            // 
            // linkLabel3
            // 
            linkLabel3.AutoSize = true;
            linkLabel3.LinkColor = System.Drawing.SystemColors.Highlight;
            linkLabel3.Location = new System.Drawing.Point(17, 43);
            linkLabel3.Name = "linkLabel3";
            linkLabel3.Size = new System.Drawing.Size(29, 13);
            linkLabel3.TabIndex = 2;
            linkLabel3.TabStop = true;
            linkLabel3.Text = "Filter";
            linkLabel3.LinkClicked += linkLabel3_LinkClicked;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.LinkColor = System.Drawing.SystemColors.Highlight;
            linkLabel2.Location = new System.Drawing.Point(17, 29);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new System.Drawing.Size(26, 13);
            linkLabel2.TabIndex = 1;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "Sort";
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(label6);
            groupBox7.Controls.Add(label3);
            groupBox7.Controls.Add(label5);
            groupBox7.Controls.Add(label4);
            groupBox7.Location = new System.Drawing.Point(29, 15);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(265, 59);
            groupBox7.TabIndex = 60;
            groupBox7.TabStop = false;
            groupBox7.Text = "Pagination";
            groupBox7.Visible = false;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.ForeColor = System.Drawing.SystemColors.Highlight;
            label6.Location = new System.Drawing.Point(140, 14);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(43, 13);
            label6.TabIndex = 63;
            label6.Text = "DateTo";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.SystemColors.Highlight;
            label3.Location = new System.Drawing.Point(1, 16);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(39, 13);
            label3.TabIndex = 62;
            label3.Text = "DateFr";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.ForeColor = System.Drawing.SystemColors.Highlight;
            label5.Location = new System.Drawing.Point(1, 39);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(34, 13);
            label5.TabIndex = 58;
            label5.Text = "Fetch";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.SystemColors.Highlight;
            label4.Location = new System.Drawing.Point(109, 38);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(35, 13);
            label4.TabIndex = 56;
            label4.Text = "Offset";
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            linkLabel1.LinkColor = System.Drawing.SystemColors.Highlight;
            linkLabel1.Location = new System.Drawing.Point(17, 16);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(47, 13);
            linkLabel1.TabIndex = 0;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Updates";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // checkBoxFullScreenPreview
            // 
            checkBoxFullScreenPreview.AutoSize = true;
            checkBoxFullScreenPreview.Checked = true;
            checkBoxFullScreenPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            checkBoxFullScreenPreview.ForeColor = System.Drawing.SystemColors.Highlight;
            checkBoxFullScreenPreview.Location = new System.Drawing.Point(152, 30);
            checkBoxFullScreenPreview.Name = "checkBoxFullScreenPreview";
            checkBoxFullScreenPreview.Size = new System.Drawing.Size(125, 17);
            checkBoxFullScreenPreview.TabIndex = 65;
            checkBoxFullScreenPreview.Text = "PrintPreview in panel";
            checkBoxFullScreenPreview.UseVisualStyleBackColor = true;
            checkBoxFullScreenPreview.Visible = false;
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(buttonFavMenu);
            groupBox10.Controls.Add(buttonOpenDBLink);
            groupBox10.Controls.Add(label9);
            groupBox10.Controls.Add(comboBoxFavourite);
            groupBox10.Controls.Add(label10);
            groupBox10.Controls.Add(comboBoxDBLink);
            groupBox10.Location = new System.Drawing.Point(939, 2);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(285, 60);
            groupBox10.TabIndex = 66;
            groupBox10.TabStop = false;
            c1ThemeController1.SetTheme(groupBox10, "(default)");
            groupBox10.Visible = false;
            // 
            // buttonFavMenu
            // 
            buttonFavMenu.Image = (System.Drawing.Image) resources.GetObject("buttonFavMenu.Image");
            buttonFavMenu.Location = new System.Drawing.Point(247, 32);
            buttonFavMenu.Name = "buttonFavMenu";
            buttonFavMenu.Size = new System.Drawing.Size(27, 23);
            buttonFavMenu.TabIndex = 74;
            c1ThemeController1.SetTheme(buttonFavMenu, "(default)");
            c1SuperTooltip1.SetToolTip(buttonFavMenu, "Open Favourite Menu Interface");
            buttonFavMenu.UseVisualStyleBackColor = true;
            buttonFavMenu.Click += buttonFavMenu_Click;
            // 
            // buttonOpenDBLink
            // 
            buttonOpenDBLink.Image = (System.Drawing.Image) resources.GetObject("buttonOpenDBLink.Image");
            buttonOpenDBLink.Location = new System.Drawing.Point(247, 9);
            buttonOpenDBLink.Name = "buttonOpenDBLink";
            buttonOpenDBLink.Size = new System.Drawing.Size(27, 23);
            buttonOpenDBLink.TabIndex = 75;
            c1ThemeController1.SetTheme(buttonOpenDBLink, "(default)");
            c1SuperTooltip1.SetToolTip(buttonOpenDBLink, "Open DB Link Interface");
            buttonOpenDBLink.UseVisualStyleBackColor = true;
            buttonOpenDBLink.Click += buttonOpenDBLink_Click;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(3, 33);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(51, 13);
            label9.TabIndex = 55;
            label9.Text = "Favourite";
            c1ThemeController1.SetTheme(label9, "(default)");
            // 
            // comboBoxFavourite
            // 
            comboBoxFavourite.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxFavourite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxFavourite.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxFavourite.FormattingEnabled = true;
            comboBoxFavourite.Location = new System.Drawing.Point(65, 33);
            comboBoxFavourite.Name = "comboBoxFavourite";
            comboBoxFavourite.Size = new System.Drawing.Size(181, 21);
            comboBoxFavourite.TabIndex = 54;
            c1ThemeController1.SetTheme(comboBoxFavourite, "(default)");
            comboBoxFavourite.MouseDown += comboBox_MouseDown;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(6, 12);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(45, 13);
            label10.TabIndex = 53;
            label10.Text = "DB Link";
            // 
            // comboBoxDBLink
            // 
            comboBoxDBLink.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxDBLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxDBLink.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxDBLink.FormattingEnabled = true;
            comboBoxDBLink.Location = new System.Drawing.Point(65, 10);
            comboBoxDBLink.Name = "comboBoxDBLink";
            comboBoxDBLink.Size = new System.Drawing.Size(181, 21);
            comboBoxDBLink.TabIndex = 51;
            comboBoxDBLink.SelectedIndexChanged += comboBoxDBLink_SelectedIndexChanged;
            comboBoxDBLink.MouseDown += comboBox_MouseDown;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(buttonOpenCommandLine);
            groupBox3.Controls.Add(comboBoxTheme);
            groupBox3.Controls.Add(label8);
            groupBox3.Controls.Add(label7);
            groupBox3.Controls.Add(comboBoxCommandLine);
            groupBox3.Location = new System.Drawing.Point(607, 1);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(326, 60);
            groupBox3.TabIndex = 61;
            groupBox3.TabStop = false;
            // 
            // buttonOpenCommandLine
            // 
            buttonOpenCommandLine.Image = (System.Drawing.Image) resources.GetObject("buttonOpenCommandLine.Image");
            buttonOpenCommandLine.Location = new System.Drawing.Point(288, 9);
            buttonOpenCommandLine.Name = "buttonOpenCommandLine";
            buttonOpenCommandLine.Size = new System.Drawing.Size(23, 20);
            buttonOpenCommandLine.TabIndex = 56;
            buttonOpenCommandLine.Text = "...";
            c1ThemeController1.SetTheme(buttonOpenCommandLine, "(default)");
            c1SuperTooltip1.SetToolTip(buttonOpenCommandLine, "Open Command Line Interface DB link.");
            buttonOpenCommandLine.UseVisualStyleBackColor = true;
            buttonOpenCommandLine.Click += buttonOpenCommandLine_Click;
            // 
            // comboBoxTheme
            // 
            comboBoxTheme.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxTheme.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxTheme.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxTheme.FormattingEnabled = true;
            comboBoxTheme.Items.AddRange(C1.Win.C1Themes.C1ThemeController.GetThemes());
            comboBoxTheme.Location = new System.Drawing.Point(75, 33);
            comboBoxTheme.Name = "comboBoxTheme";
            comboBoxTheme.Size = new System.Drawing.Size(212, 21);
            comboBoxTheme.TabIndex = 55;
            comboBoxTheme.SelectedIndexChanged += comboBoxTheme_SelectedIndexChanged_1;
            comboBoxTheme.SelectedValueChanged += comboBoxTheme_SelectedValueChanged;
            comboBoxTheme.TextChanged += comboBoxTheme_TextChanged;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(20, 32);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(40, 13);
            label8.TabIndex = 54;
            label8.Text = "Theme";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 12);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(54, 13);
            label7.TabIndex = 53;
            label7.Text = "Command";
            c1SuperTooltip1.SetToolTip(label7, "Double-click here to set current Command Line Interface as the default value");
            label7.Click += label7_Click;
            label7.DoubleClick += label7_DoubleClick;
            // 
            // comboBoxCommandLine
            // 
            comboBoxCommandLine.Cursor = System.Windows.Forms.Cursors.Default;
            comboBoxCommandLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            comboBoxCommandLine.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            comboBoxCommandLine.FormattingEnabled = true;
            comboBoxCommandLine.Location = new System.Drawing.Point(75, 10);
            comboBoxCommandLine.Name = "comboBoxCommandLine";
            comboBoxCommandLine.Size = new System.Drawing.Size(212, 21);
            comboBoxCommandLine.TabIndex = 51;
            comboBoxCommandLine.SelectedIndexChanged += comboBoxCommandLine_SelectedIndexChanged;
            comboBoxCommandLine.MouseDown += comboBox_MouseDown;
            // 
            // c1SplitterPanel2
            // 
            c1SplitterPanel2.AutoScroll = true;
            c1SplitterPanel2.Controls.Add(tabControlMain);
            c1SplitterPanel2.Height = 402;
            c1SplitterPanel2.Location = new System.Drawing.Point(0, 77);
            c1SplitterPanel2.Name = "c1SplitterPanel2";
            c1SplitterPanel2.Size = new System.Drawing.Size(1236, 402);
            c1SplitterPanel2.SizeRatio = 93.056D;
            c1SplitterPanel2.TabIndex = 1;
            // 
            // c1SplitterPanel3
            // 
            c1SplitterPanel3.Controls.Add(buttonLocalClose);
            c1SplitterPanel3.Controls.Add(buttonLocalCancelUpdate);
            c1SplitterPanel3.Controls.Add(groupBoxCommandButton);
            c1SplitterPanel3.Controls.Add(buttonLocalRefresh);
            c1SplitterPanel3.Controls.Add(buttonLocalSave);
            c1SplitterPanel3.Height = 30;
            c1SplitterPanel3.Location = new System.Drawing.Point(0, 483);
            c1SplitterPanel3.MinHeight = 30;
            c1SplitterPanel3.MinWidth = 30;
            c1SplitterPanel3.Name = "c1SplitterPanel3";
            c1SplitterPanel3.Size = new System.Drawing.Size(1236, 30);
            c1SplitterPanel3.TabIndex = 2;
            c1SplitterPanel3.Visible = false;
            c1SplitterPanel3.Click += c1SplitterPanel3_Click;
            // 
            // buttonLocalClose
            // 
            buttonLocalClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonLocalClose.Image = (System.Drawing.Image) resources.GetObject("buttonLocalClose.Image");
            buttonLocalClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonLocalClose.Location = new System.Drawing.Point(714, 4);
            buttonLocalClose.Name = "buttonLocalClose";
            buttonLocalClose.Size = new System.Drawing.Size(67, 23);
            buttonLocalClose.TabIndex = 79;
            buttonLocalClose.Text = "Close";
            buttonLocalClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            c1ThemeController1.SetTheme(buttonLocalClose, "(default)");
            buttonLocalClose.UseVisualStyleBackColor = true;
            buttonLocalClose.Click += buttonLocalClose_Click;
            // 
            // buttonLocalCancelUpdate
            // 
            buttonLocalCancelUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonLocalCancelUpdate.Image = (System.Drawing.Image) resources.GetObject("buttonLocalCancelUpdate.Image");
            buttonLocalCancelUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonLocalCancelUpdate.Location = new System.Drawing.Point(628, 4);
            buttonLocalCancelUpdate.Name = "buttonLocalCancelUpdate";
            buttonLocalCancelUpdate.Size = new System.Drawing.Size(67, 23);
            buttonLocalCancelUpdate.TabIndex = 78;
            buttonLocalCancelUpdate.Text = "Cancel";
            buttonLocalCancelUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            c1ThemeController1.SetTheme(buttonLocalCancelUpdate, "(default)");
            c1SuperTooltip1.SetToolTip(buttonLocalCancelUpdate, "Cancel updates");
            buttonLocalCancelUpdate.UseVisualStyleBackColor = true;
            buttonLocalCancelUpdate.Click += buttonLocalCancelUpdate_Click;
            // 
            // groupBoxCommandButton
            // 
            groupBoxCommandButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            groupBoxCommandButton.Location = new System.Drawing.Point(847, 6);
            groupBoxCommandButton.Name = "groupBoxCommandButton";
            groupBoxCommandButton.Size = new System.Drawing.Size(61, 14);
            groupBoxCommandButton.TabIndex = 74;
            groupBoxCommandButton.TabStop = false;
            c1ThemeController1.SetTheme(groupBoxCommandButton, "(default)");
            // 
            // buttonLocalRefresh
            // 
            buttonLocalRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonLocalRefresh.Image = (System.Drawing.Image) resources.GetObject("buttonLocalRefresh.Image");
            buttonLocalRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonLocalRefresh.Location = new System.Drawing.Point(542, 4);
            buttonLocalRefresh.Name = "buttonLocalRefresh";
            buttonLocalRefresh.Size = new System.Drawing.Size(67, 23);
            buttonLocalRefresh.TabIndex = 77;
            buttonLocalRefresh.Text = "Refresh";
            buttonLocalRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            c1ThemeController1.SetTheme(buttonLocalRefresh, "(default)");
            c1SuperTooltip1.SetToolTip(buttonLocalRefresh, "Refresh datasource");
            buttonLocalRefresh.UseVisualStyleBackColor = true;
            buttonLocalRefresh.Click += buttonLocalRefresh_Click;
            // 
            // buttonLocalSave
            // 
            buttonLocalSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            buttonLocalSave.Image = (System.Drawing.Image) resources.GetObject("buttonLocalSave.Image");
            buttonLocalSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonLocalSave.Location = new System.Drawing.Point(458, 4);
            buttonLocalSave.Name = "buttonLocalSave";
            buttonLocalSave.Size = new System.Drawing.Size(67, 23);
            buttonLocalSave.TabIndex = 76;
            buttonLocalSave.Text = "Save";
            buttonLocalSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            c1ThemeController1.SetTheme(buttonLocalSave, "(default)");
            c1SuperTooltip1.SetToolTip(buttonLocalSave, "Save updates");
            buttonLocalSave.UseVisualStyleBackColor = true;
            buttonLocalSave.Click += buttonLocalSave_Click_1;
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // c1SuperTooltip1
            // 
            c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
            c1SuperTooltip1.IsBalloon = true;
            c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            c1ThemeController1.SetTheme(c1SuperTooltip1, "(default)");
            // 
            // RecordViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1236, 513);
            Controls.Add(panel1);
            Name = "RecordViewer";
            Text = "Record Viewer";
            Activated += RecordViewer_Activated;
            FormClosing += RecordViewer_FormClosing;
            Load += RecordViewer_Load;
            Enter += RecordViewer_Enter;
            KeyDown += RecordViewer_KeyDown;
            tabControlMain.ResumeLayout(false);
            tabGridView.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) c1SplitContainer1).EndInit();
            c1SplitContainer1.ResumeLayout(false);
            c1SplitterPanel1.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            groupBox12.ResumeLayout(false);
            groupBox12.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            c1SplitterPanel2.ResumeLayout(false);
            c1SplitterPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize) c1ThemeController1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
