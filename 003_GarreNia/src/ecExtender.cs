/*
 * Extension helpers for a WinForms application. They split, trim and cut strings, and build SQL
 * WHERE and IN clauses from templates whose @ placeholders are filled from GlobalVariable. They
 * also store and read Hashtables in Control.Tag, read values from grids and text boxes, format
 * numbers, dates and calendar periods, test file types, locate files, show report previews in tab
 * pages and build nested docking layouts at run time. The class declares no fields, so shared
 * state lives in GlobalVariable, Properties.Settings, control Tag values and the database reached
 * through DataSetFactory. Placeholder expansion goes through ecReplaceGlobalVariables, which calls
 * ecReplaceReportPagingClause, ecReplaceGlobalSetting and ecReplaceSpecialVariables in that
 * sequence; ecAddWhereClause calls it after filling its clauses. File-opening helpers first pass
 * the path through ecToNewFilePath, which searches configured folders when the path does not exist
 * as given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

using OfficeOpenXml.Table;
using System.Drawing;
using System.Text;
using System.Globalization;

namespace GarreNia
{
    public static class ecExtender
    {    
        /// <summary>
        /// Blanks the Text of TextBox and NumericUpDown controls at the top of the form and one
        /// level inside GroupBox, Panel and TabControl containers; deeper nesting is not walked.
        /// </summary>
        public static void ecEmptyFormControls(this Form theForm)
        {
            foreach (Control ctrl in theForm.Controls)
            {
                if ((ctrl is GroupBox) || (ctrl) is Panel || (ctrl) is TabControl)
                {
                    foreach (Control singleCtrl in ctrl.Controls)
                    {
                        if (singleCtrl is TextBox || singleCtrl is NumericUpDown)
                        {
                            singleCtrl.Text = "";
                        }
                    }
                }

                if (ctrl is TextBox || ctrl is NumericUpDown)
                {
                    ctrl.Text = "";
                }
            }
        }

        /// <summary>
        /// Splits on the given characters, trims each piece and drops blank ones, so " a, ,b "
        /// yields ["a","b"]. A null string yields an empty array.
        /// </summary>
        public static string[] ecToStringArray(this String stringLists, params char[] delimitedWith)
        {
            string[] stringArray = new string[0];
            if (stringLists != null)
            {
                // params gives an empty array when the caller passes no delimiters and null when
                // null is passed explicitly; both fall back to a comma.
                if (delimitedWith == null || delimitedWith.Length == 0)
                    delimitedWith = new char[] { ',' };

                // Each kept piece is handed to ecFunction.AddItemToStringArray together with the
                // array by ref, so the local reference is what grows.
                foreach (string aList in stringLists.Split(delimitedWith))              
                    if (aList.Trim().Length > 0)
                        ecFunction.AddItemToStringArray(ref stringArray, aList.Trim());              
            }

            return stringArray;
        }

        /// <summary>
        /// Single-delimiter split that keeps blank pieces unless includeNullValue is false: with
        /// the defaults "a,,b" gives ["a","","b"]. Null or empty input gives an empty array.
        /// </summary>
        public static string[] ecToStringArray(this String stringLists, char delimitedWith, bool includeNullValue = true, bool trim=true)
        {
            string[] stringArray = new string[0];
            if (stringLists != null && stringLists.Length > 0)
            {
                // The non-short-circuit | evaluates both sides. A piece passes when it has
                // non-blank text or when blanks are wanted. Blankness is judged on the trimmed
                // piece even when trim is false.
                foreach (string aList in stringLists.Split(delimitedWith))
                    if(aList.Trim().Length > 0 | includeNullValue)
                        if(trim)
                            ecFunction.AddItemToStringArray(ref stringArray, aList.Trim());
                        else
                            ecFunction.AddItemToStringArray(ref stringArray, aList);
            }

            return stringArray;
        }

        /// <summary>
        /// Splits on the delimiter and folds the pieces into exactly NoOfCols columns through
        /// ecToFixedColumn, so surplus delimiters end up inside the first column. Null comes back
        /// when there are fewer pieces than columns.
        /// </summary>
        public static string[] ecToStringArray(this string stSouce,char delimiter, int NoOfCols)
        {
            string[] retVal=stSouce.Split(delimiter);
            retVal = ecToFixedColumn(retVal, delimiter, NoOfCols);
            return retVal;
        }

        /// <summary>
        /// Keeps the last NoOfCols-1 pieces as separate columns and rejoins every earlier piece,
        /// with the delimiter, into column 0. Example: ["a","b","c","d"] with 2 gives
        /// ["a,b,c","d"]. With exactly NoOfCols pieces the values come back unchanged.
        /// </summary>
        public static string[] ecToFixedColumn(this string[] stSouce, char delimiter, int NoOfCols)
        {
            // Too few pieces to fill the columns gives null, not a padded array.
            if (stSouce.Length < NoOfCols)
                return null;
            string[] retVal;

            int intIndex = NoOfCols;
            int intLength = stSouce.Length;
            retVal = new string[intIndex];

            // Fills the result from the right: slot i-1 takes the current last piece and intLength
            // shrinks. After the loop intLength is the index of the last piece that belongs to
            // column 0, which is 2 in the example above.
            for (int i = intIndex; i > 0; i--)
            {
                retVal[i-1] = stSouce[intLength - 1];
                intLength--;
            }

            string allmerged;
            allmerged = stSouce[0];
            // Joins pieces 0 through intLength. In the example this builds "a,b,c", which then
            // overwrites the "c" that the first loop placed in slot 0.
            for (int i = 1; i <= intLength; i++)
            {
                allmerged = allmerged + delimiter.ToString() + stSouce[i];
            }

            retVal[0] = allmerged;
            return retVal;
        }

        /// <summary>
        /// Null input gives null, and an explicit null delimiter array keeps the string whole. A
        /// call with no delimiters passes an empty array, which String.Split treats as splitting on
        /// white space.
        /// </summary>
        public static string[] ecToArrayOfStringxxx(this string stringList, params char[] delimitedWith)
        {
            string[] stringArray = null;
            if (stringList != null)
            {
               if(delimitedWith != null)
                    stringArray = stringList.Split(delimitedWith);
               else
                    stringArray = new string[] { stringList };
            }

            return stringArray;
        }     
        

        /// <summary>
        /// Returns a new array holding ar1 followed by e. ar1 itself is not modified, so callers
        /// must use the return value. A null ar1 yields a copy of e.
        /// </summary>
        public static string[] ecAppendStringArray(this string[] ar1, params string[] e)
        {
            if (ar1 == null)
            {
                string[] ar3 = new string[e.Length];
                e.CopyTo(ar3, 0);
                ar1 = ar3;
            }
            else
            {
                string[] ar3 = new string[ar1.Length + e.Length];
                ar1.CopyTo(ar3, 0);
                e.CopyTo(ar3, ar1.Length);
                ar1 = ar3;
            }

            return ar1;
        }

        /// <summary>
        /// Case-insensitive whole-value search returning the first matching index. Null elements
        /// are skipped. A null array or no match gives -1.
        /// </summary>
        public static int ecSearchString(this string[] ar1, string searchString)
        {
            if (ar1 == null)
                return -1;

            for (int n = 0; n < (int)ar1.Length; n++)
                if (ar1[n] != null && (ar1[n]).ToLower() == searchString.ToLower())
                    return n;

           return -1;
        }

        /// <summary>
        /// For types that ecFunction.IsTypeNumeric rejects, adds a single quote at whichever end
        /// lacks one: abc becomes 'abc', and 'abc also becomes 'abc'. Only the ends are checked;
        /// the text between them passes through as it is. Numeric types come back as given.
        /// </summary>
        public static string ecToSqlWhereClauseFormat(this string unformatedString, string typeBase)
        {
            //  add quote marks if not numeric datatype
            if (!ecFunction.IsTypeNumeric(typeBase))
            {

                // An empty value becomes '' so the SQL still gets a literal. Substring(0, 1) below
                // needs at least one character.
                if (unformatedString.Length == 0)
                    return "''";

                if (unformatedString.Substring(0, 1) != "'")
                    unformatedString = "'" + unformatedString;

                if (unformatedString.Substring((unformatedString.Length - 1), 1) != "'")
                    unformatedString += "'";
            }
            return unformatedString;
        }


        /// <summary>
        /// Turns a delimited list into a parenthesized IN list: "A,B" with type string gives
        /// ('A','B'). Blank items are dropped by the split. An empty result becomes (''), or ('')
        /// OR 1=1 when defaultForNoRecord is "all".
        /// </summary>
        public static string ecToSqlWhereInClauseFormat(this string unformatedString, string typeBase, string defaultForNoRecord, params char[] delimetedWith)
        {
            string strFormatedString;
            string[] aList = ecToStringArray(unformatedString,delimetedWith);
            strFormatedString=ecToStringSqlWhereInClauseFormat(aList, typeBase,defaultForNoRecord);
            return strFormatedString;
        }

        public static string ecAddWhereClause(this string selectText, string whereClause, string groupWhereClause)
        {
            // Collapses runs of spaces first. The later test for "@WhereClause @GroupWhereClause"
            // and the look-back in ReplaceWhereClausePlaceHolder both count on single spaces.
            while(selectText.IndexOf("  ") > 0)
                selectText = selectText.Replace("  " ," ");

            if (groupWhereClause == null)
                groupWhereClause = string.Empty;

            // A missing clause or a bare WHERE becomes the always-true 1=1, so a WHERE keyword
            // added for the placeholder still has a condition after it.
            if (whereClause == null || whereClause.Trim().ToLower() == "where")
                whereClause = " 1=1 ";

            // Global variables in the group clause are expanded before it is merged into the main
            // clause or put into its own placeholder.
            if (groupWhereClause.Trim().Length > 0)
            {
                groupWhereClause = groupWhereClause.ecReplaceGlobalVariables();
                // When the two placeholders sit side by side, the group clause is ANDed into the
                // main clause so only one WHERE is produced: "a=1" and "b=2" become "a=1 AND b=2
                // ". Otherwise the group clause fills its own placeholder.
                if (selectText.IndexOf("@WhereClause @GroupWhereClause") > 0)
                {
                    if (whereClause.Trim().Length > 0)
                        whereClause = whereClause + " AND " + groupWhereClause + " ";
                    else
                        whereClause = groupWhereClause + " ";
                }
                else
                    selectText = ReplaceWhereClausePlaceHolder(selectText, "@GroupWhereClause", groupWhereClause);
            }

            // Leftover group placeholders are removed case-insensitively, the form with a leading
            // "and" first, so no dangling AND is left where the placeholder stood.
            selectText = Regex.Replace(selectText, "and @GroupWhereClause", " ", RegexOptions.IgnoreCase);
            selectText = Regex.Replace(selectText, "@GroupWhereClause", " ", RegexOptions.IgnoreCase);

            // Only an empty or blank non-null clause reaches this branch, because null was already
            // turned into 1=1.
            if (whereClause.Trim().Length == 0)
            {
                selectText = Regex.Replace(selectText, "and @WhereClause", " ", RegexOptions.IgnoreCase);
                selectText = Regex.Replace(selectText, "@WhereClause", " ", RegexOptions.IgnoreCase);
            }
            else
            {
                // The main clause replaces its placeholder and gains a WHERE keyword when the text
                // just before the placeholder is neither "and" nor "where".
                selectText = ReplaceWhereClausePlaceHolder(selectText, "@WhereClause", whereClause);
            }
            
            // Variables are expanded after the placeholders are filled, so @ tokens inside the
            // supplied clauses are replaced too.
            selectText = selectText.ecReplaceGlobalVariables();

            if (ecFunction.IsSqlQueryWithInjection(selectText))
                return "";

            // Cuts a trailing "and" left by an empty substitution: "... WHERE x=1 and" ends as
            // "... WHERE x=1 ".
            if (selectText.TrimEnd().ecRight(3).ToLower() == "and")
                selectText = selectText.TrimEnd().Substring(0, selectText.TrimEnd().Length - 3);

            return selectText;
        }

        private static string ReplaceWhereClausePlaceHolder(string selectText, string wherePlaceHolder, string whereClause)
        {
            // A clause that starts with WHERE loses the keyword so it is not doubled. The keyword
            // must fill the first five characters, with no leading space.
            if(whereClause.Length > 4 && whereClause.Substring(0, 5).TrimStart().ToLower() == "where")
                whereClause = whereClause.TrimStart().Substring(5);

            int intIdx = 0;
            intIdx = selectText.ToLower().IndexOf(wherePlaceHolder.ToLower());
            if (intIdx > 0 && whereClause.ecIsWhereOperatorPresent())
            {
                // With single spaces, "and @X" puts "and" from intIdx-4 to intIdx-2 and "where @X"
                // puts "where" from intIdx-6 to intIdx-2, which is exactly what these two
                // substrings test.
                if (selectText.Substring((intIdx - 4), 3).ToLower() != "and" && selectText.Substring((intIdx - 6), 5).ToLower() != "where")
                    whereClause = " WHERE " + whereClause;
            }

            // Regex.Replace gives case-insensitive matching. The placeholder names contain no
            // regex metacharacters, so they match literally.
            selectText = Regex.Replace(selectText, wherePlaceHolder, " " + whereClause, RegexOptions.IgnoreCase);

            return selectText;
        }

        /// <summary>
        /// True when '=', '&gt;' or '&lt;' appears after the first character, or when " like " or "
        /// in(" appears in the lower-cased text. A clause that starts with the operator, such as
        /// "=1", or one written "IN (" with a space, returns false.
        /// </summary>
        public static bool ecIsWhereOperatorPresent(this string whereClause)
        {
            if (whereClause.IndexOf('=') > 0)
                return true;
            else if (whereClause.IndexOf('>') > 0)
                return true;
            else if (whereClause.IndexOf('<') > 0)
                return true;
            else if (whereClause.ToLower().IndexOf(" like ") > 0)
                return true;
            else if (whereClause.ToLower().IndexOf(" in(") > 0)
                return true;
            else
                return false;
        }
      
        /// <summary>
        /// Variant of ecAddWhereClause with plain case-sensitive Replace. The group clause is
        /// merged whenever both placeholders occur anywhere, a blank main clause leaves only
        /// spaces, and no trailing "and" is trimmed.
        /// </summary>
        public static string ecAddWhereClausexxx(this string selectText, string whereClause, string groupWhereClause)
        {
            while (selectText.IndexOf("  ") > 0)
                selectText = selectText.Replace("  ", " ");

            if (groupWhereClause == null)
                groupWhereClause = string.Empty;
          
            if (whereClause == null || whereClause.Trim().ToLower() == "where")
                whereClause = " 1=1 ";

            if (groupWhereClause.Trim().Length > 0)
            {
                groupWhereClause = ecReplaceGlobalVariables(groupWhereClause);
                // The else pairs with the inner if, so the group clause fills its own placeholder
                // only when @WhereClause is absent.
                if (selectText.IndexOf("@GroupWhereClause") > 0)
                    if (selectText.IndexOf("@WhereClause") > 0)
                    {
                        if (whereClause.Trim().Length > 0)
                            whereClause = whereClause + " AND " + groupWhereClause + " ";
                        else
                            whereClause = groupWhereClause + " ";
                    }
                    else
                        selectText = selectText.Replace("@GroupWhereClause", " " + groupWhereClause);
            }

            // Any group placeholder still present is deleted, including when no group clause was
            // given.
            selectText = selectText.Replace("@GroupWhereClause", "");
           
            // A blank clause replaces the placeholder as it is, leaving only spaces behind.
            if ((whereClause.Trim().Length == 0)) 
                selectText = selectText.Replace("@WhereClause", " " + whereClause);
            else
            {
                if(whereClause.Length > 4 && whereClause.Substring(0, 5).TrimStart().ToLower() == "where")
                    whereClause = whereClause.TrimStart().Substring(5);

                int intIdx = 0;
                intIdx = selectText.IndexOf("@WhereClause");
                if (intIdx > 0)
                {                    
                    // Same look-back as in ReplaceWhereClausePlaceHolder but without the operator
                    // test, so any non-blank clause can get a WHERE prefix.
                    if (selectText.Substring((intIdx - 4), 3).ToLower() != "and" && selectText.Substring((intIdx - 6), 5).ToLower() != "where")                    
                        whereClause = " WHERE " + whereClause;
                }

                selectText = selectText.Replace("@WhereClause", " " + whereClause);
            }

            selectText = selectText.ecReplaceGlobalVariables();

            if (ecFunction.IsSqlQueryWithInjection(selectText))
                return "";

            return selectText;
        }
     
        /// <summary>
        /// Reads a bool flag from the Hashtable kept in Control.Tag. A null control, null Tag or
        /// missing key gives false. Tag must hold a Hashtable and the stored value a boxed bool,
        /// otherwise the casts throw InvalidCastException.
        /// </summary>
        public static bool ecGetHashTableValueFromControlTag(this Control sender, string hashKey)
        {
            Hashtable hashTbl=new Hashtable();

            if(sender != null)
                if(sender.Tag != null)
                {
                    hashTbl=(Hashtable)sender.Tag;
                    if (hashTbl != null)
                        if (hashTbl.Contains(hashKey))
                            return (bool)hashTbl[hashKey];
                }

            return false;            
        }

        /// <summary>
        /// Generic read from the Tag Hashtable. Forms, and requests for T object, are cast
        /// directly. Other values go through Convert.ChangeType, so a stored "5" read as int gives
        /// 5, and a value that does not implement IConvertible throws. A missing key gives
        /// default(T).
        /// </summary>
        public static T ecGetHashTableValueFromControlTag<T>(this Control sender, string hashKey)
        {
            Hashtable hashTbl = new Hashtable();

            if (sender != null)
                if (sender.Tag != null)
                {
                    hashTbl = (Hashtable)sender.Tag;
                    if (hashTbl != null)
                        if (hashTbl.Contains(hashKey))
                        {
                            if ((hashTbl[hashKey] is Form ) || typeof(T).UnderlyingSystemType.Name == "Object")
                                return (T)hashTbl[hashKey];
                            else
                                return (T)Convert.ChangeType(hashTbl[hashKey], typeof(T));
                        }
                }

            return default(T);
        }

        /// <summary>
        /// Adds or overwrites a key in the Tag Hashtable, creating the table when Tag is null and
        /// writing it back to Tag. A Tag holding another type makes the cast throw.
        /// </summary>
        public static void ecSetHashTableValueToControlTag(this Control sender, string hashKey, object hashValue)
        {
            if (sender != null)
            {              
                Hashtable hashTbl = new Hashtable();
                hashTbl = (Hashtable)sender.Tag;
                if (hashTbl == null)
                    hashTbl = new Hashtable();

                if (!hashTbl.Contains(hashKey))
                    hashTbl.Add(hashKey, hashValue);
                else
                    hashTbl[hashKey] = hashValue;

                sender.Tag = hashTbl;     
            }
        }

        /// <summary>
        /// Removes the key when present. A null Tag or a missing key leaves the control untouched.
        /// </summary>
        public static void ecRemoveHashTableValueFromControlTag(this Control sender, string hashKey)
        {
            if (sender != null)
            {              
                Hashtable hashTbl = new Hashtable();
                hashTbl = (Hashtable)sender.Tag;
                if (hashTbl != null)
                {
                    if (hashTbl.Contains(hashKey))
                    {
                        hashTbl.Remove(hashKey);
                        sender.Tag = hashTbl;
                    }  
                }
            }
        }

        /// <summary>
        /// For a C1TrueDBGrid, reads the cell at rowIndex in the named column; a negative rowIndex
        /// reads Columns[name].Value instead. Either value goes through Convert.ChangeType, and
        /// null or blank cells give default(T). For a TextBox the text is converted directly, so an
        /// empty box read as a number throws FormatException.
        /// </summary>
        public static T ecGetControlValue<T>(this Control sender, int rowIndex, string columnName)
        {
            if (sender == null)
                return default(T);

            if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;

                if (rowIndex >= 0)
                {
                    if (grid[rowIndex, columnName] != null)
                        if (grid[rowIndex, columnName].ToString().Trim().Length > 0)
                            return (T)Convert.ChangeType(grid[rowIndex, columnName], typeof(T));
                }
                else
                {
                    if (grid.Columns[columnName].Value != null)
                        if (grid.Columns[columnName].Value.ToString().Trim().Length > 0)
                            return (T)Convert.ChangeType(grid.Columns[columnName].Value, typeof(T));
                }
            }

            if (sender is TextBox)
            {
                TextBox textBox1 = (TextBox)sender;
                return (T)Convert.ChangeType(textBox1.Text, typeof(T));
            }            

            return default(T);

        }

        /// <summary>
        /// Reads the focused cell. For a C1TrueDBGrid, the display column at grid.Col in the
        /// focused split is mapped to its DataField and that column's Value is read. For a
        /// C1FlexGrid the cell at Row and Col is read, and for a TextBox its text. Blank cells and
        /// other controls give default(T).
        /// </summary>
        public static T ecGetCurrentCellValue<T>(this Control sender)
        {
            if (sender == null)
                return default(T);

            if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                if (grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value != null)
                    if (grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value.ToString().Trim().Length > 0)
                        return (T)Convert.ChangeType(grid.Columns[grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField].Value, typeof(T));
            }

            if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
            {
                C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
                if (grid[grid.Row, grid.Col] != null)
                    if (grid[grid.Row, grid.Col].ToString().Trim().Length > 0)
                        return (T)Convert.ChangeType(grid[grid.Row, grid.Col], typeof(T));
            }

            if (sender is TextBox)
            {
                TextBox textBox1 = (TextBox)sender;
                return (T)Convert.ChangeType(textBox1.Text, typeof(T));
            }

            return default(T);

        }

        /// <summary>
        /// Returns the trimmed text converted to T, or its length when propName is "length" in any
        /// case: " ab " with "Length" read as int gives 2. A null control gives default(T).
        /// </summary>
        public static T ecGetControlValue<T>(this Control control1, string propName)
        {

            if (control1 == null)
                return default(T);

            string strVal = string.Empty;
            if (propName.ToLower() == "length")
                strVal = control1.Text.Trim().Length.ToString();
            else
                strVal = control1.Text.Trim();

            return (T)Convert.ChangeType(strVal, typeof(T));

        }
        
        /// <summary>
        /// Only a C1TrueDBGrid is handled, through its ecSaveCurrentFileStreamToDisk; other
        /// controls return an empty string.
        /// </summary>
        public static string ecSaveFileStreamToDisk(this Control sender)
        {
            string strSavedFileName = string.Empty;
            if(sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid xgrid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid) sender;
                strSavedFileName = xgrid.ecSaveCurrentFileStreamToDisk();
            }

            return strSavedFileName;
                    
        }
   
        /// <summary>
        /// Tests only whether the key exists in the Tag Hashtable; its value is not looked at.
        /// </summary>
        public static bool ecHasControlTagHashTableContains(this Control sender, string hashKey)
        {
            Hashtable hashTbl = new Hashtable();

            if(sender != null )
                if (sender.Tag != null)
                {
                    hashTbl=(Hashtable) sender.Tag;
                    if (hashTbl != null)
                        if (hashTbl.Contains(hashKey))
                            return true;
                }

            return false;
        }

        /// <summary>
        /// Tests a key in a column's Hashtable. C1TrueDBGrid columns keep it in Column.Tag, after
        /// ecGetColumnIndex confirms the column name; C1FlexGrid columns keep it in
        /// Cols[name].UserData. Other controls return false.
        /// </summary>
        public static bool ecHasControlColumnTagHashTableContains(this Control sender, string columnName, string hashKey)
        {
            Hashtable hashTbl=new Hashtable();
            if (sender != null )
                if(sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid )
                {
                    C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                    if (grid.ecGetColumnIndex(columnName) >= 0)
                        if (grid.Columns[columnName].Tag != null)
                        {
                            hashTbl = (Hashtable)grid.Columns[columnName].Tag;
                            if (hashTbl != null)
                                if (hashTbl.Contains(hashKey))
                                    return true;
                        }
                }
                else if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
                {
                    C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
                    if (grid.Cols[columnName].UserData!=null)
                    {
                        hashTbl = (Hashtable)grid.Cols[columnName].UserData;
                        if (hashTbl != null)
                            if (hashTbl.Contains(hashKey))
                                return true;
                    }
                }

            return false;
        }

        /// <summary>
        /// Same test by column position instead of name.
        /// </summary>
        public static bool ecHasControlColumnTagHashTableContains(this Control sender, int columnIndex, string hashKey)
        {
            Hashtable hashTbl = new Hashtable();
            if (sender != null)
                if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
                {
                    C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                    if (grid.Columns[columnIndex].Tag != null)
                    {
                        hashTbl = (Hashtable)grid.Columns[columnIndex].Tag;
                        if (hashTbl != null)
                            if (hashTbl.Contains(hashKey))
                                return true;
                    }
                }
                else if (sender is C1.Win.C1FlexGrid.C1FlexGrid)
                {
                    C1.Win.C1FlexGrid.C1FlexGrid grid = (C1.Win.C1FlexGrid.C1FlexGrid)sender;
                    if (grid.Cols[columnIndex].UserData != null)
                    {
                        hashTbl = (Hashtable)grid.Cols[columnIndex].UserData;
                        if (hashTbl != null)
                            if (hashTbl.Contains(hashKey))
                                return true;
                    }
                }

            return false;
        }

        /// <summary>
        /// Sums columnName over the rows of a C1TrueDBGrid whose filter expression evaluates to
        /// true. Tokens in braces are replaced with cell text before each evaluation.
        /// </summary>
        public static decimal ecGetGridSum(this Control sender, int rowIndex, string columnName, string filterExpression)
        {
            if (sender == null)
                return 0;

            int intCnt = -1;
            string strVal = string.Empty;
            string[] strArray = new string[0];
            string strValue = string.Empty;
            decimal dcSum = 0;
            string xtotalResultValue = "f";
            string xfilterExpression = string.Empty;
            int intRow = -1;
            string strCellValueToFind = string.Empty;
            string strCellColumn = string.Empty;

            if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid1 = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                // intCnt stays -1 for other controls, so the loop below does not run and the sum
                // is 0.
                intCnt = grid1.RowCount;
            }          

            for (int i = 0; i < intCnt; i++)
            {
                // The filter is reloaded from the original text for each row, because tokens are
                // replaced in place.
                xfilterExpression = filterExpression;
                while (xfilterExpression.IndexOf('{') >= 0)
                {
                    //  extract the {row.column} token, example: {$ROW$.DateApproved}
                    strVal = xfilterExpression.Substring(xfilterExpression.IndexOf('{'), xfilterExpression.IndexOf('}') - xfilterExpression.IndexOf('{') + 1);
                    strArray = strVal.Replace("{","").Replace("}","").ecToStringArray('.', true, true);
                    strCellColumn = strArray[0];
                    strCellValueToFind = strArray[1];

                    if (strCellColumn.Trim().ToLower() == "$row$" || strCellColumn.Trim().ToLower() == "$row")
                        intRow = rowIndex;
                    else
                        intRow = i;

                    strValue = sender.ecGetControlValue<string>(intRow, strCellValueToFind);
                    xfilterExpression = xfilterExpression.Replace(strVal, strValue);
                }

                if (xfilterExpression.Trim().Length > 0)
                {
                    xtotalResultValue = new Evaluant.Calculator.Expression(xfilterExpression).Evaluate().ToString();

                    if (xtotalResultValue.ToLower().Trim() == "t" || xtotalResultValue.Trim() == "1")
                    {
                        dcSum += sender.ecGetControlValue<decimal>(i, columnName);
                    }
                }
                else
                    dcSum += sender.ecGetControlValue<decimal>(i, columnName);
            }

            return dcSum;
        }
              
        public static void ecAddStringArrayToArrayList(this ArrayList aList, params string[] valArgs)
        {
            if (valArgs.Length == 0)
                return;

            if (aList == null)
                aList= new ArrayList();      

            string[] arrayString = new string[valArgs.Length];
            for (int i = 0; i < valArgs.Length; i++)
                arrayString[i] = valArgs[i];
            aList.Add(arrayString);
        }

        public static void ecAddArrayListToHashtable(this Hashtable hashTbl, string objKeyName, int strDimension, string[] strValue)
        {
            ArrayList as1 = new ArrayList();

            for (int i = 0; i < strValue.Length; )
            {                
                string[] strTemp = new string[strDimension];
                for (int j = 0; j < strDimension; j++)
                {
                    strTemp[j] = strValue[i];
                    i++;
                }

                as1.Add(strTemp);
            }

            if (hashTbl.Contains(objKeyName))
                hashTbl[objKeyName] = as1;
            else
                hashTbl.Add(objKeyName, as1);
        }

        public static void ecAddArrayListToHashtable(this Hashtable hashTbl, string objKeyName, DataView dvData, params string[] colNames)
        {
            ArrayList as1 = new ArrayList();
            int dataCount;

            dataCount=dvData.Count;

            foreach (DataRowView drDataVew in dvData)
            {
                string[] strValue = new string[colNames.Length];
                for (int colIdx= 0; colIdx < colNames.Length;colIdx++)
                {
                    strValue[colIdx] = drDataVew[colNames[colIdx]].ToString();
                }
                as1.Add(strValue);
            }

            if (hashTbl.Contains(objKeyName))
                hashTbl[objKeyName] = as1;
            else
                hashTbl.Add(objKeyName, as1);
        }

        public static bool ecSearchString(this ArrayList aList, string stringToSearch)
        {
            bool returnValue = false;
            for (int m = 0; m < aList.Count; m++)
            {
                if (aList[m].ToString() == stringToSearch)
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        public static void ecAppendDataRow(this ArrayList aList1, DataRow dataRow, params string[] colNames)
        {
            string[] strValue = new string[colNames.Length];
            for (int colIdx = 0; colIdx < colNames.Length; colIdx++)
            {
                strValue[colIdx] = dataRow[colNames[colIdx]].ToString();
            }

            if (aList1 == null)
                aList1 = new ArrayList();

            aList1.Add(strValue);
        }

        public static string ecConvertStringArrayToWhereClause(this string[] aList)
        {
            string strTempWhereClause = string.Empty;

            for (int i = 0; i < aList.Length; i++)
            {
                strTempWhereClause += strTempWhereClause.Length > 0 ?
                    ", '" + aList[i].Replace("'", "''") + "'" : "'" + aList[i].Replace("'", "''") + "'";
            }

            return strTempWhereClause;
        }

        public static string ecToSqlWhereClauseParserFormat(this string unformatedString, string typeBase)
        {
            //  add quote marks if not numeric datatype
            if (!ecFunction.IsTypeNumeric(typeBase))
            {
                unformatedString =ecToSqlWhereClauseFormat(unformatedString, typeBase);
                unformatedString = ecConvertSqlWhereInToParserFormat(unformatedString);
            }

            return unformatedString;
        }
        
        public static string ecToStringSqlWhereInClauseFormat(this string[] aList)
        {
            return ecToStringSqlWhereInClauseFormat(aList, "string");
        }

        public static string ecToStringSqlWhereInClauseFormat(this string[] aList, string typeBase)
        {
            string strTempWhereClause = string.Empty;
            
            if(aList != null)
            {
                if(typeBase.ecIsDataTypeNumeric())
                {
                    for (int i = 0; i < aList.Length; i++)
                        if (aList.Length != 0)
                            strTempWhereClause += strTempWhereClause.Length > 0 ?
                                "," + aList[i] : aList[i];
                }
                else
                {
                    for (int i = 0; i < aList.Length; i++)
                        if (aList[i].Length > 0)
                            strTempWhereClause += strTempWhereClause.Length > 0 ?
                                "," + (aList[i].Trim().StartsWith("'") ? aList[i] : aList[i].Replace("'", "''")).ecToEncloseWithSingleQuote() : (aList[i].Trim().StartsWith("'") ? aList[i] : aList[i].Replace("'", "''")).ecToEncloseWithSingleQuote();
                }
            }

            if (strTempWhereClause.Length == 0)
                strTempWhereClause = "('')";
            else
                strTempWhereClause = strTempWhereClause.ecToEncloseWithParenthesis();

            return strTempWhereClause;
        }

        public static string ecToStringSqlWhereInClauseFormat(this string[] aList, string typeBase, string defaultForNoRecord)
        {
            string strTempWhereClause = ecToStringSqlWhereInClauseFormat(aList, typeBase);
            strTempWhereClause = ecToSqlWhereInAddDefaultForNoRecord(strTempWhereClause, defaultForNoRecord);

            return strTempWhereClause;

        }

        public static string ecSubstringInset(this string wholeString, char openChar, char closeChar, out int openCharIndex, out int closeCharIndex, bool includeOpenCloseChar = false)
        {
            string strFormulaInSet = string.Empty;

            closeCharIndex = wholeString.IndexOf(closeChar);
            //  the open char is the last one found before the first close char
            openCharIndex = wholeString.Substring(0, closeCharIndex).LastIndexOf(openChar);
            if (includeOpenCloseChar)
                strFormulaInSet = wholeString.Substring(openCharIndex, (closeCharIndex - openCharIndex + 1));
            else
                strFormulaInSet = wholeString.Substring(openCharIndex + 1, (closeCharIndex - openCharIndex - 1));

            return strFormulaInSet;
        }

        public static string ecSubstringInset(this string wholeString, string startString, string endString, out int startIndex, out int endIndex)
        {
            string returnString = string.Empty;

            startIndex = wholeString.IndexOf(startString);
            if (startString != endString)
            {
                endIndex = wholeString.IndexOf(endString, startIndex) + endString.Length - 1;
                returnString = wholeString.Substring(startIndex, (endIndex - startIndex + 1));
            }
            else
            {
                endIndex = wholeString.IndexOf(endString, startIndex+1) + endString.Length;
                returnString = wholeString.Substring(startIndex + 1, (endIndex - startIndex - (2)));
            }

            return returnString;
        }

        public static string ecLeft(this string value, int maxLength)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            maxLength = Math.Abs(maxLength);

            return (value.Length <= maxLength || maxLength == 0
                   ? value
                   : value.Substring(0, maxLength)
                   );
        }
        
        public static string ecRight(this string value, int length)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            return value.Length <= length ? value : value.Substring(value.Length - length);
        }

        public static string ecSubstring(this string value, int startAt, int length = 0)
        {
            if (string.IsNullOrEmpty(value) || value.Length < startAt)
                return string.Empty;

            int subLength = length;
            if (length <= 0 || subLength > value.Length - startAt)
                subLength = value.Length - startAt;

            return value.Substring(startAt, subLength);
        }

      
       public static string ecToStr(this double NumValue)
       {
       	if (NumValue>=1000)
       		return string.Format("{0:0,0.00}", NumValue);
       	else
       		return string.Format("{0:,0.00}", NumValue);
       }

       public static string ecToStr(this decimal NumValue)
       {
       	if (NumValue>=1000)
       		return string.Format("{0:0,0.00}", NumValue);
       	else
       		return string.Format("{0:,0.00}", NumValue);
       }

        public static string ecToStr(this long NumValue)
        {
            if (NumValue >= 1000)
                return string.Format("{0:0,0.00}", NumValue);
            else
                return string.Format("{0:,0.00}", NumValue);
        }

        public static string ecToStrNoFormat(this double numValue, int decimalPlaces)
        {
            string retValue;
            decimal NumValue = (decimal)numValue;
            if (decimalPlaces < 0)
            {
                if (GlobalVariable.MidpointRounding.ToLower() == "awayfromzero")
                    NumValue = Math.Round(NumValue, decimalPlaces, MidpointRounding.AwayFromZero);
                else
                    NumValue = Math.Round(NumValue, decimalPlaces);

                decimalPlaces = 0;
            }

            if (GlobalVariable.MidpointRounding.ToLower() == "awayfromzero")
            {

                switch (decimalPlaces)
                {
                    case 0:
                        NumValue = Math.Round(NumValue, 0, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0}", NumValue);
                        break;
                    case 1:
                        NumValue = Math.Round(NumValue, 1, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00}", NumValue);
                        break;
                    case 2:
                        NumValue = Math.Round(NumValue, 2, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00}", NumValue);
                        break;
                    case 3:
                        NumValue = Math.Round(NumValue, 3, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.000}", NumValue);
                        break;
                    case 4:
                        NumValue = Math.Round(NumValue, 4, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.0000}", NumValue);
                        break;
                    case 5:
                        NumValue = Math.Round(NumValue, 5, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00000}", NumValue);
                        break;
                    case 6:
                        NumValue = Math.Round(NumValue, 6, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.000000}", NumValue);
                        break;
                    default:
                        retValue = string.Format("{0:0.##}", NumValue, MidpointRounding.AwayFromZero);
                        break;
                }
            }
            else
            {
                switch (decimalPlaces)
                {
                    case 0:
                        NumValue = Math.Round(NumValue, 0);
                        retValue = string.Format("{0:0}", NumValue);
                        break;
                    case 1:
                        NumValue = Math.Round(NumValue, 1);
                        retValue = string.Format("{0:0.00}", NumValue);
                        break;
                    case 2:
                        NumValue = Math.Round(NumValue, 2);
                        retValue = string.Format("{0:0.00}", NumValue);
                        break;
                    case 3:
                        NumValue = Math.Round(NumValue, 3);
                        retValue = string.Format("{0:0.000}", NumValue);
                        break;
                    case 4:
                        NumValue = Math.Round(NumValue, 4);
                        retValue = string.Format("{0:0.0000}", NumValue);
                        break;
                    case 5:
                        NumValue = Math.Round(NumValue, 5);
                        retValue = string.Format("{0:0.00000}", NumValue);
                        break;
                    case 6:
                        NumValue = Math.Round(NumValue, 6);
                        retValue = string.Format("{0:0.000000}", NumValue);
                        break;
                    default:
                        retValue = string.Format("{0:0.##}", NumValue);
                        break;
                }
            }

            return retValue;
        }

        public static string ecToStrNoFormat(this decimal NumValue, int decimalPlaces)
        {
            string retValue;
            decimal newDecimal = NumValue;
            if (decimalPlaces < 0)
            {
                if (GlobalVariable.MidpointRounding.ToLower() == "awayfromzero")
                    newDecimal = Math.Round(newDecimal, decimalPlaces, MidpointRounding.AwayFromZero);
                else
                    newDecimal = Math.Round(newDecimal, decimalPlaces);

                decimalPlaces = 0;
            }

            if (GlobalVariable.MidpointRounding.ToLower() == "awayfromzero")
            {

                switch (decimalPlaces)
                {
                    case 0:
                        newDecimal = Math.Round(newDecimal, 0, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0}", newDecimal);
                        break;
                    case 1:
                        newDecimal = Math.Round(newDecimal, 1, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00}", newDecimal);
                        break;
                    case 2:
                        newDecimal = Math.Round(newDecimal, 2, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00}", newDecimal);
                        break;
                    case 3:
                        newDecimal = Math.Round(newDecimal, 3, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.000}", newDecimal);
                        break;
                    case 4:
                        newDecimal = Math.Round(newDecimal, 4, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.0000}", newDecimal);
                        break;
                    case 5:
                        newDecimal = Math.Round(newDecimal, 5, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.00000}", newDecimal);
                        break;
                    case 6:
                        newDecimal = Math.Round(newDecimal, 6, MidpointRounding.AwayFromZero);
                        retValue = string.Format("{0:0.000000}", newDecimal);
                        break;
                    default:
                        retValue = string.Format("{0:0.##}", newDecimal, MidpointRounding.AwayFromZero);
                        break;
                }
            }
            else
            {
                switch (decimalPlaces)
                {
                    case 0:
                        newDecimal = Math.Round(newDecimal, 0);
                        retValue = string.Format("{0:0}", newDecimal);
                        break;
                    case 1:
                        newDecimal = Math.Round(newDecimal, 1);
                        retValue = string.Format("{0:0.00}", newDecimal);
                        break;
                    case 2:
                        newDecimal = Math.Round(newDecimal, 2);
                        retValue = string.Format("{0:0.00}", newDecimal);
                        break;
                    case 3:
                        newDecimal = Math.Round(newDecimal, 3);
                        retValue = string.Format("{0:0.000}", newDecimal);
                        break;
                    case 4:
                        newDecimal = Math.Round(newDecimal, 4);
                        retValue = string.Format("{0:0.0000}", newDecimal);
                        break;
                    case 5:
                        newDecimal = Math.Round(newDecimal, 5);
                        retValue = string.Format("{0:0.00000}", newDecimal);
                        break;
                    case 6:
                        newDecimal = Math.Round(newDecimal, 6);
                        retValue = string.Format("{0:0.000000}", newDecimal);
                        break;
                    default:
                        retValue = string.Format("{0:0.##}", newDecimal);
                        break;
                }
            }
            return retValue;
        }

        public static double ecRounding(this double value, int precision)
        {
            if (precision < -4 && precision > 15)
                throw new ArgumentOutOfRangeException("precision", "Must be and integer between -4 and 15");

            if (precision >= 0)
                return Math.Round(value, precision);

            precision = (int)Math.Pow(10, Math.Abs(precision));
            value += 5 * precision / 10;
            return Math.Round(value - (value % precision), 0);            

        }

        public static string ecToStrNoFormat(this double NumValue)
        {
            return string.Format("{0:0.##}", NumValue);
        }

        public static string ecToStrNoFormat(this decimal NumValue)
        {
            return string.Format("{0:0.##}", NumValue);
        }

        public static string ecToNumberFormat(this string NumValue, string numFormat)
        {
            if (NumValue == null || NumValue.Length == 0)
                NumValue = "0";

            return string.Format(numFormat, ecToNumber<decimal>(NumValue));
        }

        public static string ecToDateFormat(this string strValue, string formatEnum = null)
        {
            string strTemp = strValue;

            if (formatEnum == null)
                formatEnum = "{0:d}";

            if (strValue == null || strValue.Length == 0)
                return strValue; 

            if (strValue.ecIsAllNumbers())
                strTemp = string.Format(formatEnum, ecFromExcelSerialDate(ecToNumber<int>(strValue)));
            else
                strTemp = string.Format(formatEnum, Convert.ChangeType(strValue, typeof(DateTime)));

            return strTemp;
        }

        public static DateTime ecFromExcelSerialDate(int SerialDate)
        {
            if (SerialDate > 59) SerialDate -= 1; //Excel/Lotus 2/29/1900 bug   
            return new DateTime(1899, 12, 31).AddDays(SerialDate);
        }

        public static T ecToNumber<T>(this string NumValue)
        {
            if (NumValue == null || NumValue.Length == 0)
                NumValue = "0";

            double newNumValue = 0;
            try
            {
                if (NumValue.Trim().Length > 0)
                    newNumValue = Convert.ToDouble(NumValue);
            }
            catch
            {
                newNumValue = 0;
            }

            return (T)Convert.ChangeType(newNumValue, typeof(T));

        }

        public static T ecToDate<T>(this string DateValue, string dateFormat)
        {                       
            string strTemp = string.Empty;
            if (DateValue != null && DateValue.Length > 0&& !DateValue.ecIsConvertibleToDateType())
            {
                double serialDate = double.Parse(DateValue);
                DateValue = DateTime.FromOADate(serialDate).ToShortDateString();
            }

            try
            {
                strTemp = string.Format(dateFormat, Convert.ChangeType(DateValue, typeof(DateTime))); 
            }
            catch
            {
                strTemp = DateValue;
            }

            return (T)Convert.ChangeType(strTemp, typeof(T));

        }

        public static T ecToShortDate<T>(this string DateValue)
        {            
            string strTemp = string.Empty;
            try
            {
                strTemp = string.Format("{0:MM/dd/yyyy}", Convert.ChangeType(DateValue, typeof(DateTime)));
            }
            catch
            {
                return default(T);
            } 

            return (T)Convert.ChangeType(strTemp, typeof(T));
        }

        public static bool ecIsDataTypeDateType(this string strValue)
        {
            if (strValue.ToLower() == "datetime" || strValue.ToLower() == "system.datetime")
                return true;

            return false;
        }

        public static bool ecIsDataTypeTimeSpan(this string strValue)
        {
            if (strValue.ToLower() == "timespan" || strValue.ToLower() == "system.timespan")
                return true;

            return false;
        }

        public static bool ecIsDataTypeNumeric(this string strTypeBase)
        {
            bool blnNumeric = false;
            switch (strTypeBase.ToLower())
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
                case "currency":
                case "long":
                case "system.int":
                case "system.int16":
                case "system.int32":
                case "system.int64":
                case "system.integer":
                case "system.double":
                case "system.float":
                case "system.decimal":
                case "system.money":
                case "system.currency":
                case "sysem.long":
                    blnNumeric = true;
                    break;
                default:
                    blnNumeric = false;
                    break;
            }
            return blnNumeric;
        }

        public static bool ecIsDataTypeString(this string strValue)
        {
            if (strValue.ToLower() == "string" || strValue.ToLower() == "system.string")
                return true;

            return false;
        }

        public static bool ecIsDataTypeMoney(this string strTypeBase)
        {
            bool blnMoney = false;

            switch (strTypeBase.ToLower())
            {
                case "double":
                case "float":
                case "decimal":
                case "money":
                case "currency":
                case "long":
                case "system.double":
                case "system.float":
                case "system.decimal":
                case "system.money":
                case "system.currency":
                case "sysem.long":
                    blnMoney = true;
                    break;
                default:
                    blnMoney = false;
                    break;
            }
            return blnMoney;
        }

        public static bool ecIsDataTypeInteger(this string strTypeBase)
        {
            bool blnMoney = false;

            switch (strTypeBase.ToLower())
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
                    blnMoney = true;
                    break;
                default:
                    blnMoney = false;
                    break;
            }
            return blnMoney;
        }

        public static bool ecIsDataTypeByte(this string strTypeBase)
        {
            bool blnByte = false;

            switch (strTypeBase.ToLower())
            {
                case "byte[]":
                case "system.byte[]":
                case "boolean":
                    blnByte = true;
                    break;
                default:
                    blnByte = false;
                    break;
            }
            return blnByte;
        }

        public static bool ecIsNumber(this string charString)
        {
            switch (charString)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    return true;
                default:
                    return false;
            }
        }

        public static bool ecIsLetterFound(this string charString)
        {
            string str = charString;
            foreach (char c in str)
            {
                if (Char.IsLetter(c))
                    return true;
            }

            return false;
        }

        public static bool ecIsAllLetters(this string charString)
        {
            bool returnValue = true;
            string str = charString;
            foreach (char c in str)
            {
                if (!Char.IsLetter(c))
                    return false;
            }

            return returnValue;
        }
        
        public static bool ecIsConvertibleToNumericType(this string strValue)
        {
            if (strValue.Trim().IndexOf('-') > 0)
                return false;

            strValue = strValue.Replace(",", "");

            for (int m = 0; m < strValue.Length; m++)
                if (!strValue.Substring(m, 1).ecIsNumber() && strValue.Substring(m, 1) != "." && strValue.Substring(m,1) != "-")
                    return false;

            return true;
        }

        public static bool ecIsConvertibleToDateType(this string strValue)
        {
            if (strValue == null || strValue.IndexOf("+") >=0)
                return false;

            if (strValue.IndexOf("*") >= 0)
                return false;

            DateTime dateTimeFormat;
            int intCnt = strValue.Split('/').Length-1;
            if (intCnt == 1 || intCnt > 2)
                return false;

            intCnt = strValue.Split('-').Length-1;
            if (intCnt == 1 || intCnt > 2)
                return false;

            if (DateTime.TryParse(strValue, out dateTimeFormat))
                return true;
            else
                return false;
        }

        public static bool ecIsExcelDynamicColumn(this string strColName)
        {
            if (strColName.Length >= 6)
                if (strColName.ToLower().IndexOf("dynamiccolumn") >= 0)
                    return true;

            return false;
        }

        /// <summary>
        /// This method adds criteria to the sql where clause
        /// </summary>
        /// <param name="strTarget">The String (Whereclause) to be formatted</param> 
        /// <param name="strColName">The column Name to be added in the criteria</param>
        /// <param name="strColType">The column type to be added in the criteria</param>
        /// <param name="strOperand">The operand found in the comparison sql</param>
        /// <param name="strValue">The value in the condition</param>
        /// <param name="strConjunction">Conjunction (AND or OR)</param>
        public static string ecAddNewSQLWhereClause(this string strTarget, string strColName, string strColType, string strOperand, string strValue, string strConjunction)
        {
            if (strColType.ecIsDataTypeDateType())
            {
                strColName = "cast(floor(cast(" + strColName + " as float)) as datetime)";
                strValue = strValue.ecToShortDate<string>();
                if (strOperand.Trim().ToLower() == "like")
                    strOperand = "=";
            }

            if (strOperand.Trim().ToLower() == "like")
            {
                if (strValue.Trim().Substring(0, 1) != "%")
                    strValue = "%" + strValue.Trim();
                if (strValue.Trim().Substring(strValue.Length - 1, 1) != "%")
                    strValue = strValue.Trim() + "%";
            }

            if (!strColType.ecIsDataTypeNumeric())
            {
                strValue = strValue.Trim();
                if (strValue.StartsWith("'"))
                    strValue = strValue.Substring(1);
                if (strValue.EndsWith("'"))
                    strValue = strValue.Substring(0, strValue.Length - 1);
                strValue = "'" + strValue.Replace("'", "''") + "'";
            }

            if (strTarget.Length > 0)
                strTarget = strTarget + " " + strConjunction + " " + strColName + " " + strOperand + " " + strValue;
            else
                strTarget = strColName + " " + strOperand + " " + strValue;

            return strTarget;
        }
        
        public static string ecToEncloseWithSingleQuote(this string strValue)
        {
            if (strValue.Length > 0)
            {
                if (strValue.Trim().Substring(0, 1) != "'")
                    strValue = "'" + strValue.Trim();
                if (strValue.Trim().Substring(strValue.Length - 1, 1) != "'")
                    strValue = strValue.Trim() + "'";
            }
            return strValue;
        }

        public static string ecToEncloseWithParenthesis(this string strValue)
        {
            if (strValue.Length > 0)
            {
                if (strValue.Trim().Substring(0, 1) != "(")
                    strValue = "(" + strValue.Trim();
                if (strValue.Substring(strValue.Length - 1, 1) != ")")
                    strValue = strValue.Trim() + ")";
            }
            return strValue;
        }

        public static string ecReplaceGlobalVariables(this string strValue)
        {
            if (strValue != null)
            {
                strValue = strValue.Replace("@CoID", GlobalVariable.CoID);

                strValue = strValue.Replace("@CoName.ToUpper()", GlobalVariable.CoName.ToUpper());
                strValue = strValue.Replace("@CoName.ToUpper", GlobalVariable.CoName.ToUpper());
                strValue = strValue.Replace("@CoName.ToLower()", GlobalVariable.CoName.ToLower());
                strValue = strValue.Replace("@CoName.ToLower", GlobalVariable.CoName.ToLower());
                strValue = strValue.Replace("@CoName.ToTitleCase()", GlobalVariable.CoName.ecToTitleCase());
                strValue = strValue.Replace("@CoName.ToTitleCase", GlobalVariable.CoName.ecToTitleCase());
                strValue = strValue.Replace("@CoName", GlobalVariable.CoName);
                strValue = strValue.Replace("@CoAlias", GlobalVariable.CoAlias);

                strValue = strValue.Replace("@CoAddress.ToUpper()", GlobalVariable.CoAddress.ToUpper());
                strValue = strValue.Replace("@CoAddress.ToUpper", GlobalVariable.CoAddress.ToUpper());
                strValue = strValue.Replace("@CoAddress.ToLower()", GlobalVariable.CoAddress.ToLower());
                strValue = strValue.Replace("@CoAddress.ToLower", GlobalVariable.CoAddress.ToLower());
                strValue = strValue.Replace("@CoAddress.ToTitleCase()", GlobalVariable.CoAddress.ecToTitleCase());
                strValue = strValue.Replace("@CoAddress.ToTitleCase", GlobalVariable.CoAddress.ecToTitleCase());
                strValue = strValue.Replace("@CoAddress", GlobalVariable.CoAddress);
                strValue = strValue.Replace("@CoTIN", GlobalVariable.CoTIN);
                strValue = strValue.Replace("@CoFormattedTIN", GlobalVariable.CoFormattedTIN);
                strValue = strValue.Replace("@CoPhoneNo", GlobalVariable.CoPhoneNo);
                strValue = strValue.Replace("@CoEmailAdd", GlobalVariable.CoEmailAdd);
                strValue = strValue.Replace("@CoWebsiteAdd", GlobalVariable.CoWebsiteAdd);
                strValue = strValue.Replace("@CoVatable", GlobalVariable.CoVatable);
                strValue = strValue.Replace("@CoVatRate", GlobalVariable.CoVatRate.ecToStrNoFormat());

                strValue = strValue.Replace("@LoginID", GlobalVariable.LoginId);
                strValue = strValue.Replace("@UserDSNPassword", GlobalVariable.UserDSNPassword);
                strValue = strValue.Replace("@UserID", GlobalVariable.UserId);
                strValue = strValue.Replace("@UserApplicationPassword", GlobalVariable.UserApplicationPassword);

                strValue = strValue.Replace("@CoSystemPath", GlobalVariable.CoSystemPath);
                strValue = strValue.Replace("@SystemPath", GlobalVariable.CoSystemPath);
                strValue = strValue.Replace("@CloudDrive", GlobalVariable.CloudDrive);
                strValue = strValue.Replace("@StartupPath", GlobalVariable.StartupPath);
                strValue = strValue.Replace("@ApplicationPath", ecFunction.GetApplicationPath());
                strValue = strValue.Replace("@AppPath", ecFunction.GetApplicationPath());

                strValue = strValue.Replace("@CoLogoID", GlobalVariable.CoLogoID);
                strValue = strValue.Replace("@CoLogoFileName", GlobalVariable.CoLogoFileName);
                strValue = strValue.Replace("@IntegratedHelpFile", GlobalVariable.IntegratedHelpFile);
                strValue = strValue.Replace("@CoDomainName", GlobalVariable.CoDomainName);
                strValue = strValue.Replace("@LocationID", GlobalVariable.LocationID);
                strValue = strValue.Replace("@ActiveSystemGroupID", GlobalVariable.ActiveSystemGroupID);
                strValue = strValue.Replace("@PreviousSystemGroupID", GlobalVariable.PreviousSystemGroupID);
                strValue = strValue.Replace("@BusinessIndustryCode", GlobalVariable.BusinessIndustryCode);
                strValue = strValue.Replace("@FetchN", GlobalVariable.FetchN.ToString());
                strValue = strValue.Replace("@OffsetN", GlobalVariable.OffsetN.ToString());
                strValue = strValue.Replace("@OrderBy", GlobalVariable.OrderBy);
                strValue = strValue.Replace("@DateFr", GlobalVariable.DateFr);
                strValue = strValue.Replace("@DateTo", GlobalVariable.DateTo);
                strValue = strValue.ecReplaceReportPagingClause();
                strValue = strValue.Replace("@DBLinkKey", GlobalVariable.DBLinkKey);
                strValue = strValue.Replace("@PreviousDBLinkKey", GlobalVariable.PreviousDBLinkKey);
                strValue = strValue.Replace("@ReportID", GlobalVariable.ReportID);
                strValue = strValue.Replace("@EmpID", GlobalVariable.EmpID);

                strValue = strValue.Replace("@HelpDBLinkKey", GlobalVariable.HelpDBLinkKey);
                strValue = ecReplaceGlobalSetting(strValue);

                strValue = ecReplaceSpecialVariables(strValue);

                strValue = strValue.Replace("@DatabaseName", GlobalVariable.DatabaseName);
            }
            return strValue;
        }

        public static string ecReplaceGlobalSetting(this string strValue)
        {
            if (strValue != null)
            {
                strValue = strValue.Replace("@NegativeNumbersInParenthesis", GlobalVariable.NegativeNumbersInParenthesis);
                strValue = strValue.Replace("@AllCAPS", GlobalVariable.AllCAPS);
                strValue = strValue.Replace("@FormFlattening", GlobalVariable.FormFlattening);
                strValue = strValue.Replace("@EnableHyperlinkPrintButton", GlobalVariable.EnableHyperlinkPrintButton);
                strValue = strValue.Replace("@NumberFormat", GlobalVariable.NumberFormat);
                strValue = strValue.Replace("@FlexTextField", GlobalVariable.FlexTextField);
                strValue = strValue.Replace("@FlexDateField", GlobalVariable.FlexDateField);
                strValue = strValue.Replace("@FlexNumeric", GlobalVariable.FlexNumericField);

            }
            return strValue;
        }

        public static string ecReplaceSpecialVariables(this string strValue)
        {
            try
            {
                if (strValue != null)
                {
                    //  guid replace
                    if (strValue.ToLower() == "@guid()")
                        strValue = strValue.ToLower().Replace("@guid()", GuidGenerator.GetGuidSeq_NumOnly(12));
                    else if (strValue.ToLower() == "@getguid()")
                        strValue = strValue.ToLower().Replace("@getguid()", GuidGenerator.GetGuidSeq_NumOnly(12));
                    else if (strValue.ToLower() == "@guid")
                        strValue = strValue.ToLower().Replace("@guid", GuidGenerator.GetGuidSeq_NumOnly(12));
                    else if (strValue.ToLower() == "@guid2()")
                        strValue = strValue.ToLower().Replace("@guid2()", GuidGenerator.GetGuid_AlphaNum_Hybrid(8));
                    else if (strValue.ToLower() == "@getguid2()")
                        strValue = strValue.ToLower().Replace("@getguid2()", GuidGenerator.GetGuid_AlphaNum_Hybrid(8));
                    else if (strValue.ToLower() == "@guid2")
                        strValue = strValue.ToLower().Replace("@guid2", GuidGenerator.GetGuid_AlphaNum_Hybrid(8));
                    else
                    {
                        if (strValue.IndexOf("@GUID()") >= 0)
                            strValue = strValue.Replace("@GUID()", GuidGenerator.GetGuidSeq_NumOnly(12));
                        if (strValue.IndexOf("@Guid()") >= 0)
                            strValue = strValue.Replace("@Guid()", GuidGenerator.GetGuidSeq_NumOnly(12));
                        if (strValue.IndexOf("@GetGuid()") >= 0)
                            strValue = strValue.Replace("@GetGuid()", GuidGenerator.GetGuidSeq_NumOnly(12));
                    }

                    if (strValue.ToLower() == "@longguid()")
                        strValue = strValue.ToLower().Replace("@longguid()", System.Guid.NewGuid().ToString());
                    else if (strValue.ToLower() == "@longguid")
                        strValue = strValue.ToLower().Replace("@longguid", System.Guid.NewGuid().ToString());
                    else if (strValue.ToLower() == "@getlongguid()")
                        strValue = strValue.ToLower().Replace("@getlongguid()", System.Guid.NewGuid().ToString());
                    else
                    {
                        if (strValue.IndexOf("@GetLongGuid()") >= 0)
                            strValue = strValue.Replace("@GetLongGuid()", System.Guid.NewGuid().ToString());
                        if (strValue.IndexOf("@LongGuid()") >= 0)
                            strValue = strValue.Replace("@LongGuid()", System.Guid.NewGuid().ToString());
                    }

                    if (strValue.IndexOf("@GetCurrentDate()") >= 0)
                        strValue = strValue.Replace("@GetCurrentDate()", DateTime.Now.Date.ToShortDateString());

                    if (strValue.IndexOf("@Now()") >= 0)
                        strValue = strValue.Replace("@Now()", DateTime.Now.Date.ToShortDateString());

                    //  get server date
                    if (strValue.IndexOf("@GetServerDate()") >= 0)
                        strValue = strValue.Replace("@GetServerDate()", DataSetFactory.ExecuteScalar<DateTime>(
                                                                "SELECT GETDATE()", null).ToShortDateString());
                    //  get transaction date
                    if (strValue.IndexOf("@GetTransactionDate()") >= 0)
                        strValue = strValue.Replace("@GetTransactionDate()", DataSetFactory.ExecuteScalar<string>(
                                                            "SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC", null));

                    if (strValue.IndexOf("@GetMonthBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetMonthBeg()", myDate.ecToMonthBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetMonthEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetMonthEnd()", myDate.ecToMonthEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousMonthBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousMonthBeg()", myDate.ecToPreviousMonthBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousMonthEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousMonthEnd()", myDate.ecToPreviousMonthEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetLast30Days()") >= 0)
                    {
                        strValue = strValue.Replace("@GetLast30Days()", DataSetFactory.ExecuteScalar<DateTime>(
                                                                "SELECT GETDATE()-30", null).ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetQuarterBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetQuarterBeg()", myDate.ecToQuarterBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetQuarterEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetQuarterEnd()", myDate.ecToQuarterEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousQuarterBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousQuarterBeg()", myDate.ecToPreviousQuarterBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousQuarterEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousQuarterEnd()", myDate.ecToPreviousQuarterEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetYearBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetYearBeg()", myDate.ecToYearBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetYearEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetYearEnd()", myDate.ecToYearEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousYearBeg()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousYearBeg()", myDate.ecToPreviousYearBeg().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetPreviousYearEnd()") >= 0)
                    {
                        DateTime myDate = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetPreviousYearEnd()", myDate.ecToPreviousYearEnd().ToShortDateString());
                    }

                    if (strValue.IndexOf("@GetCurrentYear()") >= 0)
                    {
                        DateTime dc = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetCurrentYear()", dc.Year.ToString());
                    }

                    if (strValue.IndexOf("@GetCurrentMonth()") >= 0)
                    {
                        DateTime dc = DateTime.Now.Date;
                        strValue = strValue.Replace("@GetCurrentMonth()", dc.Month.ToString().PadLeft(2, '0'));
                    }

                    //  Get Computer Name
                    if (strValue.IndexOf("@GetPCName()") >= 0)
                        strValue = strValue.Replace("@GetPCName()", System.Environment.MachineName);

                    //  Get Host Name
                    if (strValue.IndexOf("@GetHostName()") >= 0)
                        strValue = strValue.Replace("@GetHostName()", Dns.GetHostEntry("localhost").HostName);

                    // Get Current Environment variable
                    if (strValue.IndexOf("@GetEnvironmentVariable()") >= 0)
                        strValue = strValue.Replace("@GetEnvironmentVariable()", Environment.GetEnvironmentVariable("COMPUTERNAME"));

                    //  get saved guid : Application Guid
                    if (strValue.IndexOf("@GetSavedGuid()") >= 0)
                    {
                        strValue = strValue.Replace("@GetSavedGuid()", Properties.Settings.Default.Guid);
                    }

                    //  get saved long guid
                    if (strValue.IndexOf("@GetSavedLongGuid()") >= 0)
                    {
                        strValue = strValue.Replace("@GetSavedLongGuid()", Properties.Settings.Default.LongGuid);
                    }

                    // Get Current OTP (One Time Password) : 6 numeric digits
                    if (strValue.ToLower() == "@otp()")
                        strValue = strValue.ToLower().Replace("@otp()", ecFunction.GenerateOTP(6));
                    else if (strValue.ToLower() == "@getotp()")
                        strValue = strValue.ToLower().Replace("@getotp()", ecFunction.GenerateOTP(6));
                    else if (strValue.ToLower() == "@otp")
                        strValue = strValue.ToLower().Replace("@otp", ecFunction.GenerateOTP(6));
                }
                return strValue;

            }
            catch 
            {
                return strValue;
            }
        }

        public static string ecCastToFloorValidate(this string strSqlStatement)
        {
            while (strSqlStatement.IndexOf("CastToFloor(") >= 0)
            {
                int intIdx = strSqlStatement.IndexOf("CastToFloor(");
                string tmpSqlText = strSqlStatement.Substring(intIdx);
                string tmp1 = tmpSqlText.Substring(0, tmpSqlText.IndexOf(")") + 1);
                string tmp2 = tmp1.Substring(tmp1.IndexOf("(") + 1, tmp1.IndexOf(")") - tmp1.IndexOf("(") - 1);
                tmp2 = "cast(floor(cast(" + tmp2 + " as float)) as datetime)";
                strSqlStatement = strSqlStatement.Replace(tmp1, tmp2);
            }
            return strSqlStatement;
        }

        public static void ecAddStringArrayValuesToArrayListOnControlTagHashTable(this Control control, string hashKey, params string[] hashValue)
        {
            Hashtable controlTag = new Hashtable();
            ArrayList hashValueList=new ArrayList();

            if (control.Tag != null)
                controlTag = (Hashtable)control.Tag;

            if (controlTag.Contains(hashKey))
                hashValueList = (ArrayList)controlTag[hashKey];

            string[] temp = new string[hashValue.Length];  
            for (int i = 0; i < temp.Length; i++)
                temp[i] = hashValue[i];            
            hashValueList.Add(temp);
            controlTag[hashKey] = hashValueList;
            control.Tag = controlTag;     
        }

        public static string ecGetArrayListValue(this ArrayList aList, int rowIdx, int colIdx)
        {
            if (aList != null)
                return ((string[])aList[rowIdx])[colIdx];
            else
                return null;
        }

        public static string ecToString(this string[] aString, string delimitedWith)
        {
            string strRetValue = null;
            for (int Idx = 0; Idx < aString.Length; Idx++)
            {
                if (strRetValue != null)
                    strRetValue = strRetValue + delimitedWith + aString[Idx].ToString().Trim();
                else
                    strRetValue = aString[Idx];
            }
            return strRetValue;
        }

        public static string ecPlusOne(this string numString)
        {
            int numInt = Convert.ToInt32(numString);
            int numInt1 = numInt + 1;

            return numString.Replace(numInt.ToString().Trim(), numInt1.ToString().Trim());
        }

        public static string ecAddToAlphaNumericString(this string alphaNumeric, int valueToAdd)
        {

            int intStart = -1;
            int intEnd = 0;

            for (int i = 0; i < alphaNumeric.Length; i++)
            {
                if (alphaNumeric.Substring(i, 1).ecIsNumber())
                {
                    if (intStart == -1)
                    {
                        intStart = i;
                        intEnd = i;
                    }
                    else
                        intEnd = i;
                }
                else
                    if(intStart != -1)
                        break;

            }

            string tmpVal=alphaNumeric.Substring(intStart, (intEnd-intStart+1));
            int intTmpValue=tmpVal.ecToNumber<int>() + valueToAdd;
            string newValue=intTmpValue.ToString().Trim();

            alphaNumeric = alphaNumeric.Replace(tmpVal, newValue);
            return alphaNumeric;
        }
        
        public static string ecGetFileExtension(this string fullPath)
        {
            if (fullPath !=null && fullPath.Length > 0)
            {
                string tmpSt = FileName(fullPath);
                int charPosition;
                charPosition = tmpSt.LastIndexOf(".");
                if (charPosition > 0)
                {
                    return tmpSt.Substring(charPosition + 1);
                }
            }

            return string.Empty;
        }

        public static string ecReplaceFileExtension(this string fullPath, string newFileExt)
        {
            if (fullPath != null && fullPath.Length > 0)
            {
                string tmpSt = FileName(fullPath);
                int charPosition;
                charPosition = tmpSt.LastIndexOf(".");
                if (charPosition > 0)
                {
                    return fullPath.Replace(tmpSt.Substring(charPosition + 1), newFileExt);
                }
            }

            return fullPath + "." + newFileExt;
        }

        public static string FileName(string fullPath)
        {
            if (fullPath != null)
            {
                int charPosition = fullPath.LastIndexOf("\\");
                if (charPosition > 0)
                {
                    return fullPath.Substring(charPosition + 1);
                }
            }

            return fullPath;
        }

        public static void ecAddItemList(this ListBox listBoxObject, params string[] itemList)
        {
            if (itemList == null)
                return;

            if (itemList.Length == 0)
                return;

            for (int m = 0; m < itemList.Length; m++)
                listBoxObject.Items.Insert(listBoxObject.Items.Count, itemList[m]);
              
        }

        public static bool ecToBool(this string str)
        {
            if (str == null || str == "")
                return false;

            try
            {
                if(str.Trim() == "1" || str.ToLower() == "true" || str.ToLower() =="yes" || str.ToLower() == "y")
                    return true;
               
                return (bool)Convert.ChangeType(str, typeof(bool));
            }
            catch
            {
                return false;
            }

        }

        public static void ecAddItems(this ComboBox comboBoxObject, params string[] itemList)
        {
            for (int m = 0; m < itemList.Length; m++)
                comboBoxObject.Items.Add(itemList[m].Trim());
        }

        public static void ecAddNewItemEntered(this ComboBox comboBoxObject)
        {
            if(comboBoxObject.Items.Count == 0)
                comboBoxObject.Items.Add(comboBoxObject.Text.Trim());
            else
            {
                if(comboBoxObject.Text.Trim().Length > 0 && comboBoxObject.Text.Trim() != comboBoxObject.Items[0].ToString().Trim())
                    comboBoxObject.Items.Insert(0, comboBoxObject.Text.Trim());
   
                //  limit to 30 items
                if (comboBoxObject.Items.Count > 30)
                    comboBoxObject.Items.RemoveAt(comboBoxObject.Items.Count - 1);
            }
       }

        public static void ecShowCrystalReportDocument2(this TabControl tabCtrl, CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument, string tabPageCaption)
        {
            CrystalDecisions.Windows.Forms.CrystalReportViewer cr = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            cr.Dock = System.Windows.Forms.DockStyle.Fill;
            
            cr.ReportSource = reportDocument;
  
            foreach (TabPage tp1 in tabCtrl.TabPages)
            {
                if (tp1.Text == "PrintPreview")
                {
                     tp1.Controls.Clear();
                     tp1.Controls.Add(cr);
                    break;
                }
            }

            if (!tabCtrl.Controls.ContainsKey("PrintPreview"))
            {
                tabCtrl.TabPages.Add("PrintPreview", "PrintPreview");
                tabCtrl.TabPages["PrintPreview"].Controls.Add(cr);
            }


            tabCtrl.SelectedTab = tabCtrl.TabPages["PrintPreview"];

        }

        public static string ecReplaceApplicationPath(this string str)
        {
            string appFolderPath = ecFunction.GetApplicationPath();
            string retVal = str.Replace("ApplicationPath", appFolderPath);
            retVal = retVal.Replace("AppPath", appFolderPath);
            return retVal;
        }

        public static char ecToChr(this string str)
        {
            char[] cArray = new char[1];
            cArray = str.Trim().ToCharArray(0, 1);
            return cArray[0];
        }

        public static bool ecIsDebit(this string strAccountColID)
        {
            bool blnDebit = false;
            switch (strAccountColID.Trim().ToUpper())
            {

                case "A":
                case "+":
                case "DEBIT":
                case "DR":
                    blnDebit = true;
                    break;
                default:
                    blnDebit = false;
                    break;
            }
            return blnDebit;
        }

        public static string ecToNumberFormat(this string NumValue)
        {
            if (NumValue == null || NumValue.Trim().Length == 0)
                NumValue = "0";

            double NewNumValue = (double)Convert.ChangeType(NumValue.Replace(",", ""), typeof(double));

            if (NewNumValue >= 1000 || NewNumValue <= -1000)
                return string.Format("{0:0,0.00}", NewNumValue);
            else
                return string.Format("{0:,0.00}", NewNumValue);
       }

        public static void ecAttachReportViewer(this TabControl tabControl1, string tabKey, string pageCollectionName, string pageCaption, CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer)
        {
            if (!tabControl1.TabPages.ContainsKey(tabKey))
                tabControl1.TabPages.Add(tabKey, "Print Preview");

            if (tabControl1.Controls[tabKey].Controls[pageCollectionName] == null)
                tabControl1.ecAddNewPageCollection(tabKey, pageCollectionName);

            TabPages.PageCollection findPageCollection = (TabPages.PageCollection)tabControl1.Controls[tabKey].Controls[pageCollectionName];

            reportViewer.Dock = DockStyle.Fill;
            if (pageCaption == null || pageCaption.Length == 0)
                pageCaption = "Preview " + findPageCollection.Count.ToString();

            findPageCollection.Add(new TabPages.TabPage(pageCaption, reportViewer, ""));

            findPageCollection.CurrentPage = findPageCollection[findPageCollection.Count - 1];
            tabControl1.SelectedTab = tabControl1.TabPages[tabKey];
           
        }

        public static void ecAttachReportViewer(this TabControl tabControl1, string tabKey, string pageCollectionName, string pageCaption, Control reportViewer)
        {
            if (!tabControl1.TabPages.ContainsKey(tabKey))
                tabControl1.TabPages.Add(tabKey, "Print Preview");

            if (tabControl1.TabPages[tabKey].Controls[pageCollectionName] == null)
                tabControl1.ecAddNewPageCollection(tabKey,pageCollectionName);

            TabPages.PageCollection findPageCollection = (TabPages.PageCollection)tabControl1.TabPages[tabKey].Controls[pageCollectionName];
            
            reportViewer.Dock = DockStyle.Fill;
            if (pageCaption == null || pageCaption.Length == 0)
                pageCaption = "Preview " + findPageCollection.Count.ToString();

            findPageCollection.Add(new TabPages.TabPage(pageCaption, reportViewer, ""));

            findPageCollection.CurrentPage = findPageCollection[findPageCollection.Count - 1];
            tabControl1.SelectedTab = tabControl1.TabPages[tabKey];

        }

        public static void ecAddNewPageCollection(this TabControl tabControl1, string tabKey, string pageCollectionName)
        {

            if (tabControl1.TabPages[tabKey].Controls[pageCollectionName] == null)
            {
                TabPages.PageCollection findPageCollection = new TabPages.PageCollection();
                findPageCollection.Name = pageCollectionName;
                findPageCollection.Dock = DockStyle.Fill;
                tabControl1.TabPages[tabKey].Controls.Add(findPageCollection);
            }
        }

        public static void ecAddPreviewTabPageWithSubPagesCloseButton(this TabControl tabControl1)
        {
            if (!tabControl1.TabPages.ContainsKey("PrintPreview"))
            {
                tabControl1.TabPages.Add("PrintPreview", "Print Preview");
            }

            if (tabControl1.Controls["PrintPreview"].Controls["PrintPreviewPage"] == null)
            {
                TabPages.PageCollection findPageCollection = (TabPages.PageCollection)tabControl1.Controls["PrintPreview"].Controls["PrintPreviewPage"];

                TabPages.PageCollection newPageCollection = new TabPages.PageCollection();
                newPageCollection.Name = "PrintPreviewPage";
                newPageCollection.Dock = DockStyle.Fill;
                tabControl1.TabPages["PrintPreview"].Controls.Add(newPageCollection);
            }
        }

        public static void ecShowCrystalReportDocument(this TabControl tabControl1, CrystalDecisions.CrystalReports.Engine.ReportDocument reportDocument, string tabPageCaption)
        {
            if (!tabControl1.TabPages.ContainsKey("PrintPreview"))
                tabControl1.ecAddPreviewTabPageWithSubPagesCloseButton();
            
            TabPages.PageCollection pageDocument = (TabPages.PageCollection)tabControl1.Controls["PrintPreview"].Controls["PrintPreviewPage"];
            if (tabPageCaption == null || tabPageCaption.Length == 0)
                tabPageCaption = "Preview " + pageDocument.Count.ToString().Trim().ecPlusOne();

            CrystalDecisions.Windows.Forms.CrystalReportViewer cr = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            cr.Dock = System.Windows.Forms.DockStyle.Fill;
            cr.ReportSource = reportDocument;

            pageDocument.Add(new TabPages.TabPage(tabPageCaption, cr, ""));
            pageDocument.CurrentPage = pageDocument[pageDocument.Count - 1];
            tabControl1.SelectedTab = tabControl1.TabPages["PrintPreview"];
        }

        public static void ecShowReportDocumentInsidePrintPreviewTabPage(this TabControl tabControl1, string tabPageCaption, string reportPath,string tableName, DataTable dataSource, params string[] reportParams)
        {
            if (!tabControl1.TabPages.ContainsKey("PrintPreview"))
                tabControl1.ecAddPreviewTabPageWithSubPagesCloseButton();

            TabPages.PageCollection pageDocument = (TabPages.PageCollection)tabControl1.Controls["PrintPreview"].Controls["PrintPreviewPage"];
            if (tabPageCaption == null || tabPageCaption.Length == 0)
                tabPageCaption = "Preview " + pageDocument.Count.ToString().Trim().ecPlusOne();

            Microsoft.Reporting.WinForms.ReportViewer reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            pageDocument.Add(new TabPages.TabPage(tabPageCaption, reportViewer, ""));
            pageDocument.CurrentPage = pageDocument[pageDocument.Count - 1];
            tabControl1.SelectedTab = tabControl1.TabPages["PrintPreview"];

            //  load the rdlc as xml to modify it before loading the report definition
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(reportPath.ecReplaceGlobalVariables());
            xdoc.ecFindAndReplace("Textbox", "textbox4", "Value", "newValue");

            var byteArray = Encoding.UTF8.GetBytes(xdoc.OuterXml);
            var memoryStream = new MemoryStream(byteArray);
            reportViewer.LocalReport.LoadReportDefinition(memoryStream);

            reportViewer.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;

            Microsoft.Reporting.WinForms.ReportParameter[] reportParameter = new Microsoft.Reporting.WinForms.ReportParameter[2];
            reportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("CoID", "001");
            reportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("CoName", "valtavia");
            reportViewer.LocalReport.SetParameters(reportParameter);

            reportViewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(tableName, dataSource));
            reportViewer.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1_SLDetail", dataSource));
            reportViewer.RefreshReport();
        }

        private static void LocalReport_SubreportProcessing(object sender, Microsoft.Reporting.WinForms.SubreportProcessingEventArgs e)
        {            
            e.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1"));
        }

        public static bool ecIsRdlc(this string reportType)
        {
            bool blnRdlc;
            switch (reportType.Trim().ToLower())
            {
                case "rs":
                case "rdlc":
                case "reporting serices-client":
                case "reportingservices-client":
                    blnRdlc = true;
                    break;
                default:
                    blnRdlc = false;
                    break;
            }
            return blnRdlc;
        }

        public static bool ecIsCrystalReports(this string reportType)
        {
            bool blnRetVal;

            switch (reportType.Trim().ToLower())
            {
                case "cr":
                case "crystalreports":
                case "crystalreport":
                case "crystal reports":
                case "rpt":
                    blnRetVal = true;
                    break;
                default:
                    blnRetVal = false;
                    break;
            }

            return blnRetVal;
        }

        public static bool ecIsExcelFile(this string filePath)
        {
            bool blnExcel;
            string fileExt = filePath;
            if(filePath.IndexOf(".") > 0)
                fileExt=filePath.ecGetFileExtension();

            switch (fileExt.Trim().ToLower())
            {
                case "xl":
                case "xls":
                case "xlsx":
                case "xlsm":
                case "excel":
                case "xltx":
                    blnExcel = true;
                    break;
                default:
                    blnExcel = false;
                    break;
            }

            return blnExcel;
        }

        public static bool ecIsWordFile(this string filePath)
        {
            bool blnWord;
            string fileExt = filePath;
            if (filePath.IndexOf(".") > 0)
                fileExt = filePath.ecGetFileExtension();

            switch (fileExt.Trim().ToLower())
            {
                case "doc":
                case "docx":
                case "docm":
                case "word":
                case "dotx":
                    blnWord = true;
                    break;
                default:
                    blnWord = false;
                    break;
            }

            return blnWord;
        }

        public static bool ecIsPdfFile(this string filePath)
        {
            bool blnPdf;
            string fileExt = filePath;
            if (filePath.IndexOf(".") > 0)
                fileExt = filePath.ecGetFileExtension();

            switch (fileExt.Trim().ToLower())
            {
                case "pd":
                case "pdf":
                case "pdffile":
                case "pdf file":
                    blnPdf = true;
                    break;
                default:
                    blnPdf = false;
                    break;
            }

            return blnPdf;
        }

        public static bool ecIsFlexPivot(this string reportType)
        {
            bool blnPivot;
            switch (reportType.Trim().ToLower())
            {
                case "fp":
                case "flexpivot":
                case "c1pivot":
                case "olapx":
                    blnPivot = true;
                    break;
                default:
                    blnPivot = false;
                    break;
            }
            return blnPivot;
        }

        public static bool ecIsFlexReport(this string reportType)
        {
            bool blnFlexReport;
            switch (reportType.Trim().ToLower())
            {
                case "flexreport":
                case "flxr":
                case "fr":
                    blnFlexReport = true;
                    break;
                default:
                    blnFlexReport = false;
                    break;
            }
            return blnFlexReport;
        }

        public static bool ecIsHTMLFile(this string filePath)
        {
            bool blnPdf;
            string fileExt = filePath;
            if (filePath.IndexOf(".") > 0)
                fileExt = filePath.ecGetFileExtension();

            switch (fileExt.Trim().ToLower())
            {
                case "chm":
                case "html":
                case "htm":
                    blnPdf = true;
                    break;
                default:
                    blnPdf = false;
                    break;
            }

            return blnPdf;

        }

        public static bool ecIsDicomFile(this string filePath)
        {
            bool blnDCM;
            string fileExt = filePath;
            if (filePath.IndexOf(".") > 0)
                fileExt = filePath.ecGetFileExtension();

            switch (fileExt.Trim().ToLower())
            {
                case "dicom":
                case "dcm":
                    blnDCM = true;
                    break;
                default:
                    blnDCM = false;
                    break;
            }

            return blnDCM;
        }

        public static bool ecIsUserTrailColumn(this string colName)
        {
            //  change to lower-case
            colName = colName.ToLower();
            if (colName == "createdby")
                return true;
            else if (colName == "datecreated")
                return true;
            else if (colName == "modifiedby")
                return true;
            else if (colName == "datemodified")
                return true;
            else if (colName == "overruledby")
                return true;
            else if (colName == "dateoverruled")
                return true;
            else
                return false;
       }

        public static string ecGetReportTemplateFileExtension(this string reportType)
        {
            string fileExt = string.Empty;

            if (reportType.ecIsPdfFile())
                fileExt = "pdf";
            else if (reportType.ecIsRdlc())
                fileExt = "rdlc";
            else if (reportType.ecIsExcelFile())
                fileExt = "xlsx";
            else if (reportType.ecIsCrystalReports())
                fileExt = "rpt";

            return fileExt;
        }

        public static string[] ecGetReportParameterValues(this Microsoft.Reporting.WinForms.ReportParameter reportParam)
        {
            string[] retValue = null;
            if (reportParam != null)
            {
                if (reportParam.Values.Count > 0)
                    for (int i = 0; i < reportParam.Values.Count; i++)
                        if (reportParam.Values[i] != null && reportParam.Values[i].Length > 0)
                            retValue = retValue.ecAppendStringArray(new string[] { reportParam.Values[i] });
            }
            return retValue;
        }

        public static byte[] ecToByte(this string filePath)
        {
            filePath = filePath.ecReplaceGlobalVariables().ecReplaceSpecialVariables();
            filePath = filePath.ecToNewFilePath(filePath);
            try
            {
                FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                Byte[] hasil = new Byte[fs.Length];
                fs.Read(hasil, 0, Convert.ToInt32(fs.Length));
                fs.Close();
                return hasil;
            }
            catch
            {
                return null;
            }
        }

        public static byte[] ecToByte(this DataRow dr, string colName)
        {
            try
            {
                return (byte[])dr[colName];
            }
            catch
            {
                return null;
            }

        }

        public static byte[] ecToByteArray(this System.Drawing.Image imageIn)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
                return ms.ToArray();
            }
        }

        public static string ecGetRelativeColumnName(this string relativeName)
        {
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);

            string columnName = string.Empty;

            string[] relName = relativeName.ecToStringArray('.', true, true);
            if (relName.Length == 2)
                columnName = relName[1];
            else if (relName.Length == 3 && relName[2].ToString().ecIsConvertibleToNumericType())
                columnName = relName[1];
            else if (relName.Length == 3 && relName[1].ToString().ecIsConvertibleToNumericType())
                columnName = relName[2];
            else if (relName.Length == 3)
                columnName = relName[1];
            else if (relName.Length == 4)
                columnName = relName[1];
            else
                columnName = relativeName;

            return columnName;
        }

        public static int ecGetRelativeRowIndex(this string relativeName)
        {
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);

            int rowIndex = 0;

            string[] relName = relativeName.ecToStringArray('.', true, true);

            if (relName.Length == 3 && relName[2].ToString().ecIsConvertibleToNumericType())
                rowIndex = relName[1].ecToNumber<int>();
            else if (relName.Length == 3 && relName[1].ToString().ecIsConvertibleToNumericType())
                rowIndex = relName[2].ecToNumber<int>();

            return rowIndex;
        }

        public static string ecGetRelativeTableName(this string relativeName)
        {
            if (relativeName.Length > 6 && relativeName.Substring(0, 6).ToLower() == "table.")
                relativeName = relativeName.Substring(6);

            string[] relName = relativeName.ecToStringArray('.', true, true);
  
            return relName[0];
        }

        public static bool ecSaveToFile(this byte[] objData, string filePath)
        {
            //  create folder if directory not exist
            bool blnRetVal = false;

            try
            {
                bool exists = System.IO.Directory.Exists(Path.GetDirectoryName(filePath));
                if (!exists)
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                fs.Write(objData, 0, objData.Length);
                fs.Close();
                blnRetVal = true;
            }
            catch (Exception x1)
            {
                MessageBox.Show(x1.Message);
            }
            return blnRetVal;
        }

        public static FileStream ecToFileStream(this string filePath)
        {

            try
            {
                filePath = filePath.ecToNewFilePath(filePath);
                return new FileStream(filePath, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                return null;
            }
        }

        public static System.Drawing.Image ecToImage(this string filePath)
        {
            System.Drawing.Image imgTemp = null;
            try
            {
                imgTemp = System.Drawing.Image.FromFile(filePath.ecToNewFilePath(filePath));
            }
            catch (Exception)
            {
                imgTemp = null;
            }

            return imgTemp;

        }

        public static System.Drawing.Image ecToImage(this byte[] byteImage)
        {
            System.Drawing.Image imgTemp = null;
            try
            {
                if (byteImage != null)
                {
                    using (MemoryStream stream1 = new MemoryStream(byteImage))
                    {
                        imgTemp = System.Drawing.Image.FromStream(stream1);
                        return imgTemp;
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }

        public static Stream ecToStream(this byte[] bytes)
        {
            return new MemoryStream(bytes);
        }

        public static bool ecIsMultipleSelectionMaskedValue(this string strValue)
        {
            if (strValue == ecFunction.GetMultipleSelectionMask())
                return true;

            return false;
        }

        /// <summary>
        /// Special case: in the Parser, "`" (accent) char is treated as a single quote "'"
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ecConvertSqlWhereInToParserFormat(this string str)
        {
            //  convert to Parser Format
            str = str.Replace("'", "\\'");
            return str;

        }

        public static string ecToSqlWhereInAddDefaultForNoRecord(this string str, string defaultForNoRecord)
        {
            // If the parameter value is empty and the DefaultForNoRecord is "ALL", the value is then replaced by ('') or 1=1
            if (defaultForNoRecord != null)
            {
                if (defaultForNoRecord.Trim().ToLower() == "all" || defaultForNoRecord.Trim().ToLower() == "defaultall")
                    if (str.Length == 0 || str == "('')")
                        str = "('') OR 1=1 ";
            }

            return str;
        }

        public static bool ecIsSqlWhereInPropertyType(this string str)
        {
            if (str != null)
            {
                str = str.ToLower().Trim();
                if (str == "values" || str == "sqlvalues" || str == "sqlvalue")
                    return true;
            }

            return false;
        }

        public static bool ecIsParserPropertyType(this string str)
        {
            if (str != null)
            {
                str = str.ToLower().Trim();
                if (str == "parservalue" || str=="parservalues")
                    return true;
            }

            return false;
        }

        public static void ecAddControl(this Control container, string splitterPanel, string controlName, string controlTypeOf, string orientationType, string DockStyle, 
                    double splitterDistance, int height, int width, 
                    string tabAlignment, string tabTextOrientation, string tabStringAlignment, string tabSizeMode, bool canMoveTab, bool canCloseTab, 
                    bool multiLine, bool autoHiding, string visualStyle, string tabLayout, object tabImageFileStream = null)
        {
            Control ctr = null;

            switch (controlTypeOf.Trim().ToLower())
            {
                case "splitcontainer":
                    SplitContainer control1 = new SplitContainer();
                    if (orientationType.ToLower().Trim().Substring(0, 1) == "h")
                    {
                        control1.Orientation = System.Windows.Forms.Orientation.Horizontal;
                        if (splitterDistance != 0)
                            control1.SplitterDistance = (control1.Height * splitterDistance).ToString().ecToNumber<int>();
                    }
                    else
                    {
                        control1.Orientation = System.Windows.Forms.Orientation.Vertical;
                        if (splitterDistance != 0)
                            control1.SplitterDistance = (control1.Width * splitterDistance).ToString().ecToNumber<int>();
                    }

                    ctr = control1;
                    break;
                case "c1splitcontainer":
                case "c_splitcontainer":
                    C1.Win.C1SplitContainer.C1SplitContainer control2 = new C1.Win.C1SplitContainer.C1SplitContainer();
                    ctr = control2;
                    break;
                case "c1splitterpanel":
                case "c_splitterpanel":
                    C1.Win.C1SplitContainer.C1SplitterPanel control3 = new C1.Win.C1SplitContainer.C1SplitterPanel();
                    control3.Collapsible = true;
                    control3.SizeRatio = height;
                    ctr = control3;
                    break;
                case "c1truedbgrid":
                case "c_truedbgrid":
                case "c_grid":
                case "grid":
                    if (!(container is C1.Win.C1Command.C1DockingTabPage) && tabAlignment != "N")
                    {
                        container.ecAddControl("", container.Name + "tabpage1", "c1dockingtabpage", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted docking tab page becomes the container of the grid
                        container = container.FindControlRecursively(container.Name + "tabpage1");                          
                    }

                    C1.Win.C1TrueDBGrid.C1TrueDBGrid control4 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
                    ctr = control4;                        
                    break;

                case "excelviewer":
                    if (!(container is C1.Win.C1Command.C1DockingTabPage) && tabAlignment != "N")
                    {
                        container.ecAddControl("", container.Name + "tabpage1", "c1dockingtabpage", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted docking tab page becomes the container of the viewer
                        container = container.FindControlRecursively(container.Name + "tabpage1");
                    }

                    ExcelViewer.ExcelViewer aspectControl1 = new ExcelViewer.ExcelViewer();
                    ctr = aspectControl1;
                    break;

                case "c1flexgrid":
                case "flexgrid":
                    if (!(container is C1.Win.C1Command.C1DockingTabPage) && tabAlignment != "N")
                    {
                        container.ecAddControl("", container.Name + "tabpage1", "c1dockingtabpage", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted docking tab page becomes the container of the grid
                        container = container.FindControlRecursively(container.Name + "tabpage1");
                    }

                    C1.Win.C1FlexGrid.C1FlexGrid control5 = new C1.Win.C1FlexGrid.C1FlexGrid();
                    ctr = control5;
                    break;
                case "inputpanel":
                case "c1inputpanel":
                case "c_inputpanel":
                    if (!(container is C1.Win.C1Command.C1DockingTabPage) && tabAlignment != "N")
                    {

                        string strTabControlName=string.Empty;
                        int intConNo = controlName.ecGetNumberFromStr(true, true);
                        if(intConNo>0)
                            strTabControlName = intConNo.ToString();

                        container.ecAddControl("", "Input" + strTabControlName, "c1dockingtabpage", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted docking tab page becomes the container of the input panel
                        container = container.FindControlRecursively("Input" + strTabControlName);
                    }
                        
                    C1.Win.C1InputPanel.C1InputPanel control6 = new C1.Win.C1InputPanel.C1InputPanel();
                    control6.BorderThickness = 1;
                    ctr = control6;
                    break;

                case "c_flexchart":
                case "c1flexchart":
                case "flexchart":
                    C1.Win.Chart.FlexChart control7 = new C1.Win.Chart.FlexChart();
                    ctr = control7;
                    break;

                case "c_flexpie":
                case "c1flexpie":
                case "flexpie":
                    C1.Win.Chart.FlexPie control8 = new C1.Win.Chart.FlexPie();
                    ctr = control8;
                    break;

                case "label":
                    Label control9 = new Label();
                    ctr = control9;
                    break;
                case "textbox":
                    TextBox control10 = new TextBox();
                    ctr = control10;
                    break;
                case "tabcontrol":
                    TabControl control11 = new TabControl();
                    ctr = control11;
                    break;
                case "tabpage":
                    TabPage control12 = new TabPage(controlName);
                    ctr = control12;
                    break;
                case "datatimepicker":
                    DateTimePicker control13 = new DateTimePicker();
                    ctr = control13;
                    break;
                case "c1dockingtab":
                case "c_dockingtab":                    
                    if (container is System.Windows.Forms.SplitterPanel || container is C1.Win.C1SplitContainer.C1SplitterPanel )
                    {
                        container.ecAddControl("", container.Name + "x1", "C1CommandDock", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted command dock becomes the container of the docking tab
                        container = container.FindControlRecursively(container.Name + "x1");
                        
                    }

                    C1.Win.C1Command.C1DockingTab control14 = new C1.Win.C1Command.C1DockingTab();
                    control14.ShowTabs = true;
                    control14.CanMoveTabs = canMoveTab;
                    control14.CanCloseTabs = canCloseTab;
                    control14.MultiLine = multiLine;
                    control14.AutoHiding = autoHiding;
                    control14.CanAutoHide = autoHiding;
                    control14.ShowTabList = !multiLine;

                    if (tabAlignment == "Top" || tabAlignment == "T")
                        control14.Alignment = System.Windows.Forms.TabAlignment.Top;
                    else if (tabAlignment == "Bottom" || tabAlignment == "B")
                        control14.Alignment = System.Windows.Forms.TabAlignment.Bottom;
                    else if (tabAlignment == "Left" || tabAlignment == "L")
                        control14.Alignment = System.Windows.Forms.TabAlignment.Left;
                    else
                        control14.Alignment = System.Windows.Forms.TabAlignment.Right;

                    if (tabTextOrientation == "Horizontal" || tabTextOrientation == "H")
                        control14.TextDirection = C1.Win.C1Command.TabTextDirectionEnum.Horizontal;
                    else if (tabTextOrientation == "VerticalLeft" || tabTextOrientation == "L")
                        control14.TextDirection = C1.Win.C1Command.TabTextDirectionEnum.VerticalLeft;
                    else
                        control14.TextDirection = C1.Win.C1Command.TabTextDirectionEnum.VerticalRight;

                    if (tabStringAlignment == "Center" || tabStringAlignment == "C")
                        control14.AlignTabs = System.Drawing.StringAlignment.Center;
                    else if (tabStringAlignment == "Far" || tabStringAlignment == "F")
                        control14.AlignTabs = System.Drawing.StringAlignment.Far;
                    else
                        control14.AlignTabs = System.Drawing.StringAlignment.Near;

                    if (tabSizeMode == "FillToEnd" || tabSizeMode == "E")
                        control14.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.FillToEnd;
                    else if (tabSizeMode == "Fit" || tabSizeMode == "F")
                        control14.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
                    else if (tabSizeMode == "Normal" || tabSizeMode == "N")
                        control14.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Normal;
                    else if (tabSizeMode == "User" || tabSizeMode == "U")
                        control14.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.User;

                    if (tabLayout == "TextAbove" || tabLayout == "A" || tabLayout == "T")
                        control14.TabLayout = C1.Win.C1Command.ButtonLayoutEnum.TextAbove;
                    else if (tabLayout == "TextBelow" || tabLayout == "B")
                        control14.TabLayout = C1.Win.C1Command.ButtonLayoutEnum.TextBelow;
                    else if (tabLayout == "TextOnLeft" || tabLayout == "L")
                        control14.TabLayout = C1.Win.C1Command.ButtonLayoutEnum.TextOnLeft;
                    else if (tabLayout == "TextOnRight" || tabLayout == "R")
                        control14.TabLayout = C1.Win.C1Command.ButtonLayoutEnum.TextOnRight;

                    if (visualStyle == "Office2010Black" || visualStyle == "A")
                        control14.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Black;
                    else if (visualStyle == "Office2010Blue" || visualStyle == "B")
                        control14.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
                    else if (visualStyle == "Office2010Silver" || visualStyle == "S")
                        control14.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Silver;
                    else if (visualStyle == "Classic" || visualStyle == "C")
                        control14.VisualStyle = C1.Win.C1Command.VisualStyle.Classic;
                    else
                        control14.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;

                    ctr = control14;
                    break;

                case "c1commanddock":
                case "c1_commanddock":                   
                    C1.Win.C1Command.C1CommandDock control15 = new C1.Win.C1Command.C1CommandDock();
                    control15.DockingStyle = C1.Win.C1Command.DockingStyle.Fill;                    
                    control15.Visible = true;

                    ctr = control15;
                    break;

                case "c1dockingtabpage":
                case "c_dockingtabpage":
                    //  add a docking tab if parent is not the right container
                    if (!(container is C1.Win.C1Command.C1DockingTab))
                    {
                        container.ecAddControl("", container.Name + "dockingtab1", "c1dockingtab", "H", "F", 0, 0, 0, tabAlignment, tabTextOrientation, tabStringAlignment, tabSizeMode, canMoveTab, canCloseTab, multiLine, autoHiding, visualStyle, tabLayout, tabImageFileStream);

                        //  the newly inserted docking tab becomes the container of the tab page
                        container = container.FindControlRecursively(container.Name + "dockingtab1");       
                    }

                    C1.Win.C1Command.C1DockingTabPage control16 = new C1.Win.C1Command.C1DockingTabPage();
                    control16.Text = controlName;
                    try
                    {
                        if (tabImageFileStream != null && tabImageFileStream.ToString().Length > 0)
                            control16.Image = ecFunction.ConvertToImage((byte[])tabImageFileStream);
                    }
                    catch
                    { 
                    }

                    ctr = control16;
                    break;
            }

            ctr.Name = controlName;
            if (height > 0)
                ctr.Height = height;
            if (width > 0)
                ctr.Width = width;

            if (DockStyle == "Fill" || DockStyle == "F")
                ctr.Dock = System.Windows.Forms.DockStyle.Fill;
            else if (DockStyle == "Left" || DockStyle == "L")
            {
                if (controlTypeOf.Trim().ToLower() == "c1splitterpanel")
                {
                    C1.Win.C1SplitContainer.C1SplitterPanel l = new C1.Win.C1SplitContainer.C1SplitterPanel();
                    l = (C1.Win.C1SplitContainer.C1SplitterPanel)ctr;
                    l.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Left;
                }
                else
                    ctr.Dock = System.Windows.Forms.DockStyle.Left;

            }
            else if (DockStyle == "Right" || DockStyle == "R")
            {
                if (controlTypeOf.Trim().ToLower() == "c1splitterpanel" || controlTypeOf.Trim().ToLower() == "c_splitterpanel")
                {
                    C1.Win.C1SplitContainer.C1SplitterPanel r = new C1.Win.C1SplitContainer.C1SplitterPanel();
                    r = (C1.Win.C1SplitContainer.C1SplitterPanel)ctr;
                    r.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Right;
                }
                else
                    ctr.Dock = System.Windows.Forms.DockStyle.Right;

            }
            else if (DockStyle == "Top" || DockStyle == "T")
            {
                if (controlTypeOf.Trim().ToLower() == "c1splitterpanel" || controlTypeOf.Trim().ToLower() == "c_splitterpanel")
                {
                    C1.Win.C1SplitContainer.C1SplitterPanel t = new C1.Win.C1SplitContainer.C1SplitterPanel();
                    t = (C1.Win.C1SplitContainer.C1SplitterPanel)ctr;
                    t.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Top;
                }
                else
                    ctr.Dock = System.Windows.Forms.DockStyle.Top;
            }
            else if (DockStyle == "Bottom" || DockStyle == "B")
            {
                if (controlTypeOf.Trim().ToLower() == "c1splitterpanel" || controlTypeOf.Trim().ToLower() == "c_splitterpanel")
                {
                    C1.Win.C1SplitContainer.C1SplitterPanel b = new C1.Win.C1SplitContainer.C1SplitterPanel();
                    b = (C1.Win.C1SplitContainer.C1SplitterPanel)ctr;
                    b.Dock = C1.Win.C1SplitContainer.PanelDockStyle.Bottom;
                }
                else
                    ctr.Dock = System.Windows.Forms.DockStyle.Bottom;
            }

            if (container is SplitContainer)
            {
                SplitContainer split2 = (SplitContainer)container;
                if (splitterPanel.ToLower().Trim() == "1" || splitterPanel.ToLower().Trim() == "panel1")
                    split2.Panel1.Controls.Add(ctr);
                else
                    split2.Panel2.Controls.Add(ctr);
            }
            else if (container is C1.Win.C1SplitContainer.C1SplitContainer)
            {
                C1.Win.C1SplitContainer.C1SplitContainer split2 = (C1.Win.C1SplitContainer.C1SplitContainer)container;
                split2.Panels.Add((C1.Win.C1SplitContainer.C1SplitterPanel)ctr);
            }
            else if (container is C1.Win.C1SplitContainer.C1SplitterPanel && ctr is C1.Win.C1Command.C1CommandDock)
            {
                C1.Win.C1SplitContainer.C1SplitterPanel split2 = (C1.Win.C1SplitContainer.C1SplitterPanel)container;
                split2.Controls.Add((C1.Win.C1Command.C1CommandDock) ctr);
                ctr.Visible = true;
            }
            else if(container is C1.Win.C1Command.C1CommandDock && ctr is C1.Win.C1Command.C1DockingTab)
            {
                C1.Win.C1Command.C1CommandDock sf = (C1.Win.C1Command.C1CommandDock)container;
                sf.Visible = true;
                sf.AllowDrop = true;
                sf.AllowFloat = true;
                sf.AutoSize = true;
                sf.Controls.Add((C1.Win.C1Command.C1DockingTab) ctr);
                ctr.Visible = true;
            }
            else if (container is C1.Win.C1Command.C1DockingTab && ctr is C1.Win.C1Command.C1DockingTabPage)
            {
                C1.Win.C1Command.C1DockingTab split8 = (C1.Win.C1Command.C1DockingTab)container;
                split8.Visible = true;
                split8.Enabled = true;
                split8.TabPages.Add((C1.Win.C1Command.C1DockingTabPage)ctr);
                ctr.Visible = true;
            }
            else if (container is TabControl && ctr is TabPage)
            {
                TabControl split7 = (TabControl)container;
                split7.TabPages.Add((TabPage)ctr);
            }
            else
                container.Controls.Add(ctr);
             
        }

        public static bool ecIsTypeOfGrid(this string s)
        {
            if(s.ToLower().Trim() == "grid" || s.ToLower().Trim() == "c_grid" || s.ToLower().Trim() == "c1truedbgrid" || s.ToLower().Trim() == "c_truedbgrid")
                return true;

            return false;
        }

        public static bool ecIsTypeOfInputPanel(this string s)
        {
            if (s.ToLower().Trim() == "inputpanel" || s.ToLower().Trim() == "c1inputpanel" || s.ToLower().Trim() == "c_inputpanel")
                return true;

            return false;
        }

        public static string ecRemoveNonDigitChar(this string str)
        {
            string strRetVal = string.Empty;
            foreach (char c in str)
            {
                if (Char.IsDigit(c) || c == '.')
                    strRetVal += c.ToString();
            }

            return strRetVal;
        }
    
        public static int ecGetNumberFromStr(this string str)
        {
            string strRetVal = string.Empty;
            foreach (char c in str)
            {
                if (Char.IsDigit(c))
                    strRetVal += c.ToString();
            }

            return int.Parse(strRetVal);
        }

        public static int ecGetNumberFromStr(this string str, bool consecutiveOnly, bool fromRight)
        {
            string strRetVal = string.Empty;
            if (fromRight)
                str = str.ecReverse();

            if (consecutiveOnly)
            {
                foreach (char c in str)
                {
                    if (Char.IsDigit(c))
                        strRetVal += c.ToString();
                    else if (consecutiveOnly)
                        break;
                }
            }
            if (fromRight)
                strRetVal = strRetVal.ecReverse();

            if (strRetVal.Length > 0)
                return int.Parse(strRetVal);
            else
                return -1;
        }

        public static T ecGetNumberFromStr<T>(this string str, bool consecutiveOnly, bool fromRight)
        {
            string strRetVal = string.Empty;
            if (fromRight)
                str = str.ecReverse();

            if(consecutiveOnly)
            {
                foreach (char c in str)
                {
                    if (Char.IsDigit(c))
                        strRetVal += c.ToString();
                    else if(consecutiveOnly)
                        break;
                }
            }
            if (fromRight)
                strRetVal = strRetVal.ecReverse();

            if (strRetVal.Length > 0)
                if (typeof(T).Name.ToLower() == "string")
                    return (T)Convert.ChangeType(strRetVal, typeof(T));
                else if (typeof(T).Name.ToLower() == "int")                
                    return (T)Convert.ChangeType(strRetVal, typeof(T));
                else                 
                    return (T)Convert.ChangeType(strRetVal, typeof(T));
            else
                return default(T);
        }

        public static string ecRemoveNumberFromStr(this string str)
        {
            string strRetVal = string.Empty;
            foreach (char c in str)
            {
                if (!Char.IsDigit(c))
                    strRetVal += c.ToString();
            }

            return strRetVal;
        }

        public static string ecRemoveSpecialChar(this string str, char[] specialChars)
        {
            string newCommentText = str;
            for (int i = 0; i < specialChars.Length; i++)
                newCommentText = newCommentText.Replace(specialChars[i].ToString(), "");

            return newCommentText;
        }

        public static string ecRemoveAllSpecialChar(this string str)
        {
            return System.Text.RegularExpressions.Regex.Replace(str, "[^a-zA-Z0-9_ -]+", String.Empty);
        }

        public static string ecRemoveExtraWhiteSpaces(this string strValue)
        {
    
            while (strValue.IndexOf("  ") > 0)
                strValue = strValue.Replace("  ", " ");

            return strValue;
        }

        public static string ecGetExcelTableRange(this ExcelTable xlTable, out string startingAddress, out string endingAddress)
        {
            startingAddress = string.Empty;
            endingAddress = string.Empty;
            
            string retValue = string.Empty;	
            retValue = xlTable.Address.Address;
	        startingAddress =xlTable.Address.Start.Address;						
	        endingAddress = xlTable.Address.End.Address;	
            return retValue;
        }

        public static string ecGetExcelRangeStartingAddress(this string excelRange)
        {
            return excelRange.Substring(0, excelRange.IndexOf(":"));
        }

        public static string ecGetExcelRangeEndingAddress(this string excelRange)
        {
            return excelRange.Substring(excelRange.IndexOf(":") + 1);
        }
        
        public static string ecGetExcelTableRange(this ExcelTable xlTable, out int startingRow, out int endingRow)
        {            
            string startingAddress= string.Empty; 
            string endingAddress=string.Empty; 
            startingRow=0;
            endingRow=0;
            
            string retValue = xlTable.ecGetExcelTableRange(out startingAddress, out endingAddress);
	     
            if(startingAddress.Length<8)
                startingRow = startingAddress.ecGetNumberFromStr();
            else            	          	           
            	startingRow = startingAddress.Substring(0, 8).ecGetNumberFromStr();
      
            if(endingAddress.Length < 8)
               endingRow = endingAddress.ecGetNumberFromStr();
            else
                endingRow = endingAddress.Substring(0, 8).ecGetNumberFromStr();
        
            return retValue;
        }

        public static int ecGetExcelTableStartingColumn(this ExcelTable xlTable)
        {
            string startingAddress= string.Empty; 
            string endingAddress=string.Empty;
            xlTable.ecGetExcelTableRange(out startingAddress, out endingAddress);

            startingAddress = startingAddress.ecRemoveNumberFromStr();
        
            return startingAddress.ecConvertExcelColumnNameToColumnNumber();
        }

        public static int ecGetExcelTableColumnIndex(this ExcelTable xlTable, string columnName)
        {                        
            int retColumnIndex = 0;	
	        string endingAddress = string.Empty; 
	        string startingAddress = string.Empty;
	        
	        xlTable.ecGetExcelTableRange(out startingAddress, out endingAddress);
            startingAddress = startingAddress.ecRemoveNumberFromStr();
	        
	        for(int i=0; i<xlTable.Columns.Count; i++)
	        {
	            if(xlTable.Columns[i].Name.ToLower() == columnName.ToLower())
	            {                                 
                    retColumnIndex=(startingAddress.ecConvertExcelColumnNameToColumnNumber() + i);	                    
	                break;
	            }
	        }
	    
	        return retColumnIndex;
        }

        public static T ecGetExcelTableColumnIndex<T>(this ExcelTable xlTable, string columnName)
        {
            int i=xlTable.ecGetExcelTableColumnIndex(columnName);                        
            if(i>0)
            {
                Type x = typeof(T);
                if(x.Name.ToLower() == "string")
                    return (T)Convert.ChangeType(xlTable.ecGetExcelTableColumnIndex(columnName).ecConvertExcelColumnNumberToColumnName(), typeof(T));
                else if (x.Name.ToLower() == "int")
                    return (T)Convert.ChangeType(xlTable.ecGetExcelTableColumnIndex(columnName), typeof(T));
                else
                    return (T)Convert.ChangeType(xlTable.ecGetExcelTableColumnIndex(columnName), typeof(T));                
            }
            else
                return default(T);
        }

        public static string ecConvertExcelColumnNumberToColumnName(this int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;

            while (dividend > 0)
            {
                int modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        public static int ecConvertExcelColumnNameToColumnNumber(this string columnName)
        {
            if (string.IsNullOrEmpty(columnName)) throw new ArgumentNullException("columnName");

            char[] characters = columnName.ToUpperInvariant().ToCharArray();
            int sum = 0;
            for (int i = 0; i < characters.Length; i++)
            {
                sum *= 26;
                sum += (characters[i] - 'A' + 1);
            }
            
            return sum;
 
        }

        public static string ecToWordCurrency(this double dlNumber)
        {
            string strRetValue = string.Empty;

            strRetValue = NumberToEnglish.EnglishFromNumber((long)dlNumber);

            string strPriceDecimal = string.Empty;

            if (dlNumber.ecToStr().IndexOf(".") > 0)
            {
                strPriceDecimal = dlNumber.ecToStr().Substring(dlNumber.ecToStr().IndexOf(".") + 1, 2);
                strRetValue = strRetValue + " and " + strPriceDecimal + "/100";
            }
            strRetValue += " only";
            return strRetValue;
        }

        public static int ecCountStringOccurrence(this string fullStringText, string stringToSearch)
        {
            return fullStringText.Split(new string[] { stringToSearch }, StringSplitOptions.None).Length - 1;
        }

        public static void ecViewBinaryFile(this byte[] objFile)
        {
            GlobalSetting theSetting = GlobalSetting.Instance();
            theSetting.ShowDialog();
            if (GlobalVariable.FileName.Length > 0)
            {
                string outputFile = GlobalVariable.FileName;
                string filePath = outputFile;
                objFile.ecSaveToFile(filePath);

                WebBrowser browser1 = new WebBrowser();
                browser1.Url = new Uri(outputFile, UriKind.Absolute);

                browser1.Dispose();
            }
            theSetting.Dispose();
        }

        public static void ecViewFile(this string filePath, Control parent, string fileType="Unknown", DataTable dtExcelMacroSchema=null)        
        {        
            //  replace network drive
            filePath = filePath.ecToNewFilePath(filePath);
            try
            {
                if (fileType.ToLower() == "unknown")
                {
                    if (filePath.ecGetFileExtension() != null && filePath.ecGetFileExtension().Trim().Length > 0)
                        fileType = filePath.ecGetFileExtension();
                }

                if (fileType.ecIsDicomFile())
                    filePath.ecViewFileOnDicomViewer(parent, Path.GetFileName(filePath));
                else if (filePath.ecIsHTMLFile() || fileType.ecIsHTMLFile())
                {
                    Help.ShowHelp(parent, filePath.ecReplaceGlobalVariables());
                    Cursor.Current = Cursors.Default;
                }
                else if ((filePath.ecIsExcelFile() || fileType.ecIsExcelFile()) && GlobalVariable.ShowExcelInsideT10Panel)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    ExcelViewerForm excelViewer = ExcelViewerForm.Instance(filePath.ecReplaceGlobalVariables());
                    if (!excelViewer.Visible)
                        excelViewer.Show(parent);

                    if(dtExcelMacroSchema!=null && dtExcelMacroSchema.Rows.Count > 0)
                        excelViewer.MacroDataTable = dtExcelMacroSchema;

                    excelViewer.OpenFile(filePath);
                    Cursor.Current = Cursors.Default;
                }
                else if ((filePath.ecIsPdfFile() || fileType.ecIsPdfFile()) && GlobalVariable.ShowPdfInFlexReport)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FlexReportViewer flxReportViewer = FlexReportViewer.Instance(filePath.ecReplaceGlobalVariables());
                    flxReportViewer.SetPdfDocumentSource = filePath.ecReplaceGlobalVariables();
                    if (!flxReportViewer.Visible)
                        flxReportViewer.Show(parent);

                    flxReportViewer.Focus();
                    Cursor.Current = Cursors.Default;
    
                }
                else
                {
                    ecFunction.RunCommandLine2(filePath);
                }
            }
            catch(Exception x1)
            {
                MessageBox.Show(x1.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public static void ecViewFile(this string[] urls)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                BlankForm blankFrm = new BlankForm();
                HyperlinkViewer hypViewer = new HyperlinkViewer();

                foreach (Control ctr in hypViewer.Controls)
                    blankFrm.Controls.Add(ctr);

                hypViewer.Urls = urls;
                hypViewer.ShowHyperlink(urls[0].ToString());  
                Cursor.Current = Cursors.Default;
                blankFrm.ShowDialog();

                hypViewer.Close();
                hypViewer.Dispose();
                blankFrm.Close();
                blankFrm.Dispose();
            }
            catch(Exception)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public static T ecGetFileStream<T>(this string imageSelectText, out string fileExtension)
        {
            fileExtension=string.Empty;

            try
            {
                string[] dataArray = imageSelectText.ecReplaceGlobalVariables().ecToStringArray('.', true, true);

                //  table.fileColumn.extensionColumn.keyColumn.keyValue : set file extension first
                if (dataArray.Length >= 5)
                {
                    imageSelectText = "SELECT TOP 1 " + ToSqlIdentifier(dataArray[2].ToString()) + " FROM " + ToSqlIdentifier(dataArray[0].ToString()) + " WHERE " + ToSqlIdentifier(dataArray[3].ToString()) + " = '" + dataArray[4].ToString().Replace("'", "''") + "'";
                    fileExtension = DataSetFactory.ExecuteScalar<string>(imageSelectText, null);

                    imageSelectText = "SELECT TOP 1 " + ToSqlIdentifier(dataArray[1].ToString()) + " FROM " + ToSqlIdentifier(dataArray[0].ToString()) + " WHERE " + ToSqlIdentifier(dataArray[3].ToString()) + " = '" + dataArray[4].ToString().Replace("'", "''") + "'";
                    return DataSetFactory.ExecuteScalar<T>(imageSelectText, null);
                }
            }

            catch (Exception x1)
            {
                MessageBox.Show(x1.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

            return default(T);
        }

        private static string ToSqlIdentifier(string name)
        {
            name = name.Trim();
            if (name.Length > 1 && name.StartsWith("[") && name.EndsWith("]"))
                name = name.Substring(1, name.Length - 2).Replace("]]", "]");
            return "[" + name.Replace("]", "]]") + "]";
        }

        public static string ecToStringDateFormat(this string date)
        {
            //  dd/MM/yyyy HH:mm:ss => yyyy/MM/dd

            if (DateTime.TryParseExact(date, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var enDateValue))
            {
                return enDateValue.ToString("yyyy'/'MM'/'dd");
            }
            else
            {
                return date;
            }

        }

        public static DateTime ecToMonthBeg(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return (new DateTime(myDate.Year, myDate.Month, 1));
        }

        public static DateTime ecToMonthEnd(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return new DateTime(myDate.Year, myDate.Month, DateTime.DaysInMonth(myDate.Year, myDate.Month));
        }

        public static DateTime ecToPreviousMonthBeg(this DateTime myDate)
        {
            bool blnTrailFound = false;
            if (myDate.Month > 1)
                return new DateTime(myDate.Year, myDate.Month - 1, 1);
            else
                return new DateTime(myDate.Year - 1, 12, 1);
        }

        public static DateTime ecToPreviousMonthEnd(this DateTime myDate)
        {
            bool blnTrailFound = false;
            if (myDate.Month > 1)
                return new DateTime(myDate.Year, myDate.Month - 1, DateTime.DaysInMonth(myDate.Year, myDate.Month - 1));
            else
                return new DateTime(myDate.Year - 1, 12, 31);
        }

        public static DateTime ecToQuarterBeg(this DateTime myDate)
        {

            bool blnTrailFound = false;

            int quarterNumber = (myDate.Month - 1) / 3 + 1;
            return new DateTime(myDate.Year, (3 * quarterNumber) - 2, 1);
        }

        public static DateTime ecToQuarterEnd(this DateTime myDate)
        {

            bool blnTrailFound = false;

            int quarterNumber = (myDate.Month - 1) / 3 + 1;
            return new DateTime(myDate.Year, 3 * quarterNumber, 1).AddMonths(1).AddDays(-1);
        }

        public static DateTime ecToPreviousQuarterBeg(this DateTime myDate)
        {

            bool blnTrailFound = false;
            if (myDate.Month > 3)
            {
                int quarterNumber = ((myDate.Month - 4) / 3) + 1;
                return new DateTime(myDate.Year, (3 * quarterNumber) - 2, 1);
            }
            else
                return new DateTime(myDate.Year - 1, 10, 1);
        }

        public static DateTime ecToPreviousQuarterEnd(this DateTime myDate)
        {
            bool blnTrailFound = false;
            if (myDate.Month > 3)
            {
                int quarterNumber = ((myDate.Month - 4) / 3) + 1;
                return new DateTime(myDate.Year, (3 * quarterNumber) + 1, 1).AddDays(-1);
            }
            else
                return new DateTime(myDate.Year - 1, 12, 31);
        }

        public static DateTime ecToYearBeg(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return new DateTime(myDate.Year, 1, 1);
        }

        public static DateTime ecToYearEnd(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return new DateTime(myDate.Year, 12, 31);
        }

        public static DateTime ecToPreviousYearBeg(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return new DateTime(myDate.Year - 1, 1, 1);
        }

        public static DateTime ecToPreviousYearEnd(this DateTime myDate)
        {
            bool blnTrailFound = false;
            return new DateTime(myDate.Year - 1, 12, 31);
        }

        public static Font ecToFont(this string fontStyle)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Font));
            return (Font)converter.ConvertFromString(fontStyle);
        }

        public static Color ecToColor(this string colorStyle)
        {
            if (colorStyle.ecIsConvertibleToNumericType())
                return Color.FromArgb(colorStyle.ecToNumber<int>());
            else
                return ecFunction.GetSystemDrawingColor(colorStyle);
        }

        public static bool ecIsParsable(this string stringFormula)
        {
            if (stringFormula.Trim().Length > 1)
            {                
                if (stringFormula.ecLeft(1) == "'" || !(stringFormula.ecIsLetterFound() || stringFormula.ecIsConvertibleToDateType()) ||
                    stringFormula.Replace(" ", "").ecLeft(1) == @"{" || stringFormula.Replace(" ", "").ecLeft(2) == @"@{" || stringFormula.Replace(" ", "").ecLeft(3).ToLower() == "if(")

                    return true;
                else
                    return false;
            }

            return false;
        }

        public static bool ecIsStrictlyParsable(this string stringFormula)
        {
            if (stringFormula.Trim().Length > 1)
            {
                if (stringFormula.ecLeft(1) == "'" || stringFormula.ecLeft(1) == @"{" || stringFormula.ecLeft(2) == @"@{" || stringFormula.ecLeft(3).ToLower() == "if(")

                    return true;
                else
                    return false;
            }

            return false;
        }

        public static string ecToParsableValue(this string formula)
        {
            //  the calculator expects string operands to be enclosed in quotes
            if (formula.ecLeft(3).ToLower() == "if(" || formula.ecLeft(1) == "'" || formula.ecLeft(1) == @"@")
                return formula;
            else
            {
                formula = formula.Replace("\'", "'").Replace(@"\'", "'");
                if (formula.ecRight(1) == "'")
                    return "'" + formula + "'";
                else
                    return "'" + formula + "'";
            }

        }

        public static string ecToParserEvaluatedFormatEnum(this string formula, string formatEnum)
        {
            string strRetVal = formula;
            if (formatEnum.ToLower() == "tolower")
                strRetVal = strRetVal.ToLower();
            else if (formatEnum.ToLower() == "toupper")
                strRetVal = strRetVal.ToUpper();
            else if (formatEnum == "totitlecase" || formatEnum == "totitlecase()")
                strRetVal = strRetVal.ecToTitleCase();
            else if (formatEnum == "tosentencecase" || formatEnum == "tosentencecase()")
                strRetVal = strRetVal.ecToSentenceCase();
            else if (formatEnum.ToLower() == "tonumberformat" || formatEnum.ToLower() == "tonumber")
                strRetVal = strRetVal.ecToNumber<double>().ecToStr();
            else if (formatEnum.ToLower() == "trim" || formatEnum.ToLower() == "alltrim")
                strRetVal = strRetVal.Trim();
            else if (formatEnum.ToLower() == "rtrim")
                strRetVal = strRetVal.TrimEnd(new char[] { ' ' });
            else if (formatEnum.ToLower() == "ltrim")
                strRetVal = strRetVal.TrimStart(new char[] { ' ' });
            else if (formatEnum.ToLower() == "toshortdateformat" || formatEnum.ToLower() == "toshortdate")
                strRetVal = strRetVal.ecToShortDate<string>();
            else if (formatEnum.ToLower() == "tomonth")
                strRetVal = strRetVal.ecToShortDate<string>().ecLeft(2);
            else if (formatEnum.ToLower() == "today")
                strRetVal = strRetVal.ecToShortDate<string>().Substring(3, 2);
            else if (formatEnum.ToLower() == "toyear")
                strRetVal = strRetVal.ecToShortDate<string>().Substring(6, 4);
            else if (formatEnum.ecLeft(8).ToLower() == "tooadate")
                strRetVal = strRetVal.ecToDate<DateTime>("{0:g}").ToOADate().ecToStrNoFormat();
            else if (formatEnum.ecLeft(4).ToLower() == "left")
            {
                int charIndex = formatEnum.ecGetNumberFromStr();
                if (charIndex > 0)
                    strRetVal = strRetVal.ecLeft(charIndex);
            }
            else if (formatEnum.ecLeft(5).ToLower() == "right")
            {
                int charIndex = formatEnum.ecGetNumberFromStr();
                if (charIndex > 0)
                    strRetVal = strRetVal.ecRight(charIndex);
            }
            else if (formatEnum.ecLeft(9).ToLower() == "substring")
            {
                //  Substring(start,length)
                formatEnum = formatEnum.Replace("Substring", "").Replace("(", "").Replace(")", "");
                string[] strArray = formatEnum.ecToStringArray(',', false, true);
                if (strArray[1] == null || strArray[1].ToString().Length == 0 || strArray[1].ecToNumber<int>() > strRetVal.Length - strArray[0].ecToNumber<int>())
                    strRetVal = strRetVal.Substring(strArray[0].ecToNumber<int>());
                else
                    strRetVal = strRetVal.Substring(strArray[0].ecToNumber<int>(), strArray[1].ecToNumber<int>());

            }

            return strRetVal;
        }

        public static void ecReplaceInitialCatalog(this string connStr, string initialCatalog)
        {
            int intInitCat = connStr.IndexOf("Initial Catalog");
            if (intInitCat > 0)
            {
                int intCatEnd = connStr.IndexOf(';', intInitCat);
                GlobalVariable.DataConnString = connStr.ecLeft(intInitCat) + "Initial Catalog=" + initialCatalog + ";" + (intCatEnd >= 0 ? connStr.Substring(intCatEnd + 1) : "");
            }
        }

        public static string ecReverse(this string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);

        }

        public static void ecViewFileOnCanvas(this string filePath, string xmlFilePath)
        {

            //  replace network drive
            filePath = filePath.ecToNewFilePath(filePath);

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                CanvasViewer drawingPanel = CanvasViewer.Instance();
                drawingPanel.TopMost = true;

                drawingPanel.HideGridPanel = true;
                drawingPanel.AllowFloatForCommandDock = false;
        
                drawingPanel.SetCanvasOrigFile = filePath;
                drawingPanel.SetCanvasXmlFile = xmlFilePath;
             
                drawingPanel.Show();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception)
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public static void ecViewFileOnDicomViewer(this string filePath,Control container, string safeFileName)
        {

            //  replace network drive
            filePath = filePath.ecToNewFilePath(filePath);

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DicomImageViewer.DicomViewer drawingPanel = DicomImageViewer.DicomViewer.Instance();
                drawingPanel.TopLevel = true;

                drawingPanel.ViewFile(filePath, safeFileName);

                drawingPanel.WindowState = FormWindowState.Normal;

                if (!drawingPanel.Visible)
                    if (container == null)
                        drawingPanel.Show();
                    else
                        drawingPanel.Show(container);
                else
                    drawingPanel.Focus();
            }
            catch (Exception x1)
            {
                MessageBox.Show(x1.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        public static void ecSaveControlImage(this Control ctr, string fName)
        {
            try
            {
                string fileName = fName;
                Image Img = new Bitmap(ctr.Width, ctr.Height);
                Graphics G = Graphics.FromImage(Img);
                Rectangle rect = ctr.RectangleToScreen(ctr.ClientRectangle);
                G.CopyFromScreen(rect.Location, Point.Empty, ctr.Size);
                Img.Save(fileName);
            }
            catch (Exception)
            {
            }
        }
        
        public static void ecSetFocus(this Control ctrl)
        {
            Control crtControl=ctrl;
            string strPrevName = string.Empty;
            if (ctrl.CanFocus)
                ctrl.Focus();
            else
            {
                for (int i = 0; i < 10; i++)
                {
                    if (ctrl.Parent == null || ctrl.Parent is IRecordViewer)
                    {                  
                        break;
                    }
                    else
                    {
                        Control parentControl = ctrl.Parent;
                        if (parentControl.CanFocus)
                            parentControl.Focus();

                        if (parentControl is C1.Win.C1Command.C1DockingTabPage)
                        {
                            //  set Parent Docking tab
                            Control container1 = ctrl.Parent.Parent;
                            if (container1 is C1.Win.C1Command.C1DockingTab)
                            {
                                C1.Win.C1Command.C1DockingTab dkTab = (C1.Win.C1Command.C1DockingTab)container1;
                                dkTab.SelectedTab = (C1.Win.C1Command.C1DockingTabPage)parentControl;
                                dkTab.ScrollToSelectedTab();
                                ctrl = container1;
                            }
                        }
                        else if (parentControl is TabControl)
                        {
                            //  if has previous Name
                            if (strPrevName != null && strPrevName.Length > 0)
                            {
                                TabControl tb1 = (TabControl)parentControl;
                                tb1.ecSetTabFocus(strPrevName);
                            }
                        }
                        else
                            ctrl = parentControl;

                        strPrevName = parentControl.Name;
                    }
                }
            }
            crtControl.Focus();
        }

        public static void ecSetTabFocus(this TabControl tabControl1, string tabName)
        {
            try
            {
                for (int index = 0; index < tabControl1.TabCount; index++)
                    if (tabControl1.TabPages[index].Name.ToLower() == tabName.ToLower())
                    {
                        tabControl1.SelectedIndex = index;
                        break;
                    }
            }
            catch
            {
            }
        }

        public static Control ecGetTopContainer(Control ctr)
        {
            if (ctr.Parent is IRecordViewer)
                return ctr.Parent;
            else if (ctr.Parent != null)
                return ecGetTopContainer(ctr.Parent);
            else
                return null;
        }
   
        public static string ecGetParentControlName(this Control sender)
        {
            string parentControlName = sender.Name;
            if (sender is C1.Win.C1TrueDBGrid.C1TrueDBGrid)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid1 = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)sender;
                if ((grid1.ecGetDatasource<DataTable>()).ExtendedProperties["ParentTableName"] != null)
                    parentControlName = (grid1.ecGetDatasource<DataTable>()).ExtendedProperties["ParentTableName"].ToString();
            }

            return parentControlName;
        }

        public static string ecToYN(this bool blObject)
        {
            if (blObject)
                return "Y";
            else
                return "N";
        }

        public static string ecToNewFilePath(this string filePath, string fileFullName)
        {
            string origFilePath = filePath;

            fileFullName = fileFullName.ecReplaceGlobalVariables();

            //  1. First, check if the original path value is a correct path file location
            if (System.IO.File.Exists(filePath))
                return filePath;

            //  2. if the original path contains any global variables, replace the variables with the correct value and check if file exists
            filePath = fileFullName.ecReplaceGlobalVariables().Replace("%20", " ");
            if (System.IO.File.Exists(fileFullName))
                return fileFullName;

            //  check the file name in folders 1 - 8
            if (System.IO.File.Exists(Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(filePath);
            if (System.IO.File.Exists(Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(filePath)))
                return Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(filePath);

            //  check the file name with the folder file extension setting in folders 1 - 8
            if (System.IO.File.Exists(Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder1FileExt))
                return Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder1FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder2FileExt))
                return Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder2FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder3FileExt))
                return Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder3FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder4FileExt))
                return Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder4FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder5FileExt))
                return Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder5FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder3FileExt))
                return Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder3FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder4FileExt))
                return Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder4FileExt;
            if (System.IO.File.Exists(Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder5FileExt))
                return Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(filePath) + "." + Properties.Settings.Default.Folder5FileExt;

            //  file and folders inside the Report Files Folder
            if (File.Exists(GlobalVariable.CoSystemPath + "\\ReportFiles\\" + filePath))
                return GlobalVariable.CoSystemPath + "\\ReportFiles\\" + filePath;

            //  file and folders in the root CosystemPath Folder
            if (File.Exists(GlobalVariable.CoSystemPath + "\\" + filePath))
                return GlobalVariable.CoSystemPath + "\\" + filePath;

            if (fileFullName != null && System.IO.Path.GetFileName(fileFullName) != System.IO.Path.GetFileName(filePath))
            {
                if (System.IO.File.Exists(Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(fileFullName);
                if (System.IO.File.Exists(Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(fileFullName)))
                    return Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(fileFullName);

                //  check the file name with the folder file extension setting in folders 1 - 8
                if (System.IO.File.Exists(Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder1FileExt))
                    return Properties.Settings.Default.Folder1 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder1FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder2FileExt))
                    return Properties.Settings.Default.Folder2 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder2FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder3FileExt))
                    return Properties.Settings.Default.Folder3 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder3FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder4FileExt))
                    return Properties.Settings.Default.Folder4 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder4FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder5FileExt))
                    return Properties.Settings.Default.Folder5 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder5FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder3FileExt))
                    return Properties.Settings.Default.Folder6 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder3FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder4FileExt))
                    return Properties.Settings.Default.Folder7 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder4FileExt;
                if (System.IO.File.Exists(Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder5FileExt))
                    return Properties.Settings.Default.Folder8 + "\\" + System.IO.Path.GetFileName(fileFullName) + "." + Properties.Settings.Default.Folder5FileExt;
            }

            return origFilePath;
        }

        /// <summary>
        /// Return text formatted on Title Case, example  hElLo --> Hello
        /// </summary>
        /// <param name="strToConvert"></param>
        /// <returns></returns>
        public static string ecToTitleCase(this string strToConvert)
        {
            if(strToConvert != null)
                strToConvert = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(strToConvert.ToLower());

            return strToConvert;
        }
        /// <summary>
        /// Converts a string to sentence-like casing: the text is lowered and the first 
        /// character and each character following punctuation and whitespace is capitalised.
        /// </summary>
        /// <param name="strToConvert"></param>
        /// <returns></returns>
        public static string ecToSentenceCase(this string strToConvert)
        {
            if(strToConvert != null)
            {
                Regex r = new Regex(@"(^[a-z])|[?!.:,;]\s+(.)",RegexOptions.ExplicitCapture);
                strToConvert = r.Replace(strToConvert.ToLower(),s => s.Value.ToUpper());
            }

            return strToConvert;
        }

        public static string ecReplaceCaseInsensitive(this string input, string search, string replacement)
        {
            string result = Regex.Replace(
                input,
                Regex.Escape(search),
                replacement.Replace("$", "$$"),
                RegexOptions.IgnoreCase
            );
            return result;
        }

        /// <summary>
        /// Canconvert(string strTypeBase, string strValue)
        /// </summary>
        /// <returns></returns>
        public static bool ecCanConvert(this string strTypeBase, string strValue)
        {
            //  string conversion is not necessary, always TRUE
            strTypeBase = strTypeBase.ToLower();
            if (strTypeBase == "string" || strTypeBase == "system.string")
                return true;
            //  if strvalue is empty, return false because cannot do conversion
            if (strValue == null || strValue.Length == 0)
                return false;

            bool blnRetVal = false;
            switch (strTypeBase)
            {
                case "bool":
                case "system.bool":
                case "boolean":
                case "system.boolean":
                   bool x;
                   if(bool.TryParse(strValue, out x))
                        blnRetVal = true;
                    break;
                case "datetime":
                case "system.datetime":
                    DateTime dt;
                    if (DateTime.TryParse(strValue, out dt))
                        blnRetVal = true;

                    break;
                case "timespan":
                case "system.timespan":
                    TimeSpan ts;
                    if (TimeSpan.TryParse(strValue, out ts))
                        blnRetVal = true;
                    break;
                case "int":
                case "integer":
                case "system.integer":
                case "system.int":
                    int i;
                    if(int.TryParse(strValue, out i))
                        blnRetVal = true;

                    break;
                case "int16":
                case "system.int16":
                    short i16;
                    if (short.TryParse(strValue, out i16))
                        blnRetVal = true;

                    break;
                case "int32":
                case "system.int32":
                    int i32;
                    if (int.TryParse(strValue, out i32))
                        blnRetVal = true;

                    break;
                case "int64":
                case "system.int64":
                    Int64 i64;
                    if (Int64.TryParse(strValue, out i64))
                        blnRetVal = true;

                    break;
                case "double":
                case "system.double":
                    double d;
                    if (double.TryParse(strValue, out d))
                        blnRetVal = true;

                    break;
                case "float":
                case "system.float":
                    float f;
                    if (float.TryParse(strValue, out f))
                        blnRetVal = true;

                    break;
                case "decimal":
                case "system.decimal":
                    decimal m;
                    if (decimal.TryParse(strValue, out m))
                        blnRetVal = true;

                    break;
                case "money":
                case "system.money":
                case "currency":
                case "system.currency":
                case "long":
                case "sysem.long":
                    long l;
                    if (long.TryParse(strValue, out l))
                        blnRetVal = true;

                    break;
                default:
                    blnRetVal = true;
                    break;
            }
            return blnRetVal;
        }
              
        private static Regex CreateValidEmailRegex()
        {
            string validEmailPattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|" + @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)*)(?<!\.)" + @"@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";
            return new Regex(validEmailPattern, RegexOptions.IgnoreCase);
        }

        public static bool ecIsEmailValid(this string emailAddress)
        {
            var EmailValidator = CreateValidEmailRegex();
            bool isValidEmail = EmailValidator.IsMatch(emailAddress);

            return isValidEmail;
        }

        public static string ecRemoveTabAndNewLine(this string str)
        {
            if (str != null)
                return (str.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' '));
            else
                return str;
        }

        public static string ecSubstringInset(this string wholeString, char openChar, char closeChar, bool includeOpenCloseChar = false)
        {
            string strRetVal = string.Empty;

            try
            {
                int closeCharIndex = 0;
                int openCharIndex = 0;

                if (closeChar != openChar)
                {
                    closeCharIndex = wholeString.IndexOf(closeChar);
                    openCharIndex = wholeString.Substring(0, closeCharIndex).LastIndexOf(openChar);
                }
                else // closeChar == openChar
                {
                    openCharIndex = wholeString.IndexOf(closeChar);
                    closeCharIndex = wholeString.IndexOf(closeChar, openCharIndex + 1);
                }

                if (includeOpenCloseChar)
                    strRetVal = wholeString.Substring(openCharIndex, (closeCharIndex - openCharIndex + 1));
                else
                    strRetVal = wholeString.Substring(openCharIndex + 1, (closeCharIndex - openCharIndex - 1));
            }
            catch (Exception x1)
            {
                if(GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show(x1.Message, "Unmatched Substring Inset");
            }

            return strRetVal;
        }

        public static string ecSubstringFullSet(this string wholeString, char openChar, char closeChar, bool includeOpenCloseChar = false)
        {
            string strRetVal = string.Empty;

            try
            {
                int closeCharIndex = 0;
                int openCharIndex = 0;

                if (closeChar != openChar)
                {
                    closeCharIndex = wholeString.LastIndexOf(closeChar);
                    openCharIndex = wholeString.Substring(0, closeCharIndex).IndexOf(openChar);
                }
                else // closeChar == openChar
                {
                    openCharIndex = wholeString.IndexOf(closeChar);
                    closeCharIndex = wholeString.LastIndexOf(closeChar);
                }

                if (includeOpenCloseChar)
                    strRetVal = wholeString.Substring(openCharIndex, (closeCharIndex - openCharIndex + 1));
                else
                    strRetVal = wholeString.Substring(openCharIndex + 1, (closeCharIndex - openCharIndex - 1));
            }
            catch (Exception x1)
            {
                if(GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show(x1.Message, "Unmatched Substring Inset");
            }

            return strRetVal;
        }
                
        public static string[] ecGetItemsToStringArray(this ComboBox cb)
        {
            string[] strRetVal = new string[0];

            try
            {
                strRetVal = new string[cb.Items.Count];
                for (int s = 0; s < cb.Items.Count; s++)
                {
                    strRetVal[s] = cb.Items[s].ToString();
                }

                return strRetVal;
            }
            catch
            {
            }

            return strRetVal;
        }

        public static string ecToCase(this string strValue, string strCase)
        {
            if (strValue != null)
            {
              
                strCase = strCase.ToLower();
                if (strCase == "toupper" || strCase =="toupper()")
                    strValue = strValue.ToUpper();
                if (strCase == "tolower" || strCase == "tolower()")
                    strValue = strValue.ToLower();
                if (strCase == "tosentencecase" || strCase == "tosentencecase()")
                    strValue = strValue.ecToTitleCase();
                if (strCase == "totitlecase" || strCase == "totitlecase()")
                    strValue = strValue.ecToTitleCase();

            }

            return strValue;
        }

        public static string ecGetCase(this string strValue)
        {
            if (strValue != null)
            {
                string strTemp = string.Empty;
                string[] strArray = strValue.Split('.');
                if (strArray.Length == 2)
                    return strArray[1];
       
            }

            return string.Empty;
        }

        public static int[] ecAppendIntArray(this int[] ar1, params int[] e)
        {
            if (ar1 == null)
            {
                int[] ar3 = new int[e.Length];
                e.CopyTo(ar3, 0);
                ar1 = ar3;
            }
            else
            {
                int[] ar3 = new int[ar1.Length + e.Length];
                ar1.CopyTo(ar3, 0);
                e.CopyTo(ar3, ar1.Length);
                ar1 = ar3;
            }

            return ar1;
        }
        
        public static string ecRemoveInSetString(this string strValue, char openChar = '_', char closeChar = '_')
        {
            if (strValue != null)
            {
                string strTmpOriginal = "";
                strTmpOriginal = ecSubstringInset(strValue, openChar, closeChar,true);
                strValue = strValue.Replace(strTmpOriginal, "");
            }
            return strValue;
        }

        public static string ecRemoveInSetString(this string strValue, string strToRemove, char openChar='_', char closeChar='_')
        {
            if (strValue != null && strValue.ToLower().IndexOf(strToRemove.ToLower()) >= 0)
            {
               string strTmpOriginal = "";
                strTmpOriginal = ecSubstringInset(strValue, openChar, closeChar, true);
                strValue = strValue.Replace(strTmpOriginal, "");
            }
            return strValue;
        }

        public static string ecRemoveStringToTheEndOfTheLine(this string strValue, string strMark)
        {
            if (strValue != null && strValue.ToLower().IndexOf(strMark.ToLower()) >= 0)
            {
                for (var idx = strValue.ToLower().IndexOf(strMark.ToLower()); idx >= 0; idx = strValue.ToLower().IndexOf(strMark.ToLower()))
                {
                    int endIdx = strValue.IndexOf('\n', idx);
                    if (endIdx < 0)
                        endIdx=strValue.IndexOf('\r', idx);
                    if (endIdx > idx)
                    {
                        int cnt = endIdx - idx;
                        if (cnt > 1 && strValue[endIdx - 1] == '\r')
                            cnt--;
                        strValue = strValue.Remove(idx, cnt);
                    }
                    else if (idx > 0)
                        strValue = strValue.Remove(idx);
                    else
                        break;
                }

                strValue = strValue.Replace(strMark, "");
            }
            return strValue;
        }

        public static int ecSearchStringInside(this string[] ar1, string searchString)
        {
            if (ar1 == null)
                return -1;

            for (int n = 0; n < (int)ar1.Length; n++)
                if (ar1[n] != null && ar1[n].ToLower().IndexOf(searchString.ToLower()) >= 0)
                    return n;

            return -1;
        }
        /// <summary>
        /// OLEDB|
        /// </summary>
        /// <param name="dataConnection"></param>
        /// <returns></returns>
        public static bool ecIsOLEDB(this string dataConnection)
        {
            if (dataConnection != null && dataConnection.ToUpper().ecLeft(5) == "OLEDB")
                return true;

            return false;
        }

        /// <summary>
        /// MySQL|
        /// </summary>
        /// <param name="dataConnection"></param>
        /// <returns></returns>
        public static bool ecIsMySQL(this string dataConnection)
        {
            if (dataConnection != null && dataConnection.ToUpper().ecLeft(5) == "MYSQL")
                return true;

            return false;
        }

        /// <summary>
        /// Oracle|
        /// </summary>
        /// <param name="dataConnection"></param>
        /// <returns></returns>
        public static bool ecIsOracle(this string dataConnection)
        {
            if (dataConnection != null && dataConnection.ToUpper().ecLeft(6) == "ORACLE")
                return true;

            return false;
        }

        /// <summary>
        /// SAP|
        /// </summary>
        /// <param name="dataConnection"></param>
        /// <returns></returns>
        public static bool ecIsSAP(this string dataConnection)
        {
            if (dataConnection != null && dataConnection.ToUpper().ecLeft(3) == "SAP")
                return true;

            return false;
        }

        public static string ecSubstringInset(this string wholeString, string startString, string endString)
        {
            string returnString = string.Empty;
            int p1 = 0;
            int p2 = 0;

            p1 = wholeString.IndexOf(startString);
            if (startString != endString)
            {
                p2 = wholeString.IndexOf(endString, p1) + endString.Length-1;
                returnString = wholeString.Substring(p1, (p2 - p1 + 1));
            }
            else if (startString.Length == 1)
            {
                p2 = wholeString.IndexOf(endString, p1+1) + endString.Length;
                returnString = wholeString.Substring(p1 + 1, (p2 - p1 - 2));
            }
            else if(startString.Length > 1)
            {
                p2 = wholeString.IndexOf(endString, p1 + 1) + endString.Length;               
                if(p2-p1-startString.Length-endString.Length >=1)                    
                    returnString = wholeString.Substring(p1 + startString.Length, (p2 - p1-startString.Length-endString.Length));
                else
                    returnString = string.Empty;
            }

            if (returnString != null)
                returnString = Uri.UnescapeDataString(returnString);

            return returnString;
        }

        public static string ecGetMonthName(this string numMonth)
        {
            if (numMonth == "12")
                return "December";
            else if (numMonth == "11")
                return "November";
            else if (numMonth == "10")
                return "October";
            else if (numMonth == "09" || numMonth == "9")
                return "September";
            else if (numMonth == "08" || numMonth == "8")
                return "August";
            else if (numMonth == "07" || numMonth == "7")
                return "July";
            else if (numMonth == "06" || numMonth == "6")
                return "June";
            else if (numMonth == "05" || numMonth == "5")
                return "May";
            else if (numMonth == "04" || numMonth == "4")
                return "April";
            else if (numMonth == "03" || numMonth == "3")
                return "March";
            else if (numMonth == "02" || numMonth == "2")
                return "February";
            else if (numMonth == "01" || numMonth == "")
                return "January";
            else
                return numMonth;
        }

        public static bool ecIsBlankOrZero(this string value)
        {
            if (value == null || value == "" || value == "0" || value == "0.00" || value == "-0" || value == "-0.00")
                return true;

            return false;
        }

        public static bool ecIsAllNumbers(this string charString)
        {
            bool returnValue = true;
            string str = charString;
            foreach (char c in str)
            {
                if (!Char.IsNumber(c))
                    return false;
            }

            return returnValue;
        }

        public static bool ecIsDataTypeImage(this string strTypeBase)
        {
            bool blnImage = false;

            switch (strTypeBase.ToLower())
            {
                case "byte[]":
                case "system.byte[]":
                    blnImage = true;
                    break;
                default:
                    blnImage = false;
                    break;
            }
            return blnImage;
        }

        public static string ecReplaceReportPagingClause(this string strValue)
        {
            //  replaces @Pagination with an OFFSET ... FETCH NEXT ... ROWS ONLY clause,
            //  adding an ORDER BY when the query has none

            if (strValue != null)
            {
                if (strValue.IndexOf("@Pagination") >= 0 && GlobalVariable.FetchN.ecToNumber<int>() > 0)
                {
                    int strPos = strValue.ToLower().LastIndexOf("order by");
                    //  if no orderby in the query, then add a dummy
                    if (GlobalVariable.OrderBy.Length == 0)
                    {
                        if (strPos > 0)
                            strValue = strValue.Replace("@Pagination", GlobalVariable.OffsetN.ecToNumber<int>() >= 0 ? " OFFSET " + GlobalVariable.OffsetN + " ROWS FETCH NEXT " + GlobalVariable.FetchN + " ROWS ONLY " : "");
                        else
                            strValue = strValue.Replace("@Pagination", GlobalVariable.OffsetN.ecToNumber<int>() >= 0 ? " ORDER BY (SELECT Null) OFFSET " + GlobalVariable.OffsetN + " ROWS FETCH NEXT " + GlobalVariable.FetchN + " ROWS ONLY " : "");

                    }
                    else if (strPos > 0 && GlobalVariable.OrderBy.Length >= 10)
                    {
                        //  remove the orderby
                        strValue = strValue.Substring(0, strPos);
                        strValue = strValue + " " + GlobalVariable.OrderBy + " OFFSET " + GlobalVariable.OffsetN + " ROWS FETCH NEXT " + GlobalVariable.FetchN + " ROWS ONLY ";
                    }
                    else if (GlobalVariable.OrderBy.Length >= 10)
                        strValue = strValue.Replace("@Pagination", GlobalVariable.OffsetN.ecToNumber<int>() >= 0 ? " ORDER BY " + GlobalVariable.OrderBy + " OFFSET " + GlobalVariable.OffsetN + " ROWS FETCH NEXT " + GlobalVariable.FetchN + " ROWS ONLY " : "");
                    else
                        strValue = strValue.Replace("@Pagination", "");
                }
                else
                    strValue = strValue.Replace("@Pagination", "");
            }

            return strValue;
        }

		public static bool IsWildcardMatch(string wildcardPattern, string subject) {
            //  wildcardPattern  subject
            //  whatever      -> whatever     (is a match)
            //  *whatever     -> fooobarwhatever
            //  whatever*     -> whateverfoooobar
            //  what*ever     -> whatfoobarever
            //  what*foo*ever -> whatfooeverfoobarever
            //  whatever      -> WhateveR        (is a match, since is case insensitive)
            if (string.IsNullOrWhiteSpace(wildcardPattern))
                return false;

            //  change for regex
            string regexPattern = "^" + Regex.Escape(wildcardPattern).Replace("\\*", ".*") + "$";

            //  get the number of asterisk in the file name
            var numAsterisk = wildcardPattern.Count(x => x.Equals('*'));

            //  If there are no asterisks, it will just be a string compare of the two.
            if (numAsterisk <= 0)
                return subject.Equals(wildcardPattern, StringComparison.CurrentCultureIgnoreCase);            
            
            if(numAsterisk == 1)
            //  If there is exactly one asterisk at the beginning or the end, use EndsWith or StartsWith
            {
                string literal = wildcardPattern.Replace("*", "");
                if (wildcardPattern.StartsWith("*"))
                    return subject.EndsWith(literal, StringComparison.CurrentCultureIgnoreCase);
                else if (wildcardPattern.EndsWith("*"))
                    return subject.StartsWith(literal, StringComparison.CurrentCultureIgnoreCase);
                else
                {
                    try
                    {
                        return Regex.IsMatch(subject, regexPattern);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
            else
            {
                try
                {
                    return Regex.IsMatch(subject, regexPattern);
                }
                catch
                {
                    return false;
                }
            }
		}

        public static string[] ecToStringArrayNewLine(this String stringLists, bool includeNullValue = true, bool trim = true)
        {
            string[] stringArray = new string[0];
            if (stringLists != null && stringLists.Length > 0)
            {
                foreach (string aList in stringLists.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None))
                    if (aList.Trim().Length > 0 | includeNullValue)
                        if (trim)
                            ecFunction.AddItemToStringArray(ref stringArray, aList.Trim());
                        else
                            ecFunction.AddItemToStringArray(ref stringArray, aList);
            }

            return stringArray;
        }

        public static List<string> ecGetStringValues(this string strSource, string strKeyWord, string strInBetweenWordStart, string strInBetweenWordEnd, bool multiRow, bool mergeValue, int noOfCols, string delimeter, bool lastIndex = false)
        {


            List<string> strRetVal = new List<string>();

            int idx = 0;
            int distanceFromStart = 0;
            if (strInBetweenWordStart.Length > 0)
            {
                distanceFromStart = strSource.IndexOf(strInBetweenWordStart, StringComparison.OrdinalIgnoreCase);

                if(distanceFromStart>0)
                    strSource = strSource.Substring(distanceFromStart + (strInBetweenWordStart.Length));

            }

            if (strInBetweenWordEnd.Length > 0)
            {
                int distanceFromEnd = strSource.IndexOf(strInBetweenWordEnd, StringComparison.OrdinalIgnoreCase);

                if (distanceFromEnd > 0)
                    strSource = strSource.Substring(0, distanceFromEnd);
            }

            if (lastIndex)
            {
                idx = strSource.LastIndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase);
                strSource = strSource.Substring(strSource.LastIndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase));

            }
            else if(strKeyWord != null && strKeyWord.Length > 0)
                idx = strSource.IndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase) + distanceFromStart;

            string subText = string.Empty;
            if (noOfCols > 0 && strKeyWord != null && strKeyWord.Length > 0)
            {               
                //  do not remove any CR/LF if the strKeyWord is null or empty
                subText = strSource.Replace("\n", delimeter).Replace("\r\n", delimeter).Replace("\r", delimeter);
            }
            else
                subText = strSource;

            do
            {
                subText = ecGetTextAfter(subText, strKeyWord, StringComparison.OrdinalIgnoreCase, "",0, false);
                if (subText.Length > 0)
                {
                    subText = subText.Trim();

                    int distanceToLastWord = 0;
                    if (noOfCols > 0)                    
                        distanceToLastWord = ecGetIndexOfNth(subText, delimeter, noOfCols);                    
                    else
                        distanceToLastWord = ecGetIndexOfNewLine(subText);
                    
                    if (distanceToLastWord > 0)
                    {
                        strRetVal.Add(idx.ToString() + delimeter + subText.Substring(0, distanceToLastWord));
                    }
                    else
                        strRetVal.Add(idx.ToString() + delimeter + subText);

                    if (distanceToLastWord > 0)
                        subText = subText.Substring(distanceToLastWord);

                    if (multiRow)
                    {
                        idx += subText.IndexOf(strKeyWord);
                    }
                }
            }

            while (multiRow && subText.Length > 0);

             return strRetVal;

        }

        public static List<string> ecGetStringValues2(this string strSource, string strKeyWord, string strInBetweenWordStart, string strInBetweenWordEnd, bool multiRow, bool mergeValue, int noOfCols, string delimeter, bool lastIndex = false)
        {
            List<string> strRetVal = new List<string>();

            int idx = 0;
            int distanceFromStart = 0;
            if (strInBetweenWordStart.Length > 0)
            {
                distanceFromStart = strSource.IndexOf(strInBetweenWordStart, StringComparison.OrdinalIgnoreCase);

                if (distanceFromStart > 0)
                    strSource = strSource.Substring(distanceFromStart + (strInBetweenWordStart.Length));

            }

            if (strInBetweenWordEnd.Length > 0)
            {
                int distanceFromEnd = strSource.IndexOf(strInBetweenWordEnd, StringComparison.OrdinalIgnoreCase);

                if (distanceFromEnd > 0)
                    strSource = strSource.Substring(0, distanceFromEnd);
            }

            if (lastIndex)
            {
                idx = strSource.LastIndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase);
                strSource = strSource.Substring(strSource.LastIndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase));

            }
            else if (strKeyWord != null && strKeyWord.Length > 0)
                idx = strSource.IndexOf(strKeyWord, StringComparison.OrdinalIgnoreCase) + distanceFromStart;

            string subText = string.Empty;
            if (noOfCols > 0 && strKeyWord != null && strKeyWord.Length > 0)
            {
                //  do not remove any CR/LF if the strKeyWord is null or empty
                subText = strSource.Replace("\n", delimeter).Replace("\r\n", delimeter).Replace("\r", delimeter);
            }
            else
                subText = strSource;

            //  if keyword is not specified at all, import entire content  
            if(strKeyWord == null || strKeyWord.Length == 0)
                strRetVal = subText.ecToStringArrayNewLine(true, true).ToList<string>();
            else
            {
                //  get to the first occurrence of strKeyWord, extract the value until the end of the line and save to strRetVal 
                do
                {
                    subText = ecGetTextAfter(subText, strKeyWord, StringComparison.OrdinalIgnoreCase, "", 0, false);
                    if (subText.Length > 0)
                    {
                        subText = subText.Trim();

                        int distanceToLastWord = 0;
                        if (noOfCols > 0)
                            distanceToLastWord = ecGetIndexOfNth(subText, delimeter, noOfCols);
                        else
                            distanceToLastWord = ecGetIndexOfNewLine(subText);

                        if (distanceToLastWord > 0)
                        {
                            strRetVal.Add(idx.ToString() + delimeter + subText.Substring(0, distanceToLastWord));
                        }
                        else
                            strRetVal.Add(idx.ToString() + delimeter + subText);

                        if (distanceToLastWord > 0)
                            subText = subText.Substring(distanceToLastWord);

                        if (multiRow)
                        {
                            idx += subText.IndexOf(strKeyWord);
                        }
                    }
                }

                while (multiRow && subText.Length > 0);
            }
            return strRetVal;
        }

        public static bool ecSearchTextInString(string strSource, string strToSearch, StringComparison comp = StringComparison.OrdinalIgnoreCase)
        {
            if (strSource.IndexOf(strToSearch, comp) >= 0)
            {
                return true;
            }

            return false;
        }

        public static string ecGetTextInBetween(this string strSource, string strStart, string strEnd)
        {
            int Start, End;
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                Start = strSource.IndexOf(strStart) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                if (End > Start)
                {
                    return strSource.Substring(Start, End - Start);
                }
            }
            return string.Empty;
        }

        //  find the text that is after the occurrence of the strToSearch
        public static string ecGetTextAfter(this string strSource, string strToSearch, StringComparison comp= StringComparison.OrdinalIgnoreCase, string strSouce2="", int maxLen=0, bool lastIndex=false )
        {
            string strValue = "";
                    
            if (strSource.IndexOf(strToSearch, comp) >= 0)                        
            {
                if (lastIndex)
                {
                    strValue = strSource.ecSubstring(strSource.LastIndexOf(strToSearch, comp)+ strToSearch.Length,0);
                }
                else
                {
                    int startIndex= strSource.IndexOf(strToSearch, 0, comp) + strToSearch.Length;

                    if (maxLen > 0)
                        strValue = strSource.ecSubstring(startIndex + 1, maxLen);
                    else if (strSource.Length > startIndex)
                        strValue = strSource.Substring(startIndex + 1);
                }
                //  replace strValue with strSource2 if strValue is empty
                if (strValue.TrimEnd().Length == 0)
                    strValue = strSouce2;
                else
                    strValue = strValue.Trim();
            }

            return strValue;            
        }

        public static int ecGetIndexOfNth(this string str, string value, int nth = 0)
        {
            if (nth < 0)
                throw new ArgumentException("Can not find a negative index of substring in string. Must start with 0");

            int offset = str.IndexOf(value);
            for (int i = 1; i < nth; i++)
            {
                if (offset == -1)
                    return -1;
                offset = str.IndexOf(value, offset + 1);
            }

            return offset;
        }

        public static int ecGetIndexOfNewLine(this string text)
        {
            int newlineIdx = text.IndexOf("\r\n");
            if (newlineIdx <= 0)
                newlineIdx = text.IndexOf("\r");
            if (newlineIdx <= 0)
                newlineIdx = text.IndexOf("\n");
            if (newlineIdx <= 0)
            {
                if(text.Length > 120)
                    newlineIdx = 120;
                else
                    newlineIdx = text.Length;
            }

            return newlineIdx;
        }

        public static string ecToString(this object x)
        {
            if (x != null)
                return x.ToString();
            else
                return string.Empty;
        }

        public static string ecGetStringUsingRegex(this string input, string regEx)
        {
            try
            {
                if (ecIsNumber(regEx))
                {
                    string[]  words = input.ecToStringArrayNewLine(true, true);
                    return words[ecToNumber<int>(regEx)];
                }

                //  example pattern: (?<=\bAddress="").*(?="",)
                Regex regexPattern = new Regex(regEx, RegexOptions.IgnoreCase);
                return regexPattern.Match(input).ToString();
            }
            catch
            {
            }

            return string.Empty;
        }

        public static object ecGetSelectedValue(this ComboBox cb)
        {
            if (cb.SelectedValue != null)
                return cb.SelectedValue;
            else
            {
                //  check again if data is found in the combobox list item regardless if the combobox is bound or not
                try
                {
                    if (cb.SelectedValue == null)
                    {
                        int index = cb.FindStringExact(cb.Text);
                        if (index >= 0)
                        {
                            DataRowView rowView = ((DataRowView)cb.Items[index]);
                            cb.SelectedValue = rowView[0];
                        }
                    }
                }
                catch
                {
                }

                return cb.SelectedValue;
            }
        }

    }
  }
