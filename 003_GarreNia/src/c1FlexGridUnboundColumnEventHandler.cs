/*
 * Supplies per-row values, edit settings and data types for the grid's unbound columns by reading
 * companion columns in the same row, each named after the unbound column plus a fixed suffix. The
 * constructor stores the grid and attaches handlers to its GetUnboundValue, SetUnboundValue and
 * BeforeEdit events, and each new instance attaches them again. Reading and writing an unbound
 * cell are redirected to real columns whose names are held in the row's "_GetUnboundValue" and
 * "_SetUnboundValue" cells. Entering edit builds a per-cell style from the row's format, combo
 * list, edit mask, font, color, alignment and "_DataType" cells. Every handler swallows
 * exceptions, so a missing or malformed companion value leaves the cell as it was instead of
 * raising an error.
 */
using System;
using C1.Win.C1FlexGrid;

namespace GarreNia
{
    class c1FlexGridUnboundColumnEventHandler
    {
        #region "Properties"
        /// <summary>
        /// The grid whose events are handled and through which all row and style access goes; it is
        /// also the sender of every event attached in Setup.
        /// </summary>
        C1FlexGrid c1FlexGrid1;
        #endregion "Properties"
     
        #region "Methods"
        public c1FlexGridUnboundColumnEventHandler(C1FlexGrid grid)
        {
            c1FlexGrid1 = grid;
            // Handlers are attached inside the constructor, so the grid responds as soon as
            // construction returns.
            Setup();
        }

        /// <summary>
        /// Only GetUnboundValue, SetUnboundValue and BeforeEdit are attached here; the after-edit
        /// and owner-draw handlers further down are not subscribed by this method.
        /// </summary>
        private void Setup()
        {

            ((C1FlexGridBase)c1FlexGrid1).GetUnboundValue += new UnboundValueEventHandler(c1FlexGrid1_GetUnboundValue);
            ((C1FlexGridBase)c1FlexGrid1).SetUnboundValue += new UnboundValueEventHandler(c1FlexGrid1_SetUnboundValue);
            ((C1FlexGridBase)c1FlexGrid1).BeforeEdit += new RowColEventHandler(c1FlexGrid1_Edit);

        }

