/*
 * Turns per-day attendance rows in a detail grid into man-hour totals on a summary grid.
 * ComputeManHour drives the detail side: it runs ComputeHoursWorked, the RoundOffOT,
 * RoundOffManHour and ecRoundOffValueAllColumns steps and the one-argument
 * ComputeHoursWorkedSummary, then commits both grids, putting the detail row back whenever a step
 * leaves it elsewhere. ComputeHoursWorkedSummary2 walks every detail row and sends each row's RT,
 * OT, ND and OTND hours through the private ref-parameter ComputeHoursWorkedSummary into day-type
 * buckets, optionally moving a next-day portion into another bucket. It then writes those totals
 * and the day counts into the summary grid's current row. TimeValue converts a time or date string
 * into hours rounded to two places.
 */
using System;
using System.Data;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
    partial class Payroll
    {
        /// <summary>
        /// Runs the whole per-detail-row recomputation inside one try block, so any exception ends
        /// the run; the message box appears only when ErrorLevelAlert is "High", otherwise the
        /// error is swallowed. showError is only forwarded to ComputeHoursWorked.
        /// </summary>
        public static void ComputeManHour(C1TrueDBGrid gridSummary, C1TrueDBGrid gridDetail, DataSet dsComputationSchema, bool showError = false)
        {
            try
            {
                // Saves the detail cursor row and that row's on-screen top position so the final
                // ecAdjustTopRow call can restore both; a null gridSummary is allowed and is
                // recorded as row -1.
                int iDetailRow = gridDetail.Row;
                int iSummaryRow = gridSummary != null ? gridSummary.Row : -1;
                int iDetailRowCount = gridDetail.VisibleRows;
                int iDetailRowTop = gridDetail.RowTop(gridDetail.Row);

                ComputeHoursWorked(gridDetail, dsComputationSchema, showError);
                if (gridDetail.Row != iDetailRow) gridDetail.Row = iDetailRow;

                // RoundOffOT runs only when ecGetTableIndex finds a CustomRoundingOff table in the
                // schema dataset.
                if ((DatasetExtender.ecGetTableIndex(dsComputationSchema, "CustomRoundingOff") >= 0))
                {
                    RoundOffOT(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"]);
                }

                // Five RoundOffManHour calls run in this order: first with an empty key over the
                // RT, OT, OTND and ND columns, then once per key with its matching L_ column.
                RoundOffManHour(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"], "", "RT,OT,OTND,ND".ecToStringArray());
                RoundOffManHour(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"], "RT", "L_RT".ecToStringArray());
                RoundOffManHour(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"], "OT", "L_OT".ecToStringArray());
                RoundOffManHour(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"], "OTND", "L_OTND".ecToStringArray());
                RoundOffManHour(gridDetail, dsComputationSchema.Tables["CustomRoundingOff"], "ND", "L_ND".ecToStringArray());

                // Runs after the per-column passes and is given the whole schema dataset rather
                // than a single table.
                gridDetail.ecRoundOffValueAllColumns(dsComputationSchema);

                if (gridDetail.Row != iDetailRow) gridDetail.Row = iDetailRow;
                // The row is put back first so the one-argument ComputeHoursWorkedSummary starts
                // from the row the user was on.
                ComputeHoursWorkedSummary(gridDetail);

                // Pushes the grid's pending edits and redraws the current row before the summary
                // grid is touched.
                gridDetail.Update();
                gridDetail.UpdateData();
                gridDetail.RefreshRow();
                if (gridDetail.Row != iDetailRow) gridDetail.Row = iDetailRow;

                if (GlobalVariable.RowCount >= 100 || (GlobalVariable.RowCount < 100 && GlobalVariable.RowCount >= 150) || GlobalVariable.RowCount < 100)
                {
                    // The summary grid is refreshed only when one was passed in; its row is reset
                    // both before and after Update and RefreshRow.
                    if (gridSummary != null)
                    {
                        if (gridSummary.Row != iSummaryRow) gridSummary.Row = iSummaryRow;
                        gridSummary.Update();
                        gridSummary.RefreshRow();
                        if (gridSummary.Row != iSummaryRow) gridSummary.Row = iSummaryRow;
                    }
                }

                if (gridDetail.Row != iDetailRow) gridDetail.Row = iDetailRow;
                // Restores the scroll position so the saved row shows at the same vertical
                // position as before the recomputation.
                gridDetail.ecAdjustTopRow(iDetailRow, iDetailRowTop);
                if (gridDetail.Row != iDetailRow) gridDetail.Row = iDetailRow;
            }
            catch (Exception ex)
            {
                if (GlobalVariable.ErrorLevelAlert == "High") ecFunction.MessageBoxOnTop("Error computing hours worked summary. \n" + ex.Message, "Payroll man-hour compuation");
            }
        }

        /// <summary>
        /// Returns 0 for an empty string, and also when dataType matches neither the time-span nor
        /// the date check. Example: "08:30" as a time span gives 8.5, and "1:20" gives 1.333…
        /// rounded to 1.33. The string must not be null, because Length is read directly.
        /// </summary>
        private static decimal TimeValue(string time, string dataType = "timespan") // return decimal
        {
            decimal dDecimal = 0;
            if (time.Length > 0)
            {
                // For a date type only the time-of-day part counts, so the date portion of the
                // string is ignored.
                if (dataType.ecIsDataTypeTimeSpan()) dDecimal = System.Convert.ToDecimal(TimeSpan.Parse(time).TotalHours);
                else if (dataType.ecIsDataTypeDateType()) dDecimal = System.Convert.ToDecimal(DateTime.Parse(time).TimeOfDay.TotalHours);
            }
            return Math.Round(dDecimal, 2);
        }

        /// <summary>
        /// Rebuilds the summary grid's current row from every row of the detail grid. gridSummary
        /// must not be null, because its PayClassID and CutNextDay columns are read inside the
        /// loop.
        /// </summary>
        public static void ComputeHoursWorkedSummary2(C1TrueDBGrid gridSummary, C1TrueDBGrid gridDetail)
        {
            // Twenty-four hour buckets (RT, OT, ND, OTND for six day types) plus the day counters
            // all start at zero and only ever grow inside the loop.
            double dblZero = default, RT_RegDay = dblZero, OT_RegDay = dblZero, ND_RegDay = dblZero, OTND_RegDay = dblZero;
            double RT_RestDay = dblZero, OT_RestDay = dblZero, ND_RestDay = dblZero, OTND_RestDay = dblZero;
            double RT_Holiday = dblZero, OT_Holiday = dblZero, ND_Holiday = dblZero, OTND_Holiday = dblZero;
            double RT_HolidayRestDay = dblZero, OT_HolidayRestDay = dblZero, ND_HolidayRestDay = dblZero, OTND_HolidayRestDay = dblZero;
            double RT_SpecialDay = dblZero, OT_SpecialDay = dblZero, ND_SpecialDay = dblZero, OTND_SpecialDay = dblZero;
            double RT_SpecialDayRestDay = dblZero, OT_SpecialDayRestDay = dblZero, ND_SpecialDayRestDay = dblZero, OTND_SpecialDayRestDay = dblZero;
            double DaysWorked = dblZero, RegualarDaysWorked = dblZero, RestDaysWorked = dblZero, HolidayDaysWorked = dblZero, DaysAbsent = dblZero, DaysOT = dblZero, DaysOOT = dblZero, Lates = dblZero, Undertime = dblZero, HolidayPay = dblZero;
            // Carries state from one row to the next: it is set true by any row with a time in or
            // out, and false by an unworked special day that is not a holiday or rest day.
            bool workday = true;
            for (int r = 0; r < gridDetail.RowCount; r++)
            {
                bool IsHoliday = gridDetail[r, "IsHoliday"].ToString().ecToBool();
                bool IsRestDay = gridDetail[r, "IsRestDay"].ToString().ecToBool();
                bool IsSpecialDay = gridDetail[r, "IsSpecialDay"].ToString().ecToBool();
                double RT = gridDetail[r, "RT"].ToString().ecToNumber<double>();
                double OT = gridDetail[r, "OT"].ToString().ecToNumber<double>();
                double ND = gridDetail[r, "ND"].ToString().ecToNumber<double>();
                double OTND = gridDetail[r, "OTND"].ToString().ecToNumber<double>();
                double L_RT = dblZero, L_OT = dblZero, L_ND = dblZero, L_OTND = dblZero;
                // The next-day split applies only when the detail grid has a NextDay column and
                // the summary grid has a CutNextDay column whose current value reads as true.
                if ((gridDetail.ecGetColumnIndex("NextDay") >= 0) && (gridSummary.ecGetColumnIndex("CutNextDay") >= 0) && (gridSummary.Columns["CutNextDay"].Value.ecToString().ecToBool()))
                {
                    string IsNextDay = gridDetail[r, "NextDay"].ToString().ToUpper();
                    // No split is needed for a regular day whose NextDay code is empty or "R", or
                    // when the code names the row's own day type (H for holiday, S for special, X
                    // for rest day); the L_ values then stay zero.
                    if ((!IsHoliday && !IsSpecialDay && !IsRestDay) && ((IsNextDay == "") || (IsNextDay == "R")))
                    {
                        
                    }
                    else if ((IsHoliday && IsNextDay == "H") || (IsSpecialDay && IsNextDay == "S") || (IsRestDay && IsNextDay == "X"))
                    {
                        
                    }
                    else
                    {
                        // These L_ columns hold the part of each hour figure that moves to the
                        // next-day bucket.
                        L_RT = gridDetail[r, "L_RT"].ToString().ecToNumber<double>();
                        L_OT = gridDetail[r, "L_OT"].ToString().ecToNumber<double>();
                        L_ND = gridDetail[r, "L_ND"].ToString().ecToNumber<double>();
                        L_OTND = gridDetail[r, "L_OTND"].ToString().ecToNumber<double>();
                        // Clamps each portion so it can never exceed the row's own figure or be
                        // negative. Example: with RT=8, an L_RT of 10 or of -1 becomes 0 and
                        // nothing is moved.
                        if (L_RT > RT || L_RT < 0) L_RT = 0;
                        if (L_OT > OT || L_OT < 0) L_OT = 0;
                        if (L_ND > ND || L_ND < 0) L_ND = 0;
                        if (L_OTND > OTND || L_OTND < 0) L_OTND = 0;
                    }
                    // With nothing to move, the row is bucketed exactly as in the non-split path.
                    if (L_RT + L_OT + L_ND + L_OTND == 0)
                    {
                        ComputeHoursWorkedSummary(IsHoliday, IsRestDay, IsSpecialDay, RT, OT, ND, OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                    }
                    else
                    {
                        // The row's own day type gets only the remainder. Example: a regular day
                        // with RT=8 and L_RT=3 adds 5 to RT_RegDay, and the 3 go to the next-day
                        // bucket.
                        ComputeHoursWorkedSummary(IsHoliday, IsRestDay, IsSpecialDay, RT - L_RT, OT - L_OT, ND - L_ND, OTND - L_OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        // Maps the NextDay code to day-type flags for the moved portion: H
                        // holiday, S special day, X rest day, Y holiday rest day, Z special-day
                        // rest day, and any other code the regular day. So for the example above
                        // with code "H", RT_Holiday grows by 3.
                        if (IsNextDay == "H") ComputeHoursWorkedSummary(true, default, default, L_RT, L_OT, L_ND, L_OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        else if (IsNextDay == "S") ComputeHoursWorkedSummary(default, default, true, L_RT, L_OT, L_ND, L_OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        else if (IsNextDay == "X") ComputeHoursWorkedSummary(default, true, default, L_RT, L_OT, L_ND, L_OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        else if (IsNextDay == "Y") ComputeHoursWorkedSummary(true, true, default, L_RT, L_OT, L_ND, L_OTND,
                            ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                            ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                            ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                            ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                            ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                            ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        else if (IsNextDay == "Z") ComputeHoursWorkedSummary(default, true, true, L_RT, L_OT, L_ND, L_OTND,
                                ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                                ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                                ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                                ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                                ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                                ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                        else ComputeHoursWorkedSummary(default, default, default, L_RT, L_OT, L_ND, L_OTND,
                                ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                                ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                                ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                                ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                                ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                                ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                    }
                }
                else
                {
                    // Without the next-day split, all four hour figures go to the row's own
                    // day-type bucket.
                    ComputeHoursWorkedSummary(IsHoliday, IsRestDay, IsSpecialDay, RT, OT, ND, OTND,
                        ref RT_RegDay, ref OT_RegDay, ref ND_RegDay, ref OTND_RegDay,
                        ref RT_RestDay, ref OT_RestDay, ref ND_RestDay, ref OTND_RestDay,
                        ref RT_Holiday, ref OT_Holiday, ref ND_Holiday, ref OTND_Holiday,
                        ref RT_HolidayRestDay, ref OT_HolidayRestDay, ref ND_HolidayRestDay, ref OTND_HolidayRestDay,
                        ref RT_SpecialDay, ref OT_SpecialDay, ref ND_SpecialDay, ref OTND_SpecialDay,
                        ref RT_SpecialDayRestDay, ref OT_SpecialDayRestDay, ref ND_SpecialDayRestDay, ref OTND_SpecialDayRestDay);
                }
                // A holiday always adds one HolidayPay day when it falls on a rest day. Otherwise
                // it adds one only when PayClassID is not "F", and then either when workday is
                // still true from earlier rows or when this row has a time in or out.
                if (IsHoliday) {
                    if (IsRestDay) HolidayPay++;
                    else if (gridSummary.Columns["PayClassID"].Value.ToString() != "F") {
                        // workday is tested before this row updates it at the next step, so it
                        // reflects earlier rows only.
                        if (workday) HolidayPay++;
                        else if (gridDetail[r, "TimeIN"].ToString().Length > 0 || gridDetail[r, "TimeOUT"].ToString().Length > 0) HolidayPay++;
                    }
                }
                // A row counts as worked when either TimeIN or TimeOUT is non-empty. Special days
                // without holiday or rest flags count as regular days worked.
                if (gridDetail[r, "TimeIN"].ToString().Length > 0 || gridDetail[r, "TimeOUT"].ToString().Length > 0) {
                    workday = true;
                    DaysWorked++;
                    if (IsRestDay) RestDaysWorked++;
                    if (IsHoliday) HolidayDaysWorked++;
                    if (!(IsRestDay || IsHoliday)) RegualarDaysWorked++;
                } else if (!IsHoliday && !IsRestDay && IsSpecialDay) workday = false;
                // Counts days, not hours: a row with both OT and OTND above zero still adds one.
                if (gridDetail[r, "OT"].ToString().ecToNumber<double>() > 0 || gridDetail[r, "OTND"].ToString().ecToNumber<double>() > 0) DaysOT++;
                if (gridDetail[r, "OOT"].ToString().ecToBool()) DaysOOT++;
                // Lates and Undertime are plain sums of the AM and PM columns across all rows.
                Lates = Lates + gridDetail[r, "LatesAM"].ToString().ecToNumber<double>() + gridDetail[r, "LatesPM"].ToString().ecToNumber<double>();
                Undertime = Undertime + gridDetail[r, "UndertimeAM"].ToString().ecToNumber<double>() + gridDetail[r, "UndertimePM"].ToString().ecToNumber<double>();
                // Absences and leave without pay both add to DaysAbsent.
                DaysAbsent = DaysAbsent + gridDetail[r, "Absences"].ToString().ecToNumber<double>() + gridDetail[r, "LeaveWithoutPay"].ToString().ecToNumber<double>();
                // Leave with pay adds its value to HolidayPay on every row, whatever the day type.
                HolidayPay += gridDetail[r, "LeaveWithPay"].ToString().ecToNumber<double>();
            }
            // Setting Columns[...].Value writes into the summary grid's current row, so the caller
            // must have that row selected.
            gridSummary.Columns["RT_RegDay"].Value = RT_RegDay;
            gridSummary.Columns["OT_RegDay"].Value = OT_RegDay;
            gridSummary.Columns["ND_RegDay"].Value = ND_RegDay;
            gridSummary.Columns["OTND_RegDay"].Value = OTND_RegDay;
            gridSummary.Columns["RT_RestDay"].Value = RT_RestDay;
            gridSummary.Columns["OT_RestDay"].Value = OT_RestDay;
            gridSummary.Columns["ND_RestDay"].Value = ND_RestDay;
            gridSummary.Columns["OTND_RestDay"].Value = OTND_RestDay;
            gridSummary.Columns["RT_Holiday"].Value = RT_Holiday;
            gridSummary.Columns["OT_Holiday"].Value = OT_Holiday;
            gridSummary.Columns["ND_Holiday"].Value = ND_Holiday;
            gridSummary.Columns["OTND_Holiday"].Value = OTND_Holiday;
            gridSummary.Columns["RT_HolidayRestDay"].Value = RT_HolidayRestDay;
            gridSummary.Columns["OT_HolidayRestDay"].Value = OT_HolidayRestDay;
            gridSummary.Columns["ND_HolidayRestDay"].Value = ND_HolidayRestDay;
            gridSummary.Columns["OTND_HolidayRestDay"].Value = OTND_HolidayRestDay;
            gridSummary.Columns["RT_SpecialDay"].Value = RT_SpecialDay;
            gridSummary.Columns["OT_SpecialDay"].Value = OT_SpecialDay;
            gridSummary.Columns["ND_SpecialDay"].Value = ND_SpecialDay;
            gridSummary.Columns["OTND_SpecialDay"].Value = OTND_SpecialDay;
            gridSummary.Columns["RT_SpecialDayRestDay"].Value = RT_SpecialDayRestDay;
            gridSummary.Columns["OT_SpecialDayRestDay"].Value = OT_SpecialDayRestDay;
            gridSummary.Columns["ND_SpecialDayRestDay"].Value = ND_SpecialDayRestDay;
            gridSummary.Columns["OTND_SpecialDayRestDay"].Value = OTND_SpecialDayRestDay;
            gridSummary.Columns["DaysWorked"].Value = DaysWorked;
            // For PayClassID other than "F" this is regular-day hours divided by 8, e.g. 40 hours
            // gives 5. For "F" it is the count of regular days that had a time in or out.
            if (gridSummary.Columns["PayClassID"].Value.ecToString().ToUpper() != "F") gridSummary.Columns["RegularDaysWorked"].Value = RT_RegDay / 8;
            else gridSummary.Columns["RegularDaysWorked"].Value = RegualarDaysWorked;
            gridSummary.Columns["RestDaysWorked"].Value = RestDaysWorked;
            gridSummary.Columns["HolidayDaysWorked"].Value = HolidayDaysWorked;
            gridSummary.Columns["DaysAbsent"].Value = DaysAbsent;
            gridSummary.Columns["DaysOT"].Value = DaysOT;
            gridSummary.Columns["DaysOOT"].Value = DaysOOT;
            gridSummary.Columns["Lates"].Value = Lates;
            gridSummary.Columns["Undertime"].Value = Undertime;
            gridSummary.Columns["HolidayPay"].Value = HolidayPay;
        }

        /// <summary>
        /// Adds one row's hours into exactly one of six bucket groups chosen by the three flags.
        /// The branches cover all eight flag combinations, and they add to the ref totals rather
        /// than overwrite them.
        /// </summary>
        private static void ComputeHoursWorkedSummary(bool IsHoliday, bool IsRestDay, bool IsSpecialDay, double RT, double OT, double ND, double OTND, ref double RT_RegDay, ref double OT_RegDay, ref double ND_RegDay, ref double OTND_RegDay, ref double RT_RestDay, ref double OT_RestDay, ref double ND_RestDay, ref double OTND_RestDay, ref double RT_Holiday, ref double OT_Holiday, ref double ND_Holiday, ref double OTND_Holiday, ref double RT_HolidayRestDay, ref double OT_HolidayRestDay, ref double ND_HolidayRestDay, ref double OTND_HolidayRestDay, ref double RT_SpecialDay, ref double OT_SpecialDay, ref double ND_SpecialDay, ref double OTND_SpecialDay, ref double RT_SpecialDayRestDay, ref double OT_SpecialDayRestDay, ref double ND_SpecialDayRestDay, ref double OTND_SpecialDayRestDay)
        {
            // Regular-day bucket: none of the three flags is set.
            if (!IsHoliday && !IsRestDay && !IsSpecialDay) //regular day
            {
                RT_RegDay = RT_RegDay + RT;
                OT_RegDay = OT_RegDay + OT;
                ND_RegDay = ND_RegDay + ND;
                OTND_RegDay = OTND_RegDay + OTND;
            }

            else if (!IsHoliday & IsRestDay && !IsSpecialDay) // Rest day
            {
                // Rest-day bucket: only the rest-day flag is set.
                RT_RestDay = RT_RestDay + RT;
                OT_RestDay = OT_RestDay + OT;
                ND_RestDay = ND_RestDay + ND;
                OTND_RestDay = OTND_RestDay + OTND;
            }

            else if (IsHoliday && !IsRestDay) // Holiday
            {
                // Holiday without rest day: the special-day flag is ignored here, so a holiday
                // that is also a special day lands in this bucket.
                RT_Holiday = RT_Holiday + RT;
                OT_Holiday = OT_Holiday + OT;
                ND_Holiday = ND_Holiday + ND;
                OTND_Holiday = OTND_Holiday + OTND;
            }

            else if (IsHoliday & IsRestDay) // Holiday Rest Day
            {
                // Holiday on a rest day; the special-day flag is ignored here too.
                RT_HolidayRestDay = RT_HolidayRestDay + RT;
                OT_HolidayRestDay = OT_HolidayRestDay + OT;
                ND_HolidayRestDay = ND_HolidayRestDay + ND;
                OTND_HolidayRestDay = OTND_HolidayRestDay + OTND;
            }

            else if (!IsHoliday && !IsRestDay && IsSpecialDay) // Special day
            {
                // Special day that is neither a holiday nor a rest day.
                RT_SpecialDay = RT_SpecialDay + RT;
                OT_SpecialDay = OT_SpecialDay + OT;
                ND_SpecialDay = ND_SpecialDay + ND;
                OTND_SpecialDay = OTND_SpecialDay + OTND;
            }

            else if (!IsHoliday && IsRestDay && IsSpecialDay) // Special Day Rest Day
            {
                // Special day on a rest day; this is the only remaining combination, the one
                // NextDay code "Z" selects.
                RT_SpecialDayRestDay = RT_SpecialDayRestDay + RT;
                OT_SpecialDayRestDay = OT_SpecialDayRestDay + OT;
                ND_SpecialDayRestDay = ND_SpecialDayRestDay + ND;
                OTND_SpecialDayRestDay = OTND_SpecialDayRestDay + OTND;
            }
        }
    }
}
