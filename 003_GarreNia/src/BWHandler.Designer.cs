namespace GarreNia
{
    partial class BWHandler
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTimeLeft = new System.Windows.Forms.Label();
            this.progressBarBW = new System.Windows.Forms.ProgressBar();
            this.backgroundWorkerExample = new System.ComponentModel.BackgroundWorker();
            this.checkBoxUseParallel = new System.Windows.Forms.CheckBox();
            this.labelCompletedRow = new System.Windows.Forms.Label();
            this.labelCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(213, 51);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(50, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Visible = false;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click_1);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(154, 51);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(53, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Visible = false;
            // 
            // labelTimeLeft
            // 
            this.labelTimeLeft.AutoSize = true;
            this.labelTimeLeft.Location = new System.Drawing.Point(216, 75);
            this.labelTimeLeft.Name = "labelTimeLeft";
            this.labelTimeLeft.Size = new System.Drawing.Size(47, 13);
            this.labelTimeLeft.TabIndex = 2;
            this.labelTimeLeft.Text = "Time left";
            this.labelTimeLeft.Visible = false;
            // 
            // progressBarBW
            // 
            this.progressBarBW.Location = new System.Drawing.Point(12, 24);
            this.progressBarBW.Name = "progressBarBW";
            this.progressBarBW.Size = new System.Drawing.Size(251, 23);
            this.progressBarBW.TabIndex = 3;
            this.progressBarBW.Click += new System.EventHandler(this.progressBarBW_Click);
            // 
            // checkBoxUseParallel
            // 
            this.checkBoxUseParallel.AutoSize = true;
            this.checkBoxUseParallel.Location = new System.Drawing.Point(92, 75);
            this.checkBoxUseParallel.Name = "checkBoxUseParallel";
            this.checkBoxUseParallel.Size = new System.Drawing.Size(81, 17);
            this.checkBoxUseParallel.TabIndex = 4;
            this.checkBoxUseParallel.Text = "Use parallel";
            this.checkBoxUseParallel.UseVisualStyleBackColor = true;
            this.checkBoxUseParallel.Visible = false;
            // 
            // labelCompletedRow
            // 
            this.labelCompletedRow.AutoSize = true;
            this.labelCompletedRow.Location = new System.Drawing.Point(12, 56);
            this.labelCompletedRow.Name = "labelCompletedRow";
            this.labelCompletedRow.Size = new System.Drawing.Size(44, 13);
            this.labelCompletedRow.TabIndex = 5;
            this.labelCompletedRow.Text = "Counter";
            // 
            // labelCaption
            // 
            this.labelCaption.AutoSize = true;
            this.labelCaption.Location = new System.Drawing.Point(9, 6);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(37, 13);
            this.labelCaption.TabIndex = 6;
            this.labelCaption.Text = "Status";
            // 
            // BWHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(277, 76);
            this.Controls.Add(this.labelCaption);
            this.Controls.Add(this.labelCompletedRow);
            this.Controls.Add(this.checkBoxUseParallel);
            this.Controls.Add(this.progressBarBW);
            this.Controls.Add(this.labelTimeLeft);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonStart);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BWHandler";
            this.Text = "Progress Bar";
            this.Load += new System.EventHandler(this.BWHandler_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTimeLeft;
        private System.Windows.Forms.ProgressBar progressBarBW;
        private System.ComponentModel.BackgroundWorker backgroundWorkerExample;
        private System.Windows.Forms.CheckBox checkBoxUseParallel;
        private System.Windows.Forms.Label labelCompletedRow;
        private System.Windows.Forms.Label labelCaption;
    }
}
