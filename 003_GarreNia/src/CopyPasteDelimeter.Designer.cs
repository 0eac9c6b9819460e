namespace GarreNia
{
    partial class CopyPasteDelimeter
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
            this.radioButtonTab = new System.Windows.Forms.RadioButton();
            this.radioButtonComma = new System.Windows.Forms.RadioButton();
            this.radioButtonSemicolon = new System.Windows.Forms.RadioButton();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.textBoxOther = new System.Windows.Forms.TextBox();
            this.labelColumnsToCopy = new System.Windows.Forms.Label();
            this.numericColumnsToCopy = new System.Windows.Forms.NumericUpDown();
            this.labelColumnsToPaste = new System.Windows.Forms.Label();
            this.numericColumnsToPaste = new System.Windows.Forms.NumericUpDown();
            this.checkBoxWithColumnHeader = new System.Windows.Forms.CheckBox();
            this.checkBoxDoNotShowAgain = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.radioButtonTab, this.radioButtonComma, this.radioButtonSemicolon, this.radioButtonOther, this.textBoxOther,
            this.labelColumnsToCopy, this.numericColumnsToCopy, this.labelColumnsToPaste, this.numericColumnsToPaste,
            this.checkBoxWithColumnHeader, this.checkBoxDoNotShowAgain, this.buttonOK, this.buttonCancel});
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(6);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // delimiter choices
            // 
            this.radioButtonTab.AutoSize = true;
            this.radioButtonTab.Text = "Tab";
            this.radioButtonComma.AutoSize = true;
            this.radioButtonComma.Text = "Comma";
            this.radioButtonSemicolon.AutoSize = true;
            this.radioButtonSemicolon.Text = "Semicolon";
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Text = "Other";
            this.textBoxOther.MaxLength = 1;
            this.textBoxOther.Width = 30;
            this.flowLayoutPanel1.SetFlowBreak(this.textBoxOther, true);
            // 
            // column counts
            // 
            this.labelColumnsToCopy.AutoSize = true;
            this.labelColumnsToCopy.Text = "Columns to copy (0 = all)";
            this.numericColumnsToCopy.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericColumnsToCopy.Width = 60;
            this.flowLayoutPanel1.SetFlowBreak(this.numericColumnsToCopy, true);
            this.labelColumnsToPaste.AutoSize = true;
            this.labelColumnsToPaste.Text = "Columns to paste (0 = all)";
            this.numericColumnsToPaste.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericColumnsToPaste.Width = 60;
            this.flowLayoutPanel1.SetFlowBreak(this.numericColumnsToPaste, true);
            this.checkBoxWithColumnHeader.AutoSize = true;
            this.checkBoxWithColumnHeader.Text = "With column header";
            this.checkBoxDoNotShowAgain.AutoSize = true;
            this.checkBoxDoNotShowAgain.Text = "Do not ask again";
            this.flowLayoutPanel1.SetFlowBreak(this.checkBoxDoNotShowAgain, true);
            // 
            // buttons
            // 
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CopyPasteDelimeter
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyPasteDelimeter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy/Paste Delimiter";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButtonTab;
        private System.Windows.Forms.RadioButton radioButtonComma;
        private System.Windows.Forms.RadioButton radioButtonSemicolon;
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.TextBox textBoxOther;
        private System.Windows.Forms.Label labelColumnsToCopy;
        private System.Windows.Forms.NumericUpDown numericColumnsToCopy;
        private System.Windows.Forms.Label labelColumnsToPaste;
        private System.Windows.Forms.NumericUpDown numericColumnsToPaste;
        private System.Windows.Forms.CheckBox checkBoxWithColumnHeader;
        private System.Windows.Forms.CheckBox checkBoxDoNotShowAgain;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
