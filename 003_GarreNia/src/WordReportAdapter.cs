/*
 * Fills a Word template with the contents of a DataSet through the DocX library, and drives the
 * installed Word through COM to convert to PDF, attach a mail-merge source or rewrite shape text.
 * FillWordTemplate is the entry point. It loads the template bytes, replaces the fixed @ tokens,
 * fills each captioned table row by row, replaces the brace and percent placeholders, then saves.
 * Tables are filled before the placeholder pass because copied rows carry template text that is
 * overwritten cell by cell. Number, date and capital-letter formatting follows the static
 * GlobalVariable settings, and each pass reports progress to the MDIParent1 instance and clears
 * its bar at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Novacode;
using Word = Microsoft.Office.Interop.Word;
using MessageBox = System.Windows.Forms.MessageBox;

namespace GarreNia
{
    /// <summary>
    /// Holds no fields, so every method works only on its arguments plus the static GlobalVariable
    /// settings and the MDIParent1 instance, and one object can be reused for many documents.
    /// </summary>
    class WordReportAdapter
    {
        /// <summary>
        /// Runs the three fill passes on an in-memory copy of the template and writes the result to
        /// outputFile. Global tokens are replaced first, so text that later comes from the data is
        /// never scanned for @ tokens. Placeholders go last, so they see the table text as already
        /// filled.
        /// </summary>
        public void FillWordTemplate(byte[] fileName, DataSet ds, DataTable dtFieldMapping, DataView dvDataDefinition, string outputFile)
        {
            // The byte array is turned into a stream by ecToStream before DocX reads it, and the
            // using block disposes the document even if a pass throws.
            using (DocX document = DocX.Load(fileName.ecToStream()))
            {
                ReplaceGlobalVariable(document);
                FillWordTables(document, ds);
                ReplacePlaceHolder(document, ds);
                // The filled document is written only to outputFile, and the template byte array
                // is not changed.
                document.SaveAs(outputFile);
                document.Dispose();
            }
        }

        /// <summary>
        /// Fills every Word table whose caption names a table in ds. For each such table it reads
        /// layout flags from the table description and, unless _fixedlength is set, grows or
        /// shrinks the body to the data row count. It then writes each value into the matching
        /// cell, formatted by column type. A failure in one cell is counted and skipped. Any other
        /// failure ends the whole pass with one message box.
        /// </summary>
        private void FillWordTables(DocX document, DataSet ds)
        {
            // Counted across all tables of one call, so at most one cell alert appears per call,
            // not one per table.
            int failedCells = 0;
            // Holds the data table matched to the current Word table, so the cell alert can name
            // it. It keeps its last value when a later Word table has no match.
            DataTable dt = null;

            // Progress goes to the shared MDIParent1 instance, and the finally block clears it on
            // both the normal and the error path.
            MDIParent1 frm = MDIParent1.Instance();
            try
            {
                // One-based counter for the progress text, so the second of five tables shows
                // "Working on tables: 2/5".
                int i = 0;
                foreach (Table t in document.Tables)
                {
                    // Number of body rows to insert or remove so the body row count equals the
                    // data row count.
                    int rowExpansion = 0;
                    int rowExpansionFooter = 0;
                    // Number of data columns that will be walked for each row, capped to the table
                    // width below.
                    int colCount = 0;
                    // The caption is the only link to the data: it must equal a table name in ds,
                    // or the table is left untouched.
                    string tableCaption = t.TableCaption;
                    i++;
                    frm.UpdateProgessBar(i, document.Tables.Count, "Working on tables: " + i.ToString().Trim() + "/" + document.Tables.Count.ToString().Trim());

                    // Flags are found anywhere in the description after lowering it, so several
                    // can share one description, for example "_copyborder_withheader2_withfooter".
                    // A null description turns every flag off.
                    bool borderFlag = (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_copyborder") >= 0) ? true : false;
                    // With _fixedlength the template row count is kept. Data rows past the last
                    // table row then fail cell by cell and are counted, while surplus template
                    // rows keep their text.
                    bool fixedTableRowFlag = (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_fixedlength") >= 0) ? true : false;

                    // The numbered header and footer flags are tested from 5 down because
                    // "_withheader" and "_withfooter" are prefixes of every numbered form. Testing
                    // the bare form first would read "_withheader3" as 1.
                    int rowExpansionHeader = 0;
                    if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withheader5") >= 0)
                    {
                        rowExpansionHeader = 5;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withheader4") >= 0)
                    {
                        rowExpansionHeader = 4;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withheader3") >= 0)
                    {
                        rowExpansionHeader = 3;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withheader2") >= 0)
                    {
                        rowExpansionHeader = 2;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withheader") >= 0)
                    {
                        rowExpansionHeader = 1;
                    }
                    // Footer rows are left out of the body count and of every insert or remove
                    // position, so they always stay below the data.
                    if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withfooter5") >= 0)
                    {
                        rowExpansionFooter = 5;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withfooter4") >= 0)
                    {
                        rowExpansionFooter = 4;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withfooter3") >= 0)
                    {
                        rowExpansionFooter = 3;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withfooter2") >= 0)
                    {
                        rowExpansionFooter = 2;
                    }
                    else if (t.TableDescription != null && t.TableDescription.ToLower().IndexOf("_withfooter") >= 0)
                    {
                        rowExpansionFooter = 1;
                    }

                    // Tables with no caption are skipped without any change.
                    if (tableCaption != null && tableCaption.Length > 0)
                    {
                        // ecGetTableIndex is checked first so that ds.Tables[tableCaption] is read
                        // only when such a table exists.
                        if (DatasetExtender.ecGetTableIndex(ds, tableCaption) >= 0)
                        {
                            dt = ds.Tables[tableCaption];

                            // Worked example: a 4-row table with one header and one footer row has
                            // a body of 2. Five data rows make the first branch insert 3 rows, and
                            // one data row makes the second branch remove 1 row.
                            if (fixedTableRowFlag != true)
                            {
                                if (t.RowCount - rowExpansionHeader - rowExpansionFooter < dt.Rows.Count)
                                {
                                    // With the example above: 5 - (4 - 1 - 1) = 3 rows to insert.
                                    rowExpansion = dt.Rows.Count - (t.RowCount - rowExpansionHeader - rowExpansionFooter);
                                    for (int r = 0; r < rowExpansion; r++)
                                    {
                                        // A single-row table takes a plain InsertRow() call
                                        // instead of a copy of an existing row.
                                        if (t.RowCount > 1)
                                        {
                                            // Each new row is a copy of the last body row, at
                                            // RowCount - (1 + footer), inserted at that same index,
                                            // so it inherits that row's formatting and placeholder
                                            // text. In the 4-row example this is row 2.
                                            t.InsertRow(t.Rows[t.RowCount - (1 + rowExpansionFooter)], (t.RowCount - (1 + rowExpansionFooter)));
                                        }
                                        else
                                        {
                                            t.InsertRow();
                                        }
                                    }
                                }
                                else if (t.RowCount - rowExpansionHeader - rowExpansionFooter > dt.Rows.Count)
                                {
                                    // With one data row in the same table: (4 - 1 - 1) - 1 = 1 row
                                    // to remove, taken from index 4 - (1 + 1) = 2.
                                    rowExpansion = (t.RowCount - rowExpansionHeader - rowExpansionFooter) - dt.Rows.Count;
                                    for (int r = 0; r < rowExpansion; r++)
                                    {
                                        // The check is made before every removal, so this loop
                                        // never reduces a table below one row.
                                        if (t.RowCount > 1)
                                        {
                                            // Surplus rows are removed from the last body row up,
                                            // which keeps the header and footer rows in place.
                                            t.RemoveRow(t.RowCount - (1 + rowExpansionFooter));
                                        }
                                    }
                                }
                            }

                            // Columns whose names begin with "_" carry settings such as _Border
                            // and are skipped below. Their count, from ecCountSpecialColumns with
                            // "_", is taken off the data width before it is capped.
                            int specialColumnCount = dt.ecCountSpecialColumns("_");
                            // colCount is the smaller of the remaining data width and the table
                            // width. For example, 6 data columns with 1 special column and a
                            // 4-column table give 4.
                            if ((dt.Columns.Count - specialColumnCount) > t.ColumnCount)
                            {
                                colCount = t.ColumnCount;
                            }
                            else
                            {
                                colCount = (dt.Columns.Count - specialColumnCount);
                            }

                            // Data row r is written to table row r + rowExpansionHeader, so header
                            // rows are never overwritten.
                            for (int r = 0; r < dt.Rows.Count; r++)
                            {
                                // Counts cells skipped so far in this row. Later data columns
                                // shift left by that many cells, and the count starts again at
                                // zero on each row.
                                int colAdj = 0;
                                for (int c = 0; c < colCount; c++)
                                {
                                    string matchNode = string.Empty;
                                    try
                                    {
                                        // Setting columns do not raise colAdj, so the cell at
                                        // their position keeps its template content.
                                        if (dt.Columns[c].ColumnName.ecLeft(1) == "_")
                                        {
                                            // Do nothing
                                        }
                                        else if (t.Rows[r + rowExpansionHeader].Cells.Count < t.ColumnCount && (dt.Rows[r][c] == null || dt.Rows[r][c].ToString().Length == 0))
                                        {
                                            // A row with fewer cells than the table width, as when
                                            // cells are merged, has an empty value treated as the
                                            // column that has no cell. Later values then move one
                                            // cell left, so with one missing cell, data column 2
                                            // lands in cell 1.
                                            colAdj++;
                                        }
                                        else if (dt.Columns[c].DataType.UnderlyingSystemType.Name.ecIsDataTypeImage())
                                        {
                                            // Empty image values are skipped. A picture is
                                            // appended after the first paragraph's existing text,
                                            // not in place of it.
                                            if ((dt.Rows[r][c] != null && dt.Rows[r][c].ToString().Length > 0))
                                            {
                                                // The value is cast to byte[], so an image column
                                                // must hold raw bytes. A failed cast ends up in the
                                                // per-cell catch.
                                                t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().AppendPicture(AddPictureToDocX(document, (byte[])dt.Rows[r][c]));
                                            }
                                        }
                                        else
                                        {
                                            // The whole first-paragraph text becomes the search
                                            // string, so whatever the template cell holds,
                                            // placeholder or sample text, is swapped for the
                                            // value.
                                            matchNode = t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().Text;
                                            // Every paragraph after the first is removed, by
                                            // deleting index 1 until one remains, so a multi-line
                                            // template cell ends with only the replaced line.
                                            if (t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.Count > 1)
                                            {
                                                while (t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.Count > 1)
                                                {
                                                    t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs[1].Remove(false);
                                                }
                                            }

                                            // The column's declared type picks the format. Numbers
                                            // use GlobalVariable.NumberFormat, dates use
                                            // GlobalVariable.DateFormat, and other text is copied
                                            // as is or in capitals.
                                            if (dt.Columns[c].DataType.UnderlyingSystemType.Name.ecIsDataTypeNumeric())
                                            {
                                                // When the setting is "Y", the already formatted
                                                // number is passed through
                                                // ExcelExtender.ecConvertNegativeToParenthesis.
                                                if (GlobalVariable.NegativeNumbersInParenthesis == "Y")
                                                {
                                                    t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().ReplaceText(matchNode, ExcelExtender.ecConvertNegativeToParenthesis(dt.Rows[r][c].ToString().ecToNumberFormat(GlobalVariable.NumberFormat)));
                                                }
                                                else
                                                {
                                                    t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().ReplaceText(matchNode, dt.Rows[r][c].ToString().ecToNumberFormat(GlobalVariable.NumberFormat));
                                                }
                                            }
                                            else if (dt.Columns[c].DataType.UnderlyingSystemType.Name.ecIsDataTypeDateType())
                                            {
                                                t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().ReplaceText(matchNode, dt.Rows[r][c].ToString().ecToDateFormat(GlobalVariable.DateFormat));
                                            }
                                            else
                                            {
                                                // AllCAPS affects only columns that are neither
                                                // numeric nor date.
                                                if (GlobalVariable.AllCAPS == "Y")
                                                {
                                                    t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().ReplaceText(matchNode, dt.Rows[r][c].ToString().ToUpper());
                                                }
                                                else
                                                {
                                                    t.Rows[r + rowExpansionHeader].Cells[c - colAdj].Paragraphs.First().ReplaceText(matchNode, dt.Rows[r][c].ToString());
                                                }
                                            }

                                            // Borders are copied only for tables flagged
                                            // _copyborder and only for data tables that have a
                                            // _Border column.
                                            if (borderFlag == true)
                                            {
                                                if (dt.ecContainsColumnName("_Border"))
                                                {
                                                    // _Border holds one entry per data column, separated
                                                    // by ";". Each entry is read by SetCellBorder as
                                                    // four comma-separated sides, so
                                                    // "thin,,,thick;;double,,," styles columns 0 and 2.
                                                    string[] bdrs = dt.Rows[r]["_Border"].ToString().Split(';');
                                                    // Entries are indexed by data column c, not by cell,
                                                    // and columns past the last entry keep their
                                                    // template borders.
                                                    if (bdrs != null && bdrs.Length > c)
                                                    {
                                                        // The style comes from entry c but is applied to the
                                                        // shifted cell c - colAdj, the same cell that
                                                        // received the value.
                                                        SetCellBorder(t.Rows[r + rowExpansionHeader].Cells[c - colAdj], bdrs[c]);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (System.Exception es)
                                    {
                                        failedCells++;
                                        // Only the first failure is shown, and only when
                                        // ErrorLevelAlert is "High". Later failures are counted
                                        // silently and the loop moves on to the next cell.
                                        if (failedCells == 1 && GlobalVariable.ErrorLevelAlert == "High")
                                        {
                                            MessageBox.Show("Table name: " + dt.TableName + "\n" + es.Message, "Fill Word Tables Alert");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception es)
            {
                // Reached by errors outside a single cell, such as a failed row insert or remove,
                // and it stops all remaining tables.
                MessageBox.Show(es.Message, "Fill Word Tables Alert");
            }
            finally
            {
                // Runs on both paths, so the progress bar is cleared even after an error.
                frm.ClearProgessBar();
            }
        }

        /// <summary>
        /// Adds the bytes to the document's image store and returns a picture that can be appended
        /// to a paragraph. Any exception gives null instead of being thrown.
        /// </summary>
        private Picture AddPictureToDocX(DocX document, byte[] bytes)
        {
            try
            {
                Image image = document.AddImage(bytes.ecToStream());
                Picture picture = image.CreatePicture();
                return picture;
            }
            catch
            {

                return null;
            }
        }

        /// <summary>
        /// Appends a new paragraph at the end of the document: fixed text, then a fixed image from
        /// disk, mirrored horizontally and rotated by 10, then more fixed text.
        /// </summary>
        private void InsertImage(DocX document)
        {
            Novacode.Image image = document.AddImage(@"C:\c124\fb.gif");

            // Create a picture (A custom view of an Image).
            Novacode.Picture picture = image.CreatePicture();

            picture.FlipHorizontal = true;
            picture.Rotation = 10;

            // Insert a Paragraph at the end of the document.
            Novacode.Paragraph paragraph = document.InsertParagraph();

            // Append some text and then the image.
            paragraph.Append("Here is a cool picture").AppendPicture(picture).Append(" don't you think so?");
        }
        /// <summary>
        /// Opens originalDocPath in a hidden Word instance and saves a PDF copy to pdfPath. Returns
        /// 0 on success. Returns 504 after a message box when Word gives no document or any step
        /// throws. Both paths are typed object because the interop calls take them by reference.
        /// </summary>
        public short Convert2Pdf(object originalDocPath, object pdfPath)
        {
            // Starts at -1, and both the try path and the catch path overwrite it with 0 or 504.
            short nRet = -1;
            Word.Application wordApplication = null;
            Microsoft.Office.Interop.Word.Document wordDoc = null;
            // Every optional COM argument gets Missing.Value, so Word applies its own default for
            // it.
            object missing = System.Reflection.Missing.Value;

            try
            {
                // Creating the instance from the ProgID Word.Application binds to whichever Word
                // is installed, not a fixed interop version.
                wordApplication = (Word.Application)Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");

                // Word runs hidden and stops redrawing, so the conversion opens no visible window.
                wordApplication.Visible = false;
                wordApplication.ScreenUpdating = false;

                wordDoc = wordApplication.Documents.Open(ref originalDocPath, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing);

                if (wordDoc != null)
                {
                    wordDoc.Activate();
                    // Passing wdFormatPDF as the format makes SaveAs export a PDF instead of
                    // saving a Word file.
                    object fileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF;
                    // Save document into PDF Format
                    wordDoc.SaveAs(ref pdfPath, ref fileFormat, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing);

                    nRet = 0;
                }
                else
                {
                    MessageBox.Show("Error occured for conversion of office Word to PDF");
                    nRet = 504;
                };

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error occured for conversion of office Word to PDF, Exception:" + ex);
                nRet = 504;
            }
            finally
            {
                // The source document is closed without saving, so converting never changes it.
                // Quit runs even after an error, so the hidden Word application is closed on every
                // path.
                if (wordDoc != null)
                {
                    object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    wordDoc.Close(ref saveChanges, ref missing, ref missing);
                }
                if (wordApplication != null)
                {
                    wordApplication.Quit(ref missing, ref missing, ref missing);
                }
                wordApplication = null;
            }
            return nRet;
        }

        /// <summary>
        /// Replaces %relativeName% tokens with one value from ds. relativeName carries the table,
        /// column and row, which the ecGetRelative helpers read after the % signs are stripped.
        /// Byte columns become images, numeric columns take NumberFormat, and text columns also
        /// serve case-changing suffixes. Any exception leaves the token unchanged.
        /// </summary>
        private void ReplaceWordPlaceHolder(DocX document, DataSet ds, string relativeName)
        {
            string colName = relativeName.Replace("%", "").ecGetRelativeColumnName();
            int rowIndex = relativeName.Replace("%", "").ecGetRelativeRowIndex();
            // A negative index from the parser is clamped to the first row.
            if (rowIndex < 0) rowIndex = 0;
            string tableName = relativeName.Replace("%", "").ecGetRelativeTableName();

            try
            {
                // Tokens whose table is not in ds stay in the document as written.
                if (DatasetExtender.ecGetTableIndex(ds, tableName) >= 0)
                {
                    DataTable dt = ds.Tables[tableName];
                    if (dt.Rows[rowIndex][dt.Columns[colName].ColumnName] != null && dt.Rows[rowIndex][dt.Columns[colName].ColumnName].ToString().Length > 0)
                    {
                        if (dt.ecIsDataTypeByte(colName))
                        {
                            // ecReplaceTextWithImage is passed the number of matches found by
                            // FindAll, so the image is applied for that many occurrences.
                            document.ecReplaceTextWithImage("%" + relativeName + "%", (byte[])dt.Rows[rowIndex][relativeName], document.FindAll("%" + relativeName + "%").Count);
                        }
                        else if (dt.Columns[relativeName].DataType.UnderlyingSystemType.ToString().ecIsDataTypeNumeric())
                        {
                            document.ReplaceText("%" + relativeName + "%", dt.Rows[rowIndex][colName].ToString().ecToNumberFormat(GlobalVariable.NumberFormat), false, RegexOptions.IgnoreCase);
                        }
                        else
                        {
                            // With AllCAPS on, only the bare token is replaced, in capitals, and
                            // the suffixed forms are handled only when AllCAPS is off.
                            if (GlobalVariable.AllCAPS == "Y")
                            {
                                document.ReplaceText("%" + relativeName + "%", dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                            }
                            else
                            {
                                // Each case suffix is accepted with and without "()", so
                                // %Name.ToUpper% and %Name.ToUpper()% give the same result.
                                document.ReplaceText("%" + relativeName + ".ToUpper%", dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                                document.ReplaceText("%" + relativeName + ".ToUpper()%", dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                                document.ReplaceText("%" + relativeName + ".ToSentenceCase%", dt.Rows[rowIndex][colName].ToString().ecToSentenceCase(), false, RegexOptions.IgnoreCase);
                                document.ReplaceText("%" + relativeName + ".ToSentenceCase()%", dt.Rows[rowIndex][colName].ToString().ecToSentenceCase(), false, RegexOptions.IgnoreCase);
                                document.ReplaceText("%" + relativeName + ".ToTitleCase%", dt.Rows[rowIndex][colName].ToString().ecToTitleCase(), false, RegexOptions.IgnoreCase);
                                document.ReplaceText("%" + relativeName + ".ToTitleCase()%", dt.Rows[rowIndex][colName].ToString().ecToTitleCase(), false, RegexOptions.IgnoreCase);

                                document.ReplaceText("%" + relativeName + "%", dt.Rows[rowIndex][colName].ToString(), false, RegexOptions.IgnoreCase);
                            }
                        }

                    }
                    else
                    {
                        document.ReplaceText(relativeName, "");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the document in hidden Word, attaches xlsxPath as its mail-merge data source and
        /// saves the document, so its merge fields stay bound to that workbook. No merge is run
        /// here, and every exception is swallowed without a message.
        /// </summary>
        public void MailMerge(object originalDocPath, string xlsxPath)
        {
            Microsoft.Office.Interop.Word.Application wordApplication = null;
            Microsoft.Office.Interop.Word.Document wordDoc = null;
            object missing = System.Reflection.Missing.Value;

            try
            {
                wordApplication = (Microsoft.Office.Interop.Word.Application)Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");

                wordApplication.Visible = false;
                wordApplication.ScreenUpdating = false;

                wordDoc = wordApplication.Documents.Open(ref originalDocPath, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing);

                if (wordDoc != null)
                {
                    wordDoc.Activate();
                    Microsoft.Office.Interop.Word.MailMerge mailMerge = wordDoc.MailMerge;

                    // OpenDataSource attaches the existing workbook and takes its optional
                    // arguments by reference, so Missing.Value stands in for every omitted one.
                    mailMerge.OpenDataSource(xlsxPath, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

                    // Save writes the document back to originalDocPath with the data-source link
                    // in it.
                    wordDoc.Save();
                }
            }
            catch
            {
            }
        }

        public void MailMergeOpenXML(string origDocFile, string newDocFile, DataTable dt)
        {
        }

        /// <summary>
        /// Opens the document in hidden Word, sets the text of every shape's text frame to that
        /// shape's Name, and saves the result to outputFile. Exceptions are shown in a message box.
        /// </summary>
        public void SearchTextBox(object originalDocPath, string name, string newContent, string outputFile)
        {
            Microsoft.Office.Interop.Word.Application wordApplication = null;
            Microsoft.Office.Interop.Word.Document wordDoc = null;
            object missing = System.Reflection.Missing.Value;

            try
            {
                wordApplication = (Microsoft.Office.Interop.Word.Application)Microsoft.VisualBasic.Interaction.CreateObject("Word.Application");

                wordApplication.Visible = false;
                wordApplication.ScreenUpdating = false;

                wordDoc = wordApplication.Documents.Open(ref originalDocPath, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing);

                if (wordDoc != null)
                {
                    wordDoc.Activate();
                    foreach (Word.Shape textBox in wordDoc.Shapes)
                    {
                        if (true)
                        {
                            textBox.TextFrame.ContainingRange.Text = textBox.Name;
                        }
                    }
                    // The changes are written only to outputFile before the document is closed.
                    wordDoc.SaveAs(outputFile);
                    wordDoc.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Fills tables by a header-row convention instead of captions. The first header cell,
        /// split on '.', names the data table, and each header cell gives Table.Column with an
        /// optional format after a second dot. The header row is removed, then each data row is
        /// written into the next row whose mapped cells are all empty. Cell failures are counted
        /// and the first is shown. Any other error skips the remaining Word tables for that data
        /// table.
        /// </summary>
        private void FillWordTables2xx(DocX document, DataSet ds)
        {
            int failedCells = 0;

            foreach (DataTable dt in ds.Tables)
            {
                try
                {
                    foreach (Table t in document.Tables)
                    {
                        // The first header cell is split on '.', and an empty result means the
                        // cell names no table, so the Word table is skipped.
                        string[] aField = t.Rows[0].Cells[0].Paragraphs.First().Text.ecToStringArray('.', true, true);
                        if (aField.Length == 0)
                        {
                            continue;
                        }
                        else
                        {
                            string tableName = aField[0];
                            // Table names are compared without regard to case.
                            if (tableName.ToLower() == dt.TableName.ToLower())
                            {
                                // Three arrays per Word column: the data column name, the cell
                                // index (equal to i here), and the format text after the second
                                // dot, if any.
                                string[] cColumns = new string[t.ColumnCount];
                                int[] matchCell = new int[t.ColumnCount];
                                string[] config = new string[t.ColumnCount];

                                for (int i = 0; i < t.ColumnCount; i++)
                                {
                                    aField = t.Rows[0].Cells[i].Paragraphs.First().Text.ecToStringArray('.', true, true);
                                    if (aField == null)
                                    {
                                        cColumns[i] = "LeaveMeBlank";
                                    }
                                    else if (aField.Length == 1)
                                    {
                                        // A header with a single part is taken as the column name
                                        // itself, for example "Amount".
                                        cColumns[i] = aField[0];
                                    }
                                    else
                                    {
                                        cColumns[i] = aField[1];
                                    }

                                    if (aField.Length > 2)
                                    {
                                        // The format is cut from the raw text after
                                        // "Table.Column.", so dots inside it survive. For
                                        // "Orders.Amount.0.00" the offset is 6 + 6 + 2 = 14 and
                                        // the format is "0.00".
                                        config[i] = t.Rows[0].Cells[i].Paragraphs.First().Text.Substring(aField[0].Length + aField[1].Length + 2).Trim();
                                    }
                                    else
                                    {
                                        config[i] = string.Empty;
                                    }
                                    matchCell[i] = i;
                                }

                                // When the header is the only row, a row is added first, so
                                // removing the header still leaves one row to write into.
                                if (t.Rows.Count == 1)
                                {
                                    t.InsertRow();
                                }

                                // The header row only carries the mapping, so it is dropped before
                                // any data is written.
                                t.RemoveRow(0);

                                // Index of the Word row being filled. It only moves forward, past
                                // rows that already hold text.
                                int rw = 0;
                                for (int r = 0; r < dt.Rows.Count; r++)
                                {
                                    bool unusedRowFlag;
                                    // Searches for the next free row, one with no text in any
                                    // mapped cell, appending a row when rw runs past the end.
                                    do
                                    {
                                        if (!(t.RowCount > rw))
                                        {
                                            t.InsertRow();
                                        }

                                        unusedRowFlag = true;
                                        for (int i = 0; i < cColumns.Length; i++)
                                        {
                                            if (t.Rows[rw].Cells[matchCell[i]].Paragraphs.First().Text.Length > 0)
                                            {
                                                // When the occupied row is the last one, a row is
                                                // inserted before it and rw moves onto the new row,
                                                // so a filled final row such as a total stays last.
                                                // For example, with one row holding "Total", the
                                                // data goes into a new row 0 and "Total" moves to
                                                // row 1.
                                                if ((rw + 1) == t.RowCount)
                                                {
                                                    t.InsertRow(t.RowCount - 1);
                                                    rw = t.RowCount - 2;
                                                }
                                                else
                                                {
                                                    unusedRowFlag = false;
                                                }
                                                break;
                                            }
                                        }
                                        if (!unusedRowFlag)
                                        {
                                            rw++;
                                        }

                                    } while (!unusedRowFlag);

                                    // Only header columns whose names exist in the data table are
                                    // written, and the others stay blank.
                                    for (int c = 0; c < cColumns.Length; c++)
                                    {
                                        if (dt.ecContainsColumnName(cColumns[c]))
                                        {
                                            try
                                            {
                                                // Without a format, images are appended as pictures
                                                // and other values as text, with capitals when
                                                // AllCAPS is "Y".
                                                if (config[c].Length == 0)
                                                {
                                                    if (dt.Columns[cColumns[c]].DataType.UnderlyingSystemType.Name.ecIsDataTypeImage())
                                                    {
                                                        if (dt.Rows[r][cColumns[c]] != null && dt.Rows[r][cColumns[c]].ToString().Length > 0)
                                                        {
                                                            t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().AppendPicture(AddPictureToDocX(document, (byte[])dt.Rows[r][cColumns[c]]));
                                                        }
                                                    }
                                                    else if (GlobalVariable.AllCAPS == "Y")
                                                    {
                                                        t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString().ToUpper());
                                                    }
                                                    else
                                                    {
                                                        t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    // With a format, the value's text decides the
                                                    // handling, not the column type. Numeric-looking
                                                    // text uses config as a number format, and
                                                    // date-looking text uses it as a date format.
                                                    if (dt.Rows[r][cColumns[c]].ToString().ecIsConvertibleToNumericType())
                                                    {
                                                        if (GlobalVariable.NegativeNumbersInParenthesis == "Y")
                                                        {
                                                            t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(ExcelExtender.ecConvertNegativeToParenthesis(dt.Rows[r][cColumns[c]].ToString().ecToNumberFormat(config[c])));
                                                        }
                                                        else
                                                        {
                                                            t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString().ecToNumberFormat(config[c]));
                                                        }
                                                    }
                                                    else if (dt.Rows[r][cColumns[c]].ToString().ecIsConvertibleToDateType())
                                                    {
                                                        t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString().ecToDateFormat(config[c]));
                                                    }
                                                    else if (GlobalVariable.AllCAPS == "Y")
                                                    {
                                                        t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString().ToUpper());
                                                    }
                                                    else
                                                    {
                                                        t.Rows[rw].Cells[matchCell[c]].Paragraphs.First().Append(dt.Rows[r][cColumns[c]].ToString());
                                                    }
                                                }
                                            }
                                            catch (System.Exception es)
                                            {
                                                failedCells++;
                                                // The first failure is shown whatever
                                                // ErrorLevelAlert is, and later failures are only
                                                // counted.
                                                if (failedCells == 1)
                                                {
                                                    MessageBox.Show(es.Message);
                                                }
                                            }
                                        }
                                    }
                                    // Moves past the row just written, so the search for the next
                                    // data row starts below it.
                                    rw++;
                                }
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Sets a cell's Top, Left, Right and Bottom borders from four comma-separated style names,
        /// and an empty entry leaves that side unchanged. For example, "thin,,,double" sets only
        /// Top and Bottom. The string must split into at least four parts, and shorter input
        /// throws, which FillWordTables counts as a failed cell.
        /// </summary>
        private void SetCellBorder(Cell cell, string borderStyle)
        {
            string[] borders = null;

            if (borderStyle != null)
            {
                borders = borderStyle.Split(',');
            }

            if (borders[0] != null && borders[0].Length > 0)
            {
                cell.SetBorder(Novacode.TableCellBorderType.Top, ConvertStringToCellBorder(borders[0]));
            }
            if (borders[1] != null && borders[1].Length > 0)
            {
                cell.SetBorder(Novacode.TableCellBorderType.Left, ConvertStringToCellBorder(borders[1]));
            }
            if (borders[2] != null && borders[2].Length > 0)
            {
                cell.SetBorder(Novacode.TableCellBorderType.Right, ConvertStringToCellBorder(borders[2]));
            }
            if (borders[3] != null && borders[3].Length > 0)
            {
                cell.SetBorder(Novacode.TableCellBorderType.Bottom, ConvertStringToCellBorder(borders[3]));
            }
        }

        /// <summary>
        /// Maps a style name to a DocX Border. Names not listed below, and empty or null names,
        /// return a plain new Border(). Every comparison is an exact match, so at most one name
        /// applies.
        /// </summary>
        private Border ConvertStringToCellBorder(string borderStyle)
        {
            Border border = new Border();

            if (borderStyle == null || borderStyle.Length == 0)
            {
                return border;
            }

            // Case and surrounding spaces are ignored, so " Thin " matches "thin".
            borderStyle = borderStyle.ToLower().Trim();

            if (borderStyle == "thin")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_single;
            }
            // "medium" has no style of its own and shares the thick style, and these are the only
            // names that also set a size, five.
            if (borderStyle == "thick" || borderStyle == "medium")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_thick;
                border.Size = BorderSize.five;
            }
            if (borderStyle == "double")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_double;
            }
            if (borderStyle == "none")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_none;
            }
            if (borderStyle == "dashed")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dashed;
            }
            if (borderStyle == "dashsmallgap")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dashSmallGap;
            }
            if (borderStyle == "dotdash")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dotDash;
            }
            if (borderStyle == "dotdotdash")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dotDotDash;
            }
            if (borderStyle == "dotted")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dotted;
            }
            if (borderStyle == "dashsmallgap")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_dashSmallGap;
            }
            if (borderStyle == "nil")
            {
                border = new Border();
                border.Tcbs = BorderStyle.Tcbs_nil;
            }
            return border;
        }

        /// <summary>
        /// For every data table and column, replaces brace placeholders in several spellings.
        /// Tokens with a row index take that row, bare table-qualified tokens take the first row,
        /// numeric columns also offer sums, and {Column} and %Column% use the column name alone.
        /// Errors are counted per column. When ErrorLevelAlert is "High" and any error occurred, a
        /// message box appears once the loop ends.
        /// </summary>
        private void ReplacePlaceHolder(DocX document, DataSet ds)
        {
            string msg = string.Empty;
            int msgLen = 0;
            string field;

            MDIParent1 frm = MDIParent1.Instance();
            int i = 0;

            foreach (DataTable dt in ds.Tables)
            {
                i++;
                frm.UpdateProgessBar(i, ds.Tables.Count, "Updating table place holders: " + i.ToString().Trim() + "/" + ds.Tables.Count.ToString().Trim());
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    try
                    {
                        // Tables with no rows are skipped entirely, so all of their tokens,
                        // including {Column}, stay in the output.
                        if (dt.Rows.Count > 0)
                        {
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                // Row j can be addressed two ways, {Table.Column.N} and
                                // {Table.N.Column}, where N is j as rendered by
                                // ecFunction.ConvertNumToStr.
                                field = dt.TableName + "." + dt.Columns[c].ColumnName + "." + ecFunction.ConvertNumToStr(j).Trim();
                                ReplaceWordPlaceHolder(document, dt, j, dt.Columns[c].ColumnName, field);

                                field = dt.TableName + "." + ecFunction.ConvertNumToStr(j).Trim() + "." + dt.Columns[c].ColumnName;
                                ReplaceWordPlaceHolder(document, dt, j, dt.Columns[c].ColumnName, field);
                            }

                            // Without a row index, {Table.Column} and {Table.Column.Value} take
                            // the first row.
                            field = dt.TableName + "." + dt.Columns[c].ColumnName;
                            ReplaceWordPlaceHolder(document, dt, 0, dt.Columns[c].ColumnName, field);
                            field = dt.TableName + "." + dt.Columns[c].ColumnName + ".Value";
                            ReplaceWordPlaceHolder(document, dt, 0, dt.Columns[c].ColumnName, field);

                            // Numeric columns also offer a total, as {Table.Column.Sum} and the
                            // shorter {Column.Sum}, both in NumberFormat.
                            if (dt.Columns[c].DataType.UnderlyingSystemType.Name.ecIsDataTypeNumeric())
                            {
                                field = dt.TableName + "." + dt.Columns[c].ColumnName + ".Sum";
                                string v = dt.ecGetColumnTotal<string>(dt.Columns[c].ColumnName, "");
                                document.ReplaceText("{" + field + "}", v.ecToNumberFormat(GlobalVariable.NumberFormat), false, RegexOptions.IgnoreCase);
                                field = dt.Columns[c].ColumnName + ".Sum";
                                document.ReplaceText("{" + field + "}", v.ecToNumberFormat(GlobalVariable.NumberFormat), false, RegexOptions.IgnoreCase);
                            }

                            // The bare {Column} and %Column% forms are replaced after the
                            // qualified forms. When two tables share a column name, the table
                            // processed first fills them.
                            field = dt.Columns[c].ColumnName;
                            if (dt.Rows[0][field] != null && dt.Rows[0][field].ToString().Length > 0) // Prioritize replacing with data first than global variable
                            {
                                ReplaceWordPlaceHolder(document, dt, 0, dt.Columns[c].ColumnName, field);
                                ReplaceWordPlaceHolder(document, dt, 0, dt.Columns[c].ColumnName, field, "%", "%");
                            }
                            else
                            {
                                // An empty first-row value clears {Column} from the document.
                                document.ReplaceText("{" + field + "}", "");
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Only the first four errors add a line to msg, and later ones just raise
                        // the count.
                        msgLen++;
                        if (msgLen < 5)
                        {
                            msg += "\n\r";
                        }
                    }
                }
            }

            if (GlobalVariable.ErrorLevelAlert == "High" && msg.Length > 0)
                MessageBox.Show(msg, "Word Placeholder Error Alert");

            frm.ClearProgessBar();
        }

        /// <summary>
        /// Replaces open+placeHolder+close, ignoring case, with the value at dt[rowIndex, colName].
        /// Byte columns become images and numeric columns take NumberFormat. Date columns also
        /// serve .MMM and .MMMM forms with fixed month-name formats. Other text serves .ToUpper,
        /// .ToSentenceCase and .ToTitleCase forms unless AllCAPS is on. A null or empty value
        /// clears the token, and any exception, such as a missing column or row, leaves it
        /// unchanged.
        /// </summary>
        private void ReplaceWordPlaceHolder(DocX document, DataTable dt, int rowIndex, string colName, string placeHolder, string open = "{", string close = "}")
        {
            // A negative row index is clamped to the first row.
            if (rowIndex < 0) rowIndex = 0;
            try
            {
                if (dt.Rows[rowIndex][dt.Columns[colName].ColumnName] != null && dt.Rows[rowIndex][dt.Columns[colName].ColumnName].ToString().Length > 0)
                {
                    if (dt.ecIsDataTypeByte(colName))
                    {
                        // The number of matches from FindAll is passed on, so the image is applied
                        // for that many occurrences of the token.
                        document.ecReplaceTextWithImage(open + placeHolder + close, (byte[])dt.Rows[rowIndex][colName], document.FindAll(open + placeHolder + close).Count);
                    }
                    else if (dt.Columns[colName].DataType.UnderlyingSystemType.ToString().ecIsDataTypeNumeric())
                    {
                        document.ReplaceText(open + placeHolder + close, dt.Rows[rowIndex][colName].ToString().ecToNumberFormat(GlobalVariable.NumberFormat), false, RegexOptions.IgnoreCase);
                    }
                    else if (dt.Columns[colName].DataType.UnderlyingSystemType.ToString().ecIsDataTypeDateType())
                    {
                        // {Orders.Date.MMM} uses "{0:MMM dd, yyyy}" and {Orders.Date.MMMM} uses
                        // "{0:MMMM dd, yyyy}", while the bare token uses
                        // GlobalVariable.DateFormat.
                        document.ReplaceText(open + placeHolder + ".MMM" + close, dt.Rows[rowIndex][colName].ToString().ecToDateFormat("{0:MMM dd, yyyy}"), false, RegexOptions.IgnoreCase);
                        document.ReplaceText(open + placeHolder + ".MMMM" + close, dt.Rows[rowIndex][colName].ToString().ecToDateFormat("{0:MMMM dd, yyyy}"), false, RegexOptions.IgnoreCase);
                        document.ReplaceText(open + placeHolder + close, dt.Rows[rowIndex][colName].ToString().ecToDateFormat(GlobalVariable.DateFormat), false, RegexOptions.IgnoreCase);
                    }           
                    else
                    {
                        // With AllCAPS on, only the bare token is replaced, in capitals, and the
                        // suffixed forms stay in the text.
                        if (GlobalVariable.AllCAPS == "Y")
                        {
                            document.ReplaceText(open + placeHolder + close, dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                        }
                        else
                        {
                            document.ReplaceText(open + placeHolder + ".ToUpper" + close, dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + ".ToUpper()" + close, dt.Rows[rowIndex][colName].ToString().ToUpper(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + ".ToSentenceCase" + close, dt.Rows[rowIndex][colName].ToString().ecToSentenceCase(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + ".ToSentenceCase()" + close, dt.Rows[rowIndex][colName].ToString().ecToSentenceCase(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + ".ToTitleCase" + close, dt.Rows[rowIndex][colName].ToString().ecToTitleCase(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + ".ToTitleCase()" + close, dt.Rows[rowIndex][colName].ToString().ecToTitleCase(), false, RegexOptions.IgnoreCase);
                            document.ReplaceText(open + placeHolder + close, dt.Rows[rowIndex][colName].ToString(), false, RegexOptions.IgnoreCase);
                        }
                    }
                }
                else
                {
                    // A null or empty cell clears the token, so a blank value leaves no
                    // placeholder text behind.
                    document.ReplaceText(open + placeHolder + close, "");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces each fixed @ token with the text that ecReplaceGlobalVariables returns for it,
        /// ignoring case. An exception stops the remaining tokens silently and leaves them in the
        /// document.
        /// </summary>
        private void ReplaceGlobalVariable(DocX document)
        {
            // Tokens have no closing delimiter, so each longer form must come before its
            // prefix. Otherwise "@CoName" would be replaced inside "@CoName.ToUpper" first and
            // leave ".ToUpper" behind as text, and "@CoName.ToUpper" inside "@CoName.ToUpper()"
            // would leave "()".
            string[] holder= {
                "@CoID"
                , "@CoName.ToUpper()"
                , "@CoName.ToUpper"
                , "@CoName.ToLower()"
                , "@CoName.ToLower"
                , "@CoName.ToTitleCase()"
                , "@CoName.ToTitleCase"
                , "@CoName"
                , "@CoAlias"
                , "@CoAddress.ToUpper()"
                , "@CoAddress.ToUpper"
                , "@CoAddress.ToLower()"
                , "@CoAddress.ToLower"
                , "@CoAddress.ToTitleCase()"
                , "@CoAddress.ToTitleCase"
                , "@CoAddress"
                , "@CoTIN"
                , "@CoFormattedTIN"
                , "@CoPhoneNo"
                , "@CoEmailAdd"
                , "@CoWebsiteAdd"
                , "@LoginID"
                , "@UserID"
                , "@DateFr"
                , "@DateTo"
                , "@EmpID"
            };

            try
            {
                for(int i=0; i < holder.Length; i++)
                {
                    // The replacement is computed from the token string itself, so the token's own
                    // spelling, suffix included, selects the value and its case form.
                    document.ReplaceText(holder[i], holder[i].ecReplaceGlobalVariables(), false, RegexOptions.IgnoreCase);
                }
            }
            catch
            {
            }
        }
    }
}
