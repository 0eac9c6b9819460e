/*
 * Extension methods on the C1TrueDBGrid that fill columns with default values, delete rows, read
 * and total column values, report row state, build SQL IN clauses from row keys, and read
 * selections and primary keys of the bound DataTable. The three default-value methods share one
 * chain of keyword checks (guid variants, dates, system group, space, previous and next value) and
 * fall back to expression evaluation. They differ in where the column/value list comes from and
 * which rows they touch. Many methods move the grid's current row by setting Row and Bookmark
 * before reading Columns[...].Value, so the current position changes as a side effect. Row states
 * and deletions go through the underlying DataRow, while totals and counts go through a DataView
 * and its RowFilter.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace GarreNia
{
  public static partial class c1TrueGridExtender
  {
    /// <summary>
    /// Walks every grid row and, for each one whose state text is "added", makes it current and
    /// applies each column/value pair in aList to it. Values that match no keyword go to
    /// ecParser1.EvaluateExpression. A null aList does nothing.
    /// </summary>
    public static void ecSetColumnDefaultValuesAllAddedRows(this C1TrueDBGrid grid, ecParser ecParser1, ArrayList aList, bool overideExistingValue)
    {
      if (aList == null)
        return;

      string columnName, value;
      for (int rowIndex = 0; rowIndex < grid.RowCount; rowIndex++)
      {
        // The state text comes from the underlying DataRow through ecGetRowState(int), and the
        // comparison is done in lower case.
        if (grid.ecGetRowState(rowIndex).ToLower() == "added")
        {
          // Both Row and Bookmark are set so that Columns[...].Value below reads and writes this
          // row. Afterwards the grid is left positioned on the last added row.
          grid.Row = rowIndex;
          grid.Bookmark = rowIndex;
          for (int i = 0; i < aList.Count; i++)
          {
            columnName = aList.ecGetArrayListValue(i, 0);
            value = aList.ecGetArrayListValue(i, 1);

            // The single "|" evaluates both operands, but for two bools it gives the same result
            // as "||". The column is filled only when empty, unless overideExistingValue forces
            // it.
            if (grid.ecIsColumnValueNullOrEmpty(columnName) | overideExistingValue)
            {
              // Keywords are matched after Trim and ToLower, so " GUID() " takes this branch.
              // "now" writes today's date from the client clock as a short date string. getdate()
              // asks the database with SELECT GETDATE(). gettransactiondate reads the
              // highest-SeqNo active row of mf_TransactionDate. The previous and next keywords use
              // ecGetEvaluatedValue.
              if (value.Trim().ToLower() == "guid" || value.Trim().ToLower() == "guid()" || value.Trim().ToLower() == "getguid()")
                grid.Columns[columnName].Value = GuidGenerator.GetGuidSeq_NumOnly(12);
              else if (value.Trim().ToLower() == "guid2" || value.Trim().ToLower() == "guid2()" || value.Trim().ToLower() == "getguid2()")
                grid.Columns[columnName].Value = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
              else if (value.Trim().ToLower() == "longguid" || value.Trim().ToLower() == "longguid()" || value.Trim().ToLower() == "getlongguid()")
                grid.Columns[columnName].Value = Guid.NewGuid().ToString();
              else if (value.Trim().ToLower() == "now" || value.Trim().ToLower() == "now()")
                grid.Columns[columnName].Value = DateTime.Now.Date.ToShortDateString();
              else if (value.Trim().ToLower() == "getdate()" || value.Trim().ToLower() == "getserverdate()" || value.Trim().ToLower() == "getcurrentdate()")
                grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null);
              else if (value.Trim().ToLower() == "gettransactiondate()" || value.Trim().ToLower() == "gettransactiondate")
                grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC ", null);
              else if (value.Trim().ToLower() == "getsystemgroupid()")
                grid.Columns[columnName].Value = GlobalVariable.ActiveSystemGroupID;
              else if (value.Trim().ToLower() == "space" || value.Trim().ToLower() == "space()")
                grid.Columns[columnName].Value = "";
              else if (value.Trim().ToLower() == "getpreviousvalue()" || value.Trim().ToLower() == "previousvalue" || value.Trim().ToLower() == "lagvalue")
                grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "previousvalue", "", "");
              else if (value.Trim().ToLower() == "getnextvalue()" || value.Trim().ToLower() == "nextvalue" || value.Trim().ToLower() == "leadvalue")
                grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "nextvalue", "", "");
              else
                grid.Columns[columnName].Value = ecParser1.EvaluateExpression(grid, value);
            }
          }
        }
      }
    }
    /// <summary>
    /// Applies the same keyword chain to the grid's current row only. The column/value list is read
    /// from the "ColumnDefaultValue" entry of the grid's Tag hashtable. Unmatched values go through
    /// ecFunction.ParseStringFormula instead of an ecParser. The method returns quietly when no
    /// list is stored.
    /// </summary>
    public static void ecSetColumnDefaultValues(this C1TrueDBGrid grid, bool overideExistingValue)
    {
      ArrayList aList = grid.ecGetHashTableValueFromControlTag<ArrayList>("ColumnDefaultValue");
      if (aList == null)
        return;

      string columnName, value;
      for (int i = 0; i < aList.Count; i++)
      {
        columnName = aList.ecGetArrayListValue(i, 0);
        value = aList.ecGetArrayListValue(i, 1);

        // Calling twice with overideExistingValue false keeps the values written by the first
        // call, because filled columns are skipped.
        if (grid.ecIsColumnValueNullOrEmpty(columnName) || overideExistingValue)
        {
          if (value.Trim().ToLower() == "guid" || value.Trim().ToLower() == "guid()" || value.Trim().ToLower() == "getguid()")
            grid.Columns[columnName].Value = GuidGenerator.GetGuidSeq_NumOnly(12);
          else if (value.Trim().ToLower() == "guid2" || value.Trim().ToLower() == "guid2()" || value.Trim().ToLower() == "getguid2()")
            grid.Columns[columnName].Value = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
          else if (value.Trim().ToLower() == "longguid" || value.Trim().ToLower() == "longguid()" || value.Trim().ToLower() == "getlongguid()")
            grid.Columns[columnName].Value = Guid.NewGuid().ToString();
          else if (value.Trim().ToLower() == "now" || value.Trim().ToLower() == "now()")
            grid.Columns[columnName].Value = DateTime.Now.Date.ToShortDateString();
          else if (value.Trim().ToLower() == "getdate()" || value.Trim().ToLower() == "getserverdate()" || value.Trim().ToLower() == "getcurrentdate()")
            grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null);
          else if (value.Trim().ToLower() == "gettransactiondate()" || value.Trim().ToLower() == "gettransactiondate")
            grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC ", null);
          else if (value.Trim().ToLower() == "getsystemgroupid()")
            grid.Columns[columnName].Value = GlobalVariable.ActiveSystemGroupID;
          else if (value.Trim().ToLower() == "space" || value.Trim().ToLower() == "space()")
            grid.Columns[columnName].Value = "";
          else if (value.Trim().ToLower() == "getpreviousvalue()" || value.Trim().ToLower() == "previousvalue" || value.Trim().ToLower() == "lagvalue")
            grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "previousvalue", "", "");
          else if (value.Trim().ToLower() == "getnextvalue()" || value.Trim().ToLower() == "nextvalue" || value.Trim().ToLower() == "leadvalue")
            grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "nextvalue", "", "");
          else 
            grid.Columns[columnName].Value = ecFunction.ParseStringFormula(grid, null, value);
        }
      }

    }

    public static void SetColumnDefaultValues(this C1TrueDBGrid grid, bool overideExistingValue, ArrayList aList)
    {
      if (aList == null)
        return;

      string columnName, value;
      string key;
      for (int i = 0; i < aList.Count; i++)
      {
        columnName = aList.ecGetArrayListValue(i, 0);
        value = aList.ecGetArrayListValue(i, 1);
        // ecReplaceGlobalVariables runs before both the keyword match and formula parsing, so both
        // see the substituted text.
        if (value != null)
          value = value.ecReplaceGlobalVariables();
        else
          value = string.Empty;

        // Only null or empty columns are written unless overideExistingValue is true.
        if (grid.ecIsColumnValueNullOrEmpty(columnName) || overideExistingValue)
        {
          // The lowered, @-free key is used only for matching. The fallback branch below passes
          // the original value, with its case and "@" intact, to the parser.
          key = value.Trim().ToLower().Replace("@", "");
          if (key == "guid" || key == "guid()" || key == "getguid()")
            grid.Columns[columnName].Value = GuidGenerator.GetGuidSeq_NumOnly(12);
          else if (key == "guid2" || key == "guid2()" || key == "getguid2()")
            grid.Columns[columnName].Value = GuidGenerator.GetGuid_AlphaNum_Hybrid(8);
          else if (key == "longguid" || key == "longguid()" || key == "getlongguid()")
            grid.Columns[columnName].Value = Guid.NewGuid().ToString();
          else if (key == "now" || key == "now()")
            grid.Columns[columnName].Value = DateTime.Now.Date.ToShortDateString();
          else if (key == "getdate()" || key == "getserverdate()" || key == "getcurrentdate()")
             grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT GETDATE()", null);
          else if (key == "gettransactiondate()" || key == "gettransactiondate")
            grid.Columns[columnName].Value = DataSetFactory.ExecuteScalar<DateTime>("SELECT Top 1 TransactionDate FROM mf_TransactionDate WHERE Status='A' ORDER BY SeqNo DESC ", null);
          else if (key == "getsystemgroupid()")
             grid.Columns[columnName].Value = GlobalVariable.ActiveSystemGroupID;
          else if (key == "space" || key == "space()")
            grid.Columns[columnName].Value = "";
          else if (key == "getpreviousvalue()" || key == "previousvalue" || key == "lagvalue")
             grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "previousvalue", "", "");
          else if (key == "getnextvalue()" || key == "nextvalue" || key == "leadvalue")
            grid.Columns[columnName].Value = grid.ecGetEvaluatedValue<string>(columnName, "nextvalue", "", "");
          else
          {
            // If parsing yields a non-empty string, or ecExtender.ecIsParsable(value) is true, the
            // parsed result is stored even when it is empty. Otherwise the raw value is written as
            // a literal. For example, a parse result of "" for a value that is not parsable stores
            // the value text itself.
            string parsed = ecFunction.ParseStringFormula(grid, null, value);
            if ((parsed != null && parsed.Length > 0) || ecExtender.ecIsParsable(value))
              grid.Columns[columnName].Value = parsed;
            else
              grid.Columns[columnName].Value = value;
          }
        }
      }


    }

    /// <summary>
    /// Deletes the given rows, walking the array from its last entry to its first. With indices in
    /// ascending order, each removal then leaves the lower indices still to be processed unshifted.
    /// Negative entries are skipped and a null array does nothing. Any exception stops the loop and
    /// is shown in a message box titled with the method name. Rows deleted before the failure stay
    /// deleted.
    /// </summary>
    public static void ecDeleteRowsFromGrid(this C1TrueDBGrid gridSource, bool acceptChangesAfterDelete, params int[] rowIndeces)
    {
      if (rowIndeces == null)
        return;
      DataRow dataRow;
      int deletedRow = 0;
      try
      {
        for (int i = rowIndeces.Length - 1; i >= 0; --i)
        {
          if (rowIndeces[i] >= 0)
          {
            gridSource.Row = rowIndeces[i];
            gridSource.Bookmark = rowIndeces[i];

            // An empty DataMember marks a disconnected grid, where the grid deletes the row itself
            // instead of the DataRow.
            if (gridSource.DataMember.Length == 0) //DISCONNECTED
            {
              gridSource.Delete();
            }
            else
            {
              dataRow = gridSource.ecGetUderlyingDataRowFromDataset();
              // With acceptChangesAfterDelete, the child rows in every relation are deleted and
              // committed first, then the row itself. AcceptChanges is skipped when Delete has
              // already detached the row, as happens to a row that was still Added. UpdateData
              // then pushes the grid's pending edits. Without the flag, the row stays in the
              // Deleted state so it can be sent to the database later.
              if (acceptChangesAfterDelete)
              {
                dataRow.ecDeleteChildRowsAndAcceptChanges();
                dataRow.Delete();
                if (dataRow.RowState != DataRowState.Detached)
                  dataRow.AcceptChanges();

                gridSource.UpdateData();
              }
              else
                dataRow.Delete();
              deletedRow++;
            }
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
      }
    }
    /// <summary>
    /// Recurses depth first through every child relation of the row's table, so grandchildren are
    /// deleted before children. Each deletion is accepted so the child row leaves its table instead
    /// of staying marked Deleted. Recursion stops at rows with no relations or no child rows.
    /// </summary>
    public static void ecDeleteChildRowsAndAcceptChanges(this DataRow dr)
    {
      DataRow[] childRows = null;
      for (int iRow = 0; iRow < dr.Table.ChildRelations.Count; iRow++)
      {
        childRows = dr.GetChildRows(dr.Table.ChildRelations[iRow]);
        foreach (DataRow childRow in childRows)
        {
          childRow.ecDeleteChildRowsAndAcceptChanges();
          childRow.Delete();
          if (childRow.RowState != DataRowState.Detached)
            childRow.AcceptChanges();
        }
      }
    }

    /// <summary>
    /// Returns false only when the Tag's "AllowOldRowDelete" flag is false and the current row's
    /// DataRow is not in the Added state. Newly added rows may therefore always be deleted.
    /// </summary>
    public static bool ecAllowOldRowDelete(this C1TrueDBGrid grid)
    {
      if (!grid.ecGetHashTableValueFromControlTag<bool>("AllowOldRowDelete"))
      {
        if (grid.ecGetUderlyingDataRowFromDataset().RowState != DataRowState.Added)
        {
          return false;
        }
      }
      return true;

    }



    /// <summary>
    /// Gets a value for the named column as T by passing an intermediate string to
    /// Convert.ChangeType. propName selects the result: "sum" totals under rowFilter, "rowcount"
    /// counts rows passing rowFilter, "length" gives the trimmed text length of the current cell,
    /// and "addnewmode" names the mode. Anything else returns the current cell. For example,
    /// "length" on a cell " 12 " gives 2.
    /// </summary>
    public static T ecGetColumnValue<T>(this C1TrueDBGrid grid, string columnName, string propName, string rowFilter)
    {
      string columnValue = string.Empty;
      decimal decSum = 0;
      if (propName.ToLower() == "sum")
      {
        if (grid.RowCount > 0)
        {
          // UpdateData commits a pending add-new row into the data source, so the total includes
          // it.
          if (grid.AddNewMode != AddNewModeEnum.NoAddNew)
            grid.UpdateData();
          decSum = grid.ecGetColumnTotal<decimal>(columnName, rowFilter);
        }
        columnValue = decSum.ecToStrNoFormat();
      }
      else if (propName.ToLower() == "rowcount")
        columnValue = grid.ecGetRowCount(rowFilter).ToString();
      else if (propName.ToLower() == "length")
      {
        // Row below 0 means there is no current row, and Row equal to RowCount is the add-new
        // position; both report a length of 0.
        if (grid.Row < 0 || grid.Row == grid.RowCount)
          columnValue = "0";
        else
          columnValue = grid.Columns[columnName].Value.ToString().Trim().Length.ToString();
      }
      else if (propName.ToLower() == "addnewmode")
        columnValue = grid.AddNewMode.ToString();
      else if (grid.Columns[columnName].DataType.Name == "DateTime")
        columnValue = grid.Columns[columnName].Value.ToString().Trim();
      else if (ecFunction.IsTypeNumeric(grid.Columns[columnName].DataType.Name))
      {
        // An empty numeric cell becomes "0", because Convert.ChangeType cannot turn "" into a
        // number.
        columnValue = grid.Columns[columnName].Value.ToString();
        if (columnValue.Trim().Length == 0)
          columnValue = "0";
      }
      else
        columnValue = grid.Columns[columnName].Value.ToString().Trim();
       

      return (T)Convert.ChangeType(columnValue, typeof(T));

    }
    /// <summary>
    /// Reads the column as strings through the grid indexer, for all rows or only for rowIndeces in
    /// their given order. It returns an empty array when the grid has no rows or ecGetColumnIndex
    /// does not find the column.
    /// </summary>
    public static string[] ecGetColumnValues(this C1TrueDBGrid grid, string columnName, int[] rowIndeces = null)
    {
      string[] columnValues = new string[0];
      if (grid.RowCount > 0)
      {
        if (grid.ecGetColumnIndex(columnName) >= 0)
        {
          if(rowIndeces == null)
          {
            columnValues = new string[grid.RowCount];
            for (int i = 0; i < grid.RowCount; i++)
              columnValues[i] = grid[i, columnName].ToString();
          }
          else
          {
            columnValues = new string[rowIndeces.Length];
            for (int i = 0; i < rowIndeces.Length; i++)
              columnValues[i] = grid[rowIndeces[i], columnName].ToString();
          }          
        }
      }

      return columnValues;
    }
    public static string[] ecGetColumnValuesFromSelectedRows(this C1TrueDBGrid grid, string columnName)
    {

      // Uses the selected rows, or just the current row when nothing is selected.
      return grid.ecGetColumnValues(columnName, grid.ecGetSelectedRowIndeces()); 
    }


    /// <summary>
    /// Sums columnName over the rows whose filter is true. For each row, every {table.column} token
    /// is replaced with that row's cell, or with the current row's cell when the prefix is $row or
    /// $row$. The result is wrapped as if(filter,'true','false') and evaluated. For example,
    /// "{t.Qty} &gt; 5" with Qty 7 becomes "if(7 &gt; 5, 'true','false')", so the row is added. An
    /// empty filter sums every row.
    /// </summary>
    public static T ecGetColumnSumxxx<T>(this C1TrueDBGrid grid, string columnName, string rowFilter)
    {
      int rowCount = -1;
      string arrFilter = string.Empty;
      string[] arr = new string[0];
      string value = string.Empty;
      decimal decSum = 0;
      string strResult = "f";
      string rowFilterCurrent = string.Empty;

      int iRowCurrent = -1;
      string appliedTable = string.Empty;
      string appliedCol = string.Empty;
      int topSelRowInd;
      // The current row is captured once so that $row tokens refer to the same row on every pass.
      topSelRowInd = grid.Row;
      rowCount = grid.RowCount;

      int startIndex = 0;
      int endIndex = 0;
      for (int i = 0; i < rowCount; i++)
      {
        rowFilterCurrent = rowFilter;
        while (rowFilterCurrent.IndexOf('{') >= 0)
        {
          startIndex = 0;
          endIndex = 0;
          arrFilter = rowFilterCurrent.ecSubstringInset('{', '}', out startIndex, out endIndex, false);
          arr = arrFilter.Replace("{", "").Replace("}", "").ecToStringArray('.', true, true);
          appliedTable = arr[0];
          appliedCol = arr[1];

          if (appliedTable.Trim().ToLower() == "$row$" || appliedTable.Trim().ToLower() == "$row")
            iRowCurrent = topSelRowInd;
          else
            iRowCurrent = i;

          value = grid[iRowCurrent, appliedCol].ToString();
          // Removes the whole token, braces included (endIndex is inclusive), and inserts the cell
          // text at the same position. The while loop repeats until no '{' remains.
          rowFilterCurrent = rowFilterCurrent.Remove(startIndex, endIndex - startIndex + 1);
          rowFilterCurrent = rowFilterCurrent.Insert(startIndex, value);
        }
        if (rowFilterCurrent.Trim().Length > 0)
        {
          rowFilterCurrent = "if(" + rowFilterCurrent + ", 'true','false')";
          strResult = new Evaluant.Calculator.Expression(rowFilterCurrent).Evaluate().ToString();
          if (strResult.ToLower().Trim() == "true")
            decSum += grid[i, columnName].ToString().ecToNumber<decimal>();
        }
        else
        {
          decSum += grid[i, columnName].ToString().ecToNumber<decimal>();
        }
      }

      return (T)Convert.ChangeType(decSum, typeof(T));

    }
    /// <summary>
    /// Sums the column's DataField under rowFilter over the Table behind the grid's current
    /// DataView, using DataTable.ecGetColumnValue with "Sum". It returns 0 when there is no view or
    /// the view has no rows.
    /// </summary>
    public static T ecGetColumnTotal<T>(this C1TrueDBGrid grid, string columnName, string rowFilter)
    {
      double value = 0;
      DataView dv = grid.ecGetDatasourceCurrent<DataView>();
      if (dv != null)
      {        
        if (dv.Count > 0)
          value = dv.Table.ecGetColumnValue<double>(grid.Columns[columnName].DataField, "Sum", rowFilter, "");
        else
          value = 0; 
      }
      return (T)Convert.ChangeType(value, typeof(T));

    }

    /// <summary>
    /// Counts rows by temporarily setting the view's RowFilter, then restores the previous filter
    /// in finally. An invalid filter is swallowed, and the count is taken under whatever filter the
    /// view is left with.
    /// </summary>
    public static int ecGetRowCount(this C1TrueDBGrid grid, string rowFilter)
    {
      DataView dv = grid.ecGetDatasource<DataView>();
      int rowCount;
      string filter = dv.RowFilter;
      try
      {        
        try
        {

          dv.RowFilter = rowFilter;
        }
        catch
        {
        }
      }
      finally
      {
        rowCount = dv.Count;
        dv.RowFilter = filter;
      }

      return rowCount;
    }

    /// <summary>
    /// Reports "Added" whenever the grid is in any add-new mode. Otherwise it reports "HasErrors"
    /// for a DataRow carrying errors, or the DataRowState name. A row without an underlying DataRow
    /// reads "Unchanged".
    /// </summary>
    public static string ecGetRowState(this C1TrueDBGrid grid)
    {
      if (grid.AddNewMode == AddNewModeEnum.NoAddNew)
      {
        DataRow dataRow = grid.ecGetUderlyingDataRowFromDataset();
        if (dataRow != null)
        {
          if (dataRow.HasErrors)
            return "HasErrors";
          else
            return dataRow.RowState.ToString();
        }
        else
          return "Unchanged";

      }
      else
        return "Added";
    }

    /// <summary>
    /// Unlike the version without an index, this one ignores AddNewMode and never reports
    /// "HasErrors". An index greater than RowCount reads "Added".
    /// </summary>
    public static string ecGetRowState(this C1TrueDBGrid grid, int rowIndex)
    {
      if (grid.RowCount >= rowIndex)
      {
        DataRow dataRow = grid.ecGetUderlyingDataRow<DataRow>(rowIndex);
        if (dataRow != null)
          return dataRow.RowState.ToString();
        else
          return "Unchanged";
      }
      else
        return "Added";
    }

    /// <summary>
    /// Builds a SQL IN clause over all grid rows with ecFunction.GenerateSQLWhereInClause. When no
    /// keys are given, every column's DataField is used. Each row's trimmed key cells are joined
    /// with no separator, so keys A and B holding "10" and "X" give "10X".
    /// </summary>
    public static string ecGenerateSQLWhereInClause(this C1TrueDBGrid grid, params string[] primaryKeys)
    {
      string whereClause = string.Empty;
      string[] dataTypes = null;
      string[] colValues = null;
      string[] primaryColArray = new string[primaryKeys.Length];
      for (int i = 0; i < primaryKeys.Length; i++)
        primaryColArray[i] = primaryKeys[i];

      if (primaryColArray.Length == 0)
      {
        primaryColArray = new string[grid.Columns.Count];
        for (int i = 0; i < grid.Columns.Count; i++)
          primaryColArray[i] = grid.Columns[i].DataField;
      }

      dataTypes = new string[primaryColArray.Length];
      for (int i = 0; i < dataTypes.Length; i++)
        dataTypes[i] = grid.Columns[primaryColArray[i]].DataType.UnderlyingSystemType.Name;

      colValues = new string[grid.RowCount];
      for (int i = 0; i < colValues.Length; i++)
      {
        for (int j = 0; j < primaryColArray.Length; j++)
          colValues[i] += grid[i, primaryColArray[j]].ToString().Trim();
      }
      whereClause = ecFunction.GenerateSQLWhereInClause(primaryColArray, dataTypes, colValues);

      return whereClause;
    }

    /// <summary>
    /// Same as the all-rows version, but limited to rowIndeces and with the key names trimmed.
    /// rowIndeces is dereferenced without a null check.
    /// </summary>
    public static string ecGenerateSQLWhereInClause(this C1TrueDBGrid grid, int[] rowIndeces, params string[] primaryKeys)
    {
      string whereClause = string.Empty;
      string[] dataTypes = null;
      string[] colValues = null;
      string[] primaryColArray = new string[primaryKeys.Length];
      for (int i = 0; i < primaryKeys.Length; i++)
        primaryColArray[i] = primaryKeys[i].Trim();

      if (primaryColArray.Length == 0)
      {
        primaryColArray = new string[grid.Columns.Count];
        for (int i = 0; i < grid.Columns.Count; i++)
          primaryColArray[i] = grid.Columns[i].DataField;
      }

      dataTypes = new string[primaryColArray.Length];
      for (int i = 0; i < dataTypes.Length; i++)
        dataTypes[i] = grid.Columns[primaryColArray[i]].DataType.UnderlyingSystemType.Name;

      colValues = new string[rowIndeces.Length];
      for (int i = 0; i < rowIndeces.Length; i++)
      {
        for (int j = 0; j < primaryColArray.Length; j++)
          colValues[i] += grid[rowIndeces[i], primaryColArray[j]].ToString().Trim();
      }
      whereClause = ecFunction.GenerateSQLWhereInClause(primaryColArray, dataTypes, colValues);

      return whereClause;

    }

    /// <summary>
    /// Returns the captions, not the DataField names, of the selected columns. With visibleOnly,
    /// columns hidden in the focused split are dropped. The first pass counts the hidden columns so
    /// the array can be sized exactly.
    /// </summary>
    public static string[] ecGetSelectedColumns(this C1TrueDBGrid grid, bool visibleOnly = false)
    {
      int invisibleColCnt = 0;
      if (visibleOnly)
      {
        foreach (C1DataColumn dataCol in grid.SelectedCols)
          if (!grid.FocusedSplit.DisplayColumns[dataCol.DataField].Visible)
            invisibleColCnt++;
      }
      string[] selColsNames = new string[grid.SelectedCols.Count - invisibleColCnt];

      int i = 0;
      foreach (C1DataColumn dataCol in grid.SelectedCols)
      {
        if (!visibleOnly || grid.FocusedSplit.DisplayColumns[dataCol.DataField].Visible)
        {
          selColsNames[i] = dataCol.Caption;
          i++;
        }
      }

      return selColsNames;

    }

    /// <summary>
    /// Returns the selected row indices in SelectedRows order, or the current row alone when
    /// nothing is selected.
    /// </summary>
    public static int[] ecGetSelectedRowIndeces(this C1TrueDBGrid grid)
    {
      int[] rowIndeces;
      if (grid.SelectedRows.Count == 0)
        rowIndeces = new int[] { grid.Row };
      else
      {
        rowIndeces = new int[grid.SelectedRows.Count];
        int ind = 0;
        foreach (int selInd in grid.SelectedRows)
        {
          rowIndeces[ind] = selInd;
          ind++;
        }
      }
      return rowIndeces;
    }
    /// <summary>
    /// Also reports the smallest and largest selected indices. Both start at the current row, so
    /// that row always falls inside the range. For example, with current row 2 and rows 5 and 7
    /// selected, top is 2 and bottom is 7.
    /// </summary>
    public static int[] ecGetSelectedRowIndeces(this C1TrueDBGrid grid, out int topSelRowInd, out int bottomSelRowInd)
    {
      topSelRowInd = grid.Row;
      bottomSelRowInd = grid.Row;
      int[] rowIndeces;
      if (grid.SelectedRows.Count == 0)
        rowIndeces = new int[] { grid.Row };
      else
      {
        rowIndeces = new int[grid.SelectedRows.Count];
        int ind = 0;
        foreach (int selInd in grid.SelectedRows)
        {
          rowIndeces[ind] = selInd;
          ind++;

          if (selInd < topSelRowInd)
            topSelRowInd = selInd;

          if (selInd > bottomSelRowInd)
            bottomSelRowInd = selInd;
        }
      }
      return rowIndeces;
    }
    /// <summary>
    /// Clears the grid filter first so RowCount covers all rows. It returns 0 to RowCount-1, or
    /// null rather than an empty array when there are no rows.
    /// </summary>
    public static int[] ecGetAllRowIndeces(this C1TrueDBGrid grid)
    {
      grid.ecClearFilter(); 
      int[] rowIndeces;
      if (grid.RowCount == 0)
        rowIndeces = null;
      else
      {
        rowIndeces = new int[grid.RowCount];
        for (int i = 0; i < grid.RowCount; i++)
          rowIndeces[i] = i;
      }
      return rowIndeces;
    }

    /// <summary>
    /// Sets the bound DataTable's PrimaryKey to the named columns, in the order given. Errors are
    /// shown in a message box instead of being thrown.
    /// </summary>
    public static void ecSetDatasourcePrimaryKeys(this C1TrueDBGrid grid, params string[] primaryKeys)
    {
      try
      {
        DataColumn[] dataColumns = new DataColumn[primaryKeys.Length];
        for (int i = 0; i < dataColumns.Length; i++)
          dataColumns[i] = grid.ecGetDatasource<DataTable>().Columns[primaryKeys[i]];


        grid.ecGetDatasource<DataTable>().PrimaryKey = dataColumns;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
      }
    }
    /// <summary>
    /// Returns the key column names. The PrimaryKey of a DataTable with no key is an empty array,
    /// so the result is then empty rather than null.
    /// </summary>
    public static string[] ecGetDatasourcePrimaryKeys(this C1TrueDBGrid grid)
    {
      string[] pks = null;
      DataColumn[] primaryKeys = grid.ecGetDatasource<DataTable>().PrimaryKey;
      if (primaryKeys != null)
      {
        pks = new string[primaryKeys.Length];
        for (int i = 0; i < pks.Length; i++)
          pks[i] = primaryKeys[i].ColumnName;
      }
      return pks;
    }
    /// <summary>
    /// Reads the current row's key values as strings through the grid columns named like the key
    /// DataColumns.
    /// </summary>
    public static string[] ecGetDatasourcePrimaryKeyValues(this C1TrueDBGrid grid)
    {
      string[] pks = null;
      DataColumn[] primaryKeys = grid.ecGetDatasource<DataTable>().PrimaryKey;
      if (primaryKeys != null)
      {
        pks = new string[primaryKeys.Length];
        for (int i = 0; i < pks.Length; i++)
          pks[i] = grid.Columns[primaryKeys[i].ColumnName].Value.ToString();
      }
      return pks;
    }

    /// <summary>
    /// Returns true in the current or pending add-new modes, even though Row may then equal
    /// RowCount. Otherwise it returns false when there is no current row or the grid sits on the
    /// add-new position.
    /// </summary>
    public static bool ecHasSelectedRow(this C1TrueDBGrid grid)
    {
      if (grid.AddNewMode == AddNewModeEnum.AddNewCurrent || grid.AddNewMode == AddNewModeEnum.AddNewPending)
        return true;
      else if (grid.Row < 0 || grid.Row == grid.RowCount)
        return false;
      else
        return true;
    }
  }

}
