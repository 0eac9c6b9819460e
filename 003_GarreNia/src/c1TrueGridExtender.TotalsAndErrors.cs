/*
 * Extension methods for the ComponentOne C1TrueDBGrid that add journal-entry rows, find column
 * highs and lows, write footer totals and running balances, scale the grid, validate lookup
 * columns and record per-cell errors on the bound DataRow, and save or restore the current
 * position. Much of their configuration comes from hash tables kept in the grid's Tag and in each
 * column's tag, under keys such as AutoSumColumns, RunningBalance, LookupViewer, Prefix,
 * SortCondition, RowHeight and ColumnWidth. Journal-entry insertion runs LookupViewerValidating
 * before UpdateData, and that validation reports through ecSetColumnError, which writes onto the
 * underlying row. Restoring a position needs an earlier ecSaveBookMarkAndRowPosition call with the
 * same keys, and the saved sort is reapplied before the grid moves.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// MessageBoxOptions value cast from a raw flag and passed as the options of the
        /// constraint-violation message box in ecIsTableContraintsViolated.
        /// </summary>
        private const System.Windows.Forms.MessageBoxOptions MessageBoxTopMost = (System.Windows.Forms.MessageBoxOptions)0x40000;

        /// <summary>
        /// Appends one journal line as a new grid row. The amount goes to Debit or Credit according
        /// to the account column ID, and at most one subsidiary-ledger field is filled, chosen by
        /// SLType. The row is then checked through the lookup viewers and committed with
        /// UpdateData.
        /// </summary>
        public static void ecUpdateJournalEntryWithSLType(this C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID, int SLSeqNo, string AccountCodeLink, string DocGuidLink, string SLType, string BankAccountNo, string ContractNo, string UnitID, string ATC, string EntityCode, string ReferenceNo, string TransactionDate)
        {
            // A zero amount adds no row at all; negative amounts are written as given.
            if (Amount == 0) return;
            // The filter is cleared first so that MoveLast reaches the real last row rather than
            // the last visible one.
            grid.ecClearFilter();
            AccountCode = AccountCode.Trim();
            // Moving to the last row and then one row past it puts the cursor after every existing
            // row, where the new line's values are entered.
            grid.MoveLast();
            grid.Row = grid.Row + 1;
            grid.Select();
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;
            // ecIsDebit decides the side from the trimmed column ID. The other side is left
            // untouched, so the new row carries one amount only.
            if (ecExtender.ecIsDebit(AccountColID.Trim()))
                grid.Columns["Debit"].Value = Amount;
            else
                grid.Columns["Credit"].Value = Amount;
            grid.Columns["SLSeqNo"].Value = SLSeqNo;
            // The link GUID is stored only when the linked account equals the trimmed account
            // code. For example, link "1010" with code " 1010 " matches once the code is trimmed.
            if (AccountCodeLink == AccountCode)
                grid.Columns["DocGuidLink"].Value = DocGuidLink;
            // The one-letter code is compared case-sensitively, but the word form ignores case, so
            // "unit" and "UNIT" both select UnitID while "a" selects nothing. Any other SLType
            // fills no subsidiary column. SLType must not be null, because ToLower is called on it
            // whenever it is not the letter code.
            if (SLType == "A" || SLType.ToLower() == "unit")
                grid.Columns["UnitID"].Value = UnitID;
            else if (SLType == "B" || SLType.ToLower() == "bank")
                grid.Columns["BankAccountNo"].Value = BankAccountNo;
            else if (SLType == "C" || SLType.ToLower() == "contract")
                grid.Columns["ContractNo"].Value = ContractNo;
            grid.Columns["ATC"].Value = ATC;
            grid.Columns["EntityCode"].Value = EntityCode;
            grid.Columns["ReferenceNo"].Value = ReferenceNo;
            // A null date leaves whatever the new row already holds in TransactionDate.
            if (TransactionDate != null)
                grid.Columns["TransactionDate"].Value = TransactionDate;
            // Lookup validation runs before the commit so that matched lookup items can copy their
            // fields into this row; its error result is not checked here.
            grid.LookupViewerValidating();
            grid.UpdateData();
        }

        /// <summary>
        /// True only when each listed source SL column is found by ecGetColumnIndex at a position
        /// above 0.
        /// </summary>
        public static bool ecHasGridSourceContainsSLColumns(this C1TrueDBGrid grid)
        {
            if (grid.ecGetColumnIndex("AccountCodeLink") > 0 && grid.ecGetColumnIndex("DocGuidLink") > 0 && grid.ecGetColumnIndex("BankAccountNo") > 0
           && grid.ecGetColumnIndex("ContractNo") > 0 && grid.ecGetColumnIndex("DeptID") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Same test for the destination layout, which also needs SLSeqNo and SLType but not
        /// AccountCodeLink.
        /// </summary>
        public static bool ecHasGridDestinationContainsSLColumns(this C1TrueDBGrid grid)
        {
            if (grid.ecGetColumnIndex("SLSeqNo") > 0 && grid.ecGetColumnIndex("SLType") > 0 && grid.ecGetColumnIndex("DocGuidLink") > 0 && grid.ecGetColumnIndex("SLSeqNo") > 0 && grid.ecGetColumnIndex("BankAccountNo") > 0
           && grid.ecGetColumnIndex("ContractNo") > 0 && grid.ecGetColumnIndex("DeptID") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Keeps every row and zeroes only the Debit and Credit cells, so account codes and SL
        /// fields stay in place.
        /// </summary>
        public static void ecEmptyJournalEntry(this C1TrueDBGrid grid)
        {
            // Clearing the filter first makes RowCount and the row indexes cover every row, so no
            // row keeps an old amount.
            grid.ecClearFilter();
            for (int i = 0; i < grid.RowCount; i++)
            {
                grid[i, "Debit"] = 0;
                grid[i, "Credit"] = 0;
            }
        }

        /// <summary>
        /// Unlike ecEmptyJournalEntry, this removes the rows themselves: every row index is
        /// collected after the filter is cleared and passed to ecDeleteRowsFromGrid.
        /// </summary>
        public static void ecEmptyGrid(this C1TrueDBGrid grid)
        {
            grid.ecClearFilter();
            grid.ecDeleteRowsFromGrid(false, grid.ecGetAllRowIndeces());
            grid.Refresh();
        }



        public static bool ecHasErrors(this C1TrueDBGrid grid)
        {
            // RowCount is tested first, so an empty grid returns false without the datasource
            // being fetched. Otherwise the DataTable's HasErrors flag decides, and that flag is
            // set by row and column errors.
            if (grid.RowCount > 0 && grid.ecGetDatasource<DataTable>().HasErrors)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Searches the bound list for the row whose column equals i and makes it the single
        /// selected row. Find returns -1 when nothing matches, and the grid is then left as it is.
        /// </summary>
        public static void ecFindRow(this C1TrueDBGrid grid, string columnName, int i)
        {
            // The CurrencyManager exposes the bound list and its property descriptors, which
            // IBindingList.Find needs in order to search by column.
            CurrencyManager currencyManager1 = grid.BindingContext[grid.DataSource, grid.DataMember] as CurrencyManager;
            PropertyDescriptorCollection propertyDescriptorCollection = currencyManager1.GetItemProperties();
            PropertyDescriptor pd = propertyDescriptorCollection[columnName];
            IBindingList blist = currencyManager1.List as IBindingList;
            int iFoundRow = blist.Find(pd, i);
            if (iFoundRow < 0) return;
            // The found row becomes current, and the selection is replaced by that single row.
            grid.Row = iFoundRow;
            grid.SelectedRows.Clear();
            grid.SelectedRows.Add(iFoundRow);
        }

        /// <summary>
        /// Scans every row and returns the largest value as a double. Date columns are compared by
        /// their OLE Automation day number, so callers get a number, not a DateTime. The result
        /// starts at 0, so an empty column, or one whose values are all negative, returns 0.
        /// </summary>
        public static double ecGetHighestColumnValue(this C1TrueDBGrid grid, string columnName)
        {
            double highest = 0;
            for (int i = 0; i < grid.RowCount; i++)
            {
                // Null and blank cells are skipped rather than counted as zero.
                if (grid[i, columnName] != null && grid[i, columnName].ToString().Length > 0)
                    if (ecExtender.ecIsDataTypeDateType(grid.ecGetColumnDataType(columnName)))
                    {
                        // Date cells go through ecToDate and then ToOADate, which gives a day
                        // count with the time of day as its fraction, so two entries on the same
                        // day are still ordered by time.
                        if (ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate() > highest)
                            highest = ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate();
                    }
                    else
                    {
                        // Numeric cells are converted by ecToNumber from their text form.
                        if (ecExtender.ecToNumber<double>(grid[i, columnName].ToString()) > highest)
                            highest = ecExtender.ecToNumber<double>(grid[i, columnName].ToString());
                    }
            }
            return highest;
        }

        /// <summary>
        /// Same scan as ecGetHighestColumnValue, except that rows whose state ecGetRowState reports
        /// as "Added" are left out, so newly added rows cannot raise the result.
        /// </summary>
        public static double ecGetHighestColumnValuePersisted(this C1TrueDBGrid grid, string columnName)
        {
            double highest = 0;
            grid.MoveFirst();
            for (int i = 0; i < grid.RowCount; i++)
            {
                // The state is compared as text, so only the exact string "Added" excludes a row.
                if (grid.ecGetRowState(i) != "Added")
                {
                    if (grid[i, columnName] != null && grid[i, columnName].ToString().Length > 0)
                        if (ecExtender.ecIsDataTypeDateType(grid.ecGetColumnDataType(columnName)))
                        {
                            if (ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate() > highest)
                                highest = ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate();
                        }
                        else
                        {
                            if (ecExtender.ecToNumber<double>(grid[i, columnName].ToString()) > highest)
                                highest = ecExtender.ecToNumber<double>(grid[i, columnName].ToString());
                        }
                }
            }
            return highest;


        }

        /// <summary>
        /// Calls ecGetHighestValue on the current-datasource DataTable for the column's DataField,
        /// passing the prefix only when it is non-empty. Any exception, including an unknown column
        /// name or a null prefix, yields 0.
        /// </summary>
        public static int ecGetHighestColumnValueFromUnderlyingDatasource(this C1TrueDBGrid grid, string columnName, string preFix)
        {
            int iRecordNo = 0;
            try
            {
                if (preFix.Length > 0)
                    iRecordNo = grid.ecGetDatasourceCurrent<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField, preFix);
                else
                    iRecordNo = grid.ecGetDatasourceCurrent<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField);
            }
            catch
            {
            }
            return iRecordNo;
        }

        /// <summary>
        /// Like the prefix overload, but the prefix comes from the column tag's "Prefix" entry
        /// after ecReplaceGlobalVariables. currentGridRecordOnly chooses ecGetDatasourceCurrent
        /// (the default) or ecGetDatasource as the table to search. Any exception returns 0.
        /// </summary>
        public static int ecGetHighestColumnValueFromUnderlyingDatasource(this C1TrueDBGrid grid, string columnName, bool currentGridRecordOnly = true)
        {
            int iRecordNo = 0;
            try
            {
                if (grid.ecHasControlColumnTagHashTableContains(columnName, "Prefix"))
                {
                    if (currentGridRecordOnly)
                    {
                        iRecordNo = grid.ecGetDatasourceCurrent<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField
                                   , grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "Prefix").ecReplaceGlobalVariables());
                    }
                    else
                        iRecordNo = grid.ecGetDatasource<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField
                                     , grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "Prefix").ecReplaceGlobalVariables());
                }
                else
                {
                    // Without a Prefix tag, the prefix-less overload of ecGetHighestValue is used
                    // against the same choice of table.
                    if (currentGridRecordOnly)
                    {
                        iRecordNo = grid.ecGetDatasourceCurrent<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField);
                    }
                    else
                        iRecordNo = grid.ecGetDatasource<DataTable>().ecGetHighestValue<int>(grid.Columns[columnName].DataField);
                }
            }
            catch
            {
            }
            return iRecordNo;
        }

        /// <summary>
        /// Counterpart of ecGetHighestColumnValue that keeps the smallest value, with the same
        /// skipping of blank cells and the same conversion of dates to OA numbers.
        /// </summary>
        public static double ecGetLowestColumnValue(this C1TrueDBGrid grid, string columnName)
        {
            // The search starts above every value; a column with no values returns 0.
            double lowest = double.MaxValue;
            for (int i = 0; i < grid.RowCount; i++)
            {
                if (grid[i, columnName] != null && grid[i, columnName].ToString().Length > 0)
                    if (ecExtender.ecIsDataTypeDateType(grid.ecGetColumnDataType(columnName)))
                    {
                        if (ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate() < lowest)
                            lowest = ecExtender.ecToDate<DateTime>(grid[i, columnName].ToString(), "{0:g}").ToOADate();
                    }

                    else
                    {
                        // Negative numbers are kept here; for example, cells -5, 3 and 8 give -5.
                        if (ecExtender.ecToNumber<double>(grid[i, columnName].ToString()) < lowest)
                            lowest = ecExtender.ecToNumber<double>(grid[i, columnName].ToString());
                    }

            }
            // A column whose only value is exactly double.MaxValue also returns 0.
            return lowest == double.MaxValue ? 0 : lowest;
        }

        /// <summary>
        /// With no names or a null array, every column's footer is blanked; otherwise only the
        /// named columns are blanked, and each name must exist.
        /// </summary>
        public static void ecClearColumnFooter(this C1TrueDBGrid grid, params string[] columnName)
        {
            if (columnName == null || columnName.Length == 0)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                    grid.Columns[i].FooterText = "";
            }
            else
            {
                for (int i = 0; i < columnName.Length; i++)
                    grid.Columns[columnName[i]].FooterText = "";
            }
        }

        /// <summary>
        /// A null argument or an empty call falls back to the AutoSumColumns list in the control tag.
        /// </summary>
        public static void ecSumColumnValueToFooter(this C1TrueDBGrid grid, params string[] columnNames)
        {
            if (columnNames == null || columnNames.Length == 0)
                columnNames = grid.ecGetHashTableValueFromControlTag<string[]>("AutoSumColumns");
            // If the tag holds no list either, the footers are left unchanged.
            if (columnNames == null || columnNames.Length == 0) return;
            // One accumulator per named column, filled row by row in the loop below.
            double[] amt = new double[columnNames.Length];
            for (int i = 0; i < grid.RowCount; i++)
                for (int ii = 0; ii < amt.Length; ii++)
                {
                    try
                    {
                        // String and DateTime columns are counted rather than summed, so their
                        // footer shows the number of rows; for example, 4 rows give 4.
                        if (grid.Columns[columnNames[ii]].DataType.Name.ToLower() == "string" || grid.Columns[columnNames[ii]].DataType.Name.ToLower() == "datetime")
                            amt[ii] = amt[ii] + 1;
                        else
                            amt[ii] = amt[ii] + grid[i, columnNames[ii]].ToString().ecToNumber<double>();
                    }
                    catch
                    {
                        // Any failure on a cell sets that column's total to the row count, and
                        // later rows still add to it.
                        amt[ii] = grid.RowCount;
                    }
                }
            // A failure here stops the remaining footers from being written, and it is not
            // reported.
            try
            {
                for (int i = 0; i < amt.Length; i++)
                {
                    // Footers are right-aligned in the focused split only.
                    grid.FocusedSplit.DisplayColumns[columnNames[i]].FooterStyle.HorizontalAlignment = AlignHorzEnum.Far;
                    // The p2 format multiplies by 100 and shows two decimals, so 0.125 appears as
                    // 12.50 with the culture's percent sign.
                    if (grid.Columns[columnNames[i]].NumberFormat == "Percent")
                        grid.Columns[columnNames[i]].FooterText = amt[i].ToString("p2");
                    else
                    {
                        // A format beginning with "#" is used as a custom numeric format, so
                        // "#,##0.00" turns 1234.5 into 1,234.50. Other formats go through
                        // ecFunction.ConvertNumToStr.
                        if (ecExtender.ecLeft(grid.Columns[columnNames[i]].NumberFormat, 1) == "#")
                            grid.Columns[columnNames[i]].FooterText = amt[i].ToString(grid.Columns[columnNames[i]].NumberFormat);
                        else
                            grid.Columns[columnNames[i]].FooterText = ecFunction.ConvertNumToStr<double>(amt[i]);
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Recomputes running-balance columns from top to bottom. Each column's "RunningBalance"
        /// tag is an ArrayList whose first element lists the columns to add and whose second lists
        /// the columns to subtract. Each row's balance is the previous balance plus its plus
        /// columns minus its minus columns; for example, Debit/Credit rows (100, 0) and (0, 30)
        /// give balances 100 and 70.
        /// </summary>
        public static void ecRunningBalanceRecomputed(this C1TrueDBGrid grid, string[] runningColumns = null)
        {
            // With no list given, every column whose DataField has a RunningBalance tag is
            // collected.
            if (runningColumns == null)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                    if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[i].DataField, "RunningBalance"))
                        runningColumns = runningColumns.ecAppendStringArray(new string[] { grid.Columns[i].DataField });
            }
            if (runningColumns != null)
            {
                for (int ii = 0; ii < runningColumns.Length; ii++)
                {
                    ArrayList token = grid.ecGetHashTableObjectValueFromColumnTag<ArrayList>(runningColumns[ii], "RunningBalance");
                    string[] plus = (string[])(token[0]);
                    string[] minus = (string[])(token[1]);
                    double runningBal = 0;
                    double plusSum = 0;
                    double minusSum = 0;
                    // An error on any row ends this column's pass at that row and leaves the
                    // earlier rows updated; the next column is still processed.
                    try
                    {
                        if (plus != null && plus.Length > 0)
                        {
                            for (int i = 0; i < plus.Length; i++)
                                plusSum += grid[0, plus[i].ToString()].ToString().ecToNumber<double>();
                        }
                        if (minus != null && minus.Length > 0)
                        {
                            for (int i = 0; i < minus.Length; i++)
                                minusSum += grid[0, minus[i].ToString()].ToString().ecToNumber<double>();
                        }
                        // When row 0 has nothing to add or subtract, its existing value is kept as
                        // the opening balance. For example, a carried-forward 500 with empty debit
                        // and credit stays 500, and the next row starts from it.
                        if (plusSum == 0 && minusSum == 0)
                            runningBal = grid[0, runningColumns[ii]].ToString().ecToNumber<double>();
                        else
                            runningBal = plusSum - minusSum;
                        if (runningBal != grid[0, runningColumns[ii]].ToString().ecToNumber<double>())
                            grid[0, runningColumns[ii]] = runningBal;
                        // From the second row on, the balance carries forward from the row above,
                        // and a cell is written only when its value differs.
                        for (int i = 1; i < grid.RowCount; i++)
                        {
                            if (plus != null && plus.Length > 0)
                            {
                                for (int j = 0; j < plus.Length; j++)
                                    runningBal += grid[i, plus[j].ToString()].ToString().ecToNumber<double>();
                            }

                            if (minus != null && minus.Length > 0)
                            {
                                for (int j = 0; j < minus.Length; j++)
                                    runningBal -= grid[i, minus[j].ToString()].ToString().ecToNumber<double>();
                            }
                            if (runningBal != grid[i, runningColumns[ii]].ToString().ecToNumber<double>())
                                grid[i, runningColumns[ii]] = runningBal;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Finds a grid by Name without regard to case; only the search name is trimmed. Returns -1
        /// for a null array or when nothing matches.
        /// </summary>
        public static int ecGetIndex(this C1TrueDBGrid[] gridArray, string gridName)
        {
            if (gridArray != null)
            {
                for (int i = 0; i < gridArray.Length; i++)
                {
                    if (gridName.Trim().ToLower() == gridArray[i].Name.ToLower())
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Turns on the drop-down filter with multi-select for each named column; names are trimmed
        /// before the lookup.
        /// </summary>
        public static void ecEnableExcelLikeFilter(this C1TrueDBGrid grid, params string[] columnNames)
        {
            for (int i = 0; i < columnNames.Length; i++)
            {
                grid.Columns[columnNames[i].Trim()].FilterDropdown = true;
                grid.Columns[columnNames[i].Trim()].FilterMultiSelect = true;
            }

        }

        /// <summary>
        /// Scales the grid from its current sizes, so repeated calls compound: calling twice with
        /// 80 leaves the rows at 64% of their starting height.
        /// </summary>
        public static void ecZoom(this C1TrueDBGrid grid, float pcnt)
        {

            // Values above 49 are read as percentages, so 150 becomes 1.5; smaller values are used
            // directly as factors.
            if (pcnt > 49)
                pcnt = pcnt / 100;
            // Factors below 0.5 are ignored and leave the grid unchanged.
            if (pcnt >= .5)
            {
                // With factor 0.8, a row height of 20 becomes 16; the int cast truncates, so 26
                // becomes 20 rather than 21.
                grid.RowHeight = (int)(grid.RowHeight * pcnt);
                grid.RecordSelectorWidth = (int)(grid.RecordSelectorWidth * pcnt);
                grid.CaptionHeight = (int)(grid.CaptionHeight * pcnt);
                grid.FocusedSplit.ColumnCaptionHeight = (int)(grid.FocusedSplit.ColumnCaptionHeight * pcnt);

                // A new Font of the same family is built because a Font's size cannot be changed
                // after it is created.
                grid.Styles["Normal"].Font = new System.Drawing.Font(grid.Styles["Normal"].Font.FontFamily, grid.Styles["Normal"].Font.Size * pcnt);

                // The loop stops at Count - 1, so the last display column keeps its width; a
                // failure on one column is skipped.
                for (int i = 0; i < grid.FocusedSplit.DisplayColumns.Count - 1; i++)
                {
                    try
                    {
                        grid.FocusedSplit.DisplayColumns[i].Width = (int)(grid.FocusedSplit.DisplayColumns[i].Width * pcnt);
                    }
                    catch { }
                }

            }
        }

        /// <summary>
        /// Scales from base sizes stored in the grid tag and in each column tag (RowHeight,
        /// RecordSelectorWidth, FontSize, ColumnWidth) rather than from the current sizes, so calls
        /// do not compound, and a call with 100 returns the grid to those bases.
        /// </summary>
        public static void ecZoomAbsolute(this C1TrueDBGrid grid, float pcnt)
        {
            float rowHeight = grid.ecGetHashTableValueFromControlTag<float>("RowHeight");
            float recordSelectorWidth = grid.ecGetHashTableValueFromControlTag<float>("RecordSelectorWidth");
            float fontSize = grid.ecGetHashTableValueFromControlTag<float>("FontSize");

            if (pcnt > 49)
                pcnt = pcnt / 100;
            if (pcnt >= .5)
            {
                grid.RowHeight = (int)(rowHeight * pcnt);
                grid.RecordSelectorWidth = (int)(recordSelectorWidth * pcnt);

                // The caption, column-caption and footer heights are all set from the stored
                // record selector width times the factor; the grid caption changes only when it is
                // already shown.
                if (grid.CaptionHeight > 0)
                    grid.CaptionHeight = (int)(recordSelectorWidth * pcnt);
                grid.FocusedSplit.ColumnCaptionHeight = (int)(recordSelectorWidth * pcnt);
                grid.FocusedSplit.ColumnFooterHeight = (int)(recordSelectorWidth * pcnt);

                grid.Styles["Normal"].Font = new System.Drawing.Font(grid.Styles["Normal"].Font.FontFamily, fontSize * pcnt);

                for (int i = 0; i < grid.FocusedSplit.DisplayColumns.Count - 1; i++)
                {
                    try
                    {
                        // Column widths come from each column's "ColumnWidth" tag under its
                        // DataField; a column without one is skipped by the catch.
                        grid.FocusedSplit.DisplayColumns[i].Width = (int)(grid.ecGetHashTableObjectValueFromColumnTag<float>(grid.Columns[i].DataField, "ColumnWidth") * pcnt);
                    }
                    catch { }
                }

            }
        }

        /// <summary>
        /// Runs lookup validation on each column and returns true when any column reports an error;
        /// all columns are still checked after the first failure.
        /// </summary>
        public static bool LookupViewerValidating(this C1TrueDBGrid grid)
        {
            bool hasError = false;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.LookupViewerValidating(grid.Columns[i].DataField))
                    hasError = true;
            }
            return hasError;
        }

        /// <summary>
        /// Checks one column's current value against the LookupViewer stored in its tag; a column
        /// without one returns false.
        /// </summary>
        public static bool LookupViewerValidating(this C1TrueDBGrid grid, string columnName)
        {

            bool hasError = false;
            if (grid.ecHasControlColumnTagHashTableContains(columnName, "LookupViewer"))
            {

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The row is fetched before the search so that its existing error text can be read
                // when the cell turns out blank.
                DataRow r = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
                // A match copies the selected lookup item into the grid row and clears this
                // column's error.
                if (grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(columnName, "LookupViewer").SearchRow(columnName, grid.Columns[columnName].Value.ToString().Trim()))
                {
                    grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(columnName, "LookupViewer").CopyItemSelected(grid);
                    grid.ecSetColumnError(columnName, "");
                    hasError = false;
                }
                else
                {
                    if (grid.Columns[columnName].Value.ToString().Trim().Length > 0)
                    {
                        // The not-found error is shown unless the tag sets
                        // LookupViewerValidateEntry to false; a missing entry counts as true.
                        if (!grid.ecHasControlColumnTagHashTableContains(columnName, "LookupViewerValidateEntry") ||
                          grid.ecGetHashTableObjectValueFromColumnTag<bool>(columnName, "LookupViewerValidateEntry"))
                        {
                            grid.ecSetColumnError(columnName, "No matching record was found");
                            hasError = true;
                        }
                        else
                        {
                            // With validation turned off, the error text is cleared, yet the
                            // method still returns true, so callers see an unmatched value as an
                            // error either way.
                            grid.ecSetColumnError(columnName, "");
                            hasError = true;
                        }
                    }
                    else
                    {
                        try
                        {
                            // A blank cell clears only the not-found message, so errors set by
                            // other checks stay on the row.
                            if (r.GetColumnError(columnName) == "No matching record was found")
                                grid.ecSetColumnError(columnName, "");
                        }
                        catch { }

                    }
                }
                // The cursor is reset to Default, not to whatever cursor was showing before.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return hasError;
        }

        /// <summary>
        /// Sets or clears the error text for one column on the DataRow under the current grid row,
        /// and puts the grid back on the column that was current on entry.
        /// </summary>
        public static void ecSetColumnError(this C1TrueDBGrid grid, string columnName, string err)
        {
            int i = grid.Col;
            object oldValue = grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value;
            int errCol = -1;

            for (int z = 0; z < 1000; z += 5)
            {
                errCol = grid.ColContaining(z);

                if (errCol >= 0 && errCol < grid.Columns.Count)
                {
                    break;
                }
            }

            // Without an underlying row nothing is recorded, but the current column is still
            // restored.
            DataRow r = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
            if (r != null)
            {
                string colName = grid.Columns[columnName].DataField;
                // Whitespace-only text is treated as a request to clear the error.
                if (err.Trim().Length == 0) err = string.Empty;
                // The row is touched only when there is an error to set or an existing one to
                // clear, so clearing a column without an error does nothing.
                if (r.GetColumnError(colName).Trim().Length > 0 || err.Trim().Length > 0)
                {

                    // The value is captured before SetColumnError and written back if the column's
                    // value is afterwards a different object; the != here compares object
                    // references, and failures are ignored.
                    object old = grid.Columns[colName].Value;
                    r.SetColumnError(colName, err);

                    try
                    {
                        if (grid.Columns[colName].Value != old)
                            grid.Columns[colName].Value = old;
                    }
                    catch
                    {
                    }

                }
            }

            grid.Col = i;
        }

        /// <summary>
        /// Returns the index of the column whose focused-split display column is bound to the first
        /// field listed by GetColumnsInError, comparing names without regard to case. Returns 0
        /// when there is no row, no error or no match.
        /// </summary>
        public static int ecFindFirstColumnWithError(this C1TrueDBGrid grid)
        {
            int iColIndex = 0;
            DataRow r = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
            if (r != null)
            {
                DataColumn[] cols = r.GetColumnsInError();
                if (cols != null && cols.Length > 0)
                {
                    for (int i = 0; i < grid.Columns.Count; i++)
                        if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.ToLower() == cols[0].ColumnName.ToLower())
                        {
                            iColIndex = i;
                            break;
                        }
                }
            }
            return iColIndex;
        }


        /// <summary>
        /// Same search, returning the DataField name and matching against Columns rather than
        /// display columns; returns an empty string when nothing is found.
        /// </summary>
        public static string ecFindFirstColumnNameWithError(this C1TrueDBGrid grid)
        {
            string columnName = string.Empty;
            DataRow r = grid.ecGetUderlyingDataRow<DataRow>(grid.Row);
            if (r != null)
            {
                DataColumn[] cols = r.GetColumnsInError();
                if (cols != null && cols.Length > 0)
                {
                    for (int i = 0; i < grid.Columns.Count; i++)
                        if (grid.Columns[i].DataField.ToLower() == cols[0].ColumnName.ToLower())
                        {
                            columnName = grid.Columns[i].DataField;
                            break;
                        }
                }
            }
            return columnName;
        }

        /// <summary>
        /// Evaluates each expression in the control tag's TableConstraints list with ecParser, and
        /// a non-empty result is a violation message. The first message is shown in a message box
        /// titled with this method's name, and true is returned at once. The whole check is skipped
        /// while GlobalVariable.ConstraintOverruled is set.
        /// </summary>
        public static bool ecIsTableContraintsViolated(this System.Windows.Forms.Control sender, ecParser ecParser1 = null)
        {

            if (!GlobalVariable.ConstraintOverruled)
            {
                // A parser is created only when the caller supplies none.
                if (ecParser1 == null) ecParser1 = new ecParser();
                if (sender.ecHasControlTagHashTableContains("TableConstraints"))
                {
                    ArrayList constrains = sender.ecGetHashTableValueFromControlTag<ArrayList>("TableConstraints");
                    string result = string.Empty;
                    for (int i = 0; i < constrains.Count; i++)
                    {
                        // Blank entries are not evaluated and keep the previous result, which is
                        // empty because any earlier message has already returned.
                        if (constrains[i].ToString().Trim().Length > 0) result = ecParser1.EvaluateExpression(sender, constrains[i].ToString());
                        if (result.Trim().Length > 0)
                        {
                            System.Windows.Forms.MessageBox.Show(result, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                            return true;

                        }

                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Reads the cell at the current bookmark; a null value, blank text, or zero in a numeric
        /// column counts as empty. Any exception returns false.
        /// </summary>
        public static bool ecIsColumnValueNullOrEmpty(this C1TrueDBGrid grid, string columnName)
        {
            try
            {
                if (grid.Columns[columnName].CellValue(grid.Bookmark) == null) return true;
                if (grid.Columns[columnName].CellValue(grid.Bookmark).ToString().Trim().Length == 0) return true;
                if (ecExtender.ecIsDataTypeNumeric(grid.Columns[columnName].DataType.UnderlyingSystemType.ToString()))
                    if (grid.Columns[columnName].CellValue(grid.Bookmark).ToString().ecToNumber<double>() == 0) return true;
            }
            catch (Exception)
            {
            }
            return false;

        }

        /// <summary>
        /// Writes the same value into the column on each row from 0 to RowCount - 1.
        /// </summary>
        public static void ecReplaceAllRowsColumnValue(this C1TrueDBGrid grid, string columnName, object columnValue)
        {
            for (int i = 0; i < grid.RowCount; i++)
                grid[i, columnName] = columnValue;
        }

        /// <summary>
        /// Stores Bookmark and Row under the fixed keys "BookMark" and "Row" in the grid tag, so
        /// each call overwrites the last; the keyed overload keeps several positions apart.
        /// </summary>
        public static void ecSaveBookMarkAndRowPosition(this C1TrueDBGrid grid)
        {
            grid.ecSetHashTableValueToControlTag("BookMark", grid.Bookmark);
            grid.ecSetHashTableValueToControlTag("Row", grid.Row);
        }

        /// <summary>
        /// The saved sort is reapplied before moving, so the stored indexes refer to the same
        /// ordering. Any failure, including nothing having been saved, is ignored.
        /// </summary>
        public static void ecRestoreBookMarkAndRowPosition(this C1TrueDBGrid grid)
        {
            try
            {
                ecRestoreSort(grid);
                grid.Bookmark = grid.ecGetHashTableValueFromControlTag<int>("BookMark");
                grid.Row = grid.ecGetHashTableValueFromControlTag<int>("Row");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the tag's SortCondition as the Sort of the bound list when that list is a
        /// DataView; other lists end in the catch. A missing or empty condition does nothing.
        /// </summary>
        public static void ecRestoreSort(this C1TrueDBGrid grid)
        {
            try
            {
                if (grid.ecHasControlTagHashTableContains("SortCondition") && grid.ecGetHashTableValueFromControlTag<string>("SortCondition").Length > 0)
                {
                    CurrencyManager currencyManager1 = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                    IBindingList blist = currencyManager1.List as IBindingList;
                    DataView dt = currencyManager1.List as DataView;
                    dt.Sort = grid.ecGetHashTableValueFromControlTag<string>("SortCondition");
                }
            }
            catch { }
        }

        /// <summary>
        /// Same as the fixed-key overload, but the caller names the keys, so several positions can
        /// be held at once.
        /// </summary>
        public static void ecSaveBookMarkAndRowPosition(this C1TrueDBGrid grid, string bookMarkHashKey, string rowHashKey)
        {
            grid.ecSetHashTableValueToControlTag(bookMarkHashKey, grid.Bookmark);
            grid.ecSetHashTableValueToControlTag(rowHashKey, grid.Row);
        }

        public static void ecRestoreBookMarkAndRowPosition(this C1TrueDBGrid grid, string bookMarkHashKey, string rowHashKey)
        {
            try
            {
                ecRestoreSort(grid);
                grid.Bookmark = grid.ecGetHashTableValueFromControlTag<int>(bookMarkHashKey);
                grid.Row = grid.ecGetHashTableValueFromControlTag<int>(rowHashKey);
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each column whose Caption has a LookupViewer tag, disposes that viewer and the grid,
        /// then forces a garbage collection. Tags are looked up by Caption here, while validation
        /// looks them up by DataField.
        /// </summary>
        public static void ecDispose(this C1TrueDBGrid grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {

                if (grid.ecHasControlColumnTagHashTableContains(grid.Columns[i].Caption, "LookupViewer"))
                {
                    if (grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(grid.Columns[i].Caption, "LookupViewer") != null)
                        grid.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(grid.Columns[i].Caption, "LookupViewer").DisposeViewer();
                    grid.Dispose();
                }
            }
            GC.Collect();
        }

        /// <summary>
        /// Commits pending edits on each grid in array order; a null or empty array does nothing.
        /// </summary>
        public static void ecUpdateData(this C1TrueDBGrid[] gridArray)
        {
            if (gridArray != null && gridArray.Length > 0)
            {
                for (int i = 0; i < gridArray.Length; i++)
                    gridArray[i].UpdateData();
            }
        }

        /// <summary>
        /// Maps a caption, or a DataField given directly, to its DataField. Captions must match
        /// exactly, while a DataField matches after the input is trimmed. The input is returned
        /// unchanged when nothing matches or the matched DataField is empty.
        /// </summary>
        public static string ecGetColumnDataFieldName(this C1TrueDBGrid grid, string captionName)
        {
            string dataFieldName = captionName;

            for (int z = 0; z < grid.Columns.Count; z++)
                if (grid.Columns[z].Caption == captionName || grid.Columns[z].DataField == captionName.Trim())
                {
                    dataFieldName = grid.Columns[z].DataField;
                    break;
                }
            if (dataFieldName == null || dataFieldName.Length == 0) dataFieldName = captionName;
            return dataFieldName;
        }

        /// <summary>
        /// DataField of each column in column order, empty ones included.
        /// </summary>
        public static string[] ecGetColumnDataFieldName(this C1TrueDBGrid grid)
        {
            string[] dataFieldName = new string[grid.Columns.Count];
            for (int i = 0; i < grid.Columns.Count; i++)
                dataFieldName[i] = grid.Columns[i].DataField;
            return dataFieldName;
        }

        /// <summary>
        /// Counts first and fills second so the array is sized exactly. Columns without a DataField
        /// are left out, and visibility is read from the focused split.
        /// </summary>
        public static string[] ecGetAllVisibleDataFieldColumns(this C1TrueDBGrid grid)
        {
            int colvisible = 0;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].DataField.Length > 0 && grid.FocusedSplit.DisplayColumns[grid.Columns[i].DataField].Visible) colvisible++;
            }
            string[] dataFieldName = new string[colvisible];
            colvisible = 0;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].DataField.Length > 0 && grid.FocusedSplit.DisplayColumns[grid.Columns[i].DataField].Visible)
                {
                    dataFieldName[colvisible] = grid.Columns[i].DataField;
                    colvisible++;
                }
            }
            return dataFieldName;
        }


        /// <summary>
        /// Captions of all columns in column order.
        /// </summary>
        public static string[] ecGetColumnCaptionName(this C1TrueDBGrid grid)
        {
            string[] dataFieldName = new string[grid.Columns.Count];
            for (int i = 0; i < grid.Columns.Count; i++)
                dataFieldName[i] = grid.Columns[i].Caption;
            return dataFieldName;
        }
    }
}
