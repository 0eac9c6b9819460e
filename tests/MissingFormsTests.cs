/*
 * Drives dialogs and helpers the way the program calls them. A lookup dialog is wired to a grid
 * column, either picking a customer or validating a typed code. PDF post-processing applies
 * passwords and a watermark. A hand-built dBASE file is read through the data-transfer query, and
 * an amount is spelt in words. The two grid tests share Customers as the lookup's source and
 * OrderGrid for a one-row order grid. In that grid, the CustomerCode column's tag holds the lookup
 * with Code and Name mapped onto CustomerCode and CustomerName.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using CanvasControl;
using iTextSharp.text.pdf;
using Xunit;

namespace GarreNia.Tests
{
    // The forms and helpers part 003 lacked, driven the way the program drives them.
    public class MissingFormsTests
    {
        /// <summary>
        /// Each of the search "grape" and the typed "c002 " matches exactly one of these three
        /// rows.
        /// </summary>
        static DataTable Customers()
        {
            DataTable dt = new DataTable("Customers");
            dt.Columns.Add("Code");
            dt.Columns.Add("Name");
            dt.Rows.Add("C001", "Apple Farms");
            dt.Rows.Add("C002", "Banana Co");
            dt.Rows.Add("C003", "Grape Traders");
            return dt;
        }

        // An order grid on a form, as a record viewer holds it, with the lookup on CustomerCode.
        static C1TrueDBGrid OrderGrid(Form host, LookupViewer lookup)
        {
            DataTable orders = new DataTable("Orders");
            orders.Columns.Add("CustomerCode");
            orders.Columns.Add("CustomerName");
            // One blank order row gives the copy and the validation a current row to fill.
            orders.Rows.Add("", "");
            C1TrueDBGrid grid = new C1TrueDBGrid();
            host.Controls.Add(grid);
            grid.SetDataBinding(orders, "", false);
            // Source and target columns pair by position: Code goes to CustomerCode and Name goes
            // to CustomerName.
            lookup.MapColumns(new[] { "Code", "Name" }, new[] { "CustomerCode", "CustomerName" });
            // The lookup is stored under the "LookupViewer" key of the column's tag hashtable,
            // where the grid's lookup methods find it.
            grid.ecAddHashTableObjectValueToColumnTag("CustomerCode", "LookupViewer", lookup);
            return grid;
        }

        [Fact]
        public void LookupPickedInTheDialogFillsTheGridTargetColumns()
        {
            using (Form host = new Form())
            using (LookupViewer lookup = new LookupViewer("U1-T1-CustomerCode"))
            {
                lookup.DataSource = Customers();
                C1TrueDBGrid grid = OrderGrid(host, lookup);
                // A non-modal Show lets the test fill the search box and click OK on the same
                // thread.
                lookup.Show();
                // The user searches, keeps the first match and presses OK.
                ((TextBox)lookup.Controls.Find("textBoxSearch", true)[0]).Text = "grape";
                ((Button)lookup.Controls.Find("buttonOK", true)[0]).PerformClick();
                Assert.True(lookup.IsItemSelected);

                // Copies the chosen Customers row into the grid's current row through the mapping;
                // UpdateData then commits the cells to the bound DataTable for the row checks.
                lookup.CopyItemSelected(grid);
                grid.UpdateData();
                DataRow order = grid.ecGetDatasource<DataTable>().Rows[0];
                Assert.Equal("C003", order["CustomerCode"]);
                Assert.Equal("Grape Traders", order["CustomerName"]);
                // Target names come back in the order MapColumns was given them.
                Assert.Equal(new[] { "CustomerCode", "CustomerName" }, lookup.GetTargetGridColumns);
            }
        }

        [Fact]
        public void TypedLookupCodeIsValidatedAndCompletedFromTheLookup()
        {
            using (Form host = new Form())
            using (LookupViewer lookup = new LookupViewer("U1-T1-CustomerCode"))
            {
                lookup.DataSource = Customers();
                C1TrueDBGrid grid = OrderGrid(host, lookup);
                // Lower case and a trailing space check that matching trims and ignores case.
                grid.Columns["CustomerCode"].Value = "c002 ";
                grid.ecAddHashTableObjectValueToColumnTag("CustomerCode", "LookupViewerValidateEntry", true);

                // A code found in the lookup (trimmed, any case) is valid and brings its name along.
                Assert.False(grid.LookupViewerValidating("CustomerCode"));
                // The return value acts as a cancel flag: false accepts C002 and fills its name,
                // and true rejects C999 below.
                Assert.Equal("Banana Co", grid.Columns["CustomerName"].Value.ToString());

                grid.Columns["CustomerCode"].Value = "C999";
                Assert.True(grid.LookupViewerValidating("CustomerCode"));
            }
        }

        [Fact]
        public void GlobalSettingPasswordsAndWatermarkReachThePdf()
        {
            // Appending ".pdf" to each temp name gives fresh paths for the source and the result.
            string input = Path.GetTempFileName() + ".pdf", output = Path.GetTempFileName() + ".pdf";
            iTextSharp.text.Document document = new iTextSharp.text.Document();
            PdfWriter.GetInstance(document, new FileStream(input, FileMode.Create));
            document.Open();
            document.Add(new iTextSharp.text.Paragraph("Payslip"));
            // Closing the document finishes the one-page PDF and closes its file stream.
            document.Close();

            GlobalSetting setting = new GlobalSetting();
            setting.OutputFilefUserPassword = "user1";
            setting.OutputFilefOwnerPassword = "owner1";
            setting.TextWatermark = "DRAFT COPY";
            bool altered;
            // altered reports whether the setting changed the file.
            PdfHelper.AddGlobalSettingToPdfFile(input, output, setting, out altered);

            Assert.True(altered);
            // With a user password set, opening without any password fails.
            Assert.ThrowsAny<Exception>(() => new PdfReader(output));
            PdfReader reader = new PdfReader(output, Encoding.UTF8.GetBytes("user1"));
            Assert.True(reader.IsEncrypted());
            // The page content is read decompressed, so the watermark must appear there as plain
            // text.
            Assert.Contains("DRAFT COPY", Encoding.ASCII.GetString(reader.GetPageContent(1)));
            reader.Close();
        }

        [Fact]
        public void DbaseTransferSourceGivesItsLiveRecordsFilteredSelectedAndRenamed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dbf" + Guid.NewGuid().ToString("N")), file = Path.Combine(dir, "ITEMS.DBF");
            Directory.CreateDirectory(dir);
            // dBASE III: CODE C(5), AMOUNT N(8,2), SOLD D(8), ACTIVE L(1); the second record is deleted.
            string[][] fields = { new[] { "CODE", "C", "5", "0" }, new[] { "AMOUNT", "N", "8", "2" }, new[] { "SOLD", "D", "8", "0" }, new[] { "ACTIVE", "L", "1", "0" } };
            // Each record starts with a one-byte deletion flag, a space for a live record and '*'
            // for a deleted one. The fields follow at fixed widths 5+8+8+1, so each record is 23
            // bytes. C3's blank date is the case read back as DBNull.
            string[] records = { " A1   " + "   12.50" + "20240131" + "T", "*B2   " + "   99.00" + "20240201" + "T", " C3   " + "    3.25" + "        " + "F" };
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // The record count is written as a four-byte little-endian int.
                w.Write((byte)3); w.Write(new byte[] { 124, 1, 1 }); w.Write(records.Length);
                // Header length 33 + 32 × 4 = 161 covers the 32-byte file header, one 32-byte
                // descriptor per field and the terminator byte; with record length and 20 reserved
                // bytes, the file header comes to 1+3+4+2+2+20 = 32.
                w.Write((short)(33 + 32 * fields.Length)); w.Write((short)records[0].Length); w.Write(new byte[20]);
                foreach (string[] f in fields)
                {
                    // Each descriptor is an 11-byte null-padded name, a type letter and 4 reserved
                    // bytes, then length, decimal count and 14 reserved bytes, 32 in all.
                    w.Write(Encoding.ASCII.GetBytes(f[0].PadRight(11, '\0'))); w.Write((byte)f[1][0]); w.Write(new byte[4]);
                    w.Write(byte.Parse(f[2])); w.Write(byte.Parse(f[3])); w.Write(new byte[14]);
                }
                // 0x0D ends the descriptors, and 0x1A after the records marks the end of the file.
                w.Write((byte)0x0D);
                foreach (string r in records) w.Write(Encoding.ASCII.GetBytes(r));
                w.Write((byte)0x1A);
            }

            // A DTS step of source type B, as RecordViewerEventHandler runs it: the DBASE1 connection names the folder, and
            // the connection dialog shown first is closed as it is.
            string saved = Properties.Settings.Default.DBASE1, log = "";
            // Closing a form removes it from OpenForms, so the loop stops right after the first
            // ConnString it closes.
            EventHandler closeDialog = (s, e) => { foreach (Form f in Application.OpenForms) if (f is ConnString) { f.Close(); break; } };
            Application.Idle += closeDialog;
            DataTable dt;
            try
            {
                // The setting and the folder are restored and removed in finally, even when the
                // query throws.
                Properties.Settings.Default.DBASE1 = dir;
                // The column list leaves ACTIVE out, AMOUNT > 1 keeps A1 (12.50) and C3 (3.25),
                // and CODE comes back as ItemCode.
                dt = DataSetFactory.ExecuteQueryToDataTableUsingParseDBF(null, "DBASE1", "ITEMS.DBF", "Items", "CODE,AMOUNT,SOLD", "AMOUNT > 1", "CODE", "ItemCode", "AMOUNT > 1", "", "", ref log);
            }
            finally
            {
                Application.Idle -= closeDialog;
                Properties.Settings.Default.DBASE1 = saved;
                Directory.Delete(dir, true);
            }

            Assert.Equal(new[] { "ItemCode", "AMOUNT", "SOLD" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName });
            Assert.Equal(3, dt.Columns.Count);
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("A1", dt.Rows[0]["ItemCode"]);
            // N(8,2) is read as decimal and D(8) as DateTime.
            Assert.Equal(12.50m, dt.Rows[0]["AMOUNT"]);
            Assert.Equal(new DateTime(2024, 1, 31), dt.Rows[0]["SOLD"]);
            // Row 1 is C3, because the deleted B2 is skipped.
            Assert.Equal(DBNull.Value, dt.Rows[1]["SOLD"]);
        }

        [Fact]
        public void AmountInWordsSpellsThePesosAndGivesTheCentavos()
        {
            double amount = 1250.75;
            // 1250.75 gives the whole part in words, then the cents as 75/100 and the word "only".
            Assert.Equal("One Thousand Two Hundred Fifty and 75/100 only", amount.ecToWordCurrency());
        }
    }
}
