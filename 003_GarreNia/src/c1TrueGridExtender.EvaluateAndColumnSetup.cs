/*
 * Extension methods for the C1TrueDBGrid control that read values from a grid and set up its
 * columns. The main method, ecGetEvaluatedValue, takes a column name, a function name, an optional
 * row filter and a format, and turns them into a value. It gets that value from grid state flags,
 * the current cell, neighbouring rows, or a DataView filtered for the moment of the call, and
 * builds the result as a string before converting it to the requested type. Other methods save and
 * restore bookmarks and row positions across several grids, clear sorting and filtering, and add
 * dropdown, unbound, hyperlink and photo columns. Others mark columns that open dialogs, apply
 * fonts parsed from strings, and set number formats.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Checks the request against a chain of branches, and the first match sets the string
        /// result. After the early "value" return, name checks answer grid-state questions first:
        /// selected row, focus, changes, EOF/BOF, errors, row state, colour and selected-row count.
        /// Most checks are exact, case-sensitive matches, and only the ones that lower-case
        /// funcName ignore case. Any exception outside the inner fallbacks turns the result into an
        /// empty string. The format is then applied and the string is converted to T.
        /// </summary>
        public static T ecGetEvaluatedValue<T>(this C1TrueDBGrid grid, string columnName, string funcName, string rowFilter, string formatEnum)
        {
            columnName = columnName.Trim();
            funcName = funcName.Trim();
            string str = string.Empty;
            // The current bookmark is saved so it can be written back both in the inner finally
            // and before the normal return.
            int bookmark = grid.Bookmark;
            try
            {
                // The name "this" stands for the column under the cursor in the focused split, and
                // it is replaced by that column's DataField.
                if (columnName == "this")
                    columnName = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
                // A plain "value" request, in any letter case and with an empty filter, returns
                // here. It therefore skips the final empty-to-zero step and the formatEnum step.
                if ((funcName.ToLower() == "value") && (rowFilter.Length == 0))
                {
                    str = grid.Columns[columnName].Value.ToString();
                    // A date column's value is cut to a short date. An empty cell in a numeric
                    // column becomes "0", so converting to a numeric T gets a number.
                    if (str.Length > 0)
                    {
                        if (ecExtender.ecIsDataTypeDateType(ecGetColumnDataType(grid, columnName)))
                            str = ecExtender.ecToShortDate<string>(str);
                    }
                    else if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(grid, columnName)))
                        str = "0";
                    return (T)Convert.ChangeType(str, typeof(T));
                }
                else if ((columnName == "HasSelectedRow") || (funcName == "HasSelectedRow"))
                    str = (ecHasSelectedRow(grid)) ? "True" : "False";
                else if ((columnName == "HasFocused") || (funcName == "HasFocused"))
                    str = (grid.Focused) ? "True" : "False";
                else if ((columnName == "Dataset") && (funcName == "HasChanges"))
                    str = (ecGetDatasource<DataTable>(grid).DataSet.HasChanges()) ? "True" : "False";
                else if ((columnName == "HasChanges") || (funcName == "HasChanges"))
                    str = ((ecGetDatasource<DataTable>(grid).GetChanges() != null) && (ecGetDatasource<DataTable>(grid).GetChanges().Rows.Count > 0)) ? "True" : "False";
                else if ((columnName == "IsEOF") || (funcName == "IsEOF") || (columnName == "EOF") || (funcName == "EOF"))
                    str = ((grid.Row < 0) || (grid.Row == grid.RowCount)) ? "True" : "False";
                else if ((columnName == "IsBOF") || (funcName == "IsBOF") || (columnName == "BOF") || (funcName == "BOF"))
                    str = (grid.Row == 0) ? "True" : "False";
                else if ((columnName == "HasErrors") || (columnName == "HasError") || (funcName == "HasErrors") || (funcName == "HasError"))
                    str = (ecHasErrors(grid)) ? "True" : "False";
                else if ((columnName == "RowState") || (funcName == "RowState"))
                    str = ecGetRowState(grid);
                else if ((columnName == "ColumnName") || (funcName == "ColumnName"))
                    str = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;
                else if (((columnName == "SelectedRows") && (funcName == "Count")) || ((funcName == "Count") && (rowFilter == "SelectedRows")))
                    str = grid.SelectedRows.Count.ToString();
                else if (funcName == "ForeColor")
                    str = grid.FocusedSplit.DisplayColumns[grid.Col].Style.ForeColor.Name;
                else if (funcName == "BackColor")
                    str = grid.FocusedSplit.DisplayColumns[grid.Col].Style.BackColor.Name;
                else if (funcName == "Contains")
                {
                    // Ignores columnName and reads the focused column in the current row, then
                    // tests whether rowFilter occurs in that cell's text. For example, a cell
                    // "Alpha-12" with rowFilter "12" gives "True". The match is case-sensitive.
                    if (grid[grid.Row, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].ToString().IndexOf(rowFilter) >= 0)
                        str = "True";
                    else
                        str = "False";
                }
                else if (funcName == "HasFalseValue")
                {
                    // Sits before the row-filter branch, so a HasFalseValue request is answered
                    // here whatever the filter is.
                    if (ecHasFalseValue(grid, columnName))
                        str = "True";
                    else
                        str = "False";
                }
                else if ((rowFilter != null) && (rowFilter.Trim().Length > 0))
                {
                    // When the filter is not blank, values come from the grid's current DataView
                    // with the filter applied only for this call.
                    DataView dv = ecGetDatasourceCurrent<DataView>(grid);
                    // The view's existing filter is kept so that the finally below can put it back
                    // on every path, including exceptions.
                    string temp = dv.RowFilter;
                    try
                    {
                        try
                        {
                            // An invalid filter expression is caught, and the view keeps its
                            // previous filter. The functions below then see the rows the view
                            // showed before the call.
                            dv.RowFilter = rowFilter;
                        }
                        catch
                        {
                            dv.RowFilter = temp;
                        }
                    }
                    finally
                    {
                        // This nested try makes sure the restore in its finally runs even if one
                        // of the functions below throws.
                        try
                        {
                        if (funcName == "Length")
                        {
                            // Trimmed text length of the column in the first filtered row. For
                            // example, "  abc " gives "3". With no matching rows the result is
                            // "0".
                            if (dv.Count > 0)
                                str = dv[0][grid.Columns[columnName].DataField].ToString().Trim().Length.ToString();
                            else
                                str = "0";
                        }
                        else if ((funcName == "RowCount") || (columnName == "RowCount") || ((columnName == "Rows") && (funcName == "Count")))
                            str = dv.Count.ToString();
                        else if ((funcName == "GridRowCount") || (columnName == "GridRowCount") || ((columnName == "GridRows") && (funcName == "GridCount")))
                            str = grid.RowCount.ToString();
                        else if (funcName == "Sum")
                            str = DatasetExtender.ecGetColumnTotal<string>(dv, grid.Columns[columnName].DataField, rowFilter);
                        else if (rowFilter.Trim().ToLower() == "selectedrows".ToLower() && ((funcName == "Value") || (funcName == "Values")))
                            str = ecExtender.ecToStringSqlWhereInClauseFormat(ecGetColumnValuesFromSelectedRows(grid, grid.Columns[columnName].DataField), grid.Columns[columnName].DataType.UnderlyingSystemType.Name, "None");
                        else if ((ecExtender.ecIsSqlWhereInPropertyType(funcName) || ecExtender.ecIsParserPropertyType(funcName)))
                        {
                            // Collects the column's values from the filtered rows and formats them
                            // as an SQL IN list. The column type is taken from a table copy of the
                            // view, and the filter is passed along.
                            str = ecExtender.ecToStringSqlWhereInClauseFormat(DatasetExtender.ecGetColumnValuesToStringArray(dv, grid.Columns[columnName].DataField, rowFilter),
                                                  DatasetExtender.ecGetColumnDataType(dv.ToTable(), columnName), rowFilter);
                            // Parser property types take the IN-list text and convert it once more
                            // into the parser's format.
                            if (ecExtender.ecIsParserPropertyType(funcName))
                            {
                                str = ecExtender.ecConvertSqlWhereInToParserFormat(str);
                            }

                        }
                        else if ((funcName.ToLower() == "commadelimitedvalue") || (funcName.ToLower() == "commadelimitedvalues"))
                        {
                            // Values of the column across the filtered rows, joined with commas by
                            // DatasetExtender.
                            str = DatasetExtender.ecGetColumnValuesToStringCommaDelimited(dv, grid.Columns[columnName].DataField, rowFilter);
                        }
                        else if (funcName.ToLower() == "datevalue")
                        {
                            // Parses the first filtered row's value as a date and returns its OLE
                            // Automation number: whole days plus a fraction for the time, so 06:00
                            // adds 0.25. With no matching rows, dv[0] throws, the filter is
                            // restored, and the outer catch yields an empty string.
                            str = ecExtender.ecToStrNoFormat(ecExtender.ecToDate<DateTime>(dv[0][columnName].ToString(), "{0:g}").ToOADate());
                        }
                        else if (funcName.ToLower() == "timevalue")
                        {
                            // Reads the current row's cell, not the filtered view, and converts it
                            // to hours. A DateTime at 13:30 gives 13.5, and a TimeSpan of one day
                            // and two hours gives 26. Other column types leave the result empty
                            // for the final step.
                            if (grid.Columns[columnName].Value.ToString().Length > 0)
                            {
                                if (ecExtender.ecIsDataTypeDateType(grid.Columns[columnName].DataType.ToString()))
                                {
                                    str = ecExtender.ecToStrNoFormat(Convert.ToDecimal(DateTime.Parse(grid.Columns[columnName].Value.ToString()).TimeOfDay.TotalHours));
                                }
                                else if (ecExtender.ecIsDataTypeTimeSpan(grid.Columns[columnName].DataType.ToString()))
                                    str = ecExtender.ecToStrNoFormat(Convert.ToDecimal(TimeSpan.Parse(grid.Columns[columnName].Value.ToString()).TotalHours));
                            }
                            else
                                str = "0";
                        }
                        else if (funcName == "HasFalseValue")
                        {
                            if (ecHasFalseValue(grid, columnName))
                                str = "True";
                            else
                                str = "False";
                        }
                        else
                        {
                            // By default, returns the column's value from the first filtered row,
                            // with date columns cut to a short date. No matching rows gives an
                            // empty string.
                            if (dv.Count > 0)
                            {
                                str = dv[0][columnName].ToString();
                                if (str.Length > 0)
                                {
                                    if (ecExtender.ecIsDataTypeDateType(ecGetColumnDataType(grid, columnName)))
                                        str = ecExtender.ecToShortDate<string>(str);
                                }
                            }
                            else
                                str = "";
                        }

                        }
                        finally
                        {
                            dv.RowFilter = temp;
                        }
                    }
                }
                else
                {
                    // From here on the filter is empty, so results come from the current row or
                    // from all rows. Length is counted only when ecHasSelectedRow reports a
                    // selected row, and otherwise it is "0".
                    if (funcName == "Length")
                    {
                        if (ecHasSelectedRow(grid))
                            str = grid.Columns[columnName].Value.ToString().Trim().Length.ToString();
                        else
                            str = "0";
                    }
                    else if ((funcName == "RowCount") || (columnName == "RowCount") || ((columnName == "Rows") && (funcName == "Count")))
                        str = grid.RowCount.ToString();
                    else if ((funcName == "GridRowCount") || (columnName == "GridRowCount") || ((columnName == "GridRows") && (funcName == "GridCount")))
                        str = grid.RowCount.ToString();
                    else if (funcName == "Sum")
                        str = ecExtender.ecToStrNoFormat(ecGetColumnTotal<double>(grid, columnName, ""), 2);
                    else if ((funcName == "EncryptedValue") && (rowFilter.Length == 0))
                        str = EncryptionHelper.Encrypt(grid.Columns[columnName].Value.ToString());
                    else if ((funcName == "DecryptedValue") && (rowFilter.Length == 0))
                        str = EncryptionHelper.Decrypt(grid.Columns[columnName].Value.ToString());
                    else if ((funcName.ToLower() == "displayvalue") && (rowFilter.Length == 0))
                        str = grid.Columns[columnName].CellText(grid.Row).ToString();
                    else if ( rowFilter.Trim().ToLower() == "selectedrows".ToLower() && ((funcName == "Value") || (funcName == "Values")))
                        str = ecExtender.ecToStringSqlWhereInClauseFormat(ecGetColumnValuesFromSelectedRows(grid, grid.Columns[columnName].DataField), grid.Columns[columnName].DataType.UnderlyingSystemType.Name, "None");
                    else if ((ecExtender.ecIsSqlWhereInPropertyType(funcName) || ecExtender.ecIsParserPropertyType(funcName)) && (rowFilter.Length == 0))
                    {
                        // Without a filter, the IN list is built from every row of the underlying
                        // DataView.
                        DataView dv = ecGetUderlyingDataView(grid);
                        str = ecExtender.ecToStringSqlWhereInClauseFormat(DatasetExtender.ecGetColumnValuesToStringArray(dv, grid.Columns[columnName].DataField, rowFilter), DatasetExtender.ecGetColumnDataType(dv.ToTable(), columnName));
                        if (ecExtender.ecIsParserPropertyType(funcName))
                        {
                            str = ecExtender.ecConvertSqlWhereInToParserFormat(str);
                        }
                    }
                    else if (((funcName.ToLower() == "commadelimitedvalue") || (funcName.ToLower() == "commadelimitedvalues")) && (rowFilter.Length == 0))
                    {
                        // Comma-joined values of the column over every row of the underlying
                        // DataView.
                        DataView dv = ecGetUderlyingDataView(grid);
                        str = DatasetExtender.ecGetColumnValuesToStringCommaDelimited(dv, grid.Columns[columnName].DataField, rowFilter);
                    }
                    else if ((funcName.ToLower() == "datevalue"))
                    {
                        // Current cell parsed as a date and returned as its OLE Automation number.
                        str = ecExtender.ecToStrNoFormat(ecExtender.ecToDate<DateTime>(grid.Columns[columnName].Value.ToString(), "{0:g}").ToOADate());
                    }
                    else if (funcName.ToLower() == "timevalue")
                    {
                        // Same hour conversion as the filtered branch. An empty cell gives "0".
                        if (grid.Columns[columnName].Value.ToString().Length > 0)
                        {
                            if (ecExtender.ecIsDataTypeDateType(grid.Columns[columnName].DataType.ToString()))
                            {
                                str = ecExtender.ecToStrNoFormat(Convert.ToDecimal(DateTime.Parse(grid.Columns[columnName].Value.ToString()).TimeOfDay.TotalHours));
                            }
                            else if (ecExtender.ecIsDataTypeTimeSpan(grid.Columns[columnName].DataType.ToString()))
                                str = ecExtender.ecToStrNoFormat(Convert.ToDecimal(TimeSpan.Parse(grid.Columns[columnName].Value.ToString()).TotalHours));
                        }
                        else
                            str = "0";
                    }
                    else if (funcName == "HasFalseValue")
                    {
                        if (ecHasFalseValue(grid, columnName))
                            str = "True";
                        else
                            str = "False";
                    }
                    else
                    {
                        // When the grid is adding a new current row and the bookmark equals the
                        // row index, the cursor is on the new-row position. The result is then
                        // empty, which the final step turns into "0" for numeric columns.
                        if ((grid.AddNewMode == AddNewModeEnum.AddNewCurrent) && (grid.Bookmark == grid.Row))
                            str = "";
                        else
                        {
                            // Any failure while reading a neighbour or the current cell falls back
                            // to "0" or an empty string, chosen by the column type. The finally
                            // puts the bookmark back.
                            try
                            {
                                // "text" returns the column's Text, as opposed to its Value.
                                if (funcName.ToLower() == "text")
                                    str = grid.Columns[columnName].Text;
                                else if (funcName.ToLower() == "previousvalue" || funcName.ToLower() == "lagvalue")
                                {
                                    // The first row has no predecessor, so numeric columns give
                                    // "0" and others an empty string. Otherwise the cell one row
                                    // up is read: a bookmark of 3 reads row 2.
                                    if (grid.Bookmark == 0)
                                        if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(grid, columnName)))
                                            str = "0";
                                        else
                                            str = "";
                                    else
                                        str = grid.Columns[columnName].CellValue(grid.Bookmark - 1).ToString();
                                }
                                else if (funcName.ToLower() == "nextvalue" || funcName.ToLower() == "leadvalue")
                                {
                                    // Reads the row below when there is one. With bookmark 4 and
                                    // RowCount 5 there is no next row, so the default applies.
                                    if (grid.Bookmark + 1 < grid.RowCount)
                                        str = grid.Columns[columnName].CellValue(grid.Bookmark + 1).ToString();
                                    else if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(grid, columnName)))
                                        str = "0";
                                    else
                                        str = "";
                                }
                                else if (funcName.ToLower() == "sumpreviousvalue" || funcName.ToLower() == "sumlagvalue")
                                {
                                    // Running total of the rows above the current one, with the
                                    // current row excluded. A bookmark of 3 sums rows 0, 1 and 2,
                                    // and a bookmark of 0 gives 0.
                                    double tot = 0;
                                    if (grid.Bookmark > 0)
                                    {
                                        for (int i = 0; i < grid.Bookmark; i++)
                                            tot += ecExtender.ecToNumber<double>(grid.Columns[columnName].CellValue(i).ToString());
                                    }
                                    str = ecExtender.ecToStrNoFormat(tot);
                                }
                                else if (funcName.ToLower() == "sumnextvalue" || funcName.ToLower() == "sumleadvalue")
                                {
                                    // Total of the rows below the current one. A bookmark of 2
                                    // with 5 rows sums rows 3 and 4, and on the last row the total
                                    // is 0.
                                    double tot = 0;
                                    for (int i = (grid.Bookmark + 1); i < grid.RowCount; i++)
                                        tot += ecExtender.ecToNumber<double>(grid.Columns[columnName].CellValue(i).ToString());
                                    str = ecExtender.ecToStrNoFormat(tot);
                                }
                                else if (funcName.ToLower() == "highestvalue")
                                {
                                    // Highest and lowest come from the ecGetHighestColumnValue and
                                    // ecGetLowestColumnValue helpers, turned into text.
                                    str = ecGetHighestColumnValue(grid, columnName).ToString();
                                }
                                else if (funcName.ToLower() == "lowestvalue")
                                {
                                    str = ecGetLowestColumnValue(grid, columnName).ToString();
                                }
                                else
                                {
                                    // Any other function name returns the current cell, with date
                                    // columns cut to a short date.
                                    str = grid.Columns[columnName].Value.ToString();
                                    if (str.Length > 0)
                                        if (ecExtender.ecIsDataTypeDateType(ecGetColumnDataType(grid, columnName)))
                                            str = ecExtender.ecToShortDate<string>(str);
                                }
                            }
                            catch
                            {
                                // A column name the grid does not have (index below 0) gives an
                                // empty string, whatever the type.
                                if (ecGetColumnIndex(grid, columnName) >= 0)
                                {
                                    if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(grid, columnName)))
                                        str = "0";
                                    else
                                        str = "";
                                }
                                else
                                    str = string.Empty;
                            }
                            finally
                            {
                                grid.Bookmark = bookmark;
                            }
                        }
                    }
                }
                // Every branch except the early "value" return passes through here. An empty
                // result for an existing numeric column becomes "0", while unknown columns and
                // non-numeric columns stay empty.
                if (str.Length == 0)
                    if (ecGetColumnIndex(grid, columnName) >= 0)
                    {
                        if (ecExtender.ecIsDataTypeNumeric(ecGetColumnDataType(grid, columnName)))
                            str = "0";
                        else
                            str = string.Empty;
                    }

                grid.Bookmark = bookmark;
            }
            catch
            {
                str = string.Empty;
            }

            // formatEnum is applied only to a non-empty result, so empty strings are never
            // formatted.
            if (((str != null) && (str.Length > 0)) && ((formatEnum != null) && (formatEnum.Length > 0)))
                str = ecFunction.FormatText(str, formatEnum);

            // Converts the text to the requested type. For example, "True" becomes bool true and
            // "12" becomes int 12.
            return (T)Convert.ChangeType(str, typeof(T));
        }

        /// <summary>
        /// Captures one bookmark per grid, in array order, for a later ecSetBookMarks call on the
        /// same array.
        /// </summary>
        public static int[] ecGetBookMarks(this C1TrueDBGrid[] c1Arr)
        {
            int[] bookmarks = new int[c1Arr.Length];
            for (int i = 0; i < c1Arr.Length; i++)
                bookmarks[i] = c1Arr[i].Bookmark;
            return bookmarks;
        }

        /// <summary>
        /// A null array resets every grid to its first row and refreshes it fully. Otherwise each
        /// grid gets back its saved bookmark, which is also used as its Row, and only the current
        /// row is refreshed. The bookMarks array needs an entry for every grid. An exception stops
        /// the loop silently, so grids after the failing one keep their current position.
        /// </summary>
        public static void ecSetBookMarks(this C1TrueDBGrid[] c1Arr, int[] bookMarks)
        {
            try
            {
                if (bookMarks == null)
                {
                    for (int i = 0; i < c1Arr.Length; i++)
                    {
                        c1Arr[i].Bookmark = 0;
                        c1Arr[i].Row = 0;
                        c1Arr[i].Refresh();
                    }
                }
                else
                {
                    for (int i = 0; i < c1Arr.Length; i++)
                    {
                        c1Arr[i].Bookmark = bookMarks[i];
                        c1Arr[i].Row = bookMarks[i];
                        c1Arr[i].RefreshRow();
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Row equal to RowCount means the cursor is past the last data row. Such a grid is moved
        /// back to the first row, and other grids are left alone.
        /// </summary>
        public static void ecGotoTopIfEOF(this C1TrueDBGrid[] c1Arr)
        {
            for (int i = 0; i < c1Arr.Length; i++)
            {
                if (c1Arr[i].Row == c1Arr[i].RowCount)
                {
                    c1Arr[i].Bookmark = 0;
                    c1Arr[i].Row = 0;
                }
            }
        }

        /// <summary>
        /// Saves each grid's Row in array order, to be used with ecSetRowPositions.
        /// </summary>
        public static int[] ecGetRowPositions(this C1TrueDBGrid[] c1Arr)
        {
            int[] rowPositions = new int[c1Arr.Length];
            for (int i = 0; i < c1Arr.Length; i++)
                rowPositions[i] = c1Arr[i].Row;

            return rowPositions;
        }

        /// <summary>
        /// A null array leaves every grid unchanged. There is no catch here, so an array shorter
        /// than the grid array throws to the caller.
        /// </summary>
        public static void ecSetRowPositions(this C1TrueDBGrid[] c1Arr, int[] rowPositions)
        {
            if (rowPositions != null)
            {
                for (int i = 0; i < c1Arr.Length; i++)
                    c1Arr[i].Row = rowPositions[i];
            }
        }

        /// <summary>
        /// For each column, removes a sort glyph tagged "_SortBipmap" from the focused split's
        /// heading and clears the sort direction. The loop indexes display columns by data-column
        /// count.
        /// </summary>
        public static void ecClearSort(this C1TrueDBGrid grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if ((grid.FocusedSplit.DisplayColumns[i].HeadingStyle.ForegroundImage != null)
                    && (grid.FocusedSplit.DisplayColumns[i].HeadingStyle.ForegroundImage.Tag == "_SortBipmap"))
                    grid.FocusedSplit.DisplayColumns[i].HeadingStyle.ForegroundImage = null;
                grid.FocusedSplit.DisplayColumns[i].DataColumn.SortDirection = 0;
            }
            try
            {
                // Gets the bound list through the form's BindingContext and removes its sort. The
                // stored "SortCondition" tag is then emptied. Any failure, such as a list that is
                // not an IBindingList, skips the remaining steps without error.
                CurrencyManager currencyManager = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                IBindingList bindingList = (IBindingList)currencyManager.List;
                if (bindingList.IsSorted)
                    bindingList.RemoveSort();
                grid.ecSetHashTableValueToControlTag("SortCondition", "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a sort clause from the columns' sort directions in column order. For example,
        /// Name ascending and then Date descending gives "Name ASC, Date DESC". Unsorted grids give
        /// an empty string.
        /// </summary>
        public static string ecGetSortDirection(this C1TrueDBGrid grid)
        {
            string s = "";
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].SortDirection != 0)
                {
                    if (grid.Columns[i].SortDirection == SortDirEnum.Ascending)
                    {
                        if (s.Trim().Length > 0)
                            s = s + ", " + grid.Columns[i].DataField + " ASC";
                        else
                            s = grid.Columns[i].DataField + " ASC";
                    }
                    if (grid.Columns[i].SortDirection == SortDirEnum.Descending)
                    {
                        if (s.Trim().Length > 0)
                            s = s + ", " + grid.Columns[i].DataField + " DESC";
                        else
                            s = grid.Columns[i].DataField + " DESC";
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Edit mode is switched off while the FilterText values are cleared, then set back to what
        /// it was.
        /// </summary>
        public static void ecClearFilter(this C1TrueDBGrid grid)
        {
            bool editActive = grid.EditActive;
            grid.EditActive = false;
            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.Columns[i].FilterText.Length > 0)
                    grid.Columns[i].FilterText = string.Empty;
            grid.EditActive = editActive;
        }

        /// <summary>
        /// Each schema row's ColumnName is matched to a grid column by DataField. Only non-numeric
        /// columns take ColumnSize as their DataWidth, so a ColumnSize of 50 gives DataWidth 50. A
        /// failing schema row is skipped, and the rest are still processed.
        /// </summary>
        public static void ecSetColumnMaxLenght(this C1TrueDBGrid grid, DataTable schemaTable)
        {
            foreach (DataRow drow in schemaTable.Rows)
            {
                try
                {
                    for (int i = 0; i < grid.Columns.Count; i++)
                        if (grid.Columns[i].DataField == drow["ColumnName"].ToString())
                        {
                            if (!ecExtender.ecIsDataTypeNumeric(grid.Columns[drow["ColumnName"].ToString()].DataType.UnderlyingSystemType.Name))
                                grid.Columns[i].DataWidth = drow["ColumnSize"].ToString().ecToNumber<int>();
                            break;
                        }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The value and display members depend on whether the column matches the first source
        /// column. The name comparison ignores case on both sides. Source tables need
        /// at least two columns.
        /// </summary>
        public static void ecAddDropDown(this C1TrueDBGrid grid, string columnName, PresentationEnum presentationEnum1, DataTable dataSource)
        {
            // The dropdown is added to the grid's controls and bound to the source's default view
            // before it is attached to the column.
            C1TrueDBDropdown dropDown = new C1TrueDBDropdown();
            grid.Controls.Add(dropDown);
            dropDown.DataSource = dataSource.DefaultView;
            dropDown.DropDownClose += new EventHandler(c1TrueDBDropdown1_DropDownClose);
            grid.Columns[columnName].DropDown = dropDown;
            // For example, with source columns Code and Name: column "code" stores Code and shows
            // Name, while column "Name" stores Name and shows Code.
            if (columnName.Trim().ToLower() == dataSource.Columns[0].ColumnName.ToLower())
            {
                dropDown.ValueMember = dataSource.Columns[0].ColumnName;
                dropDown.DisplayMember = dataSource.Columns[1].ColumnName;
            }
            else
            {
                dropDown.ValueMember = dataSource.Columns[1].ColumnName;
                dropDown.DisplayMember = dataSource.Columns[0].ColumnName;
            }
            // Translation is switched on for both the column and the dropdown, so cells show the
            // display member while storing the value member.
            grid.Columns[columnName].ValueItems.Translate = true;
            dropDown.ValueTranslate = true;
            foreach (C1DisplayColumn col in dropDown.DisplayColumns)
                col.AutoSize();
            // The dropdown is the grid height minus 20 when the grid is taller than 200, for
            // example 350 gives 330. Otherwise it is 200.
            if (grid.Height > 200)
                dropDown.Height = (grid.Height - 20);
            else
                dropDown.Height = 200;
            dropDown.AllowRowSizing = RowSizingEnum.AllRows;
            dropDown.ExtendRightColumn = true;
            dropDown.EmptyRows = true;
            grid.Columns[columnName].ValueItems.Presentation = presentationEnum1;
            // The focused split's column completes typed text and opens the list on its own.
            // DropDownList limits entries to the list items.
            grid.FocusedSplit.DisplayColumns[columnName].AutoComplete = true;
            grid.FocusedSplit.DisplayColumns[columnName].AutoDropDown = true;
            grid.FocusedSplit.DisplayColumns[columnName].DropDownList = true;
        }

        /// <summary>
        /// Attached to every dropdown created above, and it does nothing.
        /// </summary>
        private static void c1TrueDBDropdown1_DropDownClose(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The type is chosen by case-insensitive substring, first match wins. So "Int64" gives
        /// int, while names that match none of the four keep the column's default DataType.
        /// </summary>
        public static void ecAddUnboundColumn(this C1TrueDBGrid c1TrueDBGrid1, string columnName, int columnIndex = 0, string columnType = "String")
        {
            C1.Win.C1TrueDBGrid.C1DataColumn c1col = new C1.Win.C1TrueDBGrid.C1DataColumn();
            if (columnType.ToLower().IndexOf("decimal") >= 0)
                c1col.DataType = typeof(decimal);
            else if (columnType.ToLower().IndexOf("double") >= 0)
                c1col.DataType = typeof(double);
            else if (columnType.ToLower().IndexOf("int") >= 0)
                c1col.DataType = typeof(int);
            else if (columnType.ToLower().IndexOf("datetime") >= 0)
                c1col.DataType = typeof(DateTime);
            c1col.Caption = columnName;
            c1TrueDBGrid1.Columns.Add(c1col);
            // The display column is found by the caption just set, then moved out of the end
            // position.
            C1DisplayColumn dc = c1TrueDBGrid1.FocusedSplit.DisplayColumns[columnName];
            dc.Visible = true;
            c1TrueDBGrid1.FocusedSplit.DisplayColumns.RemoveAt(c1TrueDBGrid1.FocusedSplit.DisplayColumns.IndexOf(dc));
            // The position is clamped to the data-column range. With 5 columns, 9 becomes 4 and -2
            // becomes 0.
            if (columnIndex < 0)
                columnIndex = 0;
            else if (columnIndex >= c1TrueDBGrid1.Columns.Count)
                columnIndex = (c1TrueDBGrid1.Columns.Count - 1);
            c1TrueDBGrid1.FocusedSplit.DisplayColumns.Insert(columnIndex, dc);
            // FetchStyle lets the grid request a per-cell style for this column when drawing.
            c1TrueDBGrid1.FocusedSplit.DisplayColumns[columnName].FetchStyle = true;
        }

        /// <summary>
        /// Adds a Hyperlink-typed column to the bound DataTable and fills it from the ID column. A
        /// name already in the table makes Columns.Add throw.
        /// </summary>
        public static void ecAddColumnHyperlinkBounded(this C1TrueDBGrid c1TrueDBGrid1, string columnID, string columnName, int placementOrder)
        {
            DataTable dt = ecGetDatasource<DataTable>(c1TrueDBGrid1);
            dt.Columns.Add(columnName, typeof(Hyperlink));
            int index = 0;

            index = c1TrueDBGrid1.FocusedSplit.DisplayColumns.IndexOf(c1TrueDBGrid1.FocusedSplit.DisplayColumns[columnID]);            
            // The ID column's display index is used as a table ordinal. If ID is shown at index 2
            // and placementOrder is 1, the new column gets ordinal 3.
            dt.Columns[columnName].SetOrdinal(index + placementOrder);

            foreach (DataRow row in dt.Rows)
            {
                // Each link keeps the ID text as shown text and the same text after
                // ecReplaceGlobalVariables as its second argument.
                Hyperlink hyper = new Hyperlink(row[columnID].ToString(), row[columnID].ToString().ecReplaceGlobalVariables());
                row[columnName] = hyper;
            }
            // Rebind(false) makes the grid pick up the new table column.
            c1TrueDBGrid1.Rebind(false);
        }

        /// <summary>
        /// Adds an unbound string column and places it relative to the ID column. With the ID
        /// column at index 3 and placementOrder 1, the photo column goes to index 4.
        /// </summary>
        public static void ecAddPhotoColumn(this C1TrueDBGrid c1TrueDBGrid1, string photoIDColumnName, string photoColumnName, int placementOrder)
        {
            int index = 0;
            C1.Win.C1TrueDBGrid.C1DataColumn c1col = new C1.Win.C1TrueDBGrid.C1DataColumn();
            c1col.DataType = typeof(string);
            c1col.Caption = photoColumnName;
            c1TrueDBGrid1.Columns.Add(c1col);
            C1DisplayColumn dc = c1TrueDBGrid1.FocusedSplit.DisplayColumns[photoColumnName];
            dc.Visible = true;

            index = c1TrueDBGrid1.FocusedSplit.DisplayColumns.IndexOf(c1TrueDBGrid1.FocusedSplit.DisplayColumns[photoIDColumnName]);
            index += placementOrder;
            // Only a negative position is clamped, to 0. There is no upper bound check before the
            // insert.
            if (index < 0)
                index = 0;
            c1TrueDBGrid1.FocusedSplit.DisplayColumns.RemoveAt(c1TrueDBGrid1.FocusedSplit.DisplayColumns.IndexOf(dc));

            c1TrueDBGrid1.FocusedSplit.DisplayColumns.Insert(index, dc);
            // FetchStyle lets the grid ask for a style per cell of the photo column.
            c1TrueDBGrid1.FocusedSplit.DisplayColumns[photoColumnName].FetchStyle = true;
        }

        /// <summary>
        /// Each named column gets a "FileDialog" = "Open" tag entry and a button, for code that
        /// reads the tag when the button is used.
        /// </summary>
        public static void ecFileDialogColumnFormat(this C1TrueDBGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "FileDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// Same pattern as the file dialog, with a "FontDialog" tag entry.
        /// </summary>
        public static void ecFontDialogColumnFormat(this C1TrueDBGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "FontDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// Same pattern, with a "ColorDialog" tag entry.
        /// </summary>
        public static void ecColorDialogColumnFormat(this C1TrueDBGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "ColorDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// The string is parsed by the Font type converter, as family, size and optional style. An
        /// invalid string throws to the caller.
        /// </summary>
        public static void ecSetFontStyle(this C1TrueDBGrid grid, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.Font = myFont;
        }

        /// <summary>
        /// Same parsing, applied to the caption style.
        /// </summary>
        public static void ecSetFontCaptionStyle(this C1TrueDBGrid grid, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.CaptionStyle.Font = myFont;
        }

        /// <summary>
        /// Same parsing, applied to the focused split's cell style.
        /// </summary>
        public static void ecSetFontDetailStyle(this C1TrueDBGrid grid, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.FocusedSplit.Style.Font = myFont;
        }

        /// <summary>
        /// Same parsing, applied to the column heading style.
        /// </summary>
        public static void ecSetFontHeaderStyle(this C1TrueDBGrid grid, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.HeadingStyle.Font = myFont;
        }

        /// <summary>
        /// Same parsing, applied to the grid-wide footer style.
        /// </summary>
        public static void ecSetFontFooterStyle(this C1TrueDBGrid grid, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.FooterStyle.Font = myFont;
        }

        /// <summary>
        /// Same parsing, applied to one display column in the focused split.
        /// </summary>
        public static void ecSetFontColumnStyle(this C1TrueDBGrid grid, string colName, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.FocusedSplit.DisplayColumns[colName].Style.Font = myFont;
        }

        /// <summary>
        /// This overload sets one column's footer font, not the whole grid's.
        /// </summary>
        public static void ecSetFontFooterStyle(this C1TrueDBGrid grid, string colName, string fontStyle)
        {
            TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
            Font myFont = (Font)fontConverter.ConvertFromString(fontStyle);
            grid.FocusedSplit.DisplayColumns[colName].FooterStyle.Font = myFont;
        }

        public static void ecNumberColumnFormat(this C1TrueDBGrid grid, string columnName, string numberFormatEnum)
        {
            // A format with exactly one ';' has positive and negative sections, and a third
            // section for zero is added to it. "0.00;(0.00)" becomes "0.00;(0.00);#,###.##", where
            // the zero section shows zero as blank. Any other format is replaced with a full
            // three-section pattern.
            if (numberFormatEnum == "SuppressIfZero")
                if ((grid.Columns[columnName].NumberFormat != null) && (grid.Columns[columnName].NumberFormat.ecCountStringOccurrence(";") == 1))
                    grid.Columns[columnName].NumberFormat = grid.Columns[columnName].NumberFormat + ";#,###.##";
                else
                    grid.Columns[columnName].NumberFormat = "#,##0.00;-#,##0.00;#,###.##";
            else
            {
                // Any other value is used directly as the format. "Short Time" also widens
                // DataWidth to at least 8.
                grid.Columns[columnName].NumberFormat = numberFormatEnum;
                if ((numberFormatEnum == "Short Time") && (grid.Columns[columnName].DataWidth < 8))
                    grid.Columns[columnName].DataWidth = 8;
            }
        }

        /// <summary>
        /// Returns the child column names of the bound table's first parent relation. A table with
        /// no parent relations gives an empty list.
        /// </summary>
        public static System.Collections.ArrayList ecGetRelationColumns(this C1TrueDBGrid grid)
        {
            System.Collections.ArrayList childCol = new System.Collections.ArrayList();
            if (grid.ecGetDatasource<DataTable>().ParentRelations.Count > 0)
            {
                DataColumn[] cols = grid.ecGetDatasource<DataTable>().ParentRelations[0].ChildColumns;
                for (int i = 0; i < cols.Length; i++)
                    childCol.Add(cols[i].ColumnName);
            }
            return childCol;
        }
    }
}
