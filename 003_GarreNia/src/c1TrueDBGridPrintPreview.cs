/*
 * Collects print options for one C1TrueDBGrid and opens that grid's print preview. The constructor
 * that takes a grid stores it and shows its name in the grid combo box. The Print button handler
 * copies each check box and combo box choice into the grid's PrintInfo, then calls PrintPreview.
 * The button is disabled while the preview is prepared and enabled again when the form is entered
 * or activated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarreNia
{
	public class c1TrueDBGridPrintPreview : System.Windows.Forms.Form
	{
		/// <summary>
		/// The grid whose PrintInfo is overwritten on every Print click; it is assigned only by the
		/// constructor that takes a grid.
		/// </summary>
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid m_Grid;
		private System.Windows.Forms.CheckBox checkBoxGridLines;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.CheckBox checkBoxOneFormPerPage;
		private System.Windows.Forms.CheckBox checkBoxRepeatColumnHeaders;
		private System.Windows.Forms.CheckBox checkBoxRepeatGridHeaders;
		private System.Windows.Forms.CheckBox checkBoxGridColors;
		private System.Windows.Forms.ComboBox comboBoxWrapText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxPageBreak;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxGrid;
		private C1.C1Report.C1Report c1Report1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public c1TrueDBGridPrintPreview()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public c1TrueDBGridPrintPreview(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_Grid = grid;
            // Shown for information only; button1_Click never reads comboBoxGrid back.
            comboBoxGrid.Text = grid.Name;
        }

        /// <summary>
        /// Disables the button before the work starts. The finally block restores only the cursor,
        /// so the button stays disabled until the form's Enter or Activated event fires.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            this.button1.Enabled = false;
            try
            {  
                // The check boxes start out checked, so by default the preview has grid lines and
                // grid colors, one form per page, and repeated column and grid headers.
                if (this.checkBoxGridLines.CheckState == CheckState.Checked)
				    m_Grid.PrintInfo.GridLines = C1.Win.C1TrueDBGrid.PrintInfo.GridLinesEnum.Both;
                else
				    m_Grid.PrintInfo.GridLines = C1.Win.C1TrueDBGrid.PrintInfo.GridLinesEnum.None;

                if (this.checkBoxGridColors.CheckState == CheckState.Checked)
				    m_Grid.PrintInfo.UseGridColors = true;
                else
				    m_Grid.PrintInfo.UseGridColors = false;

                if (this.checkBoxOneFormPerPage.CheckState == CheckState.Checked)
				    m_Grid.PrintInfo.OneFormPerPage = true;
                else
				    m_Grid.PrintInfo.OneFormPerPage = false;

				// The text is compared in lower case, so "FitIntoArea" and "fitintoarea" both
				// match. No item is preselected, so if the text is still empty or matches none of
				// the four names, PageBreak keeps the value the grid already had.
				if (this.comboBoxPageBreak.Text.ToString().ToLower() == "clipinarea")
					m_Grid.PrintInfo.PageBreak = C1.Win.C1TrueDBGrid.PrintInfo.PageBreaksEnum.ClipInArea;
				else if (this.comboBoxPageBreak.Text.ToString().ToLower() == "fitintoarea")
					m_Grid.PrintInfo.PageBreak = C1.Win.C1TrueDBGrid.PrintInfo.PageBreaksEnum.FitIntoArea;
				else if (this.comboBoxPageBreak.Text.ToString().ToLower() == "oncolumn")
					m_Grid.PrintInfo.PageBreak = C1.Win.C1TrueDBGrid.PrintInfo.PageBreaksEnum.OnColumn;
				else if (this.comboBoxPageBreak.Text.ToString().ToLower() == "onsplit")
					m_Grid.PrintInfo.PageBreak = C1.Win.C1TrueDBGrid.PrintInfo.PageBreaksEnum.OnSplit;

                // This is set unconditionally, so a grid with no rows still produces a preview.
                m_Grid.PrintInfo.PrintEmptyGrid = true;

                if (this.checkBoxRepeatColumnHeaders.CheckState == CheckState.Checked)
				    m_Grid.PrintInfo.RepeatColumnHeaders = true;
                else
				    m_Grid.PrintInfo.RepeatColumnHeaders = false;

                if (this.checkBoxRepeatGridHeaders.CheckState == CheckState.Checked)
				    m_Grid.PrintInfo.RepeatGridHeader = true;
                else
				    m_Grid.PrintInfo.RepeatGridHeader = false;

				// This follows the same rule as the page-break combo: text that matches no option
				// leaves WrapText unchanged.
				if (this.comboBoxWrapText.Text.ToString().ToLower() == "likecolumn")
					m_Grid.PrintInfo.WrapText = C1.Win.C1TrueDBGrid.PrintInfo.WrapTextEnum.LikeColumn;
				else if (this.comboBoxWrapText.Text.ToString().ToLower() == "nowrap")
					m_Grid.PrintInfo.WrapText = C1.Win.C1TrueDBGrid.PrintInfo.WrapTextEnum.NoWrap;
				else if (this.comboBoxWrapText.Text.ToString().ToLower() == "wrap")
					m_Grid.PrintInfo.WrapText = C1.Win.C1TrueDBGrid.PrintInfo.WrapTextEnum.Wrap;

				// The preview reflects every PrintInfo value assigned above, and those values stay
				// on the grid after the preview.
				m_Grid.PrintInfo.PrintPreview();
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
		 
        private void button1_Enter(object sender, System.EventArgs e)
        {
        }

        private void c1TrueDBGridPrintPreview_Enter(object sender, System.EventArgs e)
        {
            this.button1.Enabled = true;
        }

        private void c1TrueDBGridPrintPreview_Activated(object sender, System.EventArgs e)
        {
            // Becoming the active form again enables the Print button, which the click handler
            // left disabled.
            this.button1.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only during an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(c1TrueDBGridPrintPreview));
            this.checkBoxGridLines = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBoxOneFormPerPage = new System.Windows.Forms.CheckBox();
            this.checkBoxRepeatColumnHeaders = new System.Windows.Forms.CheckBox();
            this.checkBoxRepeatGridHeaders = new System.Windows.Forms.CheckBox();
            this.checkBoxGridColors = new System.Windows.Forms.CheckBox();
            this.comboBoxWrapText = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPageBreak = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxGrid = new System.Windows.Forms.ComboBox();
            this.c1Report1 = new C1.C1Report.C1Report();
            ((System.ComponentModel.ISupportInitialize)(this.c1Report1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxGridLines
            // 
            this.checkBoxGridLines.AutoSize = true;
            this.checkBoxGridLines.Checked = true;
            this.checkBoxGridLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGridLines.Location = new System.Drawing.Point(225, 21);
            this.checkBoxGridLines.Name = "checkBoxGridLines";
            this.checkBoxGridLines.Size = new System.Drawing.Size(92, 17);
            this.checkBoxGridLines.TabIndex = 0;
            this.checkBoxGridLines.Text = "With grid lines";
            this.checkBoxGridLines.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(143, 157);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Print";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Enter += new System.EventHandler(this.button1_Enter);
            // 
            // checkBoxOneFormPerPage
            // 
            this.checkBoxOneFormPerPage.AutoSize = true;
            this.checkBoxOneFormPerPage.Checked = true;
            this.checkBoxOneFormPerPage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOneFormPerPage.Location = new System.Drawing.Point(225, 113);
            this.checkBoxOneFormPerPage.Name = "checkBoxOneFormPerPage";
            this.checkBoxOneFormPerPage.Size = new System.Drawing.Size(114, 17);
            this.checkBoxOneFormPerPage.TabIndex = 3;
            this.checkBoxOneFormPerPage.Text = "One form per page";
            this.checkBoxOneFormPerPage.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepeatColumnHeaders
            // 
            this.checkBoxRepeatColumnHeaders.AutoSize = true;
            this.checkBoxRepeatColumnHeaders.Checked = true;
            this.checkBoxRepeatColumnHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRepeatColumnHeaders.Location = new System.Drawing.Point(225, 67);
            this.checkBoxRepeatColumnHeaders.Name = "checkBoxRepeatColumnHeaders";
            this.checkBoxRepeatColumnHeaders.Size = new System.Drawing.Size(139, 17);
            this.checkBoxRepeatColumnHeaders.TabIndex = 4;
            this.checkBoxRepeatColumnHeaders.Text = "Repeat column headers";
            this.checkBoxRepeatColumnHeaders.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepeatGridHeaders
            // 
            this.checkBoxRepeatGridHeaders.AutoSize = true;
            this.checkBoxRepeatGridHeaders.Checked = true;
            this.checkBoxRepeatGridHeaders.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRepeatGridHeaders.Location = new System.Drawing.Point(225, 90);
            this.checkBoxRepeatGridHeaders.Name = "checkBoxRepeatGridHeaders";
            this.checkBoxRepeatGridHeaders.Size = new System.Drawing.Size(122, 17);
            this.checkBoxRepeatGridHeaders.TabIndex = 5;
            this.checkBoxRepeatGridHeaders.Text = "Repeat grid headers";
            this.checkBoxRepeatGridHeaders.UseVisualStyleBackColor = true;
            // 
            // checkBoxGridColors
            // 
            this.checkBoxGridColors.AutoSize = true;
            this.checkBoxGridColors.Checked = true;
            this.checkBoxGridColors.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGridColors.Location = new System.Drawing.Point(225, 44);
            this.checkBoxGridColors.Name = "checkBoxGridColors";
            this.checkBoxGridColors.Size = new System.Drawing.Size(96, 17);
            this.checkBoxGridColors.TabIndex = 6;
            this.checkBoxGridColors.Text = "Use grid colors";
            this.checkBoxGridColors.UseVisualStyleBackColor = true;
            // 
            // comboBoxWrapText
            // 
            this.comboBoxWrapText.FormattingEnabled = true;
            this.comboBoxWrapText.Items.AddRange(new object[] {
            "LikeColumn",
            "NoWrap",
            "Wrap"});
            this.comboBoxWrapText.Location = new System.Drawing.Point(94, 49);
            this.comboBoxWrapText.Name = "comboBoxWrapText";
            this.comboBoxWrapText.Size = new System.Drawing.Size(93, 21);
            this.comboBoxWrapText.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Wrap text enum";
            // 
            // comboBoxPageBreak
            // 
            this.comboBoxPageBreak.FormattingEnabled = true;
            this.comboBoxPageBreak.Items.AddRange(new object[] {
            "ClipInArea",
            "FitIntoArea",
            "OnColumn",
            "OnSplit"});
            this.comboBoxPageBreak.Location = new System.Drawing.Point(94, 76);
            this.comboBoxPageBreak.Name = "comboBoxPageBreak";
            this.comboBoxPageBreak.Size = new System.Drawing.Size(93, 21);
            this.comboBoxPageBreak.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Page break";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Grid name:";
            // 
            // comboBoxGrid
            // 
            this.comboBoxGrid.FormattingEnabled = true;
            this.comboBoxGrid.Items.AddRange(new object[] {
            "LikeColumn",
            "NoWrap",
            "Wrap"});
            this.comboBoxGrid.Location = new System.Drawing.Point(94, 22);
            this.comboBoxGrid.Name = "comboBoxGrid";
            this.comboBoxGrid.Size = new System.Drawing.Size(93, 21);
            this.comboBoxGrid.TabIndex = 12;
            // 
            // c1Report1
            // 
            this.c1Report1.ReportDefinition = resources.GetString("c1Report1.ReportDefinition");
            this.c1Report1.ReportName = "c1Report1";
            // 
            // c1TrueDBGridPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 214);
            this.Controls.Add(this.comboBoxGrid);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxPageBreak);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxWrapText);
            this.Controls.Add(this.checkBoxGridColors);
            this.Controls.Add(this.checkBoxRepeatGridHeaders);
            this.Controls.Add(this.checkBoxRepeatColumnHeaders);
            this.Controls.Add(this.checkBoxOneFormPerPage);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.checkBoxGridLines);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "c1TrueDBGridPrintPreview";
            this.Text = "Grid Print Preview";
            this.Activated += new System.EventHandler(this.c1TrueDBGridPrintPreview_Activated);
            this.Enter += new System.EventHandler(this.c1TrueDBGridPrintPreview_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.c1Report1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
