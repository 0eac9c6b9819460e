/*
 * Attaches event handlers to every C1FlexGrid that the container control returns through
 * IRecordViewer, then fills or guards their cells from settings kept in the grid and column tag
 * hash tables. When a row is added, it gives auto-incremented columns the next number with
 * padding, prefix and suffix, and then fills column default values. After each edit it stamps
 * audit columns with the current user and time. Before a delete it blocks rows that are not newly
 * added unless the grid allows it. A cell button opens a file, font, color or lookup dialog, as
 * the column setting says, and writes the result into the cell.
 */
using System;
using System.Windows.Forms;
using System.Data;

using C1.Win.C1FlexGrid;
using System.Drawing;
using System.ComponentModel;
using System.Collections;


namespace GarreNia
{
    class c1FlexGridEventHandler
    {
        /// <summary>
        /// Setup casts this control to IRecordViewer, so the container passed to the constructor
        /// must implement that interface or the cast throws InvalidCastException.
        /// </summary>
        Control m_Container;
        IRecordViewer m_IRecordViewer;
        C1FlexGrid[] c1Arr;
        /// <summary>
        /// The three dialogs are created on first use and then reused. The file dialog therefore
        /// keeps its last FileName, which the cell button handler compares against.
        /// </summary>
        OpenFileDialog openFileDialog1 = null;
        FontDialog fontDialog1 = null;
        ColorDialog colorDialog1 = null;
        Point _ptStartDrag = new System.Drawing.Point();
        long _dragRow;

        /// <summary>
        /// One parser shared by all grids; EvaluateExpression sets its ActiveControl before each
        /// evaluation so expressions resolve against the grid in use.
        /// </summary>
        ecParser ecParser1 = null;

        /// <summary>
        /// Returned as the value of the getsystemgroupid() default keyword.
        /// </summary>
        String m_GroupID = String.Empty;

        bool lookupViewerValidated = false;

        int parentRowIndex = -1;

        /// <summary>
        /// The parser and group ID are stored before Setup runs, because the handlers that Setup
        /// attaches use both.
        /// </summary>
        public c1FlexGridEventHandler(Control containerControl, DataSet hiddenDataSet, String groupID)
        {
            m_Container = containerControl;
            ecParser1 = new ecParser();
            m_GroupID = groupID;
            Setup();
        }
        private void Setup()
        {
            m_IRecordViewer = (IRecordViewer)m_Container;
            // The array is read once here, so only the grids it holds at construction time get
            // handlers.
            c1Arr = m_IRecordViewer.GetC1FlexGridArray();
            SetEventHandler();
        }

        private void SetEventHandler()
        {
            for (int c = 0; c < c1Arr.Length; c++)
            {
                c1Arr[c].CellButtonClick += new RowColEventHandler(c1FlexGridEventHandler_CellButtonClick);
                c1Arr[c].AfterAddRow += new RowColEventHandler(c1FlexGridEventHandler_AfterAddRow);
                c1Arr[c].AfterEdit += new RowColEventHandler(c1FlexGridEventHandler_AfterEdit);
                c1Arr[c].BeforeDeleteRow += new RowColEventHandler(c1FlexGridEventHandler_BeforeDeleteRow);
                c1Arr[c].CausesValidation = true;
            }
        }

        /// <summary>
        /// Cancels the delete and shows a message when the grid's AllowOldRowDelete tag value is
        /// not true and the underlying DataRow is not in the Added state. Rows added since the last
        /// save can therefore always be deleted.
        /// </summary>
        void c1FlexGridEventHandler_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            C1FlexGrid activeGrid = (C1FlexGrid)sender;
            
            if (!activeGrid.ecGetHashTableValueFromControlTag<bool>("AllowOldRowDelete"))
            {
                if(activeGrid.ecGetUderlyingDataRowFromDataset().RowState != DataRowState.Added)
                {
                    e.Cancel = true;
                    MessageBox.Show("Saved records are no longer allowed to be deleted in this table", "Before Delete Row", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    return;
                }
            }
        }

        void c1FlexGridEventHandler_AfterEdit(object sender, RowColEventArgs e)
        {
            SetAuditTrailColumnValues((C1FlexGrid)sender);
        }
        /// <summary>
        /// Auto-increment runs first and defaults are applied with overwrite off, so a column
        /// filled by auto-increment keeps its number even if it also has a default.
        /// </summary>
        void c1FlexGridEventHandler_AfterAddRow(object sender, RowColEventArgs e)
        {
            SetAutoIncrementColumnValue((C1FlexGrid)sender);
            SetColumnDefaultValues((C1FlexGrid)sender,false);
        }

