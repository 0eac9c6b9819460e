// Tests of the data-entry grid replacement (stubs/C1Grid) as part 003's own grid code drives it: a form of
// part 003 that builds its grids (DatasetViewerC1, which attaches c1TrueGridBasicDecorator) and the grid
// extension methods (c1TrueGridExtender). The first tests bind each grid to a small DataTable on a shown form; the chart of
// accounts and journal voucher tests open those demo screens (OpenScreen, on the SQL Server stand-in's demo database).
// Each grid is edited the way a user edits it (current cell, editor text, end of edit); the DataRow is checked afterwards.
// The flexible grid is checked through c1FlexGridDecorator, which replaces the grid's own sorting.
// Needs GarreNia.csproj to give InternalsVisibleTo("GarreNia.Tests") (c1FlexGridDecorator is internal)
// and to embed src/Properties/Resources.resx (GlobalVariable loads its images from it).
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using GarreNia;
using Xunit;

namespace GarreNia.Tests
{
    public class C1GridTests
    {
        // A demo screen built as the Central Menu builds it (RecordViewerAdapter) and shown, its Save asking nothing when
        // saveSilently; gives the screen's grid of the given name.
        private static C1TrueDBGrid OpenScreen(RecordViewer viewer, string viewerTemplateID, string groupID, string gridName, bool saveSilently)
        {
            new RecordViewerAdapter(viewer, viewerTemplateID, groupID, "", true);
            if (saveSilently)
                typeof(RecordViewer).GetField("m_SaveSilently", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(viewer, true);
            viewer.Show();
            Application.DoEvents();
            return Array.Find(viewer.GetC1TrueDBGridArray(), g => g.Name == gridName);
        }

        // The grid's key handling, as a key press reaches it.
        private static readonly MethodInfo Key = typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.Instance | BindingFlags.NonPublic);
        private static readonly MethodInfo DialogKey = typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic);

        private static DataTable Orders()
        {
            DataTable t = new DataTable("Orders");
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Customer", typeof(string));
            t.Columns.Add("Status", typeof(int));
            t.Columns.Add("Amount", typeof(decimal));
            t.Rows.Add(1, "Acme", 1, 100.5m);
            t.Rows.Add(2, "Globex", 2, 250m);
            t.Rows.Add(3, "Initech", 1, 75.25m);
            t.AcceptChanges();
            return t;
        }

        private static C1TrueDBGrid ShowGrid(Form form, DataTable t)
        {
            C1TrueDBGrid grid = new C1TrueDBGrid { Dock = DockStyle.Fill, Name = t.TableName };
            form.Controls.Add(grid);
            ((C1.Win.C1TrueDBGrid.BaseGrid.Frame)grid).DataSource = t.DefaultView;
            form.Show();
            Application.DoEvents();
            return grid;
        }

        private static C1FlexGrid ShowFlex(Form form, DataTable t)
        {
            C1FlexGrid flex = new C1FlexGrid { Dock = DockStyle.Fill, Name = t.TableName };
            form.Controls.Add(flex);
            flex.DataSource = t;
            form.Show();
            Application.DoEvents();
            return flex;
        }

        // Types text into the current cell through the grid's editor, leaving the edit open; false when the grid refuses
        // to start the edit.
        private static bool TypeText(DataGridView view, string text)
        {
            if (!view.BeginEdit(true)) return false;
            view.EditingControl.Text = text;
            view.NotifyCurrentCellDirty(true);
            return true;
        }

        // Types text into a cell and ends the edit; false when the grid refuses to start the edit.
        private static bool TypeIntoCell(C1TrueDBGrid grid, int row, string field, string text)
        {
            DataGridView view = grid;
            view.CurrentCell = view.Rows[row].Cells[field];
            if (!TypeText(view, text)) return false;
            view.EndEdit();
            grid.UpdateData();
            return true;
        }

