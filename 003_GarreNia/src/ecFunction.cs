/*
 * Static helper routines for the whole application: number and text formatting, rounding driven by
 * rule tables, SQL text building, DataSet schema and relation helpers, WinForms control walking
 * and grid row transfer, CSV, Excel and XML import, help and viewer launching, mail,
 * serialization, loan and payroll arithmetic, and clipboard parsing. The methods keep no state of
 * their own. Anything they share lives in GlobalVariable, the application settings, DataSet
 * DefaultViews passed in, and the database reached through DataSetFactory. Many methods catch
 * exceptions, show a topmost message box and return an empty or partial result.
 * SaveAndRemoveDatasetFormulaColumnToArrayList produces the entries that
 * ecInitializeGenericExpression reads, and ViewHelpFile hands GetHelpFile's result to
 * OpenHelpSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Xml;
using Microsoft.VisualBasic;
using System.Reflection;
using GarreNia;
using System.Net;

using RelationText = GarreNia.SelectCommand.ec_TableCollection;
using System.Xml.Serialization;
using System.Linq;
using System.Windows.Documents;
using System.Security.Policy;

namespace GarreNia
{
    /// <summary>
    /// Declared static, so the methods whose first parameter carries this (FindControlRecursively,
    /// GetAllControls&lt;T&gt;, GetFirstControlNameOfTypeT and PresentValue) can be called as
    /// extension methods on controls, control collections and doubles.
    /// </summary>
    public static class ecFunction
    {
        // MB_TOPMOST: keeps the message box above all other windows
        private const MessageBoxOptions MessageBoxTopMost = (MessageBoxOptions)0x40000;

        /// <summary>
        /// The generic value goes through ToString and is parsed as a double only to choose the
        /// pattern; the original value is what gets formatted. There are two patterns because
        /// "0,0.00" always shows at least two integer digits, so 5 would print as "05.00". Below
        /// 1000 there is nothing to group, and the single-zero pattern prints "5.00". In a culture
        /// with comma grouping, 1234.5 prints as "1,234.50" and -1234.5 as "-1,234.50". Text that
        /// can't parse as a double in the current culture throws, because nothing here catches.
        /// </summary>
        public static string ConvertNumToStr<T>(T NumValue)
        {
            // Both bounds are inclusive, so exactly 1000 or -1000 takes the grouped pattern.
            if ((double)Convert.ChangeType(NumValue.ToString(), typeof(double)) >= 1000 || (double)Convert.ChangeType(NumValue.ToString(), typeof(double)) <= -1000)
                return string.Format("{0:0,0.00}", NumValue);
            else
                return string.Format("{0:,0.00}", NumValue);
        }

        /// <summary>
        /// The text is parsed twice: once as a double for the threshold and once as a decimal for
        /// output. So "1234.5" gives "1,234.50" in a comma grouping culture. Empty, null or
        /// non-numeric text throws from the conversions. FormatStrToStandardNumber returns an empty
        /// string for such input instead.
        /// </summary>
        public static string ConvertNumToStr(string NumValue)
        {
            if ((double)Convert.ChangeType(NumValue, typeof(double)) >= 1000 || (double)Convert.ChangeType(NumValue, typeof(double)) <= -1000)
                return string.Format("{0:0,0.00}", Convert.ToDecimal(NumValue));
            else
                return string.Format("{0:,0.00}", Convert.ToDecimal(NumValue));
        }

        /// <summary>
        /// Double overload with the same threshold. NaN fails both comparisons and takes the
        /// ungrouped pattern.
        /// </summary>
        public static string ConvertNumToStr(double NumValue)
        {
            if (NumValue >= 1000 || NumValue <= -1000)
                return string.Format("{0:0,0.00}", NumValue);
            else
                return string.Format("{0:,0.00}", NumValue);
        }

        /// <summary>
        /// Decimal overload with the same threshold. It skips the double parse that the string and
        /// generic overloads need.
        /// </summary>
        public static string ConvertNumToStr(decimal NumValue)
        {
            if (NumValue >= 1000 || NumValue <= -1000)
                return string.Format("{0:0,0.00}", NumValue);
            else
                return string.Format("{0:,0.00}", NumValue);
        }

        /// <summary>
        /// Integer overload with no grouping and no decimals, so 12345 prints as "12345" and zero
        /// as "0".
        /// </summary>
        public static string ConvertNumToStr(int NumValue)
        {
            if (NumValue == 0)
                return "0";
            else
                return string.Format("{0:0}", NumValue);
        }

        public static double ConvertStrToNum(string NumValue)
        {
            try
            {
                if (NumValue.Trim().Length > 0)
                    return Convert.ToDouble(NumValue);
                else
                    return 0;
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Variant of CustomRoundOff with three differences. It reads only a table named by the
        /// key, with no zero shortcut and no CustomRoundingOff fallback. Its upper bound, LessThan,
        /// is exclusive. Any exception returns the number as rounded up to that point.
        /// </summary>
        public static decimal CustomRoundOffxxx(DataSet ds, decimal numberToRoundOff, string customRoundOffKey)
        {
			try
			{
				// A numeric key is taken as a count of decimal places and handed to
				// ecToStrNoFormat, and no table is read.
				if (customRoundOffKey.ecIsConvertibleToNumericType())
					return ecExtender.ecToStrNoFormat(numberToRoundOff, customRoundOffKey.ecToNumber<int>()).ecToNumber<decimal>();

				// When no table has the key's name, nothing changes and the number comes back as
				// given.
				if (ds.ecGetTableIndex(customRoundOffKey) < 0)
				{ }
				else
				{
					if (ds.Tables[customRoundOffKey] != null)
					{
						// Rows are tried in order, and each row re-rounds numberToRoundOff before
						// its test. A row that doesn't match still leaves its rounding on the
						// value, for later rows and for the final return. Math.Round on a decimal
						// rounds half to even, so 2.345 at two places becomes 2.34.
						for (int i = 0; i < ds.Tables[customRoundOffKey].Rows.Count; i++)
						{
							numberToRoundOff = Math.Round(numberToRoundOff, ds.Tables[customRoundOffKey].Rows[i]["RoundOffPoint"].ToString().ecToNumber<int>());
							decimal numberDiff = numberToRoundOff - Math.Truncate(numberToRoundOff);
							// Example row: RoundOffPoint 2, range 0.25 to 0.50, RoundOffValue 0.5.
							// The value 12.37 stays 12.37 after rounding, its fraction 0.37 is in
							// range, and the result is 12 + 0.5 = 12.50.
							if (numberDiff >= ds.Tables[customRoundOffKey].Rows[i]["GreaterThanEqualTo"].ToString().ecToNumber<decimal>() &&
								numberDiff < ds.Tables[customRoundOffKey].Rows[i]["LessThan"].ToString().ecToNumber<decimal>())
							{ return Math.Truncate(numberToRoundOff) + ds.Tables[customRoundOffKey].Rows[i]["RoundOffValue"].ToString().ecToNumber<decimal>(); }
						}
					}
				}   
			}
			catch { }
			return numberToRoundOff;
		}

		/// <summary>
		/// Applies a table of rounding rules to a number. A numeric key means plain rounding to
		/// that many places. Otherwise the rules come from a DataSet table named by the key. When
		/// that table is missing or empty, they come from the rows of CustomRoundingOff whose
		/// RoundOffKey equals the key. Each rule rounds the running value to RoundOffPoint places.
		/// If the fraction lies between GreaterThanEqualTo and LessThanEqualTo, both inclusive, the
		/// rule returns the whole part plus RoundOffValue. Any exception returns the value as
		/// rounded up to that point.
		/// </summary>
		public static decimal CustomRoundOff(DataSet ds, decimal numberToRoundOff, string customRoundOffKey)
		{
			// Zero is returned at once, before the key or any table is read.
			if (numberToRoundOff == 0)
				return 0;

			try
			{
				if (customRoundOffKey.ecIsConvertibleToNumericType())
					return ecExtender.ecToStrNoFormat(numberToRoundOff, customRoundOffKey.ecToNumber<int>()).ecToNumber<decimal>();

				DataTable dt = null;

				if (ds.ecGetTableIndex(customRoundOffKey) < 0)
				{ }
				else
					dt = ds.Tables[customRoundOffKey];

				if (dt == null || dt.Rows.Count == 0)
				{
					// The RowFilter is set on the shared DefaultView of CustomRoundingOff and
					// stays there after the call. Later readers of that view see only this key's
					// rows until someone changes the filter. ToTable copies the filtered rows, so
					// the loop below works on a snapshot.
					if (ds.ecGetTableIndex("CustomRoundingOff") >= 0)
					{
						ds.Tables["CustomRoundingOff"].DefaultView.RowFilter = "RoundOffKey = '" + customRoundOffKey + "'";
						if (ds.Tables["CustomRoundingOff"].DefaultView.Count > 0)
							dt = ds.Tables["CustomRoundingOff"].DefaultView.ToTable();
					}
				}

				if (dt != null || dt.Rows.Count > 0)
				{
					// Each row re-rounds the running value before testing it, and decimal rounding
					// goes half to even. Example rule: RoundOffPoint 2, bounds 0.26 and 0.75,
					// RoundOffValue 0.5. It maps 7.68 to 7.50, and leaves 7.80 at 7.80 if no other
					// row matches. A negative number has a negative fraction (-7.68 gives -0.68),
					// so it can only match rules whose bounds are negative.
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						numberToRoundOff = Math.Round(numberToRoundOff, dt.Rows[i]["RoundOffPoint"].ToString().ecToNumber<int>());
						decimal numberDiff = numberToRoundOff - Math.Truncate(numberToRoundOff);
						if (numberDiff >= dt.Rows[i]["GreaterThanEqualTo"].ToString().ecToNumber<decimal>() &&
							numberDiff <= dt.Rows[i]["LessThanEqualTo"].ToString().ecToNumber<decimal>())
						{ return Math.Truncate(numberToRoundOff) + dt.Rows[i]["RoundOffValue"].ToString().ecToNumber<decimal>(); }
					}
				}
			}
			catch { }
			return numberToRoundOff;
		}

		/// <summary>
		/// Reformats numeric text through the double overload of ConvertNumToStr, so "1234.5"
		/// becomes "1,234.50" in a comma grouping culture. Blank, null or unparseable text gives an
		/// empty string rather than an exception.
		/// </summary>
		public static string FormatStrToStandardNumber(string NumValue)
        {
            try
            {
                if (NumValue.Trim().Length > 0)
                {
                    return ecFunction.ConvertNumToStr(Convert.ToDouble(NumValue));
                }
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Builds an AND-joined equality filter from triples of column name, value and type name,
        /// prefixing each column with the trimmed alias. If the type name starts with "num" in any
        /// case, the value is written bare. Any other value is single-quoted, with embedded quotes
        /// doubled. Example: alias "t" with "Code","A'1","string","Qty","5","numeric" gives
        /// t.Code='A''1' and t.Qty=5. NVT must hold whole triples and every type name needs at
        /// least three characters, or the indexing or Substring throws.
        /// </summary>
        public static string ConvertStrToWhereClause(string TableAlias, params string[] NVT)
        {
            //Pair as column, value and datatype
            string whereClause = "";
            for (int i = 0; i < NVT.Length; i++)
            {
                if (whereClause.Length > 0)
                    whereClause += " and ";

                whereClause = whereClause + TableAlias.Trim() + "."; //always added the table alias

                if (NVT[i + 2].ToLower().Substring(0, 3) == "num")
                {
                    whereClause = whereClause + NVT[i] + "=" + NVT[i + 1]; //numeric datatype don't use single quote
                }
                else
                {
                    whereClause = whereClause + NVT[i] + "='" + (NVT[i + 1] ?? "").Replace("'", "''") + "'";    // string/varchat/char use single quote
                }
                // Together with the loop's own increment, this moves i forward by three to the
                // next triple.
                i = i + 2;
            }
            return whereClause;
        }

        /// <summary>
        /// Adds character codes from the start of the string, as many as the trimmed text has, to a
        /// running int. Once the total exceeds 10, it is tripled after each addition. The result is
        /// printed as hex. Example "ab": 97 exceeds 10 and becomes 291, then 291 + 98 = 389 becomes
        /// 1167, which prints as "48F". Under default unchecked arithmetic a long input can wrap
        /// past int.MaxValue. A negative total skips the halving loop and prints as eight hex
        /// digits.
        /// </summary>
        public static string PasswordEncryption(string parPassword)
        {
            int Total = 0;
            for (int i = 0; i < parPassword.Trim().Length; i++)
            {
                Total += parPassword[i];
                if (Total > 10)
                {
                    Total *= 3;
                }
            }

            // Only totals between 2,000,000,000 and int.MaxValue enter this loop, and one halving
            // brings any of them under the bound, so it runs at most once.
            while (Total > 2000000000)
            {
                Total = Total / 2;
            }
            return Total.ToString("X2");
        }

        /// <summary>
        /// Each call grows the array by one and copies every existing element, so adding n items
        /// one at a time costs O(n²) copies. A null or empty array is replaced by a new one-element
        /// array, and the caller's variable is rebound through ref.
        /// </summary>
        public static void AddItemToStringArray(ref string[] ar1, string iToAdd)
        {
            if (ar1 == null || ar1.Length == 0)
            {
                ar1 = new string[1];
                ar1[0] = iToAdd;
            }
            else
            {
                string[] ar2 = new string[ar1.Length + 1];
                ar1.CopyTo(ar2, 0);
                ar2.SetValue(iToAdd, ar1.Length);
                ar1 = ar2;
            }
        }

        /// <summary>
        /// Appends iToAdd to ar1 in a new array, rebinds ar1 and also returns it, so callers may
        /// use either. Example: {"a"} merged with {"b","c"} gives {"a","b","c"}. A null iToAdd
        /// throws when its Length is read.
        /// </summary>
        public static string[] MergeStringArray(ref string[] ar1, string[] iToAdd)
        {
            if (ar1 == null || ar1.Length == 0)
            {
                ar1 = new string[iToAdd.Length];
                iToAdd.CopyTo(ar1, 0);
            }
            else
            {
                string[] ar2 = new string[ar1.Length + iToAdd.Length];
                ar1.CopyTo(ar2, 0);
                iToAdd.CopyTo(ar2, ar1.Length);
                ar1 = ar2;
            }
            return ar1;
        }

        /// <summary>
        /// Returns false only for the office document extensions xls, doc and ppt and their x and m
        /// variants, compared case-insensitively. Every other extension counts as compatible.
        /// </summary>
        public static bool IsUrlWebBrowserCompatible(string url)
        {
            bool isCompatible = true;
            switch (url.ecGetFileExtension().ToLower())
            {
                case "xls":
                case "xlsx":
                case "xlsm":
                case "doc":
                case "docx":
                case "docm":
                case "ppt":
                case "pptx":
                case "pptm":
                    isCompatible = false;
                    break;
                default:
                    break;
            }
            return isCompatible;
        }

        /// <summary>
        /// Case-insensitive match of a type name against a fixed list of numeric names. Each name
        /// is accepted bare or with a "system." prefix, so "Int32" and "System.Int32" both return
        /// true. The list also accepts money and integer. A null name throws from ToLower.
        /// </summary>
        public static bool IsTypeNumeric(string StringTypeBase)
        {
            bool HasValue = false;

            switch (StringTypeBase.ToLower())
            {
                case "int":
                case "int16":
                case "int32":
                case "int64":
                case "integer":
                case "double":
                case "float":
                case "decimal":
                case "money":
                case "system.int":
                case "system.int16":
                case "system.int32":
                case "system.int64":
                case "system.integer":
                case "system.double":
                case "system.float":
                case "system.decimal":
                case "system.money":
                    HasValue = true;
                    break;

                default:
                    HasValue = false;
                    break;
            }
            return HasValue;
        }

        /// <summary>
        /// Same matching rule as IsTypeNumeric, limited to the integer names, so "double" and
        /// "decimal" return false here.
        /// </summary>
        public static bool IsTypeInteger(string StringTypeBase)
        {
            bool HasValue = false;

            switch (StringTypeBase.ToLower())
            {
                case "int":
                case "int16":
                case "int32":
                case "int64":
                case "integer":
                case "system.int":
                case "system.int16":
                case "system.int32":
                case "system.int64":
                case "system.integer":
                    HasValue = true;
                    break;

                default:
                    HasValue = false;
                    break;
            }
            return HasValue;
        }

        /// <summary>
        /// Joins the RowError text of every row with errors, across all tables, with one space
        /// before each entry: two errors "A" and "B" give " A B". A row whose only errors are on
        /// columns adds just the space. The result is empty when no row has errors.
        /// </summary>
        public static string DatasetRowErrs(DataSet dataSet)
        {
            string datasetErrors = string.Empty;

            foreach (DataTable table in dataSet.Tables)
            {

                foreach (DataRow dr in table.Rows)
                {
                    if (dr.HasErrors)
                        datasetErrors = datasetErrors + " " + dr.RowError.ToString();
                }
            }
            return datasetErrors;
        }

        /// <summary>
        /// Creates an unnamed table with one string column per name, in order. A duplicate name
        /// throws from Columns.Add.
        /// </summary>
        public static DataTable CreateDataTable(params string[] columnName)
        {
            DataTable dt = new DataTable();
            DataColumn dc;

            for (int i = 0; i < columnName.Length; i++)
            {
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = columnName[i];
                dt.Columns.Add(dc);
            }
            return dt;
        }

        /// <summary>
        /// Adds a column to the named table only when no column of that name exists yet, then sets
        /// its expression. Type.GetType needs a name it can resolve, such as "System.Decimal"; a
        /// short name like "Decimal" resolves to null.
        /// </summary>
        public static void AddDataColumn(DataSet dataSet, string tableName, string columnName, string columnType, string expressionString)
        {
            if (dataSet.Tables[tableName].Columns[columnName] == null)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType(columnType.Trim());
                dc.ColumnName = columnName;
                dataSet.Tables[tableName].Columns.Add(dc);
            }

            // A null expression is still assigned, which clears any formula. An empty or blank
            // expression is skipped and leaves an existing formula in place.
            if (expressionString == null || expressionString.Trim().Length > 0)
                dataSet.Tables[tableName].Columns[columnName].Expression = expressionString;

        }

        /// <summary>
        /// Always adds a new column, so a name already in the table makes Columns.Add throw. The
        /// expression is set before the column joins the table. The same rule applies as above:
        /// null is assigned, blank is skipped.
        /// </summary>
        public static void AddDataColumn(DataTable dataTable, string columnName, string columnType, string expressionString)
        {
            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType(columnType.Trim());
            dc.ColumnName = columnName;
            if (expressionString == null || expressionString.Trim().Length > 0)
                dc.Expression = expressionString;
            dataTable.Columns.Add(dc);
        }

        /// <summary>
        /// Array form of the previous overload. All three arrays are read at the same index, so
        /// columnType and expressionString must be at least as long as columnName. Type names are
        /// not trimmed here.
        /// </summary>
        public static void AddDataColumn(DataTable dataTable, string[] columnName, string[] columnType, string[] expressionString)
        {
            DataColumn dc;

            for (int i = 0; i < columnName.Length; i++)
            {
                dc = new DataColumn();
                dc.DataType = System.Type.GetType(columnType[i]);
                dc.ColumnName = columnName[i];
                if (expressionString[i] == null || expressionString[i].Trim().Length > 0)
                    dc.Expression = expressionString[i];
                dataTable.Columns.Add(dc);
            }
        }

        /// <summary>
        /// Returns a schema table with one row per input column, holding its name and its short CLR
        /// type name. An Int32 column reads "Int32" and a string column reads "String".
        /// </summary>
        public static DataTable CreateDataTableForDataColumnType(DataTable dataTable)
        {
            DataTable dtColumnSchema;

            string[] strArr = new string[dataTable.Columns.Count];

            DataRow dr;

            for (int i = 0; i < dataTable.Columns.Count; i++)
                strArr[i] = dataTable.Columns[i].ColumnName;

            dtColumnSchema = ecFunction.CreateDataTable("ColumnName", "ColumnType");

            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                dr = dtColumnSchema.NewRow();
                dr["ColumnName"] = dataTable.Columns[i].ColumnName;
                dr["ColumnType"] = dataTable.Columns[i].DataType.UnderlyingSystemType.Name;
                dtColumnSchema.Rows.Add(dr);
            }
            return dtColumnSchema;
        }

        /// <summary>
        /// Loads a CSV file into a table of string columns and reports each record on the main
        /// window's progress bar. Without a header, columns are named Column0, Column1 and so on.
        /// Fields missing from short records become empty strings. On any exception, the error is
        /// shown, the bar is cleared, and the rows read so far are returned.
        /// </summary>
        public static DataTable CovertCSVFileToDataTableUsingLumenWithPB(string filePath, bool hasHeader, char delimiter)
        {
			filePath = ecExtender.ecToNewFilePath(filePath, filePath);

			DataTable csvData = new DataTable();

			MDIParent1 mDIParent1 = MDIParent1.Instance();

			try
			{
				using (var reader = new LumenWorks.Framework.IO.Csv.CachedCsvReader(new System.IO.StreamReader(filePath), hasHeader, delimiter))
				{
					reader.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;
					// Count walks the cached reader to the end to get the total for the progress
					// text. MoveToStart then rewinds the cache so ReadNextRecord begins again at
					// the first record.
					int totalRowCount = reader.Count();
					reader.MoveToStart();
					int fieldCount = reader.FieldCount;

					string[] columnName;
					if (hasHeader)
						columnName = reader.GetFieldHeaders();
					else
					{
						columnName = new string[reader.FieldCount];
						for (int i = 0; i < fieldCount; i++)
							columnName[i] = "Column" + i.ToString().Trim();
					}

					for (int i = 0; i < fieldCount; i++)
						csvData.ecAddDataColumn(columnName[i], "String");

					DataRow dr;

					int ctr = 0;
					while (reader.ReadNextRecord())
					{
						// ctr + 1 is the one-based record number, so the text reads like "Reading
						// records: 3/120".
						mDIParent1.UpdateProgessBar(ctr + 1, totalRowCount, "Reading records: " + (ctr + 1).ToString().Trim() + "/" + totalRowCount.ToString().Trim());

						dr = csvData.NewRow();
						for (int i = 0; i < fieldCount; i++)
						{
							// Each field is stored under the column name captured before the loop,
							// in the reader's field order.
							dr[columnName[i]] = reader[i];
						}
						csvData.Rows.Add(dr);
						ctr++;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error - LoadCSV", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
				mDIParent1.ClearProgessBar();
			}
			return csvData;
		}
	

        /// <summary>
        /// Reads relation definitions for groupId from the database and adds each one to
        /// dataSetObject as a DataRelation. A row is used only when four conditions hold:
        /// DataMemberBindingName, ParentTagName, ChildTagName and RelationName are all non-blank,
        /// and the parent and child column lists have the same count. Other rows are skipped
        /// silently. The tag names must match tables already in the DataSet. One try covers the
        /// whole loop, so the first failing row shows a message and stops the rest. Relations added
        /// before it stay.
        /// </summary>
        public static void DatasetRelations(DataSet dataSetObject, string groupId)
        {
            string[] parentColumn, childColumn;
            string Tag_Parent, Tag_Child, relationName, dataMembr;

            DataSetFactory factory = new DataSetFactory();
            // The definitions are loaded into a factory table named Table1, which the loop reads
            // through RowCount and RowValue.
            factory.AddDataTable(RelationText.TableRelationsSelectText(groupId), "Table1", GlobalVariable.AppConnString);
            try
            {
                for (int i = 0; i < factory.RowCount("Table1"); i++)
                {
                    if (factory.RowValue<string>("Table1", i, "DataMemberBindingName").Trim().Length > 0 && factory.RowValue<string>("Table1", i, "ParentTagName").Trim().Length > 0)
                    {
                        relationName = factory.RowValue<string>("Table1", i, "RelationName").ToString().Trim();
                        Tag_Parent = factory.RowValue<string>("Table1", i, "ParentTagName").ToString().Trim();
                        Tag_Child = factory.RowValue<string>("Table1", i, "ChildTagName").ToString().Trim();
                        // Both lists are split on commas. In a multi-column key, parent and child
                        // names pair up by position.
                        parentColumn = factory.RowValue<string>("Table1", i, "ParentDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                        childColumn = factory.RowValue<string>("Table1", i, "ChildDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                        dataMembr = factory.RowValue<string>("Table1", i, "DataMemberBindingName").ToString().Trim();

                        if (Tag_Child.Trim().Length == 0)
                            continue;

                        if (relationName.Length > 0)
                        {
                            if (parentColumn.Length == childColumn.Length)
                            {
                                DataColumn[] Key_Parent = new DataColumn[parentColumn.Length];
                                DataColumn[] Key_Child = new DataColumn[childColumn.Length];

                                for (int j = 0; j < parentColumn.Length; j++)
                                {
                                    // A missing table or column makes this step, the ReadOnly
                                    // assignment or Relations.Add throw, which ends the loop
                                    // through the catch.
                                    Key_Parent[j] = dataSetObject.Tables[Tag_Parent].Columns[parentColumn[j]];

                                    Key_Child[j] = dataSetObject.Tables[Tag_Child].Columns[childColumn[j]];
                                    // Child key columns become read-only, so assigning to them
                                    // afterwards throws ReadOnlyException.
                                    Key_Child[j].ReadOnly = true;
                                }

                                dataSetObject.Relations.Add(relationName, Key_Parent, Key_Child);
                            }
                        }
                    }
                }
                
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Dataset Relations", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

	    /// <summary>
	    /// Builds three nested horizontal SplitContainers. The first fills the form and is tagged
	    /// "Main". The second sits in its top panel, with panels tagged Company and Contract. The
	    /// third sits in its bottom panel, with panels tagged Entity and NTP. All three are
	    /// returned, outermost first.
	    /// </summary>
	    public static SplitContainer[] AddSplitContainer(Form Form1, string groupId)
        {
            SplitContainer[] sc1 = new SplitContainer[3];
            SplitContainer sc2;

            for (int i = 0; i < sc1.Length; i++)
            {
                sc2 = new SplitContainer();
                sc2.Dock = DockStyle.Fill;
                sc2.Orientation = Orientation.Horizontal;
                sc2.Size = new System.Drawing.Size(200, 200);
                sc2.SplitterDistance = 100;
                sc1[i] = sc2;              
  
                if (i == 0)
                    sc1[i].Tag = "Main";
                else if(i==1)
                {
                    sc2.Panel1.Tag = "Company";
                    sc2.Panel2.Tag = "Contract";
                    // Here sc1[i - 1] is the outer container. In the i == 2 branch, sc1[i - 2] is
                    // that same container, so the two inner containers split its two panels.
                    sc1[i - 1].Panel1.Controls.Add(sc2);
                }
                else if (i == 2)
                {
                    sc2.Panel1.Tag = "Entity";
                    sc2.Panel2.Tag = "NTP";
                    sc1[i - 2].Panel2.Controls.Add(sc2);
                }
            }            
            // Only the outer container is added to the form; the inner two reach it through its
            // panels.
            Form1.Controls.Add(sc1[0]);

            return sc1;
        }

        /// <summary>
        /// Strips every computed column in the DataSet of its expression. Each removed formula is
        /// returned as a string[3] entry of table name, column name and expression text, in table
        /// and column order. The columns stay in the tables as plain columns.
        /// ecInitializeGenericExpression reads the expression at index 2 of these entries. The ref
        /// parameter is never reassigned; the tables are changed in place.
        /// </summary>
        public static ArrayList SaveAndRemoveDatasetFormulaColumnToArrayList(ref DataSet dataSet)
        {
            ArrayList list = new ArrayList();
            // The array is replaced before every use, so each list entry is its own array.
            string[] tableColumnExpression = new string[3];

            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                for (int j = 0; j < dataSet.Tables[i].Columns.Count; j++)
                {
                    if (dataSet.Tables[i].Columns[j].Expression != null && dataSet.Tables[i].Columns[j].Expression.Trim().Length > 0)
                    {
                        tableColumnExpression = new string[3];
                        tableColumnExpression[0] = dataSet.Tables[i].TableName;
                        tableColumnExpression[1] = dataSet.Tables[i].Columns[j].ColumnName;
                        tableColumnExpression[2] = dataSet.Tables[i].Columns[j].Expression.ToString();
                        // The expression is cleared only after its text has been copied into the
                        // entry.
                        dataSet.Tables[i].Columns[j].Expression = null;
                        list.Add(tableColumnExpression);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Depth-first, parent before children. Returns the container itself when its name matches,
        /// otherwise the first match in its subtree, otherwise null. Names are compared trimmed and
        /// case-insensitively, so "TxtName " finds a control named "txtname".
        /// </summary>
        public static Control FindControlRecursively(this Control container, string name)
        {
            if (container.Name.ToLower().Trim() == name.ToLower().Trim())
                return container;

            foreach (Control ctrl in container.Controls)
            {
                Control foundCtrl = FindControlRecursively(ctrl, name);
                if (foundCtrl != null)
                    return foundCtrl;
            }
            return null;
        }

        /// <summary>
        /// Flattens a control tree into a list in depth-first order: each control comes first, then
        /// all of its descendants, then its next sibling. The parameter is typed IList so a
        /// ControlCollection can be passed directly.
        /// </summary>
        public static List<Control> GetAllControls(IList ctrls)
        {
            var result = new List<Control>();
            foreach (Control ctrl in ctrls)
            {
                result.Add(ctrl);
                List<Control> childCtrls = GetAllControls(ctrl.Controls);
                result.AddRange(childCtrls);
            }
            return result;
        }

        /// <summary>
        /// Typed variant. The whole tree is still walked, but only controls that are T are
        /// collected, in the same order. The cast goes through object because T has no constraint
        /// linking it to Control.
        /// </summary>
        public static List<T> GetAllControls<T>(this IList ctrls)
        {
            var result = new List<T>();
            foreach (Control ctrl in ctrls)
            {
                if (ctrl is T)
                    result.Add((T)(object)ctrl);

                List<T> childCtrls = GetAllControls<T>(ctrl.Controls);
                result.AddRange(childCtrls);
            }
            return result;
        }

        /// <summary>
        /// Returns true as soon as the error provider holds non-blank text for the container or any
        /// descendant, checked depth-first. Returns false when none has any.
        /// </summary>
        public static bool hasErrorInside(Control container, ErrorProvider errorProvider)
        {
            if (errorProvider.GetError(container).Trim().Length > 0)
                return true;

            foreach (Control ctrl in container.Controls)
            {
                if (hasErrorInside(ctrl, errorProvider))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Increments the number held in a string by replacing the digits of the parsed value with
        /// the digits of value + 1. Example: "0099" parses as 99, and replacing "99" with "100"
        /// gives "00100", so the string grows rather than using up a leading zero. Text that isn't
        /// a whole int throws FormatException.
        /// </summary>
        public static void AddOneToNumberString(ref string numString)
        {            
            int len = numString.Length;
            int stringNumber = Convert.ToInt32(numString);
            int toAdd = stringNumber + 1;
            numString = numString.Replace(stringNumber.ToString().Trim(), toAdd.ToString().Trim());           
        }

        /// <summary>
        /// Copies the relation objects into an array before the collection is cleared, because
        /// after Clear there would be nothing left to copy.
        /// </summary>
        public static DataRelation[] SaveAndRemoveDatasetRelations(ref DataSet dataSet)
        {
            DataRelation[] dataRelations = new DataRelation[dataSet.Relations.Count];
            for (int i = 0; i < dataSet.Relations.Count; i++)
            {                
                dataRelations[i] = dataSet.Relations[i];
            }

            dataSet.Relations.Clear();
            return dataRelations;
        }

        /// <summary>
        /// Appends the trimmed text of column 0 of every row. With clearItems false, the new items
        /// follow whatever the box already holds.
        /// </summary>
        public static void PopulateComboBox(ref ComboBox comboBoxObject, DataTable dataTableObject, bool clearItems)
        {
            if (clearItems == true)
                comboBoxObject.Items.Clear();

            foreach (DataRow dr in dataTableObject.Rows)
                comboBoxObject.Items.Add(dr[0].ToString().Trim());
        }

        /// <summary>
        /// Returns one string[] per row of the view, holding the named columns in the order given.
        /// Rows follow the view's current sort and filter, and DBNull becomes an empty string
        /// through ToString.
        /// </summary>
        public static ArrayList ConvertDataRowToArrayList(DataView dvData, params string[] colNames )
        {
            int numItems;
            ArrayList arrayList = new ArrayList();

            numItems = dvData.Count;

            foreach (DataRowView viewItem in dvData)
            {
                var rowArray = new string[colNames.Length];
                for (var i = 0; i < colNames.Length; i++)
                {
                    rowArray[i] = viewItem[colNames[i]].ToString();
                }
                arrayList.Add(rowArray);
            }
            return arrayList;
        }

        /// <summary>
        /// Accepts all pending changes first, because SetAdded and SetModified work only on rows
        /// whose state is Unchanged. Rows whose trimmed colName value equals addColValue are then
        /// marked Added, and rows matching modColValue are marked Modified. A data adapter update
        /// would then insert or update just those rows. AcceptChanges also drops rows pending
        /// deletion and replaces original values, so earlier change tracking is lost.
        /// </summary>
        public static void UpdateDataRowStateManually(DataTable dt, string colName, string addColValue, string modColValue)
        {
            dt.AcceptChanges();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr[colName].ToString().Trim() == addColValue)
                    dr.SetAdded();
                else if(dr[colName].ToString().Trim() == modColValue)
                    dr.SetModified();             
            }
        }

        /// <summary>
        /// For each row of dt, finds the control named in ControlName anywhere under formContainer
        /// and sets its Text to ControlText. A C1TrueDBGrid also gets the same text as its Caption.
        /// Rows naming no existing control are skipped.
        /// </summary>
        public static void SetControlText(Control formContainer, DataTable dt, DataSet hiddenDataset)
        {
            string toParse = string.Empty;

            foreach (DataRow dr in dt.Rows)
            {
                Control ctrl = FindControlRecursively(formContainer, dr["ControlName"].ToString());
                if (ctrl != null)
                {
                    toParse = dr["ControlText"].ToString();
                    ctrl.Text = toParse;
                    if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                    {
                        C1.Win.C1TrueDBGrid.C1TrueDBGrid ctrlObject = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                        ctrlObject.Caption = dr["ControlText"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the formula with a new ecParser bound to hiddenDataset, in the context of the
        /// active control, and returns its result.
        /// </summary>
        public static string ParseStringFormula(Control activeControl, DataSet hiddenDataset, string formula)
        {
            string stringToRead = string.Empty;
            ecParser parser = new ecParser();

            parser.DataSet = hiddenDataset;
            return parser.EvaluateExpression(activeControl, formula);
        }

        /// <summary>
        /// Moves the selected rows of one grid into another. Each selected row's underlying DataRow
        /// is copied into a new row of the destination table, with columns matched by exact name.
        /// After every row is copied, the source rows are deleted. Destination columns with no
        /// namesake keep their defaults, and source columns without one are dropped. Any failure
        /// shows a message, and rows already added or deleted stay that way.
        /// </summary>
        public static void TransferSelectedRecords(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDestination)
        {
            DataRow dr = null;
            DataView dv = gridDestination.ecGetDatasource<DataView>();

            try
            {
                int[] rowList = new int[gridSource.SelectedRows.Count];
                int i=-1;
                foreach (int rowIndex in gridSource.SelectedRows)
                {
                    i++;
                    rowList[i] = rowIndex;

                    // Setting Bookmark moves the source grid's current row to rowIndex before the
                    // underlying row is read.
                    gridSource.Bookmark = rowIndex;
                    dr = gridSource.ecGetUderlyingDataRowFromDataset();
                     
                    // The destination's current underlying row is used only to reach its table and
                    // create a detached row with that schema.
                    DataRow newDr = gridDestination.ecGetUderlyingDataRowFromDataset().Table.NewRow();
                    for (int istr = 0; istr < dr.Table.Columns.Count; istr++)
                    {
                        for (int idst = 0; idst < newDr.Table.Columns.Count; idst++)
                        {
                            // Names compare case-sensitively, and the first destination column
                            // with the same name receives the value.
                            if (newDr.Table.Columns[idst].ColumnName == dr.Table.Columns[istr].ColumnName)
                            {
                                newDr[idst] = dr[istr];
                                break;
                            }
                        }
                    }
                    dv.Table.Rows.Add(newDr);
                }

                
                //Bring the pointer to the last record in the destination grid
                gridDestination.MoveLast();
                gridDestination.Row++;
                gridDestination.Select();
                gridDestination.Columns[0].Text = "from c";

                // Deletion runs in a second pass over the saved indices, after all copies are
                // done, so every selected row is read while all source rows are still present.
                for (int j = 0; j < rowList.Length; j++)
                {
                    gridSource.Bookmark = rowList[j];                    
                    dr = gridSource.ecGetUderlyingDataRowFromDataset();
                    dr.Delete();
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Transfer Selected Records", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        /// <summary>
        /// Variant that writes through the destination grid's columns instead of its DataTable. For
        /// each selected source row, it moves the destination past its last row and selects the
        /// grid. It then sets each destination column whose DataField equals a source column's
        /// DataField. Afterwards the source rows are deleted and the selection is cleared.
        /// </summary>
        public static void TransferSelectedRecordsC1grid2C1grid(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDestination)
        {
            DataRow dr = null;
            DataView dv = gridDestination.ecGetDatasource<DataView>();

            try
            {
                int[] rowList = new int[gridSource.SelectedRows.Count];
                int i = -1;
                foreach (int rowIndex in gridSource.SelectedRows)
                {
                    i++;
                    rowList[i] = rowIndex;
                    // MoveLast followed by Row++ puts the destination one row past its last row
                    // before the values below are written.
                    gridDestination.MoveLast();
                    gridDestination.Row++;
                    gridDestination.Select();
                    for (int istr = 0; istr < gridSource.Columns.Count; istr++)
                    {
                        for (int idst = 0; idst < gridDestination.Columns.Count; idst++)
                        {
                            if (gridDestination.Columns[idst].DataField == gridSource.Columns[istr].DataField)
                            {
                                // Values are read from the source grid cell at the saved row index
                                // and column position, not from its DataTable.
                                gridDestination.Columns[idst].Value = gridSource[rowIndex,istr];
                                break;
                            }
                        }
                    } 
                }

                // As above, deletion waits until every selected row has been copied.
                for (int j = 0; j < rowList.Length; j++)
                {
                    gridSource.Bookmark = rowList[j];
                    dr = gridSource.ecGetUderlyingDataRowFromDataset();
                    dr.Delete();                   
                }
                gridSource.SelectedRows.Clear();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Transfer Selected Records", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        /// <summary>
        /// Copies the listed source rows to the end of the destination grid, matching columns by
        /// Caption rather than DataField. The source is left untouched. Indices at or beyond the
        /// source RowCount are skipped. Any other failure shows a message and stops the remaining
        /// copies.
        /// </summary>
        public static void CopyRowsToGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDestination, params int[] rowIndeces)
        {
            try
            {
                for (int j = 0; j < rowIndeces.Length; j++)
                {
                    if (gridSource.RowCount > rowIndeces[j])
                    {
                        gridDestination.MoveLast();
                        gridDestination.Row++;
                        gridDestination.Select();
                        for (int istr = 0; istr < gridSource.Columns.Count; istr++)
                        {
                            for (int idst = 0; idst < gridDestination.Columns.Count; idst++)
                            {
                                // Captions compare exactly, and the first destination column with
                                // the same caption gets the value.
                                if (gridDestination.Columns[idst].Caption == gridSource.Columns[istr].Caption)
                                {
                                    gridDestination.Columns[idst].Value = gridSource[rowIndeces[j], istr];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Copy Rows to Grid", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }

        /// <summary>
        /// Deletes the underlying DataRow of each listed grid row, in the order given, skipping
        /// indices at or beyond RowCount. A failure shows a message and stops the rest.
        /// </summary>
        public static void DeleteRowsFromGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, params int[] rowIndeces)
        {
            DataRow dr;
            try
            {
                for (int j = 0; j < rowIndeces.Length; j++)
                {
                    if (gridSource.RowCount > rowIndeces[j])
                    {
                        gridSource.Bookmark = rowIndeces[j];
                        dr = gridSource.ecGetUderlyingDataRowFromDataset();
                        dr.Delete();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Delete Rows from Grid", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
        }
        /// <summary>
        /// Builds a data adapter table mapping from two parallel name arrays: the i-th source
        /// column maps to the i-th DataSet column. dataSetColumns must be at least as long as
        /// sourceColumns.
        /// </summary>
        public static System.Data.Common.DataTableMapping CreateDataTableMapping(string sourceTable, string dataSetTable, string[] sourceColumns, string[] dataSetColumns)
        {
            System.Data.Common.DataTableMapping retval;
            System.Data.Common.DataColumnMapping[] cols = new System.Data.Common.DataColumnMapping[sourceColumns.Length];
            for (int i = 0; i < sourceColumns.Length; i++)
            {
                cols[i] = new System.Data.Common.DataColumnMapping(sourceColumns[i], dataSetColumns[i]);
            }
            retval = new System.Data.Common.DataTableMapping(sourceTable, dataSetTable, cols);
            return retval;
        }

        /// <summary>
        /// Builds an SQL condition that matches a composite key as one string. Each key column is
        /// wrapped in ltrim(rtrim(...)), with numeric columns first converted by str(). The pieces
        /// are joined with + and compared with IN against the trimmed, single-quoted key values.
        /// Example: Code (string) and No (int) give ltrim(rtrim(Code))+ltrim(rtrim(str(No))) IN
        /// followed by the list. Code "A1" with No 5 then produces the text A15. With no values,
        /// the list falls back to a single '' entry.
        /// </summary>
        public static string GenerateSQLWhereInClause(string[] colNames, string[] colTypes, params string[] primaryKeyValues)
        {
            string concatWhereIn = string.Empty;
            for (int i = 0; i < colNames.Length; i++)
            {
                if (colTypes[i].ecIsDataTypeNumeric())
                    colNames[i] = "str(" + colNames[i] + ")";

                colNames[i] = "ltrim(rtrim(" + colNames[i] + "))";

                if (concatWhereIn.Length > 0)
                    concatWhereIn = concatWhereIn + "+" + colNames[i];
                else
                    concatWhereIn = colNames[i];
            }

            if (primaryKeyValues.Length > 0)
            {
                for (int j = 0; j < primaryKeyValues.Length; j++)
                    primaryKeyValues[j] = primaryKeyValues[j].Trim().ecToEncloseWithSingleQuote();
            }
            else
                primaryKeyValues = new string[] { "''" };

            // " IN(" is what ecIsWhereOperatorPresent knows an IN list by
            concatWhereIn = concatWhereIn + " IN" + primaryKeyValues.ecToStringSqlWhereInClauseFormat();

			return concatWhereIn;
        }

        /// <summary>
        /// Returns the executing assembly for null or "this", otherwise loads the assembly file at
        /// the given path. A load failure shows a message captioned with this method's name and
        /// returns null.
        /// </summary>
        public static Assembly GetAssembly(string assemblyName)
        {
            try
            {
                if (assemblyName == null || assemblyName == "this")
                    return Assembly.GetExecutingAssembly();
                else
                    return Assembly.LoadFrom(assemblyName);

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            return null;
        }

        public static string GetApplicationPath()
        {
            string codeBase = Assembly.GetExecutingAssembly().GetName().CodeBase;
            if (codeBase != null)
            {
                codeBase = codeBase.Replace("file:\\", "");
                codeBase = codeBase.Replace("file:///", System.IO.Path.DirectorySeparatorChar == '/' ? "/" : "");
                codeBase = System.IO.Path.GetDirectoryName(codeBase);
            }
            return codeBase;
		}

        /// <summary>
        /// Returns true when constraintsErr is blank. Otherwise it shows the errors followed by the
        /// instructions in a topmost box and returns false, so the call can serve directly as a
        /// validation gate.
        /// </summary>
        public static bool hasFormFilledUpProperly(string instructions, string constraintsErr)
        {
            if (constraintsErr.Trim().Length > 0)
                MessageBox.Show(constraintsErr + "\n\r\n\r" + instructions, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            else
                return true;

            return false;

        }       
       
        /// <summary>
        /// Lets the user pick a file, shows it in the picture box when one is given, and returns
        /// the file's bytes. Cancelling returns null with isSuccessfull false. Image.FromFile keeps
        /// the file open for as long as that image lives. Any failure shows a message and returns
        /// null with isSuccessfull false.
        /// </summary>
        public static byte[] LoadImageFromFileToFileStream(PictureBox pictureBox1, out bool isSuccessfull)
        {
            byte[] imgByte = null;
            isSuccessfull = false;
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string imageFileName = openFileDialog.FileName;
                    if (imageFileName != null)
                    {
                        if (pictureBox1 != null)
                        {
                            pictureBox1.Image = Image.FromFile(imageFileName);
                        }                      
                        imgByte = imageFileName.ecToByte();
                        isSuccessfull = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            return imgByte;
        }

        /// <summary>
        /// Decodes stored bytes into an Image; null input returns null. Bytes that aren't a
        /// supported image format make Image.FromStream throw ArgumentException.
        /// </summary>
        public static Image ConvertToImage(byte[] storedImage)
        {
            System.Drawing.Image retValue = null;
            if (storedImage != null)
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream(storedImage))
                {
                    retValue = Image.FromStream(stream);
                }
            }
            return retValue;
        }

        /// <summary>
        /// Decodes bytes and casts the result to Bitmap. Null input throws from the MemoryStream
        /// constructor.
        /// </summary>
        public static Bitmap ConvertToBitmap(byte[] byteArray)
        {
            using (var ms = new System.IO.MemoryStream(byteArray))
            {
                Bitmap img = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(ms);
                return img;
            }

        }

        /// <summary>
        /// Loads a report definition file as XML and lists selected items in a four-column string
        /// table. For each element tag in the first row of outTagArray,
        /// ecOutTagAttributeNamesAndElementInnerText is called with the paired element name from
        /// the second row. Each returned name and text pair becomes a row, so DataSet pairs with
        /// CommandText and ReportParameter with DataType. Load or parse failures show a message and
        /// return the rows gathered so far.
        /// </summary>
        public static DataTable CreateDataTableForRdlcSchema(string reportPath)
        {
            XmlDocument doc = new XmlDocument();
            DataTable dtSchema = new DataTable();
            string[] dtSchemaCol = { "ObjectType", "ObjectName", "ElementName", "InnerText" };
            dtSchema.ecAddDataColumn(dtSchemaCol, "String,String,String,String".ecToStringArray());

            try
            {
                doc.Load(reportPath);
                string[] attrName;
                string[] attrText;

                string[,] outTagArray = new string[,]
               { {"DataSet","ReportParameter","Subreport","Parameter","Image", "Textbox"},
                 {"CommandText","DataType","ReportName","Value", "Value", "Value"} } ;

                // The bound 6 is the number of tag pairs in outTagArray, so adding a pair means
                // raising it as well.
                for (int i = 0; i < 6; i++)
                {
                    doc.ecOutTagAttributeNamesAndElementInnerText(outTagArray[0, i].ToString(),outTagArray[1, i].ToString(),out attrName,out attrText);
                    // attrName and attrText are read at the same index and must be the same
                    // length. A null or empty attrName adds nothing.
                    if(attrName != null)
                        if(attrName.Length > 0)
                            for(int j=0;j < attrName.Length;j++)
                                dtSchema.ecAddDataRow(dtSchemaCol,outTagArray[0, i].ToString(), attrName[j], outTagArray[1, i].ToString(),attrText[j]);     
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }

            return dtSchema;
        }

        /// <summary>
        /// ConvertXMLFileToMemoryStream converts an XML file into MemoryStream object
        /// </summary>
        /// <param name="filePath">filePath refers to the XML file from which the content will be read from FileStream</param>
        /// <returns>MemoryStream</returns>
        public static MemoryStream ConvertXMLFileToMemoryStream(string filePath)
        {
			// The path goes through ecToNewFilePath and then ecReplaceGlobalVariables before
			// loading. The document is re-serialized from OuterXml as UTF-8 bytes. The new stream
			// starts at position 0, and the caller owns and disposes it. A missing file or
			// malformed XML throws, because nothing here catches.
			filePath = ecExtender.ecToNewFilePath(filePath, filePath);

			XmlDocument doc = new XmlDocument();
			doc.Load(filePath.ecReplaceGlobalVariables());

			byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);
			MemoryStream stream = new MemoryStream(byteArray);

			return stream;
        }

        /// <summary>
        /// Fixed marker text for a multiple selection.
        /// </summary>
        public static string GetMultipleSelectionMask()
        {
            return "...";
        }

        /// <summary>
        /// The six audit column names, returned as an array.
        /// </summary>
        public static string[] GetUserTrailColumns()
        {
            return "Createdby,DateCreated,Modifiedby,DateModified,Overruledby,DateOverruled".ecToStringArray(',', true, true);
        }
        
        /// <summary>
        /// Monthly payment for annual rate r over nper months: pv × r/12 × (1 + r/12)^n ÷ ((1 +
        /// r/12)^n − 1), with the 12 moved into the denominator. Example: rate 0.12, 12 months, pv
        /// 1200. Then 1.01^12 ≈ 1.126825, and 1200 × 1.126825 × 0.12 ÷ (12 × 0.126825) ≈ 106.62. A
        /// rate of 0 gives 0/0, which is NaN.
        /// </summary>
        public static double ecPMT(double rate, double nper, double pv)
        {
            return (pv * ((Math.Pow(1 + (rate / 12), nper)) * rate)) /
                (12 * ((Math.Pow((1 + (rate / 12)), nper)) - 1));

        }

        /// <summary>
        /// Same monthly payment as ecPMT, written as i ÷ (1 − (1 + i)^−n) × Pv with i =
        /// interestRate / 12, then rounded to cents. Example: 0.12, 12, 1200 gives 0.01 ÷ (1 −
        /// 0.887449) × 1200 ≈ 106.6185, which rounds to 106.62. A zero rate gives NaN.
        /// </summary>
        public static double GetAmortization(double interestRate, double amortizationTerm, double loanAmount)
        {
            /* R = i/(1-(1+i)^-n)Pv */
            double amortization = interestRate / 12 / (1 - Math.Pow(1 + interestRate / 12, -amortizationTerm)) * loanAmount;

            // GlobalVariable.MidpointRounding sets the tie rule. "awayfromzero", in any case,
            // rounds 0.125 up to 0.13. Anything else uses Math.Round's default half-to-even rule,
            // which gives 0.12.
            if (GlobalVariable.MidpointRounding.ToLower() == "awayfromzero")
                amortization = Math.Round(amortization, 2, MidpointRounding.AwayFromZero);
            else
                amortization = Math.Round(amortization, 2);
            return amortization;
        }

        /// <summary>
        /// ecSubstringInset cuts out the text between '(' and ')', which is split on commas into
        /// rate, term and amount, in that order. Each part passes through ecRemoveNonDigitChar
        /// before conversion. Fewer than three parts throw IndexOutOfRangeException.
        /// </summary>
        public static double GetAmortization(string InterestTermAmount)
        {
            int idxOpen = 0, idxClose = 0;
		
            InterestTermAmount = InterestTermAmount.ecSubstringInset('(',')',out idxOpen, out idxClose,false);

			string[] ar1 = InterestTermAmount.ecToStringArray(',', true, true);

            return ecFunction.GetAmortization(ar1[0].ecRemoveNonDigitChar().ecToNumber<double>(), ar1[1].ecRemoveNonDigitChar().ecToNumber<double>(), 
                                              ar1[2].ecRemoveNonDigitChar().ecToNumber<double>());        
        }

        #region Compensation

		/// <summary>
		/// Gets a temporary file name in the folder set in GarreNia.Properties.Settings.Default.FolderTemp, or in the system temporary folder
		/// </summary> 
		/// <param name="extension">file name extension</param>
		/// <param name="createTempFile">the file is created only if this flag is set to true</param>
		/// <returns>Temporary file with full path but with filetype with "extension"</returns>
		private static string GetTempFileName(string @extension, bool createTempFile)
		{
			// Picks a temporary name and forces the requested extension onto it.
			// Path.GetTempFileName creates an empty .tmp file for the name it returns. When the
			// extension is changed, that file is deleted. Example: "C:\Temp\tmpA1.tmp" with "xlsx"
			// becomes "C:\Temp\tmpA1.xlsx", and the .tmp file is removed. With createTempFile true
			// and a changed name, an empty file is created under the new name.
			string file = "";
			
				string folder = GarreNia.Properties.Settings.Default.FolderTemp;
				if (folder.Length > 0)
				{
					if (System.IO.Directory.Exists(folder))
					{
						System.CodeDom.Compiler.TempFileCollection TempFiles = new System.CodeDom.Compiler.TempFileCollection(folder, true);
						file = TempFiles.AddExtension(@extension, true);  //does not create a file
					}
				}

				if (file.Length == 0)
					file = System.IO.Path.GetTempFileName();  //this will create a temp file with ".tmp" extension

				//force all random temp to file with "extension"
				string defaultFileName = file;
				if (string.IsNullOrEmpty(@extension) == false)
				{
					// A missing leading dot is added, so "xlsx" and ".xlsx" behave the same.
					if (@extension.Substring(0, 1) != ".")
						@extension = "." + @extension;
					string newName = string.Empty;

					// A name with no extension gets the new one appended. Otherwise "." plus the
					// old extension is replaced by the new one.
					if (string.IsNullOrEmpty(file.ecGetFileExtension()))
						newName = file + @extension;
					else
						newName = file.Replace("." + file.ecGetFileExtension(), @extension);

					file = newName;
				}

				// The original name is deleted when the extension changed, since
				// Path.GetTempFileName already put it on disk. When unchanged, it is deleted only
				// if no file was asked for. File.Delete does nothing if the file is absent.
				if (file != defaultFileName)
					System.IO.File.Delete(defaultFileName);
				else if (createTempFile == false)
					System.IO.File.Delete(defaultFileName);

				if (createTempFile)
					if (file != defaultFileName)
						System.IO.File.Create(file);

			
			return file;
		}

		/// <summary>
		/// Gets a temporary file name with the given extension; the file itself is not created.
		/// </summary>
		/// <param name="extension"></param>
		/// <returns></returns>
		public static string GetTempFileName(string @extension)
        {
            return ecFunction.GetTempFileName(@extension, false);
        } 

        #endregion

        /// <summary>
        /// Returns the text before the last backslash or platform separator, after trailing
        /// separators are removed. Example: "C:\a\b\file.txt" gives "C:\a\b", but "C:\a\b\" gives
        /// "C:\a", unlike Path.GetDirectoryName. A bare "file.txt" gives an empty string.
        /// </summary>
        public static string GetDirectoryFromPath(string path)
        {
            var trimmed = path.TrimEnd('\\', System.IO.Path.DirectorySeparatorChar);
            var lastIdx = trimmed.LastIndexOfAny(new[] { '\\', System.IO.Path.DirectorySeparatorChar });
            if (lastIdx < 0)
            {
                return "";
            }
            else
                return trimmed.Substring(0, lastIdx);
        }

        /// <summary>
        /// Returns the index of the first element equal to searchString, both trimmed and compared
        /// ignoring case, or -1. Null elements are skipped, and a null array gives -1.
        /// </summary>
        public static int FindStringInsideStringArray(string searchString, string[] stringArray)
        {
            int returnIndex = -1;
            if (stringArray != null)
            {
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (stringArray[i] != null && stringArray[i].Trim().ToLower() == searchString.Trim().ToLower())
                    {
                        returnIndex = i;
                        break;
                    }
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// Prefix variant: an element matches when its trimmed start, cut to searchString's length,
        /// equals the trimmed search text ignoring case. So "ab" matches an element "ABCD". Returns
        /// -1 when nothing matches.
        /// </summary>
        public static int FindStringInsideStringArray2(string searchString, string[] stringArray)
        {
            int returnIndex = -1;
            if (stringArray != null)
            {
                for (int i = 0; i < stringArray.Length; i++)
                {
                    if (stringArray[i] != null && stringArray[i].Trim().ecLeft(searchString.Length).ToLower() == searchString.Trim().ToLower())
                    {
                        returnIndex = i;
                        break;
                    }
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// Replaces a negative number's leading minus with accounting parentheses, so "-1,234.50"
        /// becomes "(1,234.50)". Null, non-negative values, and negatives whose text doesn't start
        /// with "-" come back unchanged.
        /// </summary>
        public static string ConvertNegativeToParenthesis(string numberString)
        {
            if (numberString != null)
                if (numberString.ecToNumber<decimal>() < 0)
                    if (numberString.Substring(0, 1) == "-")
                        numberString = numberString.Replace("-", "(") + ")";

            return numberString;
        }

        /// <summary>
        /// Opens a file through the shell, without waiting. Documents open in their associated
        /// program and executables run, with the working directory set to the file's folder. A null
        /// name returns at once; other names are first resolved by ecToNewFilePath. A failure shows
        /// the error with a hint about mapping the file's directory. The wait cursor is restored in
        /// every case.
        /// </summary>
        public static void RunCommandLine(string fileName)
        {
            if (fileName == null)
                return;

            Cursor.Current = Cursors.WaitCursor;

			fileName = ecExtender.ecToNewFilePath(fileName, fileName);  //to resolve relative path of reporting services;

			try
            {
                System.Diagnostics.Process process1 = new System.Diagnostics.Process();
                process1.StartInfo.FileName = fileName;
                process1.StartInfo.RedirectStandardError = false;
                process1.StartInfo.RedirectStandardOutput = false;
                // UseShellExecute true lets a document path open in its associated program, and it
                // requires both redirection flags to stay false.
                process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.WorkingDirectory = ecFunction.GetDirectoryFromPath(fileName);
                process1.Start();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error in executing " + fileName + ".  " + Ex.Message + "\n\rPossible solution: Map the directory where the file is located by clicking the icon <User's Default Settings>" +
                    GlobalVariable.ErrorMessageOnAccessPermission, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same launch, but with no null check and no path resolution: the name is used exactly as
        /// given. Any failure, including a null name, ends in the message box.
        /// </summary>
        public static void RunCommandLine2(string fileName)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                System.Diagnostics.Process process1 = new System.Diagnostics.Process();
                process1.StartInfo.FileName = fileName;
                process1.StartInfo.RedirectStandardError = false;
                process1.StartInfo.RedirectStandardOutput = false;
                process1.StartInfo.UseShellExecute = true;
                process1.StartInfo.WorkingDirectory = ecFunction.GetDirectoryFromPath(fileName);
                process1.Start();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message + GlobalVariable.ErrorMessageOnAccessPermission, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Maps a small set of names, compared case-insensitively, to fixed colors; both gray and
        /// lightgray give LightGray. Any other text is read as HTML hex without the '#', so
        /// "0d0d60" becomes #0d0d60. Unparseable text and null both give Black through the catch.
        /// </summary>
        public static System.Drawing.Color GetSystemDrawingColor(string color)
        {
            try
            {
                if (color.ToLower() == "gray" ||color.ToLower() == "lightgray")
                    return System.Drawing.Color.LightGray;
				else if (color.ToLower() == "red")
					return System.Drawing.Color.Red;
				else if (color.ToLower() == "blue")
					return System.Drawing.Color.Blue;
				else if (color.ToLower() == "green")
					return System.Drawing.Color.Green;
				else if (color.ToLower() == "yellow")
					return System.Drawing.Color.Yellow;
				else if (color.ToLower() == "silver")
					return System.Drawing.Color.Silver;
				else if (color.ToLower() == "skyblue")
					return System.Drawing.Color.SkyBlue;
				else if (color.ToLower() == "maroon")
					return System.Drawing.Color.Maroon;
				else if (color.ToLower() == "white")
					return System.Drawing.Color.White;
				else if (color.ToLower() == "black")
					return System.Drawing.Color.Black;
				else
					return System.Drawing.ColorTranslator.FromHtml("#" + color); // #0d0d60

			}
			catch
            {
                return System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Asks the database function dbo.svfPAY_TaxDue for the tax due on the amount, which is
        /// passed as text from ecToStrNoFormat. The result is returned as T through
        /// Convert.ChangeType. A query failure shows its message and returns 0 as T.
        /// </summary>
        public static T GetTaxDue<T>(double taxableAmount)
        {
            double taxDue = 0;
            try
            {
                taxDue = DataSetFactory.ExecuteScalar<double>("SELECT dbo.svfPAY_TaxDue(" + taxableAmount.ecToStrNoFormat() +")", null);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }

            return (T)Convert.ChangeType(taxDue, typeof(T));
        }

        /// <summary>
        /// Works backwards from a target net pay to the gross pay that produces it, using the same
        /// tax and net formula as GetNetPay. The first estimate is 1.6 × (netPay +
        /// otherTaxablePay). Each pass computes contributions, withholding tax and the resulting
        /// net, and shrinks the estimate by 1% while that net is still above the target. After the
        /// net first reaches the target, the search steps back one 1% step and then lowers the
        /// estimate by 1 per pass. The out parameters hold the last pass's figures.
        /// </summary>
        public static T GetGrossPay<T>(double netPay, double otherTaxablePay, double otherNontaxablePay, double exemption,
            out double WTax, out double SSSee, out double PHICee, out double PAGIBIGee,out double SSSer, out double PHICer, out double PAGIBIGer, out double ECer,
            double taxFreeThreshold, bool isSSS_T, bool isSSS_NT, bool isPagibig_T, bool isPagibig_NT,
            bool isPhic_T, bool isPhic_NT, bool isGovEmployee)
        {
            double grossPay = 0;
            double proRatedSalary = netPay * 12;
            double excessOverThreshold = 0;
            double returnValue = 0;
            double estimatedSalary = 0;
            double annualTax = 0;

            SSSee = 0;
            PHICee = 0;
            PAGIBIGee = 0;
            SSSer = 0;
            PHICer = 0;
            PAGIBIGer = 0;
            ECer = 0;
            WTax = 0;
            //Approximation of Gross 

            estimatedSalary = (netPay + otherTaxablePay) * 1.6;

            double sssBase, pagibigBase, phicBase;
            DataSet ds = new DataSet();
            // All four contribution tables are loaded once, before the loop; the SSS query folds
            // the MPF columns into both shares. Every (double) cast below requires the column to
            // come back as double. A decimal column would throw InvalidCastException on unboxing.
            ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>("SELECT CompensationFr, CompensationTo, ContributionER=ContributionER+MPFER, ContributionEE=ContributionEE+MPFEE, EC FROM pay_SSSTable ", null));
            ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>("SELECT CompensationFr, CompensationTo, ContributionER, ContributionEE FROM pay_PhicTable ", null));
            ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>("SELECT CompensationFr, CompensationTo, ContributionER, ContributionEE FROM pay_PagibigTable ", null));
            ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>("SELECT EmployeeShare, EmployerShare, ECIP, MaxECIP FROM pay_GSISTable WHERE ISNULL(Status,'A')='A'", null));
            ds.Tables[0].TableName = "SSS";
            ds.Tables[1].TableName = "Phic";
            ds.Tables[2].TableName = "Pagibig";
            ds.Tables[3].TableName = "GSIS";
            // The GSIS rates are read from the first active row even when isGovEmployee is false,
            // so that table needs at least one active row for every caller.
            double GSISRateEE = (double)ds.Tables["GSIS"].DefaultView[0]["EmployeeShare"];
            double GSISRateER = (double)ds.Tables["GSIS"].DefaultView[0]["EmployerShare"];
            double ECIPRate = (double)ds.Tables["GSIS"].DefaultView[0]["ECIP"];
            double ECIPMax = (double)ds.Tables["GSIS"].DefaultView[0]["MaxECIP"];
            bool blnMinimumGross = false;

            // The loop runs only while the estimate exceeds netPay. If the estimate reaches netPay
            // before any pass matches, the loop ends and 0 is returned, and a netPay of 0 skips it
            // entirely. Each pass also runs three scalar database queries: one through GetTaxDue
            // and two through the GetPhilHealth methods.
            while (estimatedSalary > netPay)
            {
                sssBase = estimatedSalary;
                pagibigBase = estimatedSalary;
                phicBase = estimatedSalary;
                // Each contribution base starts from the estimate. Other taxable or non-taxable
                // pay is added only when that base's flag is set.
                if (isSSS_T) sssBase += otherTaxablePay;
                if (isSSS_NT) sssBase += otherNontaxablePay;
                if (isPagibig_T) pagibigBase += otherTaxablePay;
                if (isPagibig_NT) pagibigBase += otherNontaxablePay;
                if (isPhic_T) phicBase += otherTaxablePay;
                if (isPhic_NT) phicBase += otherNontaxablePay;
                // The part of the monthly estimate above taxFreeThreshold is added once to the
                // annual taxable amount below, not twelve times.
                if (estimatedSalary > taxFreeThreshold)
                    excessOverThreshold = estimatedSalary - taxFreeThreshold;
                else
                    excessOverThreshold = 0;

                if (!isGovEmployee)
                {
                    // The filter selects the bracket whose range contains the base, with both
                    // bounds inclusive. DefaultView[0] throws IndexOutOfRangeException when no
                    // bracket covers the base.
                    ds.Tables["SSS"].DefaultView.RowFilter = "CompensationFr <= " + sssBase + " AND CompensationTo >= " + sssBase;
                    SSSee = (double)ds.Tables["SSS"].DefaultView[0]["ContributionEE"];
                    SSSer = (double)ds.Tables["SSS"].DefaultView[0]["ContributionER"];
                    ECer = (double)ds.Tables["SSS"].DefaultView[0]["EC"];
                }
                else
                {
                    // Government employees use the GSIS rates instead of the SSS brackets, and the
                    // EC share is capped at MaxECIP.
                    SSSee = sssBase * GSISRateEE;
                    SSSer = sssBase * GSISRateER;
                    ECer = sssBase * ECIPRate;
                    if(ECer>ECIPMax)
                    {
                        ECer = ECIPMax;
                    }
                }
                ds.Tables["Phic"].DefaultView.RowFilter = "CompensationFr <= " + phicBase + " AND CompensationTo >= " + phicBase;
                
                PHICee = GetPhilHealthContributionEE<double>(phicBase);
                PHICer = GetPhilHealthContributionER<double>(phicBase);
                
                ds.Tables["Pagibig"].DefaultView.RowFilter = "CompensationFr <= " + pagibigBase + " AND CompensationTo >= " + pagibigBase;
                PAGIBIGee = (double)ds.Tables["Pagibig"].DefaultView[0]["ContributionEE"];
                PAGIBIGer = (double)ds.Tables["Pagibig"].DefaultView[0]["ContributionER"];
                // Annual taxable income is twelve months of (estimate + other taxable pay − the
                // three employee shares), plus the monthly excess over the threshold, minus the
                // exemption. Monthly withholding is one twelfth of the tax due on that amount.
                annualTax = GetTaxDue<double>(((estimatedSalary + otherTaxablePay - SSSee - PHICee - PAGIBIGee) * 12) + excessOverThreshold - exemption);
                WTax = annualTax / 12;
                proRatedSalary = (((estimatedSalary + otherTaxablePay + otherNontaxablePay) * 12)) - annualTax;

                double newNetPay = estimatedSalary + otherTaxablePay + otherNontaxablePay - WTax - SSSee - PHICee - PAGIBIGee;

                // Both nets are passed through ecToStrNoFormat(0) and back before comparing, so
                // the match is decided at zero decimal places.
                if (newNetPay.ecToStrNoFormat(0).ecToNumber<double>() <= netPay.ecToStrNoFormat(0).ecToNumber<double>())
                {
                    returnValue = estimatedSalary;

                    // The first time the net reaches the target, the 1% step has gone too far. The
                    // estimate is raised back by one step, the search switches to steps of 1, and
                    // returnValue is reset so the loop continues. Example: 30,000 then 29,700 (net
                    // too low) goes back to 30,000, then 29,999, 29,998 and so on.
                    if (!blnMinimumGross)
                    {
                        returnValue = 0;
                        estimatedSalary = estimatedSalary / 0.99;
                        blnMinimumGross = true;
                    }
                }
                else
                {
                    if (!blnMinimumGross)
                        estimatedSalary = estimatedSalary * 0.99;
                    else
                        estimatedSalary = estimatedSalary - 1;
                }

                // A positive returnValue is only set in the fine-step phase, and it ends the
                // search.
                if (returnValue > 0)
                    break;
            }

            return (T)Convert.ChangeType(returnValue, typeof(T));
        }

        /// <summary>
        /// Employer share of the social security contribution
        /// </summary>
        /// <typeparam name="T">Any Data Type to return</typeparam>
        /// <param name="grossPay">Pays Base to compute SSSer</param>
        /// <param name="govGSISRate">For a government employee SSSer is grossPay * govGSISRate</param>
        /// <returns></returns>
        public static T GetSSSContributionER<T>(double grossPay, double govGSISRate=0)
        {
            // A rate of 0 means the SSS bracket lookup, reading ContributionER + MPFER from the
            // first bracket containing grossPay, with inclusive bounds. Any other rate gives
            // grossPay × rate, e.g. 20,000 × 0.12 = 2,400. The amount is joined into the SQL as
            // its default text.
            double amount = 0;
            if(govGSISRate==0)
                amount = DataSetFactory.ExecuteScalar<double>("SELECT TOP 1 ContributionER+MPFER FROM pay_SssTable WHERE CompensationFr <= " + grossPay + " AND CompensationTo >= " + grossPay, null);
            else
                amount = grossPay * govGSISRate;

            return (T)Convert.ChangeType(amount, typeof(T));
        }

        /// <summary>
        /// The EC share comes from the SSS bracket when ECIPRate is 0. Otherwise it is grossPay ×
        /// ECIPRate capped at 100, so 30,000 × 0.01 = 300 becomes 100.
        /// </summary>
        public static T GetECContributionER<T>(double grossPay, double ECIPRate = 0)
        {
            double amount = 0;
           
            if(ECIPRate==0)
                amount = DataSetFactory.ExecuteScalar<double>("SELECT TOP 1 EC FROM pay_SssTable WHERE CompensationFr <= " + grossPay + " AND CompensationTo >= " + grossPay, null);          
            else
            {
                amount = grossPay * ECIPRate;
                if (amount > 100)
                    amount = 100;
            }
            return (T)Convert.ChangeType(amount, typeof(T));
        }

        /// <summary>
        /// Employee counterpart of GetSSSContributionER: it reads ContributionEE + MPFEE from the
        /// bracket, or applies the given rate.
        /// </summary>
        public static T GetSSSContributionEE<T>(double grossPay, double govGSISRate=0)
        {
            double amount = 0;
            if(govGSISRate==0)
                amount = DataSetFactory.ExecuteScalar<double>("SELECT TOP 1 ContributionEE+MPFEE FROM pay_SssTable WHERE CompensationFr <= " + grossPay + " AND CompensationTo >= " + grossPay, null);
            else
                amount = grossPay * govGSISRate;

            return (T)Convert.ChangeType(amount, typeof(T));
        }

        /// <summary>
        /// https://www.philhealth.gov.ph/members/employed/howmuch.html
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="grossPay">Pays Base to compute PHICer</param>
        /// <returns>Employer share computed by the database function</returns>
        public static T GetPhilHealthContributionER<T>(double grossPay)
        {
            double phicRate = 0;

            phicRate = DataSetFactory.ExecuteScalar<double>("SELECT dbo.[svfPAY_PhilHealthContributionER](" + grossPay.ecToStrNoFormat() + ")", null);
            return (T)Convert.ChangeType(phicRate, typeof(T));
        }

        /// <summary>
        /// Employee share from the matching scalar function, which receives the amount the same way
        /// as the employer share.
        /// </summary>
        public static T GetPhilHealthContributionEE<T>(double grossPay)
        {
            double phicRate = 0;


            phicRate = DataSetFactory.ExecuteScalar<double>("SELECT dbo.[svfPAY_PhilHealthContributionEE](" + grossPay.ecToStrNoFormat() + ")", null);


            return (T)Convert.ChangeType(phicRate, typeof(T));
        }

        /// <summary>
        /// https://www.pagibigfund.gov.ph/rates/main.php?page=8#:~:text=2%25%20of%20your%20gross%20monthly,Maximum%20of%20Php100.00
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="grossPay"></param>
        /// <returns>Employer share from the contribution table bracket</returns>
        public static T GetPagibigContributionER<T>(double grossPay)
        {
            // Bounds are inclusive at both ends, and TOP 1 takes a single row if brackets overlap.
            // No cap is applied here.
            double amount = 0;           
            amount = DataSetFactory.ExecuteScalar<double>("SELECT TOP 1 ContributionER FROM pay_PagibigTable WHERE CompensationFr <= " + grossPay + " AND CompensationTo >= " + grossPay, null);

            return (T)Convert.ChangeType(amount, typeof(T));
        }

        /// <summary>
        /// Employee share from the same bracket lookup as GetPagibigContributionER.
        /// </summary>
        public static T GetPagibigContributionEE<T>(double grossPay)
        {
            double amount = 0;
            amount = DataSetFactory.ExecuteScalar<double>("SELECT TOP 1 ContributionEE FROM pay_PagibigTable WHERE CompensationFr <= " + grossPay + " AND CompensationTo >= " + grossPay, null);

            return (T)Convert.ChangeType(amount, typeof(T));
        }

        /// <summary>
        /// Forward payroll calculation. Contributions come from the three bases, using SSS brackets
        /// or, for government employees, GSIS rates. Withholding tax comes from GetTaxDue on
        /// annualized taxable pay. Net pay is gross plus other pay, minus the tax and the three
        /// employee shares. Employer shares and EC only come back through out parameters and never
        /// reduce the net. Example: gross 20,000, no other pay, employee shares totalling 1,000.
        /// The net is 19,000 minus one twelfth of the tax on 19,000 × 12 plus any excess, minus the
        /// exemption.
        /// </summary>
        public static T GetNetPay<T>(double SSSBase, double PagibigBase, double PhicBase, double grossPay, double otherTaxablePay, double otherNontaxablePay, double exemption,
                                    out double WTax, out double SSSee, out double PHICee, out double PAGIBIGee, out double SSSer, out double PHICer, out double PAGIBIGer, out double ECer,
                                   double taxFreeThreshold, bool isGovEmployee, double GSISRateEE, double GSISRateER, double ECIPRate)
        {
            double netPay = 0;
            double proRatedSalary = 0;
            double excessOverThreshold = 0;

			if (isGovEmployee == false)
			{
				SSSee = GetSSSContributionEE<double>(SSSBase,0);
				SSSer = GetSSSContributionER<double>(SSSBase, 0);
				ECer = GetECContributionER<double>(SSSBase, 0);
			}
			else
			{
				SSSee = GetSSSContributionEE<double>(SSSBase, GSISRateEE);
				SSSer = GetSSSContributionER<double>(SSSBase, GSISRateER);
				ECer = GetECContributionER<double>(SSSBase, ECIPRate);
			}

			PHICee = GetPhilHealthContributionEE<double>(PhicBase);            
            PAGIBIGee = GetPagibigContributionEE<double>(PagibigBase);
            
            PHICer = GetPhilHealthContributionER<double>(PhicBase);           
            PAGIBIGer = GetPagibigContributionER<double>(PagibigBase);
           
            WTax = 0;
            proRatedSalary = exemption;

            if (grossPay > taxFreeThreshold)
                excessOverThreshold = grossPay - taxFreeThreshold;
            else
                excessOverThreshold = 0;

            proRatedSalary = GetTaxDue<double>(((grossPay + otherTaxablePay - SSSee - PHICee - PAGIBIGee) * 12) + excessOverThreshold - exemption);
            WTax = proRatedSalary / 12;

            netPay = grossPay + otherTaxablePay + otherNontaxablePay - WTax - SSSee - PHICee - PAGIBIGee;

            return (T)Convert.ChangeType(netPay, typeof(T));
        }

        /// <summary>
        /// Opens the workbook with OfficeOpenXml and imports its named tables into a DataSet. When
        /// tableNames is given, only names found among the workbook's tables are kept. If none are
        /// found, the list is passed on unchanged. A first name starting with "_ExportToT10", in
        /// any case, expands to the fourteen names _ExportToT101 to _ExportToT1014. When tableNames
        /// is null, null is passed on to ecImportExcelTableToDataset.
        /// </summary>
        public static DataSet GetExcelTables(string xlTemplateFile, string[] tableNames = null)
        {
            FileInfo excelFile = new FileInfo(xlTemplateFile);
            string[] shtNames = null;

            using (OfficeOpenXml.ExcelPackage package = new OfficeOpenXml.ExcelPackage(excelFile))
            {
                string xlFilePath = package.ecGetCellValueEncloseInParenthesis("@FileName");

                if (tableNames != null)
                {
                    string[] queryNames = package.ecGetTableNames();
                    // ecLeft(12) is exactly the length of "_exporttot10", so any suffix after it
                    // triggers the expansion.
                    if (tableNames[0].ecLeft(12).ToLower() == "_exporttot10")
                        tableNames = "_ExportToT101, _ExportToT102, _ExportToT103, _ExportToT104, _ExportToT105, _ExportToT106, _ExportToT107, _ExportToT108, _ExportToT109, _ExportToT1010, _ExportToT1011, _ExportToT1012, _ExportToT1013, _ExportToT1014".ecToStringArray();

                    for(int i=0;i< tableNames.Length;i++)
                    {
                        // The name kept is taken from queryNames, so the workbook's own spelling
                        // is what gets imported.
                        int idx = ecExtender.ecSearchStringInside(queryNames, tableNames[i]);
                        if (idx < 0)
                            continue;
                        else
                            shtNames = shtNames.ecAppendStringArray(queryNames[idx]);
                    }
                    if (shtNames != null)
                        tableNames = shtNames;
                }
                return package.ecImportExcelTableToDataset(tableNames);
            }
        }

        /// <summary>
        /// Reads a DataSet from the XML file. If ReadXml throws, the file is parsed as eBIRForms
        /// text instead, and that one-row table is added.
        /// </summary>
        public static DataSet GetXMLData(string xmlTemplateFile)
        {
            DataSet ds = new DataSet();
            try
            {
                ds.ReadXml(xmlTemplateFile);
            }
            catch(Exception)
            {
                ds.Tables.Add(ecFunction.ConvertEBIRFormsXmlToDataTable(xmlTemplateFile));
            }
            return ds;
        }

        /// <summary>
        /// Returns data from an external template according to its file type: Excel files go
        /// through GetExcelTables, XML files through GetXMLData, and anything else gives null. When
        /// ds has tables, the Excel template is first filled with them into a temporary copy with
        /// the same extension. That copy is opened and closed once, then read in place of the
        /// original.
        /// </summary>
        public static DataSet GetExternalDatasource(string templateFile, DataSet ds, string[] tableNames = null)
        {
            if(templateFile.ecIsExcelFile())
            {
               ExcelReportAdapter excelRptAdapter = new ExcelReportAdapter();
     
               string xlTemplateFile = templateFile;            
               if (ds != null && ds.Tables.Count > 0)
               {
                    xlTemplateFile = ecFunction.GetTempFileName(templateFile.ecGetFileExtension());
                    var dx = new DataTable();
                    excelRptAdapter.FillExelTemplate(templateFile.ecToByte(), null, ds, null, null, xlTemplateFile, out dx, false, false);
                    excelRptAdapter.OpenAndCloseExcelFile(xlTemplateFile);
               }
                excelRptAdapter = null;

				return GetExcelTables(xlTemplateFile, tableNames);
            }
			else if (templateFile.ecGetFileExtension().ToLower() == "xml")
			{
				return GetXMLData(templateFile);
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// Fills the template bytes with ds into a new temporary .xlsx, opens and closes it once,
        /// then reads every table from it.
        /// </summary>
        public static DataSet GetExternalDatasource(byte[] excelFileByteStream, DataSet ds)
        {
            ExcelReportAdapter excelRptAdapter = new ExcelReportAdapter();
            string newFile = ecFunction.GetTempFileName("xlsx");
                  
            var dx = new DataTable();
            excelRptAdapter.FillExelTemplate(excelFileByteStream, null, ds, null, null, newFile, out dx, true, false);
                    
            excelRptAdapter.OpenAndCloseExcelFile(newFile);
            excelRptAdapter = null;
            return GetExcelTables(newFile);
        }

        /// <summary>
        /// Wraps the byte[] stored in the column as a stream. A DBNull or non-binary value throws
        /// InvalidCastException from the cast.
        /// </summary>
        public static Stream ConvertToFileStream(DataRow dr, string colName)
        {
            byte[] byteArray = (byte[])dr[colName];
            return byteArray.ecToStream();
        }

        /// <summary>
        /// Detects drop and delete statements in a query text
        /// </summary>
        /// <param name="selectText"></param>
        /// <returns></returns>
        public static bool IsSqlQueryWithInjection(string selectText)
        {
            // Null or empty text returns false and shows no message.
            if (selectText == null || selectText.Length == 0)
                return false;

            bool hasInjection = false;
            selectText = selectText.ecRemoveExtraWhiteSpaces();
			selectText = selectText.ToLower();

            // After whitespace is collapsed and the text lower-cased, it is flagged when drop or
            // delete is followed by a space and either starts the text or follows a space or
            // semicolon. Example: "select 1; drop table t" matches " drop ", but "update t set
            // deleted = 1" doesn't, because "delete" there isn't followed by a space.
            if (selectText.StartsWith("drop ") || selectText.IndexOf(" drop ") >= 0 || selectText.IndexOf(";drop ") >= 0 ||
                selectText.StartsWith("delete ") || selectText.IndexOf(";delete ") >= 0 || selectText.IndexOf(" delete ") >= 0)
				hasInjection = true;

            if (hasInjection)
                MessageBox.Show("SQL Injection threat was detected; request denied", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            return hasInjection;
        }

        /// <summary>
        /// Similar to ClearValue method but this method only cleans controls that value needs to be cleared 
        /// </summary>
        /// <param name="ctr"></param>
        public static void DeleteAllControls(Control ctr)
        {
            // ToList takes a snapshot first, because disposing a child removes it from
            // ctr.Controls and would change the collection under a plain foreach. Clear then
            // empties anything left.
            foreach (Control ctrl in ctr.Controls.Cast<Control>().ToList())
                ctrl.Dispose();

            ctr.Controls.Clear();
        }

        /// <summary>
        /// Binds the combo to the active FormatEnum values of one format group, using each value as
        /// both display text and value. A null group is treated as empty, and quotes in it are
        /// doubled.
        /// </summary>
        public static void AttachFormat(ComboBox cmb, string filterEnum)
        {
            cmb.DataSource = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.AppConnString, "SELECT FormatEnum FROM ec_formatenum WHERE ISNULL(STATUS,'A')='A' AND FormatGroup='" + (filterEnum ?? "").Replace("'", "''") + "'");
            cmb.DisplayMember = "FormatEnum";
            cmb.ValueMember = "FormatEnum";
        }
        
        /// <summary>
        /// Deletes only when the file exists, so a missing file isn't an error. A file in use or a
        /// denied path still throws.
        /// </summary>
        public static void DeleteFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
                System.IO.File.Delete(filePath);
        }

        /// <summary>
        /// Checks whether the given address answers with HTTP 200
        /// </summary>
        /// <param name="strServer"></param>
        /// <returns></returns>
        public static bool ConnectionAvailable(string strServer)
        {
            try
            {
                // HttpWebRequest uses GET and follows redirects. GetResponse throws WebException
                // for 4xx and 5xx answers, which the catch turns into false, so the else branch
                // sees only other non-error codes. Other exception types, such as
                // UriFormatException for a malformed address, are not caught and reach the caller.
                HttpWebRequest reqFP = (HttpWebRequest)HttpWebRequest.Create(strServer);
                HttpWebResponse rspFP = (HttpWebResponse)reqFP.GetResponse();
                if (HttpStatusCode.OK == rspFP.StatusCode)
                {
                    // HTTP = 200 - Internet connection available, server online
                    rspFP.Close();
                    return true;
                }
                else
                {
                    // Other status - Server or connection not available
                    rspFP.Close();
                    return false;
                }
            }
            catch (WebException)
            {
                // Exception - connection not available
                return false;
            }
        }
        /// <summary>
        /// Sends a HEAD request with the given timeout in milliseconds and counts any response as
        /// existing. Any exception from GetResponse, including error statuses and timeouts, gives
        /// false. A malformed address throws from WebRequest.Create, which runs before the try.
        /// </summary>
        public static bool IsUrlExist(string url, int timeOutMs = 1000)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = "HEAD";
            request.Timeout = timeOutMs;
            try
            {
                WebResponse response = request.GetResponse();
                response.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// https://stackoverflow.com/questions/5738559/how-to-serialize-an-instance-of-objects-class-and-write-to-a-text-file
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <param name="objectToWrite"></param>
        /// <param name="append"></param>        
        public static void ObjectInstanceWriteToBinaryFile<T>(string filePath, T objectToWrite, bool append = false)
        {
            // Serializes the object with BinaryFormatter to the resolved path. FileMode.Create
            // replaces any existing file, while append adds another serialized object after the
            // existing ones. The object's type must be serializable, or Serialize throws.
            filePath = ecExtender.ecToNewFilePath(filePath, filePath);
            using (Stream stream = File.Open(filePath, append ? FileMode.Append : FileMode.Create))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binaryFormatter.Serialize(stream, objectToWrite);
            }
        }


        /// <summary>
        /// https://stackoverflow.com/questions/5738559/how-to-serialize-an-instance-of-objects-class-and-write-to-a-text-file
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>        
        public static T ObjectInstanceReadFromBinaryFile<T>(string filePath)
        {
            // Deserializes one object from the start of the file, so with appended files only the
            // first object is read. The cast throws InvalidCastException if the stored type isn't
            // T.
            filePath = ecExtender.ecToNewFilePath(filePath, filePath);
            using (Stream stream = File.Open(filePath, FileMode.Open))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return (T)binaryFormatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// https://www.csharp-examples.net/serialize-deserialize-example/
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>
        /// <param name="objectToWrite"></param>
        /// <param name="append"></param>
        public static void ObjectInstanceWriteToXmlFile<T>(string filePath, T objectToWrite, bool append = false) where T : new()
        {
            // XmlSerializer needs T to be public with a parameterless constructor; the new()
            // constraint covers the constructor. With append true the StreamWriter adds the new
            // XML after any existing text. The writer is closed in finally even when Serialize
            // throws.
            filePath = ecExtender.ecToNewFilePath(filePath, filePath);
            TextWriter writer = null;
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                writer = new StreamWriter(filePath, append);
                serializer.Serialize(writer, objectToWrite);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }


        /// <summary>
        /// https://www.csharp-examples.net/serialize-deserialize-example/
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="filePath"></param>        
        public static T ObjectInstanceReadFromXmlFile<T>(string filePath) where T : new()
        {
            // Reads T back with XmlSerializer from the resolved path. The reader is closed in
            // finally whether or not Deserialize throws.
            filePath = ecExtender.ecToNewFilePath(filePath, filePath);
            TextReader reader = null;
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                reader = new StreamReader(filePath);
                return (T)serializer.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                reader.Close();
            }

        }

        /// <summary>
        /// https://www.codeproject.com/Tips/441234/Binary-Serialization-of-a-Dictionary-Custom-Class
        /// https://stackoverflow.com/questions/15186161/serializing-deserializing-object-to-from-byte-array
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte[] ObjectInstanceSerializeToByteArray(object obj)
        {
            // Null gives null rather than an empty array. Otherwise the formatter output is copied
            // out with ToArray while the stream is still open.
            if (obj == null)
                return null;
           
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            using (var ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// https://www.codeproject.com/Tips/441234/Binary-Serialization-of-a-Dictionary-Custom-Class
        /// https://stackoverflow.com/questions/15186161/serializing-deserializing-object-to-from-byte-array
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        public static T ObjectInstanceDeserializeFromByteArray<T>(byte[] byteArray) where T : class
        {
            // The bytes are written into a fresh stream, whose position then sits at the end. The
            // Seek back to the start is what lets Deserialize read them. Null input returns null.
            if (byteArray == null)
                return null;
            
            using (var memStream = new MemoryStream())
            {
                var binForm = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                memStream.Write(byteArray, 0, byteArray.Length);
                memStream.Seek(0, SeekOrigin.Begin);
                return (T)binForm.Deserialize(memStream);
            }
        }

        /// <summary>
        /// Creates temporary Photo Collection used for Value Items
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="colName"></param>
        /// <param name="allRows"></param>
        /// <returns></returns>
        public static DataTable ShowValueItemImages(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, string colName, bool allRows)
        {

            /* 
            * Reads the ByteArray value for every row in a Grid, or the image from mf_Photo or from the image path
            * data is stored in a datatable hidden to the client.
            * after the datatable is populated, it adds a value item image columns. The grid gets the images from the datatable.
            * the Photo ID needs to be in the mf_Photo or the associated Path for images to display.
            */
            DataTable dt = new DataTable();

            // Each later stage runs only when the earlier ones left ids without images. A
            // shortfall is reported only when ErrorLevelAlert is "high". Any exception shows a
            // message and returns what was gathered so far.
            try
            {
                string[] photoId = grid.ecGetColumnValues(colName);
                int[] rowIndeces = new int[0];
                if (allRows) rowIndeces = grid.ecGetAllRowIndeces();
                else rowIndeces = grid.ecGetSelectedRowIndeces();

                string stFileStreamColumnName = string.Empty;
                // The file-stream column name comes from the column's tag. Without it, the first
                // stage is skipped.
                if (grid.ecHasControlColumnTagHashTableContains(colName, "FileStreamColumnName"))
                    stFileStreamColumnName = grid.ecGetHashTableObjectValueFromColumnTag<string>(colName, "FileStreamColumnName");
                else
                    stFileStreamColumnName = string.Empty;

                if (photoId != null && photoId.Length != 0)
                {
                    if (stFileStreamColumnName.Length > 0)
                    {
                        if (grid.ecGetUderlyingDataRow<DataRow>()[stFileStreamColumnName] != null)
                        if (grid.ecGetUderlyingDataRow<DataRow>()[stFileStreamColumnName].ToString().Length > 0)
                        {
                            dt.ecAddDataColumn("PhotoID,Photo,PhotoDesc", "String,Byte[],String");
                            DataRow dr;
                            for (int i = 0; i < photoId.Length; i++)
                            {
                                dr = dt.NewRow();
                                dr["PhotoID"] = photoId[i].ToString();
                                // With a single id, the current underlying row supplies the bytes.
                                // With several, the row at the same position in rowIndeces does,
                                // so ids and row indices must line up.
                                if (photoId.Length == 1)
                                    dr["Photo"] = grid.ecGetUderlyingDataRow<DataRow>()[stFileStreamColumnName];
                                else
                                    dr["Photo"] = grid.ecGetUderlyingDataRow<DataRow>(rowIndeces[i])[stFileStreamColumnName];
                                dr["PhotoDesc"] = photoId[i].ToString();
                                // Rows with no bytes aren't added, which leaves their ids for the
                                // later stages.
                                if(dr["Photo"].ToString().Length > 0)
                                    dt.Rows.Add(dr);
                            }                            
                        }
                    }

                    if (dt.Rows.Count < photoId.Length)
                    {
                        // GenerateSQLWhereInClause builds a trimmed PhotoID IN list from all ids,
                        // not only the missing ones. PhotoDesc comes back as the id and the
                        // description joined by a hyphen.
                        string strsql = "SELECT Photo, PhotoID, PhotoDesc=rtrim(PhotoID) + '-' + rtrim(PhotoDesc), PhotoPath FROM mf_Photo WHERE " + GenerateSQLWhereInClause("PhotoID".ecToStringArray(',', true, true), "string".ecToStringArray(',', true, true), photoId);
                        DataTable dtImage = DataSetFactory.ExecuteQueryWithImageField<DataTable>("Table1", strsql, "", "Photo", "PhotoPath");
                        if (dtImage.Rows.Count > 0)
                            dt.Merge(dtImage);

                        if(dt.Rows.Count < photoId.Length)
                        {
                            DataRow dr;
                            string str;
                            for (int i = 0; i < photoId.Length; i++)
                            {
                                // Each id is expanded by ecReplaceGlobalVariables and stripped of
                                // single quotes, then tried as a file path. An existing file's
                                // bytes are added with its path as both id and description.
                                str = photoId[i].ecReplaceGlobalVariables().Replace("'","");
                                if (str != null && System.IO.File.Exists(str))
                                {
                                    dr = dtImage.NewRow();
                                    dr["PhotoID"] = str;
                                    dr["Photo"] = str.ecToByte();
                                    dr["PhotoDesc"] = str;
                                    dtImage.Rows.Add(dr);
                                }
                            }
                            dt.Merge(dtImage);
                        }
                    }
                }

                if (dt.Rows.Count < photoId.Length && GlobalVariable.ErrorLevelAlert.ToLower() == "high")
                    MessageBox.Show("Not all images are retrieved for column: " + colName + "; only " + dt.Rows.Count.ToString().Trim() + " out of " + photoId.Length.ToString().Trim() + " were loaded.", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

                // The rows supply PhotoID-to-Photo pairs that ecAddImageValueItems attaches to the
                // column.
                grid.ecAddImageValueItems(dt.Rows, "PhotoID", "Photo", colName);
                grid.Refresh();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            return dt;
        }

        /// <summary>
        /// Empties a C1TrueDBGrid and clears a C1InputPanel through ecClearValue. Other control
        /// types are left alone.
        /// </summary>
        public static void ClearValue(Control cntrl)
        {
            if (cntrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)cntrl;
                grid.ecEmptyGrid();
            }
            if (cntrl is C1.Win.C1InputPanel.C1InputPanel)
            {
                C1.Win.C1InputPanel.C1InputPanel panel = (C1.Win.C1InputPanel.C1InputPanel)cntrl;
                panel.ecClearValue();
            }
        }


        /// <summary>
        /// Looks up the viewer template for a table by its GUID or, when the GUID is empty, for a
        /// group by its ID. The four fields come back through out parameters. Each output starts as
        /// an empty string and stays empty when no row is found.
        /// </summary>
        public static void GetTableViewer(string tableGUID, string groupID, out string viewerTemplate, out string viewerTemplateAssemblyName, out string viewerTemplateID, out string description)
        {
            viewerTemplate = string.Empty;
            viewerTemplateAssemblyName = string.Empty;
            viewerTemplateID = string.Empty;
            description = string.Empty;

            string selectText;
            // The GUID path joins ec_TableCollection to ec_TableGroup and takes Description from
            // TableDesc; the group path takes it from GroupDesc. Quotes in either key are doubled.
            // A null groupID with an empty GUID throws from Trim.
            if (tableGUID != null && tableGUID.Length > 0)
                selectText = @"SELECT TOP 1 GroupId, TableGuid, Description=TableDesc, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID FROM ec_TableCollection " +
                          @" INNER JOIN (SELECT groupID2=groupID, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID FROM ec_TableGroup )" +
                          @" AS b ON groupID2=groupID WHERE TableGuid = '" + tableGUID.Replace("'", "''") + "'";
            else
                selectText = "SELECT TOP 1 GroupId, Description=GroupDesc, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID FROM ec_TableGroup WHERE GroupID = '" + groupID.Trim().Replace("'", "''") + "'";

            DataTable dataTable1 = DataSetFactory.ExecuteQuery<DataTable>(selectText, null);
            if (dataTable1 != null && dataTable1.Rows.Count > 0)
            {
                // A DBNull column passes the != null test and converts to an empty string, so null
                // database values come out empty.
                if (dataTable1.Rows[0]["ViewerTemplate"] != null)
                    viewerTemplate = dataTable1.Rows[0]["ViewerTemplate"].ToString();

                if (dataTable1.Rows[0]["ViewerTemplateAssemblyName"] != null)
                    viewerTemplateAssemblyName = dataTable1.Rows[0]["ViewerTemplateAssemblyName"].ToString();

                if (dataTable1.Rows[0]["ViewerTemplateID"] != null)
                    viewerTemplateID = dataTable1.Rows[0]["ViewerTemplateID"].ToString();

                if (dataTable1.Rows[0]["Description"] != null)
                    description = dataTable1.Rows[0]["Description"].ToString();
            }

        }

        /// <summary>
        /// Opens the record viewer configured for a DB link key. It uses the cached central menu
        /// view when loaded, otherwise it queries vwEC_DBLink. A key that isn't found shows a
        /// message that includes GlobalVariable.ErrorMessageOnAccessPermission. A null or empty key
        /// does nothing.
        /// </summary>
        public static void OpenDBLink(IRecordViewer IGridViewer1, string stDBLinkKey, bool showDialog=false, bool topMost = false)
        {
            if (stDBLinkKey == null || stDBLinkKey.Length == 0)
                return;

            DataView dvm = null;
            if (GlobalVariable.CentralMenuDataTable != null)
                dvm = GlobalVariable.CentralMenuDataTable.DefaultView;

            if (dvm == null)
            {
                // UserID='@UserID' stays as literal text in this query string; this method doesn't
                // substitute it.
                string selectText =
                @"SELECT Menu, System, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID,  DBLinkKey,  GroupID, TableGUID, _ReadOnly, UserID='@UserID' 
                            FROM vwEC_DBLink 
                            LEFT JOIN (SELECT GroupID2=GroupID, _ReadOnly FROM ec_TableGroupToMf_UserLink WHERE UserID='@UserID' 
                                                                           ) AS B ON GroupID2=GroupID 
                            WHERE DBLinkKey = '" + stDBLinkKey.TrimEnd().Replace("'", "''") + "' ";
                                      
                dvm = DataSetFactory.ExecuteQuery<DataView>(selectText, GlobalVariable.AppConnString);
            }

            if (dvm != null)
            {
                // The filter is set on the shared DefaultView of
                // GlobalVariable.CentralMenuDataTable and cleared again below, so other users of
                // that view see every row afterwards. Quotes in the key are doubled.
                dvm.RowFilter = "DBLinkKey='" + stDBLinkKey.Replace("'", "''") + "'";
                if (dvm.Count > 0)
                    IGridViewer1.ShowNewRecordViewer(dvm[0]["TableGuid"].ToString(), dvm[0]["GroupID"].ToString(), dvm[0]["ViewerTemplate"].ToString(),
                                                         dvm[0]["ViewerTemplateAssemblyname"].ToString(), dvm[0]["ViewerTemplateID"].ToString(), dvm[0]["Menu"].ToString(), 
                                                         dvm[0]["_ReadOnly"].ToString().ecToBool(), showDialog, topMost);
                else
                    MessageBox.Show("Unable to execute DB Link for " + stDBLinkKey + GlobalVariable.ErrorMessageOnAccessPermission, "DBLinkButtonClick", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
                
                dvm.RowFilter = "";
            }
            else
                MessageBox.Show("Unable to execute DB Link for " + stDBLinkKey + GlobalVariable.ErrorMessageOnAccessPermission, "DBLinkButtonClick", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);

        }

        /// <summary>
        /// Opens help described by the first row of dtHelpSchema. It reads the global columns when
        /// HelpSourceType is "G" and the Local columns when it is "L"; any other type does nothing.
        /// If the named file doesn't exist but the row holds its bytes in the matching file-stream
        /// column, the bytes are first saved to that path. The row's navigator code and parameter
        /// then go to the other overload.
        /// </summary>
        public static void OpenHelpSource(Control parent, DataTable dtHelpSchema)
        {
            string helpFile = string.Empty;
            string helpNavigatorEnum = string.Empty;
            string helpParameter = string.Empty;
            if (GlobalVariable.HelpSourceType == "G")
            {
                if (dtHelpSchema != null && dtHelpSchema.Rows.Count > 0)
                {
                    helpFile = dtHelpSchema.Rows[0]["HelpSource"].ToString().ecReplaceGlobalVariables();
                }

                if (!System.IO.File.Exists(helpFile))
					if (dtHelpSchema.Columns.Contains("HelpSourceFileStream"))
						if (dtHelpSchema.Rows[0]["HelpSourceFileStream"] != null && dtHelpSchema.Rows[0]["HelpSourceFileStream"].ToString().Length > 0)
							dtHelpSchema.Rows[0].ecToByte("HelpSourceFileStream").ecSaveToFile(helpFile);

                if (helpFile != null && helpFile.Length > 0)
                {
                    if (dtHelpSchema.Rows[0]["HelpNavigatorEnum"] != null)
                        helpNavigatorEnum = dtHelpSchema.Rows[0]["HelpNavigatorEnum"].ToString();
                    if (dtHelpSchema.Rows[0]["HelpParameter"] != null)
                        helpParameter = dtHelpSchema.Rows[0]["HelpParameter"].ToString();

                    OpenHelpSource(parent, helpFile, helpNavigatorEnum, helpParameter);
                }            
            }
            else if (GlobalVariable.HelpSourceType == "L")
            {
                if (dtHelpSchema != null && dtHelpSchema.Rows.Count > 0)
                {
                    helpFile = dtHelpSchema.Rows[0]["LocalHelpSource"].ToString().ecReplaceGlobalVariables();
                }

				if (!System.IO.File.Exists(helpFile))
					if (dtHelpSchema.Columns.Contains("LocalHelpSourceFileStream"))
						if (dtHelpSchema.Rows[0]["LocalHelpSourceFileStream"] != null && dtHelpSchema.Rows[0]["LocalHelpSourceFileStream"].ToString().Length > 0)
							dtHelpSchema.Rows[0].ecToByte("LocalHelpSourceFileStream").ecSaveToFile(helpFile);

				if (helpFile != null && helpFile.Length > 0)
                {
                    if (dtHelpSchema.Rows[0]["LocalHelpNavigatorEnum"] != null)
                        helpNavigatorEnum = dtHelpSchema.Rows[0]["LocalHelpNavigatorEnum"].ToString();
                    if (dtHelpSchema.Rows[0]["LocalHelpParameter"] != null)
                        helpParameter = dtHelpSchema.Rows[0]["LocalHelpParameter"].ToString();

                    OpenHelpSource(parent, helpFile, helpNavigatorEnum, helpParameter);
                }
            }
        }

        public static void OpenHelpSource(Control parent, string helpFile, string helpNavigatorEnum, string helpParameter)
        {
            if (helpParameter == null || helpParameter.Length == 0)
                   helpParameter = "Overview";

            if (!System.IO.File.Exists(helpFile))
            {
                ecFunction.MessageBoxOnTop("Help file does not found: " + helpFile, "Help Viewer");
            }
            else
            {
                switch (helpNavigatorEnum)
                {
                    case "T":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.TableOfContents, helpParameter);
                        break;
                    case "U":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.Topic, helpParameter);
                        break;
                    case "V":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.TopicId, helpParameter);
                        break;
                    case "A":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.AssociateIndex, helpParameter);
                        break;
                    case "F":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.Find, helpParameter);
                        break;
                    case "I":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.Index, helpParameter);
                        break;
                    case "K":
                        Help.ShowHelp(parent, helpFile, HelpNavigator.KeywordIndex, helpParameter);
                        break;
                    default:
                        Help.ShowHelp(parent, helpFile, HelpNavigator.TableOfContents, helpParameter);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the pivot viewer for pivotGuid through FlexPivotViewer.Instance and loads it with
        /// the data and the value, row and column fields. It is then shown as a top-level window
        /// and given focus.
        /// </summary>
        public static void OpenFlexPivot(string pivotGuid, string caption, DataTable dt, string[] pivotValues, string[] pivotRows, string[] pivotColumns)
        {
            FlexPivotViewer flexPivotViewer1 = FlexPivotViewer.Instance(pivotGuid);

            flexPivotViewer1.ecSetDataSource(pivotGuid, caption, dt, pivotValues, pivotRows, pivotColumns);
            flexPivotViewer1.TopLevel = true;
            flexPivotViewer1.Show();
            flexPivotViewer1.Focus();
        }

        /// <summary>
        /// Lists every application setting as a Name/Value string row, with values taken through
        /// ToString.
        /// </summary>
        public static DataTable GetSetting()
        {
            DataTable table = new DataTable();
            table.ecAddDataColumn("Name,Value", "String,String");
            DataRow row;

            foreach (System.Configuration.SettingsProperty currentProperty in GarreNia.Properties.Settings.Default.Properties)
            {
                row = table.NewRow();
                row["Name"] = currentProperty.Name;
                row["Value"] = GarreNia.Properties.Settings.Default[currentProperty.Name].ToString();
                table.ecAddDataRow(row);
            }
            return table;
        }

	    /// <summary>
	    /// Saves GlobalVariable.Theme into the ThemeRoller setting, then applies it to every
	    /// control of the containing top-level form, or of formControl when there is none. An empty
	    /// theme or "(default)" is saved but not applied. Errors on a single control are swallowed
	    /// so the remaining controls still get themed.
	    /// </summary>
	    public static void ApplyTheme(Control formControl, C1.Win.C1Themes.C1ThemeController c1ThemeController1)
        {
            GarreNia.Properties.Settings.Default.ThemeRoller = GlobalVariable.Theme;
            GarreNia.Properties.Settings.Default.Save();

			if (GlobalVariable.Theme.Length > 0 && GlobalVariable.Theme.ToLower() != "(default)")
            {
                IList ctrls;
                if (formControl.TopLevelControl != null)
                    ctrls = GetAllControls(formControl.TopLevelControl.Controls);
                else
                    ctrls = GetAllControls(formControl.Controls);
                foreach (Control ctrl in ctrls)
                {
                    try
                    {
                        int _ColumnCaptionHeight = 0;
                        // The caption height stored in the control's tag is read before SetTheme
                        // and written back after it, so a grid keeps that height whatever the
                        // theme sets.
                        if (ctrl.ecHasControlTagHashTableContains("ColumnCaptionHeight"))
                            _ColumnCaptionHeight = ctrl.ecGetHashTableValueFromControlTag<int>("ColumnCaptionHeight");     
                        
                        // Inside a LookupViewer form with the Material theme, only grids are
                        // themed; everywhere else, every control is.
                        if(ctrl.FindForm() is LookupViewer && GlobalVariable.Theme == "Material")
                        {
                            if (ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                                c1ThemeController1.SetTheme(ctrl, GlobalVariable.Theme);
                        }
                        else
                            c1ThemeController1.SetTheme(ctrl, GlobalVariable.Theme);

                        if (_ColumnCaptionHeight > 0 && ctrl is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                        { 
                            C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)ctrl;
                            grid.FocusedSplit.ColumnCaptionHeight = _ColumnCaptionHeight;
                        }
                    }
                    catch { }
                }
                // Clears only the temporary flattened list; the controls themselves are untouched.
                ctrls.Clear();
            }
        }


        /// <summary>
        /// Looks up the viewer template of a DB link key in vwEC_DBlink and returns its fields
        /// through out parameters. All of them stay empty when no row comes back. A null key is
        /// treated as empty, and quotes are doubled. A DataRow lookup by name falls back to a
        /// case-insensitive match, so "groupID" reads the GroupID column.
        /// </summary>
        public static void GetViewerTemplate(string DBLinkKey, out string groupID, out string tableGuid, out string viewerTemplateName, out string viewerTemplateAssemblyName, out string viewerTemplateID, out string menuDesc)
        {
            DataRow dr;
            tableGuid = groupID = viewerTemplateName = viewerTemplateAssemblyName = string.Empty;
            viewerTemplateID = menuDesc = string.Empty;

            dr = DataSetFactory.ExecuteQuery<DataRow>("SELECT TOP 1 GroupID, TableGuid, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, Menu FROM vwEC_DBlink WHERE DBLinkKey = '" + (DBLinkKey ?? "").Replace("'", "''") + "'", 
                                                            GlobalVariable.AppConnString);
            if (dr != null)
            {
                groupID = dr["groupID"].ToString();
                tableGuid = dr["tableGuid"].ToString();
                viewerTemplateName = dr["ViewerTemplate"].ToString();
                viewerTemplateAssemblyName = dr["viewerTemplateAssemblyName"].ToString();
                viewerTemplateID = dr["viewerTemplateID"].ToString();
                menuDesc = dr["Menu"].ToString();
            }
        }

	    public static string GetSelectTextFaveMenu()
        {
			string selectText = @"SELECT Menu, System, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, 
                                           DBLinkKey,  
                                           GroupID, TableGUID, _ReadOnly, UserID='@UserID' 
                                    FROM vwEC_DBLink 
                                    INNER JOIN (SELECT GroupID2=GroupID, _ReadOnly FROM ec_TableGroupToMf_UserLink WHERE UserID='@UserID' 
                                               ) AS B ON GroupID2=GroupID 
                                    INNER JOIN (SELECT SystemID6=SystemID FROM mf_CompanyToEC_SystemLink WHERE CoID='@CoID' 
			                                               ) AS s ON SystemID6=SystemID 
                                    INNER JOIN (SELECT DBLinkKey3=DBLinkKey FROM ec_FavMenu WHERE UserID='@UserID' 
                                               ) AS c ON DBLinkKey3=DBLinkKey 
                                    WHERE Status NOT IN ('C','I') ";
			return selectText;
        }

        /// <summary>
        /// Same as GetSelectTextFaveMenu without the join to ec_FavMenu. It lists every DB link the
        /// user and company may open, not just favourites.
        /// </summary>
        public static string GetSelectTextCentralMenu()
        {
            string selectText =
                @"SELECT Menu, System, ViewerTemplate, ViewerTemplateAssemblyName, ViewerTemplateID, 
                                           DBLinkKey,  
                                           GroupID, TableGUID, _ReadOnly, UserID='@UserID' 
                                    FROM vwEC_DBLink 
                                    INNER JOIN (SELECT GroupID2=GroupID, _ReadOnly FROM ec_TableGroupToMf_UserLink WHERE UserID='@UserID' 
                                               ) AS B ON GroupID2=GroupID 
                                    INNER JOIN (SELECT SystemID6=SystemID FROM mf_CompanyToEC_SystemLink WHERE CoID='@CoID' 
			                                               ) AS s ON SystemID6=SystemID 
                                    WHERE Status NOT IN ('C','I') ";

			return selectText;
		}
        /// <summary>
        /// Sends mail through SmtpClient with the sender's credentials. A port of 1 or less falls
        /// back to 587. hostServer1 may be one of the keys GMAIL, YAHOO, AOL or LIVE, in any case,
        /// each selecting a fixed host. Any other key uses hostServer2. Recipient and bcc lists are
        /// comma-separated, and attachments are file paths. Returns true after sending. A send
        /// failure is rethrown when throwException is true and otherwise returns false. The cursor
        /// is restored in finally.
        /// </summary>
        public static bool SendEmail(string mailAddress, string bccAddress, string mailSubject, string mailBody, bool isBodyHtml, string mailSender, string mailSenderPassword,
                                    int port, string hostServer1, string hostServer2, bool enableSSL, string[] mailAttachment,  bool throwException = true)
        {
			bool bSuccessful = false;

			Cursor.Current = Cursors.WaitCursor;

			try
			{
				using (System.Net.Mail.MailMessage m_mailMessage = new System.Net.Mail.MailMessage(new System.Net.Mail.MailAddress(mailAddress.Split(',')[0].Trim()),
					new System.Net.Mail.MailAddress(mailAddress.Split(',')[0].Trim())))
				{
					m_mailMessage.Body = mailBody;
					m_mailMessage.Subject = mailSubject;

					try
					{
						System.Net.Mail.SmtpClient cdoMsg = new System.Net.Mail.SmtpClient();
						cdoMsg.UseDefaultCredentials = false;
						cdoMsg.Credentials = new NetworkCredential(mailSender, mailSenderPassword);

						if (port > 1)
							cdoMsg.Port = port;
						else
							cdoMsg.Port = 587;

						switch (hostServer1.ToUpper())
						{
							case "GMAIL":
								try
								{
									cdoMsg.Host = "smtp.gmail.com";
									cdoMsg.EnableSsl = enableSSL;
								}
								catch
								{
									cdoMsg.Host = "smtp.gmail.com";
									cdoMsg.EnableSsl = enableSSL;
								}
								break;

							case "YAHOO":
								try
								{
									cdoMsg.Host = "smtp.mail.yahoo.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}
								catch
								{
									cdoMsg.Host = "smtp.mail.yahoo.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}

							case "AOL":
								try
								{
									cdoMsg.Host = "smtp.aol.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}
								catch
								{
									cdoMsg.Host = "smtp.aol.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}

							case "LIVE":
								try
								{
									cdoMsg.Credentials = new NetworkCredential(mailSender, mailSenderPassword);
									cdoMsg.Host = "smtp.live.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}
								catch
								{
									cdoMsg.Credentials = new NetworkCredential(mailSender, mailSenderPassword);
									cdoMsg.Host = "smtp.live.com";
									cdoMsg.EnableSsl = enableSSL;
									break;
								}

							default:
								try
								{
									cdoMsg.Credentials = new NetworkCredential(mailSender, mailSenderPassword);
									cdoMsg.Host = hostServer2;
									cdoMsg.EnableSsl = enableSSL;
									break;
								}
								catch
								{
									cdoMsg.Credentials = new NetworkCredential(mailSender, mailSenderPassword);
									cdoMsg.Host = hostServer2;
									cdoMsg.EnableSsl = enableSSL;
									break;
								}
						}

						System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
						string[] toEmail = mailAddress.Split(',');

						message.From = new System.Net.Mail.MailAddress(mailSender);

						// Each comma-separated part of mailAddress is added as a To recipient as
						// given.
						for (byte i=0;i < toEmail.Length; i++) message.To.Add(toEmail[i]);

						message.Subject = mailSubject;
						message.Body = mailBody;

						if (mailAttachment != null && mailAttachment.Length > 0)
							for (byte i=0;i < mailAttachment.Length; i++) message.Attachments.Add(new System.Net.Mail.Attachment(mailAttachment[i]));

						message.IsBodyHtml = isBodyHtml;

						// OnFailure asks the server for a notice only when delivery fails.
						message.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;

						// Replies go back to the recipients
						System.Net.Mail.MailAddressCollection ml = new System.Net.Mail.MailAddressCollection();
						string[] toAddresses;
						toAddresses = mailAddress.ecToStringArray(',', true, true);
						for (int i = 0; i < toAddresses.Length; i++)
							message.ReplyToList.Add(toAddresses[i]);

						if (bccAddress != null && bccAddress.Trim().Length > 0)
						{ 
							toAddresses = bccAddress.ecToStringArray(',', true, true);
							for (int i = 0; i < toAddresses.Length; i++)
								message.Bcc.Add(toAddresses[i]);
						}

						cdoMsg.Send(message);

						bSuccessful = true;
					}
					catch (Exception Ex)
					{
						// With throwException false, a failure while building or sending the
						// message is swallowed and the method returns false.
						if (throwException)
							throw Ex;
					}
				}
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return bSuccessful;
		}

		/// <summary>
		/// Gets the server part of a connection string
		/// </summary>
		/// <param name="connStr"></param>
		/// <returns></returns>
		public static string GetServerNameConn(string connStr)
        {
            // Returns the text before "Initial Catalog", with "Server", "=" and ";" removed, so
            // "Server=SQL01;Initial Catalog=Db;" gives "SQL01". The match is case-sensitive. A
            // string without "Initial Catalog" makes Substring throw ArgumentOutOfRangeException.
            return connStr.Substring(0, connStr.IndexOf("Initial Catalog")).Replace("Server", "").Replace("=", "").Replace(";", "");
        }

        /// <summary>
        /// Gets the initial catalog part of a connection string
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public static string GetInitialCatalogConn(string connStr)
        {
            // Takes the text from "Initial Catalog" up to the next semicolon and strips "=", so
            // "Server=SQL01;Initial Catalog=Db;User ID=u" gives "Db". A catalog value with no
            // semicolon after it makes Substring throw.
            string initialCatalogConn = connStr.Substring(connStr.IndexOf("Initial Catalog")).Replace("Initial Catalog", "");
            initialCatalogConn = initialCatalogConn.Substring(0, initialCatalogConn.IndexOf(";")).Replace("=", "").Replace(";", "");
            return initialCatalogConn;
        }

        /// <summary>
        /// OK-only topmost message box used as a shorthand by the help methods.
        /// </summary>
        public static void MessageBoxOnTop(string message, string caption)
        {
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
        }

        /// <summary>
        /// Reads the short date pattern of a thread that is created but never started. A new thread
        /// takes the process default culture rather than any culture set on the calling thread. So
        /// the result is the system's pattern, such as "M/d/yyyy", unless
        /// DefaultThreadCurrentCulture was set.
        /// </summary>
        public static string GetSystemDateFormat()
        {
            System.Threading.Thread code = new System.Threading.Thread(new System.Threading.ThreadStart(delegate ()
            { }));
            string dateFormat = code.CurrentCulture.DateTimeFormat.ShortDatePattern;

			return dateFormat;
        }

        /// <summary>
        /// Resolves the help file through GetHelpFile and opens it. GetHelpFile replaces the
        /// helpNavigatorEnum argument with its own out value. An empty result shows a topmost "not
        /// found" message.
        /// </summary>
        public static void ViewHelpFile(Control parentCtrl, string helpNavigatorEnum="T", string stHelpDBLinkKey= "not equal", string stHelpSourceType= "not equal", DataTable dtHelpSchema = null)
        {
            string helpFile = string.Empty;
            string helpParameter = "Overview";
            helpFile = GetHelpFile(out helpNavigatorEnum, out helpParameter, stHelpDBLinkKey, stHelpSourceType, dtHelpSchema);
            if (helpFile != null && helpFile.Length > 0)
                OpenHelpSource(parentCtrl, helpFile, helpNavigatorEnum, helpParameter);
            else
                ecFunction.MessageBoxOnTop("Help file was not found.", "Help Viewer");
        }

        /// <summary>
        /// Finds the help file for the current DB link key, or the default help source when there
        /// is no key. The path is returned, and the navigator code and parameter come back through
        /// out parameters. An empty per-link result falls back to the default source. A path that
        /// doesn't exist falls back to GetDefaultHelpFilePath. Errors show a message and return
        /// whatever path was found, possibly empty.
        /// </summary>
        public static string GetHelpFile(out string helpNavigatorEnum, out string helpParameter, string stHelpDBLinkKey = "not equal", string stHelpSourceType = "not equal", DataTable dtHelpSchema = null)
        {
            Cursor.Current = Cursors.WaitCursor;
            string helpFile = string.Empty;
            helpNavigatorEnum = "T";
            helpParameter = "Overview";
            string selectText = string.Empty;

            // With a DB link key, help comes from ec_HelpSourceLink joined twice to ec_HelpSource,
            // once for the global source and once for the local one. Without a key, the default
            // source for the current HelpSourceType is read, with the navigator code written into
            // the query as a constant column.
            if (GlobalVariable.DBLinkKey.Length > 0)
                selectText =
                       @"SELECT DBLinkKey, HelpSourceID, HelpSource, HelpNavigatorEnum, HelpParameter, 
                                       LocalHelpSourceID, LocalHelpSource, LocalHelpNavigatorEnum, LocalHelpParameter  
                                FROM ec_HelpSourceLink 
                                LEFT JOIN (SELECT HelpSourceID2=HelpSourceID, HelpSource   
			                                FROM ec_HelpSource 
		                                   ) AS c ON HelpSourceID2=HelpSourceID 
                                LEFT JOIN (SELECT LocalHelpSourceID3=HelpSourceID, LocalHelpSource=HelpSource  
			                                FROM ec_HelpSource 
		                                   ) AS d ON LocalHelpSourceID3=LocalHelpSourceID 
                                WHERE ISNULL(Status,'') <> 'I' AND DBlinkKey = '" + GlobalVariable.DBLinkKey + "'";
            else
                selectText = @"SELECT Top 1 HelpSourceID, HelpSource, HelpSourceFileStream, HelpTopicXml, HelpTopXmlFileStream, 
                                            HelpNavigatorEnum='" + helpNavigatorEnum + "', HelpParameter='', LocalHelpSource=HelpSource, LocalHelpNavigatorEnum='T', LocalHelpParameter='' FROM ec_HelpSource WHERE DefaultHelpSource = '" + GlobalVariable.HelpSourceType + "'";
			
            try
            {
                // The query runs only when the passed key or type differs from the globals, and
                // the "not equal" defaults make that true for a plain call. When both match, the
                // caller's dtHelpSchema is used as it is.
                if (stHelpDBLinkKey != GlobalVariable.DBLinkKey || stHelpSourceType != GlobalVariable.HelpSourceType)
                {
					dtHelpSchema = DataSetFactory.ExecuteQuery<DataTable>(selectText, null);

					stHelpDBLinkKey = GlobalVariable.DBLinkKey;
                    stHelpSourceType = GlobalVariable.HelpSourceType;

                    if (dtHelpSchema.Rows.Count == 0)
                    {
                        selectText = @"SELECT Top 1 HelpSourceID, HelpSource, HelpSourceFileStream, HelpTopicXml, HelpTopXmlFileStream, 
                                                    HelpNavigatorEnum='" + helpNavigatorEnum + "', HelpParameter='', LocalHelpSource=HelpSource, LocalHelpNavigatorEnum='T', LocalHelpParameter='' FROM ec_HelpSource WHERE DefaultHelpSource = '" + GlobalVariable.HelpSourceType + "'";
                        dtHelpSchema = DataSetFactory.ExecuteQuery<DataTable>(selectText, null);
                    }
                }

                if (dtHelpSchema.Rows.Count > 0)
                {
                    if (dtHelpSchema != null && dtHelpSchema.Rows.Count > 0)
                    {
                        helpFile = dtHelpSchema.Rows[0]["HelpSource"].ToString().ecReplaceGlobalVariables();
                        helpFile = helpFile.ecToNewFilePath(helpFile);
                    }

                    // A help path that doesn't exist on disk is swapped for the default help file
                    // path.
                    if (!System.IO.File.Exists(helpFile))
                    { helpFile = GetDefaultHelpFilePath(); }


                    if (helpFile != null && helpFile.Length > 0)
                    {
                        if (dtHelpSchema.Rows[0]["HelpNavigatorEnum"] != null)
                            helpNavigatorEnum = dtHelpSchema.Rows[0]["HelpNavigatorEnum"].ToString();

                        if (dtHelpSchema.Rows[0]["HelpParameter"] != null)
                            helpParameter = dtHelpSchema.Rows[0]["HelpParameter"].ToString();

                        if (!System.IO.File.Exists(helpFile))
                        { helpFile = GetDefaultHelpFilePath(); }
                    }
                }
                else
                {
                    helpFile = GetDefaultHelpFilePath();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return helpFile;
        }
        /// <summary>
        /// Uses the HelpFilePath setting, or "T10Manual.chm" when blank, resolved through
        /// ecToNewFilePath. If that file doesn't exist, the path under the application's HelpFiles
        /// folder is returned without checking that it exists.
        /// </summary>
        public static string GetDefaultHelpFilePath()
        {
            string helpFile = GarreNia.Properties.Settings.Default.HelpFilePath;
            if (helpFile == null || helpFile.Trim().Length == 0)
                helpFile = @"T10Manual.chm";
            helpFile = helpFile.ecToNewFilePath(helpFile);
            if (!System.IO.File.Exists(helpFile))
                helpFile = Application.StartupPath + @"\HelpFiles\T10Manual.chm";
            return helpFile;
        }

        /// <summary>
        /// A destinationPath with no extension is treated as a folder, and the source file name is
        /// appended to it. A path with an extension is the target file itself. So "C:\out" copies
        /// to "C:\out\a.txt", while "C:\out\b.csv" copies as b.csv, and a folder name containing a
        /// dot counts as a file name. A missing target folder is created, and overwrite defaults to
        /// true.
        /// </summary>
        public static void CopyFile(string sourceFile, string destinationPath, bool overwrite = true)
        {
            string fileName = System.IO.Path.GetFileName(sourceFile);
            string destinationFile = destinationPath;
            string fileExtension = System.IO.Path.GetExtension(destinationPath);
            if (fileExtension == null || fileExtension.Length == 0)
                destinationFile = System.IO.Path.Combine(destinationPath, fileName);

            if (!Directory.Exists(System.IO.Path.GetDirectoryName(destinationFile)))            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destinationFile));
            }
            System.IO.File.Copy(sourceFile, destinationFile, overwrite);
        }

        /// <summary>
        /// Returns the full paths of files matching the name pattern under directory and all its
        /// subfolders. Enumeration throws UnauthorizedAccessException if any subfolder denies
        /// access; SearchAccessibleFiles skips such folders instead.
        /// </summary>
        public static List<string> GetFile(string directory, string fileName, bool recursive)
        {
            //SearchOption.AllDirectories recursively searches for all files within the directory and its sub directories 
            List<string> files = new List<string>(new System.IO.DirectoryInfo(directory).EnumerateFiles(fileName, SearchOption.AllDirectories).Select(d => d.FullName));
            return files;
        }

        /// <summary>
        /// Collects files whose full path contains searchTerm, case-sensitively, first from root
        /// and then recursively from each subfolder. Because the whole path is matched, every file
        /// under a folder whose name holds the term is included. A subfolder that denies access is
        /// skipped with all its contents, but a denied root throws to the caller.
        /// </summary>
        public static IEnumerable<string> SearchAccessibleFiles(string root, string searchTerm)
        {
            List<string> results = new List<string>();
            foreach(var file in Directory.EnumerateFiles(root).Where(m => m.Contains(searchTerm)))
            {
                results.Add(file);
            }

            foreach(var dir in Directory.EnumerateDirectories(root))
            {
                try
                {
                    results.AddRange(SearchAccessibleFiles(dir, searchTerm));
                }
                catch(UnauthorizedAccessException)
                { 
                }
            }
            return results;                            
        }

        /// <summary>
        /// Reads the database server's current time and caches it in
        /// GlobalVariable.CurrentServerDate. A year before 2000, such as DateTime.MinValue, counts
        /// as no answer. It then falls back to the cached value when that is later than 2000,
        /// otherwise to a fixed date.
        /// </summary>
        public static DateTime GetServerDate()
        {                       
            DateTime currDate = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null); 
            
            if(currDate.Year < 2000)
            {
                if (GlobalVariable.CurrentServerDate.Year > 2000)
                    currDate = GlobalVariable.CurrentServerDate;
                else if(currDate.Year < 2000)
                    currDate = System.Convert.ToDateTime("01/01/2019");
            }
            else
                GlobalVariable.CurrentServerDate = currDate;

            return currDate;
        }

        /// <summary>
        /// Formats text according to formatEnum: toupper, tolower, totitlecase, tosentencecase,
        /// a date format (text read as MM/dd/yyyy, "+1" or "-1" shifts by a day)
        /// or a "start,length" substring.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="formatEnum"></param>
        /// <returns></returns>
        public static string FormatText(string text, string formatEnum)
        {
            // Only non-empty text with a non-empty formatEnum is changed. For date patterns, the
            // first ten characters are re-formatted with formatEnum, so "yyyy-MM-dd" puts
            // month-first text into year-month-day order. A "+1" or "-1" after the start of the
            // pattern is removed and shifts the date by one day first. Any exception returns the
            // value as formatted so far.
            string formattedValue = text;

            try
            {
                if (text.Length > 0 && formatEnum.Length > 0)
                {
                    formatEnum.ToLower();
                    if(formatEnum == "toupper" || formatEnum == "toupper()")
                        formattedValue = text.ToUpper();
                    if (formatEnum == "tolower" || formatEnum == "tolower()")
                        formattedValue = text.ToLower();
                    if (formatEnum == "totitlecase" || formatEnum == "totitlecase()")
                        formattedValue = text.ecToTitleCase();
                    if (formatEnum == "tosentencecase" || formatEnum == "tosentencecase()")
                        formattedValue = text.ecToSentenceCase();

                    if (formatEnum.IndexOf("yy") >= 0 && formattedValue.ecIsConvertibleToDateType())
                    {
                        DateTime dateTime;
                        if (formatEnum.IndexOf("+1") > 0)
                        {
                            formatEnum = formatEnum.Replace("+1", "");
                            // ParseExact with the invariant culture needs the first ten characters
                            // to be two-digit month and day and a four-digit year, separated by
                            // slashes. Anything else throws, and the catch returns the value as it
                            // stood.
                            dateTime = DateTime.ParseExact(text.ecLeft(10), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                            dateTime = dateTime.AddDays(1);
                            formattedValue = dateTime.ToString(formatEnum);
                        }
                        else if (formatEnum.IndexOf("-1") > 0)
                        {
                            formatEnum = formatEnum.Replace("-1", "");
                            dateTime = DateTime.ParseExact(text.ecLeft(10), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                            dateTime = dateTime.AddDays(-1);
                            formattedValue = dateTime.ToString(formatEnum);
                        }
                        else
                        {
                            dateTime = DateTime.ParseExact(text.ecLeft(10), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                            formattedValue = dateTime.ToString(formatEnum);
                        }
                           
                    }

                    if (formatEnum.IndexOf(",") >= 0)  //this is for substring(1,2)         
                    {
                        string[] ar1 = formatEnum.ecToStringArray();
                        if (ar1.Length == 2)
                            formattedValue = formattedValue.ecSubstring(ar1[0].ecGetNumberFromStr(), ar1[1].ecGetNumberFromStr());
                    }
                }

                           
            }
            catch { }
               return formattedValue;              
        }         
        
        /// <summary>
        /// Loads the CSV file through DataTable.Load on the cached reader, which builds the columns
        /// from the reader's schema; short records get empty strings. Errors show a message and
        /// return whatever was loaded.
        /// </summary>
        public static DataTable CovertCSVFileToDataTableUsingLumen(string filePath, bool hasHeader, char delimiter)
		{
	        filePath = ecExtender.ecToNewFilePath(filePath, filePath);

			DataTable csvData = new DataTable();
            try
            {
                using (var reader = new LumenWorks.Framework.IO.Csv.CachedCsvReader(new System.IO.StreamReader(filePath), hasHeader, delimiter))
                {
					reader.MissingFieldAction = LumenWorks.Framework.IO.Csv.MissingFieldAction.ReplaceByEmpty;

					csvData.Load(reader);
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error - LoadCSV", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }
            return csvData;
		}
		       
		/// <summary>
		/// Reads a text/CSV file through the Microsoft Access Text ODBC driver. A .dat file is first copied to .txt and opened.
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="numberOfRows"></param>
		/// <returns></returns>
		public static DataTable CovertCSVFileToDataTableUsingOLEDB(string filePath, decimal numberOfRows)
        { 
            // The ODBC connection's Dbq is the file's folder, so the file name serves as the table
            // name in brackets. For a .dat file, reading waits until the program that opened the
            // .txt copy exits. A numberOfRows of 0 or less reads everything. Otherwise a TOP
            // clause limits the rows, e.g. 50 gives "select top 50 * from [data.txt]". Errors show
            // a message and return the rows filled so far.
            DataTable dt = new DataTable();
			
			try
			{
				FileInfo excel2003 = new FileInfo(filePath);
				string foldername = excel2003.DirectoryName.ToString();
				string xlfilename = excel2003.Name;
				string excelFileName = xlfilename.Trim();
				string tableFileName = excelFileName;

				if (filePath.Trim().ecGetFileExtension().ToLower() == "dat")
                {
					tableFileName = xlfilename.Trim().ecReplaceFileExtension("txt");
					System.IO.File.Copy(foldername.Trim() + "\\" + excelFileName, foldername.Trim() + "\\" + tableFileName, overwrite: true);
					System.Diagnostics.Process FileNotepad = new System.Diagnostics.Process();
					FileNotepad.StartInfo.FileName = foldername.Trim() + "\\" + tableFileName;
					FileNotepad.Start();
					FileNotepad.WaitForExit();
				}

				string constr = "Driver={Microsoft Access Text Driver (*.txt, *.csv)};" + "Extensions=asc,csv,tab,txt;Persist Security Info=False;Dbq=" + foldername.Trim();                                                             
                System.Data.Odbc.OdbcConnection conn = new System.Data.Odbc.OdbcConnection(constr.Trim());                    
                conn.Open();
                string sql_select;
                if(numberOfRows <= 0)
                {
                    sql_select = "select * from [" + tableFileName + "]";
                }
                else
                {
                    sql_select = "select top " + numberOfRows + " * from [" + tableFileName + "]";
                }
                System.Data.Odbc.OdbcDataAdapter obj = new System.Data.Odbc.OdbcDataAdapter(sql_select, conn);
                obj.Fill(dt);
                conn.Close();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Error - LoadCSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return dt;
        }

        /// <summary>
        /// Counts the formula entries, in the shape SaveAndRemoveDatasetFormulaColumnToArrayList
        /// produces, whose expression text starts with "{". It allocates an empty n-by-2 array for
        /// them, or returns null when there are none. Every list item must be a string[] with at
        /// least three elements, or the cast or index throws.
        /// </summary>
        public static string[,] ecInitializeGenericExpression(System.Collections.ArrayList aList)
        {
            string[,] generics = null;
            string toBeParsed = "";

            int nCount = 0;
            for (int i = 0; i < aList.Count; i++)
            {
                toBeParsed = ((string[])aList[i])[2];
                if (toBeParsed.ecLeft(1) == "{")
                    nCount++;
            }

            if (nCount > 0)
                generics = new string[nCount, 2];

            return generics;
        }

        /// <summary>
        /// Extension that returns the Name of the first control of type T found depth-first, the
        /// container included, or null.
        /// </summary>
        public static string GetFirstControlNameOfTypeT<T>(this Control container)
        {
            if (container is T)
                return container.Name;
           
            foreach (Control ctrl in container.Controls)
            {
                string foundCtrl = GetFirstControlNameOfTypeT<T>(ctrl);
                if (foundCtrl != null)
                    return foundCtrl;
            }
            return null;
        }

        /// <summary>
        /// Returns the names of settings that start with filterValue, compared case-sensitively, or
        /// null when none match.
        /// </summary>
        public static string[] GetSettingsNames(string filterValue)
        {
            string[] ar1 = null;
            foreach (System.Configuration.SettingsProperty currentProperty in GarreNia.Properties.Settings.Default.Properties)
            {
                if(currentProperty.Name.ecLeft(filterValue.Length) == filterValue)
                    ar1 = ar1.ecAppendStringArray(currentProperty.Name);

            }
            return ar1;
        }

        /// <summary>
        /// Repeats strVal nTimes, joined by commas, so ("?", 3) gives "?,?,?". An nTimes of 1 or
        /// less returns strVal itself.
        /// </summary>
        public static string IterateString(string strVal, string delimeted, int nTimes)
        {
            string stRet = strVal;

            for (int i = 0; i < nTimes; i++)
            {
                if (i == 0)
                    stRet = strVal;
                else
                {
                    stRet += ",";
                    stRet += strVal;
                }
            }

            return stRet;
        }

        /// <summary>
        /// Looks for strFile first in Path.GetDirectoryName(strDir), which is strDir's parent
        /// unless strDir ends with a separator. For "C:\data\in", the direct check is
        /// "C:\data\x.csv". Failing that, the first match anywhere under strDir is returned. With
        /// no match, strFile comes back unchanged. Directory errors during the recursive search
        /// throw.
        /// </summary>
        public static string SearchFile(string strDir, string strFile)
        {
            string retFile = strFile;

            if (File.Exists(Path.GetDirectoryName(strDir) + "\\" + strFile))
            {
                retFile = Path.GetDirectoryName(strDir) + "\\" + strFile;
            }
            else
            {
                List<string> files = new List<string>(new DirectoryInfo(strDir).EnumerateFiles(strFile, SearchOption.AllDirectories).Select(d => d.FullName));
                if (files.Count > 0)
                    retFile = files[0].ToString();
            }
            return retFile;
        }

        /// <summary>
        /// Returns the first word after " from ", lower-cased after one pass that collapses double
        /// spaces. For a SELECT statement, that is the word after FROM.
        /// </summary>
        public static string GetStringAfter(string strWhole, string strKey)
        {
            string retVal = string.Empty;
            strWhole = strWhole.Replace("  ", " ").ToLower();
            retVal = strWhole.ecSubstring(strWhole.IndexOf(" from ") + 6, 0);
            if (retVal.IndexOf(" ") > 0)
                retVal = retVal.ecSubstring(0, retVal.IndexOf(" "));
            return retVal;
        }

        /// <summary>
        /// Reads the field name and value pairs of the div lines of an eBIRForms XML file into a one-row table.
        /// </summary>
        /// <param name="xmlTemplateFile"></param>
        /// <returns></returns>
        public static DataTable GetXMLDataFromBIR(string xmlTemplateFile)
        {
            // Only lines containing "<div>" are used. ecSubstringInset takes the field name from
            // between '>' and '=', and the value from between two occurrences of name=. After all
            // lines are read, the FieldName, FieldValue and FieldType rows are turned into one row
            // by ecTransposeBy2.
            DataTable TableReturn = new DataTable();
            TableReturn.ecAddDataColumn("FieldName, FieldValue, FieldType", "String, String, String");

            string[] Lines = TextFileReader.ReadAllLines(xmlTemplateFile);

            string fieldName = "";
            string newLine = "";
            string fieldValue = "";

            bool addMonthNameRow = true;

            if (Lines != null)
            {
                for (int i = 0; i < Lines.Length; i++)
                {
                    string line = Lines[i];

                    if (line.ToLower().IndexOf("<div>") < 0)
                        continue;

                    fieldName = line.ecSubstringInset('>', '=', false);
                    if (fieldName.Length > 0)
                    {
                        fieldValue = line.ecSubstringInset(fieldName + "=", fieldName + "=");

                        int colonIdx = fieldName.IndexOf(":");
                        // A colon after the first character cuts the name to what follows it, so
                        // "ns:txtTIN" becomes "txtTIN". A colon at index 0 is left alone.
                        if (colonIdx > 0)
                            fieldName = fieldName.Substring(colonIdx + 1, fieldName.Length - colonIdx - 1);

                        var dr = TableReturn.NewRow();
                        dr["FieldName"] = fieldName;
                        dr["FieldValue"] = fieldValue;
                        dr["FieldType"] = "String";
                        TableReturn.Rows.Add(dr);

                        if (addMonthNameRow && fieldName.ToLower().IndexOf("month") > 1)
                        {
                            dr = TableReturn.NewRow();
                            dr["FieldName"] = "txtMonthName";
                            dr["FieldValue"] = fieldValue + "-" + fieldValue.ecGetMonthName();
                            dr["FieldType"] = "String";
                            TableReturn.Rows.Add(dr);
                            addMonthNameRow = false;
                        }

                    }
                    else
                        fieldValue = "";
                }
            }

            if (TableReturn != null && TableReturn.Rows.Count > 0)
            {
                if (TableReturn.TableName == "")
                    TableReturn.TableName = "Table101";

                TableReturn = TableReturn.ecTransposeBy2("FieldName", "FieldValue", "FieldType");
            }
            return TableReturn;
        }

        public static void SetGroupBoxForecolorToRed(GroupBox groupBox1)
        {
            List<Color> foreColors = new List<Color>();

            foreach (Control ctl in groupBox1.Controls)
                foreColors.Add(ctl.ForeColor);

            groupBox1.ForeColor = Color.DarkRed;

            int i = 0;
            foreach (Control ctl in groupBox1.Controls)
            {
                ctl.ForeColor = foreColors[i];
                i++;
            }

        }

        #region Encoding

        public static string EncodeText(string plainText, string encodingID = "ToBase64String")
        {
            if (encodingID == "ToBase64String")
            {
                byte[] inArray = System.Text.Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(inArray);
            }
            else
                return plainText;
        }

	    public static string DecodetText(string base64EncodedData, string encodingID = "FromBase64String")
        {
            if (encodingID == "FromBase64String")
            {
                byte[] outArray = Convert.FromBase64String(base64EncodedData);
                return System.Text.Encoding.UTF8.GetString(outArray);
            }
            else
                return base64EncodedData;
        }

        #endregion

        /// <summary>
        /// Reads several eBIRForms XML files and merges them into one DataTable,
        /// optionally grouped by the given columns.
        /// </summary>
        /// <param name="xmlFiles"></param>
        /// <param name="distinctCols"></param>
        /// <returns></returns>
        public static DataTable ConvertEBIRFormsXmlToDataTable(string[] xmlFiles, string[] distinctCols=null)
        {
            DataTable forms = new DataTable("eBIRForms");
            for (int i = 0; i < xmlFiles.Length; i++)
            {
                DataTable colDt = ecFunction.ConvertEBIRFormsXmlToDataTable(xmlFiles[i]);
                if (colDt != null && colDt.Rows.Count > 0)
                {                    
                    forms.Merge(colDt, true, MissingSchemaAction.Add);
                }
            }
            
            if (distinctCols != null && distinctCols.Length > 0)
            {
                forms.ecGroupBy(distinctCols);
            }
            return forms;
        }

        /// <summary>
        /// Reads an eBIRForms XML file into a one-row DataTable, adding the file path and TIN.
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public static DataTable ConvertEBIRFormsXmlToDataTable(string xmlFile)
        {
            DataTable colDt = new DataTable();
            colDt.ecAddDataColumn("FieldName, FieldValue, FieldType ", "String, String, String");

            string[] Lines = TextFileReader.ReadAllLines(xmlFile);
            bool _txtMonthName = true;

            if (Lines != null)
            {
                for (int i = 0; i < Lines.Length; i++)
                {
                    string line = Lines[i];
                    if (line.ToLower().ecCountStringOccurrence("<div>") > 1)
                    {
                        string[] arrLine = System.Text.RegularExpressions.Regex.Split(line, @"(?=<div>)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        for (int ln = 0; ln < arrLine.Length; ln++)
                            AddEBIRFormsXmlElementToDataRow(colDt, arrLine[ln], ref _txtMonthName);
                    }
                    else
                        AddEBIRFormsXmlElementToDataRow(colDt, line, ref _txtMonthName);
                }
            }

            if (colDt != null && colDt.Rows.Count > 0)
            {
                if (colDt.TableName == "")
                {
                    string formType = GetEBIRFormsType(xmlFile);  // for better column clarity in the merged dataset
                    if (formType.Length > 0)
                        colDt.TableName = "eBIRForms" + formType;
                    else
                        colDt.TableName = "eBIRForms";
                }

                colDt = colDt.ecTransposeBy2("FieldName", "FieldValue", "FieldType");

                if(colDt != null && colDt.Rows.Count > 0)
                {
                    colDt.ecAddDataColumn("FilePath,FileTIN", "String,String");
                    colDt.Rows[0]["FilePath"] = xmlFile;
                    colDt.Rows[0]["FileTIN"] = System.IO.Path.GetFileNameWithoutExtension(xmlFile).ecLeft(12);
                }
            }
            return colDt;
        }

        /// <summary>
        /// Adds the field of a div line as a row; the first month field also adds a txtMonthName row.
        /// </summary>        
        private static void AddEBIRFormsXmlElementToDataRow(DataTable dt, string line,ref bool setMonthName)
        {
            string fieldName = string.Empty;
            string fieldValue = string.Empty;
            
            if (line.ToLower().IndexOf("<div>") < 0)
                return;

            fieldName = line.ecSubstringInset('>', '=', false);
            if (fieldName.Length > 0)
            {
                System.Data.DataRow dr = dt.NewRow();
                fieldValue = line.ecSubstringInset(fieldName + "=", fieldName + "=");

                int colonIdx = fieldName.IndexOf(":");
                if (colonIdx > 0)
                        fieldName = fieldName.Substring(colonIdx + 1, fieldName.Length - colonIdx - 1);

                dr["FieldName"] = fieldName;
                dr["FieldValue"] = fieldValue;
                dr["FieldType"] = "String";
                dt.Rows.Add(dr);

                if (setMonthName && fieldName.ToLower().IndexOf("month") > 1)
                {
                    dr = dt.NewRow();
                    dr["FieldName"] = "txtMonthName";
                    dr["FieldValue"] = fieldValue + "-" + fieldValue.ecGetMonthName();
                    dr["FieldType"] = "String";                    
                    dt.Rows.Add(dr);
                    setMonthName = false;
                }

            }
            else
                fieldValue = "";
        }

        /// <summary>
        /// Lists the eBIRForms files of a directory with the TIN, form type and period read from the file name.
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="searchPattern"></param>
        /// <returns></returns>
        public static DataTable ConvertEBIRFormsFileInfoToDataTable(string directory, string searchPattern)
        {
            DataTable dt = new DataTable();

            string[] arrCols = "FileTIN, FormType, ReturnPeriod, TaxableYear, DateCreated, DateModified, FileName,FilePath".ecToStringArray();
            dt.ecAddDataColumn(arrCols, "String,String,String, String, DateTime,DateTime,String,String".ecToStringArray());

            DirectoryInfo d = new DirectoryInfo(directory);
            FileInfo[] Files = d.GetFiles(searchPattern);
                        
            int n = Files.Length;
            foreach (System.IO.FileInfo file in Files)
            {
                try
                {
                    string[] arrRow = { "", "", "", "", "", "", "", "" };
                    arrRow[0] = file.Name.ecLeft(12);
                    arrRow[1] = file.Name.ecSubstringInset("-", "-");
                    string monthYear = file.Name.Substring(file.Name.LastIndexOf("-") + 1, file.Name.LastIndexOf(".") - file.Name.LastIndexOf("-") - 1);
                    arrRow[2] = monthYear;
                    if (monthYear.Length > 4 && monthYear.IndexOf("20")>=0)
                        monthYear = monthYear.Substring(monthYear.IndexOf("20"), 4);
                    arrRow[3] = monthYear;
                    arrRow[4] = file.CreationTime.ToShortDateString();
                    arrRow[5] = file.LastWriteTime.ToShortDateString();
                    arrRow[6] = file.Name;
                    arrRow[7] = file.FullName;
                    dt.ecAddDataRow(arrCols, arrRow);
                }
                catch (System.Exception) { }
            }            
            return dt;
        }

        public static string[] GetAllFiles(string directory, string searchPattern)
        {
            string [] fileList = Directory.GetFiles(directory, searchPattern, SearchOption.TopDirectoryOnly);
            return fileList;
        }

		public static bool IsPropertySettingExist(string settingName)
		{
			return GarreNia.Properties.Settings.Default.Properties.Cast<System.Configuration.SettingsProperty>().Any(prop => prop.Name == settingName);
		}

		public static string GetEBIRFormsType(string xmlFile)
        {
            string formType = "";

            formType = xmlFile.ecSubstringInset('-','-',false);

            return formType;
        }

		/// <summary>
		/// https://www.codeproject.com/Questions/1181646/Reading-a-csv-file-into-a-DataTable-of-a-DataSet
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static DataTable ConvertCSVFileToDataTableManually(string fileName, char sepChar = ',', char quoteChar = '"')
		{
			var dataTable = new DataTable();

			var fileLines = System.IO.File.ReadAllLines(fileName);

			foreach (var csvline in fileLines)
			{
				bool isQuoted = false;

				List<String> fields = new List<String>();

				string field = "";
				for (int i = 0; i < csvline.Length; i++)
				{
					if (isQuoted)
					{
						if (i < csvline.Length - 1 && csvline[i] == quoteChar && csvline[i + 1] == quoteChar)
						{
							i++;
							field += quoteChar;
						}
						else if (csvline[i] == quoteChar)
						{
							isQuoted = false;
						}
						else
						{
							field += csvline[i];
						}
					}
					else
					{
						if (csvline[i] == quoteChar)
						{
							isQuoted = true;
						}
						else if (csvline[i] == sepChar)
						{
							fields.Add(field);
							field = "";
						}
						else
						{
							field += csvline[i];
						}
					}
				}
				if (!String.IsNullOrEmpty(field))
				{
					fields.Add(field);
					field = "";
				}
				dataTable.ecAddDataRow(fields, true);
			}

			return dataTable;
		}

		/// <summary>
		/// https://stackoverflow.com/questions/3507498/reading-csv-files-using-c-sharp
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static DataTable ConvertCSVFileToDataTableUsingVB(string fileName, char delimiter = ',', bool hasHeader = false, string commentToken = "#")
		{
			DataTable csvData = new DataTable();
			using (Microsoft.VisualBasic.FileIO.TextFieldParser csvReader = new Microsoft.VisualBasic.FileIO.TextFieldParser(fileName))
			{
				csvReader.CommentTokens = new string[] { commentToken };
				csvReader.SetDelimiters(new string[] { delimiter.ToString() });
				csvReader.HasFieldsEnclosedInQuotes = true;
				//Read columns from CSV file
				if(hasHeader)
					csvData.ecAddDataColumn( csvReader.ReadFields() );

				//Read rows from CSV file
				while (!csvReader.EndOfData)
				{
					string[] fieldData = csvReader.ReadFields();
					csvData.ecAddDataRow(fieldData, true);
				}
			}
			return csvData;
		}


        /// <summary>
        /// Format of Payment and PMT() Functions
        /// https://support.microsoft.com/en-us/kb/555686
        /// Close formula
        /// https://math.stackexchange.com/questions/1637/how-to-derive-the-formula-to-calculate-loan-payments
        /// </summary>
        /// <param name="NumPay"></param>
        /// <param name="IntRate"></param>
        /// <param name="NPV"></param>
        /// <param name="FV"></param>
        /// <param name="bStart"></param>
        /// <returns></returns>
        public static double MKCalcPayment(int NumPay, double IntRate, double NPV, double FV, int bStart)
        {
            //***  NPV = Amount Financed
            //***  FV = Balloon or Residual Value
            //***  Bstart = 1 for Beginning, 0 for End of Month

            double Payment;
            if (IntRate < 1)
                IntRate = IntRate / 12; //***  Convert APR to Monthly Rate
            else
                IntRate = IntRate / 1200;

            Payment = ((-NPV) * Math.Pow(1 + IntRate, NumPay) + FV) / ((1 + (IntRate * bStart)) * (((Math.Pow((1 + IntRate), NumPay) - 1) / IntRate)));

            return Payment * (-1);
        }

        /// <summary>
        /// Calculates the annual interest rate by stepping the monthly rate until the number of periods matches
        /// </summary>
        /// <param name="NumPay"></param>
        /// <param name="Payment"></param>
        /// <param name="NPV"></param>
        /// <param name="FV"></param>
        /// <param name="bStart"></param>
        /// <returns></returns>
        public static double MKCalcInterest(double NumPay, double Payment, double NPV, double FV, int bStart)
        {
            double Monthly;

            Monthly = 1.0 / 1200; //***  1% APR as Monthly Rate
            NPV = NPV * (-1);
            double Anum = Payment + (Payment * Monthly * bStart) - (FV * Monthly);
            double Aden = NPV * Monthly + Payment + (Payment * Monthly * bStart);
            double Aterm = (Anum / Aden);
            double NPer = (Math.Log(Aterm)) / (Math.Log(1 + Monthly));

            if (NPer > NumPay)
            {
                while (NPer > NumPay)
                {
                    Monthly = Monthly - 0.000001;

                    Anum = Payment + (Payment * Monthly * bStart) - (FV * Monthly);
                    Aden = NPV * Monthly + Payment + (Payment * Monthly * bStart);
                    Aterm = (Anum / Aden);
                    NPer = (Math.Log(Aterm)) / (Math.Log(1 + Monthly));
                }
            }
            else
            {
                while (NPer < NumPay)
                {
                    Monthly = Monthly + 0.000001;

                    Anum = Payment + (Payment * Monthly * bStart) - (FV * Monthly);
                    Aden = NPV * Monthly + Payment + (Payment * Monthly * bStart);
                    Aterm = (Anum / Aden);
                    NPer = (Math.Log(Aterm)) / (Math.Log(1 + Monthly));
                }

            }

            return Monthly * 1200;
        }

        /// <summary>
        /// Calculates the number of periods
        /// </summary>
        /// <param name="Payment"></param>
        /// <param name="IntRate"></param>
        /// <param name="NPV"></param>
        /// <param name="FV"></param>
        /// <param name="bStart"></param>
        /// <returns></returns>
        public static double MKCalcPeriods(double Payment, double IntRate, double NPV, double FV, int bStart)
        {
            double Anum;
            double Aden;
            double Aterm;

            double Monthly;

            if (IntRate < 1)
                Monthly = IntRate / 12; //***  Convert APR to Monthly Rate
            else
                Monthly = IntRate / 1200;
            NPV = NPV * (-1);
            Anum = Payment + (Payment * Monthly * bStart) - (FV * Monthly);
            Aden = NPV * Monthly + Payment + (Payment * Monthly * bStart);
            Aterm = (Anum / Aden);
            return (Math.Log(Aterm)) / (Math.Log(1 + Monthly));
        }

        public static double MKCalcResidual(double Payment, int NumPay, double IntRate, double NPV, int bStart)
        {
            double Answer;

            double Monthly;

            if (IntRate < 1)
                Monthly = IntRate / 12; //***  Convert APR to Monthly Rate
            else
                Monthly = IntRate / 1200;

            Answer = -Payment * ((1 + (Monthly * bStart)) * (((Math.Pow((1 + Monthly), NumPay) - 1) / Monthly))) +
            (NPV) * (Math.Pow((1 + Monthly), NumPay));

            return Answer;
        }
        #region SVF 
        public static string ConvertToSVFStatement(string scalarValue)
        {
            string clmn = string.Empty;
            if (scalarValue.ecLeft(4) == "@svf" || scalarValue.ecLeft(5) == "@[svf" || scalarValue.ecLeft(8) == "@dbo.svf" || scalarValue.ecLeft(11) == "@[dbo].[svf")
            {
                if (scalarValue.IndexOf("(") == -1)
                {
                    if (scalarValue.IndexOf("[") == -1 && scalarValue.IndexOf("dbo.") == -1)
                        clmn = "SELECT ScalarValue=[dbo].[" + scalarValue.Substring(1) + "]";
                    else
                        clmn = "SELECT ScalarValue=" + scalarValue.Substring(1);
                        
                    clmn += "()";
                }
                else
                {
                    if (scalarValue.IndexOf("[") == -1 && scalarValue.IndexOf("dbo.") == -1)
                        clmn = "SELECT ScalarValue=[dbo].[" + scalarValue.Substring(1, scalarValue.IndexOf("(") - 1) + "]";
                    else
                        clmn = "SELECT ScalarValue=" + scalarValue.Substring(1, scalarValue.IndexOf("(") - 1);
                        
                    clmn += scalarValue.Substring(scalarValue.IndexOf("("));
                }
            }
            return clmn;
        }
        #endregion

        public static string GenerateOTP(int length = 6)
        {
            const string valid = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890";

            char[] _Password = new char[length];

            using (var _Random = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < _Password.Length; i++)
                {
                    _Random.GetBytes(buffer);
                    _Password[i] = valid[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)valid.Length)];
                }
            }

            return new string(_Password);

        }

        public static string GetStringArrayxxx(DataTable dt, int colIndex, int startRow, int endRow, string strToSearch, StringComparison comp)
        {
            string retValue = "";
            if(dt == null || dt.Rows.Count == 0)
                return "";

            if (endRow == 0 || endRow >= dt.Rows.Count)
                endRow = dt.Rows.Count - 1;

            for (int i = startRow; i < endRow; i++)
            {
                
                string curText = ""; 
                string nextText = ""; 
                if(dt.Rows[i][colIndex] != null)
                    curText = dt.Rows[i][colIndex].ToString();
                
                if (curText != null && curText.Length > 0)
                {
                    if (i + 1 < dt.Rows.Count)
                        nextText = dt.Rows[i+1][colIndex].ToString();

                    if(curText.IndexOf(strToSearch, comp) >= 0)
                    {
                        curText = curText.ecGetTextAfter(strToSearch, comp, nextText, 0, false);
                        i = dt.Rows.Count; // stop the search
                    }
                }                    
                retValue = curText;
            }
            return retValue;
        }

		public static string GetStringArray(DataTable dt, int colIndex, int startRow, int endRow, string keyString, StringComparison comp)
		{
			string retValue = "";
			int rowIdx = -1;

			if (dt == null || dt.Rows.Count == 0)
				return "";

			if (endRow == 0 || endRow >= dt.Rows.Count)
				endRow = dt.Rows.Count - 1;

			rowIdx = dt.ecGetRowIndexOfKeyString(0, keyString, startRow, endRow, comp, false);

			if (rowIdx >= 0)
			{
				string curText = "";
				string nextText = "";
				if (dt.Rows[rowIdx][colIndex] != null)
					curText = dt.Rows[rowIdx][colIndex].ToString();

				if (curText != null && curText.Length > 0)
				{
					if (rowIdx + 1 < dt.Rows.Count)
						nextText = dt.Rows[rowIdx + 1][colIndex].ToString();

					curText = curText.ecGetTextAfter(keyString, comp, nextText, 0, false);

					return curText;
				}
			}
			return retValue;
		}
		#region Copy/Paste

		private static List<string[]> CopyClipboardTextToList()
        {
            
            List<string[]> tableData = new List<string[]>();

            try
            {
                string clipboardText = Clipboard.GetText();

                while(clipboardText.ecRight(1) == "\n") //eliminates trailing new lines
                    clipboardText = clipboardText.Substring(0, clipboardText.Length - 1);

				string[] lines = CopyPasteParser.NewLineSplit(clipboardText);
                char tabDelim = GlobalVariable.CopyPasteDelimiter;
                int i = 0;
                foreach (string line in lines)
                {
                    string[] cellData = new string[0];
                    if (tabDelim == '\t')
                        cellData = CopyPasteParser.TabSplit(line);
                    else if (tabDelim == ',')
                        cellData = CopyPasteParser.CsvSplit(line);
                    else
                        cellData = line.Split(new char[] {tabDelim });

                    tableData.Add(cellData);
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("The data you pasted is in the wrong format for the cell", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
            }

            return tableData;
        }

		public static string[,] CopyClipboardTextToStringArray(char delimiter, int columnsToCopy, int columnsToPaste)
		{
			string[,] tableData = null;
			try
			{
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                string clipboardText = Clipboard.GetText();

                while (clipboardText.ecRight(1) == "\n") //eliminates trailing new lines
                    clipboardText = clipboardText.Substring(0, clipboardText.Length - 1);

				string[] lines = CopyPasteParser.NewLineSplit(clipboardText);

				int lineCellCount = 0;
				int totalCellCount = 0;

                //only the first 100 lines are used to count the cells
				int lastLine = lines.Length;
                if (lastLine > 100)
                    lastLine = 100;

				for (int i = 0; i < lastLine; i++)
				{
					if (delimiter == '\t')
						lineCellCount = CopyPasteParser.TabSplit(lines[i]).Length;
					else if (delimiter == ',')
						lineCellCount = CopyPasteParser.CsvSplit(lines[i]).Length;
					else if (delimiter == ' ')
						lineCellCount = lines[i].Replace("  "," ").Split(delimiter).Length;
					else
						lineCellCount = lines[i].Split(delimiter).Length;

					if (lineCellCount > totalCellCount)
						totalCellCount = lineCellCount;
				}

				if (columnsToCopy > 0)
					if (totalCellCount > columnsToCopy)
						totalCellCount = columnsToCopy;

				tableData = new string[lines.Length, totalCellCount];

				//---------- Line is equal to the number of rows parsed from clipboard
				int row = 0;
				foreach (string line in lines)
				{
					string[] cellData = new string[0];
					if (delimiter == '\t')
						cellData = CopyPasteParser.TabSplit(line);
					else if (delimiter == ',')
						cellData = CopyPasteParser.CsvSplit(line);
					else if (delimiter == ' ')           
						cellData = line.Replace("  "," ").Split(delimiter);
					else
						cellData = line.Split(delimiter);

					if(delimiter == ' ' && columnsToCopy > 0)
					{ 
						if(cellData.Length > columnsToCopy) // re-parse: the extra leading cells are joined into the first cell
						{
							string[] oldArray = cellData;
							int newSize = columnsToCopy;
							int oldSize = oldArray.Length;
							cellData = new string[newSize];

							for (int i = newSize; i > 0; i--)
							{
								cellData[i - 1] = oldArray[oldSize - 1];
								oldSize--;
							}
                            string st;
							st = oldArray[0]; //Funnel the rest to target index 0
							for (int i = 1; i <= oldSize; i++)
							{
								st = st + delimiter + oldArray[i];
							}
							cellData[0] = st;
						}
					}

					//---------- Column is equal to the number of columns contained in a line parsed from clipboard 
					for (int column = 0; column < cellData.GetLength(0) && column < totalCellCount; column++)
					{
						tableData[row, column] = CopyPasteParser.Unescape(cellData[column]).TrimEnd('\n','\r').Trim();
					}

					row++;
				}

			}
			catch (FormatException)
			{
				MessageBox.Show("The data you pasted is in the wrong format for the cell", System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxTopMost);
			}
			finally
			{
                Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return tableData;
		}

        #endregion

        #region ObjectExtension
        public static double PresentValue(this double value, double interestRate, double years)
        {
            return value / Math.Pow(1 + interestRate, years);
        }
        #endregion

        #region Convert
        public static decimal GetTimeDifference(string timeStart, string timeEnd)
        {
            decimal diffHour = 0;
            if (timeStart.Length > 0 && timeEnd.Length > 0)
            {
                diffHour = Convert.ToDecimal(System.TimeSpan.Parse(timeEnd).TotalHours) - Convert.ToDecimal(System.TimeSpan.Parse(timeStart).TotalHours);
            }

            if (diffHour < 0)
                diffHour = diffHour + 24;

            return Math.Round(diffHour, 2);
        }
        #endregion

    }
}
