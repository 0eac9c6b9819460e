/*
 * Copies report settings from a key/value schema DataTable into the static properties of
 * ExcelTableSchema. SetTableSchema looks up each known key by passing the filter Key='name' to
 * DatasetExtender.ecGetColumnValue, and it assigns a property only when that lookup gives
 * non-null. Values are converted on the way in: flags are upper-cased, counts go through
 * ecExtender.ecToNumber<int>, lists are split on commas, and total, position and balance lists are
 * mapped to Excel column addresses against the passed ExcelTable. Style addresses come from a
 * key's _CellAddress column rather than its Value. ExcelTableSchema is never reset here, so its
 * values are shared by every caller and carry over from one call to the next.
 */
using C1.Win.C1FlexGrid.Util;
using System;
using System.Data;

namespace GarreNia
{
    public static partial class ExcelExtender
    {
        /// <summary>
        /// Extension method on an EPPlus table. xlTable is passed only to
        /// ecSplitFuntionAndColumNames and ecConvertTableFieldNameToExcelColumnAddress, and every
        /// result goes into static ExcelTableSchema properties rather than into the table. Each key
        /// is read twice: once to test for null and once to store it. Keys are handled in the fixed
        /// order written here, which decides the outcome where two keys set the same property, as
        /// with the total function names.
        /// </summary>
        private static void SetTableSchema(this OfficeOpenXml.Table.ExcelTable xlTable, DataTable dtSchema)
        {
            // A null or empty schema skips the whole body and leaves every ExcelTableSchema
            // property as it was, including values stored by an earlier call. Nothing in this
            // method restores the initializer defaults, so a schema that omits a key inherits
            // whatever the previous schema set.
            if (dtSchema != null && dtSchema.Rows.Count > 0)
            {
                // Each block below follows this pattern: look up the row for one key through the
                // Key='...' filter, and assign only on a non-null result. Upper-casing makes 'y'
                // and 'Y' both stored as 'Y', which matches the upper-case default 'N' on the
                // property.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='AddNewRow'"
                    , "") != null)
                    ExcelTableSchema.AddNewRow = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='AddNewRow'", "").ToUpper();

