/*
 * Turns one payroll grid row's punch times into regular, overtime and night hours and into late
 * values, writing the results back to the row's columns. Times are decimal hours after midnight
 * (08:30 is 8.5), and -1 marks a blank. ComputeHoursWorked(grid) measures an AM, a PM and an OT
 * segment in that order, passing the same running totals by ref to GetHoursWorked each time, so
 * earlier segments fill regular time first. GetHoursWorked handles segments that run past
 * midnight, and it builds each total from GetTimeDifference, GetNightDifferential and
 * ComputeNDandOTND. ComputeLates works either from a matching LateComputation row or from the
 * schedule and grace period.
 */
using C1.Win.C1TrueDBGrid;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace GarreNia
{
    internal partial class Payroll
    {
        /// <summary>
        /// Adds one worked span to the running totals. Hours past schRT go to accumOT, and night
        /// hours past schND move into accumOTND. Example: schRT 8, accumRT 6, accumHrs 6 and a
        /// 4-hour span give accumHrs 10 and OT 10 - 8 = 2, and accumRT rises to 10 before being
        /// clamped back to 8.
        /// </summary>
        private void ComputeHoursWorked(ref decimal accumHrs, ref decimal accumRT, ref decimal accumOT, ref decimal accumND, ref decimal accumOTND, decimal schRT, decimal schND, decimal actualTimeStart, decimal actualTimeEnd, decimal schTimeStart = -1m, decimal schTimeEnd = -1m)
        {
            decimal thisOT = default(decimal);
            decimal thisHoursWorked = default(decimal);
            decimal thisND = default(decimal);
            thisHoursWorked = GetTimeDifference(actualTimeStart, actualTimeEnd, schTimeStart, schTimeEnd);
            thisND = GetNightDifferential(actualTimeStart, actualTimeEnd, schTimeStart, schTimeEnd);
            accumHrs += thisHoursWorked;
            if (accumRT >= schRT)
            {
                thisOT = thisHoursWorked;
            }
            else if (accumHrs > schRT)
            {
                thisOT = accumHrs - schRT;
            }
            accumOT += thisOT;
            accumRT += thisHoursWorked;
            if (accumRT > schRT)
            {
                accumRT = schRT;
            }
            accumND += thisND;
            // ND above schND moves to OTND, so accumND is at most schND after every call.
            if (accumND > schND)
            {
                accumOTND += accumND - schND;
                accumND = schND;
            }
        }

        /// <summary>
        /// The this* locals are the running totals shared by ref across the three GetHoursWorked
        /// calls. Regular time therefore fills from the AM segment first, and whatever the later
        /// segments add beyond SchRT becomes OT.
        /// </summary>
        private static void ComputeHoursWorked(C1TrueDBGrid grid, bool showError = false)
        {
            decimal thisHrs = default(decimal);
            decimal thisOT = default(decimal);
            decimal thisRT = default(decimal);
            decimal thisND = default(decimal);
            decimal thisOTND = default(decimal);
            decimal thisLOT = default(decimal);
            decimal thisLOTND = default(decimal);
            decimal thisLRT = default(decimal);
            decimal thisLND = default(decimal);
            decimal schRT = grid.Columns["SchRT"].Value.ecToString().ecToNumber<decimal>();
            decimal xOT = default(decimal);
            // With NoBreak set, the scheduled break times stay -1 and no break punch is filled in
            // from the schedule.
            bool NoBreak = grid.Columns["NoBreak"].Value.ecToString().ecToBool();
            // TimeSpan.Parse of text such as 08:30 gives TotalHours 8.5. Text it cannot read
            // throws.
            decimal actualTimeIn = -1m;
            if (grid.Columns["TimeIn"].Value != null && grid.Columns["TimeIn"].Value.ToString().Length > 0)
            {
                actualTimeIn = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeIn"].Value.ToString()).TotalHours);
            }
            decimal schTimeIn = -1m;
            // Schedule columns are optional. When the grid has no such column, the scheduled value
            // stays -1.
            if (grid.ecGetColumnIndex("SchTimeIn") >= 0 && grid.Columns["SchTimeIn"].Value != null && grid.Columns["SchTimeIn"].Value.ToString().Length > 0)
            {
                schTimeIn = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeIn"].Value.ToString()).TotalHours);
            }
            // The day's first time-in, moved to the scheduled start when it is less than four
            // hours early. GetHoursWorked compares segment end times against it to spot segments
            // that end after midnight.
            decimal originalTimeIn = GetAdjustedTimeIn(actualTimeIn, schTimeIn);
            decimal actualTimeOutAM = -1m;
            if (grid.Columns["TimeOutAM"].Value != null && grid.Columns["TimeOutAM"].Value.ToString().Length > 0)
            {
                actualTimeOutAM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeOutAM"].Value.ToString()).TotalHours);
            }
            decimal schTimeOutAM = -1m;
            if (!NoBreak && grid.ecGetColumnIndex("SchTimeOutAM") >= 0 && grid.Columns["SchTimeOutAM"].Value != null && grid.Columns["SchTimeOutAM"].Value.ToString().Length > 0)
            {
                schTimeOutAM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeOutAM"].Value.ToString()).TotalHours);
            }
            decimal actualTimeInPM = -1m;
            if (grid.Columns["TimeInPM"].Value != null && grid.Columns["TimeInPM"].Value.ToString().Length > 0)
            {
                actualTimeInPM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeInPM"].Value.ToString()).TotalHours);
            }
            decimal schTimeInPM = -1m;
            if (!NoBreak && grid.ecGetColumnIndex("SchTimeInPM") >= 0 && grid.Columns["SchTimeInPM"].Value != null && grid.Columns["SchTimeInPM"].Value.ToString().Length > 0)
            {
                schTimeInPM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeInPM"].Value.ToString()).TotalHours);
            }
            decimal actualTimeOutPM = -1m;
            if (grid.Columns["TimeOutPM"].Value != null && grid.Columns["TimeOutPM"].Value.ToString().Length > 0)
            {
                actualTimeOutPM = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeOutPM"].Value.ToString()).TotalHours);
            }
            decimal actualTimeInOT = -1m;
            if (grid.Columns["TimeInOT"].Value != null && grid.Columns["TimeInOT"].Value.ToString().Length > 0)
            {
                actualTimeInOT = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeInOT"].Value.ToString()).TotalHours);
            }
            decimal schTimeInOT = -1m;
            if (grid.ecGetColumnIndex("SchTimeInOT") >= 0 && grid.Columns["SchTimeInOT"].Value != null && grid.Columns["SchTimeInOT"].Value.ToString().Length > 0)
            {
                schTimeInOT = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeInOT"].Value.ToString()).TotalHours);
            }
            decimal actualTimeOut = -1m;
            if (grid.Columns["TimeOut"].Value != null && grid.Columns["TimeOut"].Value.ToString().Length > 0)
            {
                actualTimeOut = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["TimeOut"].Value.ToString()).TotalHours);
            }
            // A blank break-out, PM time-in or OT time-in takes its scheduled time when
            // ActualTimeIsGreaterThanSch returns true for the final TimeOut against that time. A
            // day punched only in and out can then still be split into segments.
            if (actualTimeOutAM == -1m && !NoBreak && ActualTimeIsGreaterThanSch(actualTimeOut, schTimeOutAM, originalTimeIn, grid.Columns["LeadDay"].Value.ecToString().ecToBool()))
            {
                actualTimeOutAM = schTimeOutAM;
            }
            if (actualTimeInPM == -1m && !NoBreak && ActualTimeIsGreaterThanSch(actualTimeOut, schTimeInPM, originalTimeIn, grid.Columns["LeadDay"].Value.ecToString().ecToBool()))
            {
                actualTimeInPM = schTimeInPM;
            }
            if (actualTimeInOT == -1m && !NoBreak && ActualTimeIsGreaterThanSch(actualTimeOut, schTimeInOT, originalTimeIn, grid.Columns["LeadDay"].Value.ecToString().ecToBool()))
            {
                actualTimeInOT = schTimeInOT;
            }
            decimal startTime = -1m;
            decimal endTime = -1m;
            decimal lateStartTime = -1m;
            decimal lateEndTime = -1m;
            bool isNightShift = false;
            // AM segment. With PayClassID F or OffsetLatesToRT off, RT starts at the scheduled
            // start whenever one exists, so a late arrival does not shorten RT here. Otherwise the
            // start is GetAdjustedTimeIn, the actual arrival moved to the schedule only when it is
            // under four hours early.
            if (actualTimeIn >= 0)
            {
                if (grid.Columns["PayClassID"].Value.ToString() == "F" || !grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool())
                {
                    if (schTimeIn >= 0)
                    {
                        startTime = schTimeIn;
                    }
                    else
                    {
                        startTime = GetAdjustedTimeIn(actualTimeIn, schTimeIn);
                    }
                }
                else
                {
                    startTime = GetAdjustedTimeIn(actualTimeIn, schTimeIn);
                }
                lateStartTime = schTimeIn;
                if (actualTimeOutAM >= 0)
                {
                    // With PayClassID F or OffsetUndertimeToRT off, the segment ends at the
                    // scheduled break-out when there is one, so an early break does not cut RT.
                    // Otherwise GetAdjustedTimeOut pulls a break-out that is under four hours late
                    // back to the schedule.
                    if (grid.Columns["PayClassID"].Value.ToString() == "F" || !grid.Columns["OffsetUndertimeToRT"].Value.ToString().ecToBool())
                    {
                        if (schTimeOutAM >= 0)
                        {
                            endTime = schTimeOutAM;
                        }
                        else
                        {
                            lateEndTime = schTimeOutAM;
                            endTime = GetAdjustedTimeOut(actualTimeOutAM, schTimeOutAM);
                        }
                    }
                    else
                    {
                        lateEndTime = schTimeOutAM;
                        endTime = GetAdjustedTimeOut(actualTimeOutAM, schTimeOutAM);
                    }
                }
                else if (actualTimeInPM == -1m && actualTimeOutPM >= 0)
                {
                    endTime = actualTimeOutPM;
                }
                else if (actualTimeInPM == -1m && actualTimeInOT == -1m && actualTimeOut >= 0)
                {
                    endTime = actualTimeOut;
                }
                if (endTime >= 0)
                {
                    GetHoursWorked(grid, ref thisHrs, ref thisRT, ref thisOT, ref thisND, ref thisOTND, ref thisLRT, ref thisLOT, ref thisLND, ref thisLOTND, schRT, originalTimeIn, startTime, endTime, lateStartTime, lateEndTime, isNightShift);
                }
            }
            // Reset before the PM segment so that the AM segment's values cannot reach its call or
            // its endTime >= 0 test.
            startTime = -1m;
            endTime = -1m;
            lateStartTime = -1m;
            lateEndTime = -1m;
            // PM segment, with the same start rule as the AM segment but using the PM schedule. It
            // ends at the PM time-out, or at the final TimeOut when there is no OT time-in. A
            // scheduled PM out, when present, is passed as its schTimeOut.
            if (actualTimeInPM >= 0)
            {
                if (grid.Columns["PayClassID"].Value.ToString() == "F" || !grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool())
                {
                    if (schTimeInPM >= 0)
                    {
                        startTime = schTimeInPM;
                    }
                    else
                    {
                        startTime = GetAdjustedTimeIn(actualTimeInPM, schTimeInPM);
                    }
                }
                else
                {
                    startTime = GetAdjustedTimeIn(actualTimeInPM, schTimeInPM);
                }
                lateStartTime = schTimeInPM;
                if (actualTimeOutPM >= 0)
                {
                    endTime = actualTimeOutPM;
                    if (grid.ecGetColumnIndex("SchTimeOutPM") >= 0 && grid.Columns["SchTimeOutPM"].Value != null && grid.Columns["SchTimeOutPM"].Value.ToString().Length > 0)
                    {
                        lateEndTime = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeOutPM"].Value.ToString()).TotalHours);
                    }
                }
                else if (actualTimeInOT == -1m && actualTimeOut >= 0)
                {
                    endTime = actualTimeOut;
                    if (grid.ecGetColumnIndex("SchTimeOutPM") >= 0 && grid.Columns["SchTimeOutPM"].Value != null && grid.Columns["SchTimeOutPM"].Value.ToString().Length > 0)
                    {
                        lateEndTime = Convert.ToDecimal(TimeSpan.Parse(grid.Columns["SchTimeOutPM"].Value.ToString()).TotalHours);
                    }
                }
                if (endTime >= 0)
                {
                    GetHoursWorked(grid, ref thisHrs, ref thisRT, ref thisOT, ref thisND, ref thisOTND, ref thisLRT, ref thisLOT, ref thisLND, ref thisLOTND, schRT, originalTimeIn, startTime, endTime, lateStartTime, lateEndTime);
                }
            }
            startTime = -1m;
            endTime = -1m;
            lateStartTime = -1m;
            lateEndTime = -1m;
            // OT segment, from the OT time-in (adjusted to its schedule) to the final TimeOut. The
            // totals already hold the AM and PM hours, so anything past SchRT becomes OT.
            if (actualTimeInOT >= 0)
            {
                startTime = GetAdjustedTimeIn(actualTimeInOT, schTimeInOT);
                if (actualTimeOut >= 0)
                {
                    endTime = actualTimeOut;
                }
                if (endTime >= 0)
                {
                    GetHoursWorked(grid, ref thisHrs, ref thisRT, ref thisOT, ref thisND, ref thisOTND, ref thisLRT, ref thisLOT, ref thisLND, ref thisLOTND, schRT, originalTimeIn, startTime, endTime, lateStartTime, lateEndTime);
                }
            }
            // RT is written before AddExtraND. ND and L_ND are written after it, because
            // AddExtraND takes thisND and thisLND by ref.
            grid.Columns["RT"].Value = thisRT;
            AddExtraND(grid, ref thisND, ref thisLND, NoBreak, originalTimeIn, actualTimeOut, schTimeInPM);
            grid.Columns["ND"].Value = thisND;
            grid.Columns["L_RT"].Value = thisLRT;
            grid.Columns["L_ND"].Value = thisLND;
            // Without AutoOT or ApprovedOT, the OT and OTND columns are not written here, and all
            // computed overtime falls through to XOT at the end.
            if (grid.Columns["AutoOT"].Value.ToString().ecToBool() || grid.Columns["ApprovedOT"].Value.ToString().ecToBool())
            {
                decimal maxOTApproved = grid.Columns["MaxOTApproved"].Value.ToString().ecToNumber<decimal>();
                bool isHolRestDay = IsHolidayOrRestday(grid);
                // On a holiday or rest day with a positive cap no larger than RT, the cap limits
                // RT itself. Example: cap 6, RT 8, OT 1, OTND 0.5 gives RT 6 and XOT 2 + 1 + 0.5 =
                // 3.5. When RT equals the cap, nothing moves here, and OT plus OTND reach the
                // final XOT step.
                if (maxOTApproved > 0 && maxOTApproved <= thisRT && isHolRestDay)
                {
                    if (thisRT > maxOTApproved)
                    {
                        grid.Columns["RT"].Value = maxOTApproved;
                        grid.Columns["XOT"].Value = thisRT - maxOTApproved + thisOT + thisOTND;
                        thisOT = 0;
                        thisOTND = 0;
                    }
                    if (thisND > maxOTApproved)
                    {
                        grid.Columns["ND"].Value = maxOTApproved;
                    }
                }
                else
                {
                    // Otherwise the cap is a budget of approved hours. On a holiday or rest day,
                    // RT uses up part of it first. A cap of zero or less means the budget is all
                    // of OT + OTND, and a larger cap is cut down to that sum.
                    if (isHolRestDay && maxOTApproved > thisRT)
                    {
                        maxOTApproved -= thisRT;
                    }
                    if (maxOTApproved <= 0)
                    {
                        maxOTApproved = thisOT + thisOTND;
                    }
                    else if (maxOTApproved >= thisOT + thisOTND)
                    {
                        maxOTApproved = thisOT + thisOTND;
                    }
                    // A budget that covers all overtime writes OT, OTND and their L_ values and
                    // leaves nothing for XOT. Otherwise OTND is paid first and plain OT second.
                    // Example: budget 3, OT 2, OTND 2 gives OTND 2 and OT 1, and the unpaid 1 hour
                    // becomes XOT.
                    if (maxOTApproved >= thisOT + thisOTND)
                    {
                        grid.Columns["OT"].Value = thisOT;
                        grid.Columns["OTND"].Value = thisOTND;
                        grid.Columns["L_OT"].Value = thisLOT;
                        grid.Columns["L_OTND"].Value = thisLOTND;
                        thisOT = 0;
                        thisOTND = 0;
                        maxOTApproved = 0;
                    }
                    else if (maxOTApproved >= thisOTND)
                    {
                        grid.Columns["OTND"].Value = thisOTND;
                        grid.Columns["L_OTND"].Value = thisLOTND;
                        maxOTApproved -= thisOTND;
                        thisOTND = 0;
                    }
                    else if (maxOTApproved < thisOTND)
                    {
                        grid.Columns["OTND"].Value = maxOTApproved;
                        // L_OTND is the smaller of the budget and thisLOTND, so it stays within
                        // the OTND granted. L_OT below follows the same rule.
                        if (maxOTApproved < thisLOTND)
                        {
                            grid.Columns["L_OTND"].Value = maxOTApproved;
                        }
                        else
                        {
                            grid.Columns["L_OTND"].Value = thisLOTND;
                        }
                        thisOTND -= maxOTApproved;
                        maxOTApproved = 0;
                    }
                    if (maxOTApproved > 0)
                    {
                        if (maxOTApproved >= thisOT)
                        {
                            grid.Columns["OT"].Value = thisOT;
                            grid.Columns["L_OT"].Value = thisLOT;
                            maxOTApproved -= thisOT;
                            thisOT = 0;
                        }
                        else
                        {
                            grid.Columns["OT"].Value = maxOTApproved;
                            if (maxOTApproved <= thisLOT)
                            {
                                grid.Columns["L_OT"].Value = maxOTApproved;
                            }
                            else
                            {
                                grid.Columns["L_OT"].Value = thisLOT;
                            }
                            thisOT -= maxOTApproved;
                        }
                    }
                }
            }
            // Overtime that was not granted is excess. XOT is written only when positive, so a row
            // with nothing left keeps its existing XOT value.
            xOT = thisOT + thisOTND;
            if (xOT > 0)
            {
                grid.Columns["XOT"].Value = xOT;
            }
        }

        /// <summary>
        /// Moves each end of the span to its schedule when it lies less than four hours outside it,
        /// then returns the span rounded to two places. A start at or before 01:00 against a
        /// schedule after 23:00 keeps its actual time, and so does an end at or after 23:00 against
        /// a schedule at or before 01:00. A result of zero or less gets 24 added: 22 to 6 gives 8,
        /// and equal times give 24. Example: in 7.75 (schedule 8) and out 17.5 (schedule 17) gives
        /// 17 - 8 = 9.
        /// </summary>
        public static decimal GetTimeDifference(decimal actualTimeIn, decimal actualTimeOut, decimal schTimeIn, decimal schTimeOut)
        {
            decimal hrs = default(decimal);
            decimal tStart = actualTimeIn;
            decimal tEnd = actualTimeOut;
            if (schTimeIn >= 0)
            {
                if (schTimeIn > 23 && actualTimeIn <= 1)
                {
                    tStart = actualTimeIn;
                }
                else if (actualTimeIn < schTimeIn && schTimeIn - actualTimeIn < 4)
                {
                    tStart = schTimeIn;
                }
            }
            if (schTimeOut >= 0 && schTimeOut <= 1 && actualTimeOut >= 23)
            {
                tEnd = actualTimeOut;
            }
            else if ((schTimeOut >= 0) && (actualTimeOut > schTimeOut) && (actualTimeOut - schTimeOut < 4))
            {
                tEnd = schTimeOut;
            }
            hrs = tEnd - tStart;
            if (hrs <= 0)
            {
                hrs += 24;
            }
            return System.Math.Round(hrs, 2);
        }

        /// <summary>
        /// Returns the hours of the span that fall in the 22:00 to 06:00 window, capped at 8. The
        /// start first moves to its schedule under the same under-four-hours rule. A start after 6
        /// and up to 22 then becomes 22, and an end in that range becomes 6. Example: 20 to 4
        /// becomes 22 to 4, and 4 - 22 = -18 plus 24 gives 6. A span from 3 to 23 counts 6 - 3 + 23
        /// - 22 = 4.
        /// </summary>
        public static decimal GetNightDifferential(decimal actualTimeIn, decimal actualTimeOut, decimal schTimeIn, decimal schTimeOut)
        {
            decimal hrs = default(decimal);
            if (schTimeIn >= 0 && actualTimeIn < schTimeIn && schTimeIn - actualTimeIn < 4)
            {
                actualTimeIn = schTimeIn;
            }
            if (schTimeIn >= 0 && schTimeIn <= 1 && actualTimeIn > 23)
            {
                actualTimeIn = schTimeIn;
            }
            // A span starting at or after 06:00 and ending later that day by 22:00 has no night
            // hours; for example, 8 to 17 returns 0.
            if (actualTimeIn >= 6 && actualTimeIn < actualTimeOut && actualTimeOut <= 22)
            {
                return 0;
            }
            if (actualTimeIn > 6 && actualTimeIn <= 22)
            {
                actualTimeIn = 22;
            }
            if (actualTimeOut > 6 && actualTimeOut <= 22)
            {
                actualTimeOut = 6;
            }
            if (actualTimeIn < 6 && actualTimeOut >= 22)
            {
                hrs = 6 - actualTimeIn;
                hrs += actualTimeOut - 22;
            }
            else if (actualTimeIn >= actualTimeOut && actualTimeIn <= 6)
            {
                hrs = 6 - actualTimeIn;
                hrs += 2 + actualTimeOut;
            }
            else
            {
                hrs = actualTimeOut - actualTimeIn;
            }
            if (hrs < 0)
            {
                hrs += 24;
            }
            if (hrs > 8)
            {
                hrs = 8;
            }
            return System.Math.Round(hrs, 2);
        }

        /// <summary>
        /// Adds one segment to the shared totals. When the segment ends at or before
        /// originalTimeIn, it is treated as ending past midnight. In that case the totals are first
        /// copied into this* and actual* (actual* then goes through GetNetHoursWorked), the part
        /// after midnight is added to both the shared totals and the this* copies, and the L_
        /// totals grow by this* minus actual*. Any other segment goes straight to the accumulating
        /// overload.
        /// </summary>
        public static void GetHoursWorked(C1TrueDBGrid grid, ref decimal accumHrs, ref decimal accumRT, ref decimal accumOT, ref decimal accumND, ref decimal accumOTND, ref decimal L_accumRT, ref decimal L_accumOT, ref decimal L_accumND, ref decimal L_accumOTND, decimal schRT, decimal originalTimeIn, decimal actualTimeIn, decimal actualTimeOut, decimal schTimeIn = -1m, decimal schTimeOut = -1m, bool limitTimeOutToSch = false)
        {
            decimal hrsWorked = default(decimal);
            decimal thisRT = default(decimal);
            decimal thisOT = default(decimal);
            decimal thisND = default(decimal);
            decimal thisOTND = default(decimal);
            decimal actualRT = default(decimal);
            decimal actualOT = default(decimal);
            decimal actualND = default(decimal);
            decimal actualOTND = default(decimal);

            if (originalTimeIn >= actualTimeOut)
            {
                // A start at or after the end means the segment straddles midnight. It is measured
                // as actualTimeIn to 0 (GetTimeDifference adds 24, so 22 to 0 is 2 hours), then as
                // 0 to actualTimeOut.
                if (actualTimeIn >= actualTimeOut)
                {
                    GetHoursWorked(ref accumHrs, ref accumRT, ref accumOT, ref accumND, ref accumOTND, schRT, actualTimeIn, 0, schTimeIn, schTimeOut);
                    hrsWorked = accumHrs;
                    thisRT = accumRT;
                    thisOT = accumOT;
                    thisND = accumND;
                    thisOTND = accumOTND;
                    actualRT = accumRT;
                    actualOT = accumOT;
                    actualND = accumND;
                    actualOTND = accumOTND;
                    GetNetHoursWorked(grid, ref actualRT, ref actualOT, ref actualND, ref actualOTND);
                    // The part after midnight is added only when the end is not exactly 0 and the
                    // scheduled end is blank or after 0. The schedule start is dropped (-1) for
                    // that part.
                    if (actualTimeOut != 0 && (schTimeOut == -1m || schTimeOut > 0))
                    {
                        GetHoursWorked(ref accumHrs, ref accumRT, ref accumOT, ref accumND, ref accumOTND, schRT, 0, actualTimeOut, -1m, schTimeOut);
                        GetHoursWorked(ref hrsWorked, ref thisRT, ref thisOT, ref thisND, ref thisOTND, schRT, 0, actualTimeOut, -1m, schTimeOut);
                    }
                }
                else if (actualTimeIn < actualTimeOut)
                {
                    thisRT = accumRT;
                    thisOT = accumOT;
                    thisND = accumND;
                    thisOTND = accumOTND;
                    actualRT = accumRT;
                    actualOT = accumOT;
                    actualND = accumND;
                    actualOTND = accumOTND;
                    GetNetHoursWorked(grid, ref actualRT, ref actualOT, ref actualND, ref actualOTND);
                    GetHoursWorked(ref accumHrs, ref accumRT, ref accumOT, ref accumND, ref accumOTND, schRT, actualTimeIn, actualTimeOut, schTimeIn, schTimeOut);
                    GetHoursWorked(ref hrsWorked, ref thisRT, ref thisOT, ref thisND, ref thisOTND, schRT, actualTimeIn, actualTimeOut, -1m, schTimeOut);
                }
                L_accumRT = L_accumRT + thisRT - actualRT;
                L_accumOT = L_accumOT + thisOT - actualOT;
                L_accumND = L_accumND + thisND - actualND;
                L_accumOTND = L_accumOTND + thisOTND - actualOTND;
            }
            else
            {
                GetHoursWorked(ref accumHrs, ref accumRT, ref accumOT, ref accumND, ref accumOTND, schRT, actualTimeIn, actualTimeOut, schTimeIn, schTimeOut);
            }
        }

        /// <summary>
        /// Measures one span and adds it to the totals. Hours are the raw span with no schedule
        /// clamping, while night hours use the schedule. ComputeNDandOTND runs before RT and OT are
        /// updated, because it needs accumRT as it stood before this span. Example with schRT 8 and
        /// empty totals, 8 to 18: 10 hours, no night time, OT 10 - 8 = 2, RT 8.
        /// </summary>
        public static void GetHoursWorked(ref decimal accumHrs, ref decimal accumRT, ref decimal accumOT, ref decimal accumND, ref decimal accumOTND, decimal schRT, decimal actualTimeIn, decimal actualTimeOut, decimal schTimeIn = -1m, decimal schTimeOut = -1m, bool limitOutToSch = false, bool useTimeSch = true, decimal schOutAM = -1m)
        {
            decimal hrsWorked = default(decimal);
            decimal thisRT = default(decimal);
            decimal thisOT = default(decimal);
            decimal thisND = default(decimal);
            decimal thisOTND = default(decimal);
            decimal adjTimeIN = GetAdjustedTimeIn(actualTimeIn, schTimeIn);
            hrsWorked = GetTimeDifference(actualTimeIn, actualTimeOut, -1m, -1m);
            thisND = GetNightDifferential(actualTimeIn, actualTimeOut, schTimeIn, schTimeOut);
            ComputeNDandOTND(ref accumOTND, ref thisOTND, ref accumND, hrsWorked, thisND, thisOT, accumRT, schRT, adjTimeIN);
            accumHrs += hrsWorked;
            // OT leaves out the OTND part so night overtime is not counted twice. Example: 20 to 6
            // with schRT 8 and empty totals gives OTND 2, so OT = 10 - 8 - 2 = 0.
            if (accumRT >= schRT)
            {
                thisOT = hrsWorked - thisOTND;
            }
            else if (accumHrs > schRT)
            {
                thisOT = accumHrs - schRT - thisOTND;
            }
            accumOT += thisOT;
            // RT is filled only up to schRT; the rest of the span stays in OT.
            if (accumRT <= schRT)
            {
                if (accumRT + hrsWorked <= schRT)
                {
                    thisRT = hrsWorked;
                }
                else
                {
                    thisRT = schRT - accumRT;
                }
                accumRT += thisRT;
            }
        }

        /// <summary>
        /// Splits thisND between regular night time (accumND) and night overtime (thisOTND, also
        /// added to accumOTND), based on the RT left before this span. When accumRT is already past
        /// schRT, all night time is OTND. When the remaining RT covers the whole span, all of it is
        /// ND.
        /// </summary>
        public static void ComputeNDandOTND(ref decimal accumOTND, ref decimal thisOTND, ref decimal accumND, decimal thisHoursWorked, decimal thisND, decimal thisOT, decimal accumRT, decimal schRT, decimal adjTimeIN)
        {
            decimal remainingRT = schRT - accumRT;
            if (remainingRT < 0)
            {
                remainingRT = 0;
            }
            if (accumRT > schRT)
            {
                accumOTND += thisND;
                thisOTND = thisND;
            }
            else if (remainingRT >= thisHoursWorked)
            {
                accumND += thisND;
            }
            else
            {
                // tempRT is the night time still inside regular hours. For a start from 0 to 6 it
                // is the time until 06:00; otherwise it runs from 22:00 to where RT runs out. It
                // is capped at the remaining RT and at thisND. Example: start 20, 8 hours of RT
                // left, 8 night hours: 20 + 8 - 22 = 6, so 6 hours go to ND and 2 to OTND.
                decimal tempRT = default(decimal);
                if (adjTimeIN >= 0 && adjTimeIN <= 6)
                {
                    tempRT = 6 - adjTimeIN;
                }
                else
                {
                    tempRT = adjTimeIN + remainingRT - 22;
                }
                if (tempRT > remainingRT)
                {
                    tempRT = remainingRT;
                }
                if (tempRT > thisND)
                {
                    tempRT = thisND;
                }
                // A tempRT of zero or less means RT runs out before 22:00, so every night hour is
                // OTND. For example, a start of 8 with 8 hours left gives 8 + 8 - 22 = -6.
                if (tempRT <= 0)
                {
                    thisOTND = thisND;
                    accumOTND += thisOTND;
                }
                else if (remainingRT >= thisND && remainingRT >= thisHoursWorked)
                {
                    accumND += tempRT;
                }
                else if (tempRT >= thisND)
                {
                    accumND += thisND;
                }
                else if (tempRT > 0 && tempRT < thisND)
                {
                    accumND += tempRT;
                    thisOTND = thisND - tempRT;
                    accumOTND += thisOTND;
                }
            }
        }

        /// <summary>
        /// Returns the actual time-in, moved to the scheduled start when it is less than four hours
        /// early. Example: 7.5 against 8 gives 8, while 3 against 8 stays 3. A time-in after the
        /// schedule keeps its actual value, as does one at or before 01:00 against a schedule after
        /// 23:00.
        /// </summary>
        public static decimal GetAdjustedTimeIn(decimal actualTimeIn, decimal schTimeIn)
        {
            decimal startTime = actualTimeIn;
            if (schTimeIn >= 0)
            {
                if (schTimeIn > 23 && actualTimeIn <= 1)
                {
                    startTime = actualTimeIn;
                }
                else if (actualTimeIn < schTimeIn && schTimeIn - actualTimeIn < 4)
                {
                    startTime = schTimeIn;
                }
            }
            return startTime;
        }

        /// <summary>
        /// Returns the actual time-out, pulled back to the scheduled end when it is less than four
        /// hours after it. Example: 17.5 against 17 gives 17, while 22 against 17 stays 22. An
        /// early time-out keeps its actual value.
        /// </summary>
        public static decimal GetAdjustedTimeOut(decimal actualTimeOut, decimal schTimeOut)
        {
            decimal endTime = actualTimeOut;
            if (schTimeOut >= 0)
            {
                if (schTimeOut <= 1 && actualTimeOut >= 23)
                {
                    endTime = actualTimeOut;
                }
                else if (actualTimeOut > schTimeOut && actualTimeOut - schTimeOut < 4)
                {
                    endTime = schTimeOut;
                }
            }
            return endTime;
        }

        /// <summary>
        /// Computes AM lates from TimeIn against SchTimeIn and PM lates from TimeInPM against
        /// SchTimeInPM, each only when both values are present. The PM pass also gets
        /// originalTimeIn, the AM time-in or -1 when blank, so it can detect a PM time-in that
        /// falls after midnight.
        /// </summary>
        public static void ComputeLates(C1TrueDBGrid grid, DataSet ds, bool showError = false)
        {
            string actualTimeIn = "";
            string schTimeIn = "";
            int actualTimeInLengh = grid.Columns["TimeIn"].Value.ToString().Length;
            actualTimeIn = grid.Columns["TimeIn"].Value.ToString();
            decimal _timeIn = -1m;
            if (actualTimeInLengh > 0)
            {
                _timeIn = TimeValue(actualTimeIn, grid.Columns["TimeIn"].DataType.ToString());
            }
            schTimeIn = grid.Columns["SchTimeIn"].Value.ToString();
            decimal _schTimeIn = -1m;
            if (schTimeIn.Length > 0)
            {
                _schTimeIn = TimeValue(schTimeIn, grid.Columns["SchTimeIn"].DataType.ToString());
            }
            decimal originalTimeIn = -1m;
            if (!(actualTimeInLengh < 0))
            {
                originalTimeIn = _timeIn;
            }
            // The DataView overload leaves a row filter on the LateComputation view. Since a
            // table's DefaultView is one shared instance, both views are cleared before use.
            ds.Tables["LateComputation"].DefaultView.RowFilter = "";
            DataView dv = ds.Tables["LateComputation"].DefaultView;
            ds.Tables["CustomRoundingOff"].DefaultView.RowFilter = "";
            DataView dvRoundingOffLates = ds.Tables["CustomRoundingOff"].DefaultView;
            if (_timeIn >= 0 && _schTimeIn >= 0)
            {
                ComputeLates(grid, dv, dvRoundingOffLates, _timeIn, _schTimeIn, "AM");
            }
            actualTimeIn = grid.Columns["TimeInPM"].Value.ToString();
            decimal _timeInPM = -1m;
            if (actualTimeIn.Length > 0)
            {
                _timeInPM = _timeInPM = TimeValue(actualTimeIn, grid.Columns["TimeInPM"].DataType.ToString());
            }
            schTimeIn = grid.Columns["SchTimeInPM"].Value.ToString();
            decimal _schTimeInPM = -1m;
            if (schTimeIn.Length > 0)
            {
                _schTimeInPM = TimeValue(schTimeIn, grid.Columns["SchTimeInPM"].DataType.ToString());
            }
            if (_timeInPM >= 0 && _schTimeInPM >= 0)
            {
                ComputeLates(grid, dv, dvRoundingOffLates, _timeInPM, _schTimeInPM, "PM", originalTimeIn);
            }
        }

        /// <summary>
        /// Writes one period's lates to the row. A LateComputation row can match the shift and a
        /// TimeInFr to TimeInTo range holding the time-in. If one does and Computation is T, the
        /// values come from that row. Otherwise lateness past the schedule is computed, and it is
        /// rounded and written when it is over the grace period and under 8 hours.
        /// </summary>
        public static void ComputeLates(C1TrueDBGrid grid, DataView dv, DataView dvRoundingOffLates, decimal actualTimeIn, decimal schTimeIn, string timeInPeriod, decimal originalTimeIn = 0, bool showError = false)
        {
            decimal diff = 0m;
            decimal absence = default(decimal);
            string timeShiftID = grid.Columns["TimeShiftID"].Value.ToString();
            bool isExcessToLate = false;
            bool NoBreak = false;
            if (grid.ecGetColumnIndex("NoBreak") > 0)
            {
                NoBreak = grid.Columns["NoBreak"].Value.ToString().ecToBool();
            }
            dv.RowFilter = "";
            // Single quotes in the shift ID are doubled so the filter's string literal stays
            // valid. Both range bounds are inclusive, and dv[0] is the first match.
            dv.RowFilter = "TimeShiftID = '" + timeShiftID.Replace("'", "''") + "' AND TimeInFr <= " + actualTimeIn + " AND TimeInTo >= " + actualTimeIn;
            if (dv.Count > 0 && grid.Columns["Computation"].Value.ecToString() == "T")
            {
                // With NoBreak, an Absences value of at least 0.5 counts as excess-to-late. If the
                // row's ExcessToLate flag is also set, 1 is added to each PM late value.
                isExcessToLate = NoBreak && dv[0]["Absences"].ToString().ecToNumber<double>() >= 0.5;
                decimal fullTimeAbsences = default(decimal);
                if (isExcessToLate && dv[0]["ExcessToLate"].ToString().ecToBool())
                {
                    fullTimeAbsences = 1m;
                }
                // Excess-to-late adds the time past the range start to the table value. Example:
                // TimeInFr 8.5, time-in 8.75 and LateAM 0.5 give LatesAM 0.75.
                if (dv[0]["ExcessToLate"].ToString().ecToBool() | isExcessToLate)
                {
                    diff = actualTimeIn - dv[0]["TimeInFr"].ToString().ecToNumber<decimal>();
                }
                else
                {
                    diff = 0m;
                }
                if (timeInPeriod != "PM")
                {
                    grid.Columns["LatesAM"].Value = dv[0]["LateAM"].ToString().ecToNumber<decimal>() + diff;
                    grid.Columns["LatesAMND"].Value = dv[0]["LateAMND"].ToString().ecToNumber<decimal>() + diff;
                }
                else
                {
                    grid.Columns["LatesPM"].Value = dv[0]["LatePM"].ToString().ecToNumber<decimal>() + diff + fullTimeAbsences;
                    grid.Columns["LatesPMND"].Value = dv[0]["LatePMND"].ToString().ecToNumber<decimal>() + diff + fullTimeAbsences;
                    grid.Columns["L_LatesPM"].Value = dv[0]["L_LatePM"].ToString().ecToNumber<decimal>() + diff + fullTimeAbsences;
                }
                absence = dv[0]["Absences"].ToString().ecToNumber<decimal>();
                if (absence > 0)
                {
                    grid.Columns["Absences"].Value = absence;
                }
            }
            else if (actualTimeIn >= 0 && schTimeIn >= 0)
            {
                // GracePeriod is in minutes and becomes hours here; for example, 15 becomes 0.25.
                decimal gracePeriod = default(decimal);
                if (grid.Columns["GracePeriod"].Value != null)
                {
                    gracePeriod = grid.Columns["GracePeriod"].Value.ToString().ecToNumber<decimal>();
                }
                if (gracePeriod > 0)
                {
                    gracePeriod = System.Math.Round(gracePeriod / 60, 2);
                }
                // Lateness across midnight: schedule 23.5 and time-in 0.25 give 0.25 + 24 - 23.5 =
                // 0.75. An arrival at or before the schedule leaves diff at 0.
                if (schTimeIn > 23 && actualTimeIn <= 2)
                {
                    diff = actualTimeIn + 24 - schTimeIn;
                }
                else if (actualTimeIn > schTimeIn)
                {
                    diff = actualTimeIn - schTimeIn;
                }
                // Lateness over the grace period counts in full, not just the part beyond it.
                // RoundOffLates gets the row's LatesRoundOffKey and the rounding view.
                if (diff > gracePeriod && diff < 8)
                {
                    string roundingOffKey = grid.Columns["LatesRoundOffKey"].Value.ecToString();
                    diff = RoundOffLates(diff, dvRoundingOffLates, roundingOffKey);
                    if (timeInPeriod != "PM")
                    {
                        // The AM value is checked against the grace period again after rounding,
                        // so rounding down into the grace period writes no AM late. The PM branch
                        // has no such check.
                        if (diff > gracePeriod)
                        {
                            grid.Columns["LatesAM"].Value = diff;
                            decimal LateND = GetLateDuringND(actualTimeIn, schTimeIn, diff);
                            if (LateND > 0 && (actualTimeIn > 22 || actualTimeIn <= 6))
                            {
                                grid.Columns["LatesAMND"].Value = RoundOffLates(LateND, dvRoundingOffLates, roundingOffKey);
                            }
                        }
                    }
                    else
                    {
                        grid.Columns["LatesPM"].Value = diff;
                        decimal LateND = GetLateDuringND(actualTimeIn, schTimeIn, diff);
                        if (LateND > 0 && (actualTimeIn > 22 || actualTimeIn <= 6))
                        {
                            grid.Columns["LatesPMND"].Value = RoundOffLates(LateND, dvRoundingOffLates, roundingOffKey);
                        }
                        // A PM time-in below originalTimeIn falls after midnight. With a schedule
                        // at or after 22:00, the hours since midnight count as L_ lates; with a
                        // schedule before 06:00, the hours past it do. Either is capped at diff,
                        // and otherwise 0 is written. Example: schedule 23.5, time-in 0.5, diff 1
                        // gives 0.5 before rounding.
                        if (originalTimeIn > actualTimeIn)
                        {
                            decimal L_LatesPM = default(decimal);
                            if (schTimeIn >= 22 && actualTimeIn <= 6)
                            {
                                L_LatesPM = actualTimeIn - 0;
                            }
                            else if (schTimeIn < 6 && actualTimeIn <= 6 && actualTimeIn > schTimeIn)
                            {
                                L_LatesPM = actualTimeIn - schTimeIn;
                            }
                            if (L_LatesPM > diff)
                            {
                                L_LatesPM = diff;
                            }
                            L_LatesPM = RoundOffLates(L_LatesPM, dvRoundingOffLates, roundingOffKey);
                            grid.Columns["L_LatesPM"].Value = L_LatesPM;
                            grid.Columns["L_LatesPMND"].Value = L_LatesPM;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as a non-blank AM or PM time-out fails ActualTimeIsGreaterThanSch;
        /// the AM check always passes false for LeadDay. Otherwise it returns true when the
        /// in-to-out span is at least SchRT plus one hour, or is 0 to 4 hours on a LeadDay row.
        /// Example: 8 to 18 against SchRT 8 gives 10 &gt;= 9, so true.
        /// </summary>
        public static bool IsUndertimeNotPossible(C1TrueDBGrid grid)
        {
            bool LeadDay = grid.Columns["LeadDay"].Value.ToString().ecToBool();
            decimal schTimeOutAM = TimeValue(grid.Columns["SchTimeOutAM"].Value.ToString(), "timespan");
            decimal schTimeOutPM = TimeValue(grid.Columns["SchTimeOutPM"].Value.ToString(), "timespan");
            decimal actualTimeOutAM = TimeValue(grid.Columns["TimeOutAM"].Value.ToString(), "timespan");
            decimal actualTimeOutPM = TimeValue(grid.Columns["TimeOutPM"].Value.ToString(), "timespan");
            decimal actualTimeIn = TimeValue(grid.Columns["TimeIn"].Value.ToString(), "timespan");
            decimal actualTimeOut = TimeValue(grid.Columns["TimeOut"].Value.ToString(), "timespan");
            decimal actualWorkHrs = actualTimeOut - actualTimeIn;
            decimal schWorkHrs = grid.Columns["SchRT"].Value.ToString().ecToNumber<decimal>();
            if (grid.Columns["TimeOutAM"].Value != null && grid.Columns["TimeOutAM"].Value.ToString().Length > 0 && !ActualTimeIsGreaterThanSch(actualTimeOutAM, schTimeOutAM, actualTimeIn, false))
            {
                return false;
            }
            if (grid.Columns["TimeOutPM"].Value != null && grid.Columns["TimeOutPM"].Value.ToString().Length > 0 && !ActualTimeIsGreaterThanSch(actualTimeOutPM, schTimeOutPM, actualTimeIn, LeadDay))
            {
                return false;
            }
            // A span crossing midnight is wrapped. In 22 and out 2 give -20 + 24 = 4, which
            // returns true on a LeadDay row.
            if (actualWorkHrs < 0)
            {
                actualWorkHrs += 24;
            }
            if (actualWorkHrs >= schWorkHrs + 1)
            {
                return true;
            }
            if (actualWorkHrs >= 0 && actualWorkHrs <= 4 && LeadDay)
            {
                return true;
            }
            return false;
        }
    }
}
