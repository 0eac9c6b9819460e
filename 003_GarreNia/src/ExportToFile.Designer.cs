namespace GarreNia
{
    partial class ExportToFile
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkedListBoxTables = new System.Windows.Forms.CheckedListBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelFormat = new System.Windows.Forms.Label();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.labelEncoding = new System.Windows.Forms.Label();
            this.comboBoxEncoding = new System.Windows.Forms.ComboBox();
            this.checkBoxHeader = new System.Windows.Forms.CheckBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelMain = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // checkedListBoxTables
            // 
            this.checkedListBoxTables.CheckOnClick = true;
            this.checkedListBoxTables.Dock = System.Windows.Forms.DockStyle.Left;
            this.checkedListBoxTables.IntegralHeight = false;
            this.checkedListBoxTables.Name = "checkedListBoxTables";
            this.checkedListBoxTables.Size = new System.Drawing.Size(180, 200);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelFormat, this.comboBoxFormat, this.labelEncoding, this.comboBoxEncoding, this.checkBoxHeader,
            this.labelFileName, this.textBoxFileName, this.buttonBrowse, this.buttonExport, this.buttonClose});
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // fields
            // 
            this.labelFormat.AutoSize = true;
            this.labelFormat.Text = "Format";
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Width = 200;
            this.flowLayoutPanel1.SetFlowBreak(this.comboBoxFormat, true);
            this.labelEncoding.AutoSize = true;
            this.labelEncoding.Text = "Encoding";
            this.comboBoxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.flowLayoutPanel1.SetFlowBreak(this.comboBoxEncoding, true);
            this.checkBoxHeader.AutoSize = true;
            this.checkBoxHeader.Checked = true;
            this.checkBoxHeader.Text = "Column names in the first row";
            this.flowLayoutPanel1.SetFlowBreak(this.checkBoxHeader, true);
            this.labelFileName.AutoSize = true;
            this.labelFileName.Text = "File";
            this.textBoxFileName.Width = 240;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Width = 30;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.flowLayoutPanel1.SetFlowBreak(this.buttonBrowse, true);
            this.buttonExport.Text = "Export";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panelMain: one root control, so a host can move it into its own container
            // 
            this.panelMain.Size = new System.Drawing.Size(520, 220);
            this.panelMain.Controls.Add(this.flowLayoutPanel1);
            this.panelMain.Controls.Add(this.checkedListBoxTables);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            // 
            // ExportToFile
            // 
            this.ClientSize = new System.Drawing.Size(520, 220);
            this.Controls.Add(this.panelMain);
            this.Name = "ExportToFile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export to File";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.CheckedListBox checkedListBoxTables;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelFormat;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        private System.Windows.Forms.Label labelEncoding;
        private System.Windows.Forms.ComboBox comboBoxEncoding;
        private System.Windows.Forms.CheckBox checkBoxHeader;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonClose;
    }
}
