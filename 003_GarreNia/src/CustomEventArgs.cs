/*
 * Event argument types that each carry one ADO.NET object (a DataSet, a DataTable or a DataRow)
 * set in the constructor and read back through a method. The row variant can also cast a single
 * column's value.
 */
using System.Data;
using System;
using System.Windows.Forms;

namespace GarreNia
{
    public class DataSetArgs : System.EventArgs
    {
        private DataSet DataSetRecord;

        public DataSetArgs(System.Data.DataSet e)
            : base()
        {
            this.DataSetRecord = e;
        }

        public DataSet ModifiedDataSet()
        {
            return this.DataSetRecord;
        }

    }

    public class DataTableArgs : System.EventArgs
    {
        private DataTable DataTableRecord;

        public DataTableArgs(System.Data.DataTable e)
            : base()
        {
            this.DataTableRecord = e;
        }

        public DataTable ModifiedDataSet()
        {
            return this.DataTableRecord;
        }

    }

    public class ecDataRowArgs : System.EventArgs
    {
        private DataRow dataRow;

        public ecDataRowArgs(DataRow e)
            : base()
        {
            this.dataRow = e;
        }

        public DataRow ecDataRow()
        {
            return this.dataRow;
        }

        /// <summary>
        /// T must be the column's actual stored type. A cast from object does no conversion, so
        /// reading an int column as long, or a DBNull value, throws InvalidCastException.
        /// </summary>
        public T ecDataRow<T>(string ColName)
        {
            return (T)this.dataRow[ColName];
        }
    }


}
