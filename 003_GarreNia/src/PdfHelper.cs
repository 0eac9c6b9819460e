/*
 * Reads PDFs with iTextSharp and writes altered copies. The global-setting path opens a template,
 * optionally with a password, and stamps flattening, encryption and image or text watermarks into
 * a new file, closing the stamper before the reader. Other static methods merge or concatenate
 * whole files, keep a page selection, build a one-image PDF from printer page settings, read or
 * write form-field tooltips and checkbox export values, and turn extracted page text into a
 * one-column DataTable. The methods share no state; each works only on the reader, stamper or
 * paths it is given. Page numbers are 1-based, and pagesSelected arguments are comma strings
 * matched against page numbers as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Data;
using iTextSharp.text;
using IO = System.IO;
using System.Drawing.Printing;
using System.Windows;
// PDF helper class


namespace GarreNia
{
    /// <summary>
    /// Static helpers only; nothing here keeps an instance or shared field, so the methods can be
    /// called in any order.
    /// </summary>
    class PdfHelper
    {
        //---------------------------------------------
        // Add global redport setting to given pdf file
        //---------------------------------------------
        public static void AddGlobalSettingToPdfFile(string inputFile, string outputFile, GlobalSetting globalReportSetting, out bool altered)
        {
            // altered turns true only after the stamping overload returns; any exception leaves it
            // false and still reaches the caller.
            altered = false;

            PdfReader pdfReader=null;
            PdfStamper pdfStamper = null;

            try
            {
                // A non-empty ReportTemplatePassword is passed as UTF-8 bytes so an encrypted
                // template can be opened; null or empty opens it without a password.
                if (globalReportSetting.ReportTemplatePassword != null && globalReportSetting.ReportTemplatePassword.Length > 0)
                    pdfReader = new PdfReader(inputFile, System.Text.UTF8Encoding.UTF8.GetBytes(globalReportSetting.ReportTemplatePassword));
                else
                    pdfReader = new PdfReader(inputFile);

                // FileMode.CreateNew makes the FileStream throw if outputFile already exists, so
                // any earlier output has to be removed first.
                pdfStamper = new PdfStamper(pdfReader, new FileStream(outputFile, FileMode.CreateNew));

                // The overload adds every setting to the stamper; nothing is written to disk until
                // the stamper is closed in finally.
                AddGlobalSettingToPdfFile(pdfReader, pdfStamper, globalReportSetting);
                altered= true;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing the stamper writes the output, which still reads page data from
                // pdfReader, so the stamper must close before the reader.
                if (pdfStamper!=null)
                    pdfStamper.Close();

                if(pdfReader != null)
                    pdfReader.Close();
            }
        }
        //-------------------------------------------
        // Add global setting to given pdf file
        //-------------------------------------------
        public static void AddGlobalSettingToPdfFile(PdfReader pdfReader, PdfStamper pdfStamper,GlobalSetting globalReportSetting)
        {
            // Only the exact string "Y" enables flattening; "y" or "Yes" leave the form fields
            // editable.
            if (globalReportSetting.FormFlattening == "Y")
                pdfStamper.FormFlattening = true;

            // Both password strings must be non-null or Length throws. With both set, both are
            // applied; with one, the other is null. Each branch grants printing as the only
            // permission, and true selects 128-bit strength.
            if ((globalReportSetting.OutputFilefOwnerPassword.Length > 0) && (globalReportSetting.OutputFilefUserPassword.Length > 0))
                pdfStamper.SetEncryption(true, globalReportSetting.OutputFilefUserPassword, globalReportSetting.OutputFilefOwnerPassword, PdfWriter.ALLOW_PRINTING);
            else if (globalReportSetting.OutputFilefOwnerPassword.Length > 0)
                pdfStamper.SetEncryption(true, null, globalReportSetting.OutputFilefOwnerPassword, PdfWriter.ALLOW_PRINTING);
            else if(globalReportSetting.OutputFilefUserPassword.Length > 0)
                pdfStamper.SetEncryption(true, globalReportSetting.OutputFilefUserPassword, null, PdfWriter.ALLOW_PRINTING);

            // An image watermark needs a non-empty path that exists on disk; a missing file is
            // skipped without error.
            if (globalReportSetting.ImageWatermark.Length > 0 && IO.File.Exists(globalReportSetting.ImageWatermark))
                AddImage(pdfStamper, pdfReader, globalReportSetting.ImageWatermark, globalReportSetting.WatermarkXposition, globalReportSetting.WatermarkYposition, globalReportSetting.WatermarkPageNo, globalReportSetting.WatermarkScalePercent, globalReportSetting.WartermarkSelectedPages);

            if (globalReportSetting.TextWatermark.Length > 0)
            {
                // GetBaseColor maps the name and falls back to DarkGray, so the color passed on is
                // never null.
                BaseColor baseColor = GetBaseColor(globalReportSetting.WatermarkColor);
                // Passing null as the font makes AddWatermarkText use Helvetica.
                AddWatermarkText(pdfReader, pdfStamper, globalReportSetting.TextWatermark, null, globalReportSetting.WatermarkFontSize, baseColor, globalReportSetting.WatermarkOpacity, globalReportSetting.WatermarkRotation, globalReportSetting.WatermarkTextXposition, globalReportSetting.WatermarkTextYposition,globalReportSetting.WartermarkSelectedPages);
            }
        }

        //--------------------------------
        // Add image to given pdf file
        //--------------------------------
        public static void AddImage(PdfStamper pdfStamper, PdfReader pdfReader, string imageFilePath, float xPosition, float yPosition, int  pageNo, float scalePerc = 0,string pagesSelected="")
        {
            try
            {
                // The page list is split at commas; each later page test looks up the page number
                // as text in this array.
                string[] arr = pagesSelected.ecToStringArray(',',false,true);
                PdfContentByte pdfContentByte;

                //-------------------------------
                // Get rectangle size of first page
                //-------------------------------
                Rectangle size = null;
                    // Only page 1's rotated size is read, so the default centre on every page
                    // comes from the first page, even if other pages differ in size.
                    size = pdfReader.GetPageSizeWithRotation(1);

                // The image is loaded once from the file's bytes and the same Image object is
                // placed on every chosen page.
                Image imagePdf = Image.GetInstance(imageFilePath.ecToByte());

                // count is 0-based here, so each page number is count+1.
                for (int count = 0; count < pdfReader.NumberOfPages; count++)
                {
                    // An empty pagesSelected selects every page; with "1,3" on a four-page file
                    // only pages 1 and 3 get the image.
                    if (pagesSelected != "" && arr.ecSearchString((count+1).ToString()) < 0)
                        continue;

                    // ScalePercent scales from the image's original size, so calling it again on
                    // each page does not shrink the image further.
                    if (scalePerc > 0)
                        imagePdf.ScalePercent(scalePerc);

                    // A valid pageNo puts the image on that page only, and setting count to
                    // NumberOfPages ends the loop after this pass. The selection test still runs
                    // first: with pageNo 3 and pagesSelected "2", page 1 is skipped, then page 3
                    // is stamped on the pass for page 2.
                    if (pageNo > 0 && pageNo <= pdfReader.NumberOfPages){
                        pdfContentByte = pdfStamper.GetOverContent(pageNo);
                        count = pdfReader.NumberOfPages;
                    }
                    else
                        pdfContentByte = pdfStamper.GetOverContent(count+1);

                    //-------------------------------------------
                    // Put image in center of page
                    //--------------------------------------------
                    if (xPosition < 1)
                        xPosition = size.Width / 2;
                    // Values below 1 mean centre; once replaced they stay set for later pages. A
                    // 612x792 point page gives x 306 and y 396.
                    if (yPosition < 1)
                        yPosition = size.Height / 2;

                    // SetAbsolutePosition places the image's lower-left corner at this point, so a
                    // centred point puts the image up and to the right of the true centre.
                    imagePdf.SetAbsolutePosition(xPosition, yPosition);

                    // Over-content is drawn above the page's existing content, so the image covers
                    // what lies under it.
                    pdfContentByte.AddImage(imagePdf);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //-----------------------------
        // Add test watermark to pdf file
        //-----------------------------
        public static void AddWatermarkText(PdfReader reader, PdfStamper stamper, string watermarkText, BaseFont watermarkFont, float watermarkFontSize , BaseColor watermarkFontColor, float watermarkFontOpacity, float watermarkRotation, float xPosition = 0, float yPosition = 0,string pagesSelected="")
        {
            PdfGState gState = null;
            PdfContentByte pdfContentByte = null;
            Rectangle size = null;

            // Same comma page filter as in AddImage; an empty string selects all pages.
            string[] arr = pagesSelected.ecToStringArray(',', false, true);
            int n=0;

            try
            {
                //-------------------------------
                // Get rectangle size of first page
                //-------------------------------
                    size = reader.GetPageSizeWithRotation(1);

                // A null font falls back to non-embedded Helvetica with CP1252 encoding.
                if (watermarkFont == null)
                {
                    watermarkFont = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                }

                // A null color falls back to blue; calls coming from the settings path never reach
                // this, because GetBaseColor never returns null.
                if (watermarkFontColor == null)
                {
                    watermarkFontColor = BaseColor.Blue;
                }

                // One graphics state is shared by all pages; PDF fill and stroke opacity run from
                // 0 for clear to 1 for solid.
                gState = new PdfGState();
                gState.FillOpacity = watermarkFontOpacity;
                gState.StrokeOpacity = watermarkFontOpacity;

                n = reader.NumberOfPages;
                // Pages run from 1 to n inclusive, matching iText's 1-based page numbers.
                for (int count=1;count<=n;count++)
                {
                    if (pagesSelected != "" && arr.ecSearchString(count.ToString()) < 0)
                        continue;
                    
                    pdfContentByte = stamper.GetOverContent(count);

                    // SaveState and RestoreState bracket the drawing so the opacity and fill color
                    // do not carry over into later over-content on the page.
                    pdfContentByte.SaveState();
                    // set transparency
                    pdfContentByte.SetGState(gState);
                    pdfContentByte.SetColorFill(watermarkFontColor);

                    pdfContentByte.BeginText();

                    pdfContentByte.SetFontAndSize(watermarkFont, watermarkFontSize);

                    pdfContentByte.SetTextMatrix(30, 30);
                    //-------------------------------------------
                    // Put text in center of page
                    //--------------------------------------------
                    if (xPosition < 1)
                        xPosition = size.Width / 2;
                    // As in AddImage, values below 1 fall back to the first page's centre and then
                    // stay fixed for the remaining pages.
                    if (yPosition < 1)
                        yPosition = size.Height / 2;

                    // The text is centred horizontally on x with its baseline at y, then rotated
                    // counter-clockwise by watermarkRotation degrees around that point.
                    pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, watermarkText, xPosition, yPosition, watermarkRotation);

                    pdfContentByte.EndText();

                    pdfContentByte.RestoreState();
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// images is one encoded image, which becomes a single full-page picture.
        /// </summary>
        public static void SaveImagesToPDF(string fileName, byte[] images, PageSettings pageSetting)
        {
            // Creates PDF file from images.
            Rectangle documentRectangle = new Rectangle(pageSetting.PaperSize.Width * 0.72f, pageSetting.PaperSize.Height * 0.72f);

            // PageSettings sizes and margins are in hundredths of an inch, and 0.72 turns them
            // into PDF points: Letter at 850x1100 becomes 612x792.
            Document document = new Document(documentRectangle,
                                                pageSetting.Margins.Left * 0.72f,
                                                pageSetting.Margins.Right * 0.72f,
                                                pageSetting.Margins.Top * 0.72f,
                                                pageSetting.Margins.Bottom * 0.72f);

            try
            {
                // FileMode.Create overwrites any existing file of that name.
                PdfWriter.GetInstance(document, new FileStream(fileName, FileMode.Create));

                document.Open();
                //-------------------
                // Creating Image
                //-------------------
                iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(images);

                //--------------------------
                // Image Positioning
                //---------------------------
                img.SetAbsolutePosition(document.TopMargin, document.LeftMargin);

                // Height and width are set separately to fill the area inside the margins, so the
                // image is stretched and its aspect ratio is not kept.
                img.ScaleAbsoluteHeight(document.PageSize.Height - document.TopMargin - document.BottomMargin);
                img.ScaleAbsoluteWidth(document.PageSize.Width - document.LeftMargin - document.RightMargin);

                document.Add(img);

                document.NewPage();
            }
            catch (DocumentException ex)
            {
                // DocumentException and IOException are only written to stderr; any other
                // exception escapes before document.Close runs.
                Console.Error.WriteLine(ex.Message);
            }
            catch (IOException ioe)
            {
                Console.Error.WriteLine(ioe.Message);
            }

            // Closing the document writes the finished PDF.
            document.Close();
        }


        /// <summary>
        /// Merge pdf files.
        /// </summary>
        /// <param name="fileNames">Source files.</param>
        /// <param name="targetPdf">Merged pdf file.</param>
        public static bool MergePDFs(IEnumerable<string> fileNames, string targetPdf,bool deleteSourceFiles=false)
        {
            // flag becomes false on any failure while adding files or closing the document; no
            // exception reaches the caller.
            bool flag =true;
            using (FileStream stream = new FileStream(targetPdf, FileMode.Create))
            {
                Document document = new Document();
                // PdfCopy copies source pages unchanged into the target stream.
                PdfCopy pdf = new PdfCopy(document, stream);
                PdfReader reader = null;
                try
                {
                    document.Open();
                    foreach (string file in fileNames)
                    {
                        // we create a reader for a certain document
                        reader = new PdfReader(file);
                        // Each source is copied whole and its reader closed before the optional
                        // delete, so a file is removed only after its pages were added.
                        pdf.AddDocument(reader);
                        reader.Close();
                        if(deleteSourceFiles)
                            File.Delete(file);
                        
                    }
                }
                catch(Exception ex)
                {
                    // On failure the output is left partial, and source files handled before the
                    // failing one may already be deleted.
                    flag = false;
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }
                finally
                {
                    if (document != null)
                    {
                        try
                        {
                            // iText throws on close when no page was added, for example with an
                            // empty fileNames list, and that also yields false.
                            document.Close();
                        }
                        catch
                        {
                            flag = false;
                        }
                    }
                }
            }

            return flag;

        }

        // merge pdf files
        public static void MergePDFs(List<string> InFiles, string OutFile,bool deleteInFiles=false)
        {
            // The nested usings dispose the copy, then the document, then the stream; unlike the
            // bool overload, any error here reaches the caller.
            using (var fs = new FileStream(OutFile, FileMode.Create))
            {
                using (var document = new Document())
                {
                    using (var pdf = new PdfCopy(document, fs))
                    {
                        document.Open();
                        
                        PdfReader reader =null;
                        PdfImportedPage page=null;

                        // A List<string> argument binds to this overload rather than the
                        // IEnumerable one, because it matches the parameter type exactly.
                        InFiles.ForEach((file) => {
                            reader = new PdfReader(file);

                            //you can retrieve the total number of pages and iterate them:
                            for (int i = 0; i < reader.NumberOfPages; i++)
                            {
                                // i runs from 0 while iText pages start at 1, hence i + 1.
                                page = pdf.GetImportedPage(reader, i + 1);
                                pdf.AddPage(page);
                            }
                            // FreeReader writes out what was taken from this reader and releases
                            // it before the reader is closed and the source is optionally deleted.
                            pdf.FreeReader(reader);
                            reader.Close();
                            if (deleteInFiles)
                                File.Delete(file);
                        });
                    }
                }
            }
        }


        // add list of pdf and create destination pdf
        public static void appendToDocument(List<string> sourcePDFList, string outputPdfPath)
        {
            // FileMode.Create overwrites an existing output file.
            System.IO.FileStream outputStream = new System.IO.FileStream(outputPdfPath, System.IO.FileMode.Create);

            //---------------------------
            // Create PDF Concat utility
            //---------------------------
            iTextSharp.text.pdf.PdfConcatenate pdfConcat = new iTextSharp.text.pdf.PdfConcatenate(outputStream);

            // READ EACH FILE
            foreach (string filePath in sourcePDFList)
            {
                // Paths that do not exist are skipped silently, so the output may hold fewer files
                // than the list.
                if (File.Exists(filePath))
                {
                    System.IO.FileStream fileStream = new System.IO.FileStream(filePath, 
                        System.IO.FileMode.Open);

                    PdfReader reader = new PdfReader(fileStream);

                    List<int> pages = new List<int>();
                    // Pages 1 to NumberOfPages are listed, so every page of the source is kept.
                    for (int i = 1; i < reader.NumberOfPages + 1; i++)
                    {
                        pages.Add(i);
                    }
                    reader.SelectPages(pages);

                    pdfConcat.AddPages(reader);

                    reader.Close();
                }
            }
            // Closing the concatenator finishes the output file.
            pdfConcat.Close();
        }

        // sample call: SelectPages("info.pdf", "1-2, 4, 7-", "out.pdf");
        public static void SelectPages(string inputPdf, string pageSelection, string outputPdf)
        {
            using (PdfReader reader = new PdfReader(inputPdf))
            {
                // The selection uses comma-separated pages and ranges; an open range such as "7-"
                // runs to the last page, so "1-2, 4, 7-" keeps pages 1, 2, 4 and 7 onward.
                reader.SelectPages(pageSelection);
                // No content is changed; the stamper just rewrites the reader's selected pages
                // into the new file.
                using (PdfStamper stamper = new PdfStamper(reader,File.Create(outputPdf)))
                {
                    stamper.Close();
                }
            }
        }

        //-------------------------
        // Base color for watermark
        //-------------------------
        public static BaseColor GetBaseColor(string color)
        {
            // Lower-casing makes the match case-insensitive; a null name throws here.
            color = color.ToLower();

            BaseColor baseColor = null;

            // "Red" gives red; any name not listed, such as "purple", gives DarkGray.
            if (color == "blue")
                baseColor = BaseColor.Blue;
            else if (color == "red")
                baseColor = BaseColor.Red;
            else if (color == "green")
                baseColor = BaseColor.Green;
            else if (color == "yellow")
                baseColor = BaseColor.Yellow;
            else if (color == "gray")
                baseColor = BaseColor.Gray;
            else if (color == "pink")
                baseColor = BaseColor.Pink;
            else if (color == "white")
                baseColor = BaseColor.White;
            else if (color == "orange")
                baseColor = BaseColor.Orange;
            else if (color == "black")
                baseColor = BaseColor.Black;
            else
                baseColor = BaseColor.DarkGray;

            return baseColor;
        }

        //--------------------------------
        // Set ToolTip for given field name
        //-------------------------------
        public static void SetToolTip(PdfReader pdfReader, string fieldName, string toolTip)
        {
            PdfDictionary pdfFormField;
            // Only the field's first merged dictionary, index 0, is read and changed.
            AcroFields.Item item = pdfReader.AcroFields.GetFieldItem(fieldName);

            pdfFormField = item.GetValue(0);

            // TU is the field's alternate name, which PDF viewers show as a tooltip. Only the
            // reader's in-memory objects change; the tooltip is saved only if a stamper later
            // writes this reader.
            pdfFormField.Put(PdfName.Tu, new PdfString(toolTip));
        }

        //--------------------------------
        // Get ToolTip  for given field name 
        //-------------------------------
        public static string GetToolTip(PdfReader pdfReader, string fieldName)
        {
            string _toolTip = "";
            try
            {
                AcroFields.Item item = pdfReader.AcroFields.GetFieldItem(fieldName);

                // A missing field or a field without TU throws, and the catch turns that into an
                // empty string.
                _toolTip= item.GetValue(0).Get(PdfName.Tu).ToString();

            }
            catch
            {

            }

            return _toolTip;
        }

        //--------------------------------
        // Get Export Value of CheckBox
        //-------------------------------
        public static string GetExportValue(PdfReader pdfReader, string fieldName)
        {
            try
            {
                AcroFields.Item item = pdfReader.AcroFields.GetFieldItem(fieldName);
                // Only the first widget is checked; each missing step in the appearance chain
                // returns null.
                PdfDictionary widget = item.GetWidget(0);
                if (widget == null) return null; PdfDictionary ap = widget.GetAsDict(PdfName.Ap);
                if (ap == null) return null;

                PdfDictionary n = ap.GetAsDict(PdfName.N);
                // The normal appearance dictionary keys the checkbox states; the first key other
                // than /Off is taken as the on-state name.
                if (n == null) return null; PdfName normalOn = n.Keys.FirstOrDefault(k => !k.Equals(PdfName.OFF));
                if (normalOn == null) return null;
                // Substring(1) drops the name's leading slash, so /Yes becomes "Yes".
                return normalOn.ToString().Substring(1);
            }
            catch (Exception ex)
            {
                // Any exception, such as an unknown field name, gives null rather than an error.
                return null;
            }
        }


        //--------------------------------
        // Convert pdf text to data table
        //-------------------------------
        public static DataTable ConvertPdfTextToDataTable(string path)
        {
            DataTable table = new DataTable();
            // The table has a single string column named "Text".
            table.ecAddDataColumn("Text", "String");

            using (PdfReader reader = new PdfReader(path))
            {
                var text = string.Empty;


                for (int page = 1; page <= reader.NumberOfPages; page++)
                {

                    // Text is extracted one page at a time in page order.
                    text = PdfTextExtractor.GetTextFromPage(reader, page); //Extracting the content from the different pages


                    // The page text is split at newlines, with the two flag arguments passed on to
                    // the split helper.
                    var lines = text.ecToStringArray('\n',true,true);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        DataRow row = table.NewRow();
                        row["Text"] = lines[i];
                        // Each line becomes one row; rows from all pages go into one table and no
                        // page number is kept.
                        table.Rows.Add(row);
                    }
                }
            }

            return table;
        }



    }
}
