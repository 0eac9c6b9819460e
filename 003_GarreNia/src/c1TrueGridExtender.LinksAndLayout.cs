/*
 * Extension methods for C1TrueDBGrid that turn clipboard text into a string matrix or a typed
 * DataTable, resolve hyperlink types, DB link keys and file paths from a grid's current row and
 * its column tags, and apply display settings and row errors. Per-column and per-grid settings
 * live in tag hash tables, read through ecHasControlColumnTagHashTableContains and the
 * ecGetHashTable… helpers. Many lookups first try a companion column named after the target
 * column, such as "_HyperlinkTypeID" + name or name + "DBLinkKey", then fall back to tag keys or
 * shared columns. Grid layouts are stored in a database table as Base64 text keyed by the grid's
 * GridGUID tag value. ecSaveLayoutToDatabase turns AutoLoad on, ecDeleteLayoutFromDatabase turns
 * it off, and ecLoadLayoutFromDatabase respects it unless forced.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarreNia.Properties;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Splits the clipboard text into a rectangular matrix of rows by fields, using
        /// GlobalVariable.CopyPasteDelimiter. If the delimiter yields only one column, a dialog may
        /// let the user pick another. Rows with fewer fields than the widest one leave their
        /// trailing cells null. Returns null if a FormatException is caught.
        /// </summary>
        private static string[,] ecCopyClipboardTextToStringArray2()
        {
            string[,] result = null;
            try
            {
                var txtStr = Clipboard.GetText();
                // Removes every trailing "\n" so that a final line break does not add an empty
                // last row.
                for (; ecExtender.ecRight(txtStr, 1) == "\n"; txtStr = txtStr.Substring(0, txtStr.Length - 1))
                {
                }

                var arr1 = ecExtender.ecToStringArray(txtStr, '\n', true, false);
                var linesArray = CopyPasteParser.NewLineSplit(txtStr);
                var arrInArr = CopyPasteParser.SplitToLines2(txtStr);
                var splitChar = GlobalVariable.CopyPasteDelimiter;
                // The first sizing counts delimiters in the first line only. For example,
                // "a\tb\tc" with a tab delimiter has two occurrences, so three columns. It is used
                // only to decide whether the delimiter dialog is needed.
                result = new string[arr1.Length, ecExtender.ecCountStringOccurrence(arr1[0], splitChar.ToString()) + 1];
                if (result.GetLength(1) <= 1)
                    // if did not use the right delimiter, open the delimiter selection box for a change
                    if (!GlobalVariable.CopyPasteDelimiterHiden)
                    {
                        var f = new CopyPasteDelimeter();
                        f.ShowDialog();
                        // The delimiter is read again because the dialog may have changed
                        // GlobalVariable.CopyPasteDelimiter.
                        splitChar = GlobalVariable.CopyPasteDelimiter;
                    }

                var maxColCount = 0;
                var currentColCount = 0;
                var loopEndRow = arr1.Length;
                // Only the first 100 lines are scanned to find the widest row. Fields of a longer
                // line after that point that go past maxColCount are dropped by the copy loop below.
                if (loopEndRow > 100) loopEndRow = 100;
                for (var row = 0; row < loopEndRow; row++)
                {
                    currentColCount = ecExtender.ecCountStringOccurrence(arr1[row], splitChar.ToString()) + 1;
                    if (currentColCount > maxColCount) maxColCount = currentColCount;
                }

                // The matrix is rebuilt with the widest column count found in the scanned rows.
                // All lines get a row, even those beyond the first 100.
                result = new string[arr1.Length, maxColCount];
                var rowIndex = 0;
                foreach (var xs in arr1)
                {
                    var arr2 = xs.Split(splitChar);
                    // Fields beyond maxColCount are dropped. Cells past the last field of a short
                    // line stay null.
                    for (var j = 0; j < arr2.GetLength(0) && j < maxColCount; j++) result[rowIndex, j] = arr2[j];
                    rowIndex++;
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell",
                    MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return result;
        }

        /// <summary>
        /// Builds a DataTable from a pasted matrix, which is read from the clipboard when stArray
        /// is null. With a header, the first row gives the column names. Without one, the table
        /// takes the grid's visible columns starting at the current column. Each table column takes
        /// the grid column's data type when the grid has that column, and "String" otherwise.
        /// </summary>
        private static DataTable ecCopyClipboardTextToDataTable(C1TrueDBGrid grid, bool withHeader,
            string[,] stArray = null)
        {
            var errorCounter = 0;
            var dt = new DataTable();
            if (stArray == null) stArray = ecCopyClipboardTextToStringArray();
            var startIndex = 0;
            try
            {
                if (withHeader)
                {
                    for (var i1 = 0; i1 < stArray.GetLength(1); i1++)
                    {
                        var columnType = "String";
                        // The header text is mapped to a data field name through
                        // ecGetColumnDataFieldName. If the grid has no such column, the resulting
                        // column is typed "String".
                        var colName = ecGetColumnDataFieldName(grid, stArray[0, i1]);
                        if (ecGetColumnIndex(grid, colName) >= 0) columnType = ecGetColumnDataType(grid, colName);
                        dt.ecAddDataColumn(colName, columnType);
                    }

                    // Row 0 held the header, so data rows start at index 1.
                    startIndex = 1;
                }
                else
                {
                    var columnType = "String";
                    var j = 0;
                    // Walks from the focused column to the right, skipping hidden display columns.
                    // Only columns the grid can resolve by data field are added to the table. j
                    // counts every visible column visited, so the walk stops once as many columns
                    // as pasted fields have been passed.
                    for (var j1 = grid.Col; j1 < grid.Columns.Count; j1++)
                        if (grid.FocusedSplit.DisplayColumns[j1].Visible)
                        {
                            var colName = grid.FocusedSplit.DisplayColumns[j1].DataColumn.DataField;
                            if (ecGetColumnIndex(grid, colName) >= 0)
                            {
                                columnType = ecGetColumnDataType(grid, colName);
                                dt.ecAddDataColumn(colName, columnType);
                            }

                            j++;
                            if (j >= stArray.GetLength(1)) break;
                        }

                    startIndex = 0;
                }

                var rwLen = stArray.GetLength(0);
                for (var j1 = startIndex; j1 < rwLen; j1++)
                {
                    var newRow = dt.NewRow();
                    // Values are placed by position, so field xCol goes into table column xCol.
                    // Fields beyond the table's column count are ignored.
                    for (var xCol = 0; xCol < stArray.GetLength(1); xCol++)
                        if (xCol < newRow.Table.Columns.Count)
                            if (ecExtender.ecCanConvert(newRow.Table.Columns[xCol].DataType.UnderlyingSystemType.Name,
                                    stArray[j1, xCol]))
                                newRow[xCol] = stArray[j1, xCol];
                    // A cell is left unset when ecCanConvert rejects its text for the column's
                    // type. The row is still added with the convertible fields filled.
                    dt.ecAddDataRow(newRow);
                }
            }
            catch (Exception ex)
            {
                errorCounter++;
                if (errorCounter <= 1 ||
                    GlobalVariable.ErrorLevelAlert.ToLower() ==
                    "high") //show error only once or when settings is HIGH
                    MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                        MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return dt;
        }

        /// <summary>
        /// Returns a new array with the items of e appended after those of ar1, and a null ar1
        /// counts as empty. For example, ar1 of length 2 plus one grid gives length 3, with the new
        /// grid at index 2. The caller must use the return value, because the original array is not
        /// resized.
        /// </summary>
        public static C1TrueDBGrid[] ecAppendNewTrueGrid(this C1TrueDBGrid[] ar1, params C1TrueDBGrid[] e)
        {
            if (ar1 == null)
            {
                var ar2 = new C1TrueDBGrid[e.Length];
                e.CopyTo(ar2, 0);
                ar1 = ar2;
            }
            else
            {
                var ar2 = new C1TrueDBGrid[ar1.Length + e.Length];
                ar1.CopyTo(ar2, 0);
                e.CopyTo(ar2, ar1.Length);
                ar1 = ar2;
            }

            return ar1;
        }

        /// <summary>
        /// Reads the hyperlink kind for columnName from the hidden companion column
        /// "_HyperlinkTypeID" + columnName in the current row. The cell may hold a word ("image",
        /// "report", "dts"/"grid", "dataset", "commandline", compared case-insensitively) or a
        /// one-letter code (I, R, G, D, C). Report and Grid also read catalogID from "_CatalogID" +
        /// columnName when that column exists. Returns "Image", "Report", "Grid", "Dataset",
        /// "CommandLine" or empty.
        /// </summary>
        public static string ecGetColumnHyperlinkTypeEnum(this C1TrueDBGrid grid, string columnName, out string catalogID)
        {
            var hyperlinkTypeEnum = string.Empty;
            catalogID = string.Empty;
            if (ecGetColumnIndex(grid, "_HyperlinkTypeID" + columnName) >= 0)
            {
                if (grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "image" ||
                    grid.Columns["_HyperlinkTypeID" + columnName].CellValue(grid.Row).ToString() == "I")
                    hyperlinkTypeEnum = "Image";
                else if (grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "report" ||
                         grid.Columns["_HyperlinkTypeID" + columnName].CellValue(grid.Row).ToString() == "R")
                {
                    if (ecGetColumnIndex(grid, "_CatalogID" + columnName) >= 0)
                        catalogID = grid.Columns["_CatalogID" + columnName].CellText(grid.Row);
                    hyperlinkTypeEnum = "Report";
                }
                else if (grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "dts" ||
                         grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "grid" ||
                         grid.Columns["_HyperlinkTypeID" + columnName].CellValue(grid.Row).ToString() == "G")
                {
                    if (ecGetColumnIndex(grid, "_CatalogID" + columnName) >= 0)
                        catalogID = grid.Columns["_CatalogID" + columnName].CellText(grid.Row);
                    hyperlinkTypeEnum = "Grid";
                }
                else if (grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "dataset" ||
                         grid.Columns["_HyperlinkTypeID" + columnName].CellValue(grid.Row).ToString() == "D")
                    hyperlinkTypeEnum = "Dataset";
                else if (grid.Columns["_HyperlinkTypeID" + columnName].CellText(grid.Row).ToLower() == "commandline" ||
                         grid.Columns["_HyperlinkTypeID" + columnName].CellValue(grid.Row).ToString() == "C")
                    hyperlinkTypeEnum = "CommandLine";
            }

            // When the companion column is missing or its value is not recognised, the column tag
            // decides instead. Any catalogID set above is then overwritten by the tag lookup's
            // output.
            if (hyperlinkTypeEnum.Length == 0)
                hyperlinkTypeEnum = ecGetColumnHyperlinkTypeEnumFromColumnTag(grid, columnName, out catalogID);

            return hyperlinkTypeEnum;
        }

        /// <summary>
        /// Determines the hyperlink kind from keys in the column's tag hash table, checked in the
        /// order Image, Report, Grid, Dataset, CommandLine, so the first key found wins. Report
        /// takes its catalog ID from "ReportCatalogID" and Grid from "DtsCatalogID". The other
        /// kinds, and no match, leave catalogID empty.
        /// </summary>
        public static string ecGetColumnHyperlinkTypeEnumFromColumnTag(this C1TrueDBGrid grid, string columnName,
            out string catalogID)
        {
            var hyperlinkTypeEnum = string.Empty;
            catalogID = string.Empty;
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkImage"))
                hyperlinkTypeEnum = "Image";
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkReport"))
            {
                catalogID = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "ReportCatalogID");
                hyperlinkTypeEnum = "Report";
            }
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkGrid"))
            {
                catalogID = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "DtsCatalogID");
                hyperlinkTypeEnum = "Grid";
            }
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkDataset"))
                hyperlinkTypeEnum = "Dataset";
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "HyperlinkCommandLine"))
                hyperlinkTypeEnum = "CommandLine";

            return hyperlinkTypeEnum;
        }

        public static void ecFilterEscapeEnabled(this C1TrueDBGrid grid)
        {
            // Sets FilterEscape to an empty string on every column of the grid.
            for (var j = 0; j < grid.Columns.Count; j++) grid.Columns[j].FilterEscape = "";
        }

        /// <summary>
        /// Maps a letter code A to H to a MarqueeEnum value, for example "E" to HighlightRow. Any
        /// other value leaves the grid's current marquee style unchanged.
        /// </summary>
        public static void ecSetMarqueStyle(this C1TrueDBGrid grid, string marqueeEnum)
        {
            if (marqueeEnum == "A")
                grid.MarqueeStyle = MarqueeEnum.DottedCellBorder;
            else if (marqueeEnum == "B")
                grid.MarqueeStyle = MarqueeEnum.DottedRowBorder;
            else if (marqueeEnum == "C")
                grid.MarqueeStyle = MarqueeEnum.FloatingEditor;
            else if (marqueeEnum == "D")
                grid.MarqueeStyle = MarqueeEnum.HighlightCell;
            else if (marqueeEnum == "E")
                grid.MarqueeStyle = MarqueeEnum.HighlightRow;
            else if (marqueeEnum == "F")
                grid.MarqueeStyle = MarqueeEnum.HighlightRowRaiseCell;
            else if (marqueeEnum == "G")
                grid.MarqueeStyle = MarqueeEnum.NoMarquee;
            else if (marqueeEnum == "H")
                grid.MarqueeStyle = MarqueeEnum.SolidCellBorder;
        }

        /// <summary>
        /// Accepts either a one-letter code or the full enum name, for example "D" or "MoveDown".
        /// Unrecognised values leave DirectionAfterEnter as it was.
        /// </summary>
        public static void ecSetDirectionAfterEnter(this C1TrueDBGrid grid, string enterEnum)
        {
            if (enterEnum == "D" || enterEnum == "MoveDown")
                grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveDown;
            else if (enterEnum == "L" || enterEnum == "MoveLeft")
                grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveLeft;
            else if (enterEnum == "N" || enterEnum == "MoveNone")
                grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveNone;
            else if (enterEnum == "R" || enterEnum == "MoveRight")
                grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveRight;
            else if (enterEnum == "U" || enterEnum == "MoveUp")
                grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveUp;
        }

        /// <summary>
        /// Opens the DB link configured for columnName through ecFunction.OpenDBLink, showing a
        /// wait cursor that the finally block always restores. Errors and a missing link key are
        /// reported in a message box instead of being thrown.
        /// </summary>
        public static void ecOpenColumnDBLink(this C1TrueDBGrid grid, IRecordViewer IGridViewer1, string columnName,
            bool showDialog = false, bool topMost = false)
        {
            Cursor.Current = Cursors.WaitCursor;
            var dbLinkKey = string.Empty;
            try
            {
                // The showDialog and topMost values passed in are replaced here by the out values
                // ecGetDBLinkKey reads from the grid. Both become false when the grid defines
                // neither.
                dbLinkKey = ecGetDBLinkKey(grid, columnName, out showDialog, out topMost);
                if (dbLinkKey.Length > 0)
                {
                    ecFunction.OpenDBLink(IGridViewer1, dbLinkKey, showDialog, topMost);
                    // After a link opened as a dialog, the column's drop-down list is reloaded
                    // from its query.
                    if (showDialog)
                        ecRefreshColumnDownDown(grid, columnName);
                }
                else
                    MessageBox.Show("No DB link was found on current cell under grid: " + ecName(grid),
                        MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                        MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                        (MessageBoxOptions)0x40000);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK,
                    MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reloads the column's drop-down or value items by running the SQL stored under the
        /// "DropDownSelectText" tag key. The "DropDownPresentationEnum" tag picks the presentation.
        /// Returns at once when the column has no such query.
        /// </summary>
        public static void ecRefreshColumnDownDown(this C1TrueDBGrid grid, string columnName)
        {
            if (!ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "DropDownSelectText")) return;

            var cmdSelectText = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "DropDownSelectText");
            var dt = DataSetFactory.ExecuteQuery<DataTable>(cmdSelectText);

            var dropdownType = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName,
                "DropDownPresentationEnum");
            var dropDownValidateEntry = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName,
                "DropDownValidateEntry");
            // Existing value items are cleared only when the query returns rows, so an empty or
            // null result leaves the old list in place before the list is rebuilt.
            if (dt != null && dt.Rows.Count > 0)
                grid.Columns[columnName].ValueItems.Values.Clear();
            switch (dropdownType)
            {
                case "CheckBox":
                    grid.ecAddDropDown(columnName, PresentationEnum.CheckBox, dt);
                    break;
                case "ComboBox":
                    grid.ecAddDropDown(columnName, PresentationEnum.ComboBox, dt);
                    break;
                case "RadioButton":
                    grid.ecAddDropDown(columnName, PresentationEnum.RadioButton, dt);
                    break;
                case "SortedComboBox":
                    grid.ecAddDropDown(columnName, PresentationEnum.SortedComboBox, dt);
                    break;
                case "ValueItem":
                    // ValueItem mode needs a non-null result with at least two columns. The second
                    // column's values are passed before the first column's, and
                    // "DropDownValidateEntry" is converted to a bool for the last argument.
                    grid.ecAddValueItem(columnName, PresentationEnum.ComboBox,
                        dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[1].Caption),
                        dt.DefaultView.ecGetColumnValuesToStringArray(dt.Columns[0].Caption),
                        ecExtender.ecToBool(dropDownValidateEntry));
                    break;
                // Any other or missing presentation value uses PresentationEnum.Normal.
                default:
                    grid.ecAddDropDown(columnName, PresentationEnum.Normal, dt);
                    break;
            }
        }

        /// <summary>
        /// Resolves the DB link key from the first match in this order: the "DropDownDBLinkKey"
        /// tag, the companion column columnName + "DBLinkKey" in the current row, the "DBLinkKey"
        /// tag, and a shared "DBLinkKey" column. For example, for "Customer" the companion column
        /// is "CustomerDBLinkKey". Returns an empty string when none applies.
        /// </summary>
        public static string ecGetDBLinkKey(this C1TrueDBGrid grid, string columnName, out bool showDialog,
            out bool topMost)
        {
            var dbLinkKey = string.Empty;
            showDialog = false;
            topMost = false;
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "DropDownDBLinkKey"))
                dbLinkKey = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "DropDownDBLinkKey")
                    .ToString();
            else if (ecGetColumnIndex(grid, columnName + "DBLinkKey") >= 0)
                dbLinkKey = grid.Columns[columnName + "DBLinkKey"].Text;
            else if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "DBLinkKey"))
            {
                dbLinkKey = ecGetHashTableObjectValueFromColumnTag<string>(grid, columnName, "DBLinkKey");
                // A "DBLinkKey" tag value may name a grid column. In that case the key is that
                // column's current text rather than the tag value itself.
                if (ecGetColumnIndex(grid, dbLinkKey) >= 0)
                    dbLinkKey = grid.Columns[dbLinkKey].Text;
            }
            else if (ecGetColumnIndex(grid, "DBLinkKey") >= 0)
            {
                dbLinkKey = grid.Columns["DBLinkKey"].Text;
            }

            // A per-column flag column such as "CustomerShowDialog" takes precedence over the
            // shared "_ShowDialog" column. TopMost below follows the same rule with "TopMost" and
            // "_TopMost".
            if (ecGetColumnIndex(grid, columnName + "ShowDialog") >= 0)
                showDialog = ecExtender.ecToBool(grid.Columns[columnName + "ShowDialog"].Text);
            else if (ecGetColumnIndex(grid, "_ShowDialog") >= 0)
                showDialog = ecExtender.ecToBool(grid.Columns["_ShowDialog"].Text);

            if (ecGetColumnIndex(grid, columnName + "TopMost") >= 0)
                topMost = ecExtender.ecToBool(grid.Columns[columnName + "TopMost"].Text);
            else if (ecGetColumnIndex(grid, "_TopMost") >= 0) topMost = ecExtender.ecToBool(grid.Columns["_TopMost"].Text);

            return dbLinkKey;
        }

        /// <summary>
        /// Builds a file path from the column's current text after global variable substitution. A
        /// numeric file name gets the column's file prefix joined with a hyphen. For example,
        /// prefix "INV" and name "1234" give "INV-1234", and prefix "INV-" gives the same result
        /// without adding a second hyphen.
        /// </summary>
        public static string ecGetFilePath(this C1TrueDBGrid grid, string columnName)
        {
            var filePath = ecExtender.ecReplaceGlobalVariables(grid.Columns[columnName].Text);
            var prefix = ecGetFilePrefix(grid, columnName);
            var dirPath = Path.GetDirectoryName(filePath);
            var fileName = Path.GetFileName(filePath);
            if (prefix != null && prefix.Trim().Length > 0 && fileName.ecIsConvertibleToNumericType())
                if (ecExtender.ecRight(prefix, 1) == "-")
                    fileName = prefix + fileName;
                else
                    fileName = prefix + "-" + fileName;

            // The directory and the possibly prefixed name are joined with a backslash and passed
            // to ecToNewFilePath.
            filePath = filePath.ecToNewFilePath(dirPath + "\\" + fileName);
            return filePath;
        }

        public static bool ecViewFilePath(this C1TrueDBGrid grid, string columnName)
        {
            var result = false;
            if (grid.ecIsEof()) return false; //when EOF, should return false.
            try
            {
                var filePath = grid.ecGetFilePath(columnName);

                if (File.Exists(filePath))
                {
                    ecExtender.ecViewFile(filePath, grid.TopLevelControl, grid.ecGetFileType(columnName), null);
                    result = true;
                }
                else
                {
                    // The stream column name is derived from columnName with the "Unknown" file
                    // type. If that column exists in the grid, its content is shown instead of a
                    // disk file.
                    if (grid.ecGetColumnIndex(grid.ecGetFileStreamColumnName(columnName, "Unknown")) >= 0)
                    {
                        grid.ecViewFileStream(columnName, "Unknown");
                        result = true;
                    }
                    else if (filePath.ToLower().IndexOf("http") >= 0 ||
                             filePath.ToLower().IndexOf("www.") > 0)
                    {
                        ecExtender.ecViewFile(filePath, grid.TopLevelControl, "html", null);
                        result = true;
                    }
                }
            }
            catch
            {
                return false;
            }

            return result;
        }

        /// <summary>
        /// Puts the unchecked image left of the heading text of each named column in the focused
        /// split. Any exception ends the loop silently, so names after a failing one are not
        /// processed.
        /// </summary>
        public static void ecSetCheckBoxColumnHeader(this C1TrueDBGrid grid, params string[] columnNames)
        {
            try
            {
                if (columnNames != null)
                    for (var j = 0; j < columnNames.Length; j++)
                    {
                        grid.FocusedSplit.DisplayColumns[columnNames[j]].HeadingStyle.ForegroundImage =
                            Resources.Uncheck;
                        grid.FocusedSplit.DisplayColumns[columnNames[j]].HeadingStyle.ForeGroundPicturePosition =
                            ForeGroundPicturePositionEnum.LeftOfText;
                    }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles a checkbox column from its header. The "CheckBoxColumnHeader" tag value tells
        /// which action the next click performs. When it is true, all rows are set to true, the
        /// header shows the checked image and the tag is stored as false. When it is false, the
        /// reverse happens. Either way the grid's "hasChanges" tag is set to true.
        /// </summary>
        public static void ecSetCheckBoxColumnValueAllRows(this C1TrueDBGrid grid, int colIndex)
        {
            if (grid.ecGetHashTableObjectValueFromColumnTag<bool>(grid.Columns[colIndex].DataField, "CheckBoxColumnHeader")
               )
            {
                // Request checked
                grid.ecSetColumnValueAllRows(colIndex, true);
                grid.FocusedSplit.DisplayColumns[colIndex].HeadingStyle.ForegroundImage = Resources.Check;
                grid.ecSetHashTableValueToControlColumnTag(grid.Columns[colIndex].DataField,
                    "CheckBoxColumnHeader", false);
            }
            else
            {
                // Request unchecked
                grid.ecSetColumnValueAllRows(colIndex, false);
                grid.FocusedSplit.DisplayColumns[colIndex].HeadingStyle.ForegroundImage = Resources.Uncheck;
                grid.ecSetHashTableValueToControlColumnTag(grid.Columns[colIndex].DataField,
                    "CheckBoxColumnHeader", true);
            }

            grid.ecSetHashTableValueToControlTag("hasChanges", true);
        }

        /// <summary>
        /// Writes colValue into colIndex for every row, from 0 to RowCount - 1. An exception stops
        /// the loop and is swallowed, leaving earlier rows changed.
        /// </summary>
        public static void ecSetColumnValueAllRows(this C1TrueDBGrid grid, int colIndex, object colValue)
        {
            try
            {
                for (var j = 0; j < grid.RowCount; j++) grid[j, colIndex] = colValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies the vertical alignment to the selected columns, or to every column when none is
        /// selected. Display columns are found by data field in the focused split.
        /// </summary>
        public static void ecSetVerticalAlignment(this C1TrueDBGrid grid, AlignVertEnum alignEnum)
        {
            if (grid.SelectedCols.Count == 0)
                foreach (C1DataColumn c in grid.Columns)
                    grid.FocusedSplit.DisplayColumns[c.DataField].Style.VerticalAlignment = alignEnum;
            else
                foreach (C1DataColumn c in grid.SelectedCols)
                    grid.FocusedSplit.DisplayColumns[c.DataField].Style.VerticalAlignment = alignEnum;
        }

        /// <summary>
        /// Same selection rule as the vertical variant, applied to the cell style's horizontal
        /// alignment.
        /// </summary>
        public static void ecSetHorizontalAlignment(this C1TrueDBGrid grid, AlignHorzEnum alignEnum)
        {
            if (grid.SelectedCols.Count == 0)
                foreach (C1DataColumn c in grid.Columns)
                    grid.FocusedSplit.DisplayColumns[c.DataField].Style.HorizontalAlignment = alignEnum;
            else
                foreach (C1DataColumn c in grid.SelectedCols)
                    grid.FocusedSplit.DisplayColumns[c.DataField].Style.HorizontalAlignment = alignEnum;
        }

        /// <summary>
        /// Same selection rule, applied to the heading style's vertical alignment.
        /// </summary>
        public static void ecSetHeadingVerticalAlignment(this C1TrueDBGrid grid, AlignVertEnum alignEnum)
        {
            if (grid.SelectedCols.Count == 0)
                foreach (C1DataColumn c in grid.Columns)
                    grid.FocusedSplit.DisplayColumns[c.DataField].HeadingStyle.VerticalAlignment = alignEnum;
            else
                foreach (C1DataColumn c in grid.SelectedCols)
                    grid.FocusedSplit.DisplayColumns[c.DataField].HeadingStyle.VerticalAlignment = alignEnum;
        }

        /// <summary>
        /// Same selection rule, applied to the heading style's horizontal alignment.
        /// </summary>
        public static void ecSetHeadingHorizontalAlignment(this C1TrueDBGrid grid, AlignHorzEnum alignEnum)
        {
            if (grid.SelectedCols.Count == 0)
                foreach (C1DataColumn c in grid.Columns)
                    grid.FocusedSplit.DisplayColumns[c.DataField].HeadingStyle.HorizontalAlignment = alignEnum;
            else
                foreach (C1DataColumn c in grid.SelectedCols)
                    grid.FocusedSplit.DisplayColumns[c.DataField].HeadingStyle.HorizontalAlignment = alignEnum;
        }

        /// <summary>
        /// Evaluates the grid's "ErrorProvider" rules and writes the results as column or row
        /// errors on the underlying data rows. Each rule is an ArrayList entry of control name,
        /// column name and expression. Consecutive entries with the same control and column form
        /// one group, whose messages are joined with "; ". For example, two entries (this, Qty)
        /// that evaluate to m1 and m2 give the column error "m1; m2" on this grid's current row.
        /// </summary>
        public static void ecRowErrorValidating(this C1TrueDBGrid grid, IRecordViewer iRecordViewer1, C1TrueDBGrid[] c1Arr)
        {
            // Every grid in c1Arr saves its bookmark and row position before any rows are touched.
            for (var j = 0; j < c1Arr.Length; j++) c1Arr[j].ecSaveBookMarkAndRowPosition();

            string exceptionMessage;
            string evaluatedMessage;
            ArrayList errorControls;
            DataRow dstRow;

            var ctl = string.Empty;

            exceptionMessage = string.Empty;
            errorControls = ecExtender.ecGetHashTableValueFromControlTag<ArrayList>(grid, "ErrorProvider");
            if (errorControls != null)
            {
                exceptionMessage = string.Empty;
                for (var j = 0; j < errorControls.Count; j++)
                {
                    ctl = errorControls.ecGetArrayListValue(j, 0);
                    var col = errorControls.ecGetArrayListValue(j, 1);
                    evaluatedMessage = iRecordViewer1.EvaluateExpression(grid, errorControls.ecGetArrayListValue(j, 2));
                    // Results "NotApplicable", "N/A" and "NA" (the last two compared
                    // case-insensitively) add nothing to the group's message.
                    if (evaluatedMessage != "NotApplicable" && evaluatedMessage.ToUpper() != "N/A" &&
                        evaluatedMessage.ToUpper() != "NA")
                        exceptionMessage +=
                            (exceptionMessage.Length > 0 ? "; " : "") + evaluatedMessage;

                    var next_ctl = string.Empty;
                    var next_col = string.Empty;

                    if (j + 1 < errorControls.Count)
                    {
                        next_ctl = errorControls.ecGetArrayListValue(j + 1, 0);
                        next_col = errorControls.ecGetArrayListValue(j + 1, 1);
                    }

                    // A group ends when the next entry has a different control or column, or at
                    // the last entry. Only then is the combined message written.
                    if (next_ctl != ctl || next_col != col || j + 1 == errorControls.Count)
                    {
                        // A blank control name or "this" targets this grid's own row. The name is
                        // then replaced by grid.Name, so a column error for this grid requires the
                        // grid itself to be in c1Arr.
                        if (ctl.Trim().Length == 0 || ctl == "this")
                        {
                            ctl = grid.Name;
                            dstRow = grid.ecGetUderlyingDataRow<DataRow>();
                        }
                        else
                        {
                            dstRow = c1Arr[c1Arr.ecGetIndex(ctl)].ecGetUderlyingDataRow<DataRow>();
                        }

                        if (dstRow != null)
                        {
                            // With a column name the message becomes that column's error,
                            // otherwise the row error. An empty combined message writes an empty
                            // error, which clears the error previously stored for that group.
                            if (col != null && col.Trim().Length > 0)
                                dstRow.SetColumnError(c1Arr[c1Arr.ecGetIndex(ctl)].Columns[col].DataField,
                                    exceptionMessage);
                            else if (dstRow.RowError != exceptionMessage)
                                dstRow.RowError = exceptionMessage;
                        }

                        // The message is reset after each group so that text from one group never
                        // carries into the next.
                        exceptionMessage = string.Empty; //not catch any previous exception, so it can be saved.
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as any column's tag holds a "ColumnCustomFormula" key, and false
        /// for a grid with no columns.
        /// </summary>
        public static bool ecHasColumnCustomFormula(this C1TrueDBGrid grid)
        {
            var result = false;
            for (var j = 0; j < grid.Columns.Count; j++)
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, grid.Columns[j].DataField, "ColumnCustomFormula"))
                {
                    result = true;
                    break;
                }

            return result;
        }

        /// <summary>
        /// Counts how many names in row 0 of ColNames are grid columns. The threshold comes from
        /// the width of GlobalVariable.SelectedCellValues, not ColNames. For example, when
        /// SelectedCellValues has 10 columns, at least 9 names must match, and zero matches never
        /// count as a match.
        /// </summary>
        public static bool ecIsColumnHeaderMatched(this C1TrueDBGrid grid, string[,] ColNames)
        {
            var HeaderMatched = false;
            var ColumnMatchingCounter = 0;
            for (var i2 = 0; i2 < ColNames.GetLength(1); i2++)
                if (grid.ecGetColumnIndex(ColNames[0, i2]) >= 0)
                    ColumnMatchingCounter++;

            if (ColumnMatchingCounter > 0 &&
                ColumnMatchingCounter >= GlobalVariable.SelectedCellValues.GetLength(1) * 0.9)
                HeaderMatched = true;

            return HeaderMatched;
        }

        /// <summary>
        /// Serialises the grid layout into a memory stream, stores it as Base64 text and inserts or
        /// updates the layout row keyed by the grid's "GridGUID" tag. Any saved layout is marked
        /// AutoLoad = 1. Errors are shown with ecFunction.MessageBoxOnTop, and the wait cursor is
        /// always reset.
        /// </summary>
        public static void ecSaveLayoutToDatabase(this C1TrueDBGrid grid)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                string sql;
                var source = new MemoryStream();
                grid.SaveLayout(source);
                var str = Convert.ToBase64String(source.ToArray());
                var dataSetFactory = new DataSetFactory();
                // Single quotes in the GUID are doubled so that the value stays inside its SQL
                // string literal.
                sql = SelectCommand.ec_TableGridLayout.SelectText + " where GridGUId ='" +
                      grid.ecGetHashTableValueFromControlTag<string>("GridGUID").Trim().Replace("'", "''") + "' ";
                dataSetFactory.AddDataTable(sql, "Table1", GlobalVariable.AppConnString);
                // When no row exists yet, a new one is created with AutoLoad 1 and Status "A".
                // Otherwise only AutoLoad, LayoutStream and DateCreated of the first row are
                // changed.
                if (dataSetFactory.DataTable("Table1").Rows.Count == 0)
                {
                    var dataRow = dataSetFactory.DataTable("Table1").NewRow();
                    dataRow["GridGUId"] = grid.ecGetHashTableValueFromControlTag<string>("GridGUID");
                    dataRow["LayoutStream"] = str;
                    dataRow["DateCreated"] = DateTime.Now;
                    dataRow["AutoLoad"] = 1;
                    dataRow["Status"] = "A";
                    dataSetFactory.DataTable("Table1").Rows.Add(dataRow);
                }
                else
                {
                    dataSetFactory.DataTable("Table1").Rows[0]["AutoLoad"] = 1;
                    dataSetFactory.DataTable("Table1").Rows[0]["LayoutStream"] = str;
                    dataSetFactory.DataTable("Table1").Rows[0]["DateCreated"] = DateTime.Now;
                }

                // Changes are written through the table's command text first. AcceptChanges then
                // marks the local rows unchanged.
                dataSetFactory.SaveChanges(SelectCommand.ec_TableGridLayout.CommandText, "Table1");
                dataSetFactory.DataTable("Table1").AcceptChanges();
            }
            catch (Exception ex)
            {
                ecFunction.MessageBoxOnTop(ex.Message, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads a stored layout for the grid. A "GridGUID" tag value overrides the gridGUID
        /// argument. Unless forceLoadLayout is true, only rows with AutoLoad = 1 are read. A null
        /// or empty result leaves the current layout unchanged. A successful load sets the
        /// "LayoutLoaded" tag to true.
        /// </summary>
        public static void ecLoadLayoutFromDatabase(this C1TrueDBGrid grid, bool forceLoadLayout, string gridGUID = "")
        {
            string str;
            MemoryStream memoryStream;
            string text = "";
            if (grid.ecHasControlTagHashTableContains("GridGUID"))
                gridGUID = grid.ecGetHashTableValueFromControlTag<string>("GridGUID");
            if (gridGUID != null && gridGUID.Length > 0)
            {
                str = SelectCommand.ec_TableGridLayout.ScalarText(gridGUID);
                if (!forceLoadLayout) str += " and AutoLoad = 1 ";
                text = DataSetFactory.ExecuteScalar<string>(str);
                if (text == null)
                {
                    // When the first lookup finds nothing, the query text from its first "=" up to
                    // its first "-" is replaced with "='sa" and the lookup is run again.
                    str = str.Replace(str.Substring(str.IndexOf('='), str.IndexOf('-') - str.IndexOf('=')), "='sa");
                    if (!forceLoadLayout) str += " and AutoLoad = 1 ";
                    text = DataSetFactory.ExecuteScalar<string>(str);
                }

                if (text != null)
                {
                    if (text.Length > 0)
                    {
                        memoryStream = new MemoryStream();
                        var buffer = Convert.FromBase64String(text);
                        memoryStream.Write(buffer, 0, buffer.Length);
                        // The stream is rewound because writing left its position at the end, and
                        // LoadLayout reads from the current position.
                        memoryStream.Seek(0L, SeekOrigin.Begin);
                        grid.LoadLayout(memoryStream);
                        grid.ecSetHashTableValueToControlTag("LayoutLoaded", true);
                    }
                }
            }
        }

        /// <summary>
        /// Does not remove the row. It runs the command that sets AutoLoad to false for the grid's
        /// GUID, so a later non-forced ecLoadLayoutFromDatabase skips it, while a forced load or a
        /// new save still uses it. Nothing happens when the grid has no "GridGUID" tag.
        /// </summary>
        public static void ecDeleteLayoutFromDatabase(this C1TrueDBGrid grid)
        {
            if (grid.ecHasControlTagHashTableContains("GridGUID"))
            {
                var str = SelectCommand.ec_TableGridLayout.UpdateAutoLoadColumnToFalse(grid.ecGetHashTableValueFromControlTag<string>("GridGUID"));
                DataSetFactory.ExecuteNonQuery(str);
            }
        }
    }
}
