using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace GarreNia
{
    class DatasetQuery
    {
        /// <summary>
        ///  Execute a SQL-statement against a set of DataTables using the Microsoft Text ODBC driver
        /// </summary>
        /// <remarks>
        ///  This method will execute the SQL-statement against the set of
        ///  datatables in the DataSet using the Microsoft Text ODBC driver.
        ///  Each table in the dataset is saved to a comma-separated text file
        ///  on a temporary file location, and added to the folder containing
        ///  the text files as an additional table in the database. A schema.ini
        ///  file is generated containing information about how to handle the
        ///  different DataTables as text files.
        /// 
        ///  The resulting DataTable from the query is then returned to the caller.
        /// 
        /// </remarks>
        /// <param name="ds"> DataSet containing the DataTables </param>
        /// <param name="stringQuery"> SQL-statement to execute on the DataTables </param>
        /// <param name="tmpFolderRoot"> Root of the temporary folder to use </param>
        /// <returns>
        ///  A DataTable containing the result of the query.
        /// </returns>
        public DataTable Execute(DataSet ds, string stringQuery, string tmpFolderRoot)
        {
            DataTable retVal = new DataTable();

            //Add \ to end of temporary folder root
            if (tmpFolderRoot == null || (tmpFolderRoot.Length == 0))
            {
                // An empty or null root falls back to the user's temp path, so the later append of
                // a backslash always has a string to work on.
                tmpFolderRoot = Path.GetTempPath();
            }
            if (!tmpFolderRoot.EndsWith("\\"))
            {
                tmpFolderRoot += "\\";
            }

            //Create random folder in temporary folder root
            string tmpFolder;
            string schemaText = "";
            do
            {
                // Retry until the name is unused so the folder created below starts empty and the
                // final recursive delete removes only files written here.
                tmpFolder = tmpFolderRoot + RandomFolderName();
            } while (Directory.Exists(tmpFolder));

            Directory.CreateDirectory(tmpFolder);

            //Save mem tables and build schema.ini contents
            StreamWriter streamWriter;
            foreach (DataTable table in ds.Tables)
            {
                // The file name must match the section header written into schema.ini below, since
                // the driver looks up each table's settings by file name.
                streamWriter = new StreamWriter(tmpFolder + "\\" + table.TableName + ".csv");
                CsvHelper.WriteToStream(streamWriter, table, true, true, ',');


                // Closing flushes the CSV before the driver reads it; an unclosed writer can leave
                // the file incomplete.
                streamWriter.Close(); //flush
                schemaText += string.Format("[{0}.csv]", table.TableName) + "\r\n" +
                        "Format=CSVDelimited\r\n";

                // Schema column entries are numbered from 1, not 0.
                int colIndex = 1;

                foreach (DataColumn column in table.Columns)
                {
                    // Throws for Object, DBNull or Empty column types, so one such column aborts
                    // the whole query before any connection is opened.
                    string odbcType = SystemTypeToODBCType(column.DataType);

                    // Each table gets one line per column, for example "Col1=Name Text" then
                    // "Col2=Age Long".
                    schemaText += string.Format("Col{0}={1} {2}\r\n", colIndex.ToString(), column.ColumnName, odbcType);
                    colIndex++;
                }
                schemaText += "DataTimeFormat=dd/mm/yyyy hh:nn:ss\r\n";
            }
            //Save schema.ini
            streamWriter = new StreamWriter(tmpFolder + "\\schema.ini", false, Encoding.ASCII);
            streamWriter.Write(schemaText);
            streamWriter.Close();

            //Create OdbcConnection pointing to folder
            string ConnectionString = "driver={Microsoft Text Driver (*.txt; *.csv)};" +
                                              "DefaultDir=" + tmpFolder;

            OdbcConnection conn = new OdbcConnection(ConnectionString);
            try
            {
                //Open it
                conn.Open();

                // Create a dataadapter based on the specified query.
                OdbcDataAdapter adapter = new OdbcDataAdapter(stringQuery, conn);

                // Fill the DataTable with records from the query.
                adapter.Fill(retVal);

                //Close and return
                conn.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of rethrown, so on failure the caller gets
                // back the empty table created at the start.
                MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            finally
            {
                if (conn.State == ConnectionState.Open) conn.Close();
                // Runs even after a failed query, so the temporary CSV and schema files never
                // outlive the call.
                Directory.Delete(tmpFolder, true);
            }
            return retVal;
        }

        /// <summary>
        ///  Create a random folder name from 10 random numbers between 65 and 89
        /// </summary>
        /// <returns>
        ///  Random folder name
        /// </returns>
        private string RandomFolderName()
        {
            // A fresh Random per call means calls made close together may produce the same name;
            // the existence loop above covers that case.
            Random random = new Random();
            string folderName = "";
            for (int charNr = 1; charNr <= 10; charNr++)
                folderName += random.Next(65, 90).ToString();
            return folderName;
        }

        /// <summary>
        ///  Get the corresponding ODBC type from the typeof() Sytem.Type
        /// </summary>
        /// <param name="dataType"> .NET data type from e.g. DataColumn.DataType </param>
        /// <returns>
        ///  String containing the appropriate type  in the schema.ini database type system
        /// </returns>
        private string SystemTypeToODBCType(Type dataType)
        {
            TypeCode typeCode = Type.GetTypeCode(dataType);
            switch (typeCode)
            {
                // Unmapped type codes throw, and any code missing from this switch returns null,
                // which is written into schema.ini as is.
                case TypeCode.Empty:
                    throw (new Exception("Type code empty"));
                case TypeCode.Object:
                    throw (new Exception("Unable to create ODBC data type for reference typed column"));
                case TypeCode.DBNull:
                    throw (new Exception("Unable to create ODBC data type for reference typed column"));
                case TypeCode.Boolean:
                    return "Bit";
                case TypeCode.Char:
                    return "Char";
                case TypeCode.SByte:
                    return "Byte";
                case TypeCode.Byte:
                    return "Byte";
                case TypeCode.Int16:
                    return "Short";
                case TypeCode.UInt16:
                    return "Short";
                case TypeCode.Int32:
                    return "Long";
                case TypeCode.UInt32:
                    return "Long";
                case TypeCode.Int64:
                    return "Long";
                case TypeCode.UInt64:
                    return "Long";
                case TypeCode.Single:
                    return "Single";
                case TypeCode.Double:
                    return "Double";
                // Decimal maps to Double, so values with more precision than a double can hold are
                // rounded when read back.
                case TypeCode.Decimal:
                    return "Double";
                case TypeCode.DateTime:
                    return "DateTime";
                case TypeCode.String:
                    return "Text";
                default:
                    return null;
            }
        }
    }
}
