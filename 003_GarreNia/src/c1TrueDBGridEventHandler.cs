/*
 * Wires one shared set of event handlers onto every C1TrueDBGrid that the container's
 * IRecordViewer returns. Those handlers enforce tag-driven rules: constraints, locks, fixed and
 * default values, auto-numbered keys, formula columns, row and column error texts, hyperlinks,
 * lookups and grid-to-grid drag and drop. Per-grid and per-column settings are read from
 * hashtables kept in each control's and column's Tag through the ec-prefixed extension methods.
 * Flags such as GridErrorHandled, PasteBegin and DefaultValueFilled are written back there to pass
 * state from one event to a later one. The instance also keeps state shared by all grids: the
 * error counter, the saved parent and child row positions, the last edited row and the running
 * primary key counter. A cell edit reaches BeforeColEdit, BeforeColUpdate and AfterColUpdate, then
 * the row reaches BeforeUpdate and AfterUpdate, and several later steps rely on positions and
 * flags saved by the earlier ones.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;

namespace GarreNia
{
    /// <summary>
    /// One instance serves all grids of one container; every handler casts its sender back to the
    /// grid, so the same methods work for each grid and tell grids apart only by the sender and by
    /// grid names.
    /// </summary>
    class c1TrueDBGridEventHandler
    {
        #region Declare Variables
        /// <summary>
        /// Passed as the MessageBoxOptions argument of most message boxes in this class.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;
        private Control m_Container = null;
        /// <summary>
        /// Counts Grid_Error calls since the last reset; mouse up, key up and grid entry set it
        /// back to 0, so at the "Low" alert level only the first error after user input keeps the
        /// grid's own dialog.
        /// </summary>
        private int m_GridErrorCounter = 0;
        private IRecordViewer m_IRecordViewer;
        /// <summary>
        /// The grids returned by the container at setup; every name lookup in this class
        /// (GetGridArrayIndex, GetGridIndex and the parent searches) searches this array.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid[] c1Arr;
        private OpenFileDialog openFileDialog1;
        private FolderBrowserDialog folderBrowserDialog1;
        private FontDialog fontDialog1 = null;
        private ColorDialog colorDialog1 = null;
        private ecParser ecParser1 = null;
        private string m_GroupID = string.Empty;
        /// <summary>
        /// Set true only while a LookupViewer selection replays Grid_AfterColUpdate, so that the
        /// replay skips LookupViewerValidating.
        /// </summary>
        private bool lookupViewerValidated = false;
        private string gridSourceName = string.Empty;
        /// <summary>
        /// Drag state set by gridSource_MouseDown and cleared by ResetDragDrop: the row under the
        /// pointer and the press point; an empty point means no drag is pending and -1 means no
        /// row.
        /// </summary>
        private long _dragRow = 0;
        private Point _ptStartDrag;
        /// <summary>
        /// Current row of the parent grid, recorded by hasParentGridHasSelectedRecord whenever the
        /// parent has a real row selected.
        /// </summary>
        private int parentRowIndex = -1;
        private string lastActiveGridName = string.Empty;
        private string currentActiveGridName = string.Empty;
        /// <summary>
        /// Row last edited, set in Grid_AfterColUpdate; that handler and Grid_AfterUpdate move the
        /// grid back to it after steps that can shift the current row, and TransferSelectedRowsG2G
        /// sets it to -1.
        /// </summary>
        private int rowIndexOfEditedRow = 0;
        /// <summary>
        /// Counts blocked edits on custom-locked rows so that the lock message appears only on
        /// every second attempt.
        /// </summary>
        private int customLockCounter = 0;
        /// <summary>
        /// Running key counter: filled from the parent's _LastPrimaryKeyNo or the
        /// PrimaryKeyInitialValue tag in SetAutoIncrementColumnValue, advanced in Grid_AfterInsert
        /// and Grid_AfterColUpdate, and written back to the parent by
        /// SavePrimaryKeyNoToParentTable.
        /// </summary>
        private int primarykeyIntialValue = 0;
        /// <summary>
        /// Key column name read from the grid's PrimaryKey tag during auto-increment;
        /// Grid_AfterColUpdate compares the edited column's name with it.
        /// </summary>
        private string primaryKey = string.Empty;
        /// <summary>
        /// True when the last key pressed down in a grid was F2; Grid_BeforeColEdit then skips the
        /// custom row lock check.
        /// </summary>
        private bool boolF2Key = false;
        /// <summary>
        /// Becomes 1 after the first mismatched drop, which makes the next DragEnter leave the drop
        /// effect unset; DragEnter then resets it to 0.
        /// </summary>
        private int dragErrCounter = 0;
        /// <summary>
        /// Counts refused key-column edits so that the key message appears only on every third
        /// attempt.
        /// </summary>
        private int primaryKeyEditCount = 0;
        /// <summary>
        /// Row indexes and top pixel positions of the parent grid and the edited grid, saved by
        /// SaveChildParentGridRowCurrent; -1 means nothing saved.
        /// SetChildParentGridRowBackToOriginal reads them to put both grids back after inserts,
        /// updates and deletes.
        /// </summary>
        private int parentCurrentGridRow = -1;
        private int childCurrentGridRow = -1;
        private int parentTopRowPosition = -1;
        private int childTopRowPosition = -1;
        #endregion

        /// <summary>
        /// The container must implement IRecordViewer because Setup casts it; the parser is created
        /// before Setup so that it exists before any handler can run.
        /// </summary>
        public c1TrueDBGridEventHandler(Control containerControl, DataSet hiddenDataSet, string groupID)
        {
            m_Container = containerControl;
            ecParser1 = new ecParser();
            m_GroupID = groupID;
            Setup();
        }

        private void Setup()
        {
            // The cast throws InvalidCastException when the container does not implement
            // IRecordViewer.
            m_IRecordViewer = (IRecordViewer)m_Container;
            c1Arr = m_IRecordViewer.GetC1TrueDBGridArray();
            // Handlers are attached once, only to the grids in the array fetched above.
            SetEventHandler();
        }

        private void SetEventHandler()
        {
            // Every grid gets the same core handlers; the drag, drop and hyperlink handlers depend
            // on each grid's settings at this moment.
            for (int i = 0; i < c1Arr.Length; i++)
            {
                c1Arr[i].KeyUp += new KeyEventHandler(Grid_KeyUp);
                c1Arr[i].KeyDown += new KeyEventHandler(Grid_KeyDown);
                c1Arr[i].MouseUp += new MouseEventHandler(Grid_MouseUp);
                c1Arr[i].Error += new C1.Win.C1TrueDBGrid.ErrorEventHandler(Grid_Error);
                c1Arr[i].Enter += new EventHandler(Grid_Enter);
                c1Arr[i].Leave += new EventHandler(Grid_Leave);
                c1Arr[i].BeforeInsert += new C1.Win.C1TrueDBGrid.CancelEventHandler(Grid_BeforeInsert);
                c1Arr[i].BeforeDelete += new C1.Win.C1TrueDBGrid.CancelEventHandler(Grid_BeforeDelete);
                c1Arr[i].BeforeColEdit += new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(Grid_BeforeColEdit);
                c1Arr[i].BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(Grid_BeforeColUpdate);
                c1Arr[i].BeforeUpdate += new C1.Win.C1TrueDBGrid.CancelEventHandler(Grid_BeforeUpdate);
                c1Arr[i].AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(Grid_AfterColUpdate);
                c1Arr[i].AfterUpdate += new EventHandler(Grid_AfterUpdate);
                c1Arr[i].AfterInsert += new EventHandler(Grid_AfterInsert);
                c1Arr[i].AfterDelete += new EventHandler(Grid_AfterDelete);
                c1Arr[i].RowColChange += new C1.Win.C1TrueDBGrid.RowColChangeEventHandler(Grid_RowColChange);
                c1Arr[i].ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(Grid_ButtonClick);
                c1Arr[i].AfterFilter += new C1.Win.C1TrueDBGrid.FilterEventHandler(Grid_AfterFilter);
                // AllowDrag and AllowDrop are read once here, so changing them later neither adds
                // nor removes these handlers.
                if (c1Arr[i].AllowDrag == true)
                {
                    c1Arr[i].MouseDown += new MouseEventHandler(gridSource_MouseDown);
                    c1Arr[i].MouseMove += new MouseEventHandler(gridSource_MouseMove);
                    c1Arr[i].DoubleClick += new EventHandler(gridSource_DoubleClick);
                }
                if (c1Arr[i].AllowDrop == true)
                {
                    c1Arr[i].DragEnter += new DragEventHandler(gridDest_DragEnter);
                    c1Arr[i].DragDrop += new DragEventHandler(gridDest_DragDrop);
                }
                // Hyperlink handlers are attached at the first column whose Tag has a Hyperlink
                // entry; the break keeps a second hyperlink column from attaching them twice.
                for (int j = 0; j < c1Arr[i].Columns.Count; j++)
                {
                    if (ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[i], c1Arr[i].Columns[j].DataField, "Hyperlink"))
                    {
                        #region This codes will make hyperlink unbounded text visible when Formatting Render Grid
                        c1Arr[i].FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(gridHyperlink_FetchCellStyle);
                        c1Arr[i].UnboundColumnFetch += new C1.Win.C1TrueDBGrid.UnboundColumnFetchEventHandler(gridHyperlink_UnboundColumnFetch);
                        c1Arr[i].MouseDoubleClick += new MouseEventHandler(gridHyperlink_MouseDoubleClick);
                        // A grid that allows dragging and has a hyperlink column gets two
                        // MouseMove handlers, one arming the drag and one choosing the hand
                        // cursor.
                        c1Arr[i].MouseMove += new MouseEventHandler(gridHyperlink_MouseMove);
                        #endregion
                        break;
                    }
                }
                // Makes every grid take part in WinForms focus validation.
                c1Arr[i].CausesValidation = true;

            }

        }

        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            // A mouse release ends an error burst, so the next grid error shows its dialog again.
            m_GridErrorCounter = 0; //reset error message counter

        }

        /// <summary>
        /// Runs after a new row is committed: stores the running key in the parent's
        /// _LastPrimaryKeyNo, advances the counter while a custom initial value is configured, and
        /// during a paste puts parent and child rows back where Grid_BeforeInsert saved them.
        /// </summary>
        private void Grid_AfterInsert(object sender, EventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            SavePrimaryKeyNoToParentTable(grid.Name, primarykeyIntialValue);//save the last used  primary  key to parent grid   _LastPrimaryKeyNo
            // The counter advances only while the grid's Tag still holds PrimaryKeyInitialValue;
            // SetAutoIncrementColumnValue removes that entry the first time it uses it.
            if (grid.ecHasControlTagHashTableContains("PrimaryKeyInitialValue")) // used for custom initial value of pkey
            {
                primarykeyIntialValue++;
            }
            if ((bool)grid.ecGetHashTableValueFromControlTag<bool>("PasteBegin"))
            {
                SetChildParentGridRowBackToOriginal(grid);
            }

        }

        /// <summary>
        /// Records the grid as the active one, the same way Grid_Enter does.
        /// </summary>
        private void c1TrueDBGridEventHandler_Enter(object sender, EventArgs e)
        {

            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            currentActiveGridName = grid.Name;

        }

        /// <summary>
        /// F2 sets boolF2Key and any other key clears it, so only an edit started right after F2
        /// bypasses the custom lock in Grid_BeforeColEdit. Clearing SuppressErrorAlert lets
        /// hasGridAllowRowDeletion show its saved-row message again after a new key press.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
                boolF2Key = true;
            else
                boolF2Key = false;


            GlobalVariable.SuppressErrorAlert = false;
        }

        /// <summary>
        /// Handles three shortcuts on key release: Ctrl+O opens the hyperlinks of the current
        /// column, Ctrl with the numeric keypad minus (Keys.Subtract) deletes the current row, and
        /// Delete clears selected cells or deletes selected rows.
        /// </summary>
        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            #region CTRL+O Command and CTRL+Minus Deletion
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            if (!e.Handled && e.Control && e.KeyCode == Keys.O)
            {
                // Takes the column of the current cell in the focused split. With selected rows,
                // each selected row's value in that column becomes one entry; otherwise the
                // current cell text is split at commas by ecToStringArray, so "a.txt,b.txt" gives
                // two entries.
                C1.Win.C1TrueDBGrid.C1DisplayColumn dc = grid.FocusedSplit.DisplayColumns[grid.Col];
                string[] urls;
                if (grid.SelectedRows.Count > 0)
                    urls = grid.ecGetColumnValues(dc.Name, grid.ecGetSelectedRowIndeces());
                else
                    urls = grid[grid.Row, dc.Name].ToString().ecToStringArray(',', true, true);

                if (urls != null && urls.Length > 0)
                {
                    // Failures while opening are ignored; the key is marked handled either way, so
                    // the grid does not process Ctrl+O any further.
                    try
                    {
                        ExecuteHyperlinkCommand(grid, urls, dc.Name);
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        e.Handled = true;
                    }
                }

                m_GridErrorCounter = 0; //reset error message counter


            }
            else if (e.Control && e.KeyCode == Keys.Subtract)
            {
                // Deletes only when ecIsEof is false and hasGridAllowRowDeletion passes;
                // UpdateData commits the deletion, and Grid_AfterDelete is called directly so
                // totals and formulas are recomputed.
                if (!grid.ecIsEof() && hasGridAllowRowDeletion(grid))
                {
                    e.Handled = true;
                    grid.Delete();
                    grid.UpdateData();
                    Grid_AfterDelete(grid, null);

                }
            }
            else if (!e.Handled && e.KeyCode == Keys.Delete)
            {
                // Delete with columns selected clears the selected cells through ecCut, but only
                // when the grid allows updates and no filter is active.
                if (grid.AllowUpdate == true && grid.FilterActive == false && grid.SelectedCols.Count > 0)
                {
                    // Unless constraints are overruled, a grid with a TableConstraints tag gets a
                    // warning instead, and its column selection is cleared.
                    if (GlobalVariable.ConstraintOverruled == false && grid.ecHasControlTagHashTableContains("TableConstraints"))
                    {
                        grid.SelectedCols.Clear();
                        MessageBox.Show("This grid contains table contraints. If deletion is not successful, delete entries using edit mode instead.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    }
                    else
                    {
                        // Row and column are saved because ecCut and the recompute in
                        // Grid_AfterDelete can move the cursor; both are put back afterwards.
                        int row = grid.Row;
                        int col = grid.Col;
                        grid.ecCut();

                        Grid_AfterDelete(sender, e);
                        grid.ecSetHashTableValueToControlTag("hasChanges", true);

                        grid.Row = row;
                        grid.Col = col;
                    }

                    e.Handled = true;
                }
                else if (grid.AllowUpdate == true && grid.FilterActive == false && grid.SelectedRows.Count > 0 && grid.SelectedCols.Count == 0)
                {

                    // More than one selected row needs either overruled constraints, or
                    // AllowOldRowDelete true together with no TableConstraints tag; && binds
                    // tighter than ||, so overruling alone suffices. Only a Yes answer deletes; No
                    // and Cancel do nothing.
                    if (grid.SelectedRows.Count > 1 && (GlobalVariable.ConstraintOverruled || grid.ecGetHashTableValueFromControlTag<bool>("AllowOldRowDelete") && !grid.ecHasControlTagHashTableContains("TableConstraints")))
                    {
                        if (DialogResult.Yes == MessageBox.Show("Delete selected row(s) = " + grid.SelectedRows.Count, "Delete Selected Rows", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost))
                        {
                            grid.ecDeleteRowsFromGrid(false, grid.ecGetSelectedRowIndeces());
                            grid.ecSetHashTableValueToControlTag("hasChanges", true);
                            Grid_AfterDelete(sender, e);
                        }
                    }
                    else if (grid.SelectedRows.Count == 1 && (GlobalVariable.ConstraintOverruled || !grid.ecHasControlTagHashTableContains("TableConstraints")))
                    {
                        // A single selected saved row (state other than "Added") is refused with a
                        // message when AllowOldRowDelete is false and constraints are not
                        // overruled. Otherwise the row is deleted when constraints are overruled
                        // or AddNewMode is anything but AddNewOff.
                        if (GlobalVariable.ConstraintOverruled == false && grid.ecGetHashTableValueFromControlTag<bool>("AllowOldRowDelete") == false && grid.ecGetRowState() != "Added")
                        {
                            MessageBox.Show("Saved records are no longer allowed to be deleted in this table. You may contact your administrator to allow deleting of saved records.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                            e.Handled = true;
                        }
                        else if (GlobalVariable.ConstraintOverruled || grid.AddNewMode != C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewOff)
                        {
                            grid.Delete();
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Multi-row deletions that fail the permission test above get this
                        // message; a single selected row that fails the constraint test gets
                        // nothing.
                        if (grid.SelectedRows.Count > 1)
                            MessageBox.Show("This grid does not allow deleting saved record(s) or may contain constraints; try deleting one row at a time instead.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    }

                }
                // Whatever branch ran, the current row is set to the bookmark and redrawn.
                grid.Row = grid.Bookmark;
                grid.RefreshRow();
            }
            #endregion
            // Any key release resets the error counter.
            m_GridErrorCounter = 0;
        }

        /// <summary>
        /// Marks the grid with GridError, focuses it, and decides through e.Handled whether the
        /// grid's own error dialog is suppressed.
        /// </summary>
        private void Grid_Error(object sender, C1.Win.C1TrueDBGrid.ErrorEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            grid.ecSetHashTableValueToControlTag("GridError", true);

            grid.Focus();
            // During a paste, once an earlier error has set PasteErrorHide, later errors are
            // hidden, so a paste shows at most its first error. Outside that case, second and
            // later errors since the last reset are hidden at the "Low" alert level, and
            // GridErrorHandled is set so that callers such as TransferSelectedRowsG2G can detect
            // them.
            if ((bool)grid.ecGetHashTableValueFromControlTag<bool>("PasteBegin") && (bool)grid.ecGetHashTableValueFromControlTag<bool>("PasteErrorHide"))
            {
                e.Handled = true;
            }
            else
            {
                if (m_GridErrorCounter > 0 && GlobalVariable.ErrorLevelAlert == "Low")
                {
                    e.Handled = true;
                    grid.ecSetHashTableValueToControlTag("GridErrorHandled", true);
                }
            }
            // The first error during a paste sets PasteErrorHide, which hides every error after it
            // until the flag is cleared.
            if ((bool)grid.ecGetHashTableValueFromControlTag<bool>("PasteBegin"))
                grid.ecSetHashTableValueToControlTag("PasteErrorHide", true);

            // Example: at level "Low" the first error finds the counter at 0 and shows; the
            // counter then becomes 1, so the next error is handled silently until MouseUp, KeyUp
            // or Enter resets it.
            m_GridErrorCounter++;
        }

        /// <summary>
        /// Opens the hyperlink under the pointer on double-click, but only when
        /// gridHyperlink_MouseMove has set the hand cursor, which it does while the pointer is over
        /// the text of a hyperlink cell.
        /// </summary>
        private void gridHyperlink_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            try
            {
                if (grid.Cursor == Cursors.Hand)
                {
                    int mRow, mCol;
                    // CellContaining maps the pointer to a row and display column; the grid moves
                    // to that cell first, so expressions evaluated later see it as the current row
                    // and column.
                    if (grid.CellContaining(e.X, e.Y, out mRow, out mCol))
                    {
                        C1.Win.C1TrueDBGrid.C1DisplayColumn dc = grid.FocusedSplit.DisplayColumns[mCol];
                        if (grid[mRow, dc.Name] != null)
                        {
                            grid.Row = mRow;
                            grid.Col = mCol;
                            // A column constraint that returns a non-empty message blocks the
                            // open; hasGridColumnConstraintsViolated shows that message itself.
                            if (hasGridColumnConstraintsViolated(grid, grid.FocusedSplit.DisplayColumns[mCol].Name) == false)
                            {
                                string[] urls;
                                if (grid.SelectedRows.Count > 0)
                                    urls = grid.ecGetColumnValues(dc.Name, grid.ecGetSelectedRowIndeces());
                                else
                                    urls = grid[mRow, dc.Name].ToString().ecToStringArray(',', true, true);

                                if (urls != null && urls.Length > 0)
                                {

                                    ExecuteHyperlinkCommand(grid, urls, dc.Name);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure is shown to the user, and the cursor is reset to the default in
                // every case.
                MessageBox.Show(er.Message, "Hyperlink Validation", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

            }
            finally
            {
                Cursor.Current = Cursors.Default;

            }
        }

        /// <summary>
        /// Chooses one action for a hyperlink column by checking in order: a first URL of
        /// "_importexport" in any case, the column's hyperlink type Image, Report, Grid or Dataset,
        /// then the HyperlinkCommandLine and HyperlinkFileStream tags; anything else opens the
        /// column's file path. Report and Grid receive the column's hyperlink expression evaluated
        /// against the grid, while Image receives the URL list.
        /// </summary>
        private void ExecuteHyperlinkCommand(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string[] urls, string columnName)
        {
            IRecordViewer IRecordviewer1 = (IRecordViewer)m_Container;
            string hyperlinkExpression = string.Empty;
            string typ = grid.ecGetColumnHyperlinkTypeEnum(columnName, out hyperlinkExpression);

            // The _importexport check comes first, so it wins whatever type the column has; only
            // urls[0] is examined, and both callers pass only non-empty arrays.
            if (urls[0].ToLower() == "_importexport")
                IRecordviewer1.ShowImportExportExplorer();
            else if (typ == "Image")
                IRecordviewer1.ShowImageExplorer(urls);
            else if (typ == "Report")
                IRecordviewer1.PrintPreview(EvaluateExpression(grid, hyperlinkExpression)); //print preview
            else if (typ == "Grid")
                IRecordviewer1.ShowDTSExplorer(EvaluateExpression(grid, hyperlinkExpression));
            else if (typ == "Dataset")
            {
                // A Dataset link is refused with the access message when the row has an
                // _hasUserAccess column whose value does not convert to true.
                if (grid.ecGetColumnIndex("_hasUserAccess") >= 0)
                    if (!grid.Columns["_hasUserAccess"].Value.ToString().ecToBool())
                    {
                        MessageBox.Show(GlobalVariable.ErrorMessageOnAccessPermission, "Access Permission", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        return;
                    }
                // When the row has an _ReadOnly column, its value sets GlobalVariable.ReadOnly
                // while the link opens; the flag is set back to false afterwards in both branches,
                // so it does not outlast this call.
                if (grid.ecGetColumnIndex("_ReadOnly") >= 0)
                {
                    GlobalVariable.ReadOnly = grid.Columns["_ReadOnly"].Value.ToString().ecToBool();

                    grid.ecOpenColumnDBLink(IRecordviewer1, columnName);
                }
                else
                    grid.ecOpenColumnDBLink(IRecordviewer1, columnName);

                GlobalVariable.ReadOnly = false;
            }

            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkCommandLine"))
                IRecordviewer1.RunCommandLine(grid.Columns[columnName].CellText(grid.Row)); //Run Command Line
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkFileStream"))
            {
                // The command-line branch above runs the column's display text of the current row;
                // the file-stream branch and the final fallback both open the column's file path.
                grid.ecViewFilePath(columnName);

            }
            else
                grid.ecViewFilePath(columnName);
        }

        /// <summary>
        /// Footer totals are recomputed each time the filter changes.
        /// </summary>
        private void Grid_AfterFilter(object sender, C1.Win.C1TrueDBGrid.FilterEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            grid.ecSumColumnValueToFooter();
        }

        /// <summary>
        /// Refreshes row error texts, restores the row positions saved by hasGridAllowRowDeletion,
        /// and when rows remain recomputes all formulas, footers and running balances, marks the
        /// grid changed and returns to the saved child row.
        /// </summary>
        private void Grid_AfterDelete(object sender, EventArgs e)
        {
            Grid_RowErrorValidating(sender);
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            SetChildParentGridRowBackToOriginal(grid);
            if (grid.RowCount > 0)
            {
                // All formulas ("*") are recomputed with adding switched off, then the saved
                // AllowAddNew setting is put back.
                bool addNewModeSave = grid.AllowAddNew;
                grid.AllowAddNew = false; //recompute
                grid.ecColumnCustomExpressionEvaluating("*");
                grid.AllowAddNew = addNewModeSave;
                grid.ecSetHashTableValueToControlTag("hasChanges", true);
                grid.ecSumColumnValueToFooter();
                grid.ecRunningBalanceRecomputed();
                // childCurrentGridRow was saved before the delete by
                // SaveChildParentGridRowCurrent.
                grid.Row = childCurrentGridRow;//restore row  after deleteing

            }


        }

        /// <summary>
        /// Points the shared parser at the control whose values the formula refers to, then
        /// evaluates; ActiveControl stays set to that control after the call.
        /// </summary>
        private string EvaluateExpression(Control activeCtrl, string formula)
        {
            string returnExpression = string.Empty;
            ecParser1.ActiveControl = activeCtrl;
            returnExpression = ecParser1.EvaluateExpression(formula);
            return returnExpression;
        }

        /// <summary>
        /// Resets the error counter and records the grid as active; a grid with rows refreshes its
        /// footer totals, and an empty one is only repainted.
        /// </summary>
        private void Grid_Enter(object sender, System.EventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            m_GridErrorCounter = 0;
            currentActiveGridName = grid.Name;
            if (grid.RowCount > 0)
                grid.ecSumColumnValueToFooter();
            else
                grid.Refresh();

        }

        /// <summary>
        /// On leaving, the grid's TableRowFilter entries re-filter other grids with expressions
        /// evaluated against the grid just left.
        /// </summary>
        private void Grid_Leave(object sender, System.EventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            lastActiveGridName = grid.Name;
            SetRowFilter(grid);
        }

        /// <summary>
        /// Guards a new row: cancels when the current column is _CustomLock, when the parent grid
        /// has no selected row, or, unless overruled, when a table constraint fails; the last two
        /// also set GridErrorHandled. A grid with AllowAddNew false gets a message here.
        /// </summary>
        private void Grid_BeforeInsert(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

            if (grid.ecGetColumnIndex("_CustomLock") == grid.Col)
                e.Cancel = true;

            if (grid.AllowAddNew == false)
                MessageBox.Show("Does not allow addnew", "Grid AllowAddNew", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

            if (hasParentGridHasSelectedRecord(sender) == false)
            {
                grid.ecSetHashTableValueToControlTag("GridErrorHandled", true);
                e.Cancel = true;
            }
            else if (GlobalVariable.ConstraintOverruled == false)
            {
                if (hasGridTableConstraintsViolated((Control)sender))
                {
                    grid.ecSetHashTableValueToControlTag("GridErrorHandled", true);
                    e.Cancel = true;
                }
            }
            // During a paste the parent and child positions are saved, so that Grid_AfterInsert
            // can restore them.
            if ((bool)grid.ecGetHashTableValueFromControlTag<bool>("PasteBegin"))
            {
                SaveChildParentGridRowCurrent(grid);
            }
            // Clears DefaultValueFilled so that the first column update of the new row fills the
            // default values once.
            grid.ecSetHashTableValueToControlTag("DefaultValueFilled", false);
        }

        /// <summary>
        /// Cancels the delete unless hasGridAllowRowDeletion passes; that check also saves row
        /// positions and clears the row's errors.
        /// </summary>
        private void Grid_BeforeDelete(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            if (!hasGridAllowRowDeletion((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender))
                e.Cancel = true;
        }

        /// <summary>
        /// Decides whether a cell may enter edit mode. Every check runs, and any failing one
        /// cancels, so one attempt can raise several messages. Nothing is checked while
        /// FilterActive is true.
        /// </summary>
        private void Grid_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
        {
            #region CurrentGrid AlloweEdit
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            

            if (!grid.FilterActive)
            {
                if (!GlobalVariable.ConstraintOverruled)
                {
                    if (hasGridTableConstraintsViolated((Control)sender))
                        e.Cancel = true;

                    if (hasGridColumnConstraintsViolated((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name))
                        e.Cancel = true;

                    // The custom lock is skipped when F2 was the last key pressed down, which is
                    // how a locked saved row can still be edited.
                    if (!boolF2Key)
                        if (CustomRowLockValidating(grid, e.ColIndex))
                            e.Cancel = true;

                    if (!hasGridAllowColumnediting(grid, e.Column.Name))
                        e.Cancel = true;
                }

                // Only an allowed edit fills empty auto-decremented and auto-incremented columns
                // of the current row.
                if (!e.Cancel)
                {

                    SetAutoDecrementedPrimaryKeyValue(grid); //ginagawa ang auto decrement kung kinakailangan
                    SetAutoIncrementColumnValue(grid); // ginagawa ang autoincrement kung kinakailangan
                }
            }
            #endregion
        }

        /// <summary>
        /// Normalises a cell value before the grid accepts it. The _CustomLock column is left
        /// alone, and text ending in "++" skips every step. In order, a formula typed into a
        /// numeric cell is computed, then the value is padded, clamped to MinValue/MaxValue,
        /// rounded and stripped of configured characters; encryption runs last, so it works on the
        /// final text.
        /// </summary>
        private void Grid_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

            if (grid.ecGetColumnIndex("_CustomLock") == e.ColIndex)
                return;

            if ((bool)(!e.Cancel))
                if (grid.Columns[e.Column.Name].Text.ecRight(2) != "++")
                {

                    ComputeNumericFormula(grid, e.Column.Name);
                    SetColumnPadChr((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name);
                    string target = null;
                    this.SetColumnMinMaxValue((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name, ref target);
                    this.SetColumnRoundOff((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name);
                    RemoveSpecialChar((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name);


                    // Encryption runs only when the column's Encrypted tag entry exists and is
                    // true; the encrypted text replaces the cell value.
                    if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "Encrypted"))
                        if (grid.ecGetHashTableObjectValueFromColumnTag<bool>(e.Column.Name, "Encrypted") == true)
                            grid.Columns[e.Column.Name].Value = EncryptionHelper.Encrypt(grid.Columns[e.Column.Name].Value.ToString());
                }
        }

        /// <summary>
        /// Lets a numeric cell take an arithmetic expression. Text of two or more characters that
        /// begins with "=" or "+" loses that character and its commas before parsing, so "=1,200*2"
        /// is parsed as "1200*2". Other text of two or more characters that does not convert to a
        /// number is parsed whole after removing commas. Single characters and plain numbers stay
        /// as typed.
        /// </summary>
        private void ComputeNumericFormula(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string colName)
        {
            if (c1TrueGridExtender.ecGetColumnDataType(grid, colName).ecIsDataTypeNumeric())
            {
                if (grid.Columns[colName].Text.Length > 1 && (grid.Columns[colName].Text.Substring(0, 1) == "=" || grid.Columns[colName].Text.Substring(0, 1) == "+"))
                {
                    if (ecParser1 == null)
                        ecParser1 = new GarreNia.ecParser();
                    if (grid.Columns[colName].Text.Substring(0, 1) == "=" || grid.Columns[colName].Text.Substring(0, 1) == "+")
                        grid.Columns[colName].Value = ecParser1.ParseNumericExp(grid.Columns[colName].Text.ToString().Substring(1).Replace(",", ""));
                    else
                        grid.Columns[colName].Value = ecParser1.ParseNumericExp(grid.Columns[colName].Text.ToString().Replace(",", ""));

                }
                else if (grid.Columns[colName].Text.Length > 1 && !grid.Columns[colName].Text.ecIsConvertibleToNumericType())
                {

                    if (ecParser1 == null)
                        ecParser1 = new GarreNia.ecParser();
                    grid.Columns[colName].Value = ecParser1.ParseNumericExp(grid.Columns[colName].Text.ToString().Replace(",", ""));

                }
                // A percent format (exactly "percent", or containing "0%" or "#%") stores the cell
                // text converted to decimal and divided by 100, so text "15" is stored as 0.15.
                if (grid.Columns[colName].NumberFormat.ToLower() == "percent" || grid.Columns[colName].NumberFormat.ToLower().IndexOf("0%") >= 0 || grid.Columns[colName].NumberFormat.ToLower().IndexOf("#%") >= 0)
                    grid.Columns[colName].Value = (grid.Columns[colName].Text).ecToNumber<decimal>() / 100;

            }

        }

            /// <summary>
            /// Clamps a value to the column's MinValue and MaxValue tag expressions, evaluated with
            /// the parser against the grid. With proposedValue null the current cell value is
            /// checked; otherwise proposedValue is checked, and a clamped result is written both to
            /// the cell and back through the ref parameter.
            /// </summary>
            private void SetColumnMinMaxValue(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string targetColumn, ref string proposedValue)
        {
            #region Set MinMax Values of the Column`s Value
            string returnValue = string.Empty;
            string returnValue2;
            if (proposedValue != null)
                returnValue = proposedValue;
            else
                returnValue = grid.Columns[targetColumn].Value.ToString();
            // hasmax turns false once the minimum has applied, so a value raised to the minimum is
            // never checked against the maximum.
            bool hasmax=true;
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, targetColumn, "MinValue"))
            {
                if (ecParser1 == null)
                    ecParser1 = new GarreNia.ecParser();
                returnValue2 = ecParser1.EvaluateExpression(grid, grid.ecGetHashTableObjectValueFromColumnTag<string>(targetColumn, "MinValue"));
                if (grid.ecGetColumnDataType(targetColumn).ecIsDataTypeDateType())
                {
                    // Date columns compare as dates and all others as decimals. Example: MinValue
                    // "0" and value "-5" set the cell and proposedValue to "0".
                    if (returnValue.ecToDate<DateTime>("{0:MM/dd/yyyy}") < returnValue2.ecToDate<DateTime>("{0:MM/dd/yyyy}"))
                    {
                        grid.Columns[targetColumn].Value = returnValue2;
                        proposedValue = returnValue2;
                        hasmax = false;

                    }
                }
                else if (returnValue.ecToNumber<decimal>() < returnValue2.ecToNumber<decimal>())
                {
                    grid.Columns[targetColumn].Value = returnValue2;
                    proposedValue = returnValue2;
                    hasmax = false;

                }
            }

            // Example: MaxValue "100" and value "150" set the cell and proposedValue to "100"; a
            // value of "80" is left as it is.
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, targetColumn, "MaxValue") & hasmax)
            {
                if (ecParser1 == null)
                    ecParser1 = new GarreNia.ecParser();

                returnValue2 = ecParser1.EvaluateExpression(grid, grid.ecGetHashTableObjectValueFromColumnTag<string>(targetColumn, "MaxValue"));
                if (grid.ecGetColumnDataType(targetColumn).ecIsDataTypeDateType())
                {
                    if (returnValue.ecToDate<DateTime>("{0:MM/dd/yyyy}") > returnValue2.ecToDate<DateTime>("{0:MM/dd/yyyy}"))
                    {
                        grid.Columns[targetColumn].Value = returnValue2;
                        proposedValue = returnValue2;
                    }

                }
                else if (returnValue.ecToNumber<decimal>() > returnValue2.ecToNumber<decimal>())
                {
                    grid.Columns[targetColumn].Value = returnValue2;
                    proposedValue = returnValue2;
                }

            }
            #endregion
        }

        /// <summary>
        /// Before a row is committed, saves parent and child positions and stamps the audit
        /// columns. For a row where ecIsEof is false it fills auto-increment values even during
        /// code updates (alwaysExecution true), fills auto-decrement keys, fills empty defaults
        /// when Grid_AfterColUpdate has not yet done so for this row, and refreshes column error
        /// texts.
        /// </summary>
        private void Grid_BeforeUpdate(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {

            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            SaveChildParentGridRowCurrent(grid);
            SetAuditTrailColumnValues(grid);
            if ((bool)e.Cancel == false)
            {

                if (grid.ecIsEof() == false)
                {

                    SetAutoIncrementColumnValue(grid, true);
                    SetAutoDecrementedPrimaryKeyValue(grid);
                    if (!grid.ecGetHashTableValueFromControlTag<bool>("DefaultValueFilled"))
                        SetColumnDefaultValues((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, false);
                    // Column validation runs last, after keys and defaults are filled, so blanks
                    // those steps filled are no longer reported as required.
                    Grid_ColumnErrorValidating(sender);
                }
            }
        }

        /// <summary>
        /// After a row commit, returns at once when the update was made by code. Otherwise it
        /// restores positions, re-runs row error validation on the last edited row, refreshes
        /// totals and running balances in this grid and its parent, then either accepts the table's
        /// changes or marks the grid changed.
        /// </summary>
        private void Grid_AfterUpdate(object sender, EventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            if (GlobalVariable.UpdatingViaCode == true)
            {
                return;
            }
            
            SetChildParentGridRowBackToOriginal(grid);
            int rowsave = grid.Row;
            
            // Row error validation works on the current row, so the grid moves to the edited row
            // when both indexes are below RowCount and is moved back to rowsave afterwards.
            if (grid.Row < ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)grid).RowCount)
                if (rowIndexOfEditedRow >= 0 && rowIndexOfEditedRow < ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)grid).RowCount)
                    grid.Row = rowIndexOfEditedRow;

            Grid_RowErrorValidating(sender);
            if (grid.Row != rowsave)
                grid.Row = rowsave;

            grid.ecSumColumnValueToFooter();
            grid.ecRunningBalanceRecomputed();
            // GetParentGrid returns null for a grid without a parent; the exception from calling
            // through null is caught and ignored, as is any failure in the parent recompute.
            try
            {
                GetParentGrid(grid).ecRunningBalanceRecomputed();
            }
            catch (Exception)
            {
                
                
            }
            try
            {
                GetParentGrid(grid).ecSumColumnValueToFooter();
            }
            catch (Exception)
            {


            }
            // With AcceptChangesAtOnce true the underlying DataTable accepts its changes right
            // away, so the rows no longer count as modified; otherwise the grid's hasChanges flag
            // is set.
            if (grid.ecHasControlTagHashTableContains("AcceptChangesAtOnce") && grid.ecGetHashTableValueFromControlTag<bool>("AcceptChangesAtOnce") == true)
                grid.ecGetDatasource<DataTable>().AcceptChanges();
            else
                grid.ecSetHashTableValueToControlTag("hasChanges", true);

            // A grid whose ActiveDTS tag is true recomputes every formula after each row commit.
            if (grid.ecHasControlTagHashTableContains("ActiveDTS"))
                if (grid.ecGetHashTableValueFromControlTag<bool>("ActiveDTS") == true)
                    Grid_ColumnCustomExpressionEvaluating(grid, "*"); //arguent ust be * to recompute all formula

            if (c1TrueGridExtender.ecGetParentGrid(c1Arr, grid.Name) != null)
                c1TrueGridExtender.ecGetParentGrid(c1Arr, grid.Name).RefreshRow();
            // The current row is kept across Focus and the position restore, which passes the
            // saved top positions so both grids also scroll back.
            int currentRow = grid.Row;
            grid.Focus();
            SetChildParentGridRowBackToOriginal(grid, true, parentTopRowPosition, childTopRowPosition);
            grid.Row = currentRow;
            grid.Bookmark = currentRow;

        }

        /// <summary>
        /// Does the follow-up work for one changed cell: an early-date warning, fixed and default
        /// values, lookup validation, formula recomputation, audit columns on saved rows and the
        /// running primary key. Several steps can move the current row, so it is put back to
        /// rowIndexOfEditedRow after them.
        /// </summary>
        private void Grid_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

            if (grid.ecGetColumnIndex("_CustomLock") == e.ColIndex)
                return;

            rowIndexOfEditedRow = grid.Row;

            if (ecExtender.ecIsDataTypeDateType(grid.Columns[e.Column.Name].DataType.UnderlyingSystemType.Name))
            {
                // Dates earlier than the cutoff in dateTime only raise a warning; the value is
                // kept.
                DateTime dateTime = new DateTime(1950, 12, 31);
                if (grid.Columns[e.Column.Name].CellText(grid.Row) != null && grid.Columns[e.Column.Name].CellText(grid.Row).Length > 0 && DateTime.Parse(grid.Columns[e.Column.Name].CellText(grid.Row)) < dateTime)
                {
                    MessageBox.Show("Date entered is < 12/31/1950. Check if this date is correct.");

                }

            }
            // Fixed values are written on every column update, defaults only on the first update
            // of a row, guarded by DefaultValueFilled, which Grid_BeforeInsert clears.
            SetColumnFixedValue(grid);
            if (!grid.ecGetHashTableValueFromControlTag<bool>("DefaultValueFilled"))
            {
                SetColumnDefaultValues(grid);
                grid.ecSetHashTableValueToControlTag("DefaultValueFilled", true);
            }
            
            // When the lookup check fails, column error texts are refreshed; the check is skipped
            // while Grid_ButtonClick has lookupViewerValidated set.
            if (!lookupViewerValidated)
                if (!grid.LookupViewerValidating(grid.ecGetColumnDataFieldName(e.Column.Name)))
                    Grid_ColumnErrorValidating(sender);

            // Formulas keyed to the edited column always run; then either every grid-level formula
            // runs (ColumnCustomFormula grid tag) or, after a lookup selection, the formulas of
            // each lookup target column that exists in this grid.
            Grid_ColumnCustomExpressionEvaluating(grid, grid.ecGetColumnDataFieldName(e.Column.Name));
            if (grid.Row != rowIndexOfEditedRow)
                grid.Row = rowIndexOfEditedRow;
            if (grid.ecHasControlTagHashTableContains("ColumnCustomFormula"))
                Grid_ColumnCustomExpressionEvaluating(grid, "*");
            else if (grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(e.Column.Name, "LookupViewer") != null)
            {

                if (grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(e.Column.Name, "LookupViewer").IsItemSelected == true)
                    foreach (string tg in grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(e.Column.Name, "LookupViewer").GetTargetGridColumns)
                    {
                        if (!(grid.ecGetColumnIndex(tg) < 0))
                            Grid_ColumnCustomExpressionEvaluating(grid, tg);
                    }



            }
            if (grid.Row != rowIndexOfEditedRow)
                grid.Row = rowIndexOfEditedRow;
            // Audit change columns are stamped only when AddNewMode is AddNewOff.
            if (grid.AddNewMode == C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewOff)
                SetAuditTrailColumnValues(grid); // is activated when editing a record datechange or modified

            // When the counter is active and the key column itself was edited to a different
            // number, that number goes to the parent's _LastPrimaryKeyNo. On a saved row the
            // counter becomes the number plus one, on a new row the number itself. Example: typing
            // 50 into a saved row's key stores 50 in the parent and sets the counter to 51.
            if (primarykeyIntialValue > 0)
                if (e.Column.Name == primaryKey)
                    if (grid.ecGetColumnValue(e.Column.Name, -1).ecGetNumberFromStr() != primarykeyIntialValue)
                    {
                        SavePrimaryKeyNoToParentTable(grid.Name, grid.ecGetColumnValue(e.Column.Name, -1).ecGetNumberFromStr());
                        if (grid.AddNewMode == C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewOff)
                            primarykeyIntialValue = grid.ecGetColumnValue(e.Column.Name, -1).ecGetNumberFromStr() + 1;
                        else
                            primarykeyIntialValue = grid.ecGetColumnValue(e.Column.Name, -1).ecGetNumberFromStr();
                    }

            if (grid.Row != rowIndexOfEditedRow)
                grid.Row = rowIndexOfEditedRow;
        }

        /// <summary>
        /// Runs a column button's action: the _fx recompute, a file, folder, font or color dialog,
        /// or a LookupViewer. It refuses on the EOF row when the AllowAddNew tag is false; when
        /// constraints or the custom lock block the cell, unless overruled; when the column is
        /// locked or the grid does not allow updates; or when the parent grid has no selected row.
        /// </summary>
        private void Grid_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            try
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

                if (grid.ecIsEof())
                {
                    if (grid.ecHasControlTagHashTableContains("AllowAddNew") && !grid.ecGetHashTableValueFromControlTag<bool>("AllowAddNew"))
                    {
                        MessageBox.Show("Adding new record is not allowed in this grid.", "Button Click", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        e = null;
                        return;
                    }
                }

                if (GlobalVariable.ConstraintOverruled == false)
                {
                    if (hasGridTableConstraintsViolated((Control)sender) || hasGridColumnConstraintsViolated((C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender, e.Column.Name))
                    {
                        return;
                    }
                    else if (CustomRowLockValidating(grid, e.ColIndex) == true)
                        return;
                }

                // Overruled constraints also skip the Locked and AllowUpdate checks.
                if (GlobalVariable.ConstraintOverruled == true || (!e.Column.Locked && hasGridAllowUpdating((Control)sender)))
                {
                    if (hasParentGridHasSelectedRecord(sender))
                    {
                        if (e.Column.Name.ToLower() == "_fx") //button on grid that will recompute and refresh all grid
                        {
                            grid.ecColumnCustomExpressionEvaluating("_fx");
                            return;
                        }
                        // The file dialog writes the chosen path only when a file was picked and
                        // it differs from the cell value; this check stands apart from the chain
                        // below, so the other dialog tags are still tested.
                        if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "FileDialog") && grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "FileDialog") == "Open")
                        {
                            if (openFileDialog1 == null)
                                openFileDialog1 = new OpenFileDialog();
                            openFileDialog1.FileName = "";
                            openFileDialog1.ShowDialog();
                            if (openFileDialog1.FileName.Length > 0)
                                if (grid.Columns[e.Column.Name] == null ||
                                    openFileDialog1.FileName != grid.Columns[e.Column.Name].Value.ToString())
                                    grid.Columns[e.Column.Name].Value = openFileDialog1.FileName;
                        }
                        // The folder dialog starts in GlobalVariable.Folder and stores the chosen
                        // path there, so the next folder button opens where the last one ended.
                        if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "FolderBrowserDialog") && grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "FolderBrowserDialog") == "Open")
                        {
                            if (folderBrowserDialog1 == null)
                                folderBrowserDialog1 = new FolderBrowserDialog();
                            folderBrowserDialog1.ShowNewFolderButton = true;
                            if (GlobalVariable.Folder.Length > 0)
                                folderBrowserDialog1.SelectedPath = GlobalVariable.Folder;
                            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                            {
                                if (grid.Columns[e.Column.Name] == null ||
                                    folderBrowserDialog1.SelectedPath != grid.Columns[e.Column.Name].Value.ToString())
                                    grid.Columns[e.Column.Name].Value = folderBrowserDialog1.SelectedPath;
                                GlobalVariable.Folder = folderBrowserDialog1.SelectedPath;
                            }
                        }
                        else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "FontDialog") && grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "FontDialog") == "Open")
                        {
                            if (fontDialog1 == null)
                                fontDialog1 = new FontDialog();
                            if (fontDialog1.ShowDialog() == DialogResult.OK)
                            {
                                if (fontDialog1.Font != null && fontDialog1.Font.ToString().Length > 0)
                                {
                                    // The font is stored as the string produced by Font's
                                    // TypeConverter, a form that converter can turn back into a
                                    // Font.
                                    TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
                                    string strFontSetting = converter.ConvertToString(fontDialog1.Font);
                                    grid.Columns[e.Column.Name].Value = strFontSetting;
                                }
                            }
                        }
                        else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "ColorDialog") && grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "ColorDialog") == "Open")
                        {
                            if (colorDialog1 == null)
                                colorDialog1 = new ColorDialog();
                            if (colorDialog1.ShowDialog() == DialogResult.OK)
                            {
                                if (colorDialog1.Color.ToString().Length > 0)
                                {
                                    // The color is stored as its ARGB integer.
                                    grid.Columns[e.Column.Name].Value = colorDialog1.Color.ToArgb();
                                }
                            }
                        }
                        else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "LookupViewer"))
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            LookupViewer LookupViewer1 = grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(e.Column.Name, "LookupViewer");
                            if (LookupViewer1 != null)
                            {

                                // The lookup viewer is given the parent record viewer before it
                                // opens.
                                LookupViewer1.ParentRecordViewer = m_IRecordViewer;

                                // A LookupFilter tag is evaluated first; a result whose first five
                                // characters are "where" in any case becomes the WHERE clause, and
                                // anything else becomes the filter expression.
                                string mylookupFilter = grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "LookupFilter");
                                if (mylookupFilter != null)
                                {
                                    mylookupFilter = EvaluateExpression(grid, mylookupFilter);
                                    if (mylookupFilter.ecLeft(5).ToLower() == "where")
                                        LookupViewer1.WhereClauseExpression = mylookupFilter;
                                    else
                                        LookupViewer1.FilterExpression = mylookupFilter;


                                }
                                LookupViewer1.ShowDialog();
                                if (LookupViewer1.IsItemSelected)
                                {
                                    if (grid.Bookmark == -1 && grid.RowCount == 0)//incase the lookupsource of the gird pulls out everything from table second consecutive time you should updatedata first
                                        grid.UpdateData();
                                    // After the item is copied, the column's error text on the
                                    // current row is cleared, and Grid_AfterColUpdate is replayed
                                    // with lookupViewerValidated true so that it skips its lookup
                                    // check; the flag is cleared right after.
                                    LookupViewer1.CopyItemSelected(grid);
                                    //if record ounld not be editted , remove error text
                                    grid.ecGetUderlyingDataRow<DataRow>(grid.Row).SetColumnError(grid.Columns[e.Column.Name].DataField, "");
                                    lookupViewerValidated = true;
                                    Grid_AfterColUpdate(sender, e);// is activated when editing a record
                                    lookupViewerValidated = false;
                                }
                            }
                        }
                        // For a row in state "Added", empty auto-decremented and auto-incremented
                        // keys are filled after any button action.
                        if (grid.ecGetRowState() == "Added")
                        {
                            SetAutoDecrementedPrimaryKeyValue(grid);
                            SetAutoIncrementColumnValue(grid);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Any failure is shown by its message, and the wait cursor set for lookups is
                // always reset.
                MessageBox.Show(er.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;

            }

        }

        private void Grid_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {

        }

        /// <summary>
        /// Applies the grid's TableRowFilter entries, each a pair of target grid name and filter
        /// expression evaluated against this grid. When the text from the first "=" onwards,
        /// trimmed, is "=" or "=''", the target's RowFilter is cleared, so "Code=''" shows all
        /// rows. The target's footers are then recomputed, and a failure stops the loop silently.
        /// </summary>
        private void SetRowFilter(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            try
            {
                string rowGridName, rowFilter;
                ArrayList rowFilterArg = grid.ecGetHashTableValueFromControlTag<ArrayList>("TableRowFilter");
                if (rowFilterArg != null)
                {
                    for (int g = 0; g < rowFilterArg.Count; g++)
                    {
                        rowGridName = ((string[])rowFilterArg[g])[0];
                        rowFilter = ((string[])rowFilterArg[g])[1];
                        if (rowFilter.Trim().Length > 0)
                        {
                            rowFilter = EvaluateExpression(grid, rowFilter);
                            int i = rowFilter.IndexOf("=");
                            // i > 0 requires text before the "=", so a result starting with "=" is
                            // applied as it is.
                            if (i > 0 && (rowFilter.Substring(i).Trim() == "=''" || rowFilter.Substring(i).Trim() == "="))
                                c1Arr[GetGridArrayIndex(rowGridName)].ecGetDatasource<DataView>().RowFilter = "";
                            else
                            {
                                c1Arr[GetGridArrayIndex(rowGridName)].ecGetDatasource<DataView>().RowFilter = rowFilter;
                            }
                            c1Arr[GetGridArrayIndex(rowGridName)].ecSumColumnValueToFooter();

                        }

                    }
                }

            }
            catch
            {



            }
        }

        /// <summary>
        /// Evaluates the grid's ErrorProvider entries (control name, column, expression) and writes
        /// the results as DataRow errors. Consecutive entries naming the same control and column
        /// are joined with "; " and written once. Results "NotApplicable", "N/A" and "NA" are left
        /// out, so a group whose results are all left out writes an empty text, which clears the
        /// error.
        /// </summary>
        private void Grid_RowErrorValidating(object sender)
        {
            // Saves bookmark and row position of every grid first; this method does not restore
            // them.
            for (int i = 0; i < c1Arr.Length; i++) //added to save bookmark
                c1Arr[i].ecSaveBookMarkAndRowPosition();

            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            string errorMessage = string.Empty;
            string returnValue = string.Empty;
            ArrayList errorProviderArg = new ArrayList();
            string controlName = string.Empty;
            string errorProvider = string.Empty;
            string awit1 = string.Empty;
            string awit2 = string.Empty;
            DataRow dr = null;

            errorProviderArg = grid.ecGetHashTableValueFromControlTag<ArrayList>("ErrorProvider");
            if (errorProviderArg != null)
            {
                errorMessage = string.Empty;
                for (int g = 0; g < errorProviderArg.Count; g++)
                {
                    controlName = errorProviderArg.ecGetArrayListValue(g, 0);
                    errorProvider = errorProviderArg.ecGetArrayListValue(g, 1);
                    returnValue = EvaluateExpression(grid, errorProviderArg.ecGetArrayListValue(g, 2));
                    if (returnValue != "NotApplicable" && returnValue.ToUpper() != "N/A" && returnValue.ToUpper() != "NA")
                        errorMessage = errorMessage + (errorMessage.Length > 0 ? "; " : "") + returnValue;

                    // awit1 and awit2 hold the next entry's control and column, and the group is
                    // written when they differ from the current ones or at the last entry.
                    // Example: (grid1, Qty, a), (grid1, Qty, b), (grid1, Price, c) give "a; b" on
                    // Qty and "c" on Price.
                    if (g + 1 < errorProviderArg.Count)
                    {
                        awit1 = errorProviderArg.ecGetArrayListValue(g + 1, 0);
                        awit2 = errorProviderArg.ecGetArrayListValue(g + 1, 1);
                    }
                    if ((awit1 != controlName || awit2 != errorProvider) || g + 1 == errorProviderArg.Count)
                    {
                        // An empty control name or "this" means this grid; other names pick a grid
                        // by exact name, and GetGridArrayIndex falls back to the first grid when
                        // none matches.
                        if (controlName.Trim().Length == 0 || controlName == "this")
                        {
                            controlName = grid.Name;
                            dr = grid.ecGetUderlyingDataRow<DataRow>();
                        }
                        else
                            dr = c1Arr[GetGridArrayIndex(controlName)].ecGetUderlyingDataRow<DataRow>();


                        if (dr != null)
                        {
                            // With a column name the text goes on that column's DataField; without
                            // one it becomes the row error, written only when it changed.
                            if (errorProvider != null && errorProvider.Trim().Length > 0)
                                dr.SetColumnError(c1Arr[GetGridArrayIndex(controlName)].Columns[errorProvider].DataField, errorMessage);
                            else if (dr.RowError != errorMessage)
                                dr.RowError = errorMessage;
                        }

                        errorMessage = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the same ErrorProvider entries but writes after every applicable entry,
        /// starting a fresh message whenever control or column differs from the previous entry, and
        /// restores every grid's bookmark and row position after each entry.
        /// </summary>
        private void Grid_RowErrorValidatingxxx(object sender)
        {
            for (int i = 0; i < c1Arr.Length; i++) //added to save bookmark
                c1Arr[i].ecSaveBookMarkAndRowPosition();

            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            string errorMessage = string.Empty;
            string returnValue = string.Empty;
            ArrayList errorProviderArg = new ArrayList();
            string controlName = string.Empty;
            string errorProvider = string.Empty;
            string awit1 = string.Empty;
            string awit2 = string.Empty;
            DataRow dr = null;
            errorProviderArg = grid.ecGetHashTableValueFromControlTag<ArrayList>("ErrorProvider");
            if (errorProviderArg != null)
            {
                for (int g = 0; g < errorProviderArg.Count; g++)
                {
                    controlName = errorProviderArg.ecGetArrayListValue(g, 0);
                    errorProvider = errorProviderArg.ecGetArrayListValue(g, 1);
                    if ((awit1 != controlName || awit2 != errorProvider))
                        errorMessage = string.Empty;



                    returnValue = EvaluateExpression(grid, errorProviderArg.ecGetArrayListValue(g, 2));

                    if (returnValue != "NotApplicable" && returnValue.ToUpper() != "N/A" && returnValue.ToUpper() != "NA")
                    {
                        errorMessage = errorMessage + (errorMessage.Length > 0 ? "; " : "") + returnValue;


                        if (controlName.Trim().Length == 0 || controlName == "this")
                        {
                            controlName = grid.Name;
                            dr = grid.ecGetUderlyingDataRow<DataRow>();
                        }
                        else
                            dr = c1Arr[GetGridArrayIndex(controlName)].ecGetUderlyingDataRow<DataRow>();

                        if (dr != null)
                        {
                            if (errorProvider != null && errorProvider.Trim().Length > 0)
                                dr.SetColumnError(c1Arr[GetGridArrayIndex(controlName)].Columns[errorProvider].DataField, errorMessage);
                            else
                                dr.RowError = errorMessage;
                        }
                    }
                    awit1 = controlName;
                    awit2 = errorProvider;


                    //restore the bookmark
                    for (int i = 0; i < c1Arr.Length; i++)
                        c1Arr[i].ecRestoreBookMarkAndRowPosition();

                }
            }
        }

        /// <summary>
        /// Writes column error texts for the current row. With no names given, every column's
        /// Caption is used as its name. Nothing happens on the add-new position, where Bookmark,
        /// Row and RowCount are equal.
        /// </summary>
        private void Grid_ColumnErrorValidating(object sender, params string[] columnName)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            if (grid.Bookmark == grid.Row && grid.Row == grid.RowCount)
                return;

            if (columnName == null || columnName.Length == 0)
            {
                columnName = new string[grid.Columns.Count];
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    columnName[i] = grid.Columns[i].Caption;
                }
            }
            for (int i = 0; i < columnName.Length; i++)
            {
                {
                    string errorMessage = string.Empty;

                    string formDataMember;
                    // Lookup columns that already hold a value skip the provider step; the others
                    // join their ColumnErrorProvider expression results with "; ".
                    if (!ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName[i], "LookupViewer") || grid.Columns[columnName[i]].Value.ToString().Trim().Length == 0)
                    {
                        formDataMember = grid.Columns[columnName[i]].DataField;

                        ArrayList errorProviderArg = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName[i], "ColumnErrorProvider");
                        if (errorProviderArg != null)
                        {
                            errorMessage = string.Empty;
                            for (int g = 0; g < errorProviderArg.Count; g++)
                                errorMessage = errorMessage + (errorMessage.Length > 0 ? "; " : "") + EvaluateExpression(grid, errorProviderArg[g].ToString());
                            // The current cell's value is read before the error is set and written
                            // back when its text differs afterwards.
                            object oldColVal = grid.Columns[grid.ecGetCurrentColumnFieldName()].CellValue(grid.Bookmark);
                            grid.ecSetColumnError(formDataMember, errorMessage);

                            object newColVal = grid.Columns[grid.ecGetCurrentColumnFieldName()].CellValue(grid.Bookmark);
                            if (newColVal != oldColVal && newColVal.ToString() != oldColVal.ToString())
                                 grid[grid.Bookmark, grid.ecGetCurrentColumnFieldName()] = oldColVal;

                        }

                    }

                    // required

                    if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName[i], "Required"))
                        if (grid.Columns[columnName[i]].Value.ToString().Trim().Length == 0)
                        {
                            // A Required column with a blank value gets "Should not be left
                            // blank". A filled one has its error cleared only when no provider
                            // message was built or the message was that same text, so a provider
                            // error is not erased.
                            object oldColVal = grid.Columns[grid.ecGetCurrentColumnFieldName()].CellValue(grid.Row);
                            grid.ecSetColumnError(grid.Columns[columnName[i]].DataField, "Should not be left blank");

                            if (grid.Columns[grid.ecGetCurrentColumnFieldName()].CellValue(grid.Row) != oldColVal)
                                grid[grid.Bookmark, grid.ecGetCurrentColumnFieldName()] = oldColVal;
                        }
                        else if (errorMessage.Length == 0 || errorMessage.ToLower() == "should not be left blank")
                            grid.ecSetColumnError(grid.Columns[columnName[i]].DataField, string.Empty);
                }
            }
        }

        /// <summary>
        /// Runs ColumnCustomFormula entries and writes each result to a cell, a footer or a
        /// container control. Each entry is a string array of target grid (blank or "this" for this
        /// grid), row mode, target column and expression. "*" or "WildCard" selects the grid-level
        /// list unless a column has that name, and any other name selects that column's list.
        /// Nothing runs when GlobalVariable.RecomputeFormula is false.
        /// </summary>
        private void Grid_ColumnCustomExpressionEvaluating(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string columnName)
        {
            int currentRow = grid.Row;
            if (GlobalVariable.RecomputeFormula == false)
                return; // codes in this method is disabled by the user

            Cursor.Current = Cursors.WaitCursor;
            // now use custom column expression 
            ArrayList columnFormula = new ArrayList();
            if ((columnName == "*" || columnName == "WildCard") && grid.ecGetColumnIndex(columnName) < 0) //regardless if you habe "columnCustomFormula"
                columnFormula = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnCustomFormula"); // all column and recompute b4 AfterColUpdate and AfterUpdate events grid.
            else
                columnFormula = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "ColumnCustomFormula");
            if (columnFormula != null)
            {
                string columnFormulagrid;
                int i;
                string targetColumn;
                string rowMode;
                string pvSummary;
                // The suffix, prefix and alignment are declared outside the loop and reset per entry,
                // so a later footer formula without them does not keep the earlier entry's values.
                string summarySuffix = string.Empty;
                bool showasFooter = false;
                bool showasnumber = false;
                string summaryPrefix = string.Empty;
                string expression;
                string footerAlignment = string.Empty;
                string[] formulaDONE = null;
                for (int z = 0; z < columnFormula.Count; z++)
                {
                    showasFooter = false;
                    showasnumber = false;
                    summarySuffix = string.Empty; summaryPrefix = string.Empty; footerAlignment = string.Empty;
                    i = -1;
                    columnFormulagrid = ((string[])columnFormula[z])[0]; //grids
                    if (columnFormulagrid != null && columnFormulagrid.Trim().Length > 0 && columnFormulagrid.Trim().ToLower() != "this")
                        i = GetGridIndex(columnFormulagrid);
                    else
                        i = GetGridIndex(grid.Name);
                    // A null row mode becomes "-1", which means the current row.
                    rowMode = ((string[])columnFormula[z])[1]; //modes
                    if (rowMode == null) //==default
                        rowMode = "-1";//default  
                    targetColumn = ((string[])columnFormula[z])[2]; //target column
                    expression = ((string[])columnFormula[z])[3];

                    // Three special target names call Payroll routines instead of writing a value.
                    // For "@computepayrollmanhour", the expression names another grid: when that
                    // grid's array index is above 0, this grid goes first and that grid second;
                    // otherwise this grid's parent goes first and this grid second.
                    if (targetColumn.ToLower() == "@computepayrollmanhourdetail")
                    {
                        Payroll.ComputeManHour(null, grid, m_IRecordViewer.HiddenDataset, false);
                    }
                    else if (targetColumn.ToLower() == "@computepayrollmanhoursummary")
                    {
                        Payroll.ComputeHoursWorkedSummary(grid);
                    }
                    else if (targetColumn.ToLower() == "@computepayrollmanhour")
                    {
                        //if grid`s name is chlid , the first argnment is the parent
                        if (c1TrueGridExtender.ecGetIndex(m_IRecordViewer.GetC1TrueDBGridArray(), expression) > 0)
                            Payroll.ComputeManHour(grid, m_IRecordViewer.GetC1TrueDBGrid(expression), m_IRecordViewer.HiddenDataset, false);
                        else
                            Payroll.ComputeManHour(m_IRecordViewer.GetC1TrueDBGrid(grid.ecGetParentControlName()), grid, m_IRecordViewer.HiddenDataset, false);
                    }
                    else if (targetColumn.Trim().Length > 0)
                    {
                        // Modifiers are cut from the target name in this order. Everything after
                        // ".Prefix." to the end becomes the prefix, and likewise for ".Suffix.",
                        // so a prefix takes any later ".Suffix." with it. Example:
                        // "Amount.ToFooter.ToRight.Prefix.Total: " gives target "Amount", footer
                        // output, right alignment and prefix "Total: ".
                        if (targetColumn.IndexOf(".ToFooter") > 0)
                        {
                            showasFooter = true;
                            targetColumn = targetColumn.Replace(".ToFooter", "");
                        }

                        if (targetColumn.IndexOf(".ToLeft") > 0)
                        {
                            footerAlignment = "ToLeft";
                            targetColumn = targetColumn.Replace(".ToLeft", "");
                        }

                        if (targetColumn.IndexOf(".ToCenter") > 0)
                        {
                            footerAlignment = "ToCenter";
                            targetColumn = targetColumn.Replace(".ToCenter", "");
                        }
                        if (targetColumn.IndexOf(".ToRight") > 0)
                        {
                            footerAlignment = "ToRight";
                            targetColumn = targetColumn.Replace(".ToRight", "");
                        }
                        if (targetColumn.IndexOf(".ToNumberFormat") > 0)
                        {
                            showasnumber = true;
                            targetColumn = targetColumn.Replace(".ToNumberFormat", "");
                        }
                        if (targetColumn.IndexOf(".ToNumber") > 0)
                        {
                            showasnumber = true;
                            targetColumn = targetColumn.Replace(".ToNumber", "");
                        }
                        if (targetColumn.IndexOf(".Prefix") > 0)
                        {
                            summaryPrefix = targetColumn.Substring(targetColumn.IndexOf(".Prefix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Prefix.") - 8);
                            targetColumn = targetColumn.Replace(".Prefix." + summaryPrefix, "");
                        }
                        if (targetColumn.IndexOf(".Suffix") > 0)
                        {
                            summarySuffix = targetColumn.Substring(targetColumn.IndexOf(".Suffix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Suffix.") - 8);
                            targetColumn = targetColumn.Replace(".Suffix." + summarySuffix, "");
                        }

                        expression = ((string[])columnFormula[z])[3];
                        // The expression is evaluated against this grid; with a ToNumber modifier
                        // the result is formatted by ecToNumberFormat.
                        pvSummary = EvaluateExpression(grid, expression);
                        if (showasnumber)
                            pvSummary = pvSummary.ecToNumberFormat();


                        if (!(c1Arr[i].ecGetColumnIndex(targetColumn) < 0))
                        {
                            if (showasFooter == false)
                            {
                                // A cell result is clamped by this grid's MinValue and MaxValue
                                // tags, rounded when RoundOff is set (at most once per target per
                                // call, since formulaDONE records targets already rounded), then
                                // stripped of configured characters.
                                SetColumnMinMaxValue(grid, targetColumn, ref pvSummary);
                                if (ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[i], targetColumn, "RoundOff"))
                                    if (formulaDONE == null || formulaDONE.ecSearchString(targetColumn) < 0)
                                    {
                                        formulaDONE = formulaDONE.ecAppendStringArray(targetColumn);
                                        pvSummary = ecFunction.CustomRoundOff(m_IRecordViewer.HiddenDataset, pvSummary.ecToNumber<decimal>(), c1Arr[i].ecGetHashTableObjectValueFromColumnTag<string>(targetColumn, "RoundOff")).ecToStrNoFormat();
                                    }
                                if (ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[i], targetColumn, "RemoveSpecialChar"))
                                    pvSummary = pvSummary.ecRemoveSpecialChar(c1Arr[i].ecGetHashTableObjectValueFromColumnTag<string>(targetColumn, "RemoveSpecialChar").ToCharArray());


                                // Row mode "currentrow" or a negative number writes the current
                                // row, and only when the text differs; a date column given text
                                // that does not convert to a date receives it through ecToDate
                                // with "{0:d}". A mode containing "=" finds a row with
                                // ecGetUderlyingDataRow and writes comma-separated targets and
                                // values pairwise; a non-negative number writes that row index.
                                if (rowMode.ToLower() == "currentrow" || rowMode.ecToNumber<int>() < 0)
                                {
                                    if ((c1Arr[i].Columns[targetColumn].Value).ToString() != pvSummary)
                                        if (c1Arr[i].ecGetColumnDataType(targetColumn).ecIsDataTypeDateType() && pvSummary.ecIsConvertibleToDateType() == false)
                                            c1Arr[i].Columns[targetColumn].Value = pvSummary.ecToDate<string>("{0:d}");
                                        else
                                        {
                                            c1Arr[i].Columns[targetColumn].Value = pvSummary;
                                        }
                                }
                                else if (rowMode.IndexOf("=") > 0)
                                {
                                    DataRow dr = c1TrueGridExtender.ecGetUderlyingDataRow(c1Arr[i], rowMode);
                                    if (dr != null)
                                        if (dr[targetColumn].ToString() != pvSummary)
                                            DatasetExtender.ecSetRowColumnValueManually(dr, targetColumn.ecToStringArray(',', true, true), pvSummary.ecToStringArray(',', true, true));
                                }
                                else if(!(rowMode.ecToNumber<int>() < 0)) //represents a specific column to format
                                    if (c1Arr[i][rowMode.ecToNumber<int>(), targetColumn].ToString() != pvSummary)
                                        c1Arr[i][rowMode.ecToNumber<int>(), targetColumn] = pvSummary;

                            }
                            else
                            {
                                // Footer output is prefix, result and suffix, aligned on the
                                // focused split's display column when an alignment modifier was
                                // given.
                                c1Arr[i].Columns[targetColumn].FooterText = summaryPrefix + pvSummary + summarySuffix;
                                if (footerAlignment == "ToLeft")
                                    c1Arr[i].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Near;
                                if (footerAlignment == "ToCenter")
                                    c1Arr[i].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                                if (footerAlignment == "ToRight")
                                    c1Arr[i].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Far;
                            }


                        }
                        else
                        {
                            // A target that is not a column of the target grid is looked up as a
                            // control anywhere inside the container and gets the result as its
                            // Text; when none is found, a message names the target.
                            Control targetCtrl = ecFunction.FindControlRecursively(m_Container, targetColumn);
                            if (targetCtrl != null)
                                targetCtrl.Text = pvSummary;
                            else
                                MessageBox.Show("TargetColumn '" + targetColumn.Trim() + "' for custom formula expression was not found", "Column Custom Expression Validation", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        }

                    }


                }

            }

            // The wait cursor is cleared and the row saved at the start is restored, since writes
            // to other rows can move the grid.
            Cursor.Current = Cursors.Default;
            if (!(grid.Row == currentRow))
                grid.Row = currentRow;
        }

        /// <summary>
        /// Fills empty auto-numbered columns of the current row. During code updates it does
        /// nothing unless alwaysExecution is true, as Grid_BeforeUpdate passes it.
        /// </summary>
        private void SetAutoIncrementColumnValue(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool alwaysExecution = false)
        {
            if (GlobalVariable.UpdatingViaCode == true)
            {
                if (alwaysExecution == false)
                    return;
            }


            // Each AutoIncrementedColumn entry is handled only when its cell is empty, and a
            // failure on one entry is ignored so the remaining entries still run.
            if (grid.ecHasControlTagHashTableContains("AutoIncrementedColumn")) //means there are more than one column with auto icrearment
            {
                string[] aicc = grid.ecGetHashTableValueFromControlTag<string[]>("AutoIncrementedColumn");
                if (aicc != null)
                {
                    for (int i = 0; i < aicc.Length; i++)
                    {
                        try
                        {
                            if (grid.Columns[aicc[i].ToString()].Value == null || grid.Columns[aicc[i].ToString()].Value.ToString().Trim().Length == 0)
                            {
                                primaryKey = grid.ecGetHashTableValueFromControlTag<string>("PrimaryKey"); //get primary key 

                                // The next key is the parent's _LastPrimaryKeyNo plus one. When
                                // that gives 0, the grid's PrimaryKeyInitialValue tag is used once
                                // and then removed. Example: a parent _LastPrimaryKeyNo of 41
                                // gives 42.
                                primarykeyIntialValue = GetNextPrimaryKeyNoFromParentTable(grid, primaryKey); //get from parent  grid` last saved primary key _LastPrimaryKeyNo
                                if (primarykeyIntialValue == 0 && grid.ecHasControlTagHashTableContains("PrimaryKeyInitialValue"))//used for custom initial value of pkey
                                {
                                    primarykeyIntialValue = grid.ecGetHashTableValueFromControlTag<string>("PrimaryKeyInitialValue").ecToNumber<int>();
                                    grid.ecRemoveHashTableValueFromControlTag("PrimaryKeyInitialValue");// remove to use  if table has _LastPrimaryKeyNo
                                }

                                string prefix = string.Empty;
                                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, aicc[i].ToString(), "Prefix"))
                                    prefix = ecParser1.EvaluateExpression(grid, grid.ecGetHashTableObjectValueFromColumnTag<string>(aicc[i].ToString(), "Prefix").ecReplaceGlobalVariables());

                                // With no primary key name or a counter of 0, the column gets the
                                // highest existing value (taking the prefix into account) plus
                                // one; otherwise only the key column itself receives the counter,
                                // and other auto-increment columns are left empty before padding.
                                if (primaryKey == null || primarykeyIntialValue == 0)
                                    grid.Columns[aicc[i].ToString()].Value = grid.ecGetHighestColumnValueFromUnderlyingDatasource(aicc[i].ToString(), prefix) + 1;
                                else if (aicc[i].ToLower() == primaryKey.ToLower()) // incase the primary key colummn has auto increment
                                {
                                    grid.Columns[aicc[i].ToString()].Value = primarykeyIntialValue; //for integers
                                }
                                SetColumnPadChr(grid, aicc[i].ToString());

                            }
                        }
                        catch
                        {
                        }
                    }
                }

            }
            // AutoNumberedColumn holds one column name; a value that is null or not a positive
            // number is replaced by the highest existing value plus one, then padded.
            if (grid.ecHasControlTagHashTableContains("AutoNumberedColumn")) // String values to propertly arrange cells
            {
                try
                {
                    string aic = grid.ecGetHashTableValueFromControlTag<string>("AutoNumberedColumn");
                    if (grid.Columns[aic.ToString()].Value == null ||
                       !(grid.Columns[aic.ToString()].Value.ToString().ecToNumber<int>() > 0))
                    {
                        int max = grid.ecGetHighestColumnValueFromUnderlyingDatasource(aic, false);
                        grid.Columns[aic].Value = max + 1;
                        SetColumnPadChr(grid, aic);
                    }

                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Chooses how defaults are applied: a ColumnFixedValue tag makes the ColumnDefaultValue
        /// list overwrite existing values. A ColumnDefaultValue list overwrites while an add-new
        /// row is pending and otherwise fills only empty cells. When both tags exist, both calls
        /// run.
        /// </summary>
        private void SetColumnDefaultValues(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            if (grid.ecHasControlTagHashTableContains("ColumnFixedValue"))
                SetColumnDefaultValues(grid, true);

            if (grid.ecHasControlTagHashTableContains("ColumnDefaultValue"))
                if (grid.AddNewMode == C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewPending)
                    SetColumnDefaultValues(grid, true);
                else
                    SetColumnDefaultValues(grid, false);


        }
        /// <summary>
        /// Writes every ColumnFixedValue entry (column name, keyword or formula) into the current
        /// row whether or not the cell already has a value; names that are not columns are skipped.
        /// </summary>
        private void SetColumnFixedValue(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            ArrayList columnDefaultValueArg = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnFixedValue");
            if (columnDefaultValueArg == null)
                return;
            string controlName;
            string columnDefaultValue;
            for (int i = 0; i < columnDefaultValueArg.Count; i++)
            {
                controlName = columnDefaultValueArg.ecGetArrayListValue(i, 0);
                columnDefaultValue = columnDefaultValueArg.ecGetArrayListValue(i, 1);
                if (!(grid.ecGetColumnIndex(controlName) < 0))
                {
                    //type of the expression
                    string defaultValueCompacted = columnDefaultValue.Trim().ToLower().Replace("@", "");
                    // Keywords are matched after trimming, lowercasing and removing "@", so
                    // "@Now()" matches "now()". GUID keywords write generated identifiers, date
                    // keywords write the local or database date as a short date string,
                    // getsystemgroupid writes the active group id, space writes an empty string,
                    // and the previous and next keywords pass "previousvalue" or "nextvalue" to
                    // ecGetEvaluatedValue. Anything else is parsed as a string formula.
                    if (defaultValueCompacted == "guid" || defaultValueCompacted == "guid()" || defaultValueCompacted == "getguid()")
                        grid.Columns[controlName].Value = GuidGenerator.GetGuidSeq_NumOnly(12);
                    else if (defaultValueCompacted == "guid2" || defaultValueCompacted == "guid2()" || defaultValueCompacted == "getguid2()")
                        grid.Columns[controlName].Value = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
                    else if (defaultValueCompacted == "longguid" || defaultValueCompacted == "longguid()" || defaultValueCompacted == "getlongguid()")
                        grid.Columns[controlName].Value = Guid.NewGuid().ToString();
                    else if (defaultValueCompacted == "now" || defaultValueCompacted == "now()")
                        grid.Columns[controlName].Value = System.DateTime.Now.Date.ToShortDateString();
                    else if (defaultValueCompacted == "getdate()" || defaultValueCompacted == "getcurrentdate()")
                        grid.Columns[controlName].Value = System.DateTime.Now.Date.ToShortDateString();
                    else if (defaultValueCompacted == "getserverdate()")
                        grid.Columns[controlName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null).ToShortDateString();
                    else if (defaultValueCompacted == "gettransactiondate()" || defaultValueCompacted == "gettransactiondate")
                        grid.Columns[controlName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC ", null).ToShortDateString();
                    else if (defaultValueCompacted == "getsystemgroupid()")
                        grid.Columns[controlName].Value = GlobalVariable.ActiveSystemGroupID;
                    else if (defaultValueCompacted == "space" || defaultValueCompacted == "space()")
                        grid.Columns[controlName].Value = "";
                    else if (defaultValueCompacted == "getpreviousvalue()" || defaultValueCompacted == "previousvalue" || defaultValueCompacted == "lagvalue")
                        grid.Columns[controlName].Value = grid.ecGetEvaluatedValue<string>(controlName, "previousvalue", "", ""); //expCodenme, formlaEvalu, bookmark row
                    else if (defaultValueCompacted == "getnextvalue()" || defaultValueCompacted == "nextvalue" || defaultValueCompacted == "leadvalue")
                        grid.Columns[controlName].Value = grid.ecGetEvaluatedValue<string>(controlName, "nextvalue", "", ""); //expCodenme, formlaEvalu, bookmark row
                    else
                        grid.Columns[controlName].Value = ecFunction.ParseStringFormula(grid, null, columnDefaultValue);

                }
            }

        }


        /// <summary>
        /// Writes ColumnDefaultValue entries with the same keywords as SetColumnFixedValue, but
        /// only for columns that exist and are empty, unless overideExistingValue is true.
        /// </summary>
        private void SetColumnDefaultValues(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool overideExistingValue)
        {
            ArrayList columnDefaultValueArg = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnDefaultValue");
            if (columnDefaultValueArg == null)
                return;
            string controlName;
            string columnDefaultValue;
            for (int i = 0; i < columnDefaultValueArg.Count; i++)
            {
                controlName = columnDefaultValueArg.ecGetArrayListValue(i, 0);
                columnDefaultValue = columnDefaultValueArg.ecGetArrayListValue(i, 1);
                // | binds tighter than &&, so the column must exist and then be empty or
                // overwritten on request. Example: with false a cell holding "X" keeps it, with
                // true it is replaced.
                if (grid.ecGetColumnIndex(controlName) >= 0 && grid.ecIsColumnValueNullOrEmpty(controlName) | overideExistingValue)
                {
                    //type of the expression
                    string defaultValueCompacted = columnDefaultValue.Trim().ToLower().Replace("@", "");
                    if (defaultValueCompacted == "guid" || defaultValueCompacted == "guid()" || defaultValueCompacted == "getguid()")
                        grid.Columns[controlName].Value = GuidGenerator.GetGuidSeq_NumOnly(12);
                    else if (defaultValueCompacted == "guid2" || defaultValueCompacted == "guid2()" || defaultValueCompacted == "getguid2()")
                        grid.Columns[controlName].Value = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
                    else if (defaultValueCompacted == "longguid" || defaultValueCompacted == "longguid()" || defaultValueCompacted == "getlongguid()")
                        grid.Columns[controlName].Value = Guid.NewGuid().ToString();
                    else if (defaultValueCompacted == "now" || defaultValueCompacted == "now()")
                        grid.Columns[controlName].Value = System.DateTime.Now.Date.ToShortDateString();
                    else if (defaultValueCompacted == "getdate()" || defaultValueCompacted == "getcurrentdate()")
                        grid.Columns[controlName].Value = System.DateTime.Now.Date.ToShortDateString();
                    else if (defaultValueCompacted == "getserverdate()")
                        grid.Columns[controlName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null).ToShortDateString();
                    else if (defaultValueCompacted == "gettransactiondate()" || defaultValueCompacted == "gettransactiondate")
                        grid.Columns[controlName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC ", null).ToShortDateString();
                    else if (defaultValueCompacted == "getsystemgroupid()")
                        grid.Columns[controlName].Value = GlobalVariable.ActiveSystemGroupID;
                    else if (defaultValueCompacted == "space" || defaultValueCompacted == "space()")
                        grid.Columns[controlName].Value = "";
                    else if (defaultValueCompacted == "getpreviousvalue()" || defaultValueCompacted == "previousvalue" || defaultValueCompacted == "lagvalue")
                        grid.Columns[controlName].Value = grid.ecGetEvaluatedValue<string>(controlName, "previousvalue", "", ""); //expCodenme, formlaEvalu, bookmark row
                    else if (defaultValueCompacted == "getnextvalue()" || defaultValueCompacted == "nextvalue" || defaultValueCompacted == "leadvalue")
                        grid.Columns[controlName].Value = grid.ecGetEvaluatedValue<string>(controlName, "nextvalue", "", ""); //expCodenme, formlaEvalu, bookmark row
                    else
                        grid.Columns[controlName].Value = ecFunction.ParseStringFormula(grid, null, columnDefaultValue);


                }

            }
        }

        /// <summary>
        /// Evaluates each TableConstraints expression against the control; the first non-empty
        /// result counts as a violation and is shown, unless it reads "NoAlert" once spaces are
        /// removed, which blocks silently. Blank entries are skipped, and any exception makes the
        /// result false, so the action goes on.
        /// </summary>
        private bool hasGridTableConstraintsViolated(Control sender)
        {
            try
            {
                if (sender.ecHasControlTagHashTableContains("TableConstraints"))
                {
                    ArrayList dataGridConstraints = sender.ecGetHashTableValueFromControlTag<ArrayList>("TableConstraints");
                    string constraintmessage = string.Empty;
                    for (int i = 0; i < dataGridConstraints.Count; i++)
                    {
                        if (dataGridConstraints[i].ToString().Trim().Length > 0)
                            constraintmessage = EvaluateExpression(sender, dataGridConstraints[i].ToString());
                        if (constraintmessage.Trim().Length > 0)
                        {
                            if (constraintmessage.Replace(" ", "") != "NoAlert")
                                MessageBox.Show(constraintmessage, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                            return true;
                        }

                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Same rule on the column's ColumnConstraints list; exceptions here are not caught.
        /// </summary>
        private bool hasGridColumnConstraintsViolated(C1.Win.C1TrueDBGrid.C1TrueDBGrid sender, string columnName)
        {
            if (ecExtender.ecHasControlColumnTagHashTableContains(sender, columnName, "ColumnConstraints"))
            {
                ArrayList dataGridConstraints = sender.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "ColumnConstraints");
                int constraintlen = dataGridConstraints.Count;
                string constraintmessage = string.Empty;

                for (int i = 0; i < constraintlen; i++)
                {
                    if (dataGridConstraints[i].ToString().Trim().Length > 0)
                        constraintmessage = EvaluateExpression(sender, dataGridConstraints[i].ToString());
                    if (constraintmessage.Trim().Length > 0)
                    {
                        if (constraintmessage.Replace(" ", "") != "NoAlert")
                            MessageBox.Show(constraintmessage, "Column Constraints", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Returns false, focuses the parent and shows a message when the parent grid is on no row
        /// or on its add-new row (Row equal to RowCount); grids with an ActiveDTS tag skip the
        /// message. A grid without a parent always passes.
        /// </summary>
        private bool hasParentGridHasSelectedRecord(Object sender)
        {
            bool returnValue = true;
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            C1.Win.C1TrueDBGrid.C1TrueDBGrid parentGrid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            parentGrid = GetParentGrid(grid);
            if (parentGrid != null)
            {
                if (parentGrid.Row < 0 || parentGrid.Row == parentGrid.RowCount)
                {
                    if (!grid.ecHasControlTagHashTableContains("ActiveDTS"))
                        MessageBox.Show("No currently selected record in the parent grid: " + parentGrid.ecName(), "Parent Table Constraints", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    parentGrid.ecSetFocus();
                    returnValue = false;
                }
                else
                {
                    // The parent's current row is recorded in parentRowIndex. The parent itself
                    // stays where it is.
                    parentRowIndex = parentGrid.Row;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Only a grid whose AllowUpdate is false fails; any other control passes.
        /// </summary>
        private bool hasGridAllowUpdating(Control sender)
        {
            if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid currentGrid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                if (!currentGrid.AllowUpdate)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Finds the parent by data member: the part before the last "." is compared with each
        /// grid's DataMember, trimmed and ignoring case. Example: "Orders.OrderLines" looks for the
        /// grid bound to "Orders". A DataMember without "." or with no match gives null.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid GetParentGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid sender)
        {
            string childName = string.Empty;
            string sourceDataMember = sender.DataMember.ToString().Trim(); //sender.sender.belongs to table.columnname. by removing columnname it alone belognts to table
            if (sourceDataMember.LastIndexOf('.') > 0) //has a parent table
                childName = sourceDataMember.Substring(0, sourceDataMember.LastIndexOf('.')).Trim();
            if (childName.Length > 0)
            {
                for (int i = 0; i < c1Arr.Length; i++)
                {
                    if (c1Arr[i].DataMember.ToString().Trim().ToLower() == childName.ToLower())
                        return c1Arr[i];
                }
            }
            return null;
        }


        /// <summary>
        /// Clears the pending drag and sets both grids' marquee back to a solid cell border.
        /// </summary>
        private void ResetDragDrop(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest)
        {
            _ptStartDrag = Point.Empty;
            _dragRow = -1;

            if (gridDest != null)
                gridDest.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.SolidCellBorder;
            if (gridSource != null)
                gridSource.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.SolidCellBorder;
        }

        /// <summary>
        /// Arms a drag only when the press lands on a cell and the grid already has selected rows;
        /// the grid name is kept so the drop target can check where rows come from.
        /// </summary>
        private void gridSource_MouseDown(object sender, MouseEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid g = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            gridSourceName = g.Name;
            // Get the row clicked and start the drag
            _ptStartDrag = Point.Empty;
            _dragRow = -1;
            int mRow, mCol;
            if (g.CellContaining(e.X, e.Y, out mRow, out mCol))
            {
                if (g.SelectedRows.Count > 0)
                {
                    _ptStartDrag = new Point(e.X, e.Y);
                    _dragRow = mRow;
                }
            }

        }
        /// <summary>
        /// The drag starts once the pointer leaves a small box around the press point: Inflate(2,
        /// 2) on an empty size spans 2 pixels on each side, so a move of a few pixels starts
        /// DoDragDrop with the row index as data.
        /// </summary>
        private void gridSource_MouseMove(object sender, MouseEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid g = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            // User is dragging... do a drag
            if (!_ptStartDrag.IsEmpty && g.SelectedRows.Count > 0)
            {
                Rectangle rc = new Rectangle(_ptStartDrag, Size.Empty);
                rc.Inflate(2, 2);
                if (!rc.Contains(e.X, e.Y))
                {
                    g.Row = (int)_dragRow;
                    g.DoDragDrop(_dragRow, DragDropEffects.Copy);
                }
            }

        }
        /// <summary>
        /// Offers Copy unless the previous drop was rejected (dragErrCounter 1); the counter is
        /// then reset, so only the next DragEnter is affected.
        /// </summary>
        private void gridDest_DragEnter(object sender, DragEventArgs e)
        {

            if (dragErrCounter != 1)
                e.Effect = DragDropEffects.Copy;
            dragErrCounter = 0;
        }
        /// <summary>
        /// Accepts a drop only from a grid named in the target's DragAndDropControlName tag, a
        /// comma-separated list compared ignoring case. A mismatch clears the target selection and
        /// shows a message only for the first mismatch and when source and target differ. An
        /// accepted drop needs a selected parent row; copy errors show only while dragErrCounter is
        /// 0, and the active grid name is put back afterwards.
        /// </summary>
        private void gridDest_DragDrop(object sender, DragEventArgs e)
        {
            string tmpActiveName = currentActiveGridName;
            string[] dragSource = null; // used for seperating grid alsbe tables
            C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

            C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource = null;

            dragSource = gridDest.ecGetHashTableValueFromControlTag<string>("DragAndDropControlName").ecToStringArray(',', true, true);
            for (int k = 0; k < dragSource.Length; k++)
                if (dragSource[k].ToString().ToLower() == gridSourceName.ToLower())
                {
                    gridSource = c1Arr[GetGridArrayIndex(gridSourceName)];
                    break;
                }
            if (gridSource == null)
            {
                if (dragErrCounter == 0 && gridSourceName != gridDest.Name)
                    ecFunction.MessageBoxOnTop("Drag and drop mismatched from " + gridSourceName + " to " + gridDest.Name, "Drag and Drop Error");
                dragErrCounter += 1;
                gridDest.SelectedRows.Clear();
            }
            else
            {
                if (hasParentGridHasSelectedRecord(sender) == false)
                    return;

                try
                {
                    TransferSelectedRowsG2G(gridSource, gridDest);
                }
                catch (Exception er)
                {
                    if (dragErrCounter == 0) // to remove repetition error message
                        MessageBox.Show(er.Message, "Drag and Drop", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

                }
                finally
                {
                    ResetDragDrop(gridSource, gridDest);

                    currentActiveGridName = tmpActiveName;
                }
            }
        }

        private void gridSource_DoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies each selected source row into a new row of the target. The parent grids'
        /// positions of both grids are saved first and restored in finally, and AllowAddNew on the
        /// target is forced on for the copy and reset afterwards.
        /// </summary>
        private void TransferSelectedRowsG2G(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest)
        {
            if (!(c1TrueGridExtender.ecGetParentIndex(c1Arr, gridDest.Name) < 0))
                c1Arr[c1TrueGridExtender.ecGetParentIndex(c1Arr, gridDest.Name)].ecSaveBookMarkAndRowPosition("ParentRowBookMark", "ParentRowPostion");
            if (!(c1TrueGridExtender.ecGetParentIndex(c1Arr, gridSource.Name) < 0))
                c1Arr[c1TrueGridExtender.ecGetParentIndex(c1Arr, gridSource.Name)].ecSaveBookMarkAndRowPosition("ParentRowBookMark", "ParentRowPostion");

            if (hasParentGridHasSelectedRecord(gridDest) == false)
                return;

            // After ResumeBinding, Row and Bookmark are set to RowCount, the add-new position.
            gridDest.ResumeBinding();
            gridDest.Row = gridDest.RowCount;
            gridDest.Bookmark = gridDest.RowCount;
            if (GlobalVariable.ConstraintOverruled == false)
            {
                if (hasGridTableConstraintsViolated(gridDest) || hasGridTableConstraintsViolated(gridSource))
                    return;
            }
            bool savevalue = gridDest.AllowAddNew;
            gridDest.AllowAddNew = true;
            int[] rowPosition = new int[gridSource.SelectedRows.Count];
            int counter = 0;

            string[] primarykey = gridDest.ecGetDatasourcePrimaryKeys();
            // The target's sort is cleared before copying, and rowIndexOfEditedRow is set to -1,
            // which the range check in Grid_AfterUpdate then ignores.
            gridDest.ecClearSort();
            rowIndexOfEditedRow = -1;
            string[] valfrom = null;
            string[] provalto = null;
            try
            {
                // For each selected source row, a failing table constraint records -1 in
                // rowPosition instead of copying; otherwise the row is copied, through the mapping
                // from ecGetDragAndDropColumnMapping when the source has a _DragAndDrop tag.
                foreach (int w in gridSource.SelectedRows)
                {
                    gridSource.Bookmark = w;

                    if (GlobalVariable.ConstraintOverruled == false &&
                        (hasGridTableConstraintsViolated(gridDest) || hasGridTableConstraintsViolated(gridSource)))
                        rowPosition[counter] = -1;
                    else
                    {
                        rowPosition[counter] = w;
                        if (gridSource.ecHasControlTagHashTableContains("_DragAndDrop"))
                        {
                            gridSource.ecGetDragAndDropColumnMapping(out valfrom, out provalto);
                            gridSource.ecCopyRowsToGrid(gridDest, valfrom, provalto, false, w);
                        }
                        else
                        {
                            gridSource.ecCopyRowsToGrid(gridDest, w);
                        }

                    
                        
                        // The copied row is the target's last row; keys, defaults and formulas are
                        // filled on it before UpdateData commits it.
                        gridDest.Row = gridDest.RowCount -1 ;
                        gridDest.Bookmark = gridDest.RowCount -1 ;

                        SetAutoIncrementColumnValue(gridDest);
                        SetColumnDefaultValues(gridDest);
                        Grid_ColumnCustomExpressionEvaluating(gridDest, "*");
                        // GridErrorHandled is cleared before the commit; when Grid_Error or
                        // Grid_BeforeInsert sets it during UpdateData, the exception below ends
                        // the transfer, and the catch rejects pending changes of both tables.
                        gridDest.ecSetHashTableValueToControlTag("GridErrorHandled", false);
                        gridDest.UpdateData();
                        if ((bool)gridDest.ecGetHashTableValueFromControlTag<bool>("GridErrorHandled"))
                            throw new Exception("Drag and drop update operation was not permitted");

                        // Both grids commit, then lookups and column errors are checked on the
                        // copied row.
                        gridSource.UpdateData();
                        gridDest.LookupViewerValidating();
                        gridDest.UpdateData();
                        Grid_ColumnErrorValidating(gridDest);

                    }


                    counter++;
                }

                // With DeleteAfterDragAndDrop the copied source rows are deleted by the positions
                // recorded above; rowPosition is passed as recorded, -1 entries included.
                if ((bool)gridSource.ecGetHashTableValueFromControlTag<bool>("DeleteAfterDragAndDrop"))
                {
                    gridSource.ecDeleteRowsFromGrid(false, rowPosition);
                    gridSource.UpdateData();
                    Grid_RowErrorValidating(gridSource); // put this after the first errorProvider 
                    gridSource.ecSumColumnValueToFooter();
                }
            }
            catch (Exception er)
            {
                // A failure rejects all pending changes of both underlying DataTables, not only
                // the failing row.
                MessageBox.Show(er.Message, "Row Transfer", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                gridDest.ecGetDatasource<DataTable>().RejectChanges();
                gridDest.DataChanged = false;

                gridSource.ecGetDatasource<DataTable>().RejectChanges();
                gridSource.DataChanged = false;

            }
            finally
            {
                // Selections are always cleared, and the target ends on its last row and first
                // column.
                gridSource.SelectedRows.Clear();
                gridDest.SelectedRows.Clear();
                gridDest.AllowAddNew = savevalue;
                gridDest.Row = gridDest.RowCount - 1;
                gridDest.Col = 0;

                //restore then parent row  bookmark
                if (!(c1TrueGridExtender.ecGetParentIndex(c1Arr, gridDest.Name) < 0))
                    c1Arr[c1TrueGridExtender.ecGetParentIndex(c1Arr, gridDest.Name)].ecRestoreBookMarkAndRowPosition("ParentRowBookMark", "ParentRowPostion");
                if (!(c1TrueGridExtender.ecGetParentIndex(c1Arr, gridSource.Name) < 0))
                    c1Arr[c1TrueGridExtender.ecGetParentIndex(c1Arr, gridSource.Name)].ecRestoreBookMarkAndRowPosition("ParentRowBookMark", "ParentRowPostion");
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on Name; an unknown name gives 0, the first grid.
        /// </summary>
        private int GetGridArrayIndex(string gridName)
        {
            for (int i = 0; i < c1Arr.Length; i++)
            {
                if (gridName == c1Arr[i].Name)
                    return i;
            }
            return 0;
        }


        /// <summary>
        /// Applies the column's RoundOff tag; RoundOff shows how the key is read.
        /// </summary>
        private void SetColumnRoundOff(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string columnName)
        {
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "RoundOff"))
            {
                grid.Columns[columnName].Value = RoundOff(grid.Columns[columnName].Value.ToString().ecToNumber<decimal>(), grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "RoundOff"));
            }
        }

        /// <summary>
        /// A numeric key is a count of decimal places: the value is formatted by ecToStrNoFormat
        /// with that many places and converted back to decimal. A non-numeric key returns the value
        /// unchanged.
        /// </summary>
        private decimal RoundOff(decimal numberToRoundOff, string customRoundOffKey)
        {
            if (customRoundOffKey.ecIsConvertibleToNumericType())
                return numberToRoundOff.ecToStrNoFormat(customRoundOffKey.ecToNumber<int>()).ecToNumber<decimal>();
            return numberToRoundOff;
        }

        /// <summary>
        /// Passes each character of the RemoveSpecialChar tag string to ecRemoveSpecialChar and
        /// stores the result in the cell.
        /// </summary>
        private void RemoveSpecialChar(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string columnName)
        {
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "RemoveSpecialChar"))
            {
                char[] c = grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "RemoveSpecialChar").ToCharArray();
                grid.Columns[columnName].Value = grid.Columns[columnName].Value.ToString().ecRemoveSpecialChar(c);
            }
        }

        /// <summary>
        /// Formats the cell text in four steps: left pad, right pad, prefix, suffix. A pad setting
        /// holds the pad character and a length expression, and padding applies only when the
        /// trimmed text is shorter. Example: pad '0', length "4" and value "7" give "0007", and a
        /// prefix "A-" absent from the text then gives "A-0007".
        /// </summary>
        private void SetColumnPadChr(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string columnName)
        {
            //set pre and post pad spaces to strings
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "PrePadChr"))
            {
                ArrayList padArg = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "PrePadChr");
                char padChr = padArg.ecGetArrayListValue(0, 0).ecToChr();
                string padLen = padArg.ecGetArrayListValue(0, 1).ToString();
                padLen = ecParser1.EvaluateExpression(grid, padLen);
                if (grid.Columns[columnName].Value.ToString().Trim().Length < padLen.ecToNumber<int>())
                    grid.Columns[columnName].Value = grid.Columns[columnName].Value.ToString().PadLeft(padLen.ecToNumber<int>(), padChr);
            }
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "PostPadChr"))
            {
                ArrayList padArg = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "PostPadChr");
                char padChr = padArg.ecGetArrayListValue(0, 0).ecToChr();
                string padLen = padArg.ecGetArrayListValue(0, 1).ToString();
                padLen = ecParser1.EvaluateExpression(grid, padLen);
                if (grid.Columns[columnName].Value.ToString().Trim().Length < padLen.ecToNumber<int>())
                    grid.Columns[columnName].Value = grid.Columns[columnName].Value.ToString().PadRight(padLen.ecToNumber<int>(), padChr);
            }
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "Prefix"))
            {
                string prefixstring = ecParser1.EvaluateExpression(grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "Prefix").ecReplaceGlobalVariables());
                // The prefix is added only when it occurs nowhere in the text, so running this
                // again does not stack it; trailing spaces are trimmed first.
                if (grid.Columns[columnName].Value.ToString().IndexOf(prefixstring) == -1)
                    grid.Columns[columnName].Value = prefixstring + grid.Columns[columnName].Value.ToString().TrimEnd(); //MG-0001 formats
            }
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "Suffix"))
            {
                string suffixstring = ecParser1.EvaluateExpression(grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "Suffix").ecReplaceGlobalVariables());
                // The suffix follows the same rule: added after trimming trailing spaces, and only
                // when absent.
                if (grid.Columns[columnName].Value.ToString().IndexOf(suffixstring) == -1)
                    grid.Columns[columnName].Value = grid.Columns[columnName].Value.ToString().TrimEnd() + suffixstring;
            }
        }

        /// <summary>
        /// Stamps audit columns matched by caption, ignoring case. While adding a row, creation
        /// date and user are filled only when empty; on saved rows, change date and user are
        /// overwritten on every call. With constraints overruled, the overrule date and user are
        /// stamped as well. The server date is fetched once per call, and a failing column is
        /// reported only at the "High" alert level.
        /// </summary>
        private void SetAuditTrailColumnValues(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            DateTime currentDateTime;
            currentDateTime = ecFunction.GetServerDate();
            for (int i = 0; i < grid.Columns.Count; i++)
                try
                {
                    if (grid.AddNewMode != C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewOff)
                    {
                        if (grid.Columns[i].Caption.ToLower() == "dateadd" || grid.Columns[i].Caption.ToLower() == "datecreated")
                        {
                            if (grid.Columns[i].Value == null || grid.Columns[i].Value.ToString().Length == 0)
                                grid.Columns[i].Value = currentDateTime;
                        }
                        else if (grid.Columns[i].Caption.ToLower() == "useradd" || grid.Columns[i].Caption.ToLower() == "createdby")
                        {
                            if (grid.Columns[i].Value == null || grid.Columns[i].Value.ToString().Trim().Length == 0)
                                grid.Columns[i].Value = GlobalVariable.UserId;
                        }
                    }
                    else
                    {
                        if (grid.Columns[i].Caption.ToLower() == "datechange" || grid.Columns[i].Caption.ToLower() == "datemodified")
                        {
                            grid.Columns[i].Value = currentDateTime;

                        }
                        else if (grid.Columns[i].Caption.ToLower() == "userchange" || grid.Columns[i].Caption.ToLower() == "modifiedby")
                        {
                            grid.Columns[i].Value = GlobalVariable.UserId;
                        }

                    }
                    if (GlobalVariable.ConstraintOverruled == true)
                    {
                        if (grid.Columns[i].Caption.ToLower() == "dateoverruled")
                        {
                            grid.Columns[i].Value = currentDateTime;
                        }
                        else if (grid.Columns[i].Caption.ToLower() == "overruledby")
                        {
                            grid.Columns[i].Value = GlobalVariable.Overruledby;
                        }
                    }
                }
                catch (Exception er)
                {
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        MessageBox.Show(er.Message, "Audit Trail", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                }
        }


        /// <summary>
        /// Blocks edits of key columns on saved rows: with no filter active, AddNewMode AddNewOff
        /// and a row state other than Added, a column whose caption matches PrimaryKey or an
        /// AdditionalKeys entry is refused unless AlloweditingPrimaryKeys is true. Overruled
        /// constraints allow everything, and exceptions allow the edit.
        /// </summary>
        private bool hasGridAllowColumnediting(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string columnName)
        {
            if (GlobalVariable.ConstraintOverruled == true)
                return true;

            try
            {
                if (grid.FilterActive == false && grid.AddNewMode == C1.Win.C1TrueDBGrid.AddNewModeEnum.AddNewOff && grid.ecGetUderlyingDataRow<DataRow>(grid.Row).RowState != DataRowState.Added)
                {
                    string[] keys = grid.ecGetHashTableValueFromControlTag<string[]>("AdditionalKeys").ecAppendStringArray(grid.ecGetHashTableValueFromControlTag<string>("PrimaryKey"));
                    bool primaryKeyEdit = grid.ecGetHashTableValueFromControlTag<bool>("AlloweditingPrimaryKeys");
                    if (keys != null && primaryKeyEdit == false)
                        for (int i = 0; i < keys.Length; i++)
                            if (keys[i] != null)
                                if (grid.Columns[columnName].Caption.Trim().ToLower() == keys[i].Trim().ToLower())
                                {
                                    // The message appears on every third refused attempt: the
                                    // counter goes 0, 1, 2, then the message shows and the counter
                                    // resets.
                                    if (primaryKeyEditCount >= 2)
                                    {
                                        MessageBox.Show("This column '" + columnName + "' is part of primary keys; editing is not allowed", "Primary Key Alert", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                                        primaryKeyEditCount = 0;

                                    }
                                    else
                                        primaryKeyEditCount = primaryKeyEditCount + 1;
                                    return false;
                                }

                }
            }
            catch (Exception)
            {

            }

            return true;
        }



        /// <summary>
        /// Fills an empty AutoDecrementedColumn with the next lower number. The last value is kept
        /// in the AutoDecrementedValue tag; when it is 0, the rows are scanned for the lowest
        /// value, starting from 0. Example: values 5, -3 and -7 give -8, which is stored, so the
        /// next row gets -9.
        /// </summary>
        private void SetAutoDecrementedPrimaryKeyValue(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            //set decrement
            string colName = grid.ecGetHashTableValueFromControlTag<string>("AutoDecrementedColumn");
            if (colName != null && colName.Length > 0)
            {
                int lval = 0;
                if (grid.Columns[colName].Value == null || grid.Columns[colName].Value.ToString().Trim().Length == 0)
                {
                    lval = grid.ecGetHashTableValueFromControlTag<int>("AutoDecrementedValue");
                    if (lval == 0)
                    {
                        //find lowest existing value && set next value of
                        for (int i = 0; i < grid.RowCount; i++)
                        {
                            if (lval > grid[i, colName].ToString().ecToNumber<int>())
                                lval = grid[i, colName].ToString().ecToNumber<int>();
                        }
                    }
                    grid.Columns[colName].Value = lval - 1;
                    grid.ecSetHashTableValueToControlTag("AutoDecrementedValue", lval - 1);
                }
            }
        }

        /// <summary>
        /// Fills an unbound hyperlink column from the column named in its Hyperlink tag, trimmed
        /// and with global variables replaced; the column is matched by Caption.
        /// </summary>
        private void gridHyperlink_UnboundColumnFetch(object sender, C1.Win.C1TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Caption, "Hyperlink"))
                e.Value = grid[e.Row, grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Caption, "Hyperlink")].ToString().Trim().ecReplaceGlobalVariables();
        }

        /// <summary>
        /// Shows hyperlink cells underlined in blue when the Hyperlink tag names an existing column
        /// and no FetchControlStyle tag is set; unnamed columns and _RowNo are skipped.
        /// </summary>
        private void gridHyperlink_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            if (e.Column.Name.Length == 0 || e.Column.Name == "_RowNo")
            {
            }
            else
            {

                string hasColumnHyperlink = grid.ecGetHashTableObjectValueFromColumnTag<string>(e.Column.Name, "Hyperlink"); // e.g. url,_Width,_Width,etc..
                if (hasColumnHyperlink != null)
                {
                    if (grid.ecGetColumnIndex(hasColumnHyperlink) >= 0)
                    {
                        if (grid.Columns[hasColumnHyperlink] != null)
                        {
                            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "FetchControlStyle") == false)
                            {
                                e.CellStyle.Font = new System.Drawing.Font(grid.Styles["Normal"].Font.FontFamily, grid.Styles["Normal"].Font.Size, FontStyle.Underline);
                                e.CellStyle.ForeColor = System.Drawing.Color.Blue;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor only while the pointer lies within the text's measured width from
        /// the cell's left edge. Example: with the cell's left edge at 100 and text 60 pixels wide,
        /// x 150 gives the hand and x 170 the default. The measured text is the column's Value, and
        /// errors leave the cursor unchanged.
        /// </summary>
        private void gridHyperlink_MouseMove(object sender, MouseEventArgs e)
        {
            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
            try
            {
                int mRow, mCol;
                if (grid.CellContaining(e.X, e.Y, out mRow, out mCol))
                {
                    if (grid.RowCount > 0 && mCol >= 0)
                    {
                        C1.Win.C1TrueDBGrid.C1DisplayColumn dc = grid.FocusedSplit.DisplayColumns[mCol];
                        Cursor c = Cursors.Default;
                        if (grid.ecGetHashTableObjectValueFromColumnTag<string>(dc.Name, "Hyperlink") != null)
                            if (grid[mRow, dc.Name] != null)
                                using (Graphics g = grid.CreateGraphics())
                                {
                                    Rectangle bounds = grid.FocusedSplit.GetCellBounds(mRow, mCol);
                                    int textWidth = (int)g.MeasureString(grid.Columns[dc.Name].Value.ToString().Trim(), grid.Font).Width;
                                    if ((e.X - bounds.Left <= textWidth) && textWidth > 0)
                                        c = Cursors.Hand;
                                }
                        grid.Cursor = c;
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Case-insensitive, trimmed match; when several grids match, the last one wins, and -1
        /// means none matched.
        /// </summary>
        private int GetGridIndex(string gridName)
        {
            int index = -1;
            for (int i = 0; i < c1Arr.Length; i++)
                if (c1Arr[i].Name.ToLower().Trim() == gridName.ToLower().Trim())
                    index = i;
            return index;
        }


        /// <summary>
        /// Writes the byte contents of the given column of the current row to tmpFile and shows
        /// that file; an empty value shows a message instead.
        /// </summary>
        private void ViewFileStreamFromCurrentDatarow(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string fileStreamCol, string tmpFile, IRecordViewer IRecordviewer1)
        {
            DataRow dr = grid.ecGetUderlyingDataRow<DataRow>();
            if (dr != null)
            {
                if (dr[fileStreamCol].ToString().Length > 0)
                {
                    Byte[] fileBuffer = (byte[])Convert.ChangeType(dr[fileStreamCol], typeof(byte[]));
                    fileBuffer.ecSaveToFile(tmpFile);

                    IRecordviewer1.ShowHyperlinkExplorer(tmpFile.ecToStringArray(',', true, true));

                }
                else
                {
                    MessageBox.Show("No file stream is attached to the current datarow", "File Stream", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                }
            }
        }

        /// <summary>
        /// Returns true when custom locking is on and the cell is locked. The message shows on
        /// every second blocked attempt: the first raises the counter to 1, the next shows the
        /// message and resets it.
        /// </summary>
        private bool CustomRowLockValidating(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, int colIndex)
        {
            if (GlobalVariable.CustomLock && grid.ecCustomLockValidating(colIndex) == true)
            {
                if (customLockCounter > 0)
                {
                    MessageBox.Show("Saved records are automatically locked; press F2 to edit a cell or Ctrl+U to unlock and Ctrl+L to lock again.", "Auto-lock Validation", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    customLockCounter = 0;
                }
                else
                    customLockCounter = customLockCounter + 1;

                return true;
            }
            else
                return false;

        }
        /// <summary>
        /// Saves the parent's current row and its top pixel position when the grid has a parent,
        /// then the child's row and top position. Without a parent, parentCurrentGridRow becomes
        /// -1, which turns off the parent restore.
        /// </summary>
        private void SaveChildParentGridRowCurrent(C1.Win.C1TrueDBGrid.C1TrueDBGrid childGrid)
        {
            if (!(c1TrueGridExtender.ecGetParentIndex(c1Arr, childGrid.Name) < 0))
            {
                parentCurrentGridRow = c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name).Row;
                parentTopRowPosition = c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name).RowTop(parentCurrentGridRow);
            }
            else
                parentCurrentGridRow = -1;
            if (childGrid != null)
            {
                childCurrentGridRow = childGrid.Row;
                childTopRowPosition = childGrid.RowTop(childCurrentGridRow);
            }
        }

        /// <summary>
        /// Moves the parent back to its saved row, which can also move the child, then moves the
        /// child back to its saved row. The top-position parameters shadow the fields, so only a
        /// caller passing adjustRowPosition with positive values scrolls the grids back, as
        /// Grid_AfterUpdate does.
        /// </summary>
        private void SetChildParentGridRowBackToOriginal(C1.Win.C1TrueDBGrid.C1TrueDBGrid childGrid, bool adjustRowPosition = false, int parentTopRowPosition = 0, int childTopRowPosition = 0)
        {
            if (parentCurrentGridRow >= 0)
                if (c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name) != null)
                    if (c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name).Row != parentCurrentGridRow)
                    {
                        c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name).Row = parentCurrentGridRow;
                        childGrid.Row = childCurrentGridRow; //restore the current rowposition

                    }

            if (childCurrentGridRow >= 0)
                if (childGrid != null)
                    if (childGrid.Row != childCurrentGridRow)
                    {
                        childGrid.Row = childCurrentGridRow; //restore the current rowposition
                    }

            if (adjustRowPosition && parentTopRowPosition > 0) // check if parentTopRowPosition has value
                c1TrueGridExtender.ecGetParentGrid(c1Arr, childGrid.Name).ecAdjustTopRow(parentCurrentGridRow, parentTopRowPosition);
            if (adjustRowPosition && childTopRowPosition > 0) // check if childTopRowPosition has value
                childGrid.ecAdjustTopRow(childCurrentGridRow, childTopRowPosition);
        }

        /// <summary>
        /// Decides whether the selected rows may be deleted. No selection, a failing table
        /// constraint or any selected columns refuse. A saved row (state other than Added) is
        /// refused unless AllowOldRowDelete is true or constraints are overruled, and its message
        /// shows once until the next key down clears SuppressErrorAlert. On success the row
        /// positions are saved and the row's errors cleared.
        /// </summary>
        private bool hasGridAllowRowDeletion(C1.Win.C1TrueDBGrid.C1TrueDBGrid activeGrid)
        {
            if (activeGrid.SelectedRows.Count == 0)
                return false;

            if (GlobalVariable.ConstraintOverruled == false)
                if (hasGridTableConstraintsViolated(activeGrid))
                    return false;

            if (activeGrid.SelectedRows.Count >= 1 && activeGrid.SelectedCols.Count > 0) // cant delete specific column in multi row selection
                return false;

            if (GlobalVariable.ConstraintOverruled == false && activeGrid.ecGetHashTableValueFromControlTag<bool>("AllowOldRowDelete") == false)
            {
                if (!(activeGrid.ecGetUderlyingDataRowFromDataset().RowState == DataRowState.Added))
                {
                    if (GlobalVariable.SuppressErrorAlert == false)
                        MessageBox.Show("Saved records are no longer allowed to be deleted in this table. You may contact your administrator to allow deleting of saved records.", "Before Delete", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                    GlobalVariable.SuppressErrorAlert = true;
                    return false;
                }
            }
            try
            {
                SaveChildParentGridRowCurrent(activeGrid);
                activeGrid.ecGetUderlyingDataRowFromDataset().ClearErrors();
            }
            catch { }


            return true;
        }

        /// <summary>
        /// Returns the parent's _LastPrimaryKeyNo plus one, or 0 when there is no parent, the
        /// column is missing or at index 0, or anything fails. With PrimaryKeyAutoNumbering, a
        /// larger key in the row before the grid's last row wins. Example: a parent value of 10 and
        /// a key of 15 in that row give 16.
        /// </summary>
        private int GetNextPrimaryKeyNoFromParentTable(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string primaryKeyColNam)
        {
            int returnval = 0;
            try
            {
                if (c1TrueGridExtender.ecGetParentGrid(c1Arr, grid.Name) != null && c1TrueGridExtender.ecGetParentGrid(c1Arr, grid.Name).ecGetColumnIndex("_LastPrimaryKeyNo") > 0)
                {
                    returnval = c1TrueGridExtender.ecGetParentGrid(c1Arr, grid.Name).Columns["_LastPrimaryKeyNo"].Value.ToString().ecToNumber<int>() + 1;
                    if (GlobalVariable.PrimaryKeyAutoNumbering && grid[grid.RowCount - 2, primaryKey].ToString().ecToNumber<int>() > returnval)
                        returnval = grid[grid.RowCount - 2, primaryKeyColNam].ToString().ecToNumber<int>() + 1;
                }
            }
            catch
            {
            }
            return returnval;
        }

        /// <summary>
        /// Writes the number into _LastPrimaryKeyNo on the parent's current row; with no parent, no
        /// such column, or a failure, nothing changes.
        /// </summary>
        private void SavePrimaryKeyNoToParentTable(string gridName, int primaryKeyNo)
        {
            try
            {

                if (c1TrueGridExtender.ecGetParentGrid(c1Arr, gridName) != null && c1TrueGridExtender.ecGetColumnIndex(c1TrueGridExtender.ecGetParentGrid(c1Arr, gridName), "_LastPrimaryKeyNo") > 0)
                {
                    c1TrueGridExtender.ecGetParentGrid(c1Arr, gridName).Columns["_LastPrimaryKeyNo"].Value = primaryKeyNo;
                }
            }
            catch
            {

            }
        }

    }
}
