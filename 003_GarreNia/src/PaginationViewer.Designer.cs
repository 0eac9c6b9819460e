namespace GarreNia
{
    partial class PaginationViewer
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
            this.labelInstruction = new System.Windows.Forms.Label();
            this.c1InputPanel1 = new C1.Win.C1InputPanel.C1InputPanel();
            this.tableLayoutPaging = new System.Windows.Forms.TableLayoutPanel();
            this.labelFetchN = new System.Windows.Forms.Label();
            this.textBoxFetchN = new System.Windows.Forms.TextBox();
            this.labelOffsetN = new System.Windows.Forms.Label();
            this.textBoxOffsetN = new System.Windows.Forms.TextBox();
            this.labelOrderBy = new System.Windows.Forms.Label();
            this.textBoxOrderBy = new System.Windows.Forms.TextBox();
            this.labelDateFr = new System.Windows.Forms.Label();
            this.dateTimePickerDateFr = new System.Windows.Forms.DateTimePicker();
            this.labelDateTo = new System.Windows.Forms.Label();
            this.dateTimePickerDateTo = new System.Windows.Forms.DateTimePicker();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tableLayoutPaging.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelInstruction
            // 
            this.labelInstruction.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInstruction.Name = "labelInstruction";
            this.labelInstruction.Padding = new System.Windows.Forms.Padding(6);
            this.labelInstruction.Size = new System.Drawing.Size(384, 40);
            // 
            // c1InputPanel1
            // 
            this.c1InputPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1InputPanel1.Name = "c1InputPanel1";
            // 
            // tableLayoutPaging
            // 
            this.tableLayoutPaging.AutoSize = true;
            this.tableLayoutPaging.ColumnCount = 2;
            this.tableLayoutPaging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPaging.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPaging.Controls.Add(this.labelFetchN, 0, 0);
            this.tableLayoutPaging.Controls.Add(this.textBoxFetchN, 1, 0);
            this.tableLayoutPaging.Controls.Add(this.labelOffsetN, 0, 1);
            this.tableLayoutPaging.Controls.Add(this.textBoxOffsetN, 1, 1);
            this.tableLayoutPaging.Controls.Add(this.labelOrderBy, 0, 2);
            this.tableLayoutPaging.Controls.Add(this.textBoxOrderBy, 1, 2);
            this.tableLayoutPaging.Controls.Add(this.labelDateFr, 0, 3);
            this.tableLayoutPaging.Controls.Add(this.dateTimePickerDateFr, 1, 3);
            this.tableLayoutPaging.Controls.Add(this.labelDateTo, 0, 4);
            this.tableLayoutPaging.Controls.Add(this.dateTimePickerDateTo, 1, 4);
            this.tableLayoutPaging.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPaging.Name = "tableLayoutPaging";
            this.tableLayoutPaging.RowCount = 5;
            // 
            // labels and fields
            // 
            this.labelFetchN.AutoSize = true;
            this.labelFetchN.Name = "labelFetchN";
            this.labelFetchN.Text = "Rows per page";
            this.textBoxFetchN.Name = "textBoxFetchN";
            this.labelOffsetN.AutoSize = true;
            this.labelOffsetN.Name = "labelOffsetN";
            this.labelOffsetN.Text = "Rows to skip";
            this.textBoxOffsetN.Name = "textBoxOffsetN";
            this.labelOrderBy.AutoSize = true;
            this.labelOrderBy.Name = "labelOrderBy";
            this.labelOrderBy.Text = "Order by";
            this.textBoxOrderBy.Name = "textBoxOrderBy";
            this.labelDateFr.AutoSize = true;
            this.labelDateFr.Name = "labelDateFr";
            this.labelDateFr.Text = "Date from";
            this.dateTimePickerDateFr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateFr.Name = "dateTimePickerDateFr";
            this.labelDateTo.AutoSize = true;
            this.labelDateTo.Name = "labelDateTo";
            this.labelDateTo.Text = "Date to";
            this.dateTimePickerDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDateTo.Name = "dateTimePickerDateTo";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOK);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(384, 36);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(216, 6);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(297, 6);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // PaginationViewer
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 361);
            this.Controls.Add(this.c1InputPanel1);
            this.Controls.Add(this.labelInstruction);
            this.Controls.Add(this.tableLayoutPaging);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "PaginationViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Criteria";
            this.tableLayoutPaging.ResumeLayout(false);
            this.tableLayoutPaging.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelInstruction;
        private C1.Win.C1InputPanel.C1InputPanel c1InputPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPaging;
        private System.Windows.Forms.Label labelFetchN;
        private System.Windows.Forms.TextBox textBoxFetchN;
        private System.Windows.Forms.Label labelOffsetN;
        private System.Windows.Forms.TextBox textBoxOffsetN;
        private System.Windows.Forms.Label labelOrderBy;
        private System.Windows.Forms.TextBox textBoxOrderBy;
        private System.Windows.Forms.Label labelDateFr;
        private System.Windows.Forms.DateTimePicker dateTimePickerDateFr;
        private System.Windows.Forms.Label labelDateTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerDateTo;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
