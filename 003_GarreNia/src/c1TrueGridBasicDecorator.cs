/*
 * Wraps one C1TrueDBGrid with automatic column formatting, keyboard shortcuts, type-ahead search,
 * header-click sorting, conditional cell and row styling, and a large context menu of view,
 * export, copy/paste, delete and layout commands. The constructor stores the grid and its
 * container, tags the grid with a GUID, then runs Setup, which formats the columns, subscribes
 * every grid handler and builds the menu. Menu clicks reach two dispatchers: contextMS_ItemClicked
 * handles top-level items and DropDown_ItemClicked handles submenu entries, choosing its branch
 * from the submenu's Text. Per-grid and per-column settings live as keyed values attached to the
 * grid and its columns, read and written through the ecExtender and c1TrueGridExtender tag
 * helpers. Fields hold the zoom baselines, the search buffer, the sort arrows and the cell value
 * carried between the edit events.
 */
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using IOP = System.IO.Path;
using System.Reflection;

namespace GarreNia
{
    /// <summary>
    /// Each instance is kept alive by the handlers Setup subscribes on the grid and on its menu,
    /// and grid_Disposed ends its life by calling Dispose, so callers need not hold a reference
    /// after construction.
    /// </summary>
    class c1TrueGridBasicDecorator
    {
        // Class constructors
        public c1TrueGridBasicDecorator(Control gridContainer, C1TrueDBGrid e, String gridGUID)
        {
            // m_Container is searched by FindControlRecursively on a link double-click, receives
            // viewed export files, and is cast to IRecordViewer for the file-stream-in-grid and
            // Open DB Link commands, so it must implement that interface for those two commands to
            // work.
            m_Container = gridContainer;
            grid = e;
            ecExtender.ecSetHashTableValueToControlTag(grid, "GridGUID", gridGUID); // find the grid by GUID id
            // Setup runs last so that the grid field and the GridGUID tag already exist; the
            // FlexPivot export later prefers this GUID over the grid name as the grid's
            // identifier.
            Setup();
        }

        private void Setup()
        {
            c1TrueGridExtender.ecAttachTextEditorForLargeColumn(grid); // must be first statement
            grid.ExtendRightColumn = true;
            // Row height, record-selector width, font size and (in the loop below) column widths
            // are captured once as baselines, and Zoom always multiplies these originals, so
            // zooming to 150 and then back to 100 returns to the starting sizes instead of
            // compounding.
            _rowHeight = grid.RowHeight;
            _recSelWidth = grid.RecordSelectorWidth;
            _fontSize = grid.Styles["Normal"].Font.Size;

            // Each display column of the focused split is formatted in turn; a column without a
            // bound DataType stops once its width and wrapping are set, skipping the number-format
            // and alignment rules.
            foreach (C1DisplayColumn col in grid.FocusedSplit.DisplayColumns)
            {
                // With any theme other than "(default)", compared in lower case, the caption text
                // turns blue; an empty theme also passes this test, although the theme code
                // further down treats empty like "(default)".
                if (GlobalVariable.Theme.ToLower() != "(default)")
                    grid.CaptionStyle.ForeColor = Color.Blue;

                // An empty FilterEscape is the same setting the Filtering menu's "Turn On Filter
                // Escape" applies, so every column starts in that state.
                grid.Columns[col.Name].FilterEscape = "";
                // The width is recorded before any shrinking or form-view resizing, so the
                // _colWidths entry at each display-column position holds the width the column had
                // when the grid arrived.
                _colWidths.Add((float)col.Width);
                // A width of exactly 100 is auto-sized first, and the 150 cap then applies to the
                // result: a column that auto-sizes to 220 ends at 150, while one that auto-sizes
                // to 60 stays at 60.
                if (col.Width == 100) col.AutoSize(); // set first to shrink existing column
                if (col.Width > 150) col.Width = 150;   // shrink huge column

                // In Form view every column is set to half the grid's width, overriding both width
                // rules above.
                if (grid.DataView == DataViewEnum.Form)
                    col.Width = grid.Width / 2;

                col.Style.Wrap = TextWrapping.Wrap;

                // Unbound columns with no data type leave the loop here, after the width and wrap
                // settings.
                if (col.DataColumn.DataType == null)
                    continue;

                // Only a column with no number format of its own receives one: integer types get
                // "#,###" and other numeric types get "Standard".
                if (grid.Columns[col.Name].NumberFormat.Trim().Length == 0)
                {
                    if (ecFunction.IsTypeNumeric(col.DataColumn.DataType.UnderlyingSystemType.Name))
                        if (ecFunction.IsTypeInteger(col.DataColumn.DataType.UnderlyingSystemType.Name))
                            grid.Columns[col.Name].NumberFormat = "#,###";
                        else
                            grid.Columns[col.Name].NumberFormat = "Standard";
                    // A column whose lower-cased name contains "password" or "pwd" gets the
                    // "FormatText Event" format, replacing a numeric format set just above because
                    // this test runs after the numeric one.
                    if (col.Name.ToLower().ToString().IndexOf("password") >= 0 || col.Name.ToLower().ToString().IndexOf("pwd") >= 0)
                        grid.Columns[col.Name].NumberFormat = "FormatText Event";
                }

                // Only the last column of the Columns collection is checked here: when it holds a
                // date type, both its header and its cells are aligned to the near (left) edge.
                if (c1TrueGridExtender.ecGetColumnIndex(grid, col.Name) == grid.Columns.Count - 1)
                {
                    if (ecExtender.ecIsDataTypeDateType(c1TrueGridExtender.ecGetColumnDataType(grid, col.Name)))
                    {
                        grid.FocusedSplit.DisplayColumns[col.Name].HeadingStyle.HorizontalAlignment = AlignHorzEnum.Near;
                        grid.FocusedSplit.DisplayColumns[col.Name].Style.HorizontalAlignment = AlignHorzEnum.Near;
                    }
                }
            }

            // Handlers are subscribed once here and none is removed anywhere in this class, so
            // Setup must run only once per grid or every event would be handled twice.
            grid.FetchCellTips += new FetchCellTipsEventHandler(grid_FetchCellTips);

            // The one-second default matches the "1" entry that is pre-checked in the "Timer
            // search interval" submenu built below; each tick empties the type-ahead search
            // buffer.
            timer1.Interval = 1000; // 1 sec

            // KeyPress drives the type-ahead search and the locked-column reminder; KeyDown
            // handles the shortcuts and sets sortOff, and KeyUp clears sortOff again.
            grid.KeyPress += new KeyPressEventHandler(grid_KeyPress);

            grid.KeyDown += new KeyEventHandler(grid_KeyDown);

            grid.KeyUp += new KeyEventHandler(grid_KeyUp);

            timer1.Tick += new System.EventHandler(timer1_Tick);

            grid.FootClick += new C1.Win.C1TrueDBGrid.ColEventHandler(grid_FootClick);

            // The before/after edit and update handlers pick per-cell editors and normalise
            // entered values, sharing the shouldBeValue field between them.
            grid.BeforeColUpdate += new BeforeColUpdateEventHandler(grid_BeforeColUpdate);

            grid.BeforeColEdit += new BeforeColEditEventHandler(Grid_BeforeColEdit);

            grid.AfterColEdit += new ColEventHandler(Grid_AfterColEdit);

            grid.AfterColUpdate += new ColEventHandler(Grid_AfterColUpdate);

            // Resize and ColResize keep the columns' dropdown lists sized to the grid and to their
            // own columns.
            grid.Resize += new EventHandler(grid_Resize);

            grid.ColResize += new ColResizeEventHandler(grid_ColResize);

            grid.SelChange += new C1.Win.C1TrueDBGrid.CancelEventHandler(grid_SelChange);

            grid.GotFocus += new System.EventHandler(Grid_GotFocus);

            // Theming is Case-Sensitive!!! .. capitalised the word.
            if (GlobalVariable.Theme == String.Empty || GlobalVariable.Theme == "(default)")
                grid.VisualStyle = VisualStyle.Office2010Blue;
            else
                c1TC.SetTheme(grid, GlobalVariable.Theme);

            // When the grid is disposed, grid_Disposed calls this object's Dispose, which frees
            // the theme controller, timer and dialogs along with the grid.
            grid.Disposed += new System.EventHandler(grid_Disposed);

            // RowColChange is wired only when a HelpSource column exists at setup time; it opens
            // help for each row the user moves onto.
            if (c1TrueGridExtender.ecGetColumnIndex(grid, "HelpSource") >= 0)
                grid.RowColChange += new RowColChangeEventHandler(grid_RowColChange);  // accepts F1

            // The three style setups enable per-cell or per-row fetch events only when the grid or
            // one of its columns carries the matching tag, so an untagged grid raises no style
            // events at all.
            SetFecthCellStyle();

            SetFecthRowStyle();

            SetFecthControlStyle();

            // Conext Menu
            ToolStripMenuItem tsmiAlignment = new System.Windows.Forms.ToolStripMenuItem();

            // Each top-level item gets DropDown.Text equal to its Text: DropDown_ItemClicked
            // receives the submenu as sender and picks its branch from that DropDown.Text, while
            // BuildContextMenuDropDown finds the parent item by its Text.
            tsmiAlignment.Text = "Alignment";
            tsmiAlignment.DropDown.Text = "Alignment";
            contextMS.Items.Add(tsmiAlignment);

            // BuildContextMenuDropDown fills the item just added to contextMS by matching its
            // Text, so each item must be added before its submenu is built; an empty itemChecked
            // leaves every entry unchecked.
            BuildContextMenuDropDown("Alignment", "",
              "CellHorAlignmentLeft",
              "CellHorAlignmentCenter",
              "CellHorAlignmentRight",
              "CellVerAlignmentTop",
              "CellVerAlignmentCenter",
              "CellVerAlignmentBottom",
              "HeaderHorAlignmentLeft",
              "HeaderHorAlignmentCenter",
              "HeaderHorAlignmentRight",
              "HeaderVerAlignmentTop",
              "HeaderVerAlignmentCenter",
              "HeaderVerAlignmentBottom");

            ToolStripMenuItem tsmiColor = new System.Windows.Forms.ToolStripMenuItem();

            tsmiColor.Text = "Color";
            tsmiColor.DropDown.Text = "Color";
            contextMS.Items.Add(tsmiColor);
            BuildContextMenuDropDown("Color", "",
              "ForeColor",
              "BackColor",
              "CaptionForeColor",
              "CaptionBackColor",
              "HeaderForeColor",
              "HeaderBackColor",
              "EvenRowForeColor",
              "EvenRowBackColor",
              "OddRowForeColor",
              "OddRowBackColor");

            ToolStripMenuItem tsmiColumns = new System.Windows.Forms.ToolStripMenuItem();

            tsmiColumns.Text = "Columns";
            tsmiColumns.DropDown.Text = "Columns";

            contextMS.Items.Add(tsmiColumns);
            // The Columns submenu is built from the grid's current columns and is rebuilt after
            // each hide, show or layout load so its check marks follow column visibility.
            BuildContextMenuDrodDownGridColumns();

            ToolStripMenuItem tsmiDataView = new System.Windows.Forms.ToolStripMenuItem();

            tsmiDataView.Text = "DataView";
            tsmiDataView.DropDown.Text = "DataView";
            contextMS.Items.Add(tsmiDataView);

            BuildContextMenuDropDown("DataView", "", "Normal",
              "GroupBy",
              "Form",
              "Hierarchical",
              "Inverted",
              "MultipleLines",
              "MultipleLinesFixed-2",
              "MultipleLinesFixed-3",
              "MultipleLinesFixed-4");

            ToolStripMenuItem tsmiDirectionAfterEnter = new System.Windows.Forms.ToolStripMenuItem();

            tsmiDirectionAfterEnter.Text = "DirectionAfterEnter";
            tsmiDirectionAfterEnter.DropDown.Text = "DirectionAfterEnter";
            contextMS.Items.Add(tsmiDirectionAfterEnter);

            BuildContextMenuDropDown("DirectionAfterEnter", "",
              "MoveDown",
              "MoveLeft",
              "None",
              "MoveRight",
              "MoveUp");

            ToolStripMenuItem tsmiExport = new System.Windows.Forms.ToolStripMenuItem();

            tsmiExport.Text = "Export";
            tsmiExport.DropDown.Text = "Export";
            contextMS.Items.Add(tsmiExport);

            BuildContextMenuDropDown("Export", "",
              "Xlsx, Docx, PDF....",
              "SaveAsExcel",
              "ExcelSheet",
              "ExcelTable",
              "ExcelTableFormview",
              "ExcelTableAllRecords",
              "ExcelWithPivotTable",
              "FlexPivot",
              "PDF",
              "GridSchema");

            ToolStripMenuItem tsmiFileDialog = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFileDialog.Text = "File Dialog";
            tsmiFileDialog.DropDown.Text = "File Dialog";

            contextMS.Items.Add(tsmiFileDialog);

            BuildContextMenuDropDown("File Dialog", "",
              "On",
              "Off");

            ToolStripMenuItem tsmiFileStream = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFileStream.Text = "File Stream";
            tsmiFileStream.DropDown.Text = "File Stream";
            contextMS.Items.Add(tsmiFileStream);

            BuildContextMenuDropDown("File Stream", "",
              "View file",
              "View file stream",
              "View file on canvas",
              "View file stream on canvas",
              "View file stream in grid",
              "View file on Dicom Viewer",
              "View file stream on Dicom Viewer",
              "Attach file stream to DB grid",
              "Detach file stream from DB grid");

            ToolStripMenuItem tsmiFilter = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFilter = new System.Windows.Forms.ToolStripMenuItem();
            tsmiFilter.Text = "Filtering";
            tsmiFilter.DropDown.Text = "Filtering";
            contextMS.Items.Add(tsmiFilter);

            BuildContextMenuDropDown("Filtering", "",
              "Turn On Filter Bar",
              "Turn Off Filter Bar",
              "Turn On Conditional Filtering",
              "Turn Off Conditional Filtering",
              "Turn On Filter Escape",
              "Turn Off Filter Escape");

            ToolStripMenuItem tsmiFont = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFont.Text = "Font";
            tsmiFont.DropDown.Text = "Font";
            contextMS.Items.Add(tsmiFont);
            BuildContextMenuDropDown("Font", "",
              "General",
              "Header",
              "Detail",
              "Caption");

            ToolStripMenuItem tsmiFormat = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFormat.Text = "Format Enum";
            tsmiFormat.DropDown.Text = "Format Enum";
            contextMS.Items.Add(tsmiFormat);

            // The number-format entries come from GlobalVariable.NumberFormatEnum when that table
            // has two or more rows, and from a built-in list otherwise.
            BuildContextMenuDrodDownFormatEnum(tsmiFormat);

            ToolStripMenuItem tsmiFreeze = new System.Windows.Forms.ToolStripMenuItem();

            tsmiFreeze.Text = "Freeze";
            tsmiFreeze.DropDown.Text = "Freeze";
            contextMS.Items.Add(tsmiFreeze);

            BuildContextMenuDropDown("Freeze", "",
              "Freeze Column",
              "Unfreeze Column");

            ToolStripMenuItem tsmiLayout = new System.Windows.Forms.ToolStripMenuItem();

            tsmiLayout.Text = "Layout";
            tsmiLayout.DropDown.Text = "Layout";
            contextMS.Items.Add(tsmiLayout);

            BuildContextMenuDropDown("Layout", "",
              "Save",
              "Delete",
              "Load");

            ToolStripMenuItem tsmiLookup = new System.Windows.Forms.ToolStripMenuItem();

            tsmiLookup.Text = "Lookup";
            tsmiLookup.DropDown.Text = "Lookup";
            contextMS.Items.Add(tsmiLookup);

            BuildContextMenuDropDown("Lookup", "",
              "Validate Current Cell",
              "Validate All with Updates");

            ToolStripMenuItem tsmiMerge = new System.Windows.Forms.ToolStripMenuItem();

            tsmiMerge.Text = "Merge";
            tsmiMerge.DropDown.Text = "Merge";
            contextMS.Items.Add(tsmiMerge);

            BuildContextMenuDropDown(
                "Merge",
                "",
                "Free",
                "Restricted",
                "None");

            // Open DB Link, like Copy, Paste, Cut, Print and Close, has no submenu, so its click
            // arrives at contextMS_ItemClicked rather than DropDown_ItemClicked.
            ToolStripMenuItem tsmiOpenDBLink = new System.Windows.Forms.ToolStripMenuItem();

            tsmiOpenDBLink.Text = "Open DB Link";
            contextMS.Items.Add(tsmiOpenDBLink);

            ToolStripMenuItem tsmiRecomputeColumnFormula = new System.Windows.Forms.ToolStripMenuItem();

            tsmiRecomputeColumnFormula.Text = "Recompute Column Formula";
            tsmiRecomputeColumnFormula.DropDown.Text = "Recompute Column Formula";
            contextMS.Items.Add(tsmiRecomputeColumnFormula);

            BuildContextMenuDropDown("Recompute Column Formula", "",
              "Current Row",
              "All Rows",
              "All Rows With Updates Only");

            ToolStripMenuItem tsmiRowSizing = new System.Windows.Forms.ToolStripMenuItem();

            tsmiRowSizing.Text = "RowSizing";
            tsmiRowSizing.DropDown.Text = "RowSizing";

            contextMS.Items.Add(tsmiRowSizing);

            BuildContextMenuDropDown("RowSizing", "",
              "All Rows",
              "Individual Rows",
              "None",
              "Save Row Height",
              "Unhide All Rows");

            ToolStripMenuItem tsmiSetColumnValues = new System.Windows.Forms.ToolStripMenuItem();

            tsmiSetColumnValues.Text = "Set Column Values";
            tsmiSetColumnValues.DropDown.Text = "Set Column Values";

            contextMS.Items.Add(tsmiSetColumnValues);

            BuildContextMenuDropDown("Set Column Values", "",
              "All Rows",
              "Selected Rows");

            ToolStripMenuItem tsmiShowHide = new System.Windows.Forms.ToolStripMenuItem();

            tsmiShowHide = new System.Windows.Forms.ToolStripMenuItem();

            tsmiShowHide.Text = "Show/Hide";
            tsmiShowHide.DropDown.Text = "Show/Hide";
            contextMS.Items.Add(tsmiShowHide);

            BuildContextMenuDropDown("Show/Hide", "",
              "Caption",
              "Column Headers",
              "Column Footers",
              "Filter Bar",
              "Hide Selected Columns");

            ToolStripMenuItem tsmiSplitContainer = new System.Windows.Forms.ToolStripMenuItem();

            tsmiSplitContainer.Text = "Split";
            tsmiSplitContainer.DropDown.Text = "Split";

            contextMS.Items.Add(tsmiSplitContainer);

            BuildContextMenuDropDown("Split", "",
                "Allow Split",
                "Horizontal Scroll Group",
                "Vertical Scroll Group",
                "None",
                "Clear");

            ToolStripMenuItem tsmiTheme = new System.Windows.Forms.ToolStripMenuItem();

            tsmiTheme.Text = "Theme";
            tsmiTheme.DropDown.Text = "Theme";
            contextMS.Items.Add(tsmiTheme);
            // The Theme entries are the theme names C1ThemeController reports at runtime, listed
            // with none checked.
            BuildContextMenuDropDown("Theme", "", C1.Win.C1Themes.C1ThemeController.GetThemes());

            ToolStripMenuItem tsmiTimerSearchInterval = new System.Windows.Forms.ToolStripMenuItem();

            tsmiTimerSearchInterval.Text = "Timer search interval";
            tsmiTimerSearchInterval.DropDown.Text = "Timer search interval";

            contextMS.Items.Add(tsmiTimerSearchInterval);

            // Picking ".50" later sets a 500 ms interval, since DropDown_ItemClicked multiplies
            // the entry by 1000; "1" is checked here to match the 1000 ms set above.
            BuildContextMenuDropDown("Timer search interval", "1",
              ".50",
              "1",
              "1.25",
              "1.5",
              "2",
              "2.5",
              "3",
              "4",
              "5");

            ToolStripMenuItem tsmiWrapText = new System.Windows.Forms.ToolStripMenuItem();

            tsmiWrapText.Text = "Wrap Text";
            tsmiWrapText.DropDown.Text = "Wrap Text";
            contextMS.Items.Add(tsmiWrapText);

            BuildContextMenuDropDown("Wrap Text", "", "On", "Off");
            ToolStripMenuItem tsmiZoom = new System.Windows.Forms.ToolStripMenuItem();

            tsmiZoom.Text = "Zoom";
            tsmiZoom.DropDown.Text = "Zoom";
            contextMS.Items.Add(tsmiZoom);

            BuildContextMenuDropDown("Zoom", "",
              "50",
              "75",
              "100",
              "125",
              "150",
              "175",
              "200",
              "225",
              "250",
              "300");

            // The divider is a disabled ToolStripMenuItem rather than a ToolStripSeparator because
            // the foreach loops in BuildContextMenuDropDown and
            // BuildContextMenuDrodDownGridColumns cast every top-level item to ToolStripMenuItem,
            // and a separator would fail that cast.
            ToolStripMenuItem tsmiSeparator1 = new System.Windows.Forms.ToolStripMenuItem();

            tsmiSeparator1.Text = "─────────────";
            tsmiSeparator1.Enabled = false;

            contextMS.Items.Add(tsmiSeparator1);

            ToolStripMenuItem tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();

            tsmiCopy.Text = "Copy";
            contextMS.Items.Add(tsmiCopy);

            ToolStripMenuItem tsmiCopySpecial = new System.Windows.Forms.ToolStripMenuItem();

            tsmiCopySpecial.Text = "Copy Special";
            tsmiCopySpecial.DropDown.Text = "Copy Special";
            contextMS.Items.Add(tsmiCopySpecial);
            BuildContextMenuDropDown("Copy Special", "",
              "Copy All Rows",
              "Copy All Rows With Column Headers",
              "Copy With Column Headers",
              "Copy Grid Table Schema",
              "Copy Grid Table Schema With Headers",
              "Copy Grid Column Schema",
              "Copy Grid Column Schema With Headers",
              "Copy Grid Cell Parser Syntax",
              "Copy DataSet Cell Parser Syntax",
              "Copy DataRow Cell Parser Syntax",
              "Copy Dropdown List");

            ToolStripMenuItem tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();

            tsmiPaste.Text = "Paste";
            contextMS.Items.Add(tsmiPaste);

            ToolStripMenuItem tsmiPasteSpecial = new System.Windows.Forms.ToolStripMenuItem();

            tsmiPasteSpecial.Text = "Paste Special";
            contextMS.Items.Add(tsmiPasteSpecial);

            ToolStripMenuItem tsmiCut = new System.Windows.Forms.ToolStripMenuItem();

            tsmiCut.Text = "Cut";
            contextMS.Items.Add(tsmiCut);

            ToolStripMenuItem tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();

            tsmiDelete.Text = "Delete";
            tsmiDelete.DropDown.Text = "Delete";
            contextMS.Items.Add(tsmiDelete);

            BuildContextMenuDropDown("Delete", "",
              "Delete Current Row",
              "Delete Selected Rows",
              "Delete All Rows");

            ToolStripMenuItem tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();

            tsmiPrint.Text = "Print";
            contextMS.Items.Add(tsmiPrint);

            ToolStripMenuItem tsmiClose = new System.Windows.Forms.ToolStripMenuItem();

            tsmiClose.Text = "Close";
            contextMS.Items.Add(tsmiClose);
            // Assigning the strip to the grid's ContextMenuStrip makes a right-click anywhere on
            // the grid open it.
            grid.ContextMenuStrip = contextMS;

            //Attach event handlers.
            tsmiTheme.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            // Every submenu listed here routes its clicks to the single DropDown_ItemClicked
            // handler; a submenu left out of this list would still show its entries but ignore
            // clicks on them.
            tsmiFileStream.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiFileDialog.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiFormat.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiAlignment.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiExport.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiRecomputeColumnFormula.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiSetColumnValues.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiFreeze.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiZoom.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiDelete.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiCopySpecial.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiTimerSearchInterval.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiFont.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiColor.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiLayout.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiLookup.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiMerge.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiRowSizing.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiSplitContainer.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiWrapText.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiFilter.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiShowHide.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiDataView.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiDirectionAfterEnter.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);
            tsmiColumns.DropDown.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.DropDown_ItemClicked);

