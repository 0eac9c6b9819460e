namespace GarreNia
{
    partial class SchemaReportViewer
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
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.dataGridViewSchema = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.TextChanged += new System.EventHandler(this.textBoxFilter_TextChanged);
            // 
            // dataGridViewSchema
            // 
            this.dataGridViewSchema.AllowUserToAddRows = false;
            this.dataGridViewSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSchema.Name = "dataGridViewSchema";
            this.dataGridViewSchema.ReadOnly = true;
            // 
            // SchemaReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.dataGridViewSchema);
            this.Controls.Add(this.textBoxFilter);
            this.Name = "SchemaReportViewer";
            this.Text = "Database Schema";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.DataGridView dataGridViewSchema;
    }
}
