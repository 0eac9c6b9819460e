namespace GarreNia
{
    partial class BIReSubmission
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxSmtpServer = new System.Windows.Forms.TextBox();
            this.numericSmtpPort = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSsl = new System.Windows.Forms.CheckBox();
            this.textBoxFrom = new System.Windows.Forms.TextBox();
            this.textBoxTo = new System.Windows.Forms.TextBox();
            this.textBoxCc = new System.Windows.Forms.TextBox();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.textBoxBody = new System.Windows.Forms.TextBox();
            this.listBoxAttachments = new System.Windows.Forms.ListBox();
            this.buttonAddFile = new System.Windows.Forms.Button();
            this.buttonSend = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "Mail server", AutoSize = true }, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSmtpServer, 1, 0);
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "Port", AutoSize = true }, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numericSmtpPort, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxSsl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "From", AutoSize = true }, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFrom, 1, 3);
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "To", AutoSize = true }, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxTo, 1, 4);
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "Cc", AutoSize = true }, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBoxCc, 1, 5);
            this.tableLayoutPanel1.Controls.Add(new System.Windows.Forms.Label() { Text = "Subject", AutoSize = true }, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxSubject, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.textBoxBody, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.buttonAddFile, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.listBoxAttachments, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.buttonSend, 1, 9);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            // 
            // fields
            // 
            this.textBoxSmtpServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericSmtpPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericSmtpPort.Value = new decimal(new int[] { 587, 0, 0, 0 });
            this.checkBoxSsl.AutoSize = true;
            this.checkBoxSsl.Checked = true;
            this.checkBoxSsl.Text = "Use SSL";
            this.textBoxFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxCc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Height = 120;
            this.textBoxBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listBoxAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxAttachments.Height = 60;
            this.buttonAddFile.Text = "Attach...";
            this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // BIReSubmission
            // 
            this.ClientSize = new System.Drawing.Size(520, 440);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BIReSubmission";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "eSubmission";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox textBoxSmtpServer;
        private System.Windows.Forms.NumericUpDown numericSmtpPort;
        private System.Windows.Forms.CheckBox checkBoxSsl;
        private System.Windows.Forms.TextBox textBoxFrom;
        private System.Windows.Forms.TextBox textBoxTo;
        private System.Windows.Forms.TextBox textBoxCc;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.TextBox textBoxBody;
        private System.Windows.Forms.ListBox listBoxAttachments;
        private System.Windows.Forms.Button buttonAddFile;
        private System.Windows.Forms.Button buttonSend;
    }
}
