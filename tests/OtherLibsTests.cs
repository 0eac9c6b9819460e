/*
 * Exercises the report and import adapters: Excel, Word and PDF templates filled from a small
 * DataSet, PDF text and CSV reading, path token replacement, formula evaluation and the tab page
 * collection. Each report test builds its template in memory with the library it targets. It then
 * runs the adapter into a file in a fresh temporary folder, reopens that file with the same
 * library and compares cells, rows, fields or page content. Modal windows opened by the Excel
 * adapter are closed by a ModalForms timer and recorded, so a run does not wait for a user. Each
 * folder is deleted in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using OfficeOpenXml;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace GarreNia.Tests
{
    // Part 003's report and import jobs over the outside-library replacements and packages in stubs/Other
    // (EPPlus, iTextSharp.LGPLv2.Core + compat, Novacode over OpenXml, LumenWorks CSV, Evaluant over NCalc).
    // The adapters are internal: GarreNia.csproj needs <InternalsVisibleTo Include="GarreNia.Tests" />.
    public class OtherLibsTests
    {
        static string NewFolder()
        {
            // A GUID in the name keeps each test's files apart from every other test's.
            var root = Path.Combine(Path.GetTempPath(), "olt" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            return root;
        }

        /// <summary>
        /// Header has one row, for placeholders such as Header.Customer; Orders has three rows, to
        /// fill a template table.
        /// </summary>
        static DataSet Orders()
        {
            var ds = new DataSet();
            var header = ds.Tables.Add("Header");
            header.Columns.Add("Customer", typeof(string));
            header.Rows.Add("Smith, J");
            var orders = ds.Tables.Add("Orders");
            orders.Columns.Add("Item", typeof(string));
            orders.Columns.Add("Qty", typeof(int));
            orders.Rows.Add("Pen", 2);
            orders.Rows.Add("Ink", 5);
            orders.Rows.Add("Pad", 7);
            return ds;
        }

        [Fact]
        public void ExcelTemplateGetsATableRowPerDataRowAndItsPlaceholderFilled()
        {
            var root = NewFolder();
            try
            {
                byte[] template;
                using (var p = new ExcelPackage())
                {
                    var ws = p.Workbook.Worksheets.Add("Report");
                    ws.Cells["A1"].Value = "Item";
                    ws.Cells["B1"].Value = "Qty";
                    // The table covers the header row and one template row, A1 to B2.
                    ws.Tables.Add(new ExcelAddressBase(1, 1, 2, 2), "Orders");
                    // The template row's number format, checked below on the last filled row.
                    ws.Cells["B2"].Style.Numberformat.Format = "0.00";
                    ws.Cells["D1"].Value = "Customer: @{Header.Customer}";
                    // a grid key, which no report viewer is here to evaluate
                    ws.Cells["D2"].Value = "{Grid.Orders.Qty}";
                    template = p.GetAsByteArray();
                }
                string output = Path.Combine(root, "out.xlsx");

                var messages = new List<string>();
                // Records each modal window's title as it is closed.
                Timer closer = ModalForms.CloseAsTheyShow(f => messages.Add(f.Text));
                DataTable macroSchema;
                try
                {
                    // Only the template bytes, the DataSet and the output path are given; the
                    // other inputs are null.
                    new ExcelReportAdapter().FillExelTemplate(template, null, Orders(), null, null, output, out macroSchema);
                }
                finally
                {
                    closer.Dispose();
                }
                // Exactly one modal window appears, and its title names the sheet.
                Assert.Equal(new[] { "Excel Replace Placeholder: Report" }, messages);

                using (var p = new ExcelPackage(new FileInfo(output)))
                {
                    var ws = p.Workbook.Worksheets["Report"];
                    // The table grows from one template row to one row per data row: the header
                    // plus three rows ends at row 4.
                    Assert.Equal("A1:B4", ws.Tables["Orders"].Address.Address);
                    Assert.Equal(new object[] { "Pen", "Ink", "Pad" }, new[] { ws.Cells["A2"].Value, ws.Cells["A3"].Value, ws.Cells["A4"].Value });
                    Assert.Equal(new[] { 2.0, 5.0, 7.0 }, new[] { ws.Cells["B2"].Value, ws.Cells["B3"].Value, ws.Cells["B4"].Value }.Select(Convert.ToDouble));
                    // The template row's format is carried down to the last added row.
                    Assert.Equal("0.00", ws.Cells["B4"].Style.Numberformat.Format);
                    // The placeholder is replaced inside its surrounding text by the Header
                    // table's only row.
                    Assert.Equal("Customer: Smith, J", ws.Cells["D1"].Value);
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ExcelPictureWithoutResolutionIsStillPlacedInItsCell()
        {
            var root = NewFolder();
            try
            {
                byte[] template;
                using (var p = new ExcelPackage())
                {
                    var ws = p.Workbook.Worksheets.Add("Report");
                    ws.Cells["A1"].Value = "Item";
                    ws.Cells["B1"].Value = "Photo";
                    // The second column is the picture column; its data is a byte array.
                    ws.Tables.Add(new ExcelAddressBase(1, 1, 2, 2), "Photos");
                    template = p.GetAsByteArray();
                }
                var ds = new DataSet();
                var photos = ds.Tables.Add("Photos");
                photos.Columns.Add("Item", typeof(string));
                photos.Columns.Add("Photo", typeof(byte[]));
                var bmp = new MemoryStream();
                new System.Drawing.Bitmap(40, 30).Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);   // read back with 0 DPI under Mono
                photos.Rows.Add("Pen", bmp.ToArray());
                string output = Path.Combine(root, "out.xlsx");

                DataTable macroSchema;
                new ExcelReportAdapter().FillExelTemplate(template, null, ds, null, null, output, out macroSchema);

                using (var p = new ExcelPackage(new FileInfo(output)))
                {
                    var picture = p.Workbook.Worksheets["Report"].Drawings.Single();
                    // Drawing anchors count from zero, so row 1 and column 1 are cell B2, the
                    // Photo cell of the first data row.
                    Assert.Equal(new[] { 1, 1 }, new[] { picture.From.Row, picture.From.Column });
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ExcelTwoPicturesInOneRowAreBothPlaced()
        {
            var root = NewFolder();
            try
            {
                byte[] template;
                using (var p = new ExcelPackage())
                {
                    var ws = p.Workbook.Worksheets.Add("Report");
                    ws.Cells["A1"].Value = "Front";
                    ws.Cells["B1"].Value = "Back";
                    ws.Tables.Add(new ExcelAddressBase(1, 1, 2, 2), "Photos");
                    template = p.GetAsByteArray();
                }
                var ds = new DataSet();
                var photos = ds.Tables.Add("Photos");
                photos.Columns.Add("Front", typeof(byte[]));
                photos.Columns.Add("Back", typeof(byte[]));
                var bmp = new MemoryStream();
                new System.Drawing.Bitmap(40, 30).Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
                photos.Rows.Add(bmp.ToArray(), bmp.ToArray());
                string output = Path.Combine(root, "out.xlsx");

                DataTable macroSchema;
                new ExcelReportAdapter().FillExelTemplate(template, null, ds, null, null, output, out macroSchema);

                using (var p = new ExcelPackage(new FileInfo(output)))
                    Assert.Equal(new[] { 0, 1 }, p.Workbook.Worksheets["Report"].Drawings.Select(d => d.From.Column).OrderBy(c => c));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ExcelMapColumnSchemaFillsATableAndItsClone()
        {
            var root = NewFolder();
            try
            {
                byte[] template;
                using (var p = new ExcelPackage())
                {
                    var ws = p.Workbook.Worksheets.Add("Report");
                    // Writes two copies of the same header, one at columns A and B and one at D
                    // and E.
                    foreach (var at in new[] { 1, 4 })
                    {
                        ws.Cells[1, at].Value = "Item";
                        // The data table has no MapColumn1 column; its second column is Jan, which
                        // the map table below maps.
                        ws.Cells[1, at + 1].Value = "MapColumn1";
                    }
                    ws.Tables.Add(new ExcelAddressBase(1, 1, 2, 2), "Sales");
                    // The clone table's name starts with the source table's name.
                    ws.Tables.Add(new ExcelAddressBase(1, 4, 2, 5), "SalesClone");
                    template = p.GetAsByteArray();
                }
                var ds = new DataSet();
                var sales = ds.Tables.Add("Sales");
                sales.Columns.Add("Item", typeof(string));
                sales.Columns.Add("Jan", typeof(int));
                sales.Rows.Add("Pen", 2);
                var map = ds.Tables.Add("SalesMapColumn");
                foreach (var c in new[] { "ExcelColumnName", "ExcelColumnTitle", "ExcelColumnGroupTitle", "ExcelTableColumnName" }) map.Columns.Add(c, typeof(string));
                // Maps the data column Jan to itself, with the title January under the group title
                // Q1.
                map.Rows.Add("Jan", "January", "Q1", "Jan");
                string output = Path.Combine(root, "out.xlsx");

                DataTable macroSchema;
                new ExcelReportAdapter().FillExelTemplate(template, null, ds, null, null, output, out macroSchema);

                using (var p = new ExcelPackage(new FileInfo(output)))
                {
                    var ws = p.Workbook.Worksheets["Report"];
                    // Both tables get the Pen row and its quantity, so the clone is filled from
                    // the same data as Sales.
                    Assert.Equal(new object[] { "Pen", "Pen" }, new[] { ws.Cells["A2"].Value, ws.Cells["D2"].Value });
                    Assert.Equal(new[] { 2.0, 2.0 }, new[] { ws.Cells["B2"].Value, ws.Cells["E2"].Value }.Select(Convert.ToDouble));
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // Fills a "Sales" table from three sales rows, laid out by a "SalesSchema" table of "Key=Value" rows, and gives
        // the sheet below the table header as "A|B|C|D" lines (formulas as "=..."). A failing fill shows its error in a
        // message box: it is closed as it shows, and the test fails with its text.
        static string[] GroupedSales(params string[] schema)
        {
            var root = NewFolder();
            try
            {
                byte[] template;
                using (var p = new ExcelPackage())
                {
                    var ws = p.Workbook.Worksheets.Add("Report");
                    string[] columns = { "Region", "Branch", "Item", "Amount" };
                    for (int c = 0; c < columns.Length; c++) ws.Cells[1, c + 1].Value = columns[c];
                    // One header row and one template row for the grouped data.
                    ws.Tables.Add(new ExcelAddressBase(1, 1, 2, 4), "Sales");
                    var keys = p.Workbook.Worksheets.Add("Keys");
                    keys.Cells["A1"].Value = "Key";
                    keys.Cells["B1"].Value = "Value";
                    for (int r = 0; r < schema.Length; r++)
                    {
                        // Splits at every '=' and keeps only the text between the first and second
                        // one; "Group2HeaderText=" gives an empty value.
                        keys.Cells[r + 2, 1].Value = schema[r].Split('=')[0];
                        keys.Cells[r + 2, 2].Value = schema[r].Split('=')[1];
                    }
                    // The schema table covers the header plus one row per setting.
                    keys.Tables.Add(new ExcelAddressBase(1, 1, schema.Length + 1, 2), "SalesSchema");
                    template = p.GetAsByteArray();
                }
                var ds = new DataSet();
                var sales = ds.Tables.Add("Sales");
                foreach (var c in new[] { "Region", "Branch", "Item" }) sales.Columns.Add(c, typeof(string));
                sales.Columns.Add("Amount", typeof(int));
                // Three rows in region North: branch N1 with Ink and Pen, and branch N2 with Pen.
                sales.Rows.Add("North", "N1", "Ink", 5);
                sales.Rows.Add("North", "N1", "Pen", 2);
                sales.Rows.Add("North", "N2", "Pen", 7);
                string output = Path.Combine(root, "out.xlsx");
                var messages = new List<string>();
                // Records the message text, not the title, so a failing fill's error shows in the
                // assertion.
                Timer closer = ModalForms.CloseAsTheyShow(f => messages.Add(ModalForms.Text(f)));

                DataTable macroSchema;
                try
                {
                    new ExcelReportAdapter().FillExelTemplate(template, null, ds, null, null, output, out macroSchema);
                }
                finally
                {
                    closer.Dispose();
                }

                Assert.Empty(messages);
                using (var p = new ExcelPackage(new FileInfo(output)))
                {
                    var ws = p.Workbook.Worksheets["Report"];
                    // Range(2, End.Row - 1) gives rows 2 through the last used row, skipping the
                    // header.
                    return Enumerable.Range(2, ws.Dimension.End.Row - 1)
                        .Select(r => string.Join("|", Enumerable.Range(1, 4).Select(c => ws.Cells[r, c].Formula.Length > 0 ? "=" + ws.Cells[r, c].Formula : ws.Cells[r, c].Text)))
                        .ToArray();
                }
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        // Sales grouped by region, branch and item: (a) a Group2 total with no Group1 total fills, each branch footer
        // adding up its item footers; (b) the rows after an item footer follow Group3SpacingAfterFooter, not the
        // Group2 setting; (c) each branch header and item header and footer shows its own group's values, not the
        // first group's.
        [Fact]
        public void ExcelThreeGroupLevelsGetTheirOwnTotalsSpacingAndTexts()
        {
            // The region and branch footers have no text here, but a three-level layout reads their positions.
            string[] layout = { "Group1Key=Region", "Group2Key=Branch", "Group3Key=Item", "Group2HeaderText={Branch}", "Group2HeaderTextPosition=A",
                                "Group3HeaderText={Item}", "Group3HeaderTextPosition=C", "Group3FooterText={Item} total", "Group3FooterTextPosition=C",
                                "Group2FooterTextPosition=C", "Group1FooterTextPosition=C" };

            // (a) one Group2 total column and no Group1 one: each branch footer adds up its item footers
            string[] rows = GroupedSales(layout.Concat(new[] { "Group2TotalColumnName=Amount", "Group3TotalColumnName=Amount" }).ToArray());
            // Branch N1 has two item groups whose footers hold their totals in D5 and D9, so its
            // footer adds both; N2 has only Pen, whose total is in D15.
            Assert.Equal(new[] { "|||=D5+D9", "|||=D15" }, rows.Where(r => r.StartsWith("|||=")));

            // (b) after the first item footer: the blank row the footer writer always leaves, then one row of spacing
            rows = GroupedSales(layout.Concat(new[] { "Group3SpacingAfterFooter=1" }).ToArray());
            // Starting at the first row ending " total|", the first item footer, this counts the
            // blank rows right after it.
            Assert.Equal(2, rows.SkipWhile(r => !r.EndsWith(" total|")).Skip(1).TakeWhile(r => r == "|||").Count());

            // (c) the branch headers and the item headers and footers, in order
            rows = GroupedSales(layout);
            // Data rows (starting "North|") and blank rows are dropped, leaving headers and
            // footers; the second branch header reads N2, not N1.
            Assert.Equal(new[] { "N1|||", "||Ink|", "||Ink total|", "||Pen|", "||Pen total|", "N2|||", "||Pen|", "||Pen total|" },
                rows.Where(r => !r.StartsWith("North|") && r != "|||"));
            // and, with two levels (no branch header), the branch footers
            rows = GroupedSales("Group1Key=Region", "Group2Key=Branch", "Group2HeaderText=", "Group2FooterText={Branch} total", "Group2FooterTextPosition=C", "Group1FooterTextPosition=C");
            // With Group2HeaderText empty there are no branch headers, and each footer in column C
            // names its own branch.
            Assert.Equal(new[] { "||N1 total|", "||N2 total|" }, rows.Where(r => r.EndsWith(" total|")));
        }

        // A .docx with "{Header.Customer}" split over two runs and a table captioned "Orders" (one bold header row, one
        // body row holding template text, then the given footer rows).
        static byte[] WordTemplate(string description = "_withheader", params string[] footers)
        {
            var ms = new MemoryStream();
            using (var doc = WordprocessingDocument.Create(ms, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = doc.AddMainDocumentPart();
                // A plain cell; bold puts its text in a bold run, which WordTableRows marks with
                // "*".
                Func<string, W.TableCell> cell = s => new W.TableCell(new W.Paragraph(new W.Run(new W.Text(s))));
                Func<string, W.TableCell> bold = s => new W.TableCell(new W.Paragraph(new W.Run(new W.RunProperties(new W.Bold()), new W.Text(s))));
                var table = new W.Table(
                    new W.TableProperties(new W.TableCaption { Val = "Orders" }, new W.TableDescription { Val = description }),
                    new W.TableGrid(new W.GridColumn { Width = "2000" }, new W.GridColumn { Width = "2000" }),
                    new W.TableRow(bold("Item"), bold("Qty")),
                    new W.TableRow(cell("item"), cell("qty")));
                foreach (string footer in footers) table.Append(new W.TableRow(cell(footer), cell("")));
                main.Document = new W.Document(new W.Body(
                    new W.Paragraph(new W.Run(new W.Text("Customer: {Header.")), new W.Run(new W.RunProperties(new W.Bold()), new W.Text("Customer}"))),
                    table));
            }
            // Read after the using block, so the package has written the whole document to the
            // stream.
            return ms.ToArray();
        }

        // The table rows of a filled .docx as "cell|cell", with "*" after a row that has bold text.
        static string[] WordTableRows(string file)
        {
            using (var doc = WordprocessingDocument.Open(file, false))
                return doc.MainDocumentPart.Document.Body.Elements<W.Table>().Single().Elements<W.TableRow>()
                    .Select(r => string.Join("|", r.Elements<W.TableCell>().Select(c => c.InnerText)) + (r.Descendants<W.Bold>().Any() ? "*" : "")).ToArray();
        }

        [Fact]
        public void WordTemplateGetsPlaceholdersReplacedAndATableRowPerDataRow()
        {
            var root = NewFolder();
            // NumberFormat is a global, so its value is saved here and restored in the finally
            // block.
            string numberFormat = GlobalVariable.NumberFormat;
            try
            {
                string output = Path.Combine(root, "out.docx");
                // Two decimals with a thousands separator, so quantity 2 shows as "2.00".
                GlobalVariable.NumberFormat = "{0:#,0.00}";

                new WordReportAdapter().FillWordTemplate(WordTemplate(), Orders(), null, null, output);

                using (var doc = WordprocessingDocument.Open(output, false))
                {
                    var body = doc.MainDocumentPart.Document.Body;
                    Assert.Equal("Customer: Smith, J", body.Elements<W.Paragraph>().First().InnerText);
                }
                // The header row keeps its bold mark, and each Orders row gets its own table row.
                Assert.Equal(new[] { "Item|Qty*", "Pen|2.00", "Ink|5.00", "Pad|7.00" }, WordTableRows(output));

                // two footer rows stay below the data; with no data the header stays and the body row goes
                // (the second names the company with the token's parenthesised form)
                new WordReportAdapter().FillWordTemplate(WordTemplate("_withheader_withfooter2", "Total", "Signed @CoName.ToUpper()"), Orders(), null, null, output);
                // Both footers follow the data rows, and the token is replaced by the company name
                // in upper case.
                Assert.Equal(new[] { "Item|Qty*", "Pen|2.00", "Ink|5.00", "Pad|7.00", "Total|", "Signed " + GlobalVariable.CoName.ToUpper() + "|" }, WordTableRows(output));
                DataSet noOrders = Orders();
                noOrders.Tables["Orders"].Rows.Clear();
                new WordReportAdapter().FillWordTemplate(WordTemplate(), noOrders, null, null, output);
                // With no data rows only the header row remains; the template body row is removed.
                Assert.Equal(new[] { "Item|Qty*" }, WordTableRows(output));
            }
            finally
            {
                GlobalVariable.NumberFormat = numberFormat;
                Directory.Delete(root, true);
            }
        }

        // The report container the adapters ask for the report's global setting and for expressions.
        class ReportContainer : IReportViewer
        {
            /// <summary>
            /// Returned by GlobalReportSetting, so each test chooses flattening and watermark
            /// through it.
            /// </summary>
            public GlobalSetting Setting;
            public event PrintPreviewEventHandler PrintButtonClick;
            public event PrintPreviewEventHandler PrintPreviewButtonClick;
            /// <summary>
            /// These members throw NotSupportedException, so the PDF tests pass only when the
            /// adapter leaves them uncalled.
            /// </summary>
            public Microsoft.Reporting.WinForms.ReportViewer GetReportViewerForRdlc(string reportCaption) { throw new NotSupportedException(); }
            public void ShowReport(Microsoft.Reporting.WinForms.ReportViewer rdlcReporViewer) { throw new NotSupportedException(); }
            public CrystalDecisions.Windows.Forms.CrystalReportViewer ShowReportViewerForCrystalReports(CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument, string reportCaption) { throw new NotSupportedException(); }
            public void ShowHyperlinkExplorer(string[] urls) { throw new NotSupportedException(); }
            public DataSet Datasource { get; set; }
            public GlobalSetting GlobalReportSetting { get { return Setting; } }
            /// <summary>
            /// Returns the formula text unchanged, cast to the requested type.
            /// </summary>
            public T EvaluateExpression<T>(string formula) { return (T)(object)formula; }
            public T UnderlyingDataSource<T>(string dataGridName, bool currentRowsOnly) { throw new NotSupportedException(); }
        }

        static byte[] PdfForm()
        {
            var ms = new MemoryStream();
            var document = new iTextSharp.text.Document();
            var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, ms);
            document.Open();
            document.Add(new iTextSharp.text.Paragraph("Order form"));
            // The field names match data columns: Customer is in Header and Qty in Orders.
            var customer = new iTextSharp.text.pdf.TextField(writer, new iTextSharp.text.Rectangle(100, 700, 300, 720), "Customer");
            writer.AddAnnotation(customer.GetTextField());
            var qty = new iTextSharp.text.pdf.TextField(writer, new iTextSharp.text.Rectangle(100, 650, 300, 670), "Qty");
            writer.AddAnnotation(qty.GetTextField());
            // Closing the document finishes writing it into the stream.
            document.Close();
            return ms.ToArray();
        }

        static GlobalSetting Setting(string flattening, string watermark)
        {
            var gs = new GlobalSetting();
            gs.ReportCatalogID = "R1";
            // "Y" flattens the filled form in the test below; "N" keeps its fields.
            gs.FormFlattening = flattening;
            gs.TextWatermark = watermark;
            return gs;
        }

        /// <summary>
        /// An empty definition table with only the two column names, so no extra text is placed.
        /// </summary>
        static DataView NoDataDefinition()
        {
            var t = new DataTable();
            t.Columns.Add("ObjectName");
            t.Columns.Add("TextExp");
            return t.DefaultView;
        }

        [Fact]
        public void PdfFormFieldsAreFilledFromTheDataSet()
        {
            var root = NewFolder();
            try
            {
                string output = Path.Combine(root, "out.pdf");
                var container = new ReportContainer { Setting = Setting("N", "") };

                new PdfReportAdapter().FillPdfTemplate("R1", PdfForm(), container, Orders(), null, NoDataDefinition(), output, null);

                var reader = new iTextSharp.text.pdf.PdfReader(output);
                // Customer comes from Header's only row.
                Assert.Equal("Smith, J", reader.AcroFields.GetField("Customer"));
                // Qty comes from the first Orders row, 2, stored as text.
                Assert.Equal("2", reader.AcroFields.GetField("Qty"));
                reader.Close();
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void FlattenedPdfHasNoFieldsLeftAndCarriesTheWatermark()
        {
            var root = NewFolder();
            try
            {
                string output = Path.Combine(root, "out.pdf");
                var container = new ReportContainer { Setting = Setting("Y", "DRAFT") };

                new PdfReportAdapter().FillPdfTemplate("R1", PdfForm(), container, Orders(), null, NoDataDefinition(), output, null);

                var reader = new iTextSharp.text.pdf.PdfReader(output);
                // Flattening leaves no form fields in the output.
                Assert.Empty(reader.AcroFields.Fields);
                // The watermark text can be extracted from page 1.
                Assert.Contains("DRAFT", iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, 1));
                reader.Close();
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void PdfImageColumnIsDrawnOverItsFieldRectangle()
        {
            var root = NewFolder();
            try
            {
                var form = new MemoryStream();
                var document = new iTextSharp.text.Document();
                var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, form);
                document.Open();
                document.Add(new iTextSharp.text.Paragraph("Badge"));
                // The field rectangle is 200 wide and 100 high, with its lower left corner at
                // (100, 500).
                writer.AddAnnotation(new iTextSharp.text.pdf.TextField(writer, new iTextSharp.text.Rectangle(100, 500, 300, 600), "Photo").GetTextField());
                document.Close();
                var png = new MemoryStream();
                // A 20 by 10 picture has the field's 2:1 ratio, so scaling by 10 fills the field
                // exactly.
                new System.Drawing.Bitmap(20, 10).Save(png, System.Drawing.Imaging.ImageFormat.Png);
                var ds = new DataSet();
                ds.Tables.Add("Staff").Columns.Add("Photo", typeof(byte[]));
                ds.Tables[0].Rows.Add(png.ToArray());
                string output = Path.Combine(root, "out.pdf");

                new PdfReportAdapter().FillPdfTemplate("R1", form.ToArray(), new ReportContainer { Setting = Setting("N", "") }, ds, null, NoDataDefinition(), output, null);

                var reader = new iTextSharp.text.pdf.PdfReader(output);
                // scaled to fit 200 x 100 and placed at the field's lower left corner (100, 500)
                Assert.Contains("200 0 0 100 100 500 cm", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1)));
                reader.Close();
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TextPdfWithSubsetFontsGivesOneTextRowALine()
        {
            // Made by soffice --headless --convert-to pdf from a two-line .txt: its embedded subset font numbers the
            // glyphs 1, 2, 3..., and only the font's ToUnicode map gives the letters.
            string file = Path.Combine(Path.GetDirectoryName(typeof(OtherLibsTests).Assembly.Location), "Data", "LibreOfficeText.pdf");

            // Each text line of the page becomes one row of the Text column.
            DataTable t = PdfHelper.ConvertPdfTextToDataTable(file);

            Assert.Equal(new object[] { "Rent 500", "Tax 12" }, t.Rows.Cast<DataRow>().Select(r => r["Text"]).ToArray());
        }

        [Fact]
        public void CsvWithQuotedCommaIsReadIntoColumnsByHeader()
        {
            var root = NewFolder();
            try
            {
                string file = Path.Combine(root, "orders.csv");
                // The first data row's quoted fields hold a comma and doubled quotes; the second
                // row has an empty Note.
                File.WriteAllText(file, "Name,Note,Qty\r\n\"Smith, J\",\"Say \"\"hi\"\"\",2\r\nLee,,5\r\n");

                // Comma delimiter, first line as header, and no progress window.
                DataTable t = CsvHelper.CopyCSVDataUsingLumen(file, ',', hasHeader: true, showProgress: false);

                Assert.Equal(new[] { "Name", "Note", "Qty" }, t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                Assert.Equal(2, t.Rows.Count);
                // Values come back as strings, with the enclosing quotes removed and doubled
                // quotes made single.
                Assert.Equal(new object[] { "Smith, J", "Say \"hi\"", "2" }, t.Rows[0].ItemArray);
                // An empty field gives an empty string.
                Assert.Equal(new object[] { "Lee", "", "5" }, t.Rows[1].ItemArray);
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void AppPathOfReportTemplatesIsTheProgramFolder()
        {
            // The report catalog names its templates "@AppPath\Reports\..."; under Mono the program's
            // code base is file:///..., which must give an absolute folder, not a relative one.
            string path = @"@AppPath\Reports\JournalVoucher.xlsx".ecReplaceGlobalVariables();

            string folder = Path.GetDirectoryName(typeof(ExcelReportAdapter).Assembly.Location);
            // Backslashes become the platform separator before comparing, so the check also holds
            // off Windows.
            Assert.Equal(Path.Combine(folder, "Reports", "JournalVoucher.xlsx"), path.Replace('\\', Path.DirectorySeparatorChar));
        }

        [Fact]
        public void FormulaIsEvaluated()
        {
            var parser = new ecParser();

            // 2 + 3 * 4 is 14, since multiplication binds first, so the condition is true.
            Assert.Equal("big", parser.EvaluateExpression("if(2 + 3 * 4 > 10, 'big', 'small')"));
            // (1 + 2) * 4 is 12, and 12 / 8 gives "1.5".
            Assert.Equal("1.5", parser.ParseNumericExp("(1 + 2) * 4 / 8"));
            // The sum 5 comes back written with two decimals.
            Assert.Equal("5.00", parser.EvaluateExpression("2 + 3.RoundOff"));

            // A formula over a dataset given to the parser, with no screen behind it.
            var ds = new DataSet();
            ds.Tables.Add("T").Columns.Add("Amount", typeof(decimal));
            ds.Tables[0].Rows.Add(12.5m);
            // The parser reads {DataSet...} references from this DataSet.
            parser.DataSet = ds;
            // 12.5 * 2 gives "25", written without decimals.
            Assert.Equal("25", parser.EvaluateExpression("{DataSet.T.Amount.Value} * 2"));
        }

        [Fact]
        public void ClosingTheSelectedTabShowsTheTabAfterItAndClosingAnotherKeepsTheSelection()
        {
            using (var form = new Form())
            {
                var pages = new TabPages.PageCollection();
                form.Controls.Add(pages);
                // Each page is built with its key twice, and ToolTip reads that key back below.
                foreach (string key in new[] { "A", "B", "C" }) pages.Add(new TabPages.TabPage(key, new Panel(), key));
                form.Show();
                // Selected before subscribing, so only the close below can raise the event.
                pages.CurrentPage = pages[1];
                TabPages.TabPage raised = null;
                pages.CurrentPageChanged += (current, previous) => raised = current;

                // Closing the selected middle page selects the page after it, C, shows it and
                // raises the event once with C.
                pages[1].Close();
                Assert.Equal("C", pages.CurrentPage.ToolTip);
                Assert.True(pages.CurrentPage.Visible);
                Assert.Same(pages.CurrentPage, raised);

                // Closing a page that is not selected leaves C current and visible.
                pages[0].Close();
                Assert.Equal("C", pages.CurrentPage.ToolTip);
                Assert.True(pages.CurrentPage.Visible);
            }
        }
    }
}
