using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Themes;
using DataTable = System.Data.DataTable;

namespace GarreNia
{
    /// <summary>
    /// Adds per-grid behaviour: value-aware sorting through a hidden "_CustomSort" column, password
    /// masking, encryption on edit, and row numbers drawn in the fixed column.
    /// </summary>
    internal class c1FlexGridDecorator
    {
        #region private varaiable
        private Control             m_Container      = null;

        private C1ThemeController   c1TC             = new C1ThemeController();      

        /// <summary>
        /// Menu
        /// </summary>
        private ContextMenuStrip    contextMS        = new ContextMenuStrip();
        private ToolStripMenuItem   toolStripMI;
        private FontDialog          fontDialog1      = new FontDialog();
        private ColorDialog         colorDialog1     = new ColorDialog();

        private C1.Win.C1FlexGrid.C1FlexGrid grid;

        // for Auto width

        private ArrayList _colWidths = new ArrayList();

        // for Autosizing rows
        private int _rowHeight;
        private int _recSelWidth;
        private float _fontSize;
        private Timer timer1 = new Timer();

        // search
        private string _searchString = string.Empty;

        //sortup and sortdown icons
        private Bitmap _sortup;
        private Bitmap _sortdn;

        //Fetch Cell Style Column
        private String[] fetchCellStyleColumns = null;
        private int customLockCounter = 0;

        // Cell value when the editor opened
        private object _editStartValue = null;

        private ecParser ecParser1;
        #endregion

        #region public functions
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="gridContainer">Container of the C1FlexGrid control.</param>
        /// <param name="grid">C1FlexGrid control to decorate.</param>
        /// <param name="gridGUID">A string that unqiuely identifies each FlexGrid.</param>
        public c1FlexGridDecorator(Control gridContainer, C1.Win.C1FlexGrid.C1FlexGrid grid, String gridGUID)
        {
            m_Container = gridContainer;
            this.grid = grid;
            
            // The GUID is stored in the grid's Tag table, where other code reads it by key.
            this.grid.ecSetHashTableValueToControlTag("GridGUID", gridGUID); //Used in C1FlexGridManipulatorControl

            Setup();
        }
        #endregion

        #region private functions

        private void Setup()
        {
            grid.BeforeSort += new C1.Win.C1FlexGrid.SortColEventHandler(grid_BeforeSort);
            grid.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(grid_AfterEdit);

            grid.AllowResizing = C1.Win.C1FlexGrid.AllowResizingEnum.Both;
            grid.ExtendLastCol = true;
            grid.AllowFreezing = C1.Win.C1FlexGrid.AllowFreezingEnum.Both;
            // Owner-draw must be on, or OwnerDrawCell is never raised and no row numbers or masks
            // are drawn.
            grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            grid.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(grid_OwnerDrawCell);
            grid.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(grid_SetupEditor);
        }        
        #endregion

        #region Editor
        void grid_SetupEditor(object sender, RowColEventArgs e)
        {
            _editStartValue = grid[e.Row, e.Col];
            TextBox teb = grid.Editor as TextBox;
            if (teb != null)
            {
                // The editor is reused across columns, so the password character is reset on every
                // edit. Otherwise a masked column would leave the mask on later plain columns.
                if (grid.ecHasControlColumnTagHashTableContains(grid.Cols[e.Col].Name, "PasswordChr"))
                {
                    teb.PasswordChar = '*';
                }
                else
                {
                    teb.PasswordChar = '\0';
                }
            }
        }
        #endregion

