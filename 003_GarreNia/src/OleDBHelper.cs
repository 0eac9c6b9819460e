/*
 * Builds FoxPro SQL text for one DataRow. UPDATE and DELETE embed the row's values as literals,
 * while INSERT uses positional "?" placeholders and fills the given OleDbCommand with matching
 * parameters. Column lists come from the caller, from the table's "ColumnNames"/"ColumnTypes"
 * extended properties, or from every column when the list is empty or starts with "*". UPDATE and
 * DELETE find the row through the "PrimaryKeys" extended property. Each value is formatted by the
 * column's data type: numbers in the invariant culture, dates inside braces, and text quoted.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace GarreNia
{
    public static class OleDBHelper
    {
        /// <summary>
        /// The SET list comes from the chosen columns, and the WHERE list comes from the current
        /// key values in dr.
        /// </summary>
        public static string GetUpdateStatementInFoxPro(string tableName, DataTable dt, DataRow dr, string[] columns)
        {
            if (columns.Length == 0 || columns[0].Trim() == "*") columns = dt.ecGetColumnNames(false);
            return "UPDATE " + tableName + GetSetClauseInForPro(dt, dr, columns) + " " + GetWhereClauseOnPrimaryKey(dt, dr);
        }

        /// <summary>
        /// A "ColumnNames" extended property on the table replaces the caller's columns, and
        /// "ColumnTypes" gives types for names that are not real table columns. OLE DB binds "?"
        /// placeholders by position, so parameters must be added in the order of the columns array;
        /// for three columns the VALUES part is "(?,?,?)".
        /// </summary>
        public static string GetInsertStatementInFoxPro(string tableName, DataTable dt, DataRow dr, string[] columns, OleDbCommand oCommand)
        {
            string[] colTypes = null;
            if (dt.ExtendedProperties.Contains("ColumnNames"))
            {
                columns = (string[])dt.ExtendedProperties["ColumnNames"];
                colTypes = (string[])dt.ExtendedProperties["ColumnTypes"];
            }
            else if (columns.Length == 0 || columns[0].Trim() == "*") columns = dt.ecGetColumnNames(false);
            AddParamInFoxPro(dt, dr, columns, colTypes, oCommand);
            return "INSERT INTO " + tableName + " (" + columns.ecToString(",") + ") VALUES (" + ecFunction.IterateString("?", ",", columns.Length) + ")";
        }

        /// <summary>
        /// The columns argument is not read; only the key columns decide which rows are deleted.
        /// </summary>
        public static string GetDeleteStatementInFoxPro(string tableName, DataTable dt, DataRow dr, string[] columns)
        {
            return "DELETE FROM " + tableName + GetWhereClauseOnPrimaryKey(dt, dr, true);
        }

        /// <summary>
        /// Numbers use the invariant culture, so 3.5 stays "3.5" in any locale, and DBNull becomes
        /// NULL. Dates are written as {value} from the value's default text. Everything else goes
        /// through ToFoxProString.
        /// </summary>
        private static string GetSetClauseInForPro(this DataTable dt, DataRow dr, string[] columns)
        {
            string retVal = string.Empty;
            for (int i = 0; i < columns.Length; i++)
            {
                if (i > 0) retVal = retVal + ", ";
                if (dt.ecGetColumnDataType(columns[i]).ecIsDataTypeNumeric())
                    retVal = retVal + columns[i] + "=" + (dr[columns[i]] == DBNull.Value ? "NULL" : Convert.ToString(dr[columns[i]], CultureInfo.InvariantCulture));
                else if (dt.ecGetColumnDataType(columns[i]).ecIsDataTypeDateType())
                    retVal = retVal + columns[i] + "={" + dr[columns[i]] + "}";
                else
                    retVal = retVal + columns[i] + "=" + ToFoxProString(dr[columns[i]]);
            }
            return " SET " + retVal + " ";
        }

        /// <summary>
        /// Splits the text at each apostrophe and joins CHR(39) in its place, so O'Brien becomes
        /// 'O'+CHR(39)+'Brien'.
        /// </summary>
        private static string ToFoxProString(object value)
        {
            return "'" + Convert.ToString(value).Replace("'", "'+CHR(39)+'") + "'";
        }

        private static string GetValuesInFoxPro(this DataTable dt, DataRow dr, string[] columns, OleDbCommand oCommand)
        {
            string retVal = string.Empty;
            for (int i = 0; i < columns.Length; i++)
            {
                if (i > 0) retVal = retVal + ", ";
                if (dt.ecGetColumnDataType(columns[i]).ecIsDataTypeNumeric())
                    retVal = retVal + dr[columns[i]];
                else if (dt.ecGetColumnDataType(columns[i]).ecIsDataTypeDateType())
                    retVal = retVal + "{" + dr[columns[i]] + "}";
                else
                    retVal = retVal + dr[columns[i]] + "'";
            }
            return retVal;
        }

        /// <summary>
        /// Writes defaults back into dr before reading it. An empty value (DBNull's text is empty)
        /// becomes 0 for numbers, "12/30/1899" for dates and an empty string for anything else. A
        /// name that is not a table column gets a parameter only for inserts, and only when
        /// colTypes is set and has the same length as colNames.
        /// </summary>
        private static void AddParamInFoxPro(DataTable dt, DataRow dr, string[] colNames, string[] colTypes, OleDbCommand oCommand, bool insertCommand = true)
        {
            string retVal = string.Empty;
            for (int i = 0; i < colNames.Length; i++)
            {
                if (dt.ecGetColumnIndex(colNames[i]) >= 0)
                {
                    if (dt.ecGetColumnDataType(colNames[i]).ecIsDataTypeNumeric())
                    {
                        if (dr[colNames[i]] == null || dr[colNames[i]].ToString().Length == 0) dr[colNames[i]] = 0;
                        oCommand.Parameters.Add(colNames[i], OleDbType.Decimal).Value = dr[colNames[i]];
                    }
                    else if (dt.ecGetColumnDataType(colNames[i]).ecIsDataTypeDateType())
                    {
                        if (dr[colNames[i]] == null || dr[colNames[i]].ToString().Length == 0) dr[colNames[i]] = "12/30/1899";
                        oCommand.Parameters.Add(colNames[i], OleDbType.Date).Value = dr[colNames[i]];
                    }
                    else
                    {
                        if (dr[colNames[i]] == null || dr[colNames[i]].ToString().Length == 0) dr[colNames[i]] = string.Empty;
                        oCommand.Parameters.Add(colNames[i], OleDbType.Char).Value = dr[colNames[i]];
                    }
                } 
                else if (insertCommand && colTypes != null && colNames.Length == colTypes.Length)
                {
                    if (colTypes[i].ecIsDataTypeNumeric())
                    {
                        oCommand.Parameters.Add(colNames[i], OleDbType.Decimal).Value = 0;
                    }
                    else if (colTypes[i].ecIsDataTypeDateType())
                    {
                        oCommand.Parameters.Add(colNames[i], OleDbType.Date).Value = "12/30/1899";
                    }
                    else
                    {
                        oCommand.Parameters.Add(colNames[i], OleDbType.Char).Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Key names come from the "PrimaryKeys" extended property, split by ecToStringArray, and
        /// the conditions are joined with AND. When deleted is set, values are read from the
        /// Original version, since a deleted row's current version cannot be read.
        /// </summary>
        private static string GetWhereClauseOnPrimaryKey(DataTable dt, DataRow dr, bool deleted = false)
        {
            string retVal = string.Empty;
            string[] pks = new string[]{};
            if (dt.ExtendedProperties.Contains("PrimaryKeys"))
            {
                pks = dt.ExtendedProperties["PrimaryKeys"].ToString().ecToStringArray();
            }

            if (deleted)
            {
                for (int i = 0; i < pks.Length; i++)
                {
                    if (i > 0) retVal = retVal + " AND ";
                    if (dt.ecGetColumnDataType(pks[i]).ecIsDataTypeNumeric())
                        retVal = retVal + pks[i] + "=" + Convert.ToString(dr[pks[i], DataRowVersion.Original], CultureInfo.InvariantCulture);
                    else if (dt.ecGetColumnDataType(pks[i]).ecIsDataTypeDateType())
                        retVal = retVal + pks[i] + "={" + dr[pks[i], DataRowVersion.Original] + "}";
                    else
                        retVal = retVal + pks[i] + "=" + ToFoxProString(dr[pks[i], DataRowVersion.Original]);
                }
            }
            else
            {
                for (int i = 0; i < pks.Length; i++)
                {
                    if (i > 0) retVal = retVal + " AND ";
                    if (dt.ecGetColumnDataType(pks[i]).ecIsDataTypeNumeric())
                        retVal = retVal + pks[i] + "=" + Convert.ToString(dr[pks[i]], CultureInfo.InvariantCulture);
                    else if (dt.ecGetColumnDataType(pks[i]).ecIsDataTypeDateType())
                        retVal = retVal + pks[i] + "={" + dr[pks[i]] + "}";
                    else
                        retVal = retVal + pks[i] + "=" + ToFoxProString(dr[pks[i]]);
                }
            }
            return " WHERE " + retVal + " ";
        }
    }
}