        String lastActiveGridName = String.Empty;
        String currentActiveGridName = String.Empty;
        int rowIndexOfEditedRow = 0;
        int customLockCounter = 0;
        
        /// <summary>
        /// The column tag is checked for FileDialog, FontDialog, ColorDialog and then LookupViewer,
        /// and only the first match is handled. The first three also need the value "Open".
        /// </summary>
        void c1FlexGridEventHandler_CellButtonClick(object sender, RowColEventArgs e)
        {
            C1FlexGrid activeGrid = (C1FlexGrid)sender;

            if (activeGrid.ecHasControlColumnTagHashTableContains(activeGrid.Cols[e.Col].Name, "FileDialog")
                && activeGrid.ecGetHashTableObjectValueFromColumnTag<String>(activeGrid.Cols[e.Col].Name, "FileDialog") == "Open")
            {
                if (openFileDialog1 == null)
                    openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

                // The cell is written only when FileName changes. Cancelling leaves the old name
                // in place, and so does choosing the same file again, so in both cases the cell
                // keeps its value.
                String last = openFileDialog1.FileName;
                openFileDialog1.ShowDialog();
                if (openFileDialog1.FileName != last)
                    activeGrid[e.Row, e.Col] = openFileDialog1.FileName;
            }
            else if (activeGrid.ecHasControlColumnTagHashTableContains(activeGrid.Cols[e.Col].Name, "FontDialog")
                && activeGrid.ecGetHashTableObjectValueFromColumnTag<String>(activeGrid.Cols[e.Col].Name, "FontDialog") == "Open")
            {
                if (fontDialog1 == null)
                    fontDialog1 = new FontDialog();

                if (fontDialog1.ShowDialog() == DialogResult.OK)
                {
                    if (fontDialog1.Font != null && fontDialog1.Font.ToString().Length > 0)
                    {
                        TypeConverter convFrom = TypeDescriptor.GetConverter(typeof(Font));
                        // The font is stored as the Font TypeConverter's string form, which the
                        // same converter can turn back into a Font.
                        String fontString = convFrom.ConvertToString(fontDialog1.Font);
                        activeGrid[e.Row, e.Col] = fontString;
                    }
                }
            }
            else if (activeGrid.ecHasControlColumnTagHashTableContains(activeGrid.Cols[e.Col].Name, "ColorDialog")
                && activeGrid.ecGetHashTableObjectValueFromColumnTag<String>(activeGrid.Cols[e.Col].Name, "ColorDialog") == "Open")
            {
                if (colorDialog1 == null)
                    colorDialog1 = new ColorDialog();

                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    Color color1 = new Color();
                    color1 = colorDialog1.Color;

                    if (colorDialog1.Color.ToString().Length > 0)
                    {
                        // Stores the color as a packed ARGB integer. For example, opaque red is
                        // stored as -65536.
                        activeGrid[e.Row, e.Col] = colorDialog1.Color.ToArgb();
                    }
                }
            }
            else if (activeGrid.ecHasControlColumnTagHashTableContains(activeGrid.Cols[e.Col].Name, "LookupViewer"))
            {
                // If a LookupFilter is set, it is evaluated against this grid and assigned to the
                // lookup viewer before the viewer is shown, so the list reflects the current row.
                String lookupFilter = activeGrid.ecGetHashTableObjectValueFromColumnTag<String>(activeGrid.Cols[e.Col].Name, "LookupFilter");
                if (lookupFilter != null)
                {
                    lookupFilter = EvaluateExpression(activeGrid, lookupFilter);
                    activeGrid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(activeGrid.Cols[e.Col].Name, "LookupViewer").FilterExpression = lookupFilter;
                }

                activeGrid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(activeGrid.Cols[e.Col].Name, "LookupViewer").ShowDialog();
                // Values are copied into the grid only when the user actually selected an item.
                if (activeGrid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(activeGrid.Cols[e.Col].Name, "LookupViewer").IsItemSelected)
                {
                    activeGrid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(activeGrid.Cols[e.Col].Name, "LookupViewer").CopyItemSelected(activeGrid);
                    this.lookupViewerValidated = false;
                }
            }
        }

        /// <summary>
        /// Points the shared parser at the given control and returns its evaluation of the formula.
        /// The ActiveControl setting stays in place after the call.
        /// </summary>
        private String EvaluateExpression(Control activeCtrl, String formula)
        {
            String d = String.Empty;
            ecParser1.ActiveControl = activeCtrl;
            d = ecParser1.EvaluateExpression(formula);
            return d;
        }

