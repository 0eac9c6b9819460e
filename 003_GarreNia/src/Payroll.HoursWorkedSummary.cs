/*
 * Computes the attendance figures of the current row of a C1TrueDBGrid payroll detail grid,
 * keeping all working state in that row's columns. ComputeHoursWorked routes each row by its
 * Computation code: it skips manual rows, clears rows without a time-in, and otherwise uses
 * table-driven or code-driven computation. ComputeHoursWorkedViaCode clears the row and then
 * derives lates, undertime, regular hours and absences in a fixed order. The OffsetHoursValue
 * overloads and OffsetAbsences cancel hours between columns. ComputeHoursWorkedSummary then splits
 * the row's hours into day-type buckets, counts worked days and holiday pay, and writes the totals
 * back.
 */
using System;
using System.Data;
using C1.Win.C1TrueDBGrid;

namespace GarreNia
{
	partial class Payroll
	{
        /// <summary>
        /// Resets the current row's computed hour, late, undertime and missing-punch columns to
        /// zero so that a recomputation does not start from stale values. The L_ columns are
        /// cleared along with the plain ones. HolidayPay and Absences are cleared only under the
        /// conditions below.
        /// </summary>
        private static void EmptyCurrentRowManHourValues(C1TrueDBGrid grid)
		{
			grid.Columns["RT"].Value = 0;
			grid.Columns["OT"].Value = 0;
			grid.Columns["ND"].Value = 0;
			grid.Columns["OTND"].Value = 0;
			grid.Columns["XOT"].Value = 0;

			grid.Columns["L_RT"].Value = 0;
			grid.Columns["L_OT"].Value = 0;
			grid.Columns["L_ND"].Value = 0;
			grid.Columns["L_OTND"].Value = 0;

			grid.Columns["LatesAM"].Value = 0;
			grid.Columns["LatesPM"].Value = 0;
			grid.Columns["LatesAMND"].Value = 0;
			grid.Columns["LatesPMND"].Value = 0;

			grid.Columns["UndertimeAM"].Value = 0;
			grid.Columns["UndertimePM"].Value = 0;
			grid.Columns["UndertimeAMND"].Value = 0;
			grid.Columns["UndertimePMND"].Value = 0;

			grid.Columns["L_LatesAM"].Value = 0;
			grid.Columns["L_LatesPM"].Value = 0;
			grid.Columns["L_LatesAMND"].Value = 0;
			grid.Columns["L_LatesPMND"].Value = 0;

			grid.Columns["L_UndertimeAM"].Value = 0;
			grid.Columns["L_UndertimePM"].Value = 0;
			grid.Columns["L_UndertimeAMND"].Value = 0;
			grid.Columns["L_UndertimePMND"].Value = 0;

			grid.Columns["NoIN"].Value = 0;
			grid.Columns["NoOut"].Value = 0;
			// HolidayPay is zeroed only when neither IsHoliday nor IsSpecialDay reads true. A null
			// flag counts as false here.
			if ((grid.Columns["IsHoliday"].Value != null && grid.Columns["IsHoliday"].Value.ToString().ecToBool())||
				(grid.Columns["IsSpecialDay"].Value != null && grid.Columns["IsSpecialDay"].Value.ToString().ecToBool()))
			{
				//This is to preserve appliable leaves for holidays 01/05/2018
			}
			else
			{
				grid.Columns["HolidayPay"].Value = 0;
			}
			
            // Absences is zeroed only when IsRegularDay reports false. On a regular day the
            // existing absence value is left for the caller to overwrite.
            if (!IsRegularDay(grid))
            {
                grid.Columns["Absences"].Value = 0;
            }
        }

