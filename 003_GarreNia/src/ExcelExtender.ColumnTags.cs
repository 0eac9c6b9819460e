/*
 * Reads tag text from cell comments and shape text in an EPPlus workbook and edits the workbook to
 * match. The comment parser turns keyword tags into column settings, each with a default. The
 * table lookups find the first worksheet holding a named table, comparing names
 * case-insensitively. The cleanup methods remove or blank tagged drawings, delete tagged rows, and
 * delete tables flagged through ecGetExcelTableColIndex. The two format checks classify a
 * number-format string as date-like or number-like.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Parses a cell comment into column schema settings. Each keyword is matched
        /// case-insensitively, and only its first occurrence counts. For example, "PADLEFT(5)
        /// autoincrement" sets padLeft from the "5" and autoIncrement to true, and leaves every
        /// other output at its default. The comment must not be null, since ToLower is called on it
        /// directly.
        /// </summary>
        public static void ecGetTableColumnSchemaFromCellComment(this string comment, out string dataType, out string defaultValue, out string fixedValue, out bool autoIncrement, out int padLeft, out bool sumColumnToFooter)
        {
            // These defaults apply whenever a keyword is absent, so every out parameter is
            // assigned before any search runs.
            dataType = "String";
            defaultValue = "";
            fixedValue = "";
            autoIncrement = false;
            padLeft = 0;
            sumColumnToFooter = false;
            int colPos = comment.ToLower().IndexOf("datatype");
            if (colPos >= 0)
            {
                // A parenthesised value is taken in preference to a braced one. The braces are
                // tried only when no '(' appears in the text that ecSubstring yields from the
                // keyword's position.
                if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('(') >= 0)
                    dataType = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '(', ')', false);
                else if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('{') >= 0)
                    dataType = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '{', '}', false);
            }
            colPos = comment.ToLower().IndexOf("defaultvalue");
            if (colPos >= 0)
            {
                if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('(') >= 0)
                    defaultValue = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '(', ')', false);
                else if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('{') >= 0)
                    defaultValue = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '{', '}', false);
            }
            colPos = comment.ToLower().IndexOf("fixedvalue");
            if (colPos >= 0)
            {
                if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('(') >= 0)
                    fixedValue = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '(', ')', false);
                else if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('{') >= 0)
                    fixedValue = ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '{', '}', false);
            }
            // AutoIncrement is a presence-only flag and takes no bracketed value.
            colPos = comment.ToLower().IndexOf("autoincrement");
            if (colPos >= 0)
                autoIncrement = true;
            else
                autoIncrement = false;
            colPos = comment.ToLower().IndexOf("padleft");
            if (colPos >= 0)
            {
                // The bracketed text is converted with ecToNumber<int> to give the padding width.
                if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('(') >= 0)
                    padLeft = ecExtender.ecToNumber<int>(ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '(', ')', false));
                else if (ecExtender.ecSubstring(comment, colPos, 0).IndexOf('{') >= 0)
                    padLeft = ecExtender.ecToNumber<int>(ecExtender.ecSubstringInset(ecExtender.ecSubstring(comment, colPos, 0), '{', '}', false));
            }
            // SumColumnToFooter is also presence-only, so finding the keyword is enough to set it
            // true.
            colPos = comment.ToLower().IndexOf("sumcolumntofooter");
            if (colPos >= 0)
            {
                if (colPos >= 0)
                    sumColumnToFooter = true;
                else
                    sumColumnToFooter = false;
            }
        }
                
        /// <summary>
        /// Walks the worksheets in workbook order and returns the first one containing a table with
        /// the given name, ignoring case. It returns null when no table matches.
        /// </summary>
        public static ExcelWorksheet ecGetTableWorksheet(this ExcelPackage xlPackage, string tableName)
        {
            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                foreach (var xlTable in xlWorksheet.Tables)
                {
                    if (xlTable.Name.ToLower() == tableName.ToLower())
                    {
                        return xlWorksheet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same search as ecGetTableWorksheet but returns the sheet name, or an empty
        /// string when no table matches.
        /// </summary>
        public static string ecGetTableWorksheetName(this ExcelPackage xlPackage, string tableName)
        {
            foreach (ExcelWorksheet xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                foreach (var xlTable in xlWorksheet.Tables)
                {
                    if (xlTable.Name.ToLower() == tableName.ToLower())
                    {
                        return xlWorksheet.Name;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Removes each drawing whose text contains "deletethis" and clears the text of drawings
        /// containing "emptythis" or "erasethis", all matched case-insensitively.
        /// </summary>
        public static void ecCleanupShape(this ExcelWorksheet xlWorksheet)
        {
            int count = 0;
            while (count < xlWorksheet.Drawings.Count)
            {
                try
                {
                    // Drawings that are not shapes, such as pictures or charts, fail this cast.
                    // The empty catch then skips them and the loop moves on to the next index.
                    ExcelShape xlDrawing = (ExcelShape)xlWorksheet.Drawings[count];
                    if (xlDrawing.Text.ToLower().IndexOf("deletethis") >= 0)
                    {
                        xlWorksheet.Drawings.Remove(count);
                        // After a removal the following drawing shifts into this index, so
                        // stepping back here cancels the count++ below and that drawing is still
                        // checked.
                        count--;
                    }
                    else if (xlDrawing.Text.ToLower().IndexOf("emptythis") >= 0 ||
                         xlDrawing.Text.ToLower().IndexOf("erasethis") >= 0)
                        xlDrawing.Text = "";
                }
                catch { }
                count++;
            }
        }

        public static bool ecIsNumberFormatType(this string strFormat)
        {
            // The "yy" test runs first, so a date format that also contains 0 or # is not treated
            // as a number. For example, "#,##0.00" gives true, while "yyyy-mm-dd" and "General"
            // give false.
            if (strFormat == null)
                return false;
            else if (strFormat.ToLower().Contains("yy")) /* Date Format */
                return false;
            else if (strFormat.Contains("0") || strFormat.Contains("#")) /* Number Format*/
                return true;
            else
                return false;
        }

        public static bool ecIsDateFormatType(this string strFormat)
        {
            if (strFormat == null)
                return false;
            else if (strFormat.ToLower().Contains("yy")) /* Date Format */
                return true;
            else
                return false;
        }

        /// <summary>
        /// Deletes each row of a visible worksheet whose column-A comment contains "_deletethisrow"
        /// or "_deleterow", ignoring case. Each sheet has its own try block, so a failure on one
        /// sheet still lets the remaining sheets run.
        /// </summary>
        public static void ecDeleteRowsBasedOnColumnTag(this ExcelPackage xlPackage)
        {
            foreach (var xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (xlWorksheet.Hidden == OfficeOpenXml.eWorkSheetHidden.Visible)
                    {
                        // The loop bound is the last used row of the sheet.
                        int colCount = xlWorksheet.Dimension.End.Row;
                        for (int i = 1; i <= colCount; i++)
                            if (xlWorksheet.Cells[i, 1].Comment != null && 
                                (xlWorksheet.Cells[i, 1].Comment.Text.ToString().ToLower().Contains("_deletethisrow") ||
                                xlWorksheet.Cells[i, 1].Comment.Text.ToString().ToLower().Contains("_deleterow")))
                            {
                                xlWorksheet.DeleteRow(i);
                                // Deleting row i moves the next row up into position i, so i and
                                // the bound both drop by one and that row is checked on the next
                                // pass.
                                i--;
                                colCount--;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are shown only when ErrorLevelAlert is "High" and are otherwise
                    // ignored.
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        MessageBox.Show(ex.Message, "Excel Delete Rows");
                }
            }
        }

        /// <summary>
        /// Deletes the tables of visible sheets for which ecGetExcelTableColIndex returns 0 or more
        /// for "_DeleteThisTable".
        /// </summary>
        public static void ecDeleteTableBasedOnColumnTag(this ExcelPackage xlPackage)
        {
            foreach (var xlWorksheet in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (xlWorksheet.Hidden == OfficeOpenXml.eWorkSheetHidden.Visible)
                    {
                        int tableCount = xlWorksheet.Tables.Count();
                        // Tables are visited from last to first, so deleting one does not shift
                        // the indices of tables still to be checked.
                        int tablePosition = tableCount - 1;
                        while (tablePosition >= 0)
                        {
                            if (ecGetExcelTableColIndex(xlWorksheet.Tables[tablePosition], "_DeleteThisTable") >= 0)
                                xlWorksheet.Tables.Delete(tablePosition);
                            tablePosition--;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        MessageBox.Show(ex.Message, "Excel Hide Column");
                }

            }
        }
    }
}
