// Replacement for the LumenWorks CSV reader (LumenWorks.Framework.IO.Csv), which is not served: CachedCsvReader with
// the members the program calls. It parses the whole text (RFC 4180: quoted fields, doubled quotes, separators and
// line breaks inside quotes, optional header row) and serves the records as an IDataReader, as string[] records and
// as a list source for grids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;

namespace LumenWorks.Framework.IO.Csv
{
    public enum MissingFieldAction { ParseError, ReplaceByEmpty, ReplaceByNull }

    public class CsvReader : IDataReader, IEnumerable<string[]>
    {
        private readonly List<string[]> m_Records = new List<string[]>();
        private readonly string[] m_Headers;
        private int m_Index = -1;
        private bool m_Closed;

        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            Parse(reader.ReadToEnd(), delimiter);
            // The real LumenWorks reader reads the TextReader lazily and disposes it when the
            // CsvReader is disposed; this stub reads everything and disposes the reader here in
            // the constructor.
            reader.Dispose();
            int count = 0;
            // The real reader takes its field count from the first record and raises a
            // malformed-CSV error on a longer record; without headers this stub sizes the columns
            // by the longest record, so no record is rejected.
            foreach (string[] r in m_Records) count = Math.Max(count, r.Length);
            if (hasHeaders && m_Records.Count > 0)
            {
                m_Headers = m_Records[0];
                m_Records.RemoveAt(0);
            }
            else
            {
                m_Headers = new string[count];
                for (int i = 0; i < count; i++) m_Headers[i] = "Column" + i;
            }
            MissingFieldAction = MissingFieldAction.ParseError;
        }

