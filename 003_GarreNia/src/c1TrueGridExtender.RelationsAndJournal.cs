/*
 * Extension methods for C1 TrueDBGrid that read a grid's data relations and build journal lines
 * from a source grid into a destination grid. The relation helpers work from a grid's DataMember
 * path, where each '.' step names a child of the part before it, to find parent grids, the top
 * parent and the first child level. The journal builders make two passes over each source row,
 * once for the "A" side and once for the "B" side. Each pass takes the row total from
 * ecGetJournalEntryAmount and deducts the split amount columns that fall on that side. It posts
 * the rest to the row's main account and then posts each positive split amount as its own line.
 * Every post goes through ecUpdateJournalEntry or ecUpdateJournalEntryWithSLType, which skip zero
 * amounts, write into the destination grid's current row and commit it with UpdateData.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using C1.Framework;
using static System.Net.Mime.MediaTypeNames;
using System.ComponentModel;
using System.Data;

namespace GarreNia
{
    using static Utilities;
    public static partial class c1TrueGridExtender
    {
        /// <summary>
        /// Returns parent column names of the first child relation, but only when the bound table
        /// itself has a parent relation and a child relation; otherwise the list is empty.
        /// </summary>
        public static ArrayList ecGetChildRelationColumns(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            ArrayList al = new ArrayList();

            // A top-level table that has only children, or a leaf table, yields an empty list.
            // Only the first child relation is read, and its parent-side key columns belong to
            // this grid's own table.
            if ((ecGetDatasource<DataTable>(grid).ParentRelations.Count > 0) && (ecGetDatasource<DataTable>(grid).ChildRelations.Count > 0))
            {
                System.Data.DataColumn[] columns = new System.Data.DataColumn[1];
                columns = ecGetDatasource<DataTable>(grid).ChildRelations[0].ParentColumns;
                for (int i = 0; i < columns.Length; i++) { al.Add(columns[i].ColumnName); }
            }
            return al;
        }

        /// <summary>
        /// Builds an empty DataTable with one column for each key column from
        /// ecGetChildRelationColumns, each typed from this grid. Each column's DefaultValue is set
        /// to the grid's value in its current row, so a row added to the result starts out holding
        /// the current parent row's keys. For example, a key value of 42 in the selected row gives
        /// new rows 42 there. With no qualifying relation the table has no columns.
        /// </summary>
        public static System.Data.DataTable ecGetChildRelationColumnsWithParentDefaultValues(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            System.Data.DataTable dtRelations = new System.Data.DataTable();
            System.Collections.ArrayList al = ecGetChildRelationColumns(grid);
            for (int i = 0; i < al.Count; i++)
            {
                DatasetExtender.ecAddDataColumn(dtRelations, al[i].ToString(), ecGetColumnDataType(grid, al[i].ToString()));
                // grid.Row is read once per column, so all defaults come from one row only while
                // the current row stays put during the loop. The grid is expected to expose a
                // column under the relation column's name.
                dtRelations.Columns[al[i].ToString()].DefaultValue = grid.Columns[al[i].ToString()].CellValue(grid.Row);
            }
            return dtRelations;
        }

        /// <summary>
        /// Finds the grid bound to the parent path of the named grid's DataMember: the text before
        /// the last '.', compared trimmed and case-insensitively. For example, a child bound to
        /// "Header.Lines" matches a grid whose DataMember is "header". Returns -1 when the child's
        /// DataMember has no '.' past its first character, or when no grid carries the parent path.
        /// </summary>
        public static int ecGetParentIndex(this C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray, string childGridName)
        {
            string gridDataMemberParent = string.Empty;
            string gridDataMemberChild = gridArray[ecGetIndex(gridArray, childGridName)].DataMember.Trim();
            // LastIndexOf must be above zero, so a member that starts with '.' and has no other
            // dot is treated as having no parent.
            if (gridDataMemberChild.LastIndexOf('.') > 0) gridDataMemberParent = gridDataMemberChild.Substring(0, gridDataMemberChild.LastIndexOf('.')).Trim();
            if (gridDataMemberParent.Length > 0)
            {
                for (int i = 0; i < gridArray.Length; i++)
                {
                    // If several grids share the parent DataMember, the first one in array order
                    // wins.
                    if (gridArray[i].DataMember.Trim().ToLower() == gridDataMemberParent.ToLower()) return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Lists the ancestor grid indexes of the named grid, nearest first, one per '.' in its
        /// DataMember. Each step asks ecGetParentIndex for the parent of the current grid and then
        /// climbs by that grid's Name. For "A.B.C" the count is 2: first the grid bound to "A.B",
        /// then the one bound to "A". Every ancestor path must be bound to a grid in the array,
        /// because each found index is used to read the next Name.
        /// </summary>
        public static int[] ecGetParentIndexes(this C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray, string childGridName)
        {
            string field = gridArray[ecIndexNo(gridArray, childGridName)].DataMember.ToString();

            ecExtender.ecIsDataTypeDateType(field);
            // The dot count fixes the array length before any lookup is made.
            int parentCount = ecExtender.ecCountStringOccurrence(field, ".");
            int[] parentIndexes = new int[parentCount];

            for (int i = 0; i < parentCount; i++)
            {
                parentIndexes[i] = ecGetParentIndex(gridArray, childGridName);
                // childGridName is reused as the climbing cursor; the caller's string is not
                // affected.
                childGridName = gridArray[parentIndexes[i]].Name;
            }

            return parentIndexes;

        }

        /// <summary>
        /// Same lookup as ecGetParentIndex, but returns the grid itself, or null where that method
        /// would give -1.
        /// </summary>
        public static C1.Win.C1TrueDBGrid.C1TrueDBGrid ecGetParentGrid(this C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray, string childGridName)
        {
            string gridDataMemberParent = string.Empty;
            string gridDataMemberChild = gridArray[ecGetIndex(gridArray, childGridName)].DataMember.Trim();
            if (gridDataMemberChild.LastIndexOf('.') > 0) gridDataMemberParent = gridDataMemberChild.Substring(0, gridDataMemberChild.LastIndexOf('.')).Trim();
            if (gridDataMemberParent.Length > 0)
            {
                for (int i = 0; i < gridArray.Length; i++)
                {
                    if (gridArray[i].DataMember.Trim().ToLower() == gridDataMemberParent.ToLower()) return gridArray[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the index of the first grid bound to a top-level member, meaning a non-blank
        /// DataMember with no '.' after its first character. Grids with a blank DataMember are
        /// skipped, and -1 is returned if none qualifies.
        /// </summary>
        public static int ecGetTopMostParentIndex(this C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray)
        {
            int topMostParentIndex = -1;
            for (int i = 0; i < gridArray.Length; i++)
            {
                if ((gridArray[i].DataMember.Trim().Length > 0) && (!(gridArray[i].DataMember.IndexOf('.') > 0)))
                {
                    topMostParentIndex = i;
                    break;
                }
            }
            return topMostParentIndex;
        }

        /// <summary>
        /// Returns the index of the first grid whose DataMember holds exactly one '.', detected by
        /// the first and last '.' positions being equal. For example, "Header.Lines" qualifies but
        /// "Header.Lines.Taxes" does not. Returns -1 if none qualifies.
        /// </summary>
        public static int ecGetTopMostChildIndex(this C1.Win.C1TrueDBGrid.C1TrueDBGrid[] gridArray)
        {
            int topMostChildIndex = -1;
            for (int i = 0; i < gridArray.Length; i++)
            {
                if (
                    (gridArray[i].DataMember.Trim().Length > 0) &&
                    (gridArray[i].DataMember.IndexOf('.') > 0) &&
                    (gridArray[i].DataMember.IndexOf('.') == gridArray[i].DataMember.LastIndexOf('.'))
                    )
                {
                    topMostChildIndex = i;
                    break;
                }
            }
            return topMostChildIndex;
        }

        /// <summary>
        /// Posts journal lines for every source row into gridDest, adding a
        /// DocGuidLink/AccountCodeLink path and a VAT split rule to the basic scheme. The four
        /// column-name arrays are parallel: index i names an amount column, its account code, its
        /// title, and the column whose value ecIsDebit reads to place that amount on the "A" or "B"
        /// side. The source must hold DrAccountCode/DrAccountTitle and
        /// CrAccountCode/CrAccountTitle, which receive each side's remainder.
        /// </summary>
        public static void ecCreateJournalEntryxxx(this C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest, string[] columnAmount, string[] columnAccountCodes, string[] columnAccountTitles, string[] columnAccountColIDs)
        {
            string DocGuidLink = "";
            string ContractNo = "";
            string DeptID = "";
            string EntityCode = "";
            bool IncGuidLink = false;
            bool IncContractNo = false;
            bool IncDeptID = false;
            bool IncEntityCode = false;
            if (ecGetColumnIndex(gridSource, "DocGuidLink") >= 0) IncGuidLink = true;
            if (ecGetColumnIndex(gridSource, "ContractNo") >= 0) IncContractNo = true;
            if (ecGetColumnIndex(gridSource, "DeptID") >= 0) IncDeptID = true;
            if (ecGetColumnIndex(gridSource, "EntityCode") >= 0) IncEntityCode = true;

            decimal Amount = 0m;

            bool IsOtherAccountSameAsVATAccount = false;
            bool IsVatSplitAccount = false;
            // The split rule is enabled only when all six Other* and VAT* columns are found. The
            // test uses > 0, so a column at index 0 does not count.
            if ((ecGetColumnIndex(gridSource, "OtherAccountCode") > 0) &&
                (ecGetColumnIndex(gridSource, "OtherAmount") > 0) &&
                (ecGetColumnIndex(gridSource, "OtherAccountColID") > 0) &&
                (ecGetColumnIndex(gridSource, "VATAccountCode") > 0) &&
                (ecGetColumnIndex(gridSource, "VATAmount") > 0) &&
                (ecGetColumnIndex(gridSource, "VATAccountColID") > 0)
                ) IsVatSplitAccount = true;

            for (int x = 0; x < gridSource.RowCount; x++)
            {
                if (IncGuidLink && (gridSource[x, "DocGuidLink"] != null)) DocGuidLink = gridSource[x, "DocGuidLink"].ToString(); else DocGuidLink = "";
                if (IncContractNo && (gridSource[x, "ContractNo"] != null)) ContractNo = gridSource[x, "ContractNo"].ToString(); else ContractNo = "";
                if (IncDeptID && (gridSource[x, "DeptID"] != null)) DeptID = gridSource[x, "DeptID"].ToString(); else DeptID = "";
                if (IncEntityCode && (gridSource[x, "EntityCode"] != null)) EntityCode = gridSource[x, "EntityCode"].ToString(); else EntityCode = "";
                IsOtherAccountSameAsVATAccount = false;
                // The flag is raised when the row's OtherAmount is zero, both account codes are
                // non-empty and the two colID values differ. It keeps VATAmount out of the
                // deductions and lets the OtherAmount slot post the VATAmount value instead. For
                // example, OtherAmount 0 with VATAmount 120 posts 120 through the other slot.
                if (IsVatSplitAccount)
                {
                    // This flag is set from the current row only; it is cleared at the start of
                    // each row.
                    if (
                        (ecExtender.ecToNumber<decimal>(gridSource[x, "otheramount"].ToString()) == 0) &&
                        (gridSource[x, "OtherAccountCode"] != null) && (gridSource[x, "OtherAccountCode"].ToString().Length > 0) &&
                        (gridSource[x, "VATAccountCode"] != null) && (gridSource[x, "VATAccountCode"].ToString().Length > 0) &&
                        (gridSource[x, "OtherAccountColID"] != null) &&
                        (gridSource[x, "VATAccountColID"] != null) &&
                        (gridSource[x, "OtherAccountColID"].ToString() != gridSource[x, "VATAccountColID"].ToString())
                        )
                        IsOtherAccountSameAsVATAccount = true;
                }
                // The "A" side remainder is the row total less every listed amount whose account
                // code is set and whose colID ecIsDebit accepts. For example, a total of 1200 with
                // a VATAmount of 120 on that side leaves 1080 for the main account; when the flag
                // is raised, the 120 is not deducted.
                Amount = ecGetJournalEntryAmount(gridSource, x);
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    if ((gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                        if ((columnAmount[i].ToLower() != "vatamount") || (!IsOtherAccountSameAsVATAccount))
                            Amount -= ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                }
                // When both grids have DocGuidLink and the source has AccountCodeLink, the link
                // decides the target. An empty DrAccountCode posts to AccountCodeLink, titled from
                // AccountTitleLink or left blank, and tagged with DocGuidLink. A DrAccountCode
                // equal to AccountCodeLink posts to it with the tag, and any other DrAccountCode
                // posts without the tag. Without those columns the row posts plainly to
                // DrAccountCode.
                if ((ecGetColumnIndex(gridDest, "DocGuidLink") > 0) && (ecGetColumnIndex(gridSource, "DocGuidLink") > 0) && (gridSource[x, "DocGuidLink"] != null) &&
                    (ecGetColumnIndex(gridSource, "AccountCodeLink") > 0) && (gridSource[x, "AccountCodeLink"] != null))
                {
                    if ((gridSource[x, "DrAccountCode"] == null) || (gridSource[x, "DrAccountCode"].ToString().Trim().Length == 0))
                        if ((ecGetColumnIndex(gridSource, "AccountTitleLink") > 0) && (gridSource[x, "AccountTitleLink"] != null))
                            ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "AccountTitleLink"].ToString(), "A", gridSource[x, "DocGuidLink"].ToString());
                        else
                            ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "AccountCodeLink"].ToString(), "", "A", gridSource[x, "DocGuidLink"].ToString());
                    else
                        if (gridSource[x, "AccountCodeLink"].ToString().Trim() == gridSource[x, "DrAccountCode"].ToString().Trim())
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "DrAccountCode"].ToString(), gridSource[x, "DrAccountTitle"].ToString(), "A", gridSource[x, "DocGuidLink"].ToString());
                    else
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "DrAccountCode"].ToString(), gridSource[x, "DrAccountTitle"].ToString(), "A");
                }
                else
                    ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "DrAccountCode"].ToString(), gridSource[x, "DrAccountTitle"].ToString(), "A");

                Amount = 0m;

                // Each "A" side split amount becomes its own line, but only when it is positive
                // and its account code is set.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    Amount = ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                    if ((columnAmount[i].ToLower() == "otheramount") && (IsOtherAccountSameAsVATAccount))
                        Amount = ecExtender.ecToNumber<decimal>(gridSource[x, "VATAmount"].ToString());
                    if ((Amount > 0m) && (gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                    {
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "A");
                    }
                }


                // -----------------------------Credit-----------------------------------
                Amount = ecGetJournalEntryAmount(gridSource, x);
                // Same deduction as the debit block, applied to amounts whose colID ecIsDebit
                // rejects; the VAT exclusion under the flag applies here too.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    if ((gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (!ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                        if ((columnAmount[i].ToLower() != "vatamount") || (!IsOtherAccountSameAsVATAccount))
                            Amount -= ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                }
                // This test checks the source Columns collection rather than the row values. The
                // branches that follow mirror the debit block, posting to CrAccountCode or
                // AccountCodeLink with side "B".
                if ((ecGetColumnIndex(gridDest, "DocGuidLink") > 0) && (ecGetColumnIndex(gridSource, "DocGuidLink") > 0) && (gridSource.Columns["DocGuidLink"] != null) &&
                    (ecGetColumnIndex(gridSource, "AccountCodeLink") > 0) && (gridSource.Columns["AccountCodeLink"] != null))
                {
                    if ((gridSource[x, "CrAccountCode"] == null) || (gridSource[x, "CrAccountCode"].ToString().Trim().Length == 0))
                        if ((ecGetColumnIndex(gridSource, "AccountTitleLink") > 0) && (gridSource[x, "AccountTitleLink"] != null))
                            ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "AccountTitleLink"].ToString(), "B", gridSource[x, "DocGuidLink"].ToString());
                        else
                            ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "AccountCodeLink"].ToString(), "", "B", gridSource[x, "DocGuidLink"].ToString());
                    else
                        if (gridSource[x, "AccountCodeLink"].ToString().Trim() == gridSource[x, "CrAccountCode"].ToString().Trim())
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "CrAccountCode"].ToString(), gridSource[x, "CrAccountTitle"].ToString(), "B", gridSource[x, "DocGuidLink"].ToString());
                    else
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "CrAccountCode"].ToString(), gridSource[x, "CrAccountTitle"].ToString(), "B");
                }
                else
                    ecUpdateJournalEntry(gridDest, Amount, gridSource[x, "CrAccountCode"].ToString(), gridSource[x, "CrAccountTitle"].ToString(), "B");

                Amount = 0m;
                // Positive "B" side split amounts each get their own line, with the same
                // OtherAmount substitution as the debit pass.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    Amount = ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                    if ((columnAmount[i].ToLower() == "otheramount") && (IsOtherAccountSameAsVATAccount))
                        Amount = ecExtender.ecToNumber<decimal>(gridSource[x, "VATAmount"].ToString());
                    if ((Amount > 0m) && (gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (!ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                    {
                        ecUpdateJournalEntry(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "B");
                    }
                }



            }
        }


        /// <summary>
        /// Same two-sided posting as ecCreateJournalEntryxxx, without the link or VAT rules. Each
        /// line goes through ecUpdateJournalEntryWithSLType, so every post appends a new row
        /// carrying SLSeqNo, AccountCodeLink, DocGuidLink and one sub-ledger value. columnSLTypes
        /// runs parallel to the other arrays and names, per amount, the column holding that line's
        /// sub-ledger type; the main lines read DrSLType and CrSLType. Every source column read
        /// here needs a non-null value, since each is converted with ToString.
        /// </summary>
        public static void ecCreateJournalEntryWithSLType(this C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest, string[] columnAmount, string[] columnAccountCodes, string[] columnAccountTitles, string[] columnAccountColIDs, string[] columnSLTypes)
        {
            decimal Amount = 0m;

            for (int x = 0; x < gridSource.RowCount; x++)
            {
                // The debit remainder is the row total less each listed amount with a set account
                // code on the ecIsDebit side, with no VAT exception.
                Amount = ecGetJournalEntryAmount(gridSource, x);
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    if ((gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                        Amount -= ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                }
                //ERP-7066: Check Journal's ATC, EntityCode, ReferenceNo and TransactionDate
                if ((ecGetColumnIndex(gridDest, "ATC") >= 0)
                    && (ecGetColumnIndex(gridDest, "EntityCode") >= 0)
                    && (ecGetColumnIndex(gridDest, "ReferenceNo") >= 0)
                    && (ecGetColumnIndex(gridDest, "TransactionDate") >= 0))
                    ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, "DrAccountCode"].ToString(), gridSource[x, "DrAccountTitle"].ToString(), "A", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, "DrSLType"].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString(), gridSource[x, "ATC"].ToString(), gridSource[x, "EntityCode"].ToString(), gridSource[x, "ReferenceNo"].ToString(), gridSource[x, "TransactionDate"].ToString());
                else
                    ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, "DrAccountCode"].ToString(), gridSource[x, "DrAccountTitle"].ToString(), "A", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, "DrSLType"].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString());
                Amount = 0m;

                // Each positive "A" side split amount becomes a separate row using that amount
                // column's own account, title and sub-ledger type column. The four-column check is
                // repeated for every line.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    Amount = ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                    if ((Amount > 0m) && (gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                    {
                        if ((ecGetColumnIndex(gridDest, "ATC") >= 0)
                            && (ecGetColumnIndex(gridDest, "EntityCode") >= 0)
                            && (ecGetColumnIndex(gridDest, "ReferenceNo") >= 0)
                            && (ecGetColumnIndex(gridDest, "TransactionDate") >= 0))
                            ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "A", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, columnSLTypes[i]].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString(), gridSource[x, "ATC"].ToString(), gridSource[x, "EntityCode"].ToString(), gridSource[x, "ReferenceNo"].ToString(), gridSource[x, "TransactionDate"].ToString());
                        else
                            ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "A", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, columnSLTypes[i]].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString());

                    }
                }


                // -----------------------------Credit-----------------------------------
                Amount = ecGetJournalEntryAmount(gridSource, x);
                // The credit remainder uses the inverted ecIsDebit test, then posts to
                // CrAccountCode with CrSLType.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    if ((gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (!ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                        Amount -= ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                }

                // When gridDest has all four columns, the longer overload also passes the source's
                // ATC, EntityCode, ReferenceNo and TransactionDate values; otherwise those values
                // are left out.
                if ((ecGetColumnIndex(gridDest, "ATC") >= 0)
                    && (ecGetColumnIndex(gridDest, "EntityCode") >= 0)
                    && (ecGetColumnIndex(gridDest, "ReferenceNo") >= 0)
                    && (ecGetColumnIndex(gridDest, "TransactionDate") >= 0))
                    ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, "CrAccountCode"].ToString(), gridSource[x, "CrAccountTitle"].ToString(), "B", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, "CrSLType"].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString(), gridSource[x, "ATC"].ToString(), gridSource[x, "EntityCode"].ToString(), gridSource[x, "ReferenceNo"].ToString(), gridSource[x, "TransactionDate"].ToString());
                else
                    ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, "CrAccountCode"].ToString(), gridSource[x, "CrAccountTitle"].ToString(), "B", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, "CrSLType"].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString());
                Amount = 0m;
                // Positive "B" side split amounts each append a row, as on the "A" side.
                for (int i = 0; i < columnAmount.Length; i++)
                {
                    Amount = ecExtender.ecToNumber<decimal>(gridSource[x, columnAmount[i]].ToString());
                    if ((Amount > 0m) && (gridSource[x, columnAccountCodes[i]].ToString().Trim().Length > 0) && (!ecExtender.ecIsDebit(gridSource[x, columnAccountColIDs[i]].ToString())))
                    {
                        if ((ecGetColumnIndex(gridDest, "ATC") >= 0)
                            && (ecGetColumnIndex(gridDest, "EntityCode") >= 0)
                            && (ecGetColumnIndex(gridDest, "ReferenceNo") >= 0)
                            && (ecGetColumnIndex(gridDest, "TransactionDate") >= 0))
                            ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "B", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, columnSLTypes[i]].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString(), gridSource[x, "ATC"].ToString(), gridSource[x, "EntityCode"].ToString(), gridSource[x, "ReferenceNo"].ToString(), gridSource[x, "TransactionDate"].ToString());
                        else
                            ecUpdateJournalEntryWithSLType(gridDest, Amount, gridSource[x, columnAccountCodes[i]].ToString(), gridSource[x, columnAccountTitles[i]].ToString(), "B", ecExtender.ecToNumber<int>(gridSource[x, "SLSeqNo"].ToString()), gridSource[x, "AccountCodeLink"].ToString(), gridSource[x, "DocGuidLink"].ToString(), gridSource[x, columnSLTypes[i]].ToString(), gridSource[x, "BankAccountNo"].ToString(), gridSource[x, "ContractNo"].ToString(), gridSource[x, "UnitID"].ToString());
                    }
                }


            }
        }

        /// <summary>
        /// Computes the row total that the builders use as their starting remainder: Amount plus
        /// Exempt and ZeroRated when those columns exist, for example 1000 + 200 + 0 = 1200. The
        /// Amount column is required, and ecToNumber converts each cell's text.
        /// </summary>
        public static decimal ecGetJournalEntryAmount(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, int rowIndex)
        {
            decimal Amount = 0m;
            Amount = ecExtender.ecToNumber<decimal>(grid[rowIndex, "Amount"].ToString());
            if (ecGetColumnIndex(grid, "Exempt") >= 0)
                Amount += ecExtender.ecToNumber<decimal>(grid[rowIndex, "Exempt"].ToString());
            if (ecGetColumnIndex(grid, "ZeroRated") >= 0)
                Amount += ecExtender.ecToNumber<decimal>(grid[rowIndex, "ZeroRated"].ToString());
            return Amount;
        }

        /// <summary>
        /// Foreign-currency counterpart of ecGetJournalEntryAmount, summing Amount_FC with
        /// Exempt_FC and ZeroRated_FC when those columns are present.
        /// </summary>
        public static decimal ecGetJournalEntryAmount_FC(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, int rowIndex)
        {
            decimal Amount = 0m;
            Amount = ecExtender.ecToNumber<decimal>(grid[rowIndex, "Amount_FC"].ToString());
            if (ecGetColumnIndex(grid, "Exempt_FC") >= 0)
                Amount += ecExtender.ecToNumber<decimal>(grid[rowIndex, "Exempt_FC"].ToString());
            if (ecGetColumnIndex(grid, "ZeroRated_FC") >= 0)
                Amount += ecExtender.ecToNumber<decimal>(grid[rowIndex, "ZeroRated_FC"].ToString());
            return Amount;
        }


        /// <summary>
        /// Adds Amount to one journal line for AccountCode, reusing a line when it can. A zero
        /// amount returns at once, so zero remainders never create rows, while negative amounts are
        /// written as they are. A row is reused when its AccountCode matches the trimmed code and
        /// its opposite column is zero, so debit and credit never mix on one row. The amount is
        /// added to what the side column already holds: an existing Debit of 500 plus 120 gives
        /// 620.
        /// </summary>
        public static void ecUpdateJournalEntry(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID)
        {
            if (Amount == 0m) return;
            ecClearFilter(grid);
            int existingRow = -1;
            AccountCode = AccountCode.Trim();
            string creditdebit;
            // creditdebit names the column opposite the side being posted, which must be zero for
            // a row to be reused.
            if (ecExtender.ecIsDebit(AccountColID.Trim())) creditdebit = "Credit"; else creditdebit = "Debit";
            for (int i = 0; i < grid.RowCount; i++)
            {
                if ((grid[i, "AccountCode"].ToString().Trim() == AccountCode) && (ecExtender.ecToNumber<decimal>(grid[i, creditdebit].ToString()) == 0m))
                {
                    existingRow = i;
                    grid.Row = i;
                    grid.Row = i;
                    break;
                }
            }
            if (existingRow == -1)
            {
                // MoveLast followed by Row + 1 puts the cursor past the last row, where the values
                // below start a new row.
                grid.MoveLast();
                grid.Row = grid.Row + 1;
            }

            grid.Select();

            // On a reused row the title is overwritten, so code and title take the latest caller's
            // values.
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;
            if (ecExtender.ecIsDebit(AccountColID.Trim())) grid.Columns["Debit"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["Debit"].Value.ToString()) + Amount;
            else grid.Columns["Credit"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["Credit"].Value.ToString()) + Amount;
            grid.UpdateData();
        }

        /// <summary>
        /// Variant of ecUpdateJournalEntry that also keys reuse on DocGuidLink, so the same account
        /// under different documents gets separate rows. It writes DocGuidLink into the row and
        /// runs LookupViewerValidating before committing. The grid side is trimmed before
        /// comparing, but the DocGuidLink argument is not.
        /// </summary>
        public static void ecUpdateJournalEntry(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID, string DocGuidLink)
        {
            if (Amount == 0m) return;
            ecClearFilter(grid);
            int existingRow = -1;
            AccountCode = AccountCode.Trim();
            string creditdebit;
            if (ecExtender.ecIsDebit(AccountColID.Trim())) creditdebit = "Credit"; else creditdebit = "Debit";
            for (int i = 0; i < grid.RowCount; i++)
            {
                if ((grid[i, "AccountCode"].ToString().Trim() == AccountCode) && (grid[i, "DocGuidLink"].ToString().Trim() == DocGuidLink) && (ecExtender.ecToNumber<decimal>(grid[i, creditdebit].ToString()) == 0m))
                {
                    existingRow = i;
                    grid.Row = i;
                    grid.Row = i;
                    break;
                }
            }
            if (existingRow == -1)
            {
                grid.MoveLast();
                grid.Row = grid.Row + 1;
            }

            grid.Select();

            grid.Columns["DocGuidLink"].Value = DocGuidLink;
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;
            if (ecExtender.ecIsDebit(AccountColID.Trim())) grid.Columns["Debit"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["Debit"].Value.ToString()) + Amount;
            else grid.Columns["Credit"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["Credit"].Value.ToString()) + Amount;
            LookupViewerValidating(grid);
            grid.UpdateData();
        }

        /// <summary>
        /// Always appends a fresh row instead of reusing one, and sets Debit or Credit to Amount
        /// rather than adding to it. Zero amounts are skipped, as in ecUpdateJournalEntry.
        /// </summary>
        public static void ecUpdateJournalEntryWithSLType(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID, int SLSeqNo, string AccountCodeLink, string DocGuidLink, string SLType, string BankAccountNo, string ContractNo, string UnitID)
        {
            if (Amount == 0m) return;
            ecClearFilter(grid);
            AccountCode = AccountCode.Trim();
            grid.MoveLast();
            grid.Row = grid.Row + 1;
            grid.Select();
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;
            if (ecExtender.ecIsDebit(AccountColID.Trim())) grid.Columns["Debit"].Value = Amount;
            else grid.Columns["Credit"].Value = Amount;
            grid.Columns["SLSeqNo"].Value = SLSeqNo;
            // DocGuidLink is written only when AccountCodeLink exactly equals the trimmed
            // AccountCode, so only the linked account's line carries the document tag.
            if (AccountCodeLink == AccountCode) grid.Columns["DocGuidLink"].Value = DocGuidLink;
            // SLType picks one sub-ledger column: "A" or "unit" sets UnitID, "B" or "bank" sets
            // BankAccountNo, and "C" or "contract" sets ContractNo. The letters are matched
            // case-sensitively and the words case-insensitively; any other type sets none of the
            // three.
            if ((SLType == "A") || (SLType.ToLower() == "unit")) grid.Columns["UnitID"].Value = UnitID;
            else if ((SLType == "B") || (SLType.ToLower() == "bank")) grid.Columns["BankAccountNo"].Value = BankAccountNo;
            else if ((SLType == "C") || (SLType.ToLower() == "contract")) grid.Columns["ContractNo"].Value = ContractNo;

            // Runs after every field has been set and before UpdateData commits the new row.
            LookupViewerValidating(grid);
            grid.UpdateData();
        }
    }
}
