using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Microsoft.VisualBasic.CompilerServices;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1FlexGrid;
using ReportClass;
using C1.Win.C1Command;
using C1.C1Preview;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Collections.Concurrent;
using CrystalDecisions.CrystalReports.Engine;

namespace GarreNia
{
    partial class Payroll
    {
        #region ComputeHoursWorkedViaTable
        /// <summary>
        /// Reads and writes only the grid's current row. ds must hold HoursWorkedComputation and
        /// LateComputation tables keyed by TimeShiftID, with band columns (TimeOutFr/TimeOutTo,
        /// TimeInFr/TimeInTo) compared on the same scale that TimeValue produces. When showError is
        /// true or GlobalVariable.IsErrorLevelHigh is set, an unknown shift or a failure inside the
        /// try block is reported in a message box; otherwise the row is just left cleared.
        /// </summary>
        private static void ComputeHoursWorkedViaTable(C1TrueDBGrid grid, DataSet ds, bool showError = false) {

            // Starting from an emptied row means every man-hour column a path does not write keeps
            // its cleared value. The early returns for holidays, AWOL, OB and leave rely on this
            // and set only the few columns they name.
            EmptyCurrentRowManHourValues(grid);

            // Each punch is read three ways. Its text length is used throughout as the test for a
            // missing punch (length 0). The raw text is kept, and its TimeValue, converted
            // according to the grid column's data type, is what the band comparisons below use.
            int LenTimeIn = grid.Columns["TimeIn"].Value.ToString().Length;
            string TimeIn = grid.Columns["TimeIn"].Value.ToString();
            decimal sngTimeIn = TimeValue(TimeIn, grid.Columns["TimeIn"].DataType.ToString());

            int LenTimeOutAM = grid.Columns["TimeOutAM"].Value.ToString().Length;
            string TimeOutAM = grid.Columns["TimeOutAM"].Value.ToString();
            decimal sngTimeOutAM = TimeValue(TimeOutAM, grid.Columns["TimeOutAM"].DataType.ToString());

            int LenTimeInPM = grid.Columns["TimeInPM"].Value.ToString().Length;
            string TimeInPM = grid.Columns["TimeInPM"].Value.ToString();
            decimal sngTimeInPM = TimeValue(TimeInPM, grid.Columns["TimeInPM"].DataType.ToString());

            int LenTimeOutPM = grid.Columns["TimeOutPM"].Value.ToString().Length;
            string TimeOutPM = grid.Columns["TimeOutPM"].Value.ToString();
            decimal sngTimeOutPM = TimeValue(TimeOutPM, grid.Columns["TimeOutPM"].DataType.ToString());

            int LenTimeInOT = grid.Columns["TimeInOT"].Value.ToString().Length;
            string TimeInOT = grid.Columns["TimeInOT"].Value.ToString();
            decimal sngTimeInOT = TimeValue(TimeInOT, grid.Columns["TimeInOT"].DataType.ToString());

            int LenTimeOut = grid.Columns["TimeOut"].Value.ToString().Length;
            string TimeOut = grid.Columns["TimeOut"].Value.ToString();
            decimal sngTimeOut = TimeValue(TimeOut, grid.Columns["TimeOut"].DataType.ToString());

            // These day-type flags choose the early branch for an empty day. They also set the
            // arguments to OffsetLatesAndUndertime, decide which NextDay values clear the lead-day
            // columns, and trigger the final holiday and rest-day absence rule.
            bool blnIsHoliday = ecExtender.ecToBool(grid.Columns["IsHoliday"].Value.ToString());
            bool blnIsRestday = ecExtender.ecToBool(grid.Columns["IsRestday"].Value.ToString());
            bool blnIsSpecialDay = ecExtender.ecToBool(grid.Columns["IsSpecialDay"].Value.ToString());
            bool blnNoWorkNoPayOnSpecialDay = ecExtender.ecToBool(grid.Columns["NoWorkNoPayOnSpecialDay"].Value.ToString());

            // With NoWorkNoPayOnSpecialDay set, the special day is treated as an ordinary day for
            // the rest of the computation. An empty day then falls through to the absence branches
            // instead of returning with no absence.
            if (blnNoWorkNoPayOnSpecialDay)
                blnIsSpecialDay = false;

            // When true, the regular late and undertime columns (LatesAM, LatesPM, UndertimeAM,
            // UndertimePM and their L_ forms) are not filled from the tables, and Absences is not
            // set in the afternoon undertime step. The ND late and undertime columns are filled
            // regardless.
            bool blnNoLateAndUndertime = ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString());

            // Update Time And Hours Worked based on TimeShiftID
            DataView dv = ds.Tables["HoursWorkedComputation"].DefaultView;
            // The filter is set on the table's DefaultView, the same view object every later step
            // reuses, so it replaces any filter left there and stays after the method returns.
            // Here it only checks that the shift has at least one rule row; the first row also
            // supplies NoTimeIN, NoTimeOut and RT for the empty-day branches.
            dv.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value.ToString() + "'";

            // An unknown shift leaves the row cleared; this clear repeats the one at the top, and
            // no further columns are written.
            if (dv.Count == 0)
            {
                EmptyCurrentRowManHourValues(grid);

                if ((showError || GlobalVariable.IsErrorLevelHigh))
                    ecFunction.MessageBoxOnTop("Unable to find TimeShiftID: " + grid.Columns["TimeShiftID"].Value.ToString() + "\n" + "No computation was made on the current row.", "Hours Worked Computation");
            }
            else
            {
                // Only TimeIn and TimeOut decide this branch. A row with just TimeOutAM, TimeInPM,
                // TimeOutPM or TimeInOT punches still comes here and, when no branch returns,
                // continues with those punches as its first in and last out.
                if (LenTimeIn == 0 & LenTimeOut == 0)
                {
                    // Rest Day, Holiday, OB or Special Day
                    dv.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value.ToString() + "'";

                    // On a holiday, rest day or special day an empty day is neither an absence nor
                    // a missing punch. The counters are zeroed and every other column stays as
                    // cleared at the start of the method.
                    if ((blnIsHoliday || blnIsRestday) || blnIsSpecialDay)
                    {
                        // Make no work no pay on Regular Holiday, Rest Day and Local Holiday
                        grid.Columns["NoIN"].Value = 0;
                        grid.Columns["NoOut"].Value = 0;
                        grid.Columns["AWOL"].Value = 0;
                        grid.Columns["Absences"].Value = 0;

                        return;
                    }
                    else if (ecExtender.ecToBool(grid.Columns["AWOL"].Value.ToString()))
                    {
                        // Make AWOL limited to Number of Time IN + Time Out
                        grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv[0]["NoTimeOut"].ToString());

                        // Absences, set just above to the shift's NoTimeIN plus NoTimeOut, is the
                        // full-day charge for an AWOL row, and the missing-punch flags are zeroed
                        // beside it.
                        grid.Columns["NoIN"].Value = 0;
                        grid.Columns["NoOut"].Value = 0;

                        return;
                    }
                    else if (ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()) == false && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) < 1)
                    {
                        // An ordinary day with no OB and less than one unit of leave is flagged as
                        // missing both punches. It is charged the shift's NoTimeIN plus NoTimeOut,
                        // less the leave taken.
                        grid.Columns["NoIN"].Value = 1;
                        grid.Columns["NoOut"].Value = 1;

                        // Example: NoTimeIN 0.5, NoTimeOut 0.5 and LeaveWithPay 0.5 give Absences
                        // 0.5. With LeaveWithPay 0.5 and LeaveWithoutPay 0.75 the sum is 1.25, so
                        // this branch is not reached.
                        grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv[0]["NoTimeOut"].ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString());

