/*
 * Part of the RecordViewer form that wires up its grids, docking tabs and theme when the form
 * loads, and handles its toolbar buttons, links and combo-box commands. Most commands act on the
 * grid in c1Arr whose name is held in currentActiveGridName, found through GetGridArrayIndex. That
 * field is seeded during load, changed when a docking tab's selection changes, and read by the
 * undo, sort, filter and find commands. Combo boxes get a hand-made double-click test based on
 * LastClick, and each combo dispatches to its own explorer, preview or command runner.
 * Dataset-wide actions such as XML save and load, CSV export and the import/export dialogs work on
 * m_DataSet. RunBIReSubmission fills a shared submission form from the current row of the grid
 * named "Company".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Resources;
using System.IO;
using C1.Win.C1Document;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using GarreNia.Properties;
using DataEngine;
using C1.Win.C1Command;
using DataEngine.Extender;
using System.Xml.Serialization;
using C1.Win.C1Themes;
using System.Data.OleDb;

namespace GarreNia
{
    /// <summary>
    /// Summary description for RecordViewer
    /// </summary>
    /// 
    public delegate void NewRecordViewerEventHanlder(string tableGUID, string groupID, string viewerTemplate, string viewerTemplateAssemblyName, 
        string viewerTemplateID, string description, bool retrieveAllRecords, bool viewerInTabControl,
        bool readOnly = false, bool showDialog = false, bool topMost = false);

    /// <summary>
    /// Signature of ImportExportButtonClick, which ShowImportExportExplorer raises with this
    /// viewer's dataset and its full array of TrueDBGrids.
    /// </summary>
    public delegate void ImportExportEventHandler(DataSet m_DataSet, C1.Win.C1TrueDBGrid.C1TrueDBGrid[] c1Arr);

    public partial class RecordViewer : Form, IRecordViewer, IReportViewer, IMDIParentButton
    {
        /// <summary>
        /// Finds the split panel that holds the last active grid and flips its layout. A WinForms
        /// SplitContainer swaps between vertical and horizontal with the splitter re-centred. A C1
        /// splitter panel rotates its dock side Top, Left, Bottom, Right and back to Top. This uses
        /// lastActiveGridName rather than currentActiveGridName.
        /// </summary>
        private void TogglePanelOrientation()
        {
            //get the control of the current focused grid.
            System.Windows.Forms.Control control = c1Arr[GetGridArrayIndex(lastActiveGridName)].Parent;

            // Climbs at most five levels from the grid's parent, so a splitter panel nested deeper
            // than that is not reached and nothing changes.
            for (int i = 0; i < 5; i++)
            {
                if ((control == null || control is SplitterPanel) 
                    || control is C1.Win.C1SplitContainer.C1SplitterPanel)
                    break;

                // At the top of the control tree control keeps its value, so the remaining
                // iterations do nothing.
                if (control.Parent != null)
                    control = control.Parent;
            }

            // Reached only when the grid itself has no parent; any other non-splitter ancestor
            // falls through both branches below without effect.
            if (control == null)
                return;

            if (control is SplitterPanel)
            {
                SplitterPanel panel = (SplitterPanel)control;
                // A SplitterPanel's parent is its SplitContainer, so this cast holds for WinForms
                // split containers.
                SplitContainer splitContainer1 = (SplitContainer)control.Parent;

                if (splitContainer1.Orientation == Orientation.Vertical)
                {
                    splitContainer1.Orientation = Orientation.Horizontal;
                    // Horizontal splits divide the height, so the splitter goes to half of it; for
                    // example Height 400 gives 200.0, then "200", then 200.
                    splitContainer1.SplitterDistance = (splitContainer1.Height
                        * .5).ToString().ecToNumber<int>();
                }
                else
                {
                    // Vertical splits divide the width; a Width of 600 puts the splitter at 300.
                    splitContainer1.Orientation = Orientation.Vertical;
                    splitContainer1.SplitterDistance = (splitContainer1.Width
                        * .5).ToString().ecToNumber<int>();
                }
            }
            else if (control is C1.Win.C1SplitContainer.C1SplitterPanel)
            {
                C1.Win.C1SplitContainer.C1SplitterPanel panel =
                    (C1.Win.C1SplitContainer.C1SplitterPanel)control;

                // Each toggle moves the panel one step clockwise, so four toggles return it to its
                // starting dock; a dock of Fill or any other value is left unchanged.
                if (panel.Dock == C1.Win.C1SplitContainer.PanelDockStyle.Top)
                    panel.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
                else if (panel.Dock == C1.Win.C1SplitContainer.PanelDockStyle.Left)
                    panel.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Bottom;
                else if (panel.Dock == C1.Win.C1SplitContainer.PanelDockStyle.Bottom)
                    panel.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Right;
                else if (panel.Dock == C1.Win.C1SplitContainer.PanelDockStyle.Right)
                    panel.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Top;
            }
        }


        public event NewRecordViewerEventHanlder NewRecordViewerButtonClick;
        /// <summary>
        /// Resolves which viewer template to open and raises NewRecordViewerButtonClick so the
        /// subscriber creates the viewer. The current "Retrieve all records" and "Viewer in tab
        /// control" check boxes are passed along with the caller's flags. The event is invoked
        /// directly, so a handler must already be attached.
        /// </summary>
        public void ShowNewRecordViewer(string tableGUID, string groupID, string viewerTemplate, string viewerTemplateAssemblyName, 
            string viewerTemplateID, string description, bool readOnly = false, bool showDialog = false, bool topMost = false)
        {
            // The lookup by table GUID and group runs only when both the template and its ID are
            // empty; a caller that supplies either one keeps its own values, including assembly
            // name and description.
            if ((viewerTemplate == null || viewerTemplate.Length == 0) &&
                (viewerTemplateID == null || viewerTemplateID.Length == 0))
            {
                // GetTableViewer overwrites all four out values, so any assembly name or
                // description passed in is replaced by the looked-up ones.
                ecFunction.GetTableViewer(tableGUID,
                    groupID, out viewerTemplate, out viewerTemplateAssemblyName, out viewerTemplateID, out description);
            }

            // Either a template or a template ID is enough to open a viewer; with neither, the
            // user sees the group and table GUID in the message instead.
            if ((viewerTemplate != null && viewerTemplate.Length > 0) ||
                (viewerTemplateID != null && viewerTemplateID.Length > 0))

                NewRecordViewerButtonClick(tableGUID, groupID, viewerTemplate, viewerTemplateAssemblyName, 
                    viewerTemplateID, description, checkBoxRetrieveAllRecords.Checked,                 
                    checkBoxViewerInTabControl.Checked, readOnly, showDialog, topMost);
            else
                MessageBox.Show("Unable to establish record viewer for GroupID: " + groupID + " and/or TableGuid: " + tableGUID,
                    "Show New Record Viewer",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxTopMost);


            // m_ReadOnly is set even when no viewer could be opened.
            m_ReadOnly = readOnly;
        }

        /// <summary>
        /// Saves the whole m_DataSet as XML to a file the user chooses; nothing is written if the
        /// dialog is cancelled.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory =
              Application.ExecutablePath;
            saveFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change relative paths used elsewhere.
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // DataSet.WriteXml with only a file name writes the rows without an inline schema.
                m_DataSet.WriteXml(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// load xml data into the dataset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button5_Click(object sender, EventArgs e)
        {
            // Reads an XML file chosen by the user into m_DataSet, replacing the rows currently
            // held.
            openFileDialog1.InitialDirectory =
              Application.ExecutablePath;
            openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Clear empties every table but keeps the tables themselves; without it the file's
                // rows would be added next to the existing ones.
                m_DataSet.Clear();
                m_DataSet.ReadXml(openFileDialog1.FileName);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // The file is written only when the user confirms the dialog. Only the fourth table
            // (index 3) is exported, with a header row and comma separators.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog1.FileName;
                StreamWriter textWriter = new StreamWriter(fileName);
                // m_DataSet must hold at least four tables, otherwise the Tables indexer throws
                // before anything is written.
                CsvHelper.WriteToStream(textWriter, m_DataSet.Tables[3], true, false, ',');
                textWriter.Close();
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // ExportToFile gets the whole dataset and runs modally, so this handler returns only
            // after that dialog closes.
            ExportToFile form = new ExportToFile();
            form.Datasource = m_DataSet;
            form.ShowDialog();
        }

        #region Event Handlers

        private void comboBoxDBLink_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Keeps dtsSelectText in step with the DTS combo: a non-empty selection is remembered, and
        /// an empty one is refilled from the remembered text.
        /// </summary>
        private void comboBoxDTS_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            {
                if (comboBoxDTS.SelectedText != null && comboBoxDTS.SelectedText.Length > 0)
                    dtsSelectText = comboBoxDTS.SelectedText;
                else
                    comboBoxDTS.SelectedText = dtsSelectText;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// capture a double click on windows textbox and run the element inside it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_MouseDown(object sender, MouseEventArgs e)
        {
            // A double-click is detected by hand from two left presses: it counts when the time
            // since LastClick is within the system double-click time. For example, with a 500 ms
            // setting a second press 300 ms after the first runs the action, and one 700 ms later
            // only records the time.
            if (e.Button == MouseButtons.Left)
            {
                TimeSpan diff = DateTime.Now - LastClick;
                TimeSpan doubleClickSpan = TimeSpan.FromMilliseconds(SystemInformation.DoubleClickTime);
                if (diff.TotalMilliseconds <= doubleClickSpan.TotalMilliseconds)
                {
                    System.Windows.Forms.ComboBox cb = ((System.Windows.Forms.ComboBox)sender);
                    // When text was typed but no item is bound as selected, the item whose text
                    // matches exactly is selected; FindStringExact returns -1 when nothing
                    // matches, which leaves the combo with no selection.
                    if (cb.SelectedValue == null && cb.Text.Length > 0)
                        cb.SelectedIndex = cb.FindStringExact(cb.Text);

                    // The sender is matched by control name against the five known combos; a press
                    // on any other combo only updates LastClick.
                    if (cb.Name == comboBoxDTS.Name) 
                    {
                        ShowDTSExplorer();
                    }
                    else if (cb.Name == comboBoxPrintObject.Name)
                    {
                        PrintPreview();
                    }
                    else if (cb.Name == comboBoxCommandLine.Name)
                    {
                        runCommandLineInterface();
                    }
                    else if (cb.Name == comboBoxDBLink.Name)
                    {
                        ShowDBLinkExplorer();
                    }
                    else if (cb.Name == comboBoxFavourite.Name)
                    {
                        ShowFavouriteExplorer();
                    }
                    
                }

                // LastClick is updated after every left press, including one that just ran an
                // action, so a third quick press runs the action again.
                LastClick = DateTime.Now;
            }
        }

        private void comboBox_LostFocus(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;
            // Pairs with comboBox_GotFocus: the hand cursor shows only while a combo has focus.
            comboBox.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void comboBox_GotFocus(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox comboBox = (System.Windows.Forms.ComboBox)sender;
            comboBox.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        #endregion

        #region Custom functions

        /// <summary>
        /// Prepares the form when it first loads, in this order. It applies the saved top-panel
        /// visibility and syncs the options list, then titles the main tab with the group ID and
        /// evaluates text expressions in all controls. After that it configures each grid, hooks
        /// docking-tab events, themes the flex grids, and finally applies row heights and zoom.
        /// </summary>
        private void RecordViewer_Load(object sender, EventArgs e)
        {
            
            // The settings value is unboxed straight to bool, so the TopPanelVisible setting must
            // exist and hold a bool or loading throws here.
            c1SplitterPanel1.Visible = (bool)(GarreNia.Properties.Settings.Default["TopPanelVisible"]);
            isTopPanelVisiblePropertySet = true;

            syncCheckListBoxWithCheckBoxes();
            tabControlMain.TabPages[0].Text = this.Text + " [" + m_GroupID + "]";
            
            ChangeControlTextExpression(this);
            
            if (c1Arr != null)
            {
                // This is only a starting value: the loop below points currentActiveGridName at
                // each grid that carries a row filter, so the last such grid ends up active.
                currentActiveGridName = CurrentActiveGrid;

                for (int i = 0; i < c1Arr.Length; i++)
                {
                    // A grid's AllowAddNew comes from its tag hash table only when the tag has
                    // that key; otherwise the designer value stays.
                    if (c1Arr[i].ecHasControlTagHashTableContains("AllowAddNew"))
                        c1Arr[i].AllowAddNew = c1Arr[i].ecGetHashTableValueFromControlTag<bool>
                            ("AllowAddNew");

                    if (c1Arr[i].Parent is C1DockingTabPage)
                    {
                        // A docking tab page whose caption still contains "dockingtabpage" in any
                        // letter case is retitled with the grid's name.
                        if (c1Arr[i].Parent.Text != null && !(c1Arr[i].Parent.Text.ToLower().IndexOf("dockingtabpage") < 0))
                            c1Arr[i].Parent.Text = c1Arr[i].Name;
                    }

                    try
                    {
                        // The grid is stepped to row and bookmark 1 and back to 0, leaving it on
                        // the first row before the footer totals are computed.
                        if (c1Arr[i].RowCount > 0)
                        {
                            c1Arr[i].Row = 1;
                            c1Arr[i].Bookmark = 1;
                            c1Arr[i].Row = 0;
                            c1Arr[i].Bookmark = 0;
                            c1Arr[i].ecSumColumnValueToFooter();
                        }

                        // The filter list stored in the grid's tag is applied to that grid by
                        // making it active before SetRowFilter runs. The first grid's list object
                        // itself becomes arrayTableRowFilter, so lists from later grids are
                        // appended to that same object.
                        ArrayList arrayList = c1Arr[i].ecGetHashTableValueFromControlTag<ArrayList>("TableRowFilter");

                        if (arrayList != null && arrayList.Count > 0)
                        {
                            currentActiveGridName = c1Arr[i].Name;
                            SetRowFilter(arrayList);
                            if (arrayTableRowFilter == null)
                                arrayTableRowFilter = arrayList;
                            else
                                arrayTableRowFilter.AddRange(arrayList);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }

            // Every C1DockingTab found under panel1 gets the selection, control-added and
            // double-click handlers, plus a c1DockingTabDecorator built around it.
            List<C1.Win.C1Command.C1DockingTab> controlList = panel1.Controls.GetAllControls<C1.Win.C1Command.C1DockingTab>();

            if (controlList != null && controlList.Count > 0)
            {
                for (int i = 0; i < controlList.Count; i++)
                {
                    controlList[i].SelectedIndexChanged += new EventHandler(c1DockingTab_SelectedIndexChanged);
                    controlList[i].ControlAdded += new ControlEventHandler(c1DockingTab_ControlAdded);
                    controlList[i].MouseDoubleClick += new MouseEventHandler(c1DockingTab1_MouseDoubleClick);
                    c1DockingTabDecorator c1dtd = new c1DockingTabDecorator(controlList[i]);
                }
            }

            if (c1FlexGridArr != null)
            {
                for (int i = 0; i < c1FlexGridArr.Length; i++)
                {
                    // Flex grids get a fixed theme and resizing of both rows and columns, and are
                    // then re-themed along with the rest of the form by ApplyTheme.
                    c1ThemeController1.SetTheme(c1FlexGridArr[i], "Office2010Blue");
                    c1FlexGridArr[i].AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
                }
            }

            // The theme combo shows the application-wide theme name held in GlobalVariable.Theme.
            comboBoxTheme.Text = GlobalVariable.Theme;

            ecFunction.ApplyTheme(this, c1ThemeController1);

            CopyPaginationInputValue();
            // Runs after the filters above have been applied, so row heights are set for the rows
            // the grids show at the end of loading.
            SetRowHeight();
            ZoomProperties();
            
            c1SplitContainer1.SplitterWidth = 1;
        }

        /// <summary>
        /// With fewer than two pages the tab strip is shrunk to a 1-pixel fixed-size flat strip, so
        /// the lone page shows without a caption.
        /// </summary>
        private void HideTabCaption()
        {
            if (tabControlMain.TabCount < 2)
            {
                tabControlMain.Appearance = TabAppearance.FlatButtons;
                tabControlMain.ItemSize = new Size(0, 1);
                tabControlMain.SizeMode = TabSizeMode.Fixed;
            }
        }

        /// <summary>
        /// A grid that has a "_RowHeight" column switches to per-row sizing, and each row takes its
        /// pixel height from that column; a value of "40" gives a 40-pixel row.
        /// </summary>
        private void SetRowHeight()
        {
            if (c1Arr != null)
            {
                for (int i = 0; i < c1Arr.Length; i++)
                {
                    if (c1Arr[i].ecGetColumnIndex("_RowHeight") >= 0)
                    {
                        c1Arr[i].AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;

                        // Rows are indexed by grid position up to RowCount, so the heights follow
                        // the current sort and filter of split 0.
                        for (int j = 0; j < c1Arr[i].RowCount; j++)
                            c1Arr[i].Splits[0].Rows[j].Height =
                                ((c1Arr[i])[j, "_RowHeight"].ToString()).ecToNumber<int>();
                    }
                }
            }
        }

        private void c1DockingTab1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void CopyPaginationInputValue()
        {
            C1.Win.C1InputPanel.C1InputPanel c1InputPanel =
                (C1.Win.C1InputPanel.C1InputPanel)this.FindControlRecursively("c1InputPanel1");
        }

        /// <summary>
        /// Fires when the active tab has changed in a C1DockingTab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1DockingTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is kept in the c1DockingTab1 field, so it refers to whichever docking tab
            // last changed selection.
            c1DockingTab1 = (C1.Win.C1Command.C1DockingTab)sender;
            try
            {
                // tabPageAdded is set by ControlAdded. The next selection change then moves the newly
                // selected page to the previously remembered index instead of tracking the active
                // grid.
                if (tabPageAdded == false)
                {
                    // indexDockingTab remembers the selected position so a page added later can be
                    // moved back to it, and the active grid becomes the first TrueDBGrid on that
                    // page.
                    indexDockingTab = c1DockingTab1.SelectedIndex;
                    currentActiveGridName = c1DockingTab1.Controls[indexDockingTab]
                        .GetFirstControlNameOfTypeT<C1.Win.C1TrueDBGrid.C1TrueDBGrid>();
                }
                else if (tabPageAdded == true)
                {
                    // Example: with page 2 remembered and a newly added page selected at index 5,
                    // the page at index 5 is inserted at position 2 and shown, and the flag is
                    // cleared so later changes track the active grid again.
                    c1DockingTab1.TabPages.Insert(indexDockingTab, c1DockingTab1.TabPages[c1DockingTab1.SelectedIndex]);
                    c1DockingTab1.TabPages[indexDockingTab].Show();
                    tabPageAdded = false;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fires when adding new grid to the C1DockingTab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1DockingTab_ControlAdded(object sender, ControlEventArgs e)
        {
            // Only raises the flag; the page itself is repositioned on the next
            // SelectedIndexChanged of that tab control.
            tabPageAdded = true;
        }

        #endregion

        #region IRecordViewer Members

        /// <summary>
        /// Hook up the datasetviewer inside the instance of the RecordViewer class if the 
        /// recordviewer tab control
        /// </summary>
        /// <param name="datasetViewer"></param>

        public void AttachDatasetViewer(Control datasetViewer)
        {
            // When no page keyed "Dataset" exists, a page with key and caption "Settings" is
            // appended first.
            if (!tabControlMain.TabPages.ContainsKey("Dataset"))
                tabControlMain.TabPages.Add("Settings", "Settings");

            // The viewer goes onto whichever page is last in the main tab control at this point.
            tabControlMain.TabPages[tabControlMain.TabPages.Count - 1].Controls.Add(datasetViewer);
        }
        #endregion


        private void pc_PageClosing(TabPages.TabPage page, ref bool cancel)
        {
        }

        /// <summary>
        /// Walks the control tree depth first and replaces any text that ecIsParsable accepts with
        /// its value from ecParser1, which works against HiddenDataset. For a TrueDBGrid the
        /// caption is used instead of Text, and the result is copied to the grid's tab page through
        /// ChangeGridContainerCaption. The return value is null in every case.
        /// </summary>
        private Control ChangeControlTextExpression(Control container)
        {
            string textValue = string.Empty;
            try
            {
                if (container.Controls != null)
                    foreach (Control c in container.Controls)
                    {
                        textValue = c.Text;

                        if (c is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                        {
                            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)c;
                            textValue = grid.Caption;
                            // A plain caption that is not an expression is still copied onto the
                            // grid's docking tab page.
                            if (!textValue.ecIsParsable())
                                ChangeGridContainerCaption(grid, textValue);
                        }

                        if (textValue.ecIsParsable())
                        {
                            // The parser is created once on first need and reused; its DataSet is
                            // assigned only at that moment.
                            if (ecParser1 == null)
                            {
                                ecParser1 = new ecParser();
                                ecParser1.DataSet = this.HiddenDataset;
                            }

                            textValue = ecParser1.EvaluateExpression(textValue);
                            c.Text = textValue;

                            if (c is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                            {
                                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)c;
                                grid.Caption = textValue;
                                ChangeGridContainerCaption(grid, textValue);
                            }
                        }

                        // Children are handled after their parent, so a container's own text is
                        // evaluated before anything inside it.
                        ChangeControlTextExpression(c);
                    }

            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Attach the grid caption to the Tab associated with the grid
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="textCaption"></param>
        private void ChangeGridContainerCaption(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string textCaption)
        {

            //Attaching the caption of the grid to the header of the TabPage where it is contain / only if
            //the grid is inside a TabPage
            if (grid.Parent is C1.Win.C1Command.C1DockingTabPage &&
                (grid.Parent).Text.ToLower().IndexOf("tabpage") > 0)
                if (textCaption.IndexOf("[Parent") < 0)
                    grid.Parent.Text = textCaption.ecLeft(50);
                else
                    grid.Parent.Text = textCaption.ecLeft(textCaption.IndexOf("[Parent")).ecLeft(50);

        }
        /// <summary>
        /// Copies each option check box's state into the matching item of checkedListBox1, matching
        /// the item text exactly and case-sensitively. Items with other text, and "Toggle panel
        /// orientation", keep their current check state.
        /// </summary>
        private void syncCheckListBoxWithCheckBoxes()
        {
            for (int i = 0; i < checkedListBox1.Items.Count; i++)
            {
                switch (checkedListBox1.Items[i].ToString())
                {
                    case "Auto save":
                        checkedListBox1.SetItemCheckState(i, checkAutoSave.CheckState);
                        break;

                    case "Allow update":
                        checkedListBox1.SetItemCheckState(i, checkBoxAllowUpdate.CheckState);
                        break;

                    case "Full screen preview":
                        checkedListBox1.SetItemCheckState(i, checkBoxFullScreenPreview.CheckState);
                        break;

                    case "Records modified":
                        checkedListBox1.SetItemCheckState(i, checkBoxModifiedRecords.CheckState);
                        break;

                    case "Picture in grid":
                        checkedListBox1.SetItemCheckState(i, checkBoxPictureInGrid.CheckState);
                        break;

                    case "Hyperlink in panel":
                        checkedListBox1.SetItemCheckState(i, checkBoxHyperlinkInPanel.CheckState);
                        break;

                    case "PrintPreview in panel":
                        checkedListBox1.SetItemCheckState(i, checkBoxPrintPreviewInPanel.CheckState);
                        break;

                    case "Retrieve all records":
                        checkedListBox1.SetItemCheckState(i, checkBoxRetrieveAllRecords.CheckState);
                        break;

                    case "Toggle panel orientation":
                        break;

                    case "Viewer in tab control":
                        checkedListBox1.SetItemCheckState(i, checkBoxViewerInTabControl.CheckState);
                        break;
                }
            }
        }
        private void button8_Click(object sender, EventArgs e)
        {
            // The import/export dialog gets this viewer, its dataset and its grids, and runs
            // modally.
            ImportExportViewer form = new ImportExportViewer(this, m_DataSet, c1Arr);
            form.ShowDialog();
        }

        public event ImportExportEventHandler ImportExportButtonClick;
        /// <summary>
        /// Raises ImportExportButtonClick with the same dataset and grid array that button8_Click
        /// passes to its dialog; a handler must be attached before this is called.
        /// </summary>
        public void ShowImportExportExplorer()
        {
            ImportExportButtonClick(m_DataSet, c1Arr);
        }

        private void comboBoxPrintObject_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same remember-or-restore handling as the DTS combo, using printPreviewSelectText.
            Cursor.Current = Cursors.WaitCursor;
            {
                if (comboBoxPrintObject.SelectedText != null && comboBoxPrintObject.SelectedText.Length > 0)
                    printPreviewSelectText = comboBoxPrintObject.SelectedText;
                else
                    comboBoxPrintObject.SelectedText = printPreviewSelectText;

                // The global flag is cleared first so that PrintPreview shows an on-screen preview
                // rather than printing.
                GlobalVariable.PrintToPrinter = false;
                PrintPreview();
            }
            Cursor.Current = Cursors.Default;
        }

        private void comboBoxPrintObject_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void button4_Click_1(object sender, EventArgs e)
        {

        }

        private void comboBoxDTS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void comboBoxCancellAll_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CancelUpdate("Cell");
        }

        /// <summary>
        /// The scope is compared without regard to case: "cell" undoes the active grid's cell
        /// edits, "row" opens the undo-update form, and "all" reverts every unsaved change. Any
        /// other value does nothing, and a null scope throws on ToLower.
        /// </summary>
        public void CancelUpdate(string scope = "Cell")
        {
            if (scope.ToLower() == "cell")
            {
                c1Arr[GetGridArrayIndex(currentActiveGridName)].ecUndoCellChanges();
            }
            else if (scope.ToLower() == "row")
            {
                // The form comes from UndoUpdate.Instance() and is re-pointed at this viewer's
                // grids, active grid, recovery target and database link key each time; when
                // currentActiveGridName is empty the first grid is used.
                UndoUpdate undoUpdateForm = UndoUpdate.Instance();
                undoUpdateForm.SetC1Array = c1Arr;
                if (currentActiveGridName.Length > 0)
                    undoUpdateForm.SetActiveGrid = c1Arr[GetGridArrayIndex(currentActiveGridName)];
                else
                    undoUpdateForm.SetActiveGrid = c1Arr[0];
                    
                undoUpdateForm.SetIRecoverViewer = this;
                undoUpdateForm.DBLinkKey = m_DBLinkKey;
                undoUpdateForm.BringToFront();
                // The form may already be open, so it is activated in that case; otherwise it is
                // shown owned by this viewer.
                if (undoUpdateForm.Visible)
                {
                    undoUpdateForm.Activate();
                }
                else
                    undoUpdateForm.Show(this);
            }
            else if (scope.ToLower() == "all")
            {
                if (m_DataSet.HasChanges())
                {
                    // The user is asked only when the dataset itself reports changes; answering No
                    // keeps them.
                    if (MessageBox.Show("Undo all unsaved changes?",
                            "Cancel Updates",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxTopMost) == DialogResult.Yes)
                    {
                        CancelUpdates();
                    }
                }
                else if (c1Arr != null && (GetGridArrayIndex(currentActiveGridName) >= 0 && 
                    c1Arr[GetGridArrayIndex(currentActiveGridName)].DataChanged))
                {
                    //this means there was an inline edit to the grid, unsaved at the same time, there is no change
                    //in the dataset object. The dataset DataChanges property, remains to be false, with c1.Win.C1TrueDBGrid
                    //DataChanged property set to true
                    CancelUpdates();
                }

                // The active grid's DataChanged is cleared after every "all" request, even when
                // the user declined to undo.
                if (c1Arr != null && GetGridArrayIndex(currentActiveGridName) >= 0)
                    c1Arr[GetGridArrayIndex(currentActiveGridName)].DataChanged = false;
            }
        }

        /// <summary>
        /// Opens the find-and-replace form from FindAndReplaceViewer.Instance() against this
        /// viewer's grids, with the first grid as fallback when no grid is active. It can open on
        /// the change-case page, and an already visible form is activated rather than shown again.
        /// </summary>
        public void FindAndReplace(bool selectChangeCasePage = false)
        {
            FindAndReplaceViewer findAndReplaceViewer = FindAndReplaceViewer.Instance();
            findAndReplaceViewer.SetC1Array = c1Arr;
            if (currentActiveGridName.Length > 0)
                findAndReplaceViewer.SetActiveGrid = c1Arr[GetGridArrayIndex(currentActiveGridName)];
            else
                findAndReplaceViewer.SetActiveGrid = c1Arr[0];


            findAndReplaceViewer.SetIRecoverViewer = this;
            findAndReplaceViewer.DBLinkKey = m_DBLinkKey;

            if (selectChangeCasePage)
                findAndReplaceViewer.SelectChangeCasePage();

            findAndReplaceViewer.BringToFront();
            if (findAndReplaceViewer.Visible)
            {
                findAndReplaceViewer.Activate();
            }
            else
                findAndReplaceViewer.Show(this);
            
            
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            c1Arr[GetGridArrayIndex(currentActiveGridName)].ecClearSort();
        }

        /// <summary>
        /// Clears the sort of the active grid and gives it focus; nothing happens when no grid name
        /// is set, and any exception is ignored.
        /// </summary>
        public void CancelSort()
        {
            try
            {
                if (currentActiveGridName.Length > 0)
                {
                    c1Arr[GetGridArrayIndex(currentActiveGridName)].ecClearSort();
                    c1Arr[GetGridArrayIndex(currentActiveGridName)].Focus();
                }
            }
            catch
            {
            }
        }

        private void linkLabel3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            c1Arr[GetGridArrayIndex(currentActiveGridName)].ecClearFilter();
        }

        public void CancelFilter()
        {
            // The single & evaluates both operands, so ecGetIndex runs even when the name is
            // empty; the filter is cleared only when the name is set and found in c1Arr.
            if (currentActiveGridName.Length > 0 & 
                (c1Arr.ecGetIndex(currentActiveGridName) >= 0))
                    c1Arr[GetGridArrayIndex(currentActiveGridName)].ecClearFilter();
        }

        /// <summary>
        /// Whenever this viewer gains focus it publishes its group ID and database link key to
        /// GlobalVariable, so shared code acts on this viewer. It resets the fetch, offset and
        /// order-by globals to empty strings and rebinds the favourites combo to the shared
        /// favourites table.
        /// </summary>
        private void RecordViewer_Enter(object sender, EventArgs e)
        {
            GlobalVariable.ActiveSystemGroupID = m_GroupID;
            GlobalVariable.DBLinkKey = m_DBLinkKey;
            GlobalVariable.FetchN = "";
            GlobalVariable.OffsetN = "";
            GlobalVariable.OrderBy = "";

            TrapLostFocusOnChildControls(this.Controls);
            comboBoxFavourite.DataSource = GlobalVariable.FavouriteMenuDataTable.DefaultView; 
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A new submission form is shown modally and disposed once it closes, unlike
            // RunBIReSubmission, which uses the shared instance.
            BIReSubmission form = new BIReSubmission();
            
            form.ShowDialog();

            if (form != null)
                form.Dispose();
        }

        private void linkLabel_BIR__eSubmission_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            RunBIReSubmission();
        }

        /// <summary>
        /// Fills the shared submission form from the current row of the grid named "Company"; the
        /// filing reference comes from the "TaxableYear" grid instead. Each field has its own try
        /// block, so a missing grid or column leaves that field as it was and the rest are still
        /// filled.
        /// </summary>
        public void RunBIReSubmission()
        {
            BIReSubmission form = BIReSubmission.Instance();
            try
            {
                form.TIN = c1Arr[c1Arr.ecGetIndex("Company")].Columns["TIN"].Value.ToString();
            }
            catch
            {
            }
            try
            {
                form.RegisteredName = c1Arr[c1Arr.ecGetIndex("Company")].Columns["CoName"].Value.ToString();
            }
            catch
            {
            }
            try
            {
                // Runs after CoName, so a RegisteredName column, when present, wins over CoName.
                form.RegisteredName = c1Arr[c1Arr.ecGetIndex("Company")].Columns["RegisteredName"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.LastName = c1Arr[c1Arr.ecGetIndex("Company")].Columns["LastName"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.FirstName = c1Arr[c1Arr.ecGetIndex("Company")].Columns["FirstName"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.MiddleName = c1Arr[c1Arr.ecGetIndex("Company")].Columns["MiddleName"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                // The subject is taken only when it is not blank, so an empty column keeps the
                // form's existing subject.
                if (c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailSubject"].Value.ToString().Trim().Length > 0)
                    form.EmailSubject = c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailSubject"].Value.ToString();
            }
            catch
            {
            }
            

            try
            {
                // The stored password is decrypted with EncryptionHelper.Decrypt before it is
                // handed to the form; if decryption fails the form's password is not set.
                form.EmailPassword = EncryptionHelper.Decrypt(c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailPassword"].Value.ToString());
            }
            catch
            {
            }

            try
            {
                String registeredAddress = String.Empty;
                // The address is built from up to three columns, each trimmed and joined with one
                // space, so parts "A ", "B" and "C" give "A B C". The single RegisteredAddress
                // column is used only when the street column is missing or empty.
                if (c1Arr[c1Arr.ecGetIndex("Company")].ecGetColumnIndex("RegisteredAddressStreetBrgy") >= 0)
                {
                    registeredAddress = c1Arr[c1Arr.ecGetIndex("Company")].Columns["RegisteredAddressStreetBrgy"].Value.ToString();
                    if (c1Arr[c1Arr.ecGetIndex("Company")].ecGetColumnIndex("RegisteredAddressDistrictCityProvince") >= 0)
                        registeredAddress = registeredAddress.Trim() + " " + c1Arr[c1Arr.ecGetIndex("Company")].Columns["RegisteredAddressDistrictCityProvince"].Value.ToString();
                    if (c1Arr[c1Arr.ecGetIndex("Company")].ecGetColumnIndex("RegisteredAddressZipCode") >= 0)
                        registeredAddress = registeredAddress.Trim() + " " + c1Arr[c1Arr.ecGetIndex("Company")].Columns["RegisteredAddressZipCode"].Value.ToString();
                }
                if (registeredAddress.Length > 0) form.RegisteredAddress = registeredAddress; 
                else
                    form.RegisteredAddress = c1Arr[c1Arr.ecGetIndex("Company")].Columns["RegisteredAddress"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.Email1 = c1Arr[c1Arr.ecGetIndex("Company")].Columns["Email1"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.Email2 = c1Arr[c1Arr.ecGetIndex("Company")].Columns["Email2"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.Email3 = c1Arr[c1Arr.ecGetIndex("Company")].Columns["Email3"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.FilingReferenceNo = c1Arr[c1Arr.ecGetIndex("TaxableYear")].Columns["FilingReferenceNo"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.EmailTo = c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailTo"].Value.ToString();
            }
            catch
            {
            }

            try
            {
                form.EmailServer = c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailServer"].Value.ToString();
                // Server and port share one try block, so a port that fails to convert leaves the
                // server already set on the form.
                form.EmailPort = c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailPort"].Value.ToString().ecToNumber<int>();
            }
            catch
            {
            }

            try
            {
                if (c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailSubject"].Value.ToString().Trim().Length > 0)
                    form.EmailSubject = c1Arr[c1Arr.ecGetIndex("Company")].Columns["EmailSubject"].Value.ToString();
            }
            catch
            {
            }

            // SetupBody runs only after every field is assigned; the form is then shown modally
            // and activated once that dialog returns.
            form.SetupBody();
            form.ShowDialog();
            form.Activate();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Shown modeless, so the viewer stays usable while this form is open.
            ViewerTemplate201File form = new ViewerTemplate201File();
            form.Show();
        }

        public void RunCommandLine(string fileName)
        {
            // Passes the file name straight to ecFunction.RunCommandLine.
            ecFunction.RunCommandLine(fileName);
        }

        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }

        private void tabControlHyperlink_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        public GlobalSetting  GlobalReportSetting
        {
            get { return globalReportSetting1; }
        }

        private void comboBoxCommandLine_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void runCommandLineInterface()
        {
            // Runs only when an item is selected. The selected item is a DataRowView whose
            // FilePath column, after global-variable replacement, is either the keyword
            // "eSubmission" or a command passed to ecFunction.RunCommandLine.
            if (comboBoxCommandLine.SelectedValue != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    {
                        string fileName = comboBoxCommandLine.SelectedValue.ToString();
                        DataRowView row = (DataRowView)comboBoxCommandLine.SelectedItem;
                        String fileLocation = row["FilePath"].ToString().ecReplaceGlobalVariables();

                        // The exact text "eSubmission" opens the submission form in this viewer
                        // instead of starting an external command.
                        if (fileLocation == "eSubmission")
                            RunBIReSubmission();
                        else
                            ecFunction.RunCommandLine(fileLocation);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is reported with its message, and the finally block restores the
                    // cursor whether or not the command ran.
                    MessageBox.Show(ex.Message, "Command Line",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1,
                        MessageBoxTopMost);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void checkedListBox1_SelectedValueChanged(object sender, EventArgs e)
        {
            return;
        }
    }
}
