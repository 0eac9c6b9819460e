/*
 * Builds an import and export window from three helper forms: import from file (the Single Table
 * tab), import from XML (the Multiple Tables tab) and export. Each helper form is pointed at the
 * same DataSet, and its controls are moved into a tab page. The constructors must call
 * InitializeComponent before Setup, because Setup fills the tab pages that InitializeComponent
 * creates. Before the export form receives the DataSet, every table whose grid forbids exporting
 * is flagged in its extended properties. Closing or disposing the single-table import form also
 * closes this window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;

namespace GarreNia
{
	public class ImportExportViewer : System.Windows.Forms.Form
	{
		// Provides the record viewer feature to this form
		private IRecordViewer m_IRecordViewer;

		/// <summary>
		/// Starts as an empty DataSet, so the parameterless constructor still gives the helper
		/// forms a non-null target; the other constructors replace it.
		/// </summary>
		private System.Data.DataSet m_Dataset = new DataSet();
		/// <summary>
		/// Looked up by table name through ecGetIndex. It stays null for the first two
		/// constructors, and then no table is marked as non-exportable.
		/// </summary>
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid[] m_GridArray;
		private ImportFromFile importFromCSV1 = null;
		private bool m_OpenRecomputeFormula = false;

		#region Base Code for ImportXMLViewer
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabControl tabControlImportXmlFile;
		private System.Windows.Forms.TabPage tabPageImportCsvFile;
		private System.Windows.Forms.TabPage tabPageImportXmlFile;
		private System.Windows.Forms.TabPage tabPageExport;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ImportExportViewer()
		{
			/// <summary>
			/// Required for Windows Form Designer support
			/// </summary>
			InitializeComponent();

			Setup();
		}
		public ImportExportViewer(System.Data.DataSet ds)
		{
			/// <summary>
			/// Required for Windows Form Designer support
			/// </summary>
			InitializeComponent();

			m_Dataset = ds;
			Setup();
		}

		public ImportExportViewer(IRecordViewer iRecordViewer, System.Data.DataSet ds, C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray)
		{
			/// <summary>
			/// Required for Windows Form Designer support
			/// </summary>
			InitializeComponent();

			m_IRecordViewer = iRecordViewer;
			m_Dataset = ds;
			m_GridArray = gridArray;

			Setup();

		}

		private void Setup()
		{
			importFromCSV1 = new ImportFromFile();
			importFromCSV1.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.importFromCSV1_FormClosing);
			importFromCSV1.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.importFromCSV1_FormClosed);
			importFromCSV1.Disposed += new System.EventHandler(this.importFromCSV1_Disposed);
			
			importFromCSV1.RecordViewer = m_IRecordViewer;
			importFromCSV1.TopLevel = false;
			importFromCSV1.Dock = System.Windows.Forms.DockStyle.Fill;

			importFromCSV1.C1TrueDBGridArray = m_GridArray;
			importFromCSV1.DatasetTarget = m_Dataset;

			// Iterates over a copy because adding a control to another parent removes it from
			// importFromCSV1.Controls, so walking the live collection would skip controls.
			foreach (System.Windows.Forms.Control ctrl in new System.Collections.ArrayList(importFromCSV1.Controls))
				this.tabPageImportCsvFile.Controls.Add(ctrl);

			ImportFromXML importFromXML = new ImportFromXML();
			importFromXML.TopLevel = false;
			importFromXML.Dock = System.Windows.Forms.DockStyle.Fill;
			importFromXML.DatasetTarget = m_Dataset;
			
			foreach (System.Windows.Forms.Control ctrl in new System.Collections.ArrayList(importFromXML.Controls))
				this.tabPageImportXmlFile.Controls.Add(ctrl);

			// Runs before the export form is given the DataSet, so the AllowExporting flags are
			// already on the tables it receives.
			MarkDatasetToDisallowExporting();

			ExportToFile exportToFile = new ExportToFile();
			exportToFile.TopLevel = false;
			exportToFile.Dock = System.Windows.Forms.DockStyle.Fill;
			exportToFile.Datasource = m_Dataset;

			foreach (System.Windows.Forms.Control ctrl in new System.Collections.ArrayList(exportToFile.Controls))
				this.tabPageExport.Controls.Add(ctrl);
		}
		/// <summary>
		/// This handler and the two below close this window when the hosted single-table import
		/// form is disposed, closes or is about to close.
		/// </summary>
		private void importFromCSV1_Disposed(object sender, EventArgs e)
		{
			this.Close();
		}
		public bool openRecomputeFormula()
		{
			return m_OpenRecomputeFormula;
		}

		private void importFromCSV1_FormClosed(object sender, FormClosedEventArgs e)
		{
				this.Close();
		}

		private void importFromCSV1_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.Close();
		}

		private void MarkDatasetToDisallowExporting()
		{
			// The null check sits in the loop condition, so with no grid array the loop ends at
			// once and nothing is marked.
			for (int i = 0; m_GridArray != null && i < this.m_Dataset.Tables.Count; i++)
			{
				// A table is flagged only when its grid's tag table holds an AllowExporting entry
				// and that entry is false; a missing entry leaves the table exportable.
				if(m_GridArray[this.m_GridArray.ecGetIndex(this.m_Dataset.Tables[i].TableName)].ecHasControlTagHashTableContains("AllowExporting"))
                {
					if(!m_GridArray[this.m_GridArray.ecGetIndex(this.m_Dataset.Tables[i].TableName)].ecGetHashTableValueFromControlTag<bool>("AllowExporting"))
                    {
						// Checked first because adding an existing key to ExtendedProperties
						// throws, which would happen if the same DataSet reached a second viewer.
						if (!m_Dataset.Tables[i].ExtendedProperties.Contains("AllowExporting"))
							m_Dataset.Tables[i].ExtendedProperties.Add("AllowExporting", false);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Builds two top-level tabs, Import and Export; Import holds a nested tab control with the
		/// Single Table and Multiple Tables pages that Setup fills.
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabControlImportXmlFile = new System.Windows.Forms.TabControl();
            this.tabPageImportCsvFile = new System.Windows.Forms.TabPage();
            this.tabPageImportXmlFile = new System.Windows.Forms.TabPage();
            this.tabPageExport = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControlImportXmlFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPageExport);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(794, 562);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tabControlImportXmlFile);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(786, 536);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Import";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabControlImportXmlFile
            // 
            this.tabControlImportXmlFile.Controls.Add(this.tabPageImportCsvFile);
            this.tabControlImportXmlFile.Controls.Add(this.tabPageImportXmlFile);
            this.tabControlImportXmlFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlImportXmlFile.Location = new System.Drawing.Point(3, 3);
            this.tabControlImportXmlFile.Name = "tabControlImportXmlFile";
            this.tabControlImportXmlFile.SelectedIndex = 0;
            this.tabControlImportXmlFile.Size = new System.Drawing.Size(780, 530);
            this.tabControlImportXmlFile.TabIndex = 0;
            // 
            // tabPageImportCsvFile
            // 
            this.tabPageImportCsvFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportCsvFile.Name = "tabPageImportCsvFile";
            this.tabPageImportCsvFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportCsvFile.Size = new System.Drawing.Size(772, 504);
            this.tabPageImportCsvFile.TabIndex = 0;
            this.tabPageImportCsvFile.Text = "Single Table";
            this.tabPageImportCsvFile.UseVisualStyleBackColor = true;
            // 
            // tabPageImportXmlFile
            // 
            this.tabPageImportXmlFile.Location = new System.Drawing.Point(4, 22);
            this.tabPageImportXmlFile.Name = "tabPageImportXmlFile";
            this.tabPageImportXmlFile.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageImportXmlFile.Size = new System.Drawing.Size(750, 504);
            this.tabPageImportXmlFile.TabIndex = 1;
            this.tabPageImportXmlFile.Text = "Multiple Tables";
            this.tabPageImportXmlFile.UseVisualStyleBackColor = true;
            // 
            // tabPageExport
            // 
            this.tabPageExport.Location = new System.Drawing.Point(4, 22);
            this.tabPageExport.Name = "tabPageExport";
            this.tabPageExport.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageExport.Size = new System.Drawing.Size(764, 536);
            this.tabPageExport.TabIndex = 1;
            this.tabPageExport.Text = "Export";
            this.tabPageExport.UseVisualStyleBackColor = true;
            // 
            // ImportExportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 562);
            this.Controls.Add(this.tabControl1);
            this.MinimizeBox = false;
            this.Name = "ImportExportViewer";
            this.Text = "ImportExportViewer";
            this.Load += new System.EventHandler(this.ImportExportViewer_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControlImportXmlFile.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region unused codes
		private void ImportExportViewer_Load(object sender, System.EventArgs e)
		{
			
		}

        /// <summary>
        /// Pushes pending edits, then rebinds and refreshes the named grid before re-evaluating its
        /// custom-formula columns. A grid with more than 100 rows uses a modal RecomputeFormula
        /// dialog; otherwise the columns are evaluated in place, so 100 rows run inline and 101
        /// open the dialog. Then the parent grid's running balance is recomputed, rows are
        /// validated and footer sums are refreshed.
        /// </summary>
        private void RecomputeGridFormula(string targetGrid)
        {
			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].UpdateData();
			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].Rebind(true);
			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].Refresh();
			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].RefetchRow();

			if (m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].ecHasColumnCustomFormula())
			{
				if(m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].RowCount> 100)
				{
					RecomputeFormula recomputeFormula = new RecomputeFormula();
					recomputeFormula.SetScope = "WithUpdate";

					recomputeFormula.StartPosition = FormStartPosition.CenterScreen;
					recomputeFormula.SetGrid = m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)];
					recomputeFormula.ShowDialog();
				}
				else
					m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].ecColumnCustomExpressionEvaluatingAllRows(true);
			}
			if (this.m_GridArray.ecGetParentGrid(targetGrid) != null)
				this.m_GridArray.ecGetParentGrid(targetGrid).ecRunningBalanceRecomputed();

			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].ecRowErrorValidating(m_IRecordViewer,this.m_GridArray);
			m_GridArray[this.m_GridArray.ecGetIndex(targetGrid)].ecSumColumnValueToFooter();
		}
		#endregion
	}
}