        private static void ComputePaidUnpaidHoliday(C1TrueDBGrid grid)
        {
        }
        /// <summary>
        /// Cancels the hours in sourceCol against destCol, and reduces destCol2 by the same
        /// cancelled amount, floored at zero. Example: src 3, dest 2, dest2 5 gives src 1, dest 0,
        /// dest2 3. The columns are written back only when both src and dest were positive.
        /// </summary>
        private static void OffsetHoursValue(C1TrueDBGrid grid, string sourceCol, string destCol, string destCol2)
		{
			decimal src = grid.Columns[sourceCol].Value.ToString().ecToNumber<decimal>();
			decimal dest = grid.Columns[destCol].Value.ToString().ecToNumber<decimal>();
			decimal dest2 = grid.Columns[destCol2].Value.ToString().ecToNumber<decimal>();
			// If either side is zero or negative there is nothing to cancel, and all three columns
			// stay exactly as they were.
			if (src > 0 && dest > 0)
			{
				// The smaller of src and dest is the amount cancelled, so one of them always ends
				// at zero. When src covers dest, dest2 loses dest hours.
				if (src >= dest)
				{
					src = src - dest;
					if (dest2 > dest) 
						dest2 = dest2 - dest;
					else
						dest2 = 0;
					dest = 0;
				}
				else
				{
					// When dest is larger, src is used up entirely and dest2 loses src hours
					// instead. Example: src 1, dest 4, dest2 0.5 gives src 0, dest 3, dest2 0.
					if (dest2 > src)
						dest2 = dest2 - src;
					else
						dest2 = 0;
					dest = dest - src;
					src = 0;
				}
				// These floors hold the written values at zero or above.
				if (src < 0) src = 0;
				if (dest < 0) dest = 0;
				if (dest2 < 0) dest2 = 0;
                grid.Columns[sourceCol].Value = src;
                grid.Columns[destCol].Value = dest;
                grid.Columns[destCol2].Value = dest2;
			}
		}

