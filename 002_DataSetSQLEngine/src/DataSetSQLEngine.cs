/*
 * Runs an SQL query against the tables of an in-memory DataSet by writing each table as a CSV file
 * into a new temporary folder, describing their columns in a schema.ini file beside them, and
 * querying that folder through the ODBC text driver. executeSQLDataset picks and creates the
 * folder, has csvHelper write one file per table, builds the schema from SystemTypeToODBCType,
 * then fills a new DataSet from the query and deletes the folder in its finally block. The date
 * and number layout that csvHelper writes must match the DateTimeFormat and DecimalSymbol lines of
 * the schema.
 */
namespace DataSetSQLEngine {
    public class DataSetSQLEngine {
        public static System.Data.DataSet executeSQLDataset(System.Data.DataSet ds, string sql, string tmpFolderRoot = null) {
            // A null root falls back to the system temp path.
            if (tmpFolderRoot == null) tmpFolderRoot = System.IO.Path.GetTempPath();
            // Paths are joined by plain concatenation with a backslash, so the root must end in
            // one, e.g. "C:\tmp" becomes "C:\tmp\".
            if (!tmpFolderRoot.EndsWith(@"\")) tmpFolderRoot = tmpFolderRoot + @"\";

            // generate a unique tmp directory name
            string tmpFolder;
            // Draws names until one does not exist yet, so a new folder is used rather than one
            // that is already there.
            do {
                tmpFolder = tmpFolderRoot + randomFolderName();
            } while (System.IO.Directory.Exists(tmpFolder));

            // The folder must exist before any CSV or schema file is written into it.
            System.IO.Directory.CreateDirectory(tmpFolder);

            // create schema.ini
            string schema = "";

            // Each table gives one CSV file and one schema section, with the table name used
            // unaltered as the file name.
            foreach (var dtable in ds.Tables) {
                var table = (System.Data.DataTable)dtable;
                csvHelper.DatatableToCSVFile(table, tmpFolder + @"\" + table.TableName + ".csv");
                // The section header must name the CSV file exactly as it was written just above.
                schema += string.Format("[{0}.csv]", table.TableName) + "\r\nFormat=CSVDelimited\r\n";

                // Schema columns are numbered from 1 in the same order csvHelper writes the
                // fields, so ColN describes the Nth field.
                int colNum = 1;
                foreach (var dtCol in table.Columns) {
                    var col = (System.Data.DataColumn)dtCol;
                    // Throws for Object, DBNull and Empty type codes; this happens before the try
                    // block, so such an exception is not wrapped.
                    var ODBCType = SystemTypeToODBCType(col.DataType);
                    // For example, a second column "Price" of type Decimal gives "Col2=Price
                    // Double".
                    schema += string.Format("Col{0}={1} {2}\r\n", colNum.ToString(), col.ColumnName, ODBCType);
                    colNum += 1;
                }

                // Describes the same day-first layout that csvHelper writes with "dd/MM/yyyy
                // HH:mm:ss", expressed in the driver's own format letters.
                schema += "DateTimeFormat=dd/mm/yyyy hh:nn:ss\r\n";
                // Matches the invariant-culture number text that csvHelper writes.
                schema += "DecimalSymbol=.\r\n";
            }

            System.IO.StreamWriter Writer;
            // Written in ASCII like the CSV files, overwriting nothing else because the folder is
            // new.
            Writer = new System.IO.StreamWriter(tmpFolder + @"\schema.ini", false, System.Text.Encoding.ASCII);
            Writer.Write(schema);
            Writer.Close();


            // below is the actual SQL/SQLDataAdapter Management, everything else is just preparatory work


            string myDSN = "driver={Microsoft Text Driver (*.txt; *.csv)};DefaultDir=" + tmpFolder;

            var con = new System.Data.Odbc.OdbcConnection(myDSN);

            // Opening, building the adapter and filling all run here so that any failure is
            // wrapped and the folder still gets removed.
            try {
                con.Open();
                var da = new System.Data.Odbc.OdbcDataAdapter(sql, con);

                var dsout = new System.Data.DataSet();

                // Fill adds a table to dsout for the query's result, which is the only output of
                // the method.
                da.Fill(dsout);

                con.Close();

                return dsout;
            } catch (System.Exception ex) {
                // Any failure is rethrown with the original exception kept as the inner exception.
                throw new System.Exception("Error attempting to execute SQL", ex);
            } finally {
                // The finally block runs after both the return and the throw, so the connection is
                // closed on either path before the folder is deleted.
                if (con.State == System.Data.ConnectionState.Open) con.Close();
                try {
                    // A recursive delete removes the CSV files and schema.ini; only IOException is
                    // swallowed, so other failures still propagate.
                    System.IO.Directory.Delete(tmpFolder, true);
                } catch (System.IO.IOException) {
                    System.Diagnostics.Debug.WriteLine("Error trying to delete foler, ignore...");
                }
            }
        }

        /// <summary>
        /// Builds ten letters; Next(65, 90) excludes its upper bound, so each character is one of
        /// 'A' through 'Y'.
        /// </summary>
        private static string randomFolderName() {
            var rnd = new System.Random();
            string sout = "";
            for (int i = 1, loopTo = 10; i <= loopTo; i++)
                sout += Microsoft.VisualBasic.Strings.Chr(rnd.Next(65, 90));
            return sout;
        }

        /// <summary>
        /// Maps a column's .NET type code to the type word used in schema.ini; signed and unsigned
        /// integers share a word, and Decimal is declared as Double.
        /// </summary>
        private static string SystemTypeToODBCType(System.Type dataType) {
            string functionReturnValue = null;
            switch (System.Type.GetTypeCode(dataType)) {
                case System.TypeCode.Empty:
                    throw new System.Exception("Type code empty");
                case System.TypeCode.Object:
                    throw new System.Exception("Unable to create ODBC data type for reference typed column");
                case System.TypeCode.DBNull:
                    throw new System.Exception("Unable to create ODBC data type for reference typed column");
                case System.TypeCode.Boolean:
                    functionReturnValue = "Bit";
                    break;
                case System.TypeCode.Char:
                    functionReturnValue = "Char";
                    break;
                case System.TypeCode.SByte:
                    functionReturnValue = "Byte";
                    break;
                case System.TypeCode.Byte:
                    functionReturnValue = "Byte";
                    break;
                case System.TypeCode.Int16:
                    functionReturnValue = "Short";
                    break;
                case System.TypeCode.UInt16:
                    functionReturnValue = "Short";
                    break;
                case System.TypeCode.Int32:
                    functionReturnValue = "Long";
                    break;
                case System.TypeCode.UInt32:
                    functionReturnValue = "Long";
                    break;
                case System.TypeCode.Int64:
                    functionReturnValue = "Long";
                    break;
                case System.TypeCode.UInt64:
                    functionReturnValue = "Long";
                    break;
                case System.TypeCode.Single:
                    functionReturnValue = "Single";
                    break;
                case System.TypeCode.Double:
                    functionReturnValue = "Double";
                    break;
                case System.TypeCode.Decimal:
                    functionReturnValue = "Double";
                    break;
                case System.TypeCode.DateTime:
                    functionReturnValue = "DateTime";
                    break;
                case System.TypeCode.String:
                    functionReturnValue = "Text";
                    break;
            }
            return functionReturnValue;
        }

        private class csvHelper {
            /// <summary>
            /// Produces a header line of unquoted column names, then one CRLF-terminated line per
            /// row, with fields in column order.
            /// </summary>
            public static string DatatableToCSVString(System.Data.DataTable aDataTable) {
                var sb = new System.Text.StringBuilder("");

                bool isFirst = true;

                foreach (var dtCol in aDataTable.Columns) {
                    var dataColumn = (System.Data.DataColumn)dtCol;
                    // A comma goes before every column except the first.
                    if (!isFirst) sb.Append(",");  // add coma separator
                    else isFirst = false;

                    sb.Append(dataColumn.ColumnName);
                }

                sb.Append("\r\n");

                foreach (var drow in aDataTable.Rows) {
                    var dataRow = (System.Data.DataRow)drow;

                    isFirst = true;

                    // Fields are read by index so that they follow the same order as the header
                    // and the schema.
                    for (int colNum = 0, loopTo2 = aDataTable.Columns.Count - 1; colNum <= loopTo2; colNum++) {
                        // if Not first column, append a coma
                        if (!isFirst) sb.Append(",");
                        else isFirst = false;

                        // Strings are quoted and any inner double quote becomes a single quote,
                        // e.g. He said "hi" is written as "He said 'hi'".
                        string textToAppend;
                        // sanitise data/input
                        if (dataRow[colNum].GetType() == typeof(string))
                            textToAppend = @"""" + Microsoft.VisualBasic.Strings.Replace(dataRow[colNum].ToString(), @"""", "'", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary) + @"""";
                        // Enforce date format is dd/MM/yyyy HH:mm:ss
                        else if (dataRow[colNum].GetType() == typeof(System.DateTime))
                            {
                            var storedDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(dataRow[colNum]);
                            // Dates are written day first, with a 24-hour clock and invariant
                            // separators, whatever the current culture is.
                            textToAppend = storedDate.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else {
                            // Non-string values are written in the invariant culture, so a decimal
                            // point stays a point. They are not quoted, so any comma is removed to
                            // keep the field count right.
                            textToAppend = System.Convert.ToString(dataRow[colNum], System.Globalization.CultureInfo.InvariantCulture);      //sanitise all comas     
                            textToAppend = Microsoft.VisualBasic.Strings.Replace(textToAppend, ",", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }

                        // remove illegal ASCII characters
                        textToAppend = Microsoft.VisualBasic.Strings.Replace(textToAppend, "\r\n", ";", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // CRLF is replaced first so that it becomes one ";" rather than two, e.g.
                        // "a\r\nb" gives "a;b".
                        textToAppend = Microsoft.VisualBasic.Strings.Replace(textToAppend, "\r", ";", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        textToAppend = Microsoft.VisualBasic.Strings.Replace(textToAppend, "\n", ";", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // Character code 141 is replaced with a space.
                        textToAppend = Microsoft.VisualBasic.Strings.Replace(textToAppend, Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Strings.Chr(141)), " ", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);

                        // DBNull values convert to an empty string, so a null field is left empty
                        // between its commas.
                        sb.Append(textToAppend);
                    }
                    // add trailing new line chars
                    sb.Append("\r\n");
                }
                return sb.ToString();
            }

            /// <summary>
        /// Creates a CSV ASCII file from a table
        /// </summary>
        /// <param name="aDataTable">The Data Table contents to convert to CSV text</param>
        /// <param name="fileName">The output file name, will be overwritten without warning, throws exception if fails</param>
            public static void DatatableToCSVFile(System.Data.DataTable aDataTable, string fileName) {
                // The whole table is built in memory before anything is written.
                var sout = DatatableToCSVString(aDataTable);

                try {
                    System.IO.StreamWriter Writer;
                    // With ASCII encoding, characters outside ASCII are written as '?'.
                    Writer = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.ASCII);
                    Writer.Write(sout);
                    Writer.Close();
                } catch (System.Exception ex) {
                    // Any write failure surfaces as an IOException; because executeSQLDataset
                    // calls this outside its try block, the exception reaches its caller without
                    // the SQL error wrapper.
                    throw new System.IO.IOException("Failed to write CSV file.", ex);
                }
            }
        }
    }
}
