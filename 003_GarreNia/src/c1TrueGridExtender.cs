/*
 * Static extension methods configure and drive C1TrueDBGrid controls, and all column work goes
 * through the grid's focused split or its grid-wide Columns collection. They load value items that
 * map stored values to display text or images, lock, hide and format columns, and keep per-grid
 * and per-column Hashtables in the controls' Tag properties. Two overloads read table relation
 * rows for a group through DataSetFactory, add DataRelations to a DataSet, and bind each grid in
 * an array to its data member, with ecIndexNo finding grids by name. The search methods move the
 * grid's Row and Col to the first matching cell.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using C1.Win.C1TrueDBGrid;
using GarreNia;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Passed as the options argument to every MessageBox.Show call in this class.
        /// </summary>
        private const MessageBoxOptions TopMostOption = (MessageBoxOptions)0x40000;

        /// <summary>
        /// Sets the default value for a given column in C1TrueDBGrid control
        /// </summary>
        /// <param name="TableName"></param>
        /// <returns></returns>
        /// 
        public static void ecDefaultValueBasedOnTable(this C1TrueDBGrid grid, string TableName)
        {

            // Loads one row per column, with ColumnName and DefaultValue fields, for the given
            // table into a table named ColumnConstraint, using the data connection string.
            DataSetFactory df = new DataSetFactory();
            df.AddDataTable(SelectCommand.ColumnDefaultValue.SelectText(TableName), "ColumnConstraint", GlobalVariable.DataConnString);

            // The row count is re-read from the factory on each pass, and rows are handled in
            // query order.
            for (int i = 0; i < df.DataTable("ColumnConstraint").Rows.Count; i++)
            {
                string col = df.RowValue<string>("ColumnConstraint", i, "ColumnName");
                // Wrapping quotes and parentheses are removed in two passes: "('N')" first becomes
                // "N", and "((0))" keeps its inner parentheses here and becomes "0" after the next
                // statement strips every remaining parenthesis and trims.
                string defaultVal = df.RowValue<string>("ColumnConstraint", i, "DefaultValue").Replace("('","").Replace("')","");


                //Format default value
                defaultVal = defaultVal.Replace("(", "").Replace(")", "").Trim();

                // Each column is set in its own try, so a name the grid does not have, or a value
                // the column rejects, shows one message box and the loop goes on with the next
                // row.
                try
                {
                                       
                    grid.Columns[col].DefaultValue =  defaultVal;
                }
                catch
                {
                    MessageBox.Show("Default value for column " + col + " could not be set", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption);
                }
            }
        }

        /// <summary>
        /// ValueItemList is read as pairs, stored value then display text, so ("A", "Active", "I",
        /// "Inactive") adds two items. A pair whose stored value is null or empty is skipped, but
        /// the index still advances by two, so pairing stays aligned.
        /// </summary>
        public static void ecAddValueItem(this C1TrueDBGrid grid, string ColumnName, params string[] ValueItemList)
        {

            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;
            for (int i = 0; i < ValueItemList.Length; i++)
            {
                if (ValueItemList[i] != null)
                    if (ValueItemList[i].Length > 0)
                        valueItemColl.Add(new ValueItem(ValueItemList[i].ToString(), ValueItemList[i + 1].ToString().Trim()));
                // Together with the loop's own increment this moves i forward by two, to the next
                // pair.
                i += 1;
            }

            // The column shows a combo box, translates stored values to their display text, and
            // limits entry to the listed values.
            grid.Columns[ColumnName].ValueItems.Presentation = PresentationEnum.ComboBox;
            grid.Columns[ColumnName].ValueItems.Translate = true;
            grid.Columns[ColumnName].ValueItems.Validate = true;
        }
        /// <summary>
        /// Adds a single item whose display value is an image, so a cell holding photoID is drawn
        /// as photoImage once Translate is on; Presentation and Validate are left as they were.
        /// </summary>
        public static void ecAddValueItem(this C1TrueDBGrid grid, string ColumnName, string photoID, Image photoImage)
        {

            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;
            valueItemColl.Add(new ValueItem(photoID, photoImage));
            grid.Columns[ColumnName].ValueItems.Translate = true;

        }

        /// <summary>
        /// Builds image value items from rows: columnValue gives the stored key (trimmed) and
        /// columnDisplayValue holds the image bytes that ecToImage turns into the shown picture.
        /// </summary>
        public static void ecAddImageValueItems(this C1TrueDBGrid grid, DataRowCollection dataRows, string columnValue, string columnDisplayValue, string targetGridColumn)
        {
            ValueItemCollection valueItemColl = grid.Columns[targetGridColumn].ValueItems.Values;
            string columnAccountID = null;
            byte[] photo = null;

            foreach (DataRow dr in dataRows)
            {
                // A DataRow indexer returns DBNull rather than null for an empty field, so such
                // rows pass this test and fail at the byte[] cast below, where the empty catch
                // skips them.
                if (dr[columnDisplayValue] != null)
                {
                    try
                    {
                        columnAccountID = dr[columnValue].ToString().Trim();
                        photo = (byte[])dr[columnDisplayValue];
                        valueItemColl.Add(new ValueItem(columnAccountID, photo.ecToImage()));
                    }

                    catch
                    {
                        //no photo in the table
                    }
                }
            }

            // Validate is off, so cells whose key has no matching image item can still be entered;
            // Translate makes matched keys show as pictures.
            grid.Columns[targetGridColumn].ValueItems.Validate = false;
            grid.Columns[targetGridColumn].ValueItems.Translate = true;

        }

        // Add Photo's into grid value items list that converts Photo ID values automatically into Photos.
        // There is no display value returned in this method. Instead links Photos table values into grid columns
        public static void ecAddImageTypeValueItems(this C1TrueDBGrid grid, string columnName, DataRowCollection dataRows)
        {

            // Expects columns named "PhotoID" and "Photo". Rows whose photo is DBNull are skipped.
            ValueItemCollection valueItemColl = grid.Columns[columnName].ValueItems.Values;

            foreach (DataRow dr in dataRows)
            {
                // Both null and DBNull are tested, so rows without a photo are skipped before the
                // byte[] cast; a photo value of any other non-byte[] type still throws out of this
                // method.
                if (dr["Photo"] != null && dr["Photo"] != DBNull.Value)
                {
                    // The trimmed PhotoID is the stored cell value that will be replaced on screen
                    // by the photo.
                    string photoID = dr["PhotoID"].ToString().Trim();
                    byte[] photo = (byte[])dr["Photo"];
                    valueItemColl.Add(new ValueItem(photoID, photo.ecToImage()));
                }
            }

            grid.Columns[columnName].ValueItems.Translate = true;
        }

        /// <summary>
        /// Takes column 0 of each row as the stored value and column 1 as the display text
        /// (trimmed); the stored value is not trimmed here, unlike the overload that also takes a
        /// PresentationEnum.
        /// </summary>
        public static void ecValueItem(this C1TrueDBGrid grid, string ColumnName, DataTable twoColumnDataTable)
        {
            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;
            for (int i = 0; i <= twoColumnDataTable.Rows.Count - 1; i++)
                valueItemColl.Add(new ValueItem(twoColumnDataTable.Rows[i][0].ToString(), twoColumnDataTable.Rows[i][1].ToString().Trim()));

            // Same presentation settings as the pair-list overload: combo box, translation on,
            // entry limited to the listed values.
            grid.Columns[ColumnName].ValueItems.Presentation = PresentationEnum.ComboBox;
            grid.Columns[ColumnName].ValueItems.Translate = true;
            grid.Columns[ColumnName].ValueItems.Validate = true;
        }

        /// <summary>
        /// Pairs ActualValues[i] with DisplayValues[i]. If either array is null no items are added,
        /// but presentation, Translate and Validate are still applied.
        /// </summary>
        public static void ecAddValueItem(this C1TrueDBGrid grid, string ColumnName,
                                                                    PresentationEnum PresentationEnum,
                                                                    string[] ActualValues,
                                                                    string[] DisplayValues,
                                                                    bool validateEntry)
        {

            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;

            if (ActualValues != null && DisplayValues != null)
            {
                for (int i = 0; i < ActualValues.Length; i++)
                {
                    // An empty DisplayValues array is replaced by ActualValues, so each value
                    // shows as itself: Actual {"A","B"} with Display {} adds A/A and B/B.
                    if (DisplayValues == null || DisplayValues.Length == 0)
                        DisplayValues = ActualValues;
                    valueItemColl.Add(new ValueItem(ActualValues[i], DisplayValues[i]));
                }
            }
            // The parameter of the same name as the enum type supplies the presentation style, and
            // validateEntry decides whether only listed values may be entered.
            grid.Columns[ColumnName].ValueItems.Presentation = PresentationEnum;
            grid.Columns[ColumnName].ValueItems.Translate = true;
            grid.Columns[ColumnName].ValueItems.Validate = validateEntry;
        }

        /// <summary>
        /// Reads ValueItemList as value/display pairs like the first ecAddValueItem overload, but
        /// with no null or empty checks, a caller-chosen presentation, and validation always on.
        /// </summary>
        public static void ecValueItem(this C1TrueDBGrid grid, string ColumnName, PresentationEnum PresentationEnum, params string[] ValueItemList)
        {

            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;
            for (int i = 0; i < ValueItemList.Length; i++)
            {
                valueItemColl.Add(new ValueItem(ValueItemList[i].ToString(), ValueItemList[i + 1].ToString().Trim()));
                i += 1;
            }

            grid.Columns[ColumnName].ValueItems.Presentation = PresentationEnum;
            grid.Columns[ColumnName].ValueItems.Translate = true;
            grid.Columns[ColumnName].ValueItems.Validate = true;
        }

        /// <summary>
        /// Stored values come from column 0, converted to string and trimmed, while the display
        /// value is column 1 left as its object, so a non-string display value such as an image is
        /// kept as it is.
        /// </summary>
        public static void ecValueItem(this C1TrueDBGrid grid, string ColumnName, PresentationEnum PresentationEnum, DataTable twoColumnDataTable)
        {
            // FetchStyle is turned on for the column in the focused split before items are added.
            grid.FocusedSplit.DisplayColumns[ColumnName].FetchStyle = true;
            ValueItemCollection valueItemColl = grid.Columns[ColumnName].ValueItems.Values;
            
            for (int i = 0; i < twoColumnDataTable.Rows.Count; i++)
            {
                ValueItem item = new ValueItem();
                item.Value = twoColumnDataTable.Rows[i][0].ToString().Trim();
                item.DisplayValue = twoColumnDataTable.Rows[i][1];
                valueItemColl.Add(item);
            }

            grid.Columns[ColumnName].ValueItems.Presentation = PresentationEnum;
            grid.Columns[ColumnName].ValueItems.Translate = true;
            grid.Columns[ColumnName].ValueItems.Validate = true;

        }

        /// <summary>
        /// Displays a pushbutton in the given column.
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public static void ecButtonColumn(this C1TrueDBGrid grid, string ColumnName)
        {
            // Only the focused split's display column gets the button; other splits are unchanged.
            grid.FocusedSplit.DisplayColumns[ColumnName].Button = true;
        }
        /// <summary>
        /// Locks the column in the focused split as well as showing its button, and sets the button
        /// picture on the grid-wide column.
        /// </summary>
        public static void ecButtonColumn(this C1TrueDBGrid grid, string ColumnName, Image ButtonImage)
        {

            grid.FocusedSplit.DisplayColumns[ColumnName].Locked = true;
            grid.FocusedSplit.DisplayColumns[ColumnName].Button = true;

            grid.Columns[ColumnName].ButtonPicture = ButtonImage;
        }

        /// <summary>
        /// Sets the default value for a given column in C1TrueDbGrid control
        /// </summary>
        /// <param name="ColumnName"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        public static void ecDefaultColumnValue(this C1TrueDBGrid grid, string ColumnName, string DefaultValue)
        {
            // A name the grid does not have, or a value the column rejects, shows a message box
            // instead of throwing.
            try
            {
                grid.Columns[ColumnName].DefaultValue = DefaultValue;
            }
            catch
            {
                MessageBox.Show("Default value for column " + ColumnName + " cannot be set", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption);
            }

        }

        /// <summary>
        /// Applies desired following formats to the specified columns in grid control: 1.Short Date   2.General Number   3.Percent   4.Standard   5.Time   6.U.S. Currency
        /// </summary>
        /// <param name="NumberFormatEnum"></param>
        /// <param name="ColumnName"></param>
        /// <returns></returns>
        public static void ecNumberFormat(this C1TrueDBGrid grid, string NumberFormatEnum, params string[] ColumnName)
        {
            // The same format string is applied to every named column, e.g. ecNumberFormat("Short
            // Date", "DateCreated", "DateModified").
            for (int i = 0; i < ColumnName.Length; ++i)
                grid.Columns[ColumnName[i]].NumberFormat = NumberFormatEnum;
        }

        /// <summary>
        /// Locks given columns from being edited and marks their headings with the locked image
        /// </summary>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        public static void ecLockColumn(this C1TrueDBGrid grid, params string[] columnNames)
        {

            // Any exception ends the loop without a message, so names after one the split lacks
            // stay unlocked.
            try
            {
                // The single token "AuditTrailColumns", in any case, is replaced by the column
                // list from ecFunction.GetUserTrailColumns.
                if (columnNames != null)
                {
                    //Apply Audit Trail column editing rules 
                    //passing array with one element and containing "AuditTrailColumns" should call this routine to work this process
                    if (columnNames.Length == 1 && columnNames[0].ToLower() == "audittrailcolumns")
                        columnNames = ecFunction.GetUserTrailColumns();


                    // Each column is locked in the focused split and its heading gets
                    // GlobalVariable.KeyLockedImage to the left of the caption text.
                    for (int i = 0; i < columnNames.Length; ++i)
                    {
                        grid.FocusedSplit.DisplayColumns[columnNames[i]].Locked = true;
                        grid.FocusedSplit.DisplayColumns[columnNames[i]].HeadingStyle.ForegroundImage = (Image)GlobalVariable.KeyLockedImage;
                        grid.FocusedSplit.DisplayColumns[columnNames[i]].HeadingStyle.ForeGroundPicturePosition = C1.Win.C1TrueDBGrid.ForeGroundPicturePositionEnum.LeftOfText;

                        //added date format and center alignment
                        if (columnNames[i] == "DateCreated" || columnNames[i] == "DateModified" || columnNames[i] == "DateOverruled")
                        {
                            // These three named date columns additionally get short date
                            // formatting and centred cell and heading text.
                            grid.Columns[columnNames[i]].NumberFormat = "Short Date";
                            grid.FocusedSplit.DisplayColumns[columnNames[i]].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                            grid.FocusedSplit.DisplayColumns[columnNames[i]].HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
                        }
                    }

                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Locks all columns from being edited
        /// </summary>
        /// <returns></returns>
        public static void ecLockAllColumns(this C1TrueDBGrid grid)
        {

            // The count comes from the grid-wide Columns while the index goes into the focused
            // split's DisplayColumns, so only the focused split is locked.
            for (int i = 0; i < grid.Columns.Count; ++i)
            {
                grid.FocusedSplit.DisplayColumns[i].Locked = true;
             }
        }

        /// <summary>
        /// Unlocks all columns for editing
        /// </summary>
        /// <returns></returns>
        public static void ecUnLockAllColumns(this C1TrueDBGrid grid)
        {

            // As with locking, only the focused split's display columns are changed.
            for (int i = 0; i < grid.Columns.Count; ++i)
            {
                grid.FocusedSplit.DisplayColumns[i].Locked = false;
            }
        }

        /// <summary>
        /// Unlocks given columns for editing and removes the locked image from their headings
        /// </summary>
        /// <param name="columnNames"></param>
        /// <returns></returns>
        public static void ecUnlockColumn(this C1TrueDBGrid grid, params string[] columnNames)
        {
            // Removes the heading image that ecLockColumn adds, as well as unlocking; a name the
            // split lacks throws here, as there is no try.
            for (int i = 0; i < columnNames.Length; ++i)
            {
                grid.FocusedSplit.DisplayColumns[columnNames[i]].Locked = false;
                grid.FocusedSplit.DisplayColumns[columnNames[i]].HeadingStyle.ForegroundImage = null;
            }
        }

        public static void ecWrapTextColumn(this C1TrueDBGrid grid, params string[] ColumnNames)
        {

            // Text in these columns of the focused split wraps within the cell.
            for (int i = 0; i < ColumnNames.Length; ++i)
                grid.FocusedSplit.DisplayColumns[ColumnNames[i]].Style.Wrap = C1.Win.C1TrueDBGrid.TextWrapping.Wrap;
        }

        public static void ecAttachTextEditorForLargeColumn(this C1TrueDBGrid grid)
        {
        }

        public static void ecLocation(this C1TrueDBGrid grid, string LocationPoint)
        {
            // LocationPoint is an "x,y" string such as "10,20", split on the comma, giving
            // Point(10, 20). Each part goes through Convert.ToInt16, so a non-number throws
            // FormatException and a value past the Int16 range throws OverflowException.
            string[] location = LocationPoint.ecToStringArray(',', true, true);
            grid.Location = new Point(Convert.ToInt16(location[0]), Convert.ToInt16(location[1]));
        }

        public static void ecSize(this C1TrueDBGrid grid, string SizePoint)
        {
            // SizePoint is a "width,height" string parsed the same way as in ecLocation.
            string[] size = SizePoint.ecToStringArray(',', true, true);
            grid.Size = new Size(Convert.ToInt16(size[0]), Convert.ToInt16(size[1]));
        }

        /// <summary>
        /// This routine binds Data grids with the correct DataSet by the table relations stored for the given group
        /// </summary>
        /// <param name="gridArray"></param>
        /// <param name="dataSetObject"></param>
        /// <param name="groupId"></param>
        /// <param name="hasRelationsAlreadySet"></param>
        /// <returns></returns>
        public static void ecSetDataBinding(this C1TrueDBGrid[] gridArray, DataSet dataSetObject, string groupId, bool hasRelationsAlreadySet)
        {
            // No holds the grid array index found by ecIndexNo for the current relation row.
            int No = -1;
            string[] parentKeys, childKeys;
            string dataBindingName;
            string relationName, parentTag, childTag;
            DataSetFactory ds = new DataSetFactory();
            // Loads the relation rows for groupId from the application connection into a table
            // named Table1. Each row names a parent and a child table (tag), their comma-separated
            // key columns, a relation name and a data member to bind.
            ds.AddDataTable(SelectCommand.ec_TableCollection.TableRelationsSelectText(groupId), "Table1", GlobalVariable.AppConnString);
            // Any exception from the loop is shown as a message box, and rows after the failing
            // one are not processed.
            try
            {

                for (int i = 0; i < ds.RowCount("Table1"); ++i)
                {

                    // Rows with no binding name or no parent tag are skipped.
                    if (ds.RowValue<string>("Table1", i, "DataMemberBindingName").Trim().Length > 0 && ds.RowValue<string>("Table1", i, "ParentTagName").Trim().Length > 0)
                    {

                        relationName = ds.RowValue<string>("Table1", i, "RelationName").ToString().Trim();
                        parentTag = ds.RowValue<string>("Table1", i, "ParentTagName").ToString().Trim();
                        childTag = ds.RowValue<string>("Table1", i, "ChildTagName").ToString().Trim();
                        parentKeys = ds.RowValue<string>("Table1", i, "ParentDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                        childKeys = ds.RowValue<string>("Table1", i, "ChildDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                        dataBindingName = ds.RowValue<string>("Table1", i, "DataMemberBindingName").ToString().Trim();

                        // With no child tag the row binds the parent grid, whose Name equals
                        // parentTag, straight to the data member.
                        if (childTag.Trim().Length == 0)
                        {
                            No = gridArray.ecIndexNo(parentTag);
                            gridArray[No].SetDataBinding(dataSetObject, dataBindingName, true);
                        }
                        else
                        {
                            // The child grid is found by matching its Name to childTag, the same
                            // string used below as the DataSet table name.
                            No = gridArray.ecIndexNo(childTag);
                            if (relationName.Length > 0)
                            {
                                // A relation is only built when the parent and child key lists
                                // have the same length, for example "OrderID" with "OrderID" or
                                // "A,B" with "X,Y"; otherwise the row binds nothing.
                                if ((parentKeys).Length == (childKeys.Length))
                                {
                                    DataColumn[] parentKeyColumn = new DataColumn[parentKeys.Length];
                                    DataColumn[] childKeyColumn = new DataColumn[childKeys.Length];

                                    for (int k = 0; k < (parentKeys).Length; ++k)
                                    {
                                        // Key columns are looked up by name in the parent and
                                        // child tables of the DataSet, in the order given.
                                        parentKeyColumn[k] = dataSetObject.Tables[parentTag].Columns[parentKeys[k]];
                                        childKeyColumn[k] = dataSetObject.Tables[childTag].Columns[childKeys[k]];

                                        childKeyColumn[k].ReadOnly = true;
                                        // The child grid locks every child key column, with the
                                        // lock heading image.
                                        gridArray[No].ecLockColumn(childKeys);

                                        //Readonly is needed for addnew record at the master grid 
                                    }

                                    // When the caller says the relations already exist, the
                                    // relation is not added again and the grid is just bound.
                                    if (!hasRelationsAlreadySet)
                                    {
                                        dataSetObject.Relations.Add(relationName, parentKeyColumn, childKeyColumn);
                                    }
                                    // Binding uses the data member from the row, which for a child
                                    // grid is usually a parent.relation path so it follows the
                                    // master grid's current row.
                                    gridArray[No].SetDataBinding(dataSetObject, dataBindingName, true);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, TopMostOption);
            }


        }

        /// <summary>
        /// Does the same as the overload above, but always adds the relation and has no try, so an
        /// exception, such as DataRelationCollection.Add rejecting a relation name already in the
        /// set, reaches the caller.
        /// </summary>
        public static void ecSetDataBinding(this C1TrueDBGrid[] gridArray, DataSet dataSetObject, string groupId)
        {
            int No = -1;
            string[] parentKeys, childKeys;
            string dataBindingName;
            string relationName, parentTag, childTag;

            DataSetFactory ds = new DataSetFactory();
            ds.AddDataTable(SelectCommand.ec_TableCollection.TableRelationsSelectText(groupId), "Table1", GlobalVariable.AppConnString);

            // Rows are processed in query order, so a parent's binding row can come before its
            // child's.
            for (int i = 0; i < ds.RowCount("Table1"); ++i)
            {

                if (ds.RowValue<string>("Table1", i, "DataMemberBindingName").Trim().Length > 0 && ds.RowValue<string>("Table1", i, "ParentTagName").Trim().Length > 0)
                {

                    relationName = ds.RowValue<string>("Table1", i, "RelationName").ToString().Trim();
                    parentTag = ds.RowValue<string>("Table1", i, "ParentTagName").ToString().Trim();
                    childTag = ds.RowValue<string>("Table1", i, "ChildTagName").ToString().Trim();
                    parentKeys = ds.RowValue<string>("Table1", i, "ParentDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                    childKeys = ds.RowValue<string>("Table1", i, "ChildDataColumnName").ToString().Trim().ecToStringArray(',', true, true);
                    dataBindingName = ds.RowValue<string>("Table1", i, "DataMemberBindingName").ToString().Trim();

                    // Parent-only rows bind the grid whose Name matches parentTag.
                    if (childTag.Trim().Length == 0)
                    {
                        No = gridArray.ecIndexNo(parentTag);
                        gridArray[No].SetDataBinding(dataSetObject, dataBindingName, true);
                    }
                    else
                    {
                        No = gridArray.ecIndexNo(childTag);
                        if (relationName.Length > 0)
                        {
                            // Mismatched key counts skip the row without any message.
                            if ((parentKeys).Length == (childKeys.Length))
                            {
                                DataColumn[] parentKeyColumn = new DataColumn[parentKeys.Length];
                                DataColumn[] childKeyColumn = new DataColumn[childKeys.Length];

                                for (int k = 0; k < (parentKeys).Length; ++k)
                                {
                                    parentKeyColumn[k] = dataSetObject.Tables[parentTag].Columns[parentKeys[k]];
                                    childKeyColumn[k] = dataSetObject.Tables[childTag].Columns[childKeys[k]];

                                    childKeyColumn[k].ReadOnly = true;
                                    gridArray[No].ecLockColumn(childKeys);

                                }

                                // Added on every call, so calling this twice on the same DataSet
                                // for one group adds the same relation name again.
                                dataSetObject.Relations.Add(relationName, parentKeyColumn, childKeyColumn);
                                gridArray[No].SetDataBinding(dataSetObject, dataBindingName, true);


                            }
                        }

                    }

                }
            }




        }

        /// <summary>
        /// Returns the index no in the grid array collection
        /// </summary>
        /// <param name="gridArray"></param>
        /// <param name="gridName"></param>
        /// <returns></returns> 
        public static int ecIndexNo(this C1TrueDBGrid[] gridArray, string gridName)
        {
            // -1 is returned when no grid matches.
            int idx = -1;
            for (int i = 0; i < gridArray.Length; ++i)
            {
                // Names are compared trimmed and case-insensitively, and the first match wins:
                // "gridOrders " matches "GRIDORDERS".
                if (gridArray[i].Name.Trim().ToLower() == gridName.Trim().ToLower())
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }

        /// <summary>
        /// Hide or shows a grid columns based on given param
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static void ecHideShowAllColumns(this C1TrueDBGrid grid, bool isVisible)
        {
            // Affects only the focused split's display columns.
            for (int i = 0; i < grid.Columns.Count; ++i)
                grid.FocusedSplit.DisplayColumns[i].Visible = isVisible;
        }

        public static void ecHideColumn(this C1TrueDBGrid grid, params string[] columnNames)
        {
            // Exceptions are swallowed, so a name the split lacks stops hiding the names after it
            // without any message.
            try
            {
                // The single token "UserTrailColumns", in any case, is replaced by the list from
                // ecFunction.GetUserTrailColumns.
                if (columnNames != null)
                {

                    //Apply Audit Trail column editing rules 
                    //passing array with one element and containing "UserTrailColumns" should call this routine to work this process
                    if (columnNames.Length == 1 && columnNames[0].ToLower() == "usertrailcolumns")
                        columnNames = ecFunction.GetUserTrailColumns();


                    for (int i = 0; i < columnNames.Length; ++i)
                        grid.FocusedSplit.DisplayColumns[columnNames[i]].Visible = false;
                }
            }
            catch
            {

            }
        }

        public static void ecShowColumn(this C1TrueDBGrid grid, params string[] columnName)
        {
            // No try here: a name the focused split lacks throws.
            for (int i = 0; i < columnName.Length; ++i)
                grid.FocusedSplit.DisplayColumns[columnName[i]].Visible = true;
        }

        /// <summary>
        /// Keeps a Hashtable in the column's Tag and sets hashKey to hashValue, replacing any
        /// earlier value. A Tag already holding something other than a Hashtable makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public static void ecAddHashTableObjectValueToColumnTag(this C1TrueDBGrid grid, string columnName, string hashKey, object hashValue)
        {
            Hashtable columnTag = new Hashtable();
            if (grid.Columns[columnName].Tag != null)
                columnTag = (Hashtable)grid.Columns[columnName].Tag;

            if (columnTag.Contains(hashKey))
                columnTag[hashKey] = hashValue;
            else
                columnTag.Add(hashKey, hashValue);

            // Storing the table back matters only when it was newly created; an existing Tag table
            // was changed in place.
            grid.Columns[columnName].Tag = columnTag;

        }

        /// <summary>
        /// Each key in the column's Tag table maps to an ArrayList, and stringValue is appended, so
        /// two calls with key "K" give ["v1","v2"]. A key whose value is not an ArrayList fails the
        /// cast.
        /// </summary>
        public static void ecAppendStringValueToArrayListOfColumnTagHashTable(this C1TrueDBGrid grid, string columnName, string hashKey, string stringValue)
        {
            Hashtable columnTag = new Hashtable();
            ArrayList hashValue = new ArrayList();
            if (grid.Columns[columnName].Tag != null)
                columnTag = (Hashtable)grid.Columns[columnName].Tag;

            if (columnTag.Contains(hashKey))
                hashValue = (ArrayList)columnTag[hashKey];

            hashValue.Add(stringValue);
            columnTag[hashKey] = hashValue;


            grid.Columns[columnName].Tag = columnTag;
        }

        /// <summary>
        /// Same as the column variant but keyed on the grid's own Tag, which must be null or a
        /// Hashtable.
        /// </summary>
        public static void ecAppendStringValueToArrayListOfGridHashTable(this C1TrueDBGrid grid, string hashKey, string stringValue)
        {

            Hashtable gridTag = new Hashtable();
            ArrayList hashValue = new ArrayList();
            if (grid.Tag != null)
                gridTag = (Hashtable)grid.Tag;

            if (gridTag.Contains(hashKey))
                hashValue = (ArrayList)gridTag[hashKey];

            hashValue.Add(stringValue);
            gridTag[hashKey] = hashValue;

            grid.Tag = gridTag;
        }

        /// <summary>
        /// Appends one string array per call to the ArrayList under hashKey in the grid's Tag
        /// table.
        /// </summary>
        public static void ecAppendStringArrayValueToArrayListOnGridHashTable(this C1TrueDBGrid grid, string hashKey, params string[] hashValue)
        {
            Hashtable gridTag = new Hashtable();
            ArrayList hashValueList = new ArrayList();

            if (grid.Tag != null)
                gridTag = (Hashtable)grid.Tag;

            if (gridTag.Contains(hashKey))
                hashValueList = (ArrayList)gridTag[hashKey];

            // The copy keeps the stored entry apart from the caller's array, so later changes to
            // that array do not show up in the Tag.
            string[] valueCopy = new string[hashValue.Length];
            for (int i = 0; i < valueCopy.Length; ++i)
                valueCopy[i] = hashValue[i];

            hashValueList.Add(valueCopy);
            gridTag[hashKey] = hashValueList;

            grid.Tag = gridTag;
        }

        /// <summary>
        /// Column-level version of the string array append, storing into the column's Tag
        /// Hashtable.
        /// </summary>
        public static void ecAppendStringArrayValueToArrayListOnGridColumnHashTable(this C1TrueDBGrid grid, string columnName, string hashKey, params string[] hashValue)
        {
            Hashtable columnTag = new Hashtable();
            ArrayList hashValueList = new ArrayList();

            if (grid.Columns[columnName].Tag != null)
                columnTag = (Hashtable)grid.Columns[columnName].Tag;

            if (columnTag.Contains(hashKey))
                hashValueList = (ArrayList)columnTag[hashKey];

            // Copied for the same reason as in the grid-level method.
            string[] valueCopy = new string[hashValue.Length];
            for (int i = 0; i < valueCopy.Length; ++i)
                valueCopy[i] = hashValue[i];

            hashValueList.Add(valueCopy);
            columnTag[hashKey] = hashValueList;

            grid.Columns[columnName].Tag = columnTag;
        }

        public static void ecSearchRow(this C1TrueDBGrid grid, string _searchString)
        {
            // Searches the current column, by its DataField, and discards the found flag.
            grid.ecSearchRow(grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField, _searchString);
        }

        /// <summary>
        /// Finds, case-insensitively, the next row whose value in the column starts with
        /// _searchString, wrapping past the last row. A column name not found by ecGetColumnIndex
        /// falls back to the current column.
        /// </summary>
        public static bool ecSearchRow(this C1TrueDBGrid grid, string columnName, string _searchString)
        {
            bool retValue = false;
            // The row count comes from the focused split.
            int maxRecordIndex = grid.FocusedSplit.Rows.Count;
            // The start is clamped to the last row, so a Row past the end begins from it.
            int startIndex = Math.Min(grid.Row, maxRecordIndex - 1);

            // The search starts one row after the current row and wraps: with 5 rows and Row 3,
            // rows 4, 0, 1, 2 are checked and the loop stops at 3, so the current row itself is
            // not tested.
            int rowIndex = (startIndex + 1) % (maxRecordIndex);
            if(grid.ecGetColumnIndex(columnName)==-1)
               columnName = grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataField;

            while (rowIndex != startIndex)
            {

                // Null cells are skipped; other values are compared through ToString.
                if (grid[rowIndex, columnName] != null)
                {
                    string val = grid[rowIndex, columnName].ToString();
                    if (val.Length >= _searchString.Length)
                    {
                        // Prefix match ignoring case: "smi" matches "Smith".
                        if (val.Substring(0, _searchString.Length).ToUpper() == _searchString.ToUpper())
                        {
                            retValue = true;
                            break;
                        }
                    }
                    else
                    {
                        if (val.Substring(0, val.Length).ToUpper() == _searchString.ToUpper())
                        {
                            retValue = true;
                            break;
                        }
                    }
                }
                rowIndex = (rowIndex + 1) % (maxRecordIndex);
            }

            // With no match the loop ends on startIndex, so the cursor stays on the same row, or on
            // the last split row when it started past it. The
            // Row assignment is repeated as in the other search methods.
            grid.Row = rowIndex;
            grid.Row = rowIndex;
            // Col is set by ecGetColumnIndex, which matches DataField or caption; with an unknown
            // name it was already replaced at the start by the current column.
            grid.Col = grid.ecGetColumnIndex(columnName); 
            return retValue;
        }

        /// <summary>
        /// Returns the first index in the focused split whose DataField or caption equals
        /// columnName, trimmed and case-insensitive, or -1 when there is none or the name is empty.
        /// </summary>
        public static int ecGetColumnIndex(this C1TrueDBGrid grid, string columnName)
        {
            int columnIndex = -1;
            if (columnName.Length == 0)
                return -1;
            else
            {
                // Loops over the grid-wide column count but reads the focused split's display
                // columns.
                for (int i = 0; i < grid.Columns.Count; ++i)
                {
                    if (grid.FocusedSplit.DisplayColumns[i] != null)
                        if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.ToLower().Trim() == columnName.ToLower().Trim()
                           || grid.FocusedSplit.DisplayColumns[i].DataColumn.Caption.ToLower().Trim() == columnName.ToLower().Trim())
                        {
                            columnIndex = i;
                            break;
                        }
                }

                return columnIndex;
            }


        }

        /// <summary>
        /// Returns the CLR type name, e.g. "Int32" or "DateTime"; a column without a DataType
        /// reports "String".
        /// </summary>
        public static string ecGetColumnDataType(this C1TrueDBGrid grid, string columnName)
        {
            if (grid.Columns[columnName].DataType != null)
                return grid.Columns[columnName].DataType.UnderlyingSystemType.Name;
            else
                return "String";
        }

        /// <summary>
        /// Index-based version of the type lookup with the same "String" fallback.
        /// </summary>
        public static string ecGetColumnDataType(this C1TrueDBGrid grid, int colIndex)
        {
            if (grid.Columns[colIndex].DataType != null)
                return grid.Columns[colIndex].DataType.UnderlyingSystemType.Name;
            else
                return "String";
        }

        /// <summary>
        /// Reports the type of the current column in the focused split.
        /// </summary>
        public static string ecGetColumnDataType(this C1TrueDBGrid grid)
        {
            if (grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataType != null)
                return grid.FocusedSplit.DisplayColumns[grid.Col].DataColumn.DataType.UnderlyingSystemType.Name;
            else
                return "String";

        }

        /// <summary>
        /// One entry per grid column, in column order, with "String" for columns without a
        /// DataType.
        /// </summary>
        public static string[] ecGetColumnDataTypes(this C1TrueDBGrid grid)
        {
            string[] dataTypes = new string[grid.Columns.Count];
            for (int i = 0; i < grid.Columns.Count; ++i)
            {
                if (grid.Columns[i].DataType != null)
                    dataTypes[i] = grid.Columns[i].DataType.UnderlyingSystemType.Name;
                else
                    dataTypes[i] = "String";
            }

            return dataTypes;
        }

        /// <summary>
        /// Search grid for exact match within a single column
        /// </summary>
        /// <param name="grid">the grid control instance</param>
        /// <param name="columnName">name of the field/column to search within</param>
        /// <param name="searchString">search string</param>
        /// <param name="matchCase">string search case sensetive flag</param>
        /// <param name="startRow">start row-currnt row to start searching on valid grid row index</param>
        /// <returns></returns>
        public static bool ecSearchRowExactMatch(this C1TrueDBGrid grid, string columnName, string searchString, bool matchCase = true, int startRow = 0)
        {
            // An unknown column skips the search and goes straight to the no-match moves at the
            // end.
            if (grid.ecGetColumnIndex(columnName) >= 0)
            {
                if (matchCase)
                {
                    // Case-sensitive mode compares the trimmed cell text to searchString as given,
                    // so a searchString with padding spaces never matches.
                    for (int i = startRow; i < grid.RowCount; ++i)
                        if (grid[i, columnName].ToString().Trim() == searchString)
                        {
                            // Row is assigned twice, as in the other search methods.
                            grid.Row = i;
                            grid.Row = i;
                            return true;
                        }
                }
                else
                {
                    // Case-insensitive mode lowercases both sides, but only the cell text is
                    // trimmed.
                    for (int i = startRow; i < grid.RowCount; ++i)
                        if (grid[i, columnName].ToString().ToLower().Trim() == searchString.ToLower())
                        {
                            grid.Row = i;
                            grid.Row = i;
                            return true;
                        }
                }
            }

            //search no match
            grid.MoveLast();
            // With no match the grid goes to its last row and Row is then set past the last index.
            grid.Row = grid.RowCount + 1;
            return false;

        }

        /// <summary>
        /// Search grid for exact match within all non audit/user trail columns
        /// </summary>
        /// <param name="grid">the grid control instance</param>
        /// <param name="startColIndex">column index to start searching from on the first row</param>
        /// <param name="searchString">search string</param>
        /// <param name="matchCase">string search case sensetive flag</param>
        /// <param name="startRow">start row-currnt row to start searching on valid grid row index</param>
        /// <returns></returns>
        public static bool ecSearchRowExactMatch(this C1TrueDBGrid grid, int startColIndex, string searchString, bool matchCase = true, int startRow = 0)
        {

            // Searches row by row from startRow, across columns from startColIndex, for a cell
            // whose trimmed text equals searchString, and moves Row and Col to the first match.
            if (matchCase)
            {
                for (int i = startRow; i < grid.RowCount; ++i)
                {
                    for (int j = startColIndex; j < grid.Columns.Count; ++j)
                    {
                        // Columns with an empty DataField, a DataField starting with "_", or a
                        // user trail field are never searched.
                        if (grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.Length > 0)
                            if (grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.ecLeft(1) != "_")
                                if (!grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.ecIsUserTrailColumn())
                                    if (grid[i, j].ToString().Trim() == searchString)
                                    {
                                        grid.Row = i;
                                        grid.Row = i;
                                        // Col is set through ecGetColumnIndex on the column's
                                        // DataField, so it matches the column's place in the
                                        // focused split.
                                        grid.Col = grid.ecGetColumnIndex(grid.Columns[j].DataField);
                                        return true;
                                    }
                    }

                    //incrementally start from 0: incase record set doesn't match for the a larger column index set
                    startColIndex = 0;

                }
            }
            else
            {
                // Same walk as above, but both sides are lowercased and only the cell text is
                // trimmed.
                for (int i = startRow; i < grid.RowCount; ++i)
                {
                    for (int j = startColIndex; j < grid.Columns.Count; ++j)
                    {
                        if (grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.Length > 0)
                            if (grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.ecLeft(1) != "_")
                                if (!grid.FocusedSplit.DisplayColumns[j].DataColumn.DataField.ecIsUserTrailColumn())
                                    if (grid[i, j].ToString().ToLower().Trim() == searchString.ToLower())
                                    {
                                        grid.Row = i;
                                        grid.Row = i;
                                        grid.Col = grid.ecGetColumnIndex(grid.Columns[j].DataField);
                                        return true;
                                    }
                    }

                    //incrementally start from 0: incase record set doesn't match for the a larger column index set
                    startColIndex = 0;

                }
            }

            //search no match
            grid.MoveLast();
            // Same no-match moves as the single-column overload.
            grid.Row = grid.RowCount + 1;
            return false;

        }

        /// <summary>
        /// Finds the first row where every named column, trimmed, equals the matching trimmed
        /// value; columnValues must have at least as many entries as columnNames. Only a match
        /// moves Row; a miss leaves the grid where it was.
        /// </summary>
        public static bool ecSearchRowExactMatch(this C1TrueDBGrid grid, string[] columnNames, string[] columnValues)
        {
            bool retValue = false;

            for (int i = 0; i < grid.RowCount; ++i)
            {
                // A row counts as a match until one column differs; with an empty columnNames the
                // first row matches.
                retValue = true;
                for (int j = 0; j < columnNames.Length; ++j)
                {
                    if (grid[i, columnNames[j]].ToString().Trim() != columnValues[j].Trim())
                    {
                        retValue = false;
                        break;
                    }
                }
                if (retValue == true)
                {
                    grid.Row = i;
                    break;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same all-columns match as above, but returns the matching row index, or -1, instead of a
        /// flag. An empty grid returns -1.
        /// </summary>
        public static int ecSearchRowForExactMatch(this C1TrueDBGrid grid, string[] columnNames, string[] columnValues)
        {
            int rowNum = -1;

            for (int i = 0; i < grid.RowCount; ++i)
            {
                // The row is taken as a candidate and reset to -1 on the first differing column,
                // so after the loop rowNum is either the first match or -1.
                rowNum = i;
                for (int j = 0; j < columnNames.Length; ++j)
                {
                    if (grid[i, columnNames[j]].ToString().Trim() != columnValues[j].Trim())
                    {
                        rowNum = -1;
                        break;
                    }
                }
                if (rowNum >= 0)
                {
                    grid.Row = i;
                    break;
                }
            }
            return rowNum;


        }
    }
}