        /// <summary>
        /// For each column named in the grid's AutoIncrementedColumn tag, an empty or whitespace
        /// cell in the current row gets the highest value in the data source plus one. For example,
        /// a highest value of 41 gives 42. Then padding, prefix and suffix are applied.
        /// </summary>
        private void SetAutoIncrementColumnValue(C1FlexGrid grid)
        {
            if (grid.ecHasControlTagHashTableContains("AutoIncrementedColumn"))
            {
                String[] a = grid.ecGetHashTableValueFromControlTag<String[]>("AutoIncrementedColumn");

                if (a != null)
                    for (int i = 0; i < a.Length; i++)
                    {
                        if (grid[grid.Row, a[i].ToString()] == null || grid[grid.Row, a[i].ToString()].ToString().Trim().Length == 0)
                        {
                            grid[grid.Row, a[i].ToString()] = grid.ecGetHighestColumnValueFromUnderlyingDatasource(a[i].ToString()) + 1;
                            SetColumnPadChr(grid, a[i].ToString());

                        }
                    }
            }
        }

        /// <summary>
        /// Reshapes one column of the current row in a fixed order: left padding, right padding,
        /// prefix, then suffix. Each step reads the cell value the step before it left.
        /// </summary>
        private void SetColumnPadChr(C1FlexGrid grid, String columnName)
        {
            if (grid.ecHasControlColumnTagHashTableContains(columnName, "PrePadChr"))
            {
                int i = 0;
                ArrayList a = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "PrePadChr");
                // The setting's first entry holds the pad character at index 0 and a width
                // expression at index 1. The parser evaluates the width against the grid.
                char value = a.ecGetArrayListValue(i, 0).ecToChr();
                String newValue = a.ecGetArrayListValue(i, 1).ToString();

                newValue = ecParser1.EvaluateExpression(grid, newValue);

                // Pads only when the trimmed value is shorter than the width. For example, "42"
                // with '0' and width 6 becomes "000042".
                if (grid[grid.Row, columnName].ToString().Trim().Length < newValue.ecToNumber<int>())
                    grid[grid.Row, columnName] = grid[grid.Row, columnName].ToString().PadLeft(newValue.ecToNumber<int>(), value);

            }

            if (grid.ecHasControlColumnTagHashTableContains(columnName, "PostPadChr"))
            {
                int i = 0;
                ArrayList a = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(columnName, "PostPadChr");

                char value = a.ecGetArrayListValue(i, 0).ecToChr();
                String newValue = a.ecGetArrayListValue(i, 1).ToString();

                newValue = ecParser1.EvaluateExpression(grid, newValue);

                // Same rule on the right: "42" with '-' and width 5 becomes "42---".
                if (grid[grid.Row, columnName].ToString().Trim().Length < newValue.ecToNumber<int>())
                    grid[grid.Row, columnName] = grid[grid.Row, columnName].ToString().PadRight(newValue.ecToNumber<int>(), value);
            }

