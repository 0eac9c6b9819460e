/*
 * Works out undertime, late and night-window hours for the current row of a C1TrueDBGrid
 * timesheet, and offsets and rounds them. The public ComputeUndertime reads the AM and PM actual
 * and scheduled time-outs as hour values, with -1 for a blank, and calls the ref overload once per
 * period. That overload either takes undertime from a rule row in the DataView that matches the
 * shift and time-out, or derives it from schedule minus actual. It then writes the totals back to
 * the grid. Other helpers keep the part of the hours that falls between 22 and 6, round fractions
 * through tables keyed by RoundOffKey, find the first recorded time-in, and fill Absences when no
 * time is logged. State passes through cells of the grid's current row and through ref
 * accumulators, and each lookup overwrites the RowFilter of the view it is given.
 */
using System;
using System.Data;
using System.Linq;

namespace GarreNia
{
    internal partial class Payroll
    {

        /// <summary>
        /// Writes undertimeAm and undertimePm for the grid's current row. Both totals start at 0,
        /// so a row with no usable time-outs gets zeros written back. When IsUndertimeNotPossible
        /// returns true, the method returns before any cell is written.
        /// </summary>
        public static void ComputeUndertime(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataView dv, bool showError = false)
        {
            decimal accumUndertimeAM = 0, accumUndertimePM = 0;
            decimal schTimeOut;

            if (IsUndertimeNotPossible(grid))
                return;

            int TimeOutAMLen = grid.Columns["TimeOutAM"].Value.ToString().Length;
            var timeOutValueAM = grid.Columns["TimeOutAM"].Value.ToString();

            // -1 marks a missing time-out. Later checks test it with >= 0 or > 0, so a blank
            // time-out never reaches the arithmetic.
            decimal actualTimeOut = -1;

            if (TimeOutAMLen > 0)
                actualTimeOut = TimeValue(timeOutValueAM, grid.Columns["TimeOutAM"].DataType.ToString());

            var schTimeOutAMValue = grid.Columns["SchTimeOutAM"].Value.ToString();

            schTimeOut = -1;

            if (schTimeOutAMValue.Length > 0)
                schTimeOut = TimeValue(schTimeOutAMValue, grid.Columns["SchTimeOutAM"].DataType.ToString());

            // AM undertime is computed only when both the actual and the scheduled AM time-out are
            // present. The filter is cleared first so that the overload starts from the full rule
            // view.
            if (TimeOutAMLen > 0)
            {
                if (schTimeOutAMValue.Length > 0)
                {
                    string currTimeKey = grid.Columns["TimeShiftID"].Value.ToString();
                    dv.RowFilter = "";

                    ComputeUndertime(grid, dv, ref accumUndertimeAM, ref accumUndertimePM, actualTimeOut, schTimeOut, "AM", showError);
                }
            }


            // The PM side uses the same -1 convention for blank actual and scheduled time-outs.
            var TimeOutPMValue = grid.Columns["TimeOutPM"].Value.ToString();
            int TimeOutPMLen = TimeOutPMValue.Length;
            decimal actualTimeOutPM = -1;
            if (TimeOutPMLen > 0)
                actualTimeOutPM = TimeValue(TimeOutPMValue, grid.Columns["TimeOutPM"].DataType.ToString());
            var schTimeOutValuePM = grid.Columns["SchTimeOutPM"].Value.ToString();

            decimal schTimeOutPM = -1;

            if (schTimeOutValuePM.Length > 0)
                schTimeOutPM = TimeValue(schTimeOutValuePM, grid.Columns["SchTimeOutPM"].DataType.ToString());

            // With no PM time-out, the single TimeOut column is used instead. This lets a day with
            // one punch-out still reach the PM branch below.
            if (TimeOutPMLen == 0)
            {

                TimeOutPMValue = grid.Columns["TimeOut"].Value.ToString();
                actualTimeOutPM = -1;
                if (TimeOutPMValue.Length > 0)
                    actualTimeOutPM = TimeValue(TimeOutPMValue, grid.Columns["TimeOut"].DataType.ToString());
            }

            // Runs only when a PM-side time-out exists, the PM schedule is present, and that
            // time-out differs from the AM time-out value, so a punch already charged to AM is not
            // charged again.
            if (actualTimeOutPM > 0 && actualTimeOut != actualTimeOutPM && schTimeOutPM >= 0)
            {
                dv.RowFilter = "";

                // The original time-in anchors the overnight test in ActualTimeIsGreaterThanSch.
                var oriTimeIn = GetOriginalTimeIn(grid);
                //COMPUTE TIME OUT AM CONSIDERING AS AM SHIFT - ACCOMODATES NO BREAK WORK WHERE ACTUAL TIME OUT IS IN PM
                if (TimeOutPMLen == 0 && schTimeOut >= 0 && !ActualTimeIsGreaterThanSch(actualTimeOutPM, schTimeOut, oriTimeIn))
                {
                    // When the fallback TimeOut is not past the AM schedule, it is charged as AM
                    // undertime; otherwise the PM schedule is used. Example: AM schedule 12,
                    // TimeOut 11.5, time-in 8 gives 3.5 elapsed hours, which is not past 12, so
                    // with no matching rule 0.5 goes to AM.
                    ComputeUndertime(grid, dv, ref accumUndertimeAM, ref accumUndertimePM, actualTimeOutPM, schTimeOut, "AM", showError);
                }
                else
                    ComputeUndertime(grid, dv, ref accumUndertimeAM, ref accumUndertimePM, actualTimeOutPM, schTimeOutPM, "PM", showError);
            }

            // Both cells are written even when the totals are zero, which replaces any earlier
            // values.
            grid.Columns["undertimeAm"].Value = accumUndertimeAM;
            grid.Columns["undertimePm"].Value = accumUndertimePM;
        }