		/// <summary>
		/// Two-column form of the offset: the smaller of src and dest is subtracted from both.
		/// Example: src 2, dest 5 gives src 0, dest 3. With saveSourcNewVal false only destCol is
		/// reduced, and sourceCol keeps its original value.
		/// </summary>
		private static void OffsetHoursValue(C1TrueDBGrid grid, string sourceCol, string destCol, bool saveSourcNewVal=true)
		{
			decimal src = grid.Columns[sourceCol].Value.ToString().ecToNumber<decimal>();
			decimal dest = grid.Columns[destCol].Value.ToString().ecToNumber<decimal>();
            if (src > 0 && dest > 0)
            {
                if (src >= dest)
                {
                    src = src - dest;
                    dest = 0;
                }
                else
                {
                    dest = dest - src;
                    src = 0;
                }
                if (src < 0) src = 0;
                if (dest < 0) dest = 0;
                // Skipping the write of sourceCol lets one source amount be offset against several
                // destination columns by repeated calls.
                if (saveSourcNewVal) grid.Columns[sourceCol].Value = src;
                grid.Columns[destCol].Value = dest;
            }
		}
        /// <summary>
        /// Clears or reduces lates and undertime that fall inside time already counted as absence
        /// or leave, and can move the absent hours out of RT. isHalfDayAM tells it that the off
        /// half is the morning.
        /// </summary>
        private static void OffsetAbsences(C1TrueDBGrid grid, bool isHalfDayAM)
        {
            // SchRT is read as the scheduled regular hours for the day and is used to turn day
            // fractions into hours.
            double schRTHrs = grid.Columns["SchRT"].Value.ToString().ecToNumber<double>();
			double absences = grid.Columns["Absences"].Value.ToString().ecToNumber<double>();
			// Absences is counted on its own and totLeaves holds only leaves, so a pure absence of 1
			// gives absences + totLeaves = 1.
			double totLeaves = grid.Columns["LeaveWithPay"].Value.ToString().ecToNumber<double>() + grid.Columns["LeaveWithoutPay"].Value.ToString().ecToNumber<double>();
            

			// With no absence and no leave, nothing on the row is touched.
			if (absences > 0 || totLeaves > 0)
			{
                // Absent or leave time in hours. Example: 0.5 day with SchRT 8 gives 4 hours.
                double absencesLWOP = (absences + totLeaves) * schRTHrs;

                //Offset Undertime if absent is already 1 day
                if ((absences + totLeaves) >= 1)
                {
                    // A whole day or more off clears every late and undertime column, both plain
                    // and L_, both regular and ND.
                    grid.Columns["UndertimeAM"].Value = 0;
                    grid.Columns["UndertimePM"].Value = 0;
                    grid.Columns["LatesAM"].Value = 0;
                    grid.Columns["LatesPM"].Value = 0;
                    grid.Columns["L_UndertimeAM"].Value = 0;
                    grid.Columns["L_UndertimePM"].Value = 0;
                    grid.Columns["L_LatesAM"].Value = 0;
                    grid.Columns["L_LatesPM"].Value = 0;

                    grid.Columns["UndertimeAMND"].Value = 0;
                    grid.Columns["UndertimePMND"].Value = 0;
                    grid.Columns["LatesAMND"].Value = 0;
                    grid.Columns["LatesPMND"].Value = 0;
                    grid.Columns["L_UndertimeAMND"].Value = 0;
                    grid.Columns["L_UndertimePMND"].Value = 0;
                    grid.Columns["L_LatesAMND"].Value = 0;
                    grid.Columns["L_LatesPMND"].Value = 0;
                }

                // The 0.499 threshold lets a half day that is stored slightly below 0.5 still
                // count as half.
                if ((absences + totLeaves) >= 0.499)
                {
                    // For a morning half day only the AM late and undertime columns are cleared.
                    // PM lates and undertime stay.
                    if (isHalfDayAM)
                    {
                        //Cancel out undetime AM if first half is off
                        grid.Columns["UndertimeAM"].Value = 0;
                        grid.Columns["LatesAM"].Value = 0;
                        grid.Columns["L_UndertimeAM"].Value = 0;
                        grid.Columns["L_LatesAM"].Value = 0;
                        
                        grid.Columns["UndertimeAMND"].Value = 0;
                        grid.Columns["LatesAMND"].Value = 0;
                        grid.Columns["L_UndertimeAMND"].Value = 0;
                        grid.Columns["L_LatesAMND"].Value = 0;
                    }
                    else if (grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<double>() + grid.Columns["UndertimePM"].Value.ToString().ecToNumber<double>() <= 4.01)
                    {
                        // Reached when the half day is not the morning and total undertime is at
                        // most about half a schedule (4.01 hours). All undertime is cleared, but
                        // lates are kept.
                        grid.Columns["UndertimeAM"].Value = 0;
                        grid.Columns["UndertimePM"].Value = 0;
                        
                        grid.Columns["UndertimeAMND"].Value = 0;
                        grid.Columns["UndertimePMND"].Value = 0;
                        grid.Columns["L_UndertimeAM"].Value = 0;
                        grid.Columns["L_UndertimePM"].Value = 0;
                        
                        grid.Columns["L_UndertimeAMND"].Value = 0;
                        grid.Columns["L_UndertimePMND"].Value = 0;
                    }
                    else if (grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<double>() > grid.Columns["UndertimePM"].Value.ToString().ecToNumber<double>())
                    {
                        // AM undertime is larger: it is cleared, and any absent hours left over
                        // after covering it reduce UndertimePM. Example: absencesLWOP 4, AM 5, PM
                        // 4.5 gives res -1, so PM stays 4.5. If AM were 3 and PM 2 the earlier
                        // 4.01 branch would already apply.
                        double aAM = grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<double>();
                        double aPM = grid.Columns["UndertimePM"].Value.ToString().ecToNumber<double>();
                        double res = absencesLWOP - aAM;
                        grid.Columns["UndertimeAM"].Value = 0;
                        grid.Columns["UndertimeAMND"].Value = 0;
                        grid.Columns["L_UndertimeAM"].Value = 0;
                        grid.Columns["L_UndertimeAMND"].Value = 0;
                        // Only UndertimePM is reduced here. Its ND and L_ counterparts keep their
                        // values.
                        if(res>0) grid.Columns["UndertimePM"].Value = Math.Max(0, aPM - res);
                    }
                    else
                    {
                        // Mirror of the branch above when PM undertime is the larger or equal one:
                        // PM is cleared and any remainder trims UndertimeAM.
                        double aAM = grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<double>();
                        double aPM = grid.Columns["UndertimePM"].Value.ToString().ecToNumber<double>();
                        double res = absencesLWOP - aPM;
                        grid.Columns["UndertimePM"].Value = 0;
                        grid.Columns["UndertimePMND"].Value = 0;
                        grid.Columns["L_UndertimePM"].Value = 0;
                        grid.Columns["L_UndertimePMND"].Value = 0;
                        if (res > 0) grid.Columns["UndertimeAM"].Value = Math.Max(0, aAM - res);
                    }
                }
                // If any of the NetRT, OffsetLatesToRT or OffsetUndertimeToRT flags is set, the
                // absence is taken out of RT instead of being kept in Absences. Example: RT 8 with
                // absencesLWOP 4 gives RT 4 and Absences 0.
                if (grid.Columns["NetRT"].Value.ToString().ecToBool() || grid.Columns["OffsetLatesToRT"].Value.ToString().ecToBool() || grid.Columns["OffsetUndertimeToRT"].Value.ToString().ecToBool())
                {
                    grid.Columns["RT"].Value = grid.Columns["RT"].Value.ToString().ecToNumber<double>() - absencesLWOP;
                    grid.Columns["Absences"].Value = 0;
                }
            }
        }
        /// <summary>
        /// Splits the current row's RT, OT, ND and OTND hours into regular, rest-day, holiday,
        /// holiday-rest-day, special-day and special-rest-day buckets through the flag-based
        /// overload. It then writes those totals, worked-day counts, OT day counts and the
        /// holiday-pay count back into the grid.
        /// </summary>
        public static void ComputeHoursWorkedSummary(C1TrueDBGrid gridDetail)
        {
            // Bucket accumulators. Each is passed by ref to the overload, which adds the hours to
            // the bucket matching the flags it is given.
            double rt_regDay = 0, ot_regDay = 0, nd_regDay = 0, otnd_regDay = 0, xot_regDay = 0;
            double rt_restDay = 0, ot_restDay = 0, nd_restDay = 0, otnd_restDay = 0;
            double rt_holiday = 0, ot_holiday = 0, nd_holiday = 0, otnd_holiday = 0;
            double rt_holidayrestday = 0, ot_holidayrestday = 0, nd_holidayrestday = 0, otnd_holidayrestday = 0;
            double rt_specialday = 0, ot_specialday = 0, nd_specialday = 0, otnd_specialday = 0;
            double rt_specialdayrestday = 0, ot_specialdayrestday = 0, nd_specialdayrestday = 0, otnd_specialdayrestday = 0;
            double daysWorked = 0, daysOT = 0, daysOOT = 0,
                   regDaysWorked = 0, restDaysWorked = 0, holidayDaysWorked = 0, holidayPayDay = 0;

            bool isValidD1OrTimeINIsEmpty = true; //use in RestDay
            int r;
            {
                // r starts at gridDetail.Row and the loop continues only while r equals it, so as
                // long as Row stays put the body runs once, for the current row.
                for (r = gridDetail.Row; r == gridDetail.Row; r++)
                {
                    bool isHoliday = gridDetail[r, "IsHoliday"].ToString().ecToBool();
                    bool isRestDay = gridDetail[r, "IsRestDay"].ToString().ecToBool();
                    bool isSpecialDay = gridDetail[r, "IsSpecialDay"].ToString().ecToBool();
                    double rt = gridDetail[r, "RT"].ToString().ecToNumber<double>();
                    double ot = gridDetail[r, "OT"].ToString().ecToNumber<double>();
                    double nd = gridDetail[r, "ND"].ToString().ecToNumber<double>();
                    double otnd = gridDetail[r, "OTND"].ToString().ecToNumber<double>();

                    //Deduct to nextday
                    double ut = gridDetail[r, "L_UnderTimePM"].ToString().ecToNumber<double>() + gridDetail[r, "L_UnderTimeAM"].ToString().ecToNumber<double>();
                    // Portions of the hours that belong to the next day. They stay zero unless the
                    // next-day cut applies and the next day is of a different type.
                    double l_rt = 0, l_ot = 0, l_nd = 0, l_otnd = 0;

                    //if Cutoffdate is TRUE then consider hours worked in computation
                    if (gridDetail.ecGetColumnIndex("NextDay")>=0 && gridDetail.ecGetColumnIndex("CutNextDay")>=0 && ecExtender.ecToBool((ecExtender.ecToString(gridDetail.Columns["CutNextDay"].Value))))
                    {
                        // NextDay holds a one-letter code for the following day's type. It is
                        // upper-cased so that lowercase codes match.
                        string tNextDay = gridDetail[r, "NextDay"].ToString().ToUpper();

                        // A plain day followed by an empty or R code, or a holiday, special day or
                        // rest day followed by its own code (H, S, X), needs no split. The L_
                        // values then stay zero.
                        if ((!(isHoliday || isSpecialDay || isRestDay)) && (tNextDay == "" || tNextDay == "R"))
                        {
                            //Do nothing
                        }
                        else
                        {
                            if (isHoliday && tNextDay == "H")
                            {
                                //Do nothing
                            }
                            else if (isSpecialDay && tNextDay == "S")
                            {
                                //Do nothing
                            }
                            else if (isRestDay && tNextDay == "X")
                            {
                                //Do nothing
                            }
                            else
                            {
                                // The next day is of a different type, so the L_ hours are read as
                                // the part to move there.
                                l_rt = gridDetail[r, "L_RT"].ToString().ecToNumber<double>();
                                l_ot = gridDetail[r, "L_OT"].ToString().ecToNumber<double>();
                                l_nd = gridDetail[r, "L_ND"].ToString().ecToNumber<double>();
                                l_otnd = gridDetail[r, "L_OTND"].ToString().ecToNumber<double>();

                                // An L_ value larger than the day's own total, or a negative one,
                                // is dropped to zero, so the split can never move more than the
                                // row has.
                                if (l_rt > rt || l_rt < 0) l_rt = 0;
                                if (l_ot > ot || l_ot < 0) l_ot = 0;
                                if (l_nd > nd || l_nd < 0) l_nd = 0;
                                if (l_otnd > otnd || l_otnd < 0) l_otnd = 0;
                            }
                        }
                        // Nothing to move: the whole row goes to the current day's bucket in one
                        // call.
                        if (l_rt+l_ot+l_nd+l_otnd==0)
                        {
                            ComputeHoursWorkedSummary(isHoliday, isRestDay, isSpecialDay, rt, ot, nd, otnd, ref rt_regDay,
                                          ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                          ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                          ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                          ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                          ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                          ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                          ref otnd_specialdayrestday);
                        }
                        else
                        {
                            // The current day keeps its hours minus the moved part, and the L_
                            // undertime (ut) stays with it. Example: rt 8, l_rt 3, ut 1 gives 6
                            // hours here and 2 hours to the next day, still 8 in total.
                            ComputeHoursWorkedSummary(isHoliday, isRestDay, isSpecialDay, rt - (l_rt-ut), ot - l_ot, nd - l_nd, otnd - l_otnd, ref rt_regDay,
                                          ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                          ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                          ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                          ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                          ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                          ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                          ref otnd_specialdayrestday);

                            // The next day's code picks its flags in the order holiday, rest day,
                            // special day: H holiday, S special, X rest day, Y holiday on a rest
                            // day, Z special day on a rest day. Any other code is treated as a
                            // regular day.
                            if (tNextDay == "H")
                                ComputeHoursWorkedSummary(true, false, false, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                            else if (tNextDay == "S")
                                ComputeHoursWorkedSummary(false, false, true, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                            else if (tNextDay == "X")
                                ComputeHoursWorkedSummary(false, true, false, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                            else if (tNextDay == "Y")
                                ComputeHoursWorkedSummary(true, true, false, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                            else if (tNextDay == "Z")
                                ComputeHoursWorkedSummary(false, true, true, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                            else
                                ComputeHoursWorkedSummary(false, false, false, l_rt - ut, l_ot, l_nd, l_otnd, ref rt_regDay,
                                      ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                      ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                      ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                      ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                      ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                      ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                      ref otnd_specialdayrestday);
                        }
                    }
                    else
                    {
                        //If CutoffDate is FALSE
                        ComputeHoursWorkedSummary(isHoliday, isRestDay, isSpecialDay, rt, ot, nd, otnd, ref rt_regDay,
                                          ref ot_regDay, ref nd_regDay, ref otnd_regDay, ref rt_restDay,
                                          ref ot_restDay, ref nd_restDay, ref otnd_restDay, ref rt_holiday,
                                          ref ot_holiday, ref nd_holiday, ref otnd_holiday, ref rt_holidayrestday,
                                          ref ot_holidayrestday, ref nd_holidayrestday, ref otnd_holidayrestday,
                                          ref rt_specialday, ref ot_specialday, ref nd_specialday, ref otnd_specialday,
                                          ref rt_specialdayrestday, ref ot_specialdayrestday, ref nd_specialdayrestday,
                                          ref otnd_specialdayrestday);
                    }
                    // Holiday pay is only counted for rows flagged as holidays.
                    if (isHoliday)
                    {
                        // Looks at the previous grid row (r - 1). A punch, paid leave, a holiday
                        // or a rest day there, or a special day for PayClassID F, makes the
                        // holiday payable. The first row (Row 0) always qualifies.
                        if (gridDetail.Row > 0 &&
                            (gridDetail[r - 1, "TimeIN"].ToString().Length > 0 ||
                             gridDetail[r - 1, "TimeOUT"].ToString().Length > 0 ||
                              gridDetail[r - 1, "LeaveWithPay"].ToString().ecToNumber<double>() > 0 ||
                              gridDetail[r - 1, "IsHoliday"].ToString().ecToBool() || gridDetail[r - 1, "IsRestDay"].ToString().ecToBool() ||
                              (gridDetail[r - 1, "IsSpecialDay"].ToString().ecToBool() && gridDetail.Columns["PayClassID"].Value.ToString() == "F")))
                            isValidD1OrTimeINIsEmpty = true;

                        else if (gridDetail.Row == 0)
                            isValidD1OrTimeINIsEmpty = true;
                        else
                            isValidD1OrTimeINIsEmpty = false;

                        // A holiday on a rest day always earns holiday pay. Otherwise PayClassID F
                        // earns none here, and other classes need either a qualifying previous day
                        // or a punch on the holiday itself.
                        if (isRestDay)
                            holidayPayDay++;
                        else if (gridDetail.Columns["PayClassID"].Value.ToString() != "F")
                        {
                            if (isValidD1OrTimeINIsEmpty)
                                holidayPayDay++;
                            else if (gridDetail[r, "TimeIN"].ToString().Length > 0 || gridDetail[r, "TimeOUT"].ToString().Length > 0)
                                holidayPayDay++;
                        }
                    }

                    // A day counts as worked when either TimeIN or TimeOUT has text. Special days
                    // that are neither rest days nor holidays fall into regDaysWorked.
                    if (gridDetail[r, "TimeIN"].ToString().Length > 0 || gridDetail[r, "TimeOUT"].ToString().Length > 0)
                    {
                        daysWorked++;
                        if (isRestDay) restDaysWorked++;
                        if (isHoliday) holidayDaysWorked++;
                        if (!isRestDay && !isHoliday)
                        {
                            regDaysWorked++;
                        }
                    }

                    // A day counts for DaysOT when OT or OTND is positive. DaysOOT follows the OOT
                    // flag, independently of the hour values.
                    if (gridDetail[r, "OT"].ToString().ecToNumber<double>() > 0 || gridDetail[r, "OTND"].ToString().ecToNumber<double>() > 0) daysOT++;
                    if (gridDetail[r, "OOT"].ToString().ecToBool()) daysOOT++;
                }
            }

            // Writes every bucket total into the current row's summary columns. All of them are
            // overwritten, including buckets that received nothing.
            gridDetail.Columns["RT_RegDay"].Value = rt_regDay; gridDetail.Columns["OT_RegDay"].Value = ot_regDay;
            gridDetail.Columns["ND_RegDay"].Value = nd_regDay; gridDetail.Columns["OTND_RegDay"].Value = otnd_regDay;
            gridDetail.Columns["RT_RestDay"].Value = rt_restDay; gridDetail.Columns["OT_RestDay"].Value = ot_restDay;
            gridDetail.Columns["ND_RestDay"].Value = nd_restDay; gridDetail.Columns["OTND_RestDay"].Value = otnd_restDay;
            gridDetail.Columns["RT_Holiday"].Value = rt_holiday; gridDetail.Columns["OT_Holiday"].Value = ot_holiday;
            gridDetail.Columns["ND_Holiday"].Value = nd_holiday; gridDetail.Columns["OTND_Holiday"].Value = otnd_holiday;
            gridDetail.Columns["RT_HolidayRestDay"].Value = rt_holidayrestday; gridDetail.Columns["OT_HolidayRestDay"].Value = ot_holidayrestday;
            gridDetail.Columns["ND_HolidayRestDay"].Value = nd_holidayrestday; gridDetail.Columns["OTND_HolidayRestDay"].Value = otnd_holidayrestday;
            gridDetail.Columns["RT_SpecialDay"].Value = rt_specialday; gridDetail.Columns["OT_SpecialDay"].Value = ot_specialday;
            gridDetail.Columns["ND_SpecialDay"].Value = nd_specialday; gridDetail.Columns["OTND_SpecialDay"].Value = otnd_specialday;
            gridDetail.Columns["RT_SpecialDayRestDay"].Value = rt_specialdayrestday; gridDetail.Columns["OT_SpecialDayRestDay"].Value = ot_specialdayrestday;
            gridDetail.Columns["ND_SpecialDayRestDay"].Value = nd_specialdayrestday; gridDetail.Columns["OTND_SpecialDayRestDay"].Value = otnd_specialdayrestday;

            gridDetail.Columns["DaysWorked"].Value = daysWorked;
            // The else below belongs to the inner if. With SchRT filled in, RegularDaysWorked is
            // regular hours divided by scheduled hours (rt_regDay 8 with SchRT 8 gives 1).
            // Otherwise it is the count of punched regular days.
            if (ecExtender.ecToString(gridDetail.Columns["PayClassID"].Value).ToUpper() !="F") //no Regular days worked for daily employees
                if (gridDetail.Columns["SchRT"].Value != null && gridDetail.Columns["SchRT"].Text.Length > 0)
                    gridDetail.Columns["RegularDaysWorked"].Value = rt_regDay / (double)gridDetail.Columns["SchRT"].Value;
                else
                    gridDetail.Columns["RegularDaysWorked"].Value = regDaysWorked;

            // RestDaysWorked and HolidayDaysWorked are written only if the grid has those columns.
            if (!(gridDetail.ecGetColumnIndex("RestDaysWorked") < 0))
                gridDetail.Columns["RestDaysWorked"].Value = restDaysWorked;

            if (!(gridDetail.ecGetColumnIndex("HolidayDaysWorked") < 0))
                gridDetail.Columns["HolidayDaysWorked"].Value = holidayDaysWorked;

            gridDetail.Columns["DaysOT"].Value = daysOT;
            gridDetail.Columns["DaysOOT"].Value = daysOOT;
            // HolidayPay is replaced by this row's count, including the value
            // EmptyCurrentRowManHourValues preserved.
            gridDetail.Columns["HolidayPay"].Value = holidayPayDay;
        }

        /// <summary>
        /// Entry point for recomputing one row, chosen by the Computation column: M leaves the row
        /// untouched, and a row without a time-in is only cleared. T uses the
        /// HoursWorkedComputation table when the row's shift has entries there, and every other
        /// value uses code.
        /// </summary>
        private static void ComputeHoursWorked(C1TrueDBGrid grid, DataSet ds, bool showError = false)
        {

            if (grid.Columns["Computation"].Value.ToString() == "M") return;

            if (NoTimeIN(grid))
            {
                EmptyCurrentRowManHourValues(grid);
            }
            else if (grid.Columns["Computation"].Value.ToString() == "T")
            {
                // Single quotes in the shift id are doubled so the id stays one string literal in
                // the DataView filter expression.
                string fStr = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value.ToString().Replace("'", "''") + "'";
                ds.Tables["HoursWorkedComputation"].DefaultView.RowFilter = fStr;
                // The filter is only a check for matching rows. It is reset before
                // ComputeHoursWorkedViaTable so that the method sees the whole view.
                if (ds.Tables["HoursWorkedComputation"].DefaultView.Count > 0)
                {
                    ds.Tables["HoursWorkedComputation"].DefaultView.RowFilter = "";
                    ComputeHoursWorkedViaTable(grid, ds, showError);
                }
                else
                    ComputeHoursWorkedViaCode(grid, ds, showError);
                // Resets the filter on both paths, so later readers of this shared DefaultView are
                // not left with a shift-specific view.
                ds.Tables["HoursWorkedComputation"].DefaultView.RowFilter = "";
            }
            else
                ComputeHoursWorkedViaCode(grid, ds, showError);

        }

        /// <summary>
        /// Code-driven computation of one row: clear the computed columns, compute lates and
        /// undertime as the settings allow, compute hours, then fit RT and undertime to the
        /// schedule. After that it sets absences, rounds, and offsets lates and undertime.
        /// </summary>
        private static void ComputeHoursWorkedViaCode(C1TrueDBGrid grid, DataSet ds, bool showError = false)
        {
            // Clearing first matters, because the branches below only set some columns and would
            // otherwise keep the values of a previous computation.
            EmptyCurrentRowManHourValues(grid);

            // These flags record whether lates and undertime are to be treated as computed for
            // this row. Undertime is only refitted to the schedule later when cUnderTime is true.
            bool cLates = false;
            bool cUnderTime = false;

            // On a day IsRegularDay rejects, lates and undertime are not computed. Without
            // approved OT the method stops here for PayClassID F and for holidays or rest days,
            // leaving the row cleared.
            if (!IsRegularDay(grid))
            {
                cLates = true;
                cUnderTime = true;
                if (!grid.Columns["ApprovedOT"].Value.ToString().ecToBool())
                {
                    if (grid.Columns["PayClassID"].Value.ToString() == "F") return;

                    if (IsHolidayOrRestday(grid)) return;
                }
            }
            else
            {
                // Lates are computed separately when the pay class is F or when OffsetLatesToRT is
                // off. Otherwise lates are expected to come out of RT.
                if (grid.Columns["PayClassID"].Value.ToString() == "F" || !ecExtender.ecToBool(grid.Columns["OffsetLatesToRT"].Value.ToString()))
                {
                    ComputeLates(grid, ds, showError);
                    cLates = true;
                }

                // The same rule for undertime, using OffsetUndertimeToRT. Undertime reads the
                // HoursWorkedComputation view, which the caller has left unfiltered.
                if (grid.Columns["PayClassID"].Value.ToString() == "F" || !ecExtender.ecToBool(grid.Columns["OffsetUndertimeToRT"].Value.ToString()))
                {
                    ComputeUndertime(grid, ds.Tables["HoursWorkedComputation"].DefaultView, showError);
                    cUnderTime = true;
                }
            }

            // Fills RT, OT, ND and OTND for the row. The figures below are read only after this
            // call.
            ComputeHoursWorked(grid);


            decimal RT = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>();
            decimal Late = grid.Columns["LatesAM"].Value.ToString().ecToNumber<decimal>() + grid.Columns["LatesPM"].Value.ToString().ecToNumber<decimal>();
            decimal UnderTime = grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<decimal>() + grid.Columns["UndertimePM"].Value.ToString().ecToNumber<decimal>();
            // Net regular time is RT plus OT and OTND, minus undertime. Example: RT 6, OT 0, OTND
            // 0, undertime 0.5 gives 5.5.
            decimal NetRT = grid.Columns["RT"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OT"].Value.ToString().ecToNumber<decimal>() + grid.Columns["OTND"].Value.ToString().ecToNumber<decimal>() - UnderTime;
            decimal schRT = grid.Columns["SchRT"].Value.ToString().ecToNumber<decimal>();

            // The fit to the schedule applies only to plain days (not rest, holiday or special),
            // and only for PayClassID F or when some RT was earned.
            if ((grid.Columns["PayClassID"].Value.ToString() == "F" || RT > 0) && (!grid.Columns["IsRestDay"].Value.ToString().ecToBool() &&
                !grid.Columns["IsHoliday"].Value.ToString().ecToBool() && !grid.Columns["IsSpecialDay"].Value.ToString().ecToBool()))
            {

                // Short of schedule: the shortfall goes into UndertimePM and RT is raised to the
                // schedule. Example: schRT 8, RT 6, UndertimeAM 0.5 with no TimeOutAM gives
                // UndertimePM 1.5 and RT 8. If RT already meets the schedule, UndertimePM is
                // zeroed. If only OT brings NetRT to the schedule, RT is shown as schRT.
                if (NetRT < schRT)
                {
                    if (cUnderTime)
                    {
                        // With a morning time-out recorded, the whole gap goes to PM undertime.
                        // Otherwise the AM undertime already counted is taken out of the gap.
                        if (ecExtender.ecToString(grid.Columns["TimeOutAM"].Value).Length > 0)
                            grid.Columns["UndertimePM"].Value = schRT - RT;
                        else
                        {
                            grid.Columns["UndertimePM"].Value = (schRT - RT) -
                                                                grid.Columns["UndertimeAM"].Value.ToString().ecToNumber<decimal>();
                        }

                        grid.Columns["RT"].Value = schRT;
                    }
                   
                }
                else if (RT >= schRT) grid.Columns["UndertimePM"].Value = 0;
                else if (NetRT >= schRT) grid.Columns["RT"].Value = schRT;  //after computing all setback show RT to sch
            }

            //No RT show it as absent
            if (NetRT == 0 && RT == 0 && !grid.Columns["IsRestDay"].Value.ToString().ecToBool() && !grid.Columns["IsHoliday"].Value.ToString().ecToBool() && !grid.Columns["IsSpecialDay"].Value.ToString().ecToBool())
            {
                // A plain day with no RT and no net time counts as absence, less any leave: no
                // leave gives 1, 0.5 leave gives 0.5, one full day or more gives 0.
                decimal lvWithPay = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["LeaveWithPay"].Value));
                decimal lvWithOutPay = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["LeaveWithOutPay"].Value));

                if (lvWithPay + lvWithOutPay == 0)                                                        //no duties and no leaves
                    grid.Columns["Absences"].Value = 1;
                else if (lvWithPay + lvWithOutPay < 1)                                                      //no duties and leaves<1
                    grid.Columns["Absences"].Value = 1 - lvWithPay - lvWithOutPay;
                else if (lvWithPay + lvWithOutPay >= 1)                                                       //no duties and leaves>= 1
                    grid.Columns["Absences"].Value = 0;
            }

            // Undertime and lates are rounded with the CustomRoundingOff rules before the offset,
            // so the offset works on rounded values.
            RoundOffManHour(grid, ds.Tables["CustomRoundingOff"], "Undertime", "UndertimeAM, UndertimePM".ecToStringArray());
            RoundOffManHour(grid, ds.Tables["CustomRoundingOff"], "Late", "LatesAM, LatesPM".ecToStringArray());
            OffsetLatesAndUndertimeRoot(grid, ds);

            // NetRT here is the value computed before rounding. Any net time clears a full-day
            // absence (above 0.99), and more than half a schedule clears any absence. Example:
            // schRT 8 with NetRT 5 gives 0, while NetRT 3 keeps a 0.5 absence.
            if (NetRT > 0)
            {
                if (ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["Absences"].Value)) > ((decimal)0.99))
                    grid.Columns["Absences"].Value = 0;
                else if (NetRT > (schRT * ((decimal)0.50)))
                    grid.Columns["Absences"].Value = 0;
            }
        }
    }
}
