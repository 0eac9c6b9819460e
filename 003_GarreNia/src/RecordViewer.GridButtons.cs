/*
 * Grid toolbar actions for the record viewer form: an options list whose items are copied onto
 * checkboxes or onto grid edit rights, exports of one or all grids to an xlsx file, opening files
 * or DB links named by the current cell, and toggles for display settings of the active grid. Most
 * actions first look up the control named by currentActiveGridName through
 * ecFunction.FindControlRecursively and show "No currently selected grid." when nothing is found.
 * Work on a C1TrueDBGrid then targets the column at grid.Col, usually in the focused split. Shared
 * state comes from the rest of the class: the grid array c1Arr, currentActiveGridName, m_ReadOnly
 * and m_DataSet. ToolStripParentButtonClick maps button names from the parent container's tool
 * strip onto these actions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;
using System.Data.SqlClient;
using ExcelViewer;
using Microsoft.SqlServer.Management.Smo;
using C1.Win.C1TrueDBGrid;
using Google.Apis.Services;
using Google.Apis.Auth.OAuth2;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using C1.Win.C1Command;
using Button = System.Windows.Forms.Button;
using TextBox = System.Windows.Forms.TextBox;
using TabControl = System.Windows.Forms.TabControl;
using Google.Apis.Drive.v3;
using Crystal = CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using C1.Win.C1Input;
using static GarreNia.RecordViewer;
using ComboBox = System.Windows.Forms.ComboBox;
using System.CodeDom.Compiler;

using static GarreNia.T10MainContainer;
using static GarreNia.RecordViewer.RecordViewerInputPanel;
using Microsoft.SqlServer.Management.Common;
using static GarreNia.RecordViewer.GridToolStrip;


namespace GarreNia
{
    public partial class RecordViewer : Form, IRecordViewer, IReportViewer, IMDIParentButton
    {
        /// <summary>
        /// ItemCheck is raised before the item's state changes, so e.NewValue is the state about to
        /// be shown, and assigning it changes what the list ends up showing. Most items just copy
        /// the new state onto a matching checkbox, so that checkbox's own handlers do the work. Any
        /// exception from a case is caught and ignored, and the item still takes whatever
        /// e.NewValue holds at that point.
        /// </summary>
        private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                switch (checkedListBox1.Items[e.Index].ToString())
                {
                    case "Auto save":
                        // Setting CheckState raises the checkbox's change events, just as a user
                        // click on it would.
                        checkAutoSave.CheckState = e.NewValue;
                        break;
                    case "Allow update":
                        // While the viewer is read-only the item is forced back to unchecked, so
                        // the list never shows updating as allowed.
                        if (m_ReadOnly)
                            e.NewValue = CheckState.Unchecked;

                        // Only grids whose control tag hash table marks "AllowUpdate" are touched,
                        // and AllowUpdate and AllowAddNew are always set together. Example:
                        // checking the item with m_ReadOnly false gives both true; checking it
                        // while read-only has already turned NewValue into Unchecked, so both
                        // become false.
                        for (int i = 0; i < c1Arr.Length; i++)
                        {
                            if (ecExtender.ecGetHashTableValueFromControlTag(c1Arr[i], "AllowUpdate"))
                                if (e.NewValue == CheckState.Checked && m_ReadOnly == false)
                                {
                                    c1Arr[i].AllowUpdate = true;
                                    c1Arr[i].AllowAddNew = true;
                                }
                                else
                                {
                                    c1Arr[i].AllowUpdate = false;
                                    c1Arr[i].AllowAddNew = false;
                                }
                        }
                        break;

                    case "Full screen preview":
                        checkBoxFullScreenPreview.CheckState = e.NewValue;
                        break;
                    case "Records modified":
                        // Narrows the first table's default view to added and modified rows;
                        // unchecking restores CurrentRows, which shows every row that is not
                        // deleted. With no table in m_DataSet the indexer throws and the catch
                        // below swallows it.
                        if (e.NewValue == CheckState.Checked)
                            m_DataSet.Tables[0].DefaultView.RowStateFilter = DataViewRowState.Added | DataViewRowState.ModifiedCurrent;
                        else
                            m_DataSet.Tables[0].DefaultView.RowStateFilter = DataViewRowState.CurrentRows;
                        break;
                    case "Picture in grid":
                        checkBoxPictureInGrid.CheckState = e.NewValue;
                        break;
                    case "Hyperlink in panel":
                        checkBoxHyperlinkInPanel.CheckState = e.NewValue;
                        break;
                    case "PrintPreview in panel":
                        checkBoxPrintPreviewInPanel.CheckState = e.NewValue;
                        break;
                    case "Retrieve all records":
                        checkBoxRetrieveAllRecords.CheckState = e.NewValue;
                        break;
                    case "Toggle panel orientation":
                        // The new check state is ignored here: each check or uncheck calls
                        // TogglePanelOrientation once, so every click flips the orientation.
                        TogglePanelOrientation();
                        break;
                    case "Viewer in tab control":
                        checkBoxViewerInTabControl.CheckState = e.NewValue;
                        break;
                }
            }
            catch { };
        }

        private void checkBoxAllowUpdate_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxModifiedRecords_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Exports every grid in c1Arr into one temporary xlsx file and then opens it. With
        /// GlobalVariable.ExportAllRecordsToExcel set, the grids' data is gathered into a DataSet
        /// that is exported and then disposed. Otherwise the export goes through the grid array
        /// itself. This path needs no active grid.
        /// </summary>
        public void ExportGridsToExcel()
        {
            Cursor.Current = Cursors.WaitCursor;
            string file = ecFunction.GetTempFileName("xlsx");


            if (GlobalVariable.ExportAllRecordsToExcel)
            {
                DataSet ds = c1Arr.ecGetDataSet();
                ds.ecExportToExcel(file);
                ds.Dispose();
            }
            else
            {
                c1Arr.ecExportToExcel(file, "", false);
            }
            // The cursor is restored before ecViewFile runs, so it is not left as a wait cursor
            // while the file is being shown.
            Cursor.Current = Cursors.Default;

            ecExtender.ecViewFile(file, this, "Unknown");
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// Setting the guid also rebuilds m_PaginationKey as group ID, hyphen, guid. Example:
        /// m_GroupID "G1" and value "abc" give "G1-abc". The key is only rebuilt here, so a later
        /// change to m_GroupID is not reflected until the guid is set again.
        /// </summary>
        public string PaginationInputPanelGuid
        {
            get { return m_PaginationInputPanelGuid; }
            set
            {
                m_PaginationInputPanelGuid = value;
                m_PaginationKey = m_GroupID + "-" + value;
            }
        }
        public string PaginationSchema
        {
            get { return m_PaginationSchema; }
            set { m_PaginationSchema = value; }
        }

        public string PaginationInstruction
        {
            get { return m_PaginationInstruction; }
            set { m_PaginationInstruction = value; }
        }

        /// <summary>
        /// Falls back to the first grid's name when no name has been stored, and to an empty string
        /// when c1Arr is null or empty. The actions in this file read the field
        /// currentActiveGridName directly, so they do not get this fallback.
        /// </summary>
        public string CurrentActiveGrid
        {
            get
            {
                if (currentActiveGridName != "")
                    return currentActiveGridName;
                else if (c1Arr != null && c1Arr.Length > 0)
                    return c1Arr[0].Name;
                else return "";
            }
            set
            {
                currentActiveGridName = value;
            }
        }


        /// <summary>
        /// Starts from the form's ActiveControl and returns the first direct child that has focus.
        /// If none has focus, it searches each child's subtree with the overload below. It returns
        /// null when nothing focused is found, and it never returns ActiveControl itself. The form
        /// must have an active control, otherwise the Controls access throws a
        /// NullReferenceException.
        /// </summary>
        public Control FindFocusedControl()
        {
            Control control = this.ActiveControl;


            // The loop returns on its first match, so it acts as a FirstOrDefault over the focused
            // direct children.
            foreach (Control childControl in control.Controls.Cast<Control>().Where(childControl => childControl.Focused))
            {
                Control result = childControl;
                return result;
            }

            // LINQ evaluates lazily, so FirstOrDefault stops at the first child whose subtree
            // yields a focused control, and later siblings are not searched.
            return control.Controls
                .Cast<Control>()
                .Select(childControl => FindFocusedControl(childControl))
                .FirstOrDefault(maybeFocusedControl => maybeFocusedControl != null);
        }
        /// <summary>
        /// The same search rooted at any container. The recursion ends at controls with no
        /// children, where the sequence is empty and FirstOrDefault returns null.
        /// </summary>
        public Control FindFocusedControl(Control container)
        {
            foreach (Control childControl in container.Controls.Cast<Control>().Where(childControl => childControl.Focused))
            {
                Control result = childControl;
                return result;
            }

            return container.Controls
                .Cast<Control>()
                .Select(childControl => FindFocusedControl(childControl))
                .FirstOrDefault(maybeFocusedControl => maybeFocusedControl != null);
        }

        /// <summary>
        /// Forwards the request to the parent form when that parent is a T10MainContainer, calling
        /// it through the IMDIParentButton interface. Any other parent, or no parent, gives null.
        /// </summary>
        public RecordViewer GetActiveRecordViewer()
        {
            if (this.ParentForm is T10MainContainer)
            {
                IMDIParentButton parent = this.ParentForm as IMDIParentButton;
                return parent.GetActiveRecordViewer();
            }
            else
                return null;
        }

        public Control GetLastActiveControl()
        {
            return lastControlEntered;
        }

        /// <summary>
        /// Setting true also unchecks checkBoxAllowUpdate. Setting false leaves it unchanged, so
        /// updating stays off until it is switched on again. This works together with the "Allow
        /// update" item above, which refuses to be checked while m_ReadOnly is true.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return m_ReadOnly;
            }
            set
            {
                m_ReadOnly = value;
                if (m_ReadOnly)
                    checkBoxAllowUpdate.Checked = false;
            }
        }

        private void RecordViewer_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void button1_Click_2(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The global is set before ApplyTheme runs, so it already holds the newly chosen name
        /// during that call.
        /// </summary>
        private void comboBoxTheme_SelectedValueChanged(object sender, EventArgs e)
        {
            GlobalVariable.Theme = comboBoxTheme.Text;
            ecFunction.ApplyTheme(this, c1ThemeController1);
        }

        private void comboBoxTheme_TextChanged(object sender, EventArgs e)
        {
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxDBLink_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For a C1TrueDBGrid, the grid is taken from c1Arr by the same name. The data field of the
        /// focused split's current column decides the file type passed to ecViewFile, and the
        /// grid's top-level control is used as the owner. The cell text has global variables
        /// expanded by ecReplaceGlobalVariables before use. For any other control, the expanded
        /// path goes through ViewFile, which checks that the file exists first.
        /// </summary>
        private void buttonOpenExcelFile_Click(object sender, EventArgs e)
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    int index = c1Arr.ecGetIndex(currentActiveGridName);
                    // grid.Col indexes the display columns of the focused split.
                    // DataColumn.DataField gives the bound field name that ecGetFileType looks up.
                    string currentColumnField = c1Arr[index].FocusedSplit.DisplayColumns[c1Arr[index].Col].DataColumn.DataField;
                    string fileType = c1Arr[index].ecGetFileType(currentColumnField);
                    if (ecExtender.ecGetCurrentCellValue<string>(control) != null)
                        ecExtender.ecViewFile(ecExtender.ecReplaceGlobalVariables(ecExtender.ecGetCurrentCellValue<string>(control).ToString()), c1Arr[index].TopLevelControl, fileType);
                    else
                        MessageBox.Show("No file path found in the current cell.");
                }
                else
                {
                    if (ecExtender.ecGetCurrentCellValue<string>(control) != null)
                    {
                        string path = ecExtender.ecReplaceGlobalVariables(ecExtender.ecGetCurrentCellValue<string>(control).ToString());
                        ViewFile(path);
                    }
                    else
                        MessageBox.Show("No file path found in the current cell.");
                }
            }
        }

        /// <summary>
        /// Same lookup as the button above, but a grid hands the current column's data field to its
        /// own ecViewFilePath instead of reading the cell here.
        /// </summary>
        private void ViewFilePath()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    int index = c1Arr.ecGetIndex(currentActiveGridName);
                    string currentColumnField = c1Arr[index].FocusedSplit.DisplayColumns[c1Arr[index].Col].DataColumn.DataField;
                    c1Arr[index].ecViewFilePath(currentColumnField);
                }
                else
                {
                    if (ecExtender.ecGetCurrentCellValue<string>(control) != null)
                    {
                        string path = ecExtender.ecReplaceGlobalVariables(ecExtender.ecGetCurrentCellValue<string>(control).ToString());
                        ViewFile(path);
                    }
                    else
                        MessageBox.Show("No file path found in the current cell.");
                }
            }
        }

        /// <summary>
        /// A missing file only produces a message that includes the path. A file that ecIsExcelFile
        /// accepts is opened in the embedded control named "excelViewer1" when the form's control
        /// tree contains one, and that control is then focused. Every other case goes to ecViewFile
        /// with the file type "Unknown". The cast to ExcelViewer is a direct cast, so a control
        /// with that name but of another type would throw InvalidCastException.
        /// </summary>
        private void ViewFile(string filePath)
        {
            if (File.Exists(filePath) == true)
            {
                if (ecExtender.ecIsExcelFile(filePath) == true)
                {
                    ExcelViewer.ExcelViewer excelView = (ExcelViewer.ExcelViewer)ecFunction.FindControlRecursively(this, "excelViewer1");
                    if (excelView != null)
                    {
                        excelView.OpenFile(filePath);
                        excelView.ecSetFocus();
                    }
                    else
                        ecExtender.ecViewFile(filePath, this, "Unknown");
                }
                else
                    ecExtender.ecViewFile(filePath, this, "Unknown");
            }
            else
                MessageBox.Show("File does not exist: " + filePath);
        }


        private void buttonViewFileCanvas_Click(object sender, EventArgs e)
        {
            ViewFileStream();
        }

        /// <summary>
        /// Shows the file stored in the current cell. A grid does this through ecViewFileStream on
        /// the current column's data field. Any other control first has its stream written to disk
        /// by ecSaveFileStreamToDisk, and the returned path then goes through ViewFile. Exceptions
        /// are shown in a message box instead of propagating, and the finally block restores the
        /// cursor on every path.
        /// </summary>
        private void ViewFileStream()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
                if (control == null)
                    MessageBox.Show("No currently selected grid.");
                else
                {
                    if (control is C1TrueDBGrid)
                    {
                        int index = c1Arr.ecGetIndex(currentActiveGridName);
                        string currentColumnField = c1Arr[index].FocusedSplit.DisplayColumns[c1Arr[index].Col].DataColumn.DataField;
                        c1Arr[index].ecViewFileStream(currentColumnField, "Unknown");
                    }
                    else
                    {
                        string filePath = string.Empty;
                        if (control != null)
                            filePath = ecExtender.ecSaveFileStreamToDisk(control);
                        ViewFile(filePath);
                    }
                }
            }
            catch (Exception e)
            {
                // GetCurrentMethod().Name makes the message box caption "ViewFileStream".
                MessageBox.Show(e.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }

            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonAttachFileStreamToDB_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only grids are handled. The focused split's current column data field goes to
        /// ecAttachFileStream. Any other control type does nothing and shows no message.
        /// </summary>
        private void AttachFileStreamToDatarow()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    grid.ecAttachFileStream(grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField);
                }
            }
        }

        private void buttonShowFilterBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also checks that the stored name is not empty before flipping the grid's FilterBar.
        /// Focus goes back to the grid afterwards, so keyboard input continues there rather than on
        /// the button.
        /// </summary>
        private void ShowHideGridFilterBar()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    grid.FilterBar = !grid.FilterBar;
                    control.Focus();
                }
            }
        }

        private void buttonConditionalFiltering_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The column name is read from Splits[0] at grid.Col, not from the focused split, and that
        /// name selects the entry in grid.Columns.
        /// </summary>
        private void EnableDisableConditionalFiltering()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    // The dropdown is flipped first, and the next line copies its new value to
                    // FilterMultiSelect, so both end up on or both off. Example: a dropdown that
                    // was off ends with both set to true. Swapping the two lines would copy the
                    // old value instead.
                    grid.Columns[grid.Splits[0].DisplayColumns[grid.Col].Name].FilterDropdown = !grid.Columns[grid.Splits[0].DisplayColumns[grid.Col].Name].FilterDropdown;
                    grid.Columns[grid.Splits[0].DisplayColumns[grid.Col].Name].FilterMultiSelect = grid.Columns[grid.Splits[0].DisplayColumns[grid.Col].Name].FilterDropdown;
                    control.Focus();
                }
            }
        }

        private void buttonShowColumnFooter_Click(object sender, EventArgs e)
        {

        }

        private void ShowHideGridColumnFooter()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    grid.ColumnFooters = !grid.ColumnFooters;
                    control.Focus();
                }
            }
        }

        private void buttonFreezeColumn_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the other actions, a missing grid returns silently. All columns are unfrozen
        /// first. Then the column just left of the current one is frozen. Example: Col 3 freezes
        /// display column 2, while Col 0 leaves every column unfrozen. The upper bound check keeps
        /// Col - 1 inside the column count.
        /// </summary>
        private void FreezeGridColumn()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                return;
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    // The loop runs up to Columns.Count while indexing the focused split's
                    // DisplayColumns, so both collections need the same length.
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        grid.FocusedSplit.DisplayColumns[i].Frozen = false;
                    }
                    if (grid.Col >= 1 && grid.Col < grid.Columns.Count)
                        grid.FocusedSplit.DisplayColumns[grid.Col - 1].Frozen = true;
                    control.Focus();
                }
            }
        }

        private void buttonCancelSort_Click(object sender, EventArgs e)
        {

        }

        private void buttonImportExport_Click(object sender, EventArgs e)
        {
            ShowImportExportExplorer();
        }

        /// <summary>
        /// Exports only the active grid, always through c1Arr.ecExportToExcel. Unlike
        /// ExportCurrentGridToExcel, it ignores ExportAllRecordsToExcel and ExcelDestinationFile
        /// and always writes to a new temporary file.
        /// </summary>
        private void buttonExportToExcel_Click(object sender, EventArgs e)
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string file = ecFunction.GetTempFileName("xlsx");
                c1Arr.ecExportToExcel(file, currentActiveGridName, false);
                ecExtender.ecViewFile(file, this,"Unknown");
                Cursor.Current = Cursors.Default;
            }
        }


        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomGrid("In");
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomGrid("Out");
        }

        private void tabControlMain_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void comboBoxTheme_SelectedIndexChanged_1(object sender, EventArgs e)
        {

        }

        private void buttonOpenColumnDBLink_Click(object sender, EventArgs e)
        {

        }

        private void buttonExportToFlexPivot_Click(object sender, EventArgs e)
        {
            ExportCurrentGridToFlexpivot();
        }

        /// <summary>
        /// The pivot is keyed by the grid tag's "GridGUID" when the tag has one, and by the control
        /// name otherwise. The data is DefaultView.ToTable() of the grid's DataTable, a new table
        /// holding only the rows the view currently passes in its current order. The columns
        /// returned by ecGetHiddenColumns are then passed to ecRemoveSpecialColumns before the
        /// table goes to OpenFlexPivot.
        /// </summary>
        private void ExportCurrentGridToFlexpivot()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    string guid = control.Name;
                    if (grid.ecHasControlTagHashTableContains("GridGUID"))
                        guid = grid.ecGetHashTableValueFromControlTag<string>("GridGUID");
                    DataTable newDataTable = DatasetExtender.ecRemoveSpecialColumns(grid.ecGetDatasource<DataTable>().DefaultView.ToTable(), grid.ecGetHiddenColumns());
                    ecFunction.OpenFlexPivot(guid, control.Name, newDataTable, null, null, null);
                }
            }
        }

        private void buttonCellHorAlignment_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cycles the current column's horizontal alignment Near, Center, Far and back to Near. Any
        /// other starting value moves to Near.
        /// </summary>
        private void ChangeGridCellHorAlignment()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;

                    if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.HorizontalAlignment == AlignHorzEnum.Near)
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.HorizontalAlignment = AlignHorzEnum.Center;
                    else if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.HorizontalAlignment == AlignHorzEnum.Center)
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.HorizontalAlignment = AlignHorzEnum.Far;
                    else
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.HorizontalAlignment = AlignHorzEnum.Near;
                }
            }
        }

        /// <summary>
        /// Reads the focused split column's vertical alignment but sets the new value through the
        /// grid's ecSetVerticalAlignment. The cycle is Top, Center, Bottom and back to Top, and any
        /// other value moves to Top.
        /// </summary>
        private void ChangeGridCellVerAlignment()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;

                    if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.VerticalAlignment == AlignVertEnum.Top)
                        grid.ecSetVerticalAlignment(AlignVertEnum.Center);
                    else if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.VerticalAlignment == AlignVertEnum.Center)
                        grid.ecSetVerticalAlignment(AlignVertEnum.Bottom);
                    else
                        grid.ecSetVerticalAlignment(AlignVertEnum.Top);
                }
            }
        }

        private void buttonCellVerAlignment_Click(object sender, EventArgs e)
        {

        }

        private void buttonClearFilterText_Click(object sender, EventArgs e)
        {

        }

        private void buttonCancelUpdate_Click(object sender, EventArgs e)
        {

        }

        private void buttonWrapText_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cycles wrapping NoWrap, Wrap, WordWrap and back to NoWrap. A value outside those three
        /// is left unchanged, because no else branch exists.
        /// </summary>
        private void ChangeGridWrapText()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;

                    if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap == TextWrapping.NoWrap)
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap = TextWrapping.Wrap;
                    else if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap == TextWrapping.Wrap)
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap = TextWrapping.WordWrap;
                    else if (grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap == TextWrapping.WordWrap)
                        grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap = TextWrapping.NoWrap;
                }
            }
        }

        private void buttonLockGrid_Click(object sender, EventArgs e)
        {

        }
        private void buttonLockGrid_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A name not listed in the switch does nothing. Several names share a target and differ
        /// only by argument: OpenDropDownDBLink and OpenDBLink pass showDialog true and false,
        /// FindAndReplace and ChangeCase pass false and true, and RecomputeFormula recomputes the
        /// whole grid while RecomputeCurrentGridRowFormula recomputes only the current row.
        /// </summary>
        public void ToolStripParentButtonClick(string buttonName)
        {
            switch (buttonName)
            {
                case "ExportCurrentGridToExcel":
                    ExportCurrentGridToExcel();
                    break;
                case "ExportAllGridsToExcel":
                    ExportGridsToExcel();
                    break;
                case "ExportCurrentGridToFlexpivot":
                    ExportCurrentGridToFlexpivot();
                    break;
                case "ViewFilePath":
                    ViewFilePath();
                    break;
                case "ViewFileStream":
                    ViewFileStream();
                    break;
                case "AttachFileStreamToDatarow":
                    AttachFileStreamToDatarow();
                    break;
                case "OpenDropDownDBLink":
                    OpendDBLink(true);
                    break;
                case "ChangeGridCellVerAlignment":
                    ChangeGridCellVerAlignment();
                    break;
                case "ChangeGridCellHorAlignment":
                    ChangeGridCellHorAlignment();
                    break;
                case "ChangeGridWrapText":
                    ChangeGridWrapText();
                    break;
                case "EnableDisableConditionalFiltering":
                    EnableDisableConditionalFiltering();
                    break;
                case "ShowHideGridFilterBar":
                    ShowHideGridFilterBar();
                    break;
                case "CancelFilter":
                    CancelFilter();
                    break;
                case "ShowHideGridColumnFooter":
                    ShowHideGridColumnFooter();
                    break;
                case "FreezeGridColumn":
                    FreezeGridColumn();
                    break;
                case "CancelUpdate":
                    CancelUpdate("Row");
                    break;
                case "FindAndReplace":
                    FindAndReplace(false);
                    break;
                case "ChangeCase":
                    FindAndReplace(true);
                    break;
                case "CancelSort":
                    CancelSort();
                    break;
                case "ApplyTheme":
                    ecFunction.ApplyTheme(this, c1ThemeController1);
                    break;
                case "RecomputeFormula":
                    RecomputeCurrentGridFormula(false, true);
                    break;
                case "RecomputeCurrentGridRowFormula":
                    RecomputeCurrentGridFormula(true, false);
                    break;
                case "LockColumn":
                    LockCurrentGridColumn();
                    break;
                case "Cut":
                    CopyPaste("Cut");
                    break;
                case "Copy":
                    CopyPaste("Copy");
                    break;
                case "CopyWithHeader":
                    CopyPaste("CopyWithHeader");
                    break;
                case "Paste":
                    CopyPaste("Paste");
                    break;
                case "DirectionAfterEnter":
                    // The direction comes from the global setting, not from the tool strip, so
                    // this case re-applies whatever that setting holds.
                    DirectionAfterEnter(GlobalVariable.DirectionAfterEnum);
                    break;
                case "Print":
                    Print();
                    break;
                case "ConstraintOveride":
                    ShowConstraintOveride();
                    break;
                case "UserGuide":
                    ShowUserGuide();
                    break;
                case "AddNewRowToTheGrid":
                    AddNewRowToTheGrid();
                    break;
                case "OpenDBLink":
                    OpendDBLink(false);
                    break;
                case "MaxMinSplitterPanel":
                    ExpandOrMinimizeSplitterPanel();
                    break;
                case "ExcelReportAdapter":
                    ShowExcelReportAdapter();
                    break;
                case "PdfImportUtility":
                    ShowPdfImportUtility();
                    break;
            }
        }

        /// <summary>
        /// The link is resolved in order. First, a current column named dblinkkey, matched
        /// case-insensitively, opens its link directly. Otherwise the current column is tried as a
        /// file path through ecViewFilePath. If that returns false, a non-empty dblinkkey value in
        /// the row opens that link. Next, an Attachment column whose path can be viewed ends the
        /// search. Last, the key comes from GetDBLinkKey, and an empty key produces a message.
        /// </summary>
        private void OpendDBLink(bool showDialog)
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    // Open a file depending on what the column is
                    string columnName = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
                    if (columnName.ToLower() == "dblinkkey")
                        grid.ecOpenColumnDBLink(this, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField, showDialog, false);
                    else
                    {
                        if (grid.ecViewFilePath(columnName) == false)
                        {
                            if (grid.ecGetColumnIndex("dblinkkey") >= 0 && grid.ecGetColumnValue("dblinkkey", -1).Length > 0)
                                grid.ecOpenColumnDBLink(this, grid.FocusedSplit.DisplayColumns["dblinkkey"].DataColumn.DataField, showDialog, false);
                            else
                            {
                                if (grid.ecGetColumnIndex("Attachment") > 0 && grid.ecViewFilePath("Attachment"))
                                    return;
                                bool addNewTab = false;
                                // The out parameters overwrite the caller's showDialog, so the
                                // final OpenDBLink call uses GetDBLinkKey's choice together with
                                // its addNewTab value.
                                string dbLinkKey = GetDBLinkKey(out showDialog, out addNewTab);
                                if (dbLinkKey.Length > 0)
                                    ecFunction.OpenDBLink(this, dbLinkKey, showDialog, addNewTab);
                                else
                                    MessageBox.Show("Unable to open any file or DBLink Key");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes to GlobalVariable.ExcelDestinationFile when it is non-empty, and to a new
        /// temporary xlsx file otherwise. Without ExportAllRecordsToExcel, the export goes through
        /// the grid. With it, a copy of the grid's DataTable, holding all its rows rather than just
        /// the filtered view, is cleaned and exported, and the copy is disposed afterwards.
        /// </summary>
        private void ExportCurrentGridToExcel()
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string excelFile = ecFunction.GetTempFileName("xlsx");
                if (GlobalVariable.ExcelDestinationFile != "")
                    excelFile = GlobalVariable.ExcelDestinationFile;

                if (!GlobalVariable.ExportAllRecordsToExcel)
                {
                    c1Arr.ecExportToExcel(excelFile, currentActiveGridName, false);
                }
                else
                {
                    DataTable dt = c1Arr[c1Arr.ecGetIndex(currentActiveGridName)].ecGetDatasource<DataTable>().Copy();
                    if (dt != null)
                    {
                        // A DataTable refuses to remove a column that belongs to its primary key,
                        // so the key is cleared before ecRemoveCustomColumns drops columns from
                        // the copy.
                        dt.PrimaryKey = null;
                        DatasetExtender.ecRemoveCustomColumns(dt, c1Arr[c1Arr.ecGetIndex(currentActiveGridName)]);
                        dt.ecExportToExcel(excelFile, true);
                        dt.Dispose();
                    }
                }
                ecExtender.ecViewFile(excelFile, this,"Unknown");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// UpdateData runs first and commits any pending cell edit into the data source, so the
        /// recompute sees the value being typed. The whole-grid path opens the RecomputeFormula
        /// dialog modally with this grid. When c1Arr reports a parent grid, that parent then gets
        /// ecRunningBalanceRecomputed(null). The row path calls
        /// ecRecomputeColumnFormula("currentrow") with no dialog.
        /// </summary>
        private void RecomputeCurrentGridFormula(bool recomputeCurrentRowFormula = false, bool showNoFormulaMessage = false)
        {
            Control control = ecFunction.FindControlRecursively(this, currentActiveGridName);
            if (control == null || currentActiveGridName.Length == 0)
                MessageBox.Show("No currently selected grid.");
            else
            {
                if (control is C1TrueDBGrid)
                {
                    C1TrueDBGrid grid = control as C1TrueDBGrid;
                    grid.UpdateData();
                    if (recomputeCurrentRowFormula == false)
                    {
                        RecomputeFormula recompute = new RecomputeFormula();
                        recompute.StartPosition = FormStartPosition.CenterScreen;
                        recompute.SetGrid = grid;
                        recompute.ShowDialog();
                        if (c1Arr.ecGetParentGrid(currentActiveGridName) != null)
                            c1Arr.ecGetParentGrid(currentActiveGridName).ecRunningBalanceRecomputed(null);
                    }
                    else
                        grid.ecRecomputeColumnFormula("currentrow");

                    // Both paths end by re-running row error validation across c1Arr and
                    // refreshing the column footer sums, so they reflect the recomputed values.
                    grid.ecRowErrorValidating(this, c1Arr);
                    grid.ecSumColumnValueToFooter(null);
                }
            }
        }
    }
}
