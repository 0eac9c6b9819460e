/*
 * Takes the late and undertime hours of one payroll row in a C1TrueDBGrid and offsets them against
 * the credit hours in the same row's L_OTND, L_ND, L_OT and L_RT columns, writing every change
 * straight back into the grid. The single method runs a fixed series of blocks: ND undertime (PM,
 * then AM), plain undertime (PM, then AM), ND lates (AM, then PM), and plain lates (AM, then PM).
 * The credit columns are shared, so each block can only draw on what the earlier blocks left. Four
 * flags decide whether lates and undertime may be offset against overtime and against RT. A
 * closing recount takes any uncovered ND hours out of L_ND. It then caps L_OTND, L_OT and L_RT at
 * the row's OTND, OT and RT columns.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Document;
using C1.Win.C1Input;
using C1.Win.C1Preview;
using C1.Win.C1TrueDBGrid;
using C1.Win.FlexGrid;
using C1.Win.FlexReport;
using System.Data.SqlClient;
using C1.C1Report;
using C1.C1Preview;
using C1.Win.FlexReport.Serialization;
using Evaluant.Calculator;
using Microsoft.VisualBasic;
using static GarreNia.Misc.PIS_CommonClass;

namespace GarreNia
{
    partial class Payroll
    {
        #region Offsetting
        /// <summary>
        /// All input and output goes through grid.Columns[...].Value, and nothing is returned. The
        /// two late flags and the two undertime flags are independent of each other. The to-OT flag
        /// also gates the draw from L_ND in the ND blocks. If NoLateAndUndertime is true, all eight
        /// amounts start at zero and no offset block runs. In that case only the L_OTND carry-over
        /// and the OT and RT caps at the end can change the row.
        /// </summary>
        private static void OffsetLatesAndUndertimeLeadDay(C1TrueDBGrid grid, Boolean offsetLateToRT, Boolean offsetLateToOT, Boolean offsetUndertimeToRT, Boolean offsetUndertimeToOT)
        {
            #region Variable Declaration

            Decimal span = grid.Columns["XTI"].Value.ToString().ecToNumber<decimal>();
            Boolean isFT = grid.Columns["FT"].Value.ToString().ecToBool();
            Decimal undertimePM = 0;
            // Each of the eight amounts follows the same rule. It is zero when the row is flagged
            // NoLateAndUndertime or its column is null, and otherwise it is the column value
            // converted with ecToNumber. From here on these locals, not the grid, carry the
            // amounts, and a column is rewritten only if the block for that amount runs.
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_UndertimePM"].Value != null)
            {
                undertimePM = grid.Columns["L_UndertimePM"].Value.ToString().ecToNumber<decimal>();
            }

            // The ND part of PM undertime is held apart from plain PM undertime. The ND block
            // below lowers both by the hours it covers.
            Decimal undertimePMND = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_UndertimePMND"].Value != null)
            {
                undertimePMND = grid.Columns["L_UndertimePMND"].Value.ToString().ecToNumber<decimal>();
            }

            Decimal undertimeAM = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_UndertimeAM"].Value != null)
            {
                undertimeAM = grid.Columns["L_UndertimeAM"].Value.ToString().ecToNumber<decimal>();
            }

            Decimal undertimeAMND = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_UndertimeAMND"].Value != null)
            {
                undertimeAMND = grid.Columns["L_UndertimeAMND"].Value.ToString().ecToNumber<decimal>();
            }

            // Lates are loaded the same way as undertime. The late blocks run after all four
            // undertime blocks, so lates can only use the credit that undertime has left.
            Decimal latesPMND = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_LatesPMND"].Value != null)
            {
                latesPMND = grid.Columns["L_LatesPMND"].Value.ToString().ecToNumber<decimal>();
            }

            Decimal latesPM = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_LatesPM"].Value != null)
            {
                latesPM = grid.Columns["L_LatesPM"].Value.ToString().ecToNumber<decimal>();
            }

            Decimal latesAMND = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_LatesAMND"].Value != null)
            {
                latesAMND = grid.Columns["L_LatesAMND"].Value.ToString().ecToNumber<decimal>();
            }

            Decimal latesAM = 0;
            if (!grid.Columns["NoLateAndUndertime"].Value.ToString().ecToBool()
                && grid.Columns["L_LatesAM"].Value != null)
            {
                latesAM = grid.Columns["L_LatesAM"].Value.ToString().ecToNumber<decimal>();
            }

            #endregion
            #region Offset Undertime PM to RT, OT, ND
            // Runs only when there is afternoon ND undertime. Credit is drawn in a fixed order:
            // L_OTND, then L_ND and L_OT (all under the to-OT flag), then L_RT (under the to-RT
            // flag). Each draw from L_OTND, L_OT or L_RT also lowers plain undertimePM by the same
            // hours, floored at zero. That leaves less for the plain PM block further down.
            if (undertimePMND > 0)
            {
                // undertimeReal tracks the ND shortfall still uncovered, including hours covered
                // from L_ND. Step 3 uses it as an upper bound on the ND undertime that gets
                // stored.
                decimal undertimeReal = undertimePMND;

                // 1. To OT
                if (offsetUndertimeToOT)
                {
                    // In this PM block L_OTND must be strictly positive to be used. The other ND
                    // blocks also accept zero, which changes nothing because a zero column
                    // supplies no hours.
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() > 0)
                    {
                        // Full cover: with L_OTND at 3 and ND undertime at 2, L_OTND drops to 1
                        // and the ND undertime is cleared. Partial cover (else branch): with
                        // L_OTND at 0.5 and ND undertime at 2, the ND undertime becomes 1.5, plain
                        // undertimePM falls by 0.5 and L_OTND is emptied to 0.
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= undertimePMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - undertimePMND;
                            // Plain PM undertime shrinks by the hours just covered. If it was no
                            // larger than those hours it is set to zero, so it never turns
                            // negative.
                            if (undertimePM > undertimePMND)
                            {
                                undertimePM -= undertimePMND;
                            }
                            else
                            {
                                undertimePM = 0;
                            }
                            undertimePMND = 0;
                        }
                        else
                        {
                            // Plain undertime is reduced by the whole L_OTND balance, because in
                            // this branch that balance is the number of hours covered.
                            if (undertimePM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                            {
                                undertimePM -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                undertimePM = 0;
                            }
                            // This reads L_OTND before the next line zeroes it, so the two lines
                            // must stay in this order.
                            undertimePMND -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                    // 1.1 Remaining Full Day
                    // Offset from OT ND
                    undertimeReal = undertimePMND;
                    // The L_ND draw lowers only undertimeReal, not undertimePMND or undertimePM.
                    // The full ND amount therefore still counts for the L_OT and L_RT draws, and
                    // step 3 then cuts the stored value down to undertimeReal. Example: ND
                    // undertime 1.5 with L_ND at 1 leaves L_ND at 0 and undertimeReal at 0.5.
                    if (undertimePMND > 0 && grid.Columns["L_ND"].Value != null && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() > 0)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= undertimePMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - undertimePMND;
                            undertimeReal = 0;
                        }
                        else
                        {
                            // A partial cover leaves undertimeReal as the part that L_ND could not
                            // meet.
                            undertimeReal = undertimePMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    // Draws from L_OT against the full ND amount still open. A full cover clears
                    // the ND amount, undertimeReal and the matching plain undertime. A partial
                    // cover lowers all three by L_OT. If L_ND has already reduced undertimeReal,
                    // this can push it below zero, and step 3 floors that with Math.Max.
                    if (undertimePMND > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() > 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= undertimePMND)
                        {
                            // L_OT keeps whatever exceeds the ND undertime. With L_OT at 2 and ND
                            // undertime at 0.5, L_OT ends at 1.5.
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - undertimePMND;
                            if (undertimePM > undertimePMND)
                            {
                                undertimePM -= undertimePMND;
                            }
                            else
                            {
                                undertimePM = 0;
                            }
                            undertimePMND = 0;
                            undertimeReal = 0;
                        }
                        else
                        {
                            if (undertimePM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                            {
                                undertimePM -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                undertimePM = 0;
                            }

                            // Reads L_OT three times before it is zeroed, so the zeroing must stay
                            // last.
                            undertimePMND -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            undertimeReal -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                // 2. To RT (ND Late)
                if (offsetUndertimeToRT
                    && undertimePMND > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() > 0)
                {
                    // Reached only with the to-RT flag, after the OT draws, while ND undertime is
                    // still open and L_RT holds positive hours. It uses the same full-or-partial
                    // pattern as the L_OT draw and cuts undertimePMND, undertimeReal and plain
                    // undertimePM together.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= undertimePMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - undertimePMND;
                        if (undertimePM > undertimePMND)
                        {
                            undertimePM -= undertimePMND;
                        }
                        else
                        {
                            undertimePM = 0;
                        }
                        undertimePMND = 0;
                        undertimeReal = 0;
                    }
                    else
                    {
                        // With L_RT at 1 and ND undertime at 1.5, plain undertime drops by 1, ND
                        // undertime becomes 0.5 and L_RT becomes 0.
                        if (undertimePM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                        {
                            undertimePM -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        }
                        else
                        {
                            undertimePM = 0;
                        }

                        undertimePMND -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        undertimeReal -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }
                // 3. Remaining
                if (undertimePMND < 0)
                {
                    // A negative ND amount is floored at zero. Only otherwise is the amount capped
                    // at undertimeReal, and that cap is itself floored at zero.
                    undertimePMND = 0;
                }
                else if (undertimeReal < undertimePMND)
                {
                    // Worked case with to-OT on and to-RT off: ND 2, plain 3, L_OTND 0.5, L_ND 1,
                    // L_OT 0. L_OTND leaves ND at 1.5 and plain at 2.5. L_ND takes 1, so
                    // undertimeReal is 0.5. L_OT is zero and is skipped. Here ND is capped from
                    // 1.5 to 0.5, and plain stays 2.5.
                    undertimePMND = Math.Max(undertimeReal, 0);
                }

                // The ND and plain PM undertime columns are rewritten only inside this block. A
                // row with no PM ND undertime keeps the values it was read with.
                grid.Columns["L_UndertimePMND"].Value = undertimePMND;

                if (undertimePM < 0)
                {
                    undertimePM = 0;
                }

                grid.Columns["L_UndertimePM"].Value = undertimePM;
            }
            #endregion
            #region Offset Undertime AM to RT, OT, ND
            // Same steps as the PM ND block, applied to the morning amounts. This block sees
            // L_OTND, L_ND, L_OT and L_RT after the PM block has drawn on them. Its guards accept
            // a zero credit column: the partial branch then runs but subtracts nothing and
            // rewrites the column as 0.
            if (undertimeAMND > 0)
            {
                decimal undertimeReal = undertimeAMND;

                // 1. To OT
                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= undertimeAMND)
                        {
                            // Full cover from L_OTND also clears plain AM undertime when that was
                            // no larger than the ND part.
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - undertimeAMND;
                            if (undertimeAM > undertimeAMND)
                            {
                                undertimeAM -= undertimeAMND;
                            }
                            else
                            {
                                undertimeAM = 0;
                            }
                            undertimeAMND = 0;
                        }
                        else
                        {
                            if (undertimeAM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                            {
                                undertimeAM -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                undertimeAM = 0;
                            }
                            undertimeAMND -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                    // 1.1 Remaining Full Day
                    // Offset from OT ND
                    undertimeReal = undertimeAMND;
                    // As in the PM block, the L_ND draw changes only undertimeReal. undertimeAMND
                    // keeps its value for the L_OT and RT draws that follow.
                    if (undertimeAMND > 0 && grid.Columns["L_ND"].Value != null && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= undertimeAMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - undertimeAMND;
                            undertimeReal = 0;
                        }
                        else
                        {
                            undertimeReal = undertimeAMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    // A partial draw here lowers undertimeAMND and undertimeReal by the same L_OT
                    // hours. If L_ND has already lowered undertimeReal, the step 3 cap then holds
                    // the stored ND below what L_OT alone would leave.
                    if (undertimeAMND > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= undertimeAMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - undertimeAMND;
                            if (undertimeAM > undertimeAMND)
                            {
                                undertimeAM -= undertimeAMND;
                            }
                            else
                            {
                                undertimeAM = 0;
                            }
                            undertimeAMND = 0;
                            undertimeReal = 0;
                        }
                        else
                        {
                            if (undertimeAM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                            {
                                undertimeAM -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                undertimeAM = 0;
                            }

                            undertimeAMND -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            undertimeReal -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                // 2. To RT (ND Late)
                if (offsetUndertimeToRT
                    && undertimeAMND > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    // When L_RT covers everything, undertimeReal is cleared, so the stored ND
                    // undertime becomes zero no matter what L_ND contributed earlier.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= undertimeAMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - undertimeAMND;
                        if (undertimeAM > undertimeAMND)
                        {
                            undertimeAM -= undertimeAMND;
                        }
                        else
                        {
                            undertimeAM = 0;
                        }
                        undertimeAMND = 0;
                        undertimeReal = 0;
                    }
                    else
                    {
                        if (undertimeAM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                        {
                            undertimeAM -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        }
                        else
                        {
                            undertimeAM = 0;
                        }

                        undertimeAMND -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        undertimeReal -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }
                // 3. Remaining
                if (undertimeAMND < 0)
                {
                    undertimeAMND = 0;
                }
                // Unlike the PM block, the undertimeReal cap also applies after a zero floor. The
                // capped value never goes below zero.
                if (undertimeReal < undertimeAMND)
                {
                    undertimeAMND = Math.Max(undertimeReal, 0);
                }

                // Plain AM undertime is written after its floor, so the column never receives a
                // negative value from this block.
                grid.Columns["L_UndertimeAMND"].Value = undertimeAMND;

                if (undertimeAM < 0)
                {
                    undertimeAM = 0;
                }

                grid.Columns["L_UndertimeAM"].Value = undertimeAM;
            }
            #endregion
            #region Offset Undertime PM to OT with ND Consideration
            // Offsets the plain PM undertime left after the ND block, in the order L_OT, L_OTND,
            // L_RT. Unlike the ND blocks, L_OT is tried before L_OTND. Every hour taken from
            // L_OTND is added to L_ND, so the total across the two columns stays the same.
            if (undertimePM > 0)
            {
                if (offsetUndertimeToOT)
                {
                    if (undertimePM > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        // Example: undertime 2.5, L_OT 1, L_OTND 3, L_ND 0. L_OT covers 1 and is
                        // emptied, leaving 1.5. L_OTND then covers the rest and ends at 1.5, while
                        // L_ND rises to 1.5.
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= undertimePM)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - undertimePM;
                            undertimePM = 0;
                        }
                        else
                        {
                            undertimePM = undertimePM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }

                    if (undertimePM > 0 && grid.Columns["L_OTND"].Value != null && grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= undertimePM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - undertimePM;
                            // The hours removed from L_OTND are added to L_ND in the same step.
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + undertimePM;
                            undertimePM = 0;
                        }
                        else
                        {
                            undertimePM = undertimePM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            // Zeroing comes last because the two lines before it both read the
                            // hours that L_OTND held.
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                }

                // The RT draw does not depend on the to-OT flag. With to-OT off, the whole plain
                // undertime goes straight to L_RT.
                if (offsetUndertimeToRT
                    && undertimePM > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= undertimePM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - undertimePM;
                        undertimePM = 0;
                    }
                    else
                    {
                        // With L_RT at 1 and undertime at 1.5, L_RT is emptied and 0.5 undertime
                        // remains to be written back.
                        undertimePM = undertimePM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (undertimePM < 0)
                {
                    undertimePM = 0;
                }

                // Written back only when plain PM undertime was positive, either as loaded or as
                // left over from the ND block.
                grid.Columns["L_UndertimePM"].Value = undertimePM;
            }
            #endregion
            #region Offset Undertime AM to OT with ND Consideration
            // Same order and rules as the plain PM block, drawing on what that block left in L_OT,
            // L_OTND and L_RT.
            if (undertimeAM > 0)
            {
                if (offsetUndertimeToOT)
                {
                    if (grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (undertimeAM > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                        {
                            if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= undertimeAM)
                            {
                                grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - undertimeAM;
                                undertimeAM = 0;
                            }
                            else
                            {
                                undertimeAM = undertimeAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                                grid.Columns["L_OT"].Value = 0;
                            }
                        }
                    }

                    // Hours moved out of L_OTND go into L_ND, as in the PM block. Together these
                    // two blocks can raise L_ND above what the ND blocks left in it.
                    if (undertimeAM > 0 && grid.Columns["L_OTND"].Value != null && grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= undertimeAM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - undertimeAM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + undertimeAM;
                            undertimeAM = 0;
                        }
                        else
                        {
                            undertimeAM = undertimeAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                }

                if (offsetUndertimeToRT
                    && undertimeAM > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    // With both undertime flags off, only the floor and the write-back run, and
                    // the loaded value is stored again.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= undertimeAM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - undertimeAM;
                        undertimeAM = 0;
                    }
                    else
                    {
                        undertimeAM = undertimeAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (undertimeAM < 0)
                {
                    undertimeAM = 0;
                }

                grid.Columns["L_UndertimeAM"].Value = undertimeAM;
            }
            #endregion
            #region Offset Late AM to RT, OT, ND
            // Morning ND lates are offset with the same steps as ND undertime, but gated by the
            // late flags. They see only the credit left after all four undertime blocks. Lates
            // handle AM before PM, the reverse of the undertime order.
            if (latesAMND > 0)
            {
                // lateReal tracks how much late ND is still uncovered and caps the stored AM late
                // ND, so hours drawn from L_ND reduce it.
                decimal lateReal = latesAMND;
                // 1. To OT
                if (offsetLateToOT)
                {
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        // With L_OTND at 2 and late ND at 0.5, a full cover leaves L_OTND at 1.5,
                        // clears late ND, and lowers plain late AM by 0.5 or to zero.
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= latesAMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - latesAMND;
                            if (latesAM > latesAMND)
                            {
                                latesAM -= latesAMND;
                            }
                            else
                            {
                                latesAM = 0;
                            }
                            latesAMND = 0;
                        }
                        else
                        {
                            if (latesAM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                            {
                                latesAM -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                latesAM = 0;
                            }
                            latesAMND -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                    // 1.1 Remaining Full Day
                    // Offset from OT ND
                    lateReal = latesAMND;
                    // The L_ND draw changes only lateReal. latesAMND keeps its value for the L_OT
                    // and L_RT draws.
                    if (latesAMND > 0 && grid.Columns["L_ND"].Value != null && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= latesAMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - latesAMND;
                            lateReal = 0;
                        }
                        else
                        {
                            lateReal = latesAMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (latesAMND > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= latesAMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - latesAMND;
                            if (latesAM > latesAMND)
                            {
                                latesAM -= latesAMND;
                            }
                            else
                            {
                                latesAM = 0;
                            }
                            latesAMND = 0;
                            lateReal = 0;
                        }
                        else
                        {
                            if (latesAM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                            {
                                latesAM -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                latesAM = 0;
                            }

                            // lateReal falls by the same L_OT hours as latesAMND. After an L_ND
                            // draw this can take it below zero, and the Math.Max cap later floors
                            // that.
                            latesAMND -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            lateReal -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                // 2. To RT (ND Late)
                if (offsetLateToRT
                    && latesAMND > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    // Under the to-RT flag, L_RT covers any ND late still open after the OT draws.
                    // Plain late AM is cut by the same hours.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= latesAMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - latesAMND;
                        if (latesAM > latesAMND)
                        {
                            latesAM -= latesAMND;
                        }
                        else
                        {
                            latesAM = 0;
                        }
                        latesAMND = 0;
                        lateReal = 0;
                    }
                    else
                    {
                        if (latesAM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                        {
                            latesAM -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        }
                        else
                        {
                            latesAM = 0;
                        }

                        latesAMND -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        lateReal -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                // 4. Remaining
                if (latesAMND < 0)
                {
                    latesAMND = 0;
                }

                // Example with to-OT on and to-RT off: late ND 1, L_OTND 0, L_ND 0.75, L_OT 0.
                // lateReal ends at 0.25, so 1 is stored as 0.25 and L_ND ends at 0.
                if (lateReal < latesAMND)
                {
                    latesAMND = Math.Max(lateReal, 0);
                }

                grid.Columns["L_LatesAMND"].Value = latesAMND;

                if (latesAM < 0)
                {
                    latesAM = 0;
                }

                grid.Columns["L_LatesAM"].Value = latesAM;
            }

            #endregion
            #region Offset Late PM to RT, OT, ND
            // Afternoon ND lates go through the same steps as morning ND lates, drawing on the
            // credit those have left.
            if (latesPMND > 0)
            {
                decimal lateReal = latesPMND;

                if (offsetLateToOT && latesPMND > 0)
                {
                    // 1.1 Remaining Half Day
                    // Offset from OT
                    if (grid.Columns["L_OTND"].Value != null &&
                        grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        // Full cover clears the ND late and lowers plain late PM by the same
                        // hours. A partial cover lowers both by the L_OTND balance.
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= latesPMND)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - latesPMND;
                            if (latesPM > latesPMND)
                            {
                                latesPM -= latesPMND;
                            }
                            else
                            {
                                latesPM = 0;
                            }
                            latesPMND = 0;
                        }
                        else
                        {
                            if (latesPM > grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>())
                            {
                                latesPM -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                latesPM = 0;
                            }
                            latesPMND -= grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                    // 1.1 Remaining Full Day
                    // Offset from OT ND
                    lateReal = latesPMND;
                    if (latesPMND > 0 && grid.Columns["L_ND"].Value != null && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= latesPMND)
                        {
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - latesPMND;
                            lateReal = 0;
                        }
                        else
                        {
                            // Partial cover from L_ND leaves latesPMND as it was for the L_OT
                            // draw, and records the uncovered part in lateReal.
                            lateReal = latesPMND - grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = 0;
                        }
                    }

                    if (latesPMND > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= latesPMND)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - latesPMND;
                            if (latesPM > latesPMND)
                            {
                                latesPM -= latesPMND;
                            }
                            else
                            {
                                latesPM = 0;
                            }
                            latesPMND = 0;
                            lateReal = 0;
                        }
                        else
                        {
                            if (latesPM > grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>())
                            {
                                latesPM -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            }
                            else
                            {
                                latesPM = 0;
                            }

                            latesPMND -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            lateReal -= grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }
                }

                // Needs only offsetLateToRT. With to-OT off, afternoon ND lates go straight to
                // L_RT and lateReal stays at the full loaded amount.
                if (offsetLateToRT
                    && latesPMND > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= latesPMND)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - latesPMND;
                        if (latesPM > latesPMND)
                        {
                            latesPM -= latesPMND;
                        }
                        else
                        {
                            latesPM = 0;
                        }
                        latesPMND = 0;
                        lateReal = 0;
                    }
                    else
                    {
                        if (latesPM > grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>())
                        {
                            latesPM -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        }
                        else
                        {
                            latesPM = 0;
                        }

                        latesPMND -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        lateReal -= grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (latesPMND < 0)
                {
                    latesPMND = 0;
                }
                if (lateReal < latesPMND)
                {
                    latesPMND = Math.Max(lateReal, 0);
                }

                // latesPMND is written after the floor and the cap. The recount below then uses
                // this same residual value.
                grid.Columns["L_LatesPMND"].Value = latesPMND;

                if (latesPM < 0)
                {
                    latesPM = 0;
                }

                grid.Columns["L_LatesPM"].Value = latesPM;
            }
            #endregion
            #region Offset Lates AM to OT with ND Consideration
            // Offsets the plain morning lates left after the ND late block, in the order L_OT,
            // L_OTND, L_RT. Each hour taken from L_OTND is again moved into L_ND.
            if (latesAM > 0)
            {
                if (offsetLateToOT)
                {
                    if (latesAM > 0 && grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= latesAM)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - latesAM;
                            latesAM = 0;
                        }
                        else
                        {
                            latesAM = latesAM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }

                    // Example: late 1, L_OTND 0.25, L_ND 2. L_OTND is emptied, L_ND becomes 2.25,
                    // and 0.75 of the late is passed on to L_RT.
                    if (latesAM > 0 && grid.Columns["L_OTND"].Value != null && grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= latesAM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - latesAM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + latesAM;
                            latesAM = 0;
                        }
                        else
                        {
                            latesAM = latesAM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT
                    && latesAM > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    // L_RT absorbs what the OT columns could not cover. Whatever L_RT cannot cover
                    // is stored back as L_LatesAM.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= latesAM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - latesAM;
                        latesAM = 0;
                    }
                    else
                    {
                        latesAM = latesAM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (latesAM < 0)
                {
                    latesAM = 0;
                }

                grid.Columns["L_LatesAM"].Value = latesAM;
            }
            #endregion
            #region Offset Lates PM to OT with ND Consideration
            // The last block to draw on the shared credit columns. Plain afternoon lates get only
            // what every earlier block left in L_OT, L_OTND and L_RT.
            if (latesPM > 0)
            {
                if (offsetLateToOT)
                {
                    if (grid.Columns["L_OT"].Value != null && grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() >= latesPM)
                        {
                            grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() - latesPM;
                            latesPM = 0;
                        }
                        else
                        {
                            latesPM = latesPM - grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OT"].Value = 0;
                        }
                    }

                    if (latesPM > 0 && grid.Columns["L_OTND"].Value != null && grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= 0)
                    {
                        if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() >= latesPM)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() - latesPM;
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + latesPM;
                            latesPM = 0;
                        }
                        else
                        {
                            // Here L_ND is raised before the late amount is reduced. The order has
                            // no effect, because both lines read L_OTND before it is zeroed.
                            grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            latesPM = latesPM - grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                            grid.Columns["L_OTND"].Value = 0;
                        }
                    }
                }

                if (offsetLateToRT
                    && latesPM > 0
                    && grid.Columns["L_RT"].Value != null
                    && grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= 0)
                {
                    // Full cover lowers L_RT by the late hours. Partial cover empties L_RT and
                    // leaves the rest as the stored PM late.
                    if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() >= latesPM)
                    {
                        grid.Columns["L_RT"].Value = grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() - latesPM;
                        latesPM = 0;
                    }
                    else
                    {
                        latesPM = latesPM - grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>();
                        grid.Columns["L_RT"].Value = 0;
                    }
                }

                if (latesPM < 0)
                {
                    latesPM = 0;
                }

                grid.Columns["L_LatesPM"].Value = latesPM;
            }
            #endregion

            #region Recount Night Differential
            // Each residual ND amount has already been floored and capped by its block. If a block
            // never ran, its local still holds the loaded value, which is zero or less, so this
            // test fails. When either undertime flag is off, any ND undertime still open is taken
            // out of L_ND, floored at zero. With both flags on, this step is skipped.
            if ((!offsetUndertimeToOT
                || !offsetUndertimeToRT)
                && undertimePMND > 0
                && grid.Columns["L_ND"].Value != null
                && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
            {
                // Example: L_ND at 1 with 1.5 of ND undertime left sets L_ND to 0, not -0.5.
                if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= undertimePMND)
                    grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - undertimePMND;
                else
                    grid.Columns["L_ND"].Value = 0;
            }

            // Runs after the PM recount on the same L_ND, so the two undertime residuals are
            // subtracted one after the other.
            if ((!offsetUndertimeToOT
                || !offsetUndertimeToRT)
                && undertimeAMND > 0
                && grid.Columns["L_ND"].Value != null
                && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
            {
                if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= undertimeAMND)
                    grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - undertimeAMND;
                else
                    grid.Columns["L_ND"].Value = 0;
            }

            // The ND late residuals are recounted the same way under the late flags, after the
            // undertime residuals. L_ND may already be lowered or at zero by this point.
            if ((!offsetLateToOT
                || !offsetLateToRT)
                && latesAMND > 0
                && grid.Columns["L_ND"].Value != null
                && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
            {
                if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= latesAMND)
                    grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - latesAMND;
                else
                    grid.Columns["L_ND"].Value = 0;
            }

            if ((!offsetLateToOT
                || !offsetLateToRT)
                && latesPMND > 0
                && grid.Columns["L_ND"].Value != null
                && grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= 0)
            {
                if (grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() >= latesPMND)
                    grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() - latesPMND;
                else
                    grid.Columns["L_ND"].Value = 0;
            }

            // When L_OTND ends above the row's OTND column, its whole value is added to both L_ND
            // and L_OT, and then L_OTND is reset to OTND. Example: L_OTND 2, OTND 1.5, L_OT 3,
            // L_ND 0.5 gives L_ND 2.5, L_OT 5 and L_OTND 1.5. The OT cap below may then cut L_OT.
            if (grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>() > grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>())
            {
                grid.Columns["L_ND"].Value = grid.Columns["L_ND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                grid.Columns["L_OT"].Value = grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() + grid.Columns["L_OTND"].Value.ToString().ecToNumber<decimal>();
                // L_OTND takes the OTND column's value object as it stands, not a converted
                // number.
                grid.Columns["L_OTND"].Value = grid.Columns["OTND"].Value;
            }

            #endregion
            #region Recount Overtime
            // Caps L_OT at the row's OT column. This runs after the L_OTND carry-over, so in the
            // example above L_OT 5 with OT 4 ends at 4. Only an upper cap is applied, and a lower
            // L_OT stays as the offsets left it.
            if (grid.Columns["L_OT"].Value.ToString().ecToNumber<decimal>() > grid.Columns["OT"].Value.ToString().ecToNumber<decimal>())
            {
                grid.Columns["L_OT"].Value = grid.Columns["OT"].Value;
            }
            #endregion
            #region Recount Restday
            // Same upper cap for L_RT against RT. The offset blocks only ever lower L_RT, so this
            // changes it only when L_RT already exceeded RT on entry.
            if (grid.Columns["L_RT"].Value.ToString().ecToNumber<decimal>() > grid.Columns["RT"].Value.ToString().ecToNumber<decimal>())
            {
                grid.Columns["L_RT"].Value = grid.Columns["RT"].Value;
            }
            #endregion
        }
        #endregion
    }
}
