namespace GarreNia
{
    partial class MDIParent1
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripActions;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripActions = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1: name = IMDIParentButton member, text = caption
            // 
            string[,] buttons = {
                { "Save", "Save" }, { "Fetch", "Fetch" }, { "RefreshDatasource", "Refresh" }, { "PrintPreview", "Preview" },
                { "ShowPrintMenuExplorer", "Print Menu" }, { "ShowDTSExplorer", "DTS" }, { "ShowDTSMenuExplorer", "DTS Menu" },
                { "ShowCommandLineMenuExplorer", "Command Line" }, { "ShowHelpExplorer", "Help" }, { "ShowImportExportExplorer", "Import/Export" },
                { "ShowPicture", "Picture" }, { "ExportGridsToExcel", "Excel" }, { "CancelUpdate", "Cancel Update" },
                { "CancelSort", "Cancel Sort" }, { "CancelFilter", "Cancel Filter" }, { "ZoomIn", "Zoom In" }, { "ZoomOut", "Zoom Out" },
                { "SelectRight", "Select Right" }, { "SelectDown", "Select Down" }, { "RunBIReSubmission", "BIR eSubmission" },
                { "ShowRelationsExplorer", "Relations" }, { "ResetCurrentPageRecordViewer", "Reset" } };
            for (int i = 0; i < buttons.GetLength(0); i++)
            {
                System.Windows.Forms.ToolStripButton button = new System.Windows.Forms.ToolStripButton(buttons[i, 1]);
                button.Name = buttons[i, 0];
                button.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                button.Click += new System.EventHandler(this.toolStripButton_Click);
                this.toolStrip1.Items.Add(button);
            }
            // 
            // toolStripActions: the named actions of ToolStripParentButtonClick
            // 
            string[] actions = { "ExportCurrentGridToExcel", "ExportAllGridsToExcel", "ExportCurrentGridToFlexpivot", "ViewFilePath", "ViewFileStream",
                "AttachFileStreamToDatarow", "OpenDropDownDBLink", "ChangeGridCellVerAlignment", "ChangeGridCellHorAlignment", "ChangeGridWrapText",
                "EnableDisableConditionalFiltering", "ShowHideGridFilterBar", "ShowHideGridColumnFooter", "FreezeGridColumn", "FindAndReplace",
                "ChangeCase", "ApplyTheme", "RecomputeFormula", "RecomputeCurrentGridRowFormula", "LockColumn", "Cut", "Copy", "CopyWithHeader",
                "Paste", "DirectionAfterEnter", "Print", "ConstraintOveride", "UserGuide", "AddNewRowToTheGrid", "OpenDBLink",
                "MaxMinSplitterPanel", "ExcelReportAdapter", "PdfImportUtility", "CancelUpdate", "CancelSort", "CancelFilter" };
            foreach (string action in actions)
            {
                System.Windows.Forms.ToolStripMenuItem item = new System.Windows.Forms.ToolStripMenuItem(action);
                item.Name = action;
                item.Click += new System.EventHandler(this.toolStripAction_Click);
                this.toolStripActions.DropDownItems.Add(item);
            }
            this.toolStripActions.Name = "toolStripActions";
            this.toolStripActions.Text = "Actions";
            this.toolStrip1.Items.Add(this.toolStripActions);
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabIndex = 1;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.TabIndex = 2;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // MDIParent1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.IsMdiContainer = true;
            this.Name = "MDIParent1";
            this.Text = "GarreNia";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.MDIParent1_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