        /// <summary>
        /// Takes undertime from one of two sources. If a rule row matches the shift with
        /// actualTimeOut inside its TimeOutFr to TimeOutTo band, and the row's Computation cell is
        /// "T", the rule's fields are added to the accumulators. Otherwise, when both times are
        /// present, the gap between schedule and actual replaces the accumulator named by
        /// timeOutPeriod. If neither path applies, nothing changes.
        /// </summary>
        public static void ComputeUndertime(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataView dv, ref decimal accumUndertimeAM, ref decimal accumUndertimePM, decimal actualTimeOut, decimal schTimeOut, string timeOutPeriod, bool showError = false)
        {
            decimal scheduledUndertime = 0;
            string currTimeKey = grid.Columns["TimeShiftID"].Value.ToString();
            decimal deduc = 0;
            bool noBreak = false;
            // The filter keeps rules for this shift whose band contains actualTimeOut. dv[0] below
            // is the first row left by that filter, and the filter stays set on the view after the
            // method returns.
            dv.RowFilter = "TimeShiftID = '" + currTimeKey + "' AND TimeOutFr <= " + actualTimeOut + " AND TimeOutTo >= " + actualTimeOut;

            if (dv.Count > 0 && grid.Columns["Computation"] != null && grid.Columns["Computation"].Value.ToString() == "T")
            {
                // When ExcessToUndertimeAM is set, the time past the band start reduces the rule's
                // undertime. Example: band from 11.0, time-out 11.25 and UndertimeAM 1 give 1 -
                // 0.25 = 0.75 added to the AM total.
                if (dv[0]["ExcessToUndertimeAM"].ToString().ecToBool())
                    deduc = actualTimeOut - dv[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
                if (dv[0]["UndertimeAM"].ToString().ecToNumber<decimal>() > 0 && dv[0]["ExcessToUndertimeAM"].ToString().ecToBool())
                {
                    accumUndertimeAM = (accumUndertimeAM + dv[0]["UndertimeAM"].ToString().ecToNumber<decimal>()) - deduc;
                }

                // Reset so that the AM deduction does not carry into the PM rule.
                deduc = 0;

                if (grid.ecGetColumnIndex("NoBreak") > 0)
                    noBreak = grid.Columns["NoBreak"].Value.ToString().ecToBool();

                decimal undertimePM = dv[0]["UndertimePM"].ToString().ecToNumber<decimal>();
                // Absences comes from the matched rule and is copied to the grid on both PM paths
                // below.
                decimal absences = dv[0]["Absences"].ecToString().ecToNumber<decimal>();
                bool exToUT = dv[0]["ExcessToUndertimePM"].ToString().ecToBool();

                // With NoBreak set, the _NB variants replace the regular PM undertime and excess
                // flag. The positive test just below still reads the regular UndertimePM field.
                if (noBreak)
                {
                    undertimePM = dv[0]["UndertimePM_NB"].ToString().ecToNumber<decimal>();
                    exToUT = dv[0]["ExcessToUndertimePM_NB"].ToString().ecToBool();
                }


                // The band-start deduction applies to PM when the chosen excess flag is on, in the
                // same way as for AM.
                if (exToUT)
                    deduc = actualTimeOut - dv[0]["TimeOutFr"].ToString().ecToNumber<decimal>();
                // The deduction is subtracted only when the regular UndertimePM is positive and
                // the excess flag is on. In every other matched case the rule's PM undertime is
                // added without a deduction.
                if (dv[0]["UndertimePM"].ToString().ecToNumber<decimal>() > 0 && exToUT)
                {
                    grid.Columns["Absences"].Value = absences;
                    accumUndertimePM = (accumUndertimePM + undertimePM) - deduc;
                }
                //regardless of offset setting
                else if (dv.Count > 0)
                {
                    grid.Columns["Absences"].Value = absences;
                    accumUndertimePM = (accumUndertimePM + undertimePM);
                }
                //end regardless of offset setting
            }
            //compute undertime using actual and scheduled
            else if (actualTimeOut >= 0 && schTimeOut >= 0)
            {
                // Starts at 0, so a time-out at or after the schedule gives no undertime.
                scheduledUndertime = 0;

                // An actual time-out at or after 23 against a schedule at or before 2 is treated
                // as crossing midnight. Example: schedule 1 and actual 23.5 give 1 + 24 - 23.5 =
                // 1.5.
                if (actualTimeOut >= 23 && schTimeOut <= 2)
                    scheduledUndertime = (schTimeOut + 24) - actualTimeOut;
                else if (schTimeOut > actualTimeOut)
                    scheduledUndertime = schTimeOut - actualTimeOut;

                // A gap above 4 hours leaves both accumulators unchanged. Otherwise the
                // accumulator for timeOutPeriod is replaced, not added to, and the share that
                // falls in the 22 to 6 window goes to UndertimeAMND or UndertimePMND.
                if (scheduledUndertime <= 4)
                {
                    if (timeOutPeriod != "PM")
                    {
                        accumUndertimeAM = scheduledUndertime;
                        grid.Columns["UndertimeAMND"].Value = GetUndertimeDuringND(actualTimeOut, schTimeOut, scheduledUndertime);
                    }
                    else
                    {
                        accumUndertimePM = scheduledUndertime;
                        grid.Columns["UndertimePMND"].Value = GetUndertimeDuringND(actualTimeOut, schTimeOut, scheduledUndertime);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the part of hrsLate that falls in the 22 to 6 window, capped at hrsLate; a
        /// negative schTimeIn gives 0. Example: schedule 5 and actual 7 give 6 - 5 = 1; schedule 21
        /// and actual 23 give 23 - 22 = 1.
        /// </summary>
        private static decimal GetLateDuringND(decimal actualTimeIn, decimal schTimeIn, decimal hrsLate)
        {
            decimal lateND = 0;

            if (schTimeIn >= 0)
            {
                if (actualTimeIn <= 6 && schTimeIn <= 6 && actualTimeIn > schTimeIn)
                    lateND = actualTimeIn - schTimeIn;
                else if (schTimeIn < 6 && actualTimeIn > 6)
                    lateND = 6 - schTimeIn;
                else if (schTimeIn <= 22 && actualTimeIn > 22)
                    lateND = actualTimeIn - 22;
                else if (schTimeIn >= 22 && schTimeIn < actualTimeIn)
                    lateND = actualTimeIn - schTimeIn;
            }

            if (lateND > hrsLate)
                lateND = hrsLate;

            return lateND;
        }

        /// <summary>
        /// Returns the part of the undertime that lies in the 22 to 6 window, capped at
        /// hrsUndertime. The outer test admits only cases where the schedule or the actual is after
        /// 22, or the actual is before 6. Example: schedule 23 and actual 21 give 23 - 22 = 1;
        /// schedule 1 and actual 23 give 1 + 24 - 23 = 2.
        /// </summary>
        private static decimal GetUndertimeDuringND(decimal actualTimeOut, decimal schTimeOut, decimal hrsUndertime)
        {
            decimal undertimeND = 0;

            if ((schTimeOut > 22 || actualTimeOut > 22) || actualTimeOut < 6)
            {
                if (schTimeOut <= 6 && actualTimeOut < schTimeOut)
                    undertimeND = schTimeOut - actualTimeOut;
                else if (schTimeOut > 6 && actualTimeOut < 6)
                    undertimeND = 6 - actualTimeOut;
                else if (schTimeOut > 22 && actualTimeOut <= 22)
                    undertimeND = schTimeOut - 22;
                else if (schTimeOut > 22 && (actualTimeOut >= 22 && schTimeOut > actualTimeOut))
                    undertimeND = schTimeOut - actualTimeOut;
                else if (schTimeOut <= 2 && (actualTimeOut >= 22 && schTimeOut < actualTimeOut))
                    undertimeND = schTimeOut + 24 - actualTimeOut;
            }

            if (undertimeND > hrsUndertime)
                undertimeND = hrsUndertime;

            return undertimeND;
        }

        /// <summary>
        /// Returns schedule minus actual when the actual is earlier, capped at hrsUndertime. No
        /// midnight wrap is applied, so a later actual gives 0.
        /// </summary>
        private static decimal GetUndertimeOnNextDay(decimal actualTimeOut, decimal schTimeOut, decimal hrsUndertime)
        {
            decimal undertimeNextDay = 0;

            if (actualTimeOut < schTimeOut)
            {
                undertimeNextDay = schTimeOut - actualTimeOut;
            }

            if (undertimeNextDay > hrsUndertime)
                undertimeNextDay = hrsUndertime;

            return undertimeNextDay;
        }

        /// <summary>
        /// Lates are offset before undertime, and OT is used before RT within each. Example: OT 2
        /// and lates 3 with both offsets on leaves OT 0 and RT reduced by 1. Only accumRT and
        /// accumOT are changed.
        /// </summary>
        private static void GetNetHoursWorked(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, ref decimal accumRT, ref decimal accumOT,
            ref decimal accumND, ref decimal accumOTND)
        {
            // Lates and undertime are each totalled from their AM and PM cells before any offset
            // is applied.
            decimal lateHrs = grid.Columns["LatesAM"].Value.ecToString().ecToNumber<decimal>() + grid.Columns["LatesPM"].Value.ecToString().ecToNumber<decimal>();
            decimal undertimeHrs = grid.Columns["UndertimeAM"].Value.ecToString().ecToNumber<decimal>() + grid.Columns["UndertimePM"].Value.ecToString().ecToNumber<decimal>();

            if (grid.Columns["OffsetLatesToOT"].Value.ToString().ecToBool())
            {
                // When OT cannot cover all the lates, OT drops to 0 and the remainder is left for
                // the RT step.
                if (accumOT >= lateHrs)
                {
                    accumOT = accumOT - lateHrs;
                    lateHrs = 0;
                }
                else
                {
                    lateHrs = lateHrs - accumOT;
                    accumOT = 0;
                }
            }

            // RT absorbs whatever lates remain, with no floor at zero.
            if (grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool())
            {
                accumRT = accumRT - lateHrs;
                lateHrs = 0;
            }

            // Undertime follows the same order as lates: first from OT, then any remainder from RT
            // when that flag is on.
            if (grid.Columns["OffsetUndertimeToOT"].Value.ToString().ecToBool())
            {
                if (accumOT >= undertimeHrs)
                {
                    accumOT = accumOT - undertimeHrs;
                    undertimeHrs = 0;
                }
                else
                {
                    undertimeHrs = undertimeHrs - accumOT;
                    accumOT = 0;
                }
            }

            if (grid.Columns["offsetUndertimeToRT"].Value.ToString().ecToBool())
            {
                accumRT = accumRT - undertimeHrs;
                undertimeHrs = 0;
            }
        }

        /// <summary>
        /// Always runs OffsetAbsences first. Then, only when some late or undertime cell is
        /// positive, it chooses offset flags by day type and calls OffsetLatesAndUndertime.
        /// Holidays, rest days and special days pass true for every flag except the seventh, which
        /// is ft. FT rows pass true in the positions where the last branch passes the OT and XOT
        /// flags, and take the RT and net flags from the row. Other days take every flag from the
        /// row.
        /// </summary>
        private static void OffsetLatesAndUndertimeRoot(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataSet ds,
         bool computedUndertimeAMBasedonTimeIN = false)
        {
            var isHoliday = grid.Columns["IsHoliday"].Value.ToString().ecToBool();
            var isRestday = grid.Columns["IsRestday"].Value.ToString().ecToBool();
            var isSpecialDay = grid.Columns["IsSpecialDay"].Value.ToString().ecToBool();
            var ft = grid.Columns["FT"].Value.ToString().ecToBool();
            decimal discountedXTI = 0;

            // The raw OTND and its CustomRoundOff value are captured before the offsets run, and
            // their difference is later added to OT.
            decimal otndValue = grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>();
            decimal otndValueCRO = ecFunction.CustomRoundOff(ds, grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>(), grid.ecGetHashTableObjectValueFromColumnTag<string>("OTND", "RoundOff"));

            decimal latesAmNDValue = grid.Columns["LatesAMND"].Value.ToString().ecToNumber<decimal>();
            decimal underTimeAmNDValue = grid.Columns["UndertimeAMND"].Value.ToString().ecToNumber<decimal>();
            decimal latesPmNDValue = grid.Columns["LatesPMND"].Value.ToString().ecToNumber<decimal>();
            decimal underTimePmNDValue = grid.Columns["UndertimePMND"].Value.ToString().ecToNumber<decimal>();

            OffsetAbsences(grid, computedUndertimeAMBasedonTimeIN);

            if (grid.Columns["UndertimeAM"].Value != null && grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["UndertimeAMND"].Value != null && grid.Columns["UndertimeAMND"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["UndertimePM"].Value != null && grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["UndertimePMND"].Value != null && grid.Columns["UndertimePMND"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["LatesAM"].Value != null && grid.Columns["LatesAM"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["LatesAMND"].Value != null && grid.Columns["LatesAMND"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["LatesPM"].Value != null && grid.Columns["LatesPM"].Value.ToString().ecToNumber<decimal>() > 0 ||
                grid.Columns["LatesPMND"].Value != null && grid.Columns["LatesPMND"].Value.ToString().ecToNumber<decimal>() > 0)
            {
                if (isHoliday || isRestday || isSpecialDay)
                    OffsetLatesAndUndertime(grid, true, true, true, true, true, true, ft, true, true, 0);
                else if (ft)
                    OffsetLatesAndUndertime(grid, grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool(), true, true,
                        grid.Columns["OffsetUndertimeToRT"].Value.ToString().ecToBool(), true, true, ft,
                        grid.Columns["NetRT"].Value.ToString().ecToBool(), grid.Columns["NetOT"].Value.ToString().ecToBool(), 0);
                else
                    OffsetLatesAndUndertime(grid, grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool(),
                     grid.Columns["OffsetLatesToOT"].Value.ToString().ecToBool(), grid.Columns["OffsetLatesToXOT"].Value.ToString().ecToBool(),
                      grid.Columns["OffsetUndertimeToRT"].Value.ToString().ecToBool(), grid.Columns["OffsetUndertimeToOT"].Value.ToString().ecToBool(),
                      grid.Columns["OffsetUndertimeToXOT"].Value.ToString().ecToBool(), grid.Columns["OffsetUndertimeToXTI"].Value.ToString().ecToBool(), grid.Columns["NetRT"].Value.ToString().ecToBool(), grid.Columns["NetOT"].Value.ToString().ecToBool(), 0);

                // The XTI, NextDay and Absences adjustments below apply only to FT rows with a
                // non-null XTI value.
                if (ft && grid.Columns["XTI"].Value != null)
                {
                    //round off OTND
                    grid.Columns["OTND"].Value = ecFunction.CustomRoundOff(ds, grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>(), grid.ecGetHashTableObjectValueFromColumnTag<string>("OTND", "RoundOff"));

                    // XTI moves into OT only when OT is automatic or approved and the
                    // MaxOTApproved cap is not yet reached. A cap of 0 means no cap.
                    if (grid.Columns["AutoOT"].Value.ToString().ecToBool() || grid.Columns["ApprovedOT"].Value.ToString().ecToBool())
                    {

                        decimal maxOtHrs = grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                        decimal currentOtHrs = grid.Columns["OT"].Value.ecToString().ecToNumber<decimal>() + otndValueCRO;

                        if (maxOtHrs == 0 || maxOtHrs > currentOtHrs)
                        {
                            discountedXTI = grid.Columns["XTI"].Value.ToString().ecToNumber<decimal>();
                            //check if total MaxOTApprovedHours could be breached after adding XTI
                            decimal temp = discountedXTI;
                            // XTI is clipped to the room left under the cap. Example: cap 4, OT 2
                            // and rounded OTND 1 leave room 1, so an XTI of 3 becomes 1.
                            if (maxOtHrs > 0 && discountedXTI > (maxOtHrs - currentOtHrs))
                                temp = (maxOtHrs - currentOtHrs);

                            var ND_Value = grid.Columns["ND"].Value.ecToString().ecToNumber<decimal>();
                            var NDOT_Value = grid.Columns["OTND"].Value.ecToString().ecToNumber<decimal>();

                            // XTI first fills the gap between ND and OTND, and only the remainder
                            // goes to OT. Example: ND 3, OTND 1 and temp 1.5 give OTND 2.5 and
                            // temp 0.
                            if (ND_Value > NDOT_Value)
                            {
                                if ((ND_Value - NDOT_Value) > temp)
                                {
                                    grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ecToString().ecToNumber<decimal>() + temp;
                                    temp = 0;
                                }
                                else
                                {
                                    grid.Columns["OTND"].Value = grid.Columns["OTND"].Value.ecToString().ecToNumber<decimal>() + (ND_Value - NDOT_Value);
                                    temp -= (ND_Value - NDOT_Value);
                                }
                            }

                            // OT also receives the difference between the raw and the
                            // CustomRoundOff OTND captured at the start.
                            grid.Columns["OT"].Value = grid.Columns["OT"].Value.ecToString().ecToNumber<decimal>() + temp + (otndValue - otndValueCRO);

                            //Set xti to 0
                            grid.Columns["XTI"].Value = 0;
                        }
                    }


                    //if latesAMND is greater than LatesAM, then set latesAMND = lateAm
                    if (grid.Columns["LatesAMND"].Value.ToString().ecToNumber<double>() > grid.Columns["LatesAM"].Value.ToString().ecToNumber<double>())
                        grid.Columns["LatesAMND"].Value = grid.Columns["LatesAM"].Value;

                    //correct offsetting (night shift among shiftings)
                    if (grid.ecGetColumnIndex("NextDay") > 0)
                    {
                        // A blank NextDay counts as R, so a regular day with no NextDay value
                        // clears the lead columns.
                        string NextDay = grid.Columns["NextDay"].Value.ecToString().ToUpper();
                        if (NextDay.Length == 0)
                            NextDay = "R";

                        // EmptyLeadColumns runs only when NextDay matches the day type: R for a
                        // regular day, H for a holiday that is not a rest day, and S for a special
                        // day that is neither.
                        if (!isHoliday && !isSpecialDay && !isRestday && NextDay == "R")
                            EmptyLeadColumns(grid);
                        if (isHoliday && !isRestday && NextDay == "H")
                            EmptyLeadColumns(grid);
                        if (isSpecialDay && !isHoliday && !isRestday && NextDay == "S")
                            EmptyLeadColumns(grid);
                    }

                    // The Absences value is counted as days of 8 hours when it is removed from RT.
                    // RT is only reduced when it is at least that amount.
                    if (isHoliday || isRestday)
                    {
                        // Since FTE Holidays and Restdays are not affected by Absences and VLeaves deducted
                        // remove the VL and ABS deductions from RT
                        if (grid.Columns["RT"].Value.ToString().ecToNumber<float>() >= (grid.Columns["Absences"].Value.ToString().ecToNumber<double>() * 8))
                        {
                            // Example: RT 10 and Absences 0.5 give 10 - 4 = 6. With RT 3 the
                            // subtraction is skipped, but Absences is still set to 0.
                            grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<float>() - (grid.Columns["Absences"].Value.ToString().ecToNumber<float>() * 8);
                        }
                        grid.Columns["Absences"].Value = 0;
                    }
                }

            }
        }

        /// <summary>
        /// Decides whether a time is past its schedule, using the hours elapsed since orignalTimeIn
        /// to detect overnight spans. A negative schTime always gives false.
        /// </summary>
        private static bool ActualTimeIsGreaterThanSch(decimal actualTime, decimal schTime,decimal orignalTimeIn, bool leadDay = false)
        {
            decimal diffHrs = 0;

            //compute if the actual time in or out vs scheduled is late or is undertime
            //cater if overnight, we add the extra 24 hrs to actual time out
            diffHrs = actualTime - orignalTimeIn;

            // Elapsed hours at or below 0, or at or below 50 when leadDay is set, have 24 added.
            // Example: time-in 22 and actual 7 give -15, which becomes 9.
            if (diffHrs <= 0 || (diffHrs <= 50 && leadDay))
                diffHrs = diffHrs + 24;

            if (schTime >= 0)
            {
                // More than 8 elapsed hours counts as past the schedule, whatever the clock
                // values. The 9 hours from the example above return true.
                if (diffHrs > 8)
                    // nightshift
                    return true;
                // A schedule at or after 20 with an actual at or before 12 counts as past. A
                // schedule at or before 1 with an actual at or after 20 counts as not past.
                if (schTime >= 20 && actualTime <= 12)
                    // nightshift
                    return true;
                if (schTime <= 1 && actualTime >= 20)
                    // nightshift
                    return false;
                if (actualTime > schTime)
                {
                    return true;
                }
                else if (actualTime <= schTime)
                    return false;
            }
            return false;
        }
        /// <summary>
        /// Replaces the fractional part of totalLates with the RoundOffValue of the first row whose
        /// key matches and whose band contains the fraction. Example: 2.2 with a 0.16 to 0.25 band
        /// that maps to 0.25 gives 2.25. With a blank key, no rows, no match, or any exception, the
        /// input is returned unchanged.
        /// </summary>
        private static decimal RoundOffLates(decimal totalLates, DataView dvRoundingOffLatesTable, string latesRoundOffKey)
        {
            decimal fraction = (totalLates % 1);
            decimal unroundedFraction = fraction;

            try
            {
                if (latesRoundOffKey.Length > 0 && dvRoundingOffLatesTable != null && dvRoundingOffLatesTable.Count > 0)
                {
                    // The filter stays set on the view passed in after the method returns.
                    dvRoundingOffLatesTable.RowFilter = "RoundOffKey = '" + latesRoundOffKey + "' AND GreaterThanEqualTo <= " + fraction + " AND LessThanEqualTo >= " + fraction;
                    if (dvRoundingOffLatesTable.Count > 0 && dvRoundingOffLatesTable[0]["RoundOffValue"] != null)
                    {
                        unroundedFraction = dvRoundingOffLatesTable[0]["RoundOffValue"].ecToString().ecToNumber<decimal>();
                        totalLates = (int)Math.Truncate(totalLates) + unroundedFraction;
                    }
                }
            }
            catch
            {

            }

            return totalLates;
        }

        /// <summary>
        /// Rounds OT, OTND and ND with the row's OTRoundOffKey. When that key is blank, each column
        /// uses its own name as the key.
        /// </summary>
        private static void RoundOffOT(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataTable dtRoundOff)
        {

            decimal otValue = grid.Columns["OT"].Value.ToString().ecToNumber<decimal>();
            string otRoundOffKey = grid.Columns["OTRoundOffKey"].Value.ecToString();

            //round off OT, OTND, ND
            RoundOffManHour(grid, dtRoundOff, otRoundOffKey, "OT, OTND, ND".ecToStringArray());
        }

        /// <summary>
        /// Skips columns that are absent from the grid or hold null, and rounds only positive
        /// values. Each value goes through RoundOffHours on the table's DefaultView, which is left
        /// filtered afterwards.
        /// </summary>
        private static void RoundOffManHour(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataTable dtRoundOff, string roundOffKey, string[] columnNames)
        {
            string roundOffCode = "";

            //check Columns exists
            for (int i = 0; i < columnNames.Count(); i++)
            {
                if (grid.ecGetColumnIndex(columnNames[i]) >= 0 && grid.Columns[columnNames[i]].Value != null)
                {
                    decimal colValue = grid.Columns[columnNames[i]].Value.ToString().ecToNumber<decimal>();

                    if (roundOffKey.Length == 0)
                        roundOffCode = columnNames[i];
                    else
                        roundOffCode = roundOffKey;

                    if (colValue > 0 && roundOffCode.Length > 0)
                    {
                        grid.Columns[columnNames[i]].Value = RoundOffHours(colValue, dtRoundOff.DefaultView, roundOffCode);
                    }
                }
            }
        }

        /// <summary>
        /// Works like RoundOffLates, but clears the filter first so that the Count check sees the
        /// whole table. Example: 7.9 with a band containing 0.9 that maps to 1 gives 7 + 1 = 8. Any
        /// exception returns the input unchanged.
        /// </summary>
        private static decimal RoundOffHours(decimal totalHrs, DataView dvRoundingOffTable, string roundOffKey)
        {
            decimal fraction = (totalHrs % 1);
            decimal unroundedFraction = fraction;

            try
            {
                dvRoundingOffTable.RowFilter = "";

                if (roundOffKey.Length > 0 && dvRoundingOffTable != null && dvRoundingOffTable.Count > 0)
                {
                    dvRoundingOffTable.RowFilter = "RoundOffKey = '" + roundOffKey + "' AND GreaterThanEqualTo <= " + fraction + " AND LessThanEqualTo >= " + fraction;
                    if (dvRoundingOffTable.Count > 0 && dvRoundingOffTable[0]["RoundOffValue"] != null)
                    {
                        unroundedFraction = dvRoundingOffTable[0]["RoundOffValue"].ecToString().ecToNumber<decimal>();
                        totalHrs = (int)Math.Truncate(totalHrs) + unroundedFraction;
                    }

                }
            }
            catch { }

            return totalHrs;
        }

        /// <summary>
        /// Returns the first recorded time-in in hours, trying TimeIn, then TimeInPM, then
        /// TimeInOT. Each is passed to GetAdjustedTimeIn with its matching schedule, which is -1
        /// when blank or absent; -1 is returned when none is recorded. Cells are read with
        /// TimeSpan.Parse, so "08:30" becomes 8.5.
        /// </summary>
        private static decimal GetOriginalTimeIn(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            decimal originalTimeIn = -1;
            decimal TimeInAMDec = -1;

            if (grid.Columns["TimeIn"].Value != null && grid.Columns["TimeIn"].Value.ToString().Length > 0)
                TimeInAMDec = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeIn"].Value.ToString()).TotalHours);

            decimal schTimeInAM = -1;
            if (grid.ecGetColumnIndex("SchTimeIn") >= 0 && grid.Columns["SchTimeIn"].Value != null && grid.Columns["SchTimeIn"].Value.ToString().Length > 0)
                schTimeInAM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeIn"].Value.ToString()).TotalHours);

            if (TimeInAMDec >= 0)
            {
                originalTimeIn = GetAdjustedTimeIn(TimeInAMDec, schTimeInAM);
            }
            else
            {
                decimal TimeInPMDec = -1;
                if (grid.Columns["TimeInPM"].Value != null && grid.Columns["TimeInPM"].Value.ToString().Length > 0)
                    TimeInPMDec = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeInPM"].Value.ToString()).TotalHours);

                decimal schTimeInPM = -1;
                // With NoBreak set, the PM schedule stays -1 before it is passed to
                // GetAdjustedTimeIn.
                if (!(grid.ecGetColumnIndex("NoBreak") >= 0 && grid.Columns["NoBreak"].Value.ecToString().ecToBool()) && grid.ecGetColumnIndex("SchTimeInPM") >= 0 && grid.Columns["SchTimeInPM"].Value != null && grid.Columns["SchTimeInPM"].Value.ToString().Length > 0)
                    schTimeInPM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeInPM"].Value.ToString()).TotalHours);

                decimal timeOutPM = -1;
                if (grid.Columns["TimeOutPM"].Value != null && grid.Columns["TimeOutPM"].Value.ToString().Length > 0)
                    timeOutPM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeOutPM"].Value.ToString()).TotalHours);

                if (TimeInPMDec >= 0)
                {
                    originalTimeIn = GetAdjustedTimeIn(TimeInPMDec, schTimeInPM);
                }
                else
                {

                    decimal TimeInOTDec = -1;
                    if (grid.Columns["TimeInOT"].Value != null && grid.Columns["TimeInOT"].Value.ToString().Length > 0)
                        TimeInOTDec = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeInOT"].Value.ToString()).TotalHours);

                    decimal schTimeInOT = -1;
                    if (grid.ecGetColumnIndex("SchTimeInOT") >= 0 && grid.Columns["SchTimeInOT"].Value != null && grid.Columns["SchTimeInOT"].Value.ToString().Length > 0)
                        schTimeInOT = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeInOT"].Value.ToString()).TotalHours);

                    if (TimeInOTDec >= 0)
                    {
                        originalTimeIn = GetAdjustedTimeIn(TimeInOTDec, schTimeInOT);
                    }
                }
            }

            return originalTimeIn;
        }

        /// <summary>
        /// Adds ExtraND to accumND, and to L_accumND when that exceeds 1, only when accumND is
        /// above 1, ExtraND is positive and the PM schedule is after 22 or at or before 6. One of
        /// the two conditions below must also hold, and neither can hold with noBreak.
        /// </summary>
        private static void AddExtraND(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, ref decimal accumND, ref decimal L_accumND, bool noBreak, decimal originalTimeIn, decimal TimeOut, decimal schTimeInPM)
        {
            //if ND has value at this point and less than 1 no need to continue
            if (accumND <= 1)
                return;

            decimal ndExtraThresholdHours = grid.Columns["ExtraND"].Value.ToString().ecToNumber<decimal>();

            if (ndExtraThresholdHours > 0 && (schTimeInPM > 22 || schTimeInPM <= 6))
            {
                // First condition: the time-out reaches or passes that schedule, or accumND is
                // from 5 up to but not including 7. Example: accumND 6 and ExtraND 1 give 7.
                if (!noBreak && ((TimeOut == schTimeInPM || ActualTimeIsGreaterThanSch(TimeOut, schTimeInPM, originalTimeIn)) || (accumND >= 5 && accumND < 7)))
                {
                    accumND = accumND + ndExtraThresholdHours;

                    if (L_accumND > 1)
                        L_accumND = L_accumND + ndExtraThresholdHours;
                }
                else if (!noBreak && accumND > 0 && originalTimeIn > 14 && TimeOut <= 22 && TimeOut >= 1)
                {
                    accumND = accumND + ndExtraThresholdHours;

                    if (L_accumND > 1)
                        L_accumND = L_accumND + ndExtraThresholdHours;
                }
            }

            // Only accumND is capped at 8; L_accumND is not capped.
            if (accumND > 8)
                accumND = 8;
        }

        /// <summary>
        /// True only when none of IsHoliday, IsRestday or IsSpecialDay is set.
        /// </summary>
        private static bool IsRegularDay(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            if (grid.Columns["IsHoliday"].Value.ToString().ecToBool() || grid.Columns["IsRestday"].Value.ToString().ecToBool() || grid.Columns["IsSpecialDay"].Value.ToString().ecToBool())
                return false;
            else
                return true;
        }
        /// <summary>
        /// Special days do not count here, although IsRegularDay excludes them.
        /// </summary>
        private static bool IsHolidayOrRestday(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            if (grid.Columns["IsHoliday"].Value.ToString().ecToBool() || grid.Columns["IsRestday"].Value.ToString().ecToBool())
                return true;
            else
                return false;
        }

        private static decimal GetTotalLeave(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            decimal totalLeave = grid.Columns["Absences"].Value.ecToString().ecToNumber<decimal>() +
            grid.Columns["LeaveWithPay"].Value.ecToString().ecToNumber<decimal>() + grid.Columns["LeaveWithoutPay"].Value.ecToString().ecToNumber<decimal>();
            return totalLeave;
        }

        /// <summary>
        /// When TimeIn, TimeInPm and TimeOut are all blank, clears the row's hours through
        /// EmptyCurrentRowManHourValues, sets Absences and returns true. TimeInOT is not checked.
        /// </summary>
        private static bool NoTimeIN(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            if (grid.Columns["TimeIn"].Value.ecToString().Length == 0 && grid.Columns["TimeInPm"].Value.ecToString().Length == 0 &&
                grid.Columns["TimeOut"].Value.ecToString().Length == 0)
            {
                //retain OT if any and set all no timeIn so we need to check that there are absences and leaves
                EmptyCurrentRowManHourValues(grid);
                var LWP = grid.Columns["LeaveWithPay"].Value.ecToString().ecToNumber<decimal>();
                var LWOP = grid.Columns["LeaveWithOutPay"].Value.ecToString().ecToNumber<decimal>();

                // Absences covers whatever part of one day the leaves do not. Example:
                // LeaveWithPay 0.5 and LeaveWithOutPay 0 give 0.5, and leaves of 1 or more give 0.
                if (LWP + LWOP == 0)
                    grid.Columns["Absences"].Value = 1;
                else if (LWP + LWOP < 1)
                    grid.Columns["Absences"].Value = 1 - LWP - LWOP;
                else if (LWP + LWOP >= 1)
                    grid.Columns["Absences"].Value = 0;

                return true;
            }
            else
                return false;
        }
    }
}
