using System;
using System.Data;
using System.IO;


namespace GarreNia
{
    public class CsvHelper
    {
        /// <summary>
        /// Write to stream
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="table"></param>
        /// <param name="header"></param>
        /// <param name="quoteall"></param>
        /// <param name="delimeter"></param>
        public static void WriteToStream(StreamWriter stream, DataTable table, bool header, bool quoteall,char delimeter=',')
        {
            //write out the headers into the file stream
            if (header)
            {
                // Header cells use column captions, not column names.
                for (var i = 0; i < table.Columns.Count; i++)
                {
                    WriteItem(stream, table.Columns[i].Caption, quoteall);
                    if (i < table.Columns.Count - 1) stream.Write(delimeter);
                    else stream.WriteLine();
                }
            }

             // write each row to the stream
            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    // Date-typed columns are written through ecToShortDate. All other columns are
                    // written as their raw value.
                    if (ecExtender.ecIsDataTypeDateType(table.Columns[i].DataType.UnderlyingSystemType.Name))
                    {
                        WriteItem(stream, ecExtender.ecToShortDate<string>(row[i].ToString()), quoteall);
                    }


                    else WriteItem(stream, row[i], quoteall);
                    if (i < table.Columns.Count - 1) stream.Write(delimeter);
                    else stream.WriteLine();
                }
            }

        }

        public static void WriteToStream(TextWriter stream, DataTable table, string[] columnNames, string[] columnFormat, bool header, bool quoteall, string delimiter, string[] enquoteColumns, string[] unquoteColumnsWhenBlank)
        {
            // This is reused for every cell, and each branch below assigns it before it is
            // written.
            string output_string = string.Empty;

            
            //write out the headers into the file stream
            if (header)
            {
                for (int i = 0; i < columnNames.Length; i++)
                {
                    string header_name = columnNames[i].Trim();
                    WriteItem(stream, table.Columns.Contains(header_name) ? table.Columns[header_name].Caption : "", quoteall);
                    if (i < columnNames.Length - 1) stream.Write(delimiter);
                    else stream.WriteLine();
                }
            }

             // write each row to the stream
            foreach (DataRow data_row in table.Rows)
            {
                // Output columns follow the order of columnNames, not the table's order.
                // columnFormat, enquoteColumns and unquoteColumnsWhenBlank are indexed in parallel
                // and need at least columnNames.Length entries.
                for (int stated_col = 0; stated_col < columnNames.Length; stated_col++)
                {

                    // Names are matched trimmed and case-insensitively. A name with no match still
                    // gets its delimiter, giving an empty field.
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        //fully follow T10.ini setup - [LoadCSV] Output1 properties
                        if (columnNames[stated_col].Trim().ToLower() == table.Columns[i].ToString().Trim().ToLower())
                        {


                            // A format applies only when it is non-blank. Dates go through
                            // ecToDate, numerics through string.Format, so "{0:0.00}" with 3.5
                            // writes 3.50. Other types are written as their text.
                            if (columnFormat[stated_col] != null && columnFormat[stated_col].Trim().Length > 0)
                            {

                                if (ecExtender.ecIsDataTypeDateType(table.Columns[i].DataType.UnderlyingSystemType.Name))
                                    output_string = ecExtender.ecToDate<string>(data_row[i].ToString(), columnFormat[stated_col]);
                                else if (ecExtender.ecIsDataTypeNumeric(table.Columns[i].DataType.UnderlyingSystemType.Name))
                                    if (data_row[i] != null)
                                        output_string = string.Format(columnFormat[stated_col], data_row[i]);
                                    else
                                        output_string = string.Format(columnFormat[stated_col], 0);
                                else
                                if (data_row[i] != null)
                                    output_string = data_row[i].ToString();
                                else output_string = "";
                            }
                            else
                            if (data_row[i] != null)
                                output_string = data_row[i].ToString();
                            else output_string = "";


                            // Per-column quoting is used only when quoteall is false. A blank
                            // value whose unquote flag is set is written bare, even if its enquote
                            // flag is also set.
                            if (!quoteall)
                            {
                                if (output_string.Trim().Length == 0 && ecExtender.ecToBool(unquoteColumnsWhenBlank[stated_col]))
                                    WriteItem(stream, output_string.Trim(), false);
                                else
                                    WriteItem(stream, output_string.Trim(), ecExtender.ecToBool(enquoteColumns[stated_col]));
                            }
                            else
                                WriteItem(stream, output_string.Trim(), quoteall);

                           
                        }
                    }
                    if (stated_col < columnNames.Length - 1) stream.Write(delimiter);
                    else stream.WriteLine();
                }


            }
        }

        /// <summary>
        /// Writes a single datarow to a TextWriter with optional quotes (used in CSV log).
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="item">object to be written</param>
        /// <param name="quoteall">true to enclose in quotes; false otherwise</param>
        public static void WriteItem(TextWriter stream, object item, bool quoteall)
        {

            // A null item writes nothing, so the caller's delimiter still leaves an empty field in
            // place.
            if (item == null) return;
            var s = item.ToString();
            //Normal CSV takes care of specific character which unable to handle by  normal UAT/DAT CSV format.
            if (quoteall || s.IndexOfAny("\",\n\r".ToCharArray()) > -1) //Have to use this condition for UAT/DAT csv format because it is not perceive in desired result the quote around date field.
                stream.Write("\"" + s.Replace("\"", "\"\"") + "\"");
            else
                stream.Write(s);
        }

 
        /// <summary>
        /// Writes an item to the stream as it is, without quoting
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="item"></param>
        public static void WriteItemAsIs(TextWriter stream, object item)
        {

            if (item == null) return;
            var s = item.ToString();

            // Unlike WriteItem, the text is written without any quoting or escaping, so a
            // delimiter inside it will split the field when read back.
            stream.Write(s);

        }




        /// <summary>
        /// Copies CSV data into a DataTable using the Lumenworks library.
        /// </summary>
        /// <param name="csvFile">name of the CSV file to import</param>
		/// <param name="encoding">the type of encoding on the CSV file</param>
        public static DataTable CopyCSVDataUsingLumen(string csvFile, char delimiter,string encoding = "ANSI" ,bool hasHeader = false, bool showProgress = true)
        {

            DataTable datatable_returned = new DataTable();
            try
            {
                datatable_returned = ecFunction.ConvertCSVFileToDataTableManually(csvFile, delimiter,'"');

                // The progress-bar variant is chosen only when showProgress is true. Both variants
                // take hasHeader and the delimiter.
                if (showProgress)
                    datatable_returned = ecFunction.CovertCSVFileToDataTableUsingLumenWithPB(csvFile, hasHeader, delimiter);
                else
                    datatable_returned = ecFunction.CovertCSVFileToDataTableUsingLumen(csvFile,  hasHeader, delimiter);
            }
            catch (Exception ex)
            {
                // Errors are only shown. The method then returns the table from the last call that
                // succeeded, or an empty table if the first call throws.
                System.Windows.MessageBox.Show(ex.Message);

            }
            return datatable_returned;
        }

        /// <summary>
        /// Read CSV, escaping the commas if the field is enclosed with " 
        /// And return strings in MS style like the function in URL below
        /// </summary>
        /// <param name="fileName">CSV file to read in</param>
        /// <param name="sepChar">Separator char. Use ; for semicolon separator</param>
        /// <param name="quoteChar">Quote char. Set to '\0' for no quoting</param>
        /// <returns></returns>
        public static System.Collections.Generic.List<string[]> ReadCSVFileMSStyle(string fileName, char sepChar = ',', char quoteChar = '"')
        {
            //Got from http://stackoverflow.com/questions/2961656/generic-c-sharp-csv-reader as the default function csvreader.readcsvFile cannot recognize text that included quote within

            System.Collections.Generic.List<string[]> returnList = new System.Collections.Generic.List<string[]>();
            // Each physical line is parsed as one record and inQuote is reset per line, so a
            // quoted field holding a line break is split across two records.
            string[] lineList = System.IO.File.ReadAllLines(fileName);
            foreach (string oneLine in lineList)
            {
                bool inQuote = false;
                System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                string oneString = "";
                for (int i = 0; i < oneLine.Length; i++)
                {
                    if (inQuote)
                    {
                        // Inside quotes a doubled quote char stands for one literal quote. The
                        // bounds check keeps i + 1 inside the line, so a quote as the last char
                        // closes the field instead.
                        if (i < oneLine.Length - 1 && oneLine[i] == quoteChar && oneLine[i + 1] == quoteChar)
                        {
                            i++;  // skip next char
                            oneString += quoteChar;
                        }
                        else if (oneLine[i] == quoteChar)
                        {
                            inQuote = false;
                        }
                        else
                        {
                            oneString += oneLine[i];
                        }
                    }
                    else
                    {
                        if (oneLine[i] == quoteChar)
                        {
                            inQuote = true;
                        }
                        // The separator only splits a field outside quotes. Inside quotes it is
                        // kept as text.
                        else if (oneLine[i] == sepChar)
                        {
                            stringList.Add(oneString);
                            oneString = "";
                        }
                        else
                        {
                            oneString += oneLine[i];
                        }
                    }
                }
                // Only a non-empty last field is added, so "a,b," yields two fields, not three,
                // and an empty line yields an empty array.
                if (!string.IsNullOrEmpty(oneString))
                {
                    stringList.Add(oneString);
                    oneString = "";
                }
                returnList.Add(stringList.ToArray());
            }
            return returnList;
        }


    }
}
