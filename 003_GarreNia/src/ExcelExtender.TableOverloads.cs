using System;
using System.Data;

using OfficeOpenXml;
using OfficeOpenXml.Table;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Table-receiver forms of the package fills (ExcelReportAdapter). The receiver is the
        /// table already found for dt, which may carry another name than dt's table, so it is
        /// filled under its own name; the name passed by the caller is not used for the lookup.
        /// </summary>
        public static void ecFillTable(this ExcelTable xlTable, ExcelPackage xlPackage, DataTable dt, string worksheetName, string xlTableName)
        {
            xlPackage.ecFillTable(dt, worksheetName, xlTable.Name);
        }
        public static void ecFillTable(this ExcelTable xlTable, ExcelPackage xlPackage, DataTable dt, ExcelWorksheet xlWorksheet, ExcelTable xlTableTarget)
        {
            xlPackage.ecFillTable(dt, xlWorksheet, xlTableTarget);
        }
        public static void ecFillTableWithPrimaryKey(this ExcelTable xlTable, ExcelPackage xlPackage, DataTable dt, string worksheetName, string xlTableName, string primaryKey)
        {
            xlPackage.ecFillTableWithPrimaryKey(dt, worksheetName, xlTable.Name, primaryKey);
        }
    }
}
