/*
 * Builds journal-entry lines in a destination grid from the rows of a source grid, and adds
 * general helpers for C1TrueDBGrid such as navigation, selection, schema export and row-height
 * saving. For each source row, ecCreateJournalEntry works out a debit amount and a credit amount.
 * It passes each one, together with every extra amount column, to ecUpdateJournalEntryWithSL. That
 * method either merges the amount into an existing destination row with the same account, or
 * appends a new row, and then nets its debit against its credit. The _FC variant repeats the same
 * posting logic, but the caller chooses the debit and credit column names.
 */
using System;
using System.Data;
using System.Data.SqlLocalDb;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Data.SqlClient;
using Microsoft.VisualBasic.ApplicationServices;
using System.Runtime.ExceptionServices;
using C1.Win.C1TrueDBGrid;
using System.Net.Http.Headers;
using System.Net.Http;
using System.CodeDom;
using C1.Win.C1Report;
using System.Resources;
using Google.Apis.Auth;
using Google.Apis.Util.Store;
using Google.Apis.Drive.v3;
using Google.Apis.Services;

using C1.Win.C1SuperTooltip;
using System.Media;
using Microsoft.SqlServer.Management.Smo.Wmi;
using Microsoft.SqlServer.Management.Smo;
using Google.Apis.Drive.v3.Data;
using System.Web;
using Google.Apis.Auth.OAuth2;
using System.Drawing.Imaging;
using System.CodeDom.Compiler;
using System.IO.Compression;

namespace GarreNia
{
    public static partial class c1TrueGridExtender
    {
        ////////////////////////////////////////////////////////////////////////////////
        // Extension Method called on "gridSource" to update the "gridDest"
        public static void ecCreateJournalEntry(this C1.Win.C1TrueDBGrid.C1TrueDBGrid gridSource, C1.Win.C1TrueDBGrid.C1TrueDBGrid gridDest, string[] columnAmount, string[] columnAccountCodes, string[] columnAccountTitles, string[] columnAccountColIDs,
            string[] slTypes, bool isEntry_FC)
        {
            // For each source row, runs a debit pass and then a credit pass. Each pass posts the
            // row's main account with the row total, less the extra amount columns on that side,
            // and then posts each positive extra column to its own account. columnAmount,
            // columnAccountCodes, columnAccountTitles, columnAccountColIDs and slTypes are
            // parallel arrays indexed together by j, so they must all be at least as long as
            // columnAmount.
            string docGuidLink;
            string contractNo;
            string deptId;
            string entityCode;
            bool hasDocGuidLink = false;
            bool hasContractNo = false;
            bool hasDeptId = false;
            bool hasEntityCode = false;            
            bool hasSL = false;
            // The names are lowercase because they are compared against columnAmount[j].ToLower().
            // When isEntry_FC is set they switch to the _fc column names.
            string vatAmountColName = "vatamount";
            string otherAmountColName = "otheramount";

            
            // Each optional source column is detected once, so rows of a grid that lacks the
            // column read an empty string instead of indexing a missing column.
            if (ecGetColumnIndex(gridSource, "DocGuidLink") >= 0)
                hasDocGuidLink = true;
            if (ecGetColumnIndex(gridSource, "ContractNo") >= 0)
                hasContractNo = true;
            if (ecGetColumnIndex(gridSource, "DeptID") >= 0)
                hasDeptId = true;
            if (ecGetColumnIndex(gridSource, "EntityCode") >= 0)
                hasEntityCode = true;
            if (ecGetColumnIndex(gridSource, "SLType") >= 0)
                hasSL = true;
            decimal changeAmt;
            changeAmt = 0;
            bool toallowUpdateChangeAmt = false;
            bool hasOtherAndVatColumns = false;

            // All six Other/VAT columns must exist at an index greater than zero, so a match at
            // index 0 does not count. Without them the VAT redirect below never applies.
            if (ecGetColumnIndex(gridSource, "OtherAccountCode") > 0 && ecGetColumnIndex(gridSource, "OtherAmount") > 0 && ecGetColumnIndex(gridSource, "OtherAccountColID") > 0
                && ecGetColumnIndex(gridSource, "VATAccountCode") > 0 && ecGetColumnIndex(gridSource, "VATAmount") > 0 && ecGetColumnIndex(gridSource, "VATAccountColID") > 0)
                hasOtherAndVatColumns = true;

            for (int i = 0; i < gridSource.RowCount; i++)
            {
                // The has-flag is tested first so the cell is read only when the column exists. A
                // missing column or a null cell both give an empty string.
                if (hasDocGuidLink && gridSource[i, "DocGuidLink"] != null)
                    docGuidLink = gridSource[i, "DocGuidLink"].ToString();
                else
                    docGuidLink = "";

                if (hasContractNo && gridSource[i, "ContractNo"] != null)
                    contractNo = gridSource[i, "ContractNo"].ToString();
                else
                    contractNo = "";

                if (hasDeptId && gridSource[i, "DeptID"] != null)
                    deptId = gridSource[i, "DeptID"].ToString();
                else
                    deptId = "";

                if (hasEntityCode && gridSource[i, "EntityCode"] != null)
                    entityCode = gridSource[i, "EntityCode"].ToString();
                else
                    entityCode = "";

                // The flag is recomputed per row. It is set only when the other amount is zero,
                // both the Other and VAT account codes are present, and their column IDs differ.
                // In that case the VAT column is not deducted from the main line, and the
                // other-amount column posts the VAT amount instead of its own zero.
                toallowUpdateChangeAmt = false;
                if (hasOtherAndVatColumns)
                    if (ecExtender.ecToNumber<decimal>(gridSource[i, otherAmountColName].ToString()) == 0 && gridSource[i, "OtherAccountCode"] != null && gridSource[i, "OtherAccountCode"].ToString().Length > 0
                        && gridSource[i, "VATAccountCode"] != null && gridSource[i, "VATAccountCode"].ToString().Length > 0
                        && gridSource[i, "OtherAccountColID"] != null && gridSource[i, "VATAccountColID"] != null && gridSource[i, "OtherAccountColID"].ToString() != gridSource[i, "VATAccountColID"].ToString())
                        toallowUpdateChangeAmt = true;

                // The starting value is the row's full amount, in local or foreign currency, from
                // ecGetJournalEntryAmount or its _FC form.
                if (!isEntry_FC)
                    changeAmt = ecGetJournalEntryAmount(gridSource, i);

                else
                {                    
                    changeAmt = ecGetJournalEntryAmount_FC(gridSource, i);                    
                    vatAmountColName = "vatamount_fc";
                    otherAmountColName = "otheramount_fc";
                }
                // Deducts every debit-side extra column that has an account code. For example, a
                // total of 1000 and a debit extra of 120 leave 880 for the main debit line. If
                // that extra is the VAT column and the flag is set, 1000 is posted unchanged.
                for (int j = 0; j < columnAmount.Length; j++)
                {
                    if (gridSource[i, columnAccountCodes[j]].ToString().Trim().Length > 0 && ecExtender.ecIsDebit(gridSource[i, columnAccountColIDs[j]].ToString()))
                    {
                        if (columnAmount[j].ToLower() != vatAmountColName || !toallowUpdateChangeAmt)
                            changeAmt -= ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[j]].ToString());
                    }
                }

