/*
 * Extension methods for C1FlexGrid grids, arrays of grids, cell styles and cell ranges. They set
 * up captions, fonts, colours and alignment, lock or hide columns, and read back the bound data
 * source. Two stores of per-grid state are shared: each column's UserData holds a Hashtable of
 * settings such as dialog markers or "Prefix", and grid.Tag holds a Hashtable whose keys map to
 * ArrayLists of string arrays. The save methods fill grid.Tag with column widths, hidden columns,
 * combo lists and column UserData, and the matching restore methods replay them, so a save has to
 * run before its restore on the same grid. Header helpers target the last fixed row and caption
 * helpers target row 0, which is the layout ecAddCaption builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using C1.Win.C1FlexGrid.Util;

namespace GarreNia
{
    /// <summary>
    /// The class has no fields; all persisted state lives on the grid's Tag or on column UserData.
    /// </summary>
    public static class c1FlexGridExtender
    {
        /// <summary>
        /// Returns the index of the first grid whose Name equals gridName, ignoring case, or -1
        /// when the array is null or nothing matches. Only gridName is trimmed, so " Orders " finds
        /// a grid named "orders". When the array has elements, a null gridName throws.
        /// </summary>
        public static int ecGetIndex(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArray, string gridName)
        {
            if (gridArray != null)
            {
                for (int i = 0; i < gridArray.Length; i++)
                {
                    if (gridName.Trim().ToLower() == gridArray[i].Name.ToLower()) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Turns row 0 into a merged caption above the existing header. One more fixed row is
        /// declared, each header text in row 0 is copied into the new last fixed row, and row 0 is
        /// merged across columns 1 to the last column and given the caption. Example: with one
        /// fixed row holding "Code | Name", Fixed becomes 2, row 1 receives "Code | Name", and row
        /// 0 shows the caption centred over both columns. Column 0 is left out of both the copy and
        /// the merge.
        /// </summary>
        public static void ecAddCaption(this C1FlexGrid _flex, string caption)
        {
            // Taken before Fixed changes; it is the last column index and becomes the right edge
            // of the caption merge.
            int colnum = _flex.Cols.Count - 1;
            // Raising Fixed first makes Fixed - 1 in the loop point at the row that receives the
            // header texts.
            _flex.Rows.Fixed = _flex.Rows.Fixed + 1;

            CellRange rColumns;
            CellRange rCaption;
            for (int i = 1; i < _flex.Cols.Count; i++)
            {
                rColumns = _flex.GetCellRange(_flex.Rows.Fixed - 1, i, _flex.Rows.Fixed - 1, i);
                rColumns.Data = _flex.Rows[0][i];
            }

            // Assigning Data to the whole caption range below writes the caption into each of its
            // cells. Because merging is limited to fixed cells and enabled on row 0, those equal
            // adjacent cells merge into one.
            _flex.AllowMerging = AllowMergingEnum.FixedOnly;
            _flex.Rows[0].AllowMerging = true;

            rCaption = _flex.GetCellRange(0, 1, 0, colnum);
            rCaption.Data = caption;
            _flex.Rows[0].TextAlign = TextAlignEnum.CenterCenter;
        }

        /// <summary>
        /// Places a caption over any block of cells and styles it. A rightCol that is negative or
        /// past the end is clamped to the last column. A positive height is set on each row of the
        /// block, -1 hides those rows, and zero or other negative values leave the rows alone; a
        /// non-zero width is set on every column of the block. Null or empty caption, font and
        /// colour strings leave those properties unchanged. Example: topRow 0, bottomRow 1, leftCol
        /// 2, rightCol 4 and height 25 sets rows 0 and 1 to 25.
        /// </summary>
        public static void ecAddCaption(this C1FlexGrid _flex, String caption, int topRow, int leftCol, int bottomRow, int rightCol, string textAlign, string fontStyle, string foreColor, string backColor, int height, int width)
        {
            if (rightCol < 0 || _flex.Cols.Count <= rightCol) rightCol = _flex.Cols.Count - 1;

            _flex.AllowMerging = AllowMergingEnum.FixedOnly;
            _flex.VisualStyle = VisualStyle.Custom;

            // Merging is enabled on the top and bottom rows, and on leftCol only when the block
            // spans more than one row, so a single-row caption merges horizontally only.
            _flex.Rows[topRow].AllowMerging = true;
            _flex.Rows[bottomRow].AllowMerging = true;
            if (topRow < bottomRow) _flex.Cols[leftCol].AllowMerging = true;

            // StyleNew gives the range its own style, so the font, colours and alignment set below
            // affect only this block.
            CellRange cell = _flex.GetCellRange(topRow, leftCol, bottomRow, rightCol);
            if (caption != null && caption.Length > 0) cell.Data = caption;

            if (height != 0)
            {
                for (int y = topRow; y <= bottomRow; y++)
                {
                    if (height > 0) _flex.Rows[y].Height = height;
                    else if (height == -1) _flex.Rows[y].Visible = false;
                }
            }
            if (width != 0) for (int x = leftCol; x <= rightCol; x++) _flex.Cols[x].Width = width;

            if (fontStyle != null && fontStyle.Length > 0) cell.StyleNew.Font = fontStyle.ecToFont();
            if (foreColor != null && foreColor.Length > 0) cell.StyleNew.ForeColor = foreColor.ecToColor();
            if (backColor != null && backColor.Length > 0) cell.StyleNew.BackColor = backColor.ecToColor();

            // The alignment string is matched case-sensitively against a two-letter code or the
            // full enum name; anything else, including null, keeps the current alignment.
            if (textAlign == "CC" || textAlign == "CenterCenter") cell.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
            else if (textAlign == "CB" || textAlign == "CenterBottom") cell.StyleNew.TextAlign = TextAlignEnum.CenterBottom;
            else if (textAlign == "CT" || textAlign == "CenterTop") cell.StyleNew.TextAlign = TextAlignEnum.CenterTop;
            else if (textAlign == "GB" || textAlign == "GeneralBottom") cell.StyleNew.TextAlign = TextAlignEnum.GeneralBottom;
            else if (textAlign == "GC" || textAlign == "GeneralCenter") cell.StyleNew.TextAlign = TextAlignEnum.GeneralCenter;
            else if (textAlign == "GT" || textAlign == "GeneralTop") cell.StyleNew.TextAlign = TextAlignEnum.GeneralTop;
            else if (textAlign == "LB" || textAlign == "LeftBottom") cell.StyleNew.TextAlign = TextAlignEnum.LeftBottom;
            else if (textAlign == "LC" || textAlign == "LeftCenter") cell.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
            else if (textAlign == "LT" || textAlign == "LeftTop") cell.StyleNew.TextAlign = TextAlignEnum.LeftTop;
            else if (textAlign == "RB" || textAlign == "RightBottom") cell.StyleNew.TextAlign = TextAlignEnum.RightBottom;
            else if (textAlign == "RC" || textAlign == "RightCenter") cell.StyleNew.TextAlign = TextAlignEnum.RightCenter;
            else if (textAlign == "RT" || textAlign == "RightTop") cell.StyleNew.TextAlign = TextAlignEnum.RightTop;
        }

        /// <summary>
        /// Returns the grid's data source as the requested type when T is named DataView, DataTable
        /// or DataSet. A DataSet source is resolved through its table whose name equals the grid's
        /// Name. A DataView or DataTable source is walked to its table or to its owning DataSet.
        /// Example: with a DataView bound and T = DataTable, the view's Table comes back. A null
        /// data source, any other T, or a source of another type gives default(T).
        /// </summary>
        public static T ecGetDatasource<T>(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            if (grid.DataSource == null) return default(T);
            else
            {
                DataView _dv; DataTable _dt; DataSet _ds;
                // The match is on the simple type name only, not the full type.
                switch (typeof(T).UnderlyingSystemType.Name)
                {
                    case "DataView":
                        if (grid.DataSource is DataView)
                        {
                            // Casting through object lets a concrete type convert to the generic
                            // T, which C# does not allow directly.
                            return (T)(object)(DataView)grid.DataSource;
                        }
                        else if (grid.DataSource is DataTable)
                        {
                            _dt = (DataTable)grid.DataSource;
                            return (T)(object)_dt.DefaultView;
                        }
                        else if (grid.DataSource is DataSet)
                        {
                            _ds = (DataSet)grid.DataSource;
                            // This relies on the DataSet holding a table whose name is exactly the
                            // grid's Name.
                            return (T)(object)_ds.Tables[grid.Name].DefaultView;
                        }
                        break;
                    case "DataTable":
                        if (grid.DataSource is DataView)
                        {
                            _dv = (DataView)grid.DataSource;
                            return (T)(object)_dv.Table;
                        }
                        else if (grid.DataSource is DataTable)
                        {
                            _dt = (DataTable)grid.DataSource;
                            return (T)(object)_dt;
                        }
                        else if (grid.DataSource is DataSet)
                        {
                            _ds = (DataSet)grid.DataSource;
                            return (T)(object)_ds.Tables[grid.Name];
                        }
                        break;
                    case "DataSet":
                        if (grid.DataSource is DataView)
                        {
                            _dv = (DataView)grid.DataSource;
                            // A table that belongs to no DataSet has a null DataSet, so null is
                            // returned in that case.
                            return (T)(object)_dv.Table.DataSet;
                        }
                        else if (grid.DataSource is DataTable)
                        {
                            _dt = (DataTable)grid.DataSource;
                            return (T)(object)_dt.DataSet;
                        }
                        else if (grid.DataSource is DataSet)
                        {
                            _ds = (DataSet)grid.DataSource;
                            return (T)(object)_ds;
                        }
                        break;
                }
                return default(T);
            }
        }
        /// <summary>
        /// Stores hashValue under hashKey in the named column's UserData Hashtable. The table is
        /// created when UserData is null, and an existing key is overwritten. If UserData holds
        /// anything other than a Hashtable, the cast throws. Writing the table back attaches a
        /// newly created one to the column. The values are read back by
        /// ecGetHashTableObjectValueFromColumnTag.
        /// </summary>
        public static void ecAddHashTableObjectValueToColumnTag(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, string hashKey, object hashValue)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            if (grid.Cols[columnName].UserData != null) _ht = (System.Collections.Hashtable)grid.Cols[columnName].UserData;
            if (_ht.Contains(hashKey)) _ht[hashKey] = hashValue;
            else _ht.Add(hashKey, hashValue);
            grid.Cols[columnName].UserData = _ht;
        }

        /// <summary>
        /// Reads hashKey from the named column's UserData Hashtable and returns default(T) when the
        /// key is absent. When UserData is null, the lookup runs against a fresh empty table and so
        /// takes the default branch. A stored value of another type makes the cast to T throw.
        /// </summary>
        public static T ecGetHashTableObjectValueFromColumnTag<T>(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, string hashKey)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            if (grid.Cols[columnName].UserData != null) _ht = (System.Collections.Hashtable)grid.Cols[columnName].UserData;
            if (_ht.Contains(hashKey))
                return (T)_ht[hashKey];
            else
                return default(T);
        }

        /// <summary>
        /// Same lookup as the name-based overload, with the column chosen by index.
        /// </summary>
        public static T ecGetHashTableObjectValueFromColumnTag<T>(this C1.Win.C1FlexGrid.C1FlexGrid grid, int colIndex, string hashKey)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            if (grid.Cols[colIndex].UserData != null) _ht = (System.Collections.Hashtable)grid.Cols[colIndex].UserData;
            if (_ht.Contains(hashKey))
                return (T)_ht[hashKey];
            else
                return default(T);
        }

        /// <summary>
        /// Behaves like ecAddHashTableObjectValueToColumnTag: a null UserData is replaced by a new
        /// table, the key is added or overwritten, and the table is stored back on the column.
        /// </summary>
        public static void ecSetHashTableValueToControlColumnTag(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, string hashKey, object hashValue)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            _ht = (System.Collections.Hashtable)grid.Cols[columnName].UserData;
            if (_ht == null) _ht = new System.Collections.Hashtable();
            if (!_ht.Contains(hashKey)) _ht.Add(hashKey, hashValue);
            else _ht[hashKey] = hashValue;
            grid.Cols[columnName].UserData = _ht;
        }

        /// <summary>
        /// Inserts a new column at colIndex, which moves later columns right. columnName serves as
        /// both the header caption and the lookup name, so grid.Cols[columnName] finds the column
        /// afterwards.
        /// </summary>
        public static void ecAddUnboundColumn(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, int colIndex)
        {
            Column col = grid.Cols.Insert(colIndex);
            col.Caption = columnName;
            col.Name = columnName;
        }

        /// <summary>
        /// Parses fontStyle with the standard Font TypeConverter, which reads strings such as
        /// "Arial, 9pt, style=Bold", and applies the font to that row's own style. The grid's
        /// VisualStyle is switched to Custom first. A string the converter cannot parse throws.
        /// </summary>
        public static void ecSetFontRowStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string fontStyle, int rowNo)
        {
            grid.VisualStyle = VisualStyle.Custom;
            System.ComponentModel.TypeConverter Fonts = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            System.Drawing.Font fontObj = (System.Drawing.Font)Fonts.ConvertFromString(fontStyle);

            grid.Rows[rowNo].StyleNew.Font = fontObj;
        }

        /// <summary>
        /// The caption row is row 0, the row ecAddCaption fills with the caption.
        /// </summary>
        public static void ecSetFontCaptionStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string fontStyle)
        {
            ecSetFontRowStyle(grid, fontStyle, 0);
        }

        /// <summary>
        /// Sets the font on the grid-wide Normal style, so it reaches every cell without a more
        /// specific font, not just one row. VisualStyle is left unchanged here.
        /// </summary>
        public static void ecSetFontDetailStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string fontStyle)
        {
            System.ComponentModel.TypeConverter Fonts = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            System.Drawing.Font fontObj = (System.Drawing.Font)Fonts.ConvertFromString(fontStyle);

            grid.Styles.Normal.Font = fontObj;
        }

        /// <summary>
        /// Targets the last fixed row, Rows.Fixed - 1, which holds the column headers after
        /// ecAddCaption. With a single fixed row this is row 0, the same row the caption methods
        /// use. The font is applied through ecSetFontRowStyle.
        /// </summary>
        public static void ecSetFontHeaderStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string fontStyle)
        {
            System.ComponentModel.TypeConverter Fonts = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            System.Drawing.Font fontObj = (System.Drawing.Font)Fonts.ConvertFromString(fontStyle);
            ecSetFontRowStyle(grid, fontStyle, grid.Rows.Fixed - 1);
        }

        /// <summary>
        /// Converts colorStyle with ecToColor and sets it as the text colour of that row's own
        /// style; unlike ecSetFontRowStyle, VisualStyle is not changed.
        /// </summary>
        public static void ecSetForeColorStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle, int rowNo)
        {
            grid.Rows[rowNo].StyleNew.ForeColor = colorStyle.ecToColor();
        }

        /// <summary>
        /// Header means the last fixed row here, as in ecSetFontHeaderStyle.
        /// </summary>
        public static void ecSetForeColorHeaderStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle)
        {
            ecSetForeColorStyle(grid, colorStyle, grid.Rows.Fixed - 1);
        }

        public static void ecSetForeColorCaptionStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle)
        {
            ecSetForeColorStyle(grid, colorStyle, 0);
        }

        /// <summary>
        /// Same as ecSetForeColorStyle but for the background colour of the row's own style.
        /// </summary>
        public static void ecSetBackColorStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle, int rowNo)
        {
            grid.Rows[rowNo].StyleNew.BackColor = colorStyle.ecToColor();
        }

        public static void ecSetBackColorHeaderStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle)
        {
            ecSetBackColorStyle(grid, colorStyle, grid.Rows.Fixed - 1);
        }

        public static void ecSetBackColorCaptionStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colorStyle)
        {
            ecSetBackColorStyle(grid, colorStyle, 0);
        }

        public static void ecSetFontFooterStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string fontStyle)
        {

        }


        /// <summary>
        /// Parses the font string the same way and applies it to the named column's own style, so
        /// every cell of that column is affected.
        /// </summary>
        public static void ecSetFontColumnStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colName, string fontStyle)
        {
            System.ComponentModel.TypeConverter Fonts = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font));
            System.Drawing.Font fontObj = (System.Drawing.Font)Fonts.ConvertFromString(fontStyle);

            grid.Cols[colName].StyleNew.Font = fontObj;
        }
        public static void ecSetFontFooterStyle(this C1.Win.C1FlexGrid.C1FlexGrid grid, string colName, string fontStyle)
        {

        }

        /// <summary>
        /// Makes each named column read-only and puts GlobalVariable.KeyLockedImage in its header
        /// cell in the last fixed row. Passing only the name "audittrailcolumns", in any letter
        /// case, swaps the list for ecFunction.GetUserTrailColumns(). Any exception, for example a
        /// name with no matching column, is swallowed and ends the loop. Columns before the failing
        /// one stay locked and the later ones are not touched.
        /// </summary>
        public static void ecLockColumn(this C1.Win.C1FlexGrid.C1FlexGrid grid, params string[] columnNames)
        {
            try
            {
                if (columnNames != null)
                {
                    if (columnNames.Length == 1 && columnNames[0].ToLower() == "audittrailcolumns") columnNames = ecFunction.GetUserTrailColumns();

                    for (int i = 0; i < columnNames.Length; i++)
                    {
                        grid.Cols[columnNames[i]].AllowEditing = false;
                        grid.SetCellImage(grid.Rows.Fixed - 1, grid.Cols[columnNames[i]].Index, GlobalVariable.KeyLockedImage);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns the column's index, or -1 when the lookup by name fails in any way.
        /// </summary>
        public static int ecGetColumnIndex(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName)
        {
            int colIndex = -1;
            try
            {
                colIndex = grid.Cols[columnName].Index;   
            }
            catch { }
            return colIndex;
        }

        /// <summary>
        /// "SuppressIfZero" becomes a three-section .NET format for positive, negative and zero
        /// values. The zero section uses only optional digit placeholders, so a zero shows no
        /// digits, while 1234.5 shows 1,234.50 and -2 shows -2.00. Any other string is used as the
        /// format unchanged.
        /// </summary>
        public static void ecNumberColumnFormat(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, string numberFormatEnum)
        {
            if (numberFormatEnum == "SuppressIfZero") grid.Cols[columnName].Format = "#,##0.00;-#,##0.00;#,###.##";
            else
            {
                grid.Cols[columnName].Format = numberFormatEnum;
            }
        }
        /// <summary>
        /// Hides each named column. Passing only the name "usertrailcolumns", in any letter case,
        /// expands to ecFunction.GetUserTrailColumns(). There is no try block here, so a failing
        /// lookup propagates to the caller.
        /// </summary>
        public static void ecHideColumn(this C1.Win.C1FlexGrid.C1FlexGrid grid, params string[] columnNames)
        {
            if (columnNames != null)
            {
                if (columnNames.Length == 1 && columnNames[0].ToLower() == "usertrailcolumns") columnNames = ecFunction.GetUserTrailColumns();

                for (int i = 0; i < columnNames.Length; i++) grid.Cols[columnNames[i]].Visible = false;
            }
        }

        /// <summary>
        /// Records "FileDialog" = "Open" in each column's UserData table and gives the column a
        /// button through ecButtonColumn. A null array throws.
        /// </summary>
        public static void ecFileDialogColumnFormat(this C1.Win.C1FlexGrid.C1FlexGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "FileDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// Same pattern with the "FontDialog" key.
        /// </summary>
        public static void ecFontDialogColumnFormat(this C1.Win.C1FlexGrid.C1FlexGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "FontDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// Same pattern with the "ColorDialog" key.
        /// </summary>
        public static void ecColorDialogColumnFormat(this C1.Win.C1FlexGrid.C1FlexGrid grid, params string[] columnName)
        {
            for (int i = 0; i < columnName.Length; i++)
            {
                grid.ecAddHashTableObjectValueToColumnTag(columnName[i], "ColorDialog", "Open");
                grid.ecButtonColumn(columnName[i]);
            }
        }

        /// <summary>
        /// A ComboList of "|..." gives the column's cells an ellipsis button while leaving them
        /// editable.
        /// </summary>
        public static void ecButtonColumn(this C1.Win.C1FlexGrid.C1FlexGrid grid, string ColumnName)
        {
            grid.Cols[ColumnName].ComboList = "|...";
        }

        public static void ecDeleteAllRowsFromGrid(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            int i = 0;
            if (grid.AllowAddNew) i = 1;
            // Drawing is suspended while rows are removed one at a time and switched back on at
            // the end, so the grid repaints once.
            grid.Redraw = false;
            // Removes the first data row until only the fixed rows remain, plus the new-row
            // placeholder when AllowAddNew is on. Example: with 1 fixed row and AllowAddNew set,
            // the loop stops at a row count of 2.
            while (grid.Rows.Count > grid.Rows.Fixed + i)
            {
                // Each pass removes the row at index Rows.Fixed, which is always the topmost data
                // row; the next row then moves up into that slot.
                grid.Rows.Remove(grid.Rows.Fixed);
            }
            grid.Redraw = true;
        }

        public static void ecUnboundColumnFormatRows(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
        }

        /// <summary>
        /// Sets a CellStyle's text alignment from a two-letter code or the full TextAlignEnum name,
        /// matched case-sensitively. An unmatched string leaves the alignment as it is.
        /// </summary>
        public static void ecTextAlign(this C1.Win.C1FlexGrid.CellStyle cs, string textAlignEnum)
        {
            if (textAlignEnum == "CC" || textAlignEnum == "CenterCenter") cs.TextAlign = TextAlignEnum.CenterCenter;
            else if (textAlignEnum == "CB" || textAlignEnum == "CenterBottom") cs.TextAlign = TextAlignEnum.CenterBottom;
            else if (textAlignEnum == "CT" || textAlignEnum == "CenterTop") cs.TextAlign = TextAlignEnum.CenterTop;
            else if (textAlignEnum == "GB" || textAlignEnum == "GeneralBottom") cs.TextAlign = TextAlignEnum.GeneralBottom;
            else if (textAlignEnum == "GC" || textAlignEnum == "GeneralCenter") cs.TextAlign = TextAlignEnum.GeneralCenter;
            else if (textAlignEnum == "GT" || textAlignEnum == "GeneralTop") cs.TextAlign = TextAlignEnum.GeneralTop;
            else if (textAlignEnum == "LB" || textAlignEnum == "LeftBottom") cs.TextAlign = TextAlignEnum.LeftBottom;
            else if (textAlignEnum == "LC" || textAlignEnum == "LeftCenter") cs.TextAlign = TextAlignEnum.LeftCenter;
            else if (textAlignEnum == "LT" || textAlignEnum == "LeftTop") cs.TextAlign = TextAlignEnum.LeftTop;
            else if (textAlignEnum == "RB" || textAlignEnum == "RightBottom") cs.TextAlign = TextAlignEnum.RightBottom;
            else if (textAlignEnum == "RC" || textAlignEnum == "RightCenter") cs.TextAlign = TextAlignEnum.RightCenter;
            else if (textAlignEnum == "RT" || textAlignEnum == "RightTop") cs.TextAlign = TextAlignEnum.RightTop;
        }

        /// <summary>
        /// Same mapping, applied through the range's StyleNew so only the cells of that range
        /// change.
        /// </summary>
        public static void ecTextAlign(this C1.Win.C1FlexGrid.CellRange rng, string textAlignEnum)
        {
            if (textAlignEnum == "CC" || textAlignEnum == "CenterCenter") rng.StyleNew.TextAlign = TextAlignEnum.CenterCenter;
            else if (textAlignEnum == "CB" || textAlignEnum == "CenterBottom") rng.StyleNew.TextAlign = TextAlignEnum.CenterBottom;
            else if (textAlignEnum == "CT" || textAlignEnum == "CenterTop") rng.StyleNew.TextAlign = TextAlignEnum.CenterTop;
            else if (textAlignEnum == "GB" || textAlignEnum == "GeneralBottom") rng.StyleNew.TextAlign = TextAlignEnum.GeneralBottom;
            else if (textAlignEnum == "GC" || textAlignEnum == "GeneralCenter") rng.StyleNew.TextAlign = TextAlignEnum.GeneralCenter;
            else if (textAlignEnum == "GT" || textAlignEnum == "GeneralTop") rng.StyleNew.TextAlign = TextAlignEnum.GeneralTop;
            else if (textAlignEnum == "LB" || textAlignEnum == "LeftBottom") rng.StyleNew.TextAlign = TextAlignEnum.LeftBottom;
            else if (textAlignEnum == "LC" || textAlignEnum == "LeftCenter") rng.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
            else if (textAlignEnum == "LT" || textAlignEnum == "LeftTop") rng.StyleNew.TextAlign = TextAlignEnum.LeftTop;
            else if (textAlignEnum == "RB" || textAlignEnum == "RightBottom") rng.StyleNew.TextAlign = TextAlignEnum.RightBottom;
            else if (textAlignEnum == "RC" || textAlignEnum == "RightCenter") rng.StyleNew.TextAlign = TextAlignEnum.RightCenter;
            else if (textAlignEnum == "RT" || textAlignEnum == "RightTop") rng.StyleNew.TextAlign = TextAlignEnum.RightTop;
        }

        /// <summary>
        /// Maps a code or full name to ImageAlignEnum on the style. The branches are tested from
        /// top to bottom and the first match wins; an unmatched string leaves ImageAlign unchanged.
        /// </summary>
        public static void ecImageAlign(this C1.Win.C1FlexGrid.CellStyle cs, string ImageAlignEnum)
        {
            if (ImageAlignEnum == "CC" || ImageAlignEnum == "CenterCenter") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            else if (ImageAlignEnum == "CB" || ImageAlignEnum == "CenterBottom") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterBottom;
            else if (ImageAlignEnum == "CT" || ImageAlignEnum == "CenterTop") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterTop;
            else if (ImageAlignEnum == "GB" || ImageAlignEnum == "Scale") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.Scale;
            else if (ImageAlignEnum == "GC" || ImageAlignEnum == "Stretch") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.Stretch;
            else if (ImageAlignEnum == "GT" || ImageAlignEnum == "Tile") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.Tile;
            else if (ImageAlignEnum == "GT" || ImageAlignEnum == "TileStretch") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.TileStretch;
            else if (ImageAlignEnum == "GT" || ImageAlignEnum == "Hide") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.Hide;
            else if (ImageAlignEnum == "LB" || ImageAlignEnum == "LeftBottom") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.LeftBottom;
            else if (ImageAlignEnum == "LC" || ImageAlignEnum == "LeftCenter") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.LeftCenter;
            else if (ImageAlignEnum == "LT" || ImageAlignEnum == "LeftTop") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.LeftTop;
            else if (ImageAlignEnum == "RB" || ImageAlignEnum == "RightBottom") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightBottom;
            else if (ImageAlignEnum == "RC" || ImageAlignEnum == "RightCenter") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightCenter;
            else if (ImageAlignEnum == "RT" || ImageAlignEnum == "RightTop") cs.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.RightTop;
        }

        /// <summary>
        /// Appends a copy of hashValue as one string[] entry to the ArrayList stored under hashKey
        /// in the grid.Tag Hashtable, creating the table and the list when they are absent. Entries
        /// accumulate: adding {"Qty","80"} and then {"Qty","95"} under "WidthDisplay" leaves two
        /// entries, and a restore that walks the list in order ends with 95. A Tag that is not a
        /// Hashtable, or a key holding something other than an ArrayList, makes the casts throw.
        /// </summary>
        public static void ecAppendStringArrayValueToArrayListOnGridHashTable(this C1.Win.C1FlexGrid.C1FlexGrid grid, string hashKey, params string[] hashValue)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            if (grid.Tag != null) _ht = (System.Collections.Hashtable)grid.Tag;
            if (_ht.Contains(hashKey)) al = (System.Collections.ArrayList)_ht[hashKey];
            // The values go into a new array, so later changes to the caller's array do not reach
            // the stored entry.
            string[] s = new string[hashValue.Length];
            for (int i = 0; i < s.Length; i++) s[i] = hashValue[i];
            al.Add(s);
            // Writing back the list and the table attaches them when they were just created.
            _ht[hashKey] = al;
            grid.Tag = _ht;
        }

        /// <summary>
        /// Reads each data row's cell text in the column and returns the largest integer found. The
        /// scan starts from 0, so an empty grid or one with only negative values yields 0. If the
        /// column's UserData has a "Prefix" entry, that text, after ecReplaceGlobalVariables, is
        /// removed from each cell before conversion; with prefix "PO-", the cells "PO-7" and
        /// "PO-12" give 12. Any exception ends the scan and returns the highest value seen so far.
        /// </summary>
        public static int ecGetHighestColumnValueFromUnderlyingDatasource(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName)
        {
            int _highest = 0;
            int _intValue = 0;
            try
            {
                if (grid.ecHasControlColumnTagHashTableContains(columnName, "Prefix"))
                {
                    string _prefix = grid.ecGetHashTableObjectValueFromColumnTag<string>(columnName, "Prefix").ecReplaceGlobalVariables();
                    for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
                    {
                        // Replace removes every occurrence of the prefix, not just a leading one.
                        _intValue = ((grid[i, columnName]).ecToString().Replace(_prefix, "").ecToNumber<int>());
                        if (_highest < _intValue) _highest = _intValue;
                    }
                }
                else
                {
                    for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
                    {
                        _intValue = ((grid[i, columnName]).ecToString().ecToNumber<int>());
                        if (_highest < _intValue) _highest = _intValue;
                    }
                }
            }
            catch { }
            return _highest;
        }

        /// <summary>
        /// Same append as ecAppendStringArrayValueToArrayListOnGridHashTable, except that the
        /// Hashtable is the named column's UserData, next to the single values written by
        /// ecAddHashTableObjectValueToColumnTag.
        /// </summary>
        public static void ecAppendStringArrayValueToArrayListOnGridColumnHashTable(this C1.Win.C1FlexGrid.C1FlexGrid grid, string columnName, string hashKey, params string[] hashValue)
        {
            System.Collections.Hashtable _ht = new System.Collections.Hashtable();
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            if (grid.Cols[columnName].UserData != null) _ht = (System.Collections.Hashtable)grid.Cols[columnName].UserData;
            if (_ht.Contains(hashKey)) al = (System.Collections.ArrayList)_ht[hashKey];
            string[] s = new string[hashValue.Length];
            for (int i = 0; i < s.Length; i++) s[i] = hashValue[i];
            al.Add(s);
            _ht[hashKey] = al;
            grid.Cols[columnName].UserData = _ht;
        }

        /// <summary>
        /// Returns the current item of the grid's binding as a DataRowView. It looks up the
        /// BindingContext with the same DataSource and DataMember the grid is bound to. With no
        /// current item, Current throws; an item that is not a DataRowView makes the cast throw.
        /// </summary>
        public static System.Data.DataRowView ecGetUderlyingDataRowViewFromDataset(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            System.Windows.Forms.BindingManagerBase _bm = grid.BindingContext[grid.DataSource, grid.DataMember];
            return (System.Data.DataRowView)_bm.Current;
        }

        /// <summary>
        /// Same lookup, but it checks Count first and returns null for an empty binding; otherwise
        /// it returns the DataRow behind the current DataRowView.
        /// </summary>
        public static System.Data.DataRow ecGetUderlyingDataRowFromDataset(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            System.Windows.Forms.BindingManagerBase _bm = grid.BindingContext[grid.DataSource, grid.DataMember];
            if (_bm.Count > 0)
            {
                DataRowView _drv = (DataRowView)_bm.Current;
                return _drv.Row;
            }
            else
                return null;
        }

        /// <summary>
        /// Appends one {Name, WidthDisplay} entry per non-fixed column with a non-empty Name to the
        /// "WidthDisplay" list in grid.Tag. Because entries are appended, repeated saves leave
        /// duplicates. ecRestoreColumnWidthDisplay applies them in order, so the latest saved width
        /// wins.
        /// </summary>
        public static void ecSaveColumnWidthDisplay(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            string[] _s = new string[2];
            for (int i = grid.Cols.Fixed; i < grid.Cols.Count; i++)
                if (grid.Cols[i].Name.Length > 0)
                {
                    grid.ecAppendStringArrayValueToArrayListOnGridHashTable("WidthDisplay", new string[] { grid.Cols[i].Name, grid.Cols[i].WidthDisplay.ToString() });
                }
        }

        /// <summary>
        /// Saves widths for each grid of the array in turn.
        /// </summary>
        public static void ecSaveColumnWidthDisplay(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArr)
        {
            for (int i = 0; i < gridArr.Length; i++) gridArr[i].ecSaveColumnWidthDisplay();
        }

        /// <summary>
        /// Reads the "WidthDisplay" list and sets each saved column's width from the second element
        /// of its entry. Any exception, such as a saved name that no longer matches a column, stops
        /// the loop. The exception message is then shown in a message box captioned with this
        /// method's name, and widths already applied stay.
        /// </summary>
        public static void ecRestoreColumnWidthDisplay(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            System.Collections.ArrayList al = grid.ecGetHashTableValueFromControlTag<System.Collections.ArrayList>("WidthDisplay");

            try
            {
                for (int i = 0; i < al.Count; i++) grid.Cols[al.ecGetArrayListValue(i, 0)].WidthDisplay = al.ecGetArrayListValue(i, 1).ecToNumber<int>();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }

        }
        /// <summary>
        /// Restores widths for each grid of the array in turn.
        /// </summary>
        public static void ecRestoreColumnWidthDisplay(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArr)
        {
            for (int i = 0; i < gridArr.Length; i++) gridArr[i].ecRestoreColumnWidthDisplay();
        }

        /// <summary>
        /// Records a grid's column state in grid.Tag under several keys. "HiddenColumns" is reset
        /// to an empty list on each call and then gets the name of each invisible named column.
        /// Each column's non-null UserData is stored under its name plus "UserData". Each column
        /// with a ComboList adds a {Name, ComboList} entry to "ComboList". Only "HiddenColumns" is
        /// reset, so combo entries accumulate across saves and replay in order on restore. Fixed
        /// columns are skipped.
        /// </summary>
        public static void ecSaveHiddenColumsAndComboList(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            grid.ecSetHashTableValueToControlTag("HiddenColumns", new System.Collections.ArrayList());
            for (int i = grid.Cols.Fixed; i < grid.Cols.Count; i++)
            {
                if (grid.Cols[i].UserData != null) grid.ecSetHashTableValueToControlTag(grid.Cols[i].Name + "UserData", grid.Cols[i].UserData);

                if (!grid.Cols[i].Visible && grid.Cols[i].Name.Length > 0)
                {
                    grid.ecAppendStringArrayValueToArrayListOnGridHashTable("HiddenColumns", new string[] { grid.Cols[i].Name });
                }

                if (grid.Cols[i].ComboList.Length > 0)
                    grid.ecAppendStringArrayValueToArrayListOnGridHashTable("ComboList", new string[] { grid.Cols[i].Name, grid.Cols[i].ComboList });
            }
        }

        /// <summary>
        /// Saves column state for each grid of the array in turn.
        /// </summary>
        public static void ecSaveHiddenColumnsAndComboList(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArr)
        {
            for (int i = 0; i < gridArr.Length; i++) gridArr[i].ecSaveHiddenColumsAndComboList();
        }

        /// <summary>
        /// Replays what ecSaveHiddenColumsAndComboList stored, in this order: column UserData from
        /// the name plus "UserData" keys, then combo lists, then hiding the saved columns. The
        /// combo step is skipped when no combo list is stored. Any exception stops the remaining
        /// steps and shows the message in a box captioned with this method's name.
        /// </summary>
        public static void ecRestoreHiddenColumnsAndComboList(this C1.Win.C1FlexGrid.C1FlexGrid grid)
        {
            System.Collections.ArrayList al = grid.ecGetHashTableValueFromControlTag<System.Collections.ArrayList>("HiddenColumns");
            System.Collections.ArrayList alCombo = grid.ecGetHashTableValueFromControlTag<System.Collections.ArrayList>("ComboList");
            try
            {
                // Columns are matched by their current Name, so a column renamed since the save
                // gets nothing back. This loop also covers fixed columns, which the save skipped.
                for (int i = 0; i < grid.Cols.Count; i++) if (grid.ecHasControlTagHashTableContains(grid.Cols[i].Name + "UserData")) grid.Cols[grid.Cols[i].Name].UserData = grid.ecGetHashTableValueFromControlTag<object>(grid.Cols[i].Name + "UserData");
                if (alCombo != null) for (int i = 0; i < alCombo.Count; i++) grid.Cols[alCombo.ecGetArrayListValue(i, 0)].ComboList = alCombo.ecGetArrayListValue(i, 1);
                // Only hiding is replayed; columns that are visible now are not shown or hidden
                // unless they appear in the saved list.
                for (int i = 0; i < al.Count; i++) grid.Cols[al.ecGetArrayListValue(i, 0)].Visible = false;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Restores column state for each grid of the array in turn.
        /// </summary>
        public static void ecRestoreHiddenColumnsAndComboList(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArr)
        {
            for (int i = 0; i < gridArr.Length; i++) gridArr[i].ecRestoreHiddenColumnsAndComboList();
        }

        /// <summary>
        /// For each grid in the array that has a data source, ends the pending edit on its
        /// CurrencyManager so the current row's edited values are committed to the data source.
        /// Grids without a data source are skipped, and a null or empty array does nothing.
        /// </summary>
        public static void ecUpdateData(this C1.Win.C1FlexGrid.C1FlexGrid[] gridArray)
        {
            if (gridArray != null && gridArray.Length > 0)
            {
                for (int i = 0; i < gridArray.Length; i++)
                {
                    if (gridArray[i].DataSource == null) continue;
                    CurrencyManager _cm = gridArray[i].BindingContext[gridArray[i].DataSource, gridArray[i].DataMember] as CurrencyManager;
                    _cm.EndCurrentEdit();
                }
            }
        }
    }
}
