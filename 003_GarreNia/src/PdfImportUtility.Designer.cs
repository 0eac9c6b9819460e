namespace GarreNia
{
    partial class PdfImportUtility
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
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelTargetTable = new System.Windows.Forms.Label();
            this.comboBoxTargetTable = new System.Windows.Forms.ComboBox();
            this.labelTextColumn = new System.Windows.Forms.Label();
            this.comboBoxTextColumn = new System.Windows.Forms.ComboBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.dataGridViewFields = new System.Windows.Forms.DataGridView();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelFileName, this.textBoxFileName, this.buttonBrowse, this.labelTargetTable, this.comboBoxTargetTable, this.labelTextColumn, this.comboBoxTextColumn, this.buttonImport});
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // fields
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Text = "PDF file";
            this.textBoxFileName.ReadOnly = true;
            this.textBoxFileName.Width = 260;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Width = 30;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.labelTargetTable.AutoSize = true;
            this.labelTargetTable.Text = "Target table";
            this.comboBoxTargetTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTargetTable.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetTable_SelectedIndexChanged);
            this.labelTextColumn.AutoSize = true;
            this.labelTextColumn.Text = "Text column";
            this.comboBoxTextColumn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // dataGridViewFields
            // 
            this.dataGridViewFields.AllowUserToAddRows = false;
            this.dataGridViewFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFields.Name = "dataGridViewFields";
            // 
            // PdfImportUtility
            // 
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.dataGridViewFields);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "PdfImportUtility";
            this.Text = "PDF Import";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelTargetTable;
        private System.Windows.Forms.ComboBox comboBoxTargetTable;
        private System.Windows.Forms.Label labelTextColumn;
        private System.Windows.Forms.ComboBox comboBoxTextColumn;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.DataGridView dataGridViewFields;
    }
}
