/*
 * Reads a dBASE table file into a DataTable without a database driver. The private overload parses
 * the 32-byte header and the field descriptors to build typed columns, then walks the fixed-length
 * records and converts each field through ReadValue. The public overload then filters rows, drops
 * unselected columns and renames columns pairwise. Filtering runs before columns are removed or
 * renamed, so the where clause must use the file's own column names.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace GarreNia
{
    /// <summary>
    /// Reads a dBASE (.dbf) table into a DataTable without a database driver.
    /// </summary>
    public static class ParseDBF
    {
        /// <summary>
        /// Rows marked deleted are skipped. The where clause is a DataView row filter; then only the
        /// selected columns are kept (none or "*" keeps all), and sourceColumns[i] is renamed to
        /// datasetColumns[i].
        /// </summary>
        public static DataTable ReadDBF(string dbfFile, string[] selectColumns, string whereClause, string[] sourceColumns, string[] datasetColumns)
        {
            DataTable dt = ReadDBF(dbfFile);

            if (whereClause != null && whereClause.Trim().Length > 0)
            {
                dt.DefaultView.RowFilter = whereClause;
                // ToTable copies only the rows the filter lets through, and dt then refers to that
                // copy.
                dt = dt.DefaultView.ToTable(dt.TableName);
            }

            if (selectColumns != null && selectColumns.Length > 0 && !(selectColumns.Length == 1 && selectColumns[0].Trim() == "*"))
            {
                // Going backwards keeps RemoveAt from shifting columns not yet checked; names
                // match case-insensitively.
                for (int i = dt.Columns.Count - 1; i >= 0; i--)
                    if (Array.FindIndex(selectColumns, c => string.Compare(c.Trim(), dt.Columns[i].ColumnName, true) == 0) < 0)
                        dt.Columns.RemoveAt(i);
            }

            // Pairs beyond the shorter array are ignored, as are absent source columns and blank
            // target names.
            if (sourceColumns != null && datasetColumns != null)
                for (int i = 0; i < sourceColumns.Length && i < datasetColumns.Length; i++)
                    if (dt.Columns.Contains(sourceColumns[i].Trim()) && datasetColumns[i].Trim().Length > 0)
                        dt.Columns[sourceColumns[i].Trim()].ColumnName = datasetColumns[i].Trim();

            return dt;
        }

        private static DataTable ReadDBF(string dbfFile)
        {
            DataTable dt = new DataTable(Path.GetFileNameWithoutExtension(dbfFile));
            // Field names and text values are both decoded with code page 1252.
            Encoding encoding = Encoding.GetEncoding(1252);

            using (BinaryReader reader = new BinaryReader(new FileStream(dbfFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                byte[] header = reader.ReadBytes(32);
                // The record count is at offset 4, the header length at 8 and the record length at
                // 10.
                int recordCount = BitConverter.ToInt32(header, 4);
                int headerLength = BitConverter.ToInt16(header, 8);
                int recordLength = BitConverter.ToInt16(header, 10);

                // Field descriptors of 32 bytes each follow the header up to the 0x0D terminator.
                int fieldCount = (headerLength - 33) / 32;
                // For example, a header length of 97 gives (97 - 33) / 32 = 2 descriptors.
                char[] types = new char[fieldCount];
                int[] lengths = new int[fieldCount];
                for (int i = 0; i < fieldCount; i++)
                {
                    byte[] field = reader.ReadBytes(32);
                    if (field[0] == 0x0D)
                    {
                        // Shrinking fieldCount keeps the record loop from reading more fields than
                        // there are columns.
                        fieldCount = i;
                        break;
                    }
                    string name = encoding.GetString(field, 0, 11);
                    // Appending "\0" lets IndexOf find a cut point even when the name fills all 11
                    // bytes.
                    name = name.Substring(0, (name + "\0").IndexOf('\0')).Trim();
                    types[i] = char.ToUpper((char)field[11]);
                    lengths[i] = field[16];
                    // N with a nonzero decimal count (byte 17), F and B become decimal; N with no
                    // decimals becomes long.
                    Type type = typeof(string);
                    if (types[i] == 'N' || types[i] == 'F' || types[i] == 'B')
                        type = field[17] > 0 || types[i] != 'N' ? typeof(decimal) : typeof(long);
                    else if (types[i] == 'D')
                        type = typeof(DateTime);
                    else if (types[i] == 'L')
                        type = typeof(bool);
                    else if (types[i] == 'I')
                        type = typeof(int);
                    dt.Columns.Add(name, type);
                }

                // The seek to headerLength is needed because the descriptor loop may stop early at
                // the terminator.
                reader.BaseStream.Seek(headerLength, SeekOrigin.Begin);
                for (int r = 0; r < recordCount; r++)
                {
                    byte[] record = reader.ReadBytes(recordLength);
                    // A short read at the end of the file stops the loop instead of throwing.
                    if (record.Length < recordLength)
                        break;
                    // A '*' in the first byte marks the record as deleted.
                    if (record[0] == '*')
                        continue;

                    DataRow row = dt.NewRow();
                    // Field data starts at 1, just after the deletion flag.
                    int pos = 1;
                    for (int i = 0; i < fieldCount; i++)
                    {
                        row[i] = ReadValue(record, pos, lengths[i], types[i], encoding);
                        pos += lengths[i];
                    }
                    dt.Rows.Add(row);
                }
            }
            // AcceptChanges leaves every loaded row Unchanged rather than Added.
            dt.AcceptChanges();
            return dt;
        }

        private static object ReadValue(byte[] record, int pos, int length, char type, Encoding encoding)
        {
            if (type == 'I')
                return BitConverter.ToInt32(record, pos);

            string text = encoding.GetString(record, pos, length).Trim('\0', ' ');
            switch (type)
            {
                case 'N':
                case 'F':
                case 'B':
                    decimal number;
                    // Blank or unparsable numbers give DBNull.
                    if (!decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        return DBNull.Value;
                    // N text without a point, such as "42", gives 42L; "42.50" stays decimal.
                    if (type == 'N' && text.IndexOf('.') < 0)
                        return (long)number;
                    return number;
                case 'D':
                    DateTime date;
                    // Blank or malformed dates give DBNull.
                    if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                        return date;
                    return DBNull.Value;
                case 'L':
                    if (text.Length == 0 || text == "?")
                        return DBNull.Value;
                    // Only T, t, Y or y as the first character give true; any other text gives
                    // false.
                    return "TtYy".IndexOf(text[0]) >= 0;
                default:
                    return text;
            }
        }
    }
}
