/*
 * An empty Windows Forms window: the constructor creates a component container and sets font-based
 * scaling, and Dispose releases that container before the base form.
 */
using System.Windows.Forms;

namespace GarreNia
{
    public class PDFBuilder : Form
    {
        private System.ComponentModel.IContainer components = null;

        public PDFBuilder()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PDFBuilder";
        }
    }
}
