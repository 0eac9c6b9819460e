/*
 * Adjusts the time columns of a grid's current row by offsetting lates and undertime against other
 * hour columns. The twelve L_ columns mirror the RT, ND, OT and late/undertime columns, and
 * EmptyLeadColumns zeroes them all. OffsetLatesAndUndertime sends its work through
 * OffsetHoursValue in a fixed order. Undertime PM is handled before undertime AM, then each
 * undertime column is passed again on its own. Lates AM and PM follow the same pattern. Within
 * each group the targets run XTI, XOT, OT/OTND, then RT, so the order of calls decides which
 * columns are drawn on first.
 */
using C1.Win.C1TrueDBGrid;
using System.Windows.Forms;

namespace GarreNia
{
    internal partial class Payroll
    {
        /// <summary>
        /// Writes 0 into each of the twelve L_ columns of the grid's current row; no other column
        /// is touched.
        /// </summary>
        private static void EmptyLeadColumns(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
        {
            grid.Columns["L_RT"].Value = 0;
            grid.Columns["L_OT"].Value = 0;
            grid.Columns["L_ND"].Value = 0;
            grid.Columns["L_OTND"].Value = 0;
            grid.Columns["L_LatesAM"].Value = 0;
            grid.Columns["L_LatesPM"].Value = 0;
            grid.Columns["L_LatesAMND"].Value = 0;
            grid.Columns["L_LatesPMND"].Value = 0;
            grid.Columns["L_UndertimeAM"].Value = 0;
            grid.Columns["L_UndertimeAMND"].Value = 0;
            grid.Columns["L_UndertimePM"].Value = 0;
            grid.Columns["L_UndertimePMND"].Value = 0;
        }

        /// <summary>
        /// Each target group runs when its flag is set: XTI when the row is FT or
        /// offsetUndertimeToXTI is set, OT/OTND when offsetLateToOT or offsetUndertimeToOT is set
        /// or netOT is set, and RT when offsetLateToRT or offsetUndertimeToRT is set or netRT is
        /// set; timeInValue only affects the order used for AM lates against OT.
        /// </summary>
        private static void OffsetLatesAndUndertime(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid, bool offsetLateToRT, bool offsetLateToOT, bool offsetLateToXOT, bool offsetUndertimeToRT, bool offsetUndertimeToOT, bool offsetUndertimeToXOT, bool offsetUndertimeToXTI, bool netRT, bool netOT, decimal timeInValue = 0)
        {
            decimal ND = grid.Columns["LatesAMND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["LatesPMND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["UndertimeAMND"].Value.ToString().ecToNumber<decimal>() + grid.Columns["UndertimePMND"].Value.ToString().ecToNumber<decimal>();
            bool isFt = grid.Columns["FT"].Value.ToString().ecToBool();
            // Threshold for timeInValue in the AM lates OT step: 13 normally and 14 when the row's
            // NoBreak column is true.
            decimal minimumBreakEightHours = 13;
            if (grid.Columns["NoBreak"].Value.ToString().ecToBool()) minimumBreakEightHours = 14;

            // First stage uses the three-column overload with the ND column before its plain
            // column, starting with the PM undertime pair.
            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "UndertimePMND", "UndertimePM");
            if (offsetUndertimeToXOT) OffsetHoursValue(grid, "XOT", "UndertimePMND", "UndertimePM");
            if (offsetUndertimeToOT | netOT)
            {
                OffsetHoursValue(grid, "OTND", "UndertimePMND", "UndertimePM");
                OffsetHoursValue(grid, "OT", "UndertimePMND", "UndertimePM");
            }
            if (offsetUndertimeToRT | netRT)
            {
                // Only the RT group repeats its call on the L_ columns; XTI, XOT and OT have no L_
                // counterpart calls.
                OffsetHoursValue(grid, "RT", "UndertimePMND", "UndertimePM");
                OffsetHoursValue(grid, "L_RT", "L_UndertimePMND", "L_UndertimePM");
            }

            // Same sequence as the PM block, now for the AM undertime pair.
            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "UndertimeAMND", "UndertimeAM");
            if (offsetUndertimeToXOT) OffsetHoursValue(grid, "XOT", "UndertimeAMND", "UndertimeAM");
            if (offsetUndertimeToOT | netOT)
            {
                OffsetHoursValue(grid, "OTND", "UndertimeAMND", "UndertimeAM");
                OffsetHoursValue(grid, "OT", "UndertimeAMND", "UndertimeAM");
            }
            if (offsetUndertimeToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "UndertimeAMND", "UndertimeAM");
                OffsetHoursValue(grid, "L_RT", "L_UndertimeAMND", "L_UndertimeAM");
            }

