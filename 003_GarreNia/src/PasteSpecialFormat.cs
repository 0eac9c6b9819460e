/*
 * Lays out a Paste Special dialog with a separator choice (Space selected by default, or one
 * custom character), a column count and a Right/Left column direction, plus Paste and Cancel
 * buttons; no event handlers are attached here.
 */
using System.Windows.Forms;

namespace GarreNia
{
    public class PasteSpecialFormat : Form
    {
        private GroupBox gpbSeparator;
        private RadioButton rdbComma;
        /// <summary>
        /// MaxLength of 1 limits the custom separator to a single character.
        /// </summary>
        private TextBox txtSeparatorOtherChar;
        private RadioButton rdbSeparatorOther;
        private RadioButton rdbTab;
        private RadioButton rdbSemicolon;
        private RadioButton rdbSpace;
        private NumericUpDown numericUpDown1;
        private ComboBox comboBox1;
        private Label label1;
        private Label label2;
        private Button buttonPaste;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public PasteSpecialFormat()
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
            gpbSeparator = new GroupBox();
            rdbComma = new RadioButton();
            txtSeparatorOtherChar = new TextBox();
            rdbSeparatorOther = new RadioButton();
            rdbTab = new RadioButton();
            rdbSemicolon = new RadioButton();
            numericUpDown1 = new NumericUpDown();
            comboBox1 = new ComboBox();
            label1 = new Label();
            label2 = new Label();
            rdbSpace = new RadioButton();
            buttonPaste = new Button();
            buttonCancel = new Button();
            gpbSeparator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // gpbSeparator
            // 
            gpbSeparator.Controls.Add(rdbSpace);
            gpbSeparator.Controls.Add(rdbComma);
            gpbSeparator.Controls.Add(txtSeparatorOtherChar);
            gpbSeparator.Controls.Add(rdbSeparatorOther);
            gpbSeparator.Controls.Add(rdbTab);
            gpbSeparator.Controls.Add(rdbSemicolon);
            gpbSeparator.Location = new System.Drawing.Point(1, 12);
            gpbSeparator.Name = "gpbSeparator";
            gpbSeparator.Size = new System.Drawing.Size(185, 94);
            gpbSeparator.TabIndex = 37;
            gpbSeparator.TabStop = false;
            gpbSeparator.Text = "Separator";
            // 
            // rdbComma
            // 
            rdbComma.AutoSize = true;
            rdbComma.Location = new System.Drawing.Point(6, 19);
            rdbComma.Name = "rdbComma";
            rdbComma.Size = new System.Drawing.Size(60, 17);
            rdbComma.TabIndex = 4;
            rdbComma.Text = "Comma";
            rdbComma.UseVisualStyleBackColor = true;
            // 
            // txtSeparatorOtherChar
            // 
            txtSeparatorOtherChar.Location = new System.Drawing.Point(65, 65);
            txtSeparatorOtherChar.MaxLength = 1;
            txtSeparatorOtherChar.Name = "txtSeparatorOtherChar";
            txtSeparatorOtherChar.Size = new System.Drawing.Size(24, 20);
            txtSeparatorOtherChar.TabIndex = 3;
            // 
            // rdbSeparatorOther
            // 
            rdbSeparatorOther.AutoSize = true;
            rdbSeparatorOther.Location = new System.Drawing.Point(5, 65);
            rdbSeparatorOther.Name = "rdbSeparatorOther";
            rdbSeparatorOther.Size = new System.Drawing.Size(54, 17);
            rdbSeparatorOther.TabIndex = 2;
            rdbSeparatorOther.Text = "Other:";
            rdbSeparatorOther.UseVisualStyleBackColor = true;
            // 
            // rdbTab
            // 
            rdbTab.AutoSize = true;
            rdbTab.Location = new System.Drawing.Point(110, 42);
            rdbTab.Name = "rdbTab";
            rdbTab.Size = new System.Drawing.Size(46, 17);
            rdbTab.TabIndex = 1;
            rdbTab.Text = "TAB";
            rdbTab.UseVisualStyleBackColor = true;
            // 
            // rdbSemicolon
            // 
            rdbSemicolon.AutoSize = true;
            rdbSemicolon.Location = new System.Drawing.Point(5, 42);
            rdbSemicolon.Name = "rdbSemicolon";
            rdbSemicolon.Size = new System.Drawing.Size(74, 17);
            rdbSemicolon.TabIndex = 0;
            rdbSemicolon.Text = "Semicolon";
            rdbSemicolon.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            numericUpDown1.Location = new System.Drawing.Point(99, 120);
            numericUpDown1.Name = "numericUpDown1";
            numericUpDown1.Size = new System.Drawing.Size(87, 20);
            numericUpDown1.TabIndex = 38;
            // 
            // comboBox1
            // 
            comboBox1.FormattingEnabled = true;
            comboBox1.Items.AddRange(new object[] { "Right", "Left" });
            comboBox1.Location = new System.Drawing.Point(99, 150);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new System.Drawing.Size(87, 21);
            comboBox1.TabIndex = 39;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 127);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(81, 13);
            label1.TabIndex = 40;
            label1.Text = "No. Of Columns";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(4, 153);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(87, 13);
            label2.TabIndex = 41;
            label2.Text = "Column Direction";
            // 
            // rdbSpace
            // 
            rdbSpace.AutoSize = true;
            rdbSpace.Checked = true;
            rdbSpace.Location = new System.Drawing.Point(110, 19);
            rdbSpace.Name = "rdbSpace";
            rdbSpace.Size = new System.Drawing.Size(56, 17);
            rdbSpace.TabIndex = 5;
            rdbSpace.TabStop = true;
            rdbSpace.Text = "Space";
            rdbSpace.UseVisualStyleBackColor = true;
            // 
            // buttonPaste
            // 
            buttonPaste.Location = new System.Drawing.Point(111, 187);
            buttonPaste.Name = "buttonPaste";
            buttonPaste.Size = new System.Drawing.Size(75, 23);
            buttonPaste.TabIndex = 42;
            buttonPaste.Text = "Paste";
            buttonPaste.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new System.Drawing.Point(15, 187);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 23);
            buttonCancel.TabIndex = 43;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PasteSpecialFormat
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(208, 213);
            Controls.Add(buttonCancel);
            Controls.Add(buttonPaste);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(comboBox1);
            Controls.Add(numericUpDown1);
            Controls.Add(gpbSeparator);
            Name = "PasteSpecialFormat";
            Text = "Paste Special";
            gpbSeparator.ResumeLayout(false);
            gpbSeparator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
