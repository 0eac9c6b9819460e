namespace GarreNia
{
    partial class BlankForm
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
            this.SuspendLayout();
            // 
            // BlankForm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Name = "BlankForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "T10";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
