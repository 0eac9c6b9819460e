/*
 * Offsets one payroll grid row's late and undertime hours against the hour pools the flags allow,
 * and reduces those pools by the hours used. Each of the eight late and undertime amounts is read
 * once into a local, and the passes then run in a fixed order: night undertime PM and AM, day
 * undertime PM and AM, night lates AM and PM, and day lates AM and PM. Each pass draws in turn
 * from a local budget read from XTI (only when FT is set), then from XOT, OT and OTND, ND, and RT,
 * writing each pool's new value straight back to its cell. Because the pools live in the grid row,
 * every pass sees what the earlier passes left. Night passes also reduce the matching day amount
 * by the same hours. At the end, ND is reduced by any night hours still unoffset, XTI receives
 * what is left of the budget, and the lead-day offset runs on the updated row.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1Gauge;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;

namespace GarreNia
{
    internal partial class Payroll
    {
        /// <summary>
        /// Works on the values of the grid's current row through grid.Columns[...].Value, so the
        /// caller must position the row first. The three late flags and three undertime flags
        /// separately enable the RT, OT (which covers OT, OTND and ND) and XOT pools, so lates and
        /// undertime can be offset against different pools. Nothing is returned; every result is
        /// written back into the row's cells.
        /// </summary>
        private static void OffsetLatesAndUndertimeXXX(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid,bool offsetLateToRT,bool offsetLateToOT, bool offsetLateToXOT, bool offsetUndertimeToRT, bool offsetUndertimeToOT, bool offsetUndertimeToXOT)
        {
            // HND is a running budget shared by the passes that check FT. Each pass subtracts what
            // it uses from this local rather than from the cell, and the cell is written once at
            // the end, so a pass that runs later only gets what earlier passes left.
            decimal HND = ecExtender.ecToNumber<decimal>(grid.Columns["XTI"].Value.ToString());
            // FT only has an effect together with HND > 0, and it gates only the budget step at
            // the start of each pass. The PM night undertime pass has no budget step, so FT does
            // not affect it.
            bool FT = ecExtender.ecToBool(grid.Columns["FT"].Value.ToString());
            decimal HundertimeAM = 0;
            // When NoLateAndUndertime is true, all eight amounts stay zero. Every pass and every
            // final ND adjustment requires an amount above zero, so none of them runs, and the
            // method only writes XTI back unchanged and calls the lead-day step. A null cell
            // likewise leaves its amount at zero.
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["UndertimeAM"].Value != null)
                HundertimeAM = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAM"].Value.ToString());
            decimal HundertimePM = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["UndertimePM"].Value != null)
                HundertimePM = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString());
            decimal HundertimeAMND = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["UndertimeAMND"].Value != null)
                HundertimeAMND = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAMND"].Value.ToString());
            decimal HundertimePMND = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["UndertimePMND"].Value != null)
                HundertimePMND = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePMND"].Value.ToString());
            decimal HlatesAMND = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["LatesAMND"].Value != null)
                HlatesAMND = ecExtender.ecToNumber<decimal>(grid.Columns["LatesAMND"].Value.ToString());
            decimal HlatesPMND = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["LatesPMND"].Value != null)
                HlatesPMND = ecExtender.ecToNumber<decimal>(grid.Columns["LatesPMND"].Value.ToString());
            decimal HlatesAM = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["LatesAM"].Value != null)
                HlatesAM = ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString());
            // This amount comes from the LatesPM column and is written back to latesPM, so despite
            // its name it carries the PM lates in both the PM night lates pass and the final PM
            // lates pass.
            decimal Hlates2AM = 0;
            if (!ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString()) && grid.Columns["LatesPM"].Value != null)
                Hlates2AM = ecExtender.ecToNumber<decimal>(grid.Columns["LatesPM"].Value.ToString());
            // The PM night undertime pass runs first and takes no hours from the XTI budget. Its
            // order is XOT, then the OT group (OTND, ND, OT), then RT. Each step that covers night
            // hours also lowers HundertimePM by the same hours, floored at zero, so the later PM
            // day pass only handles the rest.
            if (HundertimePMND > 0)
            {
                // The tracker follows the night amount through XOT, OT and RT, but the ND step
                // changes only the tracker. At the end, the smaller of the tracker and the night
                // amount is written, which is how ND's coverage reaches the cell.
                decimal HundertimePMND1 = HundertimePMND;
                // The locals read above are not read again after this call, so all later steps in
                // this pass work with the amounts read before it. XTI is set from the local HND at
                // the end of the method.
                OffsetHoursValue(grid, "XTI", "UndertimePM", "UndertimePMND");

                // XOT must hold more than zero for this step. A null XOT cell skips it, which
                // keeps the ToString calls below from running on null.
                if (offsetUndertimeToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    // XOT covers the whole night amount. For example, XOT 3, PMND 2 and PM 2.5
                    // leave XOT 1, PM 0.5, and PMND and its tracker at 0.
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HundertimePMND)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HundertimePMND;
                        if (HundertimePM > HundertimePMND)
                            HundertimePM = HundertimePM - HundertimePMND;
                        else
                            HundertimePM = 0;
                        HundertimePMND = 0;
                        HundertimePMND1 = 0;
                    }
                    else
                    {
                        // XOT covers only part of the night amount. These reads must come before
                        // XOT is zeroed below, because each one parses the cell's current value.
                        // For example, XOT 1.5, PMND 2 and PM 3 give PM 1.5, PMND 0.5, tracker 0.5
                        // and XOT 0.
                        if (HundertimePM > ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()))
                            HundertimePM = HundertimePM - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        else
                            HundertimePM = 0;
                        HundertimePMND = HundertimePMND - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        HundertimePMND1 = HundertimePMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                // The OTND, ND and OT steps are all controlled by the undertime OT flag, and each
                // needs its cell above zero in this pass.
                if (offsetUndertimeToOT)
                {
                    // OTND is used first. This step does not touch the tracker, because the
                    // tracker is reset to the remaining night amount right after this block.
                    if (grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) > 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HundertimePMND)
                        {
                            // OTND covers the night amount in full. For example, OTND 4 and PMND 1
                            // leave OTND 3 and PMND 0, with PM lowered by 1.
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HundertimePMND;
                            if (HundertimePM > HundertimePMND)
                                HundertimePM = HundertimePM - HundertimePMND;
                            else
                                HundertimePM = 0;
                            HundertimePMND = 0;
                        }
                        else
                        {
                            // OTND covers part of the night amount. PM and PMND are lowered by the
                            // OTND value before the cell is zeroed, since both reads use the
                            // current cell.
                            if (HundertimePM > ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()))
                                HundertimePM = HundertimePM - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            else
                                HundertimePM = 0;
                            HundertimePMND = HundertimePMND - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                    // This resync keeps the XOT and OTND deductions in the tracker before the ND
                    // step sets it on its own.
                    HundertimePMND1 = HundertimePMND;
                    // The ND step lowers ND and sets only the tracker. PMND and PM stay as they
                    // are, so the OT step below still tests and deducts the full remaining PMND.
                    if (HundertimePMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) > 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HundertimePMND)
                        {
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HundertimePMND;
                            HundertimePMND1 = 0;
                        }
                        else
                        {
                            // ND is smaller than the remainder. For example, PMND 2 and ND 0.5
                            // give a tracker of 1.5 and ND 0.
                            HundertimePMND1 = HundertimePMND - ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString());
                            grid.Columns["ND"].Value = 0;
                        }
                    }
                    // OT is used only if night hours remain. With PMND 2 and OT 5, OT becomes 3,
                    // PM drops by 2, and PMND and the tracker become 0, whatever the ND step did.
                    if (HundertimePMND > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) > 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HundertimePMND)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HundertimePMND;
                            if (HundertimePM > HundertimePMND)
                                HundertimePM = HundertimePM - HundertimePMND;
                            else
                                HundertimePM = 0;
                            HundertimePMND = 0;
                            HundertimePMND1 = 0;
                        }
                        else
                        {
                            // OT is smaller than the remainder. Each local is lowered by the OT
                            // value read before the cell is zeroed. The tracker can fall below
                            // zero here, which the clamp at the end of the pass corrects.
                            if (HundertimePM > ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()))
                                HundertimePM = HundertimePM - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            else
                                HundertimePM = 0;
                            HundertimePMND = HundertimePMND - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            HundertimePMND1 = HundertimePMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }
                // RT is used last and only under the undertime RT flag. It needs RT above zero and
                // night hours still remaining.
                if (offsetUndertimeToRT && HundertimePMND > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HundertimePMND)
                    {
                        // RT covers the remainder. For example, RT 8 and PMND 1 leave RT 7 and
                        // PMND 0, and PM drops by 1 or to zero.
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HundertimePMND;
                        if (HundertimePM > HundertimePMND)
                            HundertimePM = HundertimePM - HundertimePMND;
                        else
                            HundertimePM = 0;
                        HundertimePMND = 0;
                        HundertimePMND1 = 0;
                    }
                    else
                    {
                        // RT covers part of the remainder. As in the steps above, all reads of RT
                        // come before it is set to zero.
                        if (HundertimePM > ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()))
                            HundertimePM = HundertimePM - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        else
                            HundertimePM = 0;
                        HundertimePMND = HundertimePMND - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        HundertimePMND1 = HundertimePMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                // The value is lowered to the ND-adjusted tracker, and a negative result then
                // becomes zero. For example, remaining 2 with ND having covered 1 gives a
                // tracker of 1, so 1 is written.
                if (HundertimePMND1 < HundertimePMND) HundertimePMND = HundertimePMND1; if (HundertimePMND < 0) HundertimePMND = 0;
                // Writes the remaining PM night undertime. The final ND adjustment at the end of
                // the method also uses this local's final value.
                grid.Columns["UndertimePMND"].Value = HundertimePMND;
                if (HundertimePM < 0) HundertimePM = 0;
                // PM is written here as well. The PM day pass that follows starts from this
                // reduced local.
                grid.Columns["UndertimePM"].Value = HundertimePM;
            }
            // The AM night undertime pass starts by drawing on the XTI budget when FT is set. It
            // then uses XOT, the OT group and RT, and each step also lowers HundertimeAM by the
            // hours it covers.
            if (HundertimeAMND > 0)
            {
                decimal HundertimeAMND1 = HundertimeAMND;
                // The budget draw. For example, HND 2 and AMND 1.5 with AM 2 leave HND 0.5, AM
                // 0.5, and AMND and its tracker at 0.
                if (FT == true && HND > 0)
                {
                    if (HND >= HundertimeAMND)
                    {
                        HND -= HundertimeAMND;
                        if (HundertimeAM > HundertimeAMND)
                            HundertimeAM = HundertimeAM - HundertimeAMND;
                        else
                            HundertimeAM = 0;
                        HundertimeAMND = 0;
                        HundertimeAMND1 = 0;
                    }
                    else
                    {
                        // The budget covers part of the amount. AM, AMND and its tracker are each
                        // lowered by HND, AM is floored at zero, and the whole budget is used up.
                        if (HundertimeAM > HND) HundertimeAM = HundertimeAM - HND; else HundertimeAM = 0;
                        HundertimeAMND = HundertimeAMND - HND;
                        HundertimeAMND1 -= HND;
                        HND = 0;
                    }
                }
                // XOT is used only when its cell is non-null and above zero. If the budget already
                // covered AMND fully, this deducts 0.
                if (offsetUndertimeToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HundertimeAMND)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HundertimeAMND;
                        if (HundertimeAM > HundertimeAMND) HundertimeAM = HundertimeAM - HundertimeAMND; else HundertimeAM = 0;
                        HundertimeAMND = 0;
                        HundertimeAMND1 = 0;
                    }
                    else
                    {
                        // XOT covers part of the amount. The XOT cell is read three times before
                        // it is zeroed, so the zeroing must stay last.
                        if (HundertimeAM > ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString())) HundertimeAM = HundertimeAM - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()); else HundertimeAM = 0;
                        HundertimeAMND = HundertimeAMND - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        HundertimeAMND1 = HundertimeAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                // In this pass the OTND, ND and OT steps depend on offsetUndertimeToOT, as in the
                // PM night pass. Their checks also accept zero-valued columns (>= 0), unlike
                // the PM night pass, which requires values above zero.
                if (offsetUndertimeToOT)
                {
                    // OTND is used first, with no tracker update, for the same reason as in the PM
                    // night pass. When OTND is 0 and AMND is above zero, the partial branch
                    // subtracts nothing and only sets the cell to 0.
                    if (grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HundertimeAMND)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HundertimeAMND;
                            if (HundertimeAM > HundertimeAMND)
                                HundertimeAM = HundertimeAM - HundertimeAMND;
                            else
                                HundertimeAM = 0;
                            HundertimeAMND = 0;
                        }
                        else
                        {
                            if (HundertimeAM > ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()))
                                HundertimeAM = HundertimeAM - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            else
                                HundertimeAM = 0;
                            HundertimeAMND = HundertimeAMND - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                    // The resync keeps the budget, XOT and OTND deductions before the ND step.
                    HundertimeAMND1 = HundertimeAMND;
                    // ND changes only the tracker. AMND is unchanged, so the OT step below still
                    // works on the full remainder.
                    if (HundertimeAMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HundertimeAMND)
                        {
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HundertimeAMND;
                            HundertimeAMND1 = 0;
                        }
                        else
                        {
                            // For example, AMND 1 and ND 0.25 give a tracker of 0.75 and ND 0.
                            HundertimeAMND1 = HundertimeAMND - ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString());
                            grid.Columns["ND"].Value = 0;
                        }
                    }
                    // OT covers the remaining night amount. Like OTND, OT lowers AM by the same
                    // hours, floored at zero.
                    if (HundertimeAMND > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HundertimeAMND)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HundertimeAMND;
                            if (HundertimeAM > HundertimeAMND)
                                HundertimeAM = HundertimeAM - HundertimeAMND;
                            else
                                HundertimeAM = 0;
                            HundertimeAMND = 0;
                            HundertimeAMND1 = 0;
                        }
                        else
                        {
                            if (HundertimeAM > ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()))
                                HundertimeAM = HundertimeAM - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            else
                                HundertimeAM = 0;
                            HundertimeAMND = HundertimeAMND - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            HundertimeAMND1 = HundertimeAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }
                // RT is used last under the undertime RT flag and only while night hours remain.
                if (offsetUndertimeToRT && HundertimeAMND > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HundertimeAMND)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HundertimeAMND;
                        if (HundertimeAM > HundertimeAMND)
                            HundertimeAM = HundertimeAM - HundertimeAMND;
                        else
                            HundertimeAM = 0;
                        HundertimeAMND = 0;
                        HundertimeAMND1 = 0;
                    }
                    else
                    {
                        // RT covers part of the remainder. AM, AMND and the tracker are lowered by
                        // the RT value before the cell is zeroed.
                        if (HundertimeAM > ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()))
                            HundertimeAM = HundertimeAM - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        else
                            HundertimeAM = 0;
                        HundertimeAMND = HundertimeAMND - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        HundertimeAMND1 = HundertimeAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                // As in the PM night pass, the value is first lowered to the ND-adjusted
                // tracker, and a negative result is then set to zero.
                if (HundertimeAMND1 < HundertimeAMND) HundertimeAMND = HundertimeAMND1;
                // Clamps the amount to zero after the tracker cap. A tracker that went negative
                // could otherwise write a negative value.
                if (HundertimeAMND < 0) HundertimeAMND = 0;
                // The final ND adjustment also uses this final value.
                grid.Columns["UndertimeAMND"].Value = HundertimeAMND;
                if (HundertimeAM < 0) HundertimeAM = 0;
                // The AM day pass below starts from this reduced AM value.
                grid.Columns["UndertimeAM"].Value = HundertimeAM;
            }
            // The PM day undertime pass handles PM hours not already covered by the night pass. It
            // uses the budget, XOT, then OT before OTND (the reverse of the night passes), then
            // RT, and no ND step or tracker is involved.
            if (HundertimePM > 0)
            {
                if (FT == true && HND > 0)
                {
                    // The budget covers the PM amount. For example, HND 0.5 left by the AM night
                    // pass and PM 1 leave PM 0.5 and HND 0.
                    if (HND >= HundertimePM)
                    {
                        HND -= HundertimePM;
                        HundertimePM = 0;
                    }
                    else
                    {
                        HundertimePM -= HND;
                        HND = 0;
                    }
                }
                // XOT is used only when its cell is above zero, and it takes as much of the PM
                // amount as it holds.
                if (offsetUndertimeToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HundertimePM)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HundertimePM;
                        HundertimePM = 0;
                    }
                    else
                    {
                        HundertimePM -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                if (offsetUndertimeToOT)
                {
                    // OT is tried before OTND in the day passes, and only while PM hours remain.
                    if (HundertimePM > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HundertimePM)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HundertimePM;
                            HundertimePM = 0;
                        }
                        else
                        {
                            HundertimePM -= ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                    // When OTND covers day undertime, the covered hours are added to ND while
                    // being taken from OTND, so they move from night overtime into night
                    // differential rather than vanishing.
                    if (HundertimePM > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HundertimePM)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HundertimePM;
                            // For example, OTND 2, ND 1 and PM 0.5 give OTND 1.5 and ND 1.5. The
                            // ND cell is read and parsed here without a null check.
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + HundertimePM;
                            HundertimePM = 0;
                        }
                        else
                        {
                            HundertimePM -= ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            // OTND is smaller than PM. Its full value moves into ND, and PM is
                            // lowered by the same amount, before OTND is zeroed.
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                }
                // RT is used last under the undertime RT flag, and only while PM hours remain.
                if (offsetUndertimeToRT && HundertimePM > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HundertimePM)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HundertimePM;
                        HundertimePM = 0;
                    }
                    else
                    {
                        HundertimePM -= ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (HundertimePM < 0) HundertimePM = 0;
                // Writes the PM undertime left after all the enabled pools.
                grid.Columns["UndertimePM"].Value = HundertimePM;
            }
            // The AM day undertime pass works like the PM day pass: budget, XOT, OT, then OTND
            // moving hours into ND, then RT.
            if (HundertimeAM > 0)
            {
                if (FT == true && HND > 0)
                {
                    // The budget covers the AM amount. Whatever HND is left passes on to the lates
                    // passes.
                    if (HND >= HundertimeAM)
                    {
                        HND -= HundertimeAM;
                        HundertimeAM = 0;
                    }
                    else
                    {
                        HundertimeAM -= HND;
                        HND = 0;
                    }
                }
                // XOT step. This pass uses the undertime XOT flag, the same flag as the other
                // undertime passes.
                if (offsetUndertimeToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HundertimeAM)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HundertimeAM;
                        HundertimeAM = 0;
                    }
                    else
                    {
                        HundertimeAM -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        // The outer check already covers the OT cell's null and sign tests, so in
                        // effect this adds only the requirement that AM hours remain.
                        if (HundertimeAM > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                        {
                            if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HundertimeAM)
                            {
                                grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HundertimeAM;
                                HundertimeAM = 0;
                            }
                            else
                            {
                                HundertimeAM -= ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                                grid.Columns["OT"].Value = 0;
                            }
                        }
                    }
                    // OTND is used after OT. Covered hours move into ND, as in the PM day pass.
                    if (HundertimeAM > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HundertimeAM)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HundertimeAM;
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + HundertimeAM;
                            HundertimeAM = 0;
                        }
                        else
                        {
                            HundertimeAM -= ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            // OTND is smaller than AM. All of OTND moves to ND and AM is lowered
                            // by it, and the OTND cell is zeroed after both reads.
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                }
                // RT is used last under the undertime RT flag.
                if (offsetUndertimeToRT && HundertimeAM > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HundertimeAM)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HundertimeAM;
                        HundertimeAM = 0;
                    }
                    else
                    {
                        HundertimeAM -= ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (HundertimeAM < 0) HundertimeAM = 0;
                // Writes the remaining AM undertime after all the enabled pools.
                grid.Columns["undertimeAM"].Value = HundertimeAM;
            }
            // The AM night lates pass is built like the AM night undertime pass, but it uses the
            // late flags. Each step also lowers the AM day lates by the hours it covers, so the
            // later AM lates pass handles only the rest.
            if (HlatesAMND > 0)
            {
                decimal HlatesAMND1 = HlatesAMND;
                // By this point, the budget holds whatever the AM night undertime and both day
                // undertime passes did not use.
                if (FT == true && HND > 0)
                {
                    if (HND >= HlatesAMND)
                    {
                        HND -= HlatesAMND;
                        if (HlatesAM > HlatesAMND)
                            HlatesAM = HlatesAM - HlatesAMND;
                        else
                            HlatesAM = 0;
                        HlatesAMND = 0;
                        HlatesAMND1 = 0;
                    }
                    else
                    {
                        // The budget covers part of the amount. AM lates, AM night lates and the
                        // tracker each drop by HND, and the budget is used up.
                        if (HlatesAM > HND) HlatesAM = HlatesAM - HND; else HlatesAM = 0;
                        HlatesAMND = HlatesAMND - HND;
                        HlatesAMND1 -= HND;
                        HND = 0;
                    }
                }
                // XOT step for night lates, gated by the late XOT flag.
                if (offsetLateToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HlatesAMND)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HlatesAMND;
                        if (HlatesAM > HlatesAMND)
                            HlatesAM = HlatesAM - HlatesAMND;
                        else
                            HlatesAM = 0;
                        HlatesAMND = 0;
                        HlatesAMND1 = 0;
                    }
                    else
                    {
                        if (HlatesAM > ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()))
                            HlatesAM = HlatesAM - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        else
                            HlatesAM = 0;
                        HlatesAMND = HlatesAMND - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        HlatesAMND1 = HlatesAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                // OT group for night lates: OTND, then the ND step on the tracker only, then OT.
                if (offsetLateToOT)
                {
                    // OTND takes the night lates first. The tracker is reset to the remainder
                    // after this block.
                    if (grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HlatesAMND)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HlatesAMND;
                            if (HlatesAM > HlatesAMND)
                                HlatesAM = HlatesAM - HlatesAMND;
                            else
                                HlatesAM = 0;
                            HlatesAMND = 0;
                        }
                        else
                        {
                            if (HlatesAM > ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()))
                                HlatesAM = HlatesAM - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            else
                                HlatesAM = 0;
                            HlatesAMND = HlatesAMND - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                    // The resync carries the budget, XOT and OTND deductions into the tracker
                    // before ND is applied.
                    HlatesAMND1 = HlatesAMND;
                    // ND lowers only the tracker. The amount left after ND is what the final cap
                    // writes, unless OT or RT lowers it further.
                    if (HlatesAMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HlatesAMND)
                        {
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HlatesAMND;
                            HlatesAMND1 = 0;
                        }
                        else
                        {
                            // For example, HlatesAMND 1.5 and ND 1 give a tracker of 0.5 and ND 0.
                            HlatesAMND1 = HlatesAMND - ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString());
                            grid.Columns["ND"].Value = 0;
                        }
                    }
                    // OT still sees the full remaining amount, because the ND step did not change
                    // HlatesAMND.
                    if (HlatesAMND > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HlatesAMND)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HlatesAMND;
                            if (HlatesAM > HlatesAMND)
                                HlatesAM -= HlatesAMND;
                            else
                                HlatesAM = 0;
                            HlatesAMND = 0;
                            HlatesAMND1 = 0;
                        }
                        else
                        {
                            if (HlatesAM > ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()))
                                HlatesAM = HlatesAM - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            else
                                HlatesAM = 0;
                            HlatesAMND = HlatesAMND - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            HlatesAMND1 = HlatesAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }
                // RT is used last under the late RT flag.
                if (offsetLateToRT && HlatesAMND > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HlatesAMND)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HlatesAMND;
                        if (HlatesAM > HlatesAMND)
                            HlatesAM = HlatesAM - HlatesAMND;
                        else
                            HlatesAM = 0;
                        HlatesAMND = 0;
                        HlatesAMND1 = 0;
                    }
                    else
                    {
                        // RT covers part of the remainder. All three locals are lowered by the RT
                        // value read before the cell is zeroed.
                        if (HlatesAM > ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()))
                            HlatesAM = HlatesAM - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        else
                            HlatesAM = 0;
                        HlatesAMND = HlatesAMND - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        HlatesAMND1 = HlatesAMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                // The value is lowered to the ND tracker HlatesAMND1, so the amount ND absorbed
                // leaves latesAMND, and a negative result is then set to zero.
                if (HlatesAMND1 < HlatesAMND) HlatesAMND = HlatesAMND1;
                if (HlatesAMND < 0) HlatesAMND = 0;
                // The final ND adjustment also uses this value. The AM lates pass below starts
                // from the reduced HlatesAM written next.
                grid.Columns["latesAMND"].Value = HlatesAMND;
                if (HlatesAM < 0) HlatesAM = 0;
                grid.Columns["latesAM"].Value = HlatesAM;
            }
            // The PM night lates pass is built like the AM night lates pass. It lowers Hlates2AM,
            // which holds the LatesPM value, and its OT group also requires night hours to remain.
            if (HlatesPMND > 0)
            {
                decimal HlatesPMND1 = HlatesPMND;
                // The budget is drawn on again if the earlier passes left any. Hlates2AM is
                // lowered by the same amount, floored at zero.
                if (FT == true && HND > 0)
                {
                    if (HND >= HlatesPMND)
                    {
                        HND -= HlatesPMND;
                        if (Hlates2AM > HlatesPMND)
                            Hlates2AM -= HlatesPMND;
                        else
                            Hlates2AM = 0;
                        HlatesPMND = 0;
                        HlatesPMND1 = 0;
                    }
                    else
                    {
                        if (Hlates2AM > HND) Hlates2AM = Hlates2AM - HND; else Hlates2AM = 0;
                        HlatesPMND -= HND;
                        HlatesPMND1 -= HND;
                        HND = 0;
                    }
                }
                // XOT covers the PM night lates, lowering Hlates2AM by the same hours.
                if (offsetLateToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HlatesPMND)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HlatesPMND;
                        if (Hlates2AM > HlatesPMND)
                            Hlates2AM = Hlates2AM - HlatesPMND;
                        else
                            Hlates2AM = 0;
                        HlatesPMND = 0;
                        HlatesPMND1 = 0;
                    }
                    else
                    {
                        if (Hlates2AM > ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()))
                            Hlates2AM = Hlates2AM - ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        else
                            Hlates2AM = 0;
                        HlatesPMND -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        HlatesPMND1 -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                // Unlike the AM night lates pass, the whole OT group is skipped when the earlier
                // steps cleared the night amount.
                if (offsetLateToOT && HlatesPMND > 0)
                {
                    if (grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HlatesPMND)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HlatesPMND;
                            if (Hlates2AM > HlatesPMND)
                                Hlates2AM = Hlates2AM - HlatesPMND;
                            else
                                Hlates2AM = 0;
                            HlatesPMND = 0;
                        }
                        else
                        {
                            if (Hlates2AM > ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()))
                                Hlates2AM = Hlates2AM - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            else
                                Hlates2AM = 0;
                            HlatesPMND = HlatesPMND - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                    // The resync keeps the earlier deductions in the tracker before the ND step.
                    HlatesPMND1 = HlatesPMND;
                    // ND lowers only the tracker, so the amount ND absorbs is removed through the
                    // final cap.
                    if (HlatesPMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HlatesPMND)
                        {
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HlatesPMND;
                            HlatesPMND1 = 0;
                        }
                        else
                        {
                            HlatesPMND1 = HlatesPMND - ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString());
                            grid.Columns["ND"].Value = 0;
                        }
                    }
                    // OT still tests the full remaining HlatesPMND, because the ND step did not
                    // change it.
                    if (HlatesPMND > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HlatesPMND)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HlatesPMND;
                            if (Hlates2AM > HlatesPMND)
                                Hlates2AM = Hlates2AM - HlatesPMND;
                            else
                                Hlates2AM = 0;
                            HlatesPMND = 0;
                            HlatesPMND1 = 0;
                        }
                        else
                        {
                            if (Hlates2AM > ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()))
                                Hlates2AM = Hlates2AM - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            else
                                Hlates2AM = 0;
                            HlatesPMND = HlatesPMND - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            HlatesPMND1 = HlatesPMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                }
                // RT is used last under the late RT flag.
                if (offsetLateToRT && HlatesPMND > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HlatesPMND)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HlatesPMND;
                        if (Hlates2AM > HlatesPMND)
                            Hlates2AM = Hlates2AM - HlatesPMND;
                        else
                            Hlates2AM = 0;
                        HlatesPMND = 0;
                        HlatesPMND1 = 0;
                    }
                    else
                    {
                        if (Hlates2AM > ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()))
                            Hlates2AM = Hlates2AM - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        else
                            Hlates2AM = 0;
                        HlatesPMND = HlatesPMND - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        HlatesPMND1 = HlatesPMND1 - ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                // The ND-adjusted tracker is applied as a cap, and a negative result then becomes
                // zero, as in the AM undertime night pass.
                if (HlatesPMND1 < HlatesPMND) HlatesPMND = HlatesPMND1;
                if (HlatesPMND < 0) HlatesPMND = 0;
                // The final ND adjustment also uses this value. The PM lates pass below continues
                // from the reduced Hlates2AM written next.
                grid.Columns["latesPMND"].Value = HlatesPMND;
                if (Hlates2AM < 0) Hlates2AM = 0;
                grid.Columns["latesPM"].Value = Hlates2AM;
            }
            // The AM day lates pass uses the budget, XOT, OT, then OTND moving hours into ND, then
            // RT. It handles only the AM lates left after the AM night lates pass.
            if (HlatesAM > 0)
            {
                if (FT == true && HND > 0)
                {
                    // For example, HND 1 and HlatesAM 0.75 leave HND 0.25 for the PM lates pass.
                    if (HND >= HlatesAM)
                    {
                        HND -= HlatesAM;
                        HlatesAM = 0;
                    }
                    else
                    {
                        HlatesAM -= HND;
                        HND = 0;
                    }
                }
                // XOT step, gated by the late XOT flag.
                if (offsetLateToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= HlatesAM)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - HlatesAM;
                        HlatesAM = 0;
                    }
                    else
                    {
                        HlatesAM -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                if (offsetLateToOT)
                {
                    // OT is used before OTND in the day lates passes.
                    if (HlatesAM > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= HlatesAM)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - HlatesAM;
                            HlatesAM = 0;
                        }
                        else
                        {
                            HlatesAM -= ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                    // Hours OTND covers are added to ND, as in the day undertime passes.
                    if (HlatesAM > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= HlatesAM)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - HlatesAM;
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + HlatesAM;
                            HlatesAM = 0;
                        }
                        else
                        {
                            // ND is increased before the OTND cell is zeroed, and HlatesAM is
                            // lowered by the same OTND value. Both reads need the cell before it
                            // is set to 0.
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            HlatesAM -= ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                }
                // RT is used last under the late RT flag.
                if (offsetLateToRT && HlatesAM > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= HlatesAM)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - HlatesAM;
                        HlatesAM = 0;
                    }
                    else
                    {
                        HlatesAM -= ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (HlatesAM < 0) HlatesAM = 0;
                // Writes the AM lates left after all the enabled pools.
                grid.Columns["latesAM"].Value = HlatesAM;
            }
            // The PM day lates pass is the last pass. It has the same steps as the AM day lates
            // pass, working on Hlates2AM and written to latesPM.
            if (Hlates2AM > 0)
            {
                if (FT == true && HND > 0)
                {
                    // This is the last draw on the budget. Whatever HND remains after this is
                    // written to XTI.
                    if (HND >= Hlates2AM)
                    {
                        HND -= Hlates2AM;
                        Hlates2AM = 0;
                    }
                    else
                    {
                        Hlates2AM -= HND;
                        HND = 0;
                    }
                }
                if (offsetLateToXOT && grid.Columns["XOT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) > 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) >= Hlates2AM)
                    {
                        grid.Columns["XOT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString()) - Hlates2AM;
                        Hlates2AM = 0;
                    }
                    else
                    {
                        Hlates2AM -= ecExtender.ecToNumber<decimal>(grid.Columns["XOT"].Value.ToString());
                        grid.Columns["XOT"].Value = 0;
                    }
                }
                if (offsetLateToOT)
                {
                    // With no remaining-hours check here, an amount already at zero passes through
                    // the OT step and deducts 0.
                    if (grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= Hlates2AM)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - Hlates2AM;
                            Hlates2AM = 0;
                        }
                        else
                        {
                            Hlates2AM -= ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                        }
                    }
                    // OTND covers what OT could not, and the covered hours move into ND.
                    if (Hlates2AM > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= 0)
                    {
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= Hlates2AM)
                        {
                            grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - Hlates2AM;
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + Hlates2AM;
                            Hlates2AM = 0;
                        }
                        else
                        {
                            Hlates2AM -= ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OTND"].Value = 0;
                        }
                    }
                }
                // RT is used last under the late RT flag.
                if (offsetLateToRT && Hlates2AM > 0 && grid.Columns["RT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= 0)
                {
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) >= Hlates2AM)
                    {
                        grid.Columns["RT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString()) - Hlates2AM;
                        Hlates2AM = 0;
                    }
                    else
                    {
                        Hlates2AM -= ecExtender.ecToNumber<decimal>(grid.Columns["RT"].Value.ToString());
                        grid.Columns["RT"].Value = 0;
                    }
                }
                if (Hlates2AM < 0) Hlates2AM = 0;
                // Writes the PM lates left after all the enabled pools.
                grid.Columns["latesPM"].Value = Hlates2AM;
            }
            // Unless both undertime OT and RT flags are set, ND is lowered by the night undertime
            // still left after the passes, floored at zero. For example, ND 3 with 1 hour of PM
            // night undertime left gives ND 2, and ND 0.5 gives 0.
            if ((offsetUndertimeToOT == false || offsetUndertimeToRT == false) && (HundertimePMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0))
            {
                if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HundertimePMND) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HundertimePMND; else grid.Columns["ND"].Value = 0;
            }
            // The same adjustment runs for the AM night undertime left. It acts on ND as already
            // lowered by the PM adjustment above.
            if ((offsetUndertimeToOT == false || offsetUndertimeToRT == false) && (HundertimeAMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0))
            {
                if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HundertimeAMND) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HundertimeAMND; else grid.Columns["ND"].Value = 0;
            }
            // For night lates, the late OT and RT flags decide whether ND is lowered by the AM
            // night lates left, floored at zero.
            if ((offsetLateToOT == false || offsetLateToRT == false) && (HlatesAMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0))
            {
                if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HlatesAMND) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HlatesAMND; else grid.Columns["ND"].Value = 0;
            }
            // The last ND adjustment uses the PM night lates left. The four adjustments run in
            // sequence, each on ND as the previous one left it.
            if ((offsetLateToOT == false || offsetLateToRT == false) && (HlatesPMND > 0 && grid.Columns["ND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= 0))
            {
                if (ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) >= HlatesPMND) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - HlatesPMND; else grid.Columns["ND"].Value = 0;
            }
            // Writes back the budget left after every pass that drew on it. This value replaces
            // whatever XTI held before, including anything written during the PM night pass.
            grid.Columns["XTI"].Value = HND;
            // The lead-day offset runs last, so it sees every pool, late and undertime cell as
            // updated above. It receives only the RT and OT flags, not the XOT flags.
            OffsetLatesAndUndertimeLeadDay(grid, offsetLateToRT, offsetLateToOT, offsetUndertimeToRT, offsetUndertimeToOT);
        }
    }
}