            // Clicks on top-level items, including those that own a submenu, arrive here; only the
            // items without a submenu match a case in contextMS_ItemClicked.
            contextMS.ItemClicked += new ToolStripItemClickedEventHandler(contextMS_ItemClicked);

            // Custom sorting is enabled only for a grid that allows sorting and carries a
            // _CustomSort column, which is hidden here and into which grid_HeadClick writes a text
            // sort key before sorting the view on it.
            if (grid.AllowSort && c1TrueGridExtender.ecGetColumnIndex(grid, "_CustomSort") >= 0)
            {
                c1TrueGridExtender.ecHideColumn(grid, "_CustomSort");
                _sortup = GarreNia.Properties.Resources.SortUp;
                _sortdn = GarreNia.Properties.Resources.SortDn;
                // Red pixels in the arrow bitmaps become transparent so only the arrow shape shows
                // on a header; the "_SortBipmap" tag marks both images.
                _sortdn.MakeTransparent(System.Drawing.Color.Red);
                _sortup.MakeTransparent(System.Drawing.Color.Red);
                _sortup.Tag = "_SortBipmap";
                _sortdn.Tag = "_SortBipmap";

                // The built-in sort is replaced only when the data source is a DataTable, because
                // grid_HeadClick writes keys into its DataRows and casts the bound list to a
                // DataView.
                if (c1TrueGridExtender.ecGetDatasource<DataTable>(grid) != null)
                {
                    grid.HeadClick += new C1.Win.C1TrueDBGrid.ColEventHandler(grid_HeadClick);
                    // Turning AllowSort off stops the grid sorting on its own so header clicks go
                    // only to grid_HeadClick, and ButtonHeader on every first-split column makes
                    // the headers clickable.
                    grid.AllowSort = false;

                    foreach (C1DisplayColumn C1Col in grid.Splits[0].DisplayColumns)
                    {
                        C1Col.ButtonHeader = true;
                    }
                    // grid_BeforeUpdate gives a newly added last row the sort key of the row above
                    // it, so the new row has a key before it is saved.
                    grid.BeforeUpdate += new C1.Win.C1TrueDBGrid.CancelEventHandler(grid_BeforeUpdate);
                }
            }

            // A _CustomLock column, when present, is hidden from view in the focused split.
            if (c1TrueGridExtender.ecGetColumnIndex(grid, "_CustomLock") >= 0)
            {
                grid.FocusedSplit.DisplayColumns["_CustomLock"].Visible = false;// hide the column
            }

            c1TrueGridExtender.ecAutoShowImagesInGrid(grid);

            // grid_RowResize only records that a row was resized; heights are stored when "Save
            // Row Height" is chosen from the RowSizing submenu.
            grid.RowResize += new C1.Win.C1TrueDBGrid.CancelEventHandler(grid_RowResize);

            // Row numbers are added when the grid carries a ShowRowNo tag, and even then
            // AddRowNumber acts only when GlobalVariable.ShowGridRowNumber is set, since it is
            // called here with its default false argument.
            if (ecExtender.ecHasControlTagHashTableContains(grid, "ShowRowNo"))
                AddRowNumber();

            // These global switches can only turn the filter bar and the footers on; a false
            // setting leaves whatever the grid already had.
            if (GlobalVariable.AlwaysShowColumnFilterBar)
                grid.FilterBar = true;

