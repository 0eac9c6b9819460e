namespace GarreNia
{
    partial class RecomputeFormula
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
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonWithUpdates = new System.Windows.Forms.RadioButton();
            this.radioButtonAdded = new System.Windows.Forms.RadioButton();
            this.buttonRecompute = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioButtonAll, this.radioButtonWithUpdates, this.radioButtonAdded, this.buttonRecompute, this.buttonCancel});
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // scope choices
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Checked = true;
            this.radioButtonAll.Text = "All rows";
            this.radioButtonWithUpdates.AutoSize = true;
            this.radioButtonWithUpdates.Text = "Rows with updates";
            this.radioButtonAdded.AutoSize = true;
            this.radioButtonAdded.Text = "Added rows only";
            this.buttonRecompute.Text = "Recompute";
            this.buttonRecompute.Click += new System.EventHandler(this.buttonRecompute_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // RecomputeFormula
            // 
            this.AcceptButton = this.buttonRecompute;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(220, 160);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecomputeFormula";
            this.Text = "Recompute Formula";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonWithUpdates;
        private System.Windows.Forms.RadioButton radioButtonAdded;
        private System.Windows.Forms.Button buttonRecompute;
        private System.Windows.Forms.Button buttonCancel;
    }
}
