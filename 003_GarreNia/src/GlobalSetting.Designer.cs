using System.Windows.Forms;

namespace GarreNia
{
    partial class GlobalSetting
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
            this.tabControlSettings = new System.Windows.Forms.TabControl();
            this.tabPageOutput = new System.Windows.Forms.TabPage();
            this.tabPageWatermark = new System.Windows.Forms.TabPage();
            this.tabPagePrinter = new System.Windows.Forms.TabPage();
            this.tableLayoutOutput = NewTable(this.tabPageOutput);
            this.tableLayoutWatermark = NewTable(this.tabPageWatermark);
            this.tableLayoutPrinter = NewTable(this.tabPagePrinter);
            this.textBoxDestinationFile = new System.Windows.Forms.TextBox();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.checkBoxUseFileTemplate = new System.Windows.Forms.CheckBox();
            this.textBoxFileNamePassword = new System.Windows.Forms.TextBox();
            this.textBoxFileNameDatasource = new System.Windows.Forms.TextBox();
            this.checkBoxExternalTablesOnly = new System.Windows.Forms.CheckBox();
            this.checkBoxViewSchema = new System.Windows.Forms.CheckBox();
            this.checkBoxConvertToPdf = new System.Windows.Forms.CheckBox();
            this.checkBoxMailMerge = new System.Windows.Forms.CheckBox();
            this.checkBoxFormFlattening = new System.Windows.Forms.CheckBox();
            this.textBoxNumberFormat = new System.Windows.Forms.TextBox();
            this.textBoxDateFormat = new System.Windows.Forms.TextBox();
            this.textBoxOwnerPassword = new System.Windows.Forms.TextBox();
            this.textBoxUserPassword = new System.Windows.Forms.TextBox();
            this.textBoxImageWatermark = new System.Windows.Forms.TextBox();
            this.numericWatermarkX = NewNumber(0, 5000, 0, 0);
            this.numericWatermarkY = NewNumber(0, 5000, 0, 0);
            this.numericWatermarkPageNo = NewNumber(0, 9999, 0, 0);
            this.numericWatermarkScale = NewNumber(0, 1000, 0, 0);
            this.textBoxSelectedPages = new System.Windows.Forms.TextBox();
            this.textBoxTextWatermark = new System.Windows.Forms.TextBox();
            this.comboBoxWatermarkColor = new System.Windows.Forms.ComboBox();
            this.numericFontSize = NewNumber(1, 500, 0, 48);
            this.numericOpacity = NewNumber(0, 1, 2, 0.3m);
            this.numericRotation = NewNumber(-360, 360, 0, 45);
            this.numericTextX = NewNumber(0, 5000, 0, 0);
            this.numericTextY = NewNumber(0, 5000, 0, 0);
            this.checkBoxPrintToPrinter = new System.Windows.Forms.CheckBox();
            this.comboBoxPrinter = new System.Windows.Forms.ComboBox();
            this.numericCopies = NewNumber(1, 999, 0, 1);
            this.numericFromPage = NewNumber(0, 9999, 0, 0);
            this.numericToPage = NewNumber(0, 9999, 0, 0);
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabControlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutOutput
            // 
            AddRow(this.tableLayoutOutput, "Destination file", this.textBoxDestinationFile, true);
            AddRow(this.tableLayoutOutput, "File name", this.textBoxFileName, true);
            AddRow(this.tableLayoutOutput, "", this.checkBoxUseFileTemplate, false);
            this.checkBoxUseFileTemplate.Text = "Use the file as report template";
            AddRow(this.tableLayoutOutput, "Template password", this.textBoxFileNamePassword, false);
            this.textBoxFileNamePassword.UseSystemPasswordChar = true;
            AddRow(this.tableLayoutOutput, "External data source", this.textBoxFileNameDatasource, true);
            AddRow(this.tableLayoutOutput, "", this.checkBoxExternalTablesOnly, false);
            this.checkBoxExternalTablesOnly.Text = "Use only the external data source tables";
            AddRow(this.tableLayoutOutput, "", this.checkBoxViewSchema, false);
            this.checkBoxViewSchema.Text = "Only view the data source schema";
            AddRow(this.tableLayoutOutput, "", this.checkBoxConvertToPdf, false);
            this.checkBoxConvertToPdf.Text = "Convert Excel report to PDF";
            AddRow(this.tableLayoutOutput, "", this.checkBoxMailMerge, false);
            this.checkBoxMailMerge.Text = "Mail merge";
            AddRow(this.tableLayoutOutput, "", this.checkBoxFormFlattening, false);
            this.checkBoxFormFlattening.Text = "Flatten PDF form fields";
            this.checkBoxFormFlattening.Checked = true;
            AddRow(this.tableLayoutOutput, "Number format", this.textBoxNumberFormat, false);
            AddRow(this.tableLayoutOutput, "Date format", this.textBoxDateFormat, false);
            AddRow(this.tableLayoutOutput, "PDF owner password", this.textBoxOwnerPassword, false);
            this.textBoxOwnerPassword.UseSystemPasswordChar = true;
            AddRow(this.tableLayoutOutput, "PDF user password", this.textBoxUserPassword, false);
            this.textBoxUserPassword.UseSystemPasswordChar = true;
            // 
            // tableLayoutWatermark
            // 
            AddRow(this.tableLayoutWatermark, "Image file", this.textBoxImageWatermark, true);
            AddRow(this.tableLayoutWatermark, "Image X position", this.numericWatermarkX, false);
            AddRow(this.tableLayoutWatermark, "Image Y position", this.numericWatermarkY, false);
            AddRow(this.tableLayoutWatermark, "Image on page (0 = all)", this.numericWatermarkPageNo, false);
            AddRow(this.tableLayoutWatermark, "Image scale %", this.numericWatermarkScale, false);
            AddRow(this.tableLayoutWatermark, "Pages (e.g. 1,3)", this.textBoxSelectedPages, false);
            AddRow(this.tableLayoutWatermark, "Text", this.textBoxTextWatermark, false);
            AddRow(this.tableLayoutWatermark, "Text color", this.comboBoxWatermarkColor, false);
            this.comboBoxWatermarkColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            AddRow(this.tableLayoutWatermark, "Font size", this.numericFontSize, false);
            AddRow(this.tableLayoutWatermark, "Opacity (0-1)", this.numericOpacity, false);
            this.numericOpacity.Increment = 0.1m;
            AddRow(this.tableLayoutWatermark, "Rotation", this.numericRotation, false);
            AddRow(this.tableLayoutWatermark, "Text X position", this.numericTextX, false);
            AddRow(this.tableLayoutWatermark, "Text Y position", this.numericTextY, false);
            // 
            // tableLayoutPrinter
            // 
            AddRow(this.tableLayoutPrinter, "", this.checkBoxPrintToPrinter, false);
            this.checkBoxPrintToPrinter.Text = "Print directly to the printer";
            AddRow(this.tableLayoutPrinter, "Printer", this.comboBoxPrinter, false);
            AddRow(this.tableLayoutPrinter, "Copies", this.numericCopies, false);
            AddRow(this.tableLayoutPrinter, "From page (0 = first)", this.numericFromPage, false);
            AddRow(this.tableLayoutPrinter, "To page (0 = last)", this.numericToPage, false);
            // 
            // tabControlSettings
            // 
            this.tabPageOutput.Text = "Output";
            this.tabPageWatermark.Text = "Watermark";
            this.tabPagePrinter.Text = "Printer";
            this.tabControlSettings.Controls.Add(this.tabPageOutput);
            this.tabControlSettings.Controls.Add(this.tabPageWatermark);
            this.tabControlSettings.Controls.Add(this.tabPagePrinter);
            this.tabControlSettings.Location = new System.Drawing.Point(8, 8);
            this.tabControlSettings.Name = "tabControlSettings";
            this.tabControlSettings.Size = new System.Drawing.Size(500, 450);
            this.tabControlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(352, 466);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(433, 466);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // GlobalSetting
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(516, 497);
            this.Controls.Add(this.tabControlSettings);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlobalSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Settings";
            this.tabControlSettings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static TableLayoutPanel NewTable(TabPage page)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            page.Controls.Add(table);
            return table;
        }

        private static NumericUpDown NewNumber(decimal minimum, decimal maximum, int decimalPlaces, decimal value)
        {
            NumericUpDown number = new NumericUpDown();
            number.Minimum = minimum;
            number.Maximum = maximum;
            number.DecimalPlaces = decimalPlaces;
            number.Value = value;
            return number;
        }

        /// <summary>
        /// One row: caption, value control and, for file fields, a browse button.
        /// </summary>
        private void AddRow(TableLayoutPanel table, string caption, Control control, bool browseButton)
        {
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.Controls.Add(new Label() { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            if (control is CheckBox)
                ((CheckBox)control).AutoSize = true;
            table.Controls.Add(control, 1, row);
            if (browseButton)
            {
                Button button = new Button() { Text = "...", Width = 30, Tag = control };
                button.Click += new System.EventHandler(this.buttonBrowse_Click);
                table.Controls.Add(button, 2, row);
            }
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.TabPage tabPageOutput;
        private System.Windows.Forms.TabPage tabPageWatermark;
        private System.Windows.Forms.TabPage tabPagePrinter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutOutput;
        private System.Windows.Forms.TableLayoutPanel tableLayoutWatermark;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPrinter;
        private System.Windows.Forms.TextBox textBoxDestinationFile;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.CheckBox checkBoxUseFileTemplate;
        private System.Windows.Forms.TextBox textBoxFileNamePassword;
        private System.Windows.Forms.TextBox textBoxFileNameDatasource;
        private System.Windows.Forms.CheckBox checkBoxExternalTablesOnly;
        private System.Windows.Forms.CheckBox checkBoxViewSchema;
        private System.Windows.Forms.CheckBox checkBoxConvertToPdf;
        private System.Windows.Forms.CheckBox checkBoxMailMerge;
        private System.Windows.Forms.CheckBox checkBoxFormFlattening;
        private System.Windows.Forms.TextBox textBoxNumberFormat;
        private System.Windows.Forms.TextBox textBoxDateFormat;
        private System.Windows.Forms.TextBox textBoxOwnerPassword;
        private System.Windows.Forms.TextBox textBoxUserPassword;
        private System.Windows.Forms.TextBox textBoxImageWatermark;
        private System.Windows.Forms.NumericUpDown numericWatermarkX;
        private System.Windows.Forms.NumericUpDown numericWatermarkY;
        private System.Windows.Forms.NumericUpDown numericWatermarkPageNo;
        private System.Windows.Forms.NumericUpDown numericWatermarkScale;
        private System.Windows.Forms.TextBox textBoxSelectedPages;
        private System.Windows.Forms.TextBox textBoxTextWatermark;
        private System.Windows.Forms.ComboBox comboBoxWatermarkColor;
        private System.Windows.Forms.NumericUpDown numericFontSize;
        private System.Windows.Forms.NumericUpDown numericOpacity;
        private System.Windows.Forms.NumericUpDown numericRotation;
        private System.Windows.Forms.NumericUpDown numericTextX;
        private System.Windows.Forms.NumericUpDown numericTextY;
        private System.Windows.Forms.CheckBox checkBoxPrintToPrinter;
        private System.Windows.Forms.ComboBox comboBoxPrinter;
        private System.Windows.Forms.NumericUpDown numericCopies;
        private System.Windows.Forms.NumericUpDown numericFromPage;
        private System.Windows.Forms.NumericUpDown numericToPage;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