        /// <summary>
        /// set up cell style when edit, so as to enble input checking because the grid bypass the flexdata instance
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void c1FlexGrid1_Edit(object sender, RowColEventArgs e)
        {
            C1FlexGrid flexGrid = (C1FlexGrid)sender;
            // A DataIndex of -1 marks a column with no data-source field, so only unbound columns
            // get a custom style and bound columns keep their normal editing.
            if (flexGrid.Cols[e.Col].DataIndex == -1)
            {
                // Rows below Rows.Fixed are header rows and are skipped.
                if (e.Row >= flexGrid.Rows.Fixed)
                {
                    // The style name is the column name followed by the row number, e.g. column
                    // "Qty" at row 5 gives "Qty5", so each edited unbound cell gets its own named
                    // style instead of sharing one.
                    CellStyle style = ((C1FlexGridBase)c1FlexGrid1).Styles.Add(flexGrid.Cols[e.Col].Name + e.Row.ToString().Trim());
                    // Because the style is assigned to the cell in finally, the cell receives it
                    // even when a later step throws, carrying only the settings made before the
                    // failure.
                    try
                    {
                        // Each companion setting follows one pattern: it is applied only when a
                        // column named after this column plus the suffix exists and the row's
                        // value there is non-blank after trimming, so blank values keep the
                        // style's defaults. A null value in an existing companion cell throws on
                        // ToString, and the catch then skips every later setting.
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_FormatEnum") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_FormatEnum"].ToString().Trim().Length > 0)
                                style.Format = ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_FormatEnum"].ToString();
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_ComboList") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ComboList"].ToString().Trim().Length > 0)
                                style.ComboList = ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ComboList"].ToString();
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_EditMask") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_EditMask"].ToString().Trim().Length > 0)
                                style.EditMask = ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_EditMask"].ToString();
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_Font") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_Font"].ToString().Trim().Length > 0)
                            {
                                // Font and color text is converted by ecExtender helpers, and the
                                // alignment text further down is applied to the style by
                                // c1FlexGridExtender helpers rather than assigned directly.
                                style.Font = ecExtender.ecToFont(((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_Font"].ToString());
                            }
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_BackColor") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_BackColor"].ToString().Trim().Length > 0)
                            {
                                style.BackColor = ecExtender.ecToColor(((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_BackColor"].ToString());
                            }
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_ForeColor") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ForeColor"].ToString().Trim().Length > 0)
                            {
                                style.ForeColor = ecExtender.ecToColor(((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ForeColor"].ToString());
                            }
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_TextAlign") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_TextAlign"].ToString().Trim().Length > 0)
                                c1FlexGridExtender.ecTextAlign(style, ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_TextAlign"].ToString());
                        }
                        if (c1FlexGridExtender.ecGetColumnIndex(c1FlexGrid1, flexGrid.Cols[e.Col].Name + "_ImageAlign") != -1)
                        {
                            if (((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ImageAlign"].ToString().Trim().Length > 0)
                                c1FlexGridExtender.ecImageAlign(style, ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_ImageAlign"].ToString());
                        }

                        // The "_DataType" text is compared lower-cased, so "Int" and "INT" both
                        // match, and unlike the settings above its column is not checked for
                        // existence first. "int" and "int32" both give Int32, "bool"/"bit" give
                        // bool, "date"/"datetime" give DateTime, "time"/"timespan" give TimeSpan,
                        // and any other text leaves DataType unset.
                        if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "int")
                        {
                            style.DataType = typeof(int);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "int32")
                        {
                            style.DataType = typeof(Int32);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "double")
                        {
                            style.DataType = typeof(double);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "float")
                        {
                            style.DataType = typeof(float);
                        }

                        // A second if-chain starts here, but every compared string is distinct, so
                        // at most one branch across both chains assigns DataType.
                        if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "decimal")
                        {
                            style.DataType = typeof(decimal);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "char")
                        {
                            style.DataType = typeof(char);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "string")
                        {
                            style.DataType = typeof(string);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "bool" ||
                           ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "bit")
                        {
                            style.DataType = typeof(bool);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "date" ||
                                ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "datetime")
                        {
                            style.DataType = typeof(DateTime);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "timespan"
                                || ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "time")
                        {
                            style.DataType = typeof(TimeSpan);
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "object")
                        {
                            style.DataType = typeof(object);
                        }
                    }
                    catch { }
                    finally
                    {
                        ((C1FlexGridBase)c1FlexGrid1).SetCellStyle(e.Row, e.Col, style);
                    }
                }

            }
        }

        private void c1FlexGrid1_SetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            // The sender is the grid subscribed in Setup, so flexGrid and c1FlexGrid1 are the same
            // grid; one is used to read the companion names and the other to write.
            C1FlexGrid flexGrid = (C1FlexGrid)sender;
            // The edited value is written into both columns named by the row's companion cells:
            // for "Qty" with Qty_SetUnboundValue = "QtyIn" and Qty_GetUnboundValue = "QtyOut", it
            // lands in QtyIn and QtyOut, so a later read returns what was entered. If the first
            // write throws, the second is skipped and the error is discarded.
            try
            {
                ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_SetUnboundValue"].ToString()] = e.Value;
                ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_GetUnboundValue"].ToString()] = e.Value;

            }
            catch { }
        }

        private void c1FlexGrid1_AfterEdit(object sender, RowColEventArgs e)
        {
        }

        private void c1FlexGrid1_GetUnboundValue(object sender, UnboundValueEventArgs e)
        {
            try
            {
                C1FlexGrid flexGrid = (C1FlexGrid)sender;
                // Prefers the column named in "_GetUnboundValue", but only when that companion
                // column exists, its cell is non-null and the name it holds is itself an existing
                // column; otherwise it reads the column named in "_SetUnboundValue".
                if (c1FlexGridExtender.ecGetColumnIndex(flexGrid, flexGrid.Cols[e.Col].Name + "_GetUnboundValue") != -1
                    && ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_GetUnboundValue"] != null
                    && c1FlexGridExtender.ecGetColumnIndex(flexGrid, ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_GetUnboundValue"].ToString()) != -1)
                {
                    e.Value = ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_GetUnboundValue"].ToString()];
                }
                else
                {
                    // If the fallback name is missing or invalid, the exception is swallowed and
                    // this handler leaves e.Value unassigned.
                    e.Value = ((C1FlexGridBase)c1FlexGrid1).Rows[e.Row][((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_SetUnboundValue"].ToString()];

                }
            }
            catch { }
        }

        /// <summary>
        /// Gives unbound cells a style whose DataType comes from the row's "_DataType" cell, using
        /// the same text-to-type mapping as the edit handler; Setup does not attach it.
        /// </summary>
        private void c1FlexGrid1_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            CellStyle style=null;
            C1FlexGrid flexGrid = (C1FlexGrid)sender;
            if (flexGrid.Cols[e.Col].DataIndex == -1)
            {
                // This compares the column index against the fixed row count, so the first
                // Rows.Fixed columns are skipped.
                if (e.Col >= flexGrid.Rows.Fixed)
                {
                    try
                    {

                        if (style != null)
                            style.Clear();

                        // All cells use the one style named "dataType", so each draw sets its
                        // DataType for the cell being drawn, unlike the per-cell styles built in
                        // the edit handler.
                        style = ((C1FlexGridBase)c1FlexGrid1).Styles.Add("dataType");

                        if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "int")
                        {
                            style.DataType = typeof(int);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "int32")
                        {
                            style.DataType = typeof(Int32);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "double")
                        {
                            style.DataType = typeof(double);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "float")
                        {
                            style.DataType = typeof(float);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }

                        if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "decimal")
                        {
                            style.DataType = typeof(decimal);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "char")
                        {
                            style.DataType = typeof(char);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "string")
                        {
                            style.DataType = typeof(string);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "bool" ||
                           ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "bit")
                        {
                            style.DataType = typeof(bool);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "date" ||
                                ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "datetime")
                        {
                            style.DataType = typeof(DateTime);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "timespan"
                                || ((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "time")
                        {
                            style.DataType = typeof(TimeSpan);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                        else if (((C1FlexGridBase)flexGrid).Rows[e.Row][flexGrid.Cols[e.Col].Name + "_DataType"].ToString().ToLower() == "object")
                        {
                            style.DataType = typeof(object);
                            style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                        }
                    }
                    catch { }
                    finally
                    {
                        // Assigned in finally so the cell is drawn with the shared style even when
                        // the type lookup throws.
                        e.Style = ((C1FlexGridBase)c1FlexGrid1).Styles["dataType"];
                    }
                }
            }
        }



        #endregion "Methods"

    }
}
