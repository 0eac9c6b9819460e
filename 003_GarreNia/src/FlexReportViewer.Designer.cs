namespace GarreNia
{
    partial class FlexReportViewer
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
            this.SuspendLayout();
            // 
            // FlexReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Name = "FlexReportViewer";
            this.Text = "Report";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