        // DatasetViewerC1 gives every shown table a grid with part 003's decorator. The decorator formats numeric
        // columns ("Standard") and its BeforeColUpdate handler evaluates a typed formula: "=1,200+300" drops the
        // prefix and the thousands comma, so the DataRow stores 1500.
        [Fact]
        public void DatasetViewer_FormulaTypedIntoNumericCellIsStoredAsItsResultAndMenuCutEmptiesACellAndCancelledDialogsChangeNothing()
        {
            GlobalVariable.Theme = "(default)";
            DataSet ds = new DataSet("Demo");
            DataTable t = Orders();
            ds.Tables.Add(t);
            t.ExtendedProperties["AllowUpdate"] = "true";
            using (DatasetViewerC1 viewer = new DatasetViewerC1())
            {
                viewer.Setup(ds, true);
                viewer.Show();
                Application.DoEvents();
                C1TrueDBGrid grid = (C1TrueDBGrid)ecFunction.FindControlRecursively(viewer, "Orders");

                Assert.True(TypeIntoCell(grid, 1, "Amount", "=1,200+300"));

                Assert.Equal(1500m, t.Rows[1]["Amount"]);
                Assert.Equal(DataRowState.Modified, t.Rows[1].RowState);
                Assert.Equal(1500m.ToString("N2"), grid.Columns["Amount"].CellText(1));

                // the grid menu's Cut puts the current cell's text on the clipboard and empties the cell
                ((DataGridView)grid).CurrentCell = ((DataGridView)grid).Rows[1].Cells["Customer"];
                ToolStripItem cut = grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Cut");
                typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.ContextMenuStrip, new object[] { new ToolStripItemClickedEventArgs(cut) });
                grid.UpdateData();
                Assert.Equal("", t.Rows[1]["Customer"]);
                Assert.Equal("Globex", Clipboard.GetText());

                // a Font or Color entry whose dialog is cancelled leaves the grid as it was
                grid.Font = new System.Drawing.Font("Arial", 14f);
                grid.BackColor = System.Drawing.Color.Yellow;
                Timer closer = ModalForms.CloseAsTheyShow();
                foreach (string[] entry in new[] { new[] { "Font", "General" }, new[] { "Color", "BackColor" } })
                {
                    var menu = (ToolStripMenuItem)grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == entry[0]);
                    ToolStripItem item = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entry[1]);
                    typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu.DropDown, new object[] { new ToolStripItemClickedEventArgs(item) });
                }
                closer.Dispose();
                Assert.Equal(14f, grid.Font.Size);
                Assert.Equal(System.Drawing.Color.Yellow, grid.BackColor);
            }
        }

        // ecAddValueItem turns the pairs into translated, validated value items: the grid shows the display text,
        // a typed display text stores its value, and a text outside the list is refused.
        [Fact]
        public void ValueItems_ShowDisplayTextStoreValueAndRefuseUnlistedText()
        {
            DataTable t = Orders();
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, t);
                grid.ecAddValueItem("Status", "1", "Open", "2", "Closed");

                Assert.Equal("Open", grid.Columns["Status"].CellText(0));
                TypeIntoCell(grid, 0, "Status", "Closed");
                Assert.Equal(2, t.Rows[0]["Status"]);
                Assert.Equal("Closed", grid.Columns["Status"].CellText(0));

                TypeIntoCell(grid, 2, "Status", "Pending");
                Assert.Equal(1, t.Rows[2]["Status"]);
            }
        }

        // ecLockColumn locks the display column: the grid refuses to start an edit there, other columns still edit.
        [Fact]
        public void LockColumn_RefusesEditOfLockedColumnOnly()
        {
            DataTable t = Orders();
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, t);
                grid.ecLockColumn("Amount");

                Assert.False(TypeIntoCell(grid, 0, "Amount", "999"));
                Assert.Equal(100.5m, t.Rows[0]["Amount"]);
                Assert.True(TypeIntoCell(grid, 0, "Customer", "Acme Ltd"));
                Assert.Equal("Acme Ltd", t.Rows[0]["Customer"]);
            }
        }

        // ecSumColumnValueToFooter sums a numeric column into its footer and counts the rows of a text column.
        [Fact]
        public void SumColumnValueToFooter_SumsNumbersAndCountsTextRows()
        {
            DataTable t = Orders();
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, t);
                grid.ColumnFooters = true;
                grid.Columns["Amount"].Value = 24.75m;
                grid.UpdateData();

                grid.ecSumColumnValueToFooter("Amount", "Customer");

                Assert.Equal(string.Format("{0:,0.00}", 350.0), grid.Columns["Amount"].FooterText);
                Assert.Equal(string.Format("{0:,0.00}", 3.0), grid.Columns["Customer"].FooterText);
            }
        }

        // A formula naming a grid column's LowestValue ({Grid.Orders.Amount.LowestValue}) gets the column's minimum.
        [Fact]
        public void FormulaLowestValueOfAGridColumnIsItsMinimum()
        {
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, Orders());
                var parser = new ecParser { ActiveControl = grid };
                Assert.Equal("75.25", parser.EvaluateExpression("{Grid.Orders.Amount.LowestValue}"));
            }
        }

        // DatasetViewerC1 totals a table's "AutoSumColumns" into the footer through the grid tag (an empty
        // ecSumColumnValueToFooter call falls back to the tag), at setup and again after an edit.
        [Fact]
        public void DatasetViewer_AutoSumColumnsTotalInFooter()
        {
            GlobalVariable.Theme = "(default)";
            DataSet ds = new DataSet("Demo");
            DataTable t = Orders();
            ds.Tables.Add(t);
            t.ExtendedProperties["AllowUpdate"] = "true";
            t.ExtendedProperties["AutoSumColumns"] = new string[] { "Amount" };
            using (DatasetViewerC1 viewer = new DatasetViewerC1())
            {
                viewer.Setup(ds, true);
                viewer.Show();
                Application.DoEvents();
                C1TrueDBGrid grid = (C1TrueDBGrid)ecFunction.FindControlRecursively(viewer, "Orders");
                Assert.Equal(425.75.ToString("N2"), grid.Columns["Amount"].FooterText);

                Assert.True(TypeIntoCell(grid, 1, "Amount", "50"));
                Assert.Equal(225.75.ToString("N2"), grid.Columns["Amount"].FooterText);
            }
        }

        // DatasetViewerC1 shows only the tables flagged "Visible" (a screen's hidden dataset): a hidden table before a
        // shown one leaves the shown table's grid on the shown table's own tab.
        [Fact]
        public void DatasetViewer_TableShownAfterAHiddenOneGetsItsGridOnItsOwnTab()
        {
            GlobalVariable.Theme = "(default)";
            DataSet ds = new DataSet("Demo");
            ds.Tables.Add(new DataTable("Settings"));
            DataTable t = Orders();
            ds.Tables.Add(t);
            t.ExtendedProperties["Visible"] = "true";
            using (DatasetViewerC1 viewer = new DatasetViewerC1())
            {
                viewer.Setup(ds, false, false);
                C1TrueDBGrid grid = (C1TrueDBGrid)ecFunction.FindControlRecursively(viewer, "Orders");

                Assert.Equal(3, grid.RowCount);
                Assert.Equal("2. Orders", ((C1.Win.C1Command.C1DockingTabPage)grid.Parent).CaptionText);
            }
        }

        // c1FlexGridDecorator takes over heading clicks: it writes a sortable text of the clicked column into
        // "_CustomSort" and sorts the bound view on it, ascending on the first click and descending on the next.
        [Fact]
        public void FlexDecorator_HeadingClickSortsThroughCustomSortColumn()
        {
            DataTable t = Orders();
            t.Columns.Add("_CustomSort", typeof(string));
            using (Form form = new Form())
            {
                C1FlexGrid flex = ShowFlex(form, t);
                new c1FlexGridDecorator(form, flex, "user-flex");

                ClickHeading(flex, "Amount");
                Assert.Equal(75.25m, flex[flex.Rows.Fixed, "Amount"]);
                Assert.Equal(250m, flex[flex.Rows.Count - 1, "Amount"]);
                ClickHeading(flex, "Amount");
                Assert.Equal(250m, flex[flex.Rows.Fixed, "Amount"]);
                Assert.Equal("Globex", flex.Rows[flex.Rows.Fixed]["Customer"]);
            }
        }

        // c1FlexGridDecorator encrypts a typed value of an "Encrypted" column after the edit; a stored cipher text whose
        // editor is opened and left unchanged is kept as it is, not encrypted again.
        [Fact]
        public void FlexDecorator_EncryptedCellLeftUnchangedKeepsItsCipherText()
        {
            DataTable t = Orders();
            t.Rows[0]["Customer"] = EncryptionHelper.Encrypt("Acme");
            t.AcceptChanges();
            using (Form form = new Form())
            {
                C1FlexGrid flex = ShowFlex(form, t);
                new c1FlexGridDecorator(form, flex, "user-flex");
                flex.ecAddHashTableObjectValueToColumnTag("Customer", "Encrypted", true);

                DataGridView view = flex;
                view.CurrentCell = view.Rows[0].Cells["Customer"];
                Assert.True(view.BeginEdit(true));
                view.EndEdit();

                Assert.Equal(EncryptionHelper.Encrypt("Acme"), t.Rows[0]["Customer"]);
            }
        }

        // c1FlexGridEventArgs turns a value item row (ActualValues "A,I" over DisplayValues "Active,Inactive") into the
        // column's DataMap: the cell shows "Active" for A, and "Inactive" typed into it stores I.
        [Fact]
        public void FlexValueItems_ShowDisplayTextAndStoreActualValue()
        {
            DataTable t = new DataTable("Members");
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Status", typeof(string));
            t.Rows.Add("Ann", "A");
            t.AcceptChanges();
            DataSet schema = new DataSet();
            foreach (string name in new[] { "GeneralSettings", "ColumnHyperlink", "TableConstraints", "ColumnConstraints", "RowErrorProvider",
                "ColumnErrorProvider", "TableRowFilter", "ColumnPad", "ColumnDefaultValue", "ColumnCustomFormula", "ValueItem", "DropDown",
                "LookupViewer", "FormulaColumn", "ColumnFormat", "GridStyle" })
                schema.Tables.Add(name).Columns.Add("TableGUID", typeof(string));
            DataTable general = schema.Tables["GeneralSettings"];
            foreach (string name in new[] { "DatasetTableName", "AcceptChangesAtOnce", "AllowAddNew", "AllowUpdate", "AllowOldRowDelete", "PrimaryKey",
                "DocModeID", "AdditionalKey", "AlloweditingPrimaryKey", "AutoIncrementColumnName", "AutoDecrementColumnName" })
                general.Columns.Add(name, typeof(string));
            general.Columns.Add("WithRelations", typeof(bool));
            general.Rows.Add("M-01", "Members", "0", "1", "1", "0", "", "N", "", "0", "", "", false);
            DataTable items = schema.Tables["ValueItem"];
            items.Columns.Add("ColumnName"); items.Columns.Add("ActualValues"); items.Columns.Add("DisplayValues");
            items.Rows.Add("M-01", "Status", "A,I", "Active,Inactive");
            using (Form form = new Form())
            {
                C1FlexGrid flex = ShowFlex(form, t);
                new c1FlexGridEventArgs(new[] { flex }, new[] { "M-01" }, schema);

                DataGridView view = flex;
                Assert.Equal("Active", view.Rows[0].Cells["Status"].FormattedValue);
                view.CurrentCell = view.Rows[0].Cells["Status"];
                Assert.True(TypeText(view, "Inactive"));
                view.EndEdit();
                Assert.Equal("I", t.Rows[0]["Status"]);
            }
        }

        // ecCopyDataRowToGrid appends through the add-new row (MoveLast, Row + 1, then column values): the record
        // starts with the first value written, so a not-null key is filled in before the row is committed.
        [Fact]
        public void CopyDataRowToGrid_AppendsRowThroughAddNewRow()
        {
            DataTable t = Orders();
            t.Columns["ID"].AllowDBNull = false;
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, t);
                grid.ecCopyDataRowToGrid(Orders().Rows[1], null);

                Assert.Equal(4, t.Rows.Count);
                Assert.Equal("Globex", t.Rows[3]["Customer"]);
                Assert.Equal(DataRowState.Unchanged, t.Rows[2].RowState);
            }
        }

        // Lookup search (LookupSearchDecorator, ecSearchRow) with the cursor on the add-new row: a search for a name that
        // no row holds wraps round the rows once and ends, finding nothing.
        [Fact]
        public void SearchRow_FromTheAddNewRowEndsWhenNothingMatches()
        {
            using (Form form = new Form())
            {
                C1TrueDBGrid grid = ShowGrid(form, Orders());
                grid.AllowAddNew = true;
                grid.Row = grid.RowCount;
                Assert.Equal(grid.RowCount, grid.Row);

                Assert.False(grid.ecSearchRow("Customer", "Umbrella"));
            }
        }

        // Journal entry from subsidiary lines (ecCreateJournalEntry): a line whose VAT goes through the other-amount
        // column leaves the next line's VAT as it is, so that line's credit account gets its amount less VAT.
        [Fact]
        public void CreateJournalEntry_VatOfALaterLineIsTakenOffItsCreditAccount()
        {
            string[] names = "Amount,DrAccountCode,DrAccountTitle,DrSLType,CrAccountCode,CrAccountTitle,CrSLType,VATAmount,VATAccountCode,VATAccountTitle,VATAccountColID,VatSLType,OtherAmount,OtherAccountCode,OtherAccountTitle,OtherAccountColID,OtherSLType".Split(',');
            DataTable lines = new DataTable("Lines");
            foreach (string name in names) lines.Columns.Add(name, name.EndsWith("Amount") ? typeof(decimal) : typeof(string));
            lines.Rows.Add(1120m, "CASH", "Cash", "", "SALES", "Sales", "", 120m, "VAT", "VAT", "B", "", 0m, "OUTVAT", "Output VAT", "A", "");
            lines.Rows.Add(500m, "BANK", "Bank", "", "FEES", "Fees", "", 60m, "VAT", "VAT", "B", "", 0m, "", "", "", "");
            DataTable journal = new DataTable("Journal");
            foreach (string name in "DocGuidLink,AccountCode,AccountTitle,SLType,ContractNo,DeptID".Split(',')) journal.Columns.Add(name, typeof(string));
            journal.Columns.Add("Debit", typeof(decimal));
            journal.Columns.Add("Credit", typeof(decimal));
            using (Form form = new Form())
            {
                C1TrueDBGrid source = ShowGrid(form, lines);
                C1TrueDBGrid dest = ShowGrid(form, journal);
                dest.AllowAddNew = true;
                source.ecCreateJournalEntry(dest, new[] { "VATAmount", "OtherAmount" }, new[] { "VATAccountCode", "OtherAccountCode" },
                    new[] { "VATAccountTitle", "OtherAccountTitle" }, new[] { "VATAccountColID", "OtherAccountColID" }, new[] { "VatSLType", "OtherSLType" }, false);

                Assert.Equal(440m, journal.Select("AccountCode = 'FEES'")[0]["Credit"]);
            }
        }

        // Binding the screen's grids again (undo of all changes, RecordViewer.SetDataBinding) shows the table's rows and
        // the add-new row only: no blank row is left from the grid's earlier binding.
        [Fact]
        public void ChartOfAccounts_BoundAgainShowsNoBlankRow()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VT1G", "COA", "Account", false);
                viewer.SetDataBinding();

                Assert.Equal(grid.RowCount + 1, ((DataGridView)grid).Rows.Count);
            }
        }

        // Chart of accounts (RecordViewerAdapter, c1TrueDBGridEventHandler): keying down from the last account onto the
        // add-new row and typing a title starts one record, numbered by the handler's auto-increment (5201) before its
        // first edit; Return keeps that row, and Save writes it.
        [Fact]
        public void ChartOfAccounts_TitleTypedIntoAddNewRowIsNumberedAndSaved()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView view = OpenScreen(viewer, "VT1G", "COA", "Account", true);

                view.CurrentCell = view.Rows[view.NewRowIndex - 1].Cells["AccountTitle"];
                Key.Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.True(TypeText(view, "Petty Cash"));
                DialogKey.Invoke(view, new object[] { Keys.Enter });
                viewer.Save();

                Assert.Equal("Petty Cash", DataSetFactory.ExecuteScalar<string>("SELECT AccountTitle FROM gl_Account WHERE AccountCode = '5201'"));
            }
        }

        // Chart of accounts: a cell edit left with its text as it was raises no column update, so the account gets no
        // Modifiedby stamp (c1TrueDBGridEventHandler's AfterColUpdate) and has nothing to save.
        [Fact]
        public void ChartOfAccounts_CellLeftAsItWasGetsNoModifiedStamp()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView view = OpenScreen(viewer, "VT1G", "COA", "Account", true);

                view.CurrentCell = view.Rows[1].Cells["AccountTitle"];
                Assert.True(view.BeginEdit(true));
                view.CurrentCell = view.Rows[3].Cells["AccountTitle"];

                Assert.Equal(DBNull.Value, ((DataRowView)view.Rows[1].DataBoundItem)["Modifiedby"]);
            }
        }

        // Chart of accounts: keying onto the add-new row starts a record; Tab and Save with nothing typed drop it
        // (UpdateData), and the grid then moves to another cell as a click does, with no record left behind.
        [Fact]
        public void ChartOfAccounts_UntouchedNewRowDroppedOnSaveThenAnotherCellTakesFocus()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VT1G", "COA", "Account", true);
                DataGridView view = grid;

                view.CurrentCell = view.Rows[view.NewRowIndex - 1].Cells["AccountTitle"];
                Key.Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });
                DialogKey.Invoke(view, new object[] { Keys.Tab });
                viewer.Save();
                view.CurrentCell = view.Rows[2].Cells["AccountTitle"];

                Assert.Equal(2, grid.Row);
                Assert.Equal(12, grid.RowCount);
                Assert.Equal(12, DataSetFactory.ExecuteScalar<int>("SELECT COUNT(*) FROM gl_Account"));
            }
        }

        // Chart of accounts: Down from the record just started on the add-new row, nothing typed, gives it up; the rows
        // move up under the key's target row, and the cursor is left on the add-new row.
        [Fact]
        public void ChartOfAccounts_KeyingOffUntouchedNewRecordDropsIt()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VT1G", "COA", "Account", false);
                DataGridView view = grid;

                view.CurrentCell = view.Rows[view.NewRowIndex - 1].Cells["AccountTitle"];
                Key.Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });
                Key.Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });

                Assert.Equal(12, grid.RowCount);
                Assert.Equal(view.NewRowIndex, view.CurrentCell.RowIndex);
            }
        }

        // Chart of accounts: Refresh (RecordViewer.Refresh clears the table, then merges the accounts read anew) while the
        // add-new row's title cell is in edit gives up the record started there: no error, the 12 accounts are shown, and a
        // click on a cell moves there.
        [Fact]
        public void ChartOfAccounts_RefreshWhileEditingTheAddNewRowShowsTheAccounts()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VT1G", "COA", "Account", false);
                DataGridView view = grid;
                int errors = 0;
                grid.Error += (s, e) => { errors++; e.Handled = true; };

                view.CurrentCell = view.Rows[view.NewRowIndex - 1].Cells["AccountTitle"];
                Key.Invoke(view, new object[] { new KeyEventArgs(Keys.Down) });
                Assert.True(view.BeginEdit(true));
                viewer.Refresh(DatasetRefresher.RefreshDataSet(viewer, "1=1"));
                Application.DoEvents();
                view.CurrentCell = view.Rows[2].Cells["AccountTitle"];

                Assert.Equal(0, errors);
                Assert.Equal(12, grid.RowCount);
                Assert.Equal(13, view.Rows.Count);
                Assert.Equal(2, grid.Row);
            }
        }

        // Journal voucher lines: the Delete key on the selected last line deletes it through BeforeDelete/AfterDelete
        // (c1TrueDBGridEventHandler), whose Row = RowCount puts the cursor on the add-new row with no record: the
        // line is marked deleted and no blank one is added.
        [Fact]
        public void JournalLines_DeleteKeyOnSelectedLastLineLeavesNoBlankLine()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VTJV", "JV", "JVDetail", true);

                grid.Row = 1;
                grid.SelectedRows.Add(1);
                Key.Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                grid.UpdateData();

                DataTable lines = grid.ecGetDatasource<DataTable>();
                Assert.Equal(1, grid.RowCount);
                Assert.Equal(grid.RowCount, grid.Row);
                Assert.Single(lines.Select("", "", DataViewRowState.Deleted));
                Assert.Empty(lines.Select("", "", DataViewRowState.Added));
            }
        }

        // Journal voucher lines: Actions AddNewRowToTheGrid (ecAddNewRow) puts the cursor on the add-new row without a
        // record; the first edit there starts the line, and Save writes it.
        [Fact]
        public void JournalLines_AddNewRowToTheGridThenTypingSavesALine()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VTJV", "JV", "JVDetail", true);
                DataGridView view = grid;

                grid.ecAddNewRow();
                Assert.Equal(2, grid.RowCount);
                Assert.True(view.Rows[view.CurrentCell.RowIndex].IsNewRow);
                Assert.True(TypeText(view, "JV000001"));
                DialogKey.Invoke(view, new object[] { Keys.Enter });
                grid.Columns["AccountCode"].Value = "1000";
                viewer.Save();

                Assert.Equal(3, grid.RowCount);
                Assert.Equal(3, DataSetFactory.ExecuteScalar<int>("SELECT COUNT(*) FROM gl_JVDetail WHERE JVNo = 'JV000001'"));
            }
        }

        // Journal voucher lines: Actions ChangeCase opens the Advance page of Find and Replace; its Replace All, from the
        // current line down, changes the case of every line's cell, the last line included.
        [Fact]
        public void JournalLines_ChangeCaseReplaceAllReachesTheLastLine()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView lines = OpenScreen(viewer, "VTJV", "JV", "JVDetail", false);
                lines.CurrentCell = lines.Rows[0].Cells["Remarks"];
                viewer.CurrentActiveGrid = "JVDetail";
                GlobalVariable.DBLinkKey = "GJV";   // published when the screen is entered
                viewer.ToolStripParentButtonClick("ChangeCase");
                FindAndReplaceViewer dialog = FindAndReplaceViewer.Instance();
                try
                {
                    ((RadioButton)ecFunction.FindControlRecursively(dialog, "radioButtonToLowerCase")).Checked = true;
                    ((Button)ecFunction.FindControlRecursively(dialog, "buttonReplaceAllCases")).PerformClick();

                    Assert.Equal(new[] { "cash received", "owner capital" }, new[] { (string)lines.Rows[0].Cells["Remarks"].Value, (string)lines.Rows[1].Cells["Remarks"].Value });
                }
                finally
                {
                    FindAndReplaceViewer.CloseThis();
                }
            }
        }

        // Journal voucher lines, Find and Replace on Remarks: Find Next with Start from the Top finds the first line's own text;
        // a whole-word Replace with Match case off replaces a cell that differs from Find What in case only.
        [Fact]
        public void JournalLines_FindFromTheTopFindsTheFirstLineAndWholeWordReplaceIgnoresCase()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView lines = OpenScreen(viewer, "VTJV", "JV", "JVDetail", false);
                lines.CurrentCell = lines.Rows[1].Cells["Remarks"];
                viewer.CurrentActiveGrid = "JVDetail";
                GlobalVariable.DBLinkKey = "GJV";   // published when the screen is entered
                viewer.FindAndReplace();
                FindAndReplaceViewer dialog = FindAndReplaceViewer.Instance();
                Func<string, Control> find = name => ecFunction.FindControlRecursively(dialog, name);
                // an "End of file reached." box is closed as it shows
                Timer closer = ModalForms.CloseAsTheyShow();
                try
                {
                    ((RadioButton)find("radioButtonDown")).Checked = true;
                    find("comboBoxFindWhat").Text = "Cash received";
                    ((CheckBox)find("checkBoxFindFromTop")).Checked = true;
                    ((Button)find("buttonFindNext")).PerformClick();
                    Assert.Equal(0, lines.CurrentCell.RowIndex);

                    ((CheckBox)find("checkBoxMatchWholeWord")).Checked = true;
                    ((CheckBox)find("checkBoxEnableReplaceButton")).Checked = true;
                    find("comboBoxFindWhat").Text = "CASH RECEIVED";
                    find("comboBoxReplaceWith").Text = "Cash paid in";
                    ((Button)find("buttonReplace")).PerformClick();
                    Assert.Equal("Cash paid in", lines.Rows[0].Cells["Remarks"].Value);
                }
                finally
                {
                    closer.Dispose();
                    FindAndReplaceViewer.CloseThis();
                }
            }
        }

        // Journal voucher, Find and Replace open, the header grid read-only: entering it disables replacing, entering the
        // lines grid allows it again; once the dialog is closed, entering a grid leaves its own marquee style.
        [Fact]
        public void JournalVoucher_FindAndReplaceFollowsTheEnteredGridUntilClosed()
        {
            MethodInfo enter = typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid lines = OpenScreen(viewer, "VTJV", "JV", "JVDetail", false);
                C1TrueDBGrid header = Array.Find(viewer.GetC1TrueDBGridArray(), g => g.Name == "JVHeader");
                header.AllowUpdate = false;
                lines.MarqueeStyle = MarqueeEnum.HighlightRow;
                viewer.CurrentActiveGrid = "JVDetail";
                viewer.FindAndReplace();
                FindAndReplaceViewer dialog = FindAndReplaceViewer.Instance();
                ComboBox replaceWith = (ComboBox)ecFunction.FindControlRecursively(dialog, "comboBoxReplaceWith");
                try
                {
                    enter.Invoke(header, new object[] { EventArgs.Empty });
                    Assert.False(replaceWith.Enabled);
                    enter.Invoke(lines, new object[] { EventArgs.Empty });
                    Assert.True(replaceWith.Enabled);
                }
                finally
                {
                    FindAndReplaceViewer.CloseThis();
                }
                enter.Invoke(lines, new object[] { EventArgs.Empty });
                Assert.Equal(MarqueeEnum.HighlightRow, lines.MarqueeStyle);
            }
        }

        // Fetch and Refresh (RecordViewer.Refresh) clear the voucher table before merging the fetched rows: both grids
        // show exactly those rows (no blank rows left over), the lines those of the current voucher, the footers their sums.
        [Fact]
        public void JournalVoucher_FetchedVouchersReplaceTheRowsOfBothGrids()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid header = OpenScreen(viewer, "VTJV", "JV", "JVHeader", false);
                C1TrueDBGrid lines = Array.Find(viewer.GetC1TrueDBGridArray(), g => g.Name == "JVDetail");

                viewer.Refresh(DatasetRefresher.RefreshDataSet(viewer, "JVNo > 'JV000001' AND JVNo < 'JV000004'"));
                Application.DoEvents();
                header.Row = 1;
                Application.DoEvents();

                DataGridView h = header, l = lines;
                Assert.Equal(new[] { "JV000002", "JV000003" }, Enumerable.Range(0, h.Rows.Count - 1).Select(i => header.Columns["JVNo"].CellText(i)).ToArray());
                Assert.Equal(2, l.Rows.Count - 1);
                Assert.All(Enumerable.Range(0, 2), i => Assert.Equal("JV000003", lines.Columns["JVNo"].CellText(i)));
                Assert.Equal(25000m, decimal.Parse(lines.Columns["Debit"].FooterText, System.Globalization.NumberStyles.Number));
            }
        }

        // Journal voucher lines: Tab off Remarks, the last column shown (a hidden sort column follows it), goes on to the row
        // below, as Down does; a click there on AccountCode makes that cell the current one, so 1000 typed goes into the new
        // line, not into the JVNo of the line above (a key its voucher lacks), and Save writes the line.
        [Fact]
        public void JournalLines_ClickAfterTabWrapTypesIntoTheClickedCell()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView view = OpenScreen(viewer, "VTJV", "JV", "JVDetail", true);

                ClickCell(view, 2, "AccountCode");
                foreach (string text in new[] { "5100", "100", null, "x" })
                {
                    if (text != null) Assert.True(TypeText(view, text));
                    DialogKey.Invoke(view, new object[] { Keys.Tab });
                }
                ClickCell(view, 3, "AccountCode");
                Assert.Equal(new[] { 3, view.Columns["AccountCode"].Index }, new[] { view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex });
                Assert.True(TypeText(view, "1000"));
                viewer.Save();

                Assert.Equal("1000", DataSetFactory.ExecuteScalar<string>("SELECT AccountCode FROM gl_JVDetail WHERE JVNo = 'JV000001' AND LineNum = 4"));
            }
        }

        // Chart of accounts: Shift down on the grid holds heading clicks off sorting (the decorator's sortOff) until Shift is
        // released or a key comes up with Shift held; the key-up of a letter typed into the cell's editor reaches the grid's
        // KeyUp, so a click sorts (descending, the second time).
        [Fact]
        public void ChartOfAccounts_KeyUpInTheCellEditorLetsAHeadingClickSort()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                DataGridView view = OpenScreen(viewer, "VT1G", "COA", "Account", false);
                view.CurrentCell = view.Rows[0].Cells["AccountTitle"];
                // Shift pressed and released alone
                RaiseKey("OnKeyDown", view, Keys.ShiftKey | Keys.Shift);
                RaiseKey("OnKeyUp", view, Keys.ShiftKey);
                ClickHeading(view, "AccountTitle");
                object ascending = view.Rows[0].Cells["AccountTitle"].Value;
                Assert.NotEqual("Cash on Hand", ascending);

                view.CurrentCell = view.Rows[0].Cells["AccountTitle"];
                RaiseKey("OnKeyDown", view, Keys.ShiftKey | Keys.Shift);
                Assert.True(TypeText(view, "X"));
                RaiseKey("OnKeyUp", view.EditingControl, Keys.X | Keys.Shift);
                DialogKey.Invoke(view, new object[] { Keys.Escape });
                ClickHeading(view, "AccountTitle");

                Assert.NotEqual(ascending, view.Rows[0].Cells["AccountTitle"].Value);
            }
        }

        private static void RaiseKey(string name, Control c, Keys keys)
        {
            typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(keys) });
        }

        // Employee loans: a new loan whose EmpID and LoanID the table already holds is refused when the row is left, and holds
        // the grid on it; Escape (no cell in edit) gives it up, and a click then moves to the row clicked.
        [Fact]
        public void EmployeeLoans_EscapeGivesUpARefusedNewLoan()
        {
            using (new SchemaTests())
            using (var viewer = new RecordViewer())
            {
                C1TrueDBGrid grid = OpenScreen(viewer, "VT1G", "LOAN", "Loan", false);
                DataGridView view = grid;
                grid.Error += (s, e) => e.Handled = true;

                ClickCell(view, 2, "EmpID");
                foreach (string text in new[] { "EMP001", "L-0001" })
                {
                    Assert.True(TypeText(view, text));
                    DialogKey.Invoke(view, new object[] { Keys.Tab });
                }
                ClickCell(view, 1, "LoanType");
                Assert.Equal(3, grid.RowCount);
                DialogKey.Invoke(view, new object[] { Keys.Escape });
                ClickCell(view, 1, "LoanType");

                Assert.Equal(new[] { 2, 1 }, new[] { grid.RowCount, grid.Row });
            }
        }

        // A left click in the middle of a cell, as the mouse gives it to the grid.
        private static void ClickCell(DataGridView view, int row, string column)
        {
            System.Drawing.Rectangle r = view.GetCellDisplayRectangle(view.Columns[column].Index, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { e });
        }

        private static void ClickHeading(DataGridView view, string column)
        {
            int col = view.Columns[column].Index;
            MethodInfo click = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            click.Invoke(view, new object[] { new DataGridViewCellMouseEventArgs(col, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
        }
    }
}
