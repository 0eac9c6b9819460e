/*
 * Builds a pivot table from a DataTable and shows it in a read-only grid, keeping one window per
 * pivot key. ecSetDataSource groups source rows by their row-field values, adds a decimal column
 * for each combination of column-field values and value field as it first appears, and sums the
 * parsed values into it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Pivot of a table, one window per pivot: a row per distinct value of the row fields, a
    /// column per distinct value of the column fields and value field, holding the sums.
    /// </summary>
    public partial class FlexPivotViewer : Form
    {
        private static Dictionary<string, FlexPivotViewer> m_Instances = new Dictionary<string, FlexPivotViewer>();

        public FlexPivotViewer()
        {
            InitializeComponent();
        }

        public static FlexPivotViewer Instance(string pivotGuid)
        {
            pivotGuid = pivotGuid ?? string.Empty;
            if (!m_Instances.ContainsKey(pivotGuid) || m_Instances[pivotGuid].IsDisposed)
                m_Instances[pivotGuid] = new FlexPivotViewer();
            return m_Instances[pivotGuid];
        }

        public void ecSetDataSource(string pivotGuid, string caption, DataTable dt, string[] pivotValues, string[] pivotRows, string[] pivotColumns)
        {
            this.Text = caption;
            pivotValues = pivotValues ?? new string[0];
            pivotRows = pivotRows ?? new string[0];
            pivotColumns = pivotColumns ?? new string[0];
            // No fields chosen yet: the data itself, its fields and rows.
            if (pivotValues.Length + pivotRows.Length + pivotColumns.Length == 0)
            {
                dataGridViewPivot.DataSource = dt;
                return;
            }

            DataTable pivot = new DataTable(dt.TableName);
            foreach (string rowField in pivotRows)
                pivot.Columns.Add(rowField, dt.Columns[rowField].DataType);
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();

            foreach (DataRow source in dt.Rows)
            {
                string rowKey = string.Empty;
                foreach (string rowField in pivotRows)
                    rowKey += source[rowField].ToString() + "\u0001";
                string columnKey = string.Empty;
                foreach (string columnField in pivotColumns)
                    columnKey += (columnKey.Length > 0 ? " / " : "") + source[columnField].ToString();

                DataRow target;
                if (!rows.TryGetValue(rowKey, out target))
                {
                    target = pivot.NewRow();
                    foreach (string rowField in pivotRows)
                        target[rowField] = source[rowField];
                    pivot.Rows.Add(target);
                    rows.Add(rowKey, target);
                }
                foreach (string valueField in pivotValues)
                {
                    // Example: row field Region, column field Year, value field Sales; source rows
                    // (East, 2020, 10), (East, 2020, 5), (East, 2021, 7) give one row East with
                    // "2020 / Sales" = 15 and "2021 / Sales" = 7. Without column fields the column
                    // is named just Sales.
                    string columnName = (columnKey.Length > 0 ? columnKey + " / " : "") + valueField;
                    if (!pivot.Columns.Contains(columnName))
                        pivot.Columns.Add(columnName, typeof(decimal)).DefaultValue = 0m;
                    decimal value;
                    // DefaultValue only covers rows created after the column was added; rows that
                    // already existed hold DBNull there, so the sum is started at 0 first.
                    if (target[columnName] == DBNull.Value)
                        target[columnName] = 0m;
                    // Values that do not parse as decimal in the current culture, DBNull included,
                    // add nothing, leaving the cell at its current sum.
                    if (decimal.TryParse(source[valueField].ToString(), out value))
                        target[columnName] = (decimal)target[columnName] + value;
                }
            }
            dataGridViewPivot.DataSource = pivot;
        }
    }
}