        #region BeforeSort
        /// <summary>
        /// This replaces the grid's own sort. It writes a sortable string for the clicked column
        /// into "_CustomSort" and sorts on that instead. The bound DataTable must therefore already
        /// contain "_CustomSort".
        /// </summary>
        private void grid_BeforeSort(object sender, C1.Win.C1FlexGrid.SortColEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                #region CUSTOM SORTING

                String customSortColName = "_CustomSort";

                DataTable dt = grid.ecGetDatasource<DataTable>();
                // DataIndex is the column's position in the DataTable, which can differ from its
                // grid column index.
                int srcCol = grid.Cols[e.Col].DataIndex;

                #region if Numeric
                // Numbers are zero-padded to a fixed width so that string order matches numeric
                // order. For example, 5 becomes "000000000005.00" and 12 becomes
                // "000000000012.00". Negatives are prefixed with a space so they sort before all
                // positives, and are written as 10^12 plus the value, so -12 sorts before -5.
                if (grid.Cols[e.Col].DataType.UnderlyingSystemType.Name.ecIsDataTypeNumeric())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Unchanged rows are accepted again after the write. This keeps the helper
                        // column from turning them into Modified rows that would then be saved.
                        if (row.RowState == DataRowState.Unchanged)
                        {
                            //// .NET Framework hack: ACCEPTCHANGES():
                            //// (Set "_CustomSort" column to all the values "UNCHANGED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = (row[srcCol].ToString().ecToNumber<double>() >= 0) ? row[srcCol].ToString().ecToNumberFormat("{0:000000000000.00}") : " " + String.Format("{0:000000000000.00}", 1000000000000d + row[srcCol].ToString().ecToNumber<double>()); // extralen
                            row.AcceptChanges();
                        }
                        else if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached) // Ignore "deleted" and "detached" since the rows are no longer accessible!!!
                        {
                            //// Set "_CustomSort" column to all the columns with "ADDED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = (row[srcCol].ToString().ecToNumber<double>() >= 0) ? row[srcCol].ToString().ecToNumberFormat("{0:000000000000.00}") : " " + String.Format("{0:000000000000.00}", 1000000000000d + row[srcCol].ToString().ecToNumber<double>()); // extralen
                        }
                    }
                }
                #endregion
                #region if DateTime
                else if (grid.Cols[e.Col].DataType.UnderlyingSystemType.Name.ecIsDataTypeDateType())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // yyyy/MM/dd puts the year first, so text order equals date order.
                        if (row.RowState == DataRowState.Unchanged)
                        {
                            // .NET Framework hack: ACCEPTCHANGES():
                            // (Set "_CustomSort" column to all the values "UNCHANGED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = row[srcCol].ToString().ecToDateFormat("{0:yyyy/MM/dd}");
                            row.AcceptChanges();
                        }
                        else if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached) // Ignore "deleted" and "detached" since the rows are no longer accessible!!!
                        {
                            // Set "_CustomSort" column to all the columns with "ADDED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = row[srcCol].ToString().ecToDateFormat("{0:yyyy/MM/dd}");
                        }
                    }
                }
                #endregion
                #region else do not format
                else
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        if (row.RowState == DataRowState.Unchanged)
                        {
                            // .NET Framework hack: ACCEPTCHANGES():
                            // (Set "_CustomSort" column to all the values "UNCHANGED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = row[srcCol];
                            row.AcceptChanges();
                        }
                        else if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached) // Ignore "deleted" and "detached" since the rows are no longer accessible!!!
                        {
                            // Set "_CustomSort" column to all the columns with "ADDED" state.The values will be lost after DataSetAdapter.Update, then they're fetched from the DB because they're not formula)
                            row[customSortColName] = row[srcCol];
                        }
                    }

                }
                #endregion

                SortFlags sd = SortFlags.None;
                // Toggle the current sort direction for this column.
                if (!grid.ecHasControlColumnTagHashTableContains(customSortColName, "SortDir"))
                    grid.ecAddHashTableObjectValueToColumnTag(customSortColName, "SortDir", sd);                    

                switch (grid.ecGetHashTableObjectValueFromColumnTag<SortFlags>(customSortColName, "SortDir"))
                {
                    case SortFlags.None:
                    case SortFlags.Descending:
                        sd = SortFlags.Ascending;
                        break;
                    default:
                        sd = SortFlags.Descending;
                        break;
                }

                grid.Sort(sd, grid.Cols[customSortColName].Index);
                grid.ecSetHashTableValueToControlColumnTag(customSortColName, "SortDir", sd);

                grid.ShowSortAt(sd, e.Col);

                // Handled stops the grid's default sort from running after this one.
                e.Handled = true;

                /// .NET Framework hack: Neccesary to sort C1FlexGrid data when it has CellStyleNaming (transform the column content)
                /// Also, sorting with C1FlexGrid doesn't mark the columns
                String sortCondition = customSortColName + " ";
                sortCondition += (sd == SortFlags.Descending) ? "DESC" : "";

                // The sort is also set on the DataView so the order holds after rebinding or
                // refresh. Both the default view and the CurrencyManager's list get the same
                // condition.
                DataView dv = grid.ecGetDatasource<DataTable>().DefaultView;
                dv.Sort =  sortCondition;

                System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)grid.BindingContext[grid.DataSource, grid.DataMember];
                IBindingList blist = (IBindingList)cm.List;
                DataView listView = (DataView)cm.List;
                listView.Sort = sortCondition;

                grid.ecAddHashTableObjectValueToColumnTag(customSortColName, "SortDir", sd);
                // The sort condition is saved on the grid so other code can reapply it.
                grid.ecSetHashTableValueToControlTag("SortCondition", sortCondition);

                #endregion
            }            
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region grid_AfterEdit
        private void grid_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            #region For CustomSort - C1FlexGrid sorter
            try /// .NET Framework hack: Copying new row object into "_CustomSort" must be executed once (copy all the new row into the "_CustomSort" column just one time)
            {
                // A newly added row starts with an empty "_CustomSort" value. It is filled from
                // the row before it, near the end of the grid. If those indexes fall outside the
                // grid, a one-row-earlier pair is tried.
                if (grid[grid.Rows.Count - (grid.Rows.Fixed - 1), "_CustomSort"].ToString().Length == 0)
                    grid[grid.Rows.Count - (grid.Rows.Fixed - 1), "_CustomSort"] = grid[grid.Rows.Count - (grid.Rows.Fixed), "_CustomSort"];
            }
            catch
            {
                try
                {
                    if (grid[grid.Rows.Count - (grid.Rows.Fixed), "_CustomSort"].ToString().Length == 0)
                        grid[grid.Rows.Count - (grid.Rows.Fixed), "_CustomSort"] = grid[grid.Rows.Count - (grid.Rows.Fixed + 1), "_CustomSort"];
                }
                catch
                {
                }
            }
            #endregion

            // The value is encrypted only when the column's "Encrypted" tag is present and true
            // and the edit changed the cell, so text left as it was is not encrypted again.
            // The stored cell then holds the encrypted text, not what was typed.
            if (grid.ecHasControlColumnTagHashTableContains(grid.Cols[e.Col].Name, "Encrypted"))
            {
                if (grid.ecGetHashTableObjectValueFromColumnTag<Boolean>(grid.Cols[e.Col].Name, "Encrypted") && !Equals(_editStartValue, grid[e.Row, e.Col]))
                {
                    grid[e.Row, e.Col] = EncryptionHelper.Encrypt(grid[e.Row, e.Col].ToString());
                }
            }            
        }
        #endregion

        #region OwnerDrawCell
        void grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            // The last fixed column shows a 1-based row number. The first data row shows 1,
            // whatever the fixed row count.
            if (e.Row >= grid.Rows.Fixed && e.Col == grid.Cols.Fixed - 1 ) // e.Col == grid.Cols.Fixed - 1  is the number in front of data
            {
                e.Text = (e.Row - grid.Rows.Fixed + 1).ToString();
            }
            else if (e.Row >= grid.Rows.Fixed && grid.ecHasControlColumnTagHashTableContains((grid.Cols[e.Col]).Name, "PasswordChr")) // Apply PasswordChar if found
            {
                // Each character is drawn as '*', so the mask shows the length of the stored
                // value.
                e.Text = new String('*', e.Text.Length);
            }
        }
        #endregion
    }   
}
