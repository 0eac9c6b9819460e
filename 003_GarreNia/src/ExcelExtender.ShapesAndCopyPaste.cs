/*
 * Extension methods over EPPlus worksheets and packages that fill shape text placeholders from a
 * DataSet or report-viewer expressions, copy comment-tagged cell ranges with their styles, hide
 * rows flagged in a tagged column, expand row placeholders in formulas, and read Excel tables into
 * DataTables. The package-level copy routine finds matching "_CopyRange"/"_PasteRange" comments
 * and hands the ranges to the worksheet overload, which relies on ecGetNextVisibleRow and
 * ecCopyCellStyle. Table loading orders tables by their "_TableIndex" header through
 * ecGetTableIndex. Hidden worksheets are skipped in most routines. Errors are swallowed or, when
 * GlobalVariable.ErrorLevelAlert is "High", shown in a MessageBox.
 */
using System;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Table;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        // *** DataTable Overload
        public static void ecReplaceExcelPlaceHolderInShape(this ExcelWorksheet xlWorksheet, DataTable dt
            , IReportViewer reportViewer = null
            , bool IsMailMerge = false)
        {
            // Wraps a copy of the table in a temporary DataSet so the DataSet overload does the
            // work; the caller's DataTable is not added to the set and stays unchanged.
            DataSet ds = new DataSet();
            ds.Tables.Add(dt.Copy());
            // The copy keeps the caller's table name, because the DataSet version resolves
            // placeholders against the tables in ds.
            ds.Tables[0].TableName = dt.TableName;
            ecReplaceExcelPlaceHolderInShape(xlWorksheet, ds, reportViewer, IsMailMerge);
            // The temporary DataSet is disposed once the shapes have been processed.
            ds.Dispose();
        }

        // *** DataSet Version
        public static void ecReplaceExcelPlaceHolderInShape(this ExcelWorksheet xlWorksheet, DataSet ds
            , IReportViewer reportViewer = null
            , bool IsMailMerge = false)
        {
            // Worksheets whose name starts with an underscore are left untouched.
            if (ecExtender.ecLeft(xlWorksheet.Name, 1) == "_") return;
            // Any exception aborts the rest of this worksheet's shapes without a message. Shapes
            // already rewritten keep their new text.
            try
            {
                // Drawings are visited by index in collection order. Pictures added by ecAddImage
                // during the loop join this collection but are not shapes, so they are skipped.
                for (int i = 0; i < xlWorksheet.Drawings.Count; i++)
                {
                    // Drawings that are not shapes, such as pictures or charts, are skipped.
                    OfficeOpenXml.Drawing.ExcelShape shp = xlWorksheet.Drawings[i] as OfficeOpenXml.Drawing.ExcelShape;
                    // Only shapes are handled; drawings of any other kind get a null here and are
                    // passed over.
                    if (shp == null) continue;
                    // Shapes whose text contains "mailmerge" in any case are processed only when
                    // IsMailMerge is true. All other shapes are always processed.
                    if (shp.Text.ToLower().IndexOf("mailmerge") < 0 | IsMailMerge == true)
                    {
                        // The original text is kept so the shape is written back only when a
                        // replacement actually changed something.
                        string oriValue = shp.Text;
                        string srcValue = shp.Text;
                        //*** if text is global variable, then replace it with its value
                        if (srcValue.ecLeft(1) == "@") srcValue = srcValue.ecReplaceGlobalVariables();
                        // Text with no opening brace has no placeholders and skips the replacement
                        // loop.
                        if (srcValue.IndexOf("{") >= 0)
                        {
                            // curPos is the offset past placeholders that could not be resolved,
                            // so they stay in the text and are not retried. loopCount caps the
                            // loop at 200 passes.
                            bool foundTable = true;
                            int loopCount = 0;
                            int curPos = 0;
                            // Example: after "{X}" is resolved to "12", "Total 12 {Unknown}" still
                            // has a brace. If Unknown is not found, curPos becomes 0 + 17 + 1 =
                            // 18, which is past the last brace, and the loop ends.
                            while (srcValue.ecSubstring(curPos).IndexOf("{") >= 0 && loopCount < 200)
                            {
                                loopCount ++;
                                // sf is the placeholder name taken from the remaining text
                                // starting at curPos. It is later wrapped back as "{" + sf + "}"
                                // to find the exact text to replace.
                                string sf = srcValue.ecSubstring(curPos).ecSubstringInset('{', '}', false);
                                string tableValue = string.Empty;
                                // Each pass starts as "not found"; only a successful evaluation or
                                // lookup sets foundTable back to true.
                                foundTable = false;

                                //*** this is non dataset based, user created expression in excel
                                if (sf.ToLower().IndexOf("inputpanel") >= 0 || sf.ToLower().IndexOf("grid.") >= 0
                                    || sf.ToLower().IndexOf("pagination.") >= 0 )
                                {
                                    // Names mentioning inputpanel, grid. or pagination. are
                                    // evaluated by the report viewer as "@{name}" and not looked
                                    // up in ds. They need a reportViewer; with the default null
                                    // this call throws and the outer catch ends processing of the
                                    // sheet.
                                    tableValue = reportViewer.EvaluateExpression<string>("@{" + sf + "}");
                                    foundTable = true;
                                }
                                else
                                {
                                    // Every other placeholder is looked up in the DataSet, which
                                    // also reports through foundTable whether the name resolved.
                                    tableValue = ds.ecGetValue<string>(sf, out foundTable);
                                    // A binary column comes back as the type name text
                                    // "System.Byte[]". This is the signal to insert the bytes as a
                                    // picture instead of text.
                                    if (tableValue == "System.Byte[]")
                                    {
                                        // The bytes are fetched again as a byte array and added as
                                        // an image named after the shape plus "Image", with the
                                        // shape passed along.
                                        ecAddImage(xlWorksheet, 1, 1, ds.ecGetValueV2<byte[]>(sf, out foundTable), shp.Name + "Image", shp);
                                        // The placeholder text is replaced, and loopCount 201 ends
                                        // the loop after this pass. Any later placeholders in the
                                        // same shape are therefore left as they are.
                                        srcValue = srcValue.Replace("{" + sf + "}", tableValue);
                                        loopCount = 201;
                                    }
                                }
                                //*** placeholder found, then replace it with value in table
                                if (foundTable) srcValue = srcValue.Replace("{" + sf + "}", tableValue);
                                else curPos = curPos + srcValue.ecSubstring(curPos).IndexOf("}") + 1;
                            }
                        }
                        // Writing back only on change leaves untouched shapes exactly as they were
                        // loaded.
                        if (srcValue != oriValue)
                            shp.Text = srcValue;
                    }
                }
            }
            catch { }
        }


        // **** User pass cell range by comment tag "_CopyRange" and "_PasteRange", outside of table
        /* usage: 
         *      1. type "_CopyRange" as comment text on area to copy.
         *      2. type "_PasteRange" as comment text on area to paste.
        */
        public static void ecCopyPasteCellRange(this ExcelPackage xlPackage)
        {
            // Each worksheet has its own try block, so a failure on one sheet does not stop the
            // others.
            foreach (ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    string[] cCells = null;
                    string[] pCells = null;
                    // Only visible worksheets are scanned for copy and paste tags.
                    if (ws.Hidden == eWorkSheetHidden.Visible)
                    {
                        // Each entry returned for a tag is split with ecToStringArray. Field 1 is
                        // compared between the two tags. Fields 2 to 5 of a copy entry give start
                        // row, start column, end row and end column. Fields 2 and 3 of a paste
                        // entry give the paste start row and column.
                        cCells = ws.ecGetCommentPositionOnAllRows("_CopyRange");
                        pCells = ws.ecGetCommentPositionOnAllRows("_PasteRange");

                        // Nothing happens unless the sheet carries at least one tag of each kind.
                        if (cCells != null && cCells.Length > 0 && pCells != null && pCells.Length > 0)
                        {
                            // Every copy entry is compared with every paste entry, so a copy range
                            // whose field 1 matches several paste entries is pasted at each of
                            // them.
                            for (int i = 0; i < cCells.Length; i++)
                            {
                                string[] cC = cCells[i].ecToStringArray();
                                string[] pC = null;
                                for (int p = 0; p < pCells.Length; p++)
                                {
                                    // Field 1 is compared case-insensitively. A match copies with
                                    // hidden rows excluded (includeHiddenRow false) and hidden
                                    // columns included (includeHiddenCol true).
                                    pC = pCells[p].ecToStringArray();
                                    //*** match copy and paste tags, matching cell address (as tag position) on each sheet
                                    if (pC[1].ToLower() == cC[1].ToLower())
                                        ecCopyPasteCellRange(ws, cC[2].ecToNumber<int>(), cC[3].ecToNumber<int>(), cC[4].ecToNumber<int>(), cC[5].ecToNumber<int>(), pC[2].ecToNumber<int>(), pC[3].ecToNumber<int>(), false, true);
                                }
                            }
                        }
                    }
                }
                
                catch
                {
                }
            }
        }

        // *** *** Copy Paste Cel Range (worksheet) ***
        public static void ecCopyPasteCellRange(this ExcelWorksheet ws, int startingRow, int startingColumn, int endingRow, int endingColumn, int pasteStartingRow, int pasteStartingColumn, bool includeHiddenRow = false, bool includeHiddenCol = false)
        {
            //*** reset workbook to reccalculate formula
            ws.Calculate();
            // ErrorAlerted limits the error MessageBox to one per call, however many cells fail.
            int ErrorAlerted = 0;

            // The inner loop stops at numOfCols - 1, so endingColumn is never copied. It serves as
            // the flag column: a row is copied only if that cell holds "Y", and a "_copystyle"
            // comment on it turns on style copying. Example: columns 2 to 6 give numOfCols 5, so
            // columns 2 to 5 are copied and column 6 is the flag.
            int numOfCols = endingColumn + 1 - startingColumn;
            // *** Loop thru copy cell range
            for (int re = startingRow; re <= endingRow; re++)
            {
                //*** copy only item row flagged "Y" and not hidden, or if includeHiddenRow = true.
                if (includeHiddenRow == true || (!ws.Row(re).Hidden && ws.Cells[re, endingColumn].Value != null && ws.Cells[re, endingColumn].Value.ToString().ToUpper() == "Y"))
                {
                    // iHidedCol counts hidden source columns skipped in this row, so the values
                    // that follow shift left and leave no gap. It is reset for every copied row.
                    int iHidedCol = 0;
                    int pHidedRow = 0;
                    // The target row is used as it stands when hidden rows are included, or when
                    // it is visible and its column-A comment lacks "_hidethisrow". Otherwise the
                    // paste moves down to the next row that meets those conditions.
                    if (includeHiddenRow == true || (ws.Row(pasteStartingRow).Hidden == false && (ws.Cells[pasteStartingRow, 1].Comment == null || ws.Cells[pasteStartingRow, 1].Comment.Text.ToString().ToLower().IndexOf("_hidethisrow") < 0)))
                         pHidedRow = pasteStartingRow;
                    else
                        pasteStartingRow = ws.ecGetNextVisibleRow(pasteStartingRow);

                    // Example: source columns 2, 3 and 4 with column 3 hidden and paste column 10.
                    // Column 2 goes to 10, column 3 is skipped so iHidedCol becomes 1, and column
                    // 4 goes to 10 + 2 - 1 = 11.
                    for (int n = 0; n < numOfCols - 1; n++)
                    {
                        try
                        {
                            //*** copy only hidden = false column, or if includeHidden = true column.
                            if (includeHiddenCol == true || (ws.Column(startingColumn + n).Hidden == false))
                            {
                                // Only the value is copied; formulas are not carried over, and the
                                // ws.Calculate() call before the loop is what refreshes formula
                                // results first.
                                ws.Cells[pasteStartingRow, pasteStartingColumn + n - iHidedCol].Value = ws.Cells[re, startingColumn + n].Value;
                                //*** copy exact same style to paste area. (Use it instead of PasteSpecial)
                                if (ws.Cells[re, endingColumn].Comment != null && ws.Cells[re, endingColumn].Comment.Text.ToLower().IndexOf("_copystyle") >= 0)
                                {
                                    // Style is copied cell by cell from the source cell to its
                                    // shifted paste cell, with borders and all other properties,
                                    // since borderOnly is left false.
                                    ws.ecCopyCellStyle(re, startingColumn + n, pasteStartingRow, pasteStartingColumn + n - iHidedCol);
                                }
                            }
                            //*** track number of hidecol, so that no empty column will be in between
                            else
                                iHidedCol += 1;
                        }
                        catch (Exception ex)
                        {
                            //*** show error if found, only alert once
                            if (GlobalVariable.ErrorLevelAlert == "High" && ErrorAlerted == 0)
                            {
                                // A failing cell is skipped and copying goes on. The message
                                // appears only at alert level "High", and only for the first
                                // failure.
                                MessageBox.Show(ex.Message, "Found error in executing copy/paste excel range inside worksheet: " + ws.Name);
                                // Setting the flag stops any further message boxes during this
                                // call.
                                ErrorAlerted = 1;
                            }
                        }
                    }
                    // The paste row advances only for rows that were copied, so unflagged source
                    // rows leave no blank rows in the paste area.
                    pasteStartingRow += 1;
                }
            }
        }

        /// <summary>
        /// Returns the first row from startingRow onward that is not hidden and whose column-A
        /// comment lacks "_hidethisrow", scanning at most 100 rows. If none qualifies, startingRow
        /// itself is returned even though it fails the test.
        /// </summary>
        public static int ecGetNextVisibleRow(this ExcelWorksheet ws, int startingRow)
        {

            for (int p = startingRow; p < startingRow + 100; p++)
                if (!ws.Row(p).Hidden && 
                        (ws.Cells[p, 1].Comment == null || ws.Cells[p, 1].Comment.Text.ToString().ToLower().IndexOf("_hidethisrow") < 0))
                    return p;

            return startingRow;
        }

        // *** Hide rows based on flag defined in comments
        public static void ecHideRowsBasedOnColumnTag(this ExcelPackage xlPackage)
        {
            // Each worksheet is handled in its own try block. A failure shows a message only at
            // alert level "High", and the remaining sheets are still processed.
            foreach (ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
            {
                try
                {
                    if (ws.Hidden == eWorkSheetHidden.Visible)
                    {
                        // The used range bounds the rows scanned. A sheet with no cells has no
                        // Dimension, so the exception lands in the catch below.
                        int endingRow = ws.Dimension.End.Row;
                        int hideColFound = -1;

                        // The flag column is the first column whose row-1 comment contains
                        // "_HideRow"; -1 means the sheet has no such column.
                        hideColFound = ws.ecGetCommentColIndOnFirstRow("_HideRow");

                        if (hideColFound >= 0)
                        {
                            //*** loop thru each row, hide rows not flagged "Y"
                            for (int re = 1; re <= endingRow; re++)
                            {
                                // Only non-empty cells whose value is not "Y" hide their row, so
                                // blank flag cells leave the row visible. The loop starts at row
                                // 1, so the tagged header cell is tested as well.
                                if (ws.Cells[re, hideColFound].Value != null && ws.Cells[re, hideColFound].Value.ToString().ToUpper() != "Y")
                                    ws.Row(re).Hidden = true;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    //*** Alert Excel error high alert
                    if (GlobalVariable.ErrorLevelAlert == "High")
                        MessageBox.Show(ex.Message, "Excel Hide Column");
                }
            }
        }

        /// <summary>
        /// Scans row 1 left to right and returns the 1-based column of the first comment containing
        /// commentTag, in any case. Hidden sheets and sheets without a match return -1.
        /// </summary>
        public static int ecGetCommentColIndOnFirstRow(this ExcelWorksheet ws, string commentTag)
        {
            // Starts at -1 so "no match" and "hidden sheet" both come back as -1.
            int colFound = -1;

            if (ws.Hidden == eWorkSheetHidden.Visible)
            {
                // Sheets with no used range throw here, because Dimension is null.
                int endingColumn = ws.Dimension.End.Column;

                //*** loop thru each column in first row and see if it has comment
                for (int ce = 1; ce <= endingColumn; ce++)
                {
                    if (ws.Cells[1, ce].Comment != null &&
                            ws.Cells[1, ce].Comment.Text.ToLower().IndexOf(commentTag.ToLower()) >= 0)
                    {
                        // The break keeps the leftmost matching column when several columns carry
                        // the tag.
                        colFound = ce;
                        break;
                    }
                }
            }
            // Column numbers start at 1, so callers can treat any value of 0 or less as "not
            // found".
            return colFound;
        }

        /// <summary>
        /// Copies style from cell (cRow, cCol) to cell (pRow, pCol). The source is fetched by this
        /// sheet's own name, so both cells lie on the same worksheet. Border line styles are always
        /// copied. The remaining properties are copied only when borderOnly is false, and the
        /// number format is skipped when excludeNumberFormat is true.
        /// </summary>
        public static void ecCopyCellStyle(this ExcelWorksheet xlWorksheet, int cRow, int cCol, int pRow, int pCol, bool borderOnly = false, bool excludeNumberFormat = false)
        {
            // Any exception stops the remaining property copies silently. Properties set before
            // the failure stay applied.
            string wsName = xlWorksheet.Name;
            try
            {
                // Only the border line style of each side is copied; border colors are not.
                xlWorksheet.Cells[pRow, pCol].Style.Border.Top.Style =
                    xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Border.Top.Style;
                xlWorksheet.Cells[pRow, pCol].Style.Border.Left.Style =
                    xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Border.Left.Style;
                xlWorksheet.Cells[pRow, pCol].Style.Border.Bottom.Style =
                    xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Border.Bottom.Style;
                xlWorksheet.Cells[pRow, pCol].Style.Border.Right.Style =
                    xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Border.Right.Style;

                if (!borderOnly)
                {
                    // The font is assigned as a whole and then property by property, so each
                    // attribute ends up explicitly matching the source.
                    xlWorksheet.Cells[pRow, pCol].Style.Font =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.Name =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Name;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.Size =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Size;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.Italic =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Italic;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.UnderLine =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.UnderLine;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.Bold =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Bold;
                    xlWorksheet.Cells[pRow, pCol].Style.Font.Family =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Family;
                    // Font color is copied only when the source has an RGB value. Otherwise the
                    // paste cell keeps its own color.
                    if (xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Color.Rgb != null && 
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Color.Rgb.Length > 0)
                        xlWorksheet.Cells[pRow, pCol].Style.Font.Color.SetColor(xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Font.Color.Rgb.ecToColor());
                    xlWorksheet.Cells[pRow, pCol].Style.VerticalAlignment =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.VerticalAlignment;
                    xlWorksheet.Cells[pRow, pCol].Style.HorizontalAlignment =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.HorizontalAlignment;
                    xlWorksheet.Cells[pRow, pCol].Style.WrapText =
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.WrapText;
                    // When excludeNumberFormat is true, the paste cell keeps its own number
                    // format.
                    if (!excludeNumberFormat)
                    {
                        xlWorksheet.Cells[pRow, pCol].Style.Numberformat =
                            xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Numberformat;
                        xlWorksheet.Cells[pRow, pCol].Style.Numberformat.Format =
                            xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Numberformat.Format;
                    }
                    // Row height and row vertical alignment are set from the source row on every
                    // call, so copying several cells of one row repeats this step.
                    xlWorksheet.Row(pRow).Height =
                        xlWorksheet.Workbook.Worksheets[wsName].Row(cRow).Height;
                    xlWorksheet.Row(pRow).Style.VerticalAlignment =
                        xlWorksheet.Workbook.Worksheets[wsName].Row(cRow).Style.VerticalAlignment;
                    // Fill pattern and background are copied only when the source has an RGB
                    // background. Uncolored fills are not copied, so the paste cell keeps its
                    // existing fill.
                    if (xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Fill.BackgroundColor.Rgb != null && 
                        xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Fill.BackgroundColor.Rgb.Length > 0)
                    {
                        xlWorksheet.Cells[pRow, pCol].Style.Fill.PatternType =
                            xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Fill.PatternType;
                        xlWorksheet.Cells[pRow, pCol].Style.Fill.BackgroundColor.SetColor(xlWorksheet.Workbook.Worksheets[wsName].Cells[cRow, cCol].Style.Fill.BackgroundColor.Rgb.ecToColor());
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Like ecGetCommentColIndOnFirstRow, but collects every matching column in left-to-right
        /// order. It returns null, not an empty array, when there is no match or the sheet is
        /// hidden.
        /// </summary>
        public static int[] ecGetAllCommentColIndOnFirstRow(this ExcelWorksheet ws, string commentTag)
        {
            int[] colFound = null;

            if (ws.Hidden == eWorkSheetHidden.Visible)
            {
                int endingColumn = ws.Dimension.End.Column;

                //*** loop thru each column in first row and see if it has comment
                for (int ce = 1; ce <= endingColumn; ce++)
                {
                    if (ws.Cells[1, ce].Comment != null &&
                            ws.Cells[1, ce].Comment.Text.ToLower().IndexOf(commentTag.ToLower()) >= 0)
                        colFound = colFound.ecAppendIntArray(new int[] { ce });
                }
            }
            return colFound;
        }

        // Apply copy/paste formula. Placeholders (#, comma) attached wiith a value.
        //  Usage:
        //      paste starting row is the actual row number, so it will always be absolute address.
        //      current row: use "$"
        //      inside pair of  brackets, use: $-5, $-4, $-3, $-2, $-1, $5, $4, $3, $2, $1 
        //                                      #-5, #-4, #-3, #-2, #-1, #5, #4, #3, #2, #1
        //      outside bocket use the word "comma" in place of ",". Speific for entering column id list.
        //  example: =SUM(Y(BP$:BP$))
        //      =INDEX({3:{4:{5:1,2,3},{6:3,4,5}},2:{4:{5:1,2,3},{6:3,4,5}}},2,1,2)
        //      =INDEX(comma1#1#1$1$1,2,#:#,comma)
        private static string ecReplaceFormulaPlaceholder(this string stFormula, int currentRow, int startingGroupRow)
        {
            // Tokens are replaced longest first, so "#-5" and "#5" are consumed before the bare
            // "#", and the "$" forms go the same way. Only offsets -5 to 5 exist; "#6" would
            // become the group row followed by "6". Every "$" left in the formula becomes the
            // current row, so absolute-reference dollar signs cannot be used. Example: currentRow
            // 10 and startingGroupRow 4 turn "=SUM(B#:B$-1)" into "=SUM(B4:B9)".
            string stFormulaXl = stFormula.Replace("comma", ",");
            //*** replace group row references
            stFormulaXl = stFormulaXl.Replace("#-5", (startingGroupRow - 5).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#-4", (startingGroupRow - 4).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#-3", (startingGroupRow - 3).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#-2", (startingGroupRow - 2).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#-1", (startingGroupRow - 1).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#5", (startingGroupRow + 5).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#4", (startingGroupRow + 4).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#3", (startingGroupRow + 3).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#2", (startingGroupRow + 2).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("#1", (startingGroupRow + 1).ToString().Trim());
            // The bare "#" comes last among the group tokens so it cannot break up the offset
            // forms above. The numbers it inserts contain no "#" or "$" to be replaced again.
            stFormulaXl = stFormulaXl.Replace("#", (startingGroupRow).ToString().Trim());
            //*** replace current row references
            stFormulaXl = stFormulaXl.Replace("$-5", (currentRow - 5).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$-4", (currentRow - 4).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$-3", (currentRow - 3).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$-2", (currentRow - 2).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$-1", (currentRow - 1).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$5", (currentRow + 5).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$4", (currentRow + 4).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$3", (currentRow + 3).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$2", (currentRow + 2).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$1", (currentRow + 1).ToString().Trim());
            stFormulaXl = stFormulaXl.Replace("$", (currentRow).ToString().Trim());

            return stFormulaXl;
        }

        /// <summary>
        /// Collects the workbook's table names that belong to the base table xlTableName. A name
        /// qualifies if it starts with xlTableName + "Clone" in any case, or if keeping the
        /// base-length prefix and passing the rest through ecRemoveNumberFromStr gives back the
        /// base name. Returns null when nothing qualifies.
        /// </summary>
        public static string[] ecGetCloneTableNames(this ExcelPackage xlPackage, string xlTableName, bool includeMainTable = false)
        {
            string[] tablesNames = ecGetTableNames(xlPackage);
            string[] clonedTablesCollection = null;
            string clonedTableName = string.Empty;

            // Tables are checked in the order ecGetTableNames returns them, and matches keep that
            // order.
            for (int t = 0; t < tablesNames.Length; t++)
            {
                //*** Exclude main table based on parameter
                if (!includeMainTable && xlTableName == tablesNames[t])
                    continue;

                //*** extract table of clone names
                string tableNameStr = tablesNames[t].ecLeft(xlTableName.Length) + tablesNames[t].ecSubstring(xlTableName.Length).ecRemoveNumberFromStr();
                clonedTableName = xlTableName + "Clone";
                //*** filter table with same basename with table clone list
                if (clonedTableName.ToLower() == tablesNames[t].ToLower().ecLeft(clonedTableName.Length) || tableNameStr.ToLower() == xlTableName.ToLower())
                {
                    clonedTablesCollection = clonedTablesCollection.ecAppendStringArray(new string[] { tablesNames[t] });
                }
            }
            return clonedTablesCollection;
        }

        /// <summary>
        /// Retrieve ALL excel tables in excel package that contain the specified columns key (split by pipe symbol |)
        /// </summary>
        public static ExcelTable[] ecGetTableWithColKey(this ExcelPackage xlPackage, string colKeyName)
        {
            // The first pass counts matching tables so the result array can be sized exactly. The
            // second pass fills it in the same worksheet-then-table order.
            int tableCount = 0;
            foreach (ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tr in ws.Tables)
                {
                    //*** count tables having the columns key
                    if (tr.ecGetExcelTableColIndex(colKeyName) >= 0)
                        tableCount++;
                }
            }

            // With no matching table, the result is null rather than an empty array.
            if (tableCount > 0)
            {
                int tIndex = 0;
                ExcelTable[] ecTable = new ExcelTable[tableCount];
                foreach (ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
                {
                    foreach (ExcelTable tr in ws.Tables)
                    {
                        if (tr.ecGetExcelTableColIndex(colKeyName) >= 0)
                        {
                            ecTable[tIndex] = tr;
                            tIndex++;
                        }
                    }
                }
                return ecTable;
            }
            else
                return null;
        }

        /// <summary>
        /// Retrieves excel tables in excel package that contain the specified columns key (split by pipe symbol |), include all, if not specified.
        /// with option to sort by _TableIndex name: tablename_TableIndex.3 or tablename_TableIndex(3)
        /// </summary>
        public static DataSet ecGetTablesWithColKeyToDataset(this ExcelPackage xlPackage, string colKeyName = "", bool removeSpecialColumns = false)
        {
            //*** Load tables having the columns key, then order them by their _TableIndex column

            MDIParent1 main = MDIParent1.Instance();
            // Progress is reported through the MDIParent1 singleton, so this method expects that
            // window to exist.
            main.UpdateProgessBar(1, 100, "Retrieving data: ");
            
            int numOfTable = 0;
            int tableIndex = 0;
            DataTable tableNameIndex = new DataTable();
            // tableNameIndex is a work table of (TableIndex, TableName) pairs used only to fix the
            // load order.
            DatasetExtender.ecAddDataColumn(tableNameIndex, "TableIndex, TableName".ecToStringArray()
                , "Int, String".ecToStringArray());

            foreach (ExcelWorksheet ws in xlPackage.Workbook.Worksheets)
            {
                foreach (ExcelTable tr in ws.Tables)
                {
                    //*** filter any tables not having specified columns key
                    if (colKeyName == "" || tr.ecGetExcelTableColIndex(colKeyName) >= 0)
                    {
                        DataRow r = tableNameIndex.NewRow();
                        numOfTable ++;
                        // A table with a "_TableIndex" header keeps that number. A table without
                        // one gets 1000 plus its discovery position, so it sorts after indexed
                        // tables in the order found. Example: the third table found, with no
                        // index, gets 1003.
                        tableIndex = tr.ecGetTableIndex();
                        
                        if (tableIndex >= 0)
                            r["TableIndex"] = tableIndex;
                        else
                            r["TableIndex"] = 1000 + numOfTable; // *** so that table without index will follow behind
                        r["TableName"] = tr.Name;
                        tableNameIndex.Rows.Add(r);
                    }
                }
            }

            int progCount = 0;
            if (numOfTable > 0)
            {
                // The sort is numeric and ascending, because TableIndex is an integer column.
                tableNameIndex.DefaultView.Sort = "TableIndex";

                DataSet schemaTableSet = new DataSet();
                foreach (DataRowView r in tableNameIndex.DefaultView)
                {
                    // Each table is fetched again from the package by name, following the sorted
                    // view.
                    ExcelTable tr = xlPackage.ecGetTable(r["TableName"].ToString());
                    DataTable dt = new DataTable();
                    dt.TableName = tr.Name;
                    // The fresh DataTable is replaced by ecCopyToDataTable's result, so the table
                    // name set just before applies only to the discarded object.
                    dt = tr.ecCopyToDataTable(false, false);
                    //*** Remove any column starts with underscore sign
                    if (removeSpecialColumns)
                        dt = dt.ecRemoveSpecialColumns();
                    schemaTableSet.Tables.Add(dt);

                    // The progress maximum is twice the table count, so the bar ends near halfway.
                    // Example: 4 tables give a maximum of 8, and the last update is 3 of 8,
                    // labelled "4/4".
                    main.UpdateProgessBar(progCount, numOfTable * 2, "Retrieving data: " + (progCount + 1).ToString().Trim() + "/" + numOfTable.ToString().Trim());
                    progCount ++;
                }
                // Tables are added to the DataSet in index order. With no matching tables the
                // method returns null.
                return schemaTableSet;
            }
            else
                return null;
        }

        /// <summary>
        /// Reads the order number from a header named "_TableIndex.N" or "_TableIndex(N)", in any
        /// case. If several such headers exist, the last one wins; -1 means there is none.
        /// </summary>
        public static int ecGetTableIndex(this ExcelTable xlTable)
        {
            int tableIndex = -1;
            for (int i = 0; i < xlTable.Columns.Count; i++)
            {
                // Twelve characters is the length of "_tableindex." and "_tableindex(", so
                // Substring(12) starts right after the dot.
                if (xlTable.Columns[i].Name.ToLower().ecLeft(12) == "_tableindex.")
                    tableIndex = xlTable.Columns[i].Name.Substring(12).ecToNumber<int>();
                if (xlTable.Columns[i].Name.ToLower().ecLeft(12) == "_tableindex(")
                    tableIndex = xlTable.Columns[i].Name.ecSubstringInset('(', ')', false).ecToNumber<int>();
            }
            return tableIndex;         
        }

        /// <summary>
        /// Finds the header cell of columnName and reads its type through the row/column overload.
        /// Without a startingAddress, the table's own range start is used. An unknown column name
        /// yields "String".
        /// </summary>
        public static string ecGetTableColumnDataType(this ExcelTable xlTable, string columnName, string startingAddress = null)
        {
            string dataType = "String";
            string endingAddress = string.Empty;
            if (startingAddress == null)
            {
                xlTable.ecGetExcelTableRange(out startingAddress, out endingAddress);
            }
            // The header cell's row is the address's row, and its column is the start column plus
            // the column's position. Example: start "C5" and the third table column (i = 2) give
            // row 5, column 3 + 2 = 5.
            int iCol = startingAddress.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber();
            int iRow = startingAddress.ecGetNumberFromStr();
            
            for (int i = 0; i < xlTable.Columns.Count; i++)
            {
                if (xlTable.Columns[i].Name.ToLower() == columnName.ToLower())
                {
                    dataType = xlTable.ecGetTableColumnDataType(iRow, iCol + i);
                    break;
                }
            }
            return dataType;
        }

        /// <summary>
        /// A cell comment containing "DataType" (case-sensitive) wins; its type is the text in the
        /// first parentheses, or else braces, after that word, so "DataType(Int32)" gives "Int32".
        /// Without such a comment, the column's number format decides: a "#" means "Double", any
        /// "d" in any case means "DateTime", and anything else means "String".
        /// </summary>
        public static string ecGetTableColumnDataType(this ExcelTable xlTable, int row, int col)
        {
            string dataType = "String";
            if (xlTable.WorkSheet.Cells[row, col].Comment != null 
                && xlTable.WorkSheet.Cells[row, col].Comment.Text.IndexOf("DataType") >= 0)
            {
                string cellComment = xlTable.WorkSheet.Cells[row, col].Comment.Text;
                if (cellComment != null && cellComment.IndexOf("DataType") >= 0)
                {
                    int iText = cellComment.IndexOf("DataType");
                    if (iText >= 0)
                    {
                        if (cellComment.ecSubstring(iText).IndexOf('(') >= 0)
                            dataType = cellComment.ecSubstring(iText).ecSubstringInset('(', ')', false);
                        else if (cellComment.ecSubstring(iText).IndexOf('{') >= 0)
                            dataType = cellComment.ecSubstring(iText).ecSubstringInset('{', '}', false);
                    }
                }
            }
            else if (xlTable.WorkSheet.Column(col).Style.Numberformat.Format.IndexOf("#") >= 0)
                dataType = "Double";
            else if (xlTable.WorkSheet.Column(col).Style.Numberformat.Format.ToLower().IndexOf("d") >= 0)
                dataType = "DateTime";
            return dataType;
        }

        /// <summary>
        /// Extracts table column headers that are preceded with the following tags, and perform each task:
        /// GroupBy: to group a datatable
        /// FilterBy or DataFilter: to filter
        /// SortBy or DataSort: to sort
        /// Syntax: 
        ///  A column header named "_GroupBy.ColumnName" or "_GroupBy(GroupByColumnName1,GroupByColumnName2,...)", alike for the other tags.
        /// </summary>
        public static DataTable ecGroupByFilterBySortByDataTable(this DataTable dt, ExcelTable xlTable)
        {
            // Tags are read from the table's column names; when several columns carry the same
            // kind of tag, the later one wins. Names with an underscore and a dot take the rest of
            // the name. Underscore-bracket names, and names that merely begin with the bare word,
            // take the bracket content through ecSubstringFullSet.
            string groupBy = string.Empty;
            string filterBy = string.Empty;
            string sortBy = string.Empty;
            //*** loop thru single word (1 word per columns) string
            for (int i = 0; i < xlTable.Columns.Count; i++)
            {
                // The numbers passed to ecLeft and Substring are the lengths of the tag prefixes,
                // such as 9 for "_groupby.".
                if (xlTable.Columns[i].Name.ToLower().ecLeft(9) == "_groupby.")
                    groupBy = xlTable.Columns[i].Name.Substring(9);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(9) == "_groupby(" || xlTable.Columns[i].Name.ToLower().ecLeft(7) == "groupby")
                    groupBy = xlTable.Columns[i].Name.ecSubstringFullSet('(', ')', false);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(10) == "_filterby.")
                    filterBy = xlTable.Columns[i].Name.Substring(10);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(10) == "_filterby(" || xlTable.Columns[i].Name.ToLower().ecLeft(8) == "filterby")
                    filterBy = xlTable.Columns[i].Name.ecSubstringFullSet('(', ')', false);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(12) == "_datafilter.")
                    filterBy = xlTable.Columns[i].Name.Substring(12);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(12) == "_datafilter(" || xlTable.Columns[i].Name.ToLower().ecLeft(10) == "datafilter")
                    filterBy = xlTable.Columns[i].Name.ecSubstringFullSet('(', ')', false);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(8) == "_sortby.")
                    sortBy = xlTable.Columns[i].Name.Substring(8);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(8) == "_sortby(" || xlTable.Columns[i].Name.ToLower().ecLeft(6) == "sortby")
                    sortBy = xlTable.Columns[i].Name.ecSubstringFullSet('(', ')', false);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(10) == "_datasort.")
                    sortBy = xlTable.Columns[i].Name.Substring(10);
                if (xlTable.Columns[i].Name.ToLower().ecLeft(10) == "_datasort(" || xlTable.Columns[i].Name.ToLower().ecLeft(8) == "datasort")
                    sortBy = xlTable.Columns[i].Name.ecSubstringFullSet('(', ')', false);
            }
            
            // The sort is set on the DataView. It reaches the returned rows only if a filter also
            // runs, because only ToTable materializes the view; with sorting alone, dt comes back
            // with its rows in their original order.
            if (sortBy.Length > 0)
            {
                // sortBy must be in DataView sort syntax, such as "Col1 ASC, Col2 DESC". An
                // invalid column name throws to the caller.
                dt.DefaultView.Sort = sortBy;
            }
            if (filterBy.Length > 0)
            {
                // filterBy is a DataView RowFilter expression, evaluated against dt's columns.
                dt.DefaultView.RowFilter = filterBy;
                // ToTable builds a new table holding the filtered rows in the sorted order and
                // keeps the table name. The caller's dt still carries the changed DefaultView.
                dt = dt.DefaultView.ToTable(dt.TableName);
            }
            if (groupBy.Length > 0)
            {
                // Grouping runs last, on the filtered and sorted rows. The bracket content is
                // split with ecToStringArray to give the grouping column names.
                dt = dt.ecGroupBy(groupBy.ecToStringArray());
            }
            // The returned table may be a new instance, not the one passed in.
            return dt;
        }

        /// <summary>
        /// Every output starts with a default ("String", empty, false, 0), and the defaults are
        /// returned unchanged when columnName is not in the table. The header cell is located the
        /// same way as in ecGetTableColumnDataType.
        /// </summary>
        public static void ecGetTableColumnSchemaFromCellComment(this ExcelTable xlTable, string columnName, string startingAddress, out string dataType, out string defaultValue, out string fixedValue, out bool autoIncrement, out int padLeft, out bool sumColumnToFooter)
        {
            dataType = "String";
            defaultValue = "";
            fixedValue = "";
            autoIncrement = false;
            padLeft = 0;
            sumColumnToFooter = false;
            string endingAddress = string.Empty;
            if (startingAddress == null)
            {
                xlTable.ecGetExcelTableRange(out startingAddress, out endingAddress);
            }
            int iCol = startingAddress.ecRemoveNumberFromStr().ecConvertExcelColumnNameToColumnNumber();
            int iRow = startingAddress.ecGetNumberFromStr();

            for (int i = 0; i < xlTable.Columns.Count; i++)
            {
                if (xlTable.Columns[i].Name.ToLower() == columnName.ToLower())
                {
                    // The comment is read from the header cell, whose row comes from the starting
                    // address.
                    OfficeOpenXml.ExcelComment xlComment = xlTable.WorkSheet.Cells[iRow, iCol + i].Comment;
                    // A non-empty comment is handed to the string overload, which fills all six
                    // outputs from its text.
                    if (xlComment != null && xlComment.Text.Length > 0)
                        xlComment.Text.ecGetTableColumnSchemaFromCellComment(out dataType, out defaultValue, out fixedValue, out autoIncrement, out padLeft, out sumColumnToFooter);
                    // Here the test for "datatype" ignores case. Only when the comment lacks it
                    // does the column's number format decide, using the same "#" and "d" rules as
                    // the type lookup above.
                    if (xlComment == null || xlComment.Text.ToLower().IndexOf("datatype") < 0)
                    {
                        if (xlTable.WorkSheet.Column(iCol + i).Style.Numberformat.Format.IndexOf("#") >= 0)
                            dataType = "Double";
                        else if (xlTable.WorkSheet.Column(iCol + i).Style.Numberformat.Format.ToLower().IndexOf("d") >= 0)
                            dataType = "DateTime";
                    }
                    // Returns after the first column whose name matches in any case, so later
                    // duplicate names are never read.
                    return;
                }
            }
        }
    }
}
