using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;

namespace GarreNia.Tests
{
    // Slips mended in a screen's own jobs, through part 003's code: the saved command default, the
    // pivot's catalog row, a photo kept as a file, and the folder of a path.
    public class ScreenSlipsTests
    {
        // A form's private control, as the user reaches it on the screen.
        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void TheSavedCommandDefaultIsTheCommandTheScreenShows()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                // stored as the Command label's double-click stores it: the command's FilePath
                DataSetFactory.ExecuteStoredProcedure<string>("sp_UpdateEC_CommandLineInterfaceDefault",
                    ecExtender.ecToStringArray("UserID, GroupID, FilePath"), new[] { "DEMO", "JV", "eSubmission" });
                new RecordViewerAdapter(viewer, "VTJV", "JV", "", true);
                Assert.Equal("eSubmission", viewer.CommandLineContainer.SelectedValue);
            }
        }

        [Fact]
        public void FlexPivotAfterAnotherReportTakesItsOwnCatalogRow()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                new RecordViewerAdapter(viewer, "VTJV", "JV", "", true);
                ecFunctionStatic.SetGlobalVarialeReportFilesDataTable();   // as the main container does at its start
                GlobalVariable.ShowGlobalSettings = false;
                var reports = new ReportViewerAdapter(viewer);
                // a settings form left open by an earlier report keeps the catalogs read so far
                typeof(ReportViewerAdapter).GetField("globalSetting1", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(reports, GlobalSetting.Instance());
                reports.LoadReportDocument("JV-CR");
                reports.LoadReportDocument("JV-FP");
                using (FlexPivotViewer pivot = FlexPivotViewer.Instance("JV-FP"))
                {
                    Assert.Equal("Journal lines - FlexPivot", pivot.Text);
                    var grid = (DataGridView)Field(pivot, "dataGridViewPivot");
                    Assert.NotEmpty(((DataTable)grid.DataSource).Rows);
                }
                T10ReportViewer.Instance().Dispose();
                GlobalSetting.Instance().Dispose();
            }
        }

        // Reports loaded with no settings form open: a catalog with no report document rows says so; the voucher's flexible
        // report converted to PDF is shown in the report's viewer.
        [Fact]
        public void ReportsWithoutTheSettingsFormReportAMissingDocumentAndShowAFlexReportPdf()
        {
            bool showPdf = GlobalVariable.ShowPdfInFlexReport;
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataSetFactory.ExecuteNonQuery("UPDATE ec_ReportFile SET ConvertOutputToPDF = 1 WHERE ReportID = 'RF-FR'");
                new RecordViewerAdapter(viewer, "VTJV", "JV", "", true);
                GlobalVariable.ShowGlobalSettings = false;
                GlobalVariable.ShowPdfInFlexReport = true;
                var messages = new System.Collections.Generic.List<string>();
                Timer closer = ModalForms.CloseAsTheyShow(f => messages.Add(ModalForms.Text(f)));
                try
                {
                    new ReportViewerAdapter(viewer).LoadReportDocument("JV-NONE");
                    Assert.Equal(new[] { "No report document was found for report catalog id 'JV-NONE'" }, messages);

                    new ReportViewerAdapter(viewer).LoadReportDocument("JV-FR");
                    using (FlexReportViewer shown = FlexReportViewer.Instance("JV-FR"))
                        Assert.True(shown.Visible);
                }
                finally
                {
                    closer.Dispose();
                    GlobalVariable.ShowPdfInFlexReport = showPdf;
                }
            }
        }

        // Yearly numbering of vouchers keyed with the prefix JV (as ec_ColumnPad gives it): a new voucher continues the
        // series of its year, read after the prefix.
        [Fact]
        public void YearlyNumberingWithAPrefixContinuesTheSeriesOfTheYear()
        {
            using (new SchemaTests())
            {
                DataSetFactory.ExecuteNonQuery("INSERT INTO gl_JVHeader (JVNo, JVDate, Particulars) VALUES ('JV2026000007', '2026-03-01', 'Seventh of the year')");
                var ds = new DataSet();
                DataTable header = ds.Tables.Add("JVHEADER");
                header.Columns.Add("JVNO");
                header.Columns.Add("JVDATE", typeof(System.DateTime));
                header.Rows.Add(null, new System.DateTime(2026, 5, 4));
                var numbering = new DocumentNumberingSystem
                {
                    DatasetTableName = "JVHEADER", SourceTableName = "GL_JVHEADER", NumberingMode = "Y", DateGLColumn = "JVDATE",
                    PrimaryKey = "JVNO", AdditionKey = new string[0], DefinedLengthPrimaryKey = 6, PrimaryKeyPadChr = "0", PrimaryKeyPrefix = "JV"
                };
                numbering.RenumberPrimaryKey(null, ref ds);
                Assert.Equal("JV2026000008", header.Rows[0]["JVNO"]);
            }
        }

        [Fact]
        public void APhotoKeptOnlyAsAFilePathIsReadFromTheFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });
                using (new SchemaTests())
                {
                    using (var conn = new SqlConnection(GlobalVariable.DataConnString))
                    using (var cmd = new SqlCommand("INSERT INTO mf_Photo (PhotoID, PhotoDesc, PhotoPath) VALUES (@id, @desc, @path)", conn))
                    {
                        cmd.Parameters.AddWithValue("@id", "PH-FILE");
                        cmd.Parameters.AddWithValue("@desc", "Scan kept as a file");
                        cmd.Parameters.AddWithValue("@path", file);
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    DataTable photos = DataSetFactory.ExecuteQueryWithImageField<DataTable>("Table1",
                        "SELECT Photo, PhotoID, PhotoPath FROM mf_Photo WHERE PhotoID = 'PH-FILE'", "", "Photo", "PhotoPath");
                    Assert.Equal(File.ReadAllBytes(file), (byte[])photos.Rows[0]["Photo"]);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Actions PdfImportUtility, a PDF form into the voucher header: the form has no JVNo, so its record goes in
        // through the header grid as a typed one does, the screen numbers it, and Save writes it.
        [Fact]
        public void APdfFormWithoutTheKeyImportsAsANumberedVoucher()
        {
            string file = Path.GetTempFileName() + ".pdf";
            var document = new iTextSharp.text.Document();
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(file, FileMode.Create));
            document.Open();
            document.Add(new iTextSharp.text.Paragraph("Voucher"));
            string[,] fields = { { "JVDate", "2024-03-05" }, { "Particulars", "Rent from a PDF form" } };
            for (int i = 0; i < 2; i++)
            {
                TextField field = new TextField(writer, new iTextSharp.text.Rectangle(50, 700 - 40 * i, 250, 720 - 40 * i), fields[i, 0]);
                field.Text = fields[i, 1];
                writer.AddAnnotation(field.GetTextField());
            }
            document.Close();
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                new RecordViewerAdapter(viewer, "VTJV", "JV", "", true);
                typeof(RecordViewer).GetField("m_SaveSilently", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewer, true);
                viewer.Show();
                Application.DoEvents();
                viewer.ToolStripParentButtonClick("PdfImportUtility");
                PdfImportUtility import = PdfImportUtility.Instance("JV");
                ((ComboBox)Field(import, "comboBoxTargetTable")).Text = "JVHeader";
                ((DataGridView)Field(import, "dataGridViewFields")).DataSource = PdfImportUtility.ReadFields(file);
                // the message box that reports the import is closed as soon as it shows
                Timer closer = ModalForms.CloseAsTheyShow();
                ((Button)Field(import, "buttonImport")).PerformClick();
                closer.Dispose();
                import.Close();
                viewer.Save();

                Assert.Equal("JV000005", DataSetFactory.ExecuteScalar<string>("SELECT JVNo FROM gl_JVHeader WHERE Particulars = 'Rent from a PDF form'"));
            }
            File.Delete(file);
        }

        // Runs the job, the user answering as each window shows: the import dialog (the top form of type TDialog) is
        // filled in once by fill, which clicks its merge button; message boxes get Yes or OK (each click after the tick,
        // whose timer waits while a click's message box is open). Returns whether the dialog was still open after ~10 s
        // and so closed by the test.
        private static bool RunAnsweringDialogs<TDialog>(System.Action job, System.Action<Form> fill) where TDialog : Form
        {
            int ticks = 0;
            bool filled = false, closedByTest = false;
            var user = new Timer { Interval = 200 };
            user.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().Last();
                ticks++;
                if (top is TDialog && !filled)
                {
                    filled = true;
                    fill(top);
                }
                else if (top is TDialog && ticks > 50)
                {
                    closedByTest = true;
                    top.Close();
                }
                else
                {
                    Button answer = top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes" || b.Text == "OK");
                    if (answer != null) top.BeginInvoke((System.Action)answer.PerformClick);
                }
            };
            user.Start();
            job();
            user.Dispose();
            return closedByTest;
        }

        // Import/Export, a CSV merged to the data grid with "Close after merging" ticked: the account reaches the
        // screen's grid and the dialog closes.
        [Fact]
        public void AMergeToTheDataGridClosesTheImportDialog()
        {
            string file = Path.GetTempFileName() + ".csv";
            File.WriteAllText(file, "AccountCode,AccountTitle\n6100,Postage\n");
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                new RecordViewerAdapter(viewer, "VT1G", "COA", "", true);
                viewer.Show();
                Application.DoEvents();
                bool closedByTest = RunAnsweringDialogs<ImportExportViewer>(viewer.ShowImportExportExplorer, top =>
                {
                    object import = Field(top, "importFromCSV1");
                    ((TextBox)Field(import, "txtFileToImport")).Text = file;
                    ((ComboBox)Field(import, "comboBoxTargetTable")).Text = "Account";
                    top.BeginInvoke((System.Action)((Button)Field(import, "btnMergeToDataGrid")).PerformClick);
                });

                Assert.False(closedByTest);
                Assert.Single(viewer.GetC1TrueDBGridArray().Single().ecGetDatasource<DataTable>().Select("AccountTitle = 'Postage'"));
            }
            File.Delete(file);
        }

        // The journal voucher's DTS "Import lines from a CSV file" (a file import step) run from the screen, its dialog
        // given the file and merged to the data grid: each line of the file lands once in the voucher's lines.
        [Fact]
        public void ADtsImportFromACsvFileAddsEachLineOnce()
        {
            string file = Path.GetTempFileName() + ".csv";
            File.WriteAllText(file, "AccountCode,Remarks,Debit\n5100,February rent,15000\n");
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                new RecordViewerAdapter(viewer, "VTJV", "JV", "", true);
                viewer.Show();
                Application.DoEvents();
                bool closedByTest = RunAnsweringDialogs<ImportFromFile>(() => viewer.ShowDTSExplorer("JV-DTS5"), top =>
                {
                    ((TextBox)Field(top, "txtFileToImport")).Text = file;
                    top.BeginInvoke((System.Action)((Button)Field(top, "btnMergeToDataGrid")).PerformClick);
                });

                Assert.False(closedByTest);
                DataTable lines = viewer.Datasource.Tables["JVDetail"];
                Assert.Single(lines.Select("Remarks = 'February rent' AND JVNo = 'JV000001'"));
            }
            File.Delete(file);
        }

        // A DTS of two steps on the one-table chart of accounts whose second step gives the grid the step's rows as its
        // source (EmptyTargetTable O): the grid's new decorator is keyed by the grid's table, not by the step, so the
        // run ends and the grid shows the step's account.
        [Fact]
        public void ADtsStepBeyondTheTableCountReplacesTheGridSource()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataSetFactory.ExecuteNonQuery("INSERT INTO ec_DTS (DtsCatalogID, GroupID, OrdinalNo, DTSKey, Instructions, DtsConstraints, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving, Status) "
                    + "VALUES ('COA-DTS9', 'COA', 9, 'Show the rent account', '', '', '', 'Account', 'I', 1, 'A')");
                foreach (string step in new[] { "1, 'N', 'SELECT * FROM gl_Account WHERE 1 = 0'", "2, 'O', 'SELECT * FROM gl_Account WHERE AccountCode = ''5100'''" })
                    DataSetFactory.ExecuteNonQuery("INSERT INTO ec_DTSList (DtsCatalogID, OrdinalNo, EmptyTargetTable, SelectTextExp, DataSourceType, FileNameExp, TargetTable, SourceTable, WhereClauseExp, TransferMode, RowState, TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, RenumberColumnName, Status) "
                        + "VALUES ('COA-DTS9', " + step + ", 'Q', '', 'Account', 'gl_Account', '', 'g2g', 'Added', '', '', '', 1, '', 'A')");
                new RecordViewerAdapter(viewer, "VT1G", "COA", "", true);
                viewer.Show();
                Application.DoEvents();
                RunAnsweringDialogs<ImportFromFile>(() => viewer.ShowDTSExplorer("COA-DTS9"), top => { });

                Assert.True(GlobalVariable.DTSCompletedSuccessfully);
                Assert.All(((DataTable)viewer.GetC1TrueDBGrid("Account").DataSource).Rows.Cast<DataRow>(), r => Assert.Equal("5100", r["AccountCode"]));
            }
        }

        [Fact]
        public void TheFolderOfAPathIsFoundWhicheverSeparatorItUses()
        {
            Assert.Equal("/home/u", ecFunction.GetDirectoryFromPath("/home/u/x.csv"));
            Assert.Equal(@"C:\Data", ecFunction.GetDirectoryFromPath(@"C:\Data\x.csv"));
        }
    }
}
