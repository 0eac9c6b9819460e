namespace ExcelViewer
{
    partial class ExcelViewer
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tabControlSheets = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabControlSheets
            // 
            this.tabControlSheets.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlSheets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSheets.Name = "tabControlSheets";
            // 
            // ExcelViewer
            // 
            this.Controls.Add(this.tabControlSheets);
            // RecordViewer finds the viewer by this name.
            this.Name = "excelViewer1";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlSheets;
    }
}
