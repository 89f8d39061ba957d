/*
 * Computes one employee's payable days for a salary month and saves the figures to
 * PRoll_EmployeeActualPresentDays. It reads the payroll period from PRoll_Month, the calendar
 * rules from the salary structure, the latest gross and CTC, and the leave balances. It then walks
 * the daily attendance rows and adds absence, presence, leave, overtime, duration, week-off and
 * holiday counts into fields shared by the partial class. Pay days come from calendar days minus
 * absences and LOP leave, from worked hours in MonthlyHour mode, or from a stored override.
 * Configured NCalc formulas can then replace the salary calendar days and the pay days. Last, the
 * stored row is rewritten, or updated only in columns that carry no override flag.
 */
using eTimeMate_Library;
using eTimeMate_Library.ClassObj;
using eTimeMate_Library.Data_Access_Layler;
using NCalc;
using System;
using System.Data;
using System.Globalization;

namespace SmartOfficeStoreProcedureLibrary.DataAccessLayer
{
    using DateInterval = eTimeMate_Library.DateInterval;
    public partial class RecalculatePayrollManagement : DatabaseGlobal
    {
        /// <summary>
        /// Gets SalaryStructureId, ShiftType, DOJ, DOR, ShiftRotationMasterId, CategoryId,
        /// ModeOfSalaryCalendar inputs and the late, penalty and OT totals from the shared fields,
        /// so those must be set before the call. The results are left in shared fields such as
        /// PayDays, DBPayDays, TotalAbsentCount and the leave counts, and are also written to the
        /// database. IsShowPrint is not read in this method.
        /// </summary>
        private void CalculatePayDays(string EmployeeId, string SalaryMonthYear, int IsShowPrint)
        {
            writelog("Begin---------------------------------------------------------------------");
            // Normalises the id through a long parse, so text like "007" becomes "7" in every
            // query that follows. Text that is not an integer throws FormatException before any
            // work is done.
            EmployeeId = long.Parse(EmployeeId, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // Zeroes the leave, week-off, holiday and balance figures and the duration strings,
            // because they are fields and would otherwise keep the values of the previous
            // employee.
            TotalPayLeaveWeekOffHoliday = 0; TotalWeekOffCount = 0; TotalPaidHolidaysCount = 0; TotalLateCount = 0; PLCount = 0;
            CLCount = 0; SLCount = 0; OtherLeaveCount = 0; CoffCount = 0; RHOCount = 0;Duration = "";TotalDuration = "";PLBalance = 0; CLBalance = 0; SLBalance = 0; OtherLeaveBalance = 0; CoffBalance = 0; RHOBalance = 0;

            TotalWeekOffPresentCount = 0; TotalWeekOffWithoutPresentCount = 0; TotalPresentWithoutWOPCount = 0;
            TotalPaidHolidaysWithPresentCount = 0; TotalPaidHolidaysWithoutPresentCount = 0;
            // The overtime strings start at "0" so the formula placeholders and the insert still
            // get a number when there are no attendance rows.
            TotalLOPLeaveCount = 0; TotalLeaveCount = 0; HourMins = "0"; HourMinsOT1 = "0"; HourMinsOT2 = "0"; HourMinsOT3 = "0";

            // The parse uses the current culture. The value is then rewritten as yyyy-MM-dd, which
            // is the form every date literal in the queries below expects.
            SalaryMonthDateTime = Convert.ToDateTime(SalaryMonthYear);
            SalaryMonthYear = SalaryMonthDateTime.ToString("yyyy-MM-dd");
            // Builds the last day of the salary month as text. For month 03 the string ends in
            // -31, and for February it ends in -28 or -29 by DaysInMonth. The delete and update
            // below use it as the upper bound of the month range.
            SalaryMonthEndDay = SalaryMonthDateTime.ToString("yyyy-MM") + "-" + DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);
            // This local keeps the raw PRoll_Month value. It stays 0 when that table has no row,
            // and it feeds {TotalSalaryCalendarDays} and {Salary Calendar Days}, while the field
            // SalaryCalendayDays is adjusted further.
            decimal SalaryCalendarDays = 0;

            objPRoll_MonthDataTable = new DataTable();
            // Dates are wrapped in # signs, which the SmartOfficePayroll helpers take as date
            // literals. The same form is used in every query in this method.
            string SQLPRollMonth = "select * from PRoll_Month where PayrollMonth=#" + SalaryMonthYear + "#";
            SmartOfficePayroll_FillDataTable(SQLPRollMonth, "", objPRoll_MonthDataTable);
            // With no PRoll_Month row, FromDate, ToDate, PayrollMonthFrom and IsAttendanceLocked
            // keep whatever values the fields already hold.
            if (objPRoll_MonthDataTable.Rows.Count > 0)
            {
                PayrollMonthFrom = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollMonth"]);
                IsAttendanceLocked = Convert.ToBoolean(objPRoll_MonthDataTable.Rows[0]["IsAttendanceLocked"]);
                FromDate = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollBeginDate"]).ToString("yyyy-MM-dd");
                ToDate = Convert.ToDateTime(objPRoll_MonthDataTable.Rows[0]["PayrollEndDate"]).ToString("yyyy-MM-dd");
                // Sets the shared field and the local in one step, so both start from the stored
                // calendar days.
                SalaryCalendayDays = SalaryCalendarDays = Convert.ToDecimal(objPRoll_MonthDataTable.Rows[0]["SalaryCalendayDays"]);
            }
            // Falls back to the number of days in the salary month when PRoll_Month had no row or
            // stored 0.
            if (SalaryCalendayDays == 0) SalaryCalendayDays = DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);

            // Each calendar mode flag is cleared first, so a structure row that is missing or NULL
            // leaves every mode off and the PRoll_Month value stands.
            IsActualDaysPerMonth = false;
            IsOnlyWorkingDays = false;
            IsFixed30DaysInMonth = false;
            IsEditableDaysInMonth = false;
            IsMidOfMonth = false;
            IsOverrideValue = false;
            SalaryCalendarDaysEditableDaysInMonth = 0;
            DaysInMonth = 0;
            DaysInMonth = DateTime.DaysInMonth(SalaryMonthDateTime.Year, SalaryMonthDateTime.Month);
            RoundLength = 0;
            SalaryStructure_FormulaId = 0;
            SalaryStructure_SalaryCalendarFormulaId = 0;

