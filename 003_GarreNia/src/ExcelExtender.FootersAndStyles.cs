/*
 * Builds subtotal footers, group headers and grand-total rows in EPPlus worksheets, and copies
 * cell styling from template cells. Each builder takes the current row as `ref int iRow` and moves
 * it past the rows it fills, so calls must follow the order in which rows are laid out. A footer
 * writes range formulas over the group's rows and appends its own total-cell references to the
 * caller-held `parentTotalFormula` array. `ecSetGrandTotal` writes whatever formula strings it is
 * given. Cell text goes into merged ranges. Styles are copied from template addresses, which may
 * carry a `Sheet.Cell` prefix, through the two `ecCopyCellStyle` overloads.
 */
using Microsoft.SqlServer.XEvent.Linq;
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing.Excel.Functions.Math;
using OfficeOpenXml.Packaging.Ionic.Zlib;
using OfficeOpenXml.Style;
using OfficeOpenXml.Utils;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;



namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Converts a column name to a zero-based column index, so callers add 1 to get the 1-based
        /// EPPlus column. The name is uppercased first, so lowercase input is accepted. A null name
        /// fails on `ToUpper` with a `NullReferenceException`.
        /// </summary>
        public static int ConvertColumnNameToNumber(string columnName)
        {
            columnName = columnName.ToUpper();
            Regex regex = new Regex(@"^[A-Z]+$");

            // Empty strings and names with digits or other symbols (for example "C5" or "A-B")
            // throw an `ArgumentException` with no message.
            if (!regex.IsMatch(columnName))
                throw new ArgumentException();

            char[] columnses = columnName.ToCharArray();
            // The letters are reversed so that index `i` is the power of 26 for that letter.
            Array.Reverse(columnses);

            int columnNumber = 0;
            for (int i = 0; i < columnses.Length; i++)
            {
                char letter = columnses[i];
                // Only the lowest digit counts 'A' as 0; higher digits count 'A' as 1, which gives
                // bijective base-26 offset by one. For example, "Z" gives 25, "AA" gives 0 + 1*26
                // = 26, "AB" gives 1 + 26 = 27, and "AAA" gives 0 + 26 + 676 = 702. These are the
                // zero-based positions of those columns.
                int current = i == 0 ? letter - 65 : letter - 64; // ASCII 'A' = 65
                columnNumber += current * (int)System.Math.Pow(26, i);
            }

            return columnNumber;
        }

        /// <summary>
        /// Writes one group footer at `iRow`, then advances `iRow` past it. The footer holds
        /// subtotal formulas over rows `startingGroupRow` to the row above the footer, an optional
        /// balance row below it, and footer text cells. The method also appends this footer's total
        /// cells to `parentTotalFormula`. Many arguments are parallel arrays indexed together:
        /// `groupTotalColName` with `groupTotalColPos` and `parentTotalColName` with
        /// `parentTotalFormula`. `hideRow` and `deleteRow` are only passed on to `ecUnHideRow`.
        /// </summary>
        public static void ecSetGroupFooter(this ExcelWorksheet xlWorksheet, string[] groupFooterValues, string[] groupFooterTextPosition, string[] groupFooterTextPositionNumeric, ref int iRow, int startingGroupRow, string[] groupTotalColName, string groupTotalFunctionName, string[] parentTotalColName, string[] parentTotalFormula, int groupSpacingBeforeFooter, int groupSpacingAfterFooter, string groupFooterTextCellStyleAddress, string[] groupTotalColPos, string groupTotalCellStyleAddress, string groupTotalNearCellStyleAddress, DataTable dtCellFormula, string groupBalanceText, int groupSpacingBeforeBalance, string groupBalanceTextPosition, string groupBalanceTextCellStyleAddress, string[] groupBalanceColumnFormula, string[] groupBalanceColumnPosition, string groupBalanceCellStyleAddress, int hideRow = -1, int deleteRow = -1)
        {

            // The row is saved before any spacing is added, so the summed range always ends just
            // above where the footer started, not above the spaced-down row.
            int iGroupFooterRow = iRow;
            // Both the original row and the row after the spacing go through `ecUnHideRow`, and
            // the footer itself is then written on the later row.
            if (groupSpacingBeforeFooter != 0)
            {
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
                iRow = iRow + groupSpacingBeforeFooter;
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
            }
            if (groupTotalColName != null)
            {
                for (int ic=0;ic< groupTotalColName.Length;ic++)
                {
                    if (! (groupTotalColName[ic] == null || groupTotalColName[ic].Length == 0))
                    {
                        // An empty function name defaults to "SUBTOTAL(109,". Any other name gets
                        // "(" appended unless it already ends in "(" or ",". The parameter is
                        // reassigned, so later columns reuse the already completed prefix.
                        if (groupTotalFunctionName == null || groupTotalFunctionName.Length == 0)
                            groupTotalFunctionName = "SUBTOTAL(" + 109 + ",";
                        else if (!groupTotalFunctionName.EndsWith("(") && !groupTotalFunctionName.EndsWith(","))
                            groupTotalFunctionName = groupTotalFunctionName + "(";

     
                        if(groupTotalColName[ic].Length>0)
                        {
                            // For example, column "D", `startingGroupRow` 5 and a footer that
                            // started at row 12 give `SUBTOTAL(109,D5:D11)`. The formula goes into
                            // the `groupTotalColPos` column when one is given for this index, and
                            // otherwise into the summed column itself.
                            if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length > ic && groupTotalColPos[ic] != null && groupTotalColPos[ic].Length > 0)
                                xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColPos[ic]) + 1].Formula = groupTotalFunctionName + groupTotalColName[ic] + startingGroupRow.ToString() + ":" + groupTotalColName[ic] + (iGroupFooterRow - 1).ToString() + @")";
                            else
                                xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(groupTotalColName[ic]) + 1].Formula = groupTotalFunctionName + groupTotalColName[ic] + startingGroupRow.ToString() + ":" + groupTotalColName[ic] + (iGroupFooterRow - 1).ToString() + @")";
                        }

                        if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length > ic && groupTotalColPos[ic] != null && groupTotalColPos[ic].Length > 0)
                        {
                            // Default total formatting is used only when there are no parent
                            // totals and no style template. Otherwise the template is copied. With
                            // a separate position, the summed column's cell in the footer row can
                            // also take the "near" template.
                            if ((parentTotalColName == null || parentTotalColName.Length == 0) && (groupTotalCellStyleAddress == null || groupTotalCellStyleAddress.Length == 0))
                                ecSetCellStyleToTotalFormat(xlWorksheet, iRow, ecExtender.ecToStringArray(groupTotalColPos[ic]));
                            else
                            {
                                ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(groupTotalColPos[ic]) + 1, groupTotalCellStyleAddress);
                                if (groupTotalNearCellStyleAddress != null && groupTotalNearCellStyleAddress.Length > 0)
                                    ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(groupTotalColName[ic]) + 1, groupTotalNearCellStyleAddress);
                            }
                        }

                        else
                        {
                            if ((parentTotalColName == null || parentTotalColName.Length == 0) && (groupTotalCellStyleAddress == null || groupTotalCellStyleAddress.Length == 0))
                                ecSetCellStyleToTotalFormat(xlWorksheet, iRow, ecExtender.ecToStringArray(groupTotalColName[ic]));
                            else
                                ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(groupTotalColName[ic]) + 1, groupTotalCellStyleAddress);
                        }

                    }



                }

                // Balance cells are written only when the formula and position arrays are both
                // present and the same length. They go on the row `groupSpacingBeforeBalance` rows
                // below the line after the footer.
                if (groupBalanceColumnFormula != null && groupBalanceColumnPosition != null && (groupBalanceColumnFormula.Length == groupBalanceColumnPosition.Length))
                {
                    for (int ic = 0; ic < groupBalanceColumnFormula.Length; ic++)
                    {
                        // The formula text passes through `ecReplaceFormulaPlaceholder` together
                        // with the footer row and the group's first row before it is stored.
                        xlWorksheet.Cells[iRow + 1 + groupSpacingBeforeBalance, ConvertColumnNameToNumber(groupBalanceColumnPosition[ic]) + 1].Formula = ecReplaceFormulaPlaceholder(groupBalanceColumnFormula[ic], iRow, startingGroupRow);
                        ecCopyCellStyle(xlWorksheet, iRow + 1 + groupSpacingBeforeBalance, ConvertColumnNameToNumber(groupBalanceColumnPosition[ic]) + 1, groupBalanceCellStyleAddress);
                    }
   


                    if (groupBalanceText!=null && groupBalanceText.Length > 0 && groupBalanceTextPosition.Length > 0)
                    {
                        string cellRange = ecToExcelCellRange(groupBalanceTextPosition, iRow + 1 + groupSpacingBeforeBalance);
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = groupBalanceText;
                        ecMergeCell(xlWorksheet, cellRange);
                        ecCopyCellStyle(xlWorksheet, cellRange, groupBalanceTextCellStyleAddress);
                    }
                    // This counts the balance row itself into the local spacing value, so the
                    // final `iRow` advance also skips the balance row. The parameter is a value
                    // copy, so the caller's number is unchanged.
                    groupSpacingBeforeBalance = groupSpacingBeforeBalance + 1;
                }



            }
            // Each parent column gets a reference to this footer's total cell, added to the
            // caller's array in place. The first footer on row 12 gives "D12", and a later one on
            // row 20 turns it into "D12+D20". `parentTotalFormula` must be at least as long as
            // `parentTotalColName`.
            if (parentTotalColName!=null && parentTotalColName.Length != 0 && groupTotalColName!=null && groupTotalColName.Length != 0)
            {
                for (int ic = 0; ic < parentTotalColName.Length; ic++)
                {
                    // When a separate total position is set, the reference uses that column,
                    // because that is where the subtotal was written.
                    if (groupTotalColPos != null && groupTotalColPos.Length != 0 && groupTotalColPos.Length > ic && groupTotalColPos[ic] != null && groupTotalColPos[ic].Length > 0)
                        parentTotalFormula[ic] = parentTotalFormula[ic] == null ? groupTotalColPos[ic]+iRow: parentTotalFormula[ic] + "+" + groupTotalColPos[ic] + iRow;
                    else
                        parentTotalFormula[ic] = parentTotalFormula[ic] == null ? parentTotalColName[ic] + (iRow).ToString() : parentTotalFormula[ic] + "+" + parentTotalColName[ic] + iRow;

                }
            }

            // The first footer value decides whether any footer text is written, so
            // `groupFooterValues` must be non-empty and its first item non-null.
            if (groupFooterValues[0].Length > 0)
            {

                // Only as many values are written as there are positions, so extra values or extra
                // positions are ignored.
                int iMinG = groupFooterValues.Length;
                if (groupFooterTextPosition.Length < groupFooterValues.Length)
                    iMinG = groupFooterTextPosition.Length;

                for (int ic = 0; ic < iMinG; ic++)
                {

                    string cellRange = ecToExcelCellRange(groupFooterTextPosition[ic], iRow);
                    // A position listed in `groupFooterTextPositionNumeric` forces a decimal
                    // value. Otherwise text that converts to a date is stored as a date, and
                    // anything else stays a string.
                    if (groupFooterTextPositionNumeric!=null && ecExtender.ecSearchString(groupFooterTextPositionNumeric,groupFooterTextPosition[ic])>=0)
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = ecExtender.ecToNumber<decimal>(groupFooterValues[ic]);
                    else if (ecExtender.ecIsConvertibleToDateType(groupFooterValues[ic]))
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = ecExtender.ecToShortDate<DateTime>(groupFooterValues[ic]);
                    else
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = groupFooterValues[ic];
   

                    ecMergeCell(xlWorksheet, cellRange);
                    // The `true` here is `excludeNumberFormat` of the string overload, so the
                    // template's number format is not copied over the value just written.
                    ecCopyCellStyle(xlWorksheet, cellRange, groupFooterTextCellStyleAddress, true);


                }
            }

            ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
            for (int ic = 1; ic <= groupSpacingAfterFooter; ic++)
                ecUnHideRow(xlWorksheet, iRow + ic, hideRow, deleteRow);

            // For example, with `iRow` 12, one row of spacing before, one after, and a balance
            // with 0 spacing (raised to 1 above): the footer is written on 13 and `iRow` ends at
            // 13 + 1 + 1 + 1 = 16. When no balance is written, the unchanged
            // `groupSpacingBeforeBalance` is still added.
            iRow = iRow + 1+groupSpacingAfterFooter + groupSpacingBeforeBalance;
        }
        /// <summary>
        /// Writes a group header into a merged range on `iRow`, after any spacing rows. The header
        /// row is consumed only when a text position is given. Without a position, only the leading
        /// spacing moves `iRow`.
        /// </summary>
        public static void ecSetGroupHeaderXXX(this ExcelWorksheet xlWorksheet, string groupHeaderText, ref int iRow, int startingGroupRow, string groupKeyValue, int groupSpacingBeforeHeader = 0, int groupSpacingAfterHeader = 0, string groupHeaderTextPosition = "", string groupHeaderCellStyleAddress = "", int hideRow = -1, int deleteRow = -1)
        {
            bool set = false;
            // Unlike the footer, only the row after the spacing goes through `ecUnHideRow`.
            if (groupSpacingBeforeHeader > 0)
            {
                iRow = iRow + groupSpacingBeforeHeader;
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
            }

            // An empty position skips writing the header. A null position throws.
            if (groupHeaderTextPosition.Length > 0)
            {
                string cellRange = ecToExcelCellRange(groupHeaderTextPosition, iRow);
                xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = groupHeaderText;
                ecMergeCell(xlWorksheet, cellRange);
                ecCopyCellStyle(xlWorksheet, cellRange, groupHeaderCellStyleAddress);
                set = true;

            }
            if (set)
            {
                ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
                for (int ic = 1; ic <= groupSpacingAfterHeader; ic++)
                    ecUnHideRow(xlWorksheet, iRow + ic, hideRow, deleteRow);

                // The header takes one row plus the trailing spacing, so `iRow` leaves the method
                // on the first data row of the group.
                iRow = iRow + 1+groupSpacingAfterHeader;
            }

        }

        /// <summary>
        /// Writes the grand-total row at `iRow`, after optional spacing: label text, one formula
        /// per named column, and an optional balance row below it. Unlike the footer, `iRow` is not
        /// advanced past the total row. Any exception is caught and reported in a message box
        /// instead of reaching the caller.
        /// </summary>
        public static void ecSetGrandTotal(this ExcelWorksheet xlWorksheet, string grandTotalText, ref int iRow, string[] grandTotalColName, string[] grandTotalFormula, int grandTotalSpacingBefore, string grandTotalTextPosition, string[] grandTotalColPos, string grandTotalTextCellStyleAddress, string grandTotalCellStyleAddress, string grandTotalNearCellStyleAddress, DataTable dtCellFormula, string grandBalanceText, int grandSpacingBeforeBalance, string grandBalanceTextPosition, string grandBalanceTextCellStyleAddress, string[] grandBalanceColumnFormula, string[] grandBalanceColumnPosition, string grandBalanceCellStyleAddress, int hideRow = -1, int deleteRow = -1)
        {

            // `igtf` walks `grandTotalFormula` and moves only when a formula is placed. `gtCol`
            // walks `grandTotalColName` and `grandTotalColPos` together and moves for every
            // column, including empty ones.
            int igtf = 0;
            try
            {
                // Nothing is written unless the first column name is non-null. An empty array
                // throws here and ends in the message box.
                if (grandTotalColName != null && grandTotalColName[igtf] != null)
                {                    
                    if (grandTotalSpacingBefore != 0)
                    {
                        ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
                        iRow = iRow + grandTotalSpacingBefore;
                        ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);
                    }


                    // The label shares the total row. A null `grandTotalText` or
                    // `grandTotalTextPosition` throws and is reported like any other error.
                    if (grandTotalText.Length > 0 && grandTotalTextPosition.Length > 0)
                    {
                        string cellRange = ecToExcelCellRange(grandTotalTextPosition, iRow);
                        xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = grandTotalText;
                        ecMergeCell(xlWorksheet, cellRange);
                        ecCopyCellStyle(xlWorksheet, cellRange, grandTotalTextCellStyleAddress);
                    }
                    int gtCol = 0;

                    // For example, columns {"C", null, "E"} with formulas {"F1", "F2"} put F1 in C
                    // (or in `grandTotalColPos[0]`) and F2 in E (or in `grandTotalColPos[2]`).
                    // Names after the formulas run out are skipped.
                    foreach (string col in grandTotalColName)
                    {
                        if (col!=null && col.Length > 0)
                        {
                            if (grandTotalFormula.Length > igtf)
                            {
                                if (grandTotalColPos != null && grandTotalColPos.Length != 0 && grandTotalColPos.Length != 0 && grandTotalColPos.Length > gtCol && grandTotalColPos[gtCol] != null && grandTotalColPos[gtCol].Length > 0)
                                {
                                    xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(grandTotalColPos[gtCol]) + 1].Formula = grandTotalFormula[igtf];
                                    ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(grandTotalColPos[gtCol]) + 1, grandTotalCellStyleAddress);
                                    if (grandTotalNearCellStyleAddress != null && grandTotalNearCellStyleAddress.Length > 0)
                                        ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(col) + 1, grandTotalNearCellStyleAddress);

                                }
                                else
                                {
                                    xlWorksheet.Cells[iRow, ConvertColumnNameToNumber(col) + 1].Formula = grandTotalFormula[igtf];
                                    ecCopyCellStyle(xlWorksheet, iRow, ConvertColumnNameToNumber(col) + 1, grandTotalCellStyleAddress);
                                }

                                igtf++;
                            }

                        }
                        gtCol++;
                    }

                    // Balance cells go on row `iRow + 1 + grandSpacingBeforeBalance` and need
                    // matching formula and position arrays, as in the group footer.
                    if (grandBalanceColumnFormula != null && grandBalanceColumnPosition != null && (grandBalanceColumnFormula.Length == grandBalanceColumnPosition.Length))
                    {
                        gtCol = 0;
                        for (; gtCol < grandBalanceColumnFormula.Length; gtCol++)
                        {
                            // Every "$" in the formula becomes the total row number. With `iRow`
                            // 40, "D$-E$" becomes "D40-E40".
                            xlWorksheet.Cells[iRow + 1 + grandSpacingBeforeBalance, ConvertColumnNameToNumber(grandBalanceColumnPosition[gtCol]) + 1].Formula = grandBalanceColumnFormula[gtCol].Replace("$", iRow.ToString().Trim());
                            ecCopyCellStyle(xlWorksheet, iRow + 1 + grandSpacingBeforeBalance, ConvertColumnNameToNumber(grandBalanceColumnPosition[gtCol]) + 1, grandBalanceCellStyleAddress);
                        }


                        if (grandBalanceText!=null && grandBalanceText.Length > 0 && grandBalanceTextPosition.Length > 0)
                        {
                            string cellRange = ecToExcelCellRange(grandBalanceTextPosition, iRow + 1 + grandSpacingBeforeBalance);
                            xlWorksheet.Cells[ecGetRangeStart(cellRange)].Value = grandBalanceText;
                            ecMergeCell(xlWorksheet, cellRange);
                            ecCopyCellStyle(xlWorksheet, cellRange, grandBalanceTextCellStyleAddress);
                        }
                    }

                    // Only the total row goes through `ecUnHideRow`. Balance rows and spacing
                    // after the total are not handled here.
                    ecUnHideRow(xlWorksheet, iRow, hideRow, deleteRow);

                }
            }
            catch (Exception Err)
            {
                MessageBox.Show("Found error in setting grand total. " +Err.Message);
            }
        }

        /// <summary>
        /// Copies styling from a template cell to one cell given by 1-based row and column. Borders
        /// are always copied. With `borderOnly` false, it also copies the font, alignment, wrap,
        /// number format (unless excluded), fill, and the template row's height and vertical
        /// alignment. An empty address does nothing. Any exception stops the copy partway and is
        /// swallowed, so the properties already set stay applied and the caller is not told.
        /// </summary>
        public static void ecCopyCellStyle(this ExcelWorksheet xlWorksheet, int iRow, int colInd, string cellSourceStyleAddress, bool borderOnly = false, bool excludeNumberFormat = false)
        {
            string xlWorksheetName = xlWorksheet.Name;
            string sourceCellAdress = cellSourceStyleAddress;
            try
            {
                if (cellSourceStyleAddress.Length > 0)
                {

                    //cellSourceStyleAddress= emptyTrans.C2
                    if (cellSourceStyleAddress.IndexOf(".") > 0)
                    {
                        // An address such as "Sheet.C2" is split at its first dot into sheet name
                        // and cell address. A dot at the very start is not treated as a sheet
                        // prefix.
                        xlWorksheetName = cellSourceStyleAddress.Substring(0, cellSourceStyleAddress.IndexOf("."));
                        sourceCellAdress = cellSourceStyleAddress.Substring(cellSourceStyleAddress.IndexOf(".") + 1);
                        // When the named sheet is not in the workbook, the cell part is still used
                        // but read from the target sheet.
                        if (ecGetWorksheetIndex(xlWorksheet.Workbook, xlWorksheetName) >= 0)
                        {
                        }
                        else
                            xlWorksheetName = xlWorksheet.Name;


                    }

                    // Only the line style of each edge is copied, not its colour.
                    xlWorksheet.Cells[iRow, colInd].Style.Border.Bottom.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Bottom.Style;
                    xlWorksheet.Cells[iRow, colInd].Style.Border.Top.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Top.Style;
                    xlWorksheet.Cells[iRow, colInd].Style.Border.Left.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Left.Style;
                    xlWorksheet.Cells[iRow, colInd].Style.Border.Right.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Right.Style;

                    if (borderOnly == false)
                    {
                        // The whole font is assigned, then each attribute is set again one by one
                        // from the template.
                        xlWorksheet.Cells[iRow, colInd].Style.Font = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.Name = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Name;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.Size = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Size;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.Italic = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Italic;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.UnderLine = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.UnderLine;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.Bold = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Bold;
                        xlWorksheet.Cells[iRow, colInd].Style.Font.Family = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Family;

                        // Font colour is copied only when the template has a non-empty RGB value;
                        // otherwise the target keeps its own colour.
                        if (xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb != null && xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb.Length > 0)
                            xlWorksheet.Cells[iRow, colInd].Style.Font.Color.SetColor(xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb.ecToColor());

                        xlWorksheet.Cells[iRow, colInd].Style.VerticalAlignment = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.VerticalAlignment;
                        xlWorksheet.Cells[iRow, colInd].Style.HorizontalAlignment = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.HorizontalAlignment;
                        xlWorksheet.Cells[iRow, colInd].Style.WrapText = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.WrapText;


                        if (!excludeNumberFormat)
                        {
                            xlWorksheet.Cells[iRow, colInd].Style.Numberformat = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Numberformat;
                            xlWorksheet.Cells[iRow, colInd].Style.Numberformat.Format = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Numberformat.Format;
                        }



                        // Row height and row vertical alignment apply to the whole target row, so
                        // the last cell styled in a row decides them. The template row is the one
                        // `ecGetNumberFromStr` picks from the template address.
                        xlWorksheet.Row(iRow).Height = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Row(sourceCellAdress.ecGetNumberFromStr()).Height;
                        xlWorksheet.Row(iRow).Style.VerticalAlignment = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Row(sourceCellAdress.ecGetNumberFromStr()).Style.VerticalAlignment;

                        // The fill is copied only when the template has an explicit background
                        // RGB. The pattern type is set before the colour because EPPlus rejects a
                        // fill colour while the pattern is None.
                        if (xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb != null && xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb.Length > 0)
                        {
                            xlWorksheet.Cells[iRow, colInd].Style.Fill.PatternType = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.PatternType;
                            xlWorksheet.Cells[iRow, colInd].Style.Fill.BackgroundColor.SetColor(xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb.ecToColor());

                        }
                    }
                }
            }
            catch (Exception err) {

            }

        }

        /// <summary>
        /// Same copy as the row/column overload, but the target is an address or range such as
        /// "B12:D12", and all its cells are styled at once. There is no border-only mode, and row
        /// vertical alignment is not copied. Exceptions are swallowed the same way.
        /// </summary>
        public static void ecCopyCellStyle(this ExcelWorksheet xlWorksheet, string cellTarget, string cellSourceStyleAddress, bool excludeNumberFormat = false)
        {
            string xlWorksheetName = xlWorksheet.Name;
            string sourceCellAdress = cellSourceStyleAddress;
            try
            {
                if (cellSourceStyleAddress.Length > 0)
                {

                    //cellSourceStyleAddress= emptyTrans.C2
                    if (cellSourceStyleAddress.IndexOf(".") > 0)
                    {
                        // The same "Sheet.Cell" split and fallback to the target sheet apply as in
                        // the other overload.
                        xlWorksheetName = cellSourceStyleAddress.Substring(0, cellSourceStyleAddress.IndexOf("."));
                        sourceCellAdress = cellSourceStyleAddress.Substring(cellSourceStyleAddress.IndexOf(".") + 1);
                        if (ecGetWorksheetIndex(xlWorksheet.Workbook, xlWorksheetName) >= 0)
                        {
                        }
                        else
                            xlWorksheetName = xlWorksheet.Name;


                    }

                    xlWorksheet.Cells[cellTarget].Style.Border.Bottom.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Bottom.Style;
                    xlWorksheet.Cells[cellTarget].Style.Border.Top.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Top.Style;
                    xlWorksheet.Cells[cellTarget].Style.Border.Left.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Left.Style;
                    xlWorksheet.Cells[cellTarget].Style.Border.Right.Style = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Border.Right.Style;


                    // Font, alignment and wrap are always copied here, whatever the caller wants
                    // beyond borders.
                    xlWorksheet.Cells[cellTarget].Style.Font = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font;
                    xlWorksheet.Cells[cellTarget].Style.Font.Name = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Name;
                    xlWorksheet.Cells[cellTarget].Style.Font.Size = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Size;
                    xlWorksheet.Cells[cellTarget].Style.Font.Italic = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Italic;
                    xlWorksheet.Cells[cellTarget].Style.Font.UnderLine = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.UnderLine;
                    xlWorksheet.Cells[cellTarget].Style.Font.Bold = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Bold;
                    xlWorksheet.Cells[cellTarget].Style.Font.Family = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Family;

                    if (xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb != null && xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb.Length > 0)
                        xlWorksheet.Cells[cellTarget].Style.Font.Color.SetColor(xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Font.Color.Rgb.ecToColor());

                    xlWorksheet.Cells[cellTarget].Style.VerticalAlignment = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.VerticalAlignment;
                    xlWorksheet.Cells[cellTarget].Style.HorizontalAlignment = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.HorizontalAlignment;
                    xlWorksheet.Cells[cellTarget].Style.WrapText = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.WrapText;

                    if (!excludeNumberFormat)
                    {
                        xlWorksheet.Cells[cellTarget].Style.Numberformat = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Numberformat;
                        xlWorksheet.Cells[cellTarget].Style.Numberformat.Format = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Numberformat.Format;
                    }


                    // Only one row's height is set, the row that `ecGetNumberFromStr(true, true)`
                    // takes from the target address, even when the range spans several rows.
                    xlWorksheet.Row(cellTarget.ecGetNumberFromStr(true,true)).Height = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Row(sourceCellAdress.ecGetNumberFromStr()).Height;

                    // The fill rule is the same as the other overload: only an explicit background
                    // RGB is copied, with the pattern type set first.
                    if (xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb != null && xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb.Length > 0)
                    {
                        xlWorksheet.Cells[cellTarget].Style.Fill.PatternType = xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.PatternType;
                        xlWorksheet.Cells[cellTarget].Style.Fill.BackgroundColor.SetColor(xlWorksheet.Workbook.Worksheets[xlWorksheetName].Cells[sourceCellAdress].Style.Fill.BackgroundColor.Rgb.ecToColor());

                    }

                }
            }
            catch (Exception err)
            {

            }

        }

       

    }

}
