/*
 * Computes the time figures of the current row of a payroll time grid from its punch columns and
 * two rule tables in a DataSet, and writes the results back into the row. Results include RT, OT,
 * OTND, ND, lates, undertime, XTI, XOT and Absences. ComputeHoursWorked2 reads the punches and
 * picks an effective time-in and time-out. HoursWorkedComputation rows, matched by time-out band,
 * and LateComputation rows, matched by time-in band, then fill the row in a fixed order: XTI,
 * lates, AM and PM undertime, OT and OTND under the MaxOTApproved cap, ND, offsets and day-type
 * adjustments. Both tables are read through their shared DefaultView, so each step sets RowFilter
 * again before reading row 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Command;
using C1.Win.C1TrueDBGrid;
using C1.Win.C1Input;
using C1.Win.C1InputPanel;
using Microsoft.Win32;
using C1.C1Preview;
using Microsoft.SqlServer.Management.Smo;
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic.FileIO;
using Google.Apis.Services;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using static Google.Apis.Drive.v3.FilesResource;
using System.Data.SqlLocalDb;
using Google.Apis.Util.Store;
using Microsoft.SqlServer.Management.Common;
using ecPrintSet;
using Evaluant.Calculator;

namespace GarreNia
{
    partial class Payroll
    {
        /// <summary>
        /// hours worked computation of the current grid row
        /// </summary>
        private static void ComputeHoursWorked2(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, DataSet ds, bool showError = false)
        {
            // A row flagged Manual keeps whatever values it holds; nothing is recomputed and
            // nothing is cleared.
            if (ecExtender.ecToBool(grid.Columns["Manual"].Value.ToString())) return;
            // Runs before any return below, so every later exit path, including the early ones for
            // blank days, follows this call.
            EmptyCurrentRowManHourValues(grid);
            // Each punch is read twice. The string length tells whether the punch is present,
            // since a DBNull cell gives an empty string. TimeValue turns the text into a decimal
            // using the grid column's data type name. Later choices between punches go by these
            // lengths, not by the decimals.
            int TimeInLength = grid.Columns["TimeIn"].Value.ToString().Length;
            string TimeIn = grid.Columns["TimeIn"].Value.ToString();
            decimal TI = TimeValue(TimeIn, grid.Columns["TimeIn"].DataType.ToString());
            int TimeOutAMLength = grid.Columns["TimeOutAM"].Value.ToString().Length;
            string TimeOutAM = grid.Columns["TimeOutAM"].Value.ToString();
            decimal TOAM = TimeValue(TimeOutAM, grid.Columns["TimeOutAM"].DataType.ToString());
            int TimeInPMLength = grid.Columns["TimeInPM"].Value.ToString().Length;
            string TimeInPM = grid.Columns["TimeInPM"].Value.ToString();
            decimal TIPM = TimeValue(TimeInPM, grid.Columns["TimeInPM"].DataType.ToString());
            int TimeOutPMLength = grid.Columns["TimeOutPM"].Value.ToString().Length;
            string TimeOutPM = grid.Columns["TimeOutPM"].Value.ToString();
            decimal TOPM = TimeValue(TimeOutPM, grid.Columns["TimeOutPM"].DataType.ToString());
            int TimeInOTLength = grid.Columns["TimeInOT"].Value.ToString().Length;
            string TimeInOT = grid.Columns["TimeInOT"].Value.ToString();
            decimal TIOT = TimeValue(TimeInOT, grid.Columns["TimeInOT"].DataType.ToString());
            int TimeOutLength = grid.Columns["TimeOut"].Value.ToString().Length;
            string TimeOut = grid.Columns["TimeOut"].Value.ToString();
            decimal TO = TimeValue(TimeOut, grid.Columns["TimeOut"].DataType.ToString());
            bool IsHoliday = ecExtender.ecToBool(grid.Columns["IsHoliday"].Value.ToString());
            bool IsRestday = ecExtender.ecToBool(grid.Columns["IsRestday"].Value.ToString());
            bool IsSpecial = ecExtender.ecToBool(grid.Columns["IsSpecialDay"].Value.ToString());
            bool NoWorkNoPayOnSpecialDay = ecExtender.ecToBool(grid.Columns["NoWorkNoPayOnSpecialDay"].Value.ToString());
            // With NoWorkNoPayOnSpecialDay set, a special day is treated as a regular day from
            // here on. Blank punches then count toward absence, and the holiday, rest-day and
            // special-day branches further down skip the row.
            if (NoWorkNoPayOnSpecialDay) IsSpecial = false;
            bool NoLateAndUndertime = ecExtender.ecToBool(grid.Columns["NoLateAndUndertime"].Value.ToString());
            // DefaultView is the table's single shared DataView, so this filter stays on it after
            // the method ends. Every later lookup therefore sets its own RowFilter before reading
            // rows.
            DataView dv1 = ds.Tables["HoursWorkedComputation"].DefaultView;
            dv1.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value.ToString() + "'";
            // A shift with no rule rows cannot be computed. The row is cleared, and a message is
            // shown only when showError is passed or the global error level is high.
            if (dv1.Count == 0)
            {
                EmptyCurrentRowManHourValues(grid);
                if (showError || GlobalVariable.IsErrorLevelHigh ) ecFunction.MessageBoxOnTop("Unable to find TimeShiftID: " + grid.Columns["TimeShiftID"].Value.ToString() + "\nNo computation was made on the current row.", "Hours Worked Computation");
                return;
            }
            else
            {
                // Both the first time-in and the last time-out are blank. The branches below are
                // tried in order: a rest day, holiday or special day, then AWOL, then absence
                // without OB or enough leave, then OB, then leave.
                if (TimeInLength == 0 && TimeOutLength == 0)
                {
                    // Applies the same shift-only filter as the check above, so dv1[0] in these
                    // branches is the shift's first rule row.
                    dv1.RowFilter = "TimeShiftID = '" + grid.Columns["TimeShiftID"].Value.ToString() + "'";
                    // A day off with no punches is not an absence. The missing-punch flags, AWOL
                    // and Absences are all set to 0, and the rest of the computation is skipped.
                    if (IsHoliday || IsRestday || IsSpecial)
                    {
                        // use explicit 0 and don't rely on default values
                        grid.Columns["NoIN"].Value = 0;
                        grid.Columns["NoOut"].Value = 0;
                        grid.Columns["AWOL"].Value = 0;
                        grid.Columns["Absences"].Value = 0;
                        return;
                    }

                    if (ecExtender.ecToBool(grid.Columns["AWOL"].Value.ToString()))
                    {
                        // AWOL charges the shift's full blank-punch penalty, NoTimeIN plus
                        // NoTimeOut from the first rule row. For example, 0.5 plus 0.5 gives
                        // Absences 1.
                        grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeOut"].ToString());
                        grid.Columns["NoIN"].Value = 0;
                        grid.Columns["NoOut"].Value = 0;
                        return;
                    }

                    // Without OB and with leave adding up to less than 1, both punches are marked
                    // missing. Absences is the penalty minus the leave taken. For example, a
                    // penalty of 1 with LeaveWithPay 0.5 gives Absences 0.5.
                    if (!ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()) && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) < 1)
                    {
                        grid.Columns["NoIN"].Value = 1;
                        grid.Columns["NoOut"].Value = 1;
                        grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeOut"].ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString());
                        // Leave larger than the penalty would give a negative count, so the count
                        // is held at 0.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) < 0) grid.Columns["Absences"].Value = 0;
                        return;
                    }
                    else
                    if (ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()))
                    {
                        // With OB the day is credited: AWOL is cleared, a whole-day absence is
                        // dropped and RT is copied from the shift's first rule row.
                        grid.Columns["AWOL"].Value = 0;
                        if (grid.Columns["Absences"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1) grid.Columns["Absences"].Value = 0;
                        // dv1 still holds the shift filter from the check at the top, which found
                        // at least one row.
                        if (dv1.Count > 0)
                        {
                            grid.Columns["RT"].Value = dv1[0]["RT"];
                            return;
                        }
                    }
                    else
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) > 0 || ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) > 0)
                    {
                        // Reached when OB is off and at least one leave column is positive. The
                        // missing-punch flags and AWOL are cleared, and an absence of 1 or more is
                        // dropped.
                        grid.Columns["NoIN"].Value = 0;
                        grid.Columns["NoOut"].Value = 0;
                        grid.Columns["AWOL"].Value = 0;
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1) grid.Columns["Absences"].Value = 0;
                        return;
                    }
                    else
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) >= 1)
                    {
                        return;
                    }
                }
                else
                {
                    // At least one of TimeIn and TimeOut is present, so the row starts with no
                    // absence. The late and undertime rules below may set Absences again.
                    grid.Columns["Absences"].Value = 0;
                }

                // EffectiveTI falls back from TimeIn to TimeInPM and then to TimeInOT. A row
                // punched only in the afternoon is therefore matched by its first afternoon punch.
                // The fallback is chosen by string length, not by value.
                decimal EffectiveTI = TI;
                if (TimeInLength == 0)
                {
                    if (TimeInPMLength > 0)
                    {
                        EffectiveTI = TIPM;
                    }
                    else
                    {
                        EffectiveTI = TIOT;
                    }
                }

                // EffectiveTO falls back the other way, from TimeOut to TimeOutPM and then to
                // TimeOutAM, so the last punch present ends the day. EffectiveTimeOutLength
                // follows the chosen punch and later decides whether the OT and ND steps run at
                // all.
                int EffectiveTimeOutLength = TimeOutLength;
                decimal EffectiveTO = TO;
                if (TimeOutLength == 0)
                {
                    if (TimeOutPMLength > 0)
                    {
                        EffectiveTimeOutLength = TimeOutPMLength;
                        EffectiveTO = TOPM;

                    }
                    else
                    {
                        EffectiveTimeOutLength = TimeOutAMLength;
                        EffectiveTO = TOAM;
                    }
                }

                bool IsFixedTime = ecExtender.ecToBool(grid.Columns["FT"].Value.ToString());
                // All later rule lookups use this local shift ID, which may be replaced just
                // below. The lookup at the top used the grid cell instead.
                string TimeShiftID = grid.Columns["TimeShiftID"].Value.ToString();
                // On an FT row with FTMaxTimeIn set, a TI later than that limit moves the whole
                // computation to FTMaxTimeShiftID and turns off the FT handling. For example,
                // FTMaxTimeIn 9.0 with TI 9.25 switches shifts, while TI 9.0 keeps the row's own
                // shift.
                if (IsFixedTime && grid.Columns["FTMaxTimeIn"].Value != null && grid.Columns["FTMaxTimeIn"].Value.ToString().Length > 0)
                    if (TI > TimeValue(grid.Columns["FTMaxTimeIn"].Value.ToString(), grid.Columns["FTMaxTimeIn"].DataType.ToString()))
                    {
                        TimeShiftID = grid.Columns["FTMaxTimeShiftID"].Value.ToString();
                        IsFixedTime = false;
                    }

                // NoBreak and LeadDay are read only when the grid has those columns; otherwise
                // both stay false. NoBreak later switches many lookups to the _NB variants of the
                // rule columns.
                bool NoBreak = false;
                if (c1TrueGridExtender.ecGetColumnIndex(grid,"NoBreak") > 0 ) NoBreak = ecExtender.ecToBool(grid.Columns["NoBreak"].Value.ToString());
                
                bool LeadDayFilter = false;
                if (c1TrueGridExtender.ecGetColumnIndex(grid,"LeadDay") > 0 ) LeadDayFilter = ecExtender.ecToBool(grid.Columns["LeadDay"].Value.ToString());
                
                // Finds the HoursWorkedComputation row whose TimeOutFr..TimeOutTo band contains
                // EffectiveTO and whose LeadDay matches the row. Bool.ToString gives True or
                // False, which the DataView filter syntax accepts as boolean constants.
                // filterString is kept so that later steps can return to this same rule row.
                string filterString = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + EffectiveTO + " AND TimeOutTo >= " + EffectiveTO + " AND LeadDay = " + LeadDayFilter.ToString();
                dv1 = ds.Tables["HoursWorkedComputation"].DefaultView;
                dv1.RowFilter = filterString;

                // When no band row has a matching LeadDay, that condition is dropped and any row
                // whose band contains EffectiveTO is used. filterString is replaced as well, so
                // later steps reapply the looser filter.
                if (dv1.Count == 0)
                {
                    filterString = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + EffectiveTO + " AND TimeOutTo >= " + EffectiveTO;
                    dv1.RowFilter = filterString;
                }
                // Scheduled times are converted with the CLR type name of the DataTable column,
                // while the row's punches use the grid column's DataType string.
                string type = dv1.Table.Columns["SchTimeIn"].DataType.UnderlyingSystemType.Name;


                int schTimeInLength = dv1[0]["SchTimeIn"].ToString().Length;
                string schTimeIn = dv1[0]["SchTimeIn"].ToString();
                decimal schTI = TimeValue(schTimeIn, type);


                int schTimeInPMLength = dv1[0]["SchTimeInPM"].ToString().Length;
                string schTimeInPM = dv1[0]["SchTimeInPM"].ToString();
                decimal schTIPM = TimeValue(schTimeInPM, type);

                // AdjTimeIn is chosen in this order. An actual TimeIn with no scheduled time-in
                // keeps the punch. With no TimeIn, a TimeInPM later than SchTimeInPM keeps the PM
                // punch, and an earlier or equal one is raised to SchTimeInPM. Every other case
                // uses SchTimeIn. For example, TimeInPM 13.25 against SchTimeInPM 13.0 gives
                // 13.25, while 12.75 gives 13.0.
                string adjTimeIn = "";
                if (TimeInLength > 0 && schTimeInLength == 0) adjTimeIn = TimeIn;
                else if (TimeInLength == 0 && TimeInPMLength > 0 && schTimeInPMLength > 0 && TIPM > schTIPM) adjTimeIn = TimeInPM;
                              else if (TimeInLength == 0 && TimeInPMLength > 0 && schTimeInPMLength > 0 && TIPM <= schTIPM) adjTimeIn = schTimeInPM;
                              else adjTimeIn = schTimeIn;

                // The value is written to the grid and read back, so atin is converted with the
                // AdjTimeIn column's data type rather than the rule table's.
                grid.Columns["AdjTimeIn"].Value = adjTimeIn;
                string AdjTimeIn = grid.Columns["AdjTimeIn"].Value.ToString();
                decimal atin = TimeValue(AdjTimeIn, grid.Columns["AdjTimeIn"].DataType.ToString());

                // The local XTI is set here and read from the grid again in the fixed-time step
                // near the end, after the offsets may have changed that cell.
                decimal XTI = 0;


                // XTI measures how far EffectiveTI lies before AdjTimeIn. A gap of 8 or more in
                // either direction gives 0. Otherwise an earlier time-in gives atin minus
                // EffectiveTI, and a later one gives 0. For example, atin 8.0 with EffectiveTI 7.5
                // gives XTI 0.5, while EffectiveTI 8.25 gives 0.
                if (atin - EffectiveTI >= 8 || atin - EffectiveTI <= -8)
                {
                    grid.Columns["XTI"].Value = 0;
                }
                else
                    if (atin > EffectiveTI)
                {
                    XTI = atin - EffectiveTI;
                    grid.Columns["XTI"].Value = XTI;
                }
                else if (EffectiveTI - atin >= 22)
                {
                    XTI = atin + 24 - EffectiveTI;
                    grid.Columns["XTI"].Value = XTI;
                }
                else grid.Columns["XTI"].Value = 0;


                // These values are shared by the AM and PM late lookups and the undertime steps.
                // Late and LateND carry the time past a band's start, LateAbsences records that a
                // late rule set Absences, and LeadDay is reloaded from whichever rule row is
                // current.
                decimal Late = 0;
                decimal LateND = 0;
                bool LatesExcessToLate = false;
                bool LateAbsences = false;
                bool LeadDay = false;

                // LateComputation rows are matched by their TimeInFr..TimeInTo band, using the
                // actual TimeIn when present and EffectiveTI otherwise.
                dv1 = ds.Tables["LateComputation"].DefaultView;
                dv1.RowFilter = "";
                if (TimeInLength > 0) dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeInFr <= " + TI + " AND TimeInTo >= " + TI; else dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeInFr <= " + EffectiveTI + " AND TimeInTo >= " + EffectiveTI;
                // dLate keeps the late rule's Absences value so that the PM undertime step can add
                // its own value on top.
                decimal dLate = 0;
                if (dv1.Count > 0)
                {
                    // RT from the late rule row replaces the earlier value. The OT step sets RT
                    // again from the time-out rule row whenever a time-out exists.
                    grid.Columns["RT"].Value = dv1[0]["RT"];
                    // With NoBreak, a late rule charging at least 0.5 absence also counts the time
                    // past TimeInFr as late. If its ExcessToLate flag is set, iExcessToLate adds 1
                    // more to a PM late.
                    LatesExcessToLate = NoBreak && ecExtender.ecToNumber<double>(dv1[0]["Absences"].ToString()) >= 0.5;


                    decimal iExcessToLate = 0;

                    if (LatesExcessToLate && ecExtender.ecToBool(dv1[0]["ExcessToLate"].ToString())) iExcessToLate = 1;
                    LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                    // Late is the time past the band start, and only when the rule allows it. For
                    // example, TimeInFr 8.0 with EffectiveTI 8.25 gives Late 0.25, and a period-1
                    // rule with LateAM 0.1 then gives LatesAM 0.35.
                    if (ecExtender.ecToBool(dv1[0]["ExcessToLate"].ToString()) | LatesExcessToLate)
                        Late = EffectiveTI - ecExtender.ecToNumber<decimal>(dv1[0]["TimeInFr"].ToString());
                    else Late = 0;

                    if (ecExtender.ecToBool(dv1[0]["ExcessToLateND"].ToString()))
                        LateND = EffectiveTI - ecExtender.ecToNumber<decimal>(dv1[0]["TimeInFr"].ToString());
                    else LateND = 0;

                    // NoLateAndUndertime suppresses only the plain late columns; the ND late
                    // columns below are still written. TimeInPeriod 1 puts the late into the AM
                    // columns, and any other value puts it into the PM ones.
                    if (!NoLateAndUndertime)
                    {
                        if (ecExtender.ecToNumber<decimal>(dv1[0]["TimeInPeriod"].ToString()) == 1)
                            grid.Columns["LatesAM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LateAM"].ToString()) + Late;
                        else grid.Columns["LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LatePM"].ToString()) + Late + iExcessToLate;

                        // The L_ columns are filled only when the matched rule row is a lead-day
                        // row, and they take that row's own L_ values.
                        if (LeadDay)
                        {
                            if (ecExtender.ecToNumber<decimal>(dv1[0]["TimeInPeriod"].ToString()) == 1)
                                grid.Columns["L_LatesAM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LateAM"].ToString()) + Late;
                            else grid.Columns["L_LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LatePM"].ToString()) + Late;
                        }
                    }

                    // The AM and PM ND late columns each receive the same LateND on top of their
                    // rule values.
                    grid.Columns["LatesAMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LateAMND"].ToString()) + LateND;
                    grid.Columns["LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LatePMND"].ToString()) + LateND;

                    if (LeadDay)
                    {
                        grid.Columns["L_LatesAMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LateAMND"].ToString()) + LateND;
                        grid.Columns["L_LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LatePMND"].ToString()) + LateND;
                    }

                    // A late rule with a positive Absences value sets the row's Absences and marks
                    // LateAbsences, which is passed to OffsetAbsences later.
                    dLate = ecExtender.ecToNumber<decimal>(dv1[0]["Absences"].ToString());
                    if (dLate > 0)
                    {
                        grid.Columns["Absences"].Value = dLate;
                        LateAbsences = true;
                    }
                }

                // This second late lookup is for the afternoon punch. The band is matched against
                // TIPM whatever TimeIn holds, and the result is used only when TimeInPM is
                // present.
                dv1 = ds.Tables["LateComputation"].DefaultView;
                dv1.RowFilter = "";
                if (TimeInLength == 0) dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeInFr <= " + TIPM + " AND TimeInTo >= " + TIPM; else dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeInFr <= " + TIPM + " AND TimeInTo >= " + TIPM;
                if (dv1.Count > 0 && TimeInPMLength > 0)
                {
                    // Uses the same NoBreak rule as the morning lookup, now on the afternoon rule
                    // row, and overwrites LatesExcessToLate.
                    LatesExcessToLate = NoBreak && ecExtender.ecToNumber<double>(dv1[0]["Absences"].ToString()) >= 0.5;


                    decimal iExcessToLatePM = 0;

                    if (LatesExcessToLate && ecExtender.ecToBool(dv1[0]["ExcessToLate"].ToString())) iExcessToLatePM = 1;
                    LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                    if (ecExtender.ecToBool(dv1[0]["ExcessToLate"].ToString()) | LatesExcessToLate)
                        Late = TIPM - ecExtender.ecToNumber<decimal>(dv1[0]["TimeInFr"].ToString());
                    else Late = 0;

                    // Here the ND excess needs both ExcessToLateND and the NoBreak rule, whereas
                    // the morning lookup needs only ExcessToLateND.
                    if (ecExtender.ecToBool(dv1[0]["ExcessToLateND"].ToString()) & LatesExcessToLate)
                        LateND = TIPM - ecExtender.ecToNumber<decimal>(dv1[0]["TimeInFr"].ToString());
                    else LateND = 0;

                    if (!NoLateAndUndertime)
                    {
                        // When no excess applies, the rule's LatePM is copied as it is. This
                        // replaces anything the morning lookup wrote to LatesPM.
                        if (ecExtender.ecToBool(dv1[0]["ExcessToLate"].ToString()) | LatesExcessToLate)
                        {
                            grid.Columns["LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LatePM"].ToString()) + Late + iExcessToLatePM;
                            if (LeadDay) grid.Columns["L_LatesPM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LatePM"].ToString()) + Late + iExcessToLatePM;
                        }
                        else
                        {
                            grid.Columns["LatesPM"].Value = dv1[0]["LatePM"];
                            if (LeadDay) grid.Columns["L_LatesPM"].Value = dv1[0]["L_LatePM"];
                        }
                    }

                    if (ecExtender.ecToBool(dv1[0]["ExcessToLateND"].ToString()))
                    {
                        grid.Columns["LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["LatePMND"].ToString()) + LateND;
                        if (LeadDay) grid.Columns["L_LatesPMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_LatePMND"].ToString()) + LateND;
                    }
                    else
                    {
                        grid.Columns["LatesPMND"].Value = dv1[0]["LatePMND"];
                        if (LeadDay) grid.Columns["L_LatesPMND"].Value = dv1[0]["L_LatePMND"];
                    }

                }


                // Lates is the sum of the AM and PM cells after both lookups, written only if the
                // grid has that column.
                if (c1TrueGridExtender.ecGetColumnIndex(grid,"Lates") > 0 ) grid.Columns["Lates"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["LatesPM"].Value.ToString());


                // Returns to the time-out rule row chosen at the start. Excess is how far
                // EffectiveTO lies past that band's TimeOutFr; for example, TimeOutFr 17.0 with
                // EffectiveTO 17.5 gives Excess 0.5.
                dv1 = ds.Tables["HoursWorkedComputation"].DefaultView;
                dv1.RowFilter = filterString;

                LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                decimal Excess = EffectiveTO - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                // A TimeOutAM that differs from TO gives the morning undertime its own band. The
                // row matching TOAM is used instead, and Excess and LeadDay come from it. This
                // filter has no LeadDay condition and no fallback.
                if (TimeOutAMLength > 0 && TOAM != TO)
                {
                    dv1.RowFilter = "";
                    dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + TOAM + " AND TimeOutTo >= " + TOAM;

                    Excess = TOAM - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                    LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());
                }

                // AM undertime is filled only while the cell is still 0. A positive rule
                // UndertimeAM with ExcessToUndertimeAM set is reduced by the excess; for example,
                // 1.0 with TimeOutFr 11.0 and TOAM 11.5 gives 0.5. Otherwise the rule value is
                // copied.
                if (ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAM"].Value.ToString()) == 0)
                {
                    if (dv1.Count > 0)
                    {
                        if (!NoLateAndUndertime)
                        {
                            if (ecExtender.ecToNumber<decimal>(dv1[0]["UndertimeAM"].ToString()) > 0 && ecExtender.ecToBool(dv1[0]["ExcessToUndertimeAM"].ToString()))
                            {
                                grid.Columns["UndertimeAM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimeAM"].ToString()) - Excess;
                                if (LeadDay && ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimeAM"].ToString()) > 0) grid.Columns["L_UndertimeAM"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimeAM"].ToString()) - Excess;
                            }
                            else
                            {
                                grid.Columns["UndertimeAM"].Value = dv1[0]["UndertimeAM"];
                                if (LeadDay) grid.Columns["L_UndertimeAM"].Value = dv1[0]["L_UndertimeAM"];
                            }
                        }

                        // The ND variant follows the same rule but is not affected by
                        // NoLateAndUndertime.
                        if (ecExtender.ecToNumber<decimal>(dv1[0]["UndertimeAMND"].ToString()) > 0 && ecExtender.ecToBool(dv1[0]["ExcessToUndertimeAMND"].ToString()))
                        {
                            grid.Columns["UndertimeAMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimeAMND"].ToString()) - Excess;
                            if (LeadDay && ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimeAMND"].ToString()) > 0) grid.Columns["L_UndertimeAMND"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimeAMND"].ToString()) - Excess;
                        }
                        else
                        {
                            grid.Columns["UndertimeAMND"].Value = dv1[0]["UndertimeAMND"];
                            if (LeadDay) grid.Columns["L_UndertimeAMND"].Value = dv1[0]["L_UndertimeAMND"];
                        }
                    }
                }

                // Restores the starting time-out filter on the same view, so Excess and LeadDay
                // once again come from EffectiveTO.
                dv1.RowFilter = filterString;
                Excess = EffectiveTO - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                // A separate TimeOutPM moves the PM undertime to the band that contains TOPM, as
                // TOAM does for the morning.
                if (TimeOutPMLength > 0 && TOPM != TO)
                {
                    dv1.RowFilter = "";
                    dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + TOPM + " AND TimeOutTo >= " + TOPM;
                        
                    Excess = TOPM - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                    LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());
                }

                if (dv1.Count > 0)
                {
                    if (!NoLateAndUndertime)
                    {
                        // The time-out rule row's Absences is added to the late rule's value in
                        // dLate, and the sum replaces the row's Absences in either branch below.
                        // NoBreak swaps in the _NB undertime values and flag.
                        decimal UTPM = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM"].ToString());
                        decimal L_UTPM = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimePM"].ToString());
                        dLate += ecExtender.ecToNumber<decimal>(ecExtender.ecToString(dv1[0]["Absences"]));

                        bool ExcessToUT = ecExtender.ecToBool(dv1[0]["ExcessToUndertimePM"].ToString());
                        if (NoBreak)
                        {
                            UTPM = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM_NB"].ToString());
                            L_UTPM = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimePM_NB"].ToString());
                            ExcessToUT = ecExtender.ecToBool(dv1[0]["ExcessToUndertimePM_NB"].ToString());
                        }

                        if (ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM"].ToString()) > 0 & ExcessToUT)
                        {
                            grid.Columns["Absences"].Value = dLate;
                            // For example, UTPM 1.0 with Excess 0.25 gives UndertimePM 0.75.
                            grid.Columns["UndertimePM"].Value = UTPM - Excess;
                            if (LeadDay && L_UTPM > 0) grid.Columns["L_UndertimePM"].Value = L_UTPM - Excess;
                        }
                        else
                        if (dv1.Count > 0)
                        {
                            grid.Columns["Absences"].Value = dLate;
                            grid.Columns["UndertimePM"].Value = UTPM;
                            if (LeadDay) grid.Columns["L_UndertimePM"].Value = L_UTPM;
                        }
                    }


                    // PM ND undertime is computed outside the NoLateAndUndertime check, with the
                    // same _NB swap. It is UTPMND minus Excess when UTPMND is positive and the
                    // flag is set, and the plain rule value otherwise.
                    decimal UTPMND = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePMND"].ToString());
                    decimal L_UTPMND = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimePMND"].ToString());
                    bool ExcessToUTND = ecExtender.ecToBool(dv1[0]["ExcessToUndertimePMND"].ToString());
                    if (NoBreak)
                    {
                        UTPMND = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePMND_NB"].ToString());
                        L_UTPMND = ecExtender.ecToNumber<decimal>(dv1[0]["L_UndertimePMND_NB"].ToString());
                        ExcessToUTND = ecExtender.ecToBool(dv1[0]["ExcessToUndertimePMND_NB"].ToString());
                    }

                    if (UTPMND > 0 & ExcessToUTND)
                    {
                        grid.Columns["UndertimePMND"].Value = UTPMND - Excess;
                        if (LeadDay && L_UTPMND > 0) grid.Columns["L_UndertimePMND"].Value = L_UTPMND - Excess;
                    }
                    else
                    {
                        grid.Columns["UndertimePMND"].Value = UTPMND;
                        if (LeadDay) grid.Columns["L_UndertimePMND"].Value = L_UTPMND;
                    }
                }

                // XOT and OTND hold the OT and OTND amounts before capping. ExcessOT collects
                // whatever the MaxOTApproved cap cuts off and ends up in the XOT column.
                decimal XOT = 0;
                decimal ExcessOT = 0;
                decimal OTND = 0;
                // Every step from here to the end runs inside this try. Any failure, such as
                // reading dv1[0] from a view with no rows, ends in the catch below, which clears
                // the row.
                try
                {
                    // OT, OTND and the rule-based RT need a time-out. Without one, these steps are
                    // skipped and RT keeps its earlier value.
                    if (EffectiveTimeOutLength > 0)
                    {
                        // Rebuilds the same LeadDay-aware filter and fallback as at the start. The
                        // filter is reset first because the view may still hold a TOAM or TOPM
                        // filter.
                        filterString = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + EffectiveTO + " AND TimeOutTo >= " + EffectiveTO + " AND LeadDay = " + LeadDayFilter.ToString();
                        dv1 = ds.Tables["HoursWorkedComputation"].DefaultView;
                        dv1.RowFilter = "";
                        dv1.RowFilter = filterString;
                        if (dv1.Count == 0)
                        {
                            filterString = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + EffectiveTO + " AND TimeOutTo >= " + EffectiveTO;
                            dv1.RowFilter = filterString;
                        }

                        // The matched row's LeadDay is written back when the grid has that column,
                        // and it decides whether the L_ values are filled.
                        LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());
                        if (c1TrueGridExtender.ecGetColumnIndex(grid,"LeadDay") > 0 ) grid.Columns["LeadDay"].Value = LeadDay;
                        grid.Columns["RT"].Value = dv1[0]["RT"];

                        Excess = EffectiveTO - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                        grid.Columns["RT"].Value = dv1[0]["RT"];
                        if (LeadDay) grid.Columns["L_RT"].Value = dv1[0]["L_RT"];

                        decimal L_OTND = 0;
                        decimal L_OT = 0;
                        // OTND is the rule value, plus Excess when ExcessToOTND is set, and
                        // NoBreak swaps in the _NB columns. For example, rule OTND 1.0 with Excess
                        // 0.5 and the flag set gives 1.5.
                        bool ExcessToOTND = ecExtender.ecToBool(dv1[0]["ExcessToOTND"].ToString());
                        decimal ExcessToOTND_i = ecExtender.ecToNumber<decimal>(dv1[0]["OTND"].ToString());
                        decimal ExcessToOTND_L_OTND = ecExtender.ecToNumber<decimal>(dv1[0]["L_OTND"].ToString());
                        if (NoBreak)
                        {
                            ExcessToOTND = ecExtender.ecToBool(dv1[0]["ExcessToOTND_NB"].ToString());
                            ExcessToOTND_i = ecExtender.ecToNumber<decimal>(dv1[0]["OTND_NB"].ToString());
                            ExcessToOTND_L_OTND = ecExtender.ecToNumber<decimal>(dv1[0]["L_OTND_NB"].ToString());
                        }

                        if (ExcessToOTND)
                        {
                            OTND = ExcessToOTND_i + Excess;
                            if (LeadDay) L_OTND = ExcessToOTND_L_OTND + Excess;

                        }
                        else
                        {
                            OTND = ExcessToOTND_i;
                            if (LeadDay) L_OTND = ExcessToOTND_L_OTND;
                        }

                        // MaxOTApproved 0 means no cap. Otherwise OTND is cut to the cap and the
                        // part cut off goes to ExcessOT; for example, a cap of 1.0 with OTND 1.5
                        // writes 1.0 and leaves ExcessOT 0.5.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= OTND)
                        {
                            grid.Columns["OTND"].Value = OTND;
                        }
                        else
                        {
                            grid.Columns["OTND"].Value = grid.Columns["MaxOTApproved"].Value;
                            ExcessOT = OTND - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());

                        }

                        // On a day that is not a lead day, L_OTND stays 0, so the second test
                        // passes for any MaxOTApproved of 0 or more and 0 is written.
                        if ((LeadDay && ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0) || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= L_OTND)
                        {
                            grid.Columns["L_OTND"].Value = L_OTND;
                        }
                        else
                        {
                            if (LeadDay) grid.Columns["L_OTND"].Value = grid.Columns["MaxOTApproved"].Value;
                        }

                        // OT follows the same pattern as OTND: the rule value, plus Excess when
                        // ExcessToOT is set, with _NB values under NoBreak.
                        bool ExcessToOT = ecExtender.ecToBool(dv1[0]["ExcessToOT"].ToString());
                        decimal ExcessToOT_i = ecExtender.ecToNumber<decimal>(dv1[0]["OT"].ToString());
                        decimal ExcessToOT_L_OT = ecExtender.ecToNumber<decimal>(dv1[0]["L_OT"].ToString());
                        if (NoBreak)
                        {
                            ExcessToOT = ecExtender.ecToBool(dv1[0]["ExcessToOT_NB"].ToString());
                            ExcessToOT_i = ecExtender.ecToNumber<decimal>(dv1[0]["OT_NB"].ToString());
                            ExcessToOT_L_OT = ecExtender.ecToNumber<decimal>(dv1[0]["L_OT_NB"].ToString());
                        }

                        if (ExcessToOT)
                        {
                            XOT = ExcessToOT_i + Excess;
                            if (LeadDay) L_OT = ExcessToOT_L_OT + Excess;

                        }
                        else
                        {
                            XOT = ExcessToOT_i;
                            if (LeadDay) L_OT = ExcessToOT_L_OT;
                        }

                        // The cap covers OT and OTND together. When their sum exceeds the cap and
                        // XOT is positive, OT gets what remains after the OTND already written,
                        // and ExcessOT is recomputed as the whole overflow. For example, cap 3,
                        // OTND 1 and XOT 4 give OT 2 and ExcessOT 2.
                        if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= XOT + OTND)
                        {
                            grid.Columns["OT"].Value = XOT;
                            if (LeadDay) grid.Columns["L_OT"].Value = L_OT;
                        }
                        else
                        {
                            if (XOT > 0)
                            {
                                grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                                if (LeadDay && L_OT > 0) grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString());

                                ExcessOT = XOT + OTND - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                            }
                        }

                        // A separate TimeInOT punch that differs from TO uses the rule row whose
                        // time-out band contains TIOT. The OT, OTND and undertime amounts the
                        // rules give at TIOT are then taken off the totals found for EffectiveTO.
                        if (TimeInOTLength > 0 && TIOT != TO)
                        {
                            decimal OTND2 = 0;
                            decimal OTND2_L_OTND = 0;
                            dv1.RowFilter = "";
                            dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "' AND TimeOutFr <= " + TIOT + " AND TimeOutTo >= " + TIOT;

                            Excess = TIOT - ecExtender.ecToNumber<decimal>(dv1[0]["TimeOutFr"].ToString());
                            LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                            if (ecExtender.ecToBool(dv1[0]["ExcessToOTND"].ToString()))
                            {
                                OTND2 = ecExtender.ecToNumber<decimal>(dv1[0]["OTND"].ToString()) + Excess;
                                if (LeadDay) OTND2_L_OTND = ecExtender.ecToNumber<decimal>(dv1[0]["L_OTND"].ToString()) + Excess;

                            }
                            else
                            {
                                OTND2 = ecExtender.ecToNumber<decimal>(dv1[0]["OTND"].ToString());
                                if (LeadDay) OTND2_L_OTND = ecExtender.ecToNumber<decimal>(dv1[0]["L_OTND"].ToString());
                            }

                            // Overflow already cut off by the cap is used up first. For example,
                            // ExcessOT 0.5 with OTND2 2.0 leaves OTND2 at 1.5 and ExcessOT at 0,
                            // while ExcessOT 3.0 leaves OTND2 at 0 and ExcessOT at 1.0.
                            if (OTND2 > 0 && ExcessOT > 0)
                            {
                                if (ExcessOT >= OTND2)
                                {
                                    ExcessOT -= OTND2;
                                    OTND2 = 0;
                                    OTND2_L_OTND = 0;
                                }
                                else
                                {
                                    OTND2 -= ExcessOT;
                                    OTND2_L_OTND -= ExcessOT;
                                    if (OTND2_L_OTND < 0) OTND2_L_OTND = 0;
                                    ExcessOT = 0;
                                }
                            }

                            // With no cap, or OTND2 within the cap, OTND2 is subtracted directly.
                            // Over the cap, the cap amount is subtracted instead, or OTND is set
                            // to 0 when it is already below the cap.
                            if (OTND2 > 0 && grid.Columns["OTND"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) > 0)
                            {
                                if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= OTND2)
                                {
                                    grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - OTND2;
                                    if (LeadDay) grid.Columns["L_OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString()) - OTND2_L_OTND;
                                }
                                else
                                {
                                    if (ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()))
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                        if (LeadDay) grid.Columns["L_OTND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OTND"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                    }
                                    else
                                    {
                                        grid.Columns["OTND"].Value = 0;
                                        grid.Columns["L_OTND"].Value = 0;
                                    }
                                }
                            }

                            // OT2 goes through the same steps against the remaining ExcessOT and
                            // the OT cell.
                            decimal OT2 = 0;
                            decimal L_OT2 = 0;
                            if (ecExtender.ecToBool(dv1[0]["ExcessToOT"].ToString()))
                            {
                                OT2 = ecExtender.ecToNumber<decimal>(dv1[0]["OT"].ToString()) + Excess;
                                if (LeadDay) L_OT2 = ecExtender.ecToNumber<decimal>(dv1[0]["L_OT"].ToString()) + Excess;

                            }
                            else
                            {
                                OT2 = ecExtender.ecToNumber<decimal>(dv1[0]["OT"].ToString());
                                if (LeadDay) L_OT2 = ecExtender.ecToNumber<decimal>(dv1[0]["L_OT"].ToString());
                            }

                            if (OT2 > 0 && ExcessOT > 0)
                            {
                                if (ExcessOT >= OT2)
                                {
                                    ExcessOT -= OT2;
                                    OT2 = 0;
                                    L_OT2 = 0;
                                }
                                else
                                {
                                    OT2 -= ExcessOT;
                                    L_OT2 -= ExcessOT;
                                    if (L_OT2 < 0) L_OT2 = 0;
                                    ExcessOT = 0;
                                    if (ExcessOT < 0) ExcessOT = 0;
                                }
                            }

                            if (OT2 > 0 && grid.Columns["OT"].Value != null && ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) > 0)
                            {
                                if (ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) == 0 || ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()) >= OT2)
                                {
                                    grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) - OT2;
                                    if (LeadDay) grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) - L_OT2;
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
                                    if (LeadDay)
                                    {
                                        if (ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) >= ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString()))
                                        {
                                            grid.Columns["L_OT"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["L_OT"].Value.ToString()) - ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                                        }
                                        else if (LeadDay)
                                        {
                                            grid.Columns["L_OT"].Value = 0;
                                        }
                                    }
                                }
                            }

                            // UT2 is the PM undertime the rules give at TIOT. It is taken off the
                            // row's UndertimePM first, and any remainder is added to OT. For
                            // example, UndertimePM 0.5 with UT2 0.75 gives UndertimePM 0 and adds
                            // 0.25 to OT.
                            decimal UT2 = 0;
                            if (dv1.Count > 0 && ecExtender.ecToBool(dv1[0]["ExcessToUndertimePM"].ToString()) && ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM"].ToString()) > 0)
                                UT2 = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM"].ToString()) - Excess;

                            else if (dv1.Count > 0)
                                UT2 = ecExtender.ecToNumber<decimal>(dv1[0]["UndertimePM"].ToString());

                            if (ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["UndertimePM"].Value)) > 0)
                            {
                                if (ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["UndertimePM"].Value)) >= UT2)
                                {
                                    grid.Columns["UndertimePM"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) - UT2;
                                    UT2 = 0;
                                }
                                else
                                {
                                    UT2 -= ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["UndertimePM"].Value));
                                    grid.Columns["UndertimePM"].Value = 0;
                                }
                            }
                            if (UT2 > 0) grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OT"].Value)) + UT2;

                            // Returns the view to the EffectiveTO row so that the ND step below
                            // reads that row.
                            dv1.RowFilter = filterString;
                            LeadDay = ecExtender.ecToBool(dv1[0]["LeadDay"].ToString());

                        }



                        // Without AutoOT or ApprovedOT, OT, OTND and the overflow all move to XOT,
                        // and the OT columns, lead-day ones included, are zeroed. For example, OT
                        // 2, OTND 1 and ExcessOT 0.5 give XOT 3.5.
                        if (!ecExtender.ecToBool(ecExtender.ecToString(grid.Columns["AutoOT"].Value)) && !ecExtender.ecToBool(ecExtender.ecToString(grid.Columns["ApprovedOT"].Value)))
                        {
                            grid.Columns["XOT"].Value = ExcessOT + ecExtender.ecToNumber<decimal>(grid.Columns["OT"].Value.ToString()) + ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                            grid.Columns["OT"].Value = 0;
                            grid.Columns["OTND"].Value = 0;
                            grid.Columns["L_OT"].Value = 0;
                            grid.Columns["L_OTND"].Value = 0;
                        }
                        else grid.Columns["XOT"].Value = ExcessOT;
                    }


                    // Night differential comes from the rule row currently selected. With
                    // ExcessToND, Excess is added to ND and, on a lead day, to L_ND.
                    if (EffectiveTimeOutLength > 0 && dv1.Count > 0)
                    {
                        decimal ND = ecExtender.ecToNumber<decimal>(dv1[0]["ND"].ToString());
                        decimal L_ND = ecExtender.ecToNumber<decimal>(dv1[0]["L_ND"].ToString());
                        bool ExcessToND = ecExtender.ecToBool(dv1[0]["ExcessToND"].ToString());
                        if (NoBreak)
                        {
                            ND = ecExtender.ecToNumber<decimal>(dv1[0]["ND_NB"].ToString());
                            L_ND = ecExtender.ecToNumber<decimal>(dv1[0]["L_ND_NB"].ToString());
                            ExcessToND = ecExtender.ecToBool(dv1[0]["ExcessToND_NB"].ToString());
                        }

                        // For example, rule ND 2.0 with Excess 0.5 and ExcessToND set gives ND
                        // 2.5.
                        if (ExcessToND)
                        {
                            grid.Columns["ND"].Value = ND + Excess;
                            if (LeadDay)
                            {
                                grid.Columns["L_ND"].Value = L_ND + Excess;
                            }
                        }
                        else
                        {
                            grid.Columns["ND"].Value = ND;
                            if (LeadDay) grid.Columns["L_ND"].Value = L_ND;
                        }
                    }

                    // Missing single punches are charged only when the row has no absence, leave
                    // or OB. A missing TimeIn with no TimeInPM charges NoTimeIN and sets NoIn. A
                    // missing TimeOut with no TimeOutAM charges NoTimeOut and sets NoOut.
                    if (ecExtender.ecToNumber<decimal>(grid.Columns["Absences"].Value.ToString()) == 0 && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithPay"].Value.ToString()) == 0 && ecExtender.ecToNumber<decimal>(grid.Columns["LeaveWithoutPay"].Value.ToString()) == 0 && !ecExtender.ecToBool(grid.Columns["OB"].Value.ToString()))
                    {
                        if (TimeInLength == 0 || TimeOutLength == 0)
                        {
                            dv1 = ds.Tables["HoursWorkedComputation"].DefaultView;
                            // Uses the shift's first rule row, as the blank-day branches at the
                            // top do.
                            dv1.RowFilter = "TimeShiftID = '" + TimeShiftID + "'";
                            if (TimeInLength == 0 && TimeOutLength == 0) grid.Columns["Absences"].Value = ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeIN"].ToString()) + ecExtender.ecToNumber<decimal>(dv1[0]["NoTimeOut"].ToString());
                            else
                            if (TimeInLength == 0 && TimeInPMLength == 0)
                            {
                                grid.Columns["Absences"].Value = dv1[0]["NoTimeIN"];
                                grid.Columns["NoIn"].Value = 1;
                            }
                            else
                            if (TimeOutLength == 0 && TimeOutAMLength == 0)
                            {
                                grid.Columns["Absences"].Value = dv1[0]["NoTimeOut"];
                                grid.Columns["NoOut"].Value = 1;
                            }
                        }
                    }


                    // RNONDTemp keeps OTND as it is before the offsets. RNONDTemp2 is that value
                    // rounded by CustomRoundOff, using the RoundOff entry of the OTND column's
                    // tag. Both feed the ND and fixed-time steps below.
                    decimal RNONDTemp = ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                    decimal RNONDTemp2 = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()), c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid,"OTND" , "RoundOff"));

                    // The ND lates and undertime are captured here, before OffsetAbsences and the
                    // offsets run, and are later taken off ND.
                    decimal NDLA = ecExtender.ecToNumber<decimal>(grid.Columns["LatesAMND"].Value.ToString());
                    decimal NDUA = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAMND"].Value.ToString());

                    decimal NDLP = ecExtender.ecToNumber<decimal>(grid.Columns["LatesPMND"].Value.ToString());
                    decimal NDUP = ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePMND"].Value.ToString());

                    // Runs after all lates, undertime and absences are set. LateAbsences tells it
                    // whether a late rule produced the absence.
                    OffsetAbsences(grid, LateAbsences);

                    // The offsets run only when at least one late or undertime cell is positive.
                    if ((grid.Columns["UndertimeAM"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAM"].Value.ToString()) > 0) ||
                           (grid.Columns["UndertimeAMND"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["UndertimeAMND"].Value.ToString()) > 0) ||
                           (grid.Columns["UndertimePM"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePM"].Value.ToString()) > 0) ||
                           (grid.Columns["UndertimePMND"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["UndertimePMND"].Value.ToString()) > 0) ||
                           (grid.Columns["LatesAM"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString()) > 0) ||
                           (grid.Columns["LatesAMND"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesAMND"].Value.ToString()) > 0) ||
                           (grid.Columns["LatesPM"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesPM"].Value.ToString()) > 0) ||
                           (grid.Columns["LatesPMND"].Value != null && (double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesPMND"].Value.ToString()) > 0)
                           )
                    {
                        // On holidays, rest days and special days, every boolean argument except
                        // the seventh is true, and EffectiveTI is passed. On FT days the OT and
                        // XOT positions are forced true, the rest come from the row, and TI is
                        // passed. Otherwise every flag comes from the row. The seventh argument is
                        // IsFixedTime in the first two calls and OffsetUndertimeToXTI in the last.
                        if (IsHoliday | IsRestday | IsSpecial)
                            OffsetLatesAndUndertime(grid, true, true, true, true, true, true, IsFixedTime, true, true, EffectiveTI);
                        else
                                if (IsFixedTime)
                            OffsetLatesAndUndertime(grid, ecExtender.ecToBool(grid.Columns["OffsetLatesToRT"].Value.ToString()), true, true, ecExtender.ecToBool(grid.Columns["OffsetUndertimeToRT"].Value.ToString()), true, true, IsFixedTime, ecExtender.ecToBool(grid.Columns["NetRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["NetOT"].Value.ToString()), TI);
                        else
                        OffsetLatesAndUndertime(grid, ecExtender.ecToBool(grid.Columns["OffsetLatesToRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetLatesToOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetLatesToXOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToOT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["OffsetUndertimeToXOT"].Value.ToString()),  ecExtender.ecToBool(grid.Columns["OffsetUndertimeToXTI"].Value.ToString()),ecExtender.ecToBool(grid.Columns["NetRT"].Value.ToString()), ecExtender.ecToBool(grid.Columns["NetOT"].Value.ToString()), TI);
                    }

                    // If the offsets reduced OTND, the reduction is given back to ND; for example,
                    // RNONDTemp 2.0 with OTND at 1.5 afterwards adds 0.5 to ND. The ND lates and
                    // undertime captured earlier are then taken off.
                    if (RNONDTemp > ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()))
                    {
                        grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) + RNONDTemp - ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString());
                    }
                    if (NDLA > 0) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - NDLA;
                    if (NDLP > 0) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - NDLP;
                    if (NDUA > 0) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - NDUA;
                    if (NDUP > 0) grid.Columns["ND"].Value = ecExtender.ecToNumber<decimal>(grid.Columns["ND"].Value.ToString()) - NDUP;

                    // For FT rows with XTI set, OTND is rounded. With AutoOT or ApprovedOT, XTI is
                    // then turned into OT within the cap.
                    if (IsFixedTime && grid.Columns["XTI"].Value != null)
                    {
                        grid.Columns["OTND"].Value = ecFunction.CustomRoundOff(ds, ecExtender.ecToNumber<decimal>(grid.Columns["OTND"].Value.ToString()), c1TrueGridExtender.ecGetHashTableObjectValueFromColumnTag<string>(grid, "OTND", "RoundOff"));

                        if (ecExtender.ecToBool(grid.Columns["AutoOT"].Value.ToString()) || ecExtender.ecToBool(grid.Columns["ApprovedOT"].Value.ToString()))
                        {
                            decimal MaxOT = ecExtender.ecToNumber<decimal>(grid.Columns["MaxOTApproved"].Value.ToString());
                            // RZOT is the OT already claimed: the OT cell plus the rounded
                            // pre-offset OTND. fatin is XTI, cut to the room left under a positive
                            // cap. Part of fatin fills the gap between ND and OTND. The rest, plus
                            // the amount rounding took off OTND, goes to OT, and XTI is cleared.
                            // For example, XTI 1.0, ND 3.0, OTND 2.5 and no cap make OTND 3.0 and
                            // add 0.5 to OT.
                            decimal RZOT = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OT"].Value)) + RNONDTemp2;
                            if (MaxOT == 0 || MaxOT > RZOT)
                            {
                                XTI = ecExtender.ecToNumber<decimal>(grid.Columns["XTI"].Value.ToString());

                                decimal fatin = XTI;

                                if (MaxOT > 0 && XTI > MaxOT - RZOT) fatin = MaxOT - RZOT;

                                decimal NDData = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["ND"].Value));
                                decimal OTNDData = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value));

                                if (NDData > OTNDData)
                                {
                                    if (NDData - OTNDData > fatin)
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value)) + fatin;
                                        fatin = 0;
                                    }
                                    else
                                    {
                                        grid.Columns["OTND"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OTND"].Value)) + (NDData - OTNDData);
                                        fatin = fatin - (NDData - OTNDData);
                                    }
                                }

                                grid.Columns["OT"].Value = ecExtender.ecToNumber<decimal>(ecExtender.ecToString(grid.Columns["OT"].Value)) + fatin + (RNONDTemp - RNONDTemp2);
                                grid.Columns["XTI"].Value = 0;

                            }
                        }
                    }

                    // Caps LatesAMND at LatesAM.
                    if ((double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesAMND"].Value.ToString()) > (double)ecExtender.ecToNumber<decimal>(grid.Columns["LatesAM"].Value.ToString())) grid.Columns["LatesAMND"].Value = grid.Columns["LatesAM"].Value;

                    // NextDay, upper-cased with a blank read as R, is compared with the current
                    // day's type. Lead-day columns are cleared when they match: R on a regular
                    // day, H on a holiday that is not a rest day, and S on a special day that is
                    // neither holiday nor rest day.
                    if (c1TrueGridExtender.ecGetColumnIndex(grid,"NextDay") > 0 ) 
                    {
                        string ND = ecExtender.ecToString(grid.Columns["NextDay"].Value).ToUpper();
                        if (ND.Length == 0) ND = "R";

                        if (!IsHoliday && !IsSpecial && !IsRestday && ND == "R") EmptyLeadColumns(grid);
                        if (IsHoliday && !IsRestday && ND == "H") EmptyLeadColumns(grid);
                        if (IsSpecial && !IsHoliday && !IsRestday && ND == "S") EmptyLeadColumns(grid);
                    }

                    // On holidays and rest days the absence is turned into hours at 8 per day and
                    // taken off RT when RT is at least that much. Absences then ends at zero.
                    if (IsHoliday | IsRestday)
                    {
                        // For example, RT 8 with Absences 0.5 gives RT 4. With RT 3 and Absences
                        // 0.5, RT stays at 3 and the absence is still dropped.
                        if (ecExtender.ecToNumber<float>(grid.Columns["RT"].Value.ToString()) >= ecExtender.ecToNumber<double>(grid.Columns["Absences"].Value.ToString()) * 8)
                        {
                            grid.Columns["RT"].Value = ecExtender.ecToNumber<float>(grid.Columns["RT"].Value.ToString()) - ecExtender.ecToNumber<float>(grid.Columns["Absences"].Value.ToString()) * 8;
                        }
                        grid.Columns["Absences"].Value = 0;
                    }
                }

                catch (Exception ex)
                {
                    // Any exception from the OT stage onward clears the row and is not rethrown.
                    // As in the missing-shift case, a message appears only when showError is
                    // passed or the error level is high.
                    EmptyCurrentRowManHourValues(grid);
                    if (showError || GlobalVariable.IsErrorLevelHigh) ecFunction.MessageBoxOnTop("Unable to complete the computation: " + ex.Message + "\nNo computation was made on the current row.", "Hours Worked Computation");
                }
            }
        }
    }
}
