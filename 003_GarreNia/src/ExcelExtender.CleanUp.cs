/*
 * Post-processes EPPlus workbooks from marker text found mostly in the row-1 comment of each
 * column, and also in cell comments and cell values. ecCleanUpWorksheet drives the main path. On
 * every sheet except the named template it first recalculates and freezes formulas into values. In
 * a second pass it hides columns and rows, deletes marked comments and columns, and tidies shapes.
 * Markers are matched by substring against lowercased comment text. Separately, comment-tagged
 * ranges can be copied into DataTables, and {key} placeholders in cells can be filled from a
 * DataSet or a report viewer. Most errors are caught and shown in a MessageBox only when
 * GlobalVariable.ErrorLevelAlert is "High".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using OfficeOpenXml;

using OfficeOpenXml.Drawing;
using OfficeOpenXml.Drawing.Vml;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        
        /// <summary>
        /// Convert-all mode: every formula cell gets its computed value written back, which in
        /// EPPlus replaces the formula. A formula is kept only where the column's row-1 comment or
        /// the cell's own comment contains "retainformula".
        /// </summary>
        public static void ecConvertFormulaToValue(this ExcelWorksheet xlWorksheet)
        {
            
             // Recalculating first makes each cell's Value hold a current result before it is
             // frozen.
             xlWorksheet.Cells.Calculate();
             int MaxColumnCount = xlWorksheet.Dimension.End.Column;
             string[] ColInd = new string[0];
             // ColInd holds column numbers as trimmed strings, e.g. {"3","7"} when the comments on
             // C1 and G1 carry the marker.
             ColInd = xlWorksheet.ecGetAllColumnsWithCommentValueOnFirstRow("retainformula");
            
             foreach (var cell in xlWorksheet.Cells.Where(cell => cell.Formula != null && cell.Formula.Length > 0))
             {
                // The cell's column is found from its address, and that column's row-1 comment is
                // tested directly; a match keeps every formula in the column.
                if (!(xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment != null && xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment.Text != null && xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment.Text.ToLower().IndexOf("retainformula") > -1))
                {
                        // A result of -1 means the column number is not in ColInd, so only the
                        // cell's own comment can still keep its formula.
                        if (ecExtender.ecSearchString(ColInd, cell.ecGetCellColumnIndex().ToString().Trim()) == -1)
                            if (!(cell.Comment != null && cell.Comment.Text != null && cell.Comment.Text.Length > 0 && cell.Comment.Text.ToLower().IndexOf("retainformula") > -1))
                                cell.Value = cell.Value;
                }
             }
        }

        /// <summary>
        /// Opt-in mode: formulas stay unless the column's row-1 comment or the cell's own comment
        /// contains "convertformulatovalue". Inside a marked column, a cell's own "retainformula"
        /// comment still keeps its formula.
        /// </summary>
        public static void ecConvertT10FormulaToValue(this ExcelWorksheet xlWorksheet)
        {
            
            // Values must be current before they replace the formulas.
            xlWorksheet.Cells.Calculate();
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            string[] ColInd = new string[0];
            ColInd = xlWorksheet.ecGetAllColumnsWithCommentValueOnFirstRow("convertformulatovalue");

            foreach (var cell in xlWorksheet.Cells.Where(cell => cell.Formula != null && cell.Formula.Length > 0))
            {
                // In a marked column the cell's own "convertformulatovalue" comment is not needed.
                // The else branch checks it only for cells in unmarked columns.
                if ( (xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment != null && xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment.Text != null && xlWorksheet.Cells[1, cell.ecGetCellColumnIndex()].Comment.Text.ToLower().IndexOf("convertformulatovalue") > -1) )
                {
                    // ColInd comes from the same row-1 test, so a column that passes the check
                    // above is normally found here too.
                    if (ecExtender.ecSearchString(ColInd, cell.ecGetCellColumnIndex().ToString().Trim()) > -1)
                        if (!(cell.Comment != null && cell.Comment.Text != null && cell.Comment.Text.Length > 0 && cell.Comment.Text.ToLower().IndexOf("retainformula") > -1))
                            cell.Value = cell.Value;
                }
                else if (cell.Comment != null && cell.Comment.Text != null && cell.Comment.Text.Length > 0 && cell.Comment.Text.ToLower().IndexOf("convertformulatovalue") > -1)
                    cell.Value = cell.Value;
            }
        }

        /// <summary>
        /// Removes every comment in a column whose row-1 comment contains "deletecomment",
        /// including that row-1 comment itself. It also removes any other comment whose own text
        /// contains the marker.
        /// </summary>
        public static void ecDeleteT10Comment(this ExcelWorksheet xlWorksheet)
        {
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            string[] ColInd = new string[0];

            // Only the comment text is lowercased, so the marker passed here must stay lowercase
            // to match.
            ColInd = xlWorksheet.ecGetAllColumnsWithCommentValueOnFirstRow("deletecomment");

            try
            {
                // Walking backwards keeps RemoveAt from shifting comments that have not been
                // visited yet.
                for (int i = xlWorksheet.Comments.Count - 1;  i >= 0 ; i--)
                {
                    // A comment whose column cannot be read gives -1, which never appears in
                    // ColInd, so it falls through to the text test.
                    if (ecExtender.ecSearchString(ColInd, xlWorksheet.Comments[i].ecGetCommentColumnIndex().ToString().Trim()) > -1)
                        xlWorksheet.Comments.RemoveAt(i);
                    else if (xlWorksheet.Comments[i].Text.ToLower().IndexOf("deletecomment") > -1)
                        xlWorksheet.Comments.RemoveAt(i);
                }
            }
            catch (Exception err)
            {
                // The first exception ends the loop, and the comments after it stay. The message
                // appears only at the "High" alert level.
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Delete Column");
            }
        }

        /// <summary>
        /// Removes every comment whose address lies in column colInd. The address has its digits
        /// removed and the letters converted to a column number before the comparison.
        /// </summary>
        public static void ecDeleteAllCommentsWithinColumn(this ExcelWorksheet xlWorksheet, int colInd)
        {
            try
            {
                // Walking backwards keeps RemoveAt from shifting comments that have not been
                // visited yet.
                for (int i = xlWorksheet.Comments.Count - 1; i >= 0; i--)
                {
                    if (((ExcelVmlDrawingComment)xlWorksheet.Comments[i]).Address.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber() == colInd)
                       xlWorksheet.Comments.RemoveAt(i);
                  }
            }
            catch (Exception err)
            {
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Delete Comment");
            }
        }

        /// <summary>
        /// Finds each comment containing "deletecolumn", which also matches "_deletecolumn". It
        /// removes that comment and then deletes its whole column; other comments in that column
        /// are not cleared first.
        /// </summary>
        public static void ecDeleteT10Column(this ExcelWorksheet xlWorksheet)
        {
            try
            {
               for (int i = xlWorksheet.Comments.Count - 1; i >= 0; i--)
                {
                    if (xlWorksheet.Comments[i].Text.ToLower().IndexOf("deletecolumn") > -1 )
                    {
                        // The column is read before RemoveAt, since the comment's address cannot
                        // be read once the comment is gone.
                        int colInd = ((ExcelVmlDrawingComment)xlWorksheet.Comments[i]).Address.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber();
                        xlWorksheet.Comments.RemoveAt(i);
                        xlWorksheet.DeleteColumn(colInd);
                    }
                }                   
            }
            catch (Exception err)
            {
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Delete Column");
            }
        }

        public static void ecDeleteT10Columns(this ExcelWorksheet xlWorksheet)
        {
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            string[] ColInd = new string[0];

            try
            {
                // Walking from the last column down means a deletion only shifts columns already
                // visited.
                for (int i = MaxColumnCount; i >= 1; i--)
                {
                    // Unlike the other row-1 tests, Comment.Text is not null-checked here; an
                    // exception ends the loop and skips the remaining columns.
                    if (xlWorksheet.Cells[1, i].Comment != null && xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_deletecolumn") > -1)
                    {
                        // The column's comments are removed first, so none of them outlive the
                        // column.
                        xlWorksheet.ecDeleteAllCommentsWithinColumn(i);
                        xlWorksheet.DeleteColumn(i);
                    }
                    else if (xlWorksheet.Cells[1, i].Value != null && xlWorksheet.Cells[1, i].Value.ToString().ToLower() == "@deletethiscolumn")
                    {
                        xlWorksheet.ecDeleteAllCommentsWithinColumn(i);
                        xlWorksheet.DeleteColumn(i);
                    }
                }
            }
            catch (Exception err)
            {
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Delete Column");
            }
        }

        /// <summary>
        /// Runs in two passes over all sheets except the one named mmTemplateName. Every sheet's
        /// formulas are frozen before any sheet has columns hidden or deleted.
        /// </summary>
        public static void ecCleanUpWorksheet(this ExcelPackage xlPackage, string mmTemplateName)
        {
            // Shared by both passes, so only the first error of the whole cleanup produces a
            // message.
            int ErrCount = 0;

            try
            {
                // A failed workbook-wide calculation is ignored, because each sheet recalculates
                // again below.
                xlPackage.Workbook.Calculate();
            }
            catch
            { }

            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (xlWorksheet.Name != mmTemplateName)
                    {
                        xlWorksheet.Calculate();
                        xlWorksheet.ecConvertExcelShapeFormulaToValue();
                        // A cell anywhere on the sheet whose displayed text is
                        // "@ConvertFormulaToValue", in any case, switches that sheet to
                        // convert-all mode; otherwise only marked formulas are frozen.
                        if (xlWorksheet.ecSearchCellValue("@ConvertFormulaToValue"))
                        {
                            xlWorksheet.ecConvertFormulaToValue();
                        }
                        else
                            xlWorksheet.ecConvertT10FormulaToValue();
                    }
                }
                catch (Exception err)
                {
                    // Each sheet has its own try, so one failing sheet does not stop the rest of
                    // the pass.
                    if (GlobalVariable.ErrorLevelAlert == "High" &&  ErrCount == 0)
                        System.Windows.Forms.MessageBox.Show(err.Message, "Excel Convert Formula to Value");
                    ErrCount++;
                }
            }

            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (xlWorksheet.Name != mmTemplateName)
                    {
                        // Hiding reads row-1 comments, so it runs before ecDeleteT10Comment can
                        // remove them. Column deletion comes after both steps because it shifts
                        // column numbers.
                        xlWorksheet.ecHideT10Columns();
                        xlWorksheet.ecHideT10Rows();
                        xlWorksheet.ecDeleteT10Comment();
                        xlWorksheet.ecDeleteT10Columns();
                        xlWorksheet.ecCleanupShape();
                    }
                }
                catch (Exception err)
                {
                    if (GlobalVariable.ErrorLevelAlert == "High" && ErrCount == 0)
                        System.Windows.Forms.MessageBox.Show(err.Message, "Excel Convert Formula to Value");
                    ErrCount++;
                }
            }
        }

       /// <summary>
       /// Compares each cell's displayed Text, not its raw Value, with the search value, ignoring
       /// case. It returns true at the first match and false when nothing matches.
       /// </summary>
       public static bool ecSearchCellValue(this ExcelWorksheet xlWorksheet, string cellValueToSearch)
       {
          foreach (var cell in xlWorksheet.Cells.Where(cell => cell.Text != null && cell.Text.ToLower() == cellValueToSearch.ToLower()))
                {
                    if (cell != null)
                        return true;
                }
          return false;
       }
        
        /// <summary>
        /// Recalculates the sheet, then reads the private _width and _height fields of each
        /// ExcelShape through reflection. The values read are not written anywhere.
        /// </summary>
        public static void ecConvertExcelShapeFormulaToValue(this ExcelWorksheet xlWorksheet)
        {
            int ErCount = 0;
            xlWorksheet.Calculate();

             foreach (var shape in xlWorksheet.Drawings)
            {
                try
                {
                    if (shape is ExcelShape)
                    {
                        ExcelShape xlShape = (ExcelShape)shape;
                        // If the field does not exist, GetField returns null and GetValue throws.
                        // The catch below then handles it.
                        object _width = shape.GetType().GetField("_width", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shape);
                        object _height = shape.GetType().GetField("_height", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shape);
                    }
                }
                catch (Exception err)
                {
                    // Only the first error of a call is shown, whatever the alert level, with the
                    // method's name as caption.
                    if (ErCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(err.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                        ErCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first column that is not hidden, starting at startingCol itself and checking
        /// at most 100 columns. For example, with startingCol 5 and columns 5 and 6 hidden, it
        /// returns 7.
        /// </summary>
        public static int ecGetNextVisibleColumn(this ExcelWorksheet xlWorksheet, int startingCol )
        {
            for (int i = startingCol; i < startingCol + 100 ; i++)
                if (!xlWorksheet.Column(i).Hidden)
                        return i;
            // The fallback is 1 even when column 1 is hidden.
            return 1;
        }

        /// <summary>
        /// Same scan as ecGetNextVisibleColumn, starting from column 1 and stopping before column
        /// 100.
        /// </summary>
        public static int ecGetFirstVisibleColumn(this ExcelWorksheet xlWorksheet)
        {
            for (int i = 1; i < 100; i++)
                if (!xlWorksheet.Column(i).Hidden)
                    return i;
            return 1;
        }

        /// <summary>
        /// Strips the digits from the cell address and converts the remaining letters to a column
        /// number. Any exception gives -1.
        /// </summary>
        public static int ecGetCellColumnIndex(this ExcelRangeBase cell)
        {
            try
            {
               return cell.Address.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber();
            }
            catch
            { return -1; }
        }

        /// <summary>
        /// The cast to ExcelVmlDrawingComment gives access to Address. A failed cast or conversion
        /// gives -1.
        /// </summary>
        public static int ecGetCommentColumnIndex(this ExcelComment cell)
        {
            try
            {
                return ((ExcelVmlDrawingComment)cell).Address.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber();
            }
            catch
            { return -1; }
        }

        /// <summary>
        /// Returns, as trimmed strings, the numbers of columns whose row-1 comment contains
        /// commentValue. Only the comment text is lowercased, so commentValue must be lowercase to
        /// match.
        /// </summary>
        public static string[] ecGetAllColumnsWithCommentValueOnFirstRow(this ExcelWorksheet xlWorksheet, string commentValue)
        {
            // This line is outside the try, so on an empty sheet, where Dimension is null, the
            // exception reaches the caller.
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            string[] ColInd = new string[0];

            try
            {
                for (int i = 1; i <= MaxColumnCount; i++)
                    if (xlWorksheet.Cells[1, i].Comment != null && xlWorksheet.Cells[1, i].Comment.Text != null && xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf(commentValue) > -1)
                        ColInd = ecExtender.ecAppendStringArray(ColInd, new string[] { i.ToString().Trim() });

                return ColInd;
            }
            catch
            {
                // Any error returns an empty array, dropping columns already found.
                return new string[0];
            }
        }

        /// <summary>
        /// Shifts the row numbers in a simple formula by currentRow - baseRow. For example,
        /// "A5+B5*C7" with baseRow 5 and currentRow 9 gives "A9+B9*C11". If anything throws, the
        /// formula is returned unchanged.
        /// </summary>
        public static string ecConvertFormulaToCurrentRow(this string stFormula, int baseRow, int currentRow )
        {
            try
            {
                // The lookahead splits before each + - / * without consuming it, so "A5+B5"
                // becomes "A5" and "+B5", and each operator stays with the piece after it.
                string[] stSplit = Regex.Split(stFormula, @"(?=\+|\-|\/|\*)");
                int rowNo = 0;        
                string stReturn;

                for (int i = 0; i < stSplit.Length; i++)
                {
                    // Pieces without letters, such as plain constants, are left as they are.
                    if (stSplit[i].Any(char.IsLetter))
                    {
                        // Parentheses are removed before the row number is read; the replacement
                        // itself is applied to the original piece.
                        rowNo = stSplit[i].Replace("(", "").Replace(")", "").ecGetNumberFromStr<int>(true,true);
                        if (rowNo == baseRow)
                            stSplit[i] = stSplit[i].Replace(rowNo.ToString(), currentRow.ToString());
                        else
                            stSplit[i] = stSplit[i].Replace(rowNo.ToString(), (rowNo - baseRow + currentRow).ToString());
                    }
                }
                // Joining the pieces rebuilds the formula, since the split dropped no characters.
                stReturn = string.Empty;
                for (int i = 0; i < stSplit.Length; i++)
                {
                    stReturn = stReturn + stSplit[i];
                }
                return stReturn;
            }
            catch
            { return stFormula; }
        }

        /// <summary>
        /// If column colInd has a row-1 comment containing "_hidecolumn" and the column is hidden,
        /// this unhides it. It also unhides any of the next four columns whose row-1 comment
        /// contains "_unhidecolumn".
        /// </summary>
        private static void ecUnHideColumn(this ExcelWorksheet xlWorksheet, int colInd )
        {
            if (xlWorksheet.Cells[1, colInd].Comment != null && xlWorksheet.Cells[1, colInd].Comment.Text != null && xlWorksheet.Cells[1, colInd].Comment.Text.ToLower().IndexOf("_hidecolumn") > -1)
            {
                if (xlWorksheet.Column(colInd).Hidden)
                {
                    xlWorksheet.Column(colInd).Hidden = false;
                    // i runs 1 to 4, so it covers at most colInd+1 through colInd+4.
                    for (int i = 1; i < 5; i++)
                        if (xlWorksheet.Cells[1, colInd + i].Comment != null && xlWorksheet.Cells[1, colInd + i].Comment.Text != null && xlWorksheet.Cells[1, colInd + i].Comment.Text.ToLower().IndexOf("_unhidecolumn") > -1)
                            xlWorksheet.Column(colInd + i).Hidden = false;
                }
                // Runs whether or not the column was hidden. The comment is lowercased and
                // "_hidecolumn" becomes "_UnhideColumn", which no longer contains "_hidecolumn",
                // so a second call finds no marker.
                xlWorksheet.Cells[1, colInd].Comment.Text = xlWorksheet.Cells[1, colInd].Comment.Text.ToLower().Replace("_hidecolumn", "_UnhideColumn");
            }
        }

        /// <summary>
        /// Scans row-1 comments from left to right. Before any "_hidethesecolumns" marker, it hides
        /// only columns marked "_hidecolumn" or "_hidethiscolumn". From that marker's column
        /// onward, it hides every column except those marked "_unhidecolumn" or
        /// "_unhidethiscolumn", which it unhides.
        /// </summary>
        public static void ecHideT10Columns(this ExcelWorksheet xlWorksheet)
        {
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            string[] ColInd = new string[0];
            bool hideAllColumns = false;

            try
            {
                for (int i = 1; i <= MaxColumnCount; i++)
                {
                    // Once set, the flag stays on for every column to the right, and the marker's
                    // own column is hidden too unless it also carries an unhide marker.
                    if (xlWorksheet.Cells[1, i].Comment != null && xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_hidethesecolumns") > -1)
                        hideAllColumns = true;

                    if (hideAllColumns)
                    {
                        if (xlWorksheet.Cells[1, i].Comment != null && (xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_unhidecolumn") > -1 ||
                                                 xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_unhidethiscolumn") > -1))
                            xlWorksheet.Column(i).Hidden = false;
                        else
                            xlWorksheet.Column(i).Hidden = true;
                    }
                    else
                    {
                        // "_unhidecolumn" does not contain "_hidecolumn", and "_unhidethiscolumn"
                        // does not contain "_hidethiscolumn", so unhide markers never trigger
                        // these hides. This branch never unhides a column.
                        if (xlWorksheet.Cells[1, i].Comment != null && xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_hidecolumn") > -1)
                            xlWorksheet.Column(i).Hidden = true;
                        if (xlWorksheet.Cells[1, i].Comment != null && xlWorksheet.Cells[1, i].Comment.Text.ToLower().IndexOf("_hidethiscolumn") > -1)
                            xlWorksheet.Column(i).Hidden = true;
                    }
                }
            }
            catch (Exception err)
            {
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Hide Column");
            }
        }

        /// <summary>
        /// Hides rows whose column-A comment contains "_hidethisrow". It also hides rows whose
        /// cell, in the column that ecGetCommentColIndOnFirstRow finds for "_HideRow", holds "y" in
        /// any case. Rows are never unhidden here.
        /// </summary>
        public static void ecHideT10Rows(this ExcelWorksheet xlWorksheet)
        {
            int MaxRowCount = xlWorksheet.Dimension.End.Row;
            string[] ColInd = new string[0];
            int ColumnIndexWithRowConfigValue;
            

            try
            {
                // A negative result means no column is configured, and the value test below is
                // skipped.
                ColumnIndexWithRowConfigValue = xlWorksheet.ecGetCommentColIndOnFirstRow("_HideRow");

                for (int i = 1; i <= MaxRowCount; i++)
                {
                    if (xlWorksheet.Cells[i, 1].Comment != null && xlWorksheet.Cells[i, 1].Comment.Text.ToLower().IndexOf("_hidethisrow") > -1)
                        xlWorksheet.Row(i).Hidden = true;
                    if (ColumnIndexWithRowConfigValue >= 0)
                        if (xlWorksheet.Cells[i, ColumnIndexWithRowConfigValue].Value != null && xlWorksheet.Cells[i, ColumnIndexWithRowConfigValue].Value.ToString().ToLower() == "y")
                            xlWorksheet.Row(i).Hidden = true;

                }
            }
            catch (Exception err)
            {
                if (GlobalVariable.ErrorLevelAlert == "High")
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Hide Row");
            }
        }

        /// <summary>
        /// Gathers comment-tagged ranges from every sheet and copies each one into a DataTable
        /// named by the tag, added to ds. Errors are collected and shown together in one message at
        /// the end, whatever the alert level. The same ds is returned.
        /// </summary>
        public static DataSet ecGetSpecialTablesViaComment(this ExcelPackage xlPackage, DataSet ds, string tableName)
        {
            System.Data.DataTable dtTable = new DataTable();
            string[] cellInd = null;
            string errString = string.Empty;

            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                // Each entry is "sheet,name,row,col" followed by one ",row,col" pair for each
                // later marker of the same table.
                cellInd = xlWorksheet.ecGetCommentPositionOnAllRows(tableName);

                if (cellInd != null)
                    if (cellInd.Length > 0)
                        for (int i = 0; i < cellInd.Length; i++)
                        {

                            try
                            {
                                // With s as "Data,Sales,2,3,10,6", the table covers rows 2 to 10
                                // and columns 3 to 6. Pairs beyond the second are ignored.
                                string[] s = cellInd[i].ecToStringArray(',', true, true);

                                // Four parts mean only one marker was found, and the table is that
                                // single cell.
                                if (s.Length >= 6)
                                    dtTable = ecCopyCellRangeToDataTable(xlPackage.Workbook.Worksheets[s[0]], s[2].ecToNumber<int>(), s[3].ecToNumber<int>(), s[4].ecToNumber<int>(), s[5].ecToNumber<int>());
                                else if (s.Length == 4)
                                    dtTable = ecCopyCellRangeToDataTable(xlPackage.Workbook.Worksheets[s[0]], s[2].ecToNumber<int>(), s[3].ecToNumber<int>(), s[2].ecToNumber<int>(), s[3].ecToNumber<int>());

                                // Adding a table whose name already exists in ds throws, and the
                                // message is collected below.
                                if (dtTable != null)
                                {
                                    dtTable.TableName = s[1];
                                    ds.Tables.Add(dtTable);
                                }

                            }
                            catch (Exception err)
                            {
                                // Messages are joined with "\n\r" so the final alert lists each
                                // one.
                                if (errString.Length == 0)
                                    errString = err.Message;
                                else
                                    errString = errString + "\n\r" + err.Message;
                            }
                        }
            }
            if (errString.Length > 0)
                System.Windows.Forms.MessageBox.Show(errString, "Creating Table Using Excel Comments Error Alert");
            return ds;
        }

        /// <summary>
        /// Scans every cell row by row and collects each comment that contains commentValue in any
        /// case and names a table inside { }, e.g. "_table {Sales}". The first marker of a table
        /// starts its entry, and later markers append their row and column. Any error, including an
        /// empty sheet, returns an empty array.
        /// </summary>
        public static string[] ecGetCommentPositionOnAllRows(this ExcelWorksheet xlWorksheet, string commentValue = "_table")
        {
            try
            {
            int MaxColumnCount = xlWorksheet.Dimension.End.Column;
            int MaxRowCount = xlWorksheet.Dimension.End.Row;
            string[] cellInd = new string[0];
            string strRange = string.Empty;

            for (int i = 1; i <= MaxRowCount; i++)
            {
                for (int j = 1; j <= MaxColumnCount; j++)
                    if (xlWorksheet.Cells[i, j].Comment != null && xlWorksheet.Cells[i, j].Comment.Text != null && xlWorksheet.Cells[i, j].Comment.Text.ToLower().IndexOf(commentValue.ToLower()) > -1)
                    {
                        strRange = xlWorksheet.Cells[i, j].Comment.Text.ecSubstringInset('{', '}', false);
                        // A marker comment with nothing between braces is skipped.
                        if (strRange.Length > 0)
                        {
                            // A non-negative index is taken as an existing entry for this sheet
                            // and name, which gets the new position appended; otherwise a new
                            // entry starts.
                            int TableIndex = ecFunction.FindStringInsideStringArray2((xlWorksheet.Name + "," + strRange), cellInd);
                            if (TableIndex >= 0)
                                cellInd[TableIndex] = cellInd[TableIndex] + "," + i.ToString().Trim() + "," + j.ToString().Trim();
                            else
                                cellInd = ecExtender.ecAppendStringArray(cellInd, new string[] { xlWorksheet.Name + "," + strRange + "," + i.ToString().Trim() + "," + j.ToString().Trim() });
                        }
                    }
            }
            return cellInd;
            }
            catch { return new string[0];}
            
        }

        /// <summary>
        /// Copies a rectangular range into a DataTable, leaving out hidden rows and columns.
        /// Options come from the comment on the top-left cell, which must exist because its Text is
        /// read without a null check. "_withheader" takes column names from the first row,
        /// "_withfieldtype" derives types from number formats, and "_copyborder" adds a "_Border"
        /// column.
        /// </summary>
        public static DataTable ecCopyCellRangeToDataTable(ExcelWorksheet ws, int startingRow, int startingColumn, int endingRow, int endingColumn)
        {
            DataTable dtTable = new DataTable();
            int ErrCount = 0;
            //------calculate no of column
            string[] colName, datatype;
            // For columns 3 to 6 with column 5 hidden, this gives 4, then 3 after hidden columns
            // are subtracted.
            int noOfCol = endingColumn + 1 - startingColumn;
            int noOfHiddenColumn = 0;
            for (int i = startingColumn; i <= endingColumn; i++)
                if (ws.Column(i).Hidden)
                    noOfHiddenColumn ++;
            noOfCol = noOfCol - noOfHiddenColumn;

            colName = new string[noOfCol];
            datatype = new string[noOfCol];
            int j = 0;
            int startDataInd = 0;

            //------Get Column name
            if (ws.Cells[startingRow, startingColumn].Comment.Text.ToLower().IndexOf("_withheader") > -1)
            {
                // j counts visible columns only, so the names stay aligned with the data columns.
                for (int i = startingColumn; i <= endingColumn; i++)
                    if (!ws.Column(i).Hidden)
                    {
                        // A blank header falls back to its visible position, e.g. "Column2".
                        if (ws.Cells[startingRow, i].Text == null || ws.Cells[startingRow, i].Text.Length == 0)
                            colName[j] = "Column" + (j + 1).ToString().Trim();
                        else
                            colName[j] = ws.Cells[startingRow, i].Text;
                        j++;
                    }
                // The header row is not copied as data.
                startDataInd = 1;
            }
            else
            {
                for (int i = 0; i < noOfCol; i++)
                    colName[i] = "Column" + (i + 1).ToString().Trim();
            }

            if (ws.Cells[startingRow, startingColumn].Comment.Text.ToLower().IndexOf("_withfieldtype") > -1)
            {
                j = 0;
                for (int i = startingColumn; i <= endingColumn; i++)
                {
                    if (!ws.Column(i).Hidden)
                    {
                        // '#' is checked first, so a format containing both '#' and 'd' counts as
                        // Double. "General" contains neither, so it becomes String.
                        if (ws.Column(i).Style.Numberformat.Format.IndexOf("#") > -1)
                            datatype[j] = "Double";
                        else if (ws.Column(i).Style.Numberformat.Format.ToLower().IndexOf("d") > -1)
                            datatype[j] = "DateTime";
                        else
                            datatype[j] = "String";
                        j++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < noOfCol; i++)
                    datatype[i] = "String";
            }

            //-------Copy border as well
            if (ws.Cells[startingRow, startingColumn].Comment.Text.ToLower().IndexOf("_copyborder") > -1)
            {
                // "_Border" is added after all data columns, so it never shifts their indexes.
                colName = colName.ecAppendStringArray(new string[] { "_Border" });
                datatype = datatype.ecAppendStringArray(new string[] { "String" });
            }

            //-------Create Datatable
            DatasetExtender.ecAddDataColumn(dtTable, colName, datatype, null, null, null, null);

            // A DataRow is created for every row, but only visible rows are added.
            for (int i = startingRow + startDataInd; i <= endingRow; i++)
            {
                DataRow dr = dtTable.NewRow();
                if (!ws.Row(i).Hidden)
                {
                    int noOfHiddenColumnWithinRange = 0;
                    // j walks every column in the range, and the hidden count maps it to a visible
                    // index. With column 4 hidden in columns 3 to 6, j=0, 2 and 3 map to indexes
                    // 0, 1 and 2.
                    for (j = 0; j < noOfCol + noOfHiddenColumn; j++)
                        try
                        {
                            if (!ws.Column(startingColumn + j).Hidden)
                            {
                                // String columns receive the displayed Text, and other types
                                // receive the raw Value.
                                if (dtTable.Columns[j - noOfHiddenColumnWithinRange].DataType.UnderlyingSystemType.ToString().ecIsDataTypeString()  )
                                    dr[colName[j - noOfHiddenColumnWithinRange]] = ws.Cells[i, startingColumn + j].Text;
                                else
                                    dr[colName[j - noOfHiddenColumnWithinRange]] = ws.Cells[i, startingColumn + j].Value;



                                // Each visible cell adds its "Top,Left,Right,Bottom" border
                                // styles, and cells are separated by ";". The empty DBNull value
                                // prints as "", so the first cell starts the string.
                                if (DatasetExtender.ecContainsColumnName(dtTable, "_Border"))
                                {
                                    if (dr["_Border"] != null && dr["_Border"].ToString().Length > 0)
                                        dr["_Border"] = dr["_Border"].ToString() + ";" + ecGetCellBorder(ws.Cells[i, startingColumn + j]);
                                    else
                                        dr["_Border"] = ecGetCellBorder(ws.Cells[i, startingColumn + j]);
                                }
                            }
                            else
                                noOfHiddenColumnWithinRange++;
                        }
                        catch (Exception err)
                        {
                            // A failing cell leaves that field unset, and the rest of the row
                            // still copies. Only the first error is shown.
                            if (GlobalVariable.ErrorLevelAlert == "High" && ErrCount == 0)
                            {
                                System.Windows.Forms.MessageBox.Show(err.Message, "Found error in copying excel data to data table: " + dtTable.TableName);
                                ErrCount = 1;
                            }
                        }
                    dtTable.ecAddDataRow(new DataRow[] { dr });
                }
            }
            return dtTable;
        }

        /// <summary>
        /// Joins the four border style names in the order top, left, right, bottom, e.g.
        /// "Thin,None,None,Thin".
        /// </summary>
        private static string ecGetCellBorder(ExcelRange cell)
        {
            string strData = cell.Style.Border.Top.Style.ToString();
            strData = strData + "," + cell.Style.Border.Left.Style.ToString();
            strData = strData + "," + cell.Style.Border.Right.Style.ToString();
            strData = strData + "," + cell.Style.Border.Bottom.Style.ToString();

            return strData;
        }

   
        /// <summary>
        /// True when the table has at least three columns and the first three are named ColumnName,
        /// Value and Type, ignoring case.
        /// </summary>
        private static bool ecIsTableVerticalView(this OfficeOpenXml.Table.ExcelTable xlTable)
        {
            if (xlTable.Columns.Count >= 3)
                if (xlTable.Columns[0].Name.ToLower() == "columnname" && xlTable.Columns[1].Name.ToLower() == "value" && xlTable.Columns[2].Name.ToLower() == "type")
                    return true;
            return false;
        }


        /// <summary>
        /// Fills {key} placeholders in the formula, or otherwise in the value text, of every
        /// non-empty cell. Sheets whose names start with "_" are skipped.
        /// </summary>
        public static void ecReplaceExcelPlaceHolder(this ExcelWorksheet xlWorksheet, DataSet ds, IReportViewer reportViewer = null)
        {
            if (xlWorksheet.Name.ecLeft(1) == "_")
                return;
            int iRow = 0;
            int iCol = 0;
            try
            {
                iRow = xlWorksheet.Dimension.End.Row;
                iCol = xlWorksheet.Dimension.End.Column;

                for (int i = 1; i <= iRow; i++)
                    for (int j = 1; j <= iCol; j++)
                    {
                        // Formula is an empty string on cells without one, so Length is safe to
                        // read here.
                        if (xlWorksheet.Cells[i, j].Formula.Length > 0 || (xlWorksheet.Cells[i, j].Value != null && xlWorksheet.Cells[i, j].Value.ToString().Length > 0))
                        {
                            string strData = xlWorksheet.Cells[i, j].Value != null ? xlWorksheet.Cells[i, j].Value.ToString() : string.Empty;
                            string strFormula = "";

                            if (xlWorksheet.Cells[i, j].Formula.Length > 0)
                                strFormula = xlWorksheet.Cells[i, j].Formula;
                            else
                                strFormula = xlWorksheet.Cells[i, j].Value.ToString();


                            bool found = true;
                            int ErrCount = 0;
                            int SubStrStartInd = 0;

                            // Each pass handles the first '{' after SubStrStartInd. Passes are
                            // capped at 200, so the scan ends even if replacements keep adding
                            // braces.
                            while (strFormula.ecSubstring(SubStrStartInd, 0).IndexOf("{") >= 0 && ErrCount < 200)
                            {
                                ErrCount++;
                                //------ get xml within { }
                                string strMmValue = strFormula.ecSubstring(SubStrStartInd, 0).ecSubstringInset('{', '}', false);
                                string strSubValue = string.Empty;
                                // found reports whether the key was found. A key that is not found
                                // stays in the text, and the search resumes after its '}'.
                                found = false;

                                if (strMmValue.ToLower().IndexOf("inputpanel") >= 0 ||
                                    strMmValue.ToLower().IndexOf("grid.") >= 0 || strMmValue.ToLower().IndexOf("pagination.") >= 0)
                                {
                                    // This path needs reportViewer; with the default null it
                                    // throws, and the outer catch ends the whole sheet with a
                                    // message.
                                    strSubValue = reportViewer.EvaluateExpression<string>("@{" + strMmValue + "}");
                                    found = true;
                                }
                                else
                                    strSubValue = ds.ecGetValue<string>(strMmValue, out found);

                                // string.Replace fills every copy of the same placeholder at once.
                                // In "{a}+{a}", both are replaced in one pass.
                                if (found == true)
                                    strFormula = strFormula.Replace("{" + strMmValue + "}", strSubValue);
                                else
                                    SubStrStartInd = SubStrStartInd + strFormula.ecSubstring(SubStrStartInd, 0).IndexOf("}") + 1;
                            }

                            // A formula is written back only when it changed.
                            if (xlWorksheet.Cells[i, j].Formula.Length > 0 && xlWorksheet.Cells[i, j].Formula != strFormula)
                                xlWorksheet.Cells[i, j].Formula = strFormula;
                            else if (xlWorksheet.Cells[i, j].Formula.Length == 0 && strFormula != strData)
                            {
                                try
                                {
                                   // A plain value is stored as a double or DateTime when the
                                   // cell's number format calls for it. If parsing fails, it is
                                   // stored as text.
                                   if ( xlWorksheet.Cells[i, j].Style.Numberformat.Format.ecIsNumberFormatType() )
                                        xlWorksheet.Cells[i, j].Value = double.Parse(strFormula);
                                   else if (xlWorksheet.Cells[i, j].Style.Numberformat.Format.ecIsDateFormatType() )
                                        xlWorksheet.Cells[i, j].Value = Convert.ToDateTime(strFormula);
                                   else
                                        xlWorksheet.Cells[i, j].Value = strFormula;
                                }
                                catch
                                {
                                    xlWorksheet.Cells[i, j].Value = strFormula;
                                }
                            }
                        }
                    }
            }
            catch (Exception err)
            {
                // An empty sheet has no Dimension and is skipped silently; any other error ends
                // the sheet and is shown.
                if (xlWorksheet.Dimension != null)
                    System.Windows.Forms.MessageBox.Show(err.Message, "Excel Replace Placeholder: " + xlWorksheet.Name);
            }
        }

    }
}
