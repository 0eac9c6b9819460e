namespace GarreNia
{
    partial class CanvasViewer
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
            this.toolStripCommand = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRectangle = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOval = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLine = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonText = new System.Windows.Forms.ToolStripButton();
            this.toolStripTextBoxText = new System.Windows.Forms.ToolStripTextBox();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.panelCanvas = new DoubleBufferedPanel();
            this.toolStripCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripCommand
            // 
            this.toolStripCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSave,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonSelect,
            this.toolStripButtonRectangle,
            this.toolStripButtonOval,
            this.toolStripButtonLine,
            this.toolStripButtonText,
            this.toolStripTextBoxText});
            this.toolStripCommand.Name = "toolStripCommand";
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Text = "Save";
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // drawing tools: the Tag names the tool
            // 
            this.toolStripButtonSelect.Checked = true;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Tag = "Select";
            this.toolStripButtonSelect.Text = "Select";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButtonTool_Click);
            this.toolStripButtonRectangle.Name = "toolStripButtonRectangle";
            this.toolStripButtonRectangle.Tag = "Rectangle";
            this.toolStripButtonRectangle.Text = "Rectangle";
            this.toolStripButtonRectangle.Click += new System.EventHandler(this.toolStripButtonTool_Click);
            this.toolStripButtonOval.Name = "toolStripButtonOval";
            this.toolStripButtonOval.Tag = "Oval";
            this.toolStripButtonOval.Text = "Oval";
            this.toolStripButtonOval.Click += new System.EventHandler(this.toolStripButtonTool_Click);
            this.toolStripButtonLine.Name = "toolStripButtonLine";
            this.toolStripButtonLine.Tag = "Line";
            this.toolStripButtonLine.Text = "Line";
            this.toolStripButtonLine.Click += new System.EventHandler(this.toolStripButtonTool_Click);
            this.toolStripButtonText.Name = "toolStripButtonText";
            this.toolStripButtonText.Tag = "Text";
            this.toolStripButtonText.Text = "Text";
            this.toolStripButtonText.Click += new System.EventHandler(this.toolStripButtonTool_Click);
            this.toolStripTextBoxText.Name = "toolStripTextBoxText";
            this.toolStripTextBoxText.AutoSize = false;
            this.toolStripTextBoxText.Size = new System.Drawing.Size(120, 25);
            this.toolStripTextBoxText.Text = "Text";
            this.toolStripTextBoxText.ToolTipText = "Text of the Text item";
            // 
            // listBoxItems
            // 
            this.listBoxItems.Dock = System.Windows.Forms.DockStyle.Right;
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new System.Drawing.Size(160, 400);
            // 
            // panelCanvas
            // 
            this.panelCanvas.AutoScroll = true;
            this.panelCanvas.BackColor = System.Drawing.Color.Black;
            this.panelCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCanvas.Name = "panelCanvas";
            this.panelCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCanvas_Paint);
            this.panelCanvas.Scroll += delegate { this.panelCanvas.Invalidate(); };
            this.panelCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelCanvas_MouseDown);
            this.panelCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelCanvas_MouseMove);
            this.panelCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelCanvas_MouseUp);
            // 
            // CanvasViewer
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CanvasViewer_KeyDown);
            this.Controls.Add(this.panelCanvas);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.toolStripCommand);
            this.Name = "CanvasViewer";
            this.Text = "Canvas";
            this.toolStripCommand.ResumeLayout(false);
            this.toolStripCommand.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private class DoubleBufferedPanel : System.Windows.Forms.Panel
        {
            public DoubleBufferedPanel()
            {
                this.DoubleBuffered = true;
                this.ResizeRedraw = true;
            }
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripCommand;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonRectangle;
        private System.Windows.Forms.ToolStripButton toolStripButtonOval;
        private System.Windows.Forms.ToolStripButton toolStripButtonLine;
        private System.Windows.Forms.ToolStripButton toolStripButtonText;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxText;
        private System.Windows.Forms.ListBox listBoxItems;
        private DoubleBufferedPanel panelCanvas;
    }
}
