/*
 * Shows each table of a DataSet in its own tab, holding a grid, on a borderless form. Setup must
 * be called first: it stores the dataset and flags, builds one tab and grid per shown table, then
 * applies the theme. Table extended properties decide per table whether it is shown, editable,
 * filterable, numbered or summed. SetFocusTo selects a tab by caption or table name, and closing
 * the form disposes its top-level controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    public class DatasetViewerC1 : System.Windows.Forms.Form
    {
        #region Data Fields
        /// <summary>
        /// Assigned only in Setup; AddGridContainer and the SetFocusTo fallback both read it.
        /// </summary>
        private DataSet m_Dataset;
        private bool m_ShowDataset;
        private bool m_ShowFilterBar=false;
        private C1.Win.C1Command.C1CommandDock c1CommandDockHiddenDataset1;
        private C1.Win.C1Command.C1DockingTab c1DockingTabHiddenDataset1;
        private C1.Win.C1Themes.C1ThemeController c1ThemeController1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public DatasetViewerC1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The optional flags override the table properties only toward showing: true forces every
        /// table visible or every filter bar on, false defers to each table's own "Visible" or
        /// "ShowFilterBar" property.
        /// </summary>
        public void Setup(DataSet ds, bool showDataset=false, bool showFilterBar=false)
        {

            m_Dataset = ds;
            m_ShowDataset = showDataset;
            m_ShowFilterBar = showFilterBar;
            AddGridContainer();
            // Runs after AddGridContainer, so the grids already exist when the theme controller is
            // applied.
            ecFunction.ApplyTheme(this,this.c1ThemeController1);
        }

        private void AddGridContainer()
        {
            // Tabs are numbered from the dataset index, not a running count, so with tables A, B,
            // C and B hidden the captions are "1. A" and "3. C".
            for (int j = 0; j < m_Dataset.Tables.Count; j++)
            {
                // Is table hidden?
                if (m_ShowDataset || (m_Dataset.Tables[j].ExtendedProperties.Contains("Visible") &&
                    ecExtender.ecToBool(m_Dataset.Tables[j].ExtendedProperties["Visible"].ToString())))
                {
                    // Set once a table is shown, which overrides any earlier CanCloseTab value.
                    this.c1DockingTabHiddenDataset1.CanCloseTabs = false;

                    ecExtender.ecAddControl(c1DockingTabHiddenDataset1, "",
                    "" + (j + 1) + ". " + m_Dataset.Tables[j].TableName +
                    "", "c1DockingTabPage",
                    "", "Fill", 0, 0, 0, "T", "", "",
                    "", true, false, true, true, "S", "");


                    // The grid is added to the newest tab page under the table name, and the next
                    // lookup finds it by that same name.
                    ecExtender.ecAddControl(c1DockingTabHiddenDataset1.TabPages[c1DockingTabHiddenDataset1.TabCount - 1], "",
                    "" + m_Dataset.Tables[j].TableName , "c1TrueDBGrid",
                    "", "Fill", 0, 0, 0, "T", "", "",
                    "", true, false, true, true, "S", "");

                    // Create Grid
                    C1.Win.C1TrueDBGrid.C1TrueDBGrid myGrid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                    ecFunction.FindControlRecursively(
                    c1DockingTabHiddenDataset1.TabPages[c1DockingTabHiddenDataset1.TabCount - 1],
                    "" + m_Dataset.Tables[j].TableName);

                    // Set Title of the Caption
                    myGrid.Caption = m_Dataset.Tables[j].TableName;
                    // Only the property's presence matters here; its value is not checked before
                    // the flag is stored in the grid's tag.
                    if(DatasetExtender.ecGetTableExtendedProperty(m_Dataset.Tables[j], "ShowRowNo") != null )
                        ecExtender.ecSetHashTableValueToControlTag(myGrid, "ShowRowNo",true);
                    // Bind Table to Grid

                    myGrid.DataSource = m_Dataset.Tables[j];

                    // If building the decorator throws, the grid is still docked and configured by
                    // the lines that follow.
                    try
                    {
                        c1TrueGridBasicDecorator deco = new c1TrueGridBasicDecorator(this, myGrid, "Export-" + j);




                    }
                    catch
                    {
                    }
                    myGrid.Dock = DockStyle.Fill;

                    myGrid.AlternatingRows = true;
                    myGrid.AllowAddNew = false;

                    // Allow Update Grid Value
                    if (m_Dataset.Tables[j].ExtendedProperties.Contains("AllowUpdate") && ecExtender.ecToBool(m_Dataset.Tables[j].ExtendedProperties["AllowUpdate"].ToString())) myGrid.AllowUpdate = true; else myGrid.AllowUpdate = false;
                    // Allow AddNew Grid Value
                    if (m_Dataset.Tables[j].ExtendedProperties.Contains("AllowAddNew") && ecExtender.ecToBool(m_Dataset.Tables[j].ExtendedProperties["AllowAddNew"].ToString())) myGrid.AllowAddNew = true; else myGrid.AllowAddNew = false;

                    // ShowFilterBar
                    if (m_ShowFilterBar || (m_Dataset.Tables[j].ExtendedProperties.Contains("ShowFilterBar") && ecExtender.ecToBool(m_Dataset.Tables[j].ExtendedProperties["ShowFilterBar"].ToString())))
                        myGrid.FilterBar = true;
                    else
                        myGrid.FilterBar = false;

                    // Footers are turned on for every grid, whether or not it has sum columns.
                    myGrid.ColumnFooters = true;

                    // Summed columns are written to the footers once here. Only editable grids get
                    // the handler that recomputes them after an edit, so read-only grids keep the
                    // first totals.
                    if (DatasetExtender.ecGetExtendedProperties<string[]>(m_Dataset.Tables[j], "AutoSumColumns")!=null )
                    {
                        ecExtender.ecSetHashTableValueToControlTag(myGrid, "AutoSumColumns", DatasetExtender.ecGetExtendedProperties<string[]>(m_Dataset.Tables[j], "AutoSumColumns"));
                        c1TrueGridExtender.ecSumColumnValueToFooter(myGrid);
                        if (myGrid.AllowUpdate)
                            myGrid.AfterUpdate += new EventHandler(Grid_AfterUpdate);
                    }

                }
            }
            // Selects the first tab built, whatever table it holds.
            c1DockingTabHiddenDataset1.SelectedIndex = 0;
        }

        private void Grid_AfterUpdate(object sender, EventArgs e)
        {
            var grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            c1TrueGridExtender.ecSumColumnValueToFooter(grid);
        }

        private void DatasetViewerC1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Disposes the docking tab and command dock, and with them the grids they contain.
            foreach (Control c in this.Controls)
                c.Dispose();
        }

        public void SetFocusTo(string controlName)
        {
            bool Found = false;
            try
            {
                // The loop does not stop at a match, so if several captions equal controlName, the
                // last one stays selected.
                for (int j = 0; j < c1DockingTabHiddenDataset1.TabCount; j++)
                    if (c1DockingTabHiddenDataset1.TabPages[j].CaptionText == controlName)
                    {
                        c1DockingTabHiddenDataset1.SelectedIndex = j;
                        Found = true;
                    }

                // For a table "Orders" at index 2, this calls SetFocusTo("3. Orders"), which
                // matches the caption made in AddGridContainer.
                if (!Found)
                {
                    // When no caption matches, falls back to the table name and selects the tab
                    // captioned with that table's number and name.
                    for (int k = 0; k < m_Dataset.Tables.Count; k++)
                        if (m_Dataset.Tables[k].TableName == controlName)
                            SetFocusTo((k + 1) + ". " + controlName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Write-only. Setting it before Setup is overridden if any table is shown, so set it
        /// afterwards for it to take effect.
        /// </summary>
        public bool CanCloseTab
        {
            set
            {
                c1DockingTabHiddenDataset1.CanCloseTabs = value;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base form's Dispose still runs when components is null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.c1CommandDockHiddenDataset1 = new C1.Win.C1Command.C1CommandDock();
            this.c1DockingTabHiddenDataset1 = new C1.Win.C1Command.C1DockingTab();
            this.c1ThemeController1 = new C1.Win.C1Themes.C1ThemeController();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockHiddenDataset1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabHiddenDataset1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ThemeController1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1CommandDockHiddenDataset1
            // 
            this.c1CommandDockHiddenDataset1.AllowDrop = true;
            this.c1CommandDockHiddenDataset1.DockingStyle = C1.Win.C1Command.DockingStyle.Top;
            this.c1CommandDockHiddenDataset1.Id = 0;
            this.c1CommandDockHiddenDataset1.Location = new System.Drawing.Point(0, 0);
            this.c1CommandDockHiddenDataset1.Name = "c1CommandDockHiddenDataset1";
            this.c1CommandDockHiddenDataset1.Size = new System.Drawing.Size(529, 43);
            // 
            // c1DockingTabHiddenDataset1
            // 
            this.c1DockingTabHiddenDataset1.CanCloseTabs = true;
            this.c1DockingTabHiddenDataset1.CanMoveTabs = true;
            this.c1DockingTabHiddenDataset1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1DockingTabHiddenDataset1.Location = new System.Drawing.Point(0, 43);
            this.c1DockingTabHiddenDataset1.Name = "c1DockingTabHiddenDataset1";
            this.c1DockingTabHiddenDataset1.ShowTabList = true;
            this.c1DockingTabHiddenDataset1.Size = new System.Drawing.Size(529, 219);
            this.c1DockingTabHiddenDataset1.TabIndex = 3;
            this.c1DockingTabHiddenDataset1.TabsSpacing = 5;
            // 
            // DatasetViewerC1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 262);
            this.Controls.Add(this.c1DockingTabHiddenDataset1);
            this.Controls.Add(this.c1CommandDockHiddenDataset1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatasetViewerC1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DatasetViewerC1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandDockHiddenDataset1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1DockingTabHiddenDataset1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1ThemeController1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