                // The schema key is the short form InsertAtTheBeg, while the property is
                // InsertAtTheBeginning. A schema row keyed InsertAtTheBeginning is never looked up
                // here.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='InsertAtTheBeg'"
                    , "") != null)
                    ExcelTableSchema.InsertAtTheBeginning = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='InsertAtTheBeg'", "").ToUpper();

                // Upper-cased like AddNewRow. Whole words are kept, so a value such as 'yes' is
                // stored as 'YES', not reduced to one letter.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='InsertAtTheEnd'"
                    , "") != null)
                    ExcelTableSchema.InsertAtTheEnd = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='InsertAtTheEnd'", "").ToUpper();

                // The text is turned into an int by ecExtender.ecToNumber<int> before it is
                // stored. The default of 1 survives only when the key is absent, because a present
                // key always overwrites it with whatever that conversion returns.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='FillStartAtRow'"
                    , "") != null)
                    ExcelTableSchema.FillStartAtRow =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='FillStartAtRow'", ""));

                // This value is not upper-cased, unlike its neighbours, so it is kept exactly as
                // written. For example, 'y' stays 'y' here, while 'y' for FillAtTheEnd becomes
                // 'Y'.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='FillOutside'"
                    , "") != null)
                    ExcelTableSchema.FillOutside = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='FillOutside'", "");

                // This block reads the 'InsertAtRow' value, as a number, into InsertRowAt.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='InsertAtRow'"
                    , "") != null)
                    ExcelTableSchema.InsertRowAt = ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='InsertAtRow'", ""));

                // FillAtTheEnd is the only flag in this group whose default is 'Y'. It changes
                // only when the schema supplies the key with another value.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='FillAtTheEnd'"
                    , "") != null)
                    ExcelTableSchema.FillAtTheEnd = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='FillAtTheEnd'", "").ToUpper();

                // Key and property both use the short spelling DeleteAtTheBeg, unlike the
                // InsertAtTheBeg and InsertAtTheBeginning pair above.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='DeleteAtTheBeg'"
                    , "") != null)
                    ExcelTableSchema.DeleteAtTheBeg = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='DeleteAtTheBeg'", "").ToUpper();

                // Upper-cased on store, with a default of 'N' when the key never appears.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='DeleteAtTheEnd'"
                    , "") != null)
                    ExcelTableSchema.DeleteAtTheEnd = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='DeleteAtTheEnd'", "").ToUpper();

                // Converted to int like FillStartAtRow, but its default is 0 rather than the 1
                // used by FillStartAtRow and InsertRowAt.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='CopyStyleFromRow'"
                    , "") != null)
                    ExcelTableSchema.CopyStyleFromRow =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='CopyStyleFromRow'", ""));

                // The key text passed here begins with a lower-case 'a', while the property begins
                // with 'A'. The value is upper-cased like the other flags.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='appendRecordNotFound'"
                    , "") != null)
                    ExcelTableSchema.AppendRecordNotFound = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='appendRecordNotFound'", "").ToUpper();

                // Sort text is stored raw, with no case change, splitting or conversion, so it is
                // passed on exactly as the schema holds it.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='DataSort'"
                    , "") != null)
                    ExcelTableSchema.DataSort = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='DataSort'", "");

                // ecExtender.ecToStringArray turns the comma-separated text into an array, with
                // both of its extra boolean arguments passed as true. The new array replaces any
                // earlier one wholesale rather than merging with it.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='SuppressColumnNameIfDuplicated'"
                    , "") != null)
                    ExcelTableSchema.SuppressColumnNameIfDuplicated =
                        ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='SuppressColumnNameIfDuplicated'", ""), ',', true, true);

                // Read with the same ecToStringArray call and arguments as
                // SuppressColumnNameIfDuplicated, but stored in its own property.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='SuppressColumnName'"
                    , "") != null)
                    ExcelTableSchema.SuppressColumnName =
                        ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='SuppressColumnName'", ""), ',', true, true);

                // Group 1 key text is stored raw. Groups 2 and 3 repeat this block and the ones
                // after it with their own keys.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1Key'"
                    , "") != null)
                    ExcelTableSchema.Group1Key = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1Key'", "");

                // Two columns of the same key's row are read here. Value becomes the header text
                // and _CellAddress becomes the style address, so the pair is set together and only
                // when the text is present.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1HeaderText'"
                    , "") != null)
                {
                    ExcelTableSchema.Group1HeaderText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1HeaderText'", "");
                    // The null test above checked only the Value column. The address is stored
                    // from _CellAddress for the same filter whatever that column holds.
                    ExcelTableSchema.Group1HeaderTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1HeaderText'", "");
                }

                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1HeaderTextPosition'"
                    , "") != null)
                {
                    // String.Split(',') keeps empty entries and surrounding spaces, so 'A, B,'
                    // becomes three items: 'A', ' B' and ''. Group1HeaderText itself stays one
                    // string, unlike the header text of Groups 2 and 3.
                    ExcelTableSchema.Group1HeaderTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1HeaderTextPosition'", "").Split(',');

                }


                // The numeric position list is read separately from the plain position list, and
                // both may be set at once.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1HeaderTextPositionNumeric'"
                    , "") != null)
                {
                    // A value with no comma gives a one-item array; for example, 'C' becomes
                    // ['C'].
                    ExcelTableSchema.Group1HeaderTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1HeaderTextPositionNumeric'", "").Split(',');

                }

                // Footer text and its style address are read as a pair, like the header above.
                // Group 1 footer text stays one string, while Groups 2 and 3 split theirs into
                // arrays.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1FooterText'"
                    , "") != null)
                {
                    ExcelTableSchema.Group1FooterText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1FooterText'", "");
                    // The address comes from _CellAddress of the Group1FooterText row, the same
                    // way as the header style address.
                    ExcelTableSchema.Group1FooterTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1FooterText'", "");
                }

                // Split on commas with String.Split, so spaces after commas stay part of each
                // item.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1FooterTextPosition'"
                    , "") != null)
                    ExcelTableSchema.Group1FooterTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1FooterTextPosition'", "").Split(',');

                // Kept as a separate array from Group1FooterTextPosition, split the same way.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1FooterTextPositionNumeric'"
                    , "") != null)
                    ExcelTableSchema.Group1FooterTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1FooterTextPositionNumeric'", "").Split(',');

                // This one value carries both a function name and column names.
                // ecSplitFuntionAndColumNames separates them, using xlTable, into _fn and _clns.
                // The names are then mapped to column addresses before both properties are set.
                if (DatasetExtender.ecGetColumnValue<string>(
                                    dtSchema, "Value"
                                    , "Value"
                                    , "Key='Group1TotalColumnName'"
                                    , "") != null)
                {
                    ecSplitFuntionAndColumNames(
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1TotalColumnName'", "")
                        , xlTable
                        , out string _fn
                        , out string[] _clns);

                    // Field names are replaced by what ecConvertTableFieldNameToExcelColumnAddress
                    // returns for xlTable, so Group1TotalColumnName holds those converted values,
                    // not the raw schema names.
                    _clns = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _clns);

                    // The function name parsed here can be overwritten by the
                    // Group1TotalFunctionName key, which is handled in the next block.
                    ExcelTableSchema.Group1TotalFunctionName = _fn;
                    ExcelTableSchema.Group1TotalColumnName = _clns;
                }

                // This block runs after the column-name block, so when both keys exist this
                // explicit value replaces the parsed function name. It sets only the name and
                // leaves Group1TotalColumnName as parsed.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1TotalFunctionName'"
                   , "") != null)
                {
                    ExcelTableSchema.Group1TotalFunctionName = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1TotalFunctionName'", "");
                }

                // Presence is tested on Value, but the stored address is read from _CellAddress of
                // the same row. The key's Value therefore only has to be non-null for its
                // _CellAddress to be used.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group1TotalCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group1TotalCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1TotalCellStyleAddress'", "");

                // Read the same way as Group1TotalCellStyleAddress, from _CellAddress, into a
                // second style address of its own.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group1TotalNearCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group1TotalNearCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1TotalNearCellStyleAddress'", "");


                // The target property has no initializer, so it stays null until this key is seen.
                // It is filled by the same ecToStringArray call used for SuppressColumnName.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1SuppressIfDuplicateColumnName'"
                    , "") != null)
                    ExcelTableSchema.Group1SuppressIfDuplicateColumnName =
                        ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SuppressIfDuplicateColumnName'", ""), ',', true, true);

                // The four Group 1 spacing keys are each converted to int on their own. A missing
                // one keeps its earlier value, which is 0 by default.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1SpacingBeforeHeader'"
                    , "") != null)
                    ExcelTableSchema.Group1SpacingBeforeHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SpacingBeforeHeader'", ""));

                // Same int conversion as the spacing before the header.
                if (DatasetExtender.ecGetColumnValue<string>(
                     dtSchema, "Value"
                     , "Value"
                     , "Key='Group1SpacingAfterHeader'"
                     , "") != null)
                    ExcelTableSchema.Group1SpacingAfterHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SpacingAfterHeader'", ""));

                // Spacing before the group footer, converted to int.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1SpacingBeforeFooter'"
                    , "") != null)
                    ExcelTableSchema.Group1SpacingBeforeFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SpacingBeforeFooter'", ""));

                // Spacing after the group footer, converted to int. It is the last Group 1 setting
                // read in this first pass.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1SpacingAfterFooter'"
                    , "") != null)
                    ExcelTableSchema.Group1SpacingAfterFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SpacingAfterFooter'", ""));

                // Group 2 settings repeat the Group 1 blocks above with Group2 keys, differing
                // only where noted.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2Key'"
                   , "") != null)
                    ExcelTableSchema.Group2Key = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2Key'", "");

                // Unlike Group1HeaderText, Group 2 header text is split on commas into an array;
                // for example, 'Region,Total' becomes ['Region','Total']. The style address is
                // still one string taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2HeaderText'"
                   , "") != null)
                {
                    ExcelTableSchema.Group2HeaderText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2HeaderText'", "").Split(',');
                    // The style address is stored even though only the text's Value was tested for
                    // null.
                    ExcelTableSchema.Group2HeaderTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2HeaderText'", "");
                }

                // Split with String.Split(','), so empty items between doubled commas are kept.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2HeaderTextPosition'"
                   , "") != null)
                {
                    ExcelTableSchema.Group2HeaderTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2HeaderTextPosition'", "").Split(',');

                }


                // The numeric position list is split the same way and stored separately.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group2HeaderTextPositionNumeric'"
                    , "") != null)
                {
                    ExcelTableSchema.Group2HeaderTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2HeaderTextPositionNumeric'", "").Split(',');

                }

                // Group 2 footer text is split into an array, matching Group 2 header text rather
                // than Group 1 footer text.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2FooterText'"
                   , "") != null)
                {
                    ExcelTableSchema.Group2FooterText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2FooterText'", "").Split(',');
                    // The footer style address is taken from _CellAddress for the same
                    // Group2FooterText row.
                    ExcelTableSchema.Group2FooterTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2FooterText'", "");


                }

                // Footer position list, split on commas with empty items kept.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2FooterTextPosition'"
                   , "") != null)
                    ExcelTableSchema.Group2FooterTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2FooterTextPosition'", "").Split(',');

                // Numeric footer position list, split like the plain list.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group2FooterTextPositionNumeric'"
                    , "") != null)
                    ExcelTableSchema.Group2FooterTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2FooterTextPositionNumeric'", "").Split(',');

                // Parsed the same way as Group 1. The out variables _fn and _clns are new locals
                // scoped to this block, so declaring the same names again in each group's block
                // does not clash.
                if (DatasetExtender.ecGetColumnValue<string>(
                                    dtSchema, "Value"
                                    , "Value"
                                    , "Key='Group2TotalColumnName'"
                                    , "") != null)
                {

                    ecSplitFuntionAndColumNames(
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2TotalColumnName'", "")
                        , xlTable
                        , out string _fn
                        , out string[] _clns);

                    // Maps the parsed names to column addresses against the same xlTable before
                    // they are stored.
                    _clns = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _clns);

                    // The parsed function name may be overwritten by the Group2TotalFunctionName
                    // block that follows.
                    ExcelTableSchema.Group2TotalFunctionName = _fn;
                    ExcelTableSchema.Group2TotalColumnName = _clns;
                }

                // Because this block comes after the column-name block, an explicit Group 2
                // function name wins over the parsed one.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2TotalFunctionName'"
                   , "") != null)
                {
                    ExcelTableSchema.Group2TotalFunctionName = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2TotalFunctionName'", "");
                }
                // The style address is read from _CellAddress after a Value presence check.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group2TotalCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group2TotalCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2TotalCellStyleAddress'", "");

                // The near-cell style address is read the same way from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group2TotalNearCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group2TotalNearCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2TotalNearCellStyleAddress'", "");

                // Built with ecToStringArray and its ',' separator and true flags, like the Group
                // 1 list.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2SuppressIfDuplicateColumnName'"
                   , "") != null)
                    ExcelTableSchema.Group2SuppressIfDuplicateColumnName =
                        ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SuppressIfDuplicateColumnName'", ""), ',', true, true);

                // Group 2 spacing values are converted to int, each independently of the others.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2SpacingBeforeHeader'"
                   , "") != null)
                    ExcelTableSchema.Group2SpacingBeforeHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SpacingBeforeHeader'", ""));

                // Spacing after the Group 2 header.
                if (DatasetExtender.ecGetColumnValue<string>(
                     dtSchema, "Value"
                     , "Value"
                     , "Key='Group2SpacingAfterHeader'"
                     , "") != null)
                    ExcelTableSchema.Group2SpacingAfterHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SpacingAfterHeader'", ""));

                // Spacing before the Group 2 footer.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group2SpacingBeforeFooter'"
                    , "") != null)
                    ExcelTableSchema.Group2SpacingBeforeFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SpacingBeforeFooter'", ""));

                // Spacing after the Group 2 footer.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group2SpacingAfterFooter'"
                    , "") != null)
                    ExcelTableSchema.Group2SpacingAfterFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SpacingAfterFooter'", ""));

                // Group 3 settings repeat the Group 2 blocks, including the array form of header
                // and footer text.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3Key'"
                    , "") != null)
                    ExcelTableSchema.Group3Key = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3Key'", "");

                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3HeaderText'"
                   , "") != null)
                {
                    // Split on commas into an array, as for Group 2.
                    ExcelTableSchema.Group3HeaderText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3HeaderText'", "").Split(',');
                
                    // Paired style address, taken from _CellAddress of the Group3HeaderText row.
                    ExcelTableSchema.Group3HeaderTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3HeaderText'", "");
                }

                // Position list, split on commas.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3HeaderTextPosition'"
                   , "") != null)
                {
                    ExcelTableSchema.Group3HeaderTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3HeaderTextPosition'", "").Split(',');
                    

                }

                // Numeric position list, split on commas and stored apart from the plain list.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3HeaderTextPositionNumeric'"
                   , "") != null)
                {
                    ExcelTableSchema.Group3HeaderTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3HeaderTextPositionNumeric'", "").Split(',');


                }

                // Footer text and style address are read as a pair.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3FooterText'"
                    , "") != null)
                {
                    // Split into an array, as for Group 2 footer text.
                    ExcelTableSchema.Group3FooterText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3FooterText'", "").Split(',');
                    
                    ExcelTableSchema.Group3FooterTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3FooterText'", "");
                }
                // Footer position list, split on commas.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3FooterTextPosition'"
                    , "") != null)
                    ExcelTableSchema.Group3FooterTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3FooterTextPosition'", "").Split(',');

                // Numeric footer position list, split on commas.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3FooterTextPositionNumeric'"
                    , "") != null)
                    ExcelTableSchema.Group3FooterTextPositionNumeric = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3FooterTextPositionNumeric'", "").Split(',');

                // Function name and column names are parsed from one value, then the columns are
                // mapped through xlTable, as for Groups 1 and 2.
                if (DatasetExtender.ecGetColumnValue<string>(
                                    dtSchema, "Value"
                                    , "Value"
                                    , "Key='Group3TotalColumnName'"
                                    , "") != null)
                {
                    ecSplitFuntionAndColumNames(
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3TotalColumnName'", "")
                        , xlTable
                        , out string _fn
                        , out string[] _clns);

                    // Converts field names to the column addresses that are stored in
                    // Group3TotalColumnName.
                    _clns = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _clns);

                    // This value is kept only if no Group3TotalFunctionName key follows.
                    ExcelTableSchema.Group3TotalFunctionName = _fn;
                    ExcelTableSchema.Group3TotalColumnName = _clns;
                }

                // An explicit function name overrides the parsed one, because it runs later.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3TotalFunctionName'"
                   , "") != null)
                {
                    ExcelTableSchema.Group3TotalFunctionName = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3TotalFunctionName'", "");
                }
                // The style address is taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group3TotalCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group3TotalCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3TotalCellStyleAddress'", "");

                // The near-cell style address is taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='Group3TotalNearCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.Group3TotalNearCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3TotalNearCellStyleAddress'", "");

                // Split with ecToStringArray, with the same arguments as the other suppress lists.
                if (DatasetExtender.ecGetColumnValue<string>(
                       dtSchema, "Value"
                       , "Value"
                       , "Key='Group3SuppressIfDuplicateColumnName'"
                       , "") != null)
                    ExcelTableSchema.Group3SuppressIfDuplicateColumnName =
                        ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SuppressIfDuplicateColumnName'", ""), ',', true, true);

                // Group 3 spacing values are converted to int independently.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3SpacingBeforeHeader'"
                    , "") != null)
                    ExcelTableSchema.Group3SpacingBeforeHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SpacingBeforeHeader'", ""));

                // Spacing after the Group 3 header.
                if (DatasetExtender.ecGetColumnValue<string>(
                     dtSchema, "Value"
                     , "Value"
                     , "Key='Group3SpacingAfterHeader'"
                     , "") != null)
                    ExcelTableSchema.Group3SpacingAfterHeader =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SpacingAfterHeader'", ""));

                // Spacing before the Group 3 footer.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3SpacingBeforeFooter'"
                    , "") != null)
                    ExcelTableSchema.Group3SpacingBeforeFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SpacingBeforeFooter'", ""));

                // Spacing after the Group 3 footer.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3SpacingAfterFooter'"
                    , "") != null)
                    ExcelTableSchema.Group3SpacingAfterFooter =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SpacingAfterFooter'", ""));

                // Grand total settings start here. Only spacing before the total is read; there
                // are no header, footer or after-spacing keys for it.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandTotalSpacingBefore'"
                   , "") != null)
                    ExcelTableSchema.GrandTotalSpacingBefore =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalSpacingBefore'", ""));

                // Stored as one unsplit string, whereas the group header and footer positions are
                // split into arrays.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandTotalTextPosition'"
                   , "") != null)
                    ExcelTableSchema.GrandTotalTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalTextPosition'", "");

                // Grand total text and its _CellAddress style address are set together only when
                // the text key is present.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='GrandTotalText'"
                    , "") != null)
                {
                    ExcelTableSchema.GrandTotalText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalText'", "");
                    ExcelTableSchema.GrandTotalTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='GrandTotalText'", "");
                }
                // The grand total column list is parsed into a function name and columns, then
                // mapped to addresses against xlTable, like the group totals.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandTotalColumnName'"
                   , "") != null)
                {
                    ecSplitFuntionAndColumNames(
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalColumnName'", "")
                        , xlTable
                        , out string _fn
                        , out string[] _clns);

                    // Converted addresses replace the raw field names before they are stored.
                    _clns = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _clns);

                    ExcelTableSchema.GrandTotalFunctionName = _fn;
                    ExcelTableSchema.GrandTotalColumnName = _clns;
                }
                // Runs after the column-name block, so this explicit function name replaces the
                // one parsed from GrandTotalColumnName.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='GrandTotalFunctionName'"
                    , "") != null)
                    ExcelTableSchema.GrandTotalFunctionName = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalFunctionName'", "");

                // Only this style address is read for the grand total; there is no near-cell
                // address for it, unlike the groups.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='GrandTotalCellStyleAddress'"
                , "") != null)
                    ExcelTableSchema.GrandTotalCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='GrandTotalCellStyleAddress'", "");
                // Mail merger

                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeTemplateSheetName'"
                    , "") != null)
                    ExcelTableSchema.MailMergeTemplateSheetName =
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeTemplateSheetName'", "");


                // Mail-merge names are stored as raw strings with no case change.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeNewSheetName'"
                    , "") != null)
                    ExcelTableSchema.MailMergeNewSheetName =
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeNewSheetName'", "");

                // Parent table name, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeParentTableName'"
                    , "") != null)
                    ExcelTableSchema.MailMergeParentTableName =
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeParentTableName'", "");

                // Sub-report table name, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeSubReportTableName'"
                    , "") != null)
                    ExcelTableSchema.MailMergeSubReportTableName =
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeSubReportTableName'", "");




                // Mail-merge primary key text, kept separate from the PrimaryKey setting read
                // further down.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergePrimaryKey'"
                    , "") != null)
                    ExcelTableSchema.MailMergePrimaryKey =
                        DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergePrimaryKey'", "");

                // Converted to int through ecToNumber<int>. The default is 0 when the key is
                // absent.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeIntervalCopy'"
                    , "") != null)
                    ExcelTableSchema.MailMergeIntervalCopy =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeIntervalCopy'", ""));

                // Kept as text, not upper-cased, unlike AddNewRow and similar flags.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='MailMergeUpdateFormula'"
                    , "") != null)
                    ExcelTableSchema.MailMergeUpdateFormula = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='MailMergeUpdateFormula'", "");


                // Not upper-cased, so its case is stored exactly as written in the schema. The
                // default is 'N'.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='ProtectSheet'"
                    , "") != null)
                    ExcelTableSchema.ProtectSheet = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='ProtectSheet'", "");

                // Stored as read, with no trimming or case change. The property default is an
                // empty string rather than null.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Password'"
                    , "") != null)
                    ExcelTableSchema.Password = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Password'", "");


                // Filter text is stored raw for later use.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='DataFilter'"
                    , "") != null)
                    ExcelTableSchema.DataFilter = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='DataFilter'", "");

                // Grouping text is stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='GroupBy'"
                    , "") != null)
                    ExcelTableSchema.GroupBy = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GroupBy'", "");

                // The transpose settings in this and the following blocks are all raw strings with
                // no conversion.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposeBy'"
                    , "") != null)
                    ExcelTableSchema.TransposeBy = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposeBy'", "");

                // TransposePivotBy
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposePivotBy'"
                    , "") != null)
                    ExcelTableSchema.TransposePivotBy = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposePivotBy'", "");


                // Sort text for the transpose, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposeSortBy'"
                    , "") != null)
                    ExcelTableSchema.TransposeSortBy = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposeSortBy'", "");



                // Column title text, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposeColumnTitle'"
                    , "") != null)
                    ExcelTableSchema.TransposeColumnTitle = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposeColumnTitle'", "");

                // Column group title, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposeColumnGroupTitle'"
                    , "") != null)
                    ExcelTableSchema.TransposeColumnGroupTitle = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposeColumnGroupTitle'", "");

                // Column group key, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='TransposeColumnGroupKey'"
                    , "") != null)
                    ExcelTableSchema.TransposeColumnGroupKey = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='TransposeColumnGroupKey'", "");

                //--------------------- Subtotal values -------------------------
                if (DatasetExtender.ecGetColumnValue<string>(
                       dtSchema, "Value"
                       , "Value"
                       , "Key='Group1TotalColumnPosition'"
                       , "") != null)
                {
                    // ecToStringArray is called here with only the text, without the ',' separator
                    // and flags used for the suppress lists. The resulting items are then mapped
                    // to column addresses against xlTable.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1TotalColumnPosition'", ""));
                    ExcelTableSchema.Group1TotalColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Group 2 position list is read and converted the same way as Group 1.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2TotalColumnPosition'"
                   , "") != null)
                {
                    // Text becomes an array through the one-argument ecToStringArray.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2TotalColumnPosition'", ""));
                    ExcelTableSchema.Group2TotalColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Group 3 position list is read and converted the same way.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3TotalColumnPosition'"
                   , "") != null)
                {
                    // One-argument ecToStringArray, as for Groups 1 and 2.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3TotalColumnPosition'", ""));
                    ExcelTableSchema.Group3TotalColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Grand total position list is read and converted the same way as the group lists.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandTotalColumnPosition'"
                   , "") != null)
                {
                    // One-argument ecToStringArray before conversion.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandTotalColumnPosition'", ""));
                    ExcelTableSchema.GrandTotalColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }


                // Primary key text, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='PrimaryKey'"
                    , "") != null)
                    ExcelTableSchema.PrimaryKey = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='PrimaryKey'", "");


                // Primary group key text, stored raw.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='PrimaryGroupKey'"
                    , "") != null)
                    ExcelTableSchema.PrimaryGroupKey = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='PrimaryGroupKey'", "");

                // Each item of the formula list is passed through
                // ecConvertTableFieldNameToExcelColumnAddress, like the position lists, so the
                // stored array holds whatever that conversion returns for each item.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group1BalanceColumnFormula'"
                    , "") != null)
                {
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1BalanceColumnFormula'", ""));
                    ExcelTableSchema.Group1BalanceColumnFormula = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Balance column positions are converted to addresses against xlTable.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1BalanceColumnPosition'"
                   , "") != null)
                {
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1BalanceColumnPosition'", ""));
                    ExcelTableSchema.Group1BalanceColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Spacing before the balance is converted to int.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1SpacingBeforeBalance'"
                   , "") != null)
                    ExcelTableSchema.Group1SpacingBeforeBalance =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1SpacingBeforeBalance'", ""));

                // The balance style address comes from _CellAddress of its own key's row.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1BalanceCellStyleAddress'"
                   , "") != null)
                    ExcelTableSchema.Group1BalanceCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1BalanceCellStyleAddress'", "");


                // Balance text and its style address are set together. Balance text stays one
                // string for every group.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1BalanceText'"
                   , "") != null)
                {
                    ExcelTableSchema.Group1BalanceText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1BalanceText'", "");
                    ExcelTableSchema.Group1BalanceTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group1BalanceText'", "");

                }

                // Balance text position is stored as one unsplit string, unlike the header and
                // footer position arrays.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group1BalanceTextPosition'"
                   , "") != null)
                    ExcelTableSchema.Group1BalanceTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group1BalanceTextPosition'", "");


                // Group 2 balance settings repeat Group 1's, key for key.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group2BalanceColumnFormula'"
                    , "") != null)
                {
                    // Formula items are converted through xlTable before storing.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2BalanceColumnFormula'", ""));
                    ExcelTableSchema.Group2BalanceColumnFormula = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Position items are converted through xlTable.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2BalanceColumnPosition'"
                   , "") != null)
                {
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2BalanceColumnPosition'", ""));
                    ExcelTableSchema.Group2BalanceColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Spacing is converted to int.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2SpacingBeforeBalance'"
                   , "") != null)
                    ExcelTableSchema.Group2SpacingBeforeBalance =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2SpacingBeforeBalance'", ""));

                // Style address is taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2BalanceCellStyleAddress'"
                   , "") != null)
                    ExcelTableSchema.Group2BalanceCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2BalanceCellStyleAddress'", "");


                // Text and style address are set as a pair.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2BalanceText'"
                   , "") != null)
                {

                    ExcelTableSchema.Group2BalanceText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2BalanceText'", "");
                    ExcelTableSchema.Group2BalanceTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group2BalanceText'", "");
                }

                // Position is kept as one string.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group2BalanceTextPosition'"
                   , "") != null)
                    ExcelTableSchema.Group2BalanceTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group2BalanceTextPosition'", "");


                // Group 3 balance settings repeat Group 1's, key for key.
                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='Group3BalanceColumnFormula'"
                    , "") != null)
                {
                    // Formula items are converted through xlTable.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3BalanceColumnFormula'", ""));
                    ExcelTableSchema.Group3BalanceColumnFormula = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Position items are converted through xlTable.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3BalanceColumnPosition'"
                   , "") != null)
                {
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3BalanceColumnPosition'", ""));
                    ExcelTableSchema.Group3BalanceColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Spacing is converted to int.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3SpacingBeforeBalance'"
                   , "") != null)
                    ExcelTableSchema.Group3SpacingBeforeBalance =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3SpacingBeforeBalance'", ""));

                // Style address is taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3BalanceCellStyleAddress'"
                   , "") != null)
                    ExcelTableSchema.Group3BalanceCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3BalanceCellStyleAddress'", "");


                // Text and style address are set as a pair.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3BalanceText'"
                   , "") != null)
                {
                    ExcelTableSchema.Group3BalanceText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3BalanceText'", "");
                    ExcelTableSchema.Group3BalanceTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='Group3BalanceText'", "");

                }

                // Position is kept as one string.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='Group3BalanceTextPosition'"
                   , "") != null)
                    ExcelTableSchema.Group3BalanceTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='Group3BalanceTextPosition'", "");

                //-------------------- Grand Balance ---------------------

                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='GrandBalanceColumnFormula'"
                    , "") != null)
                {
                    // Grand balance formula items are converted to addresses against xlTable, as
                    // for the groups.
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandBalanceColumnFormula'", ""));
                    ExcelTableSchema.GrandBalanceColumnFormula = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Grand balance position list is read and converted the same way.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandBalanceColumnPosition'"
                   , "") != null)
                {
                    string[] _p = ecExtender.ecToStringArray(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandBalanceColumnPosition'", ""));
                    ExcelTableSchema.GrandBalanceColumnPosition = ecConvertTableFieldNameToExcelColumnAddress(xlTable, _p);
                }

                // Converted to int. The key name puts Grand before SpacingBeforeBalance, unlike
                // the Group keys.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandSpacingBeforeBalance'"
                   , "") != null)
                    ExcelTableSchema.GrandSpacingBeforeBalance =
                        ecExtender.ecToNumber<int>(DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandSpacingBeforeBalance'", ""));

                // Style address is taken from _CellAddress.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandBalanceCellStyleAddress'"
                   , "") != null)
                    ExcelTableSchema.GrandBalanceCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='GrandBalanceCellStyleAddress'", "");
                // Grand balance text and its style address are set together.
                if (DatasetExtender.ecGetColumnValue<string>(
                dtSchema, "Value"
                , "Value"
                , "Key='GrandBalanceText'"
                , "") != null)
                {
                    ExcelTableSchema.GrandBalanceText = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandBalanceText'", "");
                    ExcelTableSchema.GrandBalanceTextCellStyleAddress = DatasetExtender.ecGetColumnValue<string>(dtSchema, "_CellAddress", "Value", "Key='GrandBalanceText'", "");
                }

                // Stored as one string, not split.
                if (DatasetExtender.ecGetColumnValue<string>(
                   dtSchema, "Value"
                   , "Value"
                   , "Key='GrandBalanceTextPosition'"
                   , "") != null)
                    ExcelTableSchema.GrandBalanceTextPosition = DatasetExtender.ecGetColumnValue<string>(dtSchema, "Value", "Value", "Key='GrandBalanceTextPosition'", "");

                //--------------------- tab control --------------------

                if (DatasetExtender.ecGetColumnValue<string>(
                    dtSchema, "Value"
                    , "Value"
                    , "Key='ActiveTab'"
                    , "") != null)

                    ExcelTableSchema.ActiveTab = DatasetExtender.ecGetColumnValue<int>(dtSchema, "Value", "Value", "Key='ActiveTab'", "");
            }

        }

    }

    /// <summary>
    /// Holds every setting SetTableSchema reads. All properties are static, so one set of values is
    /// shared by every table and thread, and each value lasts until a later call or a direct
    /// assignment replaces it.
    /// </summary>
    public static class ExcelTableSchema
    {
        /// <summary>
        /// Upper-cased on load, so schema 'y' is held here as 'Y'.
        /// </summary>
        public static string AddNewRow { get; set; } = "N";
        /// <summary>
        /// Filled from the InsertAtTheBeg key, not from a key of this property's name.
        /// </summary>
        public static string InsertAtTheBeginning { get; set; } = "N";
        public static string InsertAtTheEnd { get; set; } = "N";
        /// <summary>
        /// Set from an int conversion of the schema text. The default is 1.
        /// </summary>
        public static int FillStartAtRow { get; set; } = 1;
        /// <summary>
        /// Not upper-cased on load, unlike the neighbouring flags.
        /// </summary>
        public static string FillOutside { get; set; } = "N";
        /// <summary>
        /// Set by the 'InsertAtRow' key only. A missing key leaves the current value.
        /// </summary>
        public static int InsertRowAt { get; set; } = 1;
        /// <summary>
        /// Defaults to 'Y', unlike the 'N' defaults around it.
        /// </summary>
        public static string FillAtTheEnd { get; set; } = "Y";
        public static string DeleteAtTheBeg { get; set; } = "N";
        public static string DeleteAtTheEnd { get; set; } = "N";
        /// <summary>
        /// The default of 0 is kept unless the key supplies an int.
        /// </summary>
        public static int CopyStyleFromRow { get; set; } = 0;
        public static string AppendRecordNotFound { get; set; } = "N";
        /// <summary>
        /// Raw sort text, null until the key is seen.
        /// </summary>
        public static string DataSort { get; set; } = null;
        /// <summary>
        /// Array built by ecToStringArray, null until the key is seen.
        /// </summary>
        public static string[] SuppressColumnNameIfDuplicated { get; set; } = null;
        public static string[] SuppressColumnName { get; set; } = null;
        //------------------------------ SubTotal, Grand Total ------------------
        public static string Group1Key { get; set; } = null;
        /// <summary>
        /// Group 1 header text is a single string, while the Group 2 and 3 header texts are arrays.
        /// </summary>
        public static string Group1HeaderText { get; set; } = null;
        /// <summary>
        /// Filled from the _CellAddress column of the Group1HeaderText row.
        /// </summary>
        public static string Group1HeaderTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// Filled with String.Split(','), so its items may keep leading spaces.
        /// </summary>
        public static string[] Group1HeaderTextPosition { get; set; } = null;
        public static string[] Group1HeaderTextPositionNumeric { get; set; } = null;

        public static string Group1FooterText { get; set; } = null;
        public static string Group1FooterTextCellStyleAddress { get; set; } = null;

        public static string[] Group1FooterTextPosition { get; set; } = null;
        public static string[] Group1FooterTextPositionNumeric { get; set; } = null;
        /// <summary>
        /// Holds column addresses converted through xlTable, not raw field names.
        /// </summary>
        public static string[] Group1TotalColumnName { get; set; } = null;
        public static string[] Group1TotalColumnPosition { get; set; } = null;
        /// <summary>
        /// Set by parsing Group1TotalColumnName and then possibly replaced by the
        /// Group1TotalFunctionName key.
        /// </summary>
        public static string Group1TotalFunctionName { get; set; } = null;
        public static string Group1TotalCellStyleAddress { get; set; } = null;
        public static string Group1TotalNearCellStyleAddress { get; set; } = null;
        /// <summary>
        /// Has no initializer, so it is null until its key is read.
        /// </summary>
        public static string[] Group1SuppressIfDuplicateColumnName { get; set; }
        public static int Group1SpacingBeforeHeader { get; set; } = 0;
        public static int Group1SpacingAfterHeader { get; set; } = 0;
        public static int Group1SpacingBeforeFooter { get; set; } = 0;
        public static int Group1SpacingAfterFooter { get; set; } = 0;

        public static string Group2Key { get; set; } = null;
        /// <summary>
        /// An array here, filled by String.Split(',').
        /// </summary>
        public static string[] Group2HeaderText { get; set; } = null;
        public static string Group2HeaderTextCellStyleAddress { get; set; } = null;
        public static string[] Group2HeaderTextPosition { get; set; } = null;
        public static string[] Group2HeaderTextPositionNumeric { get; set; } = null;
        /// <summary>
        /// An array, unlike Group1FooterText.
        /// </summary>
        public static string[] Group2FooterText { get; set; } = null;
        public static string Group2FooterTextCellStyleAddress { get; set; } = null;

        public static string[] Group2FooterTextPosition { get; set; } = null;
        public static string[] Group2FooterTextPositionNumeric { get; set; } = null;
        public static string[] Group2TotalColumnName { get; set; } = null;
        public static string[] Group2TotalColumnPosition { get; set; } = null;
        /// <summary>
        /// Can be set from two keys; the explicit one is processed last.
        /// </summary>
        public static string Group2TotalFunctionName { get; set; } = null;
        public static string Group2TotalCellStyleAddress { get; set; } = null;
        public static string Group2TotalNearCellStyleAddress { get; set; } = null;
        /// <summary>
        /// Null until its key is read.
        /// </summary>
        public static string[] Group2SuppressIfDuplicateColumnName { get; set; }
        public static int Group2SpacingBeforeHeader { get; set; } = 0;
        public static int Group2SpacingAfterHeader { get; set; } = 0;
        public static int Group2SpacingBeforeFooter { get; set; } = 0;
        public static int Group2SpacingAfterFooter { get; set; } = 0;


        public static string Group3Key { get; set; } = null;
        /// <summary>
        /// Array of header text items.
        /// </summary>
        public static string[] Group3HeaderText { get; set; } = null;
        public static string Group3HeaderTextCellStyleAddress { get; set; } = null;
        public static string[] Group3HeaderTextPosition { get; set; } = null;
        public static string[] Group3HeaderTextPositionNumeric { get; set; } = null;

        /// <summary>
        /// Array of footer text items.
        /// </summary>
        public static string[] Group3FooterText { get; set; } = null;
        public static string Group3FooterTextCellStyleAddress { get; set; } = null;

        public static string[] Group3FooterTextPosition { get; set; } = null;
        public static string[] Group3FooterTextPositionNumeric { get; set; } = null;
        public static string[] Group3TotalColumnName { get; set; } = null;
        public static string[] Group3TotalColumnPosition { get; set; } = null;
        /// <summary>
        /// Parsed from the column list, then possibly replaced by the explicit function-name key.
        /// </summary>
        public static string Group3TotalFunctionName { get; set; } = null;
        public static string Group3TotalCellStyleAddress { get; set; } = null;
        public static string Group3TotalNearCellStyleAddress { get; set; } = null;
        /// <summary>
        /// Null until its key is read.
        /// </summary>
        public static string[] Group3SuppressIfDuplicateColumnName { get; set; }
        public static int Group3SpacingBeforeHeader { get; set; } = 0;
        public static int Group3SpacingAfterHeader { get; set; } = 0;
        public static int Group3SpacingBeforeFooter { get; set; } = 0;
        public static int Group3SpacingAfterFooter { get; set; } = 0;




        /// <summary>
        /// Int spacing, with a default of 0.
        /// </summary>
        public static int GrandTotalSpacingBefore { get; set; } = 0;
        /// <summary>
        /// A single string, while the group text positions are arrays.
        /// </summary>
        public static string GrandTotalTextPosition { get; set; } = null;
        public static string GrandTotalText { get; set; } = null;
        public static string GrandTotalTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// Holds addresses converted through xlTable.
        /// </summary>
        public static string[] GrandTotalColumnName { get; set; } = null;
        /// <summary>
        /// Items are converted through xlTable after the one-argument ecToStringArray.
        /// </summary>
        public static string[] GrandTotalColumnPosition { get; set; } = null;
        /// <summary>
        /// Parsed from GrandTotalColumnName, then possibly replaced by the GrandTotalFunctionName
        /// key.
        /// </summary>
        public static string GrandTotalFunctionName { get; set; } = null;
        public static string GrandTotalCellStyleAddress { get; set; } = null;

        public static string MailMergeTemplateSheetName { get; set; } = null;
        public static string MailMergeNewSheetName { get; set; } = null;
        public static string MailMergeParentTableName { get; set; } = null;
        public static string MailMergeSubReportTableName { get; set; } = null;
        public static string MailMergePrimaryKey { get; set; } = null;
        /// <summary>
        /// Int converted from text, with a default of 0.
        /// </summary>
        public static int MailMergeIntervalCopy { get; set; } = 0;
        public static string MailMergeUpdateFormula { get; set; } = null;
        /// <summary>
        /// Stored in the case the schema uses, with a default of 'N'.
        /// </summary>
        public static string ProtectSheet { get; set; } = "N";
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static string Password { get; set; } = "";

        public static string DataFilter { get; set; } = null;
        public static string GroupBy { get; set; } = null;
        public static string TransposeBy { get; set; } = null;
        public static string TransposePivotBy { get; set; } = null;
        public static string TransposeSortBy { get; set; } = null;
        public static string TransposeColumnTitle { get; set; } = null;
        public static string TransposeColumnGroupTitle { get; set; } = null;
        public static string TransposeColumnGroupKey { get; set; } = null;
        public static string PrimaryKey { get; set; } = null;
        public static string PrimaryGroupKey { get; set; } = null;


        /// <summary>
        /// Formula items converted through xlTable.
        /// </summary>
        public static string[] Group1BalanceColumnFormula { get; set; } = null;
        public static string[] Group1BalanceColumnPosition { get; set; } = null;
        public static string Group1BalanceCellStyleAddress { get; set; } = null;
        public static string Group1BalanceText { get; set; } = null;

        public static string Group1BalanceTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// A single string, not an array.
        /// </summary>
        public static string Group1BalanceTextPosition { get; set; } = null;
        /// <summary>
        /// Int spacing, with a default of 0.
        /// </summary>
        public static int Group1SpacingBeforeBalance { get; set; } = 0;



        /// <summary>
        /// Formula items converted through xlTable.
        /// </summary>
        public static string[] Group2BalanceColumnFormula { get; set; } = null;
        public static string[] Group2BalanceColumnPosition { get; set; } = null;
        public static string Group2BalanceCellStyleAddress { get; set; } = null;
        public static string Group2BalanceText { get; set; } = null;

        public static string Group2BalanceTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// A single string.
        /// </summary>
        public static string Group2BalanceTextPosition { get; set; } = null;
        public static int Group2SpacingBeforeBalance { get; set; } = 0;





        /// <summary>
        /// Formula items converted through xlTable.
        /// </summary>
        public static string[] Group3BalanceColumnFormula { get; set; } = null;
        public static string[] Group3BalanceColumnPosition { get; set; } = null;
        public static string Group3BalanceCellStyleAddress { get; set; } = null;
        public static string Group3BalanceText { get; set; } = null;

        public static string Group3BalanceTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// A single string.
        /// </summary>
        public static string Group3BalanceTextPosition { get; set; } = null;
        public static int Group3SpacingBeforeBalance { get; set; } = 0;


        /// <summary>
        /// Formula items converted through xlTable.
        /// </summary>
        public static string[] GrandBalanceColumnFormula { get; set; } = null;
        public static string[] GrandBalanceColumnPosition { get; set; } = null;
        public static string GrandBalanceCellStyleAddress { get; set; } = null;
        public static string GrandBalanceText { get; set; } = null;

        public static string GrandBalanceTextCellStyleAddress { get; set; } = null;
        /// <summary>
        /// A single string.
        /// </summary>
        public static string GrandBalanceTextPosition { get; set; } = null;
        /// <summary>
        /// Filled from the GrandSpacingBeforeBalance key, converted to int.
        /// </summary>
        public static int GrandSpacingBeforeBalance { get; set; } = 0;

        /// <summary>
        /// The ActiveTab key's presence is tested as a string, but its value is read straight
        /// through ecGetColumnValue&lt;int&gt; rather than through ecToNumber like the other
        /// counts. The default is 0.
        /// </summary>
        public static int ActiveTab { get; set; } = 0;
    }


}
