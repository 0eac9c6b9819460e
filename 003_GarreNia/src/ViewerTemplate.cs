/*
 * Builds a form's control layout at run time from rows in ec_ViewerTemplateControl for one
 * template ID. SetViewerTemplate loads the rows in OrdinalNo order and picks each row's parent:
 * "main" or "maincontainer" map to panelContainer, and any other name is looked up by name inside
 * panelContainer. Each row's layout and tab settings are then converted and passed to
 * ecExtender.ecAddControl. The View Template button clears panelContainer and rebuilds it from the
 * ViewerTemplateID in the current row of c1TrueDBGrid1.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1SplitContainer;

namespace GarreNia
{
    public class ViewerTemplate : Form
    {
        private C1SplitContainer c1SplitContainer1;
        private C1SplitterPanel c1SplitterPanel1;
        private C1SplitterPanel c1SplitterPanel2;
        private C1SplitterPanel c1SplitterPanel3;
        private C1TrueDBGrid c1TrueDBGrid1;
        private C1TrueDBGrid c1TrueDBGrid2;
        private Panel panelContainer;
        private Button button1;
        private IContainer components = null;

        public ViewerTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the designer layout first, so panelContainer exists when the template rows are
        /// added.
        /// </summary>
        public ViewerTemplate(string viewerTemplateID)
        {
            InitializeComponent();
            SetViewerTemplate(viewerTemplateID);
        }
        private void SetViewerTemplate(string viewerTemplateID)
        {
            // A null ID becomes an empty string and single quotes are doubled, so the ID stays
            // inside the SQL literal; GlobalVariable.StatusNotCancelled is appended as a further
            // condition.
            string sqlString = @"SELECT ContainerName, ContainerPanelID,  
                                         ControlName, ControlTypeOf, Orientation, DockStyle, SplitterDistance, Height, Width, 
                                         TabAlignment, TabTextOrientation, TabStringAlignment, TabSizeMode, 
	                                     CanMoveTab, CanCloseTab, MultiLine, AutoHiding, VisualStyle, 
	                                     TabLayout, TabImage, TabImageFileStream
                                  FROM ec_ViewerTemplateControl
                                  LEFT JOIN (SELECT ControlTypeID2=ControlTypeID, ControlTypeOf FROM ec_ControlType)AS ControlType
                                  ON ControlTypeID2=ControlTypeID WHERE ViewerTemplateID = '"
                                    + (viewerTemplateID ?? "").Replace("'", "''") + "' AND " + GlobalVariable.StatusNotCancelled + " Order by OrdinalNo ";

            string sControlName = string.Empty;
            // Counts only grid rows and numbers grids whose name lacks the expected prefix.
            int iControlCtr = 0;

            DataTable viewerCtrlTable = DataSetFactory.ExecuteQuery<DataTable>(sqlString, null);
            // Placeholder only; every row replaces it with its resolved container.
            Control panel = new Control();
            foreach (DataRow dr in viewerCtrlTable.Rows)
            {
                // Container names are matched after trimming and lower-casing, so "Main " also
                // resolves to panelContainer.
                if (dr["ContainerName"].ToString().ToLower().Trim() == "main" || dr["ContainerName"].ToString().ToLower().Trim() == "maincontainer")
                    panel = panelContainer;
                else
                    panel = ecFunction.FindControlRecursively(this.panelContainer, dr["ContainerName"].ToString().Trim());

                if (ecExtender.ecIsTypeOfGrid(dr["ControlTypeOf"].ToString()))
                {
                    iControlCtr++;
                    // A name is kept only if it starts with "c1truedbgrid" in any case. For
                    // example, "C1TrueDBGridOrders" is kept, while "Orders" on the second grid row
                    // becomes "c1TrueDBGrid2". A DBNull name gives an empty string and is also
                    // renamed.
                    if (dr["ControlName"] != null && dr["ControlName"].ToString().Length >= 12 && dr["ControlName"].ToString().ToLower().Substring(0, 12) == "c1truedbgrid")
                        sControlName = dr["ControlName"].ToString();
                    else
                        sControlName = "c1TrueDBGrid" + iControlCtr.ToString().Trim();
                }
                else
                    sControlName = dr["ControlName"].ToString();

                // SplitterDistance, Height and Width are converted with ecToNumber, and the tab
                // flags with ecToBool. TabImageFileStream is passed as the raw column value.
                ecExtender.ecAddControl(panel, dr["ContainerPanelID"].ToString(), sControlName, dr["ControlTypeOf"].ToString(), dr["Orientation"].ToString(),
                    dr["DockStyle"].ToString(), ecExtender.ecToNumber<double>(dr["SplitterDistance"].ToString()), ecExtender.ecToNumber<int>(dr["Height"].ToString()), ecExtender.ecToNumber<int>(dr["Width"].ToString()),
                    dr["TabAlignment"].ToString(), dr["TabTextOrientation"].ToString(), dr["TabStringAlignment"].ToString(), dr["TabSizeMode"].ToString(),
                    ecExtender.ecToBool(dr["CanMoveTab"].ToString()), ecExtender.ecToBool(dr["CanCloseTab"].ToString()), ecExtender.ecToBool(dr["MultiLine"].ToString()), ecExtender.ecToBool(dr["AutoHiding"].ToString()), dr["VisualStyle"].ToString(), dr["TabLayout"].ToString(), dr["TabImageFileStream"]);
            }
        }

        /// <summary>
        /// Any exception from clearing or rebuilding, such as the grid having no current row, is
        /// shown in a message box instead of propagating.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the previous template first so its controls do not remain beside the new
                // ones.
                ecFunction.DeleteAllControls(this.panelContainer);
                SetViewerTemplate(c1TrueDBGrid1.Columns["ViewerTemplateID"].Value.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewerTemplate));
            this.c1SplitContainer1 = new C1SplitContainer();
            this.c1SplitterPanel1 = new C1SplitterPanel();
            this.c1SplitterPanel2 = new C1SplitterPanel();
            this.c1SplitterPanel3 = new C1SplitterPanel();
            this.panelContainer = new Panel();
            this.button1 = new Button();
            this.c1TrueDBGrid1 = new C1TrueDBGrid();
            this.c1TrueDBGrid2 = new C1TrueDBGrid();
            ((ISupportInitialize)(this.c1SplitContainer1)).BeginInit();
            this.c1SplitContainer1.SuspendLayout();
            this.c1SplitterPanel1.SuspendLayout();
            this.c1SplitterPanel2.SuspendLayout();
            this.c1SplitterPanel3.SuspendLayout();
            ((ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            ((ISupportInitialize)(this.c1TrueDBGrid2)).BeginInit();
            this.SuspendLayout();
            // 
            // c1SplitContainer1
            // 
            this.c1SplitContainer1.BackColor = Color.FromArgb(240, 240, 240);
            this.c1SplitContainer1.CollapsingCueColor = Color.FromArgb(133, 133, 150);
            this.c1SplitContainer1.Dock = DockStyle.Fill;
            this.c1SplitContainer1.ForeColor = Color.FromArgb(0, 0, 0);
            this.c1SplitContainer1.Location = new Point(0, 0);
            this.c1SplitContainer1.Name = "c1SplitContainer1";
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel1);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel2);
            this.c1SplitContainer1.Panels.Add(this.c1SplitterPanel3);
            this.c1SplitContainer1.Size = new Size(732, 359);
            this.c1SplitContainer1.TabIndex = 0;
            // 
            // c1SplitterPanel1
            // 
            this.c1SplitterPanel1.Collapsible = true;
            this.c1SplitterPanel1.Controls.Add(this.c1TrueDBGrid1);
            this.c1SplitterPanel1.Height = 100;
            this.c1SplitterPanel1.Location = new Point(0, 0);
            this.c1SplitterPanel1.Name = "c1SplitterPanel1";
            this.c1SplitterPanel1.Size = new Size(732, 93);
            this.c1SplitterPanel1.SizeRatio = 28.099D;
            this.c1SplitterPanel1.TabIndex = 0;
            // 
            // c1SplitterPanel2
            // 
            this.c1SplitterPanel2.Collapsible = true;
            this.c1SplitterPanel2.Controls.Add(this.c1TrueDBGrid2);
            this.c1SplitterPanel2.Height = 87;
            this.c1SplitterPanel2.Location = new Point(0, 104);
            this.c1SplitterPanel2.Name = "c1SplitterPanel2";
            this.c1SplitterPanel2.Size = new Size(732, 80);
            this.c1SplitterPanel2.SizeRatio = 34.661D;
            this.c1SplitterPanel2.TabIndex = 1;
            // 
            // c1SplitterPanel3
            // 
            this.c1SplitterPanel3.Collapsible = true;
            this.c1SplitterPanel3.Controls.Add(this.button1);
            this.c1SplitterPanel3.Controls.Add(this.panelContainer);
            this.c1SplitterPanel3.Height = 62;
            this.c1SplitterPanel3.Location = new Point(0, 195);
            this.c1SplitterPanel3.Name = "c1SplitterPanel3";
            this.c1SplitterPanel3.Size = new Size(732, 164);
            this.c1SplitterPanel3.SizeRatio = 38.75D;
            this.c1SplitterPanel3.TabIndex = 2;
            // 
            // panelContainer
            // 
            this.panelContainer.Dock = DockStyle.Bottom;
            this.panelContainer.Location = new Point(0, 32);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new Size(732, 132);
            this.panelContainer.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new Size(94, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "View Template";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // c1TrueDBGrid1
            // 
            this.c1TrueDBGrid1.AllowDelete = true;
            this.c1TrueDBGrid1.AlternatingRows = true;
            this.c1TrueDBGrid1.BackColor = SystemColors.Control;
            this.c1TrueDBGrid1.Dock = DockStyle.Fill;
            this.c1TrueDBGrid1.Images.Add(((Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Location = new Point(0, 0);
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.PrintInfo.PageSettings = ((PageSettings)(resources.GetObject("c1TrueDBGrid1.PrintInfo.PageSettings")));
            this.c1TrueDBGrid1.Size = new Size(732, 93);
            this.c1TrueDBGrid1.TabIndex = 4;
            this.c1TrueDBGrid1.Text = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // c1TrueDBGrid2
            // 
            this.c1TrueDBGrid2.AllowDelete = true;
            this.c1TrueDBGrid2.AlternatingRows = true;
            this.c1TrueDBGrid2.BackColor = SystemColors.Control;
            this.c1TrueDBGrid2.Dock = DockStyle.Fill;
            this.c1TrueDBGrid2.Images.Add(((Image)(resources.GetObject("c1TrueDBGrid2.Images"))));
            this.c1TrueDBGrid2.Location = new Point(0, 0);
            this.c1TrueDBGrid2.Name = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.PreviewInfo.Location = new Point(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.Size = new Size(0, 0);
            this.c1TrueDBGrid2.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid2.PrintInfo.PageSettings = ((PageSettings)(resources.GetObject("c1TrueDBGrid2.PrintInfo.PageSettings")));
            this.c1TrueDBGrid2.Size = new Size(732, 80);
            this.c1TrueDBGrid2.TabIndex = 4;
            this.c1TrueDBGrid2.Text = "c1TrueDBGrid2";
            this.c1TrueDBGrid2.PropBag = resources.GetString("c1TrueDBGrid2.PropBag");
            // 
            // ViewerTemplate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(732, 359);
            this.Controls.Add(this.c1SplitContainer1);
            this.Name = "ViewerTemplate";
            this.Text = "ViewerTemplate";
            ((ISupportInitialize)(this.c1SplitContainer1)).EndInit();
            this.c1SplitContainer1.ResumeLayout(false);
            this.c1SplitterPanel1.ResumeLayout(false);
            this.c1SplitterPanel2.ResumeLayout(false);
            this.c1SplitterPanel3.ResumeLayout(false);
            ((ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            ((ISupportInitialize)(this.c1TrueDBGrid2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
