namespace GarreNia
{
    partial class ExcelViewerForm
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
            this.excelViewer1 = new ExcelViewer.ExcelViewer();
            this.toolStripMacro = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBoxMacro = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonRunMacro = new System.Windows.Forms.ToolStripButton();
            this.toolStripMacro.SuspendLayout();
            this.SuspendLayout();
            // 
            // excelViewer1
            // 
            this.excelViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excelViewer1.Name = "excelViewer1";
            // 
            // toolStripMacro
            // 
            this.toolStripMacro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBoxMacro,
            this.toolStripButtonRunMacro});
            this.toolStripMacro.Name = "toolStripMacro";
            this.toolStripMacro.Visible = false;
            // 
            // toolStripComboBoxMacro
            // 
            this.toolStripComboBoxMacro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxMacro.Name = "toolStripComboBoxMacro";
            // 
            // toolStripButtonRunMacro
            // 
            this.toolStripButtonRunMacro.Name = "toolStripButtonRunMacro";
            this.toolStripButtonRunMacro.Text = "Run Macro";
            this.toolStripButtonRunMacro.Click += new System.EventHandler(this.toolStripButtonRunMacro_Click);
            // 
            // ExcelViewerForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.excelViewer1);
            this.Controls.Add(this.toolStripMacro);
            this.Name = "ExcelViewerForm";
            this.Text = "Excel Viewer";
            this.toolStripMacro.ResumeLayout(false);
            this.toolStripMacro.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ExcelViewer.ExcelViewer excelViewer1;
        private System.Windows.Forms.ToolStrip toolStripMacro;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxMacro;
        private System.Windows.Forms.ToolStripButton toolStripButtonRunMacro;
    }
}
