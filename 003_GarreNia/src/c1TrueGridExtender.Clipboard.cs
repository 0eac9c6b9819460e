/*
 * Cut, copy and paste for a TrueDBGrid work on blocks of cells as delimited text, and the same
 * code stamps audit columns, sets default column formats and applies per-column formula results.
 * Copy turns the selected or all rows into escaped, delimited text. Paste parses the clipboard
 * into a two-dimensional string array kept in GlobalVariable.SelectedCellValues. It writes that
 * array over the target rows and columns, and hands rows past the grid's end to
 * ecInsertCopiedCell. Cut and paste both set the "hasChanges" control tag and call
 * ecSetAuditTrailColumnValues for each touched row. Paste holds the "PasteBegin" tag true until
 * its finally block clears it.
 */
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;
using static System.Net.Mime.MediaTypeNames;
using SD = System.Drawing;
using System.Data.SqlClient;
using GarreNia.Form2P2LibDesigner.Core;
using System.Xml.Serialization;
using static System.Windows.Forms.DataFormats;
using Google.Apis.Drive.v3;
using static Google.Apis.Drive.v3.DriveService;
using System.Windows.Media;
using System.Web.Script.Serialization;
using static Google.Apis.Requests.BatchRequest;

namespace GarreNia
{
    #region here
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Each aList entry is a string array of grid name, row spec, target column with dotted
        /// modifiers, and expression. Each expression is evaluated and written to a grid cell, a
        /// column footer, or a control whose name matches the target.
        /// </summary>
        private static void ecColumnCustomExpressionEvaluatingxxx(this C1TrueDBGrid grid, System.Collections.ArrayList aList, IRecordViewer iRecordViewer , C1TrueDBGrid[] c1Arr)
        {
            try
            {
                if (aList != null)
                {
                    string gridName;
                    int srcGridIndex;
                    string rOWxNO, expr, targetColumn = string.Empty;
                    bool footer = false;
                    bool numberFormat = false;
                    string alignment = string.Empty;
                    string sufFix = string.Empty;
                    string preFix = string.Empty;
                    string valueToAssign = string.Empty;
                    string[] strArr = null;
                    for (int i = 0; i < aList.Count; i++)
                    {
                        // Per-entry flags are reset here, so one entry's modifiers never carry
                        // over into the next entry.
                        srcGridIndex = -1;
                        footer = false; numberFormat = false; alignment = string.Empty; sufFix = string.Empty; preFix = string.Empty;
                        gridName = ((string[])aList[i])[0];
                        // A blank, null or "this" grid name falls back to the array entry whose
                        // name matches the calling grid, so unqualified entries target the grid
                        // being edited.
                        if (gridName != null && gridName.Trim().Length>0 && gridName.Trim().ToLower() != "this") srcGridIndex = ecGetIndex(c1Arr, gridName);
                        else srcGridIndex = ecGetIndex(c1Arr, grid.Name);
                        rOWxNO = ((string[])aList[i])[1];
                        // A missing row spec becomes "-1", which the negative-number test below
                        // routes to the current row.
                        if (rOWxNO == null) rOWxNO = "-1";
                        targetColumn = ((string[])aList[i])[2];
                        if (targetColumn.Trim().Length > 0)
                        {
                            // Modifiers are found with IndexOf > 0, so they only count after a
                            // column name. For example, "Total.ToFooter.ToRight" sets footer and
                            // right alignment and leaves targetColumn as "Total".
                            if (targetColumn.IndexOf(".ToFooter") > 0)
                            {
                                footer = true;
                                targetColumn = targetColumn.Replace(".ToFooter", "");
                            }

                            // The alignment checks run in order Left, Center, Right, so if several
                            // are given the last one tested wins.
                            if (targetColumn.IndexOf(".ToLeft") > 0)
                            {
                                alignment = "ToLeft";
                                targetColumn = targetColumn.Replace(".ToLeft", "");
                            }

                            if (targetColumn.IndexOf(".ToCenter") > 0)
                            {
                                alignment = "ToCenter";
                                targetColumn = targetColumn.Replace(".ToCenter", "");
                            }

                            if (targetColumn.IndexOf(".ToRight") > 0)
                            {
                                alignment = "ToRight";
                                targetColumn = targetColumn.Replace(".ToRight", "");
                            }

                            // ".ToNumberFormat" is stripped before ".ToNumber". Reversing the
                            // order would cut "X.ToNumberFormat" down to "XFormat".
                            if (targetColumn.IndexOf(".ToNumberFormat") > 0)
                            {
                                numberFormat = true;
                                targetColumn = targetColumn.Replace(".ToNumberFormat", "");
                            }

                            if (targetColumn.IndexOf(".ToNumber") > 0)
                            {
                                numberFormat = true;
                                targetColumn = targetColumn.Replace(".ToNumber", "");
                            }


                            if (targetColumn.IndexOf(".Prefix")>0)
                            {
                                // The prefix is everything after ".Prefix." (8 characters) to the
                                // end of the string. "Amt.Prefix.$ " gives preFix "$ " and
                                // targetColumn "Amt". Whichever of Prefix or Suffix comes first
                                // takes all the text after it.
                                preFix = targetColumn.Substring(targetColumn.IndexOf(".Prefix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Prefix.")-8);
                                targetColumn = targetColumn.Replace( ".Prefix." + preFix, "");
                            }
                            if (targetColumn.IndexOf(".Suffix") > 0)
                            {
                                sufFix = targetColumn.Substring(targetColumn.IndexOf(".Suffix.") + 8, targetColumn.Length - targetColumn.IndexOf(".Suffix.") - 8);
                                targetColumn = targetColumn.Replace( ".Suffix." + sufFix, "");
                            }

                            expr = ((string[])aList[i])[3];

                            valueToAssign = string.Empty;
                            // The expression is evaluated against the calling grid, even when the
                            // result goes to another grid in c1Arr.
                            valueToAssign = iRecordViewer.EvaluateExpression(grid, expr);
                            // Number formatting is applied before any round-off or
                            // special-character removal below.
                            if (numberFormat) valueToAssign = ecExtender.ecToNumberFormat(valueToAssign);
                            
                            // A target that is not a column of the chosen grid is treated as a
                            // control name, handled in the else branch.
                            if (ecGetColumnIndex(c1Arr[srcGridIndex], targetColumn) >= 0)
                            {
                                if (!footer)
                                {
                                    if (ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[srcGridIndex], targetColumn, "RoundOff"))
                                    {
                                        if (strArr==null && ecExtender.ecSearchString(strArr, targetColumn) < 0)
                                        {
                                            ecExtender.ecAppendStringArray(strArr, new string[] { targetColumn });
                                            // For columns tagged "RoundOff", the value is parsed
                                            // as a decimal and rounded by CustomRoundOff using the
                                            // tag's rule and the viewer's hidden dataset, then
                                            // turned back into unformatted text.
                                            valueToAssign = ecExtender.ecToStrNoFormat(ecFunction.CustomRoundOff(iRecordViewer.HiddenDataset, ecExtender.ecToNumber<decimal>(valueToAssign), ecGetHashTableObjectValueFromColumnTag<string>(c1Arr[srcGridIndex], targetColumn, "RoundOff")));
                                        }
                                    }

                                    if (ecExtender.ecHasControlColumnTagHashTableContains(c1Arr[srcGridIndex], targetColumn, "RemoveSpecialChar"))
                                    {
                                        // The "RemoveSpecialChar" tag value is a string whose
                                        // characters are each stripped from the result.
                                        valueToAssign = ecExtender.ecRemoveSpecialChar(valueToAssign, ecGetHashTableObjectValueFromColumnTag<string>(c1Arr[srcGridIndex], targetColumn, "RemoveSpecialChar").ToCharArray());
                                    }

                                    // "currentrow" in any case, or a negative number, writes
                                    // through Columns[].Value, which addresses the grid's current
                                    // row.
                                    if (rOWxNO.ToLower() == "currentrow" || ecExtender .ecToNumber<int>(rOWxNO) < 0)
                                    {
                                        // The value is written only when its text differs, so an
                                        // unchanged result does not dirty the row.
                                        if (c1Arr[srcGridIndex].Columns[targetColumn].Value.ToString() != valueToAssign) c1Arr[srcGridIndex].Columns[targetColumn].Value = valueToAssign;
                                    }
                                    else if (rOWxNO.IndexOf("=") > 0)
                                    {
                                        // A row spec with "=" after its first character is
                                        // resolved to an underlying DataRow. Target column and
                                        // value are then both split on commas, so one entry can
                                        // set several columns of that row.
                                        DataRow drowManual = ecGetUderlyingDataRow(c1Arr[srcGridIndex], rOWxNO);
                                        if (drowManual != null && drowManual[targetColumn].ToString() != valueToAssign) DatasetExtender.ecSetRowColumnValueManually(drowManual, ecExtender.ecToStringArray(targetColumn, ',', true, true), ecExtender.ecToStringArray(valueToAssign, ',', true, true));
                                    }
                                    else if (ecExtender.ecToNumber<int>(rOWxNO) >= 0)
                                    {
                                        // A non-negative numeric row spec addresses that grid row
                                        // by index.
                                        if (c1Arr[srcGridIndex][ecExtender.ecToNumber<int>(rOWxNO), targetColumn].ToString() != valueToAssign) c1Arr[srcGridIndex][ecExtender.ecToNumber<int>(rOWxNO), targetColumn] = valueToAssign;
                                    }
                                }
                                else
                                {
                                    // Footer text is prefix + value + suffix. For example, "Total:
                                    // " + "1,250.00" gives "Total: 1,250.00". Alignment modifiers
                                    // take effect only in this footer branch, through the focused
                                    // split's display column.
                                    c1Arr[srcGridIndex].Columns[targetColumn].FooterText = preFix + valueToAssign + sufFix;
                                    if (alignment == "ToLeft") c1Arr[srcGridIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Near;
                                    if (alignment == "ToCenter") c1Arr[srcGridIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Center;
                                    if (alignment == "ToRight") c1Arr[srcGridIndex].FocusedSplit.DisplayColumns[targetColumn].FooterStyle.HorizontalAlignment = AlignHorzEnum.Far;

                                }
                            }
                            else
                            {
                                
                                Control control;
                                // The control is searched by name, starting from the record
                                // viewer's active control.
                                control = ecFunction.FindControlRecursively(iRecordViewer.GetActiveControl(), targetColumn);
                                if (control != null)
                                    control.Text = valueToAssign;
                                else
                                    MessageBox.Show("TargetColumn '" + targetColumn.Trim() + "' for custom formula expression was not found", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Each column's DataField type decides its format: money types get "Standard", date types
        /// get "Short Date", and all others keep their current NumberFormat.
        /// </summary>
        public static void ecSetDefaultColumnFormat(this C1TrueDBGrid grid)
        {
            for (int i =0; i < grid.Columns.Count ; i++)
            {
                if (ecExtender.ecIsDataTypeMoney(ecGetColumnDataType(grid,grid.Columns[i].DataField)))
                {
                    grid.Columns[i].NumberFormat = "Standard";
                }
                else if (ecExtender.ecIsDataTypeDateType(ecGetColumnDataType(grid, grid.Columns[i].DataField)))
                {
                    grid.Columns[i].NumberFormat = "Short Date";
                }
            }
        }

        /// <summary>
        /// Cut puts the selected cells on the clipboard as tab-separated text, then clears the
        /// unlocked ones and re-runs formulas and audit stamps for the affected rows.
        /// </summary>
        public static void ecCut(this C1TrueDBGrid grid)
        {
            // A read-only grid is refused before any tag, clipboard or cell changes.
            if (!grid.AllowUpdate)
            {
                MessageBox.Show("Cut is not permitted for grid.AllowUpdate = false", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string noteText = string.Empty;
            try
            {
                // The grid is flagged as changed before any cell is touched, so even a cut that
                // fails part way still counts as a change.
                ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);

                // With no row or column selection, the focused cell's text goes to the clipboard
                // here. noteText stays empty in that case, so the finally block leaves this
                // clipboard content alone.
                if (grid.SelectedRows.Count==0 && grid.SelectedCols.Count==0)
                    Clipboard.SetDataObject(grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value.ToString(), true);

                string[] columnNames = ecGetSelectedColumns(grid, true);
                int[] rowIndeces = ecGetSelectedRowIndeces(grid);
                string stLocked = string.Empty;
                // No selected columns means only the focused cell is cleared. SelectedCellValues
                // is reset so stale paste data no longer passes ecPaste's early check.
                if (columnNames.Length == 0)
                {
                    GlobalVariable.SelectedCellValues = null;
                    if (!grid.FocusedSplit.DisplayColumns[grid.Col].Locked)
                    {
                        grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value = string.Empty;
                        ecSetAuditTrailColumnValues(grid, grid.Row);
                    }
                    else
                    {
                        MessageBox.Show("Cut is not permitted for locked column.", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                    }
                }
                else
                {
                    // Rows are joined with Environment.NewLine and cells with tabs. A 2×2
                    // selection a,b / c,d becomes "a\tb" + NewLine + "c\td". The text is gathered
                    // before each cell is cleared.
                    for (int i = 0; i < rowIndeces.Length;i++)
                    {
                        for (int j =0; j < columnNames.Length; j++)
                        {
                            if (i > 0 && j == 0) noteText += Environment.NewLine;
                            else if (j>0) noteText += "\t";
                            noteText += grid[rowIndeces[i], columnNames[j]].ToString();

                            // Locked columns are skipped unless the constraint is overruled. Their
                            // names are collected for one message instead.
                            if (GlobalVariable.ConstraintOverruled || !grid.FocusedSplit.DisplayColumns[columnNames[j]].Locked)
                            {
                                grid[rowIndeces[i], columnNames[j]] = string.Empty;
                                grid[rowIndeces[i], columnNames[j]] = "";
                                // UpdateData runs after each cleared cell, so the change is pushed
                                // before the next cell is visited.
                                grid.UpdateData();
                            }
                            else
                            {
                                // The IndexOf test keeps each locked column name in the comma list
                                // only once.
                                if (stLocked.Length == 0) stLocked = columnNames[j].Trim();
                                else if (stLocked.IndexOf(columnNames[j]) == -1) stLocked = stLocked + ", " + columnNames[j];
                            }
                        }
                        ecSetAuditTrailColumnValues(grid, rowIndeces[i]);
                    }

                    // Formulas are re-evaluated for all cut rows, with "*" passed as the column
                    // selector.
                    ecColumnCustomExpressionEvaluatingSelectedRows(grid, rowIndeces,"*");

                    // The locked-column alert is shown at most once. SuppressErrorAlert stays true
                    // afterward, silencing later cut alerts until other code resets it.
                    if (!GlobalVariable.ConstraintOverruled && stLocked.Length > 0 && !GlobalVariable.SuppressErrorAlert)
                    {
                        MessageBox.Show("Cut/Delete is ignored on the ff locked column(s): " + stLocked.TrimStart(), System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                        GlobalVariable.SuppressErrorAlert = true;
                    }
                }
                grid.Update();
                grid.Refresh();
            }
            catch
            {
            }
            finally
            {
                // The clipboard is set in finally, so text gathered before an exception still
                // reaches the clipboard.
                if (noteText != null && noteText.Length > 0)
                    Clipboard.SetText(noteText);

                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Audit columns are matched by caption, ignoring case. On the add-new row, creation date
        /// and user are filled only when empty. Otherwise, modification date and user are always
        /// overwritten. Overrule columns are set only while ConstraintOverruled is true.
        /// </summary>
        public static void ecSetAuditTrailColumnValues(this C1TrueDBGrid grid, int rowIndex)
        {
            // The server date is fetched once, so every stamped column in the row gets the same
            // timestamp.
            DateTime serverDate = ecFunction.GetServerDate();
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                try {
                    // Any AddNewMode other than NoAddNew is treated as a new record, which selects
                    // the creation columns instead of the modification ones.
                    if (grid.AddNewMode != AddNewModeEnum.NoAddNew)
                    {
                        if (grid.Columns[i].Caption.ToLower() == "dateadd" || grid.Columns[i].Caption.ToLower() == "datecreated")
                        {
                            // This date is written through Columns[i].Value, which targets the
                            // grid's current row, while the user column below is written at
                            // rowIndex.
                            if (grid[rowIndex, i] == null || grid[rowIndex, i].ToString().Length == 0) grid.Columns[i].Value = serverDate;
                        }
                        else if (grid.Columns[i].Caption.ToLower() == "useradd" || grid.Columns[i].Caption.ToLower() == "createdby")
                        {
                            if (grid[rowIndex, i] == null || grid[rowIndex, i].ToString().Length == 0) grid[rowIndex, i] = GlobalVariable.UserId;
                        }
                    }
                    else
                    {
                        if (grid.Columns[i].Caption.ToLower() == "datechange" || grid.Columns[i].Caption.ToLower() == "datemodified")
                        {
                            grid[rowIndex, i] = serverDate;
                        }
                        else if (grid.Columns[i].Caption.ToLower() == "userchange" || grid.Columns[i].Caption.ToLower() == "modifiedby")
                        {
                            grid[rowIndex, i] = GlobalVariable.UserId;
                        }
                    }
                    // The overrule columns are checked apart from the add/modify choice, so a row
                    // can get both kinds of stamp in one call.
                    if (GlobalVariable.ConstraintOverruled)
                    {
                        if (grid.Columns[i].Caption.ToLower() == "dateoverruled")
                        {
                            grid[rowIndex, i] = serverDate;
                        }
                        else if (grid.Columns[i].Caption.ToLower() == "overruledby")
                        {
                            grid[rowIndex, i] = GlobalVariable.Overruledby;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The try sits inside the loop, so a failing column shows its message and the
                    // remaining columns are still stamped.
                    MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }
        }

        /// <summary>
        /// Copy has three cases: all rows as text; no selection, which copies the focused cell
        /// alone; or the current selection as delimited text.
        /// </summary>
        public static void ecCopy(this C1TrueDBGrid grid, bool withColumnHeader = false, bool allRows = false)
        {
            try
            {
                
                if (allRows)
                {
                    Clipboard.SetText(ecCopySelectedCellsToText(grid,  withColumnHeader, allRows));
                }
                else if (grid.SelectedRows.Count ==0 && grid.SelectedCols.Count ==0)
                {
                    // SetDataObject with true keeps the text on the clipboard after the
                    // application exits. An active edit instead clears both the clipboard and
                    // SelectedCellValues.
                    if (!grid.EditActive )
                        Clipboard.SetDataObject(grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value.ToString(), true);
                    else
                    {
                        MessageBox.Show("Please use Rigth-click Copy/Paste when grid's EditActive is true");
                        Clipboard.Clear();
                        GlobalVariable.SelectedCellValues = null;
                    }

                }
                else
                {
                    Clipboard.SetText(ecCopySelectedCellsToText(grid, withColumnHeader, false));
                }
            }
            catch
            {
            }
            finally
            {
                // The cursor is reset here even though this method never sets it.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Builds escaped, delimited text from grid cells: rows are joined by Environment.NewLine
        /// and cells by GlobalVariable.CopyPasteDelimiter. An optional header line of DataField
        /// names comes first.
        /// </summary>
        public static string ecCopySelectedCellsToText(this C1TrueDBGrid grid, bool withColumnHeader= false, bool allRows = false)
        {
            //copy selected rows to clipboard
            string[] columnNames;
            int[] rowIndeces;
            if (allRows) rowIndeces = ecGetAllRowIndeces(grid);
            else rowIndeces = ecGetSelectedRowIndeces(grid);
            string noteText = string.Empty;
            
            // Because | binds tighter than &&, this reads SelectedCols == 0 && (SelectedRows > 0 |
            // allRows). So allRows with some columns selected still copies only those columns.
            if (grid.SelectedCols.Count == 0 && grid.SelectedRows.Count > 0 | allRows)
            {
                //only with row selected, we select all visible columns' field names 
                columnNames = ecGetAllVisibleDataFieldColumns(grid);
            }
            else columnNames = ecGetSelectedColumns(grid, true);

            for (int i = 0; i < rowIndeces.Length; i++)
            {
                // The header is written once, before the first row, and then the flag is cleared.
                // Tabs and line breaks inside names become spaces so they cannot break the layout.
                if (withColumnHeader)
                {
                    for (int j = 0; j < columnNames.Length; j++)
                    {
                        if (noteText.Length > 0) noteText += GlobalVariable.CopyPasteDelimiter;
                        noteText += columnNames[j].Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                    }
                    withColumnHeader = false;
                }

                for (int j = 0; j < columnNames.Length; j++)
                {
                    // The first cell of a row gets a newline prefix unless nothing has been
                    // written yet. For two rows of one column, "1" then "2", the text is "1" +
                    // NewLine + "2". Each cell is escaped by CopyPasteParser.Escape.
                    if ((noteText.Length > 0 || i > 0) && j == 0) noteText += Environment.NewLine + CopyPasteParser.Escape(grid[rowIndeces[i], columnNames[j]].ToString());
                    else if (j>0) noteText += GlobalVariable.CopyPasteDelimiter + CopyPasteParser.Escape(grid[rowIndeces[i], columnNames[j]].ToString());
                    else noteText = CopyPasteParser.Escape(grid[rowIndeces[i], columnNames[j]].ToString());
                }
            }
            return noteText;
        }

        /// <summary>
        /// Paste parses the clipboard into SelectedCellValues and writes it over existing rows from
        /// the current or selected position, appending the rest when the grid runs out.
        /// rowsAffected is set from the parsed row count.
        /// </summary>
        public static void ecPaste(this C1TrueDBGrid grid, out int rowsAffected)
        {
            int erroneous = 0;
            Form frm = grid.FindForm();
            string ParentControlName = ecExtender.ecGetParentControlName(grid);
            int srcRow = 0;
            rowsAffected = 0;
            C1TrueDBGrid parentGrid = null;
            // A grid with a parent control finds the parent grid on its own form, or failing that
            // on the owner form. It remembers the parent's current row so that row can be restored
            // during the paste, and the paste is abandoned if the parent grid has no current row.
            if (ParentControlName.Length > 0 && ParentControlName != grid.Name)
            {
                parentGrid = (C1TrueDBGrid)ecFunction.FindControlRecursively(frm, ParentControlName);
                if (parentGrid == null) parentGrid = (C1TrueDBGrid)ecFunction.FindControlRecursively(frm.Owner, ParentControlName);
                if (parentGrid != null)
                {
                    if (!ecIsEof(parentGrid)) srcRow = parentGrid.Row;
                    else
                    {
                        MessageBox.Show("No currently selected row for the parent grid: " + ecName(parentGrid), "Paste Exception");
                        return;
                    }
                }
            }

            // A read-only grid returns silently with rowsAffected still 0, and so does a paste
            // with neither clipboard text nor stored cell values.
            if (!grid.AllowUpdate) return;
            if (!Clipboard.ContainsText() && (GlobalVariable.SelectedCellValues == null || GlobalVariable.SelectedCellValues.Length == 0)) return;
            Cursor.Current = Cursors.WaitCursor;

            string[] csLookupColumns = null;

            int rowIndex = grid.Row;
            // "PasteBegin" stays true for the whole paste. The finally block resets it and
            // "PasteErrorHide" even after an exception.
            ecExtender.ecSetHashTableValueToControlTag(grid, "PasteBegin", true);
            try
            {
                // The clipboard is parsed afresh here, replacing any values stored by an earlier
                // copy or paste.
                GlobalVariable.SelectedCellValues = ecCopyClipboardTextToStringArray();
                ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);
                string[] columnNames;
                int[] rowIndeces;
                int selectedRowFromIndex = grid.Row;
                int selectedRowToIndex = grid.Row;
                // Selected rows are the targets when any exist. Otherwise rows run from the
                // current row, capped at the rows left. With RowCount 10, Row 7 and 5 clipboard
                // rows, the test 10 > 12 fails and rows 7, 8 and 9 are used.
                if (grid.SelectedRows.Count > 0) rowIndeces = ecGetSelectedRowIndeces(grid, out selectedRowFromIndex, out selectedRowToIndex);
                else
                {
                    //paste will start on the row where the last row was copied. 
                    //destination grid has rows equal or exceeds rows of the source grid
                    if (grid.RowCount > grid.Row + GlobalVariable.SelectedCellValues.GetLength(0)) rowIndeces = new int[GlobalVariable.SelectedCellValues.GetLength(0)];
                    //destination grid row is less that source grid. limit to the remaining rows of the destination grid
                    else rowIndeces = new int[grid.RowCount - grid.Row ];

                    for (int i = 0; i < rowIndeces.Length; i++) rowIndeces[i] = grid.Row + i;
                }
                // Without selected columns, targets are the visible display columns from the
                // focused one rightward, as many as the clipboard has columns. Hidden columns are
                // skipped. With 3 clipboard columns, focus on column 4 of 6 and column 5 hidden,
                // the targets are columns 4 and 6, and the array is shrunk to 2.
                if (grid.SelectedCols.Count > 0) columnNames = ecGetSelectedColumns(grid, true);
                else
                {
                    columnNames = new string[GlobalVariable.SelectedCellValues.GetLength(1)];

                    int x = 0;
                    for (int i = 0; grid.Col + i < grid.FocusedSplit.DisplayColumns.Count; i++)
                    {
                        if (grid.FocusedSplit.DisplayColumns[grid.Col + i].Visible)
                        {
                            columnNames[x] = grid.FocusedSplit.DisplayColumns[grid.Col + i].DataColumn.DataField;
                            x++;
                            if (x >= columnNames.Length) break;
                        }
                    }
                    if (x < columnNames.Length) Array.Resize(ref columnNames, x);
                }

                // The inner if owns the first else (locked message), and the outer if owns the
                // second else, the block paste. A single-cell paste truncates string columns to
                // DataWidth and writes only when the text differs.
                if (columnNames.Length == 0) if (!grid.FocusedSplit.DisplayColumns[grid.Col].Locked)
                    {
                        if (grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].Name].Value == null ||
                            grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].Name].Value.ToString() != Clipboard.GetText())
                        {
                            if (grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataType.UnderlyingSystemType.Name == "String")
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].Name].Value = ecExtender.ecLeft(Clipboard.GetText(), grid.Columns[grid.Col].DataWidth);
                            else
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].Name].Value = Clipboard.GetText();
                            ecColumnCustomExpressionEvaluating(grid, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField, csLookupColumns);
                            ecSetAuditTrailColumnValues(grid, grid.Row);
                        }
                    }
                    else MessageBox.Show("Destination grid or column is locked, copy/paste is not permitted.", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                else
                {
                    // Existing rows are overwritten here. When the grid is at end of file, the
                    // else branch appends every clipboard row through ecInsertCopiedCell instead.
                    if (!ecIsEof(grid))
                    {
                        // x is the clipboard row and stCellValuesColMax the clipboard column. Both
                        // wrap to 0, so a smaller block repeats across a larger target. A 1×2
                        // block {A,B} pasted over 3 columns gives A,B,A on every row.
                        int x = 0;
                        int stValueOffset = 0;
                        //row index in the destination grid, incremented by 1 every iteration
                        for (int j = 0; j < rowIndeces.Length; j++)
                        {
                            int stCellValuesColMax = 0;
                            bool hasChanges = false;
                            // Row and Bookmark are both moved to the target row before its cells
                            // are written.
                            grid.Row = rowIndeces[j];
                            grid.Bookmark = rowIndeces[j];
                            //column name of the destination grid
                            for (int i = 0; i < columnNames.Length; i++)
                            {
                                // Locked columns are skipped, but the clipboard column index still
                                // advances, so later cells stay aligned with their destination
                                // positions.
                                if (!grid.FocusedSplit.DisplayColumns[columnNames[i]].Locked)
                                {
                                    //assign cell value to the targeted Grid.Columns ' RowIndex x ColumnNames i
                                    //where x is 0 base integer, i is a 0 based integer representing items stored 2 dimensional array of strings, selectedcelsvalues
                                    //copying values to the destination grid
                                    if (GlobalVariable.SelectedCellValues != null && GlobalVariable.SelectedCellValues.Length > 0)
                                    {
                                        if (GlobalVariable.SelectedCellValues.GetLength(1) <= stCellValuesColMax) stCellValuesColMax = 0;
                                        // Null entries come from clipboard rows shorter than the
                                        // widest row. They clear the destination cell.
                                        if (GlobalVariable.SelectedCellValues[x, stCellValuesColMax] == null)
                                        {
                                            grid[rowIndeces[j], columnNames[i]] = null;
                                            hasChanges = true;
                                        }
                                        else
                                        {
                                            if (grid[rowIndeces[j], columnNames[i]].ToString() != GlobalVariable.SelectedCellValues[x, stCellValuesColMax].ToString())
                                            {
                                                // String columns are truncated to DataWidth, and a
                                                // lone "-" in a numeric column becomes 0.
                                                // Convertible text is assigned as is. Only the first
                                                // type mismatch of the whole paste is reported, and
                                                // later mismatches are skipped silently.
                                                if (grid.Columns[columnNames[i]].DataType.UnderlyingSystemType.Name == "String")
                                                    grid[rowIndeces[j], columnNames[i]] = ecExtender.ecLeft(GlobalVariable.SelectedCellValues[x, stCellValuesColMax], grid.Columns[columnNames[i]].DataWidth);
                                                else if (ecExtender.ecIsDataTypeNumeric(grid.Columns[columnNames[i]].DataType.UnderlyingSystemType.Name) && GlobalVariable.SelectedCellValues[x, stCellValuesColMax].Trim() == "-")
                                                    grid[rowIndeces[j], columnNames[i]] = 0;
                                                else if (ecExtender.ecCanConvert(grid.Columns[columnNames[i]].DataType.UnderlyingSystemType.Name, GlobalVariable.SelectedCellValues[x, stCellValuesColMax])) grid[rowIndeces[j], columnNames[i]] = GlobalVariable.SelectedCellValues[x, stCellValuesColMax];
                                                else if (GlobalVariable.SelectedCellValues[x, stCellValuesColMax].Length > 0 && erroneous == 0)
                                                {
                                                    ecFunction.MessageBoxOnTop("Type mismatched on column: " + columnNames[i] + ". Cannot convert " + GlobalVariable.SelectedCellValues[x, stCellValuesColMax] + " to " + grid.Columns[columnNames[i]].DataType.UnderlyingSystemType.Name, "Copy/paste validation");
                                                    erroneous++;
                                                }
                                                // Formulas are re-evaluated and the row is marked
                                                // changed even when a mismatched value was not
                                                // written.
                                                ecColumnCustomExpressionEvaluating(grid, columnNames[i], csLookupColumns);
                                                hasChanges = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no parsed values, the whole clipboard text is
                                        // written into each target cell.
                                        grid[rowIndeces[j], columnNames[i]] = Clipboard.GetText();
                                    }

                                    if (parentGrid != null)
                                    {
                                        // If writing into this child grid moved the parent grid
                                        // off its remembered row, the parent is put back and the
                                        // child's row and bookmark are set again.
                                        if (srcRow != parentGrid.Row)
                                        {
                                            parentGrid.Row = srcRow;
                                            grid.Row = rowIndeces[j];
                                            grid.Bookmark = rowIndeces[j];
                                        }
                                    }

                                    // Lookup validation runs per cell only for small pastes: fewer
                                    // than 20 rows, or fewer than 100 when TableLookupValidation
                                    // is on.
                                    if (rowIndeces.Length < 20 || (GlobalVariable.TableLookupValidation && rowIndeces.Length < 100))
                                        LookupViewerValidating(grid, columnNames[i]);
                                }

                                // This sits inside the column loop, so once a row has a change,
                                // the audit stamp is written again for each of that row's
                                // remaining columns.
                                if (hasChanges) ecSetAuditTrailColumnValues(grid, rowIndeces[j]);
                                stCellValuesColMax++;
                            }
                            x++;

                            // Wrapping x repeats the clipboard rows when the target has more rows
                            // than the clipboard.
                            if (GlobalVariable.SelectedCellValues != null && GlobalVariable.SelectedCellValues.GetLength(0) <= x) x = 0;

                            stValueOffset++;
                            // Once the paste reaches the grid's last row with no rows selected and
                            // AddNew allowed, the clipboard rows not yet pasted are appended. The
                            // already pasted rows (stValueOffset) are skipped, and the loop stops.
                            // A header-matching first row is treated as column names.
                            if (grid.RowCount <= selectedRowToIndex + stValueOffset && (grid.SelectedRows.Count) < 1 && grid.AllowAddNew)
                            {
                                if (ecIsColumnHeaderMatched(grid, GlobalVariable.SelectedCellValues))
                                    ecInsertCopiedCell(grid, true, false, stValueOffset, GlobalVariable.SelectedCellValues);
                                else
                                    ecInsertCopiedCell(grid, false, false, stValueOffset, GlobalVariable.SelectedCellValues);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (ecIsColumnHeaderMatched(grid, GlobalVariable.SelectedCellValues))
                            ecInsertCopiedCell(grid, true, false, 0, GlobalVariable.SelectedCellValues);
                        else
                            ecInsertCopiedCell(grid, false, false, 0, GlobalVariable.SelectedCellValues);
                    }
                }
                // rowsAffected is the clipboard row count, not the number of cells actually
                // changed.
                if (GlobalVariable.SelectedCellValues != null) rowsAffected = GlobalVariable.SelectedCellValues.GetLength(0);
                // The original row and bookmark are restored, so the user's position does not jump
                // to the last pasted row.
                grid.Row = rowIndex;
                grid.Bookmark = rowIndex;

            }
            catch
            {
            }
            finally
            {
                ecExtender.ecSetHashTableValueToControlTag(grid, "PasteBegin", false);
                ecExtender.ecSetHashTableValueToControlTag(grid, "PasteErrorHide", false);
                Cursor.Current = Cursors.Default;
            }
        }

        private static void grid_Error(object sender, C1.Win.C1TrueDBGrid.ErrorEventArgs e)
        {
        }

        /// <summary>
        /// Builds a DataTable from the clipboard or stArray and drops the first startingRow rows,
        /// which were already pasted. Without AddNew, it trims trailing rows to fit the grid rows
        /// from the current row down. It keeps only CopyPasteNoOfColumnsToPaste columns, then
        /// passes the table to ecCopyRowsToGrid.
        /// </summary>
        public static void ecInsertCopiedCell(this C1TrueDBGrid grid, bool withHeader, bool owerwrite, int startingRow = 0, string[,] stArray = null)
        {
            using (DataTable dt = ecCopyClipboardTextToDataTable(grid, withHeader, stArray))
            {
                if (startingRow > 0)
                {
                    // Removing index 0 repeatedly drops the leading rows. AcceptChanges then marks
                    // the remaining rows unchanged.
                    for (int i=0; i < startingRow;i++) dt.Rows.RemoveAt(0);
                    dt.AcceptChanges();
                }

                //limit destination grid's ContentRows match destination grid's RowCount
                //avoids grid error when updating
                if (!grid.AllowAddNew && (grid.RowCount - grid.Row) < dt.Rows.Count)
                    while ((grid.RowCount - grid.Row) < dt.Rows.Count) dt.Rows[dt.Rows.Count - 1].Delete();

                
                //remove columns of clipboard needing to be copied to grid
                if (GlobalVariable.CopyPasteNoOfColumnsToPaste > 0 && dt.Columns.Count > GlobalVariable.CopyPasteNoOfColumnsToPaste)
                {
                    // Columns are removed from the right. With 5 columns and a limit of 3, indexes
                    // 4 and 3 go and columns 0 to 2 stay.
                    for (int i = dt.Columns.Count; i > GlobalVariable.CopyPasteNoOfColumnsToPaste; i--)
                        dt.Columns.RemoveAt(i - 1);
                }

                ecCopyRowsToGrid(grid, dt, owerwrite, startingRow);
            }
        }

        /// <summary>
        /// Same as ecInsertCopiedCell, except the column count is not limited by
        /// CopyPasteNoOfColumnsToPaste.
        /// </summary>
        public static void ecInsertCopiedCell2(this C1TrueDBGrid grid, bool withHeader, bool owerwrite, int startingRow = 0, string[,] stArray = null)
        {
            using (DataTable dt = ecCopyClipboardTextToDataTable(grid, withHeader, stArray))
            {
                if (startingRow > 0)
                {
                    for (int i = 0; i < startingRow; i++) dt.Rows.RemoveAt(0);
                    dt.AcceptChanges();
                }

                //limit destination grid's ContentRows match destination grid's RowCount
                //avoids grid error when updating
                if (!grid.AllowAddNew && (grid.RowCount - grid.Row) < dt.Rows.Count)
                    while ((grid.RowCount - grid.Row) < dt.Rows.Count) dt.Rows[dt.Rows.Count - 1].Delete();

                ecCopyRowsToGrid(grid, dt, owerwrite, startingRow);
            }
        }

        /// <summary>
        /// Parses clipboard text into a rows × columns string array. Its width is the widest of the
        /// first 100 rows, and cells in narrower rows stay null. Returns null if parsing fails
        /// before the array is allocated.
        /// </summary>
        private static string[,] ecCopyClipboardTextToStringArray()
        {
            string[,] stArray = null;

            try
            {
                string clipboardText = Clipboard.GetText();
                while (ecExtender.ecRight(clipboardText, 1) == "\n") clipboardText = clipboardText.Substring(0, clipboardText.Length - 1);

                string[] rows = CopyPasteParser.NewLineSplit(clipboardText);
                char copyPasteDelimiter = GlobalVariable.CopyPasteDelimiter;

                //validate delimiter of clipboard
                if (rows[0]!= null)
                {
                    // The first row checks the configured delimiter: tab or comma is kept when it
                    // splits into at least as many fields as the other. For example, a tab setting
                    // with first row "a,b,c" gives 1 field against 3, so the delimiter dialog
                    // opens unless hidden, and the delimiter is re-read afterward.
                    int tabSplitCount = CopyPasteParser.TabSplit(rows[0]).Length;
                    int commaSplitCount = CopyPasteParser.CsvSplit(rows[0]).Length;
                    if (tabSplitCount >= commaSplitCount && copyPasteDelimiter == '\t') tabSplitCount = commaSplitCount;
                    else if (commaSplitCount >= tabSplitCount && copyPasteDelimiter == ',') commaSplitCount = tabSplitCount;
                    else
                    {
                        if (!GlobalVariable.CopyPasteDelimiterHiden)
                        {
                            CopyPasteDelimeter copyPasteDelimiterFrm = new CopyPasteDelimeter();
                            copyPasteDelimiterFrm.ShowDialog();
                            copyPasteDelimiter = GlobalVariable.CopyPasteDelimiter;
                        }
                    }
                }

                int MinColumns = 0;
                int csColumnCount = 0;
                int csMaxRows = rows.Length;
                // Only the first 100 rows are measured to size the array's columns.
                if (csMaxRows > 100) csMaxRows = 100; //limited the determination of stArray column count to only 100 rows
                for (int i = 0; i < csMaxRows; i++)
                {
                    //returns a string array with no. of elements the same as no of csv values
                    if (copyPasteDelimiter == '\t') csColumnCount = CopyPasteParser.TabSplit(rows[i]).Length;
                    else if (copyPasteDelimiter == ',') csColumnCount = CopyPasteParser.CsvSplit(rows[i]).Length;
                    else csColumnCount = rows[i].Split(copyPasteDelimiter).Length;
                    if (csColumnCount > MinColumns) MinColumns = csColumnCount;
                }

                //initialize string array using the array dimensions to be the same that of the clipboard strings
                stArray = new string[rows.Length, MinColumns];

                //covert clipbord to string array
                int startRow = 0;
                foreach (string row in rows)
                {
                    string[] columns = new string[0];
                    if (copyPasteDelimiter == '\t') columns = CopyPasteParser.TabSplit(row);
                    else if (copyPasteDelimiter == ',') columns = CopyPasteParser.CsvSplit(row);
                    else columns = row.Split(copyPasteDelimiter);


                    
                    //limit row element to GlobalVariable.CopyPasteNoOfColumnsToCopy
                    if (copyPasteDelimiter == ' ' && GlobalVariable.CopyPasteNoOfColumnsToCopy > 0 && columns.Length > GlobalVariable.CopyPasteNoOfColumnsToCopy)
                    {
                        //row element swapping: swaps a rowElement from backwards
                        string[] tempColRow = columns;
                        //swapping count corresponds to the copypastenoOfColumnsToPaste
                        int swapCount = GlobalVariable.CopyPasteNoOfColumnsToCopy;
                        //row element index: initialized to no of element EOL
                        int swapCursor = tempColRow.Length;
                        //resize coldata
                        columns = new string[swapCount];
                        //value concatenation
                        //loop starts at end of element()
                        for (int j = swapCount; j > 0; j--)
                        {
                            columns[j - 1] = tempColRow[(swapCursor - 1)];
                            swapCursor--;
                        }
                        string colRow = tempColRow[0];
                        //loop starting from element sequence at index of 1
                        for (int j = 1; j <= swapCursor; j++)
                        {
                            colRow = colRow + copyPasteDelimiter + tempColRow[j];
                        }
                        columns[0] = colRow;
                    }

                    // Each field is unescaped and has trailing CR/LF trimmed before it is stored.
                    for (int i = 0; i < columns.GetLength(0); i++)
                        stArray[startRow, i] = CopyPasteParser.Unescape(columns[i]).TrimEnd('\n', '\r');

                    startRow++;
                }
            }
            catch (FormatException)
            {
                // Only FormatException is caught here, and then the array is returned as far as it
                // was filled. Other exceptions reach the caller.
                MessageBox.Show("The data you pasted is in the wrong format for the cell", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return stArray;
        }

    }


    #endregion

}