            // The salary structure supplies the calendar mode flags and the ids of the two
            // optional formulas: one that recomputes calendar days and one that recomputes pay
            // days.
            objPRoll_SalaryStructureDataTable = new DataTable();
            SQLPRollMonth = "select * from PRoll_SalaryStructure where SalaryStructureId=" + SalaryStructureId;
            SmartOfficePayroll_FillDataTable(SQLPRollMonth, "", objPRoll_SalaryStructureDataTable);
            if (objPRoll_SalaryStructureDataTable.Rows.Count > 0)
            {
                // A NULL column counts as false. The && stops Convert.ToBoolean from ever seeing
                // DBNull.
                IsActualDaysPerMonth = (objPRoll_SalaryStructureDataTable.Rows[0]["IsActualDaysPerMonth"] != DBNull.Value && Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsActualDaysPerMonth"]));
                IsOnlyWorkingDays = (objPRoll_SalaryStructureDataTable.Rows[0]["IsOnlyWorkingDays"] != DBNull.Value && Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsOnlyWorkingDays"]));
                IsFixed30DaysInMonth = (objPRoll_SalaryStructureDataTable.Rows[0]["IsFixed30DaysInMonth"] != DBNull.Value && Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsFixed30DaysInMonth"]));
                IsEditableDaysInMonth = (objPRoll_SalaryStructureDataTable.Rows[0]["IsEditableDaysInMonth"] != DBNull.Value && Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsEditableDaysInMonth"]));
                IsMidOfMonth = (objPRoll_SalaryStructureDataTable.Rows[0]["IsMidOfMonth"] != DBNull.Value && Convert.ToBoolean(objPRoll_SalaryStructureDataTable.Rows[0]["IsMidOfMonth"]));
                // A NULL SalaryCalendarDays column defaults to 30.
                SalaryCalendarDaysEditableDaysInMonth = objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarDays"] == DBNull.Value ? 30 : Convert.ToDecimal(objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarDays"]);
                // A formula id of 0 means no formula. The blocks near the end run only when the id
                // is greater than 0.
                SalaryStructure_FormulaId = objPRoll_SalaryStructureDataTable.Rows[0]["FormulaId"] != DBNull.Value ? Convert.ToInt16(objPRoll_SalaryStructureDataTable.Rows[0]["FormulaId"]) : 0;
                SalaryStructure_SalaryCalendarFormulaId = objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarFormulaId"] != DBNull.Value ? Convert.ToInt16(objPRoll_SalaryStructureDataTable.Rows[0]["SalaryCalendarFormulaId"]) : 0;
            }
            // Picks the most recent GrossSalary and CTC whose EffectiveFrom is on or before the
            // salary month. When no row matches, both fields keep their earlier values, and those
            // go into the saved row.
            SQLPRollMonth = "select top 1 GrossSalary,CTC from EmployeesGrossCTC where #" + SalaryMonthYear + "#>=EffectiveFrom and EmployeeId=" + EmployeeId + " order by EffectiveFrom desc";
            objEmployeesGrossCTCDataTable = new DataTable();
            SmartOfficePayroll_FillDataTable(SQLPRollMonth, "", objEmployeesGrossCTCDataTable);
            if (objEmployeesGrossCTCDataTable.Rows.Count > 0)
            {
                GrossSalary = Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["GrossSalary"]);
                CTC = Convert.ToDecimal(objEmployeesGrossCTCDataTable.Rows[0]["CTC"]);
            }

            // The first true flag wins, in this order: actual days in the month, a fixed 30, the
            // editable value already loaded from PRoll_Month, or mid-of-month. If no flag is set,
            // the PRoll_Month value or its fallback remains.
            if (IsActualDaysPerMonth) SalaryCalendayDays = DaysInMonth;
            else if (IsFixed30DaysInMonth) SalaryCalendayDays = 30;
            else if (IsEditableDaysInMonth) SalaryCalendayDays = SalaryCalendayDays;
            else if (IsMidOfMonth)
            {
                int MidOfMonthDate = 1;
                // AttendanceLockOn from MasterSettings gives the day of the month the period is
                // cut on. A value of 1 leaves the calendar days unchanged.
                MidOfMonthDate = SmartOfficePayroll_ExecuteScalarInt("select top 1 AttendanceLockOn from MasterSettings", "");
                if (MidOfMonthDate != 1)
                {
                    DateTime MidOfMonthFromDate, MidOfMonthToDate;
                    // The period ends on that day of the salary month and starts one month
                    // earlier. The calendar days are then the day count DateDiff_int returns
                    // between the two dates.
                    MidOfMonthToDate = Convert.ToDateTime(SalaryMonthDateTime.Year + "-" + SalaryMonthDateTime.Month + "-" + MidOfMonthDate);
                    MidOfMonthFromDate = MidOfMonthToDate.AddMonths(-1);
                    SalaryCalendayDays = CommonFunction.DateDiff_int(DateInterval.Day, MidOfMonthFromDate, MidOfMonthToDate);
                }
            }

            // Snapshot taken before any join or leaving date cuts the calendar and before any
            // formula runs. It is saved as ActualSalaryCalendarDays in both the insert and the
            // update.
            decimal ActualSalaryCalendarDays = SalaryCalendayDays;

            DataGridDAL objDataGridDAL = new DataGridDAL(_tenantDbContext, objSessionSystemUser);
            EmployeeLeaveEntryDAL objEmployeeLeaveEntryDAL = new EmployeeLeaveEntryDAL(_tenantDbContext, objSessionSystemUser);
            // Balances are read for the leave year that GetLeaveYearAsPerFromDate maps the salary
            // month to, so a month at a year boundary uses that year's rows.
            int Year = objEmployeeLeaveEntryDAL.GetLeaveYearAsPerFromDate(SalaryMonthYear);
            string SQL = $@"select LeaveBalance,LeaveTypeId from EmployeesleavesBalance where EmployeeId = {EmployeeId} and leaveyear = {Year}";
            DataTable dtable = objDataGridDAL.getDataGridRecordsWithSQL(SQL);
            // Each balance row goes to one named balance by leave type id. If the same type has
            // more than one row, the last one read wins.
            foreach (DataRow dr in dtable.Rows)
            {
                int LeaveTypeId = Convert.ToInt16(dr["LeaveTypeId"]);
                decimal LeaveBalance = Convert.ToDecimal(dr["LeaveBalance"]);
                if (LeaveTypeId == objSystemDefinedLeaveTypes.RHOLeaveTypeId)
                    RHOBalance = LeaveBalance;
                else if (LeaveTypeId == objSystemDefinedLeaveTypes.CoffLeaveTypeId)
                    CoffBalance = LeaveBalance;
                else if (LeaveTypeId == objSystemDefinedLeaveTypes.CLLeaveTypeId)
                    CLBalance = LeaveBalance;
                else if (LeaveTypeId == objSystemDefinedLeaveTypes.PLLeaveTypeId)
                    PLBalance = LeaveBalance;
                else if (LeaveTypeId == objSystemDefinedLeaveTypes.SLLeaveTypeId)
                    SLBalance = LeaveBalance;
                // OtherLeaveBalance collects ids up to and including the Coff id, or above the SL
                // id. This range is not the same as the one the daily OtherLeaveCount uses below.
                if (LeaveTypeId <= objSystemDefinedLeaveTypes.CoffLeaveTypeId || LeaveTypeId > objSystemDefinedLeaveTypes.SLLeaveTypeId)
                    OtherLeaveBalance += LeaveBalance;

            }

            // A fresh table is created for every call, so rows from a previous employee never mix
            // into this one.
            Local_AttendanceLogsDetails = new DataTable();
            // Attendance is split into one table per month named AttendanceLogs_month_year with no
            // zero padding. A period from the 21st of month 3 to the 20th of month 4 reads
            // AttendanceLogs_3_Y and AttendanceLogs_4_Y.
            DateTime dt1 = Convert.ToDateTime(FromDate).Date; DateTime dt2 = Convert.ToDateTime(ToDate).Date;
            int month1 = dt1.Month; int year1 = dt1.Year;
            int month2 = dt2.Month; int year2 = dt2.Year;
            string TableName1 = "AttendanceLogs_" + month1 + "_" + year1;
            string TableName2 = "AttendanceLogs_" + month2 + "_" + year2;
            // PayDaysSalaryCalendarDays holds the calendar days before any join or leaving cut. It
            // caps PayDays and is restored into SalaryCalendayDays at the end. TotalAbsentCount
            // starts at the full calendar, so an employee with no attendance rows ends with every
            // day absent and zero pay days.
            decimal PayDaysSalaryCalendarDays = SalaryCalendayDays; TotalAbsentCount = SalaryCalendayDays; decimal ExtraEmployeeDays = 0; decimal ActualPayDays = 0;
            // Any nonzero result means a saved row has IsOverrideValue set. In that case the
            // stored SalaryPayDays is used, the pay-days formula is skipped, and only the update
            // path runs.
            int DayExist = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# and IsOverrideValue=1", "");
            // Only this exact text takes the daily-row path. Any other ShiftType reads
            // MultiShiftAttendanceLogs in the else branch.
            if (ShiftType == "Single Shift in a Day")
            {
                // IsSingleAttTable 0 means attendance is split into the per-month tables. Any
                // other value means everything is read from the single AttendanceLogs table.
                int IsSingleAttTable = SmartOfficePayroll_ExecuteScalarInt("select IsSingleAttTable from mastersettings ", "");
                if (IsSingleAttTable == 0)
                {
                    // A failed read, for example when the month table does not exist, is passed to
                    // CheckExistenceOfTable, and the method carries on with whatever rows were
                    // loaded.
                    try
                    {
                        SQL = "Select ComplinFreeOverTime,OTProductionIncentive,AttendanceDate,WeeklyOff,Holiday,IsOnLeave,LateBy,EarlyBy,shiftId,absent,present,Penalty,InDeviceId,OverTime1,OverTime2,OverTime3,OverTime,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveStatus2,CompOff,IsOnCompOff,LeaveTypeId,LeaveTypeId2,Duration,TotalDuration,ShiftDuration,MissedInPunch,MissedOutPunch from " + TableName1 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                        objDataGridDAL.getDataGridRecordsWithSQL(SQL, ref Local_AttendanceLogsDetails);
                    }
                    catch (Exception ex)
                    {
                        AttendanceLogDAL obj = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                        obj.CheckExistenceOfTable(TableName1, "", ex, "");
                    }
                    // A second table is read only when the period crosses into another month. Its
                    // rows are merged, so the loop below sees the whole period in one table.
                    if (TableName1 != TableName2)
                    {
                        try
                        {
                            DataTable NewDatatTable = new DataTable();
                            SQL = "Select ComplinFreeOverTime,OTProductionIncentive,AttendanceDate,WeeklyOff,Holiday,IsOnLeave,LateBy,EarlyBy,shiftId,absent,present,Penalty,InDeviceId,OverTime1,OverTime2,OverTime3,OverTime,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveStatus2,CompOff,IsOnCompOff,LeaveTypeId,LeaveTypeId2,Duration,TotalDuration,ShiftDuration,MissedInPunch,MissedOutPunch from " + TableName2 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                            objDataGridDAL.getDataGridRecordsWithSQL(SQL, ref NewDatatTable);
                            Local_AttendanceLogsDetails.Merge(NewDatatTable);
                        }
                        catch (Exception ex)
                        {
                            AttendanceLogDAL obj = new AttendanceLogDAL(_tenantDbContext, objSessionSystemUser);
                            obj.CheckExistenceOfTable(TableName2, "", ex, "");
                        }
                    }
                }
                else
                {
                    SQL = "Select ComplinFreeOverTime,OTProductionIncentive,AttendanceDate,WeeklyOff,Holiday,IsOnLeave,LateBy,EarlyBy,shiftId,absent,present,Penalty,InDeviceId,OverTime1,OverTime2,OverTime3,OverTime,DailyLateLOP,DailyEarlyLOP,LeaveStatus,LeaveStatus2,CompOff,IsOnCompOff,LeaveTypeId,LeaveTypeId2,Duration,TotalDuration,ShiftDuration,MissedInPunch,MissedOutPunch from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                    objDataGridDAL.getDataGridRecordsWithSQL(SQL, ref Local_AttendanceLogsDetails);
                }

                // The table is reused across calls and is emptied before the fill below.
                if (Local_NoPayDaysDetails == null)
                    Local_NoPayDaysDetails = new DataTable();
                else
                    Local_NoPayDaysDetails.Clear();
                // Dates listed in EmployeeNoWorkDates are skipped by the daily counting loop. They
                // still count toward overtime, late count, LOP sums and the row total used below.
                SQL = "Select * from EmployeeNoWorkDates where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                objDataGridDAL.getDataGridRecordsWithSQL(SQL, ref Local_NoPayDaysDetails);

                // The duration accumulators are cleared for each call. Other totals, such as
                // TotalPresentCount, TotalOTCount, TotalOTDays and TotalMissedPunchCount, are only
                // added to in this method, so they start from whatever the fields hold.
                int TotalDurationWorkMins = 0; int DurationWorkMins = 0;
                TotalDurationWorkedHours = 0; DurationWorkedHours = 0;
                TotalDurationWorkedHourPart = 0; TotalDurationWorkedMinutePart = 0; DurationWorkedHourPart = 0; DurationWorkedMinutePart = 0;
                DailyTotalDurationWorkedHourPart = 0; DailyTotalDurationWorkedMinutePart = 0; DailyDurationWorkedHourPart = 0; DailyDurationWorkedMinutePart = 0;
                TotalWeekOffwithoutPaidLeaveCount = 0; TotalHolidayWithoutPaidLeaveCount = 0;

                // With no attendance rows, the whole loop is skipped. TotalAbsentCount then stays
                // at the full calendar days, and the leave totals keep their zero values.
                if (Local_AttendanceLogsDetails.Rows.Count > 0)
                {
                    // Once rows exist, absence is counted day by day rather than assumed for the
                    // whole calendar.
                    TotalAbsentCount = 0;

                    foreach (DataRow dr in Local_AttendanceLogsDetails.Rows)
                    {
                        int OverTime = dr["OverTime"] != DBNull.Value ? Convert.ToInt16(dr["OverTime"]) : 0;
                        double CompOff = dr["CompOff"] == DBNull.Value ? 0 : Convert.ToDouble(dr["CompOff"]);
                        double WeeklyOff = Convert.ToDouble(dr["WeeklyOff"] == DBNull.Value ? 0 : dr["WeeklyOff"]);
                        double Holiday = Convert.ToDouble(dr["Holiday"] == DBNull.Value ? 0 : dr["Holiday"]);

                        // Overtime counts only on days where none of it was turned into comp-off.
                        // A day with CompOff above 0 adds nothing to any OT total or to
                        // TotalOTDays.
                        if (OverTime > 0 && CompOff == (double)0)
                        {
                            TotalOTDays++;
                            TotalOTCount += OverTime;
                            
                            int OverTime1 = dr["OverTime1"] != DBNull.Value ? Convert.ToInt16(dr["OverTime1"]) : 0;
                            TotalOT1Count += OverTime1;
                            
                            int OverTime2 = dr["OverTime2"] != DBNull.Value ? Convert.ToInt16(dr["OverTime2"]) : 0;
                            TotalOT2Count += OverTime2;
                            
                            int OverTime3 = dr["OverTime3"] != DBNull.Value ? Convert.ToInt16(dr["OverTime3"]) : 0;
                            TotalOT3Count += OverTime3;
                        }

                        // The date is formatted as yyyy-MM-dd to match the string filter on
                        // Local_NoPayDaysDetails.
                        string AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("yyyy-MM-dd");
                        // Skips the rest of the counting for a non-pay date, after overtime has
                        // already been added.
                        if (Local_NoPayDaysDetails.Select("AttendanceDate='" + AttendanceDate + "'").Length > 0) continue;

                        // AbsentCount is worked out again for each day. Later checks against 0 and
                        // 1 depend on this per-day value.
                        decimal AbsentCount = 0;
                        // A week off or holiday with an Absent value counts as absent only when
                        // IsIncludeWOAInAbsent is set. A normal day that is not a full leave day
                        // always takes its Absent value.
                        if (Convert.ToDouble(dr["WeeklyOff"]) == 1 && Convert.ToDouble(dr["Absent"]) > 0 && IsIncludeWOAInAbsent == true)
                            AbsentCount = Convert.ToDecimal(dr["absent"] == DBNull.Value ? 0 : dr["absent"]);
                        if (Convert.ToDouble(dr["Holiday"]) == 1 && Convert.ToDouble(dr["Absent"]) > 0 && IsIncludeWOAInAbsent == true)
                            AbsentCount = Convert.ToDecimal(dr["absent"] == DBNull.Value ? 0 : dr["absent"]);
                        if (Convert.ToDouble(dr["LeaveStatus"]) != 1 && Convert.ToDouble(dr["WeeklyOff"]) != 1 && Convert.ToDouble(dr["Holiday"]) != 1)
                            AbsentCount = Convert.ToDecimal(dr["absent"] == DBNull.Value ? 0 : dr["absent"]);
                        // On a half-present week off or holiday with no leave, another 0.5 is
                        // added. For example, a week off with Present 0.5 and Absent 0.5, with the
                        // flag on, gets 0.5 from the line above plus 0.5 here, so AbsentCount is
                        // 1.
                        if (Convert.ToBoolean(dr["WeeklyOff"]) && Convert.ToDouble(dr["Present"]) == 0.5 && Convert.ToDecimal(dr["Absent"]) >= 0 && !Convert.ToBoolean(dr["IsOnLeave"]))
                        {
                            if (Convert.ToDecimal(dr["Absent"]) > 0 && IsIncludeWOAInAbsent == true) AbsentCount += Convert.ToDecimal(0.5);
                        }
                        else if (Convert.ToBoolean(dr["Holiday"]) && Convert.ToDouble(dr["Present"]) == 0.5 && Convert.ToDecimal(dr["Absent"]) >= 0 && !Convert.ToBoolean(dr["IsOnLeave"]))
                        {
                            if (Convert.ToDecimal(dr["Absent"]) > 0 && IsIncludeWOAInAbsent == true) AbsentCount += Convert.ToDecimal(0.5);
                        }
                        TotalAbsentCount += AbsentCount;

                        // Presence is counted only on working days. Presence on a week off or
                        // holiday goes to the separate WOP and holiday counters below.
                        if (WeeklyOff != 1 && Holiday != 1)
                            TotalPresentCount += Convert.ToDecimal(dr["present"] == DBNull.Value ? 0 : dr["present"]);

                        // Duration columns are minutes, and Convert.ToInt16 throws
                        // OverflowException above 32767 for a single day.
                        int TotalDurationWorkMinspart = Convert.ToInt16(dr["TotalDuration"] == DBNull.Value ? 0 : dr["TotalDuration"]);
                        int DurationWorkMinspart = Convert.ToInt16(dr["Duration"] == DBNull.Value ? 0 : dr["Duration"]);

                        TotalDurationWorkMins += TotalDurationWorkMinspart;
                        DurationWorkMins += DurationWorkMinspart;
                        // The running hour and minute parts are worked out again on every row and
                        // once more after the loop, so only the final values matter.
                        TotalDurationWorkedHourPart = TotalDurationWorkMins / 60;
                        TotalDurationWorkedMinutePart = TotalDurationWorkMins % 60;

                        DurationWorkedHourPart = DurationWorkMins / 60;
                        DurationWorkedMinutePart = DurationWorkMins % 60;

                        // The daily parts split each day before adding. Days of 90 and 50 minutes
                        // give a daily hour part of 1 and a minute part of 80, where the total
                        // parts are 2 and 20.
                        DailyTotalDurationWorkedHourPart += TotalDurationWorkMinspart / 60;
                        DailyTotalDurationWorkedMinutePart += TotalDurationWorkMinspart % 60;
                        DailyDurationWorkedHourPart += DurationWorkMinspart / 60;
                        DailyDurationWorkedMinutePart += DurationWorkMinspart % 60;

                        double Present = Convert.ToDouble(dr["present"] == DBNull.Value ? 0 : dr["present"]);
                        double IsOnLeave = Convert.ToDouble(dr["IsOnLeave"] == DBNull.Value ? 0 : dr["IsOnLeave"]);
                        int LeaveTypeId = Convert.ToInt16(dr["LeaveTypeId"] == DBNull.Value ? 0 : dr["LeaveTypeId"]);
                        decimal LeaveStatus = Convert.ToDecimal(dr["LeaveStatus"] == DBNull.Value ? 0 : dr["LeaveStatus"]);
                        int LeaveTypeId2 = Convert.ToInt16(dr["LeaveTypeId2"] == DBNull.Value ? 0 : dr["LeaveTypeId2"]);
                        decimal LeaveStatus2 = Convert.ToDecimal(dr["LeaveStatus2"] == DBNull.Value ? 0 : dr["LeaveStatus2"]);
                        // A week off or holiday is credited only when the day is not fully absent
                        // and not on leave. In the earlier example AbsentCount is 1, so that week
                        // off adds nothing. A half absence still credits the full WeeklyOff value.
                        if (AbsentCount != 1 && IsOnLeave != 1)
                        {
                            TotalWeekOffCount += Convert.ToDecimal(dr["WeeklyOff"] == DBNull.Value ? 0 : dr["WeeklyOff"]);
                            TotalPaidHolidaysCount += Convert.ToDecimal(dr["Holiday"] == DBNull.Value ? 0 : dr["Holiday"]);
                        }

                        // A day can hold two leave entries. Each slot adds its own LeaveStatus
                        // amount to the matching named leave count, so two half-day leaves of
                        // different types each add 0.5.
                        if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.RHOLeaveTypeId) RHOCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.CoffLeaveTypeId) CoffCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.CLLeaveTypeId) CLCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.PLLeaveTypeId) PLCount += LeaveStatus;
                        else if (IsOnLeave == 1 && LeaveTypeId == objSystemDefinedLeaveTypes.SLLeaveTypeId) SLCount += LeaveStatus;

