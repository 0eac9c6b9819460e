namespace GarreNia
{
    partial class FlexPivotViewer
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
            this.dataGridViewPivot = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dataGridViewPivot
            // 
            this.dataGridViewPivot.AllowUserToAddRows = false;
            this.dataGridViewPivot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPivot.Name = "dataGridViewPivot";
            this.dataGridViewPivot.ReadOnly = true;
            // 
            // FlexPivotViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.dataGridViewPivot);
            this.Name = "FlexPivotViewer";
            this.Text = "Pivot";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridViewPivot;
    }
}