            // Second stage uses the two-column overload with true, taking AM before PM for each
            // target group.
            if (isFt | offsetUndertimeToXTI)
            {
                OffsetHoursValue(grid, "XTI", "UndertimeAM", true);
                OffsetHoursValue(grid, "XTI", "UndertimePM", true);
            }
            if (offsetUndertimeToXOT)
            {
                OffsetHoursValue(grid, "XOT", "UndertimeAM", true);
                OffsetHoursValue(grid, "XOT", "UndertimePM", true);
            }
            // For undertime, OT is passed before OTND within each half.
            if (offsetUndertimeToOT | netOT)
            {
                OffsetHoursValue(grid, "OT", "UndertimeAM", true);
                OffsetHoursValue(grid, "OTND", "UndertimeAM", true);
                OffsetHoursValue(grid, "OT", "UndertimePM", true);
                OffsetHoursValue(grid, "OTND", "UndertimePM", true);
            }
            if (offsetUndertimeToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "UndertimeAM", true);
                OffsetHoursValue(grid, "L_RT", "L_UndertimeAM", true);
                OffsetHoursValue(grid, "RT", "UndertimePM", true);
                OffsetHoursValue(grid, "L_RT", "L_UndertimePM", true);
            }

            // Before any late is offset, each lates ND column is passed to the two-column overload
            // with false against the ND column, and its L_ mirror against L_ND.
            OffsetHoursValue(grid, "LatesAMND", "ND", false);
            OffsetHoursValue(grid, "L_LatesAMND", "L_ND", false);
            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "LatesAMND", "LatesAM");
            if (offsetLateToXOT) OffsetHoursValue(grid, "XOT", "LatesAMND", "LatesAM");
            if (offsetLateToOT | netOT)
            {
                OffsetHoursValue(grid, "OTND", "LatesAMND", "LatesAM");
                OffsetHoursValue(grid, "OT", "LatesAMND", "LatesAM");
            }
            if (offsetLateToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "LatesAMND", "LatesAM");
                OffsetHoursValue(grid, "L_RT", "L_LatesAMND", "L_LatesAM");
            }

            OffsetHoursValue(grid, "LatesPMND", "ND", false);
            OffsetHoursValue(grid, "L_LatesPMND", "L_ND", false);
            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "LatesPMND", "LatesPM");
            if (offsetLateToXOT) OffsetHoursValue(grid, "XOT", "LatesPMND", "LatesPM");
            if (offsetLateToOT | netOT)
            {
                OffsetHoursValue(grid, "OTND", "LatesPMND", "LatesPM");
                OffsetHoursValue(grid, "OT", "LatesPMND", "LatesPM");
            }
            if (offsetLateToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "LatesPMND", "LatesPM");
                OffsetHoursValue(grid, "L_RT", "L_LatesPMND", "L_LatesPM");
            }

            // Final stage for lates mirrors the undertime second stage, using the two-column
            // overload with true.
            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "LatesAM", true);
            if (offsetLateToXOT) OffsetHoursValue(grid, "XOT", "LatesAM", true);
            if (offsetLateToOT | netOT)
            {
                // The order of OTND and OT depends on timeInValue. With NoBreak false and
                // timeInValue 13.5, 13.5 > 13, so OTND is passed first. With NoBreak true the
                // limit is 14, so OT is passed first. With the default of 0, OT is always first.
                if (timeInValue > minimumBreakEightHours)
                {
                    OffsetHoursValue(grid, "OTND", "LatesAM", true);
                    OffsetHoursValue(grid, "OT", "LatesAM", true);
                }
                else
                {
                    OffsetHoursValue(grid, "OT", "LatesAM", true);
                    OffsetHoursValue(grid, "OTND", "LatesAM", true);
                }
            }
            if (offsetLateToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "LatesAM", true);
                OffsetHoursValue(grid, "L_RT", "L_LatesAM", true);
            }

            if (isFt | offsetUndertimeToXTI) OffsetHoursValue(grid, "XTI", "LatesPM", true);
            if (offsetLateToXOT) OffsetHoursValue(grid, "XOT", "LatesPM", true);
            // PM lates always pass OT before OTND, whatever timeInValue is.
            if (offsetLateToOT | netOT)
            {
                OffsetHoursValue(grid, "OT", "LatesPM", true);
                OffsetHoursValue(grid, "OTND", "LatesPM", true);
            }
            if (offsetLateToRT | netRT)
            {
                OffsetHoursValue(grid, "RT", "LatesPM", true);
                OffsetHoursValue(grid, "L_RT", "L_LatesPM", true);
            }
        }
    }
}