            if (GlobalVariable.AlwaysShowColumnFooter)
                grid.ColumnFooters = true;
        }

        // Events
        private void Grid_GotFocus(object sender, EventArgs e)
        {
            // Each time an empty grid gains focus it is refreshed and its current row and bookmark
            // are reset to 0.
            if (grid.RowCount == 0)
            {
                grid.Refresh();
                grid.Row = 0;
                grid.Bookmark = 0;
            }
        }

        private void Grid_AfterColUpdate(object sender, ColEventArgs e)
        {
        }

        /// <summary>
        /// Reformats a cell after editing from the row's own type markers: the column named
        /// "_CellDataType" plus this column's name says "numeric" or "date", and "_CellFormatEnum"
        /// plus the name may hold a custom pattern. Any exception is swallowed, so a failed
        /// conversion leaves the cell as edited.
        /// </summary>
        private void Grid_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            // _celldatatype is only the marker column's index, used to test that the marker
            // exists; -1 means this column has no per-cell type and nothing is changed.
            int _celldatatype = c1TrueGridExtender.ecGetColumnIndex(grid, "_CellDataType" + e.Column.Name);
            String _celldata = c1TrueGridExtender.ecGetColumnDataFieldName(grid, "_CellDataType" + e.Column.Name);
            String _Format = c1TrueGridExtender.ecGetColumnDataFieldName(grid, "_CellFormatEnum" + e.Column.Name);

            String custom_format = null;

            try
            {
                if (_celldatatype >= 0 && grid[grid.Row, _celldata] != null)
                {
                    // The column is first forced back to shouldBeValue, the value saved in
                    // Grid_BeforeColEdit and refreshed in grid_BeforeColUpdate, and only then
                    // formatted.
                    if (shouldBeValue != grid.Columns[e.Column.Name].Value)
                        grid.Columns[e.Column.Name].Value = shouldBeValue;

                    if (_Format != null && _Format.Length > 0 && grid[grid.Row, _Format] != null)
                        custom_format = grid[grid.Row, _Format].ToString();

                    // Numeric cells are rewritten through ecToNumberFormat, using the row's custom
                    // pattern when one is given; date cells go through ecToDateFormat with the
                    // pattern, or ecToShortDate without one.
                    if (grid[grid.Row, _celldata].ToString().ToLower() == "numeric")
                    {
                        if (custom_format != null && custom_format.Length > 0)
                            grid[grid.Row, e.Column.Name] = (ecExtender.ecToNumberFormat(grid[grid.Row, e.Column.Name].ToString(), custom_format));
                        else
                            grid[grid.Row, e.Column.Name] = (ecExtender.ecToNumberFormat(grid[grid.Row, e.Column.Name].ToString()));
                    }
                    if (grid[grid.Row, _celldata].ToString().ToLower() == "date")
                    {
                        if (custom_format != null && custom_format.Length > 0)
                        {
                            grid[grid.Row, e.Column.Name] = (ecExtender.ecToDateFormat(grid[grid.Row, e.Column.Name].ToString(), custom_format));
                        }
                        else
                        {
                            grid[grid.Row, e.Column.Name] = (ecExtender.ecToShortDate<string>(grid[grid.Row, e.Column.Name].ToString()));
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Chooses the editor for the cell about to be edited from the row's "_CellDataType"
        /// marker: "date" uses the shared C1DateEdit, "valueitem" the shared C1ComboBox,
        /// "filedialog" or "openfiledialog" opens a file picker instead of editing, and any other
        /// kind uses the default editor.
        /// </summary>
        private void Grid_BeforeColEdit(object sender, BeforeColEditEventArgs e)
        {
            // The value before editing is saved so Grid_AfterColEdit can restore it if the cell
            // changed in between.
            shouldBeValue = grid.Columns[e.Column.Name].Value;

            int _celldatatype = c1TrueGridExtender.ecGetColumnIndex(grid, "_CellDataType" + e.Column.Name);
            String _celldata = c1TrueGridExtender.ecGetColumnDataFieldName(grid, "_CellDataType" + e.Column.Name);

            try
            {
                if (_celldatatype >= 0 && grid[grid.Row, _celldata] != null)
                {
                    // The editor is reset first because c1DateEdit1 and c1ComboBox1 are single
                    // instances shared by every column; a column left pointing at one would keep
                    // using it on rows of another kind.
                    grid.Columns[e.Column.Name].Editor = null;
                    if (grid[grid.Row, _celldata].ToString().ToLower() == "numeric")
                    {
                        grid.Columns[e.Column.Name].Editor = null;
                    }
                    else if (grid[grid.Row, _celldata].ToString().ToLower() == "date")
                    {
                        c1DateEdit1.Visible = true;
                        c1DateEdit1.FormatType = C1.Win.C1Input.FormatTypeEnum.ShortDate;
                        grid.Columns[e.Column.Name].Editor = c1DateEdit1;
                    }
                    else if (grid[grid.Row, _celldata].ToString().ToLower() == "filedialog" || grid[grid.Row, _celldata].ToString().ToLower() == "openfiledialog")
                    {
                        // The file dialog is created on first use and reused; FileName is cleared
                        // before showing it so that a cancelled dialog leaves FileName empty and
                        // the cell unchanged.
                        if (openFileDialog1 == null)
                            openFileDialog1 = new OpenFileDialog();

                        openFileDialog1.FileName = "";
                        openFileDialog1.ShowDialog();
                        if (openFileDialog1.FileName.Length > 0)
                            if (grid.Columns[e.Column.Name] == null || openFileDialog1.FileName != grid.Columns[e.Column.Name].Value.ToString())
                            {

                                grid.Columns[e.Column.Name].Value = openFileDialog1.FileName;

                                // Cancelling the edit after storing the chosen path keeps the grid
                                // from opening an in-cell editor over the value just written.
                                e.Cancel = true;
                            }
                        grid.Columns[e.Column.Name].Editor = null;
                    }
                    else if (grid[grid.Row, _celldata].ToString().ToLower() == "valueitem")
                    {
                        c1ComboBox1.Items.Clear();
                        c1ComboBox1.Visible = true;
                        // The row's "_CellFormatEnum" text is split on commas, so
                        // "Open,Closed,Pending" gives a three-entry list; the combo is cleared
                        // first so entries from a previous row do not remain.
                        string[] data = grid[grid.Row, "_CellFormatEnum" + e.Column.Name].ToString().Split(',');
                        for (int i = 0; i < data.Length; i++)
                        {
                            c1ComboBox1.Items.Add(data[i]);
                        }
                        grid.Columns[e.Column.Name].Editor = c1ComboBox1;
                    }
                    else
                        grid.Columns[e.Column.Name].Editor = null;
                }

            }
            catch
            {
                // On any failure the column falls back to the default editor.
                grid.Columns[e.Column.Name].Editor = null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Every selection change returns keyboard focus to the grid.
        /// </summary>
        private void grid_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            grid.Focus();
                       
        }
        /// <summary>
        /// Help opens only when focus lands on the grid and the row actually changed; moving
        /// between columns of the same row does nothing.
        /// </summary>
        private void grid_RowColChange(object sender, RowColChangeEventArgs e)
        {
            if (grid.Focus())
            {
                if (e.LastRow != grid.Row)
                {
                    ViewHelpSource();
                    grid.Focus();
                }
            }
        }

        /// <summary>
        /// GlobalVariable.HelpSourceType picks the column set: "G" reads HelpSource,
        /// HelpNavigatorEnum and HelpParameter, "L" reads the Local-prefixed columns, and any other
        /// value opens nothing. A missing column leaves its part empty.
        /// </summary>
        private void ViewHelpSource()
        {
            string helpSource = string.Empty;
            string helpNavigatorEnum = string.Empty;
            string helpParameter = string.Empty;

            if (GlobalVariable.HelpSourceType == "G")
            {
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "HelpSource") >= 0)
                    helpSource = grid.Columns["HelpSource"].CellValue(grid.Row).ToString(); // from database

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "HelpNavigatorEnum") >= 0)
                    helpNavigatorEnum = grid.Columns["HelpNavigatorEnum"].CellValue(grid.Row).ToString(); // from database

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "HelpParameter") >= 0)
                    helpParameter = grid.Columns["HelpParameter"].CellValue(grid.Row).ToString(); // from database

                // Help opens only when a source was found; ecReplaceGlobalVariables substitutes
                // placeholders in the stored source before OpenHelpSource receives it with the
                // navigator and parameter text.
                if (helpSource != null && helpSource.Length > 0)
                    ecFunction.OpenHelpSource(grid.TopLevelControl, ecExtender.ecReplaceGlobalVariables(helpSource), helpNavigatorEnum, helpParameter);
            }
            else if (GlobalVariable.HelpSourceType == "L")
            {
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "LocalHelpSource") >= 0)
                    helpSource = grid.Columns["LocalHelpSource"].CellValue(grid.Row).ToString(); // from database

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "LocalHelpNavigatorEnum") >= 0)
                    helpNavigatorEnum = grid.Columns["LocalHelpNavigatorEnum"].CellValue(grid.Row).ToString(); // from database

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "LocalHelpParameter") >= 0)
                    helpParameter = grid.Columns["LocalHelpParameter"].CellValue(grid.Row).ToString(); // from database

                if (helpSource != null && helpSource.Length > 0)
                    ecFunction.OpenHelpSource(grid.TopLevelControl, ecExtender.ecReplaceGlobalVariables(helpSource), helpNavigatorEnum, helpParameter);
            }
        }

        /// <summary>
        /// Marks the grid with a RowResized tag the first time a row is resized, but only when a
        /// _RowHeight column exists at an index above 0.
        /// </summary>
        private void grid_RowResize(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            if (c1TrueGridExtender.ecGetColumnIndex(grid, "_RowHeight") > 0)
            {
                if (!ecExtender.ecHasControlTagHashTableContains(grid, "RowResized"))
                    ecExtender.ecSetHashTableValueToControlTag(grid, "RowResized", true);
            }
        }

        private void SaveRowHeight()
        {
            c1TrueGridExtender.ecSaveRowHeight(grid);
        }

        /// <summary>
        /// Header tips (Row below 0) come from the column's CellTipHeaderText tag; cell tips show
        /// the text of another column in the same row, whose name is kept in the CellTipColumnName
        /// tag. Without a tag the tip is left as the grid made it.
        /// </summary>
        private void grid_FetchCellTips(object sender, FetchCellTipsEventArgs e)
        {
            if (e.Row < 0 && e.Column != null) // Header
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.DataColumn.DataField, "CellTipHeaderText"))
                    e.CellTip = c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid, e.Column.DataColumn.DataField, "CellTipHeaderText");
            }
            else
            {
                if (e.Row >= 0 && e.Column != null) // cell
                {
                    if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.DataColumn.DataField, "CellTipColumnName"))
                        e.CellTip = grid.Columns[c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid, e.Column.DataColumn.DataField, "CellTipColumnName")].CellText(e.Row);
                }
            }

        }

        private void ecCut()
        {
            c1TrueGridExtender.ecCut(grid);
        }

        /// <summary>
        /// Plain copy resets the shared copy/paste globals to a tab delimiter and zero column
        /// counts, so settings left behind by a Copy Special or Paste Special dialog do not carry
        /// over.
        /// </summary>
        private void ecCopy()
        {
            GlobalVariable.CopyPasteDelimiter = '\t';// always use Ascii char 9 for web application
            GlobalVariable.CopyPasteNoOfColumnsToCopy = 0;
            GlobalVariable.CopyPasteNoOfColumnsToPaste = 0;
            c1TrueGridExtender.ecCopy(grid, false, false);
        }

        /// <summary>
        /// Shows the delimiter dialog before copying; the copy runs only when the dialog was not
        /// cancelled, and copies the selection or, with allRows, every row, with headers when
        /// withColumnHeader is set.
        /// </summary>
        private void ecCopySpecial(bool withColumnHeader = false, bool allRows = false)
        {
            CopyPasteDelimeter frm = new CopyPasteDelimeter();
            frm.ShowDialog();
            frm.Focus();
            if (frm != null && !frm.Cancel)
                c1TrueGridExtender.ecCopy(grid, withColumnHeader, allRows);
        }

        private void ecPaste()
        {
            int rowAffected = 0;

            GlobalVariable.CopyPasteDelimiter = '\t'; // always use Ascii char 9 for web application
            GlobalVariable.CopyPasteNoOfColumnsToCopy = 0;
            GlobalVariable.CopyPasteNoOfColumnsToPaste = 0;

            c1TrueGridExtender.ecPaste(grid, out rowAffected);
        }

        /// <summary>
        /// Pastes only into an updatable grid. With the dialog, the clipboard text is split by the
        /// chosen delimiter and column counts into a string table, and a non-empty table is
        /// inserted overwriting existing cells; without it, a tab-delimited paste overwrites or
        /// inserts according to overwrite.
        /// </summary>
        private void ecPasteSpecial(bool withHeader = false, bool overwrite = true, bool showCopyPaseDelimeter = false)
        {
            if (grid.AllowUpdate)
            {
                if (showCopyPaseDelimeter) // access the clipboard here
                {
                    CopyPasteDelimeter frm = new CopyPasteDelimeter();
                    frm.ShowDialog();
                    frm.Focus();
                    String[,] sa = ecFunction.CopyClipboardTextToStringArray(frm.GetDelimter,
                        frm.GetNumberOfColumnsToCopy,
                        frm.GetNumberOfColumnsToPaste);

                    if (sa != null && sa.Length > 0 && frm != null && !frm.Cancel)
                    {
                        c1TrueGridExtender.ecInsertCopiedCell(grid,
                            frm.GetWithColumnHeader,
                            true, // must be true i.e to allow overwriting existing cell
                            0,
                            sa);
                    }
                }
                else
                {
                    GlobalVariable.CopyPasteDelimiter = '\t';
                    c1TrueGridExtender.ecInsertCopiedCell(grid, withHeader, overwrite);
                }
            }
        }

        /// <summary>
        /// Before a row is saved, a newly added last row with an empty _CustomSort key takes the
        /// key of the row above it when that row has one; with five rows, row 4 copies row 3's key.
        /// Errors are ignored.
        /// </summary>
        private void grid_BeforeUpdate(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            try
            {
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "_CustomSort") >= 0)
                    if (c1TrueGridExtender.ecGetRowState(grid) == "Added" && grid[grid.RowCount - 1, "_CustomSort"].ToString().Length == 0 && grid.RowCount > 1) // fix the active colorization issue
                        if (grid.Columns["_CustomSort"].CellValue(grid.RowCount - 2) != null && grid.Columns["_CustomSort"].CellValue(grid.RowCount - 2).ToString().Length > 0)
                            grid[grid.RowCount - 1, "_CustomSort"] = grid.Columns["_CustomSort"].CellValue(grid.RowCount - 2);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sorts the bound DataView through the hidden _CustomSort column: it fills that column
        /// with a text key from the clicked column, then sorts the view on it. One SortDir value,
        /// kept in _CustomSort's tag and shared by all columns, cycles None to Asc to Desc, and the
        /// next click returns it to None with the sort cleared.
        /// </summary>
        private void grid_HeadClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            // Clicks made while columns are selected, or while Ctrl or Shift is held (sortOff),
            // are left to column selection and do not sort.
            if (grid.SelectedCols.Count > 0 || sortOff)
                return;

            // A header tagged CheckBoxColumnHeader toggles its check box in all rows instead of
            // sorting.
            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.ColIndex, "CheckBoxColumnHeader")) // check boxed column
            {
                c1TrueGridExtender.ecSetCheckBoxColumnValueAllRows(grid, e.ColIndex);
                return;
            }

            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                string colName = "_CustomSort";
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "_CustomSort") == -1)
                    return;

                // UpdateData commits the pending cell edit first, so the keys are built from
                // current values.
                grid.UpdateData();

                c1TrueGridExtender.ecClearSort(grid);

                // A click while the stored state is Desc only resets it to None, after ecClearSort
                // above has already removed the sort.
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, colName, "SortDir"))
                {
                    if (c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<SortDir>(grid, colName, "SortDir") == SortDir.Desc)
                    {
                        c1TrueGridExtender.ecSetHashTableValueToControlColumnTag(grid, colName, "SortDir", SortDir.None);
                        return;
                    }
                }

                DataTable dt = c1TrueGridExtender.ecGetDatasource<DataTable>(grid);

                // Numeric keys are padded with a fixed pattern so text order follows numeric
                // order: in .NET formatting, 42.5 and 7 become 000000000042.50 and
                // 000000000007.00, and 7 sorts first. Negative values get a leading space before
                // the formatted text.
                if (ecExtender.ecIsDataTypeNumeric(grid.Columns[e.Column.DataColumn.DataField].DataType.UnderlyingSystemType.Name))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Writing the key marks an unchanged row as modified, and AcceptChanges
                        // returns it to Unchanged so sorting leaves no pending edit. Added or
                        // modified rows are not accepted, keeping their real edits pending, and
                        // deleted or detached rows are skipped because their values cannot be
                        // read.
                        if (dr.RowState == DataRowState.Unchanged)
                        {
                            if (ecExtender.ecToNumber<double>(dr[e.Column.DataColumn.DataField].ToString()) >= 0)
                                dr[colName] = ecExtender.ecToNumberFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:000000000000.00}");
                            else
                                dr[colName] = " " + ecExtender.ecToNumberFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:000000000000.00}");
                            dr.AcceptChanges();
                        }
                        else if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                            continue;
                        else
                        {
                            if (ecExtender.ecToNumber<double>(dr[e.Column.DataColumn.DataField].ToString()) >= 0)
                                dr[colName] = ecExtender.ecToNumberFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:000000000000.00}");
                            else
                                dr[colName] = " " + ecExtender.ecToNumberFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:000000000000.00}");
                        }
                    }
                }
                else if (ecExtender.ecIsDataTypeDateType(grid.Columns[e.Column.DataColumn.DataField].DataType.UnderlyingSystemType.Name))
                {
                    // Date keys use the sortable "s" pattern (year first, down to seconds), whose
                    // text order equals date order.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr.RowState == DataRowState.Unchanged)
                        {
                            dr[colName] = ecExtender.ecToDateFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:s}, ");
                            dr.AcceptChanges();
                        }
                        else if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                            continue;
                        else
                            dr[colName] = ecExtender.ecToDateFormat(dr[e.Column.DataColumn.DataField].ToString(), "{0:s}");
                    }
                }
                else
                {
                    // Plain columns copy their raw value as the key; columns with value items are
                    // keyed by the text the grid displays, read row by row with progress shown on
                    // the MDI parent, so a lookup column sorts by what the user sees.
                    if (grid.Columns[e.Column.Name].ValueItems.Values.Count == 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr.RowState == DataRowState.Unchanged)
                            {
                                dr[colName] = dr[e.Column.DataColumn.DataField];
                                dr.AcceptChanges();
                            }
                            else if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
                                continue;
                            else
                                dr[colName] = dr[e.Column.DataColumn.DataField];
                        }
                    }
                    else
                    {
                        MDIParent1 mdiParent1 = MDIParent1.Instance();
                        mdiParent1.UpdateProgessBar(1, 100, "Sorting data: ");

                        int rowCount = grid.RowCount;

                        for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                        {
                            mdiParent1.UpdateProgessBar(rowIndex, rowCount, "Sorting data: " + (rowIndex + 1).ToString().Trim() + "/" + rowCount.ToString().Trim());

                            // Rows are fetched through the grid by position, so this loop follows
                            // the grid's row count and order rather than the table's.
                            DataRow dtr = c1TrueGridExtender.ecGetUderlyingDataRowFaster<DataRow>(grid, rowIndex);
                            if (dtr.RowState == DataRowState.Unchanged)
                            {
                                dtr[colName] = grid.Columns[e.Column.Name].CellText(rowIndex);
                                dtr.AcceptChanges();
                            }
                            else
                            {
                                dtr[colName] = grid.Columns[e.Column.Name].CellText(rowIndex);
                            }
                        }
                        mdiParent1.ClearProgessBar();
                    }
                }

                // The direction state and the sort string belong to the _CustomSort column, while
                // the arrow image is placed on the header that was clicked.
                C1DisplayColumn col = grid.Splits[0].DisplayColumns[colName];
                SortDir sortDir = SortDir.None;

                if (!ecExtender.ecHasControlColumnTagHashTableContains(grid, colName, "SortDir"))
                    c1TrueGridExtender.ecAddHashTableObjectValueToColumnTag(grid, colName, "SortDir", sortDir);

                // A None or Desc state becomes ascending with the up arrow; an Asc state becomes
                // descending with the down arrow.
                switch (c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<SortDir>(grid, colName, "SortDir"))
                {
                    case SortDir.None:
                    case SortDir.Desc:
                        sortDir = SortDir.Asc;
                        e.Column.HeadingStyle.ForegroundImage = _sortup;
                        break;

                    default:
                        sortDir = SortDir.Desc;
                        e.Column.HeadingStyle.ForegroundImage = _sortdn;
                        break;
                }

                e.Column.HeadingStyle.ForeGroundPicturePosition = ForeGroundPicturePositionEnum.RightOfText;
                // With _CustomSort as the DataField, an ascending sort sets "_CustomSort " and a
                // descending one "_CustomSort DESC".
                string sortString = col.DataColumn.DataField + " ";
                sortString += sortDir == SortDir.Desc ? "DESC" : "";
                // The bound list comes from the grid's CurrencyManager and is cast to DataView; a
                // source that is not a DataView throws, and the empty catch below absorbs it with
                // no sort applied.
                CurrencyManager _cm = (CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                IBindingList ee = (IBindingList)_cm.List;
                DataView MyDataView = (DataView)_cm.List;

                MyDataView.Sort = sortString;

                // The new direction is stored on _CustomSort, and the sort string is stored on the
                // grid under SortCondition.
                c1TrueGridExtender.ecAddHashTableObjectValueToColumnTag(grid, colName, "SortDir", sortDir);
                ecExtender.ecSetHashTableValueToControlTag(grid, "SortCondition", sortString);
            }
            catch
            {
            }
            finally
            {
                // The wait cursor is reset here on every path, including the early returns inside
                // the try block.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Normalises a cell's new value before the grid stores it, by the column's data type:
        /// dates, time spans and numbers each follow their own rules below, and shouldBeValue is
        /// refreshed at the end for Grid_AfterColEdit.
        /// </summary>
        private void grid_BeforeColUpdate(object sender, BeforeColUpdateEventArgs e)
        {
            if (ecExtender.ecIsDataTypeDateType(c1TrueGridExtender.ecGetColumnDataType(grid, e.Column.Name)))
            {
                // A value whose first ten characters are "12/31/2099" makes the update's old value
                // DBNull.
                if (grid.Columns[e.Column.Name].Value != null && grid.Columns[e.Column.Name].Value.ToString().Length >= 10)
                    if (grid.Columns[e.Column.Name].Value.ToString().Substring(0, 10) == "12/31/2099")
                        e.OldValue = DBNull.Value;
            }
            else if (ecExtender.ecIsDataTypeTimeSpan(c1TrueGridExtender.ecGetColumnDataType(grid, e.Column.Name)) && grid.Columns[e.Column.Name].Value.ToString().Length > 0)
            {
                // Time-span text is normalised: "24" or "24:00" becomes "0:00", a dot separator
                // becomes a colon, with a "0" appended when ecSubstring taken from the dot returns
                // two characters, and a bare hour gains minutes, so "8" becomes "8:00".
                if (grid.Columns[e.Column.Name].Value.ToString() == "24" || grid.Columns[e.Column.Name].Value.ToString() == "24:00")
                    grid.Columns[e.Column.Name].Value = "0:00";
                else if (grid.Columns[e.Column.Name].Value.ToString().IndexOf(".") >= 0) // dot format
                    if (ecExtender.ecSubstring(grid.Columns[e.Column.Name].Value.ToString(), grid.Columns[e.Column.Name].Value.ToString().IndexOf("."), 0).Length == 2) // hour-minute wiith missing second
                        grid.Columns[e.Column.Name].Value = grid.Columns[e.Column.Name].Value.ToString().Replace(".", ":") + "0";
                    else
                        grid.Columns[e.Column.Name].Value = grid.Columns[e.Column.Name].Value.ToString().Replace(".", ":");
                else if (grid.Columns[e.Column.Name].Value.ToString().IndexOf(":") == -1) // hour only
                    grid.Columns[e.Column.Name].Value = grid.Columns[e.Column.Name].Value + ":00";
            }
            else if (ecExtender.ecIsDataTypeNumeric(c1TrueGridExtender.ecGetColumnDataType(grid, e.Column.Name)))
            {
                // Numeric text at least two characters long that starts with "=" or "+" is treated
                // as an expression: the sign is dropped and commas removed, so "=1,200*3" reaches
                // ParseNumericExp as "1200*3".
                if (grid.Columns[e.Column.Name].Text.Length > 1 && (grid.Columns[e.Column.Name].Text.Substring(0, 1) == "=" || grid.Columns[e.Column.Name].Text.Substring(0, 1) == "+"))
                {
                    // The parser is created on first need and kept for later cells and for
                    // constraint checks.
                    if (ecParser1 == null) // at within form level
                        ecParser1 = new ecParser();

                    if (grid.Columns[e.Column.Name].Text.Substring(0, 1) == "=" || grid.Columns[e.Column.Name].Text.Substring(0, 1) == "+")
                        grid.Columns[e.Column.Name].Value = ecParser1.ParseNumericExp(grid.Columns[e.Column.Name].Text.ToString().Substring(1).Replace(",", ""));
                    else
                        grid.Columns[e.Column.Name].Value = ecParser1.ParseNumericExp(grid.Columns[e.Column.Name].Text.ToString().Replace(",", ""));
                }
                else if (grid.Columns[e.Column.Name].Text.Length > 1 && !ecExtender.ecIsConvertibleToNumericType(grid.Columns[e.Column.Name].Text)) // may had already assigned valid value earlier
                {
                    if (ecParser1 == null) // at within form level
                        ecParser1 = new ecParser();

                    // Other text longer than one character that cannot convert to a number is also
                    // parsed as an expression, with commas removed.
                    grid.Columns[e.Column.Name].Value = ecParser1.ParseNumericExp(grid.Columns[e.Column.Name].Text.ToString().Replace(",", ""));
                }
            }

            // The final value becomes the edit baseline, with the 12/31/2099 marker date stored as
            // DBNull.
            shouldBeValue = grid.Columns[e.Column.Name].Value;
            if (grid.Columns[e.Column.Name].Value != null && grid.Columns[e.Column.Name].Value.ToString().Length >= 10)
                if (grid.Columns[e.Column.Name].Value.ToString().Substring(0, 10) == "12/31/2099")
                    shouldBeValue = DBNull.Value;
        }

        private void grid_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Fires one interval after a type-ahead match, emptying the search buffer so the next key
        /// starts a new search, and stops the timer. Setting Enabled to true while it is already
        /// running does not restart it, so the buffer clears one interval after the first match of
        /// a run.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            _searchString = string.Empty;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Scales the grid from the baselines captured in Setup. Arguments above 49 are percents
        /// and divided by 100, smaller ones are taken as a factor, and a factor below 0.50 changes
        /// nothing. For 125, with a baseline row height of 20 and font size 8, the factor is 1.25,
        /// giving row height 25 and font size 10.
        /// </summary>
        private void Zoom(float pcnt)
        {
            if (pcnt > 49)
                pcnt = pcnt / 100; // percent convertion

            if (pcnt >= 0.50)
            {
                grid.RowHeight = (int)(_rowHeight * pcnt);

                grid.RecordSelectorWidth = (int)(_recSelWidth * pcnt);

                if (grid.CaptionHeight > 0)
                    grid.CaptionHeight = (int)(_recSelWidth * pcnt);

                grid.FocusedSplit.ColumnCaptionHeight = (int)(_recSelWidth * pcnt);
                grid.FocusedSplit.ColumnFooterHeight = (int)(_recSelWidth * pcnt);

                grid.Styles["Normal"].Font = new Font(grid.Styles["Normal"].Font.FontFamily, (_fontSize * pcnt));

                // Each display column gets its width recorded in Setup times the factor; a
                // position with no recorded width throws and is skipped by the empty catch.
                for (int i = 0; i < grid.FocusedSplit.DisplayColumns.Count - 1; i++) //No of columns
                {
                    try
                    {
                        grid.FocusedSplit.DisplayColumns[i].Width = (int)((float)_colWidths[i] * pcnt);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Handles two things on each key press: a reminder when typing into a locked column, and,
        /// when GlobalVariable.KeyPressSearch is on, a type-ahead search in the current column.
        /// </summary>
        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool SearchLookUpEdit1_Closed = false;

            if (grid.FocusedSplit.DisplayColumns[grid.Col].Locked)
            {
                // The reminder appears on every fourth key press into a locked column while no
                // filter is active: the counter climbs 0, 1, 2, 3 on the first three presses, and
                // the fourth sees 3 > 2, shows the message and resets the counter to 0.
                if (customLockCounter > 2 && !grid.FilterActive)
                {
                    MessageBox.Show("This column is locked. Click Lock/Unlock buton to unclock.",
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    TopMostOption);
                    customLockCounter = 0;
                }
                else
                    if (!grid.FilterActive)
                    customLockCounter += 1;
            }

            if (!GlobalVariable.KeyPressSearch) // no need to locate data
                return;

            #region Search

            // Searching is skipped while a filter is active, Backspace (8) and Enter (13) pass
            // through untouched, and only a single letter, digit or space extends the search.
            if (grid.FilterActive) return;
            if (e.KeyChar == 8) return; // #in order for the backspace to work
            if (e.KeyChar == 13) return; // #do not search this character
            
            bool isAlphaNumeric = Regex.IsMatch(e.KeyChar.ToString(), "[a-zA-Z0-9 ]");
            if (!isAlphaNumeric) return; // # do not search non-alphanumeric key

            string fName;
            string LocateString;
            int Row;

            fName = grid.FocusedSplit.DisplayColumns[grid.Splits[0].FocusedPosition].DataColumn.DataField;
            // Characters accumulate in _searchString until timer1 clears it, so typing "s" then
            // "m" searches from row 0 for a value in the current column that starts with "sm".
            LocateString = _searchString + e.KeyChar.ToString();

            Row = grid.FocusedSplit.FindString(0, LocateString, grid.FocusedSplit.DisplayColumns[grid.Col], StringPartEnum.PieceBegin); // search closest to the start string 
            // On a match the column selection is cleared; when the grid scrolls (fewer display
            // rows than data rows) the match becomes both the first visible row and the current
            // row, otherwise the current row moves to the row before the match, or the match
            // itself at row 0. Nothing moves when the current row is the last.
            if (Row >= 0)
            {
                grid.SelectedCols.Clear();
                if (grid.Row < grid.RowCount - 1)
                    if (grid.Splits[0].DisplayRows.Count < grid.RowCount)
                    {
                        grid.FirstRow = Row;
                        grid.Row = Row;
                    }
                    else if (Row - 1 >= 0)
                        grid.Row = Row - 1;
                        else
                        grid.Row = Row;
            }
            else
                LocateString = string.Empty;

            // A failed search empties the buffer at once; a successful one starts the timer that
            // will clear it later.
            if (!string.IsNullOrEmpty(LocateString)) timer1.Enabled = true;
            _searchString = LocateString;

            #endregion Search
        }

        /// <summary>
        /// Keyboard shortcuts. Each Ctrl+Shift variant is tested before the Ctrl-only test for the
        /// same key, because the Ctrl-only test would also match while Shift is held; only the
        /// first matching branch of the chain runs.
        /// </summary>
        void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Ctrl or Shift sets sortOff, which keeps grid_HeadClick from sorting until
            // grid_KeyUp clears it, so Ctrl- or Shift-clicking headers selects columns instead of
            // sorting.
            if (e.Control || e.Shift)
            {
                sortOff = true;
            }

            // Enter with selected columns copies them; this test stands outside the chain below
            // and does not mark the key handled, so the grid still processes Enter.
            if (e.KeyCode == Keys.Return)
                if (grid.SelectedCols != null && grid.SelectedCols.Count > 0) // selected columns data copying
                    c1TrueGridExtender.ecCopy(grid, false, false);

            // Ctrl+Home goes to the first row and the first visible column; Ctrl+End goes to the
            // last row.
            if (e.Control && e.KeyCode == Keys.Home)
            {
                grid.MoveFirst();
                c1TrueGridExtender.ecGotoFirstVisibleColumn(grid);
                e.Handled = true;
            }
            else
            if (e.Control && e.KeyCode == Keys.End)
            {
                grid.MoveLast();
                e.Handled = true;
            }
            else
            if (e.Control && (e.KeyCode == Keys.Add || e.KeyCode == Keys.N))
            {
                // Ctrl with the numeric-keypad plus key, or Ctrl+N, appends a new row through the
                // extender.
                c1TrueGridExtender.ecAddNewRow(grid);
                e.Handled = true;
            }
            else
            if (e.Control && e.Shift && e.KeyCode == Keys.D0) // show last hidden column
            {
                // Ctrl+Shift+0 shows a hidden column beside the current one, trying the right
                // neighbour first and then the left, and moves onto it. At either edge the index
                // goes out of range; the exception is swallowed and the key is still marked
                // handled.
                try
                {
                    if (!grid.FocusedSplit.DisplayColumns[grid.Col + 1].Visible) // check right
                    {
                        grid.FocusedSplit.DisplayColumns[grid.Col + 1].Visible = true;
                        grid.Col = grid.Col + 1;
                    }
                    else
                    if (!grid.FocusedSplit.DisplayColumns[grid.Col - 1].Visible) // check left
                    {
                        grid.FocusedSplit.DisplayColumns[grid.Col - 1].Visible = true;
                        grid.Col = grid.Col - 1;
                    }
                    BuildContextMenuDrodDownGridColumns();
                }
                catch
                {
                }
                finally
                {
                    e.Handled = true;
                }
            }
            else
            if (e.Control && e.KeyCode == Keys.D0) // Column context menu - Hide selected columns
            {
                // Ctrl+0 hides the selected columns, or the current column when none is selected,
                // then moves one column right unless the current index is the last; the Columns
                // submenu is rebuilt so its check marks match.
                string[] colList = c1TrueGridExtender.ecGetSelectedColumns(grid);
                if (colList.Length > 0)
                {
                    c1TrueGridExtender.ecHideColumn(grid, colList);
                    // After hiding, the cursor moves one column right, unless it is on the last.
                    if (grid.Col < grid.Columns.Count - 1)
                        grid.Col = grid.Col + 1;
                }
                else
                {
                    c1TrueGridExtender.ecHideColumn(grid, c1TrueGridExtender.ecGetCurrentColumnFieldName(grid));
                    if (grid.Col < grid.Columns.Count - 1)
                        grid.Col = grid.Col + 1;
                }
                BuildContextMenuDrodDownGridColumns();
                e.Handled = true;
            }
            else
        if (e.Control && e.Shift && e.KeyCode == Keys.D9) // show last hidden row
            {
                try
                {
                    // Ctrl+Shift+9 shows every selected row when more than one is selected;
                    // otherwise it shows the hidden row below, or else the one above, and moves
                    // onto it, with edge errors swallowed.
                    int[] rowIndeces = c1TrueGridExtender.ecGetSelectedRowIndeces(grid);
                    if (rowIndeces.Length > 1)
                    {
                        for (int i = 0; i < rowIndeces.Length; i++)
                            grid.FocusedSplit.Rows[rowIndeces[i]].Visible = true;
                    }
                    else
                    {
                        if (!grid.FocusedSplit.Rows[grid.Row + 1].Visible) // check below
                        {
                            grid.FocusedSplit.Rows[grid.Row + 1].Visible = true;
                            grid.Row = grid.Row + 1;
                        }
                        else
                        if (!grid.FocusedSplit.Rows[grid.Row - 1].Visible) // check above
                        {
                            grid.FocusedSplit.Rows[grid.Row - 1].Visible = true;
                            grid.Row = grid.Row - 1;
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    e.Handled = true;
                }
            }

            else
            if (e.Control && e.KeyCode == Keys.D9) // hide selected rows
            {
                // Ctrl+9 hides the selected rows, or the current row when none is selected; hidden
                // rows come back through Ctrl+Shift+9 or the "Unhide All Rows" entry.
                int[] rowIndeces = c1TrueGridExtender.ecGetSelectedRowIndeces(grid);
                if (rowIndeces.Length > 0)
                {
                    for (int i = 0; i < rowIndeces.Length; i++)
                        grid.FocusedSplit.Rows[rowIndeces[i]].Visible = false;
                }
                else
                {
                    grid.FocusedSplit.Rows[grid.Row].Visible = false;
                }
                e.Handled = true;
            }
            else
            if (e.Alt && e.KeyCode == Keys.Oemplus)
            {
                // Alt with the =/+ key puts the sum of the selected cells on the clipboard and
                // leaves the key unhandled.
                c1TrueGridExtender.ecSumSelectedCellsToClipboard(grid);
            }
            else
        if (e.Control && e.Shift && e.KeyCode == Keys.L)
                grid.FilterBar = !grid.FilterBar;
            else
            if (e.Control && e.KeyCode == Keys.L)
            {
                // Ctrl+Shift+L above toggles the filter bar; Ctrl+L and Ctrl+U lock and unlock the
                // row through the extender.
                c1TrueGridExtender.ecLockRow(grid);
            }
            else
            if (e.Control && e.KeyCode == Keys.U)
            {
                c1TrueGridExtender.ecUnLockRow(grid);
            }
            else
            if (e.Control && e.Shift && e.KeyCode == Keys.K)
            {
                try
                {
                    // Ctrl+Shift+K opens the current column's stored file stream and Ctrl+K its
                    // file path; failures are shown as a message.
                    c1TrueGridExtender.ecViewFileStream(grid, grid.FocusedSplit.DisplayColumns[grid.Col].Name, "Unknown");
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message);
                }
            }
            else
            if (e.Control && e.KeyCode == Keys.K)
            {
                try
                {
                    c1TrueGridExtender.ecViewFilePath(grid, grid.FocusedSplit.DisplayColumns[grid.Col].Name);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message);
                }
            }
        }

        private void grid_KeyUp(object sender, KeyEventArgs e)
        {
            // The flag clears when Ctrl or Shift is released, or when a key comes up with only
            // Shift held.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.Modifiers == Keys.Shift)
            {
                sortOff = false;
            }
        }

        /// <summary>
        /// Clicking a footer sums the column into it and copies the total to the clipboard.
        /// Non-numeric bound columns are ignored, while unbound columns (empty DataField) are
        /// summed whatever their type.
        /// </summary>
        private void grid_FootClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (!ecExtender.ecIsDataTypeNumeric(grid.Columns[e.Column.Name].DataType.UnderlyingSystemType.Name))
                if (grid.Columns[e.Column.Name].DataField.Length > 0)
                    return;

            try
            {
                // A column tagged WithFooterText keeps its own footer text and is not
                // recalculated, though it is still added to AutoSumColumns.
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.Name, "WithFooterText") == false)
                    SumColumnValueToFooter(e.Column.Name);

                string[] autoSumColumns = { e.Column.Name };

                // The column joins the grid's AutoSumColumns list only when absent, so repeated
                // clicks do not duplicate it.
                if (ecExtender.ecHasControlTagHashTableContains(grid, "AutoSumColumns"))
                {
                    autoSumColumns = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AutoSumColumns");
                    if (ecExtender.ecSearchString(autoSumColumns, e.Column.Name) == -1)
                        autoSumColumns = ecExtender.ecAppendStringArray(autoSumColumns, new string[1] { e.Column.Name });
                }
                ecExtender.ecSetHashTableValueToControlTag(grid, "AutoSumColumns", autoSumColumns);
                // Thousands separators are removed before copying: a footer of "1,234" goes to the
                // clipboard as "1234".
                if (grid.Columns[e.Column.Name].FooterText.Replace(",", "").Length > 0)
                    System.Windows.Forms.Clipboard.SetText(grid.Columns[e.Column.Name].FooterText.Replace(",", ""));
            }
            catch (Exception Ex)
            {
                ecFunction.MessageBoxOnTop(Ex.Message, "Foot Click Event");
            }
        }

        private void SumColumnValueToFooterAsynchronously(string ColumnName)
        {
        }

        /// <summary>
        /// Writes a column's total into its footer: a zero total shows "-", a number format
        /// starting with "#" formats the total with it (1234.4 with "#,###" gives "1,234"), and any
        /// other format goes through ConvertNumToStr. The footer is then right-aligned.
        /// </summary>
        private void SumColumnValueToFooter(string ColumnName)
        {
            double val = SumColumnValue(ColumnName);
            if (val == 0)
                grid.Columns[ColumnName].FooterText = "-";
            else
                if (ecExtender.ecLeft(grid.Columns[ColumnName].NumberFormat, 1) == "#")
                grid.Columns[ColumnName].FooterText = val.ToString(grid.Columns[ColumnName].NumberFormat);
            else
                grid.Columns[ColumnName].FooterText = ecFunction.ConvertNumToStr(val);

            grid.FocusedSplit.DisplayColumns[ColumnName].FooterStyle.HorizontalAlignment = AlignHorzEnum.Far;
        }

        private double SumColumnValue(string ColumnName)
        {
            double sumValue = 0.00;
            try
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (grid[i, ColumnName] != null && grid[i, ColumnName].ToString().Trim().Length > 0)
                        sumValue += Convert.ToDouble(grid[i, ColumnName].ToString());
                }
            }
            catch
            {
                sumValue = 0.00;
            }
            return sumValue;
        }

        /// <summary>
        /// Unfreezes every column, then freezes the display column just left of ColFrozen. With
        /// grid.Col 3, display column 2 is frozen; with 0, as "Unfreeze Column" passes, or with
        /// grid.Col 0, nothing stays frozen.
        /// </summary>
        private void FreezeColumn(int ColFrozen)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid.FocusedSplit.DisplayColumns[i].Frozen = false;
            }

            if (ColFrozen >= 1 && ColFrozen < grid.Columns.Count)
                grid.FocusedSplit.DisplayColumns[ColFrozen - 1].Frozen = true;
        }

        #region "Context Menu"

        /// <summary>
        /// Handles top-level items without a submenu, matched by their trimmed text, and closes the
        /// strip before each action. Paste and Paste Special stop silently when the extender
        /// reports violated table constraints, and Print opens a modal preview.
        /// </summary>
        private void contextMS_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip c = (ContextMenuStrip)sender;
            ToolStripMenuItem tsmi = (ToolStripMenuItem)e.ClickedItem;
            String tsmiName = e.ClickedItem.Text.Trim();

            switch (tsmiName)
            {
                case "Cut":
                    try
                    {
                        c.Close();
                        // Cut is refused with a message whenever the grid carries a
                        // TableConstraints tag.
                        if (!ecExtender.ecHasControlTagHashTableContains(grid, "TableConstraints"))
                            ecCut();
                        else
                            MessageBox.Show("Detected table constraints in this grid; try using paste on edit mode instead.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            TopMostOption);
                    }
                    catch
                    { }
                    break;
                case "Copy":
                    try
                    {
                        c.Close();
                        ecCopy();
                    }
                    catch
                    { }
                    break;

                case "Copy with header":
                    try
                    {
                        c.Close();
                        ecCopySpecial(true, false);
                    }
                    catch
                    { }
                    break;

                case "Paste":
                    c.Close();

                    // Paste stops without a message when ecIsTableContraintsViolated reports a
                    // violation.
                    if (c1TrueGridExtender.ecIsTableContraintsViolated(grid))
                        return;

                    ecPaste();
                    break;

                case "Paste Special":
                    c.Close();
                    if (c1TrueGridExtender.ecIsTableContraintsViolated(grid))
                        return;

                    ecPasteSpecial(false, true, true);
                    break;

                // Rows are deleted only when the grid's AllowOldRowDelete tag is true, no
                // TableConstraints tag is present and the user answers Yes; the grid is then
                // tagged hasChanges.
                case "Delete Selected Rows":
                    c.Close();
                    if (grid.SelectedRows.Count == 0)
                        MessageBox.Show("No selected row(s) to be deleted.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            TopMostOption);
                    else
                        if (grid.SelectedRows.Count > 0 && ecExtender.ecGetHashTableValueFromControlTag<bool>(grid, "AllowOldRowDelete") && !ecExtender.ecHasControlTagHashTableContains(grid, "TableConstraints"))
                    {
                        if (DialogResult.Yes == MessageBox.Show("Delete selected row(s) = " + grid.SelectedRows.Count, "Delete Selected Rows", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption))
                        {
                            c1TrueGridExtender.ecDeleteRowsFromGrid(grid, false, c1TrueGridExtender.ecGetSelectedRowIndeces(grid));
                            ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);
                        }
                    }
                    else
                        MessageBox.Show("This grid does not allow deleting saved record(s) or it contains constraints; try deleting one row at a time by pressing <Delete> key instead.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            TopMostOption);
                    break;

                //---------------
                case "Open DB Link":
                    c.Close();
                    OpenDBLink();
                    break;

                //---------------

                case "Print":
                    try
                    {
                        c.Close();
                        // Print opens a print-preview form for this grid modally; any exception is
                        // swallowed.
                        c1TrueDBGridPrintPreview g = new c1TrueDBGridPrintPreview(grid);
                        g.Activate();
                        g.ShowDialog();
                    }
                    catch
                    { }
                    break;

                //---------------
                case "Close":
                    try
                    {
                        c.Close();
                    }
                    catch
                    { }
                    break;
            }
        }

        /// <summary>
        /// Shows the filter bar unless the grid's AllowFiltering tag is present and false.
        /// </summary>
        private void ShowFilterBar()
        {
            if (!ecExtender.ecHasControlTagHashTableContains(grid, "AllowFiltering") || ecExtender.ecGetHashTableValueFromControlTag<bool>(grid, "AllowFiltering"))
               grid.FilterBar = true;
        }

        /// <summary>
        /// Sets every column in the focused split to the same visibility and rebuilds the Columns
        /// submenu so its check marks match.
        /// </summary>
        private void ShowHideAllColumns(bool isVisible)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid.FocusedSplit.DisplayColumns[i].Visible = isVisible;
            }
            BuildContextMenuDrodDownGridColumns();
        }

        /// <summary>
        /// Collects the captions of the selected columns and uses them as display-column keys. For
        /// "Show only selected columns" every column is hidden first and the selected ones then
        /// shown; for hiding only the selected ones change. The selection is then cleared and the
        /// Columns submenu rebuilt; with no selection nothing happens.
        /// </summary>
        private void ShowHideSelectedColumns(bool isVisible)
        {
            string[] selCols = new string[grid.SelectedCols.Count];
            int i = 0;
            if (grid.SelectedCols.Count == 0)
                return;
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn gridDataColumn in grid.SelectedCols)
            {
                selCols[i] = gridDataColumn.Caption;
                i++;
            }
            if (isVisible)
                ShowHideAllColumns(!isVisible);
            for (int k = 0; k < selCols.Count(); k++)
                grid.FocusedSplit.DisplayColumns[selCols[k]].Visible = isVisible;

            grid.SelectedCols.Clear();
            BuildContextMenuDrodDownGridColumns();
        }

        /// <summary>
        /// Rebuilds the Columns submenu: five command entries, then one checkable entry per grid
        /// column, titled by caption and checked when visible in the focused split.
        /// DropDown_ItemClicked treats any text that is not a command as a column key, so clicking
        /// an entry toggles that column.
        /// </summary>
        private void BuildContextMenuDrodDownGridColumns()
        {
            foreach (ToolStripMenuItem tsmi in contextMS.Items)
            {
                if (tsmi.Text == "Columns")
                {
                    tsmi.DropDownItems.Clear();
                    tsmi.DropDownItems.Add("Show all");
                    tsmi.DropDownItems.Add("Show only selected columns");
                    tsmi.DropDownItems.Add("Hide all");
                    tsmi.DropDownItems.Add("Hide selected columns");
                    tsmi.DropDownItems.Add("Insert new column");
                    
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        string cn = grid.Columns[i].DataField;
                        ToolStripMenuItem colItem = new ToolStripMenuItem();
                        colItem.Text = grid.Columns[cn].Caption;

                        if (grid.FocusedSplit.DisplayColumns[cn] != null)
                            colItem.Checked = grid.FocusedSplit.DisplayColumns[cn].Visible;
                        colItem.CheckOnClick = true;
                        tsmi.DropDownItems.Add(colItem);
                    }
                }
            }
        }

        /// <summary>
        /// Clears and refills the submenu of every top-level item whose Text equals
        /// itemMenuKeyValue, checking the entry equal to itemChecked; with no matching item nothing
        /// is built. DropDown_ItemClicked calls it again after a pick to move the check mark.
        /// </summary>
        private void BuildContextMenuDropDown(string itemMenuKeyValue, string itemChecked, params string[] itemList)
        {
            foreach (ToolStripMenuItem tsmi in contextMS.Items)
            {
                if (tsmi.Text == itemMenuKeyValue)
                {
                    tsmi.DropDownItems.Clear();
                    for (int i = 0; i < itemList.Length; i++)
                    {
                        ToolStripMenuItem tsm = new System.Windows.Forms.ToolStripMenuItem();
                        tsm.Text = itemList[i];
                        if (itemList[i] == itemChecked)
                            tsm.Checked = true;

                        tsmi.DropDownItems.Add(tsm);
                    }
                }
            }
        }

        /// <summary>
        /// Handles clicks inside every submenu. The sender is the submenu, whose Text picks the
        /// branch, and the clicked entry's text picks the action; the current column's name is read
        /// first for the branches that act on it. Errors are shown only when
        /// GlobalVariable.ErrorLevelAlert is "high", and the grid is refreshed in every case.
        /// </summary>
        private void DropDown_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                ToolStripDropDownMenu tsddm = (ToolStripDropDownMenu)sender;
                string colName = grid.FocusedSplit.DisplayColumns[grid.Col].Name;
                if (tsddm.Text == "Zoom")
                {
                    contextMS.Close();
                    // The entry text is parsed as a number, so "125" zooms to 125 percent, and the
                    // submenu is rebuilt with that entry checked.
                    Zoom((float)Convert.ToDecimal(e.ClickedItem.Text));
                    BuildContextMenuDropDown(tsddm.Text, e.ClickedItem.Text,
                      "50",
                      "75",
                      "100",
                      "125",
                      "150",
                      "175",
                      "200",
                      "225",
                      "250",
                      "300");
                }
                else
                if (tsddm.Text == "Visual Style")
                {
                    switch (e.ClickedItem.Text)
                    {
                        case "Office Blue":
                            grid.VisualStyle = VisualStyle.Office2010Blue;
                            break;

                        case "Office Black":
                            grid.VisualStyle = VisualStyle.Office2010Black;
                            break;

                        case "Office Silver":
                            grid.VisualStyle = VisualStyle.Office2010Silver;
                            break;

                        case "Apply Style":
                            // Apply Style reads its style values from the current row's underlying
                            // DataRow.
                            ApplyStyle(c1TrueGridExtender.ecGetUderlyingDataRow<System.Data.DataRow>(grid));// from database
                            break;
                    }
                }
                else
                if (tsddm.Text == "File Stream")
                    switch (e.ClickedItem.Text)
                    {
                        // File Stream entries pass the current column, or the current row's cell
                        // text in it, to the viewing, attaching and detaching helpers.
                        case "View file":
                            contextMS.Close();
                            c1TrueGridExtender.ecViewFilePath(grid, colName);
                            break;

                        case "View file on canvas":
                            contextMS.Close();
                            // When the grid has a CanvasItemXmlFile column, its text in the
                            // current row goes to the canvas viewer with the file; otherwise an
                            // empty string is passed.
                            if (c1TrueGridExtender.ecGetColumnIndex(grid, "CanvasItemXmlFile") >= 0) // canvas item disenso file attached
                                ecExtender.ecViewFileOnCanvas(grid[grid.Row, colName].ToString(), grid.Columns["CanvasItemXmlFile"].CellText(grid.Row));
                            else
                                ecExtender.ecViewFileOnCanvas(grid[grid.Row, colName].ToString(), "");
                            break;

                        case "View file stream on canvas":
                            contextMS.Close();
                            if (c1TrueGridExtender.ecGetColumnIndex(grid, "CanvasItemXmlFile") >= 0) // canvas item disenso file attached
                                ecExtender.ecViewFileOnCanvas(grid[grid.Row, colName].ToString(), grid.Columns["CanvasItemXmlFile"].CellText(grid.Row));
                            else
                                ecExtender.ecViewFileOnCanvas(grid[grid.Row, colName].ToString(), "");
                            break;

                        case "View file on Dicom Viewer":
                            contextMS.Close();
                            // The viewer receives the cell's path, the grid's top-level control
                            // and the file-name part of the path.
                            ecExtender.ecViewFileOnDicomViewer(grid[grid.Row, colName].ToString(), grid.TopLevelControl, IOP.GetFileName(grid[grid.Row, colName].ToString()));
                            break;

                        case "View file stream on Dicom Viewer":
                            contextMS.Close();
                            c1TrueGridExtender.ecViewFileStream(grid, colName, "dicom");
                            break;

                        case "View file stream":
                            contextMS.Close();
                            c1TrueGridExtender.ecViewFileStream(grid, colName, "Unknown");
                            break;

                        case "Attach file stream to DB grid":
                            contextMS.Close();
                            c1TrueGridExtender.ecAttachFileStream(grid, colName);
                            break;

                        case "Detach file stream from DB grid":
                            contextMS.Close();
                            c1TrueGridExtender.ecDetachFileStream(grid, colName);
                            break;

                        case "View file stream in grid":
                            contextMS.Close();
                            ViewFileStreamInGrid(colName, null);
                            break;
                    }
                else
                if (tsddm.Text == "File Dialog")
                {
                    contextMS.Close();
                    switch (e.ClickedItem.Text)
                    {
                        case "On":
                            // The first "On" formats the column as a file-dialog column; later
                            // ones set its FileDialog tag back to "Open", and "Off" sets it to
                            // "Close".
                            if (!ecExtender.ecHasControlColumnTagHashTableContains(grid, colName, "FileDialog"))
                                c1TrueGridExtender.ecFileDialogColumnFormat(grid, colName);
                            else
                                c1TrueGridExtender.ecSetHashTableValueToControlColumnTag(grid, colName, "FileDialog", "Open");
                            break;

                        case "Off":
                            c1TrueGridExtender.ecSetHashTableValueToControlColumnTag(grid, colName, "FileDialog", "Close");
                            break;
                    }
                }
                else
                if (tsddm.Text == "Format Enum" || tsddm.Text == "Alignment")
                {
                    // Alignment and number-format entries share one switch because their texts
                    // never overlap; any text without its own case falls to the default, which
                    // applies it as a number format.
                    switch (e.ClickedItem.Text)
                    {
                        #region "alignment"

                        case "CellHorAlignmentLeft":
                            c1TrueGridExtender.ecSetHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Near);
                            break;

                        case "CellHorAlignmentCenter":
                            c1TrueGridExtender.ecSetHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Center);
                            break;

                        case "CellHorAlignmentRight":
                            c1TrueGridExtender.ecSetHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Far);
                            break;

                        case "CellVerAlignmentTop":
                            c1TrueGridExtender.ecSetVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Top);
                            break;

                        case "CellVerAlignmentCenter":
                            c1TrueGridExtender.ecSetVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Center);
                            break;

                        case "CellVerAlignmentBottom":
                            c1TrueGridExtender.ecSetVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Bottom);
                            break;

                        case "HeaderHorAlignmentLeft":
                            c1TrueGridExtender.ecSetHeadingHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Near);
                            break;

                        case "HeaderHorAlignmentCenter":
                            c1TrueGridExtender.ecSetHeadingHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Center);
                            break;

                        case "HeaderHorAlignmentRight":
                            c1TrueGridExtender.ecSetHeadingHorizontalAlignment(grid, C1.Win.C1TrueDBGrid.AlignHorzEnum.Far);
                            break;

                        case "HeaderVerAlignmentTop":
                            c1TrueGridExtender.ecSetHeadingVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Top);
                            break;

                        case "HeaderVerAlignmentCenter":
                            c1TrueGridExtender.ecSetHeadingVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Center);
                            break;

                        case "HeaderVerAlignmentBottom":
                            c1TrueGridExtender.ecSetHeadingVerticalAlignment(grid, C1.Win.C1TrueDBGrid.AlignVertEnum.Bottom);
                            break;

                        #endregion "alignment"

                        #region "format enum"

                        // AutoSumToFooter turns footers on and sums the current column, or the
                        // selected ones, together with any columns already in the AutoSumColumns
                        // tag, then stores the combined list.
                        case "AutoSumToFooter":
                            string[] columnsToSum = null;
                            string[] autoSumColumns = { };
                            if (grid.SelectedCols.Count == 0)
                                columnsToSum = ecExtender.ecToStringArray(colName);
                            else
                                columnsToSum = c1TrueGridExtender.ecGetSelectedColumns(grid);

                            autoSumColumns = columnsToSum;
                            if (ecExtender.ecHasControlTagHashTableContains(grid, "AutoSumColumns"))
                            {
                                autoSumColumns = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AutoSumColumns");
                                autoSumColumns = ecExtender.ecAppendStringArray(autoSumColumns, columnsToSum);
                            }
                            grid.ColumnFooters = true;
                            c1TrueGridExtender.ecSumColumnValueToFooter(grid, autoSumColumns);

                            ecExtender.ecSetHashTableValueToControlTag(grid, "AutoSumColumns", autoSumColumns);
                            break;

                        // AutoIncrement adds the current column to the list kept in the grid's
                        // AutoIncrementedColumn tag.
                        case "AutoIncrement":
                            string[] autoIncrementColumns = ecExtender.ecToStringArray(colName);
                            if (ecExtender.ecHasControlTagHashTableContains(grid, "AutoIncrementedColumn"))
                            {
                                autoIncrementColumns = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AutoIncrementedColumn");
                                autoIncrementColumns = ecExtender.ecAppendStringArray(autoIncrementColumns, new string[] { colName });
                            }
                            ecExtender.ecSetHashTableValueToControlTag(grid, "AutoIncrementedColumn", autoIncrementColumns);
                            break;

                        // Any other text is a number format, such as "#,##0.00;(#,##0.00)",
                        // applied to the current column or to each selected column; a column
                        // listed in AutoSumColumns has its footer recalculated so the total shows
                        // in the new format.
                        default:
                            string[] storedAutoSumColumns = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AutoSumColumns"); // revert footer
                            if (grid.SelectedCols.Count == 0)
                            {
                                c1TrueGridExtender.ecNumberColumnFormat(grid, colName, e.ClickedItem.Text);
                                if (ecExtender.ecSearchString(storedAutoSumColumns, colName) >= 0)
                                    SumColumnValueToFooter(colName);
                            }
                            else
                                foreach (C1DataColumn col in grid.SelectedCols)
                                {
                                    c1TrueGridExtender.ecNumberColumnFormat(grid, col.DataField, e.ClickedItem.Text);
                                    if (ecExtender.ecSearchString(storedAutoSumColumns, col.DataField) >= 0)
                                        SumColumnValueToFooter(col.DataField);
                                }
                            break;

                            #endregion "format enum"
                    }
                }
                else
            if (tsddm.Text == "Theme")
                {
                    // SetTheme can change the column caption height, so the value is saved before
                    // the theme is applied and restored after.
                    int tempCaptionHeight = grid.FocusedSplit.ColumnCaptionHeight;
                    c1TC.SetTheme(grid, e.ClickedItem.Text);
                    grid.FocusedSplit.ColumnCaptionHeight = tempCaptionHeight; // forced to retain this original size
                }
                else
            if (tsddm.Text == "Export")
                {
                    ExportTo(e.ClickedItem.Text);
                }
                else
            if (tsddm.Text == "Recompute Column Formula")
                {
                    Recompute(e.ClickedItem.Text);
                }
                else
            if (tsddm.Text == "Set Column Values")
                {
                    SetColumnValues(e.ClickedItem.Text);
                }
                else
            if (tsddm.Text == "Import")
                {
                    ImportFrom(e.ClickedItem.Text);
                }
                else
            if (tsddm.Text == "Freeze")
                {
                    contextMS.Close();
                    // Freeze Column freezes the column left of the current one (see FreezeColumn);
                    // Unfreeze Column passes 0, which only unfreezes.
                    if (e.ClickedItem.Text.ToLower() == "freeze column")
                        FreezeColumn(grid.Col);
                    else
                        if (e.ClickedItem.Text.ToLower() == "unfreeze column")
                        FreezeColumn(0);
                }
                else
            if (tsddm.Text == "Timer search interval")
                {
                    // An entry like "2.5" sets a 2500 ms interval for clearing the type-ahead
                    // buffer, and the submenu is rebuilt with that entry checked.
                    timer1.Interval = (int)(Convert.ToDecimal(e.ClickedItem.Text) * 1000);
                    BuildContextMenuDropDown(tsddm.Text, e.ClickedItem.Text,
                      ".50",
                      "1",
                      "1.25",
                      "1.5",
                      "2",
                      "2.5",
                      "3",
                      "4",
                      "5");
                }
                else
            if (tsddm.Text == "DataView")
                {
                    switch (e.ClickedItem.Text)
                    {
                        // GroupBy switches to the grouped view and sets the group aggregate of
                        // every numeric column to Average.
                        case "GroupBy":
                            grid.ExpandGroupRow(-1, true);
                            grid.DataView = DataViewEnum.GroupBy;
                            for (int i = 0; i < grid.Columns.Count; i++)
                            {
                                String colType = grid.Columns[i].DataType.UnderlyingSystemType.Name;
                                if (ecExtender.ecIsDataTypeNumeric(colType))
                                    grid.Columns[i].Aggregate = AggregateEnum.Average;
                            }
                            break;

                        case "Form":
                            grid.DataView = DataViewEnum.Form;
                            break;

                        case "Hierarchical":
                            grid.DataView = DataViewEnum.Hierarchical;
                            break;

                        case "Inverted":
                            grid.DataView = DataViewEnum.Inverted;
                            break;

                        case "MultipleLines":
                            grid.DataView = DataViewEnum.MultipleLines;
                            break;

                        // The fixed multi-line views give all columns a width of 150, merge the
                        // first visible column, hide the filter bar and lay each record over 2, 3
                        // or 4 lines.
                        case "MultipleLinesFixed-2":
                            grid.DataView = DataViewEnum.MultipleLinesFixed;
                            c1TrueGridExtender.ecSetColumnWitdhEqually(grid, 150);
                            c1TrueGridExtender.ecMergeFirstVisibleColumn(grid);
                            grid.FilterBar = false;
                            grid.LinesPerRow = 2;
                            break;

                        case "MultipleLinesFixed-3":
                            grid.DataView = DataViewEnum.MultipleLinesFixed;
                            c1TrueGridExtender.ecSetColumnWitdhEqually(grid, 150);
                            c1TrueGridExtender.ecMergeFirstVisibleColumn(grid);
                            grid.FilterBar = false;
                            grid.LinesPerRow = 3;
                            break;

                        case "MultipleLinesFixed-4":
                            grid.DataView = DataViewEnum.MultipleLinesFixed;
                            c1TrueGridExtender.ecSetColumnWitdhEqually(grid, 150);
                            c1TrueGridExtender.ecMergeFirstVisibleColumn(grid);
                            grid.FilterBar = false;
                            grid.LinesPerRow = 4;
                            break;

                        // Normal, and any text without a case, returns to the normal view and
                        // right-aligns every date and numeric column.
                        default:
                            grid.DataView = DataViewEnum.Normal;
                            for (int i = 0; i < grid.Columns.Count; i++)
                            {
                                if (ecExtender.ecIsDataTypeDateType(grid.Columns[i].DataType.UnderlyingSystemType.Name) || ecExtender.ecIsDataTypeNumeric(grid.Columns[i].DataType.UnderlyingSystemType.Name))
                                    grid.FocusedSplit.DisplayColumns[i].Style.HorizontalAlignment = AlignHorzEnum.Far;
                            }
                            break;
                    }

                    // The DataView submenu is rebuilt with the chosen view checked.
                    BuildContextMenuDropDown(tsddm.Text, e.ClickedItem.Text,
                      "Normal",
                      "GroupBy",
                      "Form",
                      "Hierarchical",
                      "Inverted",
                      "MultipleLines",
                      "MultipleLinesFixed-2",
                      "MultipleLinesFixed-3",
                      "MultipleLinesFixed-4");
                }
                else
            if (tsddm.Text == "DirectionAfterEnter")
                {
                    // Each entry maps to the DirectionAfterEnterEnum value of the same name; any
                    // other text leaves the setting unchanged.
                    if (e.ClickedItem.Text == "MoveDown")
                    {
                        grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveDown;
                    }
                    else
                    if (e.ClickedItem.Text == "MoveLeft")
                    {
                        grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveLeft;
                    }
                    else
                    if (e.ClickedItem.Text == "None")
                    {
                        grid.DirectionAfterEnter = DirectionAfterEnterEnum.None;
                    }
                    else
                    if (e.ClickedItem.Text == "MoveRight")
                    {
                        grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveRight;
                    }
                    else
                    if (e.ClickedItem.Text == "MoveUp")
                    {
                        grid.DirectionAfterEnter = DirectionAfterEnterEnum.MoveUp;
                    }
                }
                else
            if (tsddm.Text == "Font")
                {
                    contextMS.Close();
                    // The font dialog opens before the target is known. Cancelling applies
                    // nothing.
                    if (fontDialog1.ShowDialog() == DialogResult.OK)
                    switch (e.ClickedItem.Text)
                    {
                        // General sets the grid font, Header the heading style, Detail the focused
                        // split's style, and Caption the caption style.
                        case "General":
                            grid.Font = fontDialog1.Font;
                            break;

                        case "Header":
                            grid.HeadingStyle.Font = fontDialog1.Font;
                            break;

                        case "Detail":
                            grid.FocusedSplit.Style.Font = fontDialog1.Font;
                            break;

                        case "Caption":
                            grid.CaptionStyle.Font = fontDialog1.Font;
                            break;
                    }
                }
                else
            if (tsddm.Text == "Color")
                {
                    contextMS.Close();
                    // Same with the colour dialog: a cancelled pick applies nothing.
                    if (colorDialog1.ShowDialog() == DialogResult.OK)
                    switch (e.ClickedItem.Text)
                    {
                        // Fore and back colours go to both the focused split's style and the grid
                        // itself; header colours go to the grid's heading style and to the first
                        // split's.
                        case "ForeColor":
                            grid.FocusedSplit.Style.ForeColor = colorDialog1.Color;
                            grid.ForeColor = colorDialog1.Color;
                            break;

                        case "BackColor":
                            grid.FocusedSplit.Style.BackColor = colorDialog1.Color;
                            grid.BackColor = colorDialog1.Color;
                            break;

                        case "HeaderForeColor":
                            grid.HeadingStyle.ForeColor = colorDialog1.Color;
                            grid.Splits[0].HeadingStyle.ForeColor = colorDialog1.Color;
                            break;

                        case "HeaderBackColor":
                            grid.HeadingStyle.BackColor = colorDialog1.Color;
                            grid.Splits[0].HeadingStyle.BackColor = colorDialog1.Color;
                            break;

                        case "CaptionForeColor":
                            grid.CaptionStyle.ForeColor = colorDialog1.Color;
                            break;

                        case "CaptionBackColor":
                            grid.CaptionStyle.BackColor = colorDialog1.Color;
                            break;

                        case "EvenRowForeColor":
                            grid.FocusedSplit.EvenRowStyle.ForeColor = colorDialog1.Color;
                            break;

                        case "EvenRowBackColor":
                            grid.FocusedSplit.EvenRowStyle.BackColor = colorDialog1.Color;
                            break;

                        case "OddRowForeColor":
                            grid.FocusedSplit.OddRowStyle.ForeColor = colorDialog1.Color;
                            break;

                        case "OddRowBackColor":
                            grid.FocusedSplit.OddRowStyle.BackColor = colorDialog1.Color;
                            break;
                    }
                }
                else
            if (tsddm.Text == "Wrap Text")
                {
                    switch (e.ClickedItem.Text)
                    {
                        case "On":
                            // With at most one selected column, wrapping changes on the current
                            // column; otherwise it changes on each selected column, found by its
                            // DataField.
                            if (grid.SelectedCols.Count <= 1)
                                grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap = TextWrapping.Wrap;
                            else
                                foreach (C1.Win.C1TrueDBGrid.C1DataColumn gridDataColumn in grid.SelectedCols)
                                    grid.FocusedSplit.DisplayColumns[gridDataColumn.DataField].Style.Wrap = TextWrapping.Wrap;
                            break;

                        case "Off":
                            if (grid.SelectedCols.Count <= 1)
                                grid.FocusedSplit.DisplayColumns[grid.Col].Style.Wrap = TextWrapping.Clip;
                            else
                                foreach (C1.Win.C1TrueDBGrid.C1DataColumn gridDataColumn in grid.SelectedCols)
                                    grid.FocusedSplit.DisplayColumns[gridDataColumn.DataField].Style.Wrap = TextWrapping.NoWrap;
                            break;
                    }
                }
                else
            if (tsddm.Text == "Filtering")
                {
                    // Every Filtering entry requires filtering to be allowed, meaning the
                    // AllowFiltering tag is absent or true; otherwise a message is shown.
                    if (!ecExtender.ecHasControlTagHashTableContains(grid, "AllowFiltering") || ecExtender.ecGetHashTableValueFromControlTag<bool>(grid, "AllowFiltering"))
                    {
                        switch (e.ClickedItem.Text)
                        {
                            case "Turn On Filter Bar":
                                ShowFilterBar();
                                break;

                            case "Turn Off Filter Bar":
                                // Turning the bar off first clears every column's filter text, so
                                // rows are not left filtered by criteria the user can no longer
                                // see.
                                int ColumnCount = grid.Columns.Count;
                                for (int i = 0; i < ColumnCount; i++)
                                {
                                    grid.Columns[i].FilterText = "";
                                }
                                grid.FilterBar = false;
                                break;

                            // Conditional filtering turns the current column's filter dropdown and
                            // multi-select on or off together.
                            case "Turn On Conditional Filtering":
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterDropdown = true;
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterMultiSelect = true;
                                break;

                            case "Turn Off Conditional Filtering":
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterDropdown = false;
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterMultiSelect = false;
                                break;

                            // Filter escape on uses an empty escape string; off sets "*%" and
                            // clears the column's filter operator.
                            case "Turn On Filter Escape":
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterEscape = "";
                                break;

                            case "Turn Off Filter Escape":
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterEscape = "*%";
                                grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].FilterOperator = "";
                                break;
                        }
                    }
                    else
                        MessageBox.Show("This grid does not allow filtering.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            TopMostOption);
                }
                else
            if (tsddm.Text == "Show/Hide")
                {
                    switch (e.ClickedItem.Text)
                    {
                        case "Caption":
                            // The caption toggles: a non-zero height is set to 0, and a hidden
                            // caption comes back at the focused split's column-caption height.
                            if (grid.CaptionHeight != 0)
                            {
                                grid.CaptionHeight = 0;
                                grid.FocusedSplit.CaptionHeight = 0;
                            }
                            else
                            {
                                grid.CaptionHeight = grid.FocusedSplit.ColumnCaptionHeight;
                                grid.FocusedSplit.CaptionHeight = grid.FocusedSplit.ColumnCaptionHeight;
                            }
                            break;

                        case "Filter Bar":
                            // The filter-bar toggle follows the same AllowFiltering rule; hiding
                            // the bar clears all filter text, and showing it goes through
                            // ShowFilterBar.
                            bool filteringAllowed = true;
                            if (ecExtender.ecHasControlTagHashTableContains(grid, "AllowFiltering"))
                                filteringAllowed = ecExtender.ecGetHashTableValueFromControlTag<bool>(grid, "AllowFiltering");
                            if (filteringAllowed)
                            {
                                grid.FilterBar = !grid.FilterBar;
                                if (!grid.FilterBar) // clear all filtering
                                {
                                    int ColumnCount = grid.Columns.Count;
                                    for (int i = 0; i < ColumnCount; i++)
                                        grid.Columns[i].FilterText = "";
                                }
                                else
                                    ShowFilterBar();
                            }
                            else
                                MessageBox.Show("This grid does not allow filtering.",
                                    MethodBase.GetCurrentMethod().Name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button1,
                                    TopMostOption);

                            break;

                        case "Column Headers":
                            grid.ColumnHeaders = !grid.ColumnHeaders;
                            break;

                        case "Column Footers":
                            grid.ColumnFooters = !grid.ColumnFooters;
                            break;

                        case "Hide Selected Columns":
                            foreach (C1.Win.C1TrueDBGrid.C1DataColumn gridDataColumn in grid.SelectedCols)
                                c1TrueGridExtender.ecHideColumn(grid, gridDataColumn.DataField);
                            break;
                    }
                }
                else
            if (tsddm.Text == "Columns")
                {
                    // Command entries are matched first; any other text is a column caption from
                    // BuildContextMenuDrodDownGridColumns and toggles that display column's
                    // visibility.
                    if (e.ClickedItem.Text == "Show all")
                        ShowHideAllColumns(true);
                    else
                    if (e.ClickedItem.Text == "Show only selected columns")
                        ShowHideSelectedColumns(true);
                    else
                    if (e.ClickedItem.Text == "Hide all")
                        ShowHideAllColumns(false);
                    else
                    if (e.ClickedItem.Text == "Hide selected columns")
                        ShowHideSelectedColumns(false);
                    else
                    if (e.ClickedItem.Text == "Delete current column")
                        DeleteCurrentColumn();
                    else
                    if (e.ClickedItem.Text == "Insert new column")
                    {
                        contextMS.Close();
                        this.InsertNewColumn();
                    }
                    else
                        grid.FocusedSplit.DisplayColumns[e.ClickedItem.Text].Visible = !grid.FocusedSplit.DisplayColumns[e.ClickedItem.Text].Visible;
                }
                else
            if (tsddm.Text == "Merge")
                {
                    // Merge entries set the current display column's merge mode to Free,
                    // Restricted or None.
                    if (e.ClickedItem.Text == "Free")
                    {
                        grid.FocusedSplit.DisplayColumns[grid.Col].Merge = ColumnMergeEnum.Free;
                    }
                    else
                    if (e.ClickedItem.Text == "Restricted")
                    {
                        grid.FocusedSplit.DisplayColumns[grid.Col].Merge = ColumnMergeEnum.Restricted;
                    }
                    else
                    if (e.ClickedItem.Text == "None")
                    {
                        grid.FocusedSplit.DisplayColumns[grid.Col].Merge = ColumnMergeEnum.None;
                    }
                }
                else
            if (tsddm.Text == "RowSizing")
                {
                    // Row-sizing entries set the grid's AllowRowSizing; "Save Row Height" stores
                    // heights through the extender, and "Unhide All Rows" shows rows hidden with
                    // Ctrl+9.
                    if (e.ClickedItem.Text == "All Rows")
                    {
                        grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
                    }
                    else
                    if (e.ClickedItem.Text == "Individual Rows")
                    {
                        grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
                    }
                    else
                    if (e.ClickedItem.Text == "None")
                    {
                        grid.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.None;
                    }
                    else
                    if (e.ClickedItem.Text == "Save Row Height")
                    {
                        SaveRowHeight();
                    }
                    else
                    if (e.ClickedItem.Text == "Unhide All Rows")
                    {
                        c1TrueGridExtender.ecUnHideAllRows(grid);
                    }
                }
                else
            if (tsddm.Text == "Split")
                {
                    // Allow Split enables both split directions; the scroll-group entries put the
                    // focused split into the group numbered by the current split index; None
                    // disables splitting; Clear removes the split at index 1 until one split
                    // remains in each direction.
                    if (e.ClickedItem.Text == "Allow Split")
                    {
                        grid.AllowHorizontalSplit = true;
                        grid.AllowVerticalSplit = true;
                    }
                    if (e.ClickedItem.Text == "Horizontal Scroll Group")
                    {
                        grid.FocusedSplit.HorizontalScrollGroup = grid.SplitIndex;
                    }
                    else
                    if (e.ClickedItem.Text == "Vertical Scroll Group")
                    {
                        grid.FocusedSplit.VerticalScrollGroup = grid.SplitIndex;
                    }
                    else
                    if (e.ClickedItem.Text == "None")
                    {
                        grid.AllowVerticalSplit = false;
                        grid.AllowHorizontalSplit = false;
                    }
                    else
                    if (e.ClickedItem.Text == "Clear")
                    {
                        while (grid.Splits.RowCount > 1) grid.RemoveVerticalSplit(1);
                        while (grid.Splits.ColCount > 1) grid.RemoveHorizontalSplit(1);
                    }
                }
                else
            if (tsddm.Text == "Delete")
                {
                    contextMS.Close();
                    try
                    {
                        // Current-row deletion goes ahead without a constraint check when the grid
                        // is in an add-new mode or GlobalVariable.ConstraintOverruled is set;
                        // otherwise only when HasGridTableConstraintsViolated returns false. Each
                        // deletion tags the grid hasChanges.
                        if (e.ClickedItem.Text == "Delete Current Row")
                        {
                            if (grid.Row >= 0)
                                if (!(grid.AddNewMode == AddNewModeEnum.None && !GlobalVariable.ConstraintOverruled) || !HasGridTableConstraintsViolated())
                                {
                                    grid.Delete();
                                    ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);
                                }
                        }

                        // Selected-row and all-row deletion skip the check only when constraints
                        // are overruled; otherwise HasGridTableConstraintsViolated must return
                        // false.
                        if (e.ClickedItem.Text == "Delete Selected Rows")
                        {
                            if (grid.Row >= 0)
                                if (GlobalVariable.ConstraintOverruled || !HasGridTableConstraintsViolated())
                                {
                                    c1TrueGridExtender.ecDeleteGridRows(grid, c1TrueGridExtender.ecGetSelectedRowIndeces(grid));
                                    ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);
                                }
                   
                        }
                        else
                            if (e.ClickedItem.Text == "Delete All Rows")
                            if (GlobalVariable.ConstraintOverruled || !HasGridTableConstraintsViolated())
                            {
                                c1TrueGridExtender.ecDeleteGridRows(grid, c1TrueGridExtender.ecGetAllRowIndeces(grid));
                                ecExtender.ecSetHashTableValueToControlTag(grid, "hasChanges", true);
                            }

                        // After any delete the row display is refreshed and the current row is
                        // moved to the bookmark.
                        grid.RefreshRow();
                        grid.Row = grid.Bookmark; //return to base row
                        grid.RefreshRow();
                    }
                    catch
                    { }
                }
                else
            if (tsddm.Text == "Copy Special")
                {
                    contextMS.Close();
                    try
                    {
                        // The three copy entries go through the delimiter dialog; the schema,
                        // parser-syntax and dropdown entries put text on the clipboard directly.
                        // For a grid named gridA on column Qty at row 3, the parser entries give
                        // {Grid.gridA.Qty}, {Dataset.gridA.Qty} and {Dataset.gridA.Qty.Value.3}.
                        if (e.ClickedItem.Text == "Copy All Rows")
                            ecCopySpecial(false, true);
                        else
                            if (e.ClickedItem.Text == "Copy All Rows With Column Headers")
                            ecCopySpecial(true, true);
                        else
                            if (e.ClickedItem.Text == "Copy With Column Headers")
                            ecCopySpecial(true);
                        else
                            if (e.ClickedItem.Text == "Copy Grid Table Schema")
                            Clipboard.SetText(c1TrueGridExtender.ecCopyGridTableSchema(grid));
                        else
                            if (e.ClickedItem.Text == "Copy Grid Table Schema With Headers")
                            Clipboard.SetText(c1TrueGridExtender.ecCopyGridTableSchema(grid, true));
                        else
                            if (e.ClickedItem.Text == "Copy Grid Column Schema")
                            Clipboard.SetText(c1TrueGridExtender.ecCopyGridColumnSchema(grid));
                        else
                            if (e.ClickedItem.Text == "Copy Grid Column Schema With Headers")
                            Clipboard.SetText(c1TrueGridExtender.ecCopyGridColumnSchema(grid, true));
                        else
                            if (e.ClickedItem.Text == "Copy Grid Cell Parser Syntax")
                            Clipboard.SetText("{Grid." + grid.Name + "." + c1TrueGridExtender.ecGetCurrentColumnFieldName(grid) + "}");
                        else
                            if (e.ClickedItem.Text == "Copy DataSet Cell Parser Syntax")
                            Clipboard.SetText("{Dataset." + grid.Name + "." + c1TrueGridExtender.ecGetCurrentColumnFieldName(grid) + "}");
                        else
                            if (e.ClickedItem.Text == "Copy DataRow Cell Parser Syntax")
                            Clipboard.SetText("{Dataset." + grid.Name + "." + c1TrueGridExtender.ecGetCurrentColumnFieldName(grid) + ".Value." + grid.Row + "}");
                        else
                            if (e.ClickedItem.Text == "Copy Dropdown List")
                            Clipboard.SetText(c1TrueGridExtender.ecCopyValueItem(grid));
                    }
                    catch
                    { }
                }
                else
            if (tsddm.Text == "Paste Special")
                {
                    contextMS.Close();

                    // Paste Special entries stop silently when table constraints are violated, and
                    // the Insert entries also need AllowAddNew.
                    if (c1TrueGridExtender.ecIsTableContraintsViolated(grid))
                        return;

                    if (e.ClickedItem.Text == "Paste Copied Cells With Column Headers") //  With Headers
                        ecPasteSpecial(true, true); // override current record/cell
                    else
                        if (e.ClickedItem.Text == "Paste Copied Cells Without Column Headers") //  Without Headers
                        ecPasteSpecial(false, true); // override current record/cell
                    else
                            if (e.ClickedItem.Text == "Insert Copied Cells With Column Headers") //  With Headers
                        if (grid.AllowAddNew)
                            ecPasteSpecial(true, false); // insert as a new record
                        else
                            MessageBox.Show("This grid does not allow inserting new record.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                            TopMostOption);
                    else
                                if (e.ClickedItem.Text == "Insert Copied Cells Without Column Headers") //  Without Headers
                        if (grid.AllowAddNew)
                            ecPasteSpecial(false, false); // insert as a new record
                        else
                            MessageBox.Show("This grid does not allow inserting new record.",
                            MethodBase.GetCurrentMethod().Name,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.None,
                            MessageBoxDefaultButton.Button1,
                           TopMostOption);
                    else
                                    if (e.ClickedItem.Text == "Paste With Special Format")
                        ecPasteSpecial(false, true, true); // show copy/paste delimeter
                }
                else
            if (tsddm.Text == "Layout")
                {
                    // Layout entries save, load or delete the grid's column layout in the database
                    // under a wait cursor; loading also rebuilds the Columns submenu.
                    if (e.ClickedItem.Text == "Save")
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        SaveLayout();
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                    else
                            if (e.ClickedItem.Text == "Load")
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        LoadLayout(true);
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                    else
                                if (e.ClickedItem.Text == "Delete")
                    {
                        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                        DeleteLayoutFromDatabase();
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                    }
                }
                else
            if (tsddm.Text == "Lookup")
                {
                    contextMS.Close();
                    // Lookup validation runs on the current column, either for the current cell
                    // only or for every changed row.
                    if (e.ClickedItem.Text.ToLower() == "validate current cell")
                    {
                        LookupViewerValidating(grid, c1TrueGridExtender.ecGetCurrentColumnFieldName(grid), "current cell");
                    }
                    else
                            if (e.ClickedItem.Text.ToLower() == "validate all with updates")
                    {
                        LookupViewerValidating(grid, c1TrueGridExtender.ecGetCurrentColumnFieldName(grid), "all with updates");
                    }
                }
                else
            if (tsddm.Text == "Undo")
                {
                    contextMS.Close();

                    if (c1TrueGridExtender.ecIsTableContraintsViolated(grid))
                        return;

                    try
                    {
                        // Undo restores the current row, or just its current column, then sets the
                        // row's audit-trail columns and commits with UpdateData.
                        if (e.ClickedItem.Text == "Undo current row changes")
                            c1TrueGridExtender.ecUndoRowChanges(grid);
                        else
                                    if (e.ClickedItem.Text == "Undo current column changes")
                            c1TrueGridExtender.ecUndoRowChanges(grid, c1TrueGridExtender.ecGetCurrentColumnFieldName(grid));
                        c1TrueGridExtender.ecSetAuditTrailColumnValues(grid, grid.Row);
                        grid.UpdateData();
                    }
                    catch (Exception Ex)
                    {
                        ecFunction.MessageBoxOnTop(Ex.Message, MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
            catch (Exception Ex)
            {
                if (GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show(Ex.Message);
                else
                { }
            }
            finally
            {
                grid.Refresh();
            }
        }

        private void SaveLayout()
        {
            SaveLayoutToDatabase();
        }

        /// <summary>
        /// Runs SaveLayout through the delegate's BeginInvoke and returns without waiting for it to
        /// finish.
        /// </summary>
        private void SaveLayoutAsynchronously()
        {
            MethodInvoker worker = new MethodInvoker(SaveLayout);
            worker.BeginInvoke(null, null);
        }

        /// <summary>
        /// Loads the stored layout and rebuilds the Columns submenu to match; with forceLoadLayout
        /// a failure is reported, otherwise it is ignored.
        /// </summary>
        private void LoadLayout(bool forceLoadLayout)
        {
            try
            {
                LoadLayoutFromDatabase(forceLoadLayout);
                BuildContextMenuDrodDownGridColumns();
            }
            catch
            {
                if (forceLoadLayout)
                    MessageBox.Show("Cannot load requested layout",
                        MethodBase.GetCurrentMethod().Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1,
                        TopMostOption);
            }
        }

        /// <summary>
        /// The rowAffected text chooses the scope: "All Rows" evaluates column formulas in every
        /// row, "All Rows With Updates Only" only in changed rows, and anything else, such as
        /// "Current Row", evaluates with a null field list; "*" is passed in each call.
        /// </summary>
        private void Recompute(string rowAffected)
        {
            contextMS.Close();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            if (rowAffected.ToLower() == "all rows")
            {
                c1TrueGridExtender.ecColumnCustomExpressionEvaluatingAllRows(grid, false, "*");
            }
            else
                if (rowAffected.ToLower() == "all rows with updates only")
            {
                c1TrueGridExtender.ecColumnCustomExpressionEvaluatingAllRows(grid, true, "*");
            }
            else
            {
                string[] colFields = null;
                c1TrueGridExtender.ecColumnCustomExpressionEvaluating(grid, "*", colFields);
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Setting values across rows is refused on a grid with TableConstraints; otherwise a modal
        /// form receives the grid and the scope text, "All Rows" or "Selected Rows".
        /// </summary>
        private void SetColumnValues(string rowAffected)
        {
            contextMS.Close();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            if (ecExtender.ecHasControlTagHashTableContains(grid, "TableConstraints"))
                MessageBox.Show("Detected table constraints in this grid; edit the record one by one instead.",
                MethodBase.GetCurrentMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1,
                TopMostOption);
            else
            {
                ContextMenuSetColumnValue frm = new ContextMenuSetColumnValue();
                frm.SetGrid = grid;
                frm.SetRowAffected(rowAffected);
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Exports by entry text. The Excel types and PDF write a temporary file and open it,
        /// SaveAsExcel writes where the user chooses, FlexPivot opens a pivot view, GridSchema
        /// shows a message, and any other text, such as the first entry, falls to the grid's own
        /// ExportTo. The cursor is reset in finally on every path, including SaveAsExcel's early
        /// return.
        /// </summary>
        private void ExportTo(string fileType)
        {
            contextMS.Close();
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Before exporting, the AmortizationCalculatorV2 instance is made invisible.
            HideTopLevelForm();

            try
            {
                if (fileType == "ExcelWithPivotTable")
                {
                    string fileName = ecFunction.GetTempFileName("xlsx");
                    // DefaultView.ToTable copies the rows in the view's current filter and sort
                    // order; custom columns are then removed before exporting.
                    DataTable dtPivot = c1TrueGridExtender.ecGetDatasource<DataTable>(grid).DefaultView.ToTable();
                    DatasetExtender.ecRemoveCustomColumns(dtPivot, grid);
                    DatasetExtender.ecExportToExcelWithPivotTable(dtPivot, fileName);
                    ecExtender.ecViewFile(fileName, m_Container, "Unknown", null);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                else
                if (fileType == "ExcelSheet" || fileType == "ExcelTable" || fileType == "ExcelTableFormview" || fileType == "SaveAsExcel")
                {
                    string fileName = ecFunction.GetTempFileName("xlsx");
                    // Sheet and table exports take their rows through ecExportRowsToDataTable
                    // rather than from the data source.
                    DataTable dtRows = c1TrueGridExtender.ecExportRowsToDataTable(grid);
                    DatasetExtender.ecRemoveCustomColumns(dtRows, grid);

                    if (fileType == "ExcelSheet")
                    {
                        DatasetExtender.ecExportToExcel(dtRows, fileName, false);
                    }
                    else
                    if (fileType == "SaveAsExcel")
                    {
                        if (saveFileDialog1 == null)
                            saveFileDialog1 = new SaveFileDialog();

                        saveFileDialog1.Filter = "Excel Files (*.xls*)|*.xls*";
                        saveFileDialog1.FilterIndex = 1;
                        saveFileDialog1.RestoreDirectory = true;

                        if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // A name typed without an extension gets ".xlsx", so "report" is saved
                            // as "report.xlsx".
                            if (IOP.GetExtension(saveFileDialog1.FileName) == "")
                                DatasetExtender.ecExportToExcel(dtRows, saveFileDialog1.FileName + ".xlsx", false);
                            else
                                DatasetExtender.ecExportToExcel(dtRows, saveFileDialog1.FileName, false);

                            MessageBox.Show("Current table is successfully save to:  " + saveFileDialog1.FileName);
                        }
                        return;
                    }
                    else
                    if (fileType == "ExcelTableFormview")
                    {
                        // Form-view export transposes a one-row copy holding the current row, or
                        // the whole export table when no current row is found.
                        DataRow currentRow = c1TrueGridExtender.ecGetUderlyingDataRow<DataRow>(grid, grid.Row);
                        if (currentRow == null)
                            DatasetExtender.ecExportToExcel(DatasetExtender.ecTransposeBack(dtRows), fileName, true);
                        else
                        {
                            DataTable dtCurrent = DatasetExtender.ecCloneTable(dtRows);
                            DatasetExtender.ecAddDataRow(dtCurrent, new DataRow[] { currentRow });
                            DatasetExtender.ecRemoveCustomColumns(dtCurrent, null);
                            DatasetExtender.ecExportToExcel(DatasetExtender.ecTransposeBack(dtCurrent), fileName, true);
                            dtCurrent.Dispose();
                        }
                    }
                    else
                    {
                        DatasetExtender.ecExportToExcel(dtRows, fileName, true);
                    }

                    ecExtender.ecViewFile(fileName, m_Container, "Unknown", null);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                else
                if (fileType == "GridSchema")
                {
                    // Each column line lists its caption, its DataField when that differs ignoring
                    // case, and its DataWidth.
                    string schema = "Grid Name: " + grid.Name + "\n\r Columns: Caption : FieldName : Width \n\r ";
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        schema = schema + grid.Columns[i].Caption + " ";
                        if (grid.Columns[i].Caption.ToLower() != grid.Columns[i].DataField.ToLower())
                            schema = schema + grid.Columns[i].DataField + " ";
                        schema = schema + grid.Columns[i].DataWidth + "\n\r";
                    }
                    MessageBox.Show(schema,
                        MethodBase.GetCurrentMethod().Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1,
                        TopMostOption);
                }
                else
                if (fileType == "FlexPivot")
                {
                    string gridId = grid.Name;
                    // The GUID stored by the constructor identifies the grid when present;
                    // otherwise the grid name does.
                    if (ecExtender.ecHasControlTagHashTableContains(grid, "GridGUID"))
                        gridId = ecExtender.ecGetHashTableValueFromControlTag<string>(grid, "GridGUID");

                    ecFunction.OpenFlexPivot(gridId, grid.Name, DatasetExtender.ecRemoveSpecialColumns(c1TrueGridExtender.ecGetDatasource<DataTable>(grid).DefaultView.ToTable()), null, null, null);
                }
                else
                if (fileType == "PDF")
                {
                    string fileName = ecFunction.GetTempFileName("pdf");
                    grid.ExportToPDF(fileName);
                    ecExtender.ecViewFile(fileName, grid.TopLevelControl, "Unknown", null);
                }
                else
                if (fileType == "ExcelTableAllRecords")
                {
                    string fileName = ecFunction.GetTempFileName("xlsx");
                    DataTable dtAll = c1TrueGridExtender.ecGetDatasource<DataTable>(grid).DefaultView.ToTable();
                    DatasetExtender.ecRemoveCustomColumns(dtAll, grid);
                    DatasetExtender.ecExportToExcel(dtAll, fileName, true);
                    ecExtender.ecViewFile(fileName, m_Container, "Unknown", null);
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
                else
                    grid.ExportTo();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message,
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    TopMostOption);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        private void HideTopLevelForm()
        {
            AmortizationCalculatorV2 frm = AmortizationCalculatorV2.Instance();
            frm.Visible = false;
        }

        /// <summary>
        /// Disposes the theme controller, timer, dialogs and the grid, then forces a garbage
        /// collection; grid_Disposed calls it when the grid goes away.
        /// </summary>
        public void Dispose()
        {
            c1TC.Dispose();
            timer1.Dispose();
            fontDialog1.Dispose();
            colorDialog1.Dispose();
            grid.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Turns on FetchStyle for each first-split column whose tag holds a FetchCellStyle entry
        /// and subscribes grid_FetchCellStyle once when any did.
        /// </summary>
        public void SetFecthCellStyle()
        {
            bool hasValue = false;
            for (int i = 0; i < grid.Splits[0].DisplayColumns.Count; i++)
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, grid.Splits[0].DisplayColumns[i].Name, "FetchCellStyle"))
                {
                    grid.Splits[0].DisplayColumns[grid.Splits[0].DisplayColumns[i].Name].FetchStyle = true;
                    hasValue = true;
                }
            }
            if (hasValue)
                grid.FetchCellStyle += new FetchCellStyleEventHandler(grid_FetchCellStyle);
        }

        /// <summary>
        /// Applies colours, lock and font to a cell whose row passes IsFetchStyleValid. The tag's
        /// array holds the condition column at 0, the compared value at 1, fore and back colours at
        /// 2 and 3, a lock flag at 4 and an optional font style at 5. A row column named
        /// "_FetchForeColor", "_FetchBackColor", "_FetchCellLocked" or "_FetchFontStyle" plus the
        /// condition column's name overrides that part.
        /// </summary>
        private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            try
            {
                string[] filterCondition;
                if (IsFetchStyleValid(e, out filterCondition))
                {
                    // format index 0 = cell where format condition is defined; index 1 - equal condition; index 2 = fghorecolor; index 3 = fgbackcolor; index 3 = regex; index 4 = regex-expression
                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchForeColor" + filterCondition[0]) >= 0)
                        e.CellStyle.ForeColor = ecExtender.ecToColor(grid.Columns["_FetchForeColor" + filterCondition[0]].CellValue(e.Row).ToString());
                    else
                    if (filterCondition[2] != null && filterCondition[2].ToString().Length > 0) // from application level
                    {
                        e.CellStyle.ForeColor = ecExtender.ecToColor(filterCondition[2].ToString());
                    }

                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchBackColor" + filterCondition[0]) >= 0)
                        e.CellStyle.BackColor = ecExtender.ecToColor(grid.Columns["_FetchBackColor" + filterCondition[0]].CellValue(e.Row).ToString());
                    else
                    if (filterCondition[3] != null && filterCondition[3].ToString().Length > 0) // from application level
                    {
                        e.CellStyle.BackColor = ecExtender.ecToColor(filterCondition[3].ToString());
                    }

                    // Without a lock column, a cell is locked when the fore and back colours are
                    // the same non-empty text, or when index 4 reads as true.
                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchCellLocked" + filterCondition[0]) >= 0)
                        e.CellStyle.Locked = ecExtender.ecToBool(grid.Columns["_FetchCellLocked" + filterCondition[0]].CellValue(e.Row).ToString());
                    else
                    if ((filterCondition[2].Length > 0 && filterCondition[2] == filterCondition[3]) || ecExtender.ecToBool(filterCondition[4].ToString())) //locked
                        e.CellStyle.Locked = true;

                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchFontStyle" + filterCondition[0]) >= 0)
                        e.CellStyle.Font = ecExtender.ecToFont(grid.Columns["_FetchFontStyle" + filterCondition[0]].CellValue(e.Row).ToString());
                    else
                    if (filterCondition.Length > 5 && filterCondition[5] != null && filterCondition[5].ToString().Trim().Length > 0)
                    {
                        // Font shorthands are matched in lower case: "b" or "bold", "bi" for bold
                        // italic, "biu" for bold italic underline and so on; any other text goes
                        // to ecToFont.
                        string fs = filterCondition[5].ToString();
                        if (fs.ToLower() == "u" || fs.ToLower() == "underline")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Underline);
                        else if (fs.ToLower() == "b" || fs.ToLower() == "bold")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                        else if (fs.ToLower() == "i" || fs.ToLower() == "italic")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic);
                        else if (fs.ToLower() == "r" || fs.ToLower() == "regular")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
                        else if (fs.ToLower() == "s" || fs.ToLower() == "strikeout")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Strikeout);
                        else if (fs.ToLower() == "bi" || fs.ToLower() == "bolditalic")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Italic);
                        else if (fs.ToLower() == "bu" || fs.ToLower() == "boldunderline")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Underline);
                        else if (fs.ToLower() == "iu" || fs.ToLower() == "italicunderline")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Italic | FontStyle.Underline);
                        else if (fs.ToLower() == "biu" || fs.ToLower() == "bolditalicunderline")
                            e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
                        else
                            e.CellStyle.Font = ecExtender.ecToFont(fs);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Row styling is enabled only when the grid carries a FetchRowStyle tag.
        /// </summary>
        public void SetFecthRowStyle()
        {
            if (ecExtender.ecHasControlTagHashTableContains(grid, "FetchRowStyle"))
            {
                grid.Splits[0].FetchRowStyles = true;
                grid.FetchRowStyle += new FetchRowStyleEventHandler(grid_FetchRowStyle);
            }
        }

        /// <summary>
        /// Styles a row when its _FetchRowRegEx column reads true or its _FetchRowStyle text equals
        /// index 1 of the grid's FetchRowStyle array, ignoring case; _FetchRowForeColor,
        /// _FetchRowBackColor, _FetchRowLocked and _FetchRowFontStyle columns override the array's
        /// values. Any exception, such as a missing _FetchRowRegEx column, leaves the row unstyled.
        /// </summary>
        private void grid_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            try
            {
                if (ecExtender.ecHasControlTagHashTableContains(grid, "FetchRowStyle"))
                {
                    // row style can be activated by another previous row regardless if _FetchRowRegEx and _FetchRowStyle are empty or has value(s)
                    string[] filterCondition = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "FetchRowStyle");

                    if (ecExtender.ecToBool(grid[e.Row, "_FetchRowRegEx"].ToString())
                        || grid[e.Row, "_FetchRowStyle"].ToString().ToLower() == filterCondition[1].ToString().ToLower())
                    {
                        // format index 0 = cell where format condition is defined; index 1 = fghorecolor; index 2 = bgcolor; index 3 = regex; index 4 = regex-expression
                        if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchRowForeColor") >= 0)
                            e.CellStyle.ForeColor = ecExtender.ecToColor(grid.Columns["_FetchRowForeColor"].CellValue(e.Row).ToString());
                        else
                        if (filterCondition[2] != null) // from application level
                        {
                            e.CellStyle.ForeColor = ecExtender.ecToColor(filterCondition[2].ToString());
                        }

                        if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchRowBackColor") >= 0)
                            e.CellStyle.BackColor = ecExtender.ecToColor(grid.Columns["_FetchRowBackColor"].CellValue(e.Row).ToString());
                        else
                        if (filterCondition[3] != null) // from application level
                        {
                            e.CellStyle.BackColor = ecExtender.ecToColor(filterCondition[3].ToString());
                        }

                        if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchRowLocked") >= 0)
                            e.CellStyle.Locked = ecExtender.ecToBool(grid.Columns["_FetchRowLocked"].CellValue(e.Row).ToString());
                        else
                        if ((filterCondition[2].Length > 0 && filterCondition[2] == filterCondition[3]) || ecExtender.ecToBool(filterCondition[4].ToString())) //locked
                            e.CellStyle.Locked = true;

                        if ((c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchRowFontStyle") >= 0 && grid.Columns["_FetchRowFontStyle"].CellText(e.Row).Length > 0))
                            e.CellStyle.Font = ecExtender.ecToFont(grid.Columns["_FetchRowFontStyle"].CellValue(e.Row).ToString());
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enables fetch styles for columns tagged FetchControlStyle and, when any exist, wires the
        /// cell-style, mouse-move and double-click handlers that make those cells act as links to
        /// another control.
        /// </summary>
        public void SetFecthControlStyle()
        {
            bool hasValue = false;
            for (int i = 0; i < grid.Splits[0].DisplayColumns.Count; i++)
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, grid.Splits[0].DisplayColumns[i].Name, "FetchControlStyle"))
                {
                    grid.Splits[0].DisplayColumns[grid.Splits[0].DisplayColumns[i].Name].FetchStyle = true;
                    hasValue = true;
                }
            }
            if (hasValue)
            {
                grid.FetchCellStyle += new FetchCellStyleEventHandler(grid_FetchCellStyle);
                grid.MouseMove += new MouseEventHandler(grid_MouseMove);
                grid.MouseDoubleClick += new MouseEventHandler(grid_MouseDoubleClick);
            }
        }

        /// <summary>
        /// Decides whether a cell's style applies, returning the tag's array through cellStyles.
        /// For a FetchCellStyle column, a "_FetchRegEx" column for the condition column decides
        /// alone; otherwise the condition cell must equal the value ignoring case, or pass a
        /// numeric comparison. Two-character operators (&gt;=, &lt;=, &lt;&gt;, !=) are tried
        /// before =, &lt; and &gt;; with "&gt;=10", a cell holding 12 passes. Errors give false.
        /// </summary>
        private bool IsFetchStyleValid(FetchCellStyleEventArgs e, out string[] cellStyles)
        {
            bool isValid = false;
            cellStyles = null;

            try
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.DataColumn.DataField, "FetchCellStyle"))
                {
                    cellStyles = c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string[]>(grid, e.Column.DataColumn.DataField, "FetchCellStyle");

                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "_FetchRegEx" + cellStyles[0].ToString()) >= 0)
                        return ecExtender.ecToBool(grid[e.Row, "_FetchRegEx" + cellStyles[0]].ToString());
                    else
                    if (grid[e.Row, cellStyles[0]].ToString().ToLower() == cellStyles[1].ToString().ToLower())
                        return true;
                    else
                    if (ecExtender.ecLeft(cellStyles[1].ToString(), 2) == ">=" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) >= ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace(">=", "")))
                        return true;
                    else
                    if (ecExtender.ecLeft(cellStyles[1].ToString(), 2) == "<=" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) <= ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace("<=", "")))
                        return true;
                    else
                    if (ecExtender.ecLeft(cellStyles[1].ToString(), 2) == "<>" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) != ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace("<>", "")))
                        return true;
                    else
                    if (ecExtender.ecLeft(cellStyles[1].ToString(), 2) == "!=" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) != ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace("!=", "")))
                        return true;
                    else
                    if (ecExtender.ecRemoveNumberFromStr(cellStyles[1].ToString()) == "=" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) == ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace("=", "")))
                        return true;
                    else
                    if (ecExtender.ecRemoveNumberFromStr(cellStyles[1].ToString()) == "<" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) < ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace("<", "")))
                        return true;
                    else
                    if (ecExtender.ecRemoveNumberFromStr(cellStyles[1].ToString()) == ">" && ecExtender.ecToNumber<double>(grid[e.Row, cellStyles[0]].ToString()) > ecExtender.ecToNumber<double>(cellStyles[1].ToString().Replace(">", "")))
                        return true;
                }
                // A FetchCellStyle column that matched nothing also reaches this test. It passes
                // when the column named before the first dot of the tag's first entry holds
                // non-blank text in this row, and cellStyles then holds this tag's array instead.
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, e.Column.DataColumn.DataField, "FetchControlStyle"))
                {
                    // cell style can be activated by another column regardless whether having values, i.e. no need for regular expression or filter condition
                    cellStyles = c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string[]>(grid, e.Column.DataColumn.DataField, "FetchControlStyle");
                    string[] a = ecExtender.ecToStringArray(cellStyles[0], '.', true, true);
                    if (a != null && a[0] != null)
                    {
                        if (grid.Columns[a[0]].CellValue(e.Row).ToString().Trim().Length > 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return isValid;
        }

        /// <summary>
        /// Follows a link cell, acting only while the cursor is the hand set by grid_MouseMove. The
        /// action column's text is split on dots into control name, 1-based row and column name:
        /// "gridB.5.Qty" finds gridB under the container, shows its parent, focuses it and, for a
        /// grid, moves to row index 4 and column Qty.
        /// </summary>
        private void grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            C1TrueDBGrid grid = (C1TrueDBGrid)sender;
            try
            {
                if (grid.Cursor == Cursors.Hand)
                {
                    int row, col;
                    if (grid.CellContaining(e.X, e.Y, out row, out col))
                    {
                        C1DisplayColumn dc = grid.FocusedSplit.DisplayColumns[col];

                        if (grid[row, dc.Name] != null)
                        {
                            grid.Row = row;
                            grid.Col = col;

                            if (ecExtender.ecHasControlColumnTagHashTableContains(grid, dc.Name, "FetchControlStyle"))
                            {
                                string controlAction = c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string[]>(grid, dc.Name, "FetchControlStyle")[0];
                                if (controlAction != null && controlAction.Length > 0)
                                {
                                    if (c1TrueGridExtender.ecGetColumnIndex(grid, controlAction) > 0)
                                    {
                                        string[] actionParts = ecExtender.ecToStringArray(grid.Columns[controlAction].CellText(grid.Row), '.', true, true);
                                        string cname = actionParts[0];
                                        Control targetControl = ecFunction.FindControlRecursively(m_Container, cname);
                                        targetControl.Parent.Show();
                                        targetControl.Focus();
                                        if (targetControl != null && targetControl is C1TrueDBGrid)
                                        {
                                            C1TrueDBGrid dgrid = (C1TrueDBGrid)targetControl;
                                            // A requested row beyond RowCount moves to RowCount; a
                                            // row number of 0 or below leaves the row as it is.
                                            if (actionParts.Length > 1 && actionParts[1] != null && actionParts[1].ToString().Length > 0)
                                                if (dgrid.RowCount < ecExtender.ecToNumber<int>(actionParts[1].ToString()))
                                                    dgrid.Row = dgrid.RowCount;
                                                else
                                                if (ecExtender.ecToNumber<int>(actionParts[1].ToString()) > 0)
                                                    dgrid.Row = ecExtender.ecToNumber<int>(actionParts[1].ToString()) - 1;

                                            if (actionParts.Length > 2 && actionParts[2] != null && actionParts[2].ToString().Length > 0)
                                                dgrid.Col = c1TrueGridExtender.ecGetColumnIndex(dgrid, actionParts[2].ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    TopMostOption);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows a hand cursor while the pointer is over the text of a FetchControlStyle cell whose
        /// action column holds a value, measuring the text in the grid font. If the text measures
        /// 60 pixels and the cell starts at x = 200, the hand shows from 200 to 260 and the default
        /// cursor elsewhere. Errors leave the cursor unchanged.
        /// </summary>
        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            C1TrueDBGrid grid = (C1TrueDBGrid)sender;
            try
            {
                int row, col;
                if (grid.CellContaining(e.X, e.Y, out row, out col))
                {
                    if (grid.RowCount > 0 && col >= 0)
                    {
                        C1DisplayColumn dc = grid.FocusedSplit.DisplayColumns[col];
                        Cursor c = Cursors.Default;

                        if (ecExtender.ecHasControlColumnTagHashTableContains(grid, dc.Name, "FetchControlStyle"))
                        {
                            string controlAction = ecExtender.ecToStringArray(c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string[]>(grid, dc.Name, "FetchControlStyle")[0].ToString(), '.', true, true)[0];

                            if (grid.Columns[controlAction].CellValue(grid.Row).ToString().Trim().Length > 0)
                            {
                                if (grid[row, dc.Name] != null)
                                {
                                    using (Graphics gr = grid.CreateGraphics())
                                    {
                                        Rectangle cellRect = grid.FocusedSplit.GetCellBounds(row, col);
                                        int CharacterWidth = (int)gr.MeasureString(grid.Columns[dc.Name].Value.ToString().Trim(), grid.Font).Width;
                                        if ((e.X - cellRect.Left) <= CharacterWidth && CharacterWidth > 0)
                                            c = Cursors.Hand;
                                    }
                                }
                            }
                        }

                        grid.Cursor = c;
                    }
                }
            }
            catch
            {
            }
        }

        private void gridHyperlink_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Applies whole-grid styles. The Fetch* columns are read from the grid's current values
        /// and copied to the split, odd-row and even-row styles when longer than one character; the
        /// other named columns are read from dr, each only when the column exists past index 0 and
        /// holds text. Heights below 8 are ignored, so a RowHeight of 5 changes nothing.
        /// </summary>
        private void ApplyStyle(DataRow dr) //from datasource
        {
            try
            {
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchForeColor") >= 0)
                    if (grid.Columns["FetchForeColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.Style.ForeColor = ecExtender.ecToColor(grid.Columns["FetchForeColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchBackColor") >= 0)
                    if (grid.Columns["FetchBackColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.Style.BackColor = ecExtender.ecToColor(grid.Columns["FetchBackColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchForeColor") >= 0)
                    if (grid.Columns["FetchForeColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.OddRowStyle.ForeColor = ecExtender.ecToColor(grid.Columns["FetchForeColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchBackColor") >= 0)
                    if (grid.Columns["FetchBackColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.OddRowStyle.BackColor = ecExtender.ecToColor(grid.Columns["FetchBackColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchForeColor") >= 0)
                    if (grid.Columns["FetchForeColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.EvenRowStyle.ForeColor = ecExtender.ecToColor(grid.Columns["FetchForeColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchBackColor") >= 0)
                    if (grid.Columns["FetchBackColor"].Value.ToString().Length > 1)
                        grid.FocusedSplit.EvenRowStyle.BackColor = ecExtender.ecToColor(grid.Columns["FetchBackColor"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FetchFontStyle") >= 0)
                    if (grid.Columns["FetchFontStyle"].Value.ToString().Length > 1)
                        c1TrueGridExtender.ecSetFontDetailStyle(grid, grid.Columns["FetchFontStyle"].Value.ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FontCaptionStyle") > 0)
                    if (dr["FontCaptionStyle"] != null && dr["FontCaptionStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontCaptionStyle(grid, dr["FontCaptionStyle"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FontHeaderStyle") > 0)
                    if (dr["FontHeaderStyle"] != null && dr["FontHeaderStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontHeaderStyle(grid, dr["FontHeaderStyle"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FontDetailStyle") > 0)
                    if (dr["FontDetailStyle"] != null && dr["FontDetailStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontDetailStyle(grid, dr["FontDetailStyle"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FontFooterStyle") > 0)
                    if (dr["FontFooterStyle"] != null && dr["FontFooterStyle"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetFontFooterStyle(grid, dr["FontFooterStyle"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "ForeColor") > 0)
                    if (dr["ForeColor"] != null && dr["ForeColor"].ToString().Length > 0)
                        grid.ForeColor = ecExtender.ecToColor(dr["ForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "BackColor") > 0)
                    if (dr["BackColor"] != null && dr["BackColor"].ToString().Length > 0)
                        grid.BackColor = ecExtender.ecToColor(dr["BackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "HeaderForeColor") > 0)
                    if (dr["HeaderForeColor"] != null && dr["HeaderForeColor"].ToString().Length > 0)
                        grid.HeadingStyle.ForeColor = ecExtender.ecToColor(dr["HeaderForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "HeaderBackColor") > 0)
                    if (dr["HeaderBackColor"] != null && dr["HeaderBackColor"].ToString().Length > 0)
                        grid.HeadingStyle.BackColor = ecExtender.ecToColor(dr["HeaderBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "CaptionForeColor") > 0)
                    if (dr["CaptionForeColor"] != null && dr["CaptionForeColor"].ToString().Length > 0)
                        grid.CaptionStyle.ForeColor = ecExtender.ecToColor(dr["CaptionForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "CaptionBackColor") > 0)
                    if (dr["CaptionBackColor"] != null && dr["CaptionBackColor"].ToString().Length > 0)
                        grid.CaptionStyle.BackColor = ecExtender.ecToColor(dr["CaptionBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "DetailForeColor") > 0)
                    if (dr["DetailForeColor"] != null && dr["DetailForeColor"].ToString().Length > 0)
                        grid.FocusedSplit.Style.ForeColor = ecExtender.ecToColor(dr["DetailForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "DetailBackColor") > 0)
                    if (dr["DetailBackColor"] != null && dr["DetailBackColor"].ToString().Length > 0)
                        grid.FocusedSplit.Style.BackColor = ecExtender.ecToColor(dr["DetailBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "EvenRowForeColor") > 0)
                    if (dr["EvenRowForeColor"] != null && dr["EvenRowForeColor"].ToString().Length > 0)
                        grid.FocusedSplit.EvenRowStyle.ForeColor = ecExtender.ecToColor(dr["EvenRowForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "EvenRowBackColor") > 0)
                    if (dr["EvenRowBackColor"] != null && dr["EvenRowBackColor"].ToString().Length > 0)
                        grid.FocusedSplit.EvenRowStyle.BackColor = ecExtender.ecToColor(dr["EvenRowBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "OddRowForeColor") > 0)
                    if (dr["OddRowForeColor"] != null && dr["OddRowForeColor"].ToString().Length > 0)
                        grid.OddRowStyle.ForeColor = ecExtender.ecToColor(dr["OddRowForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "OddRowBackColor") > 0)
                    if (dr["OddRowBackColor"] != null && dr["OddRowBackColor"].ToString().Length > 0)
                        grid.OddRowStyle.BackColor = ecExtender.ecToColor(dr["OddRowBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FooterForeColor") > 0)
                    if (dr["FooterForeColor"] != null && dr["FooterForeColor"].ToString().Length > 0)
                        grid.FooterStyle.ForeColor = ecExtender.ecToColor(dr["FooterForeColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "FooterBackColor") > 0)
                    if (dr["FooterBackColor"] != null && dr["FooterBackColor"].ToString().Length > 0)
                        grid.FooterStyle.BackColor = ecExtender.ecToColor(dr["FooterBackColor"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "ColumnCaptionHeight") > 0)
                    if (ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString()) >= 8)
                        grid.FocusedSplit.ColumnCaptionHeight = ecExtender.ecToNumber<int>(dr["ColumnCaptionHeight"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "RowHeight") > 0)
                    if (ecExtender.ecToNumber<int>(dr["RowHeight"].ToString()) >= 8)
                        grid.RowHeight = ecExtender.ecToNumber<int>(dr["RowHeight"].ToString());

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "CaptionHeight") > 0)
                    if (ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString()) >= 8)
                    {
                        grid.CaptionHeight = ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString());
                        grid.FocusedSplit.CaptionHeight = ecExtender.ecToNumber<int>(dr["CaptionHeight"].ToString());
                    }

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "VerticalAllignment") > 0)
                    if (dr["VerticalAllignment"].ToString().Length > 0)
                        c1TrueGridExtender.ecSetVerticalAllignment(grid, dr["VerticalAllignment"].ToString());
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message,
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    TopMostOption);
            }
        }

        #endregion "Context Menu"

        /// <summary>
        /// Sends colName's values to the container's image explorer, for the selected rows or for
        /// the given row indices; the container, cast to IRecordViewer, takes this grid as its
        /// active grid when none is set. A failed cast or call is shown as a message.
        /// </summary>
        private void ViewFileStreamInGrid(string colName, int[] rowIndeces)
        {
            if (c1TrueGridExtender.ecGetColumnIndex(grid, colName) >= 0)
            {
                try
                {
                    IRecordViewer x = (IRecordViewer)m_Container;

                    if (x.CurrentActiveGrid == null || x.CurrentActiveGrid.Length == 0)
                        x.CurrentActiveGrid = grid.Name;

                    if (rowIndeces == null || rowIndeces.Length == 0)
                        x.ShowImageExplorer(c1TrueGridExtender.ecGetColumnValuesFromSelectedRows(grid, colName), true);
                    else
                        x.ShowImageExplorer(c1TrueGridExtender.ecGetColumnValues(grid, colName, rowIndeces), true);
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message,
                        MethodBase.GetCurrentMethod().Name,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.None,
                        MessageBoxDefaultButton.Button1,
                        TopMostOption);
                }
            }
        }

        /// <summary>
        /// Opens the database link for the current column's DataField through the container cast to
        /// IRecordViewer.
        /// </summary>
        private void OpenDBLink()
        {
            c1TrueGridExtender.ecOpenColumnDBLink(grid, (IRecordViewer)m_Container, grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField);
        }

        /// <summary>
        /// Adds a locked, auto-sized unbound "_RowNo" column showing 1-based row numbers, only when
        /// GlobalVariable.ShowGridRowNumber or showRowNumber is true; the single | evaluates both
        /// operands.
        /// </summary>
        public void AddRowNumber(bool showRowNumber = false)
        {
            if (GlobalVariable.ShowGridRowNumber |  showRowNumber)
            {
                grid.UnboundColumnFetch += new UnboundColumnFetchEventHandler(grid_UnboundColumnFetch);

                // remove duplicate row number column
                try
                {
                    // The first two display columns are checked for an earlier row-number column
                    // (fetch style on, no DataField, caption empty or "_RowNo"), which is removed;
                    // after a removal the index steps back so the column that moved into that slot
                    // is checked too, and setting i to 3 ends the loop on narrow grids.
                    for (int i = 0; i < 2; i++) // only check first 2 columns
                    {
                        if (grid.FocusedSplit.DisplayColumns[i].FetchStyle && grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField == "" && (grid.FocusedSplit.DisplayColumns[i].DataColumn.Caption == "" || grid.FocusedSplit.DisplayColumns[i].DataColumn.Caption == "_RowNo"))
                        {
                            grid.FocusedSplit.DisplayColumns.RemoveAt(i);
                            i -= 1;
                        }
                        if (i >= grid.Columns.Count - 1)
                            i = 3;
                    }
                }
                catch
                {
                }

                c1TrueGridExtender.ecAddUnboundColumn(grid, "_RowNo");
                grid.FocusedSplit.DisplayColumns["_RowNo"].AutoSize();
                grid.FocusedSplit.DisplayColumns["_RowNo"].Locked = true;
                // The caption is emptied after creation because grid_UnboundColumnFetch recognises
                // the row-number column by an empty caption and an empty DataField.
                grid.Columns["_RowNo"].Caption = "";
            }
        }

        /// <summary>
        /// Supplies the value for any unbound column with no caption and no DataField: row index 0
        /// shows "1" and row 9 shows "10".
        /// </summary>
        private void grid_UnboundColumnFetch(object sender, UnboundColumnFetchEventArgs e)
        {
            if (e.Column.Caption.Length == 0 && e.Column.DataField.Length == 0)
            {
                e.Value = (e.Row + 1).ToString();
            }
        }

        /// <summary>
        /// Only unbound columns, those with an empty DataField, can be removed; bound ones get a
        /// message instead.
        /// </summary>
        private void DeleteCurrentColumn()
        {
            if (grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField.Length > 0)
                MessageBox.Show("Only unbound columns can be deleted",
                                    MethodBase.GetCurrentMethod().Name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button1,
                                    TopMostOption);
            else
            {
                grid.FocusedSplit.DisplayColumns.RemoveAt(grid.Col);
                grid.Rebind(false); //when set to false, source data will be lost
            }
        }

        private void UndoChanges(string colName)
        {
            c1TrueGridExtender.ecUndoRowChanges(grid, colName);
        }

        /// <summary>
        /// With GlobalVariable.NumberFormatEnum missing or holding fewer than two rows, the
        /// built-in list is used, which also carries the AutoSumToFooter and AutoIncrement
        /// commands; otherwise the entries come from the table's NumberFormatEnum column. Either
        /// way they sit under tsmi, whose dropdown is wired to DropDown_ItemClicked.
        /// </summary>
        private void BuildContextMenuDrodDownFormatEnum(ToolStripMenuItem tsmi)
        {
            if (GlobalVariable.NumberFormatEnum == null || GlobalVariable.NumberFormatEnum.Rows.Count < 2)
                BuildContextMenuDropDown("Format Enum", "",
                  "Standard",
                  "General Number",
                  "Currency",
                  "Percent",
                  "Fixed",
                  "SuppressIfZero",
                  "Scientific",
                  "Yes/No",
                  "True/False",
                  "General Date",
                  "Medium Date",
                  "Short Date",
                  "Long Time",
                  "Medium Time",
                  "Short Time",
                  "AutoSumToFooter",
                  "AutoIncrement",
                  "0%;-0%",
                  "0.00%;-0.00%",
                  "#,##0;-#,##0",
                  "#,##0;(#,##0)",
                  "#,##0.00;-#,##0.00",
                  "#,##0.00;(#,##0.00)",
                  "#,##0.000;-#,##0.000",
                  "#,##0.0000;-#,##0.0000");
            else
            {
                tsmi.DropDownItems.Clear();
                foreach (DataRow dr in GlobalVariable.NumberFormatEnum.Rows)
                {
                    tsmi.DropDownItems.Add(dr["NumberFormatEnum"].ToString());
                }
            }
        }

        /// <summary>
        /// Validates the column against the LookupViewer stored in its tag, doing nothing when
        /// there is none. Each pass validates the grid's current row and moves to the next,
        /// stopping when MoveNext leaves the row unchanged; "current cell" stops after one row. In
        /// "all with updates" scope the grid starts at the first row and unchanged rows are
        /// skipped.
        /// </summary>
        private void LookupViewerValidating(C1TrueDBGrid grid, string columnName, string validateScope)
        {
            MDIParent1 mdiParent1 = MDIParent1.Instance();
            try
            {
                if (ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "LookupViewer"))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    LookupViewer lv = c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<LookupViewer>(grid, columnName, "LookupViewer");
                    if (lv == null)
                        return;

                    if (validateScope.ToLower() == "all with updates")
                        grid.MoveFirst(); //<< must do this first

                    int rowCount = grid.RowCount;

                    for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
                    {
                        mdiParent1.UpdateProgessBar(rowIndex + 1, rowCount, "Validating lookup data: " + (rowIndex + 1).ToString().Trim() + "/" + rowCount.ToString().Trim());

                        bool shouldValidate = true;
                        DataRow dr = c1TrueGridExtender.ecGetUderlyingDataRow<DataRow>(grid, grid.Row);
                        if (validateScope.ToLower() == "all with updates")
                        {
                            if (dr.RowState == DataRowState.Unchanged)
                            {
                                shouldValidate = false;
                            }
                        }
                        if (shouldValidate)
                        {
                            // A matched value copies the lookup's selected item into the grid and
                            // clears the error; an unmatched non-blank value is marked "No
                            // matching record was found" unless the LookupViewerValidateEntry tag
                            // is false. A blank value keeps its current error state.
                            if (lv.SearchRow(columnName, grid.Columns[columnName].Value.ToString().Trim()))
                            {
                                lv.CopyItemSelected(grid);
                                c1TrueGridExtender.ecSetColumnError(grid, columnName, "");
                            }
                            else
                            {
                                if (grid.Columns[columnName].Value.ToString().Trim().Length > 0)
                                {
                                    if (!ecExtender.ecHasControlColumnTagHashTableContains(grid, columnName, "LookupViewerValidateEntry") || c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<bool>(grid, columnName, "LookupViewerValidateEntry"))
                                    {
                                        c1TrueGridExtender.ecSetColumnError(grid, columnName, "No matching record was found");
                                    }
                                    else
                                    {
                                        c1TrueGridExtender.ecSetColumnError(grid, columnName, "");
                                    }
                                }
                            }
                        }

                        if (validateScope.ToLower() == "current cell")
                            break;

                        int currentRow = grid.Row;
                        grid.MoveNext();
                        if (grid.Row == currentRow) // end of rows
                            break;
                    }
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                // The progress bar and cursor are reset even after an error.
                mdiParent1.ClearProgessBar();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Opens the new-column form modally for this grid.
        /// </summary>
        private void InsertNewColumn()
        {
            InsertNewColumn frm = new InsertNewColumn();
            frm.SetGrid = grid;
            frm.ShowDialog();
        }

        /// <summary>
        /// Returns true, after any alert, when a delete must be refused. A grid that disallows
        /// deletion and is not in an add-new mode refuses outright. Otherwise each TableConstraints
        /// expression is evaluated against the grid; the first non-empty result refuses and is
        /// shown unless it reads "NoAlert" with spaces removed, so "No Alert" refuses silently. Any
        /// exception returns false.
        /// </summary>
        private bool HasGridTableConstraintsViolated()
        {
            try
            {
                if (!grid.AllowDelete && grid.AddNewMode == AddNewModeEnum.None)
                {
                    MessageBox.Show("This grid does not allow deletion; request denied.");
                    return true;
                }

                if (ecExtender.ecHasControlTagHashTableContains(grid, "TableConstraints"))
                {
                    ArrayList tableConstraints = ecExtender.ecGetHashTableValueFromControlTag<ArrayList>(grid, "TableConstraints");
                    string ec_TableContraintRule = string.Empty;
                    for (int i = 0; i < tableConstraints.Count; i++)
                    {
                        if (tableConstraints[i].ToString().Trim().Length > 0)
                            if (ecParser1 == null) // at within form level
                                ecParser1 = new ecParser();

                        ec_TableContraintRule = ecParser1.EvaluateExpression(grid, tableConstraints[i].ToString());
                        if (ec_TableContraintRule.Trim().Length > 0)
                        {
                            if (ec_TableContraintRule.Replace(" ", "") != "NoAlert")
                                MessageBox.Show(ec_TableContraintRule,
                                    MethodBase.GetCurrentMethod().Name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button1,
                                    TopMostOption);
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Any Import entry is answered with a disabled-module message.
        /// </summary>
        private void ImportFrom(string fileType)
        {
            MessageBox.Show("This module is currently disabled",
                                    MethodBase.GetCurrentMethod().Name,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button1,
                                    TopMostOption);
        }

        /// <summary>
        /// Saves the column layout through the extender, then confirms with a message naming the
        /// grid.
        /// </summary>
        private void SaveLayoutToDatabase()
        {
            c1TrueGridExtender.ecSaveColumnLayoutToDatabase(grid);
            MessageBox.Show("Current layout successfully saved for grid: " + grid.Name,
            MethodBase.GetCurrentMethod().Name,
            MessageBoxButtons.OK,
            MessageBoxIcon.None,
            MessageBoxDefaultButton.Button1,
            TopMostOption);
        }

        /// <summary>
        /// Load errors are reported here, so an error inside the load never reaches LoadLayout's
        /// own catch.
        /// </summary>
        private void LoadLayoutFromDatabase(bool forceLoadLayout)
        {
            try
            {
                c1TrueGridExtender.ecLoadColumnLayoutFromDatabase(grid, forceLoadLayout);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message,
                    MethodBase.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    TopMostOption);
            }
        }

        /// <summary>
        /// Removes the grid's saved layout through the extender and confirms with a message naming
        /// the grid.
        /// </summary>
        private void DeleteLayoutFromDatabase()
        {
            c1TrueGridExtender.ecDeleteLayoutFromDatabase(grid);
            MessageBox.Show("Current layout successfully detached from grid: " + grid.Name,
            MethodBase.GetCurrentMethod().Name,
            MessageBoxButtons.OK,
            MessageBoxIcon.None,
            MessageBoxDefaultButton.Button1,
            TopMostOption);
        }

        /// <summary>
        /// Keeps each column's dropdown at least as tall as the grid: a 200-pixel dropdown in a
        /// 350-pixel grid grows to 350, while a taller one is left alone.
        /// </summary>
        private void grid_Resize(object sender, EventArgs e)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.Columns[i].DropDown != null)
                    if (grid.Columns[i].DropDown.Height < grid.Height)
                        grid.Columns[i].DropDown.Height = grid.Height;
            }
        }

        /// <summary>
        /// A resized column's dropdown takes the display column's new width.
        /// </summary>
        private void grid_ColResize(object sender, ColResizeEventArgs e)
        {
            if (grid.Columns[e.Column.Name].DropDown != null)
                grid.Columns[e.Column.Name].DropDown.Width = grid.FocusedSplit.DisplayColumns[e.Column.Name].Width;
        }

        #region "Member Variables"

        // keeps message boxes above other windows (MB_TOPMOST)
        private const MessageBoxOptions TopMostOption = (MessageBoxOptions)0x40000;

        private Control m_Container = null;

        /// <summary>
        /// Applies named themes in Setup and from the Theme submenu; freed in Dispose.
        /// </summary>
        private C1.Win.C1Themes.C1ThemeController c1TC = new C1.Win.C1Themes.C1ThemeController();

        private C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        /// <summary>
        /// Created on first need, then reused for numeric expressions and table-constraint checks.
        /// </summary>
        private ecParser ecParser1;
        /// <summary>
        /// Built in Setup and attached to the grid as its context menu; its items are found again
        /// by their Text.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMS = new System.Windows.Forms.ContextMenuStrip();
        private System.Windows.Forms.ToolStripMenuItem toolStripMI;
        private FontDialog fontDialog1 = new FontDialog();
        private ColorDialog colorDialog1 = new ColorDialog();
        /// <summary>
        /// Zoom baselines captured in Setup, before any zooming.
        /// </summary>
        private int _rowHeight;
        private int _recSelWidth;
        private float _fontSize;
        /// <summary>
        /// Original widths of the focused split's display columns in Setup's order; Zoom reads them
        /// by display-column position.
        /// </summary>
        private System.Collections.ArrayList _colWidths = new System.Collections.ArrayList();
        /// <summary>
        /// Clears _searchString one interval after a type-ahead match; the interval comes from the
        /// "Timer search interval" submenu.
        /// </summary>
        private System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// The type-ahead text gathered so far for the current search.
        /// </summary>
        private string _searchString = string.Empty;
        private System.Drawing.Bitmap _sortup;
        private System.Drawing.Bitmap _sortdn;
        /// <summary>
        /// Direction state stored in the _CustomSort column's tag by grid_HeadClick.
        /// </summary>
        private enum SortDir
        {
            None = 0,
            Asc = 1,
            Desc = 2,
        }
        string[] fetchCellStyleColumns = null;
        string[,] selValues;
        /// <summary>
        /// Key presses into a locked column since the last reminder message.
        /// </summary>
        int customLockCounter = 0;
        /// <summary>
        /// Cell value carried between the before-edit, before-update and after-edit handlers.
        /// </summary>
        object shouldBeValue = null;
        /// <summary>
        /// Shared editors assigned to whichever column is being edited in Grid_BeforeColEdit.
        /// </summary>
        C1DateEdit c1DateEdit1 = new C1DateEdit();

        C1ComboBox c1ComboBox1 = new C1ComboBox();

        /// <summary>
        /// Both file dialogs are created on first use and then reused.
        /// </summary>
        OpenFileDialog openFileDialog1 = null;

        SaveFileDialog saveFileDialog1 = null;

        /// <summary>
        /// True while Ctrl or Shift is held; grid_HeadClick does not sort while it is set.
        /// </summary>
        bool sortOff = false;
        float zoomSize = 1.00f;

        #endregion "Member Variables"
    }
}
