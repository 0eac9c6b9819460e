/*
 * Holds the report output options in one reusable dialog. Instance hands out a shared form and
 * recreates it only after it has been disposed, so values typed in one run remain for the next.
 * The properties read and write the controls directly, trimming paths and turning check boxes into
 * 1/0 or "Y"/"N" codes. Each time the form is shown, it loads three options from GlobalVariable
 * and marks itself cancelled. Only the OK button clears that flag and copies the template, format,
 * datasource and printer choices back to GlobalVariable.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Report output settings asked before a report runs: destination and template files, PDF
    /// passwords and flattening, image and text watermark, mail merge, PDF conversion and printer.
    /// The report adapters read the values from the shared instance; OK also copies them to
    /// GlobalVariable.
    /// </summary>
    public partial class GlobalSetting : Form
    {
        /// <summary>
        /// Shared form returned by Instance; null until it is first asked for.
        /// </summary>
        private static GlobalSetting m_Instance = null;
        /// <summary>
        /// Stays true unless the last showing ended through OK; OnShown and both buttons set it.
        /// </summary>
        private bool m_IsCancelled = false;

        public GlobalSetting()
        {
            InitializeComponent();
            // The colour names fill the list in this order, and index 0 selects "gray", so
            // WatermarkColor has a value even if the user never picks one.
            comboBoxWatermarkColor.Items.AddRange(new object[] { "gray", "black", "blue", "red", "green", "yellow", "pink", "white", "orange" });
            comboBoxWatermarkColor.SelectedIndex = 0;
            // Enumerating installed printers can throw; the error is swallowed so the form still
            // opens, leaving the printer list empty or partly filled.
            try
            {
                foreach (string printer in PrinterSettings.InstalledPrinters)
                    comboBoxPrinter.Items.Add(printer);
            }
            catch
            {
            }
            // These plain properties start as empty strings rather than null, so buttonOK can copy
            // them before the caller assigns report details.
            ReportTemplatePassword = string.Empty;
            ReportCatalogID = string.Empty;
            ReportID = string.Empty;
            FileType = string.Empty;
            FileNameFilter = string.Empty;
        }

        /// <summary>
        /// Creates the shared form on first use and replaces it once it is disposed; the new form
        /// starts again from the constructor defaults.
        /// </summary>
        public static GlobalSetting Instance()
        {
            if (m_Instance == null || m_Instance.IsDisposed)
                m_Instance = new GlobalSetting();
            return m_Instance;
        }

        #region Properties
        public string ReportCatalogID { get; set; }
        public string ReportID { get; set; }
        public string FileType { get; set; }
        public string FileNameFilter { get; set; }
        /// <summary>
        /// Password that opens the PDF the watermark and passwords are added to.
        /// </summary>
        public string ReportTemplatePassword { get; set; }

        /// <summary>
        /// Read after the dialog closes to decide whether to run the report; closing by the title
        /// bar leaves it true, because OnShown set it.
        /// </summary>
        public bool IsCancelled
        {
            get { return m_IsCancelled; }
            set { m_IsCancelled = value; }
        }

        /// <summary>
        /// Trimmed on read, so a path typed with surrounding spaces comes back without them; the
        /// setter turns null into an empty box.
        /// </summary>
        public string DestinationFile
        {
            get { return textBoxDestinationFile.Text.Trim(); }
            set { textBoxDestinationFile.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Local template file; used when UseFileTemplate is 1.
        /// </summary>
        public string FileName
        {
            get { return textBoxFileName.Text.Trim(); }
            set { textBoxFileName.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// Only 1 checks the box; any other value, such as 2, unchecks it, and the getter then
        /// reports 0.
        /// </summary>
        public int UseFileTemplate
        {
            get { return checkBoxUseFileTemplate.Checked ? 1 : 0; }
            set { checkBoxUseFileTemplate.Checked = value == 1; }
        }

        /// <summary>
        /// Passwords are returned untrimmed, so leading or trailing spaces stay part of them.
        /// </summary>
        public string FileNamePassword
        {
            get { return textBoxFileNamePassword.Text; }
            set { textBoxFileNamePassword.Text = value ?? string.Empty; }
        }

        public string FileNameDatasource
        {
            get { return textBoxFileNameDatasource.Text.Trim(); }
            set { textBoxFileNameDatasource.Text = value ?? string.Empty; }
        }

        public int ConvertExcelReportToPDF
        {
            get { return checkBoxConvertToPdf.Checked ? 1 : 0; }
            set { checkBoxConvertToPdf.Checked = value == 1; }
        }

        /// <summary>
        /// The setter compares exactly with "Y", so "y" or "Yes" leaves mail merge off.
        /// </summary>
        public string MailMerge
        {
            get { return checkBoxMailMerge.Checked ? "Y" : "N"; }
            set { checkBoxMailMerge.Checked = value == "Y"; }
        }

        public string FormFlattening
        {
            get { return checkBoxFormFlattening.Checked ? "Y" : "N"; }
            set { checkBoxFormFlattening.Checked = value == "Y"; }
        }

        public string NumberFormat
        {
            get { return textBoxNumberFormat.Text; }
            set { textBoxNumberFormat.Text = value ?? string.Empty; }
        }

        public string DateFormat
        {
            get { return textBoxDateFormat.Text; }
            set { textBoxDateFormat.Text = value ?? string.Empty; }
        }

        public string OutputFilefOwnerPassword
        {
            get { return textBoxOwnerPassword.Text; }
            set { textBoxOwnerPassword.Text = value ?? string.Empty; }
        }

        public string OutputFilefUserPassword
        {
            get { return textBoxUserPassword.Text; }
            set { textBoxUserPassword.Text = value ?? string.Empty; }
        }

        public string ImageWatermark
        {
            get { return textBoxImageWatermark.Text.Trim(); }
            set { textBoxImageWatermark.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// The numeric controls hold decimals; setting a value outside a control's Minimum to
        /// Maximum range makes NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        public float WatermarkXposition
        {
            get { return (float)numericWatermarkX.Value; }
            set { numericWatermarkX.Value = (decimal)value; }
        }

        public float WatermarkYposition
        {
            get { return (float)numericWatermarkY.Value; }
            set { numericWatermarkY.Value = (decimal)value; }
        }

        /// <summary>
        /// 0 puts the image on every page.
        /// </summary>
        public int WatermarkPageNo
        {
            // The cast to int drops any fractional part of the control value, toward zero.
            get { return (int)numericWatermarkPageNo.Value; }
            set { numericWatermarkPageNo.Value = value; }
        }

        public float WatermarkScalePercent
        {
            get { return (float)numericWatermarkScale.Value; }
            set { numericWatermarkScale.Value = (decimal)value; }
        }

        /// <summary>
        /// Comma-separated page numbers; empty means all pages.
        /// </summary>
        public string WartermarkSelectedPages
        {
            get { return textBoxSelectedPages.Text.Trim(); }
            set { textBoxSelectedPages.Text = value ?? string.Empty; }
        }

        public string TextWatermark
        {
            get { return textBoxTextWatermark.Text; }
            set { textBoxTextWatermark.Text = value ?? string.Empty; }
        }

        public string WatermarkColor
        {
            // Returns the combo's text, which is "gray" unless it has been changed.
            get { return comboBoxWatermarkColor.Text; }
            set { comboBoxWatermarkColor.Text = value ?? string.Empty; }
        }

        public float WatermarkFontSize
        {
            get { return (float)numericFontSize.Value; }
            set { numericFontSize.Value = (decimal)value; }
        }

        public float WatermarkOpacity
        {
            get { return (float)numericOpacity.Value; }
            set { numericOpacity.Value = (decimal)value; }
        }

        public float WatermarkRotation
        {
            get { return (float)numericRotation.Value; }
            set { numericRotation.Value = (decimal)value; }
        }

        public float WatermarkTextXposition
        {
            get { return (float)numericTextX.Value; }
            set { numericTextX.Value = (decimal)value; }
        }

        public float WatermarkTextYposition
        {
            get { return (float)numericTextY.Value; }
            set { numericTextY.Value = (decimal)value; }
        }
        #endregion

        #region External datasource
        public string GetExternalDatasouceFileExtension()
        {
            // A null extension becomes an empty string, so callers can compare it without a null
            // check.
            return ecExtender.ecGetFileExtension(FileNameDatasource) ?? string.Empty;
        }

        /// <summary>
        /// The fields of an eBIRForms XML file as FieldName/FieldValue/FieldType rows.
        /// </summary>
        public DataTable GetEBIRFormsXmlExternalDatasource()
        {
            // Global variable placeholders in the path are replaced first; the resulting file is
            // then read into the table.
            return ecFunction.GetXMLDataFromBIR(ecExtender.ecReplaceGlobalVariables(FileNameDatasource));
        }
        #endregion

        #region Events
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Marked cancelled on every show, so any close other than OK counts as a cancel.
            m_IsCancelled = true;
            // These three options come from GlobalVariable rather than from the form's previous
            // state, so changes made elsewhere appear on each show.
            checkBoxExternalTablesOnly.Checked = GlobalVariable.UseExternalDatasourceTablesOnly == 1;
            checkBoxViewSchema.Checked = GlobalVariable.ViewReportDatasourceSchema;
            checkBoxPrintToPrinter.Checked = GlobalVariable.PrintToPrinter;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            GlobalVariable.ReportCatalogID = ReportCatalogID;
            GlobalVariable.ReportID = ReportID;
            GlobalVariable.FileName = FileName;
            GlobalVariable.FileType = FileType;
            GlobalVariable.FileNamePassword = FileNamePassword;
            GlobalVariable.FileNameDatasource = FileNameDatasource;
            // GlobalVariable keeps these flags as short, hence the casts from the 0/1 ints.
            GlobalVariable.UseFileTemplate = (short)UseFileTemplate;
            GlobalVariable.ConvertExcelReportToPDF = (short)ConvertExcelReportToPDF;
            GlobalVariable.MailMerge = MailMerge;
            GlobalVariable.FormFlattening = FormFlattening;
            GlobalVariable.NumberFormat = NumberFormat;
            GlobalVariable.DateFormat = DateFormat;
            GlobalVariable.UseExternalDatasourceTablesOnly = (short)(checkBoxExternalTablesOnly.Checked ? 1 : 0);
            GlobalVariable.ViewReportDatasourceSchema = checkBoxViewSchema.Checked;
            GlobalVariable.PrintToPrinter = checkBoxPrintToPrinter.Checked;
            // An empty name is copied when no printer was chosen or none could be listed.
            GlobalVariable.PrinterName = comboBoxPrinter.Text.Trim();
            GlobalVariable.PrinterNumberOfCopies = (int)numericCopies.Value;
            GlobalVariable.PrinterStartingPage = (int)numericFromPage.Value;
            GlobalVariable.PrinterEndingPage = (int)numericToPage.Value;

            // Cleared before Close, so handlers that run during closing, and callers after
            // ShowDialog, see the run as accepted.
            m_IsCancelled = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_IsCancelled = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Each browse button's Tag holds the text box it fills; a button whose Tag is not a
            // TextBox makes this cast throw.
            TextBox target = (TextBox)((Button)sender).Tag;
            // The destination is a file to write, so it gets a save dialog; every other text box
            // gets an open dialog.
            FileDialog dialog = target == textBoxDestinationFile ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
            // Starts the dialog on the path already typed.
            dialog.FileName = target.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                target.Text = dialog.FileName;
            dialog.Dispose();
        }
        #endregion
    }
}
