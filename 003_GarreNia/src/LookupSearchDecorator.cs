/*
 * Ties a search-column combo box and a search-text combo box to a C1TrueDBGrid. Typing or picking
 * search text searches the grid, and choosing a column moves the grid's current column. The
 * constructor stores the three controls, subscribes handlers to their events and loads the grid's
 * column captions into the column box. GridToSearch can later swap in another grid and reload the
 * captions. Searches are delegated to c1TrueGridExtender, and the search box keeps a
 * most-recent-first history of entered strings limited to thirty entries.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    internal class LookupSearchDecorator
    {
        #region Fields

        private C1TrueDBGrid grid = null;
        private ComboBox comboBoxSearchString = null;
        private ComboBox comboBoxSearchColumn = null;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Both combo boxes must be non-null because their events are subscribed without a check,
        /// whereas a null grid only skips the caption fill.
        /// </summary>
        public LookupSearchDecorator(C1TrueDBGrid c1Grid,
                                     ComboBox comboBoxSearchColumn1,
                                     ComboBox comboBoxSearchString1)
        {
            grid = c1Grid;

            comboBoxSearchString = comboBoxSearchString1;
            comboBoxSearchColumn = comboBoxSearchColumn1;

            comboBoxSearchString.SelectedIndexChanged +=
            new EventHandler(comboBoxSearchString_SelectedIndexChanged);
            comboBoxSearchString.TextChanged +=
            new EventHandler(comboBoxSearchString_TextChanged);
            comboBoxSearchString.Leave +=
                    new EventHandler(comboBoxSearchString_Leave);
            comboBoxSearchString.Enter +=
                        new EventHandler(comboBoxSearchString_Enter);

            comboBoxSearchColumn.Enter +=
                        new EventHandler(comboBoxSearchColumn_Enter);
            comboBoxSearchColumn.KeyPress +=
                        new KeyPressEventHandler(comboBoxSearchColumn_KeyPress);
            comboBoxSearchColumn.TextChanged +=
                        new EventHandler(comboBoxSearchColumn_TextChanged);

            FillComboBoxSearchColumnWithCaptions();
        }

        /// <summary>
        /// Appends captions without clearing, so it relies on being called only when the list is
        /// empty: from the constructor, or from Enter when Items.Count is 0.
        /// </summary>
        private void FillComboBoxSearchColumnWithCaptions()
        {
            if (grid != null)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                    comboBoxSearchColumn.Items.Add(grid.Columns[i].Caption);
            }
        }

        private void comboBoxSearchColumn_Enter(object sender, EventArgs e)
        {
            if (grid != null)
            {
                if (comboBoxSearchColumn.Items.Count == 0) FillComboBoxSearchColumnWithCaptions();
                // Reads the display column at grid.Col in the last split, so the shown caption
                // follows the current column as laid out in that split.
                comboBoxSearchColumn.Text = grid.Splits[grid.Splits.Count - 1].DisplayColumns[grid.Col].DataColumn.Caption;
            }
        }

        private void comboBoxSearchColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void comboBoxSearchString_Enter(object sender, EventArgs e)
        {
            // The text "SearchColumn" is treated like an empty entry, so entering the search box
            // replaces it with the current column's caption.
            if (grid != null)
                if (comboBoxSearchColumn.Text.Trim().Length == 0 ||
                    comboBoxSearchColumn.Text.Trim() == "SearchColumn")
                    comboBoxSearchColumn.Text = grid.Splits[grid.Splits.Count - 1].DisplayColumns[grid.Col].DataColumn.Caption;
        }

        #endregion Constructors

        #region Properties

        public C1TrueDBGrid GridToSearch
        {
            set
            {
                // A grid is taken only when none is set or the new grid's Name differs, so another
                // grid with the same Name as the current one is ignored.
                if (grid == null || value.Name != grid.Name)
                {
                    grid = value;
                    comboBoxSearchColumn.Items.Clear();
                    if (grid != null)
                    {
                        for (int i = 0; i < grid.Columns.Count; i++)
                            comboBoxSearchColumn.Items.Add(grid.Columns[i].Caption);
                        comboBoxSearchColumn.Text = grid.Splits[grid.Splits.Count - 1].DisplayColumns[grid.Col].DataColumn.Caption;
                    }
                }
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Picking a history entry searches by text alone, with no column. Any exception is shown
        /// in a message box titled with this method's name.
        /// </summary>
        private void comboBoxSearchString_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxSearchString.Text.Trim().Length > 0)
            {
                try
                {
                    c1TrueGridExtender.ecSearchRow(grid, comboBoxSearchString.Text.Trim());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message,
                                               MethodBase.GetCurrentMethod().Name,
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.None,
                                               MessageBoxDefaultButton.Button1,
                                               MessageBoxOptions.DefaultDesktopOnly);
                }
            }
        }

        private void comboBoxSearchColumn_TextChanged(object sender, EventArgs e)
        {
            // colIndex starts at 0, so with blank search text the grid moves to column 0.
            // Otherwise the extender's lookup of the column name is used, and a negative result
            // leaves grid.Col unchanged.
            int colIndex = 0;
            if (grid != null)
            {
                if (comboBoxSearchString.Text.Trim().Length > 0)
                    colIndex = c1TrueGridExtender.ecLightSearchDisplayColumnName(
                      grid, comboBoxSearchColumn.Text.TrimEnd());

                if (colIndex >= 0) grid.Col = colIndex;
            }
        }

        private void comboBoxSearchString_TextChanged(object sender, EventArgs e)
        {
            // Each change to non-blank text reruns the search limited to the chosen column, whose
            // text is passed untrimmed.
            if (grid != null)
                if (comboBoxSearchString.Text.Trim().Length > 0)
                    c1TrueGridExtender.ecSearchRow(grid, comboBoxSearchColumn.Text, comboBoxSearchString.Text.Trim());
        }

        /// <summary>
        /// Leaving records the trimmed text at the front of the history, but it compares only with
        /// item 0. For example, history ["b","a"] left with "a" becomes ["a","b","a"].
        /// </summary>
        private void comboBoxSearchString_Leave(object sender, EventArgs e)
        {
            // On an empty history the text is added even when blank.
            if (comboBoxSearchString.Items.Count == 0)
                comboBoxSearchString.Items.Add(comboBoxSearchString.Text.Trim());
            else
            {
                if (comboBoxSearchString.Text.Trim().Length > 0 &&
                    comboBoxSearchString.Text.Trim() != comboBoxSearchString.Items[0].ToString().Trim())
                    comboBoxSearchString.Items.Insert(0, comboBoxSearchString.Text.Trim());

                // Only one trailing entry is dropped per leave; since each leave adds at most one,
                // the list holds at 30 once it gets there.
                if (comboBoxSearchString.Items.Count > 30)
                    comboBoxSearchString.Items.RemoveAt(comboBoxSearchString.Items.Count - 1);
            }
        }
        #endregion Methods
    }
}
