namespace GarreNia
{
    partial class AmortizationCalculatorV2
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
            this.panelInput = new System.Windows.Forms.FlowLayoutPanel();
            this.labelPrincipal = new System.Windows.Forms.Label();
            this.numericPrincipal = new System.Windows.Forms.NumericUpDown();
            this.labelAnnualRate = new System.Windows.Forms.Label();
            this.numericAnnualRate = new System.Windows.Forms.NumericUpDown();
            this.labelMonths = new System.Windows.Forms.Label();
            this.numericMonths = new System.Windows.Forms.NumericUpDown();
            this.buttonCompute = new System.Windows.Forms.Button();
            this.labelPayment = new System.Windows.Forms.Label();
            this.dataGridViewSchedule = new System.Windows.Forms.DataGridView();
            this.panelInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInput
            // 
            this.panelInput.AutoSize = true;
            this.panelInput.Controls.Add(this.labelPrincipal);
            this.panelInput.Controls.Add(this.numericPrincipal);
            this.panelInput.Controls.Add(this.labelAnnualRate);
            this.panelInput.Controls.Add(this.numericAnnualRate);
            this.panelInput.Controls.Add(this.labelMonths);
            this.panelInput.Controls.Add(this.numericMonths);
            this.panelInput.Controls.Add(this.buttonCompute);
            this.panelInput.Controls.Add(this.labelPayment);
            this.panelInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInput.Name = "panelInput";
            // 
            // input fields
            // 
            this.labelPrincipal.AutoSize = true;
            this.labelPrincipal.Text = "Loan amount";
            this.numericPrincipal.DecimalPlaces = 2;
            this.numericPrincipal.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.numericPrincipal.ThousandsSeparator = true;
            this.numericPrincipal.Width = 120;
            this.labelAnnualRate.AutoSize = true;
            this.labelAnnualRate.Text = "Annual rate %";
            this.numericAnnualRate.DecimalPlaces = 4;
            this.numericAnnualRate.Width = 80;
            this.labelMonths.AutoSize = true;
            this.labelMonths.Text = "Months";
            this.numericMonths.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMonths.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.numericMonths.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericMonths.Width = 60;
            this.buttonCompute.Name = "buttonCompute";
            this.buttonCompute.Text = "Compute";
            this.buttonCompute.Click += new System.EventHandler(this.buttonCompute_Click);
            this.labelPayment.AutoSize = true;
            // 
            // dataGridViewSchedule
            // 
            this.dataGridViewSchedule.AllowUserToAddRows = false;
            this.dataGridViewSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSchedule.Name = "dataGridViewSchedule";
            this.dataGridViewSchedule.ReadOnly = true;
            // 
            // AmortizationCalculatorV2
            // 
            this.AcceptButton = this.buttonCompute;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.dataGridViewSchedule);
            this.Controls.Add(this.panelInput);
            this.Name = "AmortizationCalculatorV2";
            this.Text = "Amortization Calculator";
            this.panelInput.ResumeLayout(false);
            this.panelInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelInput;
        private System.Windows.Forms.Label labelPrincipal;
        private System.Windows.Forms.NumericUpDown numericPrincipal;
        private System.Windows.Forms.Label labelAnnualRate;
        private System.Windows.Forms.NumericUpDown numericAnnualRate;
        private System.Windows.Forms.Label labelMonths;
        private System.Windows.Forms.NumericUpDown numericMonths;
        private System.Windows.Forms.Button buttonCompute;
        private System.Windows.Forms.Label labelPayment;
        private System.Windows.Forms.DataGridView dataGridViewSchedule;
    }
}
