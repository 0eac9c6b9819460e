/*
 * Fills PDF form templates with values taken from ADO.NET data and report expressions, using
 * iTextSharp to read, stamp, flatten and concatenate PDFs. The instance entry point resolves
 * shared report settings and then takes one of two routes. One writes a single filled copy: a
 * name-based fill pass and then a pass that replaces {placeholder} text. The other is a mail merge
 * that fills and flattens one in-memory copy per data row and appends its pages to one output
 * file. Field values come from data-definition expressions, DataSet lookups or tooltip names, and
 * are formatted by each field's own format script. Static helpers extract a field schema, open
 * password-protected readers and pull page text.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Reflection;

using System.Windows.Forms;
using System.Web;
using System.Drawing;

using IDataCalculatorNamespace;
using Metafile.Controls;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;

namespace GarreNia
{
    class PdfReportAdapter
    {
        /// <summary>
        /// Flag value cast to MessageBoxOptions and passed as the options argument of every error
        /// message box shown by the fill passes.
        /// </summary>
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Assigned by the entry FillPdfTemplate; GetDataDefinitionValue and ReplacePdfPlaceHolder
        /// evaluate expressions through it, so calling the public fill passes directly before the
        /// entry method leaves it unset.
        /// </summary>
        private IReportViewer m_IReportViewer;

        /// <summary>
        /// Writes the finished PDF to outputFile. Settings are resolved first, because the
        /// mail-merge flag on them decides whether the template is opened here at all; otherwise
        /// the template is stamped once and either handed to the keyed mail merge or filled in
        /// place.
        /// </summary>
        public void FillPdfTemplate(
            string reportCatalogID,
            byte[] pdfTemplate,
            IReportViewer reportViewerContainer,
            DataSet ds,
            DataTable dtFieldMapping,
            DataView dvDataDefinition,
            string outputFile,
            string ownerPassword)
        {
            // The viewer's own settings win; otherwise the shared singleton is modified in place,
            // so its catalog ID and flattening value persist for later callers.
            GlobalSetting gs = GlobalSetting.Instance();
            if (reportViewerContainer.GlobalReportSetting != null)
                gs = reportViewerContainer.GlobalReportSetting;
            else
            {
                gs.ReportCatalogID = reportCatalogID;
                gs.FormFlattening = "Y";
            }

            m_IReportViewer = reportViewerContainer;
            // The mail-merge flag only applies when the settings belong to this catalog. This
            // route merges the first table of ds row by row and returns before any reader is
            // opened here.
            if (gs.ReportCatalogID == reportCatalogID && gs.MailMerge == "Y")
            {
                MailMerge(pdfTemplate, outputFile, ds.Tables[0], dtFieldMapping, dvDataDefinition, ownerPassword);
                return;
            }

            iTextSharp.text.pdf.PdfReader reader;
            // A non-empty owner password is passed as UTF-8 bytes and also recorded on the
            // settings object; null or empty opens the template without one.
            if (ownerPassword != null && ownerPassword.Length > 0)
            {
                reader = new iTextSharp.text.pdf.PdfReader(pdfTemplate, System.Text.Encoding.UTF8.GetBytes(ownerPassword));
                gs.OutputFilefOwnerPassword = ownerPassword;
            }
            else
            {
                reader = new iTextSharp.text.pdf.PdfReader(pdfTemplate);
            }
            // FileMode.Create truncates any existing file at outputFile.
            PdfStamper stamper = new iTextSharp.text.pdf.PdfStamper(reader, new FileStream(outputFile, FileMode.Create));

            if (gs != null && gs.ReportCatalogID == reportCatalogID)
            {
                PdfHelper.AddGlobalSettingToPdfFile(reader, stamper, gs);                
            }

            string parentTableName = string.Empty;
            string[] childTableNames = new string[0];
            string primaryKey = string.Empty;
            // The schema comes from the template's own MailMerge* fields; the out values stay
            // empty when those fields are absent.
            GetMailMergeSchema(stamper, out parentTableName, out childTableNames, out primaryKey);//find the parent table name
            // The keyed merge runs only when both names are present and the parent table and its
            // key column exist in ds, e.g. parent "Orders" with key "OrderID" requires an Orders
            // table holding an OrderID column.
            if (parentTableName != null
                && parentTableName.Length > 0
                && primaryKey != null
                && primaryKey.Length > 0
                && ds.ecGetTableIndex(parentTableName) >= 0
                && ds.Tables[parentTableName].ecGetColumnIndex(primaryKey) >= 0)
            {
                // MailMerge recreates outputFile from the template bytes, so the stream this
                // stamper holds on that file is closed first.
                stamper.Close();
                reader.Close();
                MailMerge(pdfTemplate, outputFile, ds, parentTableName, childTableNames, primaryKey, dtFieldMapping, dvDataDefinition, ownerPassword);
            }
            else
            {
                // Named fill runs before placeholder replacement, so a field whose name or tooltip
                // contains '{' ends up with the placeholder result.
                FillPdfTemplate(reader, stamper, ds, dtFieldMapping, dvDataDefinition);
                ReplacePdfPlaceHolder(reader, stamper, ds, dtFieldMapping, dvDataDefinition);
            }

            // With flattening "N" the fields stay editable and a document script asks the viewer
            // to recalculate them on open.
            if (gs.FormFlattening == "N")
                stamper.JavaScript = "this.calculateNow(); ";
            stamper.Close();
            reader.Close();

        }

        /// <summary>
        /// Compares ObjectName case-insensitively against the field name across the whole view
        /// without stopping, so when several rows match, the last one's TextExp is the one
        /// evaluated. Expects a non-null view; foundIt stays false when nothing matches and the
        /// result is then empty.
        /// </summary>
        string GetDataDefinitionValue(DataView dvDataDefinition, string pdfTextBoxName, out bool foundIt)
        {
            string result = string.Empty;
            foundIt = false;
            for (int i = 0; i < dvDataDefinition.Count; i++)
            {
                if (dvDataDefinition[i]["ObjectName"].ToString().ToLower() == pdfTextBoxName.ToLower())
                {
                    foundIt = true;
                    result = m_IReportViewer.EvaluateExpression<string>(dvDataDefinition[i]["TextExp"].ToString());
                }
            }
            return result;
        }
        /// <summary>
        /// Lists every form field with its first-widget page and MaxLen, and writes a temp copy of
        /// the template in which each field shows its running number (1, 2, 3…) or is blanked, so a
        /// number in the table can be matched to a spot on the page.
        /// </summary>
        public static DataTable GetPDFSchema(string pdfTemplateFile, string ownerPassword, out string tempPDFFile, bool pdfFormFlattening, bool EmptyValues)
        {
            DataTable dtPdfSchema = new DataTable();
            dtPdfSchema.ecAddDataColumn(
                new string[] { "FieldName", "PageNo", "NewValue", "FieldSize" },
                new string[] { "String", "String", "String", "String" });

            // The temp path is returned through the out parameter and the file is left for the
            // caller.
            tempPDFFile = ecFunction.GetTempFileName(".pdf");
            PdfReader reader = OpenPdfReader(pdfTemplateFile, ownerPassword);
            PdfStamper stamper = new PdfStamper(reader, new FileStream(tempPDFFile, FileMode.Create));
            AcroFields fields = stamper.AcroFields;
            int counter = 0;
            foreach (KeyValuePair<string, AcroFields.Item> kvp in reader.AcroFields.Fields)
            {

                DataRow newRow = dtPdfSchema.NewRow();
                newRow["FieldName"] = kvp.Key;
                newRow["PageNo"] = kvp.Value.GetPage(0);
                counter += 1;
                if (EmptyValues)
                    fields.SetField(kvp.Key, string.Empty);
                else
                    fields.SetField(kvp.Key, counter.ToString());
                // NewValue always holds the running number, even when EmptyValues blanked the
                // field in the copy; the third field read gets "3".
                newRow["NewValue"] = counter.ToString();
                newRow["FieldSize"] = kvp.Value.GetWidget(0).Get(PdfName.Maxlen);
                dtPdfSchema.ecAddDataRow(newRow);
            }
            // Flattening the copy is controlled by the caller.
            stamper.FormFlattening = pdfFormFlattening;
            stamper.Close();
            reader.Close();
            return dtPdfSchema;
        }
        void AddImage(PdfStamper pdfStamper, KeyValuePair<string, AcroFields.Item> acroField, byte[] bytes)
        {
            PdfContentByte over;
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(bytes);

            for (int page = 0; page < acroField.Value.Size; page++)
            {
                over = pdfStamper.GetOverContent(acroField.Value.GetPage(page));

                PdfArray r = acroField.Value.GetWidget(page).GetAsArray(PdfName.Rect);
                float left = r.GetAsNumber(0).FloatValue;
                float bottom = r.GetAsNumber(1).FloatValue;
                float right = r.GetAsNumber(2).FloatValue;
                float top = r.GetAsNumber(3).FloatValue;
                iTextSharp.text.Rectangle position = new iTextSharp.text.Rectangle(left, bottom, right, top);

                img.ScaleToFit(position.Width, position.Height);
                img.SetAbsolutePosition(left, bottom);
                over.AddImage(img);
            }
        }
        /// <summary>
        /// Draws an image over a field's first widget. GetFieldPositions returns five floats per
        /// widget (page, left, bottom, right, top), so indices 1–4 of the first widget give its
        /// box, e.g. [1, 100, 200, 300, 250] gives a 200×50 area. A field without positions throws
        /// ApplicationException, which the fill passes catch per field.
        /// </summary>
        void AddImage(iTextSharp.text.pdf.PdfStamper pdfStamper, int pageNo, string fieldName, byte[] bytes)
        {
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(bytes);
            // The over-content comes from the pageNo argument, while the position comes from the
            // field's first widget; callers pass the first widget's page.
            iTextSharp.text.pdf.PdfContentByte over = pdfStamper.GetOverContent(pageNo);
            IList<float> fieldPosition;
            IList<float> fieldPositions = pdfStamper.AcroFields.GetFieldPositions(fieldName);
            if ((fieldPositions != null) && (fieldPositions.Count > 0))
                fieldPosition = fieldPositions;
            else
                throw new ApplicationException("Error locating field");
            float left = fieldPosition[1];
            float right = fieldPosition[3];
            float top = fieldPosition[4];
            float bottom = fieldPosition[2];
            iTextSharp.text.Rectangle position = new iTextSharp.text.Rectangle(left, bottom, right, top);
            // ScaleToFit keeps the aspect ratio, so the image is anchored at the bottom-left
            // corner and may not fill the whole box.
            img.ScaleToFit(position.Width, position.Height);
            img.SetAbsolutePosition(left, bottom);
            over.AddImage(img);
        }
        /// <summary>
        /// Mail merge over a single DataTable: each row gets a fresh copy of the template filled
        /// from that row, is flattened and has its pages appended to newFile. No placeholder
        /// replacement runs on this route.
        /// </summary>
        void MailMerge(byte[] formFile, string newFile, DataTable dataTable
            , DataTable dtFieldMapping, DataView dvDataDefinition, string ownerPassword)
        {
            PdfReader reader;
            if (ownerPassword != null && ownerPassword.Length > 0)
                reader = new iTextSharp.text.pdf.PdfReader(formFile, System.Text.Encoding.UTF8.GetBytes(ownerPassword));
            else
                reader = new iTextSharp.text.pdf.PdfReader(formFile);

            PdfReader partnerPdfReader;
            Document newFileDoc = new Document();
            MemoryStream partnerTempPdfMemoryStream;
            PdfCopy newFileWriter = new PdfCopy(newFileDoc, new FileStream(newFile, FileMode.Create));
            // The Document must be open before PdfCopy can add pages.
            newFileDoc.Open();
            PdfStamper partnerPdfStamper;

            MDIParent1 parent = MDIParent1.Instance();
            int rowIndex = 0;
            int totalRows = dataTable.Rows.Count;
            foreach (DataRow dr in dataTable.Rows)
            {
                rowIndex++;
                // Progress is reported through the MDI parent singleton as "current/total" per
                // row.
                parent.UpdateProgessBar(rowIndex, totalRows, "Generating mail merge: " + rowIndex.ToString().Trim() + "/" + totalRows.ToString().Trim());


                partnerTempPdfMemoryStream = new MemoryStream();
                // The copy constructor gives each row its own reader over the unfilled template,
                // so values from one row never leak into the next.
                partnerPdfReader = new PdfReader(reader);
                partnerPdfStamper = new PdfStamper(partnerPdfReader, partnerTempPdfMemoryStream);



                FillPdfTemplate(partnerPdfReader, partnerPdfStamper, dr, dtFieldMapping, dvDataDefinition);

                // Flattening bakes each row's values into page content before the pages are
                // imported into the combined file.
                partnerPdfStamper.FormFlattening = true;
                partnerPdfStamper.Close();

                // The stamped bytes are re-read so their pages can be imported; PDF page numbers
                // start at 1.
                PdfReader merge_reader = new PdfReader(partnerTempPdfMemoryStream.ToArray());
                for (int i = 1; i <= merge_reader.NumberOfPages; i++)
                {
                    newFileWriter.AddPage(newFileWriter.GetImportedPage(merge_reader, i));
                }

                // Releases the writer's cached data for this reader once its pages are copied.
                newFileWriter.FreeReader(merge_reader);
            }
            parent.ClearProgessBar();
            newFileDoc.Close();
        }
        /// <summary>
        /// Fills fields from one DataRow. Each field name is first mapped, then checked against
        /// data definitions; when none matches and the row's table has the named column, a byte
        /// column becomes an image and any other column becomes text. Per-field exceptions are
        /// swallowed, and only the first one raises a message box, and only under error level
        /// "High".
        /// </summary>
        public void FillPdfTemplate(iTextSharp.text.pdf.PdfReader pdfReader, iTextSharp.text.pdf.PdfStamper pdfStamper, DataRow dr, DataTable dtFieldMapping, DataView dvDataDefinition)
        {
            AcroFields fields = pdfStamper.AcroFields;
            string output;
            string pdfFieldName;
            DataRow fieldMappingRow;
            //1. First we fill up using values from the DataSet
            int counter = 0;
            foreach (KeyValuePair<string, AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
            {
                try
                {
                    output = string.Empty;
                    pdfFieldName = kvp.Key;

                    bool foundIt = false;
                    //if mapping exist we replace the PdfFieldName with RelativeFieldName
                    fieldMappingRow = null;
                    // The mapping table's first column holds PDF field names and its
                    // RelativeFieldName column holds the data name to use instead, e.g. a field
                    // "txtName" mapped to "Customer.Name".
                    if (dtFieldMapping != null && dtFieldMapping.Rows.Count > 0)
                        fieldMappingRow = dtFieldMapping.ecFindDataRowMannually(dtFieldMapping.Columns[0].ColumnName, pdfFieldName);
                    if (fieldMappingRow != null)
                        pdfFieldName = fieldMappingRow["RelativeFieldName"].ToString();

                    foundIt = false;
                    if (dvDataDefinition != null)
                        output = GetDataDefinitionValue(dvDataDefinition, pdfFieldName, out foundIt);

                    if (!foundIt
                        && dr.Table.ecContainsColumnName(pdfFieldName.ecGetRelativeColumnName()))
                        if (dr.Table.ecIsDataTypeByte(pdfFieldName.ecGetRelativeColumnName()))
                            AddImage(pdfStamper, kvp.Value.GetPage(0), kvp.Key, (byte[])dr[pdfFieldName.ecGetRelativeColumnName()]);
                        else
                        {
                            output = dr[pdfFieldName.ecGetRelativeColumnName()].ToString();
                            // Negative-number display in parentheses applies to the text written
                            // here, not to images.
                            if (GlobalVariable.NegativeNumbersInParenthesis == "Y")
                                output = ecFunction.ConvertNegativeToParenthesis(output);
                            fields.SetField(kvp.Key, output);
                        }
                }
                catch (Exception ex)
                {
                    // counter only grows when a message is shown, so each call shows at most one
                    // message box.
                    if (counter <= 0 && GlobalVariable.ErrorLevelAlert == "High")
                    {
                        MessageBox.Show(ex.Message,
                            MethodInfo.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxTopMost);
                        counter++;
                    }
                }
            }
        }
        /// <summary>
        /// Main name-based fill over a whole DataSet. For each field it maps the name, resolves a
        /// value through three lookups, derives a display string from the field's format script,
        /// and writes value and display. Zero, checkbox, "table." and default-value rules follow.
        /// Each field is processed inside its own try, so a failing field is skipped and the loop
        /// continues.
        /// </summary>
        public void FillPdfTemplate(iTextSharp.text.pdf.PdfReader pdfReader, iTextSharp.text.pdf.PdfStamper pdfStamper, DataSet ds, DataTable dtFieldMapping, DataView dvDataDefinition)
        {
            AcroFields fields = pdfStamper.AcroFields;
            bool SuppressZero = GlobalVariable.SuppressZero;
            string output;
            string pdfFieldName;
            DataRow fieldMappingRow;
            //1. First we fill up using values from the DataSet
            int counter = 0;
            foreach (KeyValuePair<string, AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
            {

                // The first widget's dictionary supplies the format action (AA) and the default
                // value (DV) used below.
                PdfDictionary pdfDictionary = kvp.Value.GetWidget(0);

                output = string.Empty;
                pdfFieldName = kvp.Key;

                try
                {
                    bool foundIt;
                    //if mapping exist we replace the PdfFieldName with RelativeFieldName
                    fieldMappingRow = null;
                    if (dtFieldMapping != null && dtFieldMapping.Rows.Count > 0)
                        fieldMappingRow = dtFieldMapping.ecFindDataRowMannually(dtFieldMapping.Columns[0].ColumnName, pdfFieldName);
                    if (fieldMappingRow != null)
                        pdfFieldName = fieldMappingRow["RelativeFieldName"].ToString();

                    //1. Lookup by data definition first

                    foundIt = false;
                    // foundIt carries through all three lookups and later decides whether anything
                    // is written; output keeps the last lookup's result even when nothing was
                    // found.
                    output = GetDataDefinitionValue(dvDataDefinition, pdfFieldName, out foundIt);

                    //2. Lookup in dataset second
                    if (!foundIt)
                        output = ds.ecGetValue<string>(pdfFieldName, out foundIt);

                    //3. Lookup in tooltip field
                    if (!foundIt)
                        output = ds.ecGetValue<string>(PdfHelper.GetToolTip(pdfReader, pdfFieldName), out foundIt);

                    //AllCAPS        
                    if (GlobalVariable.AllCAPS == "Y")
                        output = output.ToUpper();

                    //Format value
                    string formatedOutput = string.Empty;
                    string javaScriptFormat = string.Empty;
                    // A Number-formatted field with an empty value is treated as "0". The display
                    // string uses the global NumberFormat, and when negatives-in-parentheses is on
                    // it is recomputed from the same formatting, overriding the plain one.
                    if (pdfDictionary.Get(PdfName.Aa) != null && GetFieldFormat((PdfDictionary)pdfDictionary.Get(PdfName.Aa), out javaScriptFormat) == "Number")
                    {
                        if (output.Length == 0)
                            output = "0";
                        if (GlobalVariable.NumberFormat.Length > 0)
                            formatedOutput = output.ecToNumberFormat(GlobalVariable.NumberFormat);
                        if (GlobalVariable.NegativeNumbersInParenthesis == "Y")
                            formatedOutput = ecFunction.ConvertNegativeToParenthesis(output.ecToNumberFormat(GlobalVariable.NumberFormat));
                    }

                    string javaScriptFormatDate = string.Empty;
                    // Date display also requires a non-empty global NumberFormat, and only applies
                    // when no number display was produced and there is a value.
                    if (GlobalVariable.NumberFormat.Length > 0 && pdfDictionary.Get(PdfName.Aa) != null && GetFieldFormat((PdfDictionary)pdfDictionary.Get(PdfName.Aa), out javaScriptFormatDate) == "Date")
                    {
                        if (formatedOutput.Length == 0 && output.Length > 0)
                            formatedOutput = ecGetPdfDisplayValueForDate(output, javaScriptFormatDate);
                    }

                    if (foundIt)
                    {
                        // A name with no dot, or with a dot at position 0, is prefixed with the
                        // table that contains it, e.g. "Amount" becomes "Orders.Amount".
                        if (pdfFieldName.IndexOf('.') <= 0)
                            pdfFieldName = ds.ecGetTableNameContainer(pdfFieldName) + "." + pdfFieldName;
                        // When the qualified table and column exist, an image column draws the
                        // cell at the row index taken from the name; other columns go through the
                        // text rules below.
                        if (ds.ecGetTableIndex(pdfFieldName.ecGetRelativeTableName()) >= 0
                            && ds.Tables[pdfFieldName.ecGetRelativeTableName()].ecGetColumnIndex(pdfFieldName.ecGetRelativeColumnName()) >= 0
                            )
                            if (ds.Tables[pdfFieldName.ecGetRelativeTableName()].ecIsDataTypeImage(pdfFieldName.ecGetRelativeColumnName()))
                                AddImage(pdfStamper, kvp.Value.GetPage(0), kvp.Key, (byte[])ds.Tables[pdfFieldName.ecGetRelativeTableName()].Rows[pdfFieldName.ecGetRelativeRowIndex()][pdfFieldName.ecGetRelativeColumnName()]);
                            else
                            {
                                // With no display string, truthy text ("true", "y", "1", "on", any
                                // case) is swapped for the field's export value when
                                // GetExportValue returns one, so checkbox fields end up checked.
                                if (formatedOutput.Length == 0)
                                {
                                    if (output != null && (output.ToLower() == "true" || output.ToLower() == "y" || output.ToLower() == "1" || output.ToLower() == "on"))
                                    {
                                        string checkBoxExportValue = PdfHelper.GetExportValue(pdfReader, kvp.Key);
                                        if (checkBoxExportValue != null)
                                            output = checkBoxExportValue;
                                    }
                                    fields.SetField(kvp.Key, output);
                                }
                                else if (output == "0" && SuppressZero)
                                    fields.SetField(kvp.Key, output, string.Empty);
                                else if (output == "0")
                                    fields.SetField(kvp.Key, output, GlobalVariable.ZeroDisplayValue);
                                else
                                    fields.SetField(kvp.Key, output, formatedOutput);
                            }
                        else
                        {
                            // Values that are not bound to an existing table column, such as
                            // expression or tooltip results, get the same checkbox handling but no
                            // zero rules.
                            if (formatedOutput.Length == 0)
                            {
                                if (output != null && (output.ToLower() == "true" || output.ToLower() == "y" || output.ToLower() == "1" || output.ToLower() == "on"))
                                {
                                    string checkBoxExportValue = PdfHelper.GetExportValue(pdfReader, kvp.Key);
                                    if (checkBoxExportValue != null)
                                        output = checkBoxExportValue;
                                }
                                fields.SetField(kvp.Key, output);
                            }
                            else
                                fields.SetField(kvp.Key, output, formatedOutput);
                        }
                    }

                    //double value holder
                    if (foundIt == false && pdfFieldName.Length > 6 && pdfFieldName.Substring(0, 6).ToLower() == "table.")
                    {
                        // Unresolved fields whose mapped name starts with "table." (any case) are
                        // cleared in both value and display.
                        fields.SetField(kvp.Key, string.Empty, string.Empty);
                    }

                    //set the default value back
                    if (pdfDictionary.Get(PdfName.Dv) != null && (pdfDictionary.Get(PdfName.Dv).ToString() == "-0" || pdfDictionary.Get(PdfName.Dv).ToString() == "-0.00"))
                    {
                        if (output.ecToNumber<double>() == 0)
                            fields.SetField(kvp.Key, string.Empty, string.Empty);
                    }
                    else if (output == null || output.Trim().Length == 0)
                    {
                        if (pdfDictionary.Get(PdfName.Dv) != null)
                            fields.SetField(kvp.Key, pdfDictionary.Get(PdfName.Dv).ToString() );
                    }
                }
                catch (Exception ex)
                {
                    // Same policy as the row fill: at most one message box per call, only when the
                    // error level is "High".
                    if (counter <= 0 && GlobalVariable.ErrorLevelAlert == "High")
                    {
                        MessageBox.Show(ex.Message,
                            MethodInfo.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            MessageBoxTopMost);
                        counter++;
                    }
                }
            }
        }
        public string GetCheckBoxExportValue(AcroFields fields, string cbFieldName)
        {
            return null;
        }
        /// <summary>
        /// Opens a PDF from a path; a non-empty owner password is passed as UTF-8 bytes, and null
        /// or empty opens without one.
        /// </summary>
        public static PdfReader OpenPdfReader(string fileName, string ownerPassword)
        {
            PdfReader reader;
            if (ownerPassword != null && ownerPassword.Length > 0)
            {
                reader = new iTextSharp.text.pdf.PdfReader(fileName, System.Text.Encoding.UTF8.GetBytes(ownerPassword));
            }
            else
                reader = new iTextSharp.text.pdf.PdfReader(fileName);
            return reader;
        }
        /// <summary>
        /// Classifies a field's format action by the Acrobat AF*_Format function named in its
        /// script and returns the script text through javaScript. The checks run in order, so the
        /// first name found wins. A script naming none of them is "Custom", and a missing action, F
        /// entry or script gives "None" with an empty javaScript.
        /// </summary>
        string GetFieldFormat(PdfDictionary aa, out string javaScript)
        {
            javaScript = string.Empty;
            if (aa != null)
            {
                PdfDictionary dict = (PdfDictionary)iTextSharp.text.pdf.PdfReader.GetPdfObject(aa.Get(PdfName.F));
                if (dict != null) //field format
                {
                    PdfString fieldFormatJS = (PdfString)iTextSharp.text.pdf.PdfReader.GetPdfObject(dict.Get(PdfName.Js));//that is a JavaScript
                    if (fieldFormatJS != null)
                    {
                        string fieldFormatString = fieldFormatJS.ToString();
                        javaScript = fieldFormatJS.ToString();
                        if (fieldFormatString.Contains("AFNumber_Format"))
                            return "Number";
                        else if (fieldFormatString.Contains("AFDate_Format"))
                            return "Date";
                        else if (fieldFormatString.Contains("AFTime_Format"))
                            return "Time";
                        else if (fieldFormatString.Contains("AFSpecial_Format"))
                            return "Special";
                        else if (fieldFormatString.Contains("AFPercent_Format"))
                            return "Percent";
                        else
                            return "Custom";
                    }
                }
            }
            return "None";
        }
        /// <summary>
        /// Reads a field's current value from the stamper; any exception during the lookup is
        /// swallowed and the empty string is returned.
        /// </summary>
        public string GetFieldValueFillPdfTemplate(PdfStamper pdfStamper, string fieldName)
        {
            string output = string.Empty;
            try
            {
                output = pdfStamper.AcroFields.GetField(fieldName);
            }
            catch
            {
            }
            return output;
        }

        /// <summary>
        /// Reads the merge settings from three template fields: parent table, child table list and
        /// primary key. A non-empty child list that lacks the parent gets it appended, e.g.
        /// ["OrderLines"] with parent "Orders" becomes ["OrderLines", "Orders"]. An exception
        /// leaves whatever was assigned before it.
        /// </summary>
        public void GetMailMergeSchema(PdfStamper pdfStamper, out string parentTableName, out string[] childTableNames, out string primaryKey)
        {
            parentTableName = string.Empty;
            primaryKey = string.Empty;
            childTableNames = new string[] { };
            try
            {
                parentTableName = pdfStamper.AcroFields.GetField("MailMergeParentTableName");
                childTableNames = pdfStamper.AcroFields.GetField("MailMergeChildTableNames").ecToStringArray(new Char[] { });
                if (childTableNames != null && childTableNames.Length > 0)
                    if (childTableNames.ecSearchString(parentTableName) < 0)
                        childTableNames = childTableNames.ecAppendStringArray(new string[] { parentTableName });
                primaryKey = pdfStamper.AcroFields.GetField("MailMergePrimaryKey");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Keyed mail merge: for each parent row the DataSet is cut down to the tables in
        /// childTableNames filtered on that row's key, both fill passes run on that subset, and the
        /// flattened pages are appended to newFile.
        /// </summary>
        void MailMerge(byte[] formFile, string newFile, DataSet ds, string parentTableName, string[] childTableNames, string primaryKeyField
            , DataTable dtFieldMapping, DataView dvDataDefinition, string ownerPassword)
        {
            PdfReader reader;
            if (ownerPassword != null && ownerPassword.Length > 0)
                reader = new iTextSharp.text.pdf.PdfReader(formFile, System.Text.Encoding.UTF8.GetBytes(ownerPassword));
            else
                reader = new iTextSharp.text.pdf.PdfReader(formFile);

            PdfReader partnerPdfReader;
            Document newFileDoc = new Document();
            MemoryStream partnerTempPdfMemoryStream;
            PdfCopy newFileWriter = new PdfCopy(newFileDoc, new FileStream(newFile, FileMode.Create));
            newFileDoc.Open();
            PdfStamper partnerPdfStamper;

            MDIParent1 parent = MDIParent1.Instance();
            int rowIndex = 0;
            int totalRows = ds.Tables[parentTableName].Rows.Count;
            DataSet dsRecord = new DataSet();
            foreach (DataRow dr in ds.Tables[parentTableName].Rows)
            {
                rowIndex++;
                parent.UpdateProgessBar(rowIndex, totalRows, "Generating mail merge: " + rowIndex.ToString().Trim() + "/" + totalRows.ToString().Trim());


                partnerTempPdfMemoryStream = new MemoryStream();
                // Each parent row starts from its own copy of the unfilled template.
                partnerPdfReader = new PdfReader(reader);
                partnerPdfStamper = new PdfStamper(partnerPdfReader, partnerTempPdfMemoryStream);


                // The key value is passed as its string form; a parent row with OrderID 42 yields
                // a record set filtered on "42" across the listed tables.
                dsRecord = ds.ecFilterTablesToNewDS(primaryKeyField, dr[primaryKeyField].ToString(), childTableNames);
                FillPdfTemplate(partnerPdfReader, partnerPdfStamper, dsRecord, dtFieldMapping, dvDataDefinition);
                // Placeholder replacement runs after the named fill, as on the single-document
                // route, so placeholder results overwrite named values.
                ReplacePdfPlaceHolder(partnerPdfReader, partnerPdfStamper, dsRecord, dtFieldMapping, dvDataDefinition);
            

                // Flattening bakes each record's values into page content before its pages are
                // imported.
                partnerPdfStamper.FormFlattening = true;
                partnerPdfStamper.Close();

                PdfReader merge_reader = new PdfReader(partnerTempPdfMemoryStream.ToArray());
                for (int i = 1; i <= merge_reader.NumberOfPages; i++)
                {
                    newFileWriter.AddPage(newFileWriter.GetImportedPage(merge_reader, i));
                }

                newFileWriter.FreeReader(merge_reader);
            }
            parent.ClearProgessBar();
            newFileDoc.Close();
        }

        /// <summary>
        /// Second pass for fields carrying {placeholders} in their name, or else in their tooltip.
        /// The text is resolved through ecGetPdfPlaceHolderValue and, for Number-formatted fields,
        /// evaluated as an expression before formatting. Resolution runs outside the try, so an
        /// exception from it leaves this method instead of being counted.
        /// </summary>
        public void ReplacePdfPlaceHolder(PdfReader pdfReader, PdfStamper pdfStamper, DataSet ds, DataTable dtFieldMapping, DataView dvDataDefinition)
        {
            AcroFields fields = pdfStamper.AcroFields;
            bool SuppressZero = GlobalVariable.SuppressZero;
            string output;
            string pdfFieldName;

            int counter = 0;
            foreach (KeyValuePair<string, AcroFields.Item> kvp in pdfReader.AcroFields.Fields)
            {

                PdfDictionary pdfDictionary = kvp.Value.GetWidget(0);

                output = string.Empty;
                pdfFieldName = kvp.Key;
                // Names without '{' fall back to the tooltip, so a plainly named field can still
                // carry a template in its tooltip text.
                if (pdfFieldName.IndexOf("{") < 0)
                    pdfFieldName = PdfHelper.GetToolTip(pdfReader, pdfFieldName);
                if (pdfFieldName.IndexOf("{") >= 0)
                {
                    output = ecGetPdfPlaceHolderValue(pdfFieldName, ds, m_IReportViewer);
                    try
                    {

                        //AllCAPS        
                        if (GlobalVariable.AllCAPS == "Y")
                            output = output.ToUpper();

                        //Format value
                        string formatedOutput = string.Empty;
                        string javaScriptFormat = string.Empty;
                        if (pdfDictionary.Get(PdfName.Aa) != null && GetFieldFormat((PdfDictionary)pdfDictionary.Get(PdfName.Aa), out javaScriptFormat) == "Number")
                        {
                            // The substituted text is evaluated through the report viewer, so a
                            // number field whose template combines several placeholders receives
                            // the computed result; an empty result becomes "0".
                            output = m_IReportViewer.EvaluateExpression<string>(output);
                            if (output.Length == 0)
                                output = "0";
                            if (GlobalVariable.NumberFormat.Length > 0)
                                formatedOutput = output.ecToNumberFormat(GlobalVariable.NumberFormat);
                            if (GlobalVariable.NegativeNumbersInParenthesis == "Y")
                                formatedOutput = ecFunction.ConvertNegativeToParenthesis(output.ecToNumberFormat(GlobalVariable.NumberFormat));
                        }


                        string javaScriptFormatDate = string.Empty;
                        if (GlobalVariable.NumberFormat.Length > 0 && pdfDictionary.Get(PdfName.Aa) != null && GetFieldFormat((PdfDictionary)pdfDictionary.Get(PdfName.Aa), out javaScriptFormatDate) == "Date")
                        {
                            if (formatedOutput.Length == 0 && output.Length > 0)
                                formatedOutput = ecGetPdfDisplayValueForDate(output, javaScriptFormatDate);
                        }

                        // Unlike the DataSet fill, no zero suppression, checkbox export values or
                        // default-value restoring apply here.
                        if (formatedOutput.Length == 0)
                            fields.SetField(kvp.Key, output);
                        else
                            fields.SetField(kvp.Key, output, formatedOutput);


                    }
                    catch (Exception ex)
                    {
                        if (counter <= 0 && GlobalVariable.ErrorLevelAlert == "High")
                        {
                            MessageBox.Show(ex.Message,
                                MethodInfo.GetCurrentMethod().Name,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.None,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxTopMost);
                            counter++;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Replaces {key} tokens left to right, for at most 200 tokens. Keys containing
        /// "inputpanel", "grid." or "pagination." (any case) are evaluated by the viewer as
        /// "@{key}", which needs a non-null reportViewer. Other keys are looked up in ds. Example:
        /// "Total {Orders.Amount} {X}" with Amount 10 and no X gives "Total 10 {X}".
        /// </summary>
        public static string ecGetPdfPlaceHolderValue(string eValue, DataSet ds, IReportViewer reportViewer = null)
        {
            string result = string.Empty;
            bool foundIt = true;
            int counter = 0;
            int startPosition = 0;
            // The 200-iteration cap also ends the loop when a '{' has no closing brace, since
            // startPosition then stops advancing.
            while (eValue.ecSubstring(startPosition).IndexOf("{") >= 0 && counter < 200)
            {
                counter++;
                string key = eValue.ecSubstring(startPosition).ecSubstringInset('{', '}', false);
                result = string.Empty;
                foundIt = false;
                if (key.ToLower().IndexOf("inputpanel") >= 0
                    || key.ToLower().IndexOf("grid.") >= 0
                    || key.ToLower().IndexOf("pagination.") >= 0
                    )
                {
                    result = reportViewer.EvaluateExpression<string>("@{" + key + "}");
                    foundIt = true;
                }
                else
                    result = ds.ecGetValue<string>(key, out foundIt);

                // A resolved key replaces every occurrence of that token and scanning resumes at
                // the same position; an unresolved token is stepped over and left in the text.
                if (foundIt)
                    eValue = eValue.Replace("{" + key + "}", result);
                else
                    startPosition = startPosition + eValue.ecSubstring(startPosition).IndexOf("}") + 1;
            }
            return eValue;
        }
        /// <summary>
        /// Turns an Acrobat date format script into a .NET composite format and applies it:
        /// lowercase m becomes M and quotes are dropped before ecSubstringFullSet on the
        /// parentheses, e.g. "mm/dd/yyyy" becomes "MM/dd/yyyy". Any failure, or an empty value or
        /// format, returns fieldValue unchanged.
        /// </summary>
        public string ecGetPdfDisplayValueForDate(string fieldValue, string dateFormat)
        {
            string result = fieldValue;
            if (fieldValue.Length > 0 && dateFormat.Length > 0)
            {
                try
                {
                    result = fieldValue.ecToDateFormat("{0:" + dateFormat.Replace("m", "M").Replace("\"", "").ecSubstringFullSet('(', ')', false) + "}");
                }
                catch { }
            }
            return result;
        }
        /// <summary>
        /// Returns the text of every page, read from page 1 up, joined with no separator. A missing
        /// file shows a message box and returns an empty string.
        /// </summary>
        public static string ConvertPdfToString(string path)
        {
            if (!File.Exists(path))
            {
                System.Windows.Forms.MessageBox.Show("File does not exist " + path);
                return "";
            }
            using (PdfReader reader = new PdfReader(path))
            {
                string strText = string.Empty;
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    strText += PdfTextExtractor.GetTextFromPage(reader, page);
                }
                return strText;
            }
        }
    }
}