            if (grid.ecHasControlColumnTagHashTableContains(columnName, "Prefix"))
            {
                // Global variables are replaced before the prefix is evaluated.
                String value = ecParser1.EvaluateExpression(grid.ecGetHashTableObjectValueFromColumnTag<String>(columnName, "Prefix").ecReplaceGlobalVariables());

                // The prefix is added only when it does not already appear anywhere in the value,
                // so repeated calls do not stack it. For example, "INV-" with "000042" gives
                // "INV-000042".
                if (grid[grid.Row, columnName].ToString().IndexOf(value) == -1)
                    grid[grid.Row, columnName] = value + grid[grid.Row, columnName].ToString().TrimEnd();

            }
            if (grid.ecHasControlColumnTagHashTableContains(columnName, "Suffix"))
            {
                String value = ecParser1.EvaluateExpression(grid.ecGetHashTableObjectValueFromColumnTag<String>(columnName, "Suffix").ecReplaceGlobalVariables());

                if (grid[grid.Row, columnName].ToString().IndexOf(value) == -1)
                    grid[grid.Row, columnName] = grid[grid.Row, columnName].ToString().TrimEnd() + value;

            }

        }

        /// <summary>
        /// Walks the grid's ColumnDefaultValue list of (column, default) pairs. A default is
        /// written only into an empty cell unless overideExistingValue is true. Keywords are
        /// matched after trimming and lowercasing, and any other text is evaluated as an
        /// expression.
        /// </summary>
        private void SetColumnDefaultValues(C1FlexGrid grid, Boolean overideExistingValue)
        {
            ArrayList al = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnDefaultValue");
            if (al != null)
            {

                for (int i = 0; i < al.Count; i++)
                {
                    String columnName = al.ecGetArrayListValue(i, 0);
                    String d = al.ecGetArrayListValue(i, 1);

                    if (Convert.ToString(grid[grid.Row, columnName]).Length == 0 | overideExistingValue)
                    {
                        if (d.Trim().ToLower() == "guid" | d.Trim().ToLower() == "guid()" |d.Trim().ToLower() == "getguid()")
                        {
                            grid[grid.Row, columnName] = GuidGenerator.GetGuidSeq_NumOnly(12);
                        }
                        else if (d.Trim().ToLower() == "guid2" | d.Trim().ToLower() == "guid2()" | d.Trim().ToLower() == "getguid2()")
                        {
                            grid[grid.Row, columnName] = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
                        }
                        else if (d.Trim().ToLower() == "longguid" | d.Trim().ToLower() == "longguid()" | d.Trim().ToLower() == "getlongguid()")
                        {
                            grid[grid.Row, columnName] = System.Guid.NewGuid().ToString();
                        }
                        else if (d.Trim().ToLower() == "now" | d.Trim().ToLower() == "now()")
                        {
                            // "now" gives today's local date as a short date string with no time.
                            // The getdate() keywords ask the database server for its full date and
                            // time.
                            grid[grid.Row, columnName] = DateTime.Now.Date.ToShortDateString();
                        }
                        else if (d.Trim().ToLower() == "getdate()" | d.Trim().ToLower() == "getserverdate()" | d.Trim().ToLower() == "getcurrentdate()")
                        {
                            grid[grid.Row, columnName] = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null);
                        }
                        else if (d.Trim().ToLower() == "gettransactiondate()")
                        {
                            // Takes the TransactionDate with the highest SeqNo among rows whose
                            // Status is 'A' or null.
                            grid[grid.Row, columnName] = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE ISNULL(Status,'A')='A' ORDER BY SeqNo DESC ", null);
                        }
                        else if (d.Trim().ToLower() == "getsystemgroupid()")
                        {
                            grid[grid.Row, columnName] = m_GroupID;
                        }
                        else if (d.Trim().ToLower() == "space" | d.Trim().ToLower() == "space()")
                        {
                            // "space" writes an empty string, not a space character.
                            grid[grid.Row, columnName] = "";
                        }
                        else if (d.Trim().ToLower() == "getpreviousvalue()" | d.Trim().ToLower() == "previousvalue" | d.Trim().ToLower() == "getlagvalue()" | d.Trim().ToLower() == "lagvalue")
                        {
                            // Copies from the row above only when grid.Row - 1 is at least
                            // Rows.Fixed. Otherwise the cell is left as it is.
                            if (grid.Rows.Fixed <= grid.Row - 1)
                                grid[grid.Row, columnName] = grid[grid.Row - 1, columnName];
                        }
                        else if (d.Trim().ToLower() == "getnextvalue()" | d.Trim().ToLower() == "nextvalue" | d.Trim().ToLower() == "getleadvalue()" | d.Trim().ToLower() == "leadvalue")
                        {
                            // Copies from the row below only if such a row exists. On a newly
                            // appended last row there is none, so the cell stays empty.
                            if (grid.Rows.Count > grid.Row + 1)
                                grid[grid.Row, columnName] = grid[grid.Row + 1, columnName];
                        }

                        else
                            grid[grid.Row, columnName] = EvaluateExpression(grid, d);


                    }
                }
            }
        }

        /// <summary>
        /// If a createdby column exists and is empty in the current row, the row counts as new:
        /// Createdby and an empty datecreated are set, and the modified columns are skipped.
        /// Otherwise modifiedby and datemodified are rewritten on every edit. For example, the
        /// first edit of a new row fills Createdby, and the next edit updates modifiedby instead.
        /// </summary>
        private void SetAuditTrailColumnValues(C1FlexGrid grid)
        {
            bool newlyAddedItem = false;

            if (grid.ecGetColumnIndex("createdby") >= 0)
            {
                if (Convert.ToString(grid[grid.Row, "Createdby"]).Trim().Length == 0)
                {
                    grid[grid.Row, "Createdby"] = GlobalVariable.UserId;
                    if (grid.ecGetColumnIndex("datecreated") >= 0)
                    {
                        if (Convert.ToString(grid[grid.Row, "datecreated"]).Trim().Length == 0)
                            grid[grid.Row, "datecreated"] = DateTime.Now;
                    }
                    newlyAddedItem = true;
                }
            }
            // When there is no createdby column, every edit goes through this branch.
            if (!newlyAddedItem)
            {
                if (grid.ecGetColumnIndex("modifiedby") >= 0)
                {
                    grid[grid.Row, "modifiedby"] = GlobalVariable.UserId;
                    if (grid.ecGetColumnIndex("datemodified") >= 0)
                    {
                        grid[grid.Row, "datemodified"] = DateTime.Now;
                    }
                }
            }
        }
    }
}
