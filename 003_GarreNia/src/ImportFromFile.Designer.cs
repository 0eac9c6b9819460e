namespace GarreNia
{
    partial class ImportFromFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportFromFile));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.textBoxDataFilter = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxProgressBar = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBoxExactMatch = new System.Windows.Forms.CheckBox();
            this.checkBoxOLEDB = new System.Windows.Forms.CheckBox();
            this.buttonLookupViewer = new System.Windows.Forms.Button();
            this.chkFirstRowColumnNames = new System.Windows.Forms.CheckBox();
            this.chkHasColumnFooter = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMappedColumnNames = new System.Windows.Forms.TextBox();
            this.checkBoxAddNotFoundRecord = new System.Windows.Forms.CheckBox();
            this.textBoxPrimaryKeys = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxFileType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonMergeToTable = new System.Windows.Forms.Button();
            this.comboBoxTargetTable = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtTableName = new System.Windows.Forms.TextBox();
            this.txtOwner = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTableName = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxExcelTableName = new System.Windows.Forms.TextBox();
            this.textBoxWorksheetName = new System.Windows.Forms.TextBox();
            this.lblOwner = new System.Windows.Forms.Label();
            this.gpbEncoding = new System.Windows.Forms.GroupBox();
            this.rdbOEM = new System.Windows.Forms.RadioButton();
            this.rdbUnicode = new System.Windows.Forms.RadioButton();
            this.rdbAnsi = new System.Windows.Forms.RadioButton();
            this.btnSave_Direct = new System.Windows.Forms.Button();
            this.gpbSeparator = new System.Windows.Forms.GroupBox();
            this.rdbComma = new System.Windows.Forms.RadioButton();
            this.txtSeparatorOtherChar = new System.Windows.Forms.TextBox();
            this.rdbSeparatorOther = new System.Windows.Forms.RadioButton();
            this.rdbTab = new System.Windows.Forms.RadioButton();
            this.rdbSemicolon = new System.Windows.Forms.RadioButton();
            this.lblProgress = new System.Windows.Forms.Label();
            this.txtFileToImport = new System.Windows.Forms.TextBox();
            this.btnSave_DataSet = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPreviewMappedData = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnMergeToDataGrid = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.chkCloseAfterExporting = new System.Windows.Forms.CheckBox();
            this.btnPreviewRawData = new System.Windows.Forms.Button();
            this.numSelectTop = new System.Windows.Forms.NumericUpDown();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.c1TrueDBGrid2 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.c1TrueDBGrid3 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gpbEncoding.SuspendLayout();
            this.gpbSeparator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSelectTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer4);
            this.splitContainer1.Size = new System.Drawing.Size(794, 491);
            this.splitContainer1.SplitterDistance = 369;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.textBoxDataFilter);
            this.splitContainer2.Panel1.Controls.Add(this.label9);
            this.splitContainer2.Panel1.Controls.Add(this.checkBoxProgressBar);
            this.splitContainer2.Panel1.Controls.Add(this.button2);
            this.splitContainer2.Panel1.Controls.Add(this.checkBoxExactMatch);
            this.splitContainer2.Panel1.Controls.Add(this.checkBoxOLEDB);
            this.splitContainer2.Panel1.Controls.Add(this.buttonLookupViewer);
            this.splitContainer2.Panel1.Controls.Add(this.chkFirstRowColumnNames);
            this.splitContainer2.Panel1.Controls.Add(this.chkHasColumnFooter);
            this.splitContainer2.Panel1.Controls.Add(this.label8);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxMappedColumnNames);
            this.splitContainer2.Panel1.Controls.Add(this.checkBoxAddNotFoundRecord);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxPrimaryKeys);
            this.splitContainer2.Panel1.Controls.Add(this.label7);
            this.splitContainer2.Panel1.Controls.Add(this.comboBoxFileType);
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            this.splitContainer2.Panel1.Controls.Add(this.buttonMergeToTable);
            this.splitContainer2.Panel1.Controls.Add(this.comboBoxTargetTable);
            this.splitContainer2.Panel1.Controls.Add(this.button1);
            this.splitContainer2.Panel1.Controls.Add(this.txtTableName);
            this.splitContainer2.Panel1.Controls.Add(this.txtOwner);
            this.splitContainer2.Panel1.Controls.Add(this.label2);
            this.splitContainer2.Panel1.Controls.Add(this.lblTableName);
            this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer2.Panel1.Controls.Add(this.lblOwner);
            this.splitContainer2.Panel1.Controls.Add(this.gpbEncoding);
            this.splitContainer2.Panel1.Controls.Add(this.btnSave_Direct);
            this.splitContainer2.Panel1.Controls.Add(this.gpbSeparator);
            this.splitContainer2.Panel1.Controls.Add(this.lblProgress);
            this.splitContainer2.Panel1.Controls.Add(this.txtFileToImport);
            this.splitContainer2.Panel1.Controls.Add(this.btnSave_DataSet);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.btnPreviewMappedData);
            this.splitContainer2.Panel1.Controls.Add(this.btnBrowse);
            this.splitContainer2.Panel1.Controls.Add(this.btnMergeToDataGrid);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            this.splitContainer2.Panel1.Controls.Add(this.chkCloseAfterExporting);
            this.splitContainer2.Panel1.Controls.Add(this.btnPreviewRawData);
            this.splitContainer2.Panel1.Controls.Add(this.numSelectTop);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(794, 369);
            this.splitContainer2.SplitterDistance = 245;
            this.splitContainer2.TabIndex = 0;
            // 
            // textBoxDataFilter
            // 
            this.textBoxDataFilter.Location = new System.Drawing.Point(100, 148);
            this.textBoxDataFilter.Name = "textBoxDataFilter";
            this.textBoxDataFilter.Size = new System.Drawing.Size(397, 20);
            this.textBoxDataFilter.TabIndex = 98;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 151);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 97;
            this.label9.Text = "Data Row Filter";
            // 
            // checkBoxProgressBar
            // 
            this.checkBoxProgressBar.AutoSize = true;
            this.checkBoxProgressBar.Location = new System.Drawing.Point(383, 80);
            this.checkBoxProgressBar.Name = "checkBoxProgressBar";
            this.checkBoxProgressBar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxProgressBar.Size = new System.Drawing.Size(114, 17);
            this.checkBoxProgressBar.TabIndex = 96;
            this.checkBoxProgressBar.Text = "Show progress bar";
            this.checkBoxProgressBar.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Enabled = false;
            this.button2.Location = new System.Drawing.Point(460, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(56, 22);
            this.button2.TabIndex = 58;
            this.button2.Text = "View";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // checkBoxExactMatch
            // 
            this.checkBoxExactMatch.AutoSize = true;
            this.checkBoxExactMatch.Location = new System.Drawing.Point(387, 175);
            this.checkBoxExactMatch.Name = "checkBoxExactMatch";
            this.checkBoxExactMatch.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxExactMatch.Size = new System.Drawing.Size(86, 17);
            this.checkBoxExactMatch.TabIndex = 57;
            this.checkBoxExactMatch.Text = "Exact Match";
            this.checkBoxExactMatch.UseVisualStyleBackColor = true;
            this.checkBoxExactMatch.CheckedChanged += new System.EventHandler(this.checkBoxExactMatch_CheckedChanged);
            // 
            // checkBoxOLEDB
            // 
            this.checkBoxOLEDB.AutoSize = true;
            this.checkBoxOLEDB.Location = new System.Drawing.Point(100, 222);
            this.checkBoxOLEDB.Name = "checkBoxOLEDB";
            this.checkBoxOLEDB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxOLEDB.Size = new System.Drawing.Size(62, 17);
            this.checkBoxOLEDB.TabIndex = 56;
            this.checkBoxOLEDB.Text = "OLEDB";
            this.checkBoxOLEDB.UseVisualStyleBackColor = true;
            // 
            // buttonLookupViewer
            // 
            this.buttonLookupViewer.Enabled = false;
            this.buttonLookupViewer.Location = new System.Drawing.Point(398, 55);
            this.buttonLookupViewer.Name = "buttonLookupViewer";
            this.buttonLookupViewer.Size = new System.Drawing.Size(99, 22);
            this.buttonLookupViewer.TabIndex = 55;
            this.buttonLookupViewer.Text = "Mapping Schema";
            this.buttonLookupViewer.UseVisualStyleBackColor = true;
            this.buttonLookupViewer.Click += new System.EventHandler(this.buttonLookupViewer_Click);
            // 
            // chkFirstRowColumnNames
            // 
            this.chkFirstRowColumnNames.AutoSize = true;
            this.chkFirstRowColumnNames.Checked = true;
            this.chkFirstRowColumnNames.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFirstRowColumnNames.Location = new System.Drawing.Point(99, 80);
            this.chkFirstRowColumnNames.Name = "chkFirstRowColumnNames";
            this.chkFirstRowColumnNames.Size = new System.Drawing.Size(116, 17);
            this.chkFirstRowColumnNames.TabIndex = 21;
            this.chkFirstRowColumnNames.Text = "Has column names";
            this.chkFirstRowColumnNames.UseVisualStyleBackColor = true;
            // 
            // chkHasColumnFooter
            // 
            this.chkHasColumnFooter.AutoSize = true;
            this.chkHasColumnFooter.Location = new System.Drawing.Point(251, 80);
            this.chkHasColumnFooter.Name = "chkHasColumnFooter";
            this.chkHasColumnFooter.Size = new System.Drawing.Size(117, 17);
            this.chkHasColumnFooter.TabIndex = 24;
            this.chkHasColumnFooter.Text = "Has column footers";
            this.chkHasColumnFooter.UseVisualStyleBackColor = true;
            this.chkHasColumnFooter.CheckedChanged += new System.EventHandler(this.chkHasColumnFooter_CheckedChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 103);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 26);
            this.label8.TabIndex = 54;
            this.label8.Text = "Mapped Column \r\nNames";
            // 
            // textBoxMappedColumnNames
            // 
            this.textBoxMappedColumnNames.Location = new System.Drawing.Point(99, 103);
            this.textBoxMappedColumnNames.Multiline = true;
            this.textBoxMappedColumnNames.Name = "textBoxMappedColumnNames";
            this.textBoxMappedColumnNames.Size = new System.Drawing.Size(398, 39);
            this.textBoxMappedColumnNames.TabIndex = 53;
            // 
            // checkBoxAddNotFoundRecord
            // 
            this.checkBoxAddNotFoundRecord.AutoSize = true;
            this.checkBoxAddNotFoundRecord.Location = new System.Drawing.Point(497, 175);
            this.checkBoxAddNotFoundRecord.Name = "checkBoxAddNotFoundRecord";
            this.checkBoxAddNotFoundRecord.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxAddNotFoundRecord.Size = new System.Drawing.Size(127, 17);
            this.checkBoxAddNotFoundRecord.TabIndex = 52;
            this.checkBoxAddNotFoundRecord.Text = "AddNotFoundRecord";
            this.checkBoxAddNotFoundRecord.UseVisualStyleBackColor = true;
            // 
            // textBoxPrimaryKeys
            // 
            this.textBoxPrimaryKeys.Location = new System.Drawing.Point(99, 174);
            this.textBoxPrimaryKeys.Name = "textBoxPrimaryKeys";
            this.textBoxPrimaryKeys.Size = new System.Drawing.Size(282, 20);
            this.textBoxPrimaryKeys.TabIndex = 51;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 13);
            this.label7.TabIndex = 50;
            this.label7.Text = "Primary keys:";
            // 
            // comboBoxFileType
            // 
            this.comboBoxFileType.FormattingEnabled = true;
            this.comboBoxFileType.Items.AddRange(new object[] {
            "CSV",
            "XML",
            "XLSX"});
            this.comboBoxFileType.Location = new System.Drawing.Point(100, 30);
            this.comboBoxFileType.Name = "comboBoxFileType";
            this.comboBoxFileType.Size = new System.Drawing.Size(292, 21);
            this.comboBoxFileType.TabIndex = 49;
            this.comboBoxFileType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFileType_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "Destination table";
            // 
            // buttonMergeToTable
            // 
            this.buttonMergeToTable.Location = new System.Drawing.Point(430, 205);
            this.buttonMergeToTable.Name = "buttonMergeToTable";
            this.buttonMergeToTable.Size = new System.Drawing.Size(131, 25);
            this.buttonMergeToTable.TabIndex = 47;
            this.buttonMergeToTable.Text = "Merge to data table";
            this.buttonMergeToTable.UseVisualStyleBackColor = true;
            this.buttonMergeToTable.Click += new System.EventHandler(this.buttonMergeToTable_Click);
            // 
            // comboBoxTargetTable
            // 
            this.comboBoxTargetTable.FormattingEnabled = true;
            this.comboBoxTargetTable.Location = new System.Drawing.Point(100, 55);
            this.comboBoxTargetTable.Name = "comboBoxTargetTable";
            this.comboBoxTargetTable.Size = new System.Drawing.Size(292, 21);
            this.comboBoxTargetTable.TabIndex = 46;
            this.comboBoxTargetTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetTable_SelectedIndexChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(693, 205);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(71, 25);
            this.button1.TabIndex = 45;
            this.button1.Text = "Reset";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtTableName
            // 
            this.txtTableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTableName.Location = new System.Drawing.Point(842, 96);
            this.txtTableName.Name = "txtTableName";
            this.txtTableName.Size = new System.Drawing.Size(112, 20);
            this.txtTableName.TabIndex = 44;
            this.txtTableName.Visible = false;
            // 
            // txtOwner
            // 
            this.txtOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtOwner.Location = new System.Drawing.Point(846, 71);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.Size = new System.Drawing.Size(87, 20);
            this.txtOwner.TabIndex = 43;
            this.txtOwner.Text = "dbo";
            this.txtOwner.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 39;
            this.label2.Text = "File type:";
            // 
            // lblTableName
            // 
            this.lblTableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new System.Drawing.Point(770, 99);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new System.Drawing.Size(66, 13);
            this.lblTableName.TabIndex = 42;
            this.lblTableName.Text = "Table name:";
            this.lblTableName.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxExcelTableName);
            this.groupBox1.Controls.Add(this.textBoxWorksheetName);
            this.groupBox1.Location = new System.Drawing.Point(530, 103);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(223, 66);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Structure";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 48;
            this.label6.Text = "Excel table name";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 47;
            this.label5.Text = "Worksheet name";
            // 
            // textBoxExcelTableName
            // 
            this.textBoxExcelTableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxExcelTableName.Location = new System.Drawing.Point(101, 40);
            this.textBoxExcelTableName.Name = "textBoxExcelTableName";
            this.textBoxExcelTableName.Size = new System.Drawing.Size(116, 20);
            this.textBoxExcelTableName.TabIndex = 46;
            this.textBoxExcelTableName.Text = "Table1";
            // 
            // textBoxWorksheetName
            // 
            this.textBoxWorksheetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxWorksheetName.Location = new System.Drawing.Point(100, 17);
            this.textBoxWorksheetName.Name = "textBoxWorksheetName";
            this.textBoxWorksheetName.Size = new System.Drawing.Size(117, 20);
            this.textBoxWorksheetName.TabIndex = 45;
            // 
            // lblOwner
            // 
            this.lblOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(780, 74);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(41, 13);
            this.lblOwner.TabIndex = 41;
            this.lblOwner.Text = "Owner:";
            this.lblOwner.Visible = false;
            // 
            // gpbEncoding
            // 
            this.gpbEncoding.Controls.Add(this.rdbOEM);
            this.gpbEncoding.Controls.Add(this.rdbUnicode);
            this.gpbEncoding.Controls.Add(this.rdbAnsi);
            this.gpbEncoding.Location = new System.Drawing.Point(668, 6);
            this.gpbEncoding.Name = "gpbEncoding";
            this.gpbEncoding.Size = new System.Drawing.Size(85, 94);
            this.gpbEncoding.TabIndex = 37;
            this.gpbEncoding.TabStop = false;
            this.gpbEncoding.Text = "Encoding";
            // 
            // rdbOEM
            // 
            this.rdbOEM.AutoSize = true;
            this.rdbOEM.Location = new System.Drawing.Point(6, 63);
            this.rdbOEM.Name = "rdbOEM";
            this.rdbOEM.Size = new System.Drawing.Size(49, 17);
            this.rdbOEM.TabIndex = 2;
            this.rdbOEM.Text = "OEM";
            this.rdbOEM.UseVisualStyleBackColor = true;
            // 
            // rdbUnicode
            // 
            this.rdbUnicode.AutoSize = true;
            this.rdbUnicode.Location = new System.Drawing.Point(6, 42);
            this.rdbUnicode.Name = "rdbUnicode";
            this.rdbUnicode.Size = new System.Drawing.Size(65, 17);
            this.rdbUnicode.TabIndex = 1;
            this.rdbUnicode.Text = "Unicode";
            this.rdbUnicode.UseVisualStyleBackColor = true;
            // 
            // rdbAnsi
            // 
            this.rdbAnsi.AutoSize = true;
            this.rdbAnsi.Checked = true;
            this.rdbAnsi.Location = new System.Drawing.Point(6, 19);
            this.rdbAnsi.Name = "rdbAnsi";
            this.rdbAnsi.Size = new System.Drawing.Size(50, 17);
            this.rdbAnsi.TabIndex = 0;
            this.rdbAnsi.TabStop = true;
            this.rdbAnsi.Text = "ANSI";
            this.rdbAnsi.UseVisualStyleBackColor = true;
            // 
            // btnSave_Direct
            // 
            this.btnSave_Direct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave_Direct.Location = new System.Drawing.Point(783, 13);
            this.btnSave_Direct.Name = "btnSave_Direct";
            this.btnSave_Direct.Size = new System.Drawing.Size(189, 28);
            this.btnSave_Direct.TabIndex = 40;
            this.btnSave_Direct.Text = "Save to database - directly";
            this.btnSave_Direct.UseVisualStyleBackColor = true;
            this.btnSave_Direct.Visible = false;
            // 
            // gpbSeparator
            // 
            this.gpbSeparator.Controls.Add(this.rdbComma);
            this.gpbSeparator.Controls.Add(this.txtSeparatorOtherChar);
            this.gpbSeparator.Controls.Add(this.rdbSeparatorOther);
            this.gpbSeparator.Controls.Add(this.rdbTab);
            this.gpbSeparator.Controls.Add(this.rdbSemicolon);
            this.gpbSeparator.Location = new System.Drawing.Point(530, 6);
            this.gpbSeparator.Name = "gpbSeparator";
            this.gpbSeparator.Size = new System.Drawing.Size(129, 94);
            this.gpbSeparator.TabIndex = 36;
            this.gpbSeparator.TabStop = false;
            this.gpbSeparator.Text = "Separator";
            this.gpbSeparator.Enter += new System.EventHandler(this.gpbSeparator_Enter);
            // 
            // rdbComma
            // 
            this.rdbComma.AutoSize = true;
            this.rdbComma.Checked = true;
            this.rdbComma.Location = new System.Drawing.Point(6, 19);
            this.rdbComma.Name = "rdbComma";
            this.rdbComma.Size = new System.Drawing.Size(60, 17);
            this.rdbComma.TabIndex = 4;
            this.rdbComma.TabStop = true;
            this.rdbComma.Text = "Comma";
            this.rdbComma.UseVisualStyleBackColor = true;
            this.rdbComma.CheckedChanged += new System.EventHandler(this.rdbComma_CheckedChanged);
            // 
            // txtSeparatorOtherChar
            // 
            this.txtSeparatorOtherChar.Location = new System.Drawing.Point(65, 65);
            this.txtSeparatorOtherChar.MaxLength = 1;
            this.txtSeparatorOtherChar.Name = "txtSeparatorOtherChar";
            this.txtSeparatorOtherChar.Size = new System.Drawing.Size(24, 20);
            this.txtSeparatorOtherChar.TabIndex = 3;
            this.txtSeparatorOtherChar.TextChanged += new System.EventHandler(this.txtSeparatorOtherChar_TextChanged);
            // 
            // rdbSeparatorOther
            // 
            this.rdbSeparatorOther.AutoSize = true;
            this.rdbSeparatorOther.Location = new System.Drawing.Point(5, 65);
            this.rdbSeparatorOther.Name = "rdbSeparatorOther";
            this.rdbSeparatorOther.Size = new System.Drawing.Size(54, 17);
            this.rdbSeparatorOther.TabIndex = 2;
            this.rdbSeparatorOther.Text = "Other:";
            this.rdbSeparatorOther.UseVisualStyleBackColor = true;
            // 
            // rdbTab
            // 
            this.rdbTab.AutoSize = true;
            this.rdbTab.Location = new System.Drawing.Point(77, 19);
            this.rdbTab.Name = "rdbTab";
            this.rdbTab.Size = new System.Drawing.Size(46, 17);
            this.rdbTab.TabIndex = 1;
            this.rdbTab.Text = "TAB";
            this.rdbTab.UseVisualStyleBackColor = true;
            // 
            // rdbSemicolon
            // 
            this.rdbSemicolon.AutoSize = true;
            this.rdbSemicolon.Location = new System.Drawing.Point(5, 42);
            this.rdbSemicolon.Name = "rdbSemicolon";
            this.rdbSemicolon.Size = new System.Drawing.Size(74, 17);
            this.rdbSemicolon.TabIndex = 0;
            this.rdbSemicolon.Text = "Semicolon";
            this.rdbSemicolon.UseVisualStyleBackColor = true;
            // 
            // lblProgress
            // 
            this.lblProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(842, 74);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(91, 13);
            this.lblProgress.TabIndex = 39;
            this.lblProgress.Text = "Imported: 0 row(s)";
            this.lblProgress.Visible = false;
            // 
            // txtFileToImport
            // 
            this.txtFileToImport.Location = new System.Drawing.Point(100, 6);
            this.txtFileToImport.Name = "txtFileToImport";
            this.txtFileToImport.Size = new System.Drawing.Size(292, 20);
            this.txtFileToImport.TabIndex = 35;
            this.txtFileToImport.TextChanged += new System.EventHandler(this.txtFileToImport_TextChanged);
            // 
            // btnSave_DataSet
            // 
            this.btnSave_DataSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave_DataSet.Location = new System.Drawing.Point(783, 43);
            this.btnSave_DataSet.Name = "btnSave_DataSet";
            this.btnSave_DataSet.Size = new System.Drawing.Size(174, 28);
            this.btnSave_DataSet.TabIndex = 38;
            this.btnSave_DataSet.Text = "Save to database - with DataSet";
            this.btnSave_DataSet.UseVisualStyleBackColor = true;
            this.btnSave_DataSet.Visible = false;
            this.btnSave_DataSet.Click += new System.EventHandler(this.btnSave_DataSet_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 34;
            this.label1.Text = "File to load:";
            // 
            // btnPreviewMappedData
            // 
            this.btnPreviewMappedData.Location = new System.Drawing.Point(291, 205);
            this.btnPreviewMappedData.Name = "btnPreviewMappedData";
            this.btnPreviewMappedData.Size = new System.Drawing.Size(133, 25);
            this.btnPreviewMappedData.TabIndex = 37;
            this.btnPreviewMappedData.Text = "Preview mapped data";
            this.btnPreviewMappedData.UseVisualStyleBackColor = true;
            this.btnPreviewMappedData.Click += new System.EventHandler(this.btnPreviewMappedData_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(398, 6);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(56, 22);
            this.btnBrowse.TabIndex = 33;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnMergeToDataGrid
            // 
            this.btnMergeToDataGrid.Location = new System.Drawing.Point(567, 205);
            this.btnMergeToDataGrid.Name = "btnMergeToDataGrid";
            this.btnMergeToDataGrid.Size = new System.Drawing.Size(120, 25);
            this.btnMergeToDataGrid.TabIndex = 36;
            this.btnMergeToDataGrid.Text = "Merge to data grid";
            this.btnMergeToDataGrid.UseVisualStyleBackColor = true;
            this.btnMergeToDataGrid.Click += new System.EventHandler(this.btnExportMappedData_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 198);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 34;
            this.label3.Text = "Select top";
            // 
            // chkCloseAfterExporting
            // 
            this.chkCloseAfterExporting.AutoSize = true;
            this.chkCloseAfterExporting.CheckAlign = System.Drawing.ContentAlignment.TopRight;
            this.chkCloseAfterExporting.Checked = true;
            this.chkCloseAfterExporting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCloseAfterExporting.Location = new System.Drawing.Point(641, 175);
            this.chkCloseAfterExporting.Name = "chkCloseAfterExporting";
            this.chkCloseAfterExporting.Size = new System.Drawing.Size(116, 17);
            this.chkCloseAfterExporting.TabIndex = 32;
            this.chkCloseAfterExporting.Text = "Close after merging";
            this.chkCloseAfterExporting.UseVisualStyleBackColor = true;
            // 
            // btnPreviewRawData
            // 
            this.btnPreviewRawData.Location = new System.Drawing.Point(194, 205);
            this.btnPreviewRawData.Name = "btnPreviewRawData";
            this.btnPreviewRawData.Size = new System.Drawing.Size(91, 25);
            this.btnPreviewRawData.TabIndex = 33;
            this.btnPreviewRawData.Text = "Get data";
            this.btnPreviewRawData.UseVisualStyleBackColor = true;
            this.btnPreviewRawData.Click += new System.EventHandler(this.btnPreviewRawData_Click);
            // 
            // numSelectTop
            // 
            this.numSelectTop.Location = new System.Drawing.Point(100, 196);
            this.numSelectTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSelectTop.Name = "numSelectTop";
            this.numSelectTop.Size = new System.Drawing.Size(62, 20);
            this.numSelectTop.TabIndex = 35;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.c1TrueDBGrid2);
            this.splitContainer3.Panel2.Controls.Add(this.c1TrueDBGrid3);
            this.splitContainer3.Size = new System.Drawing.Size(794, 120);
            this.splitContainer3.SplitterDistance = 384;
            this.splitContainer3.TabIndex = 0;
            // 
            // c1TrueDBGrid2
            // 
            this.c1TrueDBGrid2.AllowDelete = true;
            this.c1TrueDBGrid2.AlternatingRows = true;
            this.c1TrueDBGrid2.Caption = "Raw Data";
            this.c1TrueDBGrid2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid2.ExtendRightColumn = true;
            this.c1TrueDBGrid2.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid2.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
            this.c1TrueDBGrid2.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid2.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.c1TrueDBGrid2.PrintInfo.MeasurementPrinterName = null;
            this.c1TrueDBGrid2.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
            this.c1TrueDBGrid2.Size = new System.Drawing.Size(384, 120);
            this.c1TrueDBGrid2.TabIndex = 25;
            this.c1TrueDBGrid2.Text = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.UseCompatibleTextRendering = false;
            this.c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            // 
            // c1TrueDBGrid3
            // 
            this.c1TrueDBGrid3.AllowDelete = true;
            this.c1TrueDBGrid3.AlternatingRows = true;
            this.c1TrueDBGrid3.Caption = "Mapped Data";
            this.c1TrueDBGrid3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid3.ExtendRightColumn = true;
            this.c1TrueDBGrid3.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid3.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid3.Images"))));
            this.c1TrueDBGrid3.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid3.Name = "c1TrueDBGrid3";
            this.c1TrueDBGrid3.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid3.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid3.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid3.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.c1TrueDBGrid3.PrintInfo.MeasurementPrinterName = null;
            this.c1TrueDBGrid3.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid3.PrintInfo.PageSettings")));
            this.c1TrueDBGrid3.Size = new System.Drawing.Size(406, 120);
            this.c1TrueDBGrid3.TabIndex = 25;
            this.c1TrueDBGrid3.Text = "c1TrueDBGrid3";
            this.c1TrueDBGrid3.UseCompatibleTextRendering = false;
            this.c1TrueDBGrid3.PropBag = resources.GetString("c1TrueDBGrid3.PropBag");
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Location = new System.Drawing.Point(0, 0);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Controls.Add(this.c1TrueDBGrid1);
            this.splitContainer4.Panel2Collapsed = true;
            this.splitContainer4.Size = new System.Drawing.Size(794, 118);
            this.splitContainer4.SplitterDistance = 475;
            this.splitContainer4.TabIndex = 0;
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowDelete = true;
            this.c1TrueDBGrid1.AlternatingRows = true;
            this.c1TrueDBGrid1.Caption = "Table Columns Mapping";
            this.c1TrueDBGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TrueDBGrid1.ExtendRightColumn = true;
            this.c1TrueDBGrid1.GroupByCaption = "Drag a column header here to group by that column";
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.Size = new System.Drawing.Size(794, 118);
            this.c1TrueDBGrid1.TabIndex = 26;
            this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // ImportFromFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 491);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ImportFromFile";
            this.Text = "Import From CSV File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportFromFile_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ImportFromFile_FormClosed);
            this.Load += new System.EventHandler(this.ImportFromCSV_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gpbEncoding.ResumeLayout(false);
            this.gpbEncoding.PerformLayout();
            this.gpbSeparator.ResumeLayout(false);
            this.gpbSeparator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSelectTop)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid3)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkFirstRowColumnNames;
        private System.Windows.Forms.CheckBox chkHasColumnFooter;
        private System.Windows.Forms.GroupBox gpbEncoding;
        private System.Windows.Forms.RadioButton rdbOEM;
        private System.Windows.Forms.RadioButton rdbUnicode;
        private System.Windows.Forms.RadioButton rdbAnsi;
        private System.Windows.Forms.GroupBox gpbSeparator;
        private System.Windows.Forms.RadioButton rdbComma;
        private System.Windows.Forms.TextBox txtSeparatorOtherChar;
        private System.Windows.Forms.RadioButton rdbSeparatorOther;
        private System.Windows.Forms.RadioButton rdbTab;
        private System.Windows.Forms.RadioButton rdbSemicolon;
        private System.Windows.Forms.TextBox txtFileToImport;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPreviewMappedData;
        private System.Windows.Forms.Button btnMergeToDataGrid;
        private System.Windows.Forms.CheckBox chkCloseAfterExporting;
        private System.Windows.Forms.NumericUpDown numSelectTop;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnPreviewRawData;
        private System.Windows.Forms.TextBox txtTableName;
        private System.Windows.Forms.TextBox txtOwner;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.Label lblOwner;
        private System.Windows.Forms.Button btnSave_Direct;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnSave_DataSet;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid2;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid3;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBoxTargetTable;
        private System.Windows.Forms.Button buttonMergeToTable;
        private System.Windows.Forms.ComboBox comboBoxFileType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxExcelTableName;
        private System.Windows.Forms.TextBox textBoxWorksheetName;
        private System.Windows.Forms.TextBox textBoxPrimaryKeys;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxAddNotFoundRecord;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxMappedColumnNames;
        private System.Windows.Forms.Button buttonLookupViewer;
        private System.Windows.Forms.CheckBox checkBoxOLEDB;
        private System.Windows.Forms.CheckBox checkBoxExactMatch;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.CheckBox checkBoxProgressBar;
        private System.Windows.Forms.TextBox textBoxDataFilter;
        private System.Windows.Forms.Label label9;
    }
}
