namespace GarreNia
{
    partial class T10ReportViewer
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
            this.tabControlViewer = new System.Windows.Forms.TabControl();
            this.SuspendLayout();
            // 
            // tabControlViewer
            // 
            this.tabControlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlViewer.Name = "tabControlViewer";
            // 
            // T10ReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.tabControlViewer);
            this.Name = "T10ReportViewer";
            this.Text = "T10 Report Viewer";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlViewer;
    }
}