                        // Leave larger than the shift's charges would make the result negative, so
                        // it is floored at zero.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) < 0m)
                            grid.Columns["Absences"].Value = 0;

                        return;
                    }
                    else if (ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()))
                    {
                        // An OB day counts as present: AWOL is cleared and a whole-day Absences of
                        // 1 or more is dropped, while a part-day figure below 1 is kept.
                        grid.Columns["AWOL"].Value = 0;

                        if (grid.Columns["Absences"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1m) grid.Columns["Absences"].Value = 0;

                        if (dv.Count > 0)
                        {
                            // The view still holds the shift-only filter from above, so RT comes
                            // from the shift's first rule row. The method then returns without
                            // computing lates, undertime or overtime.
                            grid.Columns["RT"].Value = dv[0]["RT"];
                            return;
                        }
                    }
                    else
                    {
                        // Read hours worked and rendered no work
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) > 0m || ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) > 0m)
                        {
                            // Reaching here means no OB and at least one unit of leave in total,
                            // so at least one leave column is positive. The day is closed with the
                            // counters zeroed and any whole-day absence removed.
                            grid.Columns["NoIN"].Value = 0;
                            grid.Columns["NoOut"].Value = 0;
                            grid.Columns["AWOL"].Value = 0;

                            if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1m) grid.Columns["Absences"].Value = 0;

                            return;
                        }
                        else
                        {
                            if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1m)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Set No work to zero
                    grid.Columns["Absences"].Value = 0;
                }

                // Despite its name, sngTimeOut1 holds the effective first punch-in: TimeIn, else
                // TimeInPM, else TimeInOT. Example: a row with only TimeInPM 13.0 uses 13.0 for
                // the late lookup and for XTI.
                decimal sngTimeOut1 = sngTimeIn;

                if (LenTimeIn == 0)
                {
                    if (LenTimeInPM > 0)
                    {
                        sngTimeOut1 = sngTimeInPM;
                    }
                    else
                    {
                        sngTimeOut1 = sngTimeInOT;
                    }
                }

                // The effective last punch-out, sngTimeOutPM1, is TimeOut, else TimeOutPM, else
                // TimeOutAM. LenTimeOutAM1 keeps the length of whichever was chosen, and the
                // overtime and ND steps run only when it is above zero.
                int LenTimeOutAM1 = LenTimeOut;
                decimal sngTimeOutPM1 = sngTimeOut;

                if (LenTimeOut == 0)
                {
                    if (LenTimeOutPM > 0)
                    {
                        LenTimeOutAM1 = LenTimeOutPM;
                        sngTimeOutPM1 = sngTimeOutPM;
                    }
                    else
                    {
                        LenTimeOutAM1 = LenTimeOutAM;
                        sngTimeOutPM1 = sngTimeOutAM;
                    }
                }

                bool blnNoBreak = false;
                // FTFlexible and FTTimeShiftID select the rules for a flexible-time row. Every
                // later table lookup filters on FTTimeShiftID rather than on the row's
                // TimeShiftID.
                var FTFlexible = ecExtender.ecToBool(grid.Columns["FT"].Value.ToString());
                string FTTimeShiftID = grid.Columns["TimeShiftID"].Value.ToString();

                // A flexible row that punches in after FTMaxTimeIn loses its flexibility and is
                // computed against FTMaxTimeShiftID. Example: FTMaxTimeIn 9.0 with TimeIn 9.25
                // switches the shift; TimeIn 8.75 keeps it.
                if (FTFlexible && grid.Columns["FTMaxTimeIn"].Value != null && grid.Columns["FTMaxTimeIn"].Value.ToString().Length > 0)
                    if (sngTimeIn > TimeValue(grid.Columns["FTMaxTimeIn"].Value.ToString(), grid.Columns["FTMaxTimeIn"].DataType.ToString()))
                    {
                        FTTimeShiftID = grid.Columns["FTMaxTimeShiftID"].Value.ToString();
                        FTFlexible = false;
                    }

                // NoBreak and LeadDay are optional grid columns, read only when ecGetColumnIndex
                // returns an index above zero; otherwise both stay false.
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "NoBreak") > 0)
                    blnNoBreak = ecExtender.ecToBool(grid.Columns["NoBreak"].Value.ToString());

                bool blnLeadDay = false;

                if (c1TrueGridExtender.ecGetColumnIndex(grid, "LeadDay") > 0)
                    blnLeadDay = ecExtender.ecToBool(grid.Columns["LeadDay"].Value.ToString());

                // eds1 matches the rule row whose TimeOutFr to TimeOutTo band contains the last
                // punch-out, for the row's lead-day setting. The string is kept and reapplied
                // later to return to this row after the filter has pointed at other punches. The
                // decimal and the bool are concatenated straight into the filter expression.
                string eds1 = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutPM1 + " AND TimeOutTo >= " + sngTimeOutPM1 + " AND LeadDay = " + blnLeadDay;
                dv = ds.Tables["HoursWorkedComputation"].DefaultView;
                dv.RowFilter = eds1;

                // When no row matches the lead-day setting, the band match alone is used, so a
                // shift with rules for only one LeadDay value still finds its row.
                if (dv.Count == 0)
                {
                    eds1 = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutPM1 + " AND TimeOutTo >= " + sngTimeOutPM1;
                    dv.RowFilter = eds1;
                }

                // Both scheduled times are converted with the data type of the table's SchTimeIn
                // column, whereas the punches use the grid columns' types.
                string TimeInDataType1 = dv.Table.Columns["SchTimeIn"].DataType.UnderlyingSystemType.Name;

                // -----------------------------------------------------------
                // Scheduled Time In
                // -----------------------------------------------------------
                int LenSchIn1 = dv[0]["SchTimeIn"].ToString().Length, LenSchInPM1 = dv[0]["SchTimeInPM"].ToString().Length;
                string SchTimeIn1 = dv[0]["SchTimeIn"].ToString();
                decimal SchTimeIn = TimeValue(SchTimeIn1, TimeInDataType1);

                string SchTimeInPM1 = dv[0]["SchTimeInPM"].ToString();
                decimal SchTimeInPM = TimeValue(SchTimeInPM1, TimeInDataType1);
                string TimeInForComputation;

                // The adjusted time in is chosen in order. The actual TimeIn is used when the
                // schedule has no SchTimeIn. With no TimeIn but both a TimeInPM and a scheduled PM
                // start, the later of the two is used: TimeInPM 13.25 against SchTimeInPM 13.0
                // gives 13.25, and TimeInPM 12.75 gives 13.0. Otherwise SchTimeIn is used.
                if (LenTimeIn > 0 && LenSchIn1 == 0)
                    TimeInForComputation = TimeIn;
                else if (LenTimeIn == 0 && LenTimeInPM > 0 && LenSchInPM1 > 0 && sngTimeInPM > SchTimeInPM)
                    TimeInForComputation = TimeInPM;
                else if (LenTimeIn == 0 && LenTimeInPM > 0 && LenSchInPM1 > 0 && sngTimeInPM <= SchTimeInPM)
                    TimeInForComputation = SchTimeInPM1;
                else
                    TimeInForComputation = SchTimeIn1;

                // The chosen text is written to AdjTimeIn and read back, so the value converted
                // below is what the grid column holds, converted with that column's data type.
                grid.Columns["AdjTimeIn"].Value = TimeInForComputation;
                string AdjTimeIn = grid.Columns["AdjTimeIn"].Value.ToString();

                decimal sngTimeOut2 = TimeValue(AdjTimeIn, grid.Columns["AdjTimeIn"].DataType.ToString());
                decimal xti = 0m;
                // XTI is the time worked before the adjusted start: AdjTimeIn minus the first
                // punch-in, when the start is later and the gap is under 8. Example: a first punch
                // of 7.5 against AdjTimeIn 8.0 gives XTI 0.5. A punch at 23.5 against 8.0 is 8 or
                // more apart and gives 0.
                if (sngTimeOut2 - sngTimeOut1 >= 8 || sngTimeOut2 - sngTimeOut1 <= -8)
                    grid.Columns["XTI"].Value = 0;
                else if (sngTimeOut2 > sngTimeOut1)
                {
                    xti = sngTimeOut2 - sngTimeOut1;
                    grid.Columns["XTI"].Value = xti;
                }
                else
                {
                    if (sngTimeOut1 - sngTimeOut2 >= 22)
                    {
                        xti = sngTimeOut2 + 24 - sngTimeOut1;
                        grid.Columns["XTI"].Value = xti;
                    }
                    else
                        grid.Columns["XTI"].Value = 0;
                }

                // These carry results from the late step to later steps. AbsInhours feeds the
                // afternoon undertime absence total, NoAbsenceIfOffsetToNT goes to OffsetAbsences,
                // and LateToOffset1 is reused for each band offset that follows.
                decimal AbsInhours = 0m;
                decimal LateToOffset1 = 0m;
                decimal LateNDToOffset1 = 0m;
                var NoAbsenceIfOffsetToNT = false;
                bool blnNoBreakLate = false;

                dv = ds.Tables["LateComputation"].DefaultView;

                bool blnLeadDay1 = false;

                dv.RowFilter = "";

                // The late rule row is the one whose TimeInFr to TimeInTo band contains the first
                // punch-in. When TimeIn is present, sngTimeOut1 equals sngTimeIn, so both filters
                // test the same value unless TimeIn is missing.
                if (LenTimeIn > 0)
                    dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeInFr <= " + sngTimeIn + " AND TimeInTo >= " + sngTimeIn;
                else
                    dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeInFr <= " + sngTimeOut1 + " AND TimeInTo >= " + sngTimeOut1;

                // Without a matching band no morning late is written, RT is not set here, and
                // NoAbsenceIfOffsetToNT stays false.
                if (dv.Count > 0)
                {
                    grid.Columns["RT"].Value = dv[0]["RT"];
                    // A no-break row whose band carries at least half a unit of absence is treated
                    // as late even if the band does not set ExcessToLate. When ExcessToLate is
                    // also set, one extra unit is added to LatesPM.
                    blnNoBreakLate = blnNoBreak && ecExtender.ecToNumber<double>(dv[0]["Absences"].ToString()) >= 0.5;

                    decimal intExcessToLate = 0;
                    if (blnNoBreakLate && ecExtender.ecToBool(dv[0]["ExcessToLate"].ToString()))
                        intExcessToLate = 1;

                    blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());

                    // LateToOffset1 is how far the punch lies past the band start. Example: band
                    // TimeInFr 8.0, a punch at 8.25, LateAM 0 and ExcessToLate set give LatesAM
                    // 0.25. Without the flag, the table's LateAM is used alone.
                    if (ecExtender.ecToBool(dv[0]["ExcessToLate"].ToString()) || blnNoBreakLate)
                        LateToOffset1 = sngTimeOut1 - ecExtender.ecToNumber<decimal>(dv[0]["TimeInFr"].ToString());
                    else
                        LateToOffset1 = 0;

                    if (ecExtender.ecToBool(dv[0]["ExcessToLateND"].ToString()))
                        LateNDToOffset1 = sngTimeOut1 - ecExtender.ecToNumber<decimal>(dv[0]["TimeInFr"].ToString());
                    else
                        LateNDToOffset1 = 0;

                    if (blnNoLateAndUndertime == false)
                    {
                        // TimeInPeriod 1 puts the late in the morning columns. Any other value
                        // writes the afternoon columns, where intExcessToLate is added to LatesPM
                        // only.
                        if (ecExtender.ecToNumber<decimal>(dv[0]["TimeInPeriod"].ToString()) == 1)
                            grid.Columns["LatesAM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LateAM"].ToString()) + LateToOffset1;
                        else
                            grid.Columns["LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LatePM"].ToString()) + LateToOffset1 + intExcessToLate;

                        if (blnLeadDay1)
                        {
                            if (ecExtender.ecToNumber<decimal>(dv[0]["TimeInPeriod"].ToString()) == 1)
                                grid.Columns["L_LatesAM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LateAM"].ToString()) + LateToOffset1;
                            else
                                grid.Columns["L_LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LatePM"].ToString()) + LateToOffset1;
                        }
                    }

                    // Night-differential lates are written even when NoLateAndUndertime is set,
                    // and both the AM and PM ND columns take the offset.
                    grid.Columns["LatesAMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LateAMND"].ToString()) + LateNDToOffset1;
                    grid.Columns["LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LatePMND"].ToString()) + LateNDToOffset1;

                    if (blnLeadDay1)
                    {
                        grid.Columns["L_LatesAMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LateAMND"].ToString()) + LateNDToOffset1;
                        grid.Columns["L_LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LatePMND"].ToString()) + LateNDToOffset1;
                    }

                    // A band that carries absences overrides Absences on the grid and tells
                    // OffsetAbsences that the absence came from the late table.
                    AbsInhours = ecExtender.ecToNumber<decimal>(dv[0]["Absences"].ToString());

                    if (AbsInhours > 0)
                    {
                        grid.Columns["Absences"].Value = AbsInhours;
                        NoAbsenceIfOffsetToNT = true;
                    }
                }

                dv = ds.Tables["LateComputation"].DefaultView;
                dv.RowFilter = "";
                // The afternoon late is looked up separately on TimeInPM. The filter is applied
                // even when TimeInPM is empty, but nothing is written unless the punch exists, and
                // values written here replace the PM columns set by the first lookup.
                dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeInFr <= " + sngTimeInPM + " AND TimeInTo >= " + sngTimeInPM;

                decimal intExcessToLatePM = 0;

                if (dv.Count > 0 && LenTimeInPM > 0)
                {
                    // blnNoBreakLate and blnLeadDay1 are recomputed from the afternoon row,
                    // overwriting the morning results.
                    blnNoBreakLate = blnNoBreak && ecExtender.ecToNumber<double>(dv[0]["Absences"].ToString()) >= 0.5;

                    if (blnNoBreakLate && ecExtender.ecToBool(dv[0]["ExcessToLate"].ToString()))
                        intExcessToLatePM = 1;

                    blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());

                    if (ecExtender.ecToBool(dv[0]["ExcessToLate"].ToString()) || blnNoBreakLate)
                        LateToOffset1 = sngTimeInPM - ecExtender.ecToNumber<decimal>(dv[0]["TimeInFr"].ToString());
                    else
                        LateToOffset1 = 0;

                    if (ecExtender.ecToBool(dv[0]["ExcessToLateND"].ToString()))
                        LateNDToOffset1 = sngTimeInPM - ecExtender.ecToNumber<decimal>(dv[0]["TimeInFr"].ToString());
                    else
                        LateNDToOffset1 = 0;

                    if (blnNoLateAndUndertime == false)
                    {
                        if (ecExtender.ecToBool(dv[0]["ExcessToLate"].ToString()) || blnNoBreakLate)
                        {
                            // With an excess flag, the offset is added to the table's LatePM, plus
                            // one unit when intExcessToLatePM is set. Otherwise the table value is
                            // copied as is.
                            grid.Columns["LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LatePM"].ToString()) + LateToOffset1 + intExcessToLatePM;

                            if (blnLeadDay1)
                            {
                                grid.Columns["L_LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LatePM"].ToString()) + LateToOffset1 + intExcessToLatePM;
                            }
                        }
                        else
                        {
                            grid.Columns["LatesPM"].Value = dv[0]["LatePM"];

                            if (blnLeadDay1)
                            {
                                grid.Columns["L_LatesPM"].Value = dv[0]["L_LatePM"];
                            }
                        }
                    }

                    // The ND afternoon late follows ExcessToLateND alone, independent of
                    // NoLateAndUndertime.
                    if (ecExtender.ecToBool(dv[0]["ExcessToLateND"].ToString()))
                    {
                        grid.Columns["LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["LatePMND"].ToString()) + LateNDToOffset1;

                        if (blnLeadDay1)
                        {
                            grid.Columns["L_LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_LatePMND"].ToString()) + LateNDToOffset1;
                        }
                    }
                    else
                    {
                        grid.Columns["LatesPMND"].Value = dv[0]["LatePMND"];

                        if (blnLeadDay1)
                        {
                            grid.Columns["L_LatesPMND"].Value = dv[0]["L_LatePMND"];
                        }
                    }
                }

                // Lates, when the grid has that column, is the sum of the two period columns after
                // both lookups.
                if (c1TrueGridExtender.ecGetColumnIndex(grid, "Lates") > 0)
                    grid.Columns["Lates"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["LatesPM"].Value.ToString());

                // -------------------------------------------------------
                // Overtimes
                // -------------------------------------------------------

                dv = ds.Tables["HoursWorkedComputation"].DefaultView;
                // Undertime starts from the main rule row found by eds1, and LateToOffset1 becomes
                // how far the last punch-out lies past that row's TimeOutFr. Example: TimeOutFr
                // 16.5 and a punch-out at 16.75 give 0.25, which is subtracted from the table's
                // undertime when its excess flag is set.
                dv.RowFilter = eds1;
                blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());
                LateToOffset1 = sngTimeOutPM1 - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());

                // A separate TimeOutAM punch that differs from TimeOut is looked up in its own
                // band, and the morning undertime then comes from that row and offset.
                if (LenTimeOutAM > 0 && sngTimeOutAM != sngTimeOut)
                {
                    // Get new LateToOffset1
                    dv.RowFilter = "";
                    dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutAM + " AND TimeOutTo >= " + sngTimeOutAM;
                    LateToOffset1 = sngTimeOutAM - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());
                    blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());
                }

                if (dv.Count > 0)
                {
                    // Morning undertime, both regular and ND, is filled only while the grid's
                    // UndertimeAM is zero.
                    if (ecExtender.ecToNumber<double>(grid.Columns["UndertimeAM"].Value.ToString()) == 0)
                    {
                        if (blnNoLateAndUndertime == false)
                        {
                            if (ecExtender.ecToNumber<double>(dv[0]["UndertimeAM"].ToString()) > 0 && ecExtender.ecToBool(dv[0]["ExcessToUndertimeAM"].ToString()))
                            {
                                // Example: a table UndertimeAM of 0.5 with ExcessToUndertimeAM set
                                // and a punch 0.25 past TimeOutFr gives 0.25.
                                grid.Columns["UndertimeAM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["UndertimeAM"].ToString()) - LateToOffset1;

                                if (blnLeadDay1 && ecExtender.ecToNumber<double>(dv[0]["L_UndertimeAM"].ToString()) > 0)
                                {
                                    grid.Columns["L_UndertimeAM"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimeAM"].ToString()) - LateToOffset1;
                                }
                            }
                            else
                            {
                                grid.Columns["UndertimeAM"].Value = dv[0]["UndertimeAM"];

                                if (blnLeadDay1)
                                {
                                    grid.Columns["L_UndertimeAM"].Value = dv[0]["L_UndertimeAM"];
                                }
                            }
                        }

                        // Morning ND undertime ignores NoLateAndUndertime and uses its own
                        // ExcessToUndertimeAMND flag.
                        if (ecExtender.ecToNumber<double>(dv[0]["UndertimeAMND"].ToString()) > 0 && ecExtender.ecToBool(dv[0]["ExcessToUndertimeAMND"].ToString()))
                        {
                            grid.Columns["UndertimeAMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["UndertimeAMND"].ToString()) - LateToOffset1;

                            if (blnLeadDay1 && ecExtender.ecToNumber<double>(dv[0]["L_UndertimeAMND"].ToString()) > 0)
                            {
                                grid.Columns["L_UndertimeAMND"].Value = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimeAMND"].ToString()) - LateToOffset1;
                            }
                        }
                        else
                        {
                            grid.Columns["UndertimeAMND"].Value = dv[0]["UndertimeAMND"];

                            if (blnLeadDay1)
                            {
                                grid.Columns["L_UndertimeAMND"].Value = dv[0]["L_UndertimeAMND"];
                            }
                        }
                    }
                }

                // The main row is selected again, so the afternoon undertime and the overtime
                // steps use the last punch-out's offset unless a differing TimeOutPM replaces it
                // below.
                dv.RowFilter = eds1;
                LateToOffset1 = sngTimeOutPM1 - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());
                blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());

                if (LenTimeOutPM > 0 && sngTimeOutPM != sngTimeOut)
                {
                    // Get new LateToOffset1
                    dv.RowFilter = "";
                    dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutPM + " AND TimeOutTo >= " + sngTimeOutPM;
                    LateToOffset1 = sngTimeOutPM - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());
                    blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());
                }

                if (dv.Count > 0)
                {
                    if (blnNoLateAndUndertime == false)
                    {
                        // Absences becomes the late-band absence plus this row's Absences, so both
                        // contributions add up. Example: 0.5 from the late row and 0.5 here give
                        // 1.
                        decimal AbsencesToOffsetUnertime = AbsInhours;

                        decimal UT_PM = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePM"].ToString()), L_UT_PM = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimePM"].ToString());
                        AbsencesToOffsetUnertime += ecExtender.ecToNumber<decimal>(ecExtender.ecToString(dv[0]["Absences"]));

                        bool ExcessToUndertimePM = ecExtender.ecToBool(dv[0]["ExcessToUndertimePM"].ToString());

                        // No-break rows read the _NB undertime figures and excess flag from the
                        // same rule row.
                        if (blnNoBreak)
                        {
                            UT_PM = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePM_NB"].ToString());
                            L_UT_PM = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimePM_NB"].ToString());
                            ExcessToUndertimePM = ecExtender.ecToBool(dv[0]["ExcessToUndertimePM_NB"].ToString());
                        }

                        // The offset branch is taken when the table's plain UndertimePM is
                        // positive and the excess flag, in its no-break form where it applies, is
                        // set. The value written may come from the _NB column, and both branches
                        // write the same Absences.
                        if (ecExtender.ecToNumber<double>(dv[0]["UndertimePM"].ToString()) > 0 & ExcessToUndertimePM)
                        {
                            grid.Columns["Absences"].Value = AbsencesToOffsetUnertime;
                            grid.Columns["UndertimePM"].Value = UT_PM - LateToOffset1;

                            if (blnLeadDay1 && L_UT_PM > 0)
                            {
                                grid.Columns["L_UndertimePM"].Value = L_UT_PM - LateToOffset1;
                            }
                        }
                        else if (dv.Count > 0)
                        {
                            grid.Columns["Absences"].Value = AbsencesToOffsetUnertime;
                            grid.Columns["UndertimePM"].Value = UT_PM;

                            if (blnLeadDay1)
                            {
                                grid.Columns["L_UndertimePM"].Value = L_UT_PM;
                            }
                        }
                    }
                }

                if (dv.Count > 0)
                {
                    // Afternoon ND undertime uses the same row and offset, with _NB variants for
                    // no-break rows, and is written regardless of NoLateAndUndertime.
                    decimal UT_PMND = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePMND"].ToString()), L_UT_PMND = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimePMND"].ToString());

                    bool ExcessToUndertimePMND = ecExtender.ecToBool(dv[0]["ExcessToUndertimePMND"].ToString());

                    if (blnNoBreak)
                    {
                        UT_PMND = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePMND_NB"].ToString());
                        L_UT_PMND = ecExtender.ecToNumber<decimal>(dv[0]["L_UndertimePMND_NB"].ToString());
                        ExcessToUndertimePMND = ecExtender.ecToBool(dv[0]["ExcessToUndertimePMND_NB"].ToString());
                    }

                    if (UT_PMND > 0 & ExcessToUndertimePMND)
                    {
                        grid.Columns["UndertimePMND"].Value = UT_PMND - LateToOffset1;

                        if (blnLeadDay1 && L_UT_PMND > 0)
                        {
                            grid.Columns["L_UndertimePMND"].Value = L_UT_PMND - LateToOffset1;
                        }
                    }
                    else
                    {
                        grid.Columns["UndertimePMND"].Value = UT_PMND;

                        if (blnLeadDay1)
                        {
                            grid.Columns["L_UndertimePMND"].Value = L_UT_PMND;
                        }
                    }
                }

                // XOTFromNT is the night overtime from the table. TotalOTApprovedInHrs collects
                // overtime above MaxOTApproved; it ends up in XOT and first absorbs the OT time-in
                // deductions.
                decimal XOTFromNT = 0, TotalOTApprovedInHrs = 0;

                // An exception anywhere in this block clears the row's man-hour columns, as an
                // unknown shift does, and the error message is shown under the same conditions.
                try
                {
                    decimal TempOTNDApproved;
                    // Overtime, RT and ND are computed only when some punch-out exists; without
                    // one, the row keeps whatever RT the late lookup set and gets no overtime.
                    if (LenTimeOutAM1 > 0)
                    {
                        // -------------------------------
                        // Updating OT and NT
                        // -------------------------------
                        eds1 = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutPM1 + " AND TimeOutTo >= " + sngTimeOutPM1 + " AND LeadDay = " + blnLeadDay;
                        // The main row is selected again from scratch with the same lead-day-first
                        // fallback, and its LeadDay decides whether the L_ columns are written.
                        dv = ds.Tables["HoursWorkedComputation"].DefaultView;
                        dv.RowFilter = "";
                        dv.RowFilter = eds1;

                        if (dv.Count == 0)
                        {
                            eds1 = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeOutPM1 + " AND TimeOutTo >= " + sngTimeOutPM1;
                            dv.RowFilter = eds1;
                        }

                        blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());

                        if (c1TrueGridExtender.ecGetColumnIndex(grid, "LeadDay") > 0)
                            grid.Columns["LeadDay"].Value = blnLeadDay1;

                        // RT is taken from the punch-out row, replacing the value set by the late
                        // lookup.
                        grid.Columns["RT"].Value = dv[0]["RT"];
                        LateToOffset1 = sngTimeOutPM1 - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());
                        grid.Columns["RT"].Value = dv[0]["RT"];

                        if (blnLeadDay1)
                            grid.Columns["L_RT"].Value = dv[0]["L_RT"];

                        decimal TempOTNDApprovedNT = 0;
                        bool ExcessToOTND = ecExtender.ecToBool(dv[0]["ExcessToOTND"].ToString());
                        decimal OTND_P = ecExtender.ecToNumber<decimal>(dv[0]["OTND"].ToString());
                        decimal L_OTND_P = ecExtender.ecToNumber<decimal>(dv[0]["L_OTND"].ToString());

                        // No-break rows switch to the _NB overtime figures and flag.
                        if (blnNoBreak)
                        {
                            ExcessToOTND = ecExtender.ecToBool(dv[0]["ExcessToOTND_NB"].ToString());
                            OTND_P = ecExtender.ecToNumber<decimal>(dv[0]["OTND_NB"].ToString());
                            L_OTND_P = ecExtender.ecToNumber<decimal>(dv[0]["L_OTND_NB"].ToString());
                        }

                        // With ExcessToOTND, the offset past TimeOutFr is added to the table's
                        // OTND. The L_ figure is filled only on lead-day rows; otherwise
                        // TempOTNDApprovedNT stays 0.
                        if (ExcessToOTND == true)
                        {
                            XOTFromNT = OTND_P + LateToOffset1;

                            if (blnLeadDay1 == true)
                                TempOTNDApprovedNT = L_OTND_P + LateToOffset1;
                        }
                        else
                        {
                            XOTFromNT = OTND_P;

                            if (blnLeadDay1 == true)
                                TempOTNDApprovedNT = L_OTND_P;
                        }

                        // A MaxOTApproved of 0 means no cap. Example: XOTFromNT 3 with
                        // MaxOTApproved 2 sets OTND to 2 and TotalOTApprovedInHrs to 1; with
                        // MaxOTApproved 4, OTND is 3.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= XOTFromNT)
                        {
                            grid.Columns["OTND"].Value = XOTFromNT;
                        }
                        else
                        {
                            grid.Columns["OTND"].Value = grid.Columns["MaxOTApproved"].Value;
                            TotalOTApprovedInHrs = XOTFromNT - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                        }

                        // L_OTND takes its computed figure when the row is a lead day with no cap,
                        // or when that figure is within the cap. On a lead day above the cap it
                        // takes the cap.
                        if ((blnLeadDay1 && ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0) || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= TempOTNDApprovedNT)
                        {
                            grid.Columns["L_OTND"].Value = TempOTNDApprovedNT;
                        }
                        else if (blnLeadDay1)
                        {
                            grid.Columns["L_OTND"].Value = grid.Columns["MaxOTApproved"].Value;
                        }

                        // Regular/ Other treatment
                        decimal TempOTApprovedRegular = 0, XOTFromRegular = 0;
                        bool ExcessToOT = ecExtender.ecToBool(dv[0]["ExcessToOT"].ToString());
                        decimal OT_P = ecExtender.ecToNumber<decimal>(dv[0]["OT"].ToString());
                        decimal L_OT_P = ecExtender.ecToNumber<decimal>(dv[0]["L_OT"].ToString());

                        if (blnNoBreak)
                        {
                            ExcessToOT = ecExtender.ecToBool(dv[0]["ExcessToOT_NB"].ToString());
                            OT_P = ecExtender.ecToNumber<decimal>(dv[0]["OT_NB"].ToString());
                            L_OT_P = ecExtender.ecToNumber<decimal>(dv[0]["L_OT_NB"].ToString());
                        }

                        if (ExcessToOT == true)
                        {
                            XOTFromRegular = OT_P + LateToOffset1;

                            if (blnLeadDay1 == true)
                                TempOTApprovedRegular = L_OT_P + LateToOffset1;
                        }
                        else
                        {
                            XOTFromRegular = OT_P;

                            if (blnLeadDay1 == true)
                                TempOTApprovedRegular = L_OT_P;
                        }

                        // The cap applies to regular and night overtime together. Example:
                        // MaxOTApproved 4, OTND 1 and XOTFromRegular 5 give OT 3 and
                        // TotalOTApprovedInHrs 2. When XOTFromRegular is 0, OT is not written here
                        // and the earlier total is kept.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= XOTFromRegular + XOTFromNT)
                        {
                            grid.Columns["OT"].Value = XOTFromRegular;

                            if (blnLeadDay1)
                                grid.Columns["L_OT"].Value = TempOTApprovedRegular;
                        }
                        else if (XOTFromRegular > 0)
                        {
                            grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            if (blnLeadDay1 && TempOTApprovedRegular > 0)
                                grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString());

                            TotalOTApprovedInHrs = XOTFromRegular + XOTFromNT - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                        }

                        // Time In OT
                        if (LenTimeInOT > 0 & sngTimeInOT != sngTimeOut)
                        {
                            // A TimeInOT punch that differs from TimeOut is looked up as if it
                            // were a punch-out. The ND overtime, regular overtime and afternoon
                            // undertime the table gives for that point are deducted from the
                            // figures already set.
                            TempOTNDApproved = 0;

                            dv.RowFilter = "";
                            // This lookup changes LateToOffset1 and blnLeadDay1. blnLeadDay1 is
                            // restored at the end of this block, but LateToOffset1 keeps the
                            // TimeInOT offset.
                            dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "' AND TimeOutFr <= " + sngTimeInOT + " AND TimeOutTo >= " + sngTimeInOT;
                            LateToOffset1 = sngTimeInOT - ecExtender.ecToNumber<decimal>(dv[0]["TimeOutFr"].ToString());
                            blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());

                            if (ecExtender.ecToBool(dv[0]["ExcessToOTND"].ToString()))
                            {
                                TempOTNDApprovedNT = ecExtender.ecToNumber<decimal>(dv[0]["OTND"].ToString()) + LateToOffset1;

                                if (blnLeadDay1)
                                    TempOTNDApproved = ecExtender.ecToNumber<decimal>(dv[0]["L_OTND"].ToString()) + LateToOffset1;
                            }
                            else
                            {
                                TempOTNDApprovedNT = ecExtender.ecToNumber<decimal>(dv[0]["OTND"].ToString());

                                if (blnLeadDay1)
                                    TempOTNDApproved = ecExtender.ecToNumber<decimal>(dv[0]["L_OTND"].ToString());
                            }

                            // What is already above the cap is used up first. Example:
                            // TotalOTApprovedInHrs 1 and TempOTNDApprovedNT 1.5 leave 0.5 to
                            // deduct and a total of 0. A total of 2 absorbs all 1.5 and keeps 0.5.
                            if (TempOTNDApprovedNT > 0 && TotalOTApprovedInHrs > 0)
                            {
                                if (TotalOTApprovedInHrs >= TempOTNDApprovedNT)
                                {
                                    TotalOTApprovedInHrs -= TempOTNDApprovedNT;
                                    TempOTNDApprovedNT = 0;
                                    TempOTNDApproved = 0;
                                }
                                else
                                {
                                    TempOTNDApprovedNT -= TotalOTApprovedInHrs;
                                    TempOTNDApproved -= TotalOTApprovedInHrs;

                                    if (TempOTNDApproved < 0)
                                        TempOTNDApproved = 0;

                                    TotalOTApprovedInHrs = 0;
                                }
                            }

                            // The remaining ND amount is subtracted from OTND only when OTND is
                            // positive. If the amount exceeds a nonzero cap, OTND loses the cap
                            // instead, or drops to 0 when it is below the cap.
                            if (TempOTNDApprovedNT > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) > 0)
                            {
                                if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= TempOTNDApprovedNT)
                                {
                                    grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - TempOTNDApprovedNT;

                                    if (blnLeadDay1)
                                        grid.Columns["L_OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString()) - TempOTNDApproved;
                                }
                                else
                                {
                                    if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()))
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());

                                        if (blnLeadDay1)
                                            grid.Columns["L_OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                    }
                                    else
                                    {
                                        grid.Columns["OTND"].Value = 0;
                                        grid.Columns["L_OTND"].Value = 0;
                                    }
                                }
                            }

                            // The regular overtime up to TimeInOT is computed the same way, with
                            // the offset added under ExcessToOT; the _NB variants are not read
                            // here.
                            decimal TempOTApproved = 0, TempL_OTApproved = 0;
                            if (ecExtender.ecToBool(dv[0]["ExcessToOT"].ToString()))
                            {
                                TempOTApproved = ecExtender.ecToNumber<decimal>(dv[0]["OT"].ToString()) + LateToOffset1;

                                if (blnLeadDay1)
                                    TempL_OTApproved = ecExtender.ecToNumber<decimal>(dv[0]["L_OT"].ToString()) + LateToOffset1;
                            }
                            else
                            {
                                TempOTApproved = ecExtender.ecToNumber<decimal>(dv[0]["OT"].ToString());

                                if (blnLeadDay1)
                                    TempL_OTApproved = ecExtender.ecToNumber<decimal>(dv[0]["L_OT"].ToString());
                            }

                            // As for ND, what is left of the over-cap total absorbs this amount
                            // first.
                            if (TempOTApproved > 0 && TotalOTApprovedInHrs > 0)
                            {
                                if (TotalOTApprovedInHrs >= TempOTApproved)
                                {
                                    TotalOTApprovedInHrs -= TempOTApproved;
                                    TempOTApproved = 0;
                                    TempL_OTApproved = 0;
                                }
                                else
                                {
                                    TempOTApproved -= TotalOTApprovedInHrs;
                                    TempL_OTApproved -= TotalOTApprovedInHrs;

                                    if (TempL_OTApproved < 0)
                                        TempL_OTApproved = 0;

                                    TotalOTApprovedInHrs = 0;

                                    if (TotalOTApprovedInHrs < 0)
                                        TotalOTApprovedInHrs = 0;
                                }
                            }

                            // OT is reduced by the remaining amount, or by MaxOTApproved when the
                            // amount exceeds a nonzero cap. In that capped case OT drops to 0 if
                            // it is below the cap, and L_OT follows the same rule on lead days.
                            if (TempOTApproved > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) > 0)
                            {
                                // OT with Overtime approved deduction

                                if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= TempOTApproved)
                                {
                                    grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - TempOTApproved;

                                    if (blnLeadDay1)
                                        grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) - TempL_OTApproved;
                                }
                                else
                                {
                                    if (ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()))
                                    {
                                        grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                    }
                                    else
                                    {
                                        grid.Columns["OT"].Value = 0;
                                    }

                                    if (blnLeadDay1 && ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()))
                                    {
                                        grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                    }
                                    else if (blnLeadDay1)
                                    {
                                        grid.Columns["L_OT"].Value = 0;
                                    }
                                }
                            }

                            // The table's afternoon undertime at TimeInOT, reduced by the offset
                            // under ExcessToUndertimePM, first cancels UndertimePM on the grid,
                            // and any remainder becomes overtime. Example: UndertimePM 0.5 against
                            // 0.75 leaves UndertimePM 0 and adds 0.25 to OT. UndertimePM 1 against
                            // 0.75 leaves 0.25 and adds nothing.
                            decimal TempUndertimePM = 0;

                            if (dv.Count > 0 && ecExtender.ecToBool(dv[0]["ExcessToUndertimePM"].ToString()) && ecExtender.ecToNumber<decimal>(dv[0]["UndertimePM"].ToString()) > 0)
                            {
                                TempUndertimePM = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePM"].ToString()) - LateToOffset1;
                            }
                            else if (dv.Count > 0)
                            {
                                TempUndertimePM = ecExtender.ecToNumber<decimal>(dv[0]["UndertimePM"].ToString());
                            }

                            if (grid.Columns["UndertimePM"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) > 0)
                            {
                                if (ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) >= TempUndertimePM)
                                {
                                    grid.Columns["UndertimePM"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) - TempUndertimePM;
                                    TempUndertimePM = 0;
                                }
                                else
                                {
                                    TempUndertimePM -= ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString());
                                    grid.Columns["UndertimePM"].Value = 0;
                                }
                            }

                            if (TempUndertimePM > 0)
                                grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) + TempUndertimePM;

                            // Get original line info
                            dv.RowFilter = eds1;
                            // Reapplying eds1 points dv back at the main row for the ND step and
                            // restores its lead-day flag.
                            blnLeadDay1 = ecExtender.ecToBool(dv[0]["LeadDay"].ToString());
                        }

                        // Without AutoOT or ApprovedOT no overtime is kept: everything computed,
                        // including the over-cap part, moves to XOT and the OT columns are zeroed.
                        // Otherwise XOT holds only the part above MaxOTApproved.
                        if (ecExtender.ecToBool(grid.Columns["AutoOT"].Value.ToString()) == false & ecExtender.ecToBool(grid.Columns["ApprovedOT"].Value.ToString()) == false)
                        {
                            grid.Columns["XOT"].Value = TotalOTApprovedInHrs + ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                            grid.Columns["OTND"].Value = 0;
                            grid.Columns["L_OT"].Value = 0;
                            grid.Columns["L_OTND"].Value = 0;
                        }
                        else
                            grid.Columns["XOT"].Value = TotalOTApprovedInHrs;
                    }

                    // ND comes from the row dv holds at this point, with _NB variants for no-break
                    // rows and the offset added under ExcessToND.
                    if (LenTimeOutAM1 > 0 && dv.Count > 0)
                    {
                        decimal ND_P = ecExtender.ecToNumber<decimal>(dv[0]["ND"].ToString());
                        decimal L_ND_P = ecExtender.ecToNumber<decimal>(dv[0]["L_ND"].ToString());
                        bool ExcessToND = ecExtender.ecToBool(dv[0]["ExcessToND"].ToString());

                        if (blnNoBreak)
                        {
                            ND_P = ecExtender.ecToNumber<decimal>(dv[0]["ND_NB"].ToString());
                            L_ND_P = ecExtender.ecToNumber<decimal>(dv[0]["L_ND_NB"].ToString());
                            ExcessToND = ecExtender.ecToBool(dv[0]["ExcessToND_NB"].ToString());
                        }

                        if (ExcessToND == true)
                        {
                            grid.Columns["ND"].Value = ND_P + LateToOffset1;

                            if (blnLeadDay1)
                            {
                                grid.Columns["L_ND"].Value = L_ND_P + LateToOffset1;
                            }
                        }
                        else
                        {
                            grid.Columns["ND"].Value = ND_P;

                            if (blnLeadDay1)
                                grid.Columns["L_ND"].Value = L_ND_P;
                        }
                    }

                    // If from no work, added hours from rendered no hours
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) == 0 && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) == 0 && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) == 0 && !ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()))
                    {
                        // With no absence, leave or OB recorded, a missing punch is charged from
                        // the shift's first rule row. Both missing gives NoTimeIN plus NoTimeOut.
                        // A missing TimeIn and TimeInPM gives NoTimeIN and sets NoIn. A missing
                        // TimeOut and TimeOutAM gives NoTimeOut and sets NoOut. A missing TimeIn
                        // covered by TimeInPM charges nothing for the in side.
                        if (LenTimeIn == 0 || LenTimeOut == 0)
                        {
                            dv = ds.Tables["HoursWorkedComputation"].DefaultView;
                            dv.RowFilter = "TimeShiftID = '" + FTTimeShiftID + "'";

                            if (LenTimeIn == 0 && LenTimeOut == 0)
                                grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv[0]["NoTimeOut"].ToString());
                            else if (LenTimeIn == 0 && LenTimeInPM == 0)
                            {
                                grid.Columns["Absences"].Value = dv[0]["NoTimeIN"];
                                grid.Columns["NoIn"].Value = 1;
                            }
                            else if (LenTimeOut == 0 && LenTimeOutAM == 0)
                            {
                                grid.Columns["Absences"].Value = dv[0]["NoTimeOut"];
                                grid.Columns["NoOut"].Value = 1;
                            }
                        }
                    }

                    // XTI Rounding off
                    decimal OTNDOffsetEncoded = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());  // This is the original OTND value
                    // OTND is captured before and after rounding with the RoundOff setting from
                    // the OTND column's tag. The flexible-time step below uses the rounded value
                    // in its cap check and moves the rounding remainder into OT. The
                    // OffsetAbsences call that follows receives the flag that was set when the
                    // late band carried absences.
                    decimal OTNDOffsetEncodedRound = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()), c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid, "OTND", "RoundOff"));

                    // -----------------------------------------------
                    // Automatically offset undertime or lates
                    // and rendered no hours
                    // -----------------------------------------------
                    OffsetAbsences(grid, NoAbsenceIfOffsetToNT);

                    // OffsetLatesAndUndertime runs only when at least one late or undertime column
                    // is positive. On holidays, rest days and special days all switches are true
                    // except the seventh, which is FTFlexible, and the first punch-in is passed.
                    // Flexible rows take both RT switches, NetRT and NetOT from the grid, set the
                    // others true and pass TimeIn. Other rows take every switch from the grid's
                    // Offset, NetRT and NetOT columns and pass TimeIn.
                    if ((grid.Columns["UndertimeAM"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAM"].Value.ToString()) > 0)
                        || (grid.Columns["UndertimeAMND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAMND"].Value.ToString()) > 0)
                        || (grid.Columns["UndertimePM"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) > 0)
                        || (grid.Columns["UndertimePMND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePMND"].Value.ToString()) > 0)
                        || (grid.Columns["LatesAM"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString()) > 0)
                        || (grid.Columns["LatesAMND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["LatesAMND"].Value.ToString()) > 0)
                        || (grid.Columns["LatesPM"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["LatesPM"].Value.ToString()) > 0)
                        || (grid.Columns["LatesPMND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["LatesPMND"].Value.ToString()) > 0))
                    {
                        if (blnIsHoliday || blnIsRestday || blnIsSpecialDay) OffsetLatesAndUndertime(grid, true, true, true, true, true, true, FTFlexible, true, true, sngTimeOut1);
                        else if (FTFlexible) OffsetLatesAndUndertime(grid, ecExtender.ecToBool(grid.Columns["OffsetLatesToRT"].Value.ToString()), true, true, ecExtender.ecToBool(grid.Columns["OffsetUndertimeToRT"].Value.ToString()), true, true, FTFlexible, ecExtender.ecToBool(grid.Columns["NetRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["NetOT"].Value.ToString()), sngTimeIn);
                        else OffsetLatesAndUndertime(grid, ecExtender.ecToBool(grid.Columns["OffsetLatesToRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetLatesToOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetLatesToXOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToXOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToXTI"].Value.ToString()), ecExtender.ecToBool(grid.Columns["NetRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["NetOT"].Value.ToString()), sngTimeIn);
                    }

                    // For a flexible row with an XTI value, OTND is rounded in place. With AutoOT
                    // or ApprovedOT, the early time in is then moved into overtime while room
                    // remains under MaxOTApproved.
                    if (FTFlexible == true && grid.Columns["XTI"].Value != null)
                    {
                        grid.Columns["OTND"].Value = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()), c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid, "OTND", "RoundOff"));

                        if (ecExtender.ecToBool(grid.Columns["AutoOT"].Value.ToString()) || ecExtender.ecToBool(grid.Columns["ApprovedOT"].Value.ToString()))
                        {
                            // AddedOTinHrs is OT plus the rounded original OTND, and the move
                            // happens only if the cap is 0 or still above it.
                            decimal MaxOTApproved = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                            decimal AddedOTinHrs = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OT"].Value)) + OTNDOffsetEncodedRound;
                            // Force XTI to OT even if OT has value

                            if (MaxOTApproved == 0 || MaxOTApproved > AddedOTinHrs)
                            {
                                xti = ecExtender.ecToNumber<decimal>(grid.Columns["XTI"].Value.ToString());
                                decimal xti1 = xti;
                                // Example: MaxOTApproved 4, OT 2 and a rounded OTND of 1 leave
                                // room for 1, so an XTI of 1.5 is cut to 1.
                                if (MaxOTApproved > 0 && xti > MaxOTApproved - AddedOTinHrs)
                                {
                                    xti1 = MaxOTApproved - AddedOTinHrs;
                                }
                                decimal balND = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["ND"].Value));
                                decimal alreadyComputedOTND = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value));

                                // The moved time first fills OTND up to ND. Continuing the
                                // example: ND 1.5 and OTND 1 leave 0.5, so OTND becomes 1.5 and
                                // 0.5 remains for OT.
                                if (balND > alreadyComputedOTND)
                                {
                                    if (balND - alreadyComputedOTND > xti1)
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value)) + xti1;
                                        xti1 = 0;
                                    }
                                    else
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value)) + (balND - alreadyComputedOTND);
                                        xti1 = xti1 - (balND - alreadyComputedOTND);
                                    }
                                }

                                // OT gains what is left plus the OTND rounding remainder, and XTI
                                // is zeroed because it has been turned into overtime. Continuing
                                // the example: OT becomes 2.5 plus OTND minus its rounded value.
                                grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OT"].Value)) + xti1 + (OTNDOffsetEncoded - OTNDOffsetEncodedRound);
                                grid.Columns["XTI"].Value = 0;
                            }
                        }
                    }

                    // The ND morning late is capped at the regular morning late.
                    if (ecExtender.ecToNumber<double>(grid.Columns["LatesAMND"].Value.ToString()) > ecExtender.ecToNumber<double>(grid.Columns["LatesAM"].Value.ToString()))
                        grid.Columns["LatesAMND"].Value = grid.Columns["LatesAM"].Value;

                    // NextDay names the type of the following day, and an empty value is taken as
                    // R. The lead-day columns are cleared when it matches today's type: an
                    // ordinary day followed by R, a holiday that is not a rest day followed by H,
                    // or a special day that is neither followed by S. Other pairs keep them.
                    if (c1TrueGridExtender.ecGetColumnIndex(grid, "NextDay") > 0)
                    {
                        string nextDay = ecExtender.ecToString(grid.Columns["NextDay"].Value).ToUpper();
                        if (nextDay.Length == 0)
                            nextDay = "R";

                        if (!blnIsHoliday && !blnIsSpecialDay && !blnIsRestday && nextDay == "R")
                            EmptyLeadColumns(grid);

                        if (blnIsHoliday && !blnIsRestday && nextDay == "H")
                            EmptyLeadColumns(grid);

                        if (blnIsSpecialDay && !blnIsHoliday && !blnIsRestday && nextDay == "S")
                            EmptyLeadColumns(grid);
                    }

                    // On holidays and rest days no absence is charged. RT is reduced by 8 for each
                    // unit of Absences when RT covers it, and Absences is zeroed. Example: RT 8
                    // with Absences 0.5 gives RT 4, while RT 3 with Absences 0.5 keeps RT at 3.
                    if (blnIsHoliday | blnIsRestday)
                    {
                        if (ecExtender.ecToNumber<float>(grid.Columns["RT"].Value.ToString()) >= ecExtender.ecToNumber<double>(grid.Columns["Absences"].Value.ToString()) * 8)
                        {
                            grid.Columns["RT"].Value = ecExtender.ecToNumber<float>(grid.Columns["RT"].Value.ToString()) - ecExtender.ecToNumber<float>(grid.Columns["Absences"].Value.ToString()) * 8;
                        }

                        grid.Columns["Absences"].Value = 0;
                    }
                }
                catch (Exception ex)
                {
                    EmptyCurrentRowManHourValues(grid);
                    if (showError || GlobalVariable.IsErrorLevelHigh) ecFunction.MessageBoxOnTop("Unable to complete the computation: " + ex.Message + "\nNo computation was made on the current row.", "Hours Worked Computation");
                }
            }
        }
        #endregion
    }
}
