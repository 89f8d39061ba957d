/*
 * Works out, for one employee and one date, a status string or the late and early totals that
 * decide repeated-lateness punishments. On SQL Server the reads go to rows already held in
 * Employee_AttendanceLogsDetailsForContinuousLate or Employee_AttendanceLogsDetails; otherwise a
 * status query runs through eTime_FillDataTable. The late/early counter first finds where the
 * current lock-day period begins, from App_MasterSettings_AttendanceLockOn. If a punishment was
 * already applied after that start, counting restarts from that day, so each count only covers
 * days since the last punishment. Results go into class fields such as LateByCount, EarlyByCount,
 * LateByMonthMins, EarlyByMonthMins and the IsAlreadyContinuous flags, which callers read after
 * the call.
 */
using eTimeMate;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using eTimeMate_Library.ClassObj;


namespace eTimeMate_Library.Data_Access_Layler
{
    public partial class CalculateAttendance: DatabaseGlobal, IDisposable
    {
        /// <summary>
        /// Returns "StatusCode$FullLeave$Present$Absent$LeaveStatus" for the employee's row on
        /// AttendanceDate, or an empty string when no row exists or any step throws. With
        /// CheckPrefixSuffix "Suffix", a suffix holiday absence takes the status of the next
        /// working day instead.
        /// </summary>
        public string GetEmployeeStatusDateWiseWithLeave(int EmployeeId, string AttendanceDate, string CheckPrefixSuffix, string CloudAccountName)
        {
            // SQL Server reads rows already loaded in memory instead of running a query, so that
            // table must be filled before this call.
            if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server") return GetEmployeeStatusDateWiseWithLeave_SQL(EmployeeId, AttendanceDate, CheckPrefixSuffix, CloudAccountName);

            string Status = "";

            try
            {
                DateTime DtAttendanceDate2 = Convert.ToDateTime(AttendanceDate);
                string TableName = "AttendanceLogs";
                // When attendance is split per month, the table name carries the unpadded month
                // and year, e.g. March 2024 gives AttendanceLogs_3_2024.
                if (!App_MasterSettings_IsSingleAttTable)
                {
                    TableName = "AttendanceLogs_" + DtAttendanceDate2.Month.ToString() + "_" + DtAttendanceDate2.Year.ToString();
                }

                // Dates are wrapped in # delimiters, the date literal form of this non-SQL Server
                // query path.
                string SQL = "Select StatusCode,IsOnLeave,Present,Absent,LeaveStatus,detailedstatus from " + TableName + " where EmployeeId=" + EmployeeId.ToString() + " and AttendanceDate = #" + DtAttendanceDate2.ToString("yyyy-MM-dd") + "#";
                DataTable varDt = new DataTable();
                eTime_FillDataTable(SQL, "", varDt, CloudAccountName);

                // With no row Status stays empty, which callers get back as the "no status"
                // result.
                if (varDt.Rows.Count > 0)
                {
                    string StatusCode = varDt.Rows[0]["StatusCode"].ToString();
                    bool IsOnLeave = Convert.ToBoolean(varDt.Rows[0]["IsOnLeave"]);
                    double Present = Convert.ToDouble(varDt.Rows[0]["Present"]);
                    double Absent = Convert.ToDouble(varDt.Rows[0]["Absent"]);
                    double LeaveStatus = Convert.ToDouble(varDt.Rows[0]["LeaveStatus"]);
                    string detailedstatuscode = Convert.ToString(varDt.Rows[0]["detailedstatus"]);

                    StatusCode = GetMainStatusCode(StatusCode);
                    // FullLeave is "true" only when IsOnLeave is set and LeaveStatus is exactly 1;
                    // a LeaveStatus of 0.5 with IsOnLeave still gives "false".
                    string FullLeave = "false";
                    if (IsOnLeave == true)
                    {
                        if (LeaveStatus == 1)
                        {
                            FullLeave = "true";
                        }
                    }
                    // Fields are joined with "$" in a fixed order that callers split on; a
                    // full-day leave row with Present 0 and Absent 0 gives the main code followed
                    // by "$true$0$0$1".
                    Status = StatusCode + "$" + FullLeave + "$" + Present + "$" + Absent + "$" + LeaveStatus;

                    // The walk forward runs only for a "Suffix" request on a day whose detailed
                    // status is "Suffix Holiday Absent" with Absent exactly 1.
                    if (CheckPrefixSuffix == "Suffix" && detailedstatuscode == "Suffix Holiday Absent" && Absent == 1)
                    {
                        while (true)
                        {
                            // Each pass reads the day after DtAttendanceDate2 from the same
                            // TableName picked for the starting date, so in per-month tables a
                            // walk past month end finds no row and stops.
                            SQL = "Select StatusCode,IsOnLeave,Present,Absent,LeaveStatus,WeeklyOff,Holiday,detailedstatus from " + TableName + " where EmployeeId=" + EmployeeId.ToString() + " and AttendanceDate = #" + DtAttendanceDate2.AddDays(1).ToString("yyyy-MM-dd") + "#"; ;
                            varDt = new DataTable();
                            eTime_FillDataTable(SQL, "", varDt, CloudAccountName);

                            if (varDt.Rows.Count > 0)
                            {
                                int WeeklyOff = Convert.ToInt16(varDt.Rows[0]["WeeklyOff"]);
                                int Holiday = Convert.ToInt16(varDt.Rows[0]["Holiday"]);

                                // The first following day that is neither a weekly off nor a
                                // holiday replaces Status, and the loop ends there.
                                if (WeeklyOff != 1 && Holiday != 1)
                                {
                                    StatusCode = varDt.Rows[0]["StatusCode"].ToString();
                                    IsOnLeave = Convert.ToBoolean(varDt.Rows[0]["IsOnLeave"]);
                                    Present = Convert.ToDouble(varDt.Rows[0]["Present"]);
                                    Absent = Convert.ToDouble(varDt.Rows[0]["Absent"]);
                                    LeaveStatus = Convert.ToDouble(varDt.Rows[0]["LeaveStatus"]);
                                    detailedstatuscode = Convert.ToString(varDt.Rows[0]["detailedstatus"]);

                                    StatusCode = GetMainStatusCode(StatusCode);
                                    FullLeave = (IsOnLeave == true && LeaveStatus == 1) ? "true" : "false";
                                    Status = StatusCode + "$" + FullLeave + "$" + Present + "$" + Absent + "$" + LeaveStatus;

                                    break;
                                }
                                else
                                {
                                    // A weekly off or holiday day is skipped by moving the base
                                    // date one day, so the next pass reads the day after it.
                                    DtAttendanceDate2 = DtAttendanceDate2.AddDays(1);
                                }
                            }
                            else
                            {
                                // With no row for the next day the loop stops and Status keeps the
                                // starting day's value.
                                break;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {

            }
            // Errors are caught above, so this returns whatever Status held when the failure
            // happened, usually the empty string.
            return Status;
        }

        /// <summary>
        /// Reads only the in-memory continuous-late rows, which must already hold this employee's
        /// logs. The filter drops weekly offs and holidays, so such a date returns an empty string,
        /// and there is no walk to the next working day.
        /// </summary>
        public string GetEmployeeStatusDateWiseWithLeave_SQL(int EmployeeId, string AttendanceDate, string CheckPrefixSuffix, string CloudAccountName)
        {
            // AttendanceDate goes into the DataTable filter as a quoted string, so it must be in a
            // form the filter can compare with the AttendanceDate column.
            string Filter = "WeeklyOff<>1 and Holiday<>1 and AttendanceDate = '" + AttendanceDate + "'";
            DataRow dr = Employee_AttendanceLogsDetailsForContinuousLate.Select(Filter).FirstOrDefault();

            string Status = "";
            if (dr != null)
            {
                string StatusCode = dr["StatusCode"].ToString();
                bool IsOnLeave = Convert.ToBoolean(dr["IsOnLeave"]);
                double Present = Convert.ToDouble(dr["Present"]);
                double Absent = Convert.ToDouble(dr["Absent"]);
                double LeaveStatus = Convert.ToDouble(dr["LeaveStatus"]);
                string detailedstatuscode = Convert.ToString(dr["detailedstatus"]);

                StatusCode = GetMainStatusCode(StatusCode);
                string FullLeave = "false";
                if (IsOnLeave == true)
                {
                    if (LeaveStatus == 1)
                    {
                        FullLeave = "true";
                    }
                }
                Status = StatusCode + "$" + FullLeave + "$" + Present + "$" + Absent + "$" + LeaveStatus;
            }

            return Status;
        }

        /// <summary>
        /// Looks up only Employee_AttendanceLogsDetails and returns the raw StatusCode, without the
        /// GetMainStatusCode step, or an empty string when no row matches the date.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            DataRow dr = Employee_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'").FirstOrDefault();

            string Status = "";
            if (dr != null)
            {
                Status = dr["StatusCode"].ToString();
            }

            return Status;
        }

        /// <summary>
        /// Returns the start of the lock-day period holding AttendanceDate as an unpadded
        /// "year-month-day" string. With lock day 25, "2024-03-10" gives "2024-2-25", "2024-03-26"
        /// gives "2024-3-25", and "2024-01-10" gives "2023-12-25".
        /// </summary>
        public string GetMonthBeginDateAsPerAttendanceLockon(string AttendanceDate)
        {
            int BeginMonth = Convert.ToDateTime(AttendanceDate).Month;
            int DayBegin = 1;
            // A date before the lock day belongs to the period that began in the previous month;
            // January rolls back to month 12.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                DayBegin = App_MasterSettings_AttendanceLockOn;
                if (BeginMonth == 1)
                {
                    BeginMonth = 12;
                }
                else
                {
                    BeginMonth = BeginMonth - 1;
                }
            }
            else
            {
                DayBegin = App_MasterSettings_AttendanceLockOn;
            }

            string AttFromDateTemp = "";
            // The day is clamped to the length of the start month, so lock day 31 with a start
            // month of February 2024 gives day 29.
            DayBegin = Math.Min(DayBegin, DateTime.DaysInMonth(Convert.ToDateTime(AttendanceDate).Year, BeginMonth));
            AttFromDateTemp = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + BeginMonth.ToString() + "-" + DayBegin.ToString();
            if (BeginMonth == 0)
            {
                AttFromDateTemp = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12.ToString() + "-" + DayBegin.ToString();
            }
            // A January date before the lock day starts in December, so the year is cut by one
            // here.
            if (Convert.ToDateTime(AttendanceDate).Month == 1)
            {
                if (Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
                {
                    AttFromDateTemp = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + BeginMonth.ToString() + "-" + DayBegin.ToString();
                }
            }
            return AttFromDateTemp;
        }

        /// <summary>
        /// Returns the latest AttendanceDate among the in-memory rows matching FilterExpression, or
        /// 1900-01-01 when none match; callers check Year != 1900 to tell "not found". The date
        /// range comes only from the filter text.
        /// </summary>
        public DateTime GetAttendanceDateForLastMarkContinuosLateEarly(DateTime FromDate, DateTime ToDate, string FilterExpression, string CloudAccountName)
        {
            // The filter is written in query style, so # is turned into quotes and the ORDER BY
            // text removed, since DataTable.Select takes its sort as a separate argument.
            DataRow dr = Employee_AttendanceLogsDetailsForContinuousLate.Select(FilterExpression.Replace("#", "'").Replace("order by AttendanceDate desc", ""), "AttendanceDate DESC").FirstOrDefault();

            DateTime dtAttendanceDate = Convert.ToDateTime("1900-01-01");

            if (dr != null)
            {
                dtAttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]);
            }
            return dtAttendanceDate;
        }

        /// <summary>
        /// Counts the in-memory rows matching FilterExpression after # is turned into quotes; the
        /// range comes only from the filter text.
        /// </summary>
        public int GetCountForLateEarly(DateTime FromDate, DateTime ToDate, string FilterExpression, string CloudAccountName)
        {
            return Employee_AttendanceLogsDetailsForContinuousLate.Select(FilterExpression.Replace("#", "'")).Length;
        }

        /// <summary>
        /// Returns the start of the lock-day period as "yyyy-MM-dd", clamping the day to the month
        /// length. Lock day 25 and "2024-01-10" give "2023-12-25"; lock day 31 and "2024-03-05"
        /// give "2024-02-29".
        /// </summary>
        public string GetFromDateAndToDateForContinuousLateEarly(string attCalculationFromDate)
        {
            DateTime selectedDate = Convert.ToDateTime(attCalculationFromDate);
            int attendanceLockDay = App_MasterSettings_AttendanceLockOn;

            int year = selectedDate.Year;
            int month = selectedDate.Month;

            // Before the lock day the period began last month; January steps back to December of
            // the previous year.
            if (attendanceLockDay > selectedDate.Day)
            {
                month--;

                if (month == 0)
                {
                    month = 12;
                    year--;
                }
            }

            // Clamping keeps the DateTime constructor from throwing when the lock day is past the
            // end of a short month.
            int daysInMonth = DateTime.DaysInMonth(year, month);
            int validLockDay = Math.Min(attendanceLockDay, daysInMonth);

            DateTime monthBeginDate = new DateTime(year, month, validLockDay);
            return monthBeginDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Fills the class's late and early counters and minute totals for AttendanceDate from the
        /// in-memory continuous-late rows. Day counts cover the period start up to yesterday; today
        /// is added through objAttendanceLogs when the settings ask for it.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(ProcessAttLogs objAttendanceLogs, int EmployeeId, string AttendanceDate, string CloudAccountName)
        {
            // All four already-punished flags start false on every call, so values from the
            // previous employee or date never carry over.
            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;

            IsAlreadyContinuousLatePunishedMins = false;
            IsAlreadyContinuousEarlyPunishedMins = false;

            // Same period-start logic as GetMonthBeginDateAsPerAttendanceLockon: with lock day 25
            // and "2024-03-10", BeginMonth becomes 2 and DayBegin 25.
            int BeginMonth = Convert.ToDateTime(AttendanceDate).Month;
            int DayBegin = 1;

            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                DayBegin = App_MasterSettings_AttendanceLockOn;
                if (BeginMonth == 1)
                {
                    BeginMonth = 12;
                }
                else
                {
                    BeginMonth = BeginMonth - 1;
                }
            }
            else
            {
                DayBegin = App_MasterSettings_AttendanceLockOn;
            }

            // The counting window ends the day before AttendanceDate; today's own lateness is
            // added separately below.
            DateTime dtPreviousDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);

            string AttFromDateTemp = "";

            // Forwarding to the next month moves the window start back one more month, e.g. from
            // "2024-2-25" to "2024-1-25"; a start month of 1 becomes 0 and is handled below.
            if (App_Category_IsForwardContiLateNextMonth)
            {
                BeginMonth -= 1;
            }

            // Month 0 is read as December for the day clamp, so DaysInMonth never gets an invalid
            // month.
            DayBegin = Math.Min(DayBegin, DateTime.DaysInMonth(Convert.ToDateTime(AttendanceDate).Year, BeginMonth == 0 ? 12 : BeginMonth));
            AttFromDateTemp = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + BeginMonth.ToString() + "-" + DayBegin.ToString();
            // Month 0 after forwarding means December of the previous year.
            if (BeginMonth == 0)
            {
                AttFromDateTemp = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + 12.ToString() + "-" + DayBegin.ToString();
            }
            // A January date before the lock day takes the previous year with whatever BeginMonth
            // was set above, 12 or 11 after forwarding.
            if (Convert.ToDateTime(AttendanceDate).Month == 1)
            {
                if (Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
                {
                    AttFromDateTemp = (Convert.ToDateTime(AttendanceDate).Year - 1).ToString() + "-" + BeginMonth.ToString() + "-" + DayBegin.ToString();
                }
            }

            // Counting late days runs only when deduction by late days is on and either marking or
            // leave deduction is chosen.
            if (App_Category_IsDeductCon_Le_Ab_LateByDays)
            {
                if (App_Category_IsMark || App_Category_IsDeductContiLateLeave)
                {
                    // Finds the most recent day in the window already given a continuous-late
                    // punishment code.
                    string Filter = " AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','¾PCL','ACL','L_CL') order by AttendanceDate desc";

                    var dtEarlyPunishMarkDate = GetAttendanceDateForLastMarkContinuosLateEarly(Convert.ToDateTime(AttFromDateTemp), dtPreviousDate, Filter, CloudAccountName);

                    // A found punishment sets IsAlreadyContinuousLatePunished; the counting start
                    // moves only when that day is after the current start.
                    if (dtEarlyPunishMarkDate.Year != 1900)
                    {
                        IsAlreadyContinuousLatePunished = true;
                        if (dtEarlyPunishMarkDate.Date > Convert.ToDateTime(AttFromDateTemp).Date)
                        {
                            AttFromDateTemp = dtEarlyPunishMarkDate.ToString("yyyy-MM-dd");

                            // With same-day punishment the punished day was itself counted, so the
                            // new count starts the day after it.
                            if (App_Category_IsDSameDayForCLate)
                            {
                                AttFromDateTemp = Convert.ToDateTime(AttFromDateTemp).AddDays(1).ToString("yyyy-MM-dd");
                            }
                        }
                    }

                    // Counts late days from the (possibly moved) start through yesterday, leaving
                    // out days whose detailed status is in the listed set.
                    Filter = "AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PS','½PLD','¾PLD','¼PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')";

                    LateByCount = GetCountForLateEarly(Convert.ToDateTime(AttFromDateTemp), dtPreviousDate, Filter, CloudAccountName);

                    // With same-day punishment today's lateness counts too, e.g. 2 late days since
                    // the last punishment plus late today gives 3.
                    if (objAttendanceLogs.LateAppearBy > 0 && App_Category_IsDSameDayForCLate)
                    {
                        LateByCount++;
                    }
                }
            }

            // Early-departure days are counted separately only when they are not merged with late
            // days.
            if (!App_Category_IsContiLateByWithEarlyBy)
            {

                if (App_Category_IsDeductCon_Le_Ab_EarlyByDays)
                {
                    if (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave)
                    {
                        // AttFromDateTemp still holds any start moved by the late block above, so
                        // this search begins from that date.
                        string Filter = "AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','¾PCL','ACL','L_CL') order by AttendanceDate desc";

                        var dtEarlyPunishMarkDate = GetAttendanceDateForLastMarkContinuosLateEarly(Convert.ToDateTime(AttFromDateTemp), dtPreviousDate, Filter, CloudAccountName);

                        if (dtEarlyPunishMarkDate.Year != 1900)
                        {
                            IsAlreadyContinuousEarlyPunished = true;
                            if (dtEarlyPunishMarkDate.Date > Convert.ToDateTime(AttFromDateTemp).Date)
                            {
                                AttFromDateTemp = dtEarlyPunishMarkDate.ToString("yyyy-MM-dd");
                            }
                            // Here the one-day step applies whenever a punished day is found, even
                            // when the start did not move.
                            if (App_Category_IsDSameDayForCLate)
                            {
                                AttFromDateTemp = Convert.ToDateTime(AttFromDateTemp).AddDays(1).ToString("yyyy-MM-dd");
                            }
                        }

                        // Counts early-departure days from the start through yesterday, leaving
                        // out the listed status codes.
                        Filter = "AttendanceDate >='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PE','½PLD','¾PLD','¼PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')";

                        EarlyByCount = GetCountForLateEarly(Convert.ToDateTime(AttFromDateTemp), dtPreviousDate, Filter, CloudAccountName);

                        // Today's early departure is added under the same same-day setting that
                        // controls late days.
                        if (objAttendanceLogs.EarlyDepartureBy > 0 && App_Category_IsDSameDayForCLate)
                        {
                            EarlyByCount++;
                        }
                    }
                }
            }
            else
            {
                // In merged mode early days are added onto LateByCount, so one counter holds both
                // kinds of day.
                if (!App_Category_IsDeduct_Le_Ab_EarlByMins)
                {
                    string Filter = " AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PE','½PS','½PLD','ALD','¾PLD','¼PLD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')";

                    // This adds to whatever LateByCount already holds, which is this call's late
                    // count when the late block ran.
                    LateByCount = LateByCount + GetCountForLateEarly(Convert.ToDateTime(AttFromDateTemp), dtPreviousDate, Filter, CloudAccountName);

                    if (objAttendanceLogs.EarlyDepartureBy > 0 && App_Category_IsDSameDayForCLate)
                    {
                        LateByCount++;
                    }
                }
            }

            // Unless repeat punishment is allowed, the already-punished flags are cleared so
            // callers treat the period as not yet punished.
            if (!App_Category_IsPerformSameConsecutiveLate)
            {
                IsAlreadyContinuousLatePunished = false;
            }

            if (!App_Category_IsPerformSameConsecutiveEarly)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }

            // The minute-based late total runs only for the monthly recurring type with deduction
            // by late minutes and a half-day or leave action chosen.
            if (App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_IsDeduct_Le_Ab_LateByMins)
            {
                if (App_Category_IsMarkHalfDay_LateBy || App_Category_IsDeductLateByLeave)
                {
                    // Both monthly minute totals are reset here, so the early block below starts
                    // from zero even if it does not run.
                    LateByMonthMins = 0.00;
                    EarlyByMonthMins = 0.00;
                    int previousLateByMints = 0;

                    // The minute window runs from the period start, in yyyy-MM-dd, up to but not
                    // including AttendanceDate.
                    AttFromDateTemp = GetFromDateAndToDateForContinuousLateEarly(AttendanceDate);
                    dtPreviousDate = Convert.ToDateTime(AttendanceDate);

                    // Finds the latest day in the window already punished for late minutes; the
                    // descending sort puts it at index 0.
                    string Filter = "AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<'" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PL','L_MIL','AL')";

                    var lstPunishedRow = Employee_AttendanceLogsDetailsForContinuousLate.Select(Filter, "AttendanceDate desc", DataViewRowState.CurrentRows);

                    if (lstPunishedRow.Length > 0)
                    {
                        IsAlreadyContinuousLatePunishedMins = true; //Already Late Considered in minutes - no more exception

                        // The LateByAdjustment on that punished day carries leftover minutes into
                        // the new total; a null counts as 0.
                        previousLateByMints = lstPunishedRow[0]["LateByAdjustment"] == DBNull.Value ? 0 : Convert.ToInt32(lstPunishedRow[0]["LateByAdjustment"]);
                        if ((DateTime)lstPunishedRow[0]["AttendanceDate"] > Convert.ToDateTime(AttFromDateTemp))
                        {
                            AttFromDateTemp = lstPunishedRow[0]["AttendanceDate"].ToString();
                        }
                    }
                    Filter = "AttendanceDate>='" + Convert.ToDateTime(AttFromDateTemp).ToString("yyyy-MM-dd") + "' and AttendanceDate<'" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PL','½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')";
                    // Once a punished day is found, the sum starts strictly after it so its
                    // minutes are not counted twice.
                    if (IsAlreadyContinuousLatePunishedMins)
                    {
                        Filter = "AttendanceDate>'" + Convert.ToDateTime(AttFromDateTemp).ToString("yyyy-MM-dd") + "' and AttendanceDate<'" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PL','½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A','A')";
                    }

                    lstPunishedRow = Employee_AttendanceLogsDetailsForContinuousLate.Select(Filter, "AttendanceDate desc", DataViewRowState.CurrentRows);

                    if (lstPunishedRow.Length > 0)
                    {
                        // Only minutes from rows with LateBy above zero are summed.
                        DataTable dtTemp = lstPunishedRow.CopyToDataTable();
                        foreach (var drTemp in dtTemp.Select("LateBy>0"))
                        {
                            LateByMonthMins = LateByMonthMins + Convert.ToDouble(drTemp["LateBy"]);
                        }
                        dtTemp.Dispose();
                    }

                    // Example: days late by 10, 15 and 20 minutes plus a carried adjustment of 5
                    // give 50.
                    LateByMonthMins = LateByMonthMins + previousLateByMints;

                    // Today's late minutes join the total only when today's TotalDuration is above
                    // App_Category_CalculateHalfForLessWorkDurationMins; 50 plus 12 late today
                    // gives 62.
                    if (objAttendanceLogs.TotalDuration > App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        LateByMonthMins = LateByMonthMins + objAttendanceLogs.LateAppearBy;
                    }

                    // When repeat punishment in minutes is allowed and a punishment already
                    // happened, any lateness today replaces the total with the configured half-day
                    // or leave minutes value.
                    if (IsAlreadyContinuousLatePunishedMins)
                    {
                        if (App_Category_IsPerformSameConsecutiveLateInMins)
                        {
                            if (objAttendanceLogs.LateAppearBy > 0)
                            {
                                if (App_Category_IsMarkHalfDay_LateBy)
                                {
                                    LateByMonthMins = App_Category_MarkHalfDay_LateByMins;
                                }
                                else if (App_Category_IsDeductLateByLeave)
                                {
                                    LateByMonthMins = App_Category_DeductLateByLeaveLateFor;
                                }
                            }
                        }
                    }

                }
            }

            // The early-minute total mirrors the late-minute block, for the monthly recurring type
            // with deduction by early minutes and a half-day or leave action chosen.
            if (App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_IsDeduct_Le_Ab_EarlByMins)
            {
                if (App_Category_IsMarkHalfDay_EarlyGoing || App_Category_IsDeductEarlyByLeave)
                {
                    // Only EarlyByMonthMins is reset here; LateByMonthMins keeps the value from
                    // the block above.
                    EarlyByMonthMins = 0.00;

                    int previousEarlyByMints = 0;

                    AttFromDateTemp = GetFromDateAndToDateForContinuousLateEarly(AttendanceDate);
                    dtPreviousDate = Convert.ToDateTime(AttendanceDate);
                    // This window ends with yesterday, which is the same range as the late
                    // branch ending before the attendance date.
                    dtPreviousDate = dtPreviousDate.AddDays(-1);

                    // Finds the latest day in the window already punished for early minutes; index
                    // 0 is the most recent.
                    string Filter = "AttendanceDate>='" + AttFromDateTemp + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PE','E_MIL','AE')";
                    var lstPunishedRow = Employee_AttendanceLogsDetailsForContinuousLate.Select(Filter, "AttendanceDate desc", DataViewRowState.CurrentRows);

                    if (lstPunishedRow.Length > 0)
                    {
                        IsAlreadyContinuousEarlyPunishedMins = true; //Already Early Considered in minutes - no more exception
                        // EarlyByAdjustment on that punished day carries leftover minutes forward;
                        // a null counts as 0.
                        previousEarlyByMints = lstPunishedRow[0]["EarlyByAdjustment"] == DBNull.Value ? 0 : Convert.ToInt32(lstPunishedRow[0]["EarlyByAdjustment"]);
                        if ((DateTime)lstPunishedRow[0]["AttendanceDate"] > Convert.ToDateTime(AttFromDateTemp))
                        {
                            AttFromDateTemp = lstPunishedRow[0]["AttendanceDate"].ToString();
                        }
                    }

                    // After a punishment the sum starts strictly after the punished day; without
                    // one it includes the window start.
                    Filter = "AttendanceDate>='" + Convert.ToDateTime(AttFromDateTemp).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A','A')";
                    if (IsAlreadyContinuousEarlyPunishedMins)
                    {
                        Filter = "AttendanceDate>'" + Convert.ToDateTime(AttFromDateTemp).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + dtPreviousDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A','A')";
                    }

                    lstPunishedRow = Employee_AttendanceLogsDetailsForContinuousLate.Select(Filter, "AttendanceDate desc", DataViewRowState.CurrentRows);

                    if (lstPunishedRow.Length > 0)
                    {
                        DataTable dtTemp = lstPunishedRow.CopyToDataTable();
                        foreach (var drTemp in dtTemp.Select("EarlyBy>0 "))
                        {
                            // The inline check skips rows with the listed detailed status codes
                            // before their EarlyBy minutes are added.
                            if (drTemp["DetailedStatusCode"].ToString() != "½PE" && drTemp["DetailedStatusCode"].ToString() != "ALD" && drTemp["DetailedStatusCode"].ToString() != "½PPLD" && drTemp["DetailedStatusCode"].ToString() != "APLD" && drTemp["DetailedStatusCode"].ToString() != "E_MIL" && drTemp["DetailedStatusCode"].ToString() != "½PE" && drTemp["DetailedStatusCode"].ToString() != "½A+½A")
                            {
                                EarlyByMonthMins = EarlyByMonthMins + Convert.ToDouble(drTemp["EarlyBy"]);
                            }
                        }
                        dtTemp.Dispose();
                    }

                    // Carried minutes are added once, after the day sum, e.g. 30 summed plus 5
                    // carried gives 35.
                    EarlyByMonthMins = EarlyByMonthMins + previousEarlyByMints;

                    // Today's early minutes count only when today's TotalDuration is above
                    // App_Category_CalculateHalfForLessWorkDurationMins.
                    if (objAttendanceLogs.TotalDuration > App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                       EarlyByMonthMins = EarlyByMonthMins + objAttendanceLogs.EarlyDepartureBy;
                    }

                    // With repeat punishment in minutes allowed after a punishment, any early
                    // departure today replaces the total with the configured half-day or leave
                    // value.
                    if (IsAlreadyContinuousEarlyPunishedMins)
                    {
                        if (App_Category_IsPerformSameConsecutiveEarlyInMins)
                        {
                            if (objAttendanceLogs.EarlyDepartureBy > 0)
                            {
                                if (App_Category_IsMarkHalfDay_EarlyGoing)
                                {
                                    EarlyByMonthMins = App_Category_MarkHalfDay_EarlyGoing;
                                }
                                else if (App_Category_IsDeductEarlyByLeave)
                                {
                                    EarlyByMonthMins = App_Category_DeductEarlyByLeaveEarlyFor;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
