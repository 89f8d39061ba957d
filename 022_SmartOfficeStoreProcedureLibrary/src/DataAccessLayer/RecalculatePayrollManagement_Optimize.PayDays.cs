/*
 * Works out one employee's pay days and attendance totals for a payroll month and saves them to
 * PRoll_EmployeeActualPresentDays. It reads pre-loaded per-employee dictionaries: salary
 * structure, gross and CTC, leave balances, pay-day and present-day overrides, and attendance
 * rows. Single-shift attendance rows are walked into many class-level counters, which are mostly
 * added to with += and are not reset here apart from TotalLateCount. Pay days come from calendar
 * days minus absences and loss-of-pay leave, from worked hours in MonthlyHour mode, or from
 * multi-shift status codes. Optional formulas with filled-in placeholders can then replace
 * calendar days and pay days, and the results are inserted as a new row or applied as a
 * column-by-column update.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using MoreLinq;
using NCalc;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement_Optimize : DatabaseGlobal
    {

        /// <summary>
        /// Fills class fields such as PayDays, DBPayDays, TotalPresentCount and TotalAbsentCount
        /// for EmployeeId and the month in SalaryMonthYear, then writes them to the database.
        /// SalaryCalendayDays is changed while the method runs and is put back to a saved value at
        /// the end. The objPRoll_Month period, structure flags and dictionaries must be loaded
        /// before the call.
        /// </summary>
        private void CalculatePayDays(int EmployeeId, string SalaryMonthYear, int IsShowPrint)
        {
           
            // These dates are formatted as yyyy-MM-dd text because they are pasted between # marks
            // in the shift roster queries and passed to the holiday-count helpers.
            string SalaryStartDate = objPRoll_Month.PayrollBeginDate.ToString("yyyy-MM-dd");
            string SalaryEndDate = objPRoll_Month.PayrollEndDate.ToString("yyyy-MM-dd");

            // The payroll month's configured value is kept unchanged here. It feeds
            // TotalSalaryCalendarDays and the {TotalSalaryCalendarDays} and {Salary Calendar Days}
            // placeholders, even after SalaryCalendayDays is changed by structure flags, joining
            // or leaving dates, or a formula.
            decimal Original_SalaryCalendayDays = SalaryCalendayDays = objPRoll_Month.SalaryCalendayDays;

            // Only TotalLateCount is zeroed at the start; the attendance loop adds one for each
            // row with LateBy above zero.
            TotalLateCount = 0;
            string SqlQuery;
            string UpdateCountQuery = "";
            string InsertCountQuery = "";

            // After this marker, a zero calendar-day value from the payroll month falls back to
            // the length of the salary month, for example 29 for February 2024.
            writelog("Begin---------------------------------------------------------------------");

            //SalaryCalendarDays
            if (SalaryCalendayDays == 0)
                SalaryCalendayDays = (decimal)DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);

            // When the structure id is not in the dictionary, the flag and formula-id fields keep
            // whatever values they already held, and nothing is read from a row.
            if (Master_SalaryStructureDictionary.TryGetValue(SalaryStructureId, out var SalaryStructureRow))
            {
                //Fetch Salary Structure For PayDays,SalaryCalendarDays Calculation Level Details
                IsActualDaysPerMonth = CommonFunction.GetBool(SalaryStructureRow, "IsActualDaysPerMonth", false);
                IsOnlyWorkingDays = CommonFunction.GetBool(SalaryStructureRow, "IsOnlyWorkingDays", false);
                IsFixed30DaysInMonth = CommonFunction.GetBool(SalaryStructureRow, "IsFixed30DaysInMonth", false);
                IsEditableDaysInMonth = CommonFunction.GetBool(SalaryStructureRow, "IsEditableDaysInMonth", false);
                IsMidOfMonth = CommonFunction.GetBool(SalaryStructureRow, "IsMidOfMonth", false);
                IsActualDaysPerMonth = CommonFunction.GetBool(SalaryStructureRow, "IsActualDaysPerMonth", false);
                SalaryCalendarDaysEditableDaysInMonth = CommonFunction.GetDecimal(SalaryStructureRow, "SalaryCalendarDays", 0);
                // A formula id of zero means no formula. These two ids decide further down whether
                // the placeholder dictionary is built and which expressions run.
                SalaryStructure_PayDays_FormulaId = CommonFunction.GetInt16(SalaryStructureRow, "FormulaId", 0);
                SalaryStructure_SalaryCalendarFormulaId = CommonFunction.GetInt16(SalaryStructureRow, "SalaryCalendarFormulaId", 0);
            }


            //Gross Salary and CTC
            if (Master_EmployeeGrossCTCDictionary.TryGetValue(EmployeeId, out var Row))
            {
                // Gross salary and CTC are used only as literal values in the insert statement
                // below. If the employee has no entry, the previous field values are used.
                GrossSalary = CommonFunction.GetDecimal(Row, "GrossSalary", 0);
                CTC = CommonFunction.GetDecimal(Row, "CTC", 0);
            }


            //SalaryCalendarDays Calculation
            if (IsActualDaysPerMonth)
                SalaryCalendayDays = DaysInMonth;
            else if (IsFixed30DaysInMonth)
                SalaryCalendayDays = 30;
            else if (IsMidOfMonth && AttendanceLockOn != 1)
            {
                // The lock date is day AttendanceLockOn of the salary month, capped at the month's
                // length. The calendar days are the span from that day one month earlier to that
                // day, as measured by CommonFunction.DateDiff_int. For example, a lock day of 31
                // in February 2024 becomes 29 February, so the span runs from 29 January to 29
                // February. A lock day of 1 skips this branch.
                var LockFromDate_DateTime = Convert.ToDateTime(SalaryMonthDateTime.Year + "-" + SalaryMonthDateTime.Month + "-" + Math.Min(AttendanceLockOn, DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month)));
                var LockOnFromDate = LockFromDate_DateTime.AddMonths(-1);
                SalaryCalendayDays = CommonFunction.DateDiff_int(DateInterval.Day, LockOnFromDate, LockFromDate_DateTime);
            }

            // This snapshot is taken after the structure rules but before any joining or leaving
            // deduction or formula. It is written to the ActualSalaryCalendarDays column and
            // passed to the update helper.
            decimal SalaryCalendarDays = SalaryCalendayDays;

            //Leave Balances
            DataGridDAL _DataAccesslayler = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            // Each balance row sets exactly one named balance, chosen by comparing its leave type
            // id with the system-defined ids. The else-if order decides which name wins if two
            // system ids are equal.
            if (Master_EmployeeLeaveBalanceDictionary.TryGetValue(EmployeeId, out var LeaveBalanceRows))
            {
                foreach (var employeeLeavebalance in LeaveBalanceRows)
                {
                    var LeaveTypeID = Convert.ToInt16(employeeLeavebalance["LeaveTypeId"]);
                    var LeaveBalance = Convert.ToDecimal(employeeLeavebalance["LeaveBalance"]);
                    if (LeaveTypeID == objSystemDefinedLeaveTypes.RHO)
                    {
                        RHOBalance = LeaveBalance;
                    }
                    else if (LeaveTypeID == objSystemDefinedLeaveTypes.CompOffLeave)
                    {
                        CoffBalance = LeaveBalance;
                    }
                    else if (LeaveTypeID == objSystemDefinedLeaveTypes.CLLeave)
                    {
                        CLBalance = LeaveBalance;
                    }
                    else if (LeaveTypeID == objSystemDefinedLeaveTypes.PLLeave)
                    {
                        PLBalance = LeaveBalance;
                    }
                    else if (LeaveTypeID == objSystemDefinedLeaveTypes.SLLeave)
                    {
                        SLBalance = LeaveBalance;
                    }
                    // This range test uses numeric id order: ids at or below CompOffLeave, or
                    // above SLLeave, are added to OtherLeaveBalance. Any named type whose id falls
                    // in that range is counted both in its own balance and in the other balance.
                    // The sum adds to the field's existing value.
                    if (LeaveTypeID <= objSystemDefinedLeaveTypes.CompOffLeave || LeaveTypeID > objSystemDefinedLeaveTypes.SLLeave)
                    {
                        OtherLeaveBalance += LeaveBalance;
                    }
                }

            }

            // This backup is the calendar-day figure before any joining or leaving deduction. It
            // caps PayDays further down and is restored into SalaryCalendayDays at the end. A
            // salary calendar formula replaces it with its result.
            decimal SalaryCalendayDaysBackup = SalaryCalendayDays;
            // Absence starts at the full calendar days. A single-shift employee with no attendance
            // rows therefore stays absent for every day: 30 calendar days give 30 absent and pay
            // days of 0 or less before clamping.
            TotalAbsentCount = SalaryCalendayDays;
            decimal DOR_BeforeCurMonthPayPeriod = 0, EmployeePresentDays = 0;
            int IsEditPayDays = 0;
            bool IsEditPresentDays = false;
            decimal EditPayDays = 0;
            decimal EditPresentDays = 0;
            // An override row switches off the computed pay days, the MonthlyHour path, the
            // pay-days formula and the insert. Its SalaryPayDays becomes PayDays in the
            // single-shift branch.
            if (Master_EmployeeOverridePayDaysDictionary.TryGetValue(EmployeeId, out var row))
            {
                EditPayDays = CommonFunction.GetDecimal(row, "SalaryPayDays", 0);
                IsEditPayDays = 1;
            }
            // The present-days override is applied only inside the pay-days override branch. On
            // its own it changes nothing.
            if (Master_EmployeeOverridePresentDaysDictionary.TryGetValue(EmployeeId, out var rows))
            {
                IsEditPresentDays = true;
                EditPresentDays = CommonFunction.GetDecimal(rows, "PresentDays", 0);
            }
            // Only this exact ShiftType text selects the attendance-row counting path. Any other
            // value, including null, goes to the multi-shift calculation in the else branch.
            if (ShiftType == "Single Shift in a Day")
            {
                int DurationWorkedMins = 0;
                int DailyDurationWorkedMins = 0;
                // When attendance rows exist, absence is rebuilt from zero out of the rows.
                // Without rows it keeps the full calendar days set above.
                if (Master_EmployeeAttendanceDetailsDictionary.TryGetValue(EmployeeId, out var EmployeeAttendanceRows))
                {
                    TotalAbsentCount = 0;
                    
                    // The rows are copied into a DataTable so that SafeComputeSum and
                    // DataTable.Compute can sum leave, overtime, late and early columns after the
                    // loop.
                    Local_AttendanceLogsDetails = EmployeeAttendanceRows.CopyToDataTable();
                    if (Master_EmployeeNoWorkDaysDictionary.TryGetValue(EmployeeId, out var EmployeeNoWorkDayRows))
                        Local_NoPayDaysDetails = EmployeeNoWorkDayRows.CopyToDataTable();

                    // Holds the row's date as yyyy-MM-dd for the string filter against the
                    // no-work-day table.
                    string TempAttDate;
                    foreach (DataRow AttendanceLogs in EmployeeAttendanceRows)
                    {

                        // Null cells become zero before conversion. Minute values go through
                        // Convert.ToInt16, so they must fit the Int16 range of up to 32767.
                        int OverTime = Convert.ToInt16(AttendanceLogs["OverTime"] == DBNull.Value ? 0 : AttendanceLogs["OverTime"]);
                        int Late = Convert.ToInt16(AttendanceLogs["LateBy"] == DBNull.Value ? 0 : AttendanceLogs["LateBy"]);
                        int Early = Convert.ToInt16(AttendanceLogs["EarlyBy"] == DBNull.Value ? 0 : AttendanceLogs["EarlyBy"]);
                        double CompOff = AttendanceLogs["CompOff"] == DBNull.Value ? 0 : Convert.ToDouble(AttendanceLogs["CompOff"]);
                        double IsWeeklyOff = Convert.ToDouble(AttendanceLogs["WeeklyOff"] == DBNull.Value ? 0 : AttendanceLogs["WeeklyOff"]);
                        double IsHoliday = Convert.ToDouble(AttendanceLogs["Holiday"] == DBNull.Value ? 0 : AttendanceLogs["Holiday"]);
                        // Overtime is counted only on days without comp-off. It is counted before
                        // the no-work-day check, so overtime on a no-work date still adds to
                        // TotalOTDays and the OT1 to OT3 sums.
                        if (OverTime > 0 && CompOff == 0)
                        {
                            TotalOTDays++;
                            TotalOTCount += OverTime;
                            int OT1 = Convert.ToInt16(AttendanceLogs["OverTime1"] == DBNull.Value ? 0 : AttendanceLogs["OverTime1"]);
                            TotalOT1Count += OT1;
                            int OT2 = Convert.ToInt16(AttendanceLogs["OverTime2"] == DBNull.Value ? 0 : AttendanceLogs["OverTime2"]);
                            TotalOT2Count += OT2;
                            int OT3 = Convert.ToInt16(AttendanceLogs["OverTime3"] == DBNull.Value ? 0 : AttendanceLogs["OverTime3"]);
                            TotalOT3Count += OT3;

                        }

                        // A row whose date appears in the no-work-day table skips all remaining
                        // counting. That day adds nothing to absence, so PayDays, which is
                        // calendar days minus absence, treats it as paid.
                        TempAttDate = Convert.ToDateTime(AttendanceLogs["AttendanceDate"]).ToString("yyyy-MM-dd");
                        if (Local_NoPayDaysDetails != null && Local_NoPayDaysDetails.Columns.Count > 0 && Local_NoPayDaysDetails.Select("AttendanceDate='" + TempAttDate + "'").Length > 0)
                        {
                            continue;
                        }

                        // Each following test can overwrite Absent, so the last matching test sets
                        // the value. A working day with LeaveStatus other than 1, such as a
                        // half-day leave of 0.5, takes the row's absent value.
                        decimal Absent = 0;

                        if (Convert.ToDouble(AttendanceLogs["WeeklyOff"]) == 1 && Convert.ToDouble(AttendanceLogs["Absent"]) > 0 && IsIncludeWOAInAbsent)
                            Absent = Convert.ToDecimal(AttendanceLogs["absent"] == DBNull.Value ? 0 : AttendanceLogs["absent"]);
                        if (Convert.ToDouble(AttendanceLogs["Holiday"]) == 1 && Convert.ToDouble(AttendanceLogs["Absent"]) > 0 && IsIncludeWOAInAbsent)
                            Absent = Convert.ToDecimal(AttendanceLogs["absent"] == DBNull.Value ? 0 : AttendanceLogs["absent"]);
                        if (Convert.ToDouble(AttendanceLogs["LeaveStatus"]) != 1 && Convert.ToDouble(AttendanceLogs["WeeklyOff"]) != 1 && Convert.ToDouble(AttendanceLogs["Holiday"]) != 1)
                            Absent = Convert.ToDecimal(AttendanceLogs["absent"] == DBNull.Value ? 0 : AttendanceLogs["absent"]);

                        //WeeklyOff with 0.5 Present but not a leave
                        if (Convert.ToBoolean(AttendanceLogs["WeeklyOff"]) && Convert.ToDouble(AttendanceLogs["Present"]) == 0.5 && Convert.ToDecimal(AttendanceLogs["Absent"]) >= 0 && !Convert.ToBoolean(AttendanceLogs["IsOnLeave"]))
                        {
                            if (Convert.ToDecimal(AttendanceLogs["Absent"]) > 0 && IsIncludeWOAInAbsent)
                                Absent += Convert.ToDecimal(0.5);
                        }
                        else if (Convert.ToBoolean(AttendanceLogs["Holiday"]) && Convert.ToDouble(AttendanceLogs["Present"]) == 0.5 && Convert.ToDecimal(AttendanceLogs["Absent"]) >= 0 && !Convert.ToBoolean(AttendanceLogs["IsOnLeave"]))
                        {
                            if (Convert.ToDecimal(AttendanceLogs["Absent"]) > 0 && IsIncludeWOAInAbsent)
                                Absent += Convert.ToDecimal(0.5);
                        }
                        // Present days are summed only for working days. Presence on weekly offs
                        // and holidays goes to the separate counters further down.
                        TotalAbsentCount += Absent;
                        if (IsWeeklyOff != 1 && IsHoliday != 1)
                            TotalPresentCount += Convert.ToDecimal(AttendanceLogs["present"] == DBNull.Value ? 0 : AttendanceLogs["present"]);

                        // TotalDuration feeds the total worked-time figures and Duration feeds the
                        // daily ones. Both are summed in minutes across the counted rows.
                        int TempDurationWorkedMins = Convert.ToInt16(AttendanceLogs["TotalDuration"] == DBNull.Value ? 0 : AttendanceLogs["TotalDuration"]);
                        int TempDailyDurationWorkedMins = Convert.ToInt16(AttendanceLogs["Duration"] == DBNull.Value ? 0 : AttendanceLogs["Duration"]);
                        DurationWorkedMins += TempDurationWorkedMins;
                        DailyDurationWorkedMins += TempDailyDurationWorkedMins;

                        //-----------------------
                        TotalDurationWorkedHourPart = DurationWorkedMins / 60;
                        TotalDurationWorkedMinutePart = DurationWorkedMins % 60;

                        DurationWorkedHourPart = DailyDurationWorkedMins / 60;
                        DurationWorkedMinutePart = DailyDurationWorkedMins % 60;
                        //-----------------------
                        DailyTotalDurationWorkedHourPart += TempDurationWorkedMins / 60;
                        // These parts are added row by row, so the minute part is not carried into
                        // hours. Two rows of 50 minutes give 0 hours and 100 minutes here, while
                        // the running-total parts above give 1 hour and 40 minutes.
                        DailyTotalDurationWorkedMinutePart += TempDurationWorkedMins % 60;
                        DailyDurationWorkedHourPart += TempDailyDurationWorkedMins / 60;
                        DailyDurationWorkedMinutePart += TempDailyDurationWorkedMins % 60;

                        // A row has two leave slots, LeaveTypeId with LeaveStatus and LeaveTypeId2
                        // with LeaveStatus2. Each slot adds its own status to the matching
                        // counter.
                        decimal PreSent = Convert.ToDecimal(AttendanceLogs["present"] == DBNull.Value ? 0 : AttendanceLogs["present"]);
                        double IsOnLeave = Convert.ToDouble(AttendanceLogs["IsOnLeave"] == DBNull.Value ? 0 : AttendanceLogs["IsOnLeave"]);
                        int LeaveTypeId = Convert.ToInt16(AttendanceLogs["LeaveTypeId"] == DBNull.Value ? 0 : AttendanceLogs["LeaveTypeId"]);
                        decimal LeaveStatus = Convert.ToDecimal(AttendanceLogs["LeaveStatus"] == DBNull.Value ? 0 : AttendanceLogs["LeaveStatus"]);

                        int LeaveTypeId2 = Convert.ToInt16(AttendanceLogs["LeaveTypeId2"] == DBNull.Value ? 0 : AttendanceLogs["LeaveTypeId2"]);
                        decimal LeaveStatus2 = Convert.ToDecimal(AttendanceLogs["LeaveStatus2"] == DBNull.Value ? 0 : AttendanceLogs["LeaveStatus2"]);

                        // Weekly off and holiday flags are added unless the day is a full absence
                        // (Absent exactly 1) or a leave day. A weekly off with Absent 0.5 still
                        // adds its whole WeeklyOff value.
                        if (Absent != 1 && IsOnLeave != 1)
                        {
                            TotalWeekOffCount += Convert.ToDecimal(AttendanceLogs["WeeklyOff"] == DBNull.Value ? 0 : AttendanceLogs["WeeklyOff"]);
                            TotalPaidHolidaysCount += Convert.ToDecimal(AttendanceLogs["Holiday"] == DBNull.Value ? 0 : AttendanceLogs["Holiday"]);
                        }

                        // The else-if chain sends the first slot's status to just one named
                        // counter. Nothing is added unless IsOnLeave is exactly 1.
                        if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.RHO)
                            RHOCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.CompOffLeave)
                            CoffCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.CLLeave)
                            CLCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.PLLeave)
                            PLCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.SLLeave)
                            SLCount += LeaveStatus;

                        if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.RHO)
                            RHOCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.CompOffLeave)
                            CoffCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.CLLeave)
                            CLCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.PLLeave)
                            PLCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.SLLeave)
                            SLCount += LeaveStatus2;


                        // OtherLeaveCount uses ids below CLLeave or above SLLeave. This range
                        // differs from the one used for OtherLeaveBalance, which is at or below
                        // CompOffLeave or above SLLeave.
                        if (IsOnLeave == 1 && (LeaveTypeId < objSystemDefinedLeaveTypes.CLLeave || LeaveTypeId > objSystemDefinedLeaveTypes.SLLeave))
                            OtherLeaveCount += LeaveStatus;
                        if (IsOnLeave == 1 && (LeaveTypeId2 < objSystemDefinedLeaveTypes.CLLeave || LeaveTypeId2 > objSystemDefinedLeaveTypes.SLLeave))
                            OtherLeaveCount += LeaveStatus2;

                        // A day with a missed in-punch, a missed out-punch, or both counts once.
                        int MissedInPunch = Convert.ToInt16(AttendanceLogs["MissedInPunch"] == DBNull.Value ? 0 : AttendanceLogs["MissedInPunch"]);
                        int MissedOutPunch = Convert.ToInt16(AttendanceLogs["MissedOutPunch"] == DBNull.Value ? 0 : AttendanceLogs["MissedOutPunch"]);
                        if (MissedInPunch == 1 || MissedOutPunch == 1)
                            TotalMissedPunchCount += 1;
                        // A weekly off with no presence, no leave and no absence adds 1; with
                        // Present 0.5 it adds 0.5. The holiday pair below follows the same
                        // pattern.
                        if (PreSent == 0 && IsWeeklyOff == 1 && IsOnLeave == 0 && Absent == 0)
                            TotalWeekOffwithoutPaidLeaveCount += 1;
                        if (PreSent == (decimal)0.5 && IsWeeklyOff == 1 && IsOnLeave == 0 && Absent == 0)
                            TotalWeekOffwithoutPaidLeaveCount += Convert.ToDecimal(0.5);

                        if (PreSent == 0 && IsHoliday == 1 && IsOnLeave == 0 && Absent == 0)
                            TotalHolidayWithoutPaidLeaveCount += 1;
                        if (PreSent == (decimal)0.5 && IsHoliday == 1 && IsOnLeave == 0 && Absent == 0)
                            TotalHolidayWithoutPaidLeaveCount += Convert.ToDecimal(0.5);

                        // Presence on holidays is included here, because only weekly offs are
                        // excluded.
                        if (PreSent > 0 && IsWeeklyOff == 0)
                            TotalPresentWithoutWOPCount += PreSent;
                        if (PreSent > 0 && IsHoliday == 1)
                            TotalPaidHolidaysWithPresentCount += PreSent;
                        if (PreSent == 0 && IsHoliday == 1)
                            TotalPaidHolidaysWithoutPresentCount += 1;
                        // A weekly off with Present 0.5 adds 0.5 to TotalWeekOffPresentCount and
                        // also 0.5 to TotalWeekOffWithoutPresentCount. A weekly off with Present 0
                        // adds 1 to the latter.
                        if (PreSent > 0 && IsWeeklyOff == 1)
                            TotalWeekOffPresentCount += PreSent;
                        if (PreSent == 0 && IsWeeklyOff == 1)
                            TotalWeekOffWithoutPresentCount += 1;
                        if (PreSent == (decimal)0.5 && IsWeeklyOff == 1)
                            TotalWeekOffWithoutPresentCount += (decimal)0.5;


                        // The loop counts late and early days once each. TotalEarlyCount is
                        // replaced after the branches by a filtered count over the table.
                        if (Late > 0)
                            TotalLateCount += 1;
                        if (Early > 0)
                            TotalEarlyCount += 1;


                    }
                    //Other Counts
                    ComplinFreeOverTime = Convert.ToInt32(SafeComputeSum(Local_AttendanceLogsDetails, "ComplinFreeOverTime", ""));
                    // These sums cover every copied row, including no-work dates that the loop
                    // skipped. The empty filter means no row condition.
                    OTProductionIncentive = Convert.ToInt32(SafeComputeSum(Local_AttendanceLogsDetails, "OTProductionIncentive", ""));

                    // Overtime minutes become decimal hours as text, for example 90 minutes gives
                    // "1.5". HourMins is used in the insert, the update and the {OverTime}
                    // placeholder.
                    HourMins = Convert.ToString((TotalOTCount / Convert.ToDouble(60)));
                    HourMinsOT1 = Convert.ToString((TotalOT1Count / Convert.ToDouble(60)));
                    HourMinsOT2 = Convert.ToString((TotalOT2Count / Convert.ToDouble(60)));
                    HourMinsOT3 = Convert.ToString((TotalOT3Count / Convert.ToDouble(60)));

                    //handled decimal . Decimal avoids the multiplication errors that start with a double. 
                    //If you start with double then you may get oddities.
                    TotalDurationWorkedHours = Convert.ToDecimal(DurationWorkedMins) / Convert.ToDecimal(60);
                    // Decimal division keeps results such as 450 / 60 at exactly 7.5. The hour and
                    // minute parts below repeat the in-loop values, which by now match the final
                    // sums.
                    DurationWorkedHours = Convert.ToDecimal(DailyDurationWorkedMins) / Convert.ToDecimal(60);
                    //-----------------------
                    TotalDurationWorkedHourPart = DurationWorkedMins / 60;
                    TotalDurationWorkedMinutePart = DurationWorkedMins % 60;

                    DurationWorkedHourPart = DailyDurationWorkedMins / 60;
                    DurationWorkedMinutePart = DailyDurationWorkedMins % 60;
                    //-----------------------
                    writelog($"DurationWorkedMins - {DailyDurationWorkedMins}");
                    // Both worked-minute totals are logged before MonthlyHour rounding changes
                    // DurationWorkedMins.
                    writelog($"TotalDurationWorkedMins - {DurationWorkedMins}");

                    string LOPLeaveWhere;
                    string PayWhere;
                    string LOPLeaveWhere2 = "", PayWhere2 = "";
                    LOPLeaveWhere = "";
                    PayWhere = "";
                    // LOPLeaveTypeIds is pasted as a comma-separated list into DataTable filter
                    // expressions. When it is blank, both pay filters stay empty, so
                    // TotalLeaveCount sums every leave status and TotalLOPLeaveCount is not
                    // assigned here.
                    if (!string.IsNullOrWhiteSpace(LOPLeaveTypeIds))
                    {
                        LOPLeaveWhere = "LeaveTypeId in (" + LOPLeaveTypeIds + ")";
                        LOPLeaveWhere2 = "LeaveTypeId2 in (" + LOPLeaveTypeIds + ")";

                        PayWhere = "LeaveTypeId not in (" + LOPLeaveTypeIds + ")";
                        PayWhere2 = "LeaveTypeId2 not in (" + LOPLeaveTypeIds + ")";
                    }
                    if (!string.IsNullOrWhiteSpace(LOPLeaveWhere))
                    {
                        // Loss-of-pay leave from both slots is summed over every copied row and
                        // subtracted from pay days below.
                        TotalLOPLeaveCount = SafeComputeSum(Local_AttendanceLogsDetails, "LeaveStatus", LOPLeaveWhere) + SafeComputeSum(Local_AttendanceLogsDetails, "LeaveStatus2", LOPLeaveWhere2);
                    }
                    // The paid leave total counts both slots whose type is outside the loss-of-pay
                    // list.
                    TotalLeaveCount = SafeComputeSum(Local_AttendanceLogsDetails, "LeaveStatus", PayWhere) + SafeComputeSum(Local_AttendanceLogsDetails, "LeaveStatus2", PayWhere2);

                    // This paid non-working total is turned into hours in MonthlyHour mode when
                    // the category allows it.
                    TotalPayLeaveWeekOffHoliday = TotalWeekOffCount + TotalPaidHolidaysCount + TotalLeaveCount;

                    // While the payroll period has not ended, calendar days without an attendance
                    // row count as absent. For example, 30 calendar days and 18 rows add 12 absent
                    // days. The row count includes rows skipped as no-work days.
                    if (DateTime.Now.Date < objPRoll_Month.PayrollEndDate.Date)
                    {
                        var PendingAttendanceDays = SalaryCalendayDays - Local_AttendanceLogsDetails.Rows.Count;
                        TotalAbsentCount += (decimal)PendingAttendanceDays;
                    }

                    else
                    {
                        DateTime RetPayrollStartDate, RetPayrollEndDate;
                        RetPayrollStartDate = objPRoll_Month.PayrollBeginDate;
                        RetPayrollEndDate = objPRoll_Month.PayrollEndDate;
                        //Joined after PayrollBeginDate And Before PayrollEndDate
                        if (Convert.ToDateTime(DOJ).Date >= RetPayrollStartDate.Date && Convert.ToDateTime(DOJ).Date <= RetPayrollEndDate.Date)
                            DOR_BeforeCurMonthPayPeriod = CommonFunction.DateDiff_Long(DateInterval.Day, RetPayrollStartDate, Convert.ToDateTime(DOJ));

                        //Retired between PayrollBeginDate and PayrollEndDate
                        if ((Convert.ToDateTime(DOR) >= RetPayrollStartDate) && Convert.ToDateTime(DOR) <= RetPayrollEndDate)
                            DOR_BeforeCurMonthPayPeriod += CommonFunction.DateDiff_Long(DateInterval.Day, Convert.ToDateTime(DOR), RetPayrollEndDate);

                        // The joining and leaving days together reduce only the working copy of
                        // calendar days. The backup used for the cap and the final restore is
                        // unchanged.
                        if (DOR_BeforeCurMonthPayPeriod > 0)
                            SalaryCalendayDays -= DOR_BeforeCurMonthPayPeriod;
                    }


                }
                // Both totals are clamped at zero before pay days are derived.
                if (TotalAbsentCount < 0) TotalAbsentCount = 0;
                if (TotalPresentCount < 0) TotalPresentCount = 0;
                // Pay days are calendar days minus absent days minus loss-of-pay leave; 30 − 4 − 1
                // gives 25. EmployeePresentDays keeps this figure before MonthlyHour changes, the
                // cap or penalty, and it is stored as ActualPayDays.
                PayDays = (SalaryCalendayDays - TotalAbsentCount - TotalLOPLeaveCount);
                EmployeePresentDays = PayDays;
                if (IsEditPayDays == 0)
                {
                    writelog(string.Format(
                    "Pay Days Calculation - PayDaysSalaryCalendarDays: {0}, TotalAbsentCount: {1}, TotalLOPLeaveCount: {2}",
                    SalaryCalendayDaysBackup,
                    TotalAbsentCount,
                    TotalLOPLeaveCount
                    ));

                    // In MonthlyHour mode, pay days are recomputed from worked hours as a fraction
                    // of the month's expected hours.
                    if (ModeOfSalaryCalculation == "MonthlyHour")
                    {
                        CategoryDAL _DataAccesslayer = new CategoryDAL(_tenantDbContext, objSessionSystemUser);
                        // The employee category's attendance settings give the daily hours,
                        // rounding step, weekly-off handling and the cap flag.
                        AttSettings AttSettingsRuleObj = _DataAccesslayer.GetCategoryDetails(CategoryId, "");

                        decimal ActualMonthlyHours = 0;
                        decimal ActualMonthlyHoursWOH = 0;
                        decimal TempSalaryCalendarDays = SalaryCalendayDays;
                        // A configured daily duration of zero or less leaves DailyHours at its
                        // existing field value.
                        if (AttSettingsRuleObj.DailyHrsDuration > 0)
                            DailyHours = Convert.ToDecimal(AttSettingsRuleObj.DailyHrsDuration);

                        // Expected monthly hours are daily hours times calendar days; 8 × 30 gives
                        // 240. Paid weekly offs, holidays and leave are valued in hours the same
                        // way.
                        ActualMonthlyHours = DailyHours * TempSalaryCalendarDays;
                        ActualMonthlyHoursWOH = DailyHours * TotalPayLeaveWeekOffHoliday;
                        writelog($"MonthlyHour Calculation NoOfDays-{TempSalaryCalendarDays}");
                        writelog($"MonthlyHour Calculation TotalMonthlyHours-{ActualMonthlyHours}");
                        writelog($"MonthlyHour Calculation TotalDurationWorkedHours-{TotalDurationWorkedHours}");

                        //if 0 leave this User Has Not Configured IsConisderWoH
                        if (AttSettingsRuleObj.IsConsiderWOHODuration == 0)
                            ActualMonthlyHoursWOH = 0;

                        writelog($"MonthlyHour Calculation TotalWOHOLeaveHours-{ActualMonthlyHoursWOH}");
                        // This sum stands only when RoundOffToNearest is not "15", "30" or "60".
                        // Each rounding branch below rebuilds the total from the rounded minutes
                        // plus the non-working hours.
                        TotalDurationWorkedHours += ActualMonthlyHoursWOH;
                        var RoundOff = AttSettingsRuleObj.RoundOffToNearest;
                        // This is the minutes past the last whole hour of total worked time; 500
                        // minutes gives a remainder of 20.
                        int TenPersent = Convert.ToInt32(DurationWorkedMins) % 60;
                        writelog($"MonthlyHour Calculation remainder-{TenPersent}");
                        // With step 15, a remainder of up to 15 drops to the hour, 16 to 30 goes
                        // to :30, 31 to 45 goes to :45, and anything higher goes to the next hour.
                        // For example, 500 minutes with remainder 20 becomes 510, which is 8.5
                        // hours.
                        if (RoundOff == "15")
                        {
                            if (TenPersent <= 15)
                                DurationWorkedMins -= TenPersent;
                            else if (TenPersent > 15 && TenPersent <= 30)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 30;
                            else if (TenPersent > 30 && TenPersent <= 45)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 45;
                            else if (TenPersent > 45 && TenPersent <= 60)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(DurationWorkedMins) / Convert.ToDecimal(60) + ActualMonthlyHoursWOH;
                        }
                        else if (RoundOff == "30")
                        {
                            // With step 30, a remainder below 15 drops to the hour, 16 to 44 goes
                            // to :30, and 45 or more goes to the next hour. A remainder of exactly
                            // 15 matches no test and stays. For example, 517 minutes becomes 510.
                            if (TenPersent < 15)
                                DurationWorkedMins -= TenPersent;
                            else if (TenPersent > 15 && TenPersent < 45)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 30;
                            else if (TenPersent >= 45)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(DurationWorkedMins) / Convert.ToDecimal(60) + ActualMonthlyHoursWOH;
                        }
                        else if (RoundOff == "60")
                        {
                            // With step 60, a remainder of up to 30 drops to the hour and anything
                            // higher goes to the next hour; 530 minutes becomes 540, which is 9
                            // hours.
                            if (TenPersent <= 30)
                                DurationWorkedMins -= TenPersent;
                            else if (TenPersent > 30)
                                DurationWorkedMins = DurationWorkedMins - TenPersent + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(DurationWorkedMins) / Convert.ToDecimal(60) + ActualMonthlyHoursWOH;
                        }
                        writelog($"MonthlyHour Calculation TotalCompletePaidHours-{TotalDurationWorkedHours}");
                        // When the category's cap flag is 1, paid hours cannot exceed the expected
                        // monthly hours.
                        if (AttSettingsRuleObj.KeepTotMonHrsToMaxMonHrs == 1 && TotalDurationWorkedHours > ActualMonthlyHours)
                            TotalDurationWorkedHours = ActualMonthlyHours;

                        // Pay days are calendar days scaled by the ratio of paid hours to expected
                        // hours, then rounded to two decimal places. For example, (30 / 240) × 200
                        // gives 25.
                        PayDays = (SalaryCalendayDays / ActualMonthlyHours) * TotalDurationWorkedHours;
                        PayDays = Math.Round(PayDays, 2);
                        string PayDaysFormula = "(" + SalaryCalendayDays.ToString() + " / " + ActualMonthlyHours.ToString() + ") * " + TotalDurationWorkedHours.ToString();
                        writelog("PayDaysFormula-" + PayDaysFormula);
                        writelog($"Total Pay Days-{PayDays}");
                    }
                }
                else
                {
                    // Marks the result as overridden, which is stored in the IsOverrideValue
                    // column.
                    IsOverrideValue = true;
                    PayDays = EditPayDays;
                    if (IsEditPresentDays) TotalPresentCount = EditPresentDays;
                }
                // The cap is the calendar days before any joining or leaving deduction. The
                // penalty count is added after both the cap and the zero floor, so the final value
                // is not held within them.
                if (PayDays > SalaryCalendayDaysBackup) PayDays = SalaryCalendayDaysBackup;
                if (PayDays < 0) PayDays = 0;
                PayDays += TotalPenaltyCount;
                DBPayDays = PayDays;

                if (TotalPresentCount < 0) TotalPresentCount = 0;
            }
            else
            {
                // Multi-shift employees have no attendance-row counters. Pay days come from shift
                // status codes.
                DateTime RetPayrollStartDate, RetPayrollEndDate;
                RetPayrollStartDate = objPRoll_Month.PayrollBeginDate;
                RetPayrollEndDate = objPRoll_Month.PayrollEndDate;

                // Here both dates must fall strictly inside the period, and a leaving date adds
                // one more day. For example, leaving on 25 April in a period ending 30 April
                // removes the DateDiff_Long count plus 1.
                if (Convert.ToDateTime(DOJ) > RetPayrollStartDate && Convert.ToDateTime(DOJ) < RetPayrollEndDate)
                    DOR_BeforeCurMonthPayPeriod = CommonFunction.DateDiff_Long(DateInterval.Day, RetPayrollStartDate, Convert.ToDateTime(DOJ));

                if (Convert.ToDateTime(DOR) > RetPayrollStartDate && Convert.ToDateTime(DOR) < RetPayrollEndDate)
                    DOR_BeforeCurMonthPayPeriod = DOR_BeforeCurMonthPayPeriod + CommonFunction.DateDiff_Long(DateInterval.Day, Convert.ToDateTime(DOR), RetPayrollEndDate) + 1;

                if (DOR_BeforeCurMonthPayPeriod > 0)
                    SalaryCalendayDays -= DOR_BeforeCurMonthPayPeriod;
                // Of the nine shift slots in a row, only the one whose id equals
                // FullPayMultiShiftId counts: "½P" adds 0.5, "P" adds 1, and any other code adds
                // nothing. Each row then adds its weekly off, holiday and leave status. The sums
                // build on the current PayDays value.
                if (Master_MultiShiftEmployeeAttendanceDetailsDictionary.TryGetValue(EmployeeId, out var MultiShiftAttendanceRows))
                {
                    MultiShiftEmployeeAttendanceDetailsDataTable = MultiShiftAttendanceRows.CopyToDataTable();
                    foreach (DataRow Emp_Attendance in MultiShiftEmployeeAttendanceDetailsDataTable.Rows)
                    {
                        for (int iNo = 1; iNo <= 9; iNo++)
                        {
                            if (Emp_Attendance["MultiShiftId" + iNo.ToString() + ""].ToString() == FullPayMultiShiftId.ToString())
                            {
                                if (Emp_Attendance["MultiShift" + iNo.ToString() + "StatusCode"].ToString() != "A")
                                {
                                    if (Emp_Attendance["MultiShift" + iNo.ToString() + "StatusCode"].ToString() == "½P")
                                        PayDays += Convert.ToDecimal(0.5);
                                    else if (Emp_Attendance["MultiShift" + iNo.ToString() + "StatusCode"].ToString() == "P")
                                        PayDays += 1;
                                }
                            }

                        }

                        PayDays = PayDays
                            + Convert.ToDecimal(Convert.ToInt16(Emp_Attendance["WeeklyOff"]))
                            + Convert.ToDecimal(Convert.ToInt16(Emp_Attendance["Holiday"]))
                            + Convert.ToDecimal(Emp_Attendance["LeaveStatus"] == DBNull.Value ? 0 : string.IsNullOrWhiteSpace(Emp_Attendance["LeaveStatus"].ToString()) ? 0 : Convert.ToDouble(Emp_Attendance["LeaveStatus"]));


                        // DBPayDays follows each row's running total, so after the loop it matches
                        // PayDays.
                        DBPayDays = PayDays;
                    }
                }


                // Any stored row for this employee and month makes its SalaryPayDays replace the
                // computed value and marks it overridden, whether or not the row was entered as an
                // override.
                int IsOverrideRow = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "#", "");
                if (IsOverrideRow == 1)
                {
                    IsOverrideValue = true;
                    PayDays = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryPayDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "#", "");
                }
            }

            //-------------------------------------------------------------------------------------------------------------------------------

            //Update Total Counts
            try
            {
                // DataTable.Compute returns DBNull when no value is summed, and converting that
                // throws. Each catch sets the total to zero, as it does when the table is missing
                // or lacks the column.
                TotalLateByMins = Convert.ToInt32(Local_AttendanceLogsDetails.Compute("sum(LateBy)", null));
            }
            catch (Exception)
            {
                TotalLateByMins = 0;
            }
            try
            {
                TotalEarlyByMins = Convert.ToInt32(Local_AttendanceLogsDetails.Compute("sum(EarlyBy)", null));
                // This count replaces the early count built in the loop. If the sum or count
                // throws, the loop's count remains.
                TotalEarlyCount = Convert.ToInt32(Local_AttendanceLogsDetails.Compute("count(EarlyBy)", "EarlyBy > 0"));
            }
            catch (Exception)
            {
                TotalEarlyByMins = 0;
            }


            //--Getting WeeklyOff Whene ShiftRotation Enabled
            ShiftRosterWeeklyOff = 0;
            // Roster days with ShiftId 1 in the period are counted twice. The first count stops at
            // the leaving date; the second covers the whole period for the calendar-days
            // placeholder.
            ShiftRosterWeeklyOffSalaryCalendayDays = 0;
            if (ShiftRotationMasterId > 0)
            {
                SqlQuery = "select count(*) from ShiftRosterShifts   where ShiftId=1 and ShiftDate between #" + SalaryStartDate + "# and #" + SalaryEndDate + "# and ShiftDate<=#" + DOR.ToString("yyyy-MM-dd") + " 23:59# and ShiftRotationMasterId=" + ShiftRotationMasterId.ToString() + "";
                ShiftRosterWeeklyOff = SmartOfficePayroll_ExecuteScalarInt(SqlQuery, "");

                SqlQuery = "select count(*) from ShiftRosterShifts   where ShiftId=1 and ShiftDate between #" + SalaryStartDate + "# and #" + SalaryEndDate + "#  and ShiftRotationMasterId=" + ShiftRotationMasterId.ToString() + "";
                ShiftRosterWeeklyOffSalaryCalendayDays = SmartOfficePayroll_ExecuteScalarInt(SqlQuery, "");
            }
            // The holiday-group counts start at zero, and their placeholders start as null. The
            // helpers run only when a formula refers to them.
            TotalHolidayGroupHolidayCount = 0;
            TotalHolidayGroupHolidayCountSalaryCalendar = 0;

            TotalPresentDays = TotalPresentCount;
            TotalSalaryCalendarDays = Original_SalaryCalendayDays;
            TotalAbsentDays = TotalAbsentCount;
            TotalPaidLeaveTaken = TotalLeaveCount;
            // Non-pay days are the joining and leaving days worked out in whichever branch ran, or
            // zero.
            TotalNonPayDays = DOR_BeforeCurMonthPayPeriod;

            //Execute Salary Calendar Formula
            if (SalaryStructure_SalaryCalendarFormulaId > 0 || (SalaryStructure_PayDays_FormulaId > 0 && IsEditPayDays == 0))
            {


                // A single dictionary serves both formulas, so a holiday count looked up for the
                // first is reused by the second. Employee attributes are escaped and wrapped in
                // single quotes so the expression reads them as text literals.
                var DictPlaceHolders = new Dictionary<string, object>
            {
                { "{TotalAbsentDays}", TotalAbsentCount },
                { "{TotalPresentDays}", TotalPresentDays } ,
                { "{TotalPenaltyDays}", TotalPenaltyCount } ,
                { "{TotalSalaryCalendarDays}", Original_SalaryCalendayDays } ,
                { "{Salary Calendar Days}", Original_SalaryCalendayDays } ,
                { "{ActualSalaryCalendarDays}", SalaryCalendayDays } ,
                { "{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff } ,
                { "{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays } ,
                { "{TotalLateByMins}", TotalLateByMins } ,
                { "{TotalPaidLeaveTaken}", TotalLeaveCount } ,
                { "{TotalLOPLeaveTaken}", TotalLOPLeaveCount } ,
                { "{TotalEarlyByMins}", TotalEarlyByMins } ,
                { "{TotalWeekOffCount}", TotalWeekOffCount } ,
                { "{TotalPaidHolidaysCount}", TotalPaidHolidaysCount } ,
                { "{TotalHolidayGroupHolidayCount}", null } ,
                { "{TotalHolidayGroupHolidayCountSalaryCalendar}", null } ,
                { "{TotalWeekOffwithoutPaidLeaveCount}", TotalWeekOffwithoutPaidLeaveCount } ,
                { "{TotalHolidayWithoutPaidLeaveCount}", TotalHolidayWithoutPaidLeaveCount } ,
                { "{TotalDurationWorkedHours}", TotalDurationWorkedHours } ,
                { "{DurationWorkedHours}", DurationWorkedHours } ,
                { "{TotalDurationWorkedHourPart}", TotalDurationWorkedHourPart } ,
                { "{TotalDurationWorkedMinutePart}", TotalDurationWorkedMinutePart } ,
                { "{DurationWorkedHourPart}", DurationWorkedHourPart } ,
                { "{DurationWorkedMinutePart}", DurationWorkedMinutePart } ,
                { "{DailyTotalDurationWorkedHourPart}", DailyTotalDurationWorkedHourPart } ,
                { "{DailyTotalDurationWorkedMinutePart}", DailyTotalDurationWorkedMinutePart } ,
                { "{DailyDurationWorkedHourPart}", DailyDurationWorkedHourPart } ,
                { "{DailyDurationWorkedMinutePart}", DailyDurationWorkedMinutePart } ,
                { "{TotalWeekOffPresentCount}", TotalWeekOffPresentCount } ,
                { "{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount } ,
                { "{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount } ,
                { "{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount } ,
                { "{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount } ,
                { "{OverTime}", HourMins } ,
                { "{ComplinFreeOverTime}", ComplinFreeOverTime } ,
                { "{OTProductionIncentive}", OTProductionIncentive },

                //DropDown Properties
                { "EmpDetails{Grade}", "'" + EmployeeManagement.EscapeExpressionLiteral(Grade) + "'" },
                { "EmpDetails{Team}", "'" + EmployeeManagement.EscapeExpressionLiteral(Team) + "'" },
                 { "EmpDetails{Designation}","'" + EmployeeManagement.EscapeExpressionLiteral(Designation) + "'" },
                { "EmpDetails{EmployementType}", "'" + EmployeeManagement.EscapeExpressionLiteral(EmployementType) + "'" },

            };


                // The calendar formula runs before the pay-days formula. Its result replaces
                // SalaryCalendayDays and the backup, but {ActualSalaryCalendarDays} in the
                // dictionary keeps the earlier value.
                if (SalaryStructure_SalaryCalendarFormulaId > 0)
                {
                    if (Master_FormulaDictionary.TryGetValue(SalaryStructure_SalaryCalendarFormulaId, out var PayDaysFormula))
                    {

                        // The check runs on the raw formula text. "TotalHolidayGroupHolidayCount"
                        // is a prefix of the calendar variant, so a formula with only the calendar
                        // placeholder also triggers this lookup.
                        if (DictPlaceHolders["{TotalHolidayGroupHolidayCount}"] == null && PayDaysFormula.Contains("TotalHolidayGroupHolidayCount"))
                        {
                            TotalHolidayGroupHolidayCount = GetAssignedHolidaysBetweenDate(EmployeeId, SalaryStartDate, SalaryEndDate, ShiftRotationMasterId);
                            DictPlaceHolders["{TotalHolidayGroupHolidayCount}"] = TotalHolidayGroupHolidayCount;
                        }
                        if (DictPlaceHolders["{TotalHolidayGroupHolidayCountSalaryCalendar}"] == null && PayDaysFormula.Contains("TotalHolidayGroupHolidayCountSalaryCalendar"))
                        {
                            TotalHolidayGroupHolidayCountSalaryCalendar = GetSalaryCalendayDaysAssignedHolidaysBetweenDate(EmployeeId, SalaryStartDate, SalaryEndDate, ShiftRotationMasterId);
                            DictPlaceHolders["{TotalHolidayGroupHolidayCountSalaryCalendar}"] = TotalHolidayGroupHolidayCountSalaryCalendar;
                        }


                        //Replace PlaceHolders
                        PayDaysFormula = SalaryCalculatorHelper.ReplacePlaceholders(PayDaysFormula, DictPlaceHolders);

                        // After placeholders are filled, salary-head references are replaced with
                        // the employee's fixed earning rates before evaluation.
                        PayDaysFormula = SalaryCalculatorHelper.ReplaceComponents(PayDaysFormula, EmployeeId, Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary, Master_SalaryHeadsDictionary);

                        //Log Config
                        writelog($"TotalAbsentDays-{TotalAbsentCount} TotalPresentDays-{TotalPresentCount} TotalPenaltyCount-{TotalPenaltyCount} SalaryCalendayDays-{Original_SalaryCalendayDays} TotalLeaveCount-{TotalLeaveCount} TotalLOPLeaveCount-{TotalLOPLeaveCount} TotalWeekOffCount-{TotalWeekOffCount} TotalSalaryCalendarDays-{SalaryCalendayDays} TotalPaidHolidaysCount-{TotalPaidHolidaysCount} TotalWeekOffPresentCount-{TotalWeekOffPresentCount} TotalHolidayGroupHolidayCount-{TotalHolidayGroupHolidayCount} TotalWeekOffWithoutPresentCount-{TotalWeekOffWithoutPresentCount} TotalPresentWithoutWOPCount-{TotalPresentWithoutWOPCount} TotalPaidHolidaysWithPresentCount-{TotalPaidHolidaysWithPresentCount} TotalPaidHolidaysWithoutPresentCount-{TotalPaidHolidaysWithoutPresentCount}");

                        writelog("Expression-" + PayDaysFormula);

                        // The evaluated result becomes both the working and the backup calendar
                        // days, so it is still in place after the restore at the end.
                        var SalaryCalenderDaysResult = SalaryCalculatorHelper.EvaluateExpression(PayDaysFormula);
                        SalaryCalendayDaysBackup = SalaryCalendayDays = SalaryCalenderDaysResult;
                    }
                }



                // The pay-days formula is skipped when an override exists, so an override is never
                // replaced by a formula result.
                if (SalaryStructure_PayDays_FormulaId > 0 && IsEditPayDays == 0)
                {
                    if (Master_FormulaDictionary.TryGetValue(SalaryStructure_PayDays_FormulaId, out var PayDaysFormula))
                    {
                        if (DictPlaceHolders["{TotalHolidayGroupHolidayCount}"] == null && PayDaysFormula.Contains("TotalHolidayGroupHolidayCount"))
                        {
                            TotalHolidayGroupHolidayCount = GetAssignedHolidaysBetweenDate(EmployeeId, SalaryStartDate, SalaryEndDate, ShiftRotationMasterId);
                            DictPlaceHolders["{TotalHolidayGroupHolidayCount}"] = TotalHolidayGroupHolidayCount;
                        }
                        if (DictPlaceHolders["{TotalHolidayGroupHolidayCountSalaryCalendar}"] == null && PayDaysFormula.Contains("TotalHolidayGroupHolidayCountSalaryCalendar"))
                        {
                            TotalHolidayGroupHolidayCountSalaryCalendar = GetSalaryCalendayDaysAssignedHolidaysBetweenDate(EmployeeId, SalaryStartDate, SalaryEndDate, ShiftRotationMasterId);
                            DictPlaceHolders["{TotalHolidayGroupHolidayCountSalaryCalendar}"] = TotalHolidayGroupHolidayCountSalaryCalendar;
                        }
                        PayDaysFormula = SalaryCalculatorHelper.ReplacePlaceholders(PayDaysFormula, DictPlaceHolders);

                        PayDaysFormula = SalaryCalculatorHelper.ReplaceComponents(PayDaysFormula, EmployeeId, Master_EmployeeTheoriticalFixedEarningSalaryRateDetailsDictionary, Master_SalaryHeadsDictionary);

                        writelog("Expression-" + PayDaysFormula);

                        var PayDaysResult = SalaryCalculatorHelper.EvaluateExpression(PayDaysFormula);
                        // The formula result replaces PayDays after the cap, floor and penalty
                        // steps have already run, so none of them apply to it.
                        PayDays = DBPayDays = PayDaysResult;
                    }

                }

            }

            //END - 01/04/2021 - PayDays Formula


            Duration = DurationWorkedHourPart + ":" + DurationWorkedMinutePart;
            // Durations are stored as hours:minutes text without zero padding; 125 minutes gives
            // "2:5".
            TotalDuration = TotalDurationWorkedHourPart + ":" + TotalDurationWorkedMinutePart;

            // The stored row for this employee and month, if any, decides between the update
            // helper and a fresh insert, and supplies the per-column override flags.
            Master_EmployeePresentDaysDictionary.TryGetValue(EmployeeId, out var EmployeePresentDaysRow);
            // Nothing is inserted when pay days are overridden. Otherwise, the calendar snapshot
            // goes to ActualSalaryCalendarDays, the adjusted calendar days to SalaryCalendarDays,
            // DBPayDays to SalaryPayDays and EmployeePresentDays to ActualPayDays.
            if (IsEditPayDays == 0)
            {
                if (EmployeePresentDaysRow != null)
                {
                    CheckAndUpdateDifferentRowEmployeeActualPresentAbsentDays(EmployeePresentDaysRow, EmployeeId, DOR_BeforeCurMonthPayPeriod, EmployeePresentDays, SalaryMonthYear, SalaryCalendarDays);
                }
                else
                {
                    InsertCountQuery = "Insert into PRoll_EmployeeActualPresentDays(ActualSalaryCalendarDays,EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays,IsOverrideValue,TotalLOPLeaveCount,HourMins,TotalPaidLeaveTaken,TotalLateByMins,TotalEarlyByMins,TotalNonPayDays,PenaltyDays,TotalPaidHolidaysCount,TotalWeekOffPresentCount,TotalWeekOffWithoutPresentCount,CLCount,SLCount,PLCount,OtherLeaveCount,TotalPaidHolidaysWithPresentCount,TotalPaidHolidaysWithoutPresentCount,TotalOTMins,TotalOTDays,ActualPayDays,CoffCount,RHOCount,Duration,TotalDuration,PLBalance,CLBalance,SLBalance,OtherLeaveBalance,CoffBalance,RHOBalance,GrossSalary,CTC)" +
                        " values(" + SalaryCalendarDays + "," + EmployeeId + ",#" + SalaryMonthYear + "#," + DBPayDays + "," + TotalPresentCount + "," + SalaryCalendayDays + "," + TotalAbsentCount + "," + (IsOverrideValue) + "," + TotalLOPLeaveCount + ",'" + HourMins + "','" + TotalLeaveCount + "','" + TotalLateByMins + "','" + TotalEarlyByMins + "','" + DOR_BeforeCurMonthPayPeriod + "','" + TotalPenaltyCount + "','" + TotalPaidHolidaysCount + "','" + TotalWeekOffPresentCount + "','" + TotalWeekOffWithoutPresentCount + "','" + CLCount + "','" + SLCount + "','" + PLCount + "','" + OtherLeaveCount + "','" + TotalPaidHolidaysWithPresentCount + "','" + TotalPaidHolidaysWithoutPresentCount + "'," + TotalOTCount + "," + TotalOTDays + "," + EmployeePresentDays + "," + CoffCount + "," + RHOCount + ",'" + Duration + "','" + TotalDuration + "'," + PLBalance + "," + CLBalance + "," + SLBalance + "," + OtherLeaveBalance + "," + CoffBalance + "," + RHOBalance + "," + GrossSalary + "," + CTC + ")";

                    SmartOfficePayroll_ExecuteNonQuery(InsertCountQuery, "");
                }
            }
            // An override flag of 1 on the stored row protects that column from the update below.
            // Without a stored row, every flag stays 0.
            int IsOverridePresentDays = 0, IsOverrideAbsentDays = 0, IsOverrideTotalLOPLeaveCount = 0, IsOverrideHourMins = 0, IsOverrideTotalPaidLeaveTaken = 0, IsOverrideTotalNonPayDays = 0, IsOverrideTotalPaidHolidaysCount = 0, IsOverrideTotalWeekOffPresentCount = 0, IsOverrideTotalWeekOffWithoutPresentCount = 0, IsOverrideCLCount = 0, IsOverrideSLCount = 0, IsOverridePLCount = 0, IsOverrideOtherLeaveCount = 0, IsOverrideTotalPaidHolidaysWithPresentCount = 0, IsOverrideTotalPaidHolidaysWithoutPresentCount = 0;
            if (EmployeePresentDaysRow != null)
            {
                IsOverridePresentDays = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverridePresentDays", 0);
                IsOverrideAbsentDays = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideAbsentDays", 0);
                IsOverrideTotalLOPLeaveCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalLOPLeaveCount", 0);
                IsOverrideHourMins = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideHourMins", 0);
                IsOverrideTotalPaidLeaveTaken = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalPaidLeaveTaken", 0);
                IsOverrideTotalNonPayDays = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalNonPayDays", 0);
                IsOverrideTotalPaidHolidaysCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalPaidHolidaysCount", 0);
                IsOverrideTotalWeekOffPresentCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalWeekOffPresentCount", 0);
                IsOverrideTotalWeekOffWithoutPresentCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalWeekOffWithoutPresentCount", 0);
                IsOverrideCLCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideCLCount", 0);
                IsOverrideSLCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideSLCount", 0);
                IsOverridePLCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverridePLCount", 0);
                IsOverrideOtherLeaveCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideOtherLeaveCount", 0);
                IsOverrideTotalPaidHolidaysWithPresentCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalPaidHolidaysWithPresentCount", 0);
                IsOverrideTotalPaidHolidaysWithoutPresentCount = CommonFunction.GetInt16(EmployeePresentDaysRow, "IsOverrideTotalPaidHolidaysWithoutPresentCount", 0);
            }
            // These stored values are compared with the computed ones so that the update changes
            // only columns whose values differ.
            decimal PresentDaysDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "PresentDays", 0);
            decimal AbsentDaysDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "AbsentDays", 0);
            decimal TotalLOPLeaveCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalLOPLeaveCount", 0);
            decimal OTMinsDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalOTMins", 0);
            decimal TotalPaidLeaveTakenDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalPaidLeaveTaken", 0);
            decimal TotalNonPayDaysDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalNonPayDays", 0);
            decimal TotalPaidHolidaysCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalPaidHolidaysCount", 0);
            decimal TotalWeekOffPresentCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalWeekOffPresentCount", 0);
            decimal TotalWeekOffWithoutPresentCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalWeekOffWithoutPresentCount", 0);
            decimal CLCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "CLCount", 0);
            decimal OtherLeaveCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "OtherLeaveCount", 0);
            decimal SLCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "SLCount", 0);
            decimal PLCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "PLCount", 0);
            decimal TotalPaidHolidaysWithPresentCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalPaidHolidaysWithPresentCount", 0);
            decimal TotalPaidHolidaysWithoutPresentCountDB = CommonFunction.GetDecimal(EmployeePresentDaysRow, "TotalPaidHolidaysWithoutPresentCount", 0);

            // Each changed column adds its own ", col=value" pair, and the leading comma is
            // trimmed before the SET list is used. HourMins, TotalOTMins and TotalOTDays are
            // written together whenever the overtime minutes change.
            var UpdateClause = new StringBuilder();
            if (IsOverridePresentDays == 0 && TotalPresentCount != PresentDaysDB)
                UpdateClause.Append(",PresentDays=").Append(TotalPresentCount);
            if (IsOverrideAbsentDays == 0 && TotalAbsentCount != AbsentDaysDB)
                UpdateClause.Append(",AbsentDays=" + TotalAbsentCount + "");
            if (IsOverrideTotalLOPLeaveCount == 0 && TotalLOPLeaveCount != TotalLOPLeaveCountDB)
                UpdateClause.Append(",TotalLOPLeaveCount=").Append(TotalLOPLeaveCount);
            if (IsOverrideHourMins == 0 && TotalOTCount != OTMinsDB)
                UpdateClause.Append(",HourMins='").Append(HourMins).Append("',TotalOTMins=").Append(TotalOTCount).Append(",TotalOTDays=").Append(TotalOTDays);
            if (IsOverrideTotalPaidLeaveTaken == 0 && TotalPaidLeaveTaken != TotalPaidLeaveTakenDB)
                UpdateClause.Append(",TotalPaidLeaveTaken='").Append(TotalLeaveCount).Append("'");
            if (IsOverrideTotalNonPayDays == 0 && DOR_BeforeCurMonthPayPeriod != TotalNonPayDaysDB)
                UpdateClause.Append(",TotalNonPayDays=" + DOR_BeforeCurMonthPayPeriod + "");
            if (IsOverrideTotalPaidHolidaysCount == 0 && TotalPaidHolidaysCount != TotalPaidHolidaysCountDB)
                UpdateClause.Append(",TotalPaidHolidaysCount=").Append(TotalPaidHolidaysCount);
            if (IsOverrideTotalWeekOffPresentCount == 0 && TotalWeekOffPresentCount != TotalWeekOffPresentCountDB)
                UpdateClause.Append(",TotalWeekOffPresentCount=").Append(TotalWeekOffPresentCount);
            if (IsOverrideTotalWeekOffWithoutPresentCount == 0 && TotalWeekOffWithoutPresentCount != TotalWeekOffWithoutPresentCountDB)
                UpdateClause.Append(",TotalWeekOffWithoutPresentCount=").Append(TotalWeekOffWithoutPresentCount);
            if (IsOverrideCLCount == 0 && CLCount != CLCountDB)
                UpdateClause.Append(",CLCount=").Append(CLCount);
            if (IsOverrideSLCount == 0 && SLCount != SLCountDB)
                UpdateClause.Append(",SLCount=").Append(SLCount);
            if (IsOverridePLCount == 0 && PLCount != PLCountDB)
                UpdateClause.Append(",PLCount=").Append(PLCount);
            if (IsOverrideOtherLeaveCount == 0 && OtherLeaveCount != OtherLeaveCountDB)
                UpdateClause.Append(",OtherLeaveCount=").Append(OtherLeaveCount);
            if (IsOverrideTotalPaidHolidaysWithPresentCount == 0 && TotalPaidHolidaysWithPresentCount != TotalPaidHolidaysWithPresentCountDB)
                UpdateClause.Append(",TotalPaidHolidaysWithPresentCount=").Append(TotalPaidHolidaysWithPresentCount);
            if (IsOverrideTotalPaidHolidaysWithoutPresentCount == 0 && TotalPaidHolidaysWithoutPresentCount != TotalPaidHolidaysWithoutPresentCountDB)
                UpdateClause.Append(",TotalPaidHolidaysWithoutPresentCount=").Append(TotalPaidHolidaysWithoutPresentCount);

            // The update runs whether or not pay days were overridden, so non-protected counts are
            // refreshed even when the pay-day columns are left alone.
            UpdateCountQuery = UpdateClause.ToString();
            if (!string.IsNullOrWhiteSpace(UpdateCountQuery))
            {
                // The update matches rows from the month start up to SalaryMonthEndDay, not just
                // one exact month value.
                var UpdateCountWhere = "EmployeeId = " + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonthYear + "# and #" + SalaryMonthEndDay + "#";

                UpdateCountQuery = "Update PRoll_EmployeeActualPresentDays set " + UpdateCountQuery.Trim(new char[] { ',' }) + " where " + UpdateCountWhere + "";
                SmartOfficePayroll_ExecuteNonQuery(UpdateCountQuery, "");
            }
            // The working calendar days, which may have been reduced by joining or leaving days,
            // are put back to the backup. That is the structure-based value or the calendar
            // formula's result.
            SalaryCalendayDays = SalaryCalendayDaysBackup;

        }

    }
}
