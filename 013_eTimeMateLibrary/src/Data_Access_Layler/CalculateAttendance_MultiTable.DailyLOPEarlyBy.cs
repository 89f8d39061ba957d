/*
 * Turns an attendance record's early-leave amount into a fractional pay deduction, using the first
 * row of the Employee_DailyLOPSettings table shared by this partial class. Four min/max bands are
 * checked in order, and the first one that contains EarlyBy supplies the percentage. That table
 * must be filled before this runs.
 */
using eTimeMate_Library.ClassObj;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net.Mail;

namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiTable : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns 0 when there is no settings row, when the daily flag is off, when EarlyBy is not
        /// positive, or when EarlyBy falls outside every band.
        /// </summary>
        private double GetDailyLOPSettings_EarlyBy(AttendanceLogs objAttendanceLogs)
        {
            double EarlyClosePer = 0;
            // An empty settings table means no deduction, and it also avoids indexing row 0 of an
            // empty table.
            if (Employee_DailyLOPSettings.Rows.Count == 0) return EarlyClosePer;

            // Only the first row is read, so any later rows have no effect.
            DataRow drDailyLOP = this.Employee_DailyLOPSettings.Rows[0];

            // The stored flag counts as enabled when it converts to any nonzero number.
            int IsDailyLateEarlySettings = Convert.ToInt16(drDailyLOP["IsDailyLateEarlySettings"]);
            if (Convert.ToBoolean(IsDailyLateEarlySettings) && objAttendanceLogs.EarlyBy > 0)
            {
                int EarlyDuration1Min = Convert.ToInt32(drDailyLOP["EarlyDuration1Min"]);
                int EarlyDuration1Max = Convert.ToInt32(drDailyLOP["EarlyDuration1Max"]);
                double EarlyDuration1DeductionPer = Convert.ToDouble(drDailyLOP["EarlyDuration1DeductionPer"]);

                int EarlyDuration2Min = Convert.ToInt32(drDailyLOP["EarlyDuration2Min"]);
                int EarlyDuration2Max = Convert.ToInt32(drDailyLOP["EarlyDuration2Max"]);
                double EarlyDuration2DeductionPer = Convert.ToDouble(drDailyLOP["EarlyDuration2DeductionPer"]);

                int EarlyDuration3Min = Convert.ToInt32(drDailyLOP["EarlyDuration3Min"]);
                int EarlyDuration3Max = Convert.ToInt32(drDailyLOP["EarlyDuration3Max"]);
                double EarlyDuration3DeductionPer = Convert.ToDouble(drDailyLOP["EarlyDuration3DeductionPer"]);

                int EarlyDuration4Min = Convert.ToInt32(drDailyLOP["EarlyDuration4Min"]);
                int EarlyDuration4Max = Convert.ToInt32(drDailyLOP["EarlyDuration4Max"]);
                double EarlyDuration4DeductionPer = Convert.ToDouble(drDailyLOP["EarlyDuration4DeductionPer"]);

                if (objAttendanceLogs.EarlyBy > 0)
                {
                    // Bounds are inclusive, and because the bands are tested in order, the earlier
                    // band wins where two overlap. For example, EarlyBy 20 with band 1 set to
                    // 10–30 at 25 gives 0.25.
                    if (objAttendanceLogs.EarlyBy >= EarlyDuration1Min && objAttendanceLogs.EarlyBy <= EarlyDuration1Max)
                    {
                        EarlyClosePer = EarlyDuration1DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration2Min && objAttendanceLogs.EarlyBy <= EarlyDuration2Max)
                    {
                        EarlyClosePer = EarlyDuration2DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration3Min && objAttendanceLogs.EarlyBy <= EarlyDuration3Max)
                    {
                        EarlyClosePer = EarlyDuration3DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration4Min && objAttendanceLogs.EarlyBy <= EarlyDuration4Max)
                    {
                        EarlyClosePer = EarlyDuration4DeductionPer / 100;
                    }
                }
            }

            // The result is a fraction, not a percentage, because each band's value was divided by
            // 100.
            return EarlyClosePer;
        }
    }
}
