/*
 * Keeps one viewer window per workbook path and lets a macro listed in a table be run on the open
 * file. Instance hands out the window, OpenFile shows the file, and MacroDataTable fills the macro
 * list and shows the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Window with the workbook viewer, one per file; the macros of MacroDataTable (first column:
    /// macro name) can be run on the file.
    /// </summary>
    public partial class ExcelViewerForm : Form
    {
        private static Dictionary<string, ExcelViewerForm> m_Instances = new Dictionary<string, ExcelViewerForm>();
        private DataTable m_MacroDataTable = null;

        public ExcelViewerForm()
        {
            InitializeComponent();
        }

        public static ExcelViewerForm Instance(string filePath)
        {
            // Paths are lowercased, so paths differing only in case share one window; null maps to
            // the empty key, and a closed (disposed) window is replaced by a new one.
            string key = (filePath ?? string.Empty).ToLower();
            if (!m_Instances.ContainsKey(key) || m_Instances[key].IsDisposed)
                m_Instances[key] = new ExcelViewerForm();
            return m_Instances[key];
        }

        public DataTable MacroDataTable
        {
            get { return m_MacroDataTable; }
            set
            {
                m_MacroDataTable = value;
                toolStripComboBoxMacro.Items.Clear();
                if (value != null && value.Columns.Count > 0)
                    foreach (DataRow row in value.Rows)
                        toolStripComboBoxMacro.Items.Add(row[0].ToString());
                // The toolbar shows only when at least one macro name was loaded; a null table or
                // one without columns hides it.
                toolStripMacro.Visible = toolStripComboBoxMacro.Items.Count > 0;
            }
        }

        public void OpenFile(string filePath)
        {
            this.Text = System.IO.Path.GetFileName(filePath);
            excelViewer1.OpenFile(filePath);
        }

        private void toolStripButtonRunMacro_Click(object sender, EventArgs e)
        {
            if (toolStripComboBoxMacro.Text.Length > 0 && excelViewer1.FileName != null)
            {
                ExcelExtender.RunExcelMacro(excelViewer1.FileName, toolStripComboBoxMacro.Text, true);
                // Reloading rebuilds the tabs so they show the file as it stands after the macro
                // call.
                excelViewer1.OpenFile(excelViewer1.FileName);
            }
        }
    }
}
