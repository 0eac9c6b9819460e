namespace GarreNia
{
    partial class BIRValidationFolder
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
            this.labelRelief = new System.Windows.Forms.Label();
            this.buttonBrowseRelief = new System.Windows.Forms.Button();
            this.textBoxReliefValidationFilePath = new System.Windows.Forms.TextBox();
            this.buttonBrowseAlphalist = new System.Windows.Forms.Button();
            this.labelAlpahlist = new System.Windows.Forms.Label();
            this.buttonSaveBIRSettings = new System.Windows.Forms.Button();
            this.textBoxAlphalistValidationFilePath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // 
            // labelRelief
            // 
            this.labelRelief.AutoSize = true;
            this.labelRelief.Location = new System.Drawing.Point(23, 33);
            this.labelRelief.Name = "labelRelief";
            this.labelRelief.Size = new System.Drawing.Size(127, 13);
            this.labelRelief.TabIndex = 11;
            this.labelRelief.Text = "Relief Validation File Path";

            // 
            // buttonBrowseRelief
            // 
            this.buttonBrowseRelief.Location = new System.Drawing.Point(448, 25);
            this.buttonBrowseRelief.Name = "buttonBrowseRelief";
            this.buttonBrowseRelief.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseRelief.TabIndex = 12;
            this.buttonBrowseRelief.Text = "Browse";
            this.buttonBrowseRelief.UseVisualStyleBackColor = true;
            this.buttonBrowseRelief.Click += new System.EventHandler(this.button1_Click);

            // 
            // textBoxReliefValidationFilePath
            // 
            this.textBoxReliefValidationFilePath.Location = new System.Drawing.Point(157, 25);
            this.textBoxReliefValidationFilePath.Name = "textBoxReliefValidationFilePath";
            this.textBoxReliefValidationFilePath.Size = new System.Drawing.Size(285, 20);
            this.textBoxReliefValidationFilePath.TabIndex = 13;

            // 
            // buttonBrowseAlphalist
            // 
            this.buttonBrowseAlphalist.Location = new System.Drawing.Point(448, 54);
            this.buttonBrowseAlphalist.Name = "buttonBrowseAlphalist";
            this.buttonBrowseAlphalist.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowseAlphalist.TabIndex = 15;
            this.buttonBrowseAlphalist.Text = "Browse";
            this.buttonBrowseAlphalist.UseVisualStyleBackColor = true;
            this.buttonBrowseAlphalist.Click += new System.EventHandler(this.button2_Click);

            // 
            // labelAlpahlist
            // 
            this.labelAlpahlist.AutoSize = true;
            this.labelAlpahlist.Location = new System.Drawing.Point(12, 54);
            this.labelAlpahlist.Name = "labelAlpahlist";
            this.labelAlpahlist.Size = new System.Drawing.Size(139, 13);
            this.labelAlpahlist.TabIndex = 14;
            this.labelAlpahlist.Text = "Alphalist Validation File Path";

            // 
            // buttonSaveBIRSettings
            // 
            this.buttonSaveBIRSettings.Location = new System.Drawing.Point(448, 92);
            this.buttonSaveBIRSettings.Name = "buttonSaveBIRSettings";
            this.buttonSaveBIRSettings.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveBIRSettings.TabIndex = 17;
            this.buttonSaveBIRSettings.Text = "Save";
            this.buttonSaveBIRSettings.UseVisualStyleBackColor = true;
            this.buttonSaveBIRSettings.Click += new System.EventHandler(this.button3_Click);

            // 
            // textBoxAlphalistValidationFilePath
            // 
            this.textBoxAlphalistValidationFilePath.Location = new System.Drawing.Point(157, 54);
            this.textBoxAlphalistValidationFilePath.Name = "textBoxAlphalistValidationFilePath";
            this.textBoxAlphalistValidationFilePath.Size = new System.Drawing.Size(285, 20);
            this.textBoxAlphalistValidationFilePath.TabIndex = 16;
            // 
            // BIRValidationFolder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 140);
            this.Controls.Add(this.buttonSaveBIRSettings);
            this.Controls.Add(this.textBoxAlphalistValidationFilePath);
            this.Controls.Add(this.buttonBrowseAlphalist);
            this.Controls.Add(this.labelAlpahlist);
            this.Controls.Add(this.textBoxReliefValidationFilePath);
            this.Controls.Add(this.buttonBrowseRelief);
            this.Controls.Add(this.labelRelief);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BIRValidationFolder";
            this.Text = "BIR Validation File Path";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelRelief;
        private System.Windows.Forms.Button buttonBrowseRelief;
        private System.Windows.Forms.TextBox textBoxReliefValidationFilePath;
        private System.Windows.Forms.Button buttonBrowseAlphalist;
        private System.Windows.Forms.Label labelAlpahlist;
        private System.Windows.Forms.Button buttonSaveBIRSettings;
        private System.Windows.Forms.TextBox textBoxAlphalistValidationFilePath;
    }
}