        /// <summary>
        /// Unlike LumenWorks, whose default comment character '#' makes it skip lines starting with
        /// it, this parser keeps such lines as records.
        /// </summary>
        private void Parse(string text, char delimiter)
        {
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false, wasQuoted = false, any = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                        else quoted = false;
                    }
                    else field.Append(ch);
                    continue;
                }
                if (ch == '"' && field.ToString().Trim().Length == 0) { field.Length = 0; quoted = wasQuoted = any = true; }
                else if (ch == delimiter) { fields.Add(Value(field, wasQuoted)); field.Length = 0; wasQuoted = false; any = true; }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    if (any || field.Length > 0) { fields.Add(Value(field, wasQuoted)); m_Records.Add(fields.ToArray()); }
                    fields.Clear(); field.Length = 0; wasQuoted = any = false;
                }
                else { field.Append(ch); any = true; }
            }
            if (any || field.Length > 0) { fields.Add(Value(field, wasQuoted)); m_Records.Add(fields.ToArray()); }
        }

        private static string Value(StringBuilder field, bool wasQuoted)
        {
            return wasQuoted ? field.ToString() : field.ToString().Trim(' ');
        }

        public MissingFieldAction MissingFieldAction { get; set; }
        public int FieldCount { get { return m_Headers.Length; } }
        public string[] GetFieldHeaders() { return (string[])m_Headers.Clone(); }

        public bool ReadNextRecord()
        {
            if (m_Index < m_Records.Count) m_Index++;
            return m_Index < m_Records.Count;
        }

        public void MoveToStart() { m_Index = -1; }

        public string this[int field]
        {
            get
            {
                if (m_Index < 0 || m_Index >= m_Records.Count) throw new InvalidOperationException("No current record.");
                string[] record = m_Records[m_Index];
                if (field < record.Length) return record[field];
                if (field >= FieldCount) throw new ArgumentOutOfRangeException("field");
                switch (MissingFieldAction)
                {
                    case MissingFieldAction.ReplaceByEmpty: return string.Empty;
                    case MissingFieldAction.ReplaceByNull: return null;
                    // The real reader raises a MissingFieldCsvException here, which is not a
                    // FormatException, so a catch written for one does not catch the other.
                    default: throw new FormatException("Record " + (m_Index + 1) + " has no field " + field + ".");
                }
            }
        }

        public string this[string field] { get { return this[GetOrdinal(field)]; } }

        public IEnumerator<string[]> GetEnumerator()
        {
            MoveToStart();
            while (ReadNextRecord())
            {
                string[] values = new string[FieldCount];
                for (int i = 0; i < values.Length; i++) values[i] = this[i];
                yield return values;
            }
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        // IDataReader, so that DataTable.Load can read the records as string columns.
        public bool Read() { return ReadNextRecord(); }
        public bool NextResult() { return false; }
        public int Depth { get { return 0; } }
        public bool IsClosed { get { return m_Closed; } }
        public int RecordsAffected { get { return -1; } }
        public void Close() { m_Closed = true; }
        public void Dispose() { Close(); }

        public DataTable GetSchemaTable()
        {
            DataTable schema = new DataTable("SchemaTable");
            schema.Columns.Add("ColumnName", typeof(string));
            schema.Columns.Add("ColumnOrdinal", typeof(int));
            schema.Columns.Add("ColumnSize", typeof(int));
            schema.Columns.Add("DataType", typeof(Type));
            schema.Columns.Add("AllowDBNull", typeof(bool));
            schema.Columns.Add("IsKey", typeof(bool));
            schema.Columns.Add("IsUnique", typeof(bool));
            schema.Columns.Add("IsReadOnly", typeof(bool));
            schema.Columns.Add("IsAutoIncrement", typeof(bool));
            schema.Columns.Add("IsRowVersion", typeof(bool));
            schema.Columns.Add("IsLong", typeof(bool));
            schema.Columns.Add("BaseColumnName", typeof(string));
            for (int i = 0; i < FieldCount; i++)
                schema.Rows.Add(m_Headers[i], i, int.MaxValue, typeof(string), true, false, false, true, false, false, false, m_Headers[i]);
            return schema;
        }

        public string GetName(int i) { return m_Headers[i]; }
        public int GetOrdinal(string name)
        {
            for (int i = 0; i < m_Headers.Length; i++)
                if (string.Equals(m_Headers[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new ArgumentException("No field named " + name + ".", "name");
        }
        public Type GetFieldType(int i) { return typeof(string); }
        public string GetDataTypeName(int i) { return "String"; }
        public object GetValue(int i) { return (object)this[i] ?? DBNull.Value; }
        public int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public string GetString(int i) { return this[i]; }
        public bool IsDBNull(int i) { return this[i] == null; }
        object IDataRecord.this[int i] { get { return GetValue(i); } }
        object IDataRecord.this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public bool GetBoolean(int i) { return bool.Parse(this[i]); }
        public byte GetByte(int i) { return byte.Parse(this[i]); }
        public char GetChar(int i) { return this[i][0]; }
        public DateTime GetDateTime(int i) { return DateTime.Parse(this[i]); }
        public decimal GetDecimal(int i) { return decimal.Parse(this[i]); }
        public double GetDouble(int i) { return double.Parse(this[i]); }
        public float GetFloat(int i) { return float.Parse(this[i]); }
        public Guid GetGuid(int i) { return new Guid(this[i]); }
        public short GetInt16(int i) { return short.Parse(this[i]); }
        public int GetInt32(int i) { return int.Parse(this[i]); }
        public long GetInt64(int i) { return long.Parse(this[i]); }
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length) { throw new NotSupportedException(); }
        public IDataReader GetData(int i) { throw new NotSupportedException(); }
    }

    /// <summary>The records kept in memory; bound to a grid it shows them as a table of string columns.</summary>
    public class CachedCsvReader : CsvReader, IListSource
    {
        public CachedCsvReader(TextReader reader, bool hasHeaders, char delimiter) : base(reader, hasHeaders, delimiter) { }

        public bool ContainsListCollection { get { return false; } }

        /// <summary>
        /// The real CachedCsvReader binds its cached records directly to a grid; this stub copies
        /// them into a new DataTable on every call and returns its default view.
        /// </summary>
        public IList GetList()
        {
            DataTable table = new DataTable();
            foreach (string name in GetFieldHeaders()) table.Columns.Add(name, typeof(string));
            foreach (string[] record in this) table.Rows.Add(record);
            MoveToStart();
            return table.DefaultView;
        }
    }
}