                // The linked-document path applies only when both grids have a DocGuidLink column
                // past index 0 and the row has DocGuidLink and AccountCodeLink values. Otherwise
                // the row's own Dr account receives the amount with no document link.
                if (ecGetColumnIndex(gridDest, "DocGuidLink") > 0 && ecGetColumnIndex(gridSource, "DocGuidLink") > 0 && gridSource[i, "DocGuidLink"] != null
                    && ecGetColumnIndex(gridSource, "AccountCodeLink") > 0 && gridSource[i, "AccountCodeLink"] != null)
                {
                    // With no Dr account on the row, the amount goes to AccountCodeLink and
                    // carries the row's docGuidLink. It is the only case where the link is passed
                    // on, so matching rows in the destination must also share that link.
                    if (gridSource[i, "DrAccountCode"] == null || gridSource[i, "DrAccountCode"].ToString().Trim().Length == 0)
                    {
                        if (ecGetColumnIndex(gridSource, "AccountTitleLink") > 0 && gridSource[i, "AccountTitleLink"] != null)
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "AccountCodeLink"].ToString(), gridSource[i, "AccountTitleLink"].ToString(), "A", gridSource[i, "DrSLType"].ToString(), docGuidLink, contractNo, deptId, entityCode, false, isEntry_FC);
                        else
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "AccountCodeLink"].ToString(), "", "A", gridSource[i, "DrSLType"].ToString(), docGuidLink, contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                    else
                    {
                        // Both outcomes post to DrAccountCode without a document link, whether or
                        // not it equals AccountCodeLink.
                        if (gridSource[i, "AccountCodeLink"].ToString().Trim() == gridSource[i, "DrAccountCode"].ToString().Trim())
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "DrAccountCode"].ToString(), gridSource[i, "DrAccountTitle"].ToString(), "A", gridSource[i, "DrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                        else
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "DrAccountCode"].ToString(), gridSource[i, "DrAccountTitle"].ToString(), "A", gridSource[i, "DrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                }
                else
                    ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "DrAccountCode"].ToString(), gridSource[i, "DrAccountTitle"].ToString(), "A", gridSource[i, "DrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);

                // The main debit line is posted at this point. changeAmt is now reused for each
                // extra column in turn.
                changeAmt = 0;

                for (int j = 0; j < columnAmount.Length; j++)
                {
                    changeAmt = ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[j]].ToString());
                    // When the flag is set, the other-amount column (zero by the flag's own test)
                    // carries the row's VAT amount to the Other account.
                    if (columnAmount[j].ToLower() == otherAmountColName && toallowUpdateChangeAmt)
                        changeAmt = ecExtender.ecToNumber<decimal>(gridSource[i, vatAmountColName].ToString());
                    // Zero and negative extras are skipped here. The main line above is posted
                    // even when negative, because ecUpdateJournalEntryWithSL drops only an exact
                    // zero.
                    if (changeAmt > 0 && gridSource[i, columnAccountCodes[j]].ToString().Trim().Length > 0 && ecExtender.ecIsDebit(gridSource[i, columnAccountColIDs[j]].ToString()))
                    {
                        ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, columnAccountCodes[j]].ToString(), gridSource[i, columnAccountTitles[j]].ToString(), "A", gridSource[i, slTypes[j]].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                }
                // The credit pass starts again from the full row amount. It reuses the
                // toallowUpdateChangeAmt flag computed for this row.
                if (!isEntry_FC)
                    changeAmt = ecGetJournalEntryAmount(gridSource, i);
                else
                {
                    changeAmt = ecGetJournalEntryAmount_FC(gridSource, i);
                    vatAmountColName = "vatamount_fc";
                    otherAmountColName = "otheramount_fc";
                }
                // Mirrors the debit deduction, but it deducts only the extras whose column ID is
                // not a debit.
                for (int j = 0; j < columnAmount.Length; j++)
                {
                    if (gridSource[i, columnAccountCodes[j]].ToString().Trim().Length > 0 && !ecExtender.ecIsDebit(gridSource[i, columnAccountColIDs[j]].ToString()))
                    {
                        if (columnAmount[j].ToLower() != vatAmountColName || !toallowUpdateChangeAmt)
                            changeAmt -= ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[j]].ToString());
                    }
                }
                // Unlike the debit pass, this test checks that the DocGuidLink and AccountCodeLink
                // columns exist rather than that this row's cells are non-null.
                if (ecGetColumnIndex(gridDest, "DocGuidLink") > 0 && ecGetColumnIndex(gridSource, "DocGuidLink") > 0 && gridSource.Columns["DocGuidLink"] != null
                    && ecGetColumnIndex(gridSource, "AccountCodeLink") > 0 && gridSource.Columns["AccountCodeLink"] != null)
                {
                    // With no Cr account on the row, the credit goes to AccountCodeLink under the
                    // row's docGuidLink. "B" is passed as the column ID here, where the debit pass
                    // passes "A".
                    if (gridSource[i, "CrAccountCode"] == null || gridSource[i, "CrAccountCode"].ToString().Trim().Length == 0)
                    {
                        if (ecGetColumnIndex(gridSource, "AccountTitleLink") > 0 && gridSource[i, "AccountTitleLink"] != null)
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "AccountCodeLink"].ToString(), gridSource[i, "AccountTitleLink"].ToString(), "B", gridSource[i, "CrSLType"].ToString(), docGuidLink, contractNo, deptId, entityCode, false, isEntry_FC);
                        else
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "AccountCodeLink"].ToString(), "", "B", gridSource[i, "CrSLType"].ToString(), docGuidLink, contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                    else
                    {
                        if (gridSource[i, "AccountCodeLink"].ToString().Trim() == gridSource[i, "CrAccountCode"].ToString().Trim())
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "CrAccountCode"].ToString(), gridSource[i, "CrAccountTitle"].ToString(), "B", gridSource[i, "CrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                        else
                            ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "CrAccountCode"].ToString(), gridSource[i, "CrAccountTitle"].ToString(), "B", gridSource[i, "CrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                }
                else
                    ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, "CrAccountCode"].ToString(), gridSource[i, "CrAccountTitle"].ToString(), "B", gridSource[i, "CrSLType"].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);

                changeAmt = 0;

                // Posts each positive credit-side extra column to its own account, using the same
                // VAT-to-other redirect as the debit pass.
                for (int j = 0; j < columnAmount.Length; j++)
                {
                    changeAmt = ecExtender.ecToNumber<decimal>(gridSource[i, columnAmount[j]].ToString());

                    if (columnAmount[j].ToLower() == otherAmountColName && toallowUpdateChangeAmt)
                        changeAmt = ecExtender.ecToNumber<decimal>(gridSource[i, vatAmountColName].ToString());

                    if (changeAmt > 0 && gridSource[i, columnAccountCodes[j]].ToString().Trim().Length > 0 && !ecExtender.ecIsDebit(gridSource[i, columnAccountColIDs[j]].ToString()))
                    {
                        ecUpdateJournalEntryWithSL(gridDest, changeAmt, gridSource[i, columnAccountCodes[j]].ToString(), gridSource[i, columnAccountTitles[j]].ToString(), "B", gridSource[i, slTypes[j]].ToString(), "", contractNo, deptId, entityCode, false, isEntry_FC);
                    }
                }
            }
        }
        /// <summary>
        /// Posts Amount to the destination grid. It first looks for a row with the same account,
        /// and matching link, contract and department where those are given, that has nothing on
        /// the opposite side. If none is found, it appends a row. It then adds Amount on the side
        /// that AccountColID selects and nets the two sides, so at most one stays non-zero.
        /// </summary>
        public static void ecUpdateJournalEntryWithSL(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID, string SLType, string DocGuidLink,
            string ContractNo, string DeptID, string EntityCode, bool offsetDrCr = false, bool isFC = false)
        {
            string debitColName = "Debit";
            string creditColName = "Credit";

            // The isFC flag only switches which pair of amount columns is read and written.
            if (isFC)
            {
                debitColName = "Debit_FC";
                creditColName = "Credit_FC";
            }

            // A zero amount changes nothing, so no row is searched for or created.
            if (Amount == 0)
                return;
            // Null filters become empty strings, and an empty filter matches any value in the row
            // scans below.
            if (DocGuidLink == null)
                DocGuidLink = "";
            if (ContractNo == null)
                ContractNo = "";
            if (DeptID == null)
                DeptID = "";
            if (EntityCode == null)
                EntityCode = "";

            // The grid's filter is cleared before the scan, so the search and the append position
            // are taken over the grid without a filter applied.
            ecClearFilter(grid);
            int indexRow = -1;
            AccountCode = AccountCode.Trim();
            string colNameTemp;

            // The scan checks the side opposite to the one being posted. A debit only merges into
            // a row whose credit is zero, and a credit only into a row whose debit is zero.
            if (ecExtender.ecIsDebit(AccountColID.Trim()))
                colNameTemp = creditColName;
            else
                colNameTemp = debitColName;

            // Cash (1)  SLType is Customer, Supplier, BankFree            
            if (SLType == "C" || SLType == "D")
            {
                // When SLType is C or D, a row must also match ContractNo and DeptID, where these
                // are non-empty, before amounts are merged into it.
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (grid[i, "AccountCode"].ToString().Trim() == AccountCode
                        && (DocGuidLink.Length == 0 || grid[i, "DocGuidLink"].ToString().Trim() == DocGuidLink)
                        && (ContractNo.Length == 0 || grid[i, "ContractNo"].ToString().Trim() == ContractNo)
                        && (DeptID.Length == 0 || grid[i, "DeptID"].ToString().Trim() == DeptID))
                    {
                        // With offsetDrCr true, the opposite-side check is skipped, so the amount
                        // can land on a row with an opposing balance and be netted against it.
                        // ecCreateJournalEntry always passes false.
                        if (ecExtender.ecToNumber<decimal>(grid[i, colNameTemp].ToString()) == 0 || (offsetDrCr == true))
                        {
                            indexRow = i;
                            grid.Row = i;
                            grid.Row = i;
                            break;
                        }
                    }
                }
            }
            // Cash (2)
            else
            {
                // For any other SLType, only the account code and, when given, the document link
                // must match.
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (grid[i, "AccountCode"].ToString().Trim() == AccountCode
                         && (DocGuidLink.Length == 0 || grid[i, "DocGuidLink"].ToString().Trim() == DocGuidLink))
                    {
                        if (ecExtender.ecToNumber<decimal>(grid[i, colNameTemp].ToString()) == 0 || (offsetDrCr == true))
                        {
                            indexRow = i;
                            grid.Row = i;
                            grid.Row = i;
                            break;
                        }
                    }
                }
            }

            // Cash (3)
            if (indexRow == -1)
            {
                // No row matched, so the cursor moves one past the last row and the column writes
                // below start a new row instead of overwriting an existing one.
                grid.MoveLast();
                grid.Row = (grid.Row + 1);
            }

            //Ensure that the control is focused.
            //If the criteria we search is not found
            //then the control needs to be focused.
            grid.Select();

            // These values are written to whichever row is current: the matched row or the new
            // one.
            grid.Columns["DocGuidLink"].Value = DocGuidLink;
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;

            // Netting example with offsetDrCr: Debit 0, Credit 300, posting a debit of 500 gives
            // Debit 500, and since 500 >= 300 the row becomes Debit 200, Credit 0. A negative
            // debit of -200 on an empty row gives Debit -200, and since -200 < 0 it becomes Credit
            // 200, Debit 0.
            if (ecExtender.ecIsDebit(AccountColID.Trim()))
            {
                grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) + Amount;

                if (ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()))
                {
                    grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString());
                    grid.Columns[creditColName].Value = 0;
                }
                else
                {
                    grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString());
                    grid.Columns[debitColName].Value = 0;
                }
            }
            else
            {
                // A credit posting follows the same netting. Whichever side is larger keeps the
                // difference, and ties leave the amount on the debit side.
                grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) + Amount;

                if (ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()))
                {
                    grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString());
                    grid.Columns[creditColName].Value = 0;
                }
                else
                {
                    grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString());
                    grid.Columns[debitColName].Value = 0;
                }
            }

            // Runs after the account code and amounts are written and before SLType is read back.
            // When the grid has an SLType column with a value, that value replaces the SLType
            // argument.
            LookupViewerValidating(grid);

            if (ecGetColumnIndex(grid, "SLType") >= 0 && grid.Columns["SLType"].Value != null)
                SLType = grid.Columns["SLType"].Value.ToString();
            // ContractNo and DeptID are written only for rows whose SLType is C or D. EntityCode
            // is never written to the grid.
            if (SLType == "C" || SLType == "D")
            {
                grid.Columns["ContractNo"].Value = ContractNo;
                grid.Columns["DeptID"].Value = DeptID;
            }

            // Commits the edited row to the grid's data source.
            grid.UpdateData();
        }
        /// <summary>
        /// Same search, append and netting logic as ecUpdateJournalEntryWithSL, but the caller
        /// names the debit and credit columns. With the defaults it writes the plain Debit and
        /// Credit columns.
        /// </summary>
        public static void ecUpdateJournalEntryWithSL_FC(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, decimal Amount, string AccountCode, string AccountTitle, string AccountColID, string SLType, string DocGuidLink,
            string ContractNo, string DeptID, string EntityCode, bool offsetDrCr = false, string debitColName = "Debit", string creditColName = "Credit")
        {
            if (Amount == 0)
                return;
            if (DocGuidLink == null)
                DocGuidLink = "";
            if (ContractNo == null)
                ContractNo = "";
            if (DeptID == null)
                DeptID = "";
            if (EntityCode == null)
                EntityCode = "";

            ecClearFilter(grid);
            int indexRow = -1;
            AccountCode = AccountCode.Trim();
            string colNameTemp;

            // As above, the scan checks the opposite column, taken from the caller-supplied names.
            if (ecExtender.ecIsDebit(AccountColID.Trim()))
                colNameTemp = creditColName;
            else
                colNameTemp = debitColName;

            // Cash (1)  SLType is Customer, Supplier, BankFree            
            if (SLType == "C" || SLType == "D")
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (grid[i, "AccountCode"].ToString().Trim() == AccountCode
                        && (DocGuidLink.Length == 0 || grid[i, "DocGuidLink"].ToString().Trim() == DocGuidLink)
                        && (ContractNo.Length == 0 || grid[i, "ContractNo"].ToString().Trim() == ContractNo)
                        && (DeptID.Length == 0 || grid[i, "DeptID"].ToString().Trim() == DeptID))
                    {
                        if (ecExtender.ecToNumber<decimal>(grid[i, colNameTemp].ToString()) == 0 || (offsetDrCr == true))
                        {
                            indexRow = i;
                            grid.Row = i;
                            grid.Row = i;
                            break;
                        }
                    }
                }
            }
            // Cash (2)
            else
            {
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (grid[i, "AccountCode"].ToString().Trim() == AccountCode
                         && (DocGuidLink.Length == 0 || grid[i, "DocGuidLink"].ToString().Trim() == DocGuidLink))
                    {
                        if (ecExtender.ecToNumber<decimal>(grid[i, colNameTemp].ToString()) == 0 || (offsetDrCr == true))
                        {
                            indexRow = i;
                            grid.Row = i;
                            grid.Row = i;
                            break;
                        }
                    }
                }
            }

            // Cash (3)
            if (indexRow == -1)
            {
                // No match, so the cursor moves past the last row to start a new row.
                grid.MoveLast();
                grid.Row = (grid.Row + 1);
            }

            //Ensure that the control is focused.
            //If the criteria we search is not found
            //then the control needs to be focused.
            grid.Select();

            grid.Columns["DocGuidLink"].Value = DocGuidLink;
            grid.Columns["AccountCode"].Value = AccountCode;
            grid.Columns["AccountTitle"].Value = AccountTitle;

            // The netting rule matches the non-FC method: the larger side keeps the difference and
            // the other side is set to 0.
            if (ecExtender.ecIsDebit(AccountColID.Trim()))
            {
                grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) + Amount;

                if (ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()))
                {
                    grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString());
                    grid.Columns[creditColName].Value = 0;
                }
                else
                {
                    grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString());
                    grid.Columns[debitColName].Value = 0;
                }
            }
            else
            {
                grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) + Amount;

                if (ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()))
                {
                    grid.Columns[debitColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString());
                    grid.Columns[creditColName].Value = 0;
                }
                else
                {
                    grid.Columns[creditColName].Value = ecExtender.ecToNumber<decimal>(grid.Columns[creditColName].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns[debitColName].Value.ToString());
                    grid.Columns[debitColName].Value = 0;
                }
            }

            // The SLType read back from the grid after this call decides whether ContractNo and
            // DeptID are written.
            LookupViewerValidating(grid);

            if (ecGetColumnIndex(grid, "SLType") >= 0 && grid.Columns["SLType"].Value != null)
                SLType = grid.Columns["SLType"].Value.ToString();
            if (SLType == "C" || SLType == "D")
            {
                grid.Columns["ContractNo"].Value = ContractNo;
                grid.Columns["DeptID"].Value = DeptID;
            }

            grid.UpdateData();
        }
        ////////////////////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////////
        // grid helper
        public static void ecSaveRowHeight(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            // Runs only when the grid has a _RowHeight column and its tag table holds a RowResized
            // key. Sizing modes other than IndividualRows and AllRows leave the column untouched.
            if (ecGetColumnIndex(grid, "_RowHeight") >= 0 && ecExtender.ecHasControlTagHashTableContains(grid, "RowResized"))
            {
                if (grid.AllowRowSizing == RowSizingEnum.IndividualRows)
                {
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        // Each row stores its own displayed height from the focused split. A cell
                        // is written only when it differs, so unchanged rows are not edited.
                        if (ecExtender.ecToNumber<int>(grid[i, "_RowHeight"].ToString()) != grid.FocusedSplit.Rows[i].Height)
                            grid[i, "_RowHeight"] = grid.FocusedSplit.Rows[i].Height;
                    }
                }
                else if (grid.AllowRowSizing == RowSizingEnum.AllRows)
                {
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        // In AllRows mode, every row stores the single grid-wide RowHeight.
                        if (ecExtender.ecToNumber<int>(grid[i, "_RowHeight"].ToString()) != grid.RowHeight)
                            grid[i, "_RowHeight"] = grid.RowHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the SourceTableName from the control's tag table, or an empty string when the
        /// key is absent.
        /// </summary>
        public static string ecGetSourceTableName(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            string sourceTable = string.Empty;

            if (ecExtender.ecHasControlTagHashTableContains(grid, "SourceTableName"))
                sourceTable = ecExtender.ecGetHashTableValueFromControlTag<string>(grid, "SourceTableName");

            return sourceTable;
        }
        /// <summary>
        /// Produces one tab-separated line describing the grid: name, caption, source table, keys,
        /// AllowUpdate, and the SELECT and command text. When withHeader is set, a header line
        /// comes first.
        /// </summary>
        public static string ecCopyGridTableSchema(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool withHeader = false)
        {
            string schema = string.Empty;
            char dataDelimeter = '\t';

            if (withHeader)
                schema = "GridName" + dataDelimeter.ToString() + "Caption" + dataDelimeter.ToString() + "TableName" + dataDelimeter.ToString() + "PrimaryKeys" + dataDelimeter.ToString() + "AllowUpdate" + dataDelimeter.ToString()
                    + "SelectText" + dataDelimeter.ToString() + "CommandText";

            if (schema.Length > 0)
                schema += Environment.NewLine;

            //Add Additional Primary Keys if any
            string[] addtlKeys = ecExtender.ecGetHashTableValueFromControlTag<string[]>(grid, "AdditionalKeys");
            // Additional keys are comma-joined and placed before the primary key. For example,
            // AdditionalKeys ["A","B"] with PrimaryKey "ID" gives "A, B, ID".
            string primaryKey = ecExtender.ecGetHashTableValueFromControlTag<string>(grid, "PrimaryKey");
            string addtlKeysList = string.Empty;
            if (addtlKeys != null)
            {
                for (int i = 0; i < addtlKeys.Length; i++)
                {
                    if (addtlKeysList.Length > 0)
                        addtlKeysList = addtlKeysList + ", " + addtlKeys[i];
                    else
                        addtlKeysList = addtlKeys[i];
                }
            }
            if (addtlKeysList.Length > 0)
                primaryKey = addtlKeysList + ", " + primaryKey;

            string selectText = string.Empty;

            // SelectText and CommandText come from the bound DataTable's ExtendedProperties. Each
            // is escaped with CopyPasteParser.Escape so it fits in one tab-separated field, and a
            // missing property leaves the field empty.
            if (grid.ecGetDatasource<DataTable>().ExtendedProperties["SelectText"] != null)
                selectText = CopyPasteParser.Escape(grid.ecGetDatasource<DataTable>().ExtendedProperties["SelectText"].ToString());

            string commandText = string.Empty;

            if (grid.ecGetDatasource<DataTable>().ExtendedProperties["CommandText"] != null)
                commandText = CopyPasteParser.Escape(grid.ecGetDatasource<DataTable>().ExtendedProperties["CommandText"].ToString());

            //Add PrimaryKeys
            schema += grid.Name + dataDelimeter.ToString() + grid.Caption + dataDelimeter.ToString() + grid.ecGetSourceTableName() + dataDelimeter.ToString() + primaryKey + dataDelimeter.ToString() +
                grid.AllowUpdate.ToString() + dataDelimeter.ToString() + selectText + dataDelimeter.ToString() + commandText;

            return schema;
        }
        public static string ecCopyGridColumnSchema(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool withHeader = false)
        {
            string schema = string.Empty;
            char dataDelimeter = '\t';

            string[] colDataFieldName = grid.ecGetColumnDataFieldName();
            string[] colName = grid.ecGetColumnCaptionName();
            string[] colDataTypes = grid.ecGetColumnDataTypes();

            if (withHeader)
                schema = "DataField" + dataDelimeter.ToString() + "Caption" + dataDelimeter.ToString() + "DataType" + dataDelimeter.ToString() + "DataWidth" + dataDelimeter.ToString() + "Visible" + dataDelimeter.ToString() + "Locked";

            // Emits one tab-separated line per column: data field, caption, type name, data width,
            // and the focused split's Visible and Locked values.
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // A newline is added before every column once schema is non-empty, so a column
                // with an empty DataField still leaves a blank line.
                if (schema.Length > 0)
                    schema += Environment.NewLine;

                string strSchemaCol = grid.Columns[i].DataField;

                // Each column is looked up again by its DataField name, both in Columns and in the
                // focused split's DisplayColumns.
                if (strSchemaCol.Length > 0)
                    schema = schema + grid.Columns[strSchemaCol].DataField + dataDelimeter.ToString() + grid.Columns[strSchemaCol].Caption + dataDelimeter.ToString() +
                        grid.Columns[strSchemaCol].DataType.UnderlyingSystemType.Name + dataDelimeter.ToString() + grid.Columns[strSchemaCol].DataWidth + dataDelimeter.ToString() +
                        grid.FocusedSplit.DisplayColumns[strSchemaCol].Visible.ToString() + dataDelimeter.ToString() + grid.FocusedSplit.DisplayColumns[strSchemaCol].Locked.ToString();
            }

            return schema;
        }

        ////////////////////////////////////////////////////////////////////////////////
        public static void ecGotoFirstEditableColumn(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            // Column 0 is the fallback when no display column is both visible and unlocked.
            grid.Col = 0;

            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.FocusedSplit.DisplayColumns[i].Visible && grid.FocusedSplit.DisplayColumns[i].Locked == false)
                {
                    // The display column's data field is mapped back to an index in the grid's
                    // columns through ecGetColumnIndex before being assigned to Col.
                    grid.Col = ecGetColumnIndex(grid, grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField);
                    return;
                }
        }

        public static void ecGotoFirstVisibleColumn(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            grid.Col = 0;

            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.FocusedSplit.DisplayColumns[i].Visible)
                {
                    // A visible column with an empty DataField is passed over, since it cannot be
                    // mapped to a column index by name.
                    if (grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField.Length > 0)
                    {
                        grid.Col = ecGetColumnIndex(grid, grid.FocusedSplit.DisplayColumns[i].DataColumn.DataField);
                        return;
                    }
                }
        }
        ////////////////////////////////////////////////////////////////////////////////
        public static void ecUnHideAllRows(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            // Makes every row of the focused split visible again.
            for (int i = 0; i < grid.RowCount; i++)
            {
                grid.FocusedSplit.Rows[i].Visible = true;
            }
        }

        /// <summary>
        /// Adds up every cell where a selected row meets a selected column; for example, 2 rows and
        /// 3 columns give 6 cells. It shows the total in a message and puts the unformatted total
        /// on the clipboard.
        /// </summary>
        public static double ecSumSelectedCellsToClipboard(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            double sum = 0;
            string[] colList;
            int[] rowIndexList = grid.ecGetSelectedRowIndeces();
            string selected = string.Empty;

            colList = grid.ecGetSelectedColumns(false);

            // An exception stops the summing silently. The partial sum reached so far is still
            // shown, copied and returned.
            try
            {
                for (int i = 0; i < rowIndexList.Length; i++)
                {
                    for (int j = 0; j < colList.Length; j++)
                    {
                        sum = sum + ecExtender.ecToNumber<double>(grid[rowIndexList[i], colList[j]].ToString());
                    }
                }
            }
            catch
            {
            }

            ecFunction.MessageBoxOnTop("Sum: " + ecExtender.ecToStr(sum), "Sum Copied to Clipboard");
            Clipboard.SetText(ecExtender.ecToStrNoFormat(sum));

            return sum;
        }
        public static void ecAddNewRow(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            try
            {
                grid.MoveLast();
                // Setting Row to RowCount moves to the slot after the last row. The cursor then
                // goes to the first editable column, and any exception is ignored.
                grid.Row = grid.RowCount;
                grid.Bookmark = grid.Row;
                grid.Col = 0;
                grid.ecGotoFirstEditableColumn();
            }
            catch
            {
            }
        }
        public static void ecSetColumnWitdhEqually(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, int colWidth = 100)
        {
            // Only columns with a width above zero are resized, so zero-width columns keep their
            // width.
            for (int i = 0; i < grid.Columns.Count; i++)
                if (grid.FocusedSplit.DisplayColumns[i].Width > 0)
                    grid.FocusedSplit.DisplayColumns[i].Width = colWidth;
        }
        public static void ecMergeFirstVisibleColumn(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                if (grid.FocusedSplit.DisplayColumns[i].Visible)
                {
                    // Only the first visible display column gets Restricted merging, and the loop
                    // then stops.
                    grid.FocusedSplit.DisplayColumns[i].Merge = C1.Win.C1TrueDBGrid.ColumnMergeEnum.Restricted;
                    return;
                }
            }
        }
        public static string ecName(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            // Prefers the caption for display and falls back to the control name when the caption
            // is empty.
            if (grid.Caption.Length > 0)
                return grid.Caption;
            else
                return grid.Name;
        }

        public static void ecSelectCellsToTheLastCol(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            // FirstRow is saved so the scroll position can be restored after the selection changes
            // it.
            int currFirstRow = grid.FirstRow;
            int currCol = grid.Col;
            int selStartRow = grid.Row;
            int selEndRow = grid.Row;

            grid.ecGetSelectedCellRowInd(out selStartRow, out selEndRow);

            // At least one row is selected even when SelectedRows is empty.
            int rowNo = grid.SelectedRows.Count;

            if (rowNo == 0)
                rowNo = 1;

            // The block starts at the first selected row and the current column and spans
            // Columns.Count - Col columns. For example, with 10 columns and Col 3 it covers
            // columns 3 to 9.
            grid.Select(selStartRow, grid.Col, rowNo, grid.Columns.Count - grid.Col, false);
            grid.FirstRow = currFirstRow;
        }

        public static void ecSelectCellsToTheFirstCol(this C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            int currFirstRow = grid.FirstRow;
            int currCol = grid.Col;
            int selStartRow = grid.Row;
            int selEndRow = grid.Row;
            int incrStartCell = 1;
            // When the first field column is at index 0, the block width is Col + 1 so that it
            // includes the current column. When it is at index 1 or later, the width is Col.
            if (ecGetFirstFieldColumnInd(grid) > 0)
                incrStartCell = 0;

            grid.ecGetSelectedCellRowInd(out selStartRow, out selEndRow);

            int rowNo = grid.SelectedRows.Count;

            if (rowNo == 0)
                rowNo = 1;

            // For example, with the first field column at 0 and Col 4, the block starts at column
            // 0 and is 5 columns wide, covering columns 0 to 4. FirstRow is then restored.
            grid.Select(selStartRow, ecGetFirstFieldColumnInd(grid), rowNo, grid.Col + incrStartCell, false);
            grid.FirstRow = currFirstRow;
        }
    }
}