                        if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.RHOLeaveTypeId) RHOCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.CoffLeaveTypeId) CoffCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.CLLeaveTypeId) CLCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.PLLeaveTypeId) PLCount += LeaveStatus2;
                        else if (IsOnLeave == 1 && LeaveTypeId2 == objSystemDefinedLeaveTypes.SLLeaveTypeId) SLCount += LeaveStatus2;

                        // OtherLeaveCount takes ids below the CL id or above the SL id, for each
                        // slot on its own. A day that is on leave with an empty slot of id 0 adds
                        // that slot's LeaveStatus here.
                        if (IsOnLeave == 1 && (LeaveTypeId < objSystemDefinedLeaveTypes.CLLeaveTypeId || LeaveTypeId > objSystemDefinedLeaveTypes.SLLeaveTypeId)) OtherLeaveCount += LeaveStatus;
                        if (IsOnLeave == 1 && (LeaveTypeId2 < objSystemDefinedLeaveTypes.CLLeaveTypeId || LeaveTypeId2 > objSystemDefinedLeaveTypes.SLLeaveTypeId)) OtherLeaveCount += LeaveStatus2;

                        // A day with either punch missing counts once, even if both are missing.
                        int MissedInPunch = Convert.ToInt16(dr["MissedInPunch"] == DBNull.Value ? 0 : dr["MissedInPunch"]);
                        int MissedOutPunch = Convert.ToInt16(dr["MissedOutPunch"] == DBNull.Value ? 0 : dr["MissedOutPunch"]);
                        if (MissedInPunch == 1 || MissedOutPunch == 1) TotalMissedPunchCount++;

                        // Counts rest days that are not worked, not on leave and not absent. Full
                        // days add 1 and half-present days add 0.5.
                        if (Present == 0 && WeeklyOff == 1 && IsOnLeave == 0 && AbsentCount == 0) TotalWeekOffwithoutPaidLeaveCount += 1;
                        if (Present == 0.5 && WeeklyOff == 1 && IsOnLeave == 0 && AbsentCount == 0) TotalWeekOffwithoutPaidLeaveCount += (decimal)(0.5);
                        if (Present == 0 && Holiday == 1 && IsOnLeave == 0 && AbsentCount == 0) TotalHolidayWithoutPaidLeaveCount += 1;
                        if (Present == 0.5 && Holiday == 1 && IsOnLeave == 0 && AbsentCount == 0) TotalHolidayWithoutPaidLeaveCount += (decimal)(0.5);

                        // These counters split presence between working days, holidays and week
                        // offs for the formula placeholders. A half-present week off adds 0.5 to
                        // both TotalWeekOffPresentCount and TotalWeekOffWithoutPresentCount.
                        if (Present > 0 && WeeklyOff == 0) TotalPresentWithoutWOPCount += Present;
                        if (Present > 0 && Holiday == 1) TotalPaidHolidaysWithPresentCount += Present;
                        if (Present == 0 && Holiday == 1) TotalPaidHolidaysWithoutPresentCount += 1;
                        if (Present > 0 && WeeklyOff == 1) TotalWeekOffPresentCount += Present;
                        if (Present == 0 && WeeklyOff == 1) TotalWeekOffWithoutPresentCount += 1;
                        if (Present == 0.5 && WeeklyOff == 1) TotalWeekOffWithoutPresentCount += 0.5;
                    }
                    // OT minutes are turned into decimal hours as text in the current culture. For
                    // example, 150 minutes becomes "2.5".
                    HourMins = (Convert.ToDouble(TotalOTCount) / Convert.ToDouble(60)).ToString();
                    HourMinsOT1 = (Convert.ToDouble(TotalOT1Count) / Convert.ToDouble(60)).ToString();
                    HourMinsOT2 = (Convert.ToDouble(TotalOT2Count) / Convert.ToDouble(60)).ToString();
                    HourMinsOT3 = (Convert.ToDouble(TotalOT3Count) / Convert.ToDouble(60)).ToString();

                    // Exact worked hours from the raw minute totals. For example, 9610 minutes
                    // gives about 160.17 hours.
                    TotalDurationWorkedHours = Convert.ToDecimal(TotalDurationWorkMins) / Convert.ToDecimal(60);
                    DurationWorkedHours = Convert.ToDecimal(DurationWorkMins) / Convert.ToDecimal(60);
                    TotalDurationWorkedHourPart = TotalDurationWorkMins / 60;
                    TotalDurationWorkedMinutePart = TotalDurationWorkMins % 60;
                    DurationWorkedHourPart = DurationWorkMins / 60;
                    DurationWorkedMinutePart = DurationWorkMins % 60;
                    writelog("DurationWorkedMins - " + DurationWorkMins);
                    writelog("TotalDurationWorkedMins - " + TotalDurationWorkMins);

                    // Builds a comma list of loss-of-pay leave type ids. For example, ids 7 and 9
                    // give "7,9,0". The trailing 0 keeps the IN list valid when no LOP type
                    // exists.
                    string LOPLeaveName = "";
                    SQL = "Select LeaveTypeId from leavetypes where recordstatus=1 and islossofpay=1";
                    DataTable dtLOP = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQL, "", dtLOP);
                    foreach (DataRow row in dtLOP.Rows)
                    {
                        LOPLeaveName += row["LeaveTypeId"].ToString() + ",";
                    }
                    // Because 0 is in the list, slots with LeaveTypeId 0 match the LOP filters and
                    // are left out of the paid-leave filters.
                    LOPLeaveName += "0";
                    string LOPLeaveFilterExpression = "LeaveTypeId in (" + LOPLeaveName + ") ";
                    string LOPLeaveFilterExpression2 = "LeaveTypeId2 in (" + LOPLeaveName + ") ";
                    string LeaveFilterExpression = "LeaveTypeId not in (" + LOPLeaveName + ") ";
                    string LeaveFilterExpression2 = "LeaveTypeId2 not in (" + LOPLeaveName + ") ";
                    // Compute returns DBNull when no row matches, and SafeDecimal turns each of
                    // the two slot sums into a decimal before they are added.
                    object TotalLOPLeaveCount1 = Local_AttendanceLogsDetails.Compute("sum(LeaveStatus)", LOPLeaveFilterExpression);
                    object TotalLOPLeaveCount2 = Local_AttendanceLogsDetails.Compute("sum(LeaveStatus2)", LOPLeaveFilterExpression2);
                    TotalLOPLeaveCount = SafeDecimal(TotalLOPLeaveCount1) + SafeDecimal(TotalLOPLeaveCount2);
                    object TotalLeaveCount1 = Local_AttendanceLogsDetails.Compute("sum(LeaveStatus)", LeaveFilterExpression);
                    object TotalLeaveCount2 = Local_AttendanceLogsDetails.Compute("sum(LeaveStatus2)", LeaveFilterExpression2);
                    TotalLeaveCount = SafeDecimal(TotalLeaveCount1) + SafeDecimal(TotalLeaveCount2);

                    // Days credited without work: week offs, holidays and paid leave. MonthlyHour
                    // mode turns this into hours.
                    TotalPayLeaveWeekOffHoliday = TotalWeekOffCount + TotalPaidHolidaysCount + TotalLeaveCount;
                    // Late days are all rows with LateBy above 0, including dates in
                    // EmployeeNoWorkDates.
                    TotalLateCount = Local_AttendanceLogsDetails.Select("LateBy > 0").Length;

                    // While the period is still running, days with no attendance row yet count as
                    // absent. For example, 30 calendar days with 18 rows adds 12.
                    if (DateTime.Now.Date < Convert.ToDateTime(ToDate))
                    {
                        decimal Count = SalaryCalendayDays - (decimal)Local_AttendanceLogsDetails.Rows.Count;
                        TotalAbsentCount += Count;
                    }
                    else
                    {
                        // After the period has ended, days before joining and after leaving are
                        // taken off the calendar. Both tests include the period's first and last
                        // dates.
                        DateTime FromDateDT = Convert.ToDateTime(FromDate);
                        DateTime ToDateDT = Convert.ToDateTime(ToDate);
                        if (Convert.ToDateTime(DOJ).Date >= FromDateDT.Date && Convert.ToDateTime(DOJ).Date <= ToDateDT.Date)
                            ExtraEmployeeDays = CommonFunction.DateDiff_Long(DateInterval.Day, FromDateDT, Convert.ToDateTime(DOJ));
                        if (Convert.ToDateTime(DOR) >= FromDateDT && Convert.ToDateTime(DOR) <= ToDateDT)
                            ExtraEmployeeDays += CommonFunction.DateDiff_Long(DateInterval.Day, Convert.ToDateTime(DOR), ToDateDT);

                        // ExtraEmployeeDays is also saved as TotalNonPayDays.
                        if (ExtraEmployeeDays > 0)
                            SalaryCalendayDays -= ExtraEmployeeDays;
                    }
                }

                // Each sum is taken only when rows exist and the sum is not DBNull. Otherwise the
                // total is 0.
                ComplinFreeOverTime = Local_AttendanceLogsDetails.Rows.Count > 0 && Local_AttendanceLogsDetails.Compute("SUM(ComplinFreeOverTime)", "") != DBNull.Value ? Convert.ToInt32(Local_AttendanceLogsDetails.Compute("SUM(ComplinFreeOverTime)", "")) : 0;
                OTProductionIncentive = Local_AttendanceLogsDetails.Rows.Count > 0 && Local_AttendanceLogsDetails.Compute("SUM(OTProductionIncentive)", "") != DBNull.Value ? Convert.ToInt32(Local_AttendanceLogsDetails.Compute("SUM(OTProductionIncentive)", "")) : 0;

                // Clamps to zero. Subtracting the unrecorded or joining days could push the totals
                // below 0.
                if (TotalAbsentCount < 0) TotalAbsentCount = 0;
                if (TotalPresentCount < 0) TotalPresentCount = 0;
                // Default pay days. For example, 30 calendar days minus 2 absent minus 1 LOP gives
                // 27. ActualPayDays keeps this value even when MonthlyHour mode or a formula
                // changes PayDays later.
                PayDays = SalaryCalendayDays - TotalAbsentCount - TotalLOPLeaveCount;
                ActualPayDays = PayDays;

                // With no saved override, pay days are worked out here. Otherwise the stored
                // values are loaded in the else branch.
                if (DayExist == 0)
                {
                    writelog("Pay Days Calucation- PayDaysSalaryCalendarDays and " + PayDaysSalaryCalendarDays + " and TotalAbsentCount-" + TotalAbsentCount + " and TotalLOPLeaveCount-" + TotalLOPLeaveCount);
                    if (ModeOfSalaryCalculation == "MonthlyHour")
                    {
                        CategoryDAL objCategoryDAL = new CategoryDAL(_tenantDbContext, objSessionSystemUser);
                        AttSettings objAttSettingsClass = new AttSettings();
                        // The category settings supply the daily hours, the rounding step, whether
                        // credited days count as hours, and whether to cap at the monthly hours.
                        objAttSettingsClass = objCategoryDAL.GetCategoryDetails(CategoryId);
                        decimal TotalMonthlyHours = 0;
                        decimal TotalWOHODurationHours = 0;
                        decimal NoOfDays = SalaryCalendayDays;
                        // When the category has no positive daily hours, DailyHours keeps whatever
                        // the field held before.
                        if (objAttSettingsClass.DailyHrsDuration > 0)
                            DailyHours = Convert.ToDecimal(objAttSettingsClass.DailyHrsDuration);
                        // For example, 8 daily hours times 30 days gives 240 monthly hours, and 4
                        // credited days give 32 credited hours. DailyHours times NoOfDays must not
                        // be 0, or the division below throws.
                        TotalMonthlyHours = DailyHours * NoOfDays;
                        TotalWOHODurationHours = DailyHours * TotalPayLeaveWeekOffHoliday;
                        writelog("MonthlyHour Calculation NoOfDays-" + NoOfDays);
                        writelog("MonthlyHour Calculation TotalMonthlyHours-" + TotalMonthlyHours);
                        writelog("MonthlyHour Calculation TotalDurationWorkedHours-" + TotalDurationWorkedHours);
                        // When the category does not count week off, holiday and leave hours, the
                        // credit is dropped before it is added.
                        if (objAttSettingsClass.IsConsiderWOHODuration == 0) TotalWOHODurationHours = 0;
                        writelog("MonthlyHour Calculation TotalWOHOLeaveHours-" + TotalWOHODurationHours);
                        TotalDurationWorkedHours += TotalWOHODurationHours;
                        string RoundOffToNearest = objAttSettingsClass.RoundOffToNearest;
                        // The rounding works on the raw worked minutes. When rounding applies, it
                        // recomputes the hours from minutes and adds back the credited week-off,
                        // holiday and leave hours.
                        int remainder = Convert.ToInt32(TotalDurationWorkMins) % 60;
                        // The remainder comes from the unrounded worked minutes, without the
                        // credited hours.
                        writelog("MonthlyHour Calculation remainder-" + remainder);
                        // A remainder of 10 rounds down to the hour, and one of 15 also rounds
                        // down. If RoundOffToNearest matches none of "15", "30" or "60", the hours
                        // from the line above 374 are used unrounded.
                        if (RoundOffToNearest == "15")
                        {
                            // The 15-minute rule follows these exact bands. For example, a
                            // remainder of 40 gives +45 minutes and a remainder of 50 gives +60.
                            if (remainder <= 15)
                                TotalDurationWorkMins -= remainder;
                            else if (remainder > 15 && remainder <= 30)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 30;
                            else if (remainder > 30 && remainder <= 45)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 45;
                            else if (remainder > 45 && remainder <= 60)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(TotalDurationWorkMins) / Convert.ToDecimal(60) + TotalWOHODurationHours;
                        }
                        else if (RoundOffToNearest == "30")
                        {
                            // In this band, a remainder of exactly 15 matches no branch, so the
                            // minutes stay as they are. A remainder of 44 rounds to 30, and 45
                            // rounds up to the next hour.
                            if (remainder < 15)
                                TotalDurationWorkMins -= remainder;
                            else if (remainder > 15 && remainder < 45)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 30;
                            else if (remainder >= 45)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(TotalDurationWorkMins) / Convert.ToDecimal(60) + TotalWOHODurationHours;
                        }
                        else if (RoundOffToNearest == "60")
                        {
                            // A remainder of 30 or less rounds down to the hour, and 31 or more
                            // rounds up.
                            if (remainder <= 30)
                                TotalDurationWorkMins -= remainder;
                            else if (remainder > 30)
                                TotalDurationWorkMins = TotalDurationWorkMins - remainder + 60;
                            TotalDurationWorkedHours = Convert.ToDecimal(TotalDurationWorkMins) / Convert.ToDecimal(60) + TotalWOHODurationHours;
                        }
                        writelog("MonthlyHour Calculation TotalCompletePaidHours-" + TotalDurationWorkedHours);
                        // When the cap is on, hours above the month's total are cut to it, so pay
                        // days never go over the calendar days in this mode.
                        if (objAttSettingsClass.KeepTotMonHrsToMaxMonHrs == 1 && TotalDurationWorkedHours > TotalMonthlyHours)
                            TotalDurationWorkedHours = TotalMonthlyHours;
                        // Pay days are in proportion to hours. For example, (30 / 240) * 180 gives
                        // 22.5, then rounded to two decimals.
                        PayDays = (SalaryCalendayDays / TotalMonthlyHours) * TotalDurationWorkedHours;
                        PayDays = Math.Round(PayDays, 2);
                        string formula = "(" + SalaryCalendayDays + " / " + TotalMonthlyHours + ")" + " * " + TotalDurationWorkedHours;
                        writelog("PayDaysFormula-" + formula);
                        writelog("Total Pay Days-" + PayDays);
                    }
                }
                else
                {
                    // The saved SalaryPayDays replaces the computed value. Present days are
                    // replaced only when IsOverridePresentDays is set on that row.
                    IsOverrideValue = true;
                    PayDays = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryPayDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# ", "");
                    bool IsOverridePD = SmartOfficePayroll_ExecuteScalarBool("select IsOverridePresentDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# ", "");
                    if (IsOverridePD == true) TotalPresentCount = SmartOfficePayroll_ExecuteScalarDecimal("select PresentDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# ", "");
                }
                // Caps at the calendar days before any join or leaving cut and floors at 0.
                // Penalty days are added after both limits, so the result can move outside that
                // range by the penalty count.
                if (PayDays > PayDaysSalaryCalendarDays)
                    PayDays = PayDaysSalaryCalendarDays;
                if (PayDays < 0)
                    PayDays = 0;
                PayDays += TotalPenaltyCount;
                // DBPayDays is the value that is saved. The pay-days formula below can replace it.
                DBPayDays = PayDays;
                if (TotalPresentCount < 0) TotalPresentCount = 0;
            }
            else
            {
                // Multi-shift path. Here the join and leaving tests are strict, so dates on the
                // period edges do not count. The leaving gap also gets one day added, which the
                // single-shift path does not.
                DateTime FromDateDT = Convert.ToDateTime(FromDate);
                DateTime ToDateDT = Convert.ToDateTime(ToDate);
                if (Convert.ToDateTime(DOJ) > FromDateDT && Convert.ToDateTime(DOJ) < ToDateDT)
                    ExtraEmployeeDays = CommonFunction.DateDiff_Long(DateInterval.Day, FromDateDT, Convert.ToDateTime(DOJ));
                if (Convert.ToDateTime(DOR) > FromDateDT && Convert.ToDateTime(DOR) < ToDateDT)
                    ExtraEmployeeDays += CommonFunction.DateDiff_Long(DateInterval.Day, Convert.ToDateTime(DOR), ToDateDT) + 1;
                if (ExtraEmployeeDays > 0)
                    SalaryCalendayDays -= ExtraEmployeeDays;

                // Fills the table created for this call. TotalAbsentCount stays at its starting
                // calendar value on this path and goes into the formulas and the saved row.
                SQL = "Select * from MultiShiftAttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                objDataGridDAL.getDataGridRecordsWithSQL(SQL, ref Local_AttendanceLogsDetails);
                PayDays = 0;
                foreach (DataRow dr in Local_AttendanceLogsDetails.Rows)
                {
                    // Checks all nine shift slots on each day. Only slots whose shift id equals
                    // FullPayMultiShiftId add pay: "P" adds 1, "½P" adds 0.5, and "A" or any other
                    // code adds nothing.
                    for (int i = 1; i <= 9; i++)
                    {
                        if (dr["MultiShiftId" + i].ToString() == FullPayMultiShiftId.ToString())
                        {
                            if (dr["MultiShift" + i + "StatusCode"].ToString() != "A")
                            {
                                if (dr["MultiShift" + i + "StatusCode"].ToString() == "½P")
                                    PayDays += Convert.ToDecimal(0.5);
                                else if (dr["MultiShift" + i + "StatusCode"].ToString() == "P")
                                    PayDays += Convert.ToDecimal(1);
                            }
                        }
                    }
                    // Each day also adds its WeeklyOff and Holiday flags and its LeaveStatus, with
                    // blank or NULL taken as 0. For example, a matched "P" slot with LeaveStatus
                    // 0.5 gives 1.5 for that day.
                    PayDays += Convert.ToDecimal(Convert.ToInt16(dr["WeeklyOff"])) + Convert.ToDecimal(Convert.ToInt16(dr["Holiday"])) + Convert.ToDecimal(dr["LeaveStatus"] == DBNull.Value ? 0 : string.IsNullOrWhiteSpace(dr["LeaveStatus"].ToString()) ? 0 : Convert.ToDouble(dr["LeaveStatus"]));
                    // DBPayDays is set only inside the loop. With no rows, PayDays is 0 while
                    // DBPayDays keeps its earlier value.
                    DBPayDays = PayDays;
                }
                // Unlike DayExist, this check ignores IsOverrideValue. Any saved row for the month
                // replaces PayDays with its SalaryPayDays.
                int Exists = SmartOfficePayroll_ExecuteScalarInt("select 1 from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "#", "");
                if (Exists == 1)
                {
                    IsOverrideValue = true;
                    PayDays = SmartOfficePayroll_ExecuteScalarDecimal("select SalaryPayDays from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# ", "");
                }
            }
            // When the sum cannot be turned into an int, for example because Compute gives DBNull
            // for an empty table, the total becomes 0.
            try
            {
                TotalLateByMins = Convert.ToInt32(Local_AttendanceLogsDetails.Compute("sum(LateBy)", ""));
            }
            catch (Exception ex)
            {
                TotalLateByMins = 0;
            }
            try
            {
                TotalEarlyByMins = Convert.ToInt32(Local_AttendanceLogsDetails.Compute("sum(EarlyBy)", ""));
            }
            catch (Exception ex)
            {
                TotalEarlyByMins = 0;
            }
            ShiftRosterWeeklyOff = 0;
            ShiftRosterWeeklyOffSalaryCalendayDays = 0;
            // Counts roster rows with ShiftId 1 in the period. This first count stops at the end
            // of the leaving date, and the second count covers the whole period.
            SQL = "select count(*) from ShiftRosterShifts   where ShiftId=1 and ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ShiftDate<=#" + DOR.ToString("yyyy-MM-dd") + " 23:59# and ShiftRotationMasterId=" + ShiftRotationMasterId;
            ShiftRosterWeeklyOff = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
            SQL = "select count(*) from ShiftRosterShifts   where ShiftId=1 and ShiftDate between #" + FromDate + "# and #" + ToDate + "#  and ShiftRotationMasterId=" + ShiftRotationMasterId;
            ShiftRosterWeeklyOffSalaryCalendayDays = SmartOfficePayroll_ExecuteScalarInt(SQL, "");
            TotalHolidayGroupHolidayCount = 0;
            TotalHolidayGroupHolidayCountSalaryCalendar = 0;
            // The calendar formula runs even when an override exists. Its result replaces both
            // SalaryCalendayDays and PayDaysSalaryCalendarDays. PayDays was already capped with
            // the earlier value and is not capped again.
            if (SalaryStructure_SalaryCalendarFormulaId > 0)
            {
                FormulaManagement ObjFormulaManagement = new FormulaManagement(_tenantDbContext, objSessionSystemUser);
                Models.Formula FormulaData = ObjFormulaManagement.GetFormulaDetails(SalaryStructure_SalaryCalendarFormulaId);
                string Formula = FormulaData.Expression;
                // The test has no braces. A formula that holds only
                // TotalHolidayGroupHolidayCountSalaryCalendar also matches here, so both holiday
                // counts are fetched.
                if (Formula.Contains("TotalHolidayGroupHolidayCount"))
                    TotalHolidayGroupHolidayCount = GetAssignedHolidaysBetweenDate(EmployeeId, FromDate, ToDate, ShiftRotationMasterId);
                if (Formula.Contains("TotalHolidayGroupHolidayCountSalaryCalendar"))
                    TotalHolidayGroupHolidayCountSalaryCalendar = GetSalaryCalendayDaysAssignedHolidaysBetweenDate(EmployeeId, FromDate, ToDate, ShiftRotationMasterId);
                // Placeholders are swapped by plain text replacement. Each number goes in as
                // ToString in the current culture, so the formula text must be valid NCalc once
                // every placeholder is filled.
                Formula = Formula.Replace("{TotalAbsentDays}", TotalAbsentCount.ToString());
                Formula = Formula.Replace("{TotalPresentDays}", TotalPresentCount.ToString());
                Formula = Formula.Replace("{TotalPenaltyDays}", TotalPenaltyCount.ToString());
                Formula = Formula.Replace("{TotalSalaryCalendarDays}", SalaryCalendarDays.ToString());
                Formula = Formula.Replace("{Salary Calendar Days}", SalaryCalendarDays.ToString());
                Formula = Formula.Replace("{ActualSalaryCalendarDays}", SalaryCalendayDays.ToString());
                Formula = Formula.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                Formula = Formula.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                Formula = Formula.Replace("{TotalLateByMins}", TotalLateByMins.ToString());
                Formula = Formula.Replace("{TotalPaidLeaveTaken}", TotalLeaveCount.ToString());
                Formula = Formula.Replace("{TotalLOPLeaveTaken}", TotalLOPLeaveCount.ToString());
                Formula = Formula.Replace("{TotalEarlyByMins}", TotalEarlyByMins.ToString());
                Formula = Formula.Replace("{TotalWeekOffCount}", TotalWeekOffCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
                Formula = Formula.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                Formula = Formula.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                Formula = Formula.Replace("{TotalLateCount}", TotalLateCount.ToString());
                Formula = Formula.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                Formula = Formula.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                Formula = Formula.Replace("{TotalWeekOffwithoutPaidLeaveCount}", TotalWeekOffwithoutPaidLeaveCount.ToString());
                Formula = Formula.Replace("{TotalHolidayWithoutPaidLeaveCount}", TotalHolidayWithoutPaidLeaveCount.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedHours}", TotalDurationWorkedHours.ToString());
                Formula = Formula.Replace("{DurationWorkedHours}", DurationWorkedHours.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedHourPart}", TotalDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedMinutePart}", TotalDurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DurationWorkedHourPart}", DurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DurationWorkedMinutePart}", DurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DailyTotalDurationWorkedHourPart}", DailyTotalDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DailyTotalDurationWorkedMinutePart}", DailyTotalDurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DailyDurationWorkedHourPart}", DailyDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DailyDurationWorkedMinutePart}", DailyDurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{TotalWeekOffPresentCount}", TotalWeekOffPresentCount.ToString());
                Formula = Formula.Replace("{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount.ToString());
                Formula = Formula.Replace("{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount.ToString());
                Formula = Formula.Replace("{OverTime}", HourMins);
                Formula = Formula.Replace("{ComplinFreeOverTime}", ComplinFreeOverTime.ToString());
                Formula = Formula.Replace("{OTProductionIncentive}", OTProductionIncentive.ToString());
                writelog(" TotalAbsentDays-" + TotalAbsentCount + " TotalPresentDays-" + TotalPresentCount + " TotalPenaltyCount-" + TotalPenaltyCount + " SalaryCalendayDays-" + SalaryCalendarDays + " TotalLeaveCount-" + TotalLeaveCount + " TotalLOPLeaveCount-" + TotalLOPLeaveCount + " TotalWeekOffCount-" + TotalWeekOffCount + " TotalSalaryCalendarDays-" + SalaryCalendayDays + " TotalPaidHolidaysCount-" + TotalPaidHolidaysCount + " TotalWeekOffPresentCount-" + TotalWeekOffPresentCount + " TotalWeekOffPresentCount-" + TotalHolidayGroupHolidayCount + " TotalWeekOffWithoutPresentCount-" + TotalWeekOffWithoutPresentCount + " TotalPresentWithoutWOPCount-" + TotalPresentWithoutWOPCount + " TotalPaidHolidaysWithPresentCount-" + TotalPaidHolidaysWithPresentCount + " TotalPaidHolidaysWithoutPresentCount-" + TotalPaidHolidaysWithoutPresentCount);

                // Component{Name} placeholders take this employee's fixed earning amounts for the
                // month, matched by salary head name. A placeholder with no matching head stays in
                // the text as it is.
                if (Formula.Contains("Component{"))
                {
                    SQL = "select SalaryHeadAmount,SalaryHeadName,proll_SalaryHeads.SalaryHeadId from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails inner join proll_SalaryHeads on PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails.SalaryHeadId=proll_SalaryHeads.SalaryHeadId where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "#";
                    DataTable dt = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQL, "", dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        string ColumnName = "Component{" + dr["SalaryHeadName"].ToString() + "}";
                        decimal SalaryHeadAmt = Convert.ToDecimal(dr["SalaryHeadAmount"]);
                        Formula = Formula.Replace(ColumnName, SalaryHeadAmt.ToString());

                    }
                }
                writelog("SalaryCalendarDays Formula-" + Formula);
                // NCalc evaluates the filled text. For example, "30 - 4" from
                // {TotalSalaryCalendarDays} and {ShiftRosterWeeklyOff} gives 26 calendar days.
                Expression expression = new Expression(Formula);
                object objresult = expression.Evaluate();
                SalaryCalendayDays = PayDaysSalaryCalendarDays = Convert.ToDecimal(objresult);
            }
            // The pay-days formula runs only without a saved override. Its result replaces PayDays
            // and DBPayDays with no clamp. It reads {ActualSalaryCalendarDays} after the calendar
            // formula has already changed SalaryCalendayDays.
            if (SalaryStructure_FormulaId > 0 && DayExist == 0)
            {
                FormulaManagement ObjFormulaManagement = new FormulaManagement(_tenantDbContext, objSessionSystemUser);
                Models.Formula FormulaData = ObjFormulaManagement.GetFormulaDetails(SalaryStructure_FormulaId);
                string Formula = FormulaData.Expression;
                if (Formula.Contains("TotalHolidayGroupHolidayCount"))
                    TotalHolidayGroupHolidayCount = GetAssignedHolidaysBetweenDate(EmployeeId, FromDate, ToDate, ShiftRotationMasterId);
                Formula = Formula.Replace("{TotalAbsentDays}", TotalAbsentCount.ToString());
                Formula = Formula.Replace("{TotalPresentDays}", TotalPresentCount.ToString());
                Formula = Formula.Replace("{TotalPenaltyDays}", TotalPenaltyCount.ToString());
                Formula = Formula.Replace("{TotalSalaryCalendarDays}", SalaryCalendarDays.ToString());
                Formula = Formula.Replace("{ShiftRosterWeeklyOff}", ShiftRosterWeeklyOff.ToString());
                Formula = Formula.Replace("{ShiftRosterWeeklyOffSalaryCalendayDays}", ShiftRosterWeeklyOffSalaryCalendayDays.ToString());
                Formula = Formula.Replace("{TotalPaidLeaveTaken}", TotalLeaveCount.ToString());
                Formula = Formula.Replace("{TotalLOPLeaveTaken}", TotalLOPLeaveCount.ToString());
                Formula = Formula.Replace("{ActualSalaryCalendarDays}", SalaryCalendayDays.ToString());
                Formula = Formula.Replace("{TotalLateByMins}", TotalLateByMins.ToString());
                Formula = Formula.Replace("{TotalEarlyByMins}", TotalEarlyByMins.ToString());
                Formula = Formula.Replace("{TotalWeekOffwithoutPaidLeaveCount}", TotalWeekOffwithoutPaidLeaveCount.ToString());
                Formula = Formula.Replace("{TotalHolidayWithoutPaidLeaveCount}", TotalHolidayWithoutPaidLeaveCount.ToString());
                Formula = Formula.Replace("{TotalLateCountAfterGraceTime}", TotalLateCountAfterGraceTime.ToString());
                // Here {TotalLateCount} is filled with TotalLateCountAfterGraceTime, while the
                // calendar formula uses TotalLateCount.
                Formula = Formula.Replace("{TotalLateCount}", TotalLateCountAfterGraceTime.ToString());
                Formula = Formula.Replace("{TotalMissedPunchCount}", TotalMissedPunchCount.ToString());
                Formula = Formula.Replace("{TotalWeekOffCount}", TotalWeekOffCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
                Formula = Formula.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                Formula = Formula.Replace("{TotalHolidayGroupHolidayCountSalaryCalendar}", TotalHolidayGroupHolidayCountSalaryCalendar.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysCount}", TotalPaidHolidaysCount.ToString());
                Formula = Formula.Replace("{TotalHolidayGroupHolidayCount}", TotalHolidayGroupHolidayCount.ToString());
                Formula = Formula.Replace("{TotalWeekOffPresentCount}", TotalWeekOffPresentCount.ToString());
                Formula = Formula.Replace("{TotalWeekOffWithoutPresentCount}", TotalWeekOffWithoutPresentCount.ToString());
                Formula = Formula.Replace("{TotalPresentWithoutWOPCount}", TotalPresentWithoutWOPCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysWithPresentCount}", TotalPaidHolidaysWithPresentCount.ToString());
                Formula = Formula.Replace("{TotalPaidHolidaysWithoutPresentCount}", TotalPaidHolidaysWithoutPresentCount.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedHours}", TotalDurationWorkedHours.ToString());
                Formula = Formula.Replace("{DurationWorkedHours}", DurationWorkedHours.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedHourPart}", TotalDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{TotalDurationWorkedMinutePart}", TotalDurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DurationWorkedHourPart}", DurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DurationWorkedMinutePart}", DurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DailyTotalDurationWorkedHourPart}", DailyTotalDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DailyTotalDurationWorkedMinutePart}", DailyTotalDurationWorkedMinutePart.ToString());
                Formula = Formula.Replace("{DailyDurationWorkedHourPart}", DailyDurationWorkedHourPart.ToString());
                Formula = Formula.Replace("{DailyDurationWorkedMinutePart}", DailyDurationWorkedMinutePart.ToString());

                // Employee attributes go in as quoted NCalc string literals after
                // EscapeExpressionLiteral, so formulas can compare them, for example against a
                // grade name.
                Formula = Formula.Replace("EmpDetails{Grade}", "\'" + EmployeeManagement.EscapeExpressionLiteral(Grade.ToString()) + "\'");
                Formula = Formula.Replace("EmpDetails{Team}", "\'" + EmployeeManagement.EscapeExpressionLiteral(Team.ToString()) + "\'");
                Formula = Formula.Replace("EmpDetails{Designation}", "\'" + EmployeeManagement.EscapeExpressionLiteral(Designation.ToString()) + "\'");
                Formula = Formula.Replace("EmpDetails{EmployementType}", "\'" + EmployeeManagement.EscapeExpressionLiteral(EmployementType.ToString()) + "\'");

                Formula = Formula.Replace("{OverTime}", HourMins);
                Formula = Formula.Replace("{ComplinFreeOverTime}", ComplinFreeOverTime.ToString());
                Formula = Formula.Replace("{OTProductionIncentive}", OTProductionIncentive.ToString());

                writelog(" TotalAbsentDays-" + TotalAbsentCount + " TotalPresentDays-" + TotalPresentCount + " TotalPenaltyCount-" + TotalPenaltyCount + " SalaryCalendayDays-" + SalaryCalendarDays + " TotalLeaveCount-" + TotalLeaveCount + " TotalLOPLeaveCount-" + TotalLOPLeaveCount + " TotalWeekOffCount-" + TotalWeekOffCount + " TotalPaidHolidaysCount-" + TotalPaidHolidaysCount + " TotalWeekOffPresentCount-" + TotalWeekOffPresentCount + " TotalHolidayGroupHolidayCount-" + TotalHolidayGroupHolidayCount + " TotalWeekOffWithoutPresentCount-" + TotalWeekOffWithoutPresentCount + " TotalPresentWithoutWOPCount-" + TotalPresentWithoutWOPCount + " TotalPaidHolidaysWithPresentCount-" + TotalPaidHolidaysWithPresentCount + " TotalPaidHolidaysWithoutPresentCount-" + TotalPaidHolidaysWithoutPresentCount + " TotalWeekOffwithoutPaidLeaveCount-" + TotalWeekOffwithoutPaidLeaveCount + " TotalHolidayWithoutPaidLeaveCount-" + TotalHolidayWithoutPaidLeaveCount + " TotalLateCountAfterGraceTime-" + TotalLateCountAfterGraceTime + " TotalMissedPunchCount - " + TotalMissedPunchCount);

                // Component amounts are looked up one salary head at a time, for the heads of this
                // salary structure only. Each one costs a scalar query.
                if (Formula.Contains("Component{"))
                {
                    SQL = "Select Proll_SalaryHeads.SalaryHeadId,SalaryHeadName from PRoll_SalaryStructureHeads inner join Proll_SalaryHeads on PRoll_SalaryStructureHeads.SalaryHeadId=Proll_SalaryHeads.SalaryHeadId where SalaryStructureId=" + SalaryStructureId;
                    DataTable dt = new DataTable();
                    SmartOfficePayroll_FillDataTable(SQL, "", dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        string ColumnName = "Component{" + dr["SalaryHeadName"].ToString() + "}";
                        string SalaryHeadId = dr["SalaryHeadId"].ToString();
                        SQL = "select SalaryHeadAmount from PRoll_EmployeeTheoriticalFixedEarningSalaryRateDetails where EmployeeId=" + EmployeeId + " and SalaryMonthYear=#" + SalaryMonthYear + "# and SalaryHeadId=" + SalaryHeadId;
                        decimal SalaryHeadAmt = SmartOfficePayroll_ExecuteScalarDecimal(SQL, "");
                        Formula = Formula.Replace(ColumnName, SalaryHeadAmt.ToString());

                    }
                }
                writelog("PayDays Formula-" + Formula);
                Expression expression = new Expression(Formula);
                object objresult = expression.Evaluate();
                PayDays = DBPayDays = Convert.ToDecimal(objresult);
            }

            // Builds hour:minute text with no zero padding. For example, 1505 minutes gives
            // "25:5".
            Duration = DurationWorkedHourPart + ":" + DurationWorkedMinutePart;
            TotalDuration = TotalDurationWorkedHourPart + ":" + TotalDurationWorkedMinutePart;
            // Without an override, every row for the month is deleted and a full row is inserted,
            // so a rerun replaces the earlier figures.
            if (DayExist == 0)
            {
                SQL = "delete from PRoll_EmployeeActualPresentDays where EmployeeId=" + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonthYear + "# and #" + SalaryMonthEndDay + "#";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
                // The column list and the value list must stay in the same order. IsOverrideValue
                // is joined in as a bool, and several counts are written as quoted text.
                SQL = "Insert into PRoll_EmployeeActualPresentDays(ActualSalaryCalendarDays,EmployeeId,SalaryMonthYear,SalaryPayDays,PresentDays,SalaryCalendarDays,AbsentDays,IsOverrideValue,TotalLOPLeaveCount,HourMins,TotalPaidLeaveTaken,TotalLateByMins,TotalEarlyByMins,TotalNonPayDays,PenaltyDays,TotalPaidHolidaysCount,TotalWeekOffPresentCount,TotalWeekOffWithoutPresentCount,CLCount,SLCount,PLCount,OtherLeaveCount,TotalPaidHolidaysWithPresentCount,TotalPaidHolidaysWithoutPresentCount,TotalOTMins,TotalOTDays,ActualPayDays,CoffCount,RHOCount,Duration,TotalDuration,PLBalance,CLBalance,SLBalance,OtherLeaveBalance,CoffBalance,RHOBalance,GrossSalary,CTC)values("
                    + ActualSalaryCalendarDays + ", " + EmployeeId + ",#" + SalaryMonthYear + "#," + DBPayDays + "," + TotalPresentCount + "," + SalaryCalendayDays + "," + TotalAbsentCount + "," + IsOverrideValue + "," + TotalLOPLeaveCount + ",'" + HourMins + "','" + TotalLeaveCount + "','" + TotalLateByMins + "','" + TotalEarlyByMins + "','" + ExtraEmployeeDays + "','" + TotalPenaltyCount + "','" + TotalPaidHolidaysCount + "','" + TotalWeekOffPresentCount + "','" + TotalWeekOffWithoutPresentCount + "','" + CLCount + "','" + SLCount + "','" + PLCount + "','" + OtherLeaveCount + "','" + TotalPaidHolidaysWithPresentCount + "','" + TotalPaidHolidaysWithoutPresentCount + "'," + TotalOTCount + "," + TotalOTDays + "," + ActualPayDays + "," + CoffCount + "," + RHOCount + ",'" + Duration + "','" + TotalDuration + "'," + PLBalance + "," + CLBalance + "," + SLBalance + "," + OtherLeaveBalance + "," + CoffBalance + "," + RHOBalance + "," + GrossSalary + "," + CTC + ")";
                SmartOfficePayroll_ExecuteNonQuery(SQL, "");
            }
            else
            {
                // With an override, the calendar, balance, salary and duration columns are always
                // refreshed. The other columns are changed only when their own override flag is
                // clear.
                string UpdateSQL = "Update  PRoll_EmployeeActualPresentDays set SalaryCalendarDays=" + SalaryCalendayDays + ",TotalLateByMins=" + TotalLateByMins + ",TotalEarlyByMins=" + TotalEarlyByMins + ",ActualPayDays=" + ActualPayDays + ",CoffCount=" + CoffCount + ",ActualSalaryCalendarDays=" + ActualSalaryCalendarDays + ",PLBalance=" + PLBalance + ",CLBalance=" + CLBalance + ",SLBalance=" + SLBalance + ",GrossSalary=" + GrossSalary + ",CTC=" + CTC + ",OtherLeaveBalance=" + OtherLeaveBalance + ",CoffBalance=" + CoffBalance + ",RHOBalance=" + RHOBalance + ",RHOCount=" + RHOCount + ",Duration='" + Duration + "',TotalDuration='" + TotalDuration + "'";
                string DateBetween = "EmployeeId = " + EmployeeId + " and SalaryMonthYear between  #" + SalaryMonthYear + "# and #" + SalaryMonthEndDay + "#";
                SQL = "Select * from PRoll_EmployeeActualPresentDays where " + DateBetween;
                // Flags are read from the first row in the month range, but the update applies to
                // every row in that range.
                DataTable dt = SmartOfficePayroll_ReturnDataTable(SQL, "");
                if (dt.Rows.Count > 0)
                {
                    // A NULL flag counts as 0, so that column gets the new value.
                    int IsOverridePresentDays = dt.Rows[0]["IsOverridePresentDays"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverridePresentDays"]) : 0;
                    int IsOverrideAbsentDays = dt.Rows[0]["IsOverrideAbsentDays"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideAbsentDays"]) : 0;
                    int IsOverrideTotalLOPLeaveCount = dt.Rows[0]["IsOverrideTotalLOPLeaveCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalLOPLeaveCount"]) : 0;
                    int IsOverrideHourMins = dt.Rows[0]["IsOverrideHourMins"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideHourMins"]) : 0;
                    int IsOverrideTotalPaidLeaveTaken = dt.Rows[0]["IsOverrideTotalPaidLeaveTaken"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalPaidLeaveTaken"]) : 0;
                    int IsOverrideTotalLateByMins = dt.Rows[0]["IsOverrideTotalLateByMins"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalLateByMins"]) : 0;
                    int IsOverrideTotalEarlyByMins = dt.Rows[0]["IsOverrideTotalEarlyByMins"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalEarlyByMins"]) : 0;
                    int IsOverrideTotalNonPayDays = dt.Rows[0]["IsOverrideTotalNonPayDays"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalNonPayDays"]) : 0;
                    int IsOverrideTotalPaidHolidaysCount = dt.Rows[0]["IsOverrideTotalPaidHolidaysCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalPaidHolidaysCount"]) : 0;
                    int IsOverrideTotalWeekOffPresentCount = dt.Rows[0]["IsOverrideTotalWeekOffPresentCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalWeekOffPresentCount"]) : 0;
                    int IsOverrideTotalWeekOffWithoutPresentCount = dt.Rows[0]["IsOverrideTotalWeekOffWithoutPresentCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalWeekOffWithoutPresentCount"]) : 0;
                    int IsOverrideCLCount = dt.Rows[0]["IsOverrideCLCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideCLCount"]) : 0;
                    int IsOverrideSLCount = dt.Rows[0]["IsOverrideSLCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideSLCount"]) : 0;
                    int IsOverridePLCount = dt.Rows[0]["IsOverridePLCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverridePLCount"]) : 0;
                    int IsOverrideOtherLeaveCount = dt.Rows[0]["IsOverrideOtherLeaveCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideOtherLeaveCount"]) : 0;
                    int IsOverrideTotalPaidHolidaysWithPresentCount = dt.Rows[0]["IsOverrideTotalPaidHolidaysWithPresentCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalPaidHolidaysWithPresentCount"]) : 0;
                    int IsOverrideTotalPaidHolidaysWithoutPresentCount = dt.Rows[0]["IsOverrideTotalPaidHolidaysWithoutPresentCount"] != DBNull.Value ? Convert.ToInt16(dt.Rows[0]["IsOverrideTotalPaidHolidaysWithoutPresentCount"]) : 0;
                    if (IsOverridePresentDays == 0) UpdateSQL += ",PresentDays=" + TotalPresentCount;
                    if (IsOverrideAbsentDays == 0) UpdateSQL += ",AbsentDays=" + TotalAbsentCount;
                    if (IsOverrideTotalLOPLeaveCount == 0) UpdateSQL += ",TotalLOPLeaveCount=" + TotalLOPLeaveCount;
                    // One flag guards all three overtime columns together: HourMins, TotalOTMins
                    // and TotalOTDays.
                    if (IsOverrideHourMins == 0) UpdateSQL += ",HourMins=" + HourMins + ",TotalOTMins=" + TotalOTCount + ",TotalOTDays=" + TotalOTDays;
                    if (IsOverrideTotalPaidLeaveTaken == 0) UpdateSQL += ",TotalPaidLeaveTaken=" + TotalLeaveCount;
                    if (IsOverrideTotalNonPayDays == 0) UpdateSQL += ",TotalNonPayDays=" + ExtraEmployeeDays;
                    if (IsOverrideTotalPaidHolidaysCount == 0) UpdateSQL += ",TotalPaidHolidaysCount=" + TotalPaidHolidaysCount;
                    if (IsOverrideTotalWeekOffPresentCount == 0) UpdateSQL += ",TotalWeekOffPresentCount=" + TotalWeekOffPresentCount;
                    if (IsOverrideTotalWeekOffWithoutPresentCount == 0) UpdateSQL += ",TotalWeekOffWithoutPresentCount=" + TotalWeekOffWithoutPresentCount;
                    if (IsOverrideCLCount == 0) UpdateSQL += ",CLCount=" + CLCount;
                    if (IsOverrideSLCount == 0) UpdateSQL += ",SLCount=" + SLCount;
                    if (IsOverridePLCount == 0) UpdateSQL += ",PLCount=" + PLCount;
                    if (IsOverrideOtherLeaveCount == 0) UpdateSQL += ",OtherLeaveCount=" + OtherLeaveCount;
                    if (IsOverrideTotalPaidHolidaysWithPresentCount == 0) UpdateSQL += ",TotalPaidHolidaysWithPresentCount=" + TotalPaidHolidaysWithPresentCount;
                    if (IsOverrideTotalPaidHolidaysWithoutPresentCount == 0) UpdateSQL += ",TotalPaidHolidaysWithoutPresentCount=" + TotalPaidHolidaysWithoutPresentCount;

                    // SalaryPayDays and IsOverrideValue are never in the update, so the overridden
                    // pay days stay as they are.
                    UpdateSQL += " where " + DateBetween;
                    SmartOfficePayroll_ExecuteNonQuery(UpdateSQL, "");
                }
            }

            // SalaryCalendayDays returns to the uncut calendar days, or to the calendar formula
            // result when one ran, for callers that read the shared field after this method.
            SalaryCalendayDays = PayDaysSalaryCalendarDays;
        }
    }
}
